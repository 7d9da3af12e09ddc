/*
 * Scene-wide holder, exposed as gate, of cell sprites and of an error flash. On mobile, Awake
 * swaps Shadow for ShadowMobile. fErr fades the err image from hide to show and back over time
 * seconds each way.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class Griddle_Desc : MonoBehaviour {
	
	public static Griddle_Desc gate;
	public Sprite Paint, Cross, FinishSprite, PaintError, NoPaint, CrossFront, Shadow, OnHover, OnHoverCross, ShadowMobile, tutorialBoard, Null;
	public Sprite[] CrossElement;
	public GameObject money;
	public GameObject moneyParent;

	public Image err;

	public Color show;
	public Color hide;
	public float time;

	private Value V = new Value();
	
	public void Awake() {
		gate = this;
		if (Status.isMobile)
			this.Shadow = ShadowMobile;
	}

	public void fSpawnSpecialMoney(Vector3 pos) {

		GameObject specialMoney = Instantiate(money, pos, Quaternion.Euler(0,0,0));

		specialMoney.transform.SetParent(moneyParent.transform);

		// Resets the local scale to 1 after parenting, since SetParent keeps the world scale and
		// changes the local one.
		specialMoney.transform.localScale = new Vector3(1,1,1);
	}

	public IEnumerator fErr() {

		err.enabled = true;

		err.color = hide;
		
		V.fSetSpeed (hide, show, time);
		
		// Runs time × frameRate steps, each waiting timeStep. For example, time 0.5 at 60 frames
		// gives 30 steps.
		for (int i = 0; i < time*Const.frameRate; ++i) {
			err.color = V.fMoveTowards(err.color, show);
			yield return new WaitForSeconds(Const.timeStep);
		}

		V.fSetSpeed (show, hide, time);

		for (int i = 0; i < time*Const.frameRate; ++i) {
			err.color = V.fMoveTowards(err.color, hide);
			yield return new WaitForSeconds(Const.timeStep);
		}

		err.enabled = false;
	}
}
