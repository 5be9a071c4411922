/*
 * Checks the vehicle and level selection screens: browsing and buying vehicles, starting play,
 * back buttons, level locks and pages, selecting and video-unlocking levels, and the all-vehicles
 * and all-levels purchases, which pay out only when the test invokes the button's success event
 * after an unpaid click.
 */
using GVNativeIAP;
using UnityEngine;
using Xunit;

public class SelectionTests : GameTest
{
    [Fact]
    public void J18_browsing_shows_prices_arrows_and_the_buy_button()
    {
        Open("VehicleSelection");
        // Vehicle 0 shows price 0 with no Buy button or left arrow; vehicle 1 costs 1000, and
        // vehicle 2, the last, 3000 with the right arrow hidden.
        Assert.Equal(("0", false, false), (TextOf("Price"), Active("Left"), Active("Buy")));
        Do("click Right");
        Assert.Equal(("1000", true, true), (TextOf("Price"), Active("Left"), Active("Buy")));
        Assert.True(Active("Vehicle1") && Active("Specification1") && !Active("Vehicle0"));
        Do("click Right");
        Assert.Equal(("3000", false), (TextOf("Price"), Active("Right")));
        Do("click Left", "click Left");
        Assert.Equal(("0", true, false), (TextOf("Price"), Active("Right"), Active("Left")));
    }

    [Fact]
    public void J19_buying_takes_the_price_or_opens_the_insufficient_cash_dialogue()
    {
        PlayerPrefs.SetInt("PlayerCash", 1500);
        Open("VehicleSelection");
        // 1500 less the 1000 price leaves 500, below vehicle 2's 3000, so the second buy opens the
        // dialogue and hides the vehicle camera.
        Do("click Right", "click Buy");
        Assert.Equal((1, 500, "500"), (Pref("UnlockPlayer1"), Pref("PlayerCash"), TextOf("Cash")));
        Assert.False(Active("Buy"));
        Do("click Right", "click Buy");
        Assert.Equal(0, Pref("UnlockPlayer2"));
        Assert.True(Active("InsufficientCashDialogue"));
        Assert.False(Active("VehicleCamera"));
    }

    [Fact]
    public void J20_next_saves_an_owned_vehicle_and_starts_the_first_level()
    {
        PlayerPrefs.SetInt("LevelSelected", 6);
        Open("MainMenu");
        // Play loads the vehicle screen after 2 s; Next on the unowned vehicle 1 opens the
        // insufficient cash dialogue instead of starting.
        Do("click Play", "wait 2", "click Right", "click Next");
        Assert.True(Active("InsufficientCashDialogue"));
        PlayerPrefs.SetInt("UnlockPlayer1", 1);
        Do("click Next");
        // Once owned, Next saves vehicle 1, resets the saved level from 6 to 0, loads the game and
        // stops the menu music.
        Assert.Equal((1, 0), (Pref("SelectedPlayer"), Pref("LevelSelected")));
        Assert.True(Active("Game"));
        Assert.False(Active("MenuMusic"));
    }

    [Fact]
    public void J20_J25_back_buttons()
    {
        Open("LevelSelection");
        Do("click Back");
        Assert.True(Active("Vehicles"));
        Do("click Back");
        Assert.True(Active("Menu"));
    }

    [Fact]
    public void J21_unlocking_all_vehicles_is_unpaid_and_unlocks_them_on_success()
    {
        Open("VehicleSelection");
        Do("click UnlockVehicles");
        Assert.Contains("Billing: unlock_all_vehicles not paid", Log);
        Assert.Equal(0, Pref("UnlockPlayer1"));
        Find("UnlockVehicles").GetComponent<GVIAPButton>().onPurchaseSuccess.Invoke();
        Assert.Equal((1, 1), (Pref("UnlockPlayer1"), Pref("UnlockPlayer2")));
        Assert.Equal("All Vehicles Unlocked!", cashBundlesManager.instance.inApp_GameContent_Script.confirmCash.text);
        Assert.False(Active("UnlockVehicles"));
    }

    [Fact]
    public void J22_dialogues_hide_and_show_the_vehicle_camera()
    {
        Open("VehicleSelection");
        Do("click WatchVideo");
        Assert.False(Active("VehicleCamera"));
        Do("click CloseWatchVideoDialogue");
        Assert.True(Active("VehicleCamera"));
    }

    [Fact]
    public void J23_levels_show_their_saved_locks_and_pages_turn()
    {
        PlayerPrefs.SetInt("UnlockLevel3", 1);
        Open("LevelSelection");
        // Only level 3 is saved as unlocked beyond level 0, so levels 1 and 2 stay locked and
        // nothing is selected yet.
        Assert.Equal((true, false), (Interactable("Level0"), Active("Lock0")));
        Assert.Equal((false, true), (Interactable("Level1"), Active("Lock1")));
        Assert.Equal((true, false), (Interactable("Level3"), Active("Lock3")));
        Assert.Equal((0, 0), (Pref("UnlockLevel2"), Pref("LevelSelected")));
        // Three presses of Right show page 2, and one Left shows page 1 again.
        Do("click Right", "click Right", "click Right");
        Assert.Equal((false, true), (Active("Page1"), Active("Page2")));
        Do("click Left");
        Assert.Equal((true, false), (Active("Page1"), Active("Page2")));
    }

    [Fact]
    public void J24_only_an_unlocked_level_is_selected()
    {
        Open("LevelSelection");
        Assert.False(Active("Next"));
        Do("click Level0");
        Assert.Equal(0, Pref("LevelSelected"));
        Assert.True(Active("Outline0") && Active("Next"));
        PlayerPrefs.SetInt("LevelSelected", 4);
        // Selecting locked level 1 directly keeps the saved 4 and draws no outline.
        LevelManager.instance.Level_Selected(1);
        Assert.Equal(4, Pref("LevelSelected"));
        Assert.False(Active("Outline1"));
    }

    [Fact]
    public void J25_next_starts_the_level_and_stops_the_menu_music()
    {
        Open("MainMenu");
        Do("load LevelSelection", "wait 0", "click Level0", "click Next");
        Assert.True(Active("Game"));
        Assert.False(Active("MenuMusic"));
    }

    [Fact]
    public void J26_videos_unlock_the_next_or_a_chosen_level()
    {
        Open("LevelSelection");
        Do("click Level0", "click UnlockLevel", "click WatchToUnlock");
        // Watching after selecting level 0 unlocks level 1, the next one, and leaves the selected
        // level at 0.
        Assert.Equal((1, 0), (Pref("UnlockLevel1"), Pref("LevelSelected")));
        Assert.True(Interactable("Level1"));
        Assert.False(Active("Lock1"));
        Assert.True(Active("LevelUnlockedDialogue"));
        Assert.False(Active("UnlockLevelDialogue"));
        // Video4 unlocks level 4 directly and hides its own video button and lock.
        Do("click Video4");
        Assert.Equal(1, Pref("UnlockLevel4"));
        Assert.False(Active("Lock4") || Active("Video4"));
        Assert.True(Interactable("Level4"));
        // The unlocked dialogue closes by itself within 2.6 s.
        Do("wait 2.6");
        Assert.False(Active("LevelUnlockedDialogue"));
    }

    [Fact]
    public void J27_unlocking_all_levels_is_unpaid_and_unlocks_them_on_success()
    {
        Open("LevelSelection");
        Do("click UnlockLevels");
        Assert.Contains("Billing: unlock_all_levels not paid", Log);
        Assert.Equal(0, Pref("UnlockLevel5"));
        Find("UnlockLevels").GetComponent<GVIAPButton>().onPurchaseSuccess.Invoke();
        // Success unlocks levels 5 and 14 alike and hides both the all-levels and the single-level
        // unlock buttons.
        Assert.Equal((1, 1), (Pref("UnlockLevel5"), Pref("UnlockLevel14")));
        Assert.True(Interactable("Level2"));
        Assert.False(Active("UnlockLevels") || Active("UnlockLevel"));
        Assert.Equal("All Levels Unlocked!", cashBundlesManager.instance.inApp_GameContent_Script.confirmCash.text);
    }
}
