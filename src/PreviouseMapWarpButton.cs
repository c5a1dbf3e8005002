/*
 * Clickable map icon that sends the player to the previous map; on start it orders its BG sprite
 * by height and turns to match the map camera's rotation.
 */
using UnityEngine;

public class PreviouseMapWarpButton : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
        //Sprite Setup
        Transform objTransform = transform.Find("BG");
        SpriteRenderer spriteRenderer =
            objTransform.GetComponent<SpriteRenderer>();
        SortingLayer.SortingLayerY(transform.position,
                                   spriteRenderer,
                                   0);
        ResetLevelButtonRotate();
    }

    /// <summary>
    /// ボタンの回転をカメラの回転と一緒にする
    /// </summary>
    public void ResetLevelButtonRotate()
    {
        Transform mapCameraTransform = LevelMap.mapCamera.transform;
        transform.rotation = mapCameraTransform.rotation;
    }

    /// <summary>
    /// Unity calls this when the object's collider is clicked.
    /// </summary>
    public void OnMouseDown()
    {
        //アイコンを選択した時
        MapAssistant.main.PreviouseMap();
    }
}
