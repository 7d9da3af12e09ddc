/*
 * On mobile, hides the full-screen and cursor controls at Awake and shifts the remaining items by
 * Inspector offsets; credits reuses the help offset.
 */
using UnityEngine;

public class GUI_Options_Platform : MonoBehaviour 
{
	public GameObject fullScreen;
	public GameObject gameCursor;
	public RectTransform musick;
	public RectTransform sound;
	public RectTransform help;
	public RectTransform credits;
	public Vector3 musickPosition;
	public Vector3 soundPosition;
	public Vector3 helpPosition;

	void Awake()
	{
		if(Status.isMobile)
		{
			fullScreen.SetActive(false);
			gameCursor.SetActive(false);
			musick.localPosition += musickPosition;
			sound.localPosition += soundPosition;
			help.localPosition += helpPosition;
			credits.localPosition += helpPosition;
		}
	}
}
