/*
 * Drives the cash store through host commands and checks active objects, labels, saved prefs and
 * the printed log. A store click first logs that the product is not paid, and the test then
 * invokes the button's success or restore event by hand to make the payout, so each test sees both
 * the unpaid and the paid state. Cash labels count up toward the saved total instead of jumping.
 */
using GVNativeIAP;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CashBundleTests : GameTest
{
    static IN_APP_GameCont Store { get { return cashBundlesManager.instance.inApp_GameContent_Script; } }

    [Fact]
    public void J12_canvas_shows_only_its_first_panel_with_the_bundle_texts()
    {
        Open("MainMenu");
        // Turned on before the store opens, so the check below shows that opening the canvas turns
        // it off.
        Store.blackOut.SetActive(true);
        Do("click CashBundles");
        Assert.True(Active("Main"));
        Assert.False(Active("BlackOut"));
        Assert.Equal("15000", TextOf("Cash1"));
        Assert.Equal("$4.99", TextOf("Price2"));
        Do("click CloseCash");
        Assert.False(Active("CashCanvas"));
    }

    [Fact]
    public void J13_a_bundle_is_unpaid_and_pays_only_on_success()
    {
        Open("MainMenu");
        Do("click CashBundles", "click BuyCash1");
        Assert.Contains("Analytics: cashBox_2_IAPs_button", Log);
        Assert.Contains("Billing: cash_1 not paid", Log);
        Assert.False(Active("BlackOut"));
        Assert.Equal(0, Pref("PlayerCash"));

        // The click alone only logs an unpaid purchase; invoking the success event directly is
        // what credits the 15000.
        Find("BuyCash1").GetComponent<GVIAPButton>().onPurchaseSuccess.Invoke();
        Assert.Equal(15000, Pref("PlayerCash"));
        Assert.Equal("15000 CASH !", TextOf("ConfirmCash"));
        Assert.False(Active("Main"));
        Assert.Contains("Analytics: InAppPurchased 2", Log);
        Do("wait 2.6");
        Assert.False(Active("Confirmation"));
        Do("wait 0.3");
        // 0.3 s after the confirmation closes, the label is still counting up from 0 and sits
        // below 15000; the 61 s wait lets it finish.
        Assert.InRange(int.Parse(TextOf("Cash")), 0, 14995);
        Do("wait 61");
        Assert.Equal("15000", TextOf("Cash"));
    }

    [Fact]
    public void J14_unlocking_the_game_is_unpaid_and_unlocks_everything_on_success()
    {
        Open("MainMenu");
        Do("click UnlockGame");
        Assert.Contains("Analytics: cashBox_4_IAPs_button", Log);
        Assert.Contains("Billing: unlock_all not paid", Log);
        Assert.Equal(0, Pref("UnlockPlayer1"));

        cashBundlesManager.instance.iAP_Purchase_All_Products.onPurchaseSuccess.Invoke();
        // The no-ads pref is expected at 10, not 1, while the three unlock flags are 1.
        Assert.Equal((1, 1, 1, 10), (Pref("UnlockPlayer4"), Pref("UnlockLevel14"), Pref("Unlocked_My_Game"), Pref(GVAdsManager.noAdsString)));
        Assert.Contains("MoPub: banner destroyed", Log);
        Assert.False(Active("UnlockGame"));
        // Log length before the click, so only output printed after it is searched and earlier
        // interstitial lines cannot match.
        int logged = Log.Length;
        Do("click Settings");
        Assert.DoesNotContain("interstitial", Log.Substring(logged));
        Do("load VehicleSelection", "wait 0");
        Assert.False(Active("UnlockVehicles"));
        Do("load LevelSelection", "wait 0");
        Assert.False(Active("UnlockLevels"));
        Assert.True(Interactable("Level4"));
    }

    [Fact]
    public void J15_restoring_no_ads_unlocks_everything()
    {
        Open("MainMenu");
        Do("click CashBundles", "click Restore");
        Assert.Equal(0, Pref(GVAdsManager.noAdsString));
        // The restore list holds a cash id and the no-ads id; the test expects the no-ads pref and
        // the player and level unlocks to follow.
        Find("Restore").GetComponent<GVIAPButton>().onRestore.Invoke(new IAPRestoreIDs { status = 1, count = 2, productIds = new[] { "cash_0", "no_Ads" } });
        Assert.Equal((10, 1, 1), (Pref(GVAdsManager.noAdsString), Pref("UnlockPlayer2"), Pref("UnlockLevel7")));
    }

    [Fact]
    public void J16_watching_a_video_adds_100_to_the_saved_cash()
    {
        // Saved before the menu opens, so the menu starts from 1000 and the video's 100 gives 1100
        // in both the pref and the label.
        PlayerPrefs.SetInt("PlayerCash", 1000);
        Open("MainMenu");
        Do("click CashBundles", "click WatchVideo");
        Assert.Equal(1100, Pref("PlayerCash"));
        Assert.Equal("1100", TextOf("Cash"));
    }

    [Fact]
    public void J16_free_claim_once_and_three_videos_for_1000()
    {
        Open("MainMenu");
        Do("click CashBundles");
        Assert.Equal("CLAIM", TextOf("FreeClaimText"));
        Assert.Equal("WATCH 3 VIDEOS", TextOf("Watch3VideosText"));
        // Two clicks count the label down from 3 to 1 without paying; the third pays 1000.
        Do("click Watch3Videos", "click Watch3Videos");
        Assert.Equal("WATCH 1 VIDEOS", TextOf("Watch3VideosText"));
        Assert.Equal(0, Pref("PlayerCash"));
        Do("click Watch3Videos");
        Assert.Equal(1000, Pref("PlayerCash"));
        Assert.Equal("1000 Cash", TextOf("ConfirmCash"));
        Do("click CashBundles", "click FreeClaim");
        Assert.Equal(1100, Pref("PlayerCash"));
        Assert.Equal("100 Cash", TextOf("ConfirmCash"));
        Do("wait 2.6");
        Assert.False(Active("Confirmation"));
        Do("click CashBundles");
        Assert.Equal("CLAIMED", TextOf("FreeClaimText"));
        Assert.False(Interactable("FreeClaim"));
        // Calling the free reward directly after it was claimed leaves the cash at 1100.
        Get<rewardsByVideos>().functionVideo(0);
        Assert.Equal(1100, Pref("PlayerCash"));
    }

    [Fact]
    public void J17_cash_store_refreshes_the_open_screen_and_unpauses_audio()
    {
        Open("VehicleSelection");
        // 700 plus 50 gives 750, checked in the pref, the getter and the open screen's label.
        cashBundlesManager.setCash(700);
        cashBundlesManager.addCash(50);
        Assert.Equal((750, 750), (Pref("PlayerCash"), cashBundlesManager.getCash()));
        Assert.Equal("750", TextOf("Cash"));
        // Paused by hand so the wait shows the store unpausing audio.
        AudioListener.pause = true;
        Do("wait 0.3");
        Assert.False(AudioListener.pause);
    }
}
