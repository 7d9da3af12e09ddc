/*
 * Forwards presses on a mobile-only drag area to Griddle_Mover, ignoring them while zooming,
 * painting or a fixed number desk is active. On PC, Awake destroys the whole object.
 */
using UnityEngine;

public class Griddle_Move : MonoBehaviour {
    public Griddle_Mover GM;

    void Awake() {
        if (!Status.isMobile)
            Destroy(gameObject);
    }

    public void fOnMouseDown() {
        if (Status.isMobile) {
            if (Griddle_Button_Menu.gate.isZoome || Griddle_Button_Menu.gate.isPaint || Griddle_ZoomerNumberDesk.gate.isFixed)
                return;
            Griddle_Button_Menu.gate.isMove = true;
            GM.fSetMove();
        }
    }

    public void fOnMouseUp() {
        if (Status.isMobile) {
            Griddle_Button_Menu.gate.isMove = false;
            GM.fSetMove();
        }
    }

    /// <summary>
    /// The Unity mouse callbacks gate presses the same way, but only OnMouseUp touches isMove.
    /// </summary>
    void OnMouseDown() {
        if (Griddle_Button_Menu.gate.isZoome || Griddle_Button_Menu.gate.isPaint || Griddle_ZoomerNumberDesk.gate.isFixed)
            return;
        GM.fSetMove();
    }

    void OnMouseUp() {
        Griddle_Button_Menu.gate.isMove = false;
        GM.fSetMove();
    }
}
