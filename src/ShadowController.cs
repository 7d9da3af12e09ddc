using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Dims the screen behind a window through an overlay image; 1 is no shadow.
/// </summary>
public class ShadowController : MonoBehaviour
{
    public Image shadow;

    public void fSetShadowOf(float value)
    {
        shadow.enabled = value < 1;
        shadow.color = new Color(shadow.color.r, shadow.color.g, shadow.color.b, 1 - value);
    }
}
