/*
 * Mobile-only toggle that opens or closes a clue number panel. Each press moves point to the
 * camera's zoomer position for this side, plus a margin. It then either shows the panel, sets
 * isNumberBoard, shows locker and hides buttonMove, or reverses all of these. fUpdate runs every
 * 0.2 seconds and enables the button while the desk is past pointGui and no panel is open. It
 * disables the button for good once the level finishes.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Griddle_ZoomerNumberButton : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {

	public Griddle_ZoomerNumberDesk GZN;

	public ZoomerDesk zoomerType;

	public Transform point;

	public Transform pointGui;

	public Transform desk;

	public Image buttonImage;

	public Button buttonButton;

	public GameObject locker;

	public GameObject[] buttonMove;

	public Sprite openLocker;
	
	public Sprite closeLocker;

	private bool showe;

	private const float UPDATE_TIME = 0.2f;

	private const float LEFT_MARGIN = 2f;
	
	private const float UP_MARGIN = -2f;

	private void Awake() {
		if (!Status.isMobile) {
			Destroy(gameObject);
			// Returns so that no repeating call is scheduled on an object being destroyed.
			return;
		}
		InvokeRepeating("fUpdate", 0f, UPDATE_TIME);
	}

	public void OnPointerDown(PointerEventData eventData) {

		showe = !showe;

		point.position = Cameroid.gate.fGetZoomerDesk(zoomerType);

		Vector3 localPos = point.localPosition;

		if (zoomerType == ZoomerDesk.LEFT) {
			localPos.y = 0;
			// Pushes the panel right by LEFT_MARGIN scaled by the panel's scale. A scaleLeft of
			// 0.5 moves it by 1.
			localPos.x += LEFT_MARGIN * GriddleDeskScaler.scaleLeft;
			localPos.z = 2;
		}

		if (zoomerType == ZoomerDesk.UP) {
			localPos.x = 0;
			// UP_MARGIN is negative, so the panel moves down. A scaleUp of 1 moves it by 2.
			localPos.y += UP_MARGIN * GriddleDeskScaler.scaleUp;
			localPos.z = 2;
		}

		point.localPosition = localPos;

		if (showe) {
			GZN.fShow (point.localPosition, zoomerType);
			Griddle.gate.isNumberBoard = true;
			locker.SetActive(true);

			for (int i = 0; i < buttonMove.Length; ++i)
			{
			    buttonMove[i].SetActive(false);
			}
		} else {
			GZN.fHide (zoomerType);
			Griddle.gate.isNumberBoard = false;
			locker.SetActive(false);

			for (int i = 0; i < buttonMove.Length; ++i)
			{
			    buttonMove[i].SetActive(true);
			}
		}
	}

	private void fUpdate() {

		if (Griddle.gate.finish) {
			fEnableButton (false);
			CancelInvoke("fUpdate");
			return;
		}

		// While a panel is open, the button state is left as it is, so the open button can still
		// close it.
		if (!Griddle.gate.isNumberBoard) {
			if (fIsDeskHided(zoomerType)) {
				fEnableButton (true);
			} else {
				fEnableButton (false);
			}
		}

	}

	/// <summary>
	/// The left desk counts as hidden when it lies left of pointGui. The top desk counts as hidden
	/// when it lies above pointGui.
	/// </summary>
	private bool fIsDeskHided(ZoomerDesk zoomerType) {

		if (zoomerType == ZoomerDesk.LEFT) {
			return desk.position.x < pointGui.position.x;
		} else {
			return desk.position.y > pointGui.position.y;
		}
	}

	private void fEnableButton(bool active) {
		buttonImage.enabled = active;
		buttonButton.interactable = active;
	}

	public void OnPointerUp(PointerEventData eventData) {

	}
}
