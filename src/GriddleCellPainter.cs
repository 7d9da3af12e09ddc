/*
 * Applies marks to one grid cell for mouse input with fixed buttons: left paints and right
 * crosses. Each mark is mirrored in the cell's sprite and animator and in
 * Griddle.gate.paintedCells, and correct marks are also written to paintedTrueCells. OnMouseOver
 * starts strokes through the cell's fSetStartPoint coroutine; the controller later calls fCheck
 * and then fLetsPaint, and fLetsPaintToltip sets the correct mark directly. The addBonus and
 * addMoney flags make the bonus and the coin happen at most once for this cell.
 */
using UnityEngine;

public class GriddleCellPainter : ICell
{

    private GriddleCell griddleCell;
    private bool addBonus = false;
    private bool addMoney = false;

    private const int MONEY_COST = 1;
    private const float CLICK_DELAY = 0f;

    public GriddleCellPainter(GriddleCell griddleCell)
    {
        this.griddleCell = griddleCell;
    }

    public void fLoadProgress()
    {
        // Restores the mark saved in paintedCells; a cell saved as notPaint is left untouched.
        griddleCell.typeCell = Griddle.gate.paintedCells[griddleCell.X, griddleCell.Y];
        fLetsLoad();
    }

    private void fLetsLoad()
    {
        if (griddleCell.typeCell == Griddle.paint)
        {
            griddleCell.cell.enabled = true;
            griddleCell.cell.sprite = griddleCell.GDesc.Paint;
            griddleCell.animator.Play("cross_no_paint");

            if (griddleCell.MustPaint)
            {
                Griddle.gate.paintedTrueCells[griddleCell.X, griddleCell.Y] = Griddle.paint;
                // Coins for cells painted in saved progress came back with the progress, so they
                // are only marked as paid.
                addMoney = true;
            }
        }
        else if (griddleCell.typeCell == Griddle.cross)
        {
            griddleCell.cell.enabled = true;
            griddleCell.cell.sprite = griddleCell.GDesc.Cross;
            griddleCell.animator.Play("cross_paint");
        }
    }

    public void OnMouseOver()
    {
        // While a stroke runs, hovering is ignored when the mode's button is neither held nor just
        // released: the left button in paint mode, the right button in cross mode.
        if (!Input.GetMouseButtonUp(0) && !Griddle.gate.isTypeCross)
        {
            if (Griddle.gate.isPaint && !Input.GetMouseButton(0))
            {
                return;
            }
        }
        else if (!Input.GetMouseButtonUp(1) && Griddle.gate.isTypeCross)
        {
            if (Griddle.gate.isPaint && !Input.GetMouseButton(1))
            {
                return;
            }
        }

        // A press restarts fSetStartPoint with isCellClicked cleared; the first argument is true
        // for the left button and false for the right.
        if (Input.GetMouseButtonDown(0))
        {
            griddleCell.StopCoroutine("fSetStartPoint");
            Griddle.gate.isCellClicked = false;
            griddleCell.StartCoroutine(griddleCell.fSetStartPoint(true, false, 0f));
        }
        else if (Input.GetMouseButtonDown(1))
        {
            griddleCell.StopCoroutine("fSetStartPoint");
            Griddle.gate.isCellClicked = false;
            griddleCell.StartCoroutine(griddleCell.fSetStartPoint(false, false, 0f));
        }

        // If no stroke has started yet, the same press also reaches this branch and replaces the
        // coroutine just started with one whose second argument is true, then sets isCellClicked.
        if (Input.GetMouseButtonDown(0) && !Griddle.gate.isStartPaint)
        {
            griddleCell.StopCoroutine("fSetStartPoint");
            griddleCell.StartCoroutine(griddleCell.fSetStartPoint(true, true, 0f));
            Griddle.gate.isCellClicked = true;
        }
        else if (Input.GetMouseButtonDown(1) && !Griddle.gate.isStartPaint)
        {
            griddleCell.StopCoroutine("fSetStartPoint");
            griddleCell.StartCoroutine(griddleCell.fSetStartPoint(false, true, 0f));
            Griddle.gate.isCellClicked = true;
        }
    }

    public void fLetsPaint(float timeout)
    {
        // Boosted cells keep their state: nothing is drawn, recorded or paid.
        if (griddleCell.Boosted) return;

        if (Griddle.gate.typePaint == Griddle.notPaint)
        {
            griddleCell.cell.enabled = false;
            griddleCell.cell.sprite = griddleCell.GDesc.Null;
        }
        else if (Griddle.gate.typePaint == Griddle.paint)
        {
            griddleCell.cell.enabled = true;
            griddleCell.cell.sprite = griddleCell.GDesc.Paint;
            griddleCell.animator.Play("cross_no_paint");

            if (griddleCell.MustPaint && !addBonus)
            {
                griddleCell.GB.fAddBonusMobile();
                addBonus = true;
            }

            if (griddleCell.MustPaint)
            {
                Griddle.gate.paintedTrueCells[griddleCell.X, griddleCell.Y] = Griddle.paint;
            }
        }
        else if (Griddle.gate.typePaint == Griddle.cross)
        {
            griddleCell.cell.enabled = true;
            griddleCell.animator.Play("cross_paint");
            griddleCell.cell.sprite = griddleCell.GDesc.Cross;

            // Crossing a cell that must stay empty earns the bonus, just as painting a must-paint
            // cell does.
            if (!griddleCell.MustPaint && !addBonus)
            {
                griddleCell.GB.fAddBonusMobile();
                addBonus = true;
            }
        }

        griddleCell.typeCell = Griddle.gate.typePaint;
        Griddle.gate.paintedCells[griddleCell.X, griddleCell.Y] = Griddle.gate.typePaint;

        // The coin for a must-paint cell is given when it is painted, and only once because of
        // addMoney.
        if (griddleCell.MustPaint && Griddle.gate.typePaint == Griddle.paint)
        {
            fAddMoney(true);
        }

        // The sprite starts fully transparent and is passed to fShowSprite with half the stagger,
        // so 0.14 s becomes 0.07 s. A negative timeout skips the coroutine and leaves the cell
        // transparent.
        griddleCell.cell.color = new Color(1, 1, 1, 0);
        timeout *= 0.5f;

        if (timeout >= 0f) griddleCell.StartCoroutine(griddleCell.fShowSprite(timeout));
    }

    public void fLetsPaintToltip(float timeout)
    {
        // Ignores typePaint and Boosted: the cell gets its correct mark, paint if MustPaint and
        // cross otherwise, written to both arrays.
        if (griddleCell.MustPaint)
        {
            griddleCell.cell.sprite = griddleCell.GDesc.Paint;
            griddleCell.animator.Play("cross_no_paint");
            griddleCell.typeCell = Griddle.paint;
            Griddle.gate.paintedCells[griddleCell.X, griddleCell.Y] = Griddle.paint;
            Griddle.gate.paintedTrueCells[griddleCell.X, griddleCell.Y] = Griddle.paint;
            fAddMoney(true);
        }
        else
        {
            griddleCell.animator.Play("cross_paint");
            griddleCell.cell.sprite = griddleCell.GDesc.Cross;
            griddleCell.typeCell = Griddle.cross;
            Griddle.gate.paintedCells[griddleCell.X, griddleCell.Y] = Griddle.cross;
            Griddle.gate.paintedTrueCells[griddleCell.X, griddleCell.Y] = Griddle.cross;
        }

        griddleCell.cell.enabled = true;
        griddleCell.cell.color = new Color(1, 1, 1, 0);

        // The bonus is added here whichever mark was correct, but still only once.
        if (!addBonus)
        {
            griddleCell.GB.fAddBonusMobile();
            addBonus = true;
        }

        timeout *= 0.5f;

        if (timeout >= 0f) griddleCell.StartCoroutine(griddleCell.fShowSprite(timeout));
    }


    private void fAddMoney(bool special = true)
    {
        // Pays at most one coin per cell, and returns at once after fLetsLoad has marked the coin
        // as paid.
        if (addMoney) return;

        Griddle.gate.money++;

        // A special coin drops outside the tutorial when the count of correctly painted cells
        // equals the next dropList entry. The spawn effect appears only when special is true and
        // Griddle_Button_Toltip.toltiped is false, but SpecialMoney.fAddMoney runs either way.
        if (SpecialMoney.moneyNum < SpecialMoney.moneyMax &&
            Griddle.gate.paintedTrueCellsCount == SpecialMoney.dropList[SpecialMoney.moneyNum] && !Tutorial_Static.enable)
        {
            if (special && !Griddle_Button_Toltip.toltiped)
            {
                griddleCell.GDesc.fSpawnSpecialMoney(griddleCell.transform.position);
            }

            SpecialMoney.fAddMoney();
        }

        addMoney = true;
    }

    public void fCheck()
    {
        // Only a cell that is still unmarked is judged. A wrong first mark, meaning paint where
        // the cell must stay empty or cross where it must be painted, calls fResetBonusMobile.
        if (griddleCell.typeCell != Griddle.notPaint) return;
        if (Tutorial_Static.enable) Tutorial_Static.paintedPoints++;

        if ((Griddle.gate.typePaint == Griddle.paint && !griddleCell.MustPaint) ||
            (Griddle.gate.typePaint == Griddle.cross && griddleCell.MustPaint))
        {
            griddleCell.GB.fResetBonusMobile();
        }
    }
}
