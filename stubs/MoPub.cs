// Stand-in for the MoPub ad SDK. No ad network is reached: every request loads at once and a
// shown rewarded video is watched to the end.
using System;
using UnityEngine;

public class MoPubBase
{
    public enum AdPosition { TopLeft, TopCenter, TopRight, Centered, BottomLeft, BottomCenter, BottomRight }
    public class AdvancedBidder { }
    public class RewardedNetwork { }
    public class MediationSetting { }

    public class SdkConfiguration
    {
        public string AdUnitId;
        public AdvancedBidder[] AdvancedBidders;
        public RewardedNetwork[] NetworksToInit;
        public MediationSetting[] MediationSettings;
    }
}

public static class MoPubManager
{
    public static event Action<string> OnSdkInitializedEvent;
    public static event Action<string, float> OnAdLoadedEvent;
    public static event Action<string, string> OnAdFailedEvent;
    public static event Action<string> OnInterstitialShownEvent;
    public static event Action<string> OnInterstitialDismissedEvent;
    public static event Action<string> OnInterstitialLoadedEvent;
    public static event Action<string, string> OnInterstitialFailedEvent;
    public static event Action<string> OnRewardedVideoShownEvent;
    public static event Action<string, string, float> OnRewardedVideoReceivedRewardEvent;
    public static event Action<string> OnRewardedVideoClosedEvent;
    public static event Action<string> OnRewardedVideoLoadedEvent;
    public static event Action<string, string> OnRewardedVideoFailedEvent;

    internal static void SdkInitialized(string adUnitId) { OnSdkInitializedEvent?.Invoke(adUnitId); }
    internal static void AdLoaded(string adUnitId) { OnAdLoadedEvent?.Invoke(adUnitId, 50); }
    internal static void InterstitialLoaded(string adUnitId) { OnInterstitialLoadedEvent?.Invoke(adUnitId); }

    internal static void InterstitialShown(string adUnitId)
    {
        OnInterstitialShownEvent?.Invoke(adUnitId);
        OnInterstitialDismissedEvent?.Invoke(adUnitId);
    }

    internal static void RewardedVideoLoaded(string adUnitId) { OnRewardedVideoLoadedEvent?.Invoke(adUnitId); }

    internal static void RewardedVideoWatched(string adUnitId)
    {
        OnRewardedVideoShownEvent?.Invoke(adUnitId);
        OnRewardedVideoReceivedRewardEvent?.Invoke(adUnitId, "Coins", 1);
        OnRewardedVideoClosedEvent?.Invoke(adUnitId);
    }
}

public static class MoPubAndroid
{
    public static void InitializeSdk(MoPubBase.SdkConfiguration config)
    {
        Debug.Log("MoPub: initialize " + config.AdUnitId);
        MoPubManager.SdkInitialized(config.AdUnitId);
    }

    public static void LoadBannerPluginsForAdUnits(string[] adUnitIds) { Debug.Log("MoPub: banner plugins " + string.Join(",", adUnitIds)); }
    public static void LoadInterstitialPluginsForAdUnits(string[] adUnitIds) { Debug.Log("MoPub: interstitial plugins " + string.Join(",", adUnitIds)); }
    public static void LoadRewardedVideoPluginsForAdUnits(string[] adUnitIds) { Debug.Log("MoPub: rewarded plugins " + string.Join(",", adUnitIds)); }

    public static void CreateBanner(string adUnitId, MoPubBase.AdPosition position)
    {
        Debug.Log("MoPub: banner " + adUnitId + " at " + position);
        MoPubManager.AdLoaded(adUnitId);
    }

    public static void ShowBanner(string adUnitId, bool shouldShow) { Debug.Log("MoPub: banner " + (shouldShow ? "shown" : "hidden")); }
    public static void DestroyBanner(string adUnitId) { Debug.Log("MoPub: banner destroyed"); }

    public static void RequestInterstitialAd(string adUnitId, string keywords, string userDataKeywords)
    {
        Debug.Log("MoPub: interstitial requested");
        MoPubManager.InterstitialLoaded(adUnitId);
    }

    public static void ShowInterstitialAd(string adUnitId)
    {
        Debug.Log("MoPub: interstitial shown");
        MoPubManager.InterstitialShown(adUnitId);
    }

    public static void RequestRewardedVideo(string adUnitId, MoPubBase.MediationSetting[] mediationSettings, string keywords,
        string userDataKeywords, double latitude, double longitude, string customerId)
    {
        Debug.Log("MoPub: rewarded video requested");
        MoPubManager.RewardedVideoLoaded(adUnitId);
    }

    public static void ShowRewardedVideo(string adUnitId, string customData)
    {
        Debug.Log("MoPub: rewarded video shown");
        MoPubManager.RewardedVideoWatched(adUnitId);
    }
}
