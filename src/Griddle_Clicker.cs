/*
 * Sets up the clicker control by platform: on mobile it is interactive and shows the thumb, and
 * elsewhere it is inert and shows the text instead.
 */
using UnityEngine;
using UnityEngine.UI;

public class Griddle_Clicker : MonoBehaviour
{
    public Image image;
    public Button button;

    public Sprite notMobile;
    public Sprite mobile;

    public GameObject text;
    public GameObject thumb;

    private void Start()
    {
        if (Status.isMobile)
        {
            button.interactable = true;
            image.sprite = mobile;

            text.SetActive(false);
            thumb.SetActive(true);
        }
        else
        {
            button.interactable = false;
            image.sprite = notMobile;

            text.SetActive(true);
            thumb.SetActive(false);
        }
    }
}
