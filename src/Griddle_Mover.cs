/*
 * Drags the puzzle board with the pointer on mobile and eases it back when it is released outside
 * a zoom-dependent zone. fSetMove, called on press, stores the board-to-pointer offset that Update
 * keeps while the left button is held. On release, fCheck picks backPosition and sets needMove,
 * and later frames slide the board there. While zooming, painting, a fixed number desk or a
 * two-finger touch is active, Update only rechecks the zone. Griddle_Scaler suspends dragging
 * through check and calls fCheckAfterZoom after each zoom step.
 */
using UnityEngine;

public class Griddle_Mover : MonoBehaviour
{
    public Griddle_ScreenData GSD;
    Vector2 basePos;

    public bool btnCheck, clickCheck, fixedTable;
    public bool check = true;
    public float targetTime = 0.7f;

    public Vector3 deathZone;
    Vector3 oldPos, endPos, startPos, offset, position, pastPosition, localScale, temp;
    public float maxDeathX, maxDeathY;

    bool needMove;
    Vector3 backPosition = new Vector3(0, 0, 0);

    public static bool cancelCellDelay;

    float mod;

    void Start()
    {
        // Destroy takes effect only after this frame, so the lines below still record the board's
        // starting position.
        if (!Status.isMobile)
            Destroy(this);

        basePos = GSD.board.localPosition;
        position = GSD.board.localPosition;
    }

    void Awake()
    {
        // Caps for the zone size: two units beyond the sector count on each axis.
        maxDeathX = Griddle.gate.sectorCount[0] + 2;
        maxDeathY = Griddle.gate.sectorCount[1] + 2;
    }

    void Update()
    {

        if (Griddle_Button_Menu.gate.isZoome || Griddle_Button_Menu.gate.isPaint || Griddle_ZoomerNumberDesk.gate.isFixed || Input.touchCount == 2)
        {
            backPosition = GSD.board.localPosition;

            clickCheck = false;

            fCheck();
            return;
        }

        localScale = GSD.board.localScale;
        // The zone grows with zoom: position.x 2 at scale 1.5 gives 2 × 1.5 × 0.5 = 1.5. The y
        // factor uses 1.3, so it stays at or below zero until scale passes 1.3.
        deathZone = new Vector3(position.x * localScale.x * (localScale.x - 1.0f), position.y * localScale.y * (localScale.y - 1.3f), position.z);
        // Capped values lose their sign; fCheck compares only absolute values.
        if (System.Math.Abs(deathZone.x) > maxDeathX)
            deathZone.x = maxDeathX;
        if (System.Math.Abs(deathZone.y) > maxDeathY)
            deathZone.y = maxDeathY;
        Griddle.gate.onMoved = false;
        cancelCellDelay = false;

        if (fBreak())
            return;

        // After Griddle_Scaler sets check to false, dragging waits 0.7 s. The frame that
        // re-enables it returns early and resets the timer.
        if (!check)
        {
            targetTime -= Time.deltaTime;
            if (targetTime <= 0)
            {
                check = true;
                targetTime = 0.7f;
                return;
            }
            Griddle.gate.isShifted = false;
        }


        if (check && clickCheck && Input.GetMouseButton(0))
        {
            pastPosition = GSD.board.localPosition;

            // The stored offset keeps the grabbed point under the finger instead of snapping the
            // board's origin to it; z is then restored from the starting position.
            GSD.board.localPosition = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, Camera.main.nearClipPlane)) + offset;
            GSD.board.localPosition = new Vector3(GSD.board.localPosition.x, GSD.board.localPosition.y, position.z);
        }
        if (Input.GetMouseButtonUp(0))
        {
            backPosition = GSD.board.localPosition;

            clickCheck = false;
            fCheck();
        }

        if (needMove && GSD.board.localPosition != backPosition)
        {
            // Moves at most 0.5 units per frame, so the return speed depends on the frame rate.
            GSD.board.localPosition = Vector3.MoveTowards(GSD.board.localPosition, backPosition, 0.5f);
        }
        else
            needMove = false;
    }

    bool fBreak()
    {
        return Status.onPause || Griddle.gate.isPaint || Griddle.gate.finish || Griddle.gate.isNumberBoard || Input.touchCount > 1;
    }

    bool fMouseOutOfDeathZone()
    {
        // True once the pointer leaves a square of ±3.5% of screen height around startPos; at 1080
        // px height that is about 38 px.
        return Input.mousePosition.x < startPos.x - Screen.height * 0.035f || Input.mousePosition.x > startPos.x + Screen.height * 0.035f
               || Input.mousePosition.y < startPos.y - Screen.height * 0.035f || Input.mousePosition.y > startPos.y + Screen.height * 0.035f;
    }

    void fSetPosition(Vector3 newPos)
    {
        if (Griddle.gate.isStartPaint)
            return;

        // The screen delta is normalised by screen size, scaled by moveSensivity and added to
        // oldPos. mod is 0 at minScale and 1 at maxScale. With scale 2 between 1 and 3, the board
        // may span half of minMoveStep..maxMoveStep around basePos; at minScale it is pinned to
        // basePos.
        newPos = new Vector3(newPos.x / Screen.width * GSD.moveSensivity.x, newPos.y / Screen.height * GSD.moveSensivity.y, newPos.z);
        newPos += oldPos;

        mod = (GSD.board.localScale.x - GSD.minScale) / (GSD.maxScale - GSD.minScale);

        GSD.board.localPosition = new Vector3(
            Mathf.Clamp(newPos.x, basePos.x + GSD.minMoveStep.x * mod, basePos.x + GSD.maxMoveStep.x * mod),
            Mathf.Clamp(newPos.y, basePos.y + GSD.minMoveStep.y * mod, basePos.y + GSD.maxMoveStep.y * mod),
            oldPos.z);


        if (oldPos != GSD.board.localPosition)
            Griddle.gate.onMoved = true;

        if (oldPos != GSD.board.localPosition)
            Griddle.gate.isShifted = true;
    }

    public void fSetMove()
    {
        clickCheck = true;
        offset = GSD.board.localPosition - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, Camera.main.nearClipPlane));
    }

    void fCheck()
    {
        // Only an axis lying outside the zone gets a new target, the zone edge on the board's
        // side. Other axes keep the backPosition the caller stored.
        if (System.Math.Abs(GSD.board.localPosition.x) > System.Math.Abs(deathZone.x))
        {
            if (GSD.board.localPosition.x < 0.0f) backPosition.x = System.Math.Abs(deathZone.x) * -1.0f;
            else backPosition.x = System.Math.Abs(deathZone.x);
            needMove = true;
        }

        if (System.Math.Abs(GSD.board.localPosition.y) > System.Math.Abs(deathZone.y))
        {
            if (GSD.board.localPosition.y < 0.0f) backPosition.y = System.Math.Abs(deathZone.y) * -1.0f;
            else backPosition.y = System.Math.Abs(deathZone.y);
            needMove = true;
        }
    }

    public void fCheckAfterZoom()
    {
        // The target is the starting position scaled by (scale − 1); for example, position (1,
        // −0.5) at scale 3 gives (2, −1).
        backPosition = position * (GSD.board.localScale.x - 1);
        needMove = true;
    }

    public void fRecalculate()
    {
        // Applies the same clamp as fSetPosition to the current position, with no pointer input.
        mod = (GSD.board.localScale.x - GSD.minScale) / (GSD.maxScale - GSD.minScale);

        GSD.board.localPosition = new Vector3(
            Mathf.Clamp(GSD.board.localPosition.x, basePos.x + GSD.minMoveStep.x * mod, basePos.x + GSD.maxMoveStep.x * mod),
            Mathf.Clamp(GSD.board.localPosition.y, basePos.y + GSD.minMoveStep.y * mod, basePos.y + GSD.maxMoveStep.y * mod),
            oldPos.z);


        if (oldPos != GSD.board.localPosition)
            Griddle.gate.onMoved = true;

        if (oldPos != GSD.board.localPosition)
            Griddle.gate.isShifted = true;
    }
}
