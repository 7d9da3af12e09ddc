/*
 * Per-slide tutorial settings kept as flat bool arrays for serialization; fToArray rebuilds them
 * into sqrt by sqrt grids.
 */
using System;
using UnityEngine;

[Serializable]
public class Tutorial_Settings 
{
	public bool okButton;
	public string textKey;
	public bool[] OkAvaliable = new bool[100];
	public bool[] CrossAvaliable = new bool[100];
	public bool[] Avaliable = new bool[100];
	public Arrow[] A;
	public bool[] offHider = new bool[4];


	public bool[,] okAvaliable;
	public bool[,] crossAvaliable;
	public bool[,] avaliable;
	public int sqrt = 10;

	public void fToArray()
	{
		okAvaliable = new bool[sqrt, sqrt];
		crossAvaliable = new bool[sqrt, sqrt];
		avaliable = new bool[sqrt, sqrt];

		for (int i = 0; i < sqrt; i++) 
		{
			for (int j = 0; j < sqrt; j++) 
			{
				// Row-major mapping: with sqrt 10, cell (2, 3) reads flat index 23. Each flat
				// array needs at least sqrt squared entries.
				okAvaliable[i, j] = OkAvaliable[j + i * sqrt];
				crossAvaliable[i, j] = CrossAvaliable[j + i * sqrt];
				avaliable[i, j] = Avaliable[j + i * sqrt];
			}
		}
	}

}

[Serializable]
public class Arrow
{
	public Vector3[] arrowPoints;
	public Vector2[] arrowUIPoints;
}
