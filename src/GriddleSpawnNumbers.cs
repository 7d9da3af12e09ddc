/*
 * Spawns the clue numbers above the columns and to the left of the rows, plus one hidden highlight
 * per column and row. fPrepare must run first because it allocates the GNA arrays that
 * fCreateNumber writes into. Each number is registered with its clue table, the animation lists
 * and GNA. Zero clues trigger Booster.gate.fFillCross. The longest clue stack per side is
 * published to GriddleDeskScaler.
 */
using System;
using TMPro;
using UnityEngine;

public class GriddleSpawnNumbers : MonoBehaviour
{
    public GriddleAnimation GA;
    public Griddle_Table GB;

    public Transform parent;
    public Transform parentLeft;
    public Transform parentUp;
    public Transform parentLight;
    public GameObject prefab;
    public GameObject prefab_mobile;
    public GameObject light;

    public Vector2 margin;

    [Header("Horizontal")]
    public Vector2 marginHor;
    public Vector2 stepHor;
    public float stepBoardHor;
    [Header("Vertical")]
    public Vector2 marginVert;
    public Vector2 stepVert;
    public float stepBoardVert;
    [Header("Other")]
    public GriddleNumberAnimation GNA;

    public void fSpawn()
    {
        fPrepare();
        fSpawnColums();
        fSpawnLines();
    }

    private void fPrepare()
    {
        // These offsets change the serialized fields in place, so each extra call to fSpawn shifts
        // them again.
        margin.x -= 0.01f;
        margin.y -= 0.01f;

        marginHor.y -= 0.05f;
        marginVert.x += 0.07f;

        parent.localPosition = new Vector3(margin.x, margin.y, -1);
        parentLeft.localPosition = new Vector3(margin.x, margin.y, -1);
        parentUp.localPosition = new Vector3(margin.x, margin.y, -1);

        // Arrays are [side][line][clue index]; side 0 holds girdSize[0] columns of girdSize[1]
        // slots, and side 1 holds girdSize[1] rows of girdSize[0] slots.
        GNA.animImage = new SpriteRenderer[2][][];
        GNA.numberText = new TextMeshPro[2][][];

        // j runs 1 then 0 alongside i, so each side's inner length is the other axis's size.
        for (int i = 0, j = 1; i < 2; i++, j--)
        {
            GNA.animImage[i] = new SpriteRenderer[Griddle.gate.girdSize[i]][];
            GNA.numberText[i] = new TextMeshPro[Griddle.gate.girdSize[i]][];

            for (int x = 0; x < GNA.animImage[i].Length; x++)
            {
                GNA.animImage[i][x] = new SpriteRenderer[Griddle.gate.girdSize[j]];
                GNA.numberText[i][x] = new TextMeshPro[Griddle.gate.girdSize[j]];
            }
        }
    }

    private void fSpawnColums()
    {
        int max = 0;

        for (int i = 0; i < Griddle.gate.girdSize[0]; i++)
        {
            // One light per column, placed above the grid and shifted by the same per-block gap
            // that the numbers use.
            fCreateLight(parentUp, new Vector3(marginHor.x + stepHor.x * i + stepBoardHor * (i / Const.ROWS_IN_DESK) - 0.375f, Griddle.gate.girdLength.y + 0.35f, 0));

            // Clues are read from the last index backward, and k counts how many have been placed,
            // stacking them upward by stepHor.y.
            for (int j = Griddle.gate.girdSize[1] - 1, k = 0; j >= 0; j--)
            {
                // Positive clues are always shown. A zero appears only as the first entry of a
                // column, and only when fNumNull(0, 1, i) returns true. Later zeros are skipped.
                if (Griddle.gate.nums[0][i][j] > 0 || (Griddle.gate.nums[0][i][j] == 0 && k == 0 && Griddle.gate.fNumNull(0, 1, i)))
                {
                    fCreateNumber(parentUp, new Vector3(marginHor.x + stepHor.x * i + stepBoardHor * (i / Const.ROWS_IN_DESK), marginHor.y + stepHor.y * k, 0), string.Empty + Griddle.gate.nums[0][i][j], 0,  i,  j);
                    k++;
                }

                // max ends as the largest clue count in any column.
                if (k > max)
                {
                    max = k;
                }
            }

            // Clue tables hold ROWS_IN_DESK lines each, so column i belongs to table i / ROWS_IN_DESK. fStart records
            // text positions after the column's texts have been added.
            GB.upNumberTable[i / Const.ROWS_IN_DESK].GetComponent<Griddle_NumberTable>().fStart();
        }

        GriddleDeskScaler.maxColum = max;
    }

    private void fSpawnLines()
    {
        int max = 0;

        for (int i = 0; i < Griddle.gate.girdSize[1]; i++)
        {
            // Row lights sit just right of the grid width, one per row with the block gap applied
            // on y.
            fCreateLight(parentLeft, new Vector3(Griddle.gate.girdLength.x - 0.35f, marginVert.y + stepVert.y * i + stepBoardVert * (i / Const.ROWS_IN_DESK) + 0.675f, 0));

            for (int j = Griddle.gate.girdSize[0] - 1, k = 0; j >= 0; j--)
            {
                if ((Griddle.gate.nums[1][i][j] > 0) ||
                                        (Griddle.gate.nums[1][i][j] == 0 && k == 0 && Griddle.gate.fNumNull(1, 0, i)))
                {
                    // Mirrors the column case: k steps along x by stepVert.x, and the row index
                    // with its block gap sets y.
                    fCreateNumber(parentLeft, new Vector3(marginVert.x + stepVert.x * k, marginVert.y + stepVert.y * i + stepBoardVert * (i / Const.ROWS_IN_DESK), 0), string.Empty + Griddle.gate.nums[1][i][j], 1,  i,  j);
                    k++;
                }

                if (k > max)
                {
                    max = k;
                }
            }

            GB.leftNumberTable[i / Const.ROWS_IN_DESK].GetComponent<Griddle_NumberTable>().fStart();
        }

        GriddleDeskScaler.maxLine = max;
    }

    private void fCreateNumber(Transform parent, Vector3 pos, string s, int X, int i, int j)
    {
        // Always uses prefab_mobile; the prefab field is not read here.
        GameObject number = Instantiate(prefab_mobile);

        number.transform.SetParent(parent);
        number.transform.localPosition = pos;

        TextMeshPro text = number.GetComponent<TextMeshPro>();

        text.text = s;

        // A clue of 0 hands its side and line to Booster.gate.fFillCross.
        if (s == Convert.ToString(0))
        {
            Booster.gate.fFillCross(X, i);
        }

        if (parent == parentUp)
        {
            // Column numbers are drawn one sorting order below their default.
            text.sortingOrder -= 1;
            GB.upNumberTable[i / Const.ROWS_IN_DESK].GetComponent<Griddle_NumberTable>().texts.Add(text);
        }

        if (parent == parentLeft)
        {
            GB.leftNumberTable[i / Const.ROWS_IN_DESK].GetComponent<Griddle_NumberTable>().texts.Add(text);
        }

        // GNA is indexed by the clue's position j in Griddle.gate.nums, not by its stacked slot k,
        // so unused slots stay null.
        GNA.animImage[X][i][j] = number.transform.GetChild(0).GetComponent<SpriteRenderer>();
        GNA.numberText[X][i][j] = text;

        GA.griddleShowedImages.Add(GNA.animImage[X][i][j]);
        GA.griddleHidedImages.Add(GNA.animImage[X][i][j]);

        GA.griddleNumbers.Add(GNA.numberText[X][i][j]);
    }

    private void fCreateLight(Transform parent, Vector3 pos)
    {
        // The parent argument only chooses the Booster list. Every light is attached under
        // parentLight and starts inactive, and it is added in column or row order.
        GameObject clueLight = Instantiate(light);

        clueLight.transform.SetParent(parentLight);
        clueLight.transform.localPosition = pos;
        clueLight.SetActive(false);

        if (parent == parentUp)
        {
            Booster.gate.ligthUp.Add(clueLight);
        }
        else
        {
            Booster.gate.ligthLeft.Add(clueLight);
        }
    }
}
