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
        fSetColor(hide);
        yield return fFade(griddleShowedImages, hide, show);
        fSetColor(show);
    }

    /// <summary>
    /// Fades the images from one colour to the other over finishColorAnimationTime; the numbers'
    /// colour marks their clue's state, so only their alpha fades.
    /// </summary>
    public IEnumerator fFade(List<SpriteRenderer> images, Color from, Color to)
    {
        ValueOfColor V = new ValueOfColor(from, to, finishColorAnimationTime);
        float step = Mathf.Abs(to.a - from.a) / (finishColorAnimationTime / Const.timeStep);

        for (int i = 0; i < finishColorAnimationTime * Const.frameRate; i++)
        {
            yield return new WaitForSeconds(Const.timeStep);
            foreach (SpriteRenderer image in images)
                image.color = V.fMoveTowards(image.color);
            foreach (TextMeshPro number in griddleNumbers)
                number.alpha = Mathf.MoveTowards(number.alpha, to.a, step);
        }
    }

    private void fSetColor(Color color)
    {
        foreach (SpriteRenderer image in griddleShowedImages)
            image.color = color;
        foreach (TextMeshPro number in griddleNumbers)
            number.alpha = color.a;
    }
}
