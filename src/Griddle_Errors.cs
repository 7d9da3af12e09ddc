/*
 * Shows the mistake counter as MAX_ERRORS images, only off mobile. fSetDisable resets the slots,
 * and fPaintError crosses one slot per recorded error, up to LVL.gate.Mistakes.
 */
using UnityEngine;
using UnityEngine.UI;

public class Griddle_Errors : MonoBehaviour {

	public Sprite Enable;
	public Sprite Cross;
	public Sprite Disable;
	public Image[] ErrorsSprites;
	public static Griddle_Errors gate;
	
	private const int MAX_ERRORS = 6;
	
	private void Awake() {
		gate = this;
	}

	private void Start() {
		if (!Status.isMobile) {
			fSetDisable();
			fPaintError ();
		}
	}
	
	public void fSetDisable() {
		for (int i = 0; i < MAX_ERRORS; ++i) {
			// In pack 0 all six slots show Enable. Elsewhere, existing crosses stay, and slots at
			// or past Mistakes are disabled, so Mistakes 3 disables slots 3 to 5.
			if (LVL.gate.PackSelect == 0)
				ErrorsSprites[i].sprite = Enable; else {
				if(ErrorsSprites[i].sprite != Cross)
					ErrorsSprites[i].sprite = Enable;
				if(i >= LVL.gate.Mistakes)
					ErrorsSprites[i].sprite = Disable;
			}
		}
	}
	
	public void fPaintError() {
		for(int i = 0; i < Griddle.gate.errors && i < LVL.gate.Mistakes; ++i) {
			ErrorsSprites [i].sprite = Cross;
			// The sound plays once per crossed slot, so two errors play it twice on every repaint.
			AudioManager.gate.fPlaySound(AudioKeys.errors);
		}
	}
}
