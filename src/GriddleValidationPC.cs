/*
 * Validates the board line by line, rows first and then columns: each line's painted cells are
 * grouped at the gaps in controlCells, every slot whose group equals its clue goes through the
 * placement checkers, and accepted clues are animated. The current line is held in gs, first,
 * second and numbers while blockNumber advances per slot, so the checkers only make sense after
 * those fields are set. After both passes fFinish either completes the level or, once errors reach
 * the mistake limit, shows the fail window.
 */
using UnityEngine;

public class GriddleValidationPC : IValidation
{
	private GriddleValidation GV;

	private int gs; // 0/1
	private int first; // index of column/row
	private int second; // index of column/row
	private int blockNumber;
	private int[] numbers;

	public GriddleValidationPC(GriddleValidation griddleValidation)
	{
		GV = griddleValidation;
	}

	private void fFinish()
	{
		// Below the limit the level finishes only when enough cells are painted; at the limit a
		// life is taken when lives are in use and the fail window opens whatever the painted
		// count.
		if (Griddle.gate.errors < LVL.gate.Mistakes)
		{
			if (Griddle.gate.paintedCellsCount >= Griddle.gate.controlCellsCount)
			{
				GV.GF.fFinish();
			}
		}
		else
		{
			if (Status.useLifes)
				GV.LC.fDecrementLife();

			Griddle_Button_Menu.gate.fShowFailWindow(true);
		}
	}
	
	public void fValidate()
	{
		// Проходим по всем клеткам
		for (int i = 0, j = 1; i < 2; i++, j--)
		{
			int[] sizeCell = {0, 0}; // Размер по кол-ву клеток столбца и строки

			// Конкретные клетки столбца и строки
			while (sizeCell[i] < Griddle.gate.girdSize[i])
			{
				int[] nums = new int[Griddle.gate.girdSize[j]];
				sizeCell[j] = 0;

				int k = 0;
				while (sizeCell[j] < Griddle.gate.girdSize[j]) // Размер стоблцов/строк
				{
					// Painted cells add to nums[k], and an unpainted cell that is notPaint in
					// controlCells moves k to the next index. Example: solution X X . X painted
					// exactly gives nums 2,0,0,1, each run stored at its start index; a painted
					// cell on a notPaint control cell joins the current group, since the paint
					// test runs first.
					if (Griddle.gate.paintedCells[sizeCell[0], sizeCell[1]] == Griddle.paint)
						nums[k]++;
					else if (Griddle.gate.controlCells[sizeCell[0],sizeCell[1]] == Griddle.notPaint)
						k = sizeCell[j] + 1;
					sizeCell[j]++;										
				}	

				// gs is the cell axis, so girdSize[gs] bounds both cell and clue slot indexes in
				// the checkers.
				gs = j;
				first = i;
                second = sizeCell[i];
				numbers = nums;

				// Reset so the second loop visits every slot of the same line.
				sizeCell[j] = 0;

				while (sizeCell[j] < Griddle.gate.girdSize[j]) // Размер стоблцов/строк
				{
					// The cell index is reused as the clue slot, the same index nums stores each
					// run at.
					blockNumber = sizeCell[j];

					if (fValueCorrect())
					{
						fCheckNumber();
					}
                    sizeCell[j]++;
				}

				sizeCell[i]++;         
			}
		}
		fFinish();
	}

	private bool fValueCorrect()
	{
        // The group at this index must also equal the clue exactly: clue 3 at slot 0 passes only
        // when nums[0] is 3.
        return GV.GNA.animImage[first][second][blockNumber] != null && Griddle.gate.nums[first][second][blockNumber] > 0 && numbers[blockNumber] == Griddle.gate.nums[first][second][blockNumber];
	}

	private void fCheckNumber()
	{
        // A clue that passes no branch stays unanimated on this pass.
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
		else if (fPreviousNumPainted()||
				 fNextNumPainted())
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

	private void fPaint()
	{
		GV.GNA.fStartAnimation(first, second, blockNumber);
	}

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

    /// <summary>
    /// False when no group is stored at blockNumber; otherwise true if any other slot has a clue of
    /// that length.
    /// </summary>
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

    private bool fIsMaximum()
    {
        for(var i = 0; i < Griddle.gate.girdSize[gs]; i++)
        {
            if ((Griddle.gate.nums[first][second][i] != numbers[i] && Griddle.gate.nums[first][second][i] > numbers[blockNumber]))
                return false;
        }
        return true;
    }

    private bool fHasAnotherNext()
    {
        // Example: clue 3 at slot 2 in a line of 10 first tries the window starting at cell 6; a
        // cross at 6, 7 or 8 moves on to the start at 7.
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

    /// <summary>
    /// Clues 2,1,2 with numbers 2,1,0 at slot 0 give false, since slot 2 holds a clue of 2 with no
    /// matching group.
    /// </summary>
    private bool fAllPainted()
    {
        for (var i = 0; i < Griddle.gate.girdSize[gs]; i++)
        {
            if (Griddle.gate.nums[first][second][i] == numbers[blockNumber] && Griddle.gate.nums[first][second][i] != numbers[i])
                return false;
        }
        return true;
    }

	private bool fOnBoard()
	{
		// The first and the last index are at the edge.
		if (blockNumber == 0 || blockNumber == Griddle.gate.girdSize[gs] - 1)
			return true;

		#region Compare index to first and last blocks
		// Example: clue 2 at slot 5, the first positive clue, with cells 0 to 4 unmarked makes one
		// group of 5, which exceeds 2, so the trailing cells 9 down to 7 are checked; unmarked,
		// they form a group of 3 and the result is false.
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

	/// <summary>
	/// True only when the first positive clue sits at blockNumber; fIsLast does the same from the
	/// end.
	/// </summary>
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
