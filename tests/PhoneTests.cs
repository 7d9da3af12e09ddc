/*
 * Runs the phone layout, chosen by the true argument to Play.ToMap, Play.ToLevel and Play.ToMenu.
 * It checks the phone menus, the daily bonus, touch painting, zoom and pan, the clue panels and
 * swipes. Touch input is imitated through Play.Do pointer commands, by setting Input.mousePosition
 * and through Input.SetTouches. The daily bonus test edits the saved Date.xml under Play.Home to
 * move the last visit two days back.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The phone variant: layout, daily bonus, touch painting, zoom and pan, clue panels, swipes.</summary>
public class PhoneTests
{
    /// <summary>
    /// Searches every folder under config and takes the first Date.xml found; indexing an empty
    /// result throws.
    /// </summary>
    static string DateFile() { return Directory.GetFiles(Path.Combine(Play.Home, "config"), "Date.xml", SearchOption.AllDirectories)[0]; }

    [Fact]
    public void The_phone_layout_hides_desktop_options_and_map_stars_and_plays_phone_animations()
    {
        Play.ToMap(true);
        string map = Play.Do("show");
        // The phone map hides the star counters and uses phone images and the PackOpen2 animation.
        Assert.DoesNotContain("Pack1/Stars:", map);
        Assert.DoesNotContain("World2Stars:", map);
        Assert.Contains("image map_panel_phone", Play.Do("show Panel"));
        Assert.Contains("image map_background_phone", Play.Do("show MapView"));
        Assert.Contains("playing PackOpen2", Play.Do("show Pack1"));
        string options = Play.Do("call GUI_Option.fOptions", "show Options");
        // Full screen and cursor options are gone, and the music slider moves to y -40.
        Assert.DoesNotContain("FullScreen", options);
        Assert.DoesNotContain("Cursor", options);
        Assert.Equal(-40, Commands.Find("Options/Menu/Music").transform.localPosition.y);
    }

    [Fact]
    public void The_daily_bonus_waits_a_day_then_pays_once_and_records_the_day()
    {
        Play.ToMap(true);
        Assert.Null(Commands.Find("DailyBonus"));
        // Inserting a date two days back as LastDate turns the saved value into an Old attribute,
        // so the file keeps one LastDate, now two days old.
        File.WriteAllText(DateFile(), File.ReadAllText(DateFile()).Replace("LastDate=\"", "LastDate=\"" + DateTime.Now.AddDays(-2) + "\" Old=\""));
        // Reloading the map then offers the bonus behind a half-transparent shadow.
        Play.Do("call GUI_Map_Buttons.fExit", "call LoaderBar.fLoadLevel", "wait 2");
        Assert.NotNull(Commands.Find("DailyBonus"));
        Assert.Contains("image shadow alpha 0.50", Play.Do("show Shadow"));
        // Taking the bonus pays 2000 coins and reports them. The next map load offers no bonus,
        // and the money stays at 2000.
        Play.Do("call Bonys.fBonysGet", "wait 4");
        Assert.Equal(2000, LVL.gate.Money);
        Assert.Contains("Result: You got 2000 coins!", Play.Do("show"));
        Play.Do("call Bonys.fGateBonys", "call GUI_Map_Buttons.fExit", "call LoaderBar.fLoadLevel", "wait 2");
        Assert.Null(Commands.Find("DailyBonus"));
        Assert.Equal(2000, LVL.gate.Money);
    }

    [Fact]
    public void A_touch_stroke_paints_crosses_or_clears_by_the_cell_it_starts_on_and_a_wrong_paint_is_a_mistake()
    {
        Play.ToLevel(2, true);
        // A stroke starting on an empty cell paints, one starting on a painted cell crosses, and
        // one starting on a crossed cell clears.
        Play.Stroke(1, 1, 1, 3);
        Assert.Equal(Griddle.paint, Griddle.gate.paintedCells[1, 2]);
        Play.Stroke(1, 1, 1, 2);
        Assert.Equal(Griddle.cross, Griddle.gate.paintedCells[1, 2]);
        Play.Stroke(1, 1, 1, 2);
        Assert.Equal(Griddle.notPaint, Griddle.gate.paintedCells[1, 2]);
        // Painting (0, 0) costs no mistake, while painting (2, 8) counts one.
        Play.Stroke(0, 0, 0, 0);
        Assert.Equal(0, Griddle.gate.errors);
        Play.Stroke(2, 8, 2, 8);
        Assert.Equal(1, Griddle.gate.errors);
    }

    [Fact]
    public void The_paint_cross_switch_makes_strokes_cross_until_it_is_switched_back()
    {
        Play.ToLevel(2, true);
        // Clicking the switch slides its thumb to x -40 within 30 frames, and strokes then cross.
        Play.Do("pointer click PaintCrossSwitch", "frames 30");
        Assert.Equal(new Vector2(-40, 0), ((RectTransform)Commands.Find("PaintCrossSwitch/Thumb").transform).anchoredPosition);
        Play.Stroke(1, 1, 1, 3);
        Assert.Equal(Griddle.cross, Griddle.gate.paintedCells[1, 2]);
        // A second click switches strokes back to painting.
        Play.Do("pointer click PaintCrossSwitch", "frames 30");
        Play.Stroke(2, 1, 2, 3);
        Assert.Equal(Griddle.paint, Griddle.gate.paintedCells[2, 2]);
    }

    [Fact]
    public void A_level_solved_on_the_phone_is_recorded_and_opens_the_next()
    {
        Play.ToLevel(2, true);
        Play.Solve();
        // The phone finish is given more time. fFinishToMap then records three stars, opens level
        // 3 and leaves money above 0.
        Play.Do("wait 8", "call Griddle_Button_Menu.fShowFinish", "wait 3");
        Assert.Contains("MistakesMade: \"0\"", Play.Do("show Finish"));
        Play.Do("call Griddle_Button_Menu.fFinishToMap", "wait 2");
        Assert.Equal(3, LVL.gate.LevelStars[0, 2]);
        Assert.True(LVL.gate.LevelOpen[0, 3]);
        Assert.True(LVL.gate.Money > 0);
    }

    [Fact]
    public void Zoom_and_pan_keep_the_board_within_its_limits()
    {
        Play.ToLevel(2, true);
        Transform board = Commands.Find("Board").transform;
        // Unzoomed, ZoomOut is disabled. One ZoomIn step gives scale 1.25, and the wheel stops at
        // 3, where ZoomIn is disabled.
        Assert.Contains("ZoomOut: image ZoomOut, button disabled", Play.Do("wait 1", "show ZoomOut"));
        Play.Do("pointer down ZoomIn", "pointer up ZoomIn");
        Assert.Equal(1.25f, board.localScale.x, 3);
        Play.Do("scroll 10", "frames 1");
        Assert.Equal(3f, board.localScale.x, 3);
        Assert.Contains("ZoomIn: image ZoomIn, button disabled", Play.Do("show ZoomIn"));
        // The touches are 100 apart and each moved 100 inward this frame, so they were 300 apart
        // before; the shrinking pinch zooms out below 3.
        Input.SetTouches(new Touch { position = new Vector2(500, 500), deltaPosition = new Vector2(100, 0) }, new Touch { position = new Vector2(600, 500), deltaPosition = new Vector2(-100, 0) });
        Play.Do("frames 10");
        Input.SetTouches();
        Assert.True(board.localScale.x < 3f);

        // Dragging from the table toward the far corner moves the board, and after release it
        // moves on from where the drag left it.
        Play.Do("wait 1", "over Table", "press 0", "over X=9; Y=9", "frames 2");
        Vector3 dragged = board.localPosition;
        Assert.NotEqual(Vector3.zero, dragged);
        Play.Do("release 0", "wait 2");
        Assert.NotEqual(dragged, board.localPosition);

        // MoveRight appears only while the board is dragged left of x 0, and it goes once the
        // board springs back.
        Assert.Null(Commands.Find("MoveRight"));
        Play.Do("over Table", "press 0");
        // After the spring back, the grabbed point stays under the finger.
        Vector3 grip = board.localPosition - Camera.main.ScreenToWorldPoint(Input.mousePosition);
        Play.Do("over X=0; Y=5", "wait 0.5");
        Assert.Equal(Camera.main.ScreenToWorldPoint(Input.mousePosition).x + grip.x, board.localPosition.x, 3);
        Assert.True(board.position.x < 0);
        Assert.NotNull(Commands.Find("MoveRight"));
        Play.Do("release 0", "wait 1");
        // Release springs the board back to x 0 within a second.
        Assert.Equal(0, board.position.x, 3);
        Assert.Null(Commands.Find("MoveRight"));
    }

    [Fact]
    public void The_clue_panel_buttons_slide_the_clues_in_over_the_board_and_back_when_zoomed()
    {
        Play.ToLevel(2, true);
        // After zooming in, each RowCluesButton press toggles isNumberBoard: the first slides the
        // row clues right over the board, and the second returns them to exactly their start.
        Play.Do("pointer down ZoomIn", "pointer up ZoomIn", "wait 1");
        Transform rows = Commands.Find("RowClues").transform;
        Vector3 start = rows.position;
        Play.Do("pointer down RowCluesButton", "wait 1");
        Assert.True(Griddle.gate.isNumberBoard);

        Assert.True(rows.position.x > start.x + 0.5f);
        // A Locker child shows under the button while the clues are in.
        Assert.NotNull(Commands.Find("RowCluesButton/Locker"));
        Play.Do("pointer down RowCluesButton", "wait 1");
        Assert.False(Griddle.gate.isNumberBoard);
        Assert.Equal(start, rows.position);
    }

    [Fact]
    public void An_enabled_clue_table_under_its_border_follows_the_board()
    {
        Play.ToLevel(2, true);
        // A click on RowCluesButton enables the left clue table.
        Play.Do("pointer click RowCluesButton", "wait 1");
        Assert.True(Griddle_Table.gate.enableLeft);
        // While the board is held under the left border, the table sits under FixedLeft; after
        // release it goes back under MovedBoard.
        Play.Do("over Table", "press 0", "over BorderLeft", "wait 0.5");
        Assert.Equal("FixedLeft", Commands.Find("TablesLeft").transform.parent.name);
        Play.Do("release 0", "wait 2");
        Assert.Equal("MovedBoard", Commands.Find("TablesLeft").transform.parent.name);

        // The column table is not enabled, so a drag under the top border leaves the column clues
        // where they were.
        Transform columns = Commands.Find("ColumnClues").transform;
        Vector3 start = columns.position;
        Play.Do("over Table", "press 0", "over BorderUp", "wait 0.5", "release 0", "wait 2");
        Assert.Equal(start, columns.position);
    }

    [Fact]
    public void Swipes_turn_the_help_pages()
    {
        Play.ToMenu(true);
        Play.Do("call GUI_Option.fOptions", "call GUI_Option.fHelp", "call HelpBtn.fShowRules true", "call HelpController.fIsHelpPage false");
        // Moving the mouse 200 pixels left between press and release is a swipe that turns one
        // 800-wide page.
        Input.mousePosition = new Vector3(800, 500, 0);
        Play.Do("press 0");
        Input.mousePosition = new Vector3(600, 500, 0);
        Play.Do("frames 1", "release 0", "wait 1");
        Assert.Equal(-800, ((RectTransform)Commands.Find("RulesPages").transform).anchoredPosition.x);
    }

    [Fact]
    public void A_level_done_before_goes_straight_on_to_the_next_one()
    {
        Play.ToMap(true);
        LVL.gate.LevelOpen[0, 1] = LVL.gate.LevelOpen[0, 2] = true;
        // With three stars already on level 2, fShowFinish goes straight on to level 3 in the same
        // scene.
        LVL.gate.LevelStars[0, 2] = 3;
        Play.Do("call GUI_Map_Buttons.fLevelSelect 0", "call GUI_Map_Buttons.fLoadLevel 2", "wait 2");
        Play.Solve();
        Play.Do("wait 4", "call Griddle_Button_Menu.fShowFinish", "frames 2");
        Assert.Equal(3, LVL.gate.LevelSelect);
        Assert.Equal(Scenes.level, Host.ActiveScene);
    }
}
