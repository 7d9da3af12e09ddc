/*
 * Mostly plays level 2 of pack 0 and checks the shared game state afterwards, chiefly
 * Griddle.gate, LVL.gate and the clue texts in GriddleNumberAnimation.gate. Each test starts with
 * Play.ToLevel or Play.ToMap and then feeds Play.Do text commands: pointer moves over named cells,
 * button presses and releases, waits, keys and direct calls of menu methods. The order of those
 * commands is the order of input. Cells are found by object names of the form "X=x; Y=y", and
 * paintedCells is indexed [x, y].
 */
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using Xunit;

/// <summary>Playing a level: the board, strokes, clues, coins, time, finish, progress and mistakes.</summary>
public class LevelTests
{
    /// <summary>
    /// Returns the colour of the first child sprite of the cell named for x and y; the finish test
    /// compares it with that cell's entry in coloredCells.
    /// </summary>
    static Color Colour(int x, int y) { return Commands.Find("X=" + x + "; Y=" + y).transform.GetChild(0).GetComponent<SpriteRenderer>().color; }

    [Fact]
    public void Loading_a_level_spawns_its_cells_and_clues_fades_in_and_starts_the_music_once()
    {
        Play.ToLevel(2);
        // Level 2 has a 10 by 10 board, so the cell X=9; Y=9 is its far corner.
        Assert.Equal(new[] { 10, 10 }, Griddle.gate.girdSize);
        Assert.NotNull(Commands.Find("X=9; Y=9"));
        // nums[0][1] holds a single 5, and nums[1][2] holds a 4 at positions 0 and 5; numberText
        // shows every slot, zeros included.
        Assert.Equal(new[] { 0, 5, 0, 0, 0, 0, 0, 0, 0, 0 }, Griddle.gate.nums[0][1]);
        Assert.Equal(new[] { 4, 0, 0, 0, 0, 4, 0, 0, 0, 0 }, Griddle.gate.nums[1][2]);
        Assert.Equal("5", GriddleNumberAnimation.gate.numberText[0][1][1].text);
        Assert.Equal("0", GriddleNumberAnimation.gate.numberText[0][9][9].text);
        Assert.Equal(1f, Commands.Find("Sector(Clone)").GetComponent<SpriteRenderer>().color.a);
        // Assert.Single over all live objects proves that exactly one active music player exists
        // after the load.
        Assert.Single(Host.Live(), go => go.activeInHierarchy && go.GetComponent<Audio_GriddleMusick>() != null);
        // Cell (9, 4) starts both boosted and already crossed.
        Assert.True(Griddle.gate.cellsScript[9, 4].Boosted && Griddle.gate.paintedCells[9, 4] == Griddle.cross);
    }

    [Fact]
    public void A_stroke_paints_the_cells_along_its_longer_axis_and_the_right_button_crosses()
    {
        Play.ToLevel(2);
        // Pressing on (1, 1) and moving to (1, 4) shows the stroke length 4 on the cell under the
        // pointer and shadows the cells in between.
        Play.Do("over X=1; Y=1", "press 0", "over X=1; Y=4");
        Assert.Equal("4", Commands.Find("X=1; Y=4").GetComponentInChildren<TextMesh>().text);
        Assert.True(Commands.Find("X=1; Y=3/Shadow").GetComponent<SpriteRenderer>().enabled);
        // Ending over (2, 5) moves one column but four rows, so the stroke keeps to column 1 and
        // paints y 1 to 5, leaving (2, 5) untouched.
        Play.Do("over X=2; Y=5", "release 0");
        for (int y = 1; y <= 5; y++) Assert.Equal(Griddle.paint, Griddle.gate.paintedCells[1, y]);
        Assert.Equal(Griddle.notPaint, Griddle.gate.paintedCells[2, 5]);

        // A fifth argument of 1 strokes with the right button, which crosses x 0 to 3 of row 0.
        Play.Stroke(0, 0, 3, 0, 1);
        Assert.All(Enumerable.Range(0, 4), x => Assert.Equal(Griddle.cross, Griddle.gate.paintedCells[x, 0]));
        // Pressing the right button in the middle of a left stroke leaves the cells it covered
        // unpainted.
        Play.Do("over X=0; Y=6", "press 0", "over X=0; Y=9", "press 1", "release 0", "release 1");
        Assert.Equal(Griddle.notPaint, Griddle.gate.paintedCells[0, 7]);

        Play.Stroke(9, 0, 9, 3);
        Assert.Equal(Griddle.cross, Griddle.gate.paintedCells[9, 2]);

        Play.Do("call Griddle_Button_Menu.fSwitchPaintType");
        Assert.Equal(new[] { 1, 0 }, Griddle.gate.paintType);
    }

    [Fact]
    public void A_clue_shows_matched_while_a_painted_run_fits_it_and_goes_back_when_it_stops()
    {
        Play.ToLevel(2);
        // Five painted cells in column 1 form a run that matches the single clue 5 there, so the
        // clue reports ready and is no longer black.
        Play.Stroke(1, 1, 1, 5);
        Assert.True(GriddleNumberAnimation.gate.isReady(0, 1, 1));
        Assert.NotEqual(Color.black, GriddleNumberAnimation.gate.numberText[0][1][1].color);
        // Adding (1, 6) lengthens the run to six, which no longer fits, so the clue turns black
        // again.
        Play.Stroke(1, 6, 1, 6);
        Assert.False(GriddleNumberAnimation.gate.isReady(0, 1, 1));
        Assert.Equal(Color.black, (Color)GriddleNumberAnimation.gate.numberText[0][1][1].color);
    }

    [Fact]
    public void Each_solution_cell_pays_one_coin_once_and_special_coins_drop_at_their_counts()
    {
        Play.ToLevel(2);
        // With moneyMax at 0 the test expects no special coin during the first strokes.
        SpecialMoney.moneyMax = 0;
        Play.Stroke(1, 1, 1, 5);
        // Crossing the same five cells and then painting them again still leaves 5 coins, so each
        // cell pays only the first time.
        Play.Stroke(1, 1, 1, 5, 1);
        Play.Stroke(1, 1, 1, 5);
        Assert.Equal(5, Griddle.gate.money);
        SpecialMoney.moneyMax = 1;
        // The sixth paid cell is set as the first drop point; the expected 106 is six ordinary
        // coins plus 100 for the special coin.
        SpecialMoney.dropList[0] = 6;
        Play.Stroke(2, 1, 2, 1);
        Assert.Equal(106, Griddle.gate.money);
        Assert.NotNull(Commands.Find("SpecialCoin(Clone)"));
    }

    [Fact]
    public void The_bonus_bar_fills_with_right_cells_and_gives_a_hint_when_full()
    {
        Play.ToLevel(2);
        // Two seconds after Play.Solve, the bonus bar has added one hint to Hints[0].
        Play.Solve();
        Play.Do("wait 2");
        Assert.Equal(1, LVL.gate.Hints[0]);
    }

    [Fact]
    public void The_timer_counts_while_not_paused_and_the_pause_menu_and_focus_pause_it()
    {
        Play.ToLevel(2);
        int start = Griddle.gate.playTime;
        // Three seconds of play add three to playTime. While paused, the next three seconds may
        // add at most one, which allows for the second in which Escape arrived.
        Play.Do("wait 3");
        Assert.Equal(start + 3, Griddle.gate.playTime);
        Play.Do("key Escape");
        Assert.True(Status.onPause);
        Assert.Contains("PauseMenu/Title", Play.Do("show"));
        Play.Do("wait 3");
        Assert.InRange(Griddle.gate.playTime, start + 3, start + 4);
        // Losing focus right after the menu closes pauses the game again, so it takes a second
        // close to resume.
        Play.Do("call Griddle_Button_Menu.fShowMenu false", "focus false");
        Assert.True(Status.onPause);
        Play.Do("call Griddle_Button_Menu.fShowMenu false");
        Assert.False(Status.onPause);
    }

    [Fact]
    public void Solving_the_level_shows_the_picture_and_the_finish_window_opens_the_next_level_and_saves()
    {
        Play.ToLevel(2);
        Play.Solve();
        // After four seconds the level is finished, and cell (1, 1) shows its picture colour from
        // coloredCells.
        Play.Do("wait 4");
        Assert.True(Griddle.gate.finish);
        Assert.Equal(Griddle.gate.coloredCells[1, 1], Colour(1, 1));
        Assert.Contains("Continue/Text: Continue", Play.Do("show"));
        // The fNextTrophie calls step past the trophy popups before the finish window is read.
        string finish = Play.Do("call Griddle_Button_Menu.fShowFinish", "call Trophies_GUI.fNextTrophie", "call Trophies_GUI.fNextTrophie", "wait 3", "show Finish");
        Assert.Contains("MistakesMade: \"0\"", finish);
        Assert.Contains("Star3", finish);
        // No mistakes give three stars to level 2 of pack 0 and open level 3; reloading the saved
        // profile keeps both.
        Assert.Equal(3, LVL.gate.LevelStars[0, 2]);
        Assert.True(LVL.gate.LevelOpen[0, 3]);
        ProfilerLoader.fLoadAllData();
        Assert.True(LVL.gate.LevelOpen[0, 3]);
        // fNextLevel loads level 3 in the same level scene; two frames let the load complete.
        Play.Do("call Griddle_Button_Menu.fNextLevel", "frames 2");
        Assert.Equal(3, LVL.gate.LevelSelect);
        Assert.Equal(Scenes.level, Host.ActiveScene);
    }

    [Theory]
    [InlineData(1, 3)]
    [InlineData(4, 2)]
    [InlineData(5, 1)]
    public void The_stars_follow_the_mistakes(int errors, int stars)
    {
        Play.ToLevel(2);
        // Mistakes are set before solving, so the stars are worked out from them at the finish: 1
        // mistake keeps 3 stars, 4 give 2 and 5 give 1.
        Griddle.gate.errors = errors;
        Play.Solve();
        Assert.Equal(stars, LVL.gate.LevelStars[0, 2]);
    }

    [Fact]
    public void Progress_is_saved_on_leaving_restored_on_return_and_dropped_on_restart()
    {
        Play.ToLevel(2);
        Play.Stroke(1, 1, 1, 5);
        int money = Griddle.gate.money;
        // Leaving for the map after two seconds stores the strokes, money and time, which come
        // back when the same level is loaded from the map.
        Play.Do("wait 2", "call Griddle_Button_Menu.fToMap", "wait 1");
        Assert.Equal(Scenes.map, Host.ActiveScene);
        Play.Do("call GUI_Map_Buttons.fLevelSelect 0", "call GUI_Map_Buttons.fLoadLevel 2", "wait 2");
        Assert.Equal(Griddle.paint, Griddle.gate.paintedCells[1, 3]);
        Assert.Equal(money, Griddle.gate.money);
        Assert.True(Griddle.gate.playTime >= 2);
        // fRestart drops the stored progress, so the painted cell is empty again.
        Play.Do("call Griddle_Button_Menu.fRestart", "frames 2");
        Assert.Equal(Griddle.notPaint, Griddle.gate.paintedCells[1, 3]);

        Play.Stroke(1, 1, 1, 5);
        // quit saves the progress. Clearing the board and reselecting pack 0 level 2 before
        // fLoadProgress shows that the cells come from the saved data, not from memory.
        Play.Do("quit");
        LVL.gate.PackSelect = 0; LVL.gate.LevelSelect = 2;
        Griddle.gate.paintedCells = new int[10, 10];
        ProfilerLevelProgress.fLoadProgress();
        Assert.Equal(Griddle.paint, Griddle.gate.paintedCells[1, 3]);
    }

    [Fact]
    public void The_mistakes_panel_shows_the_mistakes_made_against_those_allowed()
    {
        Play.ToMap();
        LVL.gate.LevelOpen[1, 0] = true;
        // Mistakes is the number allowed, out of six slots on the panel.
        LVL.gate.Mistakes = 3;
        Griddle_Errors errors = null;
        Play.Do("call GUI_Map_Buttons.fLevelSelect 0", "call GUI_Map_Buttons.fCancel");
        LVL.gate.PackSelect = 1; LVL.gate.LevelSelect = 2; LVL.gate.LevelOpen[1, 2] = true;
        SceneManager.fLoadScene(Scenes.level);
        Host.Run(2);
        // With 2 made out of 3 allowed, fPaintError marks two slots as made, one as free and the
        // remaining three as locked.
        Griddle.gate.errors = 2;
        errors = Griddle_Errors.gate;
        errors.fSetDisable();
        errors.fPaintError();
        string[] sprites = errors.ErrorsSprites.Select(i => i.sprite.name).ToArray();
        Assert.Equal(new[] { "mistake_made", "mistake_made", "mistake_free", "mistake_locked", "mistake_locked", "mistake_locked" }, sprites);
    }
}
