/*
 * Runs the premium level-0 tutorial. Start inserts newTS into the slide list. Update then advances
 * slides mostly by counting cells painted since the current slide began, which fNextSlide resets
 * to 0. Each fNextSlide call applies TS[TC.page] and then increments the page.
 */
using UnityEngine;
using UnityEngine.UI;
public class Tutorial_Prem_Level0 : MonoBehaviour
{
	public Tutorial_Data TD;
	public Tutorial_Animations TA;
	public Tutorial_Controller TC;
	public Tutorial_Settings[] TS;
	public Tutorial_Settings newTS;

	void Start()
	{
		// Copies from the top down so each slide is moved before its slot is overwritten. TS[9]
		// through TS[18] move up to 10 through 19, the old TS[19] is dropped, and newTS takes slot
		// 9. TS must hold at least 20 entries.
		for (int i = 19; i > 9; i--)
		{
			TS[i] = TS[i-1];
		}
		TS[9] = newTS;
	}

	void Update()
	{
		// The page checked here is one past the slide shown. For example, page 5 means slide 4 is
		// on screen, and it moves on after 10 cells are painted.
		if (TC.page == 5)
		{
			if (Tutorial_Static.paintedPoints >= 10 )
			{
				fNextSlide();
			}
		}
		if (TC.page == 7)
		{
			if (Tutorial_Static.paintedPoints >= 2)
			{
				fNextSlide();
			}
		}
		if (TC.page == 8)
		{
			if (Tutorial_Static.paintedPoints >= 1)
			{
				fNextSlide();
			}
		}
		if (TC.page == 9)
		{
			if (Tutorial_Static.paintedPoints >= 7)
			{
				fNextSlide();
			}
		}
		if (TC.page == 11)
		{
			// Both mouse buttons must be held down while selectedCell is 5.
			if (Input.GetMouseButton(0) && Input.GetMouseButton(1) && Tutorial_Static.selectedCell == 5) {
				fNextSlide();
			}
		}
		if (TC.page == 12)
		{
			if (Tutorial_Static.paintedPoints >= 1)
			{
				// Calls fUseBonusMoney on cell [7, 2] before the slide changes.
				Griddle.gate.cellsScript[7, 2].fUseBonusMoney();
				fNextSlide();
			}
		}
		if (TC.page == 14)
		{
			if (Tutorial_Static.paintedPoints >= 6) {
				fNextSlide();
			}
		}
		if (TC.page == 15)
		{
			if (Tutorial_Static.paintedPoints >= 6) {
				fNextSlide();
			}
		}
		if (TC.page == 17)
		{
			if (Tutorial_Static.paintedPoints >= 8) {
				fNextSlide();
			}
		}
		if (TC.page == 18)
		{
			// With no condition, page 18 moves on the frame after slide 17 is applied.
			fNextSlide();
		}
	}

	public void fNextSlide()
	{
		TA.StopAllCoroutines();
		TS[TC.page].fToArray();
		Tutorial_Static.okAvaliable = TS[TC.page].okAvaliable;
		Tutorial_Static.crossAvaliable = TS[TC.page].crossAvaliable;
		Tutorial_Static.avaliable = TS[TC.page].avaliable;

		// Marks with 1 each cell that any permission grid allows. The mask is passed to
		// fBlinkBoard below.
		int[,] blink = new int[10, 10];

		for (int i = 0; i < 10; i++)
		{
			for (int j = 0; j < 10; j++)
			{
				if (Tutorial_Static.okAvaliable[i, j] || Tutorial_Static.crossAvaliable[i, j] || Tutorial_Static.avaliable[i, j])
				{
					blink[i, j] = 1;
				}
			}
		}


		for (int i = 0; i < TD.hiders.Length; i++)
		{
			TD.hiders[i].SetActive(!TS[TC.page].offHider[i]);
		}
		for (int i = 0; i < TD.arrows.Length; i++)
		{
			TD.arrows[i].localPosition = Vector3.up*20;
		}
		for (int i = 0; i < TD.arrowsUI.Length; i++)
		{
			TD.arrowsUI[i].anchoredPosition = Vector2.up * 2000;
		}
		for (int i = 0; i < TS[TC.page].A.Length; i++)
		{
			if (TS[TC.page].A[0].arrowPoints.Length < 2 && TS[TC.page].A[0].arrowPoints.Length > 0)
			{
				TD.arrows[i].localPosition = TS[TC.page].A[i].arrowPoints[0];
			}
		}
		if (TS[TC.page].A.Length > 0)
		{
			if (TS[TC.page].A[0].arrowUIPoints.Length > 0)
			{
				TD.arrowsUI[0].anchoredPosition = TS[TC.page].A[0].arrowUIPoints[0];
			}
		}
		
		TD.hand.localPosition = Vector3.up*20;

		TD.text.text = Localizator.fGetText(TS[TC.page].textKey);
		TD.ok.SetActive(TS[TC.page].okButton);
		Tutorial_Static.paintedPoints = 0;
		// Parks both mouse icons. Case 9 places them again when it needs them.
		TD.mouse.localPosition = Vector3.up*20;
		TD.mouse2.localPosition = Vector3.up*20;
		for (int i = 0; i < 10; i++)
		{
			for (int j = 0; j < 10; j++)
			{
				Griddle.gate.cellsScript[i, j].fResetBoard();
			}
		}
		TA.StartCoroutine(TA.fBlinkBoard(blink));
		switch (TC.page)
		{
			case 0:
				{
					break;
				}
			case 1:
				{
					TA.StartCoroutine(TA.fCellBlinked());
					break;
				}
			case 2:
				{
					// Builds each arrow's start point from arrowPoints[0] and end point from
					// arrowPoints[1]. Every entry in A needs at least two points.
					Vector3[] tmp = new Vector3[TS[TC.page].A.Length];
					Vector3[] tmp2 = new Vector3[TS[TC.page].A.Length];
					for (int i = 0; i < tmp.Length; i++)
					{
						tmp[i] = TS[TC.page].A[i].arrowPoints[0];
					}
					for (int i = 0; i < tmp2.Length; i++)
					{
						tmp2[i] = TS[TC.page].A[i].arrowPoints[1];
					}
					TA.StartCoroutine(TA.fArrowAnim(TD.arrows, tmp, tmp2));
					break;
				}
			case 3:
				{
					for (int i = 0; i < 10; i++)
					{
						for (int j = 0; j < 10; j++)
						{
							// Stops every cell's coroutines and returns each cell to white with
							// its default sprites.
							Griddle.gate.cellsScript[i, j].StopAllCoroutines();
							Griddle.gate.cellsScript[i, j].cell.color = Color.white;
							Griddle.gate.cellsScript[i, j].fResetSprites();
						}
					}
					// Shrinks arrow 0 and nudges it down relative to the position set earlier in
					// this call. Cases 4 to 8 do the same.
					TD.arrows[0].localScale = new Vector3(0.45f, 0.45f, 1f);
					TD.arrows[0].localPosition += new Vector3(0, -0.1f, 0);
					break;
				}
			case 4:
				{
					TD.arrows[0].localScale = new Vector3(0.45f, 0.45f, 1f);
					TD.arrows[0].localPosition += new Vector3(0, -0.1f, 0);
					break;
				}
			case 5:
				{
					TD.arrows[0].localScale = new Vector3(0.45f, 0.45f, 1f);
					TD.arrows[0].localPosition += new Vector3(0, -0.1f, 0);
					break;
				}
			case 6:
				{
					TD.arrows[0].localScale = new Vector3(0.45f, 0.45f, 1f);
					TD.arrows[0].localPosition += new Vector3(0, -0.1f, 0);
					break;
				}
			case 7:
				{
					TD.arrows[0].localScale = new Vector3(0.45f, 0.45f, 1f);
					TD.arrows[0].localPosition += new Vector3(0, -0.1f, 0);
					break;
				}
			case 8:
				{
					TD.arrows[0].localScale = new Vector3(0.45f, 0.45f, 1f);
					TD.arrows[0].localPosition += new Vector3(0, -0.1f, 0);
					break;
				}
			case 9:
				{
					// mouse2 is placed at A[1]'s first point. mouse is animated along A[0]'s
					// points with the given sprites.
					TD.mouse2.localPosition = TS[TC.page].A[1].arrowPoints[0];
					TA.StartCoroutine(
						TA.fShowHowUseCancelerPC(7, new int[] { 0, 1, 2, 3, 4 }, TD.mouse,
						TS[TC.page].A[0].arrowPoints, TD.mouseRender, TD.mouseSprites));
					break;
				}
			case 10:
				{
					// Calls fOnExit on TA.GCP, turns off painting on Griddle.gate, and clears
					// TA.GCC.
					TA.GCP.fOnExit();
					Griddle.gate.isPaint = false;
					TA.GCC.fClearAll();
					break;
				}
			case 11:
				{

					break;
				}
			case 12:
				{
					
					break;
				}
			case 13:
				{
						
					break;
				}
			case 14:
				{
					
					break;
				}
			case 15:
				{
					
					break;
				}
			case 16:
				{
					
					break;
				}
			case 17:
				{
					Vector3[] tmp = new Vector3[TS[TC.page].A.Length];
					Vector3[] tmp2 = new Vector3[TS[TC.page].A.Length];
					for (int i = 0; i < tmp.Length; i++)
					{
						tmp[i] = TS[TC.page].A[i].arrowPoints[0];
					}
					for (int i = 0; i < tmp2.Length; i++)
					{
						tmp2[i] = TS[TC.page].A[i].arrowPoints[1];
					}
					TA.StartCoroutine(TA.fArrowAnim(TD.arrows, tmp, tmp2));
					break;
				}
			case 18:
				{
					
					break;
				}
			case 19:
				{
					
					break;
				}
			case 20:
				{
					
					break;
				}
			case 21:
				{
					
					break;
				}
		}
		// The increment comes last, so Update's checks refer to the slide just shown plus one.
		TC.page++;
	}
}
