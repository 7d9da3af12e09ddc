/*
 * Shows the eyes image while the pointer is over this element and hides it when the pointer
 * leaves.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class GUI_Options_Wolf : MonoBehaviour , IPointerEnterHandler, IPointerExitHandler
{
    public Image eyes;

    public void OnPointerEnter(PointerEventData eventData)
    {
        eyes.enabled = true;
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        eyes.enabled = false;
    }
}
