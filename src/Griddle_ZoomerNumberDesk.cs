/*
 * Mobile-only controller, exposed as gate, for the left and top clue panels. fShow activates that
 * side's point mover and sets isFixed. fHide deactivates it, clears isFixed only when the other
 * side is not moving, and starts a tween back to the zero start position. The component is enabled
 * only while tweens run, until Disable clears them time + SYNC seconds later.
 */
using UnityEngine;
using UnityEngine.UI;

public class Griddle_ZoomerNumberDesk : MonoBehaviour {

	public static Griddle_ZoomerNumberDesk gate;

	public bool isFixed;

	public float time;

	public Transform left;
	public Transform up;
	public Griddle_ZoomerNumberRenderer GZNR;
	public Griddle_PointMover leftPoit;
	public Griddle_PointMover upPoint;

	private Vector3 startPosLeft;

	private Vector3 startPosUp;

	private const float SYNC = 0.2f;

	private ValueOfVector3 VOVleft;
	private ValueOfVector3 VOVup;

	private bool hide;

	private void Awake() {
		if (!Status.isMobile) {
			// Destroy(this) removes only this component, not the GameObject.
			Destroy(this);
			return;
		}
		gate = this;
		startPosLeft = Vector3.zero;
		startPosUp = Vector3.zero;
		enabled = false;
	}

	public void fShow(Vector3 target, ZoomerDesk desk) {

		if (desk == ZoomerDesk.LEFT) {
			leftPoit.mustMove = true;
			leftPoit.gameObject.SetActive(true);

			isFixed = true;
		}

		if (desk == ZoomerDesk.UP) {
			upPoint.mustMove = true;
			upPoint.gameObject.SetActive(true);

			isFixed = true;
		}
	}

	public void fHide(ZoomerDesk desk) {

		if (desk == ZoomerDesk.LEFT) {
			leftPoit.mustMove = false;
			leftPoit.gameObject.SetActive(false);

			if (!upPoint.mustMove) {
				isFixed = false;
			}

			VOVleft = new ValueOfVector3(left.localPosition, startPosLeft, time);
		}

		if (desk == ZoomerDesk.UP) {
			upPoint.mustMove = false;
			upPoint.gameObject.SetActive(false);

			if(!leftPoit.mustMove) {
				isFixed = false;
			}

			VOVup = new ValueOfVector3(up.localPosition, startPosUp, time);
		}

		enabled = true;
		// Drops a pending Disable, so a second hide restarts the wait.
		CancelInvoke();
		Invoke("Disable", time + SYNC);

		hide = true;
	}

	private void FixedUpdate() {

		if (VOVleft != null) {
			left.localPosition = VOVleft.fMoveTowards(left.localPosition);
		}

		if (VOVup != null) {
			up.localPosition = VOVup.fMoveTowards(up.localPosition);
		}
	}

	private void Disable() {

		// Renderer borders are shown only when both panels were hidden within the same wait, since
		// each tween is otherwise null.
		if (hide && VOVleft != null && VOVup != null) {
			GZNR.fShow();
		}

		VOVleft = null;
		VOVup = null;
		enabled = false;
	}
}
