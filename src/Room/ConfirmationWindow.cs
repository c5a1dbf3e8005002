using UnityEngine;

namespace Room
{
    /// <summary>
    /// 決定ウィンドウ
    /// </summary>
    public class ConfirmationWindow : MonoBehaviour
    {
        // Start is called before the first frame update
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {

        }
    }
}
