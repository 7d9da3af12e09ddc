/*
 * Lays out the frame and decoration pieces around the board and the clue-table backgrounds. fSpawn
 * first sets each GriddleProop count from the sector counts, then places the parent transforms and
 * instantiates only the mobile arrays. Group 0 holds borders, 1 the left table and 2 the top
 * table. Each instance's renderer joins the animation lists.
 */
using TMPro;
using UnityEngine;

public class GriddleSpawnProops : MonoBehaviour
{
    public GriddleAnimation GA;

    public Transform[] parents;
    /// <summary>
    /// Each array pairs by index with its _mobile counterpart, so the _mobile arrays need at least
    /// as many entries.
    /// </summary>
    public GriddleProop[] borderAngle;
    public GriddleProop[] borderHorizontal;
    public GriddleProop[] borderVertical;
    public GriddleProop[] borderAngle_mobile;
    public GriddleProop[] borderHorizontal_mobile;
    public GriddleProop[] borderVertical_mobile;
    public GriddleProop[] numberDesc;

    public GriddleProop[] numberDescLeft;
    public GriddleProop[] numberDescUp;

    public GriddleProop[] numberDescLeft_mobile;
    public GriddleProop[] numberDescUp_mobile;

    public GriddleProop[] proops;
    /// <summary>
    /// Index into proops of the piece whose count depends on the vertical sector count.
    /// </summary>
    public int rightProop;

    public Vector2 margin;
    private const float SCALE_DECREMENT = 0.99f;

    public void fSpawn()
    {
        for (int i = 0; i < borderHorizontal.Length; i++)
        {
            // Border pieces fill the spaces between sectors, so a 4-sector side gets 2.
            borderHorizontal[i].count = Griddle.gate.sectorCount[0] - 2;

            borderHorizontal_mobile[i].count = Griddle.gate.sectorCount[0] - 2;
        }

        for (int i = 0; i < borderVertical.Length; i++)
        {
            borderVertical[i].count = Griddle.gate.sectorCount[1] - 2;

            borderVertical_mobile[i].count = Griddle.gate.sectorCount[1] - 2;
        }

        numberDescLeft[0].count = Griddle.gate.sectorCount[1];
        numberDescUp[0].count = Griddle.gate.sectorCount[0];

        numberDescLeft_mobile[0].count = Griddle.gate.sectorCount[1];
        numberDescUp_mobile[0].count = Griddle.gate.sectorCount[0];

        // The right-side piece appears once only when there are more than 2 vertical sectors.
        proops[rightProop].count = Griddle.gate.sectorCount[1] > 2 ? 1 : 0;

        for (int i = 0; i < parents.Length; i++)
        {
            parents[i].localPosition = new Vector3(margin.x, margin.y, 0);
        }

        fSpawnProop(borderAngle_mobile, 0);
        fSpawnProop(borderHorizontal_mobile, 0);
        fSpawnProop(borderVertical_mobile, 0);

        fSpawnProop(numberDescLeft_mobile, 1);
        fSpawnProop(numberDescUp_mobile, 2);
    }

    private void fSpawnProop(GriddleProop[] proop, int parent)
    {
        for (int i = 0; i < proop.Length; i++)
        {
            for (int j = 0; j < proop[i].count; j++)
            {
                // A piece with no prefab spawns nothing, whatever its count.
                if (proop[i].prefab == null)
                {
                    continue;
                }

                GameObject obj = Instantiate(proop[i].prefab);

                obj.transform.SetParent(parents[parent]);
                // Position is an anchor fraction of the grid length plus a fixed margin plus j
                // steps; an anchor.x of 1 starts at the right edge.
                obj.transform.localPosition = new Vector3(Griddle.gate.girdLength.x * proop[i].anchor.x + proop[i].margin.x + proop[i].step.x * j,
                                                          Griddle.gate.girdLength.y * proop[i].anchor.y + proop[i].margin.y + proop[i].step.y * j, 0);

                if (Status.isMobile)
                {
                    if (parent == 1 || parent == 2)
                    {
                        // On mobile, table backgrounds record their spawn position; these prefabs
                        // need a Griddle_NumberTable component.
                        obj.GetComponent<Griddle_NumberTable>().basePosition = obj.transform.localPosition;
                    }
                }

                GA.griddleShowedImages.Add(obj.GetComponent<SpriteRenderer>());

                // isHide pieces also go into the hidden list, so they take part in the hide
                // animation.
                if (proop[i].isHide)
                {
                    GA.griddleHidedImages.Add(obj.GetComponent<SpriteRenderer>());
                }
            }
        }
    }

    public void fFinish()
    {
        // Shrinks the border group slightly on x and y only.
        parents[0].localScale = new Vector3(SCALE_DECREMENT, SCALE_DECREMENT, 1);
    }
}
