/*
 * Counts correct answers on one page: each fAdd raises done, and once it reaches need the next
 * button appears, number labels take doneColor and text, if set, shows the localized finishText.
 * Buttons become clickable time seconds after each enable.
 */
using UnityEngine;

public class Tutorial_Page_Mobile : MonoBehaviour 
{
	public int need;
	public BoxCollider2D[] buttons;
	public GameObject buttonNext;
	public float time;
	public UnityEngine.UI.Text text;
	public string finishText;
	public TMPro.TextMeshPro[] numders;
	public Color readyColor;
	public Color doneColor;

	int done;

	void OnEnable()
	{
		Invoke("fEnableCollider", time);
	}

	void fEnableCollider()
	{
		for (int i = 0; i < buttons.Length; i++) 
		{
			buttons[i].enabled = true;	
		}
	}
	
	public void fAdd()
	{
		done++;
		fCheck();
	}

	public void fDoneText()
	{
		for (int i = 0; i < numders.Length; i++) 
		{
			numders[i].color = doneColor;
		}
	}

	void fCheck()
	{
		if(done >= need)
		{
			buttonNext.SetActive(true);
			fDoneText();
			if(text != null)
			{
				text.text = Localizator.fGetText(finishText);
			}
		}
	}
}
