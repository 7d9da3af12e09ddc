using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Makes its button clickable or not; called directly, and by enabling the script.
/// </summary>
public class GUI_ButtonState : MonoBehaviour
{
    public bool enable
    {
        set
        {
            if (value)
                OnEnable();
            else
                OnDisable();
        }
    }

    public void OnEnable()
    {
        GetComponent<Button>().interactable = true;
    }

    public void OnDisable()
    {
        GetComponent<Button>().interactable = false;
    }
}
