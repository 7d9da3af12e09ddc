/*
 * Applies marks to one grid cell, like GriddleCellPainter, but takes its buttons from
 * Griddle.gate.paintType so they can be swapped. Hovering mid-stroke without the mode's button
 * cancels the stroke through the controller. A start point is set on release instead of on press.
 * Loading a painted must-paint cell pays its coin through fAddMoney(false), and a wrong first mark
 * also counts in Griddle.gate.errors.
 */
using UnityEngine;

public class GriddleCellPainterMobile : ICell
{

    private GriddleCell griddleCell;
    private bool addBonus = false;
    private bool addMoney = false;

    private const int MONEY_COST = 1;
    private const float CLICK_DELAY = 0f;

    public GriddleCellPainterMobile(GriddleCell griddleCell)
    {
        this.griddleCell = griddleCell;
    }

    public void fLoadProgress()
    {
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

            // fAddMoney(false) raises money and may advance SpecialMoney, but never spawns the
            // special coin effect; addMoney then blocks a second coin if the cell is painted
            // later.
            if (griddleCell.MustPaint)
            {
                Griddle.gate.paintedTrueCells[griddleCell.X, griddleCell.Y] = Griddle.paint;
                fAddMoney(false);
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
        // paintType[0] is the button that paints and paintType[1] the one that crosses.
        if (!Input.GetMouseButtonUp(Griddle.gate.paintType[0]) && !Griddle.gate.isTypeCross)
        {
            if (Griddle.gate.isPaint && !Input.GetMouseButton(Griddle.gate.paintType[0]))
            {
                // Dragging over cells after the mode's button was let go drops the whole stroke
                // rather than just ignoring the hover.
                griddleCell.GCC.fCancelPaint();
                return;
            }
        }
        else if (!Input.GetMouseButtonUp(Griddle.gate.paintType[1]) && Griddle.gate.isTypeCross)
        {

            if (Griddle.gate.isPaint && !Input.GetMouseButton(Griddle.gate.paintType[1]))
            {
                griddleCell.GCC.fCancelPaint();
                return;
            }
        }

        if (Input.GetMouseButtonDown(Griddle.gate.paintType[0]))
        {
            griddleCell.StopCoroutine("fSetStartPoint");
            Griddle.gate.isCellClicked = false;
            griddleCell.StartCoroutine(griddleCell.fSetStartPoint(true, false, 0f));
        }
        else if (Input.GetMouseButtonDown(Griddle.gate.paintType[1]))
        {
            griddleCell.StopCoroutine("fSetStartPoint");
            Griddle.gate.isCellClicked = false;
            griddleCell.StartCoroutine(griddleCell.fSetStartPoint(false, false, 0f));
        }

        // With no stroke started, releasing the button over this cell starts the coroutine with
        // its second argument true and sets isCellClicked; pressing does not.
        if (Input.GetMouseButtonUp(Griddle.gate.paintType[0]) && !Griddle.gate.isStartPaint)
        {
            griddleCell.StopCoroutine("fSetStartPoint");
            griddleCell.StartCoroutine(griddleCell.fSetStartPoint(true, true, 0f));
            Griddle.gate.isCellClicked = true;
        }
        else if (Input.GetMouseButtonUp(Griddle.gate.paintType[1]) && !Griddle.gate.isStartPaint)
        {
            griddleCell.StopCoroutine("fSetStartPoint");
            griddleCell.StartCoroutine(griddleCell.fSetStartPoint(false, true, 0f));
            Griddle.gate.isCellClicked = true;
        }
    }

    public void fLetsPaint(float timeout)
    {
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

            // Crossing a cell that must stay empty earns the bonus once.
            if (!griddleCell.MustPaint && !addBonus)
            {
                griddleCell.GB.fAddBonusMobile();
                addBonus = true;
            }
        }

        griddleCell.typeCell = Griddle.gate.typePaint;
        Griddle.gate.paintedCells[griddleCell.X, griddleCell.Y] = Griddle.gate.typePaint;

        // Coin given once per must-paint cell, when it is painted.
        if (griddleCell.MustPaint && Griddle.gate.typePaint == Griddle.paint)
        {
            // fAddMoney returns early once addMoney is set, whether by a load or by an earlier
            // paint.
            fAddMoney(true);
        }

        griddleCell.cell.color = new Color(1, 1, 1, 0);
        // The stagger is halved, so 0.07 s becomes 0.035 s; a negative value skips fShowSprite and
        // the cell stays transparent.
        timeout *= 0.5f;

        if (timeout >= 0f) griddleCell.StartCoroutine(griddleCell.fShowSprite(timeout));
    }

    public void fLetsPaintToltip(float timeout)
    {
        // Sets the correct mark from MustPaint alone, ignoring typePaint and Boosted.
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

        // The bonus is given for this reveal whichever mark it set.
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
        // For example, the first paint pays one coin and sets addMoney, so a later repaint of this
        // cell pays nothing.
        if (addMoney) return;

        Griddle.gate.money++;

        // The special coin needs moneyNum below moneyMax, paintedTrueCellsCount equal to
        // dropList[moneyNum], and no tutorial; special only controls the spawn effect.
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
        if (griddleCell.typeCell != Griddle.notPaint) return;
        // Counts tutorial progress for each unmarked cell reached.
        if (Tutorial_Static.enable) Tutorial_Static.paintedPoints++;

        if ((Griddle.gate.typePaint == Griddle.paint && !griddleCell.MustPaint) ||
            (Griddle.gate.typePaint == Griddle.cross && griddleCell.MustPaint))
        {
            // A wrong first mark adds an error and calls fResetBonusMobile; cells that are already
            // marked are never counted here.
            Griddle.gate.errors++;
            griddleCell.GB.fResetBonusMobile();
        }
    }
}
