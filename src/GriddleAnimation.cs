using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using TMPro;

/// <summary>
/// The board's colours and animation times. At level start the images and numbers that the
/// spawners listed fade in from hide to show.
/// </summary>
public class GriddleAnimation : MonoBehaviour
{
    public Color show;
    public Color hide;
    public float finishAnimationTime;
    public float animationTimeout;
    public float finishColorAnimationTime;

    [HideInInspector]
    public List<SpriteRenderer> griddleShowedImages;
    [HideInInspector]
    public List<SpriteRenderer> griddleHidedImages;
    [HideInInspector]
    public List<TextMeshPro> griddleNumbers;

    IEnumerator Start()
    {
        ValueOfColor V = new ValueOfColor(hide, show, finishColorAnimationTime);
        float step = Mathf.Abs(show.a - hide.a) / (finishColorAnimationTime / Const.timeStep);

        fSetColor(hide);

        for (int i = 0; i < finishColorAnimationTime * Const.frameRate; i++)
        {
            yield return new WaitForSeconds(Const.timeStep);
            foreach (SpriteRenderer image in griddleShowedImages)
                image.color = V.fMoveTowards(image.color);
            // The numbers' colour marks their clue's state, so only their alpha fades.
            foreach (TextMeshPro number in griddleNumbers)
                number.alpha = Mathf.MoveTowards(number.alpha, show.a, step);
        }
        fSetColor(show);
    }

    private void fSetColor(Color color)
    {
        foreach (SpriteRenderer image in griddleShowedImages)
            image.color = color;
        foreach (TextMeshPro number in griddleNumbers)
            number.alpha = color.a;
    }
}
