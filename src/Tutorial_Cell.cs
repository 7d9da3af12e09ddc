/*
 * One tutorial cell that shows a paint mark, a cross or neither, chosen by status 0, 1 or -1. When
 * the shown mark matches what the cell expects through painted or crossed, its button turns off,
 * blick appears and the page's counter advances.
 */
using UnityEngine;

public class Tutorial_Cell : MonoBehaviour 
{
	public Tutorial_Page_Mobile mainPage;
	public BoxCollider2D button;
	public GameObject paint;
	public GameObject cross;
	public GameObject final;
	public GameObject blick;
	public bool painted;
	public bool crossed;

	int status = -1;

	public void fDown()
	{
		status++;
		// Cycle: -1, 0, 1, then back to -1.
		if(status > 1){status = -1;}
		fSwitch();
	}

	public void fDone()
	{
		if(painted)
		{
			status = 0;
		}else
		{
			status = 1;
		}
		fSwitch();
	}

	void OnMouseOver()
	{
		if(Input.GetMouseButtonDown(0))
		{
			status = 0;
			fSwitch();

		}else if(Input.GetMouseButtonDown(1))
		{
			status = 1;
			fSwitch();
		}
	}

	void fSwitch()
	{
		paint.SetActive(false);
		cross.SetActive(false);

		switch(status)
		{
			case 0:
				paint.SetActive(true);
				break;

			case 1:
				cross.SetActive(true);
				break;

		}

		if(status == 0 && painted)
		{
			button.enabled = false;
			blick.SetActive(true);
			mainPage.fAdd();
		}
		if(status == 1 && crossed)
		{
			button.enabled = false;
			blick.SetActive(true);
			mainPage.fAdd();
		}

	}

}
