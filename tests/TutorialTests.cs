/*
 * These xUnit tests drive the game through the Play and Commands helpers: they load a level or the
 * map, click through the tutorial offer and its pages, paint strokes, and then check the page
 * text, the cell state and the saved flags. Several tests reload saved data with ProfilerLoader to
 * see what persisted. The tests read static game state (Griddle.gate, LVL.gate, Tutorial_Static),
 * so every test first sets up its own start with Play.ToLevel or Play.ToMap.
 */
using UnityEngine;
using Xunit;

/// <summary>The tutorials in the first levels, and the Tutorial scene.</summary>
public class TutorialTests
{
    /// <summary>
    /// Reads the label at "Tutorial/Text"; the tests compare it to tell which tutorial page is
    /// showing.
    /// </summary>
    static string Text() { return Commands.Find("Tutorial/Text").GetComponent<UnityEngine.UI.Text>().text; }

    [Fact]
    public void The_first_level_offers_the_tutorial_whose_pages_allow_only_their_cells_and_advance_on_what_they_ask()
    {
        Play.ToLevel(0);
        Assert.Contains("TutorialOffer/Question", Play.Do("show"));
        Play.Do("pointer click Yes");
        Assert.Equal("Welcome! Each number is a run of cells to paint in its column or row.", Text());
        // Four Ok clicks move past the introduction pages to the first page that asks for a
        // stroke.
        for (int i = 0; i < 4; i++) Play.Do("pointer click Ok");
        Assert.StartsWith("Hold the left button", Text());
        // This stroke on column 6 is not what the current page asks for, so cell (6,0) stays
        // unpainted; a page lets only its own cells through.
        Play.Stroke(6, 0, 6, 1);
        Assert.Equal(Griddle.notPaint, Griddle.gate.paintedCells[6, 0]);
        // Painting column 5 from row 0 to 9 is what the page asks for, and one frame later the
        // page moves on.
        Play.Stroke(5, 0, 5, 9);
        Play.Do("frames 1");
        Assert.StartsWith("Well done! Cells that stay empty", Text());
        Play.Do("pointer click Ok");
        // After Ok, the stroke that was refused before is now allowed and completes this page.
        Play.Stroke(6, 0, 6, 1);
        Play.Do("frames 1");
        Assert.StartsWith("Now cross", Text());

        Play.Do("call Griddle_Button_Menu.fToMap", "frames 1");
        // Going to the map and reloading the tutorial state shows that page 7 was saved.
        ProfilerLoader.fLoadTutorial();
        Assert.Equal(7, Tutorial_Controller.getPage);
        Play.Do("call GUI_Map_Buttons.fLevelSelect 0", "call GUI_Map_Buttons.fLoadLevel 0", "wait 2");
        Assert.Equal(Scenes.tutorial, Host.ActiveScene);
        // Quit midway, the tutorial is not done: the level sends the player to it again, and at
        // its end it is done.
        ProfilerLoader.fLoadAllData();
        Assert.False(LVL.gate.tutorialDone);
        Play.Do("call Tutorial_Controller_Mobile.fEndTutorial", "wait 2", "call GUI_Map_Buttons.fLevelSelect 0", "call GUI_Map_Buttons.fLoadLevel 0", "wait 2");
        Assert.Equal(Scenes.tutorial, Host.ActiveScene);
        Play.Do("call Tutorial_Controller_Mobile.fEndTutorial", "wait 2");
        ProfilerLoader.fLoadAllData();
        Assert.True(LVL.gate.tutorialDone);
    }

    [Fact]
    public void A_restart_runs_the_tutorial_from_its_start_and_closing_it_frees_every_cell()
    {
        Play.ToLevel(0);
        Play.Do("pointer click Yes", "pointer click Ok", "pointer click Ok");
        // The restart comes after two pages, and the offer appears again, so the tutorial starts
        // over.
        Play.Do("call Griddle_Button_Menu.fRestartOnly", "frames 2");
        Assert.Contains("TutorialOffer/Question", Play.Do("show"));
        // Closing through the close button and confirming turns the tutorial off and marks it
        // done.
        Play.Do("pointer click Yes", "pointer click CloseButton", "pointer click CloseTutorial/Yes");
        Assert.False(Tutorial_Static.enable);
        Assert.True(LVL.gate.tutorialDone);
        // A stroke across row 7 paints normally, so no cell stays locked after closing.
        Play.Stroke(1, 7, 4, 7);
        Assert.Equal(Griddle.paint, Griddle.gate.paintedCells[1, 7]);
        ProfilerLoader.fLoadAllData();
        Assert.True(LVL.gate.tutorialDone);
    }

    [Fact]
    public void Declining_the_offer_closes_the_tutorial()
    {
        Play.ToLevel(0);
        // Declining does the same as closing: the tutorial is off, the offer is gone, and the done
        // flag is set.
        Play.Do("pointer click No");
        Assert.False(Tutorial_Static.enable);
        Assert.DoesNotContain("TutorialOffer", Play.Do("show"));
        Assert.True(LVL.gate.tutorialDone);
    }

    [Fact]
    public void Leaving_the_level_with_the_offer_up_leaves_no_tutorial_to_hold_the_map_shop_open()
    {
        Play.ToLevel(0);
        // The offer is left up while the player goes to the map and opens and closes the shop.
        Play.Do("key Escape", "call Griddle_Button_Menu.fToMap", "wait 1", "call GUI_Map_Buttons.fOpenShop", "call Shop_ButtonEngine.fBack");
        Assert.Null(Commands.Find("Shop"));
    }

    [Fact]
    public void The_second_level_tutorial_gives_its_free_hint_once_and_remembers_it()
    {
        Play.ToLevel(1);
        Play.Do("pointer click Yes", "pointer click Ok");
        // These strokes fill the cells the page asks for; two frames later the free hint has been
        // given.
        foreach (int x in new[] { 4, 5 }) Play.Stroke(x, 1, x, 8);
        foreach (int y in new[] { 4, 5, 7 }) { Play.Stroke(1, y, 3, y); Play.Stroke(6, y, 8, y); }
        Play.Do("frames 2");
        Assert.Equal(1, LVL.gate.Hints[0]);
        Play.Do("pointer click Ok", "call Griddle_Button_Toltip.fToltipOne", "frames 2", "pointer click Ok", "pointer click Ok");
        // Switching the shop to entry 2 sets hintBuyed but gives no second hint and takes no
        // money.
        Play.Do("call Griddle_Button_Menu.fShowShop 0", "frames 2", "call Shop_ButtonEngine.fSwitch 2", "frames 2");
        Assert.True(Shop_ButtonEngine.hintBuyed);
        Assert.Equal(1, LVL.gate.Hints[0]);
        Assert.Equal(0, LVL.gate.Money);

        // After a restart and a reload, hintBuyed is still true, so the hint is remembered.
        Play.Restart();
        Play.Do("call GUI_Profiler.fCreateShow false");
        ProfilerLoader.fLoadTutorial();
        Assert.True(Shop_ButtonEngine.hintBuyed);
    }

    [Fact]
    public void On_the_phone_the_first_level_runs_its_own_tutorial()
    {
        // With true as the second argument, level 0 runs Tutorial_Free_Level0 instead of
        // Tutorial_Prem_Level0, with a shorter welcome.
        Play.ToLevel(0, true);
        Play.Do("pointer click Yes");
        Assert.True(Commands.Find("TutorialController").GetComponent<Tutorial_Free_Level0>().enabled);
        Assert.False(Commands.Find("TutorialController").GetComponent<Tutorial_Prem_Level0>().enabled);
        Assert.Equal("Welcome! Each number is a run of cells to paint.", Text());
    }

    [Fact]
    public void The_tutorial_scene_pages_open_their_next_button_when_done_and_the_end_goes_back()
    {
        Play.ToMap();
        Play.Do("call GUI_Map_Buttons.fTutorial", "wait 2");
        Assert.Equal(Scenes.tutorial, Host.ActiveScene);
        // Cells 1 and 3 get press 0 and press 1, but Next stays hidden until Cell2 is also pressed
        // with 0.
        Play.Do("wait 1", "over PaintPage/Cell1", "press 0", "release 0", "over PaintPage/Cell3", "press 1", "release 1");
        Assert.DoesNotContain("PaintPage/Next", Play.Do("show"));
        Play.Do("over PaintPage/Cell2", "press 0", "release 0");
        Assert.Contains("Well done! Press next.", Play.Do("show"));
        Play.Do("pointer click PaintPage/Next", "wait 1", "over CrossPage/Cell1", "press 0", "release 0");
        Play.Do("over CrossPage/Cell2", "press 1", "release 1", "over CrossPage/Cell3", "press 1", "release 1");
        Play.Do("pointer click CrossPage/Next");
        Assert.Contains("BoosterPage/Text: Well done! Press next.", Play.Do("show"));
        Play.Do("pointer click BoosterPage/Next", "pointer click HintButton", "wait 2");
        Assert.Contains("HintPage/Text: Well done!", Play.Do("show"));
        Play.Do("pointer click HintPage/Next", "pointer click EndButton", "wait 2");
        // Finishing the last page adds one to trophy 8 and returns to the map.
        Assert.Equal(1, TrophiesController.trophies[8].amount);
        Assert.Equal(Scenes.map, Host.ActiveScene);
    }
}
