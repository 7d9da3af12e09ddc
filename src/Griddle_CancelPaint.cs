/*
 * Hover and release handling for the cancel-paint control. Hovering or holding the button
 * brightens it, and releasing over it calls GCC.fCancelPaint, updates the tutorial counters and
 * shows a tooltip that then fades out. The object hides itself in Start after placing the bonus
 * bar.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Griddle_CancelPaint : MonoBehaviour
{
    public GriddleCellController GCC;
    public Image cancel;

    public Text toltipText;
    public Image toltipBack;
    public RectTransform bonusBar;
    public Vector2 bonusBarPos;

    private void Start()
    {
        gameObject.SetActive(false);
        bonusBar.anchoredPosition = bonusBarPos;

        toltipText.text = Localizator.fGetText("game_txt_reset_description");
    }

    public void fOnEnter()
    {
        cancel.color = fGetTransparent(cancel.color, 1f);
    }

    public void fOnExit()
    {
        cancel.color = fGetTransparent(cancel.color, 0.5f);
    }

    private void OnMouseOver()
    {
        if (Input.GetMouseButtonUp(0))
        {
            GCC.fCancelPaint();
            cancel.color = fGetTransparent(cancel.color, 0.5f);
            // The tutorial counter is set to -1, or to 0 while the selected tutorial cell is below
            // 5.
            Tutorial_Static.paintedPoints = -1;

            if (Tutorial_Static.selectedCell < 5)
            {
                Tutorial_Static.paintedPoints = 0;
            }
        }

        if (Input.GetMouseButton(0))
        {
            if (cancel.color.a < 1)
            {
                cancel.color = fGetTransparent(cancel.color, 1f);
            }
        }
    }

    private void OnMouseExit()
    {
        cancel.color = fGetTransparent(cancel.color, 0.5f);
    }

    private void OnMouseUp()
    {
        // Stops any running fade so repeated clicks restart it from full opacity.
        StopAllCoroutines();
        StartCoroutine(fFade());
    }

    private IEnumerator fFade()
    {
        toltipText.color = fGetTransparent(toltipText.color, 1f);
        toltipBack.color = fGetTransparent(toltipBack.color, 0.8f);

        yield return new WaitForSeconds(0.5f);

        // About 128 alpha steps; each waits at least one frame, so the fade length depends on the
        // frame rate.
        for (int i = 255; i >= 0; i-= 2)
        {
            toltipText.color = fGetTransparent(toltipText.color, i / 255f);
            // The background keeps the 0.8 ratio to the text's alpha that it starts with.
            toltipBack.color = fGetTransparent(toltipBack.color, i / 255f * 0.8f);

            yield return new WaitForSeconds(0.00125f);
        }
    }

    private Color fGetTransparent(Color obj, float a)
    {
        return new Color(obj.r, obj.g, obj.b, a);
    }
}
