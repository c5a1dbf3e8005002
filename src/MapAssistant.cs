using UnityEngine;

/// <summary>
/// マップの切り替え
/// </summary>
public class MapAssistant : MonoBehaviour
{
    /// <summary>
    /// シーンのMapAssistant
    /// </summary>
    public static MapAssistant main;

    /// <summary>
    /// マップ（順番に並べる）
    /// </summary>
    public GameObject[] maps;

    /// <summary>
    /// 表示中のマップ番号
    /// </summary>
    public int currentMap;

    void Awake()
    {
        main = this;
    }

    /// <summary>
    /// 一つ前のマップを表示する（最初のマップでは何もしない）
    /// </summary>
    public void PreviouseMap()
    {
        if (currentMap == 0)
        {
            return;
        }
        maps[currentMap].SetActive(false);
        currentMap--;
        maps[currentMap].SetActive(true);
    }
}
