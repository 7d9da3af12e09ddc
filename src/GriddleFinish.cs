/*
 * Runs the level-complete sequence. fFinish marks the grid finished, saves the result and starts
 * the music fade. It moves the board to the origin after ANIM_TIME seconds and scales it toward
 * girdScale after 2.2 seconds. FixedUpdate steps the tweens, and fEnd clears them and shows
 * Continue.
 */
using UnityEngine;
using System.Collections;

public class GriddleFinish : MonoBehaviour {
	
	public GriddleAnimation GA;
	public GriddleAnimationFinish GAF;
	public GriddleSaveLevel GSL;
	public GriddleSpawnBoard GSB;
	public GriddleSpawnProops GSP;
	public Griddle_ScreenData GSD;
	public Griddle_Scaler GS;

	public Transform board;
	public Transform cells;
	public Transform proops;

	public GameObject Continue;

	public float decrementMusick;

	private float speedMove;
	
	private const float ANIM_TIME = 1; 

	private ValueOfVector3 vMover;
	private ValueOfVector3 vScaler;

	private bool scale;
	
	private void Awake() {
		// Kept disabled so FixedUpdate does not step a null vMover before fFinishAnim creates it.
		enabled = false;
	}

	public void fFinish() {
		
		Griddle.gate.finish = true;

		GSL.fSave();

		Booster.gate.fHideLight();
		// Prepared now, so the tween starts from the board's scale at the moment of finishing, not
		// at the delayed start.
		fPrepareScaler();

		Invoke("fStartScale", 2.2f);
		Invoke("fFinishAnim", ANIM_TIME);

		StartCoroutine(fDecrementVolume());
	}

	private IEnumerator fDecrementVolume() {

		// The music fades until it reaches half of its volume.
		float cashedMusickVolume = Options.MusicVolume;

		while(Options.MusicVolume > cashedMusickVolume/2f) {
			Options.MusicVolume -= decrementMusick * Time.deltaTime;
			yield return null;
		}

	}

	private void fFinishAnim() {
		
		enabled = true;
		
		GAF.fFinish();
		Booster.gate.fHideLight();
		
		fPrepareMover ();

		// fEnd waits for the sum of the move, timeout and colour animation times from GA.
		Invoke("fEnd", GA.finishAnimationTime+GA.animationTimeout+GA.finishColorAnimationTime);

		AudioManager.gate.fPlaySound(AudioKeys.levelWin);
	}

	private void fPrepareMover() {
		vMover = new ValueOfVector3 (board.localPosition, Vector3.zero, GA.finishAnimationTime );
	}

	private void fPrepareScaler() {
		
		Vector3 finalScale = Griddle.gate.girdScale;

		vScaler = new ValueOfVector3 (board.localScale, finalScale, GA.finishColorAnimationTime);
	}

	private void fStartScale() {
		scale = true;
	}

	private void FixedUpdate() {
		fFinishMover ();

		// scale stays false until fStartScale runs 2.2 seconds after fFinish, so only the move
		// runs before then.
		if (scale)
			fFinishScaler ();
	}

	private void fFinishMover() {
		board.localPosition = vMover.fMoveTowards (board.localPosition);
	}

	private void fFinishScaler() {
		board.localScale = vScaler.fMoveTowards(board.localScale);
	}

	private void fEnd() {

		vMover = null;
		vScaler = null;
		enabled = false;
		Continue.SetActive(true);

	}
}
