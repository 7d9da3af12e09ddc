/*
 * Fits the orthographic camera to the screen and redoes it whenever fullscreen toggles.
 */
using UnityEngine;

public class Zoomer : MonoBehaviour 
{
	public Camera cam;
	public float baseSize;

	bool fullScreen;

	const float EDITOR_WIDTH = 16f;
	const float EDITOR_HEIGHT = 9f;

	void Awake()
	{
		SetZoom();
	}
	
	void SetZoom()
	{
		float Width = Screen.width;
		float Height = Screen.height;
		
		var minAspect = EDITOR_WIDTH / EDITOR_HEIGHT;
		if (Width / Height <= minAspect) 
		{
			// Narrower than 16:9 raises the size to keep the width: at 4:3, size is 1.333 times
			// baseSize.
			cam.orthographicSize = minAspect * baseSize / (Width / Height);
		}else
		{
			cam.orthographicSize = baseSize;
		}

	}

	void Update()
	{
		if(Screen.fullScreen != fullScreen)
		{
			SetZoom();
			fullScreen = Screen.fullScreen;
		}
	}
	
}
