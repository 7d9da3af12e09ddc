/*
 * Spends the three purchasable hints: revealing one random correct cell, filling the row with the
 * most missing clue cells, or filling the square block with the most missing solution cells. Each
 * public handler asks fIsHasHint first and stops if the level is finished. It then picks a target
 * at random among the best candidates, queues cell painting, and ends with fUseHint, which spends,
 * saves and recounts the hint. The single-cell hint spawns a flying object that paints and
 * validates on landing, and the static toltiped flag hands that object a pending special-money
 * drop.
 */
using UnityEngine;

public class Griddle_Button_Toltip : MonoBehaviour {
    public GriddleValidation GV;
    public GameObject toltip;
    public Transform toltipPos;
    public Griddle_ShowMoney G_SM;
    /// <summary>
    /// Set when the hinted cell is the next special-money drop; Griddle_SingleToltip spawns the
    /// money when the hint lands and clears the flag again.
    /// </summary>
    public static bool toltiped = false;
    /// <summary>
    /// Loop counters kept as fields and reused by fToltipLine and fToltipBlock, which overwrite
    /// them on every call.
    /// </summary>
    private int i;
    private int j;

    private const float SHOW_TIMEOUT = -1;

    /// <summary>
    /// Refuses when every control cell is already painted correctly. With no hints of this type
    /// left, it pauses the game and calls fShowShop(0) instead of spending one.
    /// </summary>
    bool fIsHasHint(int hint) {
        if (Griddle.gate.paintedTrueCellsCount >= Griddle.gate.controlCellsCount)
            return false;
        if (LVL.gate.Hints[hint] <= 0) {
            Griddle_Button_Menu.gate.fPause(true);
            Griddle_Button_Menu.gate.fShowShop(0);
            return false;
        }
        return true;
    }

    void fUseHint(int hint) {
        LVL.gate.Hints[hint]--;
        TrophiesController.fUseHints(1);
        ProfilerSaver.fSaveShop();
        ProfilerSaver.fSaveTrophies();
        G_SM.fShowMoney();
        Griddle_Button_Menu.gate.fHintsCount();
        ++Griddle.gate.usedHints;

        // The single-cell hint validates later, when its flying object lands in
        // Griddle_SingleToltip; line and block hints validate here.
        if (hint != 0)
            GV.fValidate();
    }

    void fSpawnToltip(int x, int y) {
        // With moneyNum 1 and dropList[1] equal to 12, a hint given while 11 cells are painted
        // sets toltiped, because this cell makes the twelfth.
        if (SpecialMoney.moneyNum < SpecialMoney.moneyMax)
            if (Griddle.gate.paintedCellsCount + 1 == SpecialMoney.dropList[SpecialMoney.moneyNum]) {
                toltiped = true;
            }

        Griddle.gate.typePaint = Griddle.paint;
        Griddle.gate.cellsScript[x, y].fLetsPaintToltip(SHOW_TIMEOUT);

        // создание подсказки
        Instantiate(toltip, toltipPos.position, Quaternion.Euler(0, 0, 0));

        // включаем анимацию
        Griddle_SingleToltip.gate.fStart(Griddle.gate.cellsScript[x, y].cellTransform.position, x, y);
    }

    public void fToltipOne() {

        if (!fIsHasHint(0))
            return;

        if (Griddle.gate.finish)
            return;

        int cellX, cellY;
        // случайная закраска одной истиной клетки
        for (int k = Griddle.gate.paintedTrueCellsCount; k < Griddle.gate.controlCellsCount;) {
            cellX = Random.Range(0, Griddle.gate.girdSize[0]);
            cellY = Random.Range(0, Griddle.gate.girdSize[1]);

            if (Griddle.gate.paintedCells[cellX, cellY] == Griddle.notPaint) {
                if (Griddle.gate.controlCells[cellX, cellY] == Griddle.paint) {
                    fSpawnToltip(cellX, cellY);
                    break;
                }
            }
        }

        fUseHint(0);
    }

    public void fToltipLine() {

        if (!fIsHasHint(1))
            return;

        if (Griddle.gate.finish)
            return;

        int row = 0;
        // maxRows ends up holding, per row, the clue total minus the cells painted there. For
        // example, clues 3 and 2 with two painted cells give 3.
        int[] maxRows = new int[Griddle.gate.girdSize[1]];

        for (i = 0; i < Griddle.gate.girdSize[1]; i++) {
            int clueSum = 0;
            for (j = 0; j < Griddle.gate.girdSize[0]; j++) {
                if (Griddle.gate.paintedCells[j, i] == Griddle.paint) {
                    maxRows[i]++;
                }
                clueSum += Griddle.gate.nums[1][i][j];
            }
            maxRows[i] = clueSum - maxRows[i];
        }

        for (int k = Griddle.gate.paintedTrueCellsCount; k < Griddle.gate.controlCellsCount;) {
            // Rows are drawn at random until one equals the largest remaining count, so ties are
            // broken randomly.
            row = Random.Range(0, maxRows.Length);
            if (maxRows[row] == Mathf.Max(maxRows))
                break;
        }

        float timeout = 0f;
        // Cells along the chosen row are queued with a 0.03 s stagger, so a 10-wide row spans 0 to
        // 0.27 s.
        for (i = 0; i < Griddle.gate.girdSize[0]; i++) {
            Griddle.gate.cellsScript[i, row].fLetsPaintToltip(timeout);
            timeout += 0.03f;
        }

        fUseHint(1);
    }

    public void fToltipBlock() {

        if (!fIsHasHint(2))
            return;

        if (Griddle.gate.finish)
            return;

        int blockX = 0, blockY = 0;
        // desk scores each ROWS_IN_DESK-square block as the cells the solution paints there minus
        // the cells currently painted. Because of integer division, cells past the last whole
        // block fall outside every block.
        int[,] desk = new int[Griddle.gate.girdSize[0] / Const.ROWS_IN_DESK, Griddle.gate.girdSize[1] / Const.ROWS_IN_DESK];
        for (blockX = 0; blockX < Griddle.gate.girdSize[0] / Const.ROWS_IN_DESK; blockX++) {
            for (blockY = 0; blockY < Griddle.gate.girdSize[1] / Const.ROWS_IN_DESK; blockY++) {
                int mustPaint = 0;
                for (i = 0; i < Const.ROWS_IN_DESK; i++) {
                    for (j = 0; j < Const.ROWS_IN_DESK; j++) {
                        if (Griddle.gate.paintedCells[i + blockX * Const.ROWS_IN_DESK, j + blockY * Const.ROWS_IN_DESK] == Griddle.paint) {
                            desk[blockX, blockY]++;
                        }
                        if (Griddle.gate.controlCells[i + blockX * Const.ROWS_IN_DESK, j + blockY * Const.ROWS_IN_DESK] == Griddle.paint) {
                            mustPaint++;
                        }
                    }
                }
                desk[blockX, blockY] = mustPaint - desk[blockX, blockY];
            }
        }

        int max = 0;
        for (i = 0; i < Griddle.gate.girdSize[0] / Const.ROWS_IN_DESK; i++) {
            for (j = 0; j < Griddle.gate.girdSize[1] / Const.ROWS_IN_DESK; j++) {
                if (desk[i, j] > max)
                    max = desk[i, j];
            }
        }

        for (int k = Griddle.gate.paintedTrueCellsCount; k < Griddle.gate.controlCellsCount;) {
            blockX = Random.Range(0, Griddle.gate.girdSize[0] / Const.ROWS_IN_DESK);
            blockY = Random.Range(0, Griddle.gate.girdSize[1] / Const.ROWS_IN_DESK);
            if (desk[blockX, blockY] == max)
                break;
        }

        float timeout = 0f;
        // Block cells are queued column by column, 0.02 s apart.
        for (i = 0; i < Const.ROWS_IN_DESK; i++) {
            for (j = 0; j < Const.ROWS_IN_DESK; j++) {
                Griddle.gate.cellsScript[i + blockX * Const.ROWS_IN_DESK, j + blockY * Const.ROWS_IN_DESK].fLetsPaintToltip(timeout);
                timeout += 0.02f;
            }
        }

        fUseHint(2);
    }
}
