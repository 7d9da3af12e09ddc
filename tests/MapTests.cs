/*
 * Drives the map scene through Play.Do and checks what "show" prints for named objects, the map
 * view's position and the profile in LVL.gate. The tests cover pack and star labels, a pack's
 * reveal animation and buying a world that is not reached. They also cover opening levels or the
 * mini game, level previews, resuming play and scrolling. Several tests reload the profile with
 * ProfilerLoader.fLoadAllData, so a change must have been saved, not only held in memory.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The map: worlds, packs and levels to choose from.</summary>
public class MapTests
{
    [Fact]
    public void Opening_the_map_shows_money_packs_and_world_stars_and_starts_the_music_once()
    {
        Play.ToMap();
        string screen = Play.Do("show");
        Assert.Contains("Pack1/Number: 1", screen);
        // A fresh profile shows the first pack with 0 of 15 stars and no second pack yet.
        Assert.Contains("Pack1/Stars: 0 /15", screen);
        Assert.DoesNotContain("Pack2/Number", screen);
        Assert.Contains("World2Stars: 0/3", screen);
        Assert.Contains("Panel/Money: 0", screen);
        Assert.Contains("playing PackOpen1", Play.Do("show Pack1"));
        // Loading the map a second time must not start a second music player.
        SceneManager.fLoadScene(Scenes.map);
        Host.Run(2);
        Assert.Single(Host.Live(), go => go.activeInHierarchy && go.GetComponent<Audio_MainMusick>() != null);
    }

    [Fact]
    public void A_new_pack_plays_its_reveal_once_and_the_profile_remembers_it()
    {
        Play.ToMap();
        // Opening all five levels of pack 0 and the first of pack 1, with NextPackAnim set, makes
        // the next map load reveal pack 2.
        for (int i = 0; i < 5; i++) LVL.gate.LevelOpen[0, i] = true;
        LVL.gate.LevelOpen[1, 0] = true;
        LVL.gate.NextPackAnim = true;
        // fExit followed by LoaderBar.fLoadLevel reloads the map, and the reveal plays on that
        // load.
        Play.Do("call GUI_Map_Buttons.fExit", "call LoaderBar.fLoadLevel", "wait 2");
        Assert.Contains("playing PackOpen\n", Play.Do("show Pack2"));
        Assert.True(LVL.gate.PackAnimation[1]);
        Play.Do("call GUI_Map_Buttons.fExit");
        // PackAnimation[1] is still set after the profile is reloaded, so the flag was saved.
        ProfilerLoader.fLoadAllData();
        Assert.True(LVL.gate.PackAnimation[1]);
    }

    [Fact]
    public void A_pack_of_a_world_not_reached_asks_for_its_price_and_ok_follows_the_money()
    {
        Play.ToMap();
        // Pack 0 opens straight to its level window with its own background.
        Assert.Contains("level_background0", Play.Do("call GUI_Map_Buttons.fLevelSelect 0", "show LevelSelect"));
        Play.Do("call GUI_Map_Buttons.fCancel");
        // Pack 1 is not reached yet, so it asks for 500 coins and keeps Ok disabled while the
        // money is short.
        string locked = Play.Do("call GUI_Map_Buttons.fLevelSelect 1", "show LockWorld");
        Assert.Contains("Open it now for 500 coins?", locked);
        Assert.Contains("Ok: image Ok, button disabled", locked);
        // Ok becomes enabled once the lock window is hidden and shown again with 600 coins.
        LVL.gate.Money = 600;
        string open = Play.Do("call GUI_Map_Buttons.fHideLock", "call GUI_Map_Buttons.fLevelSelect 1", "show LockWorld");
        Assert.DoesNotContain("disabled", open);

        // Unlocking takes the 500 and leaves 100. It also opens the last level of pack 0 and the
        // first of pack 1, and shows a thanks window.
        Play.Do("call GUI_Map_Buttons.fUnlockWorld");
        Assert.Equal(100, LVL.gate.Money);
        Assert.True(LVL.gate.LevelOpen[0, 4] && LVL.gate.LevelOpen[1, 0]);
        Assert.Contains("Thanks", Play.Do("show"));
        Play.Do("call GUI_Map_Buttons.fThanks");
        string reached = Play.Do("call GUI_Map_Buttons.fLevelSelect 1", "show LevelSelect");
        // Pack 1 now shows its own background, with only its first level open.
        Assert.Contains("level_background1", reached);
        Assert.Contains("Level1/Status: image level_open", reached);
        Assert.Contains("Level2/Status: image level_closed", reached);
    }

    [Fact]
    public void A_closed_level_is_refused_and_an_open_one_leaves_for_the_level_or_a_due_mini_game()
    {
        Play.ToMap();
        // On a new profile, level index 1 of pack 0 is closed, so the lock window appears instead
        // of the level loading.
        Assert.Contains("LockLevel", Play.Do("call GUI_Map_Buttons.fLevelSelect 0", "call GUI_Map_Buttons.fLoadLevel 1", "show"));
        Play.Do("call GUI_Map_Buttons.fHideLock", "call GUI_Map_Buttons.fLoadLevel 0", "wait 2");
        Assert.Equal(Scenes.level, Host.ActiveScene);
        // Level 0 of pack 0 loads from the path Levels/Pack_0/Level_0.
        Assert.Equal("Levels/Pack_0/Level_0", LVL.gate.LevelWay);

        Play.ToMap();
        LVL.gate.LevelOpen[1, 0] = true;
        // The first level of pack 1 sends the player to the mini game scene first.
        Play.Do("call GUI_Map_Buttons.fLevelSelect 1", "call GUI_Map_Buttons.fLoadLevel 0", "wait 2");
        Assert.Equal(Scenes.miniGame, Host.ActiveScene);
    }

    [Fact]
    public void A_starred_level_shows_its_preview_in_the_level_window()
    {
        Play.ToMap();
        // Two stars on a level show its picture preview and fade the open-status image to alpha 0.
        LVL.gate.LevelStars[0, 0] = 2;
        string tile = Play.Do("call GUI_Map_Buttons.fLevelSelect 0", "show Level1");
        Assert.Contains("Level1/Preview: image Level_0", tile);
        Assert.Contains("Level1/Status: image level_open alpha 0.00", tile);
    }

    [Fact]
    public void Play_resumes_at_the_furthest_open_level()
    {
        Play.ToMap();
        // With levels 0 to 2 of pack 0 open, fPlay picks level 2, the furthest open one.
        LVL.gate.LevelOpen[0, 1] = LVL.gate.LevelOpen[0, 2] = true;
        Play.Do("call GUI_Map_Buttons.fPlay", "wait 2");
        Assert.Equal(2, LVL.gate.LevelSelect);
        Assert.Equal(Scenes.level, Host.ActiveScene);
    }

    [Fact]
    public void The_map_scrolls_by_drag_wheel_and_arrows_within_its_limits()
    {
        Play.ToMap();
        RectTransform view = (RectTransform)Commands.Find("MapView").transform;
        // At the starting position the Down button is disabled.
        Assert.Contains("Down: image Down, button disabled", Play.Do("show Down"));
        // Dragging from World2Stars to Pack1 moves the view to about -284.4.
        Play.Do("over World2Stars", "press 0", "over Pack1", "release 0");
        Assert.Equal(-284.4f, view.anchoredPosition.y, 1);
        // A large wheel step stops at the limit of -800, where Up becomes disabled.
        Play.Do("scroll -10", "frames 1");
        Assert.Equal(-800, view.anchoredPosition.y);
        Assert.Contains("Up: image Up, button disabled", Play.Do("show Up"));
        // A click on Down moves the view by 200, from -800 to -600.
        Play.Do("over Down", "press 0", "release 0");
        Assert.Equal(-600, view.anchoredPosition.y);
        // Holding Down for a second keeps it moving, to about -432, another 168.
        Play.Do("press 0", "wait 1", "release 0");
        Assert.Equal(-432, view.anchoredPosition.y, 0);

        // While the level window is open, a drag no longer scrolls the map.
        Play.Do("call GUI_Map_Buttons.fLevelSelect 0", "over World2Stars", "press 0", "over Pack1", "release 0");
        Assert.Equal(-432, view.anchoredPosition.y, 0);
    }
}
