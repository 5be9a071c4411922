/*
 * Exercises kit UI pieces in loaded scenes: the fader's timed fades, a level item's sounds and
 * one-time scene load, a vehicle portrait feeding the character selection, and the panel demo's
 * switching.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class KitTests : GameTest
{
    [Fact]
    public void J40_fader_fades_in_and_out()
    {
        Open("LevelSelection");
        UIFader fader = Get<UIFader>();
        fader.Fade(UIFader.FADE.FadeIn, 0.4f, 0.2f);
        // Fade in with a 0.2 s delay over 0.4 s: hidden at 0.1 s, part way at 0.4 s, fully clear
        // and disabled at 0.7 s; fade out with no delay is opaque and enabled by 0.5 s.
        Do("wait 0.1");
        Assert.False(fader.img.enabled);
        Do("wait 0.3");
        Assert.True(fader.img.enabled);
        Assert.InRange(fader.img.color.a, 0.1f, 0.9f);
        Do("wait 0.3");
        Assert.Equal((0f, false), (fader.img.color.a, fader.img.enabled));
        fader.Fade(UIFader.FADE.FadeOut, 0.4f, 0);
        Do("wait 0.5");
        Assert.Equal((1f, true), (fader.img.color.a, fader.img.enabled));
    }

    [Fact]
    public void J40_level_item_plays_its_sounds_sets_the_level_and_loads_its_scene_once()
    {
        GlobalGameSettings.currentLevelId = -1;
        Open("LevelSelection");
        AudioSource sound = Get<GlobalAudioPlayer>().audioSource;
        Do("select LevelItem");
        // The first select plays nothing; a second one 0.1 s later plays the select clip.
        Assert.Null(sound.clip);
        Do("wait 0.1", "select LevelItem");
        Assert.Equal("ButtonSelect", sound.clip.name);
        Find("LevelItem").GetComponent<UILevelItem>().OnPointerDown(null);
        // The level item's press has already started its own load, so this later request for the
        // menu is expected to have no effect: the Game scene appears after the fade.
        Get<UISceneLoader>().LoadScene("MainMenu");
        Do("wait 0");
        Assert.Equal(("ButtonPress", 2), (sound.clip.name, GlobalGameSettings.currentLevelId));
        Do("wait 0.7");
        Assert.InRange(Get<UIFader>().img.color.a, 0.2f, 0.9f);
        Do("wait 0.3");
        Assert.True(Active("Game"));
        Assert.False(Active("Menu"));
    }

    [Fact]
    public void J40_portrait_passes_its_vehicle_to_the_selection()
    {
        Open("VehicleSelection");
        Do("click Right", "click Portrait");
        Assert.Same(Find("Vehicle1"), Get<UICharSelection>().selectedPlayer);
        Assert.True(Find("Portrait").GetComponent<UICharSelectionPortrait>().Selected);
    }

    [Fact]
    public void J41_panels_demo_shows_the_default_panel_and_switches()
    {
        Do("load UIAnimatorDemo");
        Assert.Equal((true, false, false), (Active("MainMenuPanel"), Active("HighscorePanel"), Active("FlashBangPanel")));
        Do("click ToHighscores");
        Assert.Equal((false, true), (Active("MainMenuPanel"), Active("HighscorePanel")));
        Do("click ToFlashBang");
        Assert.Equal((false, true), (Active("HighscorePanel"), Active("FlashBangPanel")));
        Do("click ToMainMenu");
        Assert.Equal((true, false), (Active("MainMenuPanel"), Active("FlashBangPanel")));
    }
}
