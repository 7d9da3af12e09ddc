/*
 * Steps through tutorial pages, showing one at a time and wrapping to the first after the last,
 * and forwards fDone to every cell so each shows its expected mark. fEndTutorial calls
 * TrophiesController.fAddStudent, saves and loads LVL.gate.LastScene.
 */
using UnityEngine;
using UnityEngine.UI;

public class Tutorial_Controller_Mobile : MonoBehaviour 
{
	public GameObject[] pages;
	public Tutorial_Cell toltipCell;
	public Tutorial_Cell[] cells;
	public LoaderBar loader;
	public Text rightText;
	public Text errorText;
	int curentPage;

	void Awake()
	{
		fSetActivePage(curentPage);
	}

	void Start()
	{
		rightText.text = Localizator.fGetText("game_txt_booster_coorect") + " " + 10;
		errorText.text = Localizator.fGetText("game_txt_booster_error") + " " + 0;
	}

	void fSetActivePage(int value)
	{
		for (int i = 0; i < pages.Length; i++) 
		{
			pages[i].SetActive(false);
		}

		pages[value].SetActive(true);
	}

	public void fNext()
	{
		curentPage++;
		if(curentPage >= pages.Length){curentPage = 0;}
		fSetActivePage(curentPage);
	}

	public void fDone()
	{
		for (int i = 0; i < cells.Length; i++) 
		{
			cells[i].fDone();
		}
	}

	public void fToltip()
	{
		// Invoke finds fPaintToltip by name, so renaming it breaks the delayed call.
		Invoke("fPaintToltip", 1.2f);
	}




	public void fEndTutorial()
	{
		TrophiesController.fAddStudent();
		ProfilerSaver.fSaveTrophies();
		ProfilerSaver.fSaveShop();
		ProfilerSaver.fSaveFile();
		loader.fLoadLevel(LVL.gate.LastScene);

	}

	void fPaintToltip()
	{
		toltipCell.fDown();
	}

}
