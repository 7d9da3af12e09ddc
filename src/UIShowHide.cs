using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows or hides the image of a trophy's tooltip.
/// </summary>
public class UIShowHide : MonoBehaviour
{
    public void fShow()
    {
        GetComponent<Image>().enabled = true;
    }

    public void fHide()
    {
        GetComponent<Image>().enabled = false;
    }
}
