using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows or hides the text of a trophy's tooltip.
/// </summary>
public class UITextShowHide : MonoBehaviour
{
    public void fShow()
    {
        GetComponent<Text>().enabled = true;
    }

    public void fHide()
    {
        GetComponent<Text>().enabled = false;
    }
}
