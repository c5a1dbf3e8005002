/*
 * Debug helper: on each frame where P is pressed, asks TimeGet whether its timer check passes and,
 * if so, logs its Date.
 */
using UnityEngine;

public class TimerChecker : MonoBehaviour
{
    private void Start()
    {
    }

    void Update()
    {
        TimerDebug();
    }

    private void TimerDebug()
    {
        if (Input.GetKeyDown(KeyCode.P))
        {
            if (TimeGet.Instance.TimerCheck())
            {
                Debug.Log(TimeGet.Instance.Date.ToString());
            }
        }
    }
}
