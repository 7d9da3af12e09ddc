/*
 * Builds the visual grid: fSpawn sizes the board from Griddle.gate.sectorCount, centers it, then
 * lays out one background tile per sector and one cell per grid square. Cells are spaced with an
 * extra boardMargin gap at each block boundary. fScaleBoard depends on the index that fSpawn
 * stores. fFinishCells later removes those gaps, so it must run after fSpawnCells has filled
 * Griddle.gate.cellsScript.
 */
using UnityEngine;

public class GriddleSpawnBoard : MonoBehaviour
{
    public GriddleAnimation GA;

    [Header("Prefab")]
    public GameObject descPrefab;
    public GameObject cellPrefab;

    [Header("Parent")]
    public Transform descsParent;
    public Transform cellsParent;
    public Transform board;
    public Transform movedBoard;

    [Header("Const")]
    public Vector2 descStep;
    public Vector2 cellStep;
    public Vector2 margin;
    public float boardMargin;
    public float[] scaleBoard;
    public Vector2[] centerBoard;
    public Vector3 cellFinishPosition;

    [HideInInspector]
    public bool isVert;
    /// <summary>
    /// Sector count along the longer axis minus 2, kept for fScaleBoard, so scaleBoard entry 0
    /// serves a 2-sector board.
    /// </summary>
    private int index;

    public void fSpawn()
    {
        isVert = Griddle.gate.sectorCount[1] > Griddle.gate.sectorCount[0];

        if (isVert)
        {
            index = Griddle.gate.sectorCount[1] - 2;
        }
        else
        {
            index = Griddle.gate.sectorCount[0] - 2;
        }

        // Grid length per axis is the tile step times the sector count, for example 3 sectors at
        // step 2 give 6.
        Griddle.gate.girdLength.x = descStep.x * Griddle.gate.sectorCount[0];
        Griddle.gate.girdLength.y = descStep.y * Griddle.gate.sectorCount[1];

        // Shifts the tiles back by half the grid minus half a step so they sit around the origin;
        // with 3 sectors at step 2 the tiles at 0, 2, 4 end up at -2, 0, 2.
        movedBoard.localPosition = new Vector3(-(Griddle.gate.girdLength.x / 2 - descStep.x / 2), -(Griddle.gate.girdLength.y / 2 - descStep.y / 2), 0);

        // centerBoard is indexed separately per axis: x by the horizontal sector count minus 2, y
        // by the vertical count minus 2.
        board.localPosition = new Vector2(centerBoard[Griddle.gate.sectorCount[0] - 2].x, centerBoard[Griddle.gate.sectorCount[1] - 2].y);
        cellsParent.localPosition = new Vector2(margin.x, margin.y);

        fSpawnDescs();
        fSpawnCells();
    }

    private void fSpawnDescs()
    {
        for (int x = 0; x < Griddle.gate.sectorCount[0]; x++)
        {
            for (int y = 0; y < Griddle.gate.sectorCount[1]; y++)
            {
                GameObject desc = Instantiate(descPrefab);

                desc.transform.SetParent(descsParent);
                desc.transform.localPosition = new Vector3(descStep.x * x, descStep.y * y, 0);
                // Each tile's renderer joins the shown-images list so the animation can reveal it.
                GA.griddleShowedImages.Add(desc.GetComponent<SpriteRenderer>());
            }
        }
    }

    private void fSpawnCells()
    {
        for (int x = 0; x < Griddle.gate.girdSize[0]; x++)
        {
            for (int y = 0; y < Griddle.gate.girdSize[1]; y++)
            {
                GameObject cell = Instantiate(cellPrefab);

                cell.name = "X=" + x + "; Y=" + y;
                cell.transform.SetParent(cellsParent);

                // Integer division adds one boardMargin gap per completed block of ROWS_IN_DESK
                // cells, to the right on x and downward on y; if ROWS_IN_DESK is 5, x = 7 gets one
                // gap.
                cell.transform.localPosition =
                    new Vector3(
                        cellStep.x * x + boardMargin * (x / Const.ROWS_IN_DESK),
                        cellStep.y * y + -(boardMargin * (y / Const.ROWS_IN_DESK)), 0);

                Griddle.gate.cellsScript[x, y] = cell.GetComponent<GriddleCell>();


                // The coordinates are sent before fBeforeStart, so that setup already has them.
                cell.SendMessage("fSetArdessX", x);
                cell.SendMessage("fSetArdessY", y);
                cell.SendMessage("fBeforeStart");
            }
        }
    }

    public void fScaleBoard()
    {
        // Relies on index from fSpawn; the scale is uniform on all three axes and is stored in
        // girdScale.
        board.localScale = new Vector3(scaleBoard[index], scaleBoard[index], scaleBoard[index]);
        Griddle.gate.girdScale = board.localScale;
    }

    public void fFinishCells()
    {
        for (int x = 0; x < Griddle.gate.girdSize[0]; x++)
        {
            for (int y = 0; y < Griddle.gate.girdSize[1]; y++)
            {
                // Subtracts exactly the gap offsets added in fSpawnCells; the y term is negated
                // there, so subtracting it moves cells back up onto a plain cellStep grid.
                Griddle.gate.cellsScript[x, y].transform.localPosition -= 
                    new Vector3(
                    boardMargin * (x / Const.ROWS_IN_DESK), -(boardMargin * (y / Const.ROWS_IN_DESK)), 0);
            }
        }

        cellsParent.localPosition = cellFinishPosition;
    }
}
