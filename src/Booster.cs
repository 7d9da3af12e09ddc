/*
 * Runs the booster, which checks marked grid lines against the solution and spends one charge per
 * check. The charge lives in input.fillAmount, is copied into LVL.gate.BoosterAmount and is saved
 * after every change. Lines enter TargetsToCheck through fAdd or fCountCheck, and fRecalculate
 * lights the ones not yet in done and returns how many are pending. fCheck scores every pending
 * line, marks correct ones in done, queues them in blinks and opens the feedback panel;
 * fHideFeedBack then leads to fDisableHideFeedBack, which starts fEnableBlick sweeps and later
 * calls fEnable. BoosterAwake must run before fAdd or fCheck, and a free refill sits on a
 * 30-minute cooldown next to a 12-hour unlimited mode.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System;
using System.Collections.Generic;
using System.Collections;

public class Booster : MonoBehaviour
{
	/// <summary>
	/// Set by BoosterAwake, not Awake; while it is null the static helpers write
	/// LVL.gate.BoosterAmount alone.
	/// </summary>
	public static Booster gate;

	public TextMeshPro counter;

	public GriddleAnimation GA;

	public GriddleValidationMobile GVM;

	public Image input;

	public GUI_ButtonState buttonAdd;

	public GUI_ButtonState freeAdd;

	public ShopController SC;

	public Text timeText;

	public Text checkText;

	public Text rightText;

	public Text errorText;

	public Animator animator;

	public GameObject buttonCloseFeedBack;

	/// <summary>
	/// Index 0 means the cells [value, j] and index 1 the cells [j, value]; fAdd appends without
	/// checking for an existing entry.
	/// </summary>
	public List<TargetToCheck> TargetsToCheck = new List<TargetToCheck>();

	/// <summary>
	/// Indexed by line number, ligthUp for index-0 targets and ligthLeft for index-1 targets, so
	/// each must have an entry for every line that can be targeted.
	/// </summary>
	public List<GameObject> ligthUp = new List<GameObject>();

	public List<GameObject> ligthLeft = new List<GameObject>();

	public GameObject timer;

	public Text timerText;

	/// <summary>
	/// True from fHideFeedBack until fEnable; GriddleCell.OnMouseOver ignores the pointer during
	/// that time.
	/// </summary>
	public bool isCheking;

	/// <summary>
	/// Charge taken per check, copied from Const.boosterCost in BoosterAwake and zero before that.
	/// </summary>
	private float cost;

	/// <summary>
	/// Set while the feedback panel is up; fCheck returns at once until fDisableHideFeedBack clears
	/// it.
	/// </summary>
	private bool veiwFeedBack;

	private int allRight;

	private int allError;

	private ValueOfColor vCell;

	private ValueOfColor[,] vCell2;

	/// <summary>
	/// done[0] holds one flag per index-0 line and done[1] one per index-1 line; both arrays are
	/// allocated in BoosterAwake.
	/// </summary>
	public bool[][] done = new bool[2][];

	/// <summary>
	/// Positions in TargetsToCheck of the lines fCheck found correct; fEnableBlick reads the list
	/// by these positions, so its order must hold until the sweeps finish.
	/// </summary>
	private List<int> blinks = new List<int>();

	private void Awake()
	{
		fCheckTimer();
	}

	/// <summary>
	/// Marks every cell of one line as boosted, disables its collider, shows it as a cross and
	/// writes Griddle.cross into paintedCells. X 0 walks the cells [i, 0..girdSize[1]-1], and any
	/// other X walks [0..girdSize[0]-1, i].
	/// </summary>
	public void fFillCross(int X, int i)
	{
		if (X == 0)
		{
			for (int j = 0; j < Griddle.gate.girdSize[1]; j++)
			{
				Griddle.gate.cellsScript[i, j].Boosted = true;
				Griddle.gate.cellsScript[i, j].blink.enabled = true;
				Griddle.gate.cellsScript[i, j].theCollider.enabled = false;
				Griddle.gate.cellsScript[i, j].cell.enabled = true;
				Griddle.gate.cellsScript[i, j].cell.sprite = Griddle.gate.cellsScript[i, j].GDesc.Cross;
				Griddle.gate.paintedCells[i, j] = Griddle.cross;
				Griddle.gate.cellsScript[i, j].animator.Play("cross_booster_paint");
			}
		}
		else
		{
			for (int j = 0; j < Griddle.gate.girdSize[0]; j++)
			{
				Griddle.gate.cellsScript[j, i].Boosted = true;
				Griddle.gate.cellsScript[j, i].blink.enabled = true;
				Griddle.gate.cellsScript[j, i].theCollider.enabled = false;
				Griddle.gate.cellsScript[j, i].cell.enabled = true;
				Griddle.gate.cellsScript[j, i].cell.sprite = Griddle.gate.cellsScript[j, i].GDesc.Cross;
				Griddle.gate.paintedCells[j, i] = Griddle.cross;
				Griddle.gate.cellsScript[j, i].animator.Play("cross_booster_paint");
			}
		}
	}

	/// <summary>
	/// Adds value charges at the instance cost; because Image.fillAmount stays within 0 to 1, the
	/// stored amount never goes past a full bar.
	/// </summary>
	public void fAddBooster(int value)
	{
		input.fillAmount += cost * value;
		LVL.gate.BoosterAmount = input.fillAmount;
		ProfilerSaver.fSaveBooster();
		ProfilerSaver.fSaveFile();
	}

	/// <summary>
	/// Works without an instance by adding to LVL.gate.BoosterAmount directly, so no image clamp
	/// applies on this path.
	/// </summary>
	public static void fAddStaticBooster(int value)
	{
		LVL.gate.BoosterAmount += Const.boosterCost * value;
		ProfilerSaver.fSaveBooster();
		ProfilerSaver.fSaveFile();
	}

	/// <summary>
	/// The int goes through fillAmount, so 0 empties the bar and 1 or more fills it.
	/// </summary>
	public void fSetBooster(int value)
	{
		input.fillAmount = value;
		LVL.gate.BoosterAmount = input.fillAmount;
		ProfilerSaver.fSaveBooster();
		ProfilerSaver.fSaveFile();
	}

	/// <summary>
	/// With an instance the value is clamped by the image before it is stored; without one it is
	/// stored as given.
	/// </summary>
	public static void fBuyBooster(int value)
	{
		if (gate != null)
		{
			gate.input.fillAmount = value;
			LVL.gate.BoosterAmount = gate.input.fillAmount;
		}
		else
		{
			LVL.gate.BoosterAmount = value;
		}
		ProfilerSaver.fSaveBooster();
		ProfilerSaver.fSaveFile();
	}

	/// <summary>
	/// Fills the bar and starts a 12-hour unlimited period. fCheck skips the charge while
	/// LVL.gate.fGetBoosterLimit holds, and fCheckTimer shows the countdown.
	/// </summary>
	public static void fSetUnlimeted()
	{
		if (gate != null)
		{
			gate.input.fillAmount = 1f;
		}
		LVL.gate.BoosterAmount = 1f;
		LVL.gate.BoosterLimitTime = DateTime.Now.AddHours(12.0);
		ProfilerSaver.fSaveBooster();
		ProfilerSaver.fSaveFile();
		if (gate != null)
		{
			gate.fCheckTimer();
		}
	}

	/// <summary>
	/// Sizes the per-line state from Griddle.gate.girdSize, so it must follow grid setup and come
	/// before fAdd, fCheck and fRecalculate.
	/// </summary>
	public void BoosterAwake()
	{
		gate = this;
		vCell2 = new ValueOfColor[Griddle.gate.girdSize[0], Griddle.gate.girdSize[1]];
		vCell = new ValueOfColor(GA.show, GA.hide, GA.finishColorAnimationTime);
		done[0] = new bool[Griddle.gate.girdSize[0]];
		done[1] = new bool[Griddle.gate.girdSize[1]];
		cost = Const.boosterCost;
		input.fillAmount = LVL.gate.BoosterAmount;
		fTimerCheck();
	}

	/// <summary>
	/// Counts the boosted cells in the line. When every cell is boosted, the line is marked done at
	/// once and its ready clue numbers are painted as solved; the target is added in both cases.
	/// Example: with 5 of 5 cells boosted the line is done here, while with 4 of 5 it stays pending
	/// for fCheck.
	/// </summary>
	public void fAdd(int index, int value)
	{
		int boosted = 0;
		switch (index)
		{
		case 0:
		{
			for (int j = 0; j < Griddle.gate.girdSize[1]; j++)
			{
				if (Griddle.gate.boostedCells[value, j])
				{
					boosted++;
				}
			}
			break;
		}
		case 1:
		{
			for (int j = 0; j < Griddle.gate.girdSize[0]; j++)
			{
				if (Griddle.gate.boostedCells[j, value])
				{
					boosted++;
				}
			}
			break;
		}
		}
		switch (index)
		{
		case 0:
			if (boosted != Griddle.gate.girdSize[1])
			{
				TargetsToCheck.Add(new TargetToCheck(index, value));
				break;
			}
			TargetsToCheck.Add(new TargetToCheck(index, value));
			done[index][value] = true;
			for (int k = 0; k < Griddle.gate.girdSize[1]; k++)
			{
				// Only non-zero clue slots that the number animation reports as ready are painted.
				if (Griddle.gate.nums[index][value][k] != 0 && GVM.GV.GNA.isReady(index, value, k))
				{
					GVM.fPaint(index, value, k, true);
				}
			}
			break;
		case 1:
			if (boosted != Griddle.gate.girdSize[0])
			{
				TargetsToCheck.Add(new TargetToCheck(index, value));
				break;
			}
			TargetsToCheck.Add(new TargetToCheck(index, value));
			done[index][value] = true;
			for (int k = 0; k < Griddle.gate.girdSize[0]; k++)
			{
				if (Griddle.gate.nums[index][value][k] != 0 && GVM.GV.GNA.isReady(index, value, k))
				{
					GVM.fPaint(index, value, k, true);
				}
			}
			break;
		}
	}

	public void fPaint(int First, int Second, int Number)
	{
	}

	public void fPaint(int First, int Second, int Number, bool isDone)
	{
	}

	public void fCheck()
	{
		// Returns early when feedback is showing, when paintedCellsCount has reached
		// controlCellsCount, or when no target is pending; the fRecalculate call also refreshes
		// the lights.
		if (veiwFeedBack || Griddle.gate.paintedCellsCount >= Griddle.gate.controlCellsCount || fRecalculate() == 0)
		{
			return;
		}
		// With an empty bar the shop opens, and nothing is checked or charged.
		if (input.fillAmount <= 0f)
		{
			fShowBuyWindow();
			return;
		}
		allRight = 0;
		allError = 0;
		// Disabling the component stops Update until fEnable runs after the feedback closes.
		enabled = false;
		for (int i = 0; i < TargetsToCheck.Count; i++)
		{
			switch (TargetsToCheck[i].index)
			{
			case 0:
				// Lines already done are not scored again; their clue numbers are only repainted.
				if (done[0][TargetsToCheck[i].value])
				{
					for (int l = 0; l < Griddle.gate.girdSize[1]; l++)
					{
						if (Griddle.gate.nums[0][TargetsToCheck[i].value][l] != 0 && GVM.GV.GNA.isReady(0, TargetsToCheck[i].value, l))
						{
							GVM.fPaint(0, TargetsToCheck[i].value, l, true);
						}
					}
					break;
				}
				// A line counts as right when none of its cells is painted outside the solution,
				// and unpainted solution cells do not count against it. Example: with solution
				// cells 0 and 1, only cell 0 painted and nothing else painted, wrongInRow stays 0
				// and the line is marked done.
				int wrongInRow = 0;
				for (int m = 0; m < Griddle.gate.girdSize[1]; m++)
				{
					if (Griddle.gate.cellsScript[TargetsToCheck[i].value, m].MustPaint && Griddle.gate.cellsScript[TargetsToCheck[i].value, m].typeCell == Griddle.paint)
					{
						continue;
					}
					if (Griddle.gate.cellsScript[TargetsToCheck[i].value, m].typeCell == Griddle.paint)
					{
						wrongInRow++;
					}
				}
				if (wrongInRow == 0)
				{
					allRight++;
					done[0][TargetsToCheck[i].value] = true;
					for (int l = 0; l < Griddle.gate.girdSize[1]; l++)
					{
						if (Griddle.gate.nums[0][TargetsToCheck[i].value][l] != 0 && GVM.GV.GNA.isReady(0, TargetsToCheck[i].value, l))
						{
							GVM.fPaint(0, TargetsToCheck[i].value, l, true);
						}
					}
					// Records the list position for fEnableBlick, which runs after the feedback
					// panel closes.
					blinks.Add(i);
				}
				else
				{
					allError++;
				}
				break;
			case 1:
				if (done[1][TargetsToCheck[i].value])
				{
					for (int k = 0; k < Griddle.gate.girdSize[0]; k++)
					{
						if (Griddle.gate.nums[1][TargetsToCheck[i].value][k] != 0 && GVM.GV.GNA.isReady(1, TargetsToCheck[i].value, k))
						{
							GVM.fPaint(1, TargetsToCheck[i].value, k, true);
						}
					}
					break;
				}
				int wrongInColumn = 0;
				for (int j = 0; j < Griddle.gate.girdSize[0]; j++)
				{
					if (Griddle.gate.cellsScript[j, TargetsToCheck[i].value].MustPaint && Griddle.gate.cellsScript[j, TargetsToCheck[i].value].typeCell == Griddle.paint)
					{
						continue;
					}
					if (Griddle.gate.cellsScript[j, TargetsToCheck[i].value].typeCell == Griddle.paint)
					{
						wrongInColumn++;
					}
				}
				if (wrongInColumn == 0)
				{
					allRight++;
					done[1][TargetsToCheck[i].value] = true;
					for (int k = 0; k < Griddle.gate.girdSize[0]; k++)
					{
						if (Griddle.gate.nums[1][TargetsToCheck[i].value][k] != 0 && GVM.GV.GNA.isReady(1, TargetsToCheck[i].value, k))
						{
							GVM.fPaint(1, TargetsToCheck[i].value, k, true);
						}
					}
					blinks.Add(i);
				}
				else
				{
					allError++;
				}
				break;
			}
		}
		rightText.text = Localizator.fGetText("game_txt_booster_coorect") + " " + allRight;
		errorText.text = Localizator.fGetText("game_txt_booster_error") + " " + allError;
		// Each wrong line adds one to the grid's error total.
		Griddle.gate.errors += allError;
		if (!Status.isMobile) Griddle_Errors.gate.fPaintError();
		fVeiwFeedBack();
		// A charge is spent only outside the unlimited period; fillAmount keeps the result at 0 or
		// above.
		if (!LVL.gate.fGetBoosterLimit())
		{
			input.fillAmount -= cost;
		}
		LVL.gate.BoosterAmount = input.fillAmount;
		ProfilerLevelProgress.fSaveProgress();
		ProfilerSaver.fSaveBooster();
		ProfilerSaver.fSaveFile();
	}

	/// <summary>
	/// After 0.15 seconds, sweeps the line at position i of TargetsToCheck one cell at a time.
	/// Cells outside the solution become locked crosses, while solution cells only blink and lose
	/// their collider. The tiny wait between cells spreads the sweep over successive frames.
	/// </summary>
	private IEnumerator fEnableBlick(int i)
	{
		yield return new WaitForSeconds(0.15f);
		switch (TargetsToCheck[i].index)
		{
		case 0:
		{
			AudioManager.gate.fPlaySound(AudioKeys.boosterBlick);
			for (int j = 0; j < Griddle.gate.girdSize[1]; j++)
			{
				if (!Griddle.gate.cellsScript[TargetsToCheck[i].value, j].MustPaint)
				{
					Griddle.gate.cellsScript[TargetsToCheck[i].value, j].Boosted = true;
					Griddle.gate.cellsScript[TargetsToCheck[i].value, j].blink.enabled = true;
					Griddle.gate.cellsScript[TargetsToCheck[i].value, j].animatorBlink.enabled = true;
					Griddle.gate.cellsScript[TargetsToCheck[i].value, j].animatorBlink.Play("Blink");
					Griddle.gate.cellsScript[TargetsToCheck[i].value, j].theCollider.enabled = false;
					Griddle.gate.cellsScript[TargetsToCheck[i].value, j].cell.enabled = true;
					Griddle.gate.cellsScript[TargetsToCheck[i].value, j].cell.sprite = Griddle.gate.cellsScript[TargetsToCheck[i].value, j].GDesc.Cross;
					Griddle.gate.paintedCells[TargetsToCheck[i].value, j] = Griddle.cross;
					Griddle.gate.cellsScript[TargetsToCheck[i].value, j].animator.Play("cross_booster_paint");
				}
				else
				{
					Griddle.gate.cellsScript[TargetsToCheck[i].value, j].Boosted = true;
					Griddle.gate.cellsScript[TargetsToCheck[i].value, j].blink.enabled = true;
					Griddle.gate.cellsScript[TargetsToCheck[i].value, j].animatorBlink.enabled = true;
					Griddle.gate.cellsScript[TargetsToCheck[i].value, j].animatorBlink.Play("Blink");
					Griddle.gate.cellsScript[TargetsToCheck[i].value, j].theCollider.enabled = false;
				}
				yield return new WaitForSeconds(0.001f);
			}
			break;
		}
		case 1:
		{
			AudioManager.gate.fPlaySound(AudioKeys.boosterBlick);
			for (int j = 0; j < Griddle.gate.girdSize[0]; j++)
			{
				if (!Griddle.gate.cellsScript[j, TargetsToCheck[i].value].MustPaint)
				{
					Griddle.gate.cellsScript[j, TargetsToCheck[i].value].Boosted = true;
					Griddle.gate.cellsScript[j, TargetsToCheck[i].value].blink.enabled = true;
					Griddle.gate.cellsScript[j, TargetsToCheck[i].value].animatorBlink.enabled = true;
					Griddle.gate.cellsScript[j, TargetsToCheck[i].value].animatorBlink.Play("Blink");
					Griddle.gate.cellsScript[j, TargetsToCheck[i].value].theCollider.enabled = false;
					Griddle.gate.cellsScript[j, TargetsToCheck[i].value].cell.enabled = true;
					Griddle.gate.cellsScript[j, TargetsToCheck[i].value].cell.sprite = Griddle.gate.cellsScript[j, TargetsToCheck[i].value].GDesc.Cross;
					Griddle.gate.paintedCells[j, TargetsToCheck[i].value] = Griddle.cross;
					Griddle.gate.cellsScript[j, TargetsToCheck[i].value].animator.Play("cross_booster_paint");
				}
				else
				{
					Griddle.gate.cellsScript[j, TargetsToCheck[i].value].Boosted = true;
					Griddle.gate.cellsScript[j, TargetsToCheck[i].value].blink.enabled = true;
					Griddle.gate.cellsScript[j, TargetsToCheck[i].value].animatorBlink.enabled = true;
					Griddle.gate.cellsScript[j, TargetsToCheck[i].value].animatorBlink.Play("Blink");
					Griddle.gate.cellsScript[j, TargetsToCheck[i].value].theCollider.enabled = false;
				}
				yield return new WaitForSeconds(0.001f);
			}
			break;
		}
		}
	}

	/// <summary>
	/// Drops all targets and hides their lights; the done flags are left unchanged.
	/// </summary>
	public void fReset()
	{
		TargetsToCheck = new List<TargetToCheck>();
		fHideLight();
	}

	/// <summary>
	/// Scans a fixed 50 by 50 range of clue slots for each axis. A line with a ready slot is added
	/// once.
	/// </summary>
	public void fCountCheck()
	{
		// The list is replaced, so any targets added earlier through fAdd are dropped before the
		// scan.
		TargetsToCheck = new List<TargetToCheck>();
		for (int i = 0; i < 2; i++)
		{
			for (int j = 0; j < 50; j++)
			{
				for (int k = 0; k < 50; k++)
				{
					if (GriddleNumberAnimation.gate.isReady(i, j, k))
					{
						fAdd(i, j);
						break;
					}
				}
			}
		}
	}

	/// <summary>
	/// Counts targets whose line is not yet done and syncs the lights, turning pending lines on and
	/// done lines off. Example: three targets with one done returns 2. An empty list returns 0 and
	/// leaves every light as it was.
	/// </summary>
	private int fRecalculate()
	{
		int pending = 0;
		if (TargetsToCheck.Count == 0)
		{
			return 0;
		}
		for (int i = 0; i < TargetsToCheck.Count; i++)
		{
			if (done[TargetsToCheck[i].index][TargetsToCheck[i].value])
			{
				if (TargetsToCheck[i].index == 0)
				{
					ligthUp[TargetsToCheck[i].value].SetActive(false);
				}
				else
				{
					ligthLeft[TargetsToCheck[i].value].SetActive(false);
				}
				continue;
			}
			if (TargetsToCheck[i].index == 0)
			{
				ligthUp[TargetsToCheck[i].value].SetActive(true);
			}
			else
			{
				ligthLeft[TargetsToCheck[i].value].SetActive(true);
			}
			pending++;
		}
		return pending;
	}

	/// <summary>
	/// Deactivates every light and puts its Animator into the BoosterNoAnimation state.
	/// </summary>
	public void fHideLight()
	{
		for (int i = 0; i < ligthUp.Count; i++)
		{
			ligthUp[i].SetActive(false);
			ligthUp[i].GetComponent<Animator>().Play("BoosterNoAnimation");
		}
		for (int j = 0; j < ligthLeft.Count; j++)
		{
			ligthLeft[j].SetActive(false);
			ligthLeft[j].GetComponent<Animator>().Play("BoosterNoAnimation");
		}
	}

	public void fShowBuyWindow()
	{
		SC.fShowShop(1);
	}

	/// <summary>
	/// Grants ten charges only after the cooldown has ended, then restarts the cooldown by
	/// recording the current time.
	/// </summary>
	public void fShowFreeVideo()
	{
		if (!fTimerCheck())
		{
			return;
		}
		input.fillAmount += cost * 10f;
		LVL.gate.BoosterAmount = input.fillAmount;
		LVL.gate.LastBoosterTime = DateTime.Now;
		ProfilerSaver.fSaveBooster();
	}

	private bool fTimerCheck()
	{
		// Ready once no time remains. The hours text is built but never shown; the display always
		// starts with "00:".
		TimeSpan timeSpan = LVL.gate.LastBoosterTime.AddMinutes(30.0) - DateTime.Now;
		if (timeSpan.TotalSeconds <= 0)
		{
			timeText.text = "00:00:00";
			freeAdd.enabled = true;
			return true;
		}
		string hours = string.Empty;
		string minutes = string.Empty;
		string seconds = string.Empty;
		freeAdd.enabled = false;
		// Values below 10 get a leading zero.
		if (timeSpan.Hours <= 9)
		{
			hours = "0" + timeSpan.Hours;
		}
		else
		{
			hours = timeSpan.Hours.ToString();
		}
		if (timeSpan.Minutes <= 9)
		{
			minutes = "0" + timeSpan.Minutes;
		}
		else
		{
			minutes = timeSpan.Minutes.ToString();
		}
		if (timeSpan.Seconds <= 9)
		{
			seconds = "0" + timeSpan.Seconds;
		}
		else
		{
			seconds = timeSpan.Seconds.ToString();
		}
		timeText.text = "00:" + minutes + ":" + seconds;
		return false;
	}

	private void fDisableAnimator()
	{
		animator.enabled = false;
	}

	/// <summary>
	/// Setting veiwFeedBack blocks further checks until fDisableHideFeedBack runs.
	/// </summary>
	public void fVeiwFeedBack()
	{
		veiwFeedBack = true;
		animator.Play("BoosterText_Veiw");
	}

	/// <summary>
	/// Plays the hide animation and runs fDisableHideFeedBack after one second; cells ignore
	/// hovering in the meantime.
	/// </summary>
	public void fHideFeedBack()
	{
		isCheking = true;
		Invoke("fDisableHideFeedBack", 1f);
		animator.Play("BoosterText_Hide");
	}

	public void fEnable()
	{
		enabled = true;
		isCheking = false;
	}

	private void fDisableHideFeedBack()
	{
		// Cancels every pending Invoke on this component, including a second fDisableHideFeedBack
		// queued by a repeated fHideFeedBack.
		CancelInvoke();
		veiwFeedBack = false;
		// Starts the pulse animation on the light of every target, whether done or not.
		for (int i = 0; i < TargetsToCheck.Count; i++)
		{
			if (TargetsToCheck[i].index == 0)
			{
				ligthUp[TargetsToCheck[i].value].GetComponent<Animator>().enabled = true;
				ligthUp[TargetsToCheck[i].value].GetComponent<Animator>().Play("BoosterAnimation");
			}
			else
			{
				ligthLeft[TargetsToCheck[i].value].GetComponent<Animator>().enabled = true;
				ligthLeft[TargetsToCheck[i].value].GetComponent<Animator>().Play("BoosterAnimation");
			}
		}
		AudioManager.gate.fPlaySound(AudioKeys.booskerBuble);
		// Each correct line from the last check gets its sweep, and blinks is cleared for the next
		// check.
		foreach (int blink in blinks)
		{
			StartCoroutine(fEnableBlick(blink));
		}
		blinks.Clear();
		// Input comes back half a second after the sweeps begin.
		Invoke("fEnable", 0.5f);
	}

	/// <summary>
	/// Shows the countdown only while the unlimited period lasts.
	/// </summary>
	private void fCheckTimer()
	{
		timer.SetActive(LVL.gate.fGetBoosterLimit());
	}

	/// <summary>
	/// Until the grid is finished, a click while feedback is showing closes it, and the pending
	/// counter and cooldown text refresh every frame. An empty bar replaces the counter with the
	/// add button.
	/// </summary>
	private void Update()
	{
		if (!Griddle.gate.finish && veiwFeedBack && Input.GetMouseButtonDown(0))
		{
			fHideFeedBack();
		}
		if (!Griddle.gate.finish)
		{
			counter.text = fRecalculate().ToString();
			fTimerCheck();
		}
		if (input.fillAmount <= 0f)
		{
			buttonAdd.gameObject.SetActive(true);
			counter.gameObject.SetActive(false);
		}
		else
		{
			buttonAdd.gameObject.SetActive(false);
			counter.gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// Writes the remaining unlimited time as days (only when above 0), hours, minutes and seconds,
	/// each followed by its localized suffix; once the period ends, fCheckTimer hides the timer.
	/// Example: 1 day 3 hours 4 minutes 5 seconds left gives 1, 3, 4 and 5, each with its suffix.
	/// </summary>
	private void FixedUpdate()
	{
		if (LVL.gate.fGetBoosterLimit())
		{
			TimeSpan timeSpan = LVL.gate.BoosterLimitTime - DateTime.Now;
			timerText.text = string.Empty;
			if (timeSpan.Days > 0)
			{
				timerText.text = timerText.text + timeSpan.Days + Localizator.fGetText("map_txt_daily_time_d");
			}
			timerText.text = timerText.text + timeSpan.Hours + Localizator.fGetText("map_txt_daily_time_h") + timeSpan.Minutes + Localizator.fGetText("map_txt_daily_time_m") + timeSpan.Seconds + Localizator.fGetText("map_txt_daily_time_s");
		}
		else
		{
			fCheckTimer();
		}
	}
}
