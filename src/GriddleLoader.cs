/*
 * Builds a level at scene load. Awake reads the level XML and fills Griddle.gate with sizes, the
 * solution, cell colours and line clues. It then has the booster, table and spawners build the
 * board and numbers, and Start runs validation. The spawners run after fLoadLevel because they use
 * the arrays it allocates.
 */
using UnityEngine;
using System.IO;
using System.Collections.Generic;
using System.Xml;
using TMPro;

public class GriddleLoader : MonoBehaviour {
	
	public GriddleAnimation GA;
	public GriddleSpawnBoard GSB;
	public GriddleSpawnProops GSP;
	public GriddleSpawnNumbers GSN;
	public Griddle_Table GT;
	public GriddleValidation GV;
	public Booster booster;
	public GameObject MainTeme;
	
	private XmlDocument doc;
	
	/// <summary>
	/// Bit offsets of each channel inside a packed 32-bit ARGB integer.
	/// </summary>
	private const int ARGBRedShift   = 16;
	private const int ARGBGreenShift = 8;
	private const int ARGBBlueShift  = 0;
	private const int ARGBAlphaShift = 24;
	
	private void Awake() {

		fLoadLevel ();

		booster.BoosterAwake ();
		GT.fAwake();
		GSB.fSpawn ();
		GSP.fSpawn ();
		GSN.fSpawn ();

		GSB.fScaleBoard ();
		Griddle.gate.isNumberBoard = false;

		// Creates the music object only when no instance exists yet.
		if (Audio_GriddleMusick.gate == null)
			Instantiate(MainTeme);
	}

	private void Start() {
		GV.fValidate ();
	}

	private void fLoadLevel() {

		LVL.gate.fSetLevelWay (LVL.gate.LevelSelect);
		fLoadDocumentByWay (LVL.gate.LevelWay);
		fPrepareData ();
		fFillPointsArray ();
		fPrepareNumbers ();

		doc = null;

		// Any exception from loading saved progress is swallowed, leaving the freshly reset state.
		try {
			ProfilerLevelProgress.fLoadProgress ();
		} catch {}

		SpecialMoney.fSetDrop();
	}
	
	private void fLoadDocumentByWay(string path) {
		
		doc = new XmlDocument ();

		// Reads the file from disk when a Resources/Levels folder sits beside the data folder.
		// Otherwise it reads the TextAsset at the same Resources path.
		if (Directory.Exists(Application.dataPath+"/../Resources/Levels")) {
			doc.Load(Application.dataPath + "/../Resources/"+path+ ".xml");
		} else {
			TextAsset textAsset = (TextAsset)Resources.Load (path);
			doc.LoadXml(textAsset.text);
		}
	}
	
	private void fPrepareData() {
		
		// The gird0 and gird1 nodes must exist. SelectSingleNode returns null otherwise, and
		// reading InnerText then throws.
		Griddle.gate.girdSize [0] = System.Convert.ToInt32 (doc.SelectSingleNode ("gLevel/settings/gird0").InnerText);
		Griddle.gate.girdSize [1] = System.Convert.ToInt32 (doc.SelectSingleNode ("gLevel/settings/gird1").InnerText);

		// Integer division drops any remainder of rows that do not fill a whole desk.
		Griddle.gate.sectorCount [0] = Griddle.gate.girdSize [0] / Const.ROWS_IN_DESK;
		Griddle.gate.sectorCount [1] = Griddle.gate.girdSize [1] / Const.ROWS_IN_DESK;

		Griddle.gate.girdLength = new Vector2 (0, 0);
		Griddle.gate.girdStartPoint = new Vector2 (0, 0);
		Griddle.gate.controlCells = new int[Griddle.gate.girdSize [0], Griddle.gate.girdSize [1]];
		Griddle.gate.coloredCells = new Color[Griddle.gate.girdSize [0], Griddle.gate.girdSize [1]];
		Griddle.gate.controlCellsCount = 0;
		Griddle.gate.paintedCells = new int[Griddle.gate.girdSize [0], Griddle.gate.girdSize [1]];
		Griddle.gate.paintedTrueCells = new int[Griddle.gate.girdSize [0], Griddle.gate.girdSize [1]];
		Griddle.gate.cellsScript = new GriddleCell[Griddle.gate.girdSize [0], Griddle.gate.girdSize [1]];
		Griddle.gate.boostedCells = new bool[Griddle.gate.girdSize [0], Griddle.gate.girdSize [1]];
		// Defaults to 1 when the level has no difficulty node.
		Griddle.gate.difficulty = doc.SelectSingleNode ("gLevel/settings/difficulty") == null ? 1 : System.Convert.ToInt32 (doc.SelectSingleNode ("gLevel/settings/difficulty").InnerText);
		Griddle.gate.isPaint = false;
		Griddle.gate.isTypeCross = false;
		Griddle.gate.startPoint = new int[2];
		Griddle.gate.endPoint = new int[2];
		Griddle.gate.paintType = new int[2];
		Griddle.gate.paintType [0] = 0;
		Griddle.gate.paintType [1] = 1;
		Griddle.gate.typeCellHover = null;
		Griddle.gate.onMoved = false;
		Griddle.gate.isShifted = false;
		Griddle.gate.isStartPaint = false;
		Griddle.gate.isCellClicked = false;
		Griddle.gate.errors = 0;
		Griddle.gate.money = 0;
		Griddle.gate.usedHints = 0;
		Griddle.gate.playTime = 0;
		Griddle.gate.finish = false;
		
		GA.griddleShowedImages = new List<SpriteRenderer>();
		GA.griddleHidedImages = new List<SpriteRenderer>();
		GA.griddleNumbers = new List<TextMeshPro>();
		
		SpecialMoney.fSetMoneyMax();
	}
	
	private void fFillPointsArray() {

		for (int i = 0; i < Griddle.gate.girdSize[0]; ++i) {
			for (int j = 0; j < Griddle.gate.girdSize[1]; ++j) {

				// Node names join both indexes, so cell (2,5) is read from x2y5.
				Griddle.gate.controlCells [i, j] = System.Convert.ToInt32 (doc.SelectSingleNode ("gLevel/UnColor_True/x" + i + "y" + j).InnerText);

				if (Griddle.gate.controlCells [i, j] == Griddle.paint)
					Griddle.gate.controlCellsCount++;
				
				int argb = System.Convert.ToInt32 (doc.SelectSingleNode ("gLevel/UnColor_False/x" + i + "y" + j).InnerText);
				// Masking with an unsigned literal widens to long and keeps the low 32 bits. A
				// stored -1 becomes 4294967295, which gives 255 in every channel.
				long value = argb & 0xFFFFFFFF;

				Griddle.gate.coloredCells [i, j] = fGetColor(value);
			}
		}
	}

	/// <summary>
	/// Pulls each channel's byte from its shift. The Color32 converts to Color when it is stored in
	/// coloredCells.
	/// </summary>
	private Color32 fGetColor(long Value) {
		return new Color32((byte)(Value >> ARGBRedShift & 0xFF), 
		                   (byte)(Value >> ARGBGreenShift & 0xFF),
		                   (byte)(Value >> ARGBBlueShift & 0xFF),
		                   (byte)(Value >> ARGBAlphaShift & 0xFF));		
	}

	/// <summary>
	/// Builds the line clues. nums[0][row] and nums[1][column] each get one slot per cell of that
	/// line. Each run's length is added into the slot at the index where the run starts, and other
	/// slots stay 0. Any non-zero solution value counts as filled. For example, the row 1 1 0 1
	/// gives [2,0,0,1].
	/// </summary>
	private void fPrepareNumbers() {

		Griddle.gate.nums = new int[2][][];

		for (int gs = 0; gs < 2; ++gs)
			Griddle.gate.nums[gs] = new int[Griddle.gate.girdSize[gs]][];

		for (int i = 0; i < Griddle.gate.nums.Length; ++i)
			for(int j = 0; j < Griddle.gate.nums[i].Length; ++j)
				Griddle.gate.nums[i][j] = new int[Griddle.gate.girdSize[(i+1)%2]];


		// gs is the axis being walked and i1 the other axis. Because i is a two-element index,
		// controlCells[i[0], i[1]] reads the right cell for either axis.
		for (int gs = 0, i1 = 1; gs < 2; ++gs, --i1) {
			int[] i = new int[2]{0,0};
			while (i[gs] < Griddle.gate.girdSize[gs]) {
				i[i1] = 0;
				int start = 0;
				while (i[i1] < Griddle.gate.girdSize[i1]) {
					if (Griddle.gate.controlCells [i [0], i [1]] != 0)
						Griddle.gate.nums [gs][i[gs]][start]++;
					else start = i[i1] + 1;
					i[i1]++;
				}
				i[gs]++;
			}
		}
	}
}
