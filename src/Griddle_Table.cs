/*
 * Moves the left and top clue tables between their normal parents and alternate parents when the
 * board's collider overlaps objects named BorderLeft or BorderUp. Attaching keeps world position
 * by reapplying the position saved on trigger enter; while attached, Update lets each table follow
 * its old parent along a single axis, and once released Update snaps it back to its stored local
 * position. fAwake must run first: it sets gate and enable, and without enable every trigger
 * handler returns early.
 */
using UnityEngine;
using System.Collections.Generic;

public class Griddle_Table : MonoBehaviour
{
	public static Griddle_Table gate;
	public bool inTrigger;

	public bool leftTrigger;
	public bool upTrigger;

	public GameObject newParentLeft;
	public GameObject oldParentLeft;
	public GameObject newParentUp;
	public GameObject oldParentUp;

	public bool enable = false;

	public bool enableLeft;
	public bool enableUp;

	public BoxCollider collider;

	public Transform leftBorder;
	public Transform upBorder;

	public Griddle_Move mover;

	private Vector3 baseLocalPositionLeft;
	private Vector3 baseLocalPositionUp;

	private Vector3 offsetLeft;
	private Vector3 offsetUp;

	public GameObject leftNumberTables; 	// el25
	public List<GameObject> leftNumberTable = new List<GameObject>();
	public GameObject upNumberTables;		// el25
	public List<GameObject> upNumberTable = new List<GameObject>();

	// Позиция таблиц относительно border-а
	private Vector3 tempLeft;
	private Vector3 tempUp;

	/// <summary>
	/// Takes effect on the next trigger callback; turning a side on while already overlapping
	/// attaches it through OnTriggerStay.
	/// </summary>
	public void fEnableLeft()
	{
		enableLeft = !enableLeft;
	}

	public void fEnableUp()
	{
		enableUp = !enableUp;
	}

	public void fAwake()
	{
		gate = this;
		enable = true;

		// el25 таблицы должны отображаться под одним то же скейлом
		newParentLeft.transform.localScale = oldParentLeft.transform.localScale;
		newParentUp.transform.localScale = oldParentUp.transform.localScale;
	}

	void Start()
	{
		// Size grows with the grid plus a fixed 2.8, then shrinks by three times how far each
		// border's scale is below 1; a border x scale of 0.9 removes 0.3.
		float lenLeft = (float)(Griddle.gate.girdSize[0] / Const.ROWS_IN_DESK + 2.8);
		float lenUp = (float)(Griddle.gate.girdSize[1] / Const.ROWS_IN_DESK + 2.8);

		// Размер collider-а
		collider.size = new Vector3(
			lenLeft - (1 - leftBorder.localScale.x) * 3,
			lenUp 	- (1 - upBorder.localScale.y) * 3,
			collider.size.z);

		// Оригинальная позиция таблиц ел
		baseLocalPositionLeft = leftNumberTables.transform.localPosition; 
		baseLocalPositionUp = upNumberTables.transform.localPosition;

		// Расстояние у между объектами
		offsetLeft = oldParentLeft.transform.position - leftNumberTables.transform.position;
		offsetUp = oldParentUp.transform.position - upNumberTables.transform.position;
	}

	void OnMouseDown()
	{
		mover.fOnMouseDown();
	}

	void OnMouseUp()
	{
		mover.fOnMouseUp();
	}

	void Update()
	{
		// На всякий случай сброс позиции
		if (!leftTrigger && leftNumberTables.transform.localPosition != baseLocalPositionLeft)
		{
			leftNumberTables.transform.localPosition = baseLocalPositionLeft;
		}
		if (!upTrigger && upNumberTables.transform.localPosition !=baseLocalPositionUp)
		{
			upNumberTables.transform.localPosition = baseLocalPositionUp;
		}
		// Перемещение позиции таблиц ел
		if (inTrigger)
		{
			// The left table follows only vertically and the top table only horizontally, each
			// keeping its other coordinates.
			if (leftTrigger)
			{
				leftNumberTables.transform.position = new Vector3(
					leftNumberTables.transform.position.x,
					(oldParentLeft.transform.position - offsetLeft).y,
					leftNumberTables.transform.position.z);
			}

			if (upTrigger)
			{
				upNumberTables.transform.position = new Vector3(
					(oldParentUp.transform.position - offsetUp).x,
					upNumberTables.transform.position.y,
					upNumberTables.transform.position.z);
			}
		}
	}

	void OnTriggerStay(Collider other)
	{
		if (!enable)
			return;

		// The !leftTrigger guard attaches only once, reusing the position saved by the last
		// OnTriggerEnter.
		if (other.gameObject.name == "BorderLeft" && enableLeft && !leftTrigger)
		{
			inTrigger = true;
			leftTrigger = true;
			// positions
			leftNumberTables.transform.SetParent(newParentLeft.transform, false);
			leftNumberTables.transform.position = tempLeft;
		}
		if (other.gameObject.name == "BorderUp" && enableUp && !upTrigger)
		{
			inTrigger = true;
			upTrigger = true;
			// positions
			upNumberTables.transform.SetParent(newParentUp.transform, false);
			upNumberTables.transform.position = tempUp;
		}
	}

	void OnTriggerEnter(Collider other)
	{
		// Saved before the enable check, so a later Stay attach has a current value.
		tempLeft = leftNumberTables.transform.position;
		tempUp = upNumberTables.transform.position;

		if (!enable)
			return;

		if (other.gameObject.name == "BorderLeft" && enableLeft)
		{
			inTrigger = true;
			leftTrigger = true;
			// positions
			leftNumberTables.transform.SetParent(newParentLeft.transform, false);
			leftNumberTables.transform.position = tempLeft;
		}
		if (other.gameObject.name == "BorderUp" && enableUp)
		{
			inTrigger = true;
			upTrigger = true;
			// positions
			upNumberTables.transform.SetParent(newParentUp.transform, false);
			upNumberTables.transform.position = tempUp;
		}
	}

	void OnTriggerExit(Collider other)
	{
		if (!enable)
			return;

		// Exit detaches regardless of enableLeft or enableUp; inTrigger clears only once both
		// sides are free.
		if (other.gameObject.name == "BorderLeft" || other.gameObject.name == "BorderUp")
		{
			if (other.gameObject.name == "BorderLeft")
			{
				leftTrigger = false;
				leftNumberTables.transform.SetParent(oldParentLeft.transform, false);
			}
			if (other.gameObject.name == "BorderUp")
			{
				upTrigger = false;
				upNumberTables.transform.SetParent(oldParentUp.transform, false);
			}

			if (!leftTrigger && !upTrigger)
			{
				inTrigger = false;
			}
		}
	}
}
