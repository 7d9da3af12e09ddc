/*
 * Holds the player's progress and shop state in one shared instance, gate. Per-pack, per-level
 * arrays track bought, open, stars and best time, beside money, lives, hints and flags that other
 * classes read and change. Levels are addressed by pack and level index, and packs are grouped
 * into worlds of PacksInWorld packs each. Entering a new world needs a total star count of at
 * least that world's WorldCost. The methods expect the arrays and counts to be set before they
 * run.
 */
using UnityEngine;
using System;

public class LVL
{
    public static readonly LVL gate = new LVL();
    public bool[,] LevelBuyed;
    public bool[,] LevelOpen;
    public int[,] LevelStars;
    public int[,] LevelBestTime;
    public int PackCount;
    public int LevelsInPack;
    public int PacksInWorld;
    public bool voted;
    /// <summary>
    /// Returns a new array {PackCount, 0} on every read; unlike fGetLevelMax it does not scan
    /// progress.
    /// </summary>
    public int[] LevelMax
    {
        get
        {
            return new int[] { PackCount, 0 };
        }
    }
    public int PackSelect;
    public int LevelSelect;
    public static readonly int StarsCount = 3;
    public string LevelWay = "Levels/Pack_0/Level_0";
    public bool enter = true;
    public int[] WorldCost;
    public float BoosterAmount;
    public DateTime BoosterLimitTime;
    public DateTime LastBoosterTime;
    public int BacksInWorld;
    public bool NextPackAnim;
    /// <summary>
    /// Example with LevelsInPack 10 and PacksInWorld 4: PackSelect 5 and lvl 2 give
    /// Levels/Pack_1/Level_12. Pack 5 is in world 1 (5 / 4) and is the second pack there (5 % 4 =
    /// 1), so the level number is 2 + 10 * 1.
    /// </summary>
    public void fSetLevelWay(int lvl)
    {
        LevelWay = "Levels/Pack_" + (PackSelect / PacksInWorld) +
            "/Level_" + (lvl + LevelsInPack * (PackSelect % PacksInWorld));
    }
    public int fGetAllStars()
    {
        int stars = 0;
        for (int i = 0; i < PackCount; i++)
        {
            for (int j = 0; j < LevelsInPack; j++)
            {
                stars += LevelStars[i, j];
            }
        }
        return stars;
    }
    public int fGetAllStars(int min, int max)
    {
        int stars = 0;
        for (int i = min; i < max; i++)
        {
            for (int j = 0; j < LevelsInPack; j++)
            {
                stars += LevelStars[i, j];
            }
        }
        return stars;
    }
    /// <summary>
    /// Opens the level after (pack, lvl), carrying into the next pack after a pack's last level.
    /// Example with LevelsInPack 10 and PacksInWorld 4: (3, 9) becomes (4, 0), the first level of
    /// world 1, which opens only if all stars reach WorldCost[1]. By contrast, (2, 4) simply opens
    /// (2, 5). fNextWorld then runs to open any next world the star count now allows.
    /// </summary>
    public void fNextLevel(int pack, int lvl)
    {

        lvl++;
        if (lvl > LevelsInPack - 1)
        {
            pack++;
            lvl = 0;
        }
        if ((pack % PacksInWorld == 0) && (lvl == 0))//if world's change
        {
            if (fGetAllStars() >= WorldCost[pack / PacksInWorld] && pack < PackCount && lvl < LevelsInPack)
            {
                LevelOpen[pack, lvl] = true;
            }
        }
        else
        {
            LevelOpen[pack, lvl] = true;
        }
        fNextWorld();
    }
    /// <summary>
    /// Opens the first level of the next pack under three conditions: the furthest open level is
    /// the last level of a world's last pack, the stars cover the next world's cost, and that level
    /// is not the final level of the game.
    /// </summary>
    public void fNextWorld()
    {
        int[] max = fGetLevelMax();
        if ((max[0] % PacksInWorld == PacksInWorld - 1)
            && (max[1] == LevelsInPack - 1)
            && fGetAllStars() >= WorldCost[(max[0] + 1) / PacksInWorld])
        {
            if (max[0] == PackCount - 1 && max[1] == LevelsInPack - 1)
            {
                return;
            }
            LevelOpen[max[0] + 1, 0] = true;
        }
    }
    /// <summary>
    /// Scans levels in order and returns the last open one before the first closed one, as {pack,
    /// level}. For example, with (0,0) through (1,3) open and (1,4) closed, it returns {1, 3}. If
    /// the very first level is closed, the result is {PackCount, 0}.
    /// </summary>
    public int[] fGetLevelMax()
    {
        int[] max = new int[2] { PackCount, 0 };
        for (int i = 0; i < PackCount; i++)
        {
            for (int j = 0; j < LevelsInPack; j++)
            {
                if (LevelOpen[i, j])
                {
                    max[0] = i;
                    max[1] = j;
                }
                else
                {
                    return max;
                }
            }
        }
        return max;
    }
    public int Money;
    public int Lifes;
    public int LifesMax;
    public int Mistakes;
    public int StartMistakes;
    public int[] Hints;
    public bool[] PackAnimation;
    public bool[] Dialogues;
    public bool[] MiniGame;
    public int[] PacksOfMiniGame;
    public DialogueTime[] PacksOfDialogues;
    public DateTime NewLife;
    public TimeSpan[] NewLifeConst;
    public bool tutorialDone;
    public bool saveLoaded;
    public string CurrentLevel;
    public string LastScene;
    public int arfasCount;
    public int voicesCount;
    /// <summary>
    /// True when the selected pack is listed in PacksOfMiniGame and the MiniGame flag at the same
    /// index is still false.
    /// </summary>
    public bool fMiniGameTime()
    {
        for (int i = 0; i < PacksOfMiniGame.Length; i++)
        {
            if (PackSelect == PacksOfMiniGame[i] && MiniGame[i] == false)
            {
                return true;
            }
        }
        return false;
    }
    public bool fMiniGameTime(int Pack)
    {
        for (int i = 0; i < PacksOfMiniGame.Length; i++)
        {
            if (Pack == PacksOfMiniGame[i] && MiniGame[i] == false)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Dialogues play in list order. A dialogue for the selected pack and level is due only if it
    /// is unplayed and the entry before it has been played; the first entry needs no predecessor.
    /// The scan stops at the first match either way.
    /// </summary>
    public bool fDialogueTime()
    {
        for (int i = 0; i < PacksOfDialogues.Length; i++)
        {
            if (PackSelect == PacksOfDialogues[i].pack && LevelSelect == PacksOfDialogues[i].level && Dialogues[i] == false)
            {
                if (i > 0)
                {
                    if (Dialogues[i - 1])
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return true;
                }
            }
        }
        return false;
    }
    /// <summary>
    /// Example with PacksInWorld 4 and BacksInWorld 2: each background covers 2 packs, so
    /// PackSelect 5 gives background 2.
    /// </summary>
    public int fGetCurrentBack()
    {
        return PackSelect / (PacksInWorld / BacksInWorld);
    }
    public int fGetCurrentWorld()
    {
        return (PackSelect / PacksInWorld);
    }
    public int fConvertPackToWorld(int Pack)//returns world number
    {
        return Pack / PacksInWorld;
    }
    /// <summary>
    /// Example: 4 packs of 10 levels with 3 stars each give 120.
    /// </summary>
    public int fGetMaxStarPerWorld()
    {
        return PacksInWorld * LevelsInPack * StarsCount;
    }

    /// <summary>
    /// Outside freemium builds every level counts as bought.
    /// </summary>
    public bool fLevelBuyed()
    {
        if (!Status.isFreemium)
        {
            return true;
        }
        return LevelBuyed[PackSelect, LevelSelect];
    }

    public void fBuyLevel()
    {
        LevelBuyed[PackSelect, LevelSelect] = true;
    }

    public void fBuyAll()
    {
        for (int i = 0; i < PackCount; i++)
        {
            for (int j = 0; j < LevelsInPack; j++)
            {
                LevelBuyed[i, j] = true;
            }
        }
    }

    /// <summary>
    /// True while the current time is still before BoosterLimitTime.
    /// </summary>
    public bool fGetBoosterLimit()
    {
        if (DateTime.Now >= BoosterLimitTime)
        {
            return false;
        }
        return true;
    }
}
