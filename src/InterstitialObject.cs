/*
 * Loads a Nend interstitial ad when the object starts, logs load completion through the subscribed
 * event until the object is destroyed, and shows the ad on demand.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class InterstitialObject : MonoBehaviour
{
    void Start()
    {
        // 広告のロード完了イベントを受け取る
        NendUnityPlugin.AD.NendAdInterstitial.Instance.AdLoaded += OnFinishLoadInterstitialAd;

        // Subscribing before the load begins lets a completion event raised during loading reach
        // the handler.
        StartCoroutine(InterStititialLoad());
    }

    void OnDestroy()
    {
        // 破棄されたらイベントの受け取りをやめる
        NendUnityPlugin.AD.NendAdInterstitial.Instance.AdLoaded -= OnFinishLoadInterstitialAd;
    }

    // ロードする
    private IEnumerator InterStititialLoad()
    {
        var nai = NendUnityPlugin.AD.NendAdInterstitial.Instance;

        nai.Load("YOUR_NEND_API_KEY", "YOUR_NEND_SPOT_ID");

        float getTimer = 0;

        // Polls once per frame until the plugin flags the ad as loaded or about five seconds of
        // frame time pass; either way the coroutine simply ends without retrying.
        while (true)
        {
            if(nai.m_Isload) { break; }

            getTimer += Time.deltaTime;
            if(getTimer > 5.0f) { break; }

            yield return null;
        }
    }

    // 広告のロードが完了したときに呼ばれる。
    public void OnFinishLoadInterstitialAd(object sender, NendUnityPlugin.AD.NendAdInterstitialLoadEventArgs args)
    {
        // 広告ロード完了
        Debug.Log("広告のロード完了イベントを受け取りました。");
    }

    // 全画面広告を表示する（別でボタンに配置）
    public void ShowInterstitial()
    {
        NendUnityPlugin.AD.NendAdInterstitial.Instance.Show();
    }
}
