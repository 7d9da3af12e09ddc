using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the background of the selected pack in the level-select window.
/// </summary>
public class BackgroundController : MonoBehaviour
{
    public Image background;
    public Sprite[] backgrounds;

    public void fSetBackground()
    {
        background.sprite = backgrounds[LVL.gate.fGetCurrentBack()];
    }
}
