/*
 * Checks the gameplay scene: the level and vehicle it starts with, camera limits, props that fall
 * on a timer and hurt the player, death and continues bought with credits, level completion,
 * pause, the HUD, story and talk panels, and gifts. Play saves the level and vehicle before
 * loading the scene so it can read them as it starts. Props are found by name among active
 * objects, and host commands such as hit, finish, lastwords and gift trigger game events without
 * real input.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GamePlayTests : GameTest
{
    static void Play(int level, int vehicle = 0)
    {
        PlayerPrefs.SetInt("LevelSelected", level);
        PlayerPrefs.SetInt("SelectedPlayer", vehicle);
        // The 0.02 s wait runs the first frames so the level and player exist before a test looks.
        Do("load GamePlay", "wait 0.02");
    }

    /// <summary>
    /// The pattern matches Prop and exactly one digit, so names such as BrokenProp0(Clone) or
    /// Prop10 are not counted.
    /// </summary>
    static GameObject[] Props() { return Engine.ActiveObjects().Where(o => System.Text.RegularExpressions.Regex.IsMatch(o.name, "^Prop[0-9]$")).ToArray(); }

    static void HitProps(int count)
    {
        // Hits the first count props in the order the engine lists them; with fewer props present
        // it hits fewer.
        foreach (GameObject prop in Props().Take(count)) Do("hit " + prop.name);
    }

    [Fact]
    public void J28_the_saved_level_and_vehicle_start_with_the_camera_limited()
    {
        Play(2, 1);
        Assert.True(Active("Level2(Clone)"));
        Assert.False(Active("Player0"));
        Assert.Equal(new Vector3(4, 1, 0), Find("Player1").transform.position);
        CameraFollow camera = Find("Camera(Clone)").GetComponent<CameraFollow>();
        Assert.Equal((-7f, 30f), (camera.MinLeft, camera.MaxRight));
        Assert.Equal(4, camera.transform.position.x);
        // Pushed far right, the player drags the camera only as far as MaxRight, so one frame
        // later it sits at 30, not 100.
        Find("Player1").transform.position = new Vector3(100, 1, 0);
        Do("wait 0");
        Assert.Equal(30, camera.transform.position.x);
    }

    [Fact]
    public void J28_test_mode_plays_its_level_with_the_first_vehicle_and_falling_props()
    {
        PlayerPrefs.SetInt("SelectedPlayer", 2);
        Do("load GamePlay");
        GameManager game = Get<GameManager>();
        // Set after loading but before the first prop wave at 3 s; the test expects level 4 with
        // Player0 even though vehicle 2 was saved.
        game.testMode = true;
        game.testLevelNum = 4;
        Do("wait 3.1");
        Assert.True(Active("Level4(Clone)") && Active("Player0"));
        Assert.Equal(3, Props().Length);
    }

    [Fact]
    public void J29_props_fall_at_distinct_points_after_3_then_every_8_seconds()
    {
        Play(2);
        Do("wait 2.9");
        Assert.Empty(Props());
        Do("wait 0.2");
        GameObject[] props = Props();
        Assert.Equal(3, props.Length);
        Assert.Equal(3, props.Select(p => p.transform.position.x).Distinct().Count());
        Assert.All(props, p => Assert.Equal(12, p.transform.position.y));
        // Deactivated so the next count sees only the next wave: 3.1 + 7.8 = 10.9 s is still
        // empty, and at 11.1 s, past 3 + 8, three props exist again.
        foreach (GameObject prop in props) prop.SetActive(false);
        Do("wait 7.8");
        Assert.Empty(Props());
        Do("wait 0.2");
        Assert.Equal(3, Props().Length);
    }

    [Fact]
    public void J29_props_are_drawn_from_a_shorter_list_too()
    {
        Play(2);
        PropsSpawner spawner = Get<GameManager>().propSpawner;
        spawner.differentProps = spawner.differentProps.Take(3).ToArray();
        // Direct spawn calls with only three prop kinds; five of them leave three active props,
        // and no timed wave has come after 0.02 s.
        for (int i = 0; i < 5; i++) spawner.Spawn_Random_Objects_Above_Player();
        Assert.Equal(3, Props().Length);
    }

    [Fact]
    public void J29_no_props_on_a_level_without_falling_objects()
    {
        Play(1);
        Do("wait 4");
        Assert.Empty(Props());
    }

    [Fact]
    public void J30_a_prop_hit_deals_3_damage_and_leaves_its_broken_version()
    {
        Play(2);
        Do("wait 3.1");
        GameObject prop = Props()[0];
        Do("hit " + prop.name);
        // One hit leaves 7, which with the 3 damage in the test name means a start of 10.
        Assert.Equal(7, Find("Player0").GetComponent<PlayerCombat>().health);
        Assert.False(prop.activeSelf);
        GameObject broken = Find("Broken" + prop.name + "(Clone)");
        Assert.Equal(prop.transform.position, broken.transform.position);
        Assert.Equal(-90, broken.transform.rotation.eulerAngles.x);
    }

    [Fact]
    public void J31_death_counts_down_to_the_fail_dialogue()
    {
        Play(2);
        Do("wait 3.1");
        // Three hits take 9 and leave the player alive; the wait reaches 11.1 s, past the second
        // wave, and a fourth hit kills.
        HitProps(3);
        Assert.False(Active("CountDownDialogue"));
        Do("wait 8");
        HitProps(1);
        Assert.True(UserInterfaceManager.instance.isPlayerDead);
        Assert.True(Active("CountDownDialogue"));
        Do("wait 5");
        // After 5 s the countdown shows 4, and 4.1 s more ends it in the fail dialogue.
        Assert.Equal("4", TextOf("CountDown"));
        Do("wait 4.1");
        Assert.False(Active("CountDownDialogue"));
        Assert.True(Active("LevelFailDialogue"));
    }

    [Fact]
    public void J31_continue_spends_a_credit_or_offers_to_buy_credits()
    {
        PlayerPrefs.SetInt("Credits", 1);
        Play(2);
        UserInterfaceManager.instance.isPlayerDead = true;
        // The first wait lets a frame see the dead flag before Continue; with one credit, Continue
        // spends it and revives the player.
        Do("wait 0", "click Continue", "wait 0");
        Assert.Equal(0, Pref("Credits"));
        Assert.False(UserInterfaceManager.instance.isPlayerDead);

        UserInterfaceManager.instance.isPlayerDead = true;
        // With no credits left, Continue opens the buy dialogue and the countdown keeps running,
        // from 8 to 7 while the unpaid purchase is made.
        Do("wait 1", "click Continue");
        Assert.True(Active("BuyCreditsDialogue"));
        Do("wait 1");
        Assert.Equal("8", TextOf("CountDown"));
        Do("click BuyCredits", "wait 1");
        Assert.Contains("Billing: credits_4 not paid", Log);
        Assert.Equal("7", TextOf("CountDown"));

        // The paid purchase sets 4 credits and swaps both dialogues for the rewarded one; the
        // countdown holds at 7 for 2.9 s and after 3.1 s returns showing 14.
        Find("BuyCredits").GetComponent<GVNativeIAP.GVIAPButton>().onPurchaseSuccess.Invoke();
        Assert.Equal((4, "4"), (Pref("Credits"), TextOf("Credits")));
        Assert.True(Active("RewardedDialogue"));
        Assert.False(Active("BuyCreditsDialogue") || Active("CountDownDialogue"));
        Do("wait 2.9");
        Assert.Equal("7", UserInterfaceManager.instance.countDownText.text);
        Do("wait 0.2");
        Assert.True(Active("CountDownDialogue"));
        Assert.Equal("14", TextOf("CountDown"));

        // With the continue flag set, NoCredits keeps the countdown going: 14 drops to 13 after 1
        // s.
        UserInterfaceManager.instance.isContinueButtonPressed = true;
        UserInterfaceManager.instance.NoCredits();
        Do("wait 1");
        Assert.Equal("13", TextOf("CountDown"));
    }

    [Fact]
    public void J32_level_complete_pays_unlocks_and_offers_next_restart_and_menu()
    {
        Play(2);
        Do("finish");
        Assert.Contains("MoPub: interstitial shown", Log);
        Assert.Contains("Analytics: LevelComplete 2", Log);
        Assert.Equal((1, 300), (Pref("UnlockLevel3"), Pref("PlayerCash")));
        Assert.Equal(("300", "0", "5"), (TextOf("Cash"), TextOf("Medals"), TextOf("Enemies")));
        Do("click Next", "wait 0");
        Assert.True(Active("Level3(Clone)"));
        Do("finish", "click Restart", "wait 0");
        Assert.True(Active("Level0(Clone)"));
        Do("finish", "click MainMenu");
        Assert.True(Active("Menu"));
        // Next on level 14 loads Level14 again, not a higher level.
        Play(14);
        Do("finish", "click Next", "wait 0");
        Assert.True(Active("Level14(Clone)"));
    }

    [Fact]
    public void J33_pause_stops_time_and_resume_restarts_it()
    {
        Play(2);
        Do("click Pause");
        // Kept to show that Time.time stands still at time scale 0, which also keeps the 3 s prop
        // wave from arriving.
        float paused = Time.time;
        Assert.Equal(0, Time.timeScale);
        Assert.True(Active("PauseDialogue"));
        Assert.Contains("Chartboost: interstitial at Pause", Log);
        Do("wait 5");
        Assert.Equal(paused, Time.time);
        Assert.Empty(Props());
        Do("click Resume");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Active("PauseDialogue"));
    }

    [Fact]
    public void J34_level_ui_resets_time_shows_credits_and_sets_the_kit_canvas()
    {
        PlayerPrefs.SetInt("Credits", 3);
        Time.timeScale = 0;
        Play(2);
        UserInterfaceManager ui = UserInterfaceManager.instance;
        Assert.Equal((1f, "3"), (Time.timeScale, TextOf("Credits")));
        Assert.Same(Get<LevelInit>().uiCanvasInstance, ui.uiCanvas);
        Transform hud = ui.uiCanvas.transform.GetChild(0);
        // Active flags of the first ten HUD children, in order; the tenth is the combat text
        // image.
        Assert.Equal(new[] { true, true, false, false, true, true, true, true, false, false }, Enumerable.Range(0, 10).Select(i => hud.GetChild(i).gameObject.activeSelf));
        Assert.Same(hud.GetChild(9).GetComponent<Image>(), ui.combatText);
        Do("wait 3.1");
        HitProps(1);
        Assert.True(Active("CombatText"));
        Assert.Contains(ui.combatText.sprite, ui.randomStringsImage);
        Do("wait 0.3");
        Assert.False(Active("CombatText"));
    }

    [Fact]
    public void J35_first_level_story_is_typed_letter_by_letter()
    {
        Play(0);
        Assert.True(Active("Story"));
        Assert.Equal("DestroyedCity", Find("City").GetComponent<Image>().sprite.name);
        Do("wait 3.5");
        string typed = TextOf("StoryText");
        Assert.InRange(typed.Length, 1, 26);
        // xUnit takes the expected prefix first, so this checks the typed text is a start of the
        // 27-character sentence; the limit of 26 above shows typing has not finished.
        Assert.StartsWith(typed, "The city fell in one night.");
        Do("wait 5.7");
        // At 9.2 s the story gives way to the talk panel; at 15.2 s the city image changes, and by
        // 18.7 s all three panels are gone.
        Assert.Equal((false, true), (Active("Story"), Active("Talk")));
        Do("wait 6");
        Assert.Equal("ThreeRegions", Find("City").GetComponent<Image>().sprite.name);
        Do("wait 3.5");
        Assert.False(Active("Talk") || Active("Story") || Active("City"));
    }

    [Theory]
    [InlineData(1, "Driver2", "Boss1")]
    [InlineData(3, "Boss3", "Driver2")]
    [InlineData(14, "Boss14", "Driver2")]
    public void J35_level_talks_switch_speakers(int level, string first, string second)
    {
        Play(level, 2);
        Assert.True(Active("Talk"));
        Assert.Equal(first, Find("Speaker").GetComponent<Image>().sprite.name);
        Do("wait 5.1");
        Assert.Equal(second, Find("Speaker").GetComponent<Image>().sprite.name);
    }

    [Fact]
    public void J35_no_talk_on_other_levels_and_the_boss_last_words()
    {
        Play(2);
        Assert.False(Active("Talk"));
        Do("lastwords", "wait 1");
        Assert.True(Active("Talk"));
        Do("wait 2");
        Assert.Equal("This is not the end.", TextOf("TalkText"));
        Play(1);
        // On level 1 the ten-second wait comes first; on both levels the last words text is
        // expected 3 s after the command.
        Do("wait 10", "lastwords", "wait 3");
        Assert.Equal("This is not the end.", TextOf("TalkText"));
    }

    [Fact]
    public void J36_a_defeated_enemy_throws_its_gift_upward()
    {
        Play(2);
        Do("gift");
        GameObject gift = Find("Gift(Clone)");
        Assert.Equal(new Vector3(10, 1, 0), gift.transform.position);
        Assert.Equal(Vector3.up * 8, gift.GetComponent<Rigidbody>().velocity);
    }
}
