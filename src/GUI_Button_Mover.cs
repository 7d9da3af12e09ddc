/*
 * On mobile only, shows a button that calls GM.fSetMove when pressed; on other platforms the
 * object destroys itself in Awake. A repeating fUpdate poll every UPDATE_TIME seconds turns the
 * object on only while the desk has moved past pointGui and no number board is shown. Once the
 * level is finished, the poll turns the button off and cancels itself.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class GUI_Button_Mover : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    public Griddle_Mover GM;
    public string Type;
    public Transform pointGui;
    public Transform desk;

    private bool pointerDown = false;

    private const float UPDATE_TIME = 0.2f;

    void OnEnable()
    {
    }

    void Awake()
    {
        if (!Status.isMobile)
        {
            Destroy(this.gameObject);
            return;
        }

        InvokeRepeating("fUpdate", 0f, UPDATE_TIME);
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        GM.fSetMove();
    }

    void fUpdate()
    {
        if (Griddle.gate.finish)
        {
            fEnableButton(false);
            CancelInvoke("fUpdate");
            return;
        }

        if (fIsDeskHided() && !Griddle.gate.isNumberBoard)
        {
            fEnableButton(true);
        }
        else
        {
            fEnableButton(false);
        }
    }

    /// <summary>
    /// A Type of "Right" compares x, true when the desk is left of pointGui; any other Type
    /// compares y, true when the desk is above it.
    /// </summary>
    private bool fIsDeskHided()
    {
        if (Type == "Right")
        {
            return desk.position.x < pointGui.position.x;
        }
        else
        {
            return desk.position.y > pointGui.position.y;
        }
    }

    private void fEnableButton(bool active)
    {
        this.gameObject.SetActive(active);
    }


    public void OnPointerUp(PointerEventData eventData)
    {
    }
}
