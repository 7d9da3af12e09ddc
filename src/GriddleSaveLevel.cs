/*
 * Records a finished level and fills the result screen. fSave adds the earned money, updates the
 * best time, works out and stores the stars, awards trophies and writes the profile. When enabled,
 * the component plays a sound and reveals star animations one by one.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using TMPro;

public class GriddleSaveLevel : MonoBehaviour {
	
	public Sprite Star;
	public Image[] StarSprite = new Image[3];
	public float StarTime;
	public Text AllMoney;
	public Text Money;
	public Text Hints;
	public Text Mistakes;
	public Text Time;
	public Text BestTime;
	public GameObject[] starAnim;
	public GameObject trophieWindow;
	public LocalizationModule LM;

	private int star;
	private int MaxStar;

	private const float TIMEOUT = 0.2f;

	public void fSave() {
		fPrepare ();
		fSetTime ();
		fSetStars ();
		fSaveStars ();
		fAddTrophies ();
		ProfilerSaver.fSaveLevels ();
		ProfilerSaver.fSaveShop ();
		ProfilerSaver.fSaveTrophies ();
		ProfilerSaver.fSaveFile ();
	}

	private void fPrepare() {
		LVL.gate.Money += Griddle.gate.money;
		AllMoney.text = "" + LVL.gate.Money;
		Money.text = "" + Griddle.gate.money;
		Mistakes.text = "" + Griddle.gate.errors;
		Hints.text = "" + Griddle.gate.usedHints;
		Time.text = Griddle.gate.fTimeToString(Griddle.gate.playTime);
	}

	private void fSetTime() {
		// The stored best time is replaced only by a strictly lower time.
		if (Griddle.gate.playTime < LVL.gate.LevelBestTime[LVL.gate.PackSelect,LVL.gate.LevelSelect])
			LVL.gate.LevelBestTime[LVL.gate.PackSelect,LVL.gate.LevelSelect] = Griddle.gate.playTime;

		BestTime.text = Griddle.gate.fTimeToString(LVL.gate.LevelBestTime[LVL.gate.PackSelect,LVL.gate.LevelSelect]);
	}

	private void fSetStars() {

		// Off mobile, zero or one error gives LVL.StarsCount, two to four errors give 2, and more
		// than four give 1. On mobile, the full count is always given.
		if (!Status.isMobile) {
			if (Griddle.gate.errors <= 1) {
				MaxStar = LVL.StarsCount;
			} else if (Griddle.gate.errors >= 2 && Griddle.gate.errors <= 4) {
				MaxStar = 2;
			} else if (Griddle.gate.errors > 4) {
				MaxStar = 1;
			}
		} else {
			MaxStar = LVL.StarsCount;
		}
	}
	
	private void fSaveStars() {
		
		// A non-positive MaxStar skips storing stars and advancing to the next level.
		if (MaxStar <= 0)
			return;
		
		if (MaxStar > LVL.gate.LevelStars[LVL.gate.PackSelect, LVL.gate.LevelSelect])
			LVL.gate.LevelStars[LVL.gate.PackSelect, LVL.gate.LevelSelect] = MaxStar;

		// True when this was the pack's last level, for example LevelSelect 19 with LevelsInPack
		// 20.
		LVL.gate.NextPackAnim = LVL.gate.LevelSelect == LVL.gate.LevelsInPack-1; 

		LVL.gate.fNextLevel (LVL.gate.PackSelect, LVL.gate.LevelSelect);
	}

	private void fAddTrophies() {
		TrophiesController.fAddLevel ();
		TrophiesController.fAddKeys ();
		TrophiesController.fAddTime (Griddle.gate.playTime);
		TrophiesController.fAddMoney (Griddle.gate.money);
		TrophiesController.fCheckUnHint (Griddle.gate.usedHints);
		TrophiesController.fCheckUnHintWorld (Griddle.gate.usedHints);
		TrophiesController.fAddStars ();
		TrophiesController.fAddTrophie ();
	}

	private void OnEnable() {

		AudioManager.gate.fPlaySound(AudioKeys.levelTransform);

		// MaxStar is only set by fSave, so enabling the object before saving shows no stars.
		if (MaxStar > 0)
			StartCoroutine (fShowStar ());

	}
	
	private IEnumerator fShowStar () {

		yield return new WaitForSeconds(TIMEOUT);

		// While the trophy window is open, the loop only waits StarTime and does not advance.
		while (star < MaxStar) {
			if (!trophieWindow.activeInHierarchy) {
				try {
					// The increment happens before the array access, so an index past starAnim is
					// caught and the loop still ends.
					starAnim [star++].SetActive (true);
				} catch {}

				AudioManager.gate.fPlaySound(AudioKeys.star);
			}

			yield return new WaitForSeconds(StarTime);
		}
	}
		
}
