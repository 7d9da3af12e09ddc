/*
 * Boots the game from its splash scene or its loader and checks the way into the main menu, the
 * files the loader reads and renames, and profile creation, selection and deletion through the
 * menu's commands. It also checks quitting and the log, and the menu's texts and camera. Each test
 * starts from Play.Fresh, so every run has an empty save folder and its own data and config
 * folders.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The splash, the loader and the main menu with its profiles.</summary>
public class StartTests
{
    [Fact]
    public void Boot_goes_from_the_splashes_through_the_loader_to_the_main_menu()
    {
        Play.Start();
        // Seven seconds in, the splashes are still showing; five more seconds reach the main menu.
        Host.RunSeconds(7);
        Assert.Equal("Splash", Host.ActiveScene);
        Host.RunSeconds(5);
        Assert.Equal(Scenes.mainMenu, Host.ActiveScene);
        // By then the loader has read two level packs, twenty trophies and the English strings.
        Assert.Equal(2, LVL.gate.PackCount);
        Assert.Equal(20, TrophiesController.trophies.Length);
        Assert.Equal("Play", Localizator.fGetText("title_btn_play"));
    }

    [Fact]
    public void A_key_skips_a_splash_and_pictures_in_the_logo_folder_replace_the_defaults()
    {
        Play.Fresh();
        Directory.CreateDirectory(Path.Combine(Play.Home, "logo"));
        // A small picture file in the logo folder is meant to replace the first default splash.
        File.WriteAllBytes(Path.Combine(Play.Home, "logo", "splash1.png"), new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G', 13, 10, 26, 10, 0, 0, 0, 13, (byte)'I', (byte)'H', (byte)'D', (byte)'R', 0, 0, 0, 64, 0, 0, 0, 32, 8, 6, 0, 0, 0 });
        Host.LoadScene("Splash");
        Host.Run(2);
        Assert.Equal("splash1", Commands.Find("Splash1").GetComponent<UnityEngine.UI.Image>().sprite.name);
        // The splash takes the picture's size as its rectangle size.
        Assert.Equal(new Vector2(64, 32), ((RectTransform)Commands.Find("Splash1").transform).sizeDelta);
        // A key press skips the rest of the splashes.
        Play.Do("key Space");
        Host.Run(2);
        Assert.Equal(Scenes.loader, Host.ActiveScene);

        // A logo folder with no pictures keeps the default splashes.
        Play.Fresh();
        Directory.CreateDirectory(Path.Combine(Play.Home, "logo"));
        Host.LoadScene("Splash");
        Host.RunSeconds(12);
        Assert.Equal(Scenes.mainMenu, Host.ActiveScene);
    }

    [Fact]
    public void The_loader_renames_numbered_level_files_and_a_game_xml_beside_the_data_folder_wins()
    {
        Play.Fresh();
        string levels = Path.Combine(Play.Home, "Resources", "Levels", "Pack_0");
        Directory.CreateDirectory(levels);
        // A level file named only by a number; the loader is expected to rename 2.lvl to
        // Level_1.xml.
        File.WriteAllText(Path.Combine(levels, "2.lvl"), "<gLevel />");
        File.WriteAllText(Path.Combine(Play.Home, "Resources", "Game.xml"), "<Game platform=\"googleplay_freemium\" language=\"en\" fullScreen=\"false\" />");
        Host.LoadScene(Scenes.loader);
        Host.Run(2);
        // The phone platform named in Game.xml turns on both the mobile flag and lives.
        Assert.True(Status.isMobile && Status.useLifes);
        Assert.True(File.Exists(Path.Combine(levels, "Level_1.xml")));
    }

    [Fact]
    public void First_run_asks_for_a_name_and_makes_the_profile_with_encrypted_values()
    {
        Play.ToMenu();
        // With no profile yet, the menu opens the name editor with a default name.
        Assert.Contains("EditName/NameField: Player", Play.Do("show"));
        Play.Do("type NameField Ann", "call GUI_Profiler.fCreate");
        Assert.Contains("Welcome: Welcome, Ann!", Play.Do("show"));
        // Besides the profile's own file, a shared Save.save is written.
        Assert.True(File.Exists(Path.Combine(Play.SaveFolder, "Save.save")));
        string profile = File.ReadAllText(Path.Combine(Play.SaveFolder, "Ann.save"));
        // The name is stored as plain text under its key, while p113 must not hold a plain 5.
        Assert.Contains("p002=\"Ann\"", profile);
        Assert.DoesNotContain("p113=\"5\"", profile);
    }

    [Fact]
    public void An_empty_or_existing_name_is_refused_and_banned_symbols_are_cut()
    {
        Play.ToMenu();
        // After Ann is made, the edit and create windows are opened again to try a second name.
        Play.Do("type NameField Ann", "call GUI_Profiler.fCreate", "call GUI_Profiler.fEditProfile true", "call GUI_Profiler.fCreateShow true");
        string existing = Play.Do("type NameField Ann", "show EditName", "call GUI_Profiler.fCreate");
        Assert.Contains("NameExists", existing);
        // A name already taken shows a warning and keeps Ok disabled, and an empty name disables
        // it too; neither adds a profile.
        Assert.Contains("Ok: image Ok, button disabled", existing);
        Assert.Contains("Ok: image Ok, button disabled", Play.Do("type NameField", "show EditName"));
        Assert.Equal(1, ProfilerSystems.fGetProfileCount());
        // The field's content is checked after the banned symbol is cut from the typed text.
        Assert.Contains("NameField holds \"Bo\"", Play.Do("type NameField Bo/b"));
    }

    [Fact]
    public void Profiles_are_added_selected_and_deleted_and_a_new_run_finds_them()
    {
        Play.ToMenu();
        Play.Do("type NameField Ann", "call GUI_Profiler.fCreate", "call GUI_Profiler.fEditProfile true",
            "call GUI_Profiler.fCreateShow true", "type NameField Bob", "call GUI_Profiler.fCreate",
            "call GUI_Profiler.fSelectProfile 0", "call GUI_Profiler.fEditProfile false");
        // Slot 0 is Ann, the first profile created, so the welcome names her.
        Assert.Contains("Welcome, Ann!", Play.Do("show Welcome"));
        Assert.Contains("Delete the profile / Ann?", Play.Do("call GUI_Profiler.fDeleteShow true", "show SureDelete"));
        Play.Do("call GUI_Profiler.fDelete");
        // Deleting the selected profile moves the selection to the other one.
        Assert.Contains("Welcome, Bob!", Play.Do("show Welcome"));

        // Restart keeps the save folder, so the new run finds Bob.
        Play.Restart();
        Assert.Contains("Welcome: Welcome, Bob!", Play.Do("show"));
        Play.Do("call GUI_Profiler.fDeleteShow true", "call GUI_Profiler.fDelete");
        // Deleting the last profile brings back the name editor, and only the shared Save.save
        // remains.
        Assert.Contains("EditName/NameField: Player", Play.Do("show"));
        Assert.DoesNotContain(Directory.GetFiles(Play.SaveFolder, "*.save"), f => !f.EndsWith("Save.save"));
    }

    [Fact]
    public void The_play_button_leaves_for_the_map()
    {
        Play.ToMenu();
        Play.Do("type NameField Ann", "call GUI_Profiler.fCreate", "call LoaderBar.fLoadLevel", "wait 2");
        Assert.Equal(Scenes.map, Host.ActiveScene);
    }

    [Fact]
    public void Escape_quits_and_the_log_is_written_with_the_profile_load_and_the_engine_lines()
    {
        Play.ToMenu();
        Play.Do("key Escape");
        Assert.True(Host.quitRequested);
        // The newest file in the Logs folder is read.
        string log = File.ReadAllText(Directory.GetFiles(Path.Combine(Play.Home, "Resources", "Logs")).Last());
        Assert.Contains("LoadProfile_Done", log);
        Assert.Contains("user32.dll", log);
    }

    [Fact]
    public void The_menu_shows_its_localized_texts_logo_and_label_and_fits_the_camera()
    {
        Play.ToMenu();
        Assert.Contains("Menu/Play: Play", Play.Do("show"));
        Assert.Contains("image logo_desktop_en", Play.Do("show Logo"));
        // The label's rich text must be among those drawn through GUI.
        Assert.Contains("<size=30><color=#ff0055>50</color></size>", GUI.labels);
        // The option is set opposite to the screen, then a 1000 by 1000 resolution makes the menu
        // refit its camera on the next frame; 5 * 16 / 9 is about 8.889.
        Options.FullScreen = !Screen.fullScreen;
        Screen.SetResolution(1000, 1000, Options.FullScreen);
        Host.Frame();
        Assert.Equal(5 * 16f / 9f, Camera.main.orthographicSize, 3);
    }

    [Fact]
    public void The_loader_keeps_the_fullscreen_option_in_step_with_the_screen()
    {
        Play.Loaded();
        // The screen is flipped away from the option, and one loader frame must copy it back into
        // the option.
        Screen.fullScreen = !Options.FullScreen;
        Host.Frame();
        Assert.Equal(Screen.fullScreen, Options.FullScreen);
    }
}
