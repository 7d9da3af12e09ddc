/*
 * Coroutines for tutorial animations: blinking grid cells, arrows bouncing between two points, and
 * a pointer that loops through paint, cross and canceler demonstrations on cells of Griddle.gate.
 * The looping ones never end on their own, hold their timer while Status.onPause is set, and count
 * one tick per Const.timeStep wait, comparing ticks with seconds times Const.frameRate. Movement
 * goes through Value objects, set up with start, end and time before each leg and stepped with
 * fMoveTowards.
 */
using UnityEngine;
using System.Collections;

public class Tutorial_Animations : MonoBehaviour
{
	/// <summary>
	/// The last cell blinked; fBlink compares against it so two blinks in a row never hit the same
	/// cell.
	/// </summary>
	int savedX;
	int savedY;
	int x;
	int y;

	public Sprite handCrossNormal;
	public Sprite handCrossClicked;

	public Griddle_CancelPaint GCP;
	public GriddleCellController GCC;


	public IEnumerator fCellBlinked()
	{
		int count = 10;
		for (int i = 0; i < count; i++) 
		{
			fBlink();
			yield return new WaitForSeconds(0.15f);
		}
	}

	void fBlink()
	{
		// Both pairs start at zero, so the first pick is never cell (0, 0); the loop redraws until
		// the pick differs from the last one in at least one coordinate.
		while (savedX == x && savedY == y) 
		{
			x = UnityEngine.Random.Range(0, Griddle.gate.girdSize[0]);
			y = UnityEngine.Random.Range(0, Griddle.gate.girdSize[1]);
		}
		savedX = x;
		savedY = y;
		Griddle.gate.cellsScript[x, y].StartCoroutine(Griddle.gate.cellsScript[x, y].fBlink());
	 }

	public IEnumerator fArrowAnim(Transform[] arrow, Vector3[] min, Vector3[] max)
	{
		float time = 1;
		Value[] V = new Value[min.Length];
		for (int i = 0; i < min.Length; i++) 
		{
			V[i] = new Value();	
			V[i].fSetSpeed(min[i], max[i], time);
			arrow[i].localPosition = min[i];

		}
		// target starts as the max array itself, so the swap below compares array references, not
		// contents.
		Vector3[] target = max;
		int timer = 0;

		while(true)
		{
			if(Status.onPause)
			{
				yield return null;
				continue;
			}

			for (int i = 0; i < min.Length; i++) 
			{
				arrow[i].localPosition = V[i].fMoveTowards(arrow[i].localPosition, target[i]);
			}

			timer++;
			// With time 1 and a frame rate of 60, target flips every 60 ticks, whether or not the
			// arrows have arrived.
			if(timer >= time * Const.frameRate)
			{
				if(target == min)
				{
					target = max;

				}else
				{
					target = min;
				}
				timer = 0;
			}
			yield return new WaitForSeconds(Const.timeStep);

		}
	}

	public IEnumerator fArrowAnim(RectTransform[] arrow, Vector2 min, Vector2 max)
	{
		float time = 1;
		// Same motion as the other overload, but with one min and max for only the first
		// RectTransform; further entries in arrow are left alone.
		Value[] V = new Value[1];
		for (int i = 0; i < 1; i++) 
		{
			V[i] = new Value();	
			V[i].fSetSpeed(min, max, time);
			arrow[i].anchoredPosition = min;
			
		}
		Vector2 target = max;
		int timer = 0;
		
		while(true)
		{
			if(Status.onPause)
			{
				yield return null;
				continue;
			}
			
			for (int i = 0; i < 1; i++) 
			{
				arrow[i].anchoredPosition = V[i].fMoveTowards(arrow[i].anchoredPosition, target);
			}
			
			timer++;
			if(timer >= time * Const.frameRate)
			{
				if(target == min)
				{
					target = max;
					
				}else
				{
					target = min;
				}
				timer = 0;
			}
			yield return new WaitForSeconds(Const.timeStep);
		}
	}

	/// <summary>
	/// Walks a 10 by 10 block, calling fBlinkBoard on each cell whose array value is above zero,
	/// then yields once and ends.
	/// </summary>
	public IEnumerator fBlinkBoard(int[,] array)
	{
		for (int i = 0; i < 10; i++) 
		{
			for (int j = 0; j < 10; j++) 
			{
				if(array[i, j] > 0)
				{
					Griddle.gate.cellsScript[i, j].fBlinkBoard();
				}
			}
		}
		yield return null;
	}

	public IEnumerator fShowHowPaint(int[] xx, int[] yy, Transform t, SpriteRenderer r, Vector3[] steps)
	{
		for (int i = 0; i < xx.Length; i++) 
		{
			Griddle.gate.cellsScript[xx[i], yy[i]].fResetSprites();
		}
		r.sprite = handCrossNormal;
		float time = 1;
		Value V = new Value();
		V.fSetSpeed(steps[0], steps[1], time);
		t.localPosition = steps[0];
		Vector3 target = steps[1];

		int cell = 0;

		int timer = 0;
		
		while(true)
		{
			if(Status.onPause)
			{
				yield return null;
				continue;
			}
			
			t.localPosition = V.fMoveTowards(t.localPosition, target);

			// While heading to steps[2], the cell at index `cell` lights once timer passes (1 +
			// cell*0.1) seconds' worth of frames. For example, the third cell (cell = 2) lights at
			// 1.2*frameRate.
			if(target == steps[2] && timer >= (1 + cell * 0.1f) * Const.frameRate)
			{
				// cell keeps counting past the last cell, so this guard stops an out-of-range index.
				if(cell < xx.Length)
				{
					Griddle.gate.cellsScript[xx[cell], yy[cell]].fTutorailShowCell(true);
				}
				cell++;
			}

			if(timer >= 0.5f * Const.frameRate && t.localPosition == target && target == steps[0])
			{
				r.sprite = handCrossClicked;
				Griddle.gate.cellsScript[xx[0], yy[0]].fTutorailShowCell(true);
			}

			// Legs: reach steps[1] and wait for one second's worth of ticks, then head to
			// steps[2]; reach it after two seconds' worth and head to steps[3]; after 2.5 seconds'
			// worth, jump back to steps[0] and restart with the cells cleared.
			if(timer >= time * 1f * Const.frameRate && t.localPosition == target && target == steps[1])
			{
				target = steps[2];
				V.fSetSpeed(t.localPosition, target, time);
			}

			if(timer >= time * 2f * Const.frameRate && t.localPosition == target && target == steps[2])
			{
				target = steps[3];
				V.fSetSpeed(t.localPosition, target, time);
			}

			if(timer >= time * 2.5f * Const.frameRate && t.localPosition == target && target == steps[3])
			{
				t.localPosition = steps[0];
				target = steps[1];
				V.fSetSpeed(steps[0], target, time);
				timer = 0;
				cell = 0;

				for (int i = 0; i < xx.Length; i++) 
				{
					Griddle.gate.cellsScript[xx[i], yy[i]].fResetSprites();
				}
				r.sprite = handCrossNormal;
			}
			timer++;
			yield return new WaitForSeconds(Const.timeStep);
		}
	}

	/// <summary>
	/// A fixed timeline on one counter: press and show the cell at 1 second, lift to local (0, 20,
	/// 0) at 2, return at 3, press and call fTutorailShowCell(false) at 4, lift at 5, reset the
	/// cell at 5.5, restart at 6. step lets each action fire once while its timer test stays true.
	/// </summary>
	public IEnumerator fShowHowCross(int xx, int yy, Transform t, SpriteRenderer r, Vector3 steps)
	{

		Griddle.gate.cellsScript[xx, yy].fResetSprites();

		float time = 1;
		t.localPosition = steps;

		int step = 0;
		int timer = 0;
		
		while(true)
		{
			if(Status.onPause)
			{
				yield return null;
				continue;
			}

			if(timer >= time * 1f * Const.frameRate && step == 0)
			{
				r.sprite = handCrossClicked;
				Griddle.gate.cellsScript[xx, yy].fTutorailShowCell(true);
				step = 1;
			}

			if(timer >= time * 2f * Const.frameRate && step == 1)
			{
				t.localPosition = Vector3.up * 20;
				step = 2;
			}

			if(timer >= time * 3f * Const.frameRate && step == 2)
			{
				r.sprite = handCrossNormal;
				t.localPosition = steps;
				step = 3;
			}

			if(timer >= time * 4f * Const.frameRate && step == 3)
			{
				r.sprite = handCrossClicked;
				Griddle.gate.cellsScript[xx, yy].fTutorailShowCell(false);
				step = 4;
			}

			if(timer >= time * 5f * Const.frameRate && step == 4)
			{
				t.localPosition = Vector3.up * 20;
				step = 5;
			}

			if(timer >= time * 5.5f * Const.frameRate && step == 5)
			{
				Griddle.gate.cellsScript[xx, yy].fResetSprites();
				step = 6;
			}


			if(timer >= time * 6f * Const.frameRate && step == 6)
			{
				t.localPosition = steps;
				r.sprite = handCrossNormal;
				step = 0;
				timer = 0;
			}
			timer++;
			yield return new WaitForSeconds(Const.timeStep);
		}
	}

	/// <summary>
	/// Same timeline as fShowHowCross stretched to nine seconds: after the lift at 5, the hand
	/// returns at 6, presses again at 7 while the cell is reset, lifts at 8 and restarts at 9.
	/// </summary>
	public IEnumerator fShowHowUseCanceler(int xx, int yy, Transform t, SpriteRenderer r, Vector3 steps)
	{
		
		Griddle.gate.cellsScript[xx, yy].fResetSprites();
		
		float time = 1;
		t.localPosition = steps;
		
		int step = 0;
		int timer = 0;
		
		while(true)
		{
			if(Status.onPause)
			{
				yield return null;
				continue;
			}
			
			if(timer >= time * 1f * Const.frameRate && step == 0)
			{
				r.sprite = handCrossClicked;
				Griddle.gate.cellsScript[xx, yy].fTutorailShowCell(true);
				step = 1;
			}
			
			if(timer >= time * 2f * Const.frameRate && step == 1)
			{
				t.localPosition = Vector3.up * 20;
				step = 2;
			}
			
			if(timer >= time * 3f * Const.frameRate && step == 2)
			{
				r.sprite = handCrossNormal;
				t.localPosition = steps;
				step = 3;
			}
			
			if(timer >= time * 4f * Const.frameRate && step == 3)
			{
				r.sprite = handCrossClicked;
				Griddle.gate.cellsScript[xx, yy].fTutorailShowCell(false);
				step = 4;
			}
			
			if(timer >= time * 5f * Const.frameRate && step == 4)
			{
				t.localPosition = Vector3.up * 20;
				step = 5;
			}
			
			if(timer >= time * 6f * Const.frameRate && step == 5)
			{
				t.localPosition = steps;
				r.sprite = handCrossNormal;
				step = 6;
			}
			
			if(timer >= time * 7f * Const.frameRate && step == 6)
			{
				r.sprite = handCrossClicked;
				Griddle.gate.cellsScript[xx, yy].fResetSprites();
				step = 7;
			}
			
			
			if(timer >= time * 8f * Const.frameRate && step == 7)
			{
				t.localPosition = Vector3.up * 20;
				step = 8;
			}

			if(timer >= time * 9f * Const.frameRate && step == 8)
			{
				t.localPosition = steps;
				r.sprite = handCrossNormal;
				step = 0;
				timer = 0;
			}
			timer++;
			yield return new WaitForSeconds(Const.timeStep);
		}
	}

	/// <summary>
	/// Desktop demo: the pointer moves to steps[1] while marking cells (x, y[row]), then to
	/// steps[2] with the second mouse sprite, triggers GCP.fOnEnter and finally clears the grid and
	/// restarts. render may be null; otherwise mouses needs two sprites.
	/// </summary>
	public IEnumerator fShowHowUseCancelerPC(int x, int[] y, Transform t, Vector3[] steps, SpriteRenderer render, Sprite[] mouses)
	{
		float time = 1;
		Value V = new Value();
		V.fSetSpeed(steps[0], steps[1], time);
		t.localPosition = steps[0];
		Vector3 target = steps[1];
		
		int row = 0;
		
		int timer = 0;
		
		while(true)
		{
			if(Status.onPause)
			{
				yield return null;
				continue;
			}
			
			t.localPosition = V.fMoveTowards(t.localPosition, target);
			
			timer++;
			
			// With y of length 4 and a frame rate of 60 the divisor is 15, so marks land on ticks
			// 15, 30, 45 and 60, numbered from 1. y.Length must not exceed time times frameRate,
			// or the divisor truncates to zero.
			if(target == steps[1] && timer % (int)(time/y.Length * Const.frameRate) == 0)
			{
				if(row < y.Length)
				{
					Griddle.gate.cellsScript[x, y[row]].fSetEndPoint(row + 1);
				}
				row++;
			}
			
			if(timer >= (time + 0.5f) * Const.frameRate && t.localPosition == target && target == steps[1])
			{
				target = steps[2];
				V.fSetSpeed(t.localPosition, target, time);
				if(render != null){render.sprite = mouses[1];}
			}

			// From 2.4 seconds' worth of ticks until the reset at 2.75, fOnEnter is called on
			// every tick.
			if(timer >= ((time * 2) + 0.4f) * Const.frameRate)
			{
				GCP.fOnEnter();
			}

			if(timer >= ((time * 2) + 0.5f + 0.25f) * Const.frameRate){
				t.localPosition = steps[0];
				target = steps[1];
				V.fSetSpeed(steps[0], target, time);
				timer = 0;
				row = 0;
				if(render != null){render.sprite = mouses[0];}

				// The reset undoes the demo: painting is switched off, GCC clears all cells and
				// GCP's fOnExit runs.
				Griddle.gate.isPaint = false;
				GCC.fClearAll();
				GCP.fOnExit();
			}
			yield return new WaitForSeconds(Const.timeStep);
		}
	}

}
