// Stand-ins for the AppLovin and Chartboost ad SDKs, the OneSignal push service, the analytics
// service and the phone's native dialog: each prints what it is asked.
using UnityEngine;

public static class AppLovin
{
    public static void SetSdkKey(string key) { Debug.Log("AppLovin: sdk key " + key); }
    public static void InitializeSdk() { Debug.Log("AppLovin: initialize"); }
}

namespace ChartboostSDK
{
    public class CBLocation
    {
        readonly string location;
        CBLocation(string location) { this.location = location; }
        public override string ToString() { return location; }

        public static readonly CBLocation Default = new CBLocation("Default");
        public static readonly CBLocation Quit = new CBLocation("Quit");
        public static readonly CBLocation Settings = new CBLocation("Settings");
        public static readonly CBLocation PlayBtn = new CBLocation("Play Button");
        public static readonly CBLocation ControlsBtn = new CBLocation("Controls Button");
        public static readonly CBLocation LevelBtnClick = new CBLocation("Level Button Click");
        public static readonly CBLocation LevelComplete = new CBLocation("Level Complete");
        public static readonly CBLocation LevelFail = new CBLocation("Level Fail");
        public static readonly CBLocation Pause = new CBLocation("Pause");
    }

    public static class Chartboost
    {
        public static void showInterstitial(CBLocation location) { Debug.Log("Chartboost: interstitial at " + location); }
    }
}

public class OSNotificationOpenedResult { }

public static class OneSignal
{
    public delegate void NotificationOpened(OSNotificationOpenedResult result);
    public enum OSInFocusDisplayOption { None, InAppAlert, Notification }
    public static OSInFocusDisplayOption inFocusDisplayType;

    public class Builder
    {
        internal string appId;

        /// <summary>No notification arrives here, so the handler is never called.</summary>
        public Builder HandleNotificationOpened(NotificationOpened handler) { return this; }

        public void EndInit() { Debug.Log("OneSignal: started with app id " + appId); }
    }

    public static Builder StartInit(string appId, string googleProjectNumber) { return new Builder { appId = appId }; }
}

public class GVAnalyticsManager
{
    public enum GVAnalyticsEvent { PlayBtn, RateUsYes, RateUsNo, PlayerSelect, PlayerPurchased, LevelComplete, InAppPurchased, WatchVideoEarnCoins }

    public static readonly GVAnalyticsManager instance = new GVAnalyticsManager();

    public void LogEvent(string name) { Debug.Log("Analytics: " + name); }
    public void LogEvent(GVAnalyticsEvent analyticsEvent) { Debug.Log("Analytics: " + analyticsEvent); }
    public void LogEvent(GVAnalyticsEvent analyticsEvent, int value) { Debug.Log("Analytics: " + analyticsEvent + " " + value); }
}

namespace GVNativePopup
{
    public static class GVNativeAlertAndroid
    {
        public static void showAlertBox(string msg) { Debug.Log("Alert: " + msg); }
    }
}
