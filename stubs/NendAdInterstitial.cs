// A plain stand-in for nend's interstitial ad plugin: it asks no network, loads at once and logs
// what it shows.
using System;
using UnityEngine;

namespace NendUnityPlugin.AD
{
    /// <summary>What AdLoaded hands to its handlers.</summary>
    public class NendAdInterstitialLoadEventArgs : EventArgs
    {
    }

    /// <summary>The interstitial ad: Load marks it loaded and raises AdLoaded; Show logs it.</summary>
    public class NendAdInterstitial
    {
        public static NendAdInterstitial Instance { get; } = new NendAdInterstitial();

        public event EventHandler<NendAdInterstitialLoadEventArgs> AdLoaded;

        public bool m_Isload;

        public void Load(string _apiKey, string _spotId)
        {
            m_Isload = true;
            AdLoaded?.Invoke(this, new NendAdInterstitialLoadEventArgs());
        }

        public void Show()
        {
            Debug.Log("Interstitial ad shown.");
        }
    }
}
