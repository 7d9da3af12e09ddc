using UnityEngine;

/// <summary>
/// The finished picture: every cell takes its colour, the board closes its sector gaps, and the
/// clue numbers and the hidden images fade out.
/// </summary>
public class GriddleAnimationFinish : MonoBehaviour
{
    public GriddleAnimation GA;
    public GriddleSpawnBoard GSB;
    public GriddleSpawnProops GSP;

    public void fFinish()
    {
        for (int x = 0; x < Griddle.gate.girdSize[0]; x++)
        {
            for (int y = 0; y < Griddle.gate.girdSize[1]; y++)
            {
                GriddleCell cell = Griddle.gate.cellsScript[x, y];
                cell.fFinish();
                cell.cell.enabled = true;
                cell.cell.sprite = Griddle_Desc.gate.FinishSprite;
                cell.cell.color = Griddle.gate.coloredCells[x, y];
            }
        }

        GSB.fFinishCells();
        GSP.fFinish();

        StartCoroutine(GA.fFade(GA.griddleHidedImages, GA.show, GA.hide));
    }
}
