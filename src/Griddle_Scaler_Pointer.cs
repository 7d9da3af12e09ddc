/*
 * Turns a zoom button into tap-or-hold input. A release within 0.15 s applies one zoom step of
 * speed, while holding longer zooms continuously by speedMove per second through Griddle_Scaler.
 * Press and release also suspend and restore board dragging and set the shared zooming flags.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Griddle_Scaler_Pointer : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    public float speed, speedMove;
    public Griddle_Scaler GS;

    const float CLICK_DELAY = 0.15f;

    bool move;

    public void OnPointerDown(PointerEventData eventData)
    {
        if (Status.onPause || Griddle.gate.finish || Griddle.gate.isNumberBoard || !Tutorial_Static.enableZoom)
            return;

        GS.fOffMoveCamera();
        Invoke("fStartMove", CLICK_DELAY);
        Griddle.gate.onZoomed = true;
        Griddle_Button_Menu.gate.isZoome = true;
    }
    void fStartMove() {
        move = true;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (Status.onPause || Griddle.gate.finish || Griddle.gate.isNumberBoard || !Tutorial_Static.enableZoom)
            return;

        if (!move)
            GS.fZoom(speed);

        GS.fOnMoveCamera();
        // Cancels a pending fStartMove, so a quick tap never switches to continuous zoom after
        // release.
        CancelInvoke();
        move = false;
        Griddle.gate.onZoomed = false;
        Griddle_Button_Menu.gate.isZoome = false;
    }


    void Update()
    {
        if (Input.GetMouseButton(0))
        {
            if (move)
            {
                GS.fZoom(speedMove * Time.deltaTime);
            }
        }
        else
        {
            // Releasing the mouse button anywhere stops continuous zoom, even without a pointer-up
            // on this button.
            move = false;
        }
    }
}
