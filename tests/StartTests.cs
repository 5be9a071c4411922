/*
 * Drives the game with scripted steps (waits, clicks, scene loads), then checks the shared Log
 * text and which named objects are active. The tests pin the splash timing of plugin start, banner
 * and Logo, Splash and Menu handover. They also cover ad removal stored in PlayerPrefs, the ads
 * manager surviving a reloaded splash, a single menu music, ad callbacks, native popups and
 * restore output.
 */
using System.Collections.Generic;
using GVNativeIAP;
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
    [Fact]
    public void J1_splash_starts_the_plugins_and_then_the_menu()
    {
        // Plugin startup must be logged by 1.9 s while the banner is not yet placed; by 2.1 s it
        // is.
        Do("wait 1.9");
        Assert.Contains("MoPub: initialize", Log);
        Assert.Contains("OneSignal: started with app id", Log);
        Assert.DoesNotContain("at BottomCenter", Log);
        Do("wait 0.2");
        Assert.Contains("MoPub: banner Banner AdUnit Id at BottomCenter", Log);
        Assert.True(Active("Logo"));
        Do("wait 0.5");
        Assert.False(Active("Logo"));
        Assert.True(Active("Splash"));
        Do("wait 0.5");
        Assert.False(Active("Splash"));
        Assert.True(Active("Menu"));
        Assert.True(Active("Plugins"));
        // Plugins must stay active after another scene loads.
        Do("load VehicleSelection");
        Assert.True(Active("Plugins"));
    }

    [Fact]
    public void J1_no_banner_once_ads_were_removed()
    {
        // Set before any waiting, so the splash already sees ads as removed, yet rewarded setup
        // still runs.
        PlayerPrefs.SetInt(GVAdsManager.noAdsString, 10);
        Do("wait 3");
        Assert.Contains("MoPub: rewarded plugins", Log);
        Assert.DoesNotContain("MoPub: banner Banner", Log);
    }

    [Fact]
    public void J1_a_reloaded_splash_keeps_the_first_ads_manager()
    {
        Do("wait 3.5");
        GVAdsManager first = GVAdsManager.instance;
        // The zero wait lets the reloaded scene run its startup before the checks.
        Do("load Splash", "wait 0");
        Assert.Same(first, GVAdsManager.instance);
        // A second Plugins object left by the reload would fail this.
        Assert.Single(Engine.ActiveObjects(), o => o.name == "Plugins");
    }

    [Fact]
    public void J37_J7_training_room_and_training_run_go_back_to_the_main_menu_with_one_music()
    {
        Open("MainMenu");
        Do("click TrainingRoom", "click Back");
        Assert.True(Active("Menu"));
        Assert.Null(Get<TrainingRoom>());
        Do("click Training", "wait 2", "click Pause", "click PauseMainMenu", "wait 0");
        // Leaving a paused run for the menu must not leave a second MenuMusic.
        Assert.Single(Engine.ActiveObjects(), o => o.name == "MenuMusic");
    }

    [Fact]
    public void J38_ads_manager_shows_banners_interstitials_and_videos_until_ads_are_removed()
    {
        Open("MainMenu");
        GVAdsManager ads = GVAdsManager.instance;
        var calls = new List<string>();
        ads.hideBanner();
        ads.showBanner();
        ads.destroyBanner();
        ads.ShowInterstitial((state, tag) => calls.Add(state));
        ads.showChartboostInterstitial(GVAdsManager.GVCBLocation.Controls);
        ads.ShowRewardedVideo((state, tag) => calls.Add(state));
        // Dropping carriage returns lets the three ordered messages match whatever newline the log
        // uses.
        Assert.Contains("MoPub: banner hidden\nMoPub: banner shown\nMoPub: banner destroyed", Log.Replace("\r", ""));
        Assert.Contains("Chartboost: interstitial at Controls Button", Log);
        // The interstitial reports show then hide; the rewarded video reports shown, complete and
        // close in that order.
        Assert.Equal(new[] { "show", "hide", "incentivized_video_shown", "incentivized_result_complete", "incentivized_video_close" }, calls);

        PlayerPrefs.SetInt(GVAdsManager.noAdsString, 10);
        // Only output after ad removal is checked from here.
        int logged = Log.Length;
        ads.showBanner();
        ads.ShowInterstitial();
        ads.showChartboostInterstitial(GVAdsManager.GVCBLocation.Pause);
        ads.ShowRewardedVideo((state, tag) => { });
        // The rewarded video being the first new line means the banner, interstitial and
        // Chartboost calls logged nothing once ads were removed.
        Assert.Equal("MoPub: rewarded video shown", Log.Substring(logged).Split('\n')[0].Trim());
    }

    [Fact]
    public void J39_native_alert_rate_us_and_push()
    {
        Do("click NativePopup", "click NativeRateUs");
        Assert.Contains("Alert: This is testing message from unity", Log);
        Assert.Contains("OpenURL market://details?id=com.example.vehiclefighter", Log);
        Assert.Contains("OneSignal: started with app id ONESIGNAL APP ID", Log);
        Assert.Equal(OneSignal.OSInFocusDisplayOption.Notification, OneSignal.inFocusDisplayType);
    }

    [Fact]
    public void J42_restore_result_prints_status_count_and_ids()
    {
        Open("MainMenu");
        Do("click CashBundles", "click Restore");
        Assert.Contains("Analytics: restore_IAPs_button", Log);
        Assert.Contains("Billing restore: status: 1 count: 0 productIds: ", Log);
        // Each id is written as its bracketed index, the id and a colon; a fresh instance defaults
        // to status -1 and count 0.
        Assert.Equal("status: 1 count: 1 productIds:  [0] a : ", new IAPRestoreIDs { status = 1, count = 1, productIds = new[] { "a" } }.ToString());
        Assert.Equal("status: -1 count: 0 productIds: ", new IAPRestoreIDs().ToString());
    }
}
