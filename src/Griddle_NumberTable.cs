/*
 * Clue-table panel. In Awake it records its offset from the main table and adds itself to that
 * table's left or up list according to type. The spawners add their numbers to texts and then call
 * fStart to snapshot each text's local position.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class Griddle_NumberTable : MonoBehaviour
{
    public Griddle_Table mainTable;
    public RectTransform rTransform;

    public bool isScale;
    public bool inTrigger;

    public float scaleStep = 0.1f;

    public float minScale;
    public float maxScale;

    public bool move;

    public float textStep = 1f;

    public int minTextSize;
    public int maxTextSize;

    public List<TextMeshPro> texts = new List<TextMeshPro>();

    public string type;

    public Vector3 basePosition;
    public Vector3 mainTablePosition;

    public Vector3 baseLocalPosition;
    public Vector3[] baseTextLocalPositions;

    public Vector3 offset;
    public Vector2 size;

    /// <summary>
    /// Registers itself with the table, so this must run in Awake before the spawners index
    /// upNumberTable and leftNumberTable by i / Const.ROWS_IN_DESK. type must be "Left" or "Up".
    /// </summary>
    private void Awake()
    {
        // Falls back to the inspector-assigned mainTable when no Griddle_Table.gate is set.
        if (Griddle_Table.gate != null)
        {
            mainTable = Griddle_Table.gate;
        }

        mainTablePosition = mainTable.transform.localPosition;

        // Vector from this panel to the main table, taken at load time.
        offset = mainTablePosition - transform.localPosition;
        size = rTransform.sizeDelta;


        if (type == "Left")
        {
            mainTable.leftNumberTable.Add(gameObject);
        }

        if (type == "Up")
        {
            mainTable.upNumberTable.Add(gameObject);
        }
    }

    public void fStart()
    {
        // The array matches texts by index, so texts added after this call have no stored
        // position.
        baseTextLocalPositions = new Vector3[texts.Count];

        for (int i = 0; i < texts.Count; i++)
        {
            baseTextLocalPositions[i] = texts[i].transform.localPosition;
        }
    }

    private void Update()
    {
        if (!mainTable.enable)
        {
            return;
        }
    }
}
