using UnityEngine;

/// <summary>
/// マップのカメラに付けるレベルマップ
/// </summary>
public class LevelMap : MonoBehaviour
{
    /// <summary>
    /// マップのカメラ
    /// </summary>
    public static Camera mapCamera;

    void Awake()
    {
        mapCamera = GetComponent<Camera>();
    }
}
