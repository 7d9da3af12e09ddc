/*
 * Copies the Inspector's game balance numbers into the shared LVL.gate state on Start. It
 * allocates the per-level arrays and resets selection, money, lifes and the tutorial flag.
 */
using UnityEngine;

public class LoadStats : MonoBehaviour
{

	public int[] worldCosts;
	public int packCount;
	public int levelsInPack;
	public int packsInWorld;
	public int backsInWorld;
	public int[] lifesRecovery;
	public int lifesMax;
	public int mistakesMax;
	public int startMistakes;
	public int hintsCount;
	// mini-games
	public int[] packsOfMiniGame;
    public DialogueTime[] packsOfDialogues;

    void Start()
	{
		fLoadLvlStats();
	}
	
	void fLoadLvlStats()
	{
		// Indexed [pack, level] and sized packCount by levelsInPack, the same grid
		// Profiler.fLoadFromXml walks.
		LVL.gate.LevelBuyed = new bool[packCount ,levelsInPack];
		LVL.gate.LevelOpen = new bool[packCount, levelsInPack];
		LVL.gate.LevelStars = new int[packCount, levelsInPack];
        LVL.gate.LevelBestTime = new int[packCount, levelsInPack];
        // Arrays are assigned by reference, so LVL.gate shares worldCosts and the mini-game and
        // dialogue arrays with this component.
        LVL.gate.WorldCost = worldCosts;
		LVL.gate.PackCount = packCount;
		LVL.gate.LevelsInPack = levelsInPack;
		LVL.gate.PacksInWorld = packsInWorld;
		LVL.gate.PackAnimation = new bool[packCount];
		LVL.gate.PackSelect = 0;
		LVL.gate.LevelSelect = 0;
		LVL.gate.BacksInWorld = backsInWorld;
		LVL.gate.NextPackAnim = false;
		LVL.gate.Money = 0;
		LVL.gate.Lifes = lifesMax;
		LVL.gate.LifesMax = lifesMax;
		// A start value of zero or below becomes 1.
		LVL.gate.Mistakes = startMistakes > 0 ? startMistakes : 1;
		LVL.gate.StartMistakes = startMistakes > 0 ? startMistakes : 1;
		LVL.gate.Hints = new int[hintsCount];
		// mini-games
		LVL.gate.MiniGame = new bool[packsOfMiniGame.Length];
        LVL.gate.Dialogues = new bool[packsOfDialogues.Length];
        LVL.gate.PacksOfMiniGame = packsOfMiniGame;
        LVL.gate.PacksOfDialogues = packsOfDialogues;
		LVL.gate.NewLifeConst = new System.TimeSpan[lifesRecovery.Length];
		for(int i=0; i< lifesRecovery.Length; i++)
        {
			// Each entry counts minutes. Example: 15 becomes a TimeSpan of 0 hours, 15 minutes and
			// 0 seconds.
			LVL.gate.NewLifeConst[i] = new System.TimeSpan(0,lifesRecovery[i],0);
        }
        LVL.gate.tutorialDone = false;
	}
}
