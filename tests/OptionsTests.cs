/*
 * Covers the options window, the help pages, the credits and the Escape key. Most steps are
 * Play.Do calls of the window methods. Sliders and toggles are driven by setting the controls'
 * values directly, so their change events fire only when the value actually changes. The options
 * test reloads the profile after Ok to check that the values were saved.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Options, help, credits and the Escape key.</summary>
public class OptionsTests
{
    [Fact]
    public void The_options_show_the_saved_values_set_volumes_screen_and_cursor_and_ok_saves_them()
    {
        Play.ToMap();
        // Setting MusicVolume before opening shows that the slider is filled from the stored
        // value.
        Options.MusicVolume = 0.3f;
        string shown = Play.Do("call GUI_Option.fOptions", "show Options");
        Assert.Contains("Music: slider 0.30", shown);
        Assert.Contains("Cursor: toggle on", shown);
        Assert.Contains("image shadow alpha 0.50", Play.Do("show Shadow"));

        Slider music = Commands.Find("Options/Menu/Music").GetComponent<Slider>();
        // Setting the slider fires its change event, and a frame later the music source plays at
        // 0.7.
        music.value = 0.7f;
        Play.Do("frames 1");
        Assert.Equal(0.7f, Audio_MainMusick.gate.source.volume);
        Commands.Find("Options/Menu/Sound").GetComponent<Slider>().value = 0.9f;
        AudioSource sound = AudioManager.gate.source;
        // Two clicks after the sound change play the slider sound exactly once.
        Play.Do("press 0", "release 0", "press 0", "release 0");
        Assert.Single(sound.played, "slider");
        // fFullScreen switches full screen off and swaps the button image to fullscreen_off.
        Play.Do("call GUI_Option.fFullScreen", "frames 1");
        Assert.False(Screen.fullScreen);
        Assert.Contains("image fullscreen_off", Play.Do("show FullScreen"));
        Assert.Equal("MainCursor", Cursor.texture.name);
        // Turning the cursor toggle off clears GameCursor and leaves a null cursor texture, the
        // default cursor.
        Commands.Find("Options/Menu/Cursor").GetComponent<Toggle>().isOn = false;
        Assert.False(Options.GameCursor);
        Assert.Null(Cursor.texture);

        Play.Do("call GUI_Option.fOK");
        Assert.Null(Commands.Find("Options"));
        // The volumes are overwritten before reloading, so reading back 0.7 and 0.9 proves that Ok
        // saved them.
        Options.MusicVolume = Options.SoundVolume = 0.5f;
        ProfilerLoader.fLoadAllData();
        Assert.Equal(0.7f, Options.MusicVolume);
        Assert.Equal(0.9f, Options.SoundVolume);
        Assert.False(Options.GameCursor);
    }

    [Fact]
    public void Help_pages_turn_with_their_dots_and_buttons_and_the_tutorial_button_opens_the_tutorial_that_comes_back()
    {
        Play.ToMap();
        // The chain opens options, then help, and switches to the rules pages, which use the
        // desktop set and start with Previous disabled.
        Play.Do("call GUI_Option.fOptions", "call GUI_Option.fHelp", "call HelpBtn.fShowRules true", "call HelpController.fIsHelpPage false");
        Assert.Contains("Header: \"How to play\"", Play.Do("show Help"));
        Assert.Contains("DesktopPages", Play.Do("show Help"));
        Assert.Contains("Previous: image Previous, button disabled", Play.Do("show Help"));
        RectTransform rules = (RectTransform)Commands.Find("RulesPages").transform;
        // Pages are 800 wide, so the fourth page sits at -2400. After three quick turns the slide
        // has not arrived within two frames.
        Play.Do("call HelpController.fNextPage", "call HelpController.fNextPage", "call HelpController.fNextPage", "frames 2");
        Assert.True(rules.anchoredPosition.x > -2400);
        // A fourth turn at the last page changes nothing: x stays at -2400, Next is disabled and
        // the fourth dot, Dot3, is lit.
        Play.Do("wait 1", "call HelpController.fNextPage");
        Assert.Equal(-2400, rules.anchoredPosition.x);
        string last = Play.Do("show Help");
        Assert.Contains("Next: image Next, button disabled", last);
        Assert.Contains("Dot3: image dot_on", last);
        // The tutorial opened from help goes back to the map when it ends.
        Play.Do("call HelpController.fGoTutorial", "wait 2");
        Assert.Equal(Scenes.tutorial, Host.ActiveScene);
        Play.Do("call Tutorial_Controller_Mobile.fEndTutorial", "wait 2");
        Assert.Equal(Scenes.map, Host.ActiveScene);
    }

    [Fact]
    public void The_credits_scroll_from_their_start_each_time_and_close_at_their_end_or_on_a_key()
    {
        Play.ToMenu();
        // The credits are taken from all live objects rather than through Commands.Find, which
        // gives null once they close, so the same transform can be read on both openings.
        Transform credits = System.Linq.Enumerable.First(Host.Live(), go => go.name == "Credits").transform;
        Play.Do("call GUI_Option.fOptions", "call GUI_Option.fCredits", "wait 1");
        // After one second the credits have risen to about -500.
        Assert.InRange(credits.localPosition.y, -510, -490);
        // A key such as Space closes them and returns to the options menu.
        Play.Do("key Space");
        Assert.Null(Commands.Find("Credits"));
        Assert.NotNull(Commands.Find("Options/Menu/Ok"));
        Play.Do("call GUI_Option.fCredits", "frames 1");
        // Reopened, they start again near -600, so the position resets each time. At about 100
        // units a second they end within the next 13 seconds.
        Assert.InRange(credits.localPosition.y, -600, -590);
        Play.Do("wait 13");
        Assert.Null(Commands.Find("Credits"));
    }

    [Fact]
    public void Escape_closes_the_innermost_window_first_and_then_acts_for_the_scene()
    {
        Play.ToMap();
        // The first Escape closes the shop even though it opened first, the next closes help and
        // the third closes options.
        Play.Do("call GUI_Map_Buttons.fOpenShop", "call GUI_Option.fOptions", "call GUI_Option.fHelp", "call HelpBtn.fShowHelp true");
        Play.Do("key Escape");
        Assert.Null(Commands.Find("Shop"));
        Assert.NotNull(Commands.Find("Options/Help"));
        Play.Do("key Escape");
        Assert.Null(Commands.Find("Options/Help"));
        Assert.NotNull(Commands.Find("Options"));
        Play.Do("key Escape");
        Assert.Null(Commands.Find("Options"));
        // With nothing else open, Escape closes the level window, and the next Escape leaves the
        // map for the main menu.
        Play.Do("call GUI_Map_Buttons.fLevelSelect 0", "key Escape");
        Assert.Null(Commands.Find("LevelSelect"));
        Play.Do("key Escape", "frames 1");
        Assert.Equal(Scenes.mainMenu, Host.ActiveScene);

        Play.ToLevel(2);
        // In a level, Escape toggles the pause.
        Play.Do("key Escape");
        Assert.True(Status.onPause);
        Play.Do("key Escape");
        Assert.False(Status.onPause);

        Play.ToMap();
        // In the trophies scene, Escape first closes the options and then returns to the map.
        Play.Do("call GUI_Map_Buttons.fOpenTrophies", "frames 1", "call GUI_Option.fOptions", "key Escape", "frames 1");
        Assert.Equal(Scenes.trophies, Host.ActiveScene);
        Assert.Null(Commands.Find("Options"));
        Play.Do("key Escape", "frames 1");
        Assert.Equal(Scenes.map, Host.ActiveScene);
    }
}
