/*
 * Each frame, reports a changed fullscreen state to Options once, then records it.
 */
using UnityEngine;

public class FullScreenner : MonoBehaviour 
{
	
	void Update()
	{
		if(Screen.fullScreen != Options.FullScreen)
		{
			Options.fFullScreen(Screen.fullScreen);
			Options.FullScreen = Screen.fullScreen;
		}
	}
}
