/*
 * Advances the sixth free-level tutorial. It has no Update, so slides change only when fNextSlide
 * is called. Each call applies TS[TC.page] and then increments the page.
 */
using UnityEngine;
public class Tutorial_Free_Level6 : MonoBehaviour
{
	public Tutorial_Data TD;
	public Tutorial_Animations TA;
	public Tutorial_Controller TC;
	public Tutorial_Settings[] TS;
	int hint;

	void Start()
	{

	}

	public void fNextSlide()
	{
		TA.StopAllCoroutines();
		TS[TC.page].fToArray();
		Tutorial_Static.okAvaliable = TS[TC.page].okAvaliable;
		Tutorial_Static.crossAvaliable = TS[TC.page].crossAvaliable;
		Tutorial_Static.avaliable = TS[TC.page].avaliable;

		// Marks with 1 each cell that any of the three permission grids allows.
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
			// A world arrow is placed only when A[0] has exactly one point.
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
		// Painting progress and all 100 cells are reset before the slide starts.
		Tutorial_Static.paintedPoints = 0;
		for (int i = 0; i < 10; i++)
		{
			for (int j = 0; j < 10; j++)
			{
				Griddle.gate.cellsScript[i, j].fResetBoard();
			}
		}
		switch (TC.page)
		{
			case 0:
				{
					break;
				}
			case 1:
				{

					break;
				}
			case 2:
				{
					break;
				}
			case 3:
				{
					break;
				}
			case 4:
				{
					// Applying slide 4 counts a student for trophies and sets tutorialDone on LVL.
					TrophiesController.fAddStudent();
					LVL.gate.tutorialDone = true;
					break;
				}
			case 5:
				{
					break;
				}
		}
		TC.page++;
	}
}
