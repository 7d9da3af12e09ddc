/*
 * Drives a level of pack 0, the map and the shop through the example's commands and checks hints,
 * the booster, purchases, free coins and lives. Strokes paint cells, "call" lines press the game's
 * buttons, "wait" and "frames" let animations and timers run, and "show" prints the interface tree
 * that the assertions search. The map shop, free coins and lives use the phone platform.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Hints, the booster, the shop, free coins and lives.</summary>
public class ShopTests
{
    /// <summary>
    /// Counts solution cells not yet painted in the rectangle from (x0, y0) to (x1, y1), both
    /// corners included.
    /// </summary>
    static int Left(int x0, int y0, int x1, int y1)
    {
        int left = 0;
        for (int x = x0; x <= x1; x++)
            for (int y = y0; y <= y1; y++)
                if (Griddle.gate.controlCells[x, y] == Griddle.paint && Griddle.gate.paintedCells[x, y] != Griddle.paint) left++;
        return left;
    }

    [Fact]
    public void The_first_hint_flies_to_one_unpainted_solution_cell_and_is_counted()
    {
        Play.ToLevel(2);
        LVL.gate.Hints[0] = 2;
        Play.Do("call Griddle_Button_Toltip.fToltipOne");
        Assert.NotNull(Commands.Find("Toltip(Clone)"));
        Play.Do("wait 3");
        Assert.Null(Commands.Find("Toltip(Clone)"));
        // Walks all 100 cells of the 10 by 10 grid through i / 10 and i % 10; exactly one must be
        // both boosted and painted.
        Assert.Equal(1, Enumerable.Range(0, 100).Count(i => Griddle.gate.cellsScript[i / 10, i % 10].Boosted && Griddle.gate.paintedCells[i / 10, i % 10] == Griddle.paint));
        Assert.Equal(1, LVL.gate.Hints[0]);
        Assert.Equal(1, Griddle.gate.usedHints);
        Assert.Equal(1, TrophiesController.trophies[10].amount);
    }

    [Fact]
    public void The_line_hint_fills_the_row_with_most_cells_left_and_the_block_hint_the_fullest_block()
    {
        Play.ToLevel(2);
        LVL.gate.Hints[1] = LVL.gate.Hints[2] = 1;
        // After the stroke across row 3, row 4 is expected to have the most cells left, so the
        // line hint fills it.
        Play.Stroke(0, 3, 8, 3);
        Play.Do("call Griddle_Button_Toltip.fToltipLine", "wait 1");
        Assert.Equal(0, Left(0, 4, 9, 4));
        // The hint also crosses the row's empty cell at column 9 and leaves other rows, such as
        // cell (1, 1), alone.
        Assert.Equal(Griddle.cross, Griddle.gate.paintedCells[9, 4]);
        Assert.Equal(Griddle.notPaint, Griddle.gate.paintedCells[1, 1]);

        Play.Do("call Griddle_Button_Toltip.fToltipBlock", "wait 1");
        // The block hint fills the lower-left 5 by 5 block completely while the upper-left block
        // still has 6 cells left, and the last block hint is used up.
        Assert.Equal(0, Left(0, 5, 4, 9));
        Assert.Equal(6, Left(0, 0, 4, 4));
        Assert.Equal(0, LVL.gate.Hints[2]);
    }

    [Fact]
    public void A_hint_with_none_left_opens_the_shop_on_its_hints_page()
    {
        Play.ToLevel(2);
        // No hints were given, so the line hint has none to spend.
        Play.Do("call Griddle_Button_Toltip.fToltipLine");
        Assert.Contains("Shop/HintsPage", Play.Do("show Shop"));
        Assert.DoesNotContain("Shop/FirstPage", Play.Do("show Shop"));
        Assert.True(Status.onPause);
    }

    [Fact]
    public void The_booster_checks_the_queued_lines_and_adds_the_wrong_ones_to_the_mistakes()
    {
        Play.ToLevel(2);
        // Two column strokes give two queued lines; the check below finds one wrong, counted as a
        // mistake, and one right.
        Play.Stroke(1, 1, 1, 5);
        Play.Stroke(0, 3, 0, 5);
        Play.Do("frames 1");
        Assert.Contains("Count: \"2\"", Play.Do("show Booster"));
        Play.Do("call Booster.fCheck");
        Assert.Equal(1, Griddle.gate.errors);
        Assert.Contains("Mistake1: image mistake_made", Play.Do("show Mistakes"));
        // Compared to three decimal places, since the amount is a float.
        Assert.Equal(0.99f, LVL.gate.BoosterAmount, 3);
        Assert.Contains("Right: \"Right lines: 1\"", Play.Do("show Booster"));
        Play.Do("call Booster.fHideFeedBack", "wait 3");
        // Once the feedback closes, the right line's remaining cells in column 1 are crossed with
        // their colliders off, while the wrong line in column 0 is left as it was.
        Assert.Equal(Griddle.cross, Griddle.gate.paintedCells[1, 7]);
        Assert.False(Griddle.gate.cellsScript[1, 7].theCollider.enabled);
        Assert.Equal(Griddle.notPaint, Griddle.gate.paintedCells[0, 7]);
    }

    [Fact]
    public void Counting_the_ready_clues_queues_a_line_with_two_of_them_once()
    {
        Play.ToLevel(2);
        // Both strokes lie in row 1, so counting adds that line to the queue once, not twice.
        Play.Stroke(1, 1, 2, 1);
        Play.Stroke(6, 1, 7, 1);
        Play.Do("call Booster.fCountCheck", "frames 1");
        Assert.Contains("Count: \"1\"", Play.Do("show Booster"));
    }

    [Fact]
    public void An_empty_booster_opens_the_shop_on_its_page_and_the_free_refill_waits_half_an_hour()
    {
        Play.ToLevel(2);
        Play.Stroke(1, 1, 1, 5);
        Play.Do("call Booster.fSetBooster 0", "call Booster.fCheck");
        Assert.Contains("Shop/BoosterPage", Play.Do("show Shop"));
        Play.Do("call Booster.fShowFreeVideo");
        Assert.Equal(0.1f, LVL.gate.BoosterAmount, 3);
        // The second free video falls inside the waiting time, so the amount stays at 0.1 and the
        // refill button is disabled.
        Play.Do("call Booster.fShowFreeVideo");
        Assert.Equal(0.1f, LVL.gate.BoosterAmount, 3);
        Assert.Contains("FreeRefill: image FreeRefill, button disabled", Play.Do("show Booster"));
    }

    [Fact]
    public void Buying_takes_the_price_shows_thanks_and_saves_and_too_little_money_buys_nothing()
    {
        Play.ToLevel(2);
        LVL.gate.Money = 200;
        Play.Do("call Griddle_Button_Menu.fShowShop");
        string shop = Play.Do("show Shop");
        // From a desktop level the first page has no life item but does have the desktop-only
        // Mistakes5 item.
        Assert.DoesNotContain("Shop/FirstPage/Life", shop);
        Assert.Contains("Shop/FirstPage/DesktopOnly/Mistakes5", shop);
        // Item 2 costs 150 here: money goes from 200 to 50 and one hint of the first kind is
        // added.
        Play.Do("call Shop_ButtonEngine.fSwitch 2");
        Assert.Equal(50, LVL.gate.Money);
        Assert.Equal(1, LVL.gate.Hints[0]);
        Assert.Contains("ThankYou", Play.Do("show Shop"));
        // Item 5 costs more than the 50 left, so money is unchanged and the no-money window shows.
        Play.Do("call Shop_ButtonEngine.fThankYouOk_Click", "call Shop_ButtonEngine.fSwitch 5");
        Assert.Equal(50, LVL.gate.Money);
        Assert.Contains("NoMoney", Play.Do("show Shop"));
        // Reloading from the file gives the same values, so the purchase was saved at once.
        ProfilerLoader.fLoadAllData();
        Assert.Equal(50, LVL.gate.Money);
        Assert.Equal(1, LVL.gate.Hints[0]);
        Play.Do("call Shop_ButtonEngine.fNoMoneyOk_Click", "call Shop_ButtonEngine.fBack");
        Assert.False(Status.onPause);
        Assert.Null(Commands.Find("Shop"));
    }

    [Fact]
    public void The_map_opens_the_shop_and_buying_all_lives_fills_them()
    {
        Play.ToMap(true);
        LVL.gate.Money = 500;
        Play.Do("call GUI_Map_Buttons.fOpenShop");
        // With full lives the all-lives item is hidden; it appears once lives drop to 2.
        Assert.DoesNotContain("Shop/FirstPage/AllLives", Play.Do("show Shop"));
        Play.Do("call Shop_ButtonEngine.fBack");
        LVL.gate.Lifes = 2;
        Play.Do("call GUI_Map_Buttons.fOpenShop");
        string shop = Play.Do("show Shop");
        Assert.Contains("Shop/FirstPage/AllLives", shop);
        Assert.DoesNotContain("Mistakes5", shop);
        Play.Do("call Shop_ButtonEngine.fSwitch 1");
        Assert.Equal(5, LVL.gate.Lifes);
        // The expected money is 500 less the 400 price plus trophy 11's reward, paid in the same
        // step.
        Assert.Equal(500 - 400 + TrophiesController.trophies[11].reward, LVL.gate.Money);
    }

    [Fact]
    public void Free_coins_pay_until_the_day_cap_and_are_counted_in_the_date_file()
    {
        Play.ToMap(true);
        Play.Do("call GUI_Map_Buttons.fOpenShop");
        // Four taps are made, but the date file records three paid ones for the day.
        for (int i = 0; i < 4; i++) Play.Do("call Shop_ButtonEngine.fSwitch 12", "call Shop_ButtonEngine.fThankYouOk_Click");
        Assert.Equal(1500, LVL.gate.Money);
        Assert.Contains("FreeCoins: image FreeCoins, button disabled", Play.Do("show Shop"));
        // The date file is found under the config folder that Play.Fresh points XDG_CONFIG_HOME
        // at.
        string date = File.ReadAllText(Directory.GetFiles(Path.Combine(Play.Home, "config"), "Date.xml", SearchOption.AllDirectories)[0]);
        Assert.Contains("Count=\"3\"", date);
    }

    [Fact]
    public void Lives_are_spent_by_leaving_and_restarting_and_come_back_after_their_time()
    {
        Play.ToLevel(2, true);
        Assert.Contains("Lives/Count: 5", Play.Do("show"));
        // Leaving the level for the map and opening it again costs one life, and restarting costs
        // another.
        Play.Do("call Griddle_Button_Menu.fToMap", "call GUI_Map_Buttons.fLevelSelect 0", "call GUI_Map_Buttons.fLoadLevel 2", "wait 2");
        Assert.Equal(4, LVL.gate.Lifes);
        Play.Do("call Griddle_Button_Menu.fRestart", "frames 2");
        Assert.Equal(3, LVL.gate.Lifes);
        LVL.gate.Lifes = 1;
        // With one life left, restarting opens the buy-lives window and spends nothing.
        Play.Do("call Griddle_Button_Menu.fRestart");
        Assert.Contains("BuyLivesWindow", Play.Do("show"));
        Assert.Equal(1, LVL.gate.Lifes);

        // Moving the next-life time 45 minutes into the past lets one frame hand back two lives;
        // the pattern accepts 14 or 15 minutes to the next, as seconds pass during the run.
        LVL.gate.NewLife = DateTime.Now - TimeSpan.FromMinutes(45);
        Play.Do("frames 1");
        Assert.Equal(3, LVL.gate.Lifes);
        Assert.Matches(@"Lives/NextIn: 1[45]:\d\d", Play.Do("show"));
        // A reload still gives 3, so the returned lives were saved.
        ProfilerLoader.fLoadAllData();
        Assert.Equal(3, LVL.gate.Lifes);
    }
}
