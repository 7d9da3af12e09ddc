/*
 * Represents one grid cell at X, Y and turns pointer events into paint actions on the shared
 * Griddle state. Awake picks a mobile or desktop ICell painter, which then handles hover, painting
 * and checking. fBeforeStart fills GDesc, GB and GCC, hides the sprites and sets MustPaint from
 * Griddle.gate.controlCells before the painter loads progress. Start restores booster state from
 * Griddle.gate.boostedCells and records the resulting sprite. fBreak decides when pointer input is
 * ignored, and fSetStartPoint begins a drag by writing start and end points into Griddle.gate.
 */
using UnityEngine;
using System.Collections;

public class GriddleCell : MonoBehaviour
{
	public int typeCell = Griddle.notPaint;

	public Transform cellTransform;

	public int X;

	public int Y;

	/// <summary>
	/// True when controlCells marks this cell as painted in the solution; set in fBeforeStart.
	/// </summary>
	public bool MustPaint;

	/// <summary>
	/// Set by the booster; a boosted cell has its collider turned off.
	/// </summary>
	public bool Boosted;

	[Header("Sprites")]
	public SpriteRenderer cell;

	public SpriteRenderer cellClone;

	public SpriteRenderer error;

	public SpriteRenderer shadow;

	public SpriteRenderer onHover;

	public Animator animator;

	public Animator animatorBlink;

	public TextMesh number;

	public MeshRenderer numberMesh;

	public SpriteRenderer blink;

	public SpriteRenderer paintCell;

	public Collider2D theCollider;

	public SpriteRenderer tutorialSelector;

	/// <summary>
	/// Sprite state captured at the end of Start, after any booster restore.
	/// </summary>
	public bool oldCellEnabled;

	public Sprite oldCellSprite;

	[HideInInspector]
	public Griddle_Desc GDesc;

	[HideInInspector]
	public Griddle_Bonus GB;

	[HideInInspector]
	public GriddleCellController GCC;

	private ValueOfColor V;

	private ValueOfColor V2;

	private ICell cellPainter;

	/// <summary>
	/// The share of the screen width at either edge where fBreak ignores input.
	/// </summary>
	private const float GRIDDLE_DEATH_ZONE = 0.01f;

	private void Awake()
	{
		cellPainter = Status.isMobile ? new GriddleCellPainterMobile(this) : new GriddleCellPainter(this);
	}

    /// <summary>
    /// Reads GDesc.Cross, so fBeforeStart must have run first. Solution cells only blink, while
    /// other cells are also shown as crosses.
    /// </summary>
    void Start() {
        if (Griddle.gate.boostedCells[this.X, this.Y])
        {
            this.Boosted = true;
            if (this.MustPaint)
            {
                this.blink.enabled = true;
                this.theCollider.enabled = false;
            }
            else
            {
                this.blink.enabled = true;
                this.theCollider.enabled = false;
                this.cell.enabled = true;

                this.cell.sprite = this.GDesc.Cross;
            }
        }

        oldCellEnabled = cell.enabled;
        oldCellSprite = cell.sprite;
    }

    private void Update()
	{
	}

	private void fSetArdessX(int x)
	{
		X = x;
	}

	private void fSetArdessY(int y)
	{
		Y = y;
	}

	private void fBeforeStart()
	{
		GDesc = Griddle_Desc.gate;
		GB = Griddle_Bonus.gate;
		GCC = GriddleCellController.gate;
		cell.enabled = false;
		shadow.enabled = false;
		onHover.enabled = false;
		numberMesh.enabled = false;
		MustPaint = Griddle.gate.controlCells[X, Y] == Griddle.paint;
		cellPainter.fLoadProgress();
	}

	/// <summary>
	/// Returns true when input must be ignored: the game is paused, a tutorial cell is allowed by
	/// none of the three masks, the pointer is in an edge zone, the grid is moving or zooming, or
	/// the controller's painting flag is set. Example: at a screen width of 1000 pixels, x below 10
	/// or above 990 is ignored.
	/// </summary>
	private bool fBreak()
	{
		if (Status.onPause)
		{
			return true;
		}
		if (Tutorial_Static.enable)
		{
			if (!Tutorial_Static.okAvaliable[X, Y])
			{
				if (!Tutorial_Static.crossAvaliable[X, Y])
				{
					if (!Tutorial_Static.avaliable[X, Y])
					{
						return true;
					}
				}
			}
		}
		if (Input.mousePosition.x < Screen.width * GRIDDLE_DEATH_ZONE || Input.mousePosition.x > Screen.width * (1 - GRIDDLE_DEATH_ZONE))
		{
			return true;
		}
		if (Griddle.gate.onMoved || Griddle.gate.onZoomed)
		{
			return true;
		}
		if (GriddleCellController.isPained)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Hover is dropped while paused or while the booster feedback is closing.
	/// </summary>
	private void OnMouseOver()
	{
		if (!Status.onPause && !Booster.gate.isCheking)
		{
			cellPainter.OnMouseOver();
		}
	}

	/// <summary>
	/// fBreak is tested before the optional delay and the drag flags after it, so a shift or click
	/// during the wait still cancels the start. Start and end both point at this cell, and a true
	/// cross argument clears isTypeCross and uses the plain hover sprite. With oneClick the paint
	/// ends at once, covering only this cell.
	/// </summary>
	public IEnumerator fSetStartPoint(bool cross, bool oneClick, float timeout = 0f)
	{
		if (fBreak())
		{
			yield break;
		}
		if (timeout > 0f)
		{
			yield return new WaitForSeconds(timeout);
		}
		if (!Griddle.gate.isShifted && !Griddle.gate.isCellClicked && !Griddle_Mover.cancelCellDelay)
		{
			Griddle.gate.startPoint[0] = X;
			Griddle.gate.startPoint[1] = Y;
			Griddle.gate.endPoint[0] = X;
			Griddle.gate.endPoint[1] = Y;
			Griddle.gate.isPaint = true;
			Griddle.gate.isStartPaint = true;
			Griddle.gate.isTypeCross = !cross;
			GCC.fShowShadow(X, Y);
			if (cross)
			{
				Griddle.gate.typeCellHover = GDesc.OnHover;
			}
			else
			{
				Griddle.gate.typeCellHover = GDesc.OnHoverCross;
			}
			if (oneClick)
			{
				GCC.fEndPaint();
			}
		}
	}

	private void OnMouseDown()
	{
		Griddle_Button_Menu.gate.isPaint = true;
		error.enabled = false;
	}

	private void OnMouseUp()
	{
		Griddle_Button_Menu.gate.isPaint = false;
	}

	/// <summary>
	/// While painting, moving over a cell makes it the new end point.
	/// </summary>
	private void OnMouseEnter()
	{
		if (!fBreak())
		{
			if (Griddle.gate.isPaint)
			{
				Griddle.gate.endPoint[0] = X;
				Griddle.gate.endPoint[1] = Y;
				GCC.fEndPointType();
			}
		}
	}

	private void OnMouseExit()
	{
		if (!Griddle.gate.isPaint)
		{
		}
	}

	/// <summary>
	/// isTypeCross selects which entry of paintType is the mouse button to test; the clone is
	/// hidden only while that button is held.
	/// </summary>
	public void fClear()
	{
		onHover.enabled = false;
		onHover.sprite = GDesc.Null;
		numberMesh.enabled = false;
		number.text = string.Empty;
		int type;
		if (!Griddle.gate.isTypeCross)
		{
			type = 0;
		}
		else
		{
			type = 1;
		}
		if (Input.GetMouseButton(Griddle.gate.paintType[type]))
		{
			cellClone.enabled = false;
		}
	}

	public void fSelected()
	{
		onHover.enabled = false;
		onHover.sprite = GDesc.OnHover;
	}

	/// <summary>
	/// Shows the shadow sprite on cells that share the row or column of x, y and a blank sprite
	/// elsewhere. Example: for 2, 3 the cell 2, 5 is shaded and the cell 4, 5 is not.
	/// </summary>
	public void fSetShadow(int x, int y)
	{
		shadow.enabled = true;
		shadow.sprite = (((X != x && Y != y) ? GDesc.Null : GDesc.Shadow));
	}

	public void fHideShadow()
	{
		shadow.enabled = false;
		shadow.sprite = GDesc.Null;
	}

	public void fLetsPaint(float timeout)
	{
		cellPainter.fLetsPaint(timeout);
	}

	public void fLetsPaintToltip(float timeout)
	{
		cellPainter.fLetsPaintToltip(timeout);
	}

	public void fCheck()
	{
		cellPainter.fCheck();
	}
    /// <summary>
    /// The delay argument is set to zero, then the color steps toward white 0.025 × Const.frameRate
    /// times, one Const.timeStep apart, before the clone is hidden.
    /// </summary>
    public IEnumerator fShowSprite(float wait)
    {
        wait = 0;

        Color target = Color.white;
        yield return new WaitForSeconds(wait);
        Value V = new Value();
        V.fSetSpeed(cell.color, target, 0.025f);

        for (int i = 0; i < 0.025f * Const.frameRate; i++)
        {
            yield return new WaitForSeconds(Const.timeStep);
            cell.color = V.fMoveTowards(cell.color, target);
        }

        cellClone.enabled = false;
    }

    /// <summary>
    /// Ends interaction by clearing the shadow and hover and disabling the collider.
    /// </summary>
    public void fFinish()
	{
		shadow.enabled = false;
		shadow.sprite = GDesc.Null;
		fClear();
		theCollider.enabled = false;
	}

	/// <summary>
	/// Shows the paint sprite and fades it to transparent over 0.6 × Const.frameRate steps, then
	/// hides it and resets the color to opaque white.
	/// </summary>
	public IEnumerator fBlink()
	{
		cell.enabled = true;
		cell.sprite = GDesc.Paint;
		cell.color = Color.white;
		Color target = new Color(1f, 1f, 1f, 0f);
		Value V = new Value();
		V.fSetSpeed(cell.color, target, 0.6f);
		for (int i = 0; i < 0.6f * Const.frameRate; i++)
		{
			cell.color = V.fMoveTowards(cell.color, target);
			yield return new WaitForSeconds(Const.timeStep);
		}
		cell.enabled = false;
		cell.sprite = GDesc.Null;
		cell.color = Color.white;
	}

	public void fTutorailShowCell(bool b)
	{
		cell.enabled = true;
		if (b)
		{
			cell.sprite = GDesc.Paint;
		}
		else
		{
			cell.sprite = GDesc.Cross;
		}
	}

	public void fBlinkBoard()
	{
		tutorialSelector.enabled = true;
		tutorialSelector.sprite = GDesc.tutorialBoard;
	}

	public void fResetSprites()
	{
		cell.enabled = false;
		cell.sprite = GDesc.Null;
	}

	public void fResetBoard()
	{
		tutorialSelector.enabled = false;
		tutorialSelector.sprite = GDesc.Null;
	}

	public void fSetEndPoint(int i)
	{
		onHover.enabled = false;
		onHover.sprite = GDesc.OnHover;
		numberMesh.enabled = false;
		number.text = string.Empty;
		GCC.fShowShadow(X, Y);
	}

	/// <summary>
	/// Increments the special money count and spawns its effect at this cell's position.
	/// </summary>
	public void fUseBonusMoney()
	{
		SpecialMoney.moneyNum++;
		GDesc.fSpawnSpecialMoney(transform.position);
	}
}
