/*
 * Rebuilds the painted run lengths of every column and row, then matches each run against that
 * line's clue list and animates matched clues, telling the Booster about a line once all its clues
 * are matched and its painted total does not exceed its clue total. fValidate drives the pass: it
 * hands this instance to the Booster, runs fBeginValidate, then checks whether enough cells are
 * painted to finish. fBeginValidate resets the Booster and clue readiness before matching, so each
 * call starts fresh. The checker methods read the gs, first, second, blockNumber and numbers
 * fields as the current line and clue slot.
 */
using UnityEngine;


public class GriddleValidationMobile : IValidation
{
	public static GriddleValidationMobile gate;

	public GriddleValidation GV;

	private int countDone;
	private int gs; // 0/1
	private int first; // index of column/row
	private int second; // index of column/row
	private int blockNumber;
	private int[] numbers;

	private int lastCheckedIndex = 0;
	private int lastCheckedIndexR = 0;

	private int count = 0;

	public GriddleValidationMobile(GriddleValidation griddleValidation)
	{
		GV = griddleValidation;
	}

	private void fFinish()
	{
		// No error count is consulted here; the level finishes as soon as the painted count
		// reaches the control count.
		if (Griddle.gate.paintedCellsCount >= Griddle.gate.controlCellsCount)
		{
			GV.GF.fFinish();
		}
	}

	public void fValidate()
	{
		// Set before fBeginValidate so the Booster already refers to this validator when it is
		// reset and later given fAdd calls.
		Booster.gate.GVM = this;
		fBeginValidate();

		fFinish();
	}

	private void fBeginValidate()
	{
		// Each line keeps up to 255 run lengths, with unused slots left at zero; a line of n cells
		// has at most (n + 1) / 2 runs, so only lines longer than 510 cells would overflow.
		int[,] columns = new int[Griddle.gate.girdSize[1], 255];
		int[,] rows = new int[Griddle.gate.girdSize[0], 255];
		int[] colSum = new int[Griddle.gate.girdSize[1]];
		int[] rowSum = new int[Griddle.gate.girdSize[0]];

		Booster.gate.fReset();
		// paintedCells is indexed [row, column], so j walks down column i. Example: painted,
		// painted, empty, painted stores 2 then 1, the 2 closed by the empty cell and the 1 by
		// reaching the last cell.
		for (int i = 0; i < Griddle.gate.girdSize[1]; i++)
		{
			int run = 0;
			int runCount = 0;

            for (int j = 0; j < Griddle.gate.girdSize[0]; j++)
			{
				if (Griddle.gate.paintedCells[j, i] == Griddle.paint) // если клетка закрашена
				{
					run++;

					// A run touching the last cell has no empty cell after it to close it, so it
					// is stored here instead of in the else branch.
					if (j == Griddle.gate.girdSize[0] - 1)
					{
						columns[i, runCount] = run;
						run = 0;
						runCount++;
					}
				}
				else if (run != 0)
				{
					columns[i, runCount] = run;
					run = 0;
					runCount++;
				}
			}
		}

		for (int i = 0; i < Griddle.gate.girdSize[0]; i++)
		{
			int run = 0;
			int runCount = 0;

			for (int j = 0; j < Griddle.gate.girdSize[1]; j++)
			{
				if (Griddle.gate.paintedCells[i, j] == Griddle.paint)
				{
					run++;

					if (j == Griddle.gate.girdSize[1] - 1)
					{
						rows[i, runCount] = run;
						run = 0;
						runCount++;
					}
				}
				else if (run != 0)
				{
					rows[i, runCount] = run;
					run = 0;
					runCount++;
				}
			}
		}

		// Readiness is cleared before matching, so a clue matched on an earlier call must be
		// matched again.
		GV.GNA.ResetReady();

		// Zero slots are unused, so colSum and rowSum are each line's total painted cells; they
		// become maxValue in fAddon.
		for (int i = 0; i < Griddle.gate.girdSize[1]; i++)
		{
			colSum[i] = 0;

			for (int j = 0; j < 255; j++)
			{
				if (columns[i, j] != 0)
					colSum[i] += columns[i, j];
			}
		}

		for (int i = 0; i < Griddle.gate.girdSize[0]; i++)
		{
			rowSum[i] = 0;

			for (int j = 0; j < 255; j++)
			{
				if (rows[i, j] != 0)
					rowSum[i] += rows[i, j];
			}
		}

		// first iteration
		for (int i = 0; i < Griddle.gate.girdSize[1]; i++)
		{
			// Each nonzero run calls fAddon once, columns before rows, so a column with runs 3 and
			// 1 tries to claim one unmatched clue of 3 and then one of 1.
			for (int j = 0; j < 255; j++)
			{
				if (columns[i, j] != 0)
					fAddon(1, i, columns[i, j], colSum[i]);
			}
		}
		for (int i = 0; i < Griddle.gate.girdSize[0]; i++)
		{
			for (int j = 0; j < 255; j++)
			{
				if (rows[i, j] != 0)
					fAddon(0, i, rows[i, j], rowSum[i]);
			}
		}
	}

	/// <summary>
	/// number 0 means rows and 1 means columns; otherAxis selects the length of the clue list.
	/// Returns after matching the first clue that is not yet ready.
	/// </summary>
	private bool fAddon(int number, int index, int value, int maxValue)
	{
		int otherAxis = 0;
		int clueSum = 0;

		if (number == 0)
			otherAxis = 1;
		else
			otherAxis = 0;

		// clueSum is the sum of the line's clues. Example: clues 3,1 give 4, and painted runs
		// summing to 4 or less pass the check below.
		for (int i = 0; i < Griddle.gate.girdSize[otherAxis]; i++)
		{
			clueSum += Griddle.gate.nums[number][index][i];
		}

		for (int j = 0; j < Griddle.gate.girdSize[otherAxis]; j++)
		{
			// Equal clues are consumed left to right: with clues 2,2 the first run of 2 claims
			// slot 0 and the next claims slot 1, because slot 0 is then ready.
			if (Griddle.gate.nums[number][index][j] == value && !GV.GNA.isReady(number, index, j))
			{
				int clues = 0;
				int readyClues = 0;

				// The clue is animated before readiness is counted, so whether slot j counts as
				// ready below depends on what fStartAnimation records.
				fPaint(number, index, j);
				for (int k = 0; k < Griddle.gate.girdSize[otherAxis]; k++)
				{
					if (Griddle.gate.nums[number][index][k] > 0)
						clues++;

					if (GV.GNA.isReady(number, index, k))
						readyClues++;
				}

				// Example: clues 3,1 with runs 3,1,1 give maxValue 5; once the 1 matches every
				// clue is ready, but 5 exceeds clueSum 4, so the Booster is skipped, and the third
				// run finds no unready 1 and returns false.
				if (clues == readyClues)
				{
					if (maxValue <= clueSum)
					{
						Booster.gate.fAdd(number,index);
						for (int k = 0; k < Griddle.gate.girdSize[otherAxis]; k++)
						{
							if (Griddle.gate.nums[number][index][k] != 0 && GV.GNA.isReady(number, index, k))
							{
								fPaint(number, index, k);
							}
						}
					}
				}
				else
					fPaint(number, index, j, false);

				return true;
			}
		}

		return false;
	}

	private bool fValueCorrect()
	{
		return GV.GNA.animImage[first][second][blockNumber] != null && Griddle.gate.nums[first][second][blockNumber] > 0;
	}

	/// <summary>
	/// Branches are tried in order and the first that applies decides: an edge clue, or one whose
	/// equal clues are all matched, is animated; a duplicated value only when it has no other
	/// place; otherwise the largest unmatched clue, or one with a matched clue before or after it.
	/// </summary>
	private void fCheckNumber()
	{
		if (fOnBoard() || fAllPainted())
		{
			fPaint();
		}
		else if (fHasDuplicate())
		{
			if (!fHasPlaces())
			{
				fPaint();
			}
		}
		else if (fIsMaximum())
		{
			fPaint();
		}
		else if (fPreviousNumPainted() || fNextNumPainted())
		{
			fPaint();
		}
	}

	private bool fHasPlaces()
	{
		if (!fHasAnotherNext() && fNextNumPainted())
			return false;

		if (!fHasAnotherPrevious() && fPreviousNumPainted())
			return false;

		return true;
	}

	public void fPaint()
	{
		GV.GNA.fStartAnimation(first, second, blockNumber);
	}

	public void fPaint(int First, int Second, int Number)
	{
		GV.GNA.fStartAnimation(First, Second, Number);
	}

	public void fPaint(int First, int Second, int Number, bool isDone)
	{
		GV.GNA.fStartAnimation(First, Second, Number, isDone);
	}

	/// <summary>
	/// Reads cell j of the current line: first 0 treats second as a row index, any other value as a
	/// column index.
	/// </summary>
	private int fGetPaint(int j)
	{
		if (first == 0)
			return Griddle.gate.paintedCells[second, j];
		else
			return Griddle.gate.paintedCells[j, second];
	}

	// --- Checkers
	private bool fPreviousNumPainted()
	{
		for (var i = blockNumber - 1; i >= 0; i--)
		{
			if (Griddle.gate.nums[first][second][i] > 0 && Griddle.gate.nums[first][second][i] == numbers[i])
				return true;
		}
		return false;
	}
	
	private bool fNextNumPainted()
	{
		for (var i = blockNumber + 1; i < Griddle.gate.girdSize[gs]; i++)
		{
			if (Griddle.gate.nums[first][second][i] > 0 && Griddle.gate.nums[first][second][i] == numbers[i])
				return true;
		}
		return false;
	}

	private bool fHasDuplicate()
	{
		if (numbers[blockNumber] == 0)
			return false;
		
		for (var i = 0; i < Griddle.gate.girdSize[gs]; i++)
		{
			if (i != blockNumber && Griddle.gate.nums[first][second][i] == numbers[blockNumber])
				return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// True when no clue differing from its numbers entry is larger than numbers[blockNumber];
	/// clues 4,2 with numbers 0,2 at slot 1 give false, since the unmatched 4 exceeds 2.
	/// </summary>
	private bool fIsMaximum()
	{
		for(var i = 0; i < Griddle.gate.girdSize[gs]; i++)
		{
			if ((Griddle.gate.nums[first][second][i] != numbers[i] && Griddle.gate.nums[first][second][i] > numbers[blockNumber]))
				return false;
		}
		return true;
	}
	
	/// <summary>
	/// Tries windows of the clue's length starting at blockNumber plus the clue plus one, so clue 2
	/// at slot 1 starts at cell 4; a window past the end or over a cross is skipped, a painted cell
	/// in it or just after it returns false, and the first free window returns true.
	/// </summary>
	private bool fHasAnotherNext()
	{
		for (var i = blockNumber + Griddle.gate.nums[first][second][blockNumber] + 1; i < Griddle.gate.girdSize[gs]; i++)
		{
			var blocked = false;
			for (var j = 0; j < Griddle.gate.nums[first][second][blockNumber]; j++)
			{
				if (i + j >= Griddle.gate.girdSize[gs] || fGetPaint(i + j) == Griddle.cross)
				{
					blocked = true;
					break;
				}
				if (fGetPaint(i + j) == Griddle.paint || fGetPaint(Mathf.Clamp(i + j + 1, 0, Griddle.gate.girdSize[gs] - 1)) == Griddle.paint)
				{
					return false;
				}
			}
			if (!blocked)
				return true;
		}
		return false;
	}
	
	/// <summary>
	/// Mirrors fHasAnotherNext backward from blockNumber - 2; when i - j is 0 the clamp makes the
	/// neighbour check reread cell 0.
	/// </summary>
	private bool fHasAnotherPrevious()
	{
		for (var i = blockNumber - 2; i >= 0; i--)
		{
			var blocked = false;
			for (var j = 0; j < Griddle.gate.nums[first][second][blockNumber]; j++)
			{
				if (i - j < 0 || fGetPaint(i - j) == Griddle.cross)
				{
					blocked = true;
					break;
				}
				if (fGetPaint(i - j) == Griddle.paint || fGetPaint(Mathf.Clamp(i - j - 1, 0, Griddle.gate.girdSize[gs])) == Griddle.paint)
				{
					return false;
				}
			}
			if (!blocked)
				return true;
		}
		return false;
	}
	
	private bool fAllPainted()
	{
		for (var i = 0; i < Griddle.gate.girdSize[gs]; i++)
		{
			if (Griddle.gate.nums[first][second][i] == numbers[blockNumber] && Griddle.gate.nums[first][second][i] != numbers[i])
				return false;
		}
		return true;
	}

	/// <summary>
	/// Otherwise the clue must be the first or last positive one, and the cells before it are split
	/// into groups each ending at a marked cell; with blockNumber 3 and only cell 1 marked the
	/// groups are 2 and 1, which fit a clue of 2.
	/// </summary>
	private bool fOnBoard()
	{
		if (blockNumber == 0 || blockNumber == Griddle.gate.girdSize[gs] - 1)
			return true;

		#region Compare index to first and last blocks
		var tmpBefore = new int[blockNumber];
		if (!fIsFirst() && !fIsLast())
			return false;
		var j = 0;
		var k = 0;
		for (var i = 0; i < blockNumber; i++)
		{
			tmpBefore[j]++;

			if (fGetPaint(i) != 0)
				j++;
		}
		var fitsBefore = true;
		foreach (var i in tmpBefore)
		{
			if (i > Griddle.gate.nums[first][second][blockNumber])
			{
				fitsBefore = false;
				break;
			}
		}
		if (fitsBefore)
			return true;

		tmpBefore = new int[Griddle.gate.girdSize[gs] - 1 - blockNumber];
		j = Griddle.gate.girdSize[gs] - 1;
		k = 0;

		for (var i = j; i >= blockNumber + Griddle.gate.nums[first][second][blockNumber]; i--)
		{
			tmpBefore[k]++;

			if (fGetPaint(i) != 0)
				k++;
		}
        foreach (var i in tmpBefore)
            if (i > Griddle.gate.nums[first][second][blockNumber])
                return false;
		#endregion
		return true;
	}
	
	private bool fIsFirst()
	{
		for (var i = 0; i < Griddle.gate.girdSize[gs]; i++)
        {
            if (Griddle.gate.nums[first][second][i] > 0)
            {
                if (i == blockNumber && Griddle.gate.nums[first][second][i] == Griddle.gate.nums[first][second][blockNumber])
                {
                    return true;
                }
                break;
            }
        }
		return false;
	}
	
	private bool fIsLast()
	{
		for (var i = Griddle.gate.girdSize[gs] - 1; i >= 0; i--)
        {
            if (Griddle.gate.nums[first][second][i] > 0)
            {
                if (i == blockNumber && Griddle.gate.nums[first][second][i] == Griddle.gate.nums[first][second][blockNumber])
                {
                    return true;
                }
                break;
            }
        }
		return false;
	}
}
