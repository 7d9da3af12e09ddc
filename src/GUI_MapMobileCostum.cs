/*
 * On mobile builds only, replaces the background sprite and hides every star object once at Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class GUI_MapMobileCostum : MonoBehaviour
{
	public Image back;
	public Sprite img;
	public GameObject[] stars;
	
	private void Start()
	{
		if (Status.isMobile)
		{
			back.sprite=img;
			
			for (int i=0; i<stars.Length; i++)
			{
				stars[i].SetActive(false);
			}
		}
	}
}
