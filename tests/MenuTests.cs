/*
 * Checks the main menu and the panels it shares with the selection screens: start-up state, audio
 * toggles, links, dialogues with their interstitials, scene loading, and cash from the free claim,
 * videos and offers. Prefs set before Open act as saved data the menu reads at start, and direct
 * calls on the manager singletons replace button presses where a case needs exact control.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    static MenuManager Menu { get { return MenuManager.instance; } }

    [Fact]
    public void J2_menu_opens_with_credits_cash_music_and_ads_requested()
    {
        PlayerPrefs.SetInt("PlayerCash", 250);
        // A saved OneTime flag makes the free cash button start disabled; credits start at 1 with
        // nothing saved.
        PlayerPrefs.SetInt("OneTime", 1);
        Open("MainMenu");
        Assert.Equal(1, Pref("Credits"));
        Assert.Equal("1", TextOf("Credits"));
        Assert.Equal("250", TextOf("Cash"));
        Assert.False(Interactable("FreeCash"));
        Assert.True(Find("MenuMusic").GetComponent<AudioSource>().isPlaying);
        Assert.Contains("MoPub: interstitial requested", Log);
        Assert.Contains("MoPub: rewarded video requested", Log);
        Do("load VehicleSelection");
        Assert.True(Active("MenuMusic"));
    }

    [Fact]
    public void J3_sound_and_music_toggle_the_mixer_and_the_sprite()
    {
        Open("MainMenu");
        Do("click Settings", "click Sound", "click Music");
        // Switching both off sets the vFX and vM mixer volumes to -88; switching them on again
        // gives 2 and -2, not one shared value.
        Assert.True(Menu.audioMixer.GetFloat("vFX", out float effects));
        Menu.audioMixer.GetFloat("vM", out float music);
        Assert.Equal((-88f, -88f), (effects, music));
        Assert.Equal("Off", Find("Sound").GetComponent<Image>().sprite.name);
        Do("click Sound", "click Music");
        Menu.audioMixer.GetFloat("vFX", out effects);
        Menu.audioMixer.GetFloat("vM", out music);
        Assert.Equal((2f, -2f), (effects, music));
        Assert.Equal("On", Find("Music").GetComponent<Image>().sprite.name);
    }

    [Fact]
    public void J4_rate_us_opens_the_link_unless_it_is_empty()
    {
        Open("MainMenu");
        Do("click RateUs", "click Yes");
        Assert.Contains("Analytics: RateUsYes", Log);
        Assert.Contains("OpenURL https://example.com/rate", Log);
        // With an empty link Yes opens nothing, so only the first OpenURL line exists.
        Menu.rateUsLink = "";
        Do("click Yes", "click No");
        Assert.Single(System.Text.RegularExpressions.Regex.Matches(Log, "OpenURL"));
        Assert.Contains("Analytics: RateUsNo", Log);
        Assert.False(Active("RateUsDialogue"));
    }

    [Fact]
    public void J5_links_and_quit()
    {
        Open("MainMenu");
        Do("click MoreApps", "click Privacy", "click Exit", "click Quit");
        Assert.Contains("OpenURL https://example.com/more-apps", Log);
        Assert.Contains("OpenURL https://example.com/privacy", Log);
        Assert.True(Engine.quit);
    }

    [Fact]
    public void J6_dialogues_open_and_close_with_interstitials_where_due()
    {
        Open("MainMenu");
        Do("click Settings");
        Assert.True(Active("SettingsDialogue"));
        Assert.Contains("MoPub: interstitial shown", Log);
        Do("click CloseSettingsDialogue", "click WatchVideo");
        Assert.False(Active("SettingsDialogue"));
        Assert.True(Active("WatchVideoDialogue"));
        // Only output after this point is searched, so the interstitial found below is the one
        // shown with the exit dialogue.
        int logged = Log.Length;
        Do("click CloseWatchVideoDialogue");
        Assert.False(Active("WatchVideoDialogue"));
        Do("click Exit");
        Assert.True(Active("ExitDialogue"));
        Assert.Contains("MoPub: interstitial shown", Log.Substring(logged));
    }

    [Theory]
    [InlineData("Play", "Vehicles", "No Training")]
    [InlineData("Training", "Game", "Training")]
    public void J7_play_and_training_load_their_scene_after_the_wait(string button, string sceneRoot, string level)
    {
        Open("MainMenu");
        Do("click " + button);
        Assert.True(Active("Loading"));
        Assert.Equal(level, PlayerPrefs.GetString("Level"));
        // The scene loads after a 2 s wait: absent at 1.9 s, present at 2.0 s; the Level string is
        // already saved at the click.
        Do("wait 1.9");
        Assert.False(Active(sceneRoot));
        Do("wait 0.1");
        Assert.True(Active(sceneRoot));
    }

    [Fact]
    public void J7_play_logs_and_training_room_opens()
    {
        Open("MainMenu");
        Do("click Play", "click TrainingRoom");
        Assert.Contains("Analytics: PlayBtn", Log);
        Assert.Contains("Chartboost: interstitial at Play Button", Log);
        Assert.NotNull(Get<TrainingRoom>());
    }

    [Fact]
    public void J8_free_cash_pays_once_and_counts_up()
    {
        Open("MainMenu");
        Do("click FreeCash");
        Assert.Equal(500, Pref("PlayerCash"));
        Assert.Equal("500 Cash", TextOf("AwardedCash"));
        Assert.False(Interactable("FreeCash"));
        // A second call pays nothing more; the label counts up and at 3.2 s is between 400 and
        // 495, while a reloaded menu shows 500 at once.
        Menu.FreeCash();
        Assert.Equal(500, Pref("PlayerCash"));
        Do("wait 3.2");
        Assert.False(Active("AwardedDialogue"));
        Assert.InRange(int.Parse(TextOf("Cash")), 400, 495);
        Do("wait 1", "load MainMenu", "wait 0");
        Assert.Equal("500", TextOf("Cash"));
        Assert.False(Interactable("FreeCash"));
    }

    [Theory]
    [InlineData("MainMenu")]
    [InlineData("VehicleSelection")]
    [InlineData("LevelSelection")]
    public void J9_a_completed_video_pays_100(string scene)
    {
        Open(scene);
        Do("click WatchVideo", "click Watch");
        Assert.Equal(100, Pref("PlayerCash"));
        Assert.True(Active("AwardedDialogue"));
        Assert.False(Active("WatchVideoDialogue"));
    }

    [Fact]
    public void J9_no_loaded_video_shows_the_alert_and_pays_nothing()
    {
        Open("MainMenu");
        // Reporting the video as shown leaves none loaded, so Watch shows the alert and pays
        // nothing.
        GVAdsManager.instance.OnRewardedVideoShownEvent("video");
        Do("click WatchVideo", "click Watch");
        Assert.Contains("Alert: Rewarded video not available, Try again later.", Log);
        Assert.Equal(0, Pref("PlayerCash"));
    }

    [Theory]
    [InlineData("MainMenu")]
    [InlineData("VehicleSelection")]
    public void J10_offers_pay_after_their_count_of_videos(string scene)
    {
        Open(scene);
        int paid = 0;
        // Offer 1 pays 500 after 2 videos, offer 2 pays 1000 after 4, offer 3 pays 5000 after 6,
        // so the total runs 500, 1500, 6500, and each offer's video counter is reset to 0 on
        // payment.
        foreach ((int offer, int videos, int cash) in new[] { (1, 2, 500), (2, 4, 1000), (3, 6, 5000) })
        {
            Do("click Offers");
            for (int i = 1; i < videos; i++) Do("click Offer" + offer);
            Assert.Equal(paid, Pref("PlayerCash"));
            Do("click Offer" + offer);
            paid += cash;
            Assert.Equal(paid, Pref("PlayerCash"));
            Assert.Equal(0, Pref("AniVideo" + offer));
            Assert.Equal(cash + " Cash", TextOf("AwardedCash"));
        }
    }

    [Theory]
    [InlineData("MainMenu", 0.2f)]
    [InlineData("VehicleSelection", 2.8f)]
    [InlineData("LevelSelection", 0.2f)]
    public void J11_cash_label_counts_up_by_5_to_the_saved_total(string scene, float delay)
    {
        Open(scene);
        // Saved after the screen opened, so the label keeps the old value until Update_Cash runs.
        PlayerPrefs.SetInt("PlayerCash", 1000);
        AudioSource coin = scene == "MainMenu" ? Menu.coin_Adding_Sound : scene == "VehicleSelection" ? VehicleManager.instance.coin_Adding_Sound : LevelManager.instance.coin_Adding_Sound;
        // Update_Cash(100) runs twice, yet the label starts at 1000 - 100 = 900 and counts in
        // steps of 5, so it reads 900 to 995 and then 1000 with the coin sound stopped.
        for (int start = 0; start < 2; start++)
        {
            if (scene == "MainMenu") Menu.Update_Cash(100);
            if (scene == "VehicleSelection") VehicleManager.instance.Update_Cash(100);
            if (scene == "LevelSelection") LevelManager.instance.Update_Cash(100);
        }
        Do("wait " + delay);
        int shown = int.Parse(TextOf("Cash"));
        Assert.InRange(shown, 900, 995);
        Assert.Equal(0, shown % 5);
        Do("wait 1");
        Assert.Equal("1000", TextOf("Cash"));
        Assert.False(coin.isPlaying);
    }
}
