using UnityEngine;
using System.Collections;
using System.IO;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Holds room item sprites keyed by asset name; the table is filled only by Load.
/// </summary>
public class AssetBundleManager : MonoBehaviour
{
    private Dictionary<string, Sprite> m_spriteDic = new Dictionary<string, Sprite>();

    public IEnumerator LoadAssetBundleCoroutine()
    {
        // 読み込むファイルのURL
        string url = string.Empty;

        url = "https://www.dropbox.com/s/xxxxxxxxxxxxxxx/roomitem?dl=1";

        // AssetBundle ファイルをダウンロード
        yield return StartCoroutine(Download(url));
    }

    // assetbundle ファイルをダウンロード
    private IEnumerator Download(string _url)
    {
        // The download always lands at this one fixed cache path, so each successful run replaces
        // the previous package.
        var path = Application.temporaryCachePath + "/img.unity3d";

        // The www object is disposed when the block ends, so its bytes must be written inside it.
        using (WWW www = new WWW(_url))
        {
            // ダウンロード終了まで待つ
            yield return www;

            // 通信エラーなら前のファイルを残す
            if (string.IsNullOrEmpty(www.error) == false)
            {
                yield break;
            }

            // 同名同型のファイルが存在していたら削除
            File.Delete(path);

            // ファイルを保存
            File.WriteAllBytes(path, www.bytes);
        }
    }

    /// <summary>
    /// すべてのアセット画像を返す
    /// </summary>
    public Dictionary<string, Sprite> GetAllSprite()
    {
        // When nothing is loaded, callers get a fresh empty table instead of the live one.
        if (m_spriteDic.Count == 0)
        {
            return new Dictionary<string, Sprite>();
        }
        return m_spriteDic;
    }

    /// <summary>
    /// 指定アセット名の画像が存在したら画像型ファイルを返す
    /// </summary>
    public Sprite GetSpriteFromAssetBundle(string _assetName)
    {
        if (m_spriteDic.ContainsKey(_assetName) == false)
        {
            Debug.Log("AssetBundleManager.cs : 指定したアセット名のSpriteはありませんでした。 : " + _assetName);
            return new Sprite();
        }

        var sprite = m_spriteDic[_assetName];

        return sprite;

    }

    public IEnumerator Load()
    {
        // リストの中を一度初期化
        m_spriteDic.Clear();

        List<Sprite> sprite = Resources.LoadAll<Sprite>("RoomItemTexture").ToList();

        foreach (var s in sprite)
        {
            // Add throws on a second sprite with the same name, stopping the load there.
            m_spriteDic.Add(s.name, s);
            // Spreads the load over frames at 0.1 seconds per sprite, so 50 sprites take about 5
            // seconds.
            yield return new WaitForSeconds(0.1f);
        }
        sprite.Clear();
    }
}
