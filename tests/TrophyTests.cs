/*
 * Checks trophies both from played levels and by calling the trophy controller directly. It covers
 * counts made on finishing a level or buying, the popup that shows each earned trophy once, the
 * reward added to money, the platform setting that hides popups, and the trophy room reached from
 * the map with its paged layout and tooltips.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Trophies: counted in play, shown once with their reward, and the trophy room.</summary>
public class TrophyTests
{
    [Fact]
    public void A_quick_level_earns_its_trophies_which_pop_up_once_each_paying_their_reward()
    {
        Play.ToLevel(2);
        // Solving right after the level opens keeps the time short, which earns trophy 7.
        Play.Solve();
        Play.Do("wait 4", "call Griddle_Button_Menu.fShowFinish");
        Assert.Equal(1, TrophiesController.trophies[7].amount);
        Assert.Contains("TrophyPopup/Name: Quick hands", Play.Do("show"));
        int money = LVL.gate.Money;
        // Closing the popup adds nothing, as the reward is already in the money: the total is the
        // level's money plus trophy 7's reward.
        Play.Do("call Trophies_GUI.fNextTrophie");
        Assert.Equal(money, LVL.gate.Money);
        Assert.DoesNotContain("TrophyPopup/Name", Play.Do("show"));
        Assert.Equal(Griddle.gate.money + TrophiesController.trophies[7].reward, LVL.gate.Money);
        // A reload keeps the shown flag and the money, so both were saved.
        ProfilerLoader.fLoadAllData();
        Assert.True(TrophiesController.trophies[7].showed);
        Assert.Equal(Griddle.gate.money + TrophiesController.trophies[7].reward, LVL.gate.Money);
    }

    [Fact]
    public void With_trophies_off_for_the_platform_no_popup_shows()
    {
        Play.Fresh();
        Directory.CreateDirectory(Path.Combine(Play.Home, "Resources"));
        // On this platform trophies still count, but no popup appears.
        File.WriteAllText(Path.Combine(Play.Home, "Resources", "Game.xml"), "<Game platform=\"windows_lorvoza_premium\" language=\"en\" fullScreen=\"false\" />");
        Host.LoadScene("Splash");
        Host.RunSeconds(12);
        Play.Do("type NameField Ann", "call GUI_Profiler.fCreate", "call LoaderBar.fLoadLevel", "wait 2");
        // The first levels are opened by hand, as this test does not go through ToLevel.
        LVL.gate.LevelOpen[0, 1] = LVL.gate.LevelOpen[0, 2] = true;
        Play.Do("call GUI_Map_Buttons.fLevelSelect 0", "call GUI_Map_Buttons.fLoadLevel 2", "wait 2");
        Play.Solve();
        Play.Do("wait 4", "call Griddle_Button_Menu.fShowFinish");
        Assert.Equal(1, TrophiesController.trophies[7].amount);
        Assert.DoesNotContain("TrophyPopup/Name", Play.Do("show"));

        LVL.gate.Money = 1000;
        Play.Do("call Griddle_Button_Menu.fShowShop 0");
        // Five purchases of item 2 complete trophy 12, still without a popup.
        for (int i = 0; i < 5; i++) Play.Do("call Shop_ButtonEngine.fSwitch 2", "call Shop_ButtonEngine.fThankYouOk_Click");
        Assert.True(TrophiesController.fTrophieDone(12));
        Assert.DoesNotContain("TrophyPopup/Name", Play.Do("show"));
    }

    [Fact]
    public void Stars_count_only_three_star_levels_and_the_trophy_for_all_counts_the_others()
    {
        Play.Loaded();
        LVL.gate.LevelStars[0, 0] = 3;
        LVL.gate.LevelStars[0, 1] = 2;
        LVL.gate.LevelStars[1, 4] = 3;
        // Only the two three-star levels count, 3 + 3 = 6; the two-star level is left out.
        TrophiesController.fAddStars();
        Assert.Equal(6, TrophiesController.trophies[5].amount);
        Assert.Equal(6, TrophiesController.trophies[19].amount);

        // Counting trophies adds one to trophy 9 here and marks trophy 11 as shown.
        TrophiesController.fAddTrophie();
        Assert.Equal(1, TrophiesController.trophies[9].amount);
        Assert.True(TrophiesController.trophies[11].showed);
        // With every trophy at its target and trophy 9 reset, counting again completes trophy 9.
        for (int i = 0; i < 20; i++) TrophiesController.trophies[i].amount = TrophiesController.trophies[i].amountToGet;
        TrophiesController.trophies[9].amount = 0;
        TrophiesController.fAddTrophie();
        Assert.True(TrophiesController.fTrophieDone(9));
    }

    [Fact]
    public void A_world_without_hints_earns_its_trophy_and_one_hinted_level_keeps_it_away()
    {
        Play.Loaded();
        for (int j = 0; j < 5; j++) LVL.gate.LevelStars[0, j] = 1;
        LVL.gate.PackSelect = 0;
        LVL.gate.LevelSelect = 4;
        // Levels 0 to 4 of pack 0 have a star and level 4 is selected; a nonzero argument keeps
        // trophy 15 at 0, while 0 counts it.
        TrophiesController.fCheckUnHintWorld(1);
        Assert.Equal(0, TrophiesController.trophies[15].amount);
        TrophiesController.fCheckUnHintWorld(0);
        Assert.Equal(1, TrophiesController.trophies[15].amount);
    }

    [Fact]
    public void The_trophy_room_lays_out_pages_turns_them_shows_tooltips_and_goes_back()
    {
        Play.ToMap();
        TrophiesController.trophies[7].amount = 1;
        Play.Do("call GUI_Map_Buttons.fOpenTrophies", "frames 2");
        Assert.Equal(Scenes.trophies, Host.ActiveScene);
        string room = Play.Do("show Pages");
        Assert.Contains("image trophy7", room);
        // 18 trophies show the locked picture, and on the first page Previous is disabled.
        Assert.Equal(18, room.Split('\n').Count(l => l.Contains("image trophy_locked")));
        Assert.Contains("Previous: image Previous, button disabled", Play.Do("show Previous"));
        RectTransform pages = (RectTransform)Commands.Find("Pages").transform;
        Play.Do("call TrophiesRoom.fNextPage", "frames 3");
        // Three frames into the turn, the pages are mid-slide, between -1 and -999.
        Assert.InRange(pages.anchoredPosition.x, -999, -1);
        Play.Do("call TrophiesRoom.fNextPage", "wait 1");
        // After a second turn and a wait, the pages rest at -2000 on the last page, so Next is
        // disabled and Dot2 is lit.
        Assert.Equal(-2000, pages.anchoredPosition.x);
        Assert.Contains("button disabled", Play.Do("show Next"));
        Assert.Contains("Dot2: image dot_on", Play.Do("show Canvas"));

        // Hovering a trophy shows its tooltip after a second, and Escape returns to the map.
        Play.Do("over Trophy(Clone)", "wait 1");
        Assert.Contains("Description: \"Finish the fifth level of pack 8\"", Play.Do("show Tooltips"));
        Play.Do("key Escape", "frames 1");
        Assert.Equal(Scenes.map, Host.ActiveScene);
    }
}
