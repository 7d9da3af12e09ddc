/*
 * Scrolls the map vertically by mouse drag, keeping every RectTransform in maps at one y clamped
 * to Min and Max. Start places the map at the look marker for fGetLevelMax's pack, offset by
 * shiftPosition. Input is ignored while a GMD window is open or the pointer is in the bottom
 * guiDownBorder fraction of the screen.
 */
using UnityEngine;

public class MapMove : MonoBehaviour {
	public float Min;
	public float Max;
	public float speed;
	
	public RectTransform[] maps;
	public GUI_MapData GMD;
	public RectTransform[] look;
    
	[Range(0, 1)]
	public float guiDownBorder;
	
	public float shiftPosition;
	
	private float basePos;
	private float endPos;
	private float startPos;
	
	private bool move;

	private const float EDITOR_SCREEN_HEIGHT=768f;
	
	private void Start()
	{
		fSetPosition(-look[LVL.gate.fGetLevelMax()[0]].anchoredPosition.y+shiftPosition);
	}
	
	private void Update()
	{
		if (GMD.fAnyWindowIsActive() || Input.mousePosition.y/Screen.height < guiDownBorder)
		{
			return;
		}
		
		if (Input.GetMouseButtonDown(0))
		{
            fStartMove();
		}

		// move is set only by a press that started outside the blocked area.
		if (Input.GetMouseButton(0) && move)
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
		move=true;
		basePos=maps[0].anchoredPosition.y;
		startPos=Input.mousePosition.y;
	}
	
	private void fMove()
	{
		endPos=Input.mousePosition.y;		
		// The pixel drag is scaled to a 768-unit height; e.g. a 540-pixel drag on a 1080-pixel
		// screen moves the map by 384.
		fSetPosition(basePos+(endPos-startPos)/Screen.height*EDITOR_SCREEN_HEIGHT);
	}
	
	private void fEndMove()
	{
		if (Input.GetMouseButtonUp(0)==false)
		{
			return;
		}
		
		move=false;
		basePos=maps[0].anchoredPosition.y;
		startPos=Input.mousePosition.y;
	}
	
	public void fSetPosition(float y)
	{
		foreach (RectTransform map in maps)
		{
			map.anchoredPosition = new Vector2(0, Mathf.Clamp(y, Min, Max));
		}
	}
}
