/*
 * Tutorial state shared across scripts; the 10 by 10 grids match the loops in
 * Tutorial_Controller.fTutorialEnd.
 */
using UnityEngine;

public static class Tutorial_Static 
{
	public static bool enable;
	public static bool[,] okAvaliable = new bool[10, 10];
	public static bool[,] crossAvaliable = new bool[10, 10];
	public static bool[,] avaliable = new bool[10, 10];
	public static int paintedPoints = 0;
	public static int selectedCell = 0;
	public static bool enableZoom = true;
}
