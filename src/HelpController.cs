/*
 * Drives a paged help panel: fIsHelpPage picks the help or rules page set, lays out and highlights
 * its pagination dots and updates the arrow buttons. A page change sets a scroll target and
 * enables the component so FixedUpdate slides the page strip there, disabling itself on arrival.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class HelpPages
{
	public RectTransform pages;

	public int maxPage;
	public int page;	
}
	
public class HelpController : MonoBehaviour, ISwipe
{
	[Header("Objects")]
	public GameObject pagesEnablePC;
	public GameObject pagesEnableMobile;

	public RectTransform pagesHelp;
	public RectTransform pagesRules;

	[Header("Var")]
	public int pagePC;
	public int pageMobile;

	public HelpPages hpHelp;
	public HelpPages hpRules;

	public HelpPages HP;

	public Vector2 pageStep;
	public float scrollTime;

	private ValueOfVector3 V;
	private Vector2 target;

	public GUI_ButtonState btnPrevious;
	public GUI_ButtonState btnNext;

	[Header("Paginations")]
	public Pagin[] paginations;
	public Vector2 paginationsStart;
	public float paginationsSize;
	public float paginationsLength;

	public Sprite paginationsOn;
	public Sprite paginationsOff;

	public Text header;

	public LoaderBar loaderBar;

	public void fIsHelpPage(bool help)
	{
		HP = help?hpHelp:hpRules;

		header.text = help? Localizator.fGetText("help_btn_solving"):Localizator.fGetText("help_btn_gameplay");

		fPaginations();
		fPageEnabled();
	}

	private void fPaginations()
	{
		// Centres the visible dots: length 200, 4 pages and dot size 20 give posX 60, putting dot
		// i at start x plus 70 plus 20 times i.
		float posX = (paginationsLength - HP.maxPage * paginationsSize) / 2;

		for (int i = 0; i < paginations.Length; i++)
		{
			if (i < HP.maxPage)
			{
				paginations[i].obj.SetActive(true);
			}
			else
			{
				paginations[i].obj.SetActive(false);
			}

			if (i == HP.page)
			{
				paginations[i].img.sprite = paginationsOn;
			}
			else
			{
				paginations[i].img.sprite = paginationsOff;
			}
			paginations[i].rect.anchoredPosition = new Vector2(paginationsStart.x + posX + paginationsSize / 2 + paginationsSize * i, paginationsStart.y);
		}
	}

	void Start()
	{
		if (!Status.isMobile)
		{
			pagesEnablePC.SetActive(true);
		}
		else
		{
			pagesEnableMobile.SetActive(true);
		}
			// Only the rules page count depends on platform; disabling the component keeps
			// FixedUpdate idle until a page change.
			hpRules.maxPage = (!Status.isMobile) ? pagePC : pageMobile;
		this.enabled = false;
	}

	public void fPreviousPage()
	{
		if (HP.page > 0)
		{
			fSetPage(HP.page - 1);
		}
	}

	public void fNextPage()
	{
		if (HP.page < HP.maxPage - 1)
			fSetPage(HP.page + 1);
	}

	public void fSetPage(int newPage)
	{
		if (HP.page != newPage)
		{
			// Sprites swap before HP.page changes because the old index is needed to turn its dot
			// off; newPage must be a valid paginations index.
			paginations[newPage].img.sprite = paginationsOn;
			paginations[HP.page].img.sprite = paginationsOff;
			HP.page = newPage;
			// Example: page 2 with pageStep (400, 0) targets x -800.
			target = pageStep * -HP.page;
			V = new ValueOfVector3(HP.pages.anchoredPosition, target, scrollTime);
			this.enabled = true;
		}
		fPageEnabled();
	}

	private void fPageEnabled()
	{
		btnNext.enabled = HP.page < HP.maxPage - 1;
		btnPrevious.enabled = HP.page > 0;
	}

	void FixedUpdate()
	{
		// The component disables itself only when the position equals target exactly.
		if (HP.pages.anchoredPosition != target)
		{
			HP.pages.anchoredPosition = V.fMoveTowards(HP.pages.anchoredPosition);
		}
		else
		{
			this.enabled = false;
		}
	}

	// Скрипт на главный экран с туториалом
	public void fGoTutorial()
	{
		// Without a loader bar the scene loads directly.
		if (loaderBar == null)
		{
			SceneManager.fLoadScene(Scenes.tutorial);
		}
		else
		{
			loaderBar.fLoadLevel(Scenes.tutorial);
		}
	}
}
