/*
 * Holds the game's achievement table as static state, along with the rules that advance it.
 * fPrepareTrophies builds the Trophie array from TrophieData and localized text. It must run
 * before any other TrophiesController method, because each of them indexes the array directly.
 * Gameplay code then feeds progress through the fAdd, fUse and fCheck methods, each tied to fixed
 * indices, and fTrophieDone compares amount with amountToGet. TrophieObj keeps a static reference
 * to the most recently awakened cell, so spawning code can reach that cell's UI parts right after
 * Instantiate.
 */
using UnityEngine;


/// <summary>
/// Progress record for one achievement: amount grows toward amountToGet, and showed is set once the
/// award popup has displayed it.
/// </summary>
public class Trophie
{
	public int amount;
	public int amountToGet;
	public int reward;
	public bool showed;
	public string name;
	public string description;
	public string rewardText;
	public Sprite sprite;
}


public class TrophieObj: MonoBehaviour
{
	/// <summary>
	/// Overwritten by every Awake, so after Instantiate of an active prefab it refers to that new
	/// instance until the next one wakes.
	/// </summary>
	public static TrophieObj gate;
	public RectTransform rect;
	public UnityEngine.UI.Image icon;
	public UnityEngine.UI.Text header;
	public UnityEngine.UI.Text description;
	public UIShowHide UIS;
	public UITextShowHide UITS;
	/// <summary>
	/// Hover handler of this cell; TrophiesRoom copies it so that the matching tooltip cell can be
	/// wired into it.
	/// </summary>
	public TrophiesToltip TT;
	void Awake()
	{
		gate = this;
	}
}

public class TrophiesController
{
	public static Trophie[] trophies;
	/// <summary>
	/// Hint count per pack and level, recorded by fCheckUnHintWorld; the 40 by 5 size limits
	/// PackSelect to 0–39 and LevelSelect to 0–4.
	/// </summary>
	public static int[,] usedHints = new int[40,5];
	public static void fPrepareTrophies(TrophieData[] data)
	{
		// data must have at least 20 entries, because the fixed assignments below index up to 19.
		trophies = new Trophie[data.Length];
		for(int i = 0; i < data.Length; i++)
		{
			trophies[i] = new Trophie();
			// Generic keys by index; entries 0–19 are replaced below by objects built from named
			// keys, so only entries past 19 keep these.
			trophies[i].name = Localizator.fGetText("achievements_txt_name_" + i);
			trophies[i].description = Localizator.fGetText("achievements_txt_description_" + i);
			trophies[i].rewardText = Localizator.fGetText("achievements_txt_reward_" + i);
			trophies[i].amountToGet = data[i].amountToGet;
			trophies[i].reward = data[i].reward;
			trophies[i].sprite = data[i].sprite;
		}
		
		//Normal trophie			
		for(int i = 0; i < 5; i++)
		{
			trophies[i] = new Trophie();
			// Index i uses world key number i+1, so i = 0 reads achievements_txt_world01_name.
			trophies[i].name = Localizator.fGetText("achievements_txt_world0" + (i+1) + "_name");
			trophies[i].description = Localizator.fGetText("achievements_txt_world0" + (i+1) + "_description");
			trophies[i].rewardText = Localizator.fGetText("achievements_txt_world0" + (i+1) + "_reward");
			trophies[i].amountToGet = data[i].amountToGet;
			trophies[i].reward = data[i].reward;		
			trophies[i].sprite = data[i].sprite;
		}
		
		//Stars
		trophies[5] = new Trophie();
		trophies[5].name = Localizator.fGetText("achievements_txt_stars01_name");
		trophies[5].description = Localizator.fGetText("achievements_txt_stars01_description");
		trophies[5].rewardText = Localizator.fGetText("achievements_txt_stars01_reward");
		trophies[5].amountToGet = data[5].amountToGet;
		trophies[5].reward = data[5].reward;		
		trophies[5].sprite = data[5].sprite;
				
		//Currency
		trophies[6] = new Trophie();
		trophies[6].name = Localizator.fGetText("achievements_txt_currency01_name");
		trophies[6].description = Localizator.fGetText("achievements_txt_currency01_description");
		trophies[6].rewardText = Localizator.fGetText("achievements_txt_currency01_reward");
		trophies[6].amountToGet = data[6].amountToGet;
		trophies[6].reward = data[6].reward;		
		trophies[6].sprite = data[6].sprite;
			
		//Время
		trophies[7] = new Trophie();
		trophies[7].name = Localizator.fGetText("achievements_txt_intime01_name");
		trophies[7].description = Localizator.fGetText("achievements_txt_intime01_description");
		trophies[7].rewardText = Localizator.fGetText("achievements_txt_intime01_reward");
		trophies[7].amountToGet = data[7].amountToGet;
		trophies[7].reward = data[7].reward;		
		trophies[7].sprite = data[7].sprite;
		
		//Обучение
		trophies[8] = new Trophie();
		trophies[8].name = Localizator.fGetText("achievements_txt_training01_name");
		trophies[8].description = Localizator.fGetText("achievements_txt_training01_description");
		trophies[8].rewardText = Localizator.fGetText("achievements_txt_training01_reward");
		trophies[8].amountToGet = data[8].amountToGet;
		trophies[8].reward = data[8].reward;		
		trophies[8].sprite = data[8].sprite;
		
		
		trophies[9] = new Trophie();
		trophies[9].name = Localizator.fGetText("achievements_txt_alltrophies_name");
		trophies[9].description = Localizator.fGetText("achievements_txt_alltrophies_description");
		trophies[9].rewardText = Localizator.fGetText("achievements_txt_alltrophies_reward");
		trophies[9].amountToGet = data[9].amountToGet;
		trophies[9].reward = data[9].reward;		
		trophies[9].sprite = data[9].sprite;
		
		//Подсказки
		trophies[10] = new Trophie();
		trophies[10].name = Localizator.fGetText("achievements_txt_hints01_name");
		trophies[10].description = Localizator.fGetText("achievements_txt_hints01_description");
		trophies[10].rewardText = Localizator.fGetText("achievements_txt_hints01_reward");
		trophies[10].amountToGet = data[10].amountToGet;
		trophies[10].reward = data[10].reward;		
		trophies[10].sprite = data[10].sprite;
		//Покупка жизней
		trophies[11] = new Trophie();
		trophies[11].name = Localizator.fGetText("achievements_txt_lives01_buy_name");
		trophies[11].description = Localizator.fGetText("achievements_txt_lives01_buy_description");
		trophies[11].rewardText = Localizator.fGetText("achievements_txt_lives01_buy_reward");
		trophies[11].amountToGet = data[11].amountToGet;
		trophies[11].reward = data[11].reward;		
		trophies[11].sprite = data[11].sprite;	
		
		//Подсказки
		trophies[12] = new Trophie();
		trophies[12].name = Localizator.fGetText("achievements_txt_hints02_name");
		trophies[12].description = Localizator.fGetText("achievements_txt_hints02_description");
		trophies[12].rewardText = Localizator.fGetText("achievements_txt_hints02_reward");
		trophies[12].amountToGet = data[12].amountToGet;
		trophies[12].reward = data[12].reward;		
		trophies[12].sprite = data[12].sprite;
				
		//Stars
		trophies[13] = new Trophie();
		trophies[13].name = Localizator.fGetText("achievements_txt_stars02_name");
		trophies[13].description = Localizator.fGetText("achievements_txt_stars02_description");
		trophies[13].rewardText = Localizator.fGetText("achievements_txt_stars02_reward");
		trophies[13].amountToGet = data[13].amountToGet;
		trophies[13].reward = data[13].reward;		
		trophies[13].sprite = data[13].sprite;
		
		//Подбор кключей
		trophies[14] = new Trophie();
		trophies[14].name = Localizator.fGetText("achievements_txt_allkeys_name");
		trophies[14].description = Localizator.fGetText("achievements_txt_allkeys_description");
		trophies[14].rewardText = Localizator.fGetText("achievements_txt_allkeys_reward");
		trophies[14].amountToGet = data[14].amountToGet;
		trophies[14].reward = data[14].reward;		
		trophies[14].sprite = data[14].sprite;
		
		trophies[15] = new Trophie();
		trophies[15].name = Localizator.fGetText("achievements_txt_hints01_no_name");
		trophies[15].description = Localizator.fGetText("achievements_txt_hints01_no_description");
		trophies[15].rewardText = Localizator.fGetText("achievements_txt_hints01_no_reward");
		trophies[15].amountToGet = data[15].amountToGet;
		trophies[15].reward = data[15].reward;		
		trophies[15].sprite = data[15].sprite;
		
		trophies[16] = new Trophie();
		trophies[16].name = Localizator.fGetText("achievements_txt_hints02_no_name");
		trophies[16].description = Localizator.fGetText("achievements_txt_hints02_no_description");
		trophies[16].rewardText = Localizator.fGetText("achievements_txt_hints02_no_reward");
		trophies[16].amountToGet = data[16].amountToGet;
		trophies[16].reward = data[16].reward;		
		trophies[16].sprite = data[16].sprite;
		
		//Сыграем  раз!++
		trophies[17] = new Trophie();
		trophies[17].name = Localizator.fGetText("achievements_txt_minigame01_name");
		trophies[17].description = Localizator.fGetText("achievements_txt_minigame01_description");
		trophies[17].rewardText = Localizator.fGetText("achievements_txt_minigame01_reward");
		trophies[17].amountToGet = data[17].amountToGet;
		trophies[17].reward = data[17].reward;		
		trophies[17].sprite = data[17].sprite;
		//Сыграем  раз!++
		trophies[18] = new Trophie();
		trophies[18].name = Localizator.fGetText("achievements_txt_minigame02_name");
		trophies[18].description = Localizator.fGetText("achievements_txt_minigame02_description");
		trophies[18].rewardText = Localizator.fGetText("achievements_txt_minigame02_reward");
		trophies[18].amountToGet = data[18].amountToGet;
		trophies[18].reward = data[18].reward;		
		trophies[18].sprite = data[18].sprite;
		
		//Stars
		trophies[19] = new Trophie();
		trophies[19].name = Localizator.fGetText("achievements_txt_stars03_name");
		trophies[19].description = Localizator.fGetText("achievements_txt_stars03_description");
		trophies[19].rewardText = Localizator.fGetText("achievements_txt_stars03_reward");
		trophies[19].amountToGet = data[19].amountToGet;
		trophies[19].reward = data[19].reward;		
		trophies[19].sprite = data[19].sprite;
	}
	
	//Получено/неполучено
	public static bool fTrophieDone(int key)
	{
		// Equal counts as done, so an amountToGet of 0 or less is done from the start.
		if(trophies[key].amount >= trophies[key].amountToGet)
		{
			return true;
		}
		return false;
	}
	
	//Наполнение
	public static void fAddTrophie(int key, int value)
	{
		// No bound is applied: amount can pass amountToGet, and a negative value lowers it.
		trophies[key].amount += value;
	}
	
	//Травим уровень
	public static void fAddLevel()
	{
		// Only level 4 of packs 7, 15, 23, 31 and 39 counts. Each sets one of trophies 0–4 to 1
		// rather than adding, so replays do not accumulate.
		if(LVL.gate.LevelSelect == 4)
		{
			switch(LVL.gate.PackSelect)
			{
			case 7: 
				trophies[0].amount = 1;
				break;
			case 15: 
				trophies[1].amount = 1;
				break;
			case 23: 
				trophies[2].amount = 1;
				break;
			case 31: 
				trophies[3].amount = 1;
				break;
			case 39: 
				trophies[4].amount = 1;
				break;
			}
		}
	} 
	
	//Посчитать количество звезд
	public static void fAddStars()
	{
		// The three star trophies are recounted from scratch on each call, so repeated calls never
		// double count.
		trophies[5].amount = 0;
		trophies[13].amount = 0;
		trophies[19].amount = 0;
		for(int i = 0; i < LVL.gate.PackCount; i++)
		{
			for(int j = 0; j < LVL.gate.LevelsInPack; j++)
			{
				// Only levels with exactly StarsCount stars add, and each adds StarsCount; with
				// StarsCount 3 and four such levels, all three trophies end at 12.
				if(LVL.gate.LevelStars[i,j] == LVL.StarsCount)
				{
					
					trophies[5].amount += LVL.StarsCount;
					trophies[13].amount += LVL.StarsCount;
					
					trophies[19].amount += LVL.StarsCount;
				}
			}
		}
	}
	
	//Деньги
	public static void fAddMoney(int value)
	{
		trophies[6].amount += value;
	}
	
	//Все ключи
	public static void fAddKeys()
	{
		// Sets a fixed value of 5 rather than adding, and only while pack 32, level 0 is selected.
		if(LVL.gate.PackSelect == 32 && LVL.gate.LevelSelect == 0)
		{
			trophies[14].amount = 5;
		}
	}
	
	//Время
	public static void fAddTime(int time)
	{
		// Any time under 60, in whatever unit the caller passes, completes trophy 7 by setting it
		// to 1.
		if(time < 60)
		{
			trophies[7].amount = 1;
		}
	}
	
	//Билеты
	public static void fAddLifes()
	{				
		// Each call adds a fixed 5.
		trophies[11].amount += 5;
	}
	
	//Подсказки
	public static void fAddHints(int value)
	{				
		trophies[12].amount += value;
	}
	
	//Подсказки
	public static void fUseHints(int value)
	{				
		trophies[10].amount += value;
	}
	
	//Подсказки
	public static void fCheckUnHint(int count)
	{				
		// Tracks a streak on trophy 16: a call with count above zero resets it to 0 until the goal
		// is reached, otherwise it adds 1. With amountToGet 3, counts 0, 0, 2, 0 give 1, 2, 0, 1.
		// Once amount reaches 3, later calls keep adding even when count is positive.
		if(count > 0 && trophies[16].amount < trophies[16].amountToGet)
		{
			trophies[16].amount = 0;
		}
		else
		{
			trophies[16].amount++;
		}
	}
	
	//Подсказки
	public static void fCheckUnHintWorld(int count)
	{				
		// Records the current level's hint count before scanning, so the level just played is
		// included.
		usedHints[LVL.gate.PackSelect, LVL.gate.LevelSelect] = count;
		// Worlds are consecutive blocks of PacksInWorld packs; with PackCount 40 and PacksInWorld
		// 8 there are 5 worlds, and world 1 covers packs 8 to 15.
		for(int i = 0; i < LVL.gate.PackCount / LVL.gate.PacksInWorld; i++)
		{
			int levels = 0;
			for(int j = LVL.gate.PacksInWorld * i; j < LVL.gate.PacksInWorld + LVL.gate.PacksInWorld * i; j++)
			{
				for(int k = 0; k < LVL.gate.LevelsInPack; k++)
				{
				
					// A level counts when it has at least one star and its recorded hint count is
					// 0.
					if(LVL.gate.LevelStars[j,k] > 0 && usedHints[j,k] == 0)
					{
						levels++;
					}
				}
			}
			// Every level of the world must qualify. For example, 4 packs of 5 levels needs levels
			// equal to 20.
			if(levels == (LVL.gate.LevelsInPack * LVL.gate.PacksInWorld))
			{
				// The first fully qualifying world completes the trophy and ends the scan.
				trophies[15].amount = 1;
				break;
			}
		}
	}
	
	//МиниИгра
	public static void fAddMiniGame()
	{				
		// Both minigame trophies grow together; which one completes first depends on each one's
		// amountToGet.
		trophies[17].amount++;
		trophies[18].amount++;
	}
	
	//Траем трофей 'все трофеи'
	public static void fAddTrophie()
	{
		// When lives are turned off, trophy 11 is set to 5 and marked as shown, so the award popup
		// skips it.
		if(!Status.useLifes)
		{
			trophies[11].amount = 5;
			trophies[11].showed = true;
		}
		
		if(Status.isMobile)
		{
			// On mobile the goal for trophy 9 is set to 15 instead of the value taken from data.
			trophies[9].amountToGet = 15;
		}
		
		// Recounted from zero. Index 9 is itself tested inside the loop against the count gathered
		// from indices 0–8 at that point, and trophy 11 counts if the change above made it done.
		trophies[9].amount = 0;
		for(int i = 0; i < trophies.Length; i++)
		{
			if(fTrophieDone(i))
			{
				trophies[9].amount++;
			}
		}
	}
	
	//Травим трофей 'обучение'
	public static void fAddStudent()
	{
		trophies[8].amount++;
	}
}
