/*
 * Drives the first free-level tutorial. Update polls TC.page each frame and calls fNextSlide once
 * the player has done what the current slide asks. fNextSlide applies the settings in TS[TC.page]
 * and then increments TC.page. As a result, Update's page number is always one past the slide on
 * screen. Slides are mostly shared between platforms, but on mobile some pages are skipped, and on
 * desktop some UI arrow points are overridden. The last check either continues on mobile or ends
 * the tutorial through TC.
 */
using UnityEngine;
using UnityEngine.UI;
public class Tutorial_Free_Level1 : MonoBehaviour
{
	public Tutorial_Data TD;
	public Tutorial_Animations TA;
	public Tutorial_Controller TC;
	public Tutorial_Settings[] TS;
	public int hint;
	public GameObject tutorialPageOfHints;

	public RectTransform textField;

	public Canvas tutorCanvas;

	void Start()
	{

	}

	void Update()
	{
		// Slide 1 is on screen. The player advances only after painting every listed cell. Doing
		// so earns one hint, and fHintsCount is called before the slide changes.
		if (TC.page == 2)
		{
			if
			(
				Griddle.gate.cellsScript[1, 4].typeCell == Griddle.paint &&
				Griddle.gate.cellsScript[1, 5].typeCell == Griddle.paint &&
				Griddle.gate.cellsScript[1, 7].typeCell == Griddle.paint &&
				Griddle.gate.cellsScript[2, 4].typeCell == Griddle.paint &&
				Griddle.gate.cellsScript[2, 5].typeCell == Griddle.paint &&
				Griddle.gate.cellsScript[2, 7].typeCell == Griddle.paint &&
				Griddle.gate.cellsScript[3, 4].typeCell == Griddle.paint &&
				Griddle.gate.cellsScript[3, 5].typeCell == Griddle.paint &&
				Griddle.gate.cellsScript[3, 7].typeCell == Griddle.paint &&
				Griddle.gate.cellsScript[4, 1].typeCell == Griddle.paint &&
				Griddle.gate.cellsScript[4, 2].typeCell == Griddle.paint &&
				Griddle.gate.cellsScript[4, 3].typeCell == Griddle.paint &&
				Griddle.gate.cellsScript[4, 4].typeCell == Griddle.paint &&
				Griddle.gate.cellsScript[4, 5].typeCell == Griddle.paint &&
				Griddle.gate.cellsScript[4, 6].typeCell == Griddle.paint &&
				Griddle.gate.cellsScript[4, 7].typeCell == Griddle.paint &&
				Griddle.gate.cellsScript[4, 8].typeCell == Griddle.paint &&
				Griddle.gate.cellsScript[5, 1].typeCell == Griddle.paint &&
				Griddle.gate.cellsScript[5, 2].typeCell == Griddle.paint &&
				Griddle.gate.cellsScript[5, 3].typeCell == Griddle.paint &&
				Griddle.gate.cellsScript[5, 4].typeCell == Griddle.paint &&
				Griddle.gate.cellsScript[5, 5].typeCell == Griddle.paint &&
				Griddle.gate.cellsScript[5, 6].typeCell == Griddle.paint &&
				Griddle.gate.cellsScript[5, 7].typeCell == Griddle.paint &&
				Griddle.gate.cellsScript[5, 8].typeCell == Griddle.paint &&

				Griddle.gate.cellsScript[6, 4].typeCell == Griddle.paint &&
				Griddle.gate.cellsScript[6, 5].typeCell == Griddle.paint &&
				Griddle.gate.cellsScript[6, 7].typeCell == Griddle.paint &&
				Griddle.gate.cellsScript[7, 4].typeCell == Griddle.paint &&
				Griddle.gate.cellsScript[7, 5].typeCell == Griddle.paint &&
				Griddle.gate.cellsScript[7, 7].typeCell == Griddle.paint &&
				Griddle.gate.cellsScript[8, 4].typeCell == Griddle.paint &&
				Griddle.gate.cellsScript[8, 5].typeCell == Griddle.paint &&
				Griddle.gate.cellsScript[8, 7].typeCell == Griddle.paint
			)
			{
				LVL.gate.Hints[0]++;
				Griddle_Button_Menu.gate.fHintsCount();
				fNextSlide();
			}
		}
		if (TC.page == 4)
		{
			// hint was recorded when slide 3 was shown. A lower count therefore means the player
			// has spent a hint since then.
			if (LVL.gate.Hints[0] < hint)
			{
				fNextSlide();
			}
		}
		if (TC.page == 7)
		{
			if (TD.shop.activeInHierarchy)
			{
				fNextSlide();
			}
		}
		if (TC.page == 8)
		{
			if (Shop_ButtonEngine.hintBuyed)
			{
				fNextSlide();
			}
		}
		if (TC.page == 9)
		{
			if (Shop_ButtonEngine.hintClicked)
			{
				fNextSlide();
			}
		}
		// On desktop, closing the shop at page 10 ends the tutorial. On mobile, the tutorial moves
		// on to slide 10 instead.
		if (Status.isMobile)
		{
			if (TC.page == 10)
			{
				if (!TD.shop.activeInHierarchy)
				{
					fNextSlide();
				}
			}
		}
		else
		{
			if (TC.page == 10)
			{
				if(!TD.shop.activeInHierarchy)
				{
					TC.fTutorialEnd();
				}
			}
		}
	}

	public void fNextSlide()
	{
		TA.StopAllCoroutines();
		// These jumps run before TS[TC.page] is read, so the slide they jump to is the one
		// configured. For example, on mobile page 0 becomes 3 and the hint count rises by one.
		// Case 3 then stores that raised count in hint, and page becomes 4, so Update waits for a
		// hint to be used.
		if (Status.isMobile)
		{
			if (TC.page == 0)
			{
				TC.page = 3;
				LVL.gate.Hints[0]++;
			}
			if (TC.page == 5)
			{
				TC.page = 6;
			}
		}
		else
		{
			if (TC.page == 3)
			{
				// On desktop, these overrides write into the shared settings before the arrow
				// positions below are read from them.
				TS[TC.page].A[0].arrowUIPoints[0] = new Vector2(-155, -105);
			}
			if (TC.page == 6)
			{
				TS[TC.page].A[0].arrowUIPoints[0] = new Vector2(865, -540);
			}
			if (TC.page == 7)
			{
				TS[TC.page].A[0].arrowUIPoints[0] = new Vector2(180, 357);
			}
		}
		TS[TC.page].fToArray();
		Tutorial_Static.okAvaliable = TS[TC.page].okAvaliable;
		Tutorial_Static.crossAvaliable = TS[TC.page].crossAvaliable;
		Tutorial_Static.avaliable = TS[TC.page].avaliable;

		// Marks with 1 every cell that any of the three permission grids allows. The mask is
		// passed to fBlinkBoard further down.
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
		// Both arrow sets are first moved to fixed parking positions. Only the arrows that this
		// slide defines are then placed.
		for (int i = 0; i < TD.arrows.Length; i++)
		{
			TD.arrows[i].localPosition = Vector3.up*20;
		}
		for (int i = 0; i < TD.arrowsUI.Length; i++)
		{
			TD.arrowsUI[i].anchoredPosition = Vector2.up * 2000;
		}
		// World arrows are placed only when A[0] has exactly one point.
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
		if (TS[TC.page].A.Length > 1)
		{
			if (TS[TC.page].A[1].arrowUIPoints.Length > 0)
			{
				TD.arrowsUI[1].anchoredPosition = TS[TC.page].A[1].arrowUIPoints[0];
			}
		}
		
		TD.hand.localPosition = Vector3.up*20;

		TD.text.text = Localizator.fGetText(TS[TC.page].textKey);
		TD.ok.SetActive(TS[TC.page].okButton);
		// Painting progress and every cell's state are reset, so each slide starts from a clean
		// board.
		Tutorial_Static.paintedPoints = 0;
		for (int i = 0; i < 10; i++)
		{
			for (int j = 0; j < 10; j++)
			{
				Griddle.gate.cellsScript[i, j].fResetBoard();
			}
		}
		TA.StartCoroutine(TA.fBlinkBoard(blink));
		// This runs after the hider loop, so on mobile hider 0 stays off whatever the slide's
		// offHider says.
		if (Status.isMobile)
		{
			TD.hiders[0].SetActive(false);
		}
		switch (TC.page)
		{
			case 0:
				{
					TD.arrowsUI[0].eulerAngles = new Vector3(0, 0, 180);
					break;
				}
			case 1:
				{

					break;
				}
			case 2:
				{
					TD.arrowsUI[0].eulerAngles = new Vector3(0, 0, 0);
					break;
				}
			case 3:
				{
					// Saves the current hint count for the page 4 check in Update.
					hint = LVL.gate.Hints[0];
					TD.hiders[1].SetActive(false);
					break;
				}
			case 4:
				{

					break;
				}
			case 5:
				{
					// Animates the UI arrows between this slide's first two UI points. A[0] must
					// therefore hold at least two arrowUIPoints.
					TA.StartCoroutine(TA.fArrowAnim(TD.arrowsUI, TS[TC.page].A[0].arrowUIPoints[0], TS[TC.page].A[0].arrowUIPoints[1]));
					TD.text.text = string.Empty;
					tutorialPageOfHints.SetActive(true);
					break;
				}
			case 6:
				{
					if (!Status.isMobile)
					{
						TD.arrowsUI[0].eulerAngles = new Vector3(0, 0, 135);
					}
					tutorialPageOfHints.SetActive(false);
					break;
				}
			case 7:
				{
					// Moves the tutorial canvas to another sorting layer with order 21 for the
					// shop steps. Case 10 puts it back on "Cell" with order 2.
					tutorCanvas.sortingLayerName = "LoaderBar";
					tutorCanvas.sortingOrder = 21;
					if (!Status.isMobile)
					{
						TD.arrowsUI[0].eulerAngles = new Vector3(0, 0, -135);
					}
					else
					{
						TD.arrowsUI[0].eulerAngles = new Vector3(0, 0, 180);
					}

					textField.anchoredPosition = new Vector2(-300, -275);
					break;
				}
			case 8:
				{
					// Moves the text field far down for this slide. Case 9 returns it to its usual
					// position.
					textField.anchoredPosition = new Vector2(-300, -2750);
					break;
				}
			case 9:
				{
					TD.arrowsUI[0].eulerAngles = new Vector3(0, 0, 45);
					textField.anchoredPosition = new Vector2(-300, -275);
					break;
				}
			case 10:
				{
					tutorCanvas.sortingLayerName = "Cell";
					tutorCanvas.sortingOrder = 2;
					// Turns zoom on and has Griddle_Scaler re-evaluate its button.
					Tutorial_Static.enableZoom = true;
					Griddle_Scaler.gate.fCheckButton();

					TD.arrowsUI[0].eulerAngles = new Vector3(0, 0, 180);
					TD.arrowsUI[1].eulerAngles = new Vector3(0, 0, 180);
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
		}
		// The increment comes last, so the next call and Update's checks both see the following
		// page.
		TC.page++;
	}
}
