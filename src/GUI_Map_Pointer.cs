/*
 * A hold-to-scroll map button. A short press moves the map once by speed. Holding past CLICK_DELAY
 * scrolls by speed per second and turns MapMove off so its dragging does not run at the same time.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class GUI_Map_Pointer : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
	public float speed;
	public MapMove MM;
	private bool move;
	
	private const float CLICK_DELAY=0.15f;
	
	public void OnPointerDown(PointerEventData eventData)
	{
		Invoke("fStartMove", CLICK_DELAY);		
	}
	
	private void fStartMove()
	{
		move=true;
		MM.enabled=false;
	}
	
	public void OnPointerUp(PointerEventData eventData)
	{
		// move is still false if released before the delayed fStartMove fired, so it counts as a
		// click; CancelInvoke then drops the pending call.
		if (move==false)
		{
			MM.fSetPosition(MM.maps[0].anchoredPosition.y+speed);
		}		
		CancelInvoke();
		
		move=false;		
		MM.enabled=true;
	}

	private void Update()
	{	
		if (Input.GetMouseButton(0))
		{
			if (move)
			{
				MM.fSetPosition(MM.maps[0].anchoredPosition.y+speed*Time.deltaTime);
			}
		}
		else
		{ 
			// Releasing anywhere, even off the button, ends the hold and turns MapMove back on.
			move=false;
			MM.enabled=true;
		}
	}
}
