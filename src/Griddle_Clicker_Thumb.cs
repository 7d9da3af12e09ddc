/*
 * Slides the thumb toward ok when Griddle.gate.paintType[1] is 0 and toward cross otherwise, at
 * speed units per second; fSwitchThumb has to be called to pick up a change.
 */
using UnityEngine;

public class Griddle_Clicker_Thumb : MonoBehaviour
{
    public RectTransform thumb;
    public Vector2 ok;
    public Vector2 cross;

    public float speed;

    private Vector2 pos;

    private void Start()
    {
        pos = cross;
    }

    public void fSwitchThumb()
    {
        pos = Griddle.gate.paintType[1] == 0 ? ok : cross;
    }

    private void Update()
    {
        if (thumb.anchoredPosition != pos)
        {
            thumb.anchoredPosition = Vector2.MoveTowards(thumb.anchoredPosition, pos, Time.deltaTime * speed);
        }
    }
}
