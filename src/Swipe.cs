/*
 * On mobile builds, turns horizontal drags into page changes on HC or TR through ISwipe; elsewhere
 * it destroys itself at Start. TR takes precedence when both are set.
 */
using UnityEngine;

public class Swipe : MonoBehaviour
{
	public HelpController HC;
	public TrophiesRoom TR;
	private ISwipe swipe;
	private float endPos, startPos;

	private const float DISTANCE = 50;
	
	private void Start()
	{
		if (Status.isMobile==false)
		{
			Destroy(this);
		}
		else
		{
			if (HC!=null)
			{
				swipe=HC;
			}
			
			if (TR!=null)
			{
				swipe=TR;
			}
		}		
	}
	
	private void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
			fStartMove();
		}

		if (Input.GetMouseButton(0))
		{
			fMove();
		}

		if (Input.GetMouseButtonUp(0))
		{
			fEndMove();
		}
	}

	private void fStartMove()
	{
		startPos=Input.mousePosition.x;
	}

	private void fMove()
	{
		endPos=Input.mousePosition.x;
	}

	private void fEndMove()
	{		
		// A leftward drag gives a positive value; e.g. from x 400 to 320 is 80, beyond 50, so the
		// next page opens. A drag beyond 50 the other way opens the previous page.
		float value=startPos-endPos;
		
		if (value>DISTANCE)
		{
			swipe.fNextPage();
		}

		if (value<-DISTANCE)
		{
			swipe.fPreviousPage();
		}
		
	}
}
