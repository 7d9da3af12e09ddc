/*
 * Holds the shared state of one puzzle grid in the static instance gate. The loader fills it, and
 * other scripts read and write it during play. Cells are compared against paint (-1), notPaint (0)
 * and cross (1). controlCells holds the solution, and paintedCells and paintedTrueCells hold what
 * has been marked. The counting properties and helpers walk these arrays within girdSize.
 */
using UnityEngine;

public class Griddle {
	
	public static readonly Griddle gate = new Griddle();
	public static readonly int paint = -1, notPaint = 0, cross = 1;
	
	public Vector2 girdLength;
	public Vector2 girdStartPoint;
	public Vector3 girdScale;
	
	public int[,] controlCells;
	public Color[,] coloredCells;
	public int controlCellsCount;
	public int difficulty;
	public int[,] paintedCells;
	public bool[,] boostedCells;
	public int[,] paintedTrueCells;
	public GriddleCell[,] cellsScript;
	public int[][][] nums;
	public bool isPaint, isTypeCross;
	public int[] startPoint, endPoint;
	public int[] girdSize = new int[2];
	public int[] sectorCount = new int[2];
	public int[] lastCell = new int[2];
	public int[] penulCell = new int[2];
	public int[] paintType;
	public Sprite typeCellHover;
	public bool finish;
	public int typePaint;
	public bool onMoved;
	public bool onZoomed;
	public bool isShifted, isStartPaint, isCellClicked;
	public bool isNumberBoard;
	public int errors, money;
	public int usedHints;
	public int playTime;
	
	private const int SECONDS_IN_MINUTE = 60;

	/// <summary>
	/// Returns true when no clue slot of nums[index][line] is positive. The loop runs to
	/// girdSize[gs], so gs must give the length of that line's slot array.
	/// </summary>
	public bool fNumNull(int index, int gs, int line) {

		for (int i = 0; i < girdSize[gs]; ++i)
			if (nums[index][line][i] > 0)
				return false;

		return true;
	}

	/// <summary>
	/// Pads seconds below ten with a zero. For example, 125 gives 2 and 5, so the result is "2:05",
	/// and 600 gives "10:00".
	/// </summary>
	public string fTimeToString(int seconds) {

		string str = seconds % SECONDS_IN_MINUTE > 9 ? ":" : ":0";

		return seconds/SECONDS_IN_MINUTE + str + seconds%SECONDS_IN_MINUTE;
	}
	
	public int paintedCellsCount {
		get{
			int n = 0;
			for (int i = 0; i < girdSize[0]; ++i)
				for (int j = 0; j < girdSize[1]; ++j)
					if (paintedCells[i,j] == paint) {
						if (controlCells[i,j] == paint)
							n++;
						else
							return 0;
					}
			
			return n;
		}
	}
	
	public int boostedCellsCount {
		get{
			int n = 0;
			for (int i = 0; i < girdSize[0]; ++i)
				for (int j = 0; j < girdSize[1]; ++j)
					if (boostedCells[i,j])
						n++;
			
			return n;
		}
	}
	
	public int paintedTrueCellsCount {
		get{
			int n = 0;
			for (int i = 0; i < girdSize[0]; ++i)
				for (int j = 0; j < girdSize[1]; ++j)
					if (paintedTrueCells[i,j] == paint && controlCells[i,j] == paint)
						n++;

			return n;
		}
	}
}
