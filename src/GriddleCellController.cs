/*
 * Commits or cancels a drag stroke over the puzzle grid, reading and writing the shared state on
 * Griddle.gate. Update ends a started stroke when the button is released (fEndPaint) and drops it
 * when both buttons are held (fCancelPaint). fEndPointType picks the mark to apply, then
 * fEndPointSize walks the straight line from startPoint to endPoint. For each cell on that line,
 * fEndPoint numbers it and fPaint previews it; on the release frame, fPaintCell makes the cell
 * check and paint itself with a growing delay. Shadow and clear helpers sweep the whole grid.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GriddleCellController : MonoBehaviour
{

    public GriddleValidation GV;
    public Griddle_Desc GD;
    public Griddle_ShowMoney G_SM;
    public GriddleNumberAnimation GNA;

    /// <summary>
    /// Set in Awake, so the instance that wakes last is the one other scripts reach.
    /// </summary>
    public static GriddleCellController gate = null;
    public static bool isPained = false;

    public GameObject pain;

    private float timeout = 0f;
    private bool err = false;

    /// <summary>
    /// Delay added per committed cell, so the cells of a stroke animate one after another at 0,
    /// 0.07 and 0.14 s; the cell painter halves these again.
    /// </summary>
    private const float INCREMENT_TIMEOUT = 0.07f;
    private const int MAX_CLICKS = 3;
    private const float RESET_TIME = 2f;
    private const float PAIN_TIME = 2f;

    private int clicks = 0;

    private int[] index = new int[2];
    private int[] vector = new int[2] { 0, 1 };

    void Awake()
    {
        gate = this;
    }

    void Update()
    {
        if (isPained) return;

        if (!Status.onPause && Griddle.gate.isPaint && fMouseUp() && Griddle.gate.isStartPaint)
        {
            fEndPaint();
        }

        // Cancelling works even while paused, because this check does not read Status.onPause.
        if (Griddle.gate.isPaint && Input.GetMouseButton(0) && Input.GetMouseButton(1))
        {
            fCancelPaint();
        }
    }

    private bool fMouseUp()
    {
        // Releasing the right button ends a stroke only on non-mobile builds.
        return (Input.GetMouseButtonUp(0) || (!Status.isMobile && Input.GetMouseButtonUp(1)));
    }

    public void fEndPaint()
    {
        // fEndPointType is what applies the marks to the cells, so the validation and money
        // display that follow see the new state.
        fEndPointType();
        Griddle.gate.isPaint = false;
        Griddle.gate.isStartPaint = false;
        GV.fValidate();
        G_SM.fShowMoney();
        fHideAllShadow();
        // Invoked by name after 0.1 s, so renaming fSaveProgress breaks this call.
        Invoke("fSaveProgress", 0.1f);
    }

    private void fSaveProgress()
    {
        ProfilerLevelProgress.fSaveProgress();
        ProfilerSaver.fSaveFile();
    }

    public void fCancelPaint()
    {
        Griddle.gate.isPaint = false;
        Griddle.gate.isStartPaint = false;
        fClearAll();
        fHideAllShadow();
    }

    public void fEndPointType()
    {
        fClearAll();
        err = false;

        if (Griddle.gate.isTypeCross)
        {
            Griddle.gate.typePaint = Griddle.cross;
        }
        else if (!Status.isMobile)
        {
            Griddle.gate.typePaint = Griddle.paint;
        }
        else
        {
            // On mobile one button cycles the start cell's current mark: notPaint becomes paint,
            // paint becomes cross, and cross becomes notPaint. The whole line then gets that new
            // mark.
            Griddle.gate.typePaint = Griddle.gate.paintedCells[Griddle.gate.startPoint[0], Griddle.gate.startPoint[1]];

            if (Griddle.gate.typePaint == Griddle.notPaint)
            {
                Griddle.gate.typePaint = Griddle.paint;
            }
            else if (Griddle.gate.typePaint == Griddle.paint)
            {
                Griddle.gate.typePaint = Griddle.cross;
            }
            else if (Griddle.gate.typePaint == Griddle.cross)
            {
                Griddle.gate.typePaint = Griddle.notPaint;
            }
        }

        // The axis with the larger change wins, and ties walk index 1. For example, start (2,5)
        // and end (6,4) give |4| > |1|, so index 0 runs from 2 to 6 with index 1 held at 5; the
        // end's 4 is ignored.
        if (Mathf.Abs(Griddle.gate.startPoint[0] - Griddle.gate.endPoint[0]) >
            Mathf.Abs(Griddle.gate.startPoint[1] - Griddle.gate.endPoint[1]))
        {
            fEndPointSize(1, 0);
        }
        else
        {
            fEndPointSize(0, 1);
        }
    }

    private void fEndPointSize(int x, int y)
    {
        vector[0] = x;
        vector[1] = y;
        index[x] = Griddle.gate.startPoint[x];
        timeout = 0f;

        // The step is +1 or -1 toward the end. When start equals end, the step is -1 and the loop
        // still runs once, so a single click gives one cell numbered 1.
        for (int i = ((Griddle.gate.endPoint[y] - Griddle.gate.startPoint[y]) > 0) ? 1 : -1,
            j = Griddle.gate.startPoint[y]; j != Griddle.gate.endPoint[y] + i; j += i)
        {
            index[y] = j;
            fEndPoint(Mathf.Abs(j - Griddle.gate.startPoint[y]) + 1);
        }
    }

    private void fEndPoint(int order)
    {
        Griddle.gate.cellsScript[index[0], index[1]].number.text = order + string.Empty;
        // Tutorial_Static.selectedCell follows the line length so far; fPaint sets it back to 0 on
        // the release frame.
        Tutorial_Static.selectedCell = order;

        if (!Griddle.gate.isTypeCross)
        {
            // The argument picks paintType entry 0 (paint) or 1 (cross), which is the button whose
            // release commits the cell.
            fPaint(0);
        }
        else
        {
            fPaint(1);
        }
    }

    private void fPaint(int type)
    {
        // Boosted cells get no preview and are not recorded as lastCell.
        if (Griddle.gate.cellsScript[index[0], index[1]].Boosted)
        {
            return;
        }

        if (Griddle.gate.typePaint == Griddle.paint)
        {
            Griddle.gate.cellsScript[index[0], index[1]].cellClone.enabled = true;
            Griddle.gate.cellsScript[index[0], index[1]].cellClone.sprite =
                Griddle.gate.cellsScript[index[0], index[1]].GDesc.Paint;
        }
        else if (Griddle.gate.typePaint == Griddle.cross)
        {
            Griddle.gate.cellsScript[index[0], index[1]].cellClone.enabled = true;
            Griddle.gate.cellsScript[index[0], index[1]].cellClone.sprite =
                Griddle.gate.cellsScript[index[0], index[1]].GDesc.CrossFront;
        }
        else
        {
            Griddle.gate.cellsScript[index[0], index[1]].cellClone.enabled = true;
            Griddle.gate.cellsScript[index[0], index[1]].cellClone.sprite =
                Griddle.gate.cellsScript[index[0], index[1]].GDesc.NoPaint;
        }

        Griddle.gate.cellsScript[index[0], index[1]].onHover.sprite = Griddle.gate.typeCellHover;

        Griddle.gate.lastCell[0] = index[0];
        Griddle.gate.lastCell[1] = index[1];

        // Previews are redrawn on every frame of the drag; the cell is really painted only on the
        // frame the mode's button is released.
        if (Input.GetMouseButtonUp(Griddle.gate.paintType[type]))
        {
            Tutorial_Static.selectedCell = 0;

            if (Tutorial_Static.enable || LVL.gate.PackSelect == 0)
            {
                if (!fCanPaintLine(vector[0], vector[1])) return;
            }

            fPaintCell();
            // fClear clears the whole grid and reselects lastCell, so after the whole line the
            // last cell reached stays selected.
            fClear(index[0], index[1]);
        }
    }

    private void fPaintCell()
    {
        clicks = 0;
        // fCheck must come before fLetsPaint, because it only acts on cells that are still
        // unmarked and fLetsPaint overwrites the mark.
        Griddle.gate.cellsScript[index[0], index[1]].fCheck();
        Griddle.gate.cellsScript[index[0], index[1]].fLetsPaint(timeout);
        timeout += INCREMENT_TIMEOUT;
    }

    private bool fCanPaintLine(int x, int y)
    {
        return true;
    }

    private void ClearClicks()
    {
        clicks = 0;
        pain.SetActive(false);
        isPained = false;
    }

    public void fShowShadow(int x, int y)
    {
        for (int i = 0; i < Griddle.gate.girdSize[0]; i++)
        {
            for (int j = 0; j < Griddle.gate.girdSize[1]; j++)
            {
                Griddle.gate.cellsScript[i, j].fSetShadow(x, y);
            }
        }

        GNA.fEnableLight(0, x);
        GNA.fEnableLight(1, y);
    }

    public void fHideAllShadow()
    {
        for (int i = 0; i < Griddle.gate.girdSize[0]; i++)
        {
            for (int j = 0; j < Griddle.gate.girdSize[1]; j++)
            {
                Griddle.gate.cellsScript[i, j].fHideShadow();
            }
        }
    }

    public void fClearAll()
    {
        for (int i = 0; i < Griddle.gate.girdSize[0]; i++)
        {
            for (int j = 0; j < Griddle.gate.girdSize[1]; j++)
            {
                Griddle.gate.cellsScript[i, j].fClear();
            }
        }
    }

    private void fClear(int x, int y)
    {
        Griddle.gate.cellsScript[x, y].fClear();
        fSelectLast();
    }

    private void fSelectLast()
    {
        fClearAll();
        Griddle.gate.cellsScript[Griddle.gate.lastCell[0], Griddle.gate.lastCell[1]].fSelected();
    }

    private IEnumerator fPaintFrontCross()
    {
        for (int i = 0; i < Griddle.gate.cellsScript[index[0], index[1]].GDesc.CrossElement.Length; i++)
        {
            Griddle.gate.cellsScript[index[0], index[1]].cellClone.sprite =
                Griddle.gate.cellsScript[index[0], index[1]].GDesc.CrossElement[i];
            yield return new WaitForSeconds(5f);
        }
    }
}
