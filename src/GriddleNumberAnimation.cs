using UnityEngine;
using TMPro;

/// <summary>
/// The clue numbers' state: which clues the painted runs match, shown by their colour, and the
/// light on the clues of the hovered column and row.
/// </summary>
public class GriddleNumberAnimation : MonoBehaviour
{
    public static GriddleNumberAnimation gate;

    public Color normalColor;
    public Color matchedColor;
    public Color doneColor;

    /// <summary>
    /// [axis][line][slot], filled by GriddleSpawnNumbers; null where the slot has no clue.
    /// </summary>
    [HideInInspector]
    public SpriteRenderer[][][] animImage;
    [HideInInspector]
    public TextMeshPro[][][] numberText;

    private bool[][][] ready;

    void Awake()
    {
        gate = this;
    }

    /// <summary>
    /// False outside the board.
    /// </summary>
    public bool isReady(int axis, int line, int slot)
    {
        return ready != null && axis < ready.Length && line < ready[axis].Length && slot < ready[axis][line].Length && ready[axis][line][slot];
    }

    public void ResetReady()
    {
        ready = new bool[animImage.Length][][];
        for (int i = 0; i < animImage.Length; i++)
        {
            ready[i] = new bool[animImage[i].Length][];
            for (int j = 0; j < animImage[i].Length; j++)
            {
                ready[i][j] = new bool[animImage[i][j].Length];
                for (int k = 0; k < animImage[i][j].Length; k++)
                    fSetColor(i, j, k, normalColor);
            }
        }
    }

    /// <summary>
    /// The clue is matched, and its line is done.
    /// </summary>
    public void fStartAnimation(int axis, int line, int slot)
    {
        fStartAnimation(axis, line, slot, true);
    }

    public void fStartAnimation(int axis, int line, int slot, bool isDone)
    {
        ready[axis][line][slot] = true;
        fSetColor(axis, line, slot, isDone ? doneColor : matchedColor);
    }

    /// <summary>
    /// Lights the clues of one line of the axis (0 columns, 1 rows) and darkens the others.
    /// </summary>
    public void fEnableLight(int axis, int index)
    {
        for (int j = 0; j < animImage[axis].Length; j++)
        {
            for (int k = 0; k < animImage[axis][j].Length; k++)
            {
                if (animImage[axis][j][k] != null)
                    animImage[axis][j][k].enabled = j == index;
            }
        }
    }

    private void fSetColor(int axis, int line, int slot, Color color)
    {
        TextMeshPro text = numberText[axis][line][slot];
        if (text != null)
            text.color = new Color(color.r, color.g, color.b, text.alpha);
    }
}
