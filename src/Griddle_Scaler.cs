/*
 * Controls board zoom. On PC, Start applies a fixed scale and position chosen by grid size, then
 * removes the component. On mobile, Update zooms from a two-finger pinch or the scroll wheel, each
 * frame that nothing blocks it. fZoom is the single entry point, also used by
 * Griddle_Scaler_Pointer. It clamps the scale between GSD.minScale and GSD.maxScale, asks
 * Griddle_Mover to retarget the board position, and refreshes the zoom buttons. fOffMoveCamera and
 * fOnMoveCamera suspend and restore board dragging, so pinching does not also pan. The static gate
 * gives other scripts access to the last instance that woke.
 */
using UnityEngine;

public class Griddle_Scaler : MonoBehaviour
{
    public static Griddle_Scaler gate;
    public Griddle_ScreenData GSD;
    public Griddle_Mover GM;
    public GUI_ButtonState zoomPhus, zoomMinus;
    bool isBackZoom;
    float backZoom;

    float zoom;

    void Awake()
    {
        gate = this;
    }

    void Start()
    {
        if (!Status.isMobile)
        {
            zoomPhus.gameObject.SetActive(false);
            zoomMinus.gameObject.SetActive(false);
            // The key puts the × character between width and height; sizes not listed keep the
            // scale and position the board already has.
            switch (Griddle.gate.girdSize[0] + "×" + Griddle.gate.girdSize[1])
            {
                case "10×10":
                    GSD.board.localScale = new Vector3(3.13f, 3.13f, 3.13f);
                    GSD.board.localPosition = new Vector3(1.35f, -0.9f, 1f);
                    break;
                case "10×15":
                    GSD.board.localScale = new Vector3(2.33f, 2.33f, 2.33f);
                    GSD.board.localPosition = new Vector3(0.5f, -1.1f, 1f);
                    break;
                case "15×10":
                    GSD.board.localScale = new Vector3(2.83f, 2.83f, 2.83f);
                    GSD.board.localPosition = new Vector3(1.45f, -0.9f, 1f);
                    break;
                case "15×15":
                    GSD.board.localScale = new Vector3(2.33f, 2.33f, 2.33f);
                    GSD.board.localPosition = new Vector3(1.25f, -1.05f, 1f);
                    break;
                case "15×20":
                    GSD.board.localScale = new Vector3(1.83f, 1.83f, 1.83f);
                    GSD.board.localPosition = new Vector3(1f, -0.9f, 1f);
                    break;
                case "15×25":
                    GSD.board.localScale = new Vector3(1.48f, 1.48f, 1.48f);
                    GSD.board.localPosition = new Vector3(1f, -0.55f, 1f);
                    break;
                case "15×30":
                    GSD.board.localScale = new Vector3(1.38f, 1.38f, 1.38f);
                    GSD.board.localPosition = new Vector3(0.7f, -0.45f, 1f);
                    break;
                case "20×10":
                    GSD.board.localScale = new Vector3(2.33f, 2.33f, 2.33f);
                    GSD.board.localPosition = new Vector3(2.15f, -0.9f, 1f);
                    break;
                case "20×15":
                    GSD.board.localScale = new Vector3(2.23f, 2.23f, 2.23f);
                    GSD.board.localPosition = new Vector3(1.85f, -0.9f, 1f);
                    break;
                case "20×20":
                    GSD.board.localScale = new Vector3(1.73f, 1.73f, 1.73f);
                    GSD.board.localPosition = new Vector3(1.15f, -0.75f, 1f);
                    break;
                case "20×25":
                    GSD.board.localScale = new Vector3(1.53f, 1.53f, 1.53f);
                    GSD.board.localPosition = new Vector3(1.15f, -0.75f, 1f);
                    break;
                case "20×30":
                    GSD.board.localScale = new Vector3(1.23f, 1.23f, 1.23f);
                    GSD.board.localPosition = new Vector3(0.8f, -0.6f, 1f);
                    break;
                case "25×15":
                    GSD.board.localScale = new Vector3(2.28f, 2.28f, 2.28f);
                    GSD.board.localPosition = new Vector3(2f, -0.9f, 1f);
                    break;
                case "25×20":
                    GSD.board.localScale = new Vector3(1.73f, 1.73f, 1.73f);
                    GSD.board.localPosition = new Vector3(1.75f, -1f, 1f);
                    break;
                case "25×25":
                    GSD.board.localScale = new Vector3(1.48f, 1.48f, 1.48f);
                    GSD.board.localPosition = new Vector3(1.45f, -0.6f, 1f);
                    break;
                case "25×30":
                    GSD.board.localScale = new Vector3(1.28f, 1.28f, 1.28f);
                    GSD.board.localPosition = new Vector3(0.65f, -0.6f, 1f);
                    break;
                case "30×20":
                    GSD.board.localScale = new Vector3(1.63f, 1.63f, 1.63f);
                    GSD.board.localPosition = new Vector3(1.5f, -0.9f, 1f);
                    break;
                case "30×25":
                    GSD.board.localScale = new Vector3(1.43f, 1.43f, 1.43f);
                    GSD.board.localPosition = new Vector3(0.75f, -0.55f, 1f);
                    break;
                case "30×30":
                    GSD.board.localScale = new Vector3(1.28f, 1.28f, 1.28f);
                    GSD.board.localPosition = new Vector3(1.35f, -0.6f, 1f);
                    break;
            }
            // On PC the layout above is the whole job, so the component removes itself and no zoom
            // handling runs.
            Destroy(this);
            return;
        }
        // On mobile the board's starting scale becomes the lowest zoom the player can reach.
        GSD.minScale = GSD.board.localScale.x;
        // fCheckButton runs 0.5 s later. zoom is still 0 then, so zoom-out stays off, and zoom-in
        // is on when zooming is enabled and maxScale is positive.
        Invoke("fCheckButton", 0.5f);
    }

    void Update()
    {
        // Cleared every frame and set again only by this frame's zoom gestures.
        Griddle.gate.onZoomed = false;
        if (Status.onPause || Griddle.gate.finish || Griddle.gate.isPaint || Griddle.gate.isNumberBoard || Griddle.gate.isStartPaint || !Tutorial_Static.enableZoom)
            return;

        if (Input.touchCount == 2)
        {

            Griddle.gate.onZoomed = true;
            Touch touchZero = Input.GetTouch(0);
            Touch touchOne = Input.GetTouch(1);

            // Previous finger positions are rebuilt from deltaPosition. Spreading fingers from 200
            // to 220 px apart gives a difference of −20, so fZoom gets +20 × scaleSensivity ×
            // deltaTime and zooms in.
            Vector2 touchZeroPrevPos = touchZero.position - touchZero.deltaPosition;
            Vector2 touchOnePrevPos = touchOne.position - touchOne.deltaPosition;

            float prewMagnitude = (touchZeroPrevPos - touchOnePrevPos).magnitude;
            float currentMagnitude = (touchZero.position - touchOne.position).magnitude;

            float difference = prewMagnitude - currentMagnitude;

            // Dragging is suspended during the pinch; Griddle_Mover re-enables it 0.7 s after
            // check goes false.
            fOffMoveCamera();
            fZoom(-difference * GSD.scaleSensivity * Time.deltaTime);

        }
        if (Input.GetAxis("Mouse ScrollWheel") != 0)
        {
            Griddle.gate.onZoomed = true;
            // The wheel step is not multiplied by deltaTime, so each wheel tick zooms by a fixed
            // amount.
            fZoom(Input.GetAxis("Mouse ScrollWheel") * GSD.wheelSensivity);
            fOffMoveCamera();
        }

        // When nothing zoomed this frame and isBackZoom is set, the scale eases toward backZoom by
        // 0.15 per frame, and the flag clears once the scale arrives.
        if (!Griddle.gate.onZoomed && isBackZoom)
        {
            if (GSD.board.localScale != new Vector3(backZoom, backZoom, backZoom))
                GSD.board.localScale = Vector3.MoveTowards(GSD.board.localScale, new Vector3(backZoom, backZoom, backZoom), 0.15f);
            else isBackZoom = false;
        }
    }

    public void fZoom(float z)
    {
        // For example, scale 1.9 plus 0.3 with maxScale 2 yields 2.
        zoom = Mathf.Clamp(GSD.board.localScale.x + z, GSD.minScale, GSD.maxScale);
        GSD.board.localScale = new Vector3(zoom, zoom, zoom);

        GM.fCheckAfterZoom();
        fCheckButton();
    }

    public void fOffMoveCamera()
    {
        // check false starts the mover's 0.7 s countdown; fOnMoveCamera restores it at once.
        GM.check = false;
        GM.btnCheck = true;
    }

    public void fOnMoveCamera()
    {
        GM.check = true;
        GM.btnCheck = false;
    }

    public void fCheckButton()
    {
        // zoom holds the last fZoom result, so each button is enabled only while zooming is
        // allowed and that scale leaves room in its direction.
        zoomMinus.enable = Tutorial_Static.enableZoom && zoom > GSD.minScale;
        zoomPhus.enable = Tutorial_Static.enableZoom && zoom < GSD.maxScale;
    }
}
