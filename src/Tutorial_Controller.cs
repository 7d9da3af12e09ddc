/*
 * Chooses and runs the tutorial for the current level: Start reads LVL.gate's pack and level and
 * the tutorialDone flag, then closes the tutorial object, shows the skip prompt, or loads the
 * tutorial scene, enabling at most one level-specific script that fNextSlide forwards to. Progress
 * sits in static page counters that outlive scene loads; ending or destroying the controller
 * updates them and saves through ProfilerSaver.
 */
using UnityEngine;
 
public class Tutorial_Controller : MonoBehaviour 
{

	public Tutorial_Animations TA;
	public Tutorial_Data TD;

	public int maxPage;

	public static int getPage = 0;
	public static int getPage2 = 0;
	public static int getPage3 = 0;
	public string type;
	public Tutorial_Free_Level0 TFL0;
	public Tutorial_Free_Level1 TFL1;
	public Tutorial_Free_Level6 TFL6;
	public Tutorial_Prem_Level0 TPL0;

	/// <summary>
	/// Only pack and level pairs (0,0), (0,1) and (1,0) have a counter; any other pair reads 100
	/// and ignores writes.
	/// </summary>
	public int page 
	{
		get
		{
			if(LVL.gate.PackSelect == 0 && LVL.gate.LevelSelect == 0){return getPage;}else if(LVL.gate.PackSelect == 0 && LVL.gate.LevelSelect == 1){return getPage2;}else if(LVL.gate.PackSelect == 1 && LVL.gate.LevelSelect == 0){return getPage3;}
			return 100;
		}
		set
		{
			if(LVL.gate.PackSelect == 0 && LVL.gate.LevelSelect == 0){getPage = value;}
			if(LVL.gate.PackSelect == 0 && LVL.gate.LevelSelect == 1){getPage2 = value;}
			if(LVL.gate.PackSelect == 1 && LVL.gate.LevelSelect == 0){getPage3 = value;}
		}
	}

	void Start() 
	{
		if(Status.isMobile)
		{
			type = "free";
			maxPage = 23;	
		}
		
		if(!Status.isMobile)
		{
			type = "prem";
			maxPage = 20;
		}

		ProfilerLoader.fLoadTutorial();

		if(LVL.gate.tutorialDone)
		{
			if(LVL.gate.PackSelect == 0 && LVL.gate.LevelSelect == 0)
			{
				getPage = 0;
				getPage2 = 0;
				getPage3 = 0;
			}else
			{
				fClose();return;
			}
		}

		// By here a finished tutorial remains only for pack 0 level 0, which this test excludes,
		// so it closes unfinished tutorials on untracked pairs, whose page reads 100 and so
		// reaches maxPage.
		if(page >= maxPage && !(LVL.gate.PackSelect == 0 && LVL.gate.LevelSelect == 0) && (!(!LVL.gate.tutorialDone && LVL.gate.PackSelect == 0 && LVL.gate.LevelSelect == 1) && !(!LVL.gate.tutorialDone && LVL.gate.PackSelect == 1 && LVL.gate.LevelSelect == 0)))
		{
			fClose();return;
		}

		if(LVL.gate.PackSelect == 0 && LVL.gate.LevelSelect == 1 && page > 6)
		{
			fClose();return;
		}

		// Pack 0 level 0 on its first page closes once cells have been painted; pack 1 level 0
		// always closes on mobile.
		if((LVL.gate.LevelSelect == 0 && LVL.gate.PackSelect == 0 && page == 0 && Griddle.gate.paintedCellsCount > 0) || (LVL.gate.LevelSelect == 0 && LVL.gate.PackSelect == 1 && Status.isMobile))
		{
			fClose();return;
		}

		Tutorial_Static.enable = true;

		// The four conditions exclude each other, so at most one script is enabled.
		TFL0.enabled = type != "prem" && LVL.gate.LevelSelect == 0 && LVL.gate.PackSelect == 0;
		TFL1.enabled = LVL.gate.LevelSelect == 1 && LVL.gate.PackSelect == 0;
		TFL6.enabled = LVL.gate.LevelSelect == 0 && LVL.gate.PackSelect == 1;
		TPL0.enabled = type == "prem" && LVL.gate.LevelSelect == 0 && LVL.gate.PackSelect == 0;

		if(TFL1.enabled){maxPage = Status.isMobile ? 13 : 10;}
		if(TFL6.enabled){maxPage = 3;}


		if(LVL.gate.tutorialDone)
		{
			TD.tutorialUI.SetActive(false);
			TD.tutorialSkiper.SetActive(false);
			fTutorialClose();
			return;
			
		}else
		{
			// First page: only the skip prompt is shown, and the static settings below are not
			// touched.
			if(page == 0)
			{
				TD.tutorialUI.SetActive(false);
				TD.tutorialSkiper.SetActive(true);
				return;
			}


			if(!LVL.gate.tutorialDone)
			{
				fTutorialStart();
			}
		}
		
		Tutorial_Static.paintedPoints = 0;
		Tutorial_Static.enableZoom = true;
	}

	void fClose()
	{
		fTutorialEnd();
		Tutorial_Static.enable = false;
		gameObject.SetActive(false);
	}

	public void fTutorialStart()
	{
		Status.onPause = false;
		SceneManager.fLoadScene(Scenes.tutorial);
		// Set right away, so reopening the level later takes the tutorialDone branch; saved when the
		// Tutorial scene ends, so a tutorial quit midway does not count as done.
		LVL.gate.tutorialDone = true;
	}

	public void fNextSlide()
	{
		if(page >= maxPage)
		{
			fTutorialEnd();
			return;
		}

		if(TFL0.enabled)
		{
			TFL0.fNextSlide();
		}

		if(TFL1.enabled)
		{
			TFL1.fNextSlide();
		}

		if(TFL6.enabled)
		{
			TFL6.fNextSlide();
		}

		if(TPL0.enabled)
		{
			TPL0.fNextSlide();
		}
	}
	
	public void fTutorialEnd()
	{
		TA.StopAllCoroutines();

		for (int i = 0; i < 10; i++) 
		{
			for (int j = 0; j < 10; j++) 
			{
				Tutorial_Static.okAvaliable[i, j] = true;
				Tutorial_Static.crossAvaliable[i, j] = true;
				Griddle.gate.cellsScript[i, j].StopAllCoroutines();
				Griddle.gate.cellsScript[i, j].fResetBoard();
			}
		}

		for (int i = 0; i < TD.hiders.Length; i++) 
		{
			TD.hiders[i].SetActive(false);
		}

		TD.tutorialUI.SetActive(false);
		TD.tutorialSprites.SetActive(false);
		TD.tutorialSpritesUI.SetActive(false);
		TD.tutorialSkiper.SetActive(false);

		Tutorial_Static.enable = false;

		// Pack 0 level 1 keeps advancing across sessions; other levels start again from page 0.
		if(LVL.gate.PackSelect == 0 && LVL.gate.LevelSelect == 1)
		{
			page++;
		}else
		{
			page = 0;
		}

		this.enabled = false;
	}

	public GameObject closeWindow;

	public void fShowCloseWindow()
	{
		Status.onPause = true;
		closeWindow.SetActive(true);
	}

	public void fHideCloseWindow()
	{
		Status.onPause = false;
		closeWindow.SetActive(false);
	}

	public void fTutorialClose()
	{
		fHideCloseWindow();
		LVL.gate.tutorialDone = true;
		// For pack 0 level 1 fTutorialEnd then raises this to 2; on other levels it resets it to
		// 0.
		page                  = 1;
		fTutorialEnd();
		fFinishSelect();
		ProfilerSaver.fSaveLevels();
		ProfilerSaver.fSaveTrophies();
		ProfilerSaver.fSaveShop();
		ProfilerSaver.fSaveFile();
	}

	void OnDestroy()
	{
		// Steps back one page on teardown, then saves tutorial state and the file.
		if(page > 0){page--;}
		Tutorial_Static.enable = false;
		ProfilerSaver.fSaveTutorial();
		ProfilerSaver.fSaveFile();
	}

	void fFinishSelect()
	{
	}

	void fAddStars(int start, int pack, int star)
	{
		// Fills stars and opens every level of the pack from index start to the end.
		for (int i = start; i < LVL.gate.LevelsInPack; i++) 
		{
			LVL.gate.LevelStars[pack, i] = star;
			LVL.gate.LevelOpen[pack, i] = true;
		}
		ProfilerSaver.fSaveLevels();
		ProfilerSaver.fSaveTrophies();
		ProfilerSaver.fSaveFile();
	}
}
