/*
 * Shows or hides the help window, and toggles the shared pages parent together with either the
 * help or the rules pages.
 */
using UnityEngine;

public class HelpBtn : MonoBehaviour
{
	public GameObject window;
	public GameObject pages;

	public GameObject pagesHelp;
	public GameObject pagesRules;

	public void fShowHelp(bool b)
	{
		pages.SetActive(b);
		pagesHelp.SetActive(b);
	}

	public void fShowRules(bool b)
	{
		pages.SetActive(b);
		pagesRules.SetActive(b);
	}

	public void fShowWindow(bool b)
	{
		window.SetActive(b);
	}
}
