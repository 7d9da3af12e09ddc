/*
 * Tracks special coins for a level: fSetMoneyMax picks a per-size cap and a drop seed, fSetDrop
 * fills dropList from dropChance using that seed, and fAddMoney credits the coin value on
 * non-mobile builds.
 */
using UnityEngine;

public class SpecialMoney {

	private const int MAX_MONEY_PER_LEVEL = 10;
	private const int CHANCE_FIRST_COLUM = 40;
	private const int CHANCE_SECOND_COLUM = 35;

	private static int SPECIAL_MONEY_COST = 100;

	private static int[,] dropChance = new int[,]
	{
            { 1, 7, 3 },
            { 10, 20, 15 },
            { 30, 35, 38 },
            { 40, 42, 47 },
            { 50, 51, 55 },
            { 58, 62, 60 },
            { 65, 70, 78 },
            { 83, 85, 87 },
            { 90, 95, 91 },
            { 103, 100, 101 },
	};

	public static int[] dropList = new int[MAX_MONEY_PER_LEVEL];
	public static int moneyNum = 0;
	public static int moneyMax = 0;
	public static int dropSeed = 0;

	public static void fSetMoneyMax()
	{
		moneyNum = 0;
		dropSeed = Random.Range(0, 1000);

		// Sizes not listed leave moneyMax at its previous value.
		switch (Griddle.gate.girdSize[0]+"x" + Griddle.gate.girdSize[1])
		{
			case "10x10":
				moneyMax = 1;
				break;
			case "10x15":
				moneyMax = 2;
				break;
			case "15x10":
				moneyMax = 2;
				break;
			case "15x15":
				moneyMax = 4;
				break;
			case "15x20":
				moneyMax = 10;
				break;
			case "20x15":
				moneyMax = 10;
				break;
			case "20x20":
				moneyMax = 6;
				break;
			case "20x25":
				moneyMax = 3;
				break;
			case "25x20":
				moneyMax = 3;
				break;
			case "25x25":
				moneyMax = 4;
				break;
			case "25x30":
				moneyMax = 2;
				break;
			case "30x25":
				moneyMax = 2;
				break;
			case "30x30":
				moneyMax = 3;
				break;
		}
	}

	public static void fSetDrop()
	{
		if (!Status.isMobile)
		{
			// Seeding with dropSeed yields the same list for the same seed; it also reseeds
			// Unity's shared Random state.
			Random.InitState(dropSeed);
			for (var i = 0; i < MAX_MONEY_PER_LEVEL; i++)
			{
				dropList[i] = fGetRandomDrop(i);
			}
		}
	}

	private static int fGetRandomDrop(int i)
	{
		// c from 0 to 39 picks column 0, 40 to 74 column 1 and 75 to 99 column 2, a 40/35/25
		// split; c 57 gives column 1.
		var c = Random.Range(0, 100);

		if (c >= 0 && c < CHANCE_FIRST_COLUM)
			return dropChance[i, 0];
		if (c >= CHANCE_FIRST_COLUM && c < CHANCE_FIRST_COLUM + CHANCE_SECOND_COLUM)
			return dropChance[i, 1];
		return dropChance[i, 2];
	}

	public static void fAddMoney()
	{
		if (!Status.isMobile)
		{
			Griddle.gate.money += SPECIAL_MONEY_COST;
			moneyNum++;
		}
	}
}
