using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows or hides the texts of a trophy's tooltip.
/// </summary>
public class UITextShowHide : MonoBehaviour
{
    public void fShow()
    {
        foreach (Text text in GetComponentsInChildren<Text>(true))
            text.enabled = true;
    }

    public void fHide()
    {
        foreach (Text text in GetComponentsInChildren<Text>(true))
            text.enabled = false;
    }
}
