/*
 * Handles the map's button callbacks. Choosing a pack opens level select or a lock window.
 * Choosing a level or Play sets LVL.gate's pack and level, then loads the mini-game, dialogue or
 * level scene through loaderBar. Buying a world opens its levels, deducts the OW price and saves.
 * Each frame it also enables Up and Down from the map position against MapMove's limits, and
 * scrolls on the mouse wheel.
 */
using UnityEngine;
using UnityEngine.UI;

public class GUI_Map_Buttons : MonoBehaviour {
	public Transform cam;
	public Image[] LevelSprite;
	
	public GUI_MapData GMD;
	public GameObject No_Internet;	
	public BackgroundController BC;
	public GUI_Map_OpenWorld OW;
	public LoaderBar loaderBar;
	
	public GUI_ButtonState Up;
	public GUI_ButtonState Down;
	public MapMove MM;
	
	public GameObject shop;
	public GameObject trophies;
	public ShopController SC;
	
	public void fLevelSelect (int pack){		
		// Clicks are ignored while options are open, as in fPlay.
		if (GMD.Options.activeInHierarchy)
		{
			return;
		}
		
		AudioManager.gate.fPlaySound(AudioKeys.click);
		if (pack>0 )
		{
			// Integer division gives the world; e.g. with 4 packs per world, pack 6 is world 1,
			// whose first pack is 4. The world is reachable with enough total stars or with that
			// first pack open. The pack then needs its own first level open.
			if (LVL.gate.fGetAllStars()>=LVL.gate.WorldCost[pack/LVL.gate.PacksInWorld] || LVL.gate.LevelOpen[pack/LVL.gate.PacksInWorld*LVL.gate.PacksInWorld,0])
			{
				if (LVL.gate.LevelOpen[pack,0])
				{
					LVL.gate.PackSelect=pack;
					GMD.LevelSelect.SetActive(true);
					GMD.buttonPlay.SetActive(false);
				}
				else 
				{
					GMD.LockPack.SetActive(true);
				}
			}
			else
			{
				// An unreachable world shows the world lock on desktop (remembering the world for
				// fUnlockWorld) and the pack lock on mobile.
				if (Status.isMobile==false)
				{
					OW.worldClicked=pack/LVL.gate.PacksInWorld;
					GMD.LockWorld.SetActive(true);
				}
				else
				{
					GMD.LockPack.SetActive(true);
				}
			}
		}
		else
		{
			LVL.gate.PackSelect=0;
			GMD.LevelSelect.SetActive(true);
			GMD.buttonPlay.SetActive(false);
		}
		BC.fSetBackground();
	}	
	
	public void fLoadLevel(int lvl){
		
		// A level counts as playable only if its tile shows GMD.LevelOpen, the sprite
		// GUI_Map_Level sets.
		if (LevelSprite[lvl].sprite==GMD.LevelOpen){
			
			LVL.gate.LevelSelect=lvl;	
			LVL.gate.fSetLevelWay(LVL.gate.LevelSelect);	
			
			// The mini-game check is for the previous pack; the dialogue check applies only to a
			// pack's first level.
			if (LVL.gate.fMiniGameTime(LVL.gate.PackSelect-1))
			{
				loaderBar.fLoadLevel(Scenes.miniGame);
			}
			else if (LVL.gate.LevelSelect==0 && LVL.gate.fDialogueTime())
			{
				loaderBar.fLoadLevel(Scenes.dialogue);
			}
			else
			{
				loaderBar.fLoadLevel();
			}			
			
		}
		else
		{
			GMD.LockLevel.SetActive(true);
		}
	}
	
	public void fCancel(){
		GMD.LevelSelect.SetActive(false);
		GMD.buttonPlay.SetActive(true);
	}
		
	public void fUnlockWorld(){
		// Opens every level of all packs before the clicked world, then only level 0 of that
		// world's first pack; e.g. world 2 with 4 packs per world opens packs 0 to 7 fully and
		// pack 8 level 0.
		for (int i=0; i<LVL.gate.PacksInWorld*OW.worldClicked; i++)
		{
			for (int j=0; j<LVL.gate.LevelsInPack; j++)
			{
				LVL.gate.LevelOpen[i,j]=true;
			}
		}
		LVL.gate.LevelOpen[LVL.gate.PacksInWorld*OW.worldClicked,0]=true;
		LVL.gate.Money-=OW.prices[OW.worldClicked];
						
		ProfilerSaver.fSaveLevels();
		ProfilerSaver.fSaveShop();
		ProfilerSaver.fSaveFile();
		
		GMD.Thanks.SetActive(true);		
	}
	
	public void fThanks(){
		SceneManager.fLoadScene(Scenes.map);
	}
	
	/// <summary>
	/// Closes the three lock windows, NoLifes and No_Internet together.
	/// </summary>
	public void fHideLock(){
	GMD.LockLevel.SetActive(false);
	GMD.LockPack.SetActive(false);
	GMD.LockWorld.SetActive(false);
	GMD.NoLifes.SetActive(false);
	No_Internet.SetActive(false);
	}	
	
	public void fPlay(){
		if (GMD.Options.activeInHierarchy)
		{
			return;
		}
			
		// _Max holds a pack index at 0 and a level index at 1. When the pack index reaches
		// PackCount, the last level of the last pack is used instead.
		int[]	_Max=LVL.gate.fGetLevelMax();
		
		if (_Max[0] < LVL.gate.PackCount) {
			LVL.gate.PackSelect = _Max[0];
			LVL.gate.LevelSelect = _Max[1];
			LVL.gate.fSetLevelWay (LVL.gate.LevelSelect);
		} else {
			LVL.gate.PackSelect = LVL.gate.PackCount - 1;
			LVL.gate.LevelSelect = LVL.gate.LevelsInPack - 1;
			LVL.gate.fSetLevelWay (LVL.gate.LevelSelect);
		}
		
		// Here the mini-game check uses _Max[0]-1 in both branches, and the dialogue check has no
		// level-0 condition.
		if (LVL.gate.fMiniGameTime(_Max[0]-1))
		{
			loaderBar.fLoadLevel(Scenes.miniGame);
		}
		else if (LVL.gate.fDialogueTime())
		{
			loaderBar.fLoadLevel(Scenes.dialogue);
		}
		else
		{
			loaderBar.fLoadLevel();
		}
		
	}
	
	public void fExit(){
		ProfilerSaver.fSaveAll();
		SceneManager.fLoadScene(Scenes.mainMenu);
	}
	
	public void fShowShop(){
		GMD.NoLifes.SetActive(false);
		GMD.Shop.SetActive(true);
	}
	
	public void fTutorial(){		
		loaderBar.fLoadLevel(Scenes.tutorial);
	}
		
	void Update()
	{		
		// maps[0] stands for all maps, since fSetPosition gives every one the same y. Down is
		// disabled at or above Max, and Up at or below Min.
		if (MM.maps[0].anchoredPosition.y>=MM.Max)
		{
			Down.enabled=false;
		}
		else 
		{
			Down.enabled=true;
		}
		
		if (MM.maps[0].anchoredPosition.y<=MM.Min)
		{
			Up.enabled=false;
		}
		else 
		{
			Up.enabled=true;
		}
		
		// Wheel delta is scaled by MM.speed; fSetPosition clamps the result to Min and Max.
		if (Input.GetAxis("Mouse ScrollWheel")!=0)
		{
			MM.fSetPosition(MM.maps[0].anchoredPosition.y+Input.GetAxis("Mouse ScrollWheel")*MM.speed);
		}
	}	
	
	private void Start()
	{
		if (Status.useTrophies==false)
		{
			trophies.SetActive(false);
		}
	}
	
	public void fOpenShop()
	{
		SC.fShowShop(2);
	}
	
	public void fOpenTrophies()
	{
		Status.previousScene=Scenes.map;
		SceneManager.fLoadScene(Scenes.trophies);
	}
}
