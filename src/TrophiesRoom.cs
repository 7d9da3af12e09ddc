/*
 * Builds the trophy gallery screen and pages through it. Start lays out trophy cells and their
 * tooltip cells in a grid of trophiesPerLine by trophiesPerColum per page across maxPage pages,
 * then sets up the pagination dots. The page buttons move a target offset and re-enable the
 * component. FixedUpdate then slides the pages container toward that target, keeps the tooltip
 * container at the same position, and disables itself on arrival. Cells are configured through
 * TrophieObj.gate, which the freshly instantiated prefab's Awake has just set.
 */
using UnityEngine;
using UnityEngine.UI;

public class TrophiesRoom : MonoBehaviour, ISwipe
{
	[Header("trophie")]
    public GameObject trophie;
    public RectTransform pages;
    public Vector2 trophieBasePos;
    public Vector2 trophieStep;
    public Sprite lockedTrophie;
    [Header("toltip")]
    public GameObject toltipObj;
    public RectTransform toltip;
    public Vector2 toltipBasePos;
    public Vector2 toltipStep;
    [Header("Units")]
    public int trophiesPerLine;
    public int trophiesPerColum;
    public int maxPage;
    public Vector2 pageStep;
    public float scrollTime;
    /// <summary>
    /// Interpolator for the current scroll; it is created on each page change and read by
    /// FixedUpdate.
    /// </summary>
    private ValueOfVector3 V;
    /// <summary>
    /// Hover handler from the last trophy cell spawned; fSpawnToltip wires the next tooltip into
    /// it, so each tooltip must be spawned right after its trophy.
    /// </summary>
    private TrophiesToltip TT;
    private Vector2 target;
    private int page = 0;
    [Header("Paginations")]
    public Pagin[] paginations;
    public Vector2 paginationsStart;
    public float paginationsSize;
    public float paginationsLength;
    public Sprite paginationsOn;
    public Sprite paginationsOff;
    
    void Start()
    {
        // j is the trophy index, advanced separately from the grid slot so that some indices can
        // be skipped.
        int j = 0;               
        for(int i = 0; i < maxPage; i ++)
        {
            for(int y = 0; y < trophiesPerColum; y ++)
            {
                for(int x = 0; x < trophiesPerLine; x ++)
                {
                    fSpawnTrophie(j, x, y, i);                    
                    fSpawnToltip(j, x, y, i);
                    j++;
                    
                    // Index 11 is always skipped, and on mobile 5, 13 and 19 are skipped too. For
                    // example, after index 4 is spawned, j becomes 5 and then 6, so the next slot
                    // shows trophy 6. Indices at or past the array length leave their slots empty.
                    if(j == 11)
                    {
                        j++;
                    }
                    
                    if(Status.isMobile)
                    {
                        if(j == 11 || j == 5  || j == 13  || j == 19 )
                        {
                            j++;
                        }
                    }
                }
            }
        }
        // No scroll is pending, so FixedUpdate stays off until a page button enables it.
        this.enabled = false;
        btnPrevious.enabled = false;
        fPaginations();
    } 
    
    void fSpawnTrophie(int id, float x, float y, float p)
    {    	
    	if(id >= TrophiesController.trophies.Length)
    	{
    		return;
    	}
        GameObject trophyCell = Instantiate (trophie);
        trophyCell.transform.SetParent(pages);
        // Places cell x, row y on page p; pages sit side by side pageStep.x apart, so page 1
        // starts one pageStep.x to the right of page 0.
        TrophieObj.gate.rect.anchoredPosition = new Vector2(trophieBasePos.x + trophieStep.x * x + pageStep.x * p, trophieBasePos.y + trophieStep.y * y);
        trophyCell.transform.localScale = Vector3.one;
        // Unfinished trophies get the locked sprite but still show their name.
        TrophieObj.gate.icon.sprite = TrophiesController.fTrophieDone(id) ? TrophiesController.trophies[id].sprite : lockedTrophie;
        TrophieObj.gate.header.text = TrophiesController.trophies[id].name;
        
        TT = TrophieObj.gate.TT;
    }  
    
    void fSpawnToltip(int id, float x, float y, float p)
    {
    	if(id >= TrophiesController.trophies.Length)
    	{
    		return;
    	}
        GameObject toltipCell = Instantiate (toltipObj);
        toltipCell.transform.SetParent(toltip);
        // Uses the same grid math as the trophy cell, with the tooltip base and step, under the
        // tooltip container that FixedUpdate scrolls together with pages.
        TrophieObj.gate.rect.anchoredPosition = new Vector2(toltipBasePos.x + toltipStep.x * x + pageStep.x * p, toltipBasePos.y + toltipStep.y * y);
        toltipCell.transform.localScale = Vector3.one;
        
        // In the tooltip cell, header carries the description and description carries the reward
        // text.
        TrophieObj.gate.header.text = TrophiesController.trophies[id].description;
        TrophieObj.gate.description.text = TrophiesController.trophies[id].rewardText;
        // Hooks this tooltip's show/hide components into the trophy cell's hover handler, so
        // hovering that trophy reveals this tooltip.
        TT.UIS = TrophieObj.gate.UIS;
        TT.UITS = TrophieObj.gate.UITS;
    } 
    
    public void fPreviousPage()
    {
    	if(page > 0)
    	{
    		paginations[page].img.sprite = paginationsOff;
    		page--;
    		paginations[page].img.sprite = paginationsOn;
    		
	        // Pages scroll opposite to the page number: with pageStep (800, 0), page 2 targets
	        // (-1600, 0).
	        target = pageStep * (-page);
	        V = new ValueOfVector3(pages.anchoredPosition, target, scrollTime);
	        this.enabled = true;
        }
        
        // Runs even when the page did not change, so the button states always match page.
        fPageEnabled();
    }
    
    public void fNextPage()
    {
    	if(page < maxPage - 1)
    	{
    		paginations[page].img.sprite = paginationsOff;
    		page++;
    		paginations[page].img.sprite = paginationsOn;
    		
	        target = pageStep * (-page);
	        V = new ValueOfVector3(pages.anchoredPosition, target, scrollTime);
	        this.enabled = true;
        }
        
        fPageEnabled();
    }
    
    void fPageEnabled()
    {
        btnNext.enabled = page < maxPage - 1;
        btnPrevious.enabled = page > 0;
    }
    
    void FixedUpdate()
    {
        // Once the position equals target, the component disables itself until the next page
        // change.
        if(pages.anchoredPosition != target)
        {
            pages.anchoredPosition = V.fMoveTowards(pages.anchoredPosition);
            toltip.anchoredPosition = pages.anchoredPosition;
        }
        else
        {
            this.enabled = false;
        }
    }
    
    public GUI_ButtonState btnPrevious;
	public GUI_ButtonState btnNext;
    public void fMenu()
	{
		SceneManager.fLoadScene(Status.previousScene);
	}
	
    void fPaginations()
	{
		if(Status.isMobile)
		{
			// Mobile shows one page fewer; because maxPage itself changes, fNextPage also stops
			// one page earlier.
			maxPage--;
			// Centers the dots: with paginationsLength 200, maxPage 4 and paginationsSize 20, step
			// is 60 and the dot centers fall at start.x + 70, 90, 110 and 130.
			float step = (paginationsLength - maxPage * paginationsSize) / 2;
			for(int i = 0; i < paginations.Length; i++)
			{
				if(i < maxPage)
				{
					// Dots past maxPage are hidden; paginations needs at least maxPage entries,
					// since the page buttons index it by page.
					paginations[i].obj.SetActive(true);
				}
				else
				{
					paginations[i].obj.SetActive(false);
				}
				if(i == page)
				{
					paginations[i].img.sprite = paginationsOn;
				}
				else
				{
					paginations[i].img.sprite = paginationsOff;
				}
				paginations[i].rect.anchoredPosition = new Vector2(paginationsStart.x + step + paginationsSize / 2 + paginationsSize * i, paginationsStart.y);
			}
		}
		else
		{
			float step = (paginationsLength - maxPage * paginationsSize) / 2;
			for(int i = 0; i < paginations.Length; i++)
			{
				if(i < maxPage)
				{
					paginations[i].obj.SetActive(true);
				}
				else
				{
					paginations[i].obj.SetActive(false);
				}
				if(i == page)
				{
					paginations[i].img.sprite = paginationsOn;
				}
				else
				{
					paginations[i].img.sprite = paginationsOff;
				}
				paginations[i].rect.anchoredPosition = new Vector2(paginationsStart.x + step + paginationsSize / 2 + paginationsSize * i, paginationsStart.y);
			}
		}
	}
	
}
