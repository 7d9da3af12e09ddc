/*
 * Drives the free tutorial level as a sequence of slides. TC.page is the index of the next slide
 * to apply: fNextSlide applies TS[TC.page], runs any extra setup for that slide number, then
 * increments TC.page. Update polls the board every frame and, for certain page values, advances
 * once the player has painted or crossed the cells the slide asks for. Each slide resets the
 * board, hides or shows overlay pieces and text, and starts blinking the cells it allows.
 */
using UnityEngine;

public class Tutorial_Free_Level0 : MonoBehaviour
{
    public Tutorial_Data TD;
    public Tutorial_Animations TA;
    public Tutorial_Controller TC;

    public Tutorial_Settings[] TS;
    void Start()
    {
    }
    
    void Update()
    {
    	// The checks use the page value after the increment. After slide 5 is applied, page is 6,
    	// and all ten cells [5,0] to [5,9] must be painted; these are the same coordinates passed
    	// to the slide 4 hand demo.
    	if (TC.page == 6
            && Griddle.gate.cellsScript[5, 0].typeCell == Griddle.paint
            && Griddle.gate.cellsScript[5, 1].typeCell == Griddle.paint
            && Griddle.gate.cellsScript[5, 2].typeCell == Griddle.paint
            && Griddle.gate.cellsScript[5, 3].typeCell == Griddle.paint
            && Griddle.gate.cellsScript[5, 4].typeCell == Griddle.paint
            && Griddle.gate.cellsScript[5, 5].typeCell == Griddle.paint
            && Griddle.gate.cellsScript[5, 6].typeCell == Griddle.paint
            && Griddle.gate.cellsScript[5, 7].typeCell == Griddle.paint
            && Griddle.gate.cellsScript[5, 8].typeCell == Griddle.paint
            && Griddle.gate.cellsScript[5, 9].typeCell == Griddle.paint)
        {
            fNextSlide();
        }

        if (TC.page == 8
            && Griddle.gate.cellsScript[6, 0].typeCell == Griddle.paint
            && Griddle.gate.cellsScript[6, 1].typeCell == Griddle.paint)
        {
            fNextSlide();
        }

        // Waits for a cross on [6,2], the cell used by the slide 8 cross demo.
        if (TC.page == 10
            && Griddle.gate.cellsScript[6, 2].typeCell == Griddle.cross)
        {
            fNextSlide();
        }

        if (TC.page == 11
            && Griddle.gate.cellsScript[6, 3].typeCell == Griddle.paint
            && Griddle.gate.cellsScript[6, 4].typeCell == Griddle.paint
            && Griddle.gate.cellsScript[6, 5].typeCell == Griddle.paint
            && Griddle.gate.cellsScript[6, 6].typeCell == Griddle.paint
            && Griddle.gate.cellsScript[6, 7].typeCell == Griddle.paint
            && Griddle.gate.cellsScript[6, 8].typeCell == Griddle.paint
            && Griddle.gate.cellsScript[6, 9].typeCell == Griddle.paint)
        {
            fNextSlide();
        }
        
        // Two slides are applied here, so page goes from 13 to 15 in one frame. paintedPoints is
        // reset by each fNextSlide, so any value seen here was gathered since the last slide was
        // applied.
        if(TC.page == 13
            && Tutorial_Static.paintedPoints > 0
            && Griddle.gate.cellsScript[7, 2].typeCell == Griddle.notPaint)
        {
            fNextSlide();
            fNextSlide();
        }
		
		if (TC.page == 14
            && Tutorial_Static.paintedPoints >= 1)
        {
        	if(Status.isMobile)
        	{
        		fNextSlide();
        	}
        	else
        	{
	            // Outside mobile, cell [8,2] gets its bonus-money action before the slide
	            // advances; on mobile the slide just advances.
	            Griddle.gate.cellsScript[8, 2].fUseBonusMoney();
	            fNextSlide();
            }
            
        }
        
        if(TC.page == 16
            && Griddle.gate.cellsScript[1, 7].typeCell ==  Griddle.paint
            && Griddle.gate.cellsScript[2, 7].typeCell ==  Griddle.paint
            && Griddle.gate.cellsScript[3, 7].typeCell ==  Griddle.paint
            && Griddle.gate.cellsScript[4, 7].typeCell ==  Griddle.paint
            && Griddle.gate.cellsScript[7, 7].typeCell ==  Griddle.paint
            && Griddle.gate.cellsScript[8, 7].typeCell ==  Griddle.paint)
        {
            fNextSlide();
        }
        if(TC.page == 17
            && Griddle.gate.cellsScript[2, 6].typeCell ==  Griddle.paint
            && Griddle.gate.cellsScript[3, 6].typeCell ==  Griddle.paint
            && Griddle.gate.cellsScript[3, 8].typeCell ==  Griddle.paint
            && Griddle.gate.cellsScript[4, 6].typeCell ==  Griddle.paint
            && Griddle.gate.cellsScript[4, 8].typeCell ==  Griddle.paint
            && Griddle.gate.cellsScript[7, 6].typeCell ==  Griddle.paint)
        {
            fNextSlide();
        }
        if(TC.page == 19
            && Griddle.gate.cellsScript[0, 0].typeCell ==  Griddle.cross
            && Griddle.gate.cellsScript[1, 0].typeCell ==  Griddle.cross
            && Griddle.gate.cellsScript[2, 0].typeCell ==  Griddle.cross
            && Griddle.gate.cellsScript[3, 0].typeCell ==  Griddle.cross
            && Griddle.gate.cellsScript[4, 0].typeCell ==  Griddle.cross
            && Griddle.gate.cellsScript[7, 0].typeCell ==  Griddle.cross
            && Griddle.gate.cellsScript[8, 0].typeCell ==  Griddle.cross
            && Griddle.gate.cellsScript[9, 0].typeCell ==  Griddle.cross)
        {
            fNextSlide();
        }
        // Page 20 advances on the next frame without waiting for input.
        if(TC.page == 20)
        {
            fNextSlide();
        }
    }

    public void fNextSlide()
    {
        // Stops the previous slide's coroutines before the new ones start.
        TA.StopAllCoroutines();
        
        // Settings for TS[TC.page] are applied, so TS needs an entry for every page that is
        // reached.
        TS[TC.page].fToArray();
        
        Tutorial_Static.okAvaliable = TS[TC.page].okAvaliable;
        Tutorial_Static.crossAvaliable = TS[TC.page].crossAvaliable;
        Tutorial_Static.avaliable = TS[TC.page].avaliable;
        
        // A cell blinks when any of the three permission grids allows it; the board is 10 by 10.
        int[,] blink = new int[10, 10];
        for(int i = 0; i < 10; i++)
        {
        	for(int j = 0; j < 10; j++)
        	{
        		if(Tutorial_Static.okAvaliable[i,j] || Tutorial_Static.crossAvaliable[i,j] || Tutorial_Static.avaliable[i,j])
	            {
	                blink[i,j] = 1;
	            }
        	}
        }

        
        
        for(int j = 0; j < TD.hiders.Length; j++)
        {
            // offHider needs at least as many entries as TD.hiders; a true entry hides that hider
            // on this slide.
            TD.hiders[j].SetActive(!TS[TC.page].offHider[j]);
		}
		
		for(int j = 0; j < TD.arrows.Length; j++)
        {
            // All arrows are first parked off view; only the ones the slide uses are moved back.
            TD.arrows[j].localPosition = Vector3.up * 20;
        }
        for(int j = 0; j < TD.arrowsUI.Length; j++)
        {
            TD.arrowsUI[j].anchoredPosition = Vector2.up * 2000;
        }

        for(int i = 0; i < TS[TC.page].A.Length; i++)
        {
        	if(TS[TC.page].A.Length > 0)
    		{
    			// Arrows are placed statically only when the first entry has exactly one point;
    			// entries with two points are animated in the switch below, for slides 2 and 19.
    			if(TS[TC.page].A[0].arrowPoints.Length < 2 && TS[TC.page].A[0].arrowPoints.Length > 0)
    			{
    				for(int j = 0; j < TS[TC.page].A.Length; j++)
		        	{
		        		TD.arrows[j].localPosition = TS[TC.page].A[j].arrowPoints[0];
		        	}
    			}
    		}
        }
        
        if(TS[TC.page].A.Length > 0)
    	{
	    	if(TS[TC.page].A[0].arrowUIPoints.Length > 0)
	    	{
	    		// Only the first UI arrow is placed, at its first point.
	    		TD.arrowsUI[0].anchoredPosition = TS[TC.page].A[0].arrowUIPoints[0];
	    	}
    	}
        TD.hand.localPosition = Vector3.up * 20;
        
        TD.text.text = Localizator.fGetText(TS[TC.page].textKey);
        TD.ok.SetActive(TS[TC.page].okButton);
        
        Tutorial_Static.paintedPoints = 0;
        
        for(int i = 0; i < 10; i++)
        {
            for(int j = 0; j < 10; j++)
            {
                // Runs for all 100 cells before the blink coroutine starts.
                Griddle.gate.cellsScript[j,i].fResetBoard();
            }
        }
        
        TA.StartCoroutine(TA.fBlinkBoard(blink));
        
        switch(TC.page)
        {
        case 0: 
        	
        	break;
        case 1: 
        	TA.StartCoroutine(TA.fCellBlinked());
        	break;
        case 2: 
        	// Slide 2 animates each arrow from its first point to its second, so every arrow entry
        	// needs at least two points.
        	Vector3[] from = new Vector3[TS[TC.page].A.Length];
	        for(int i = 0; i < from.Length; i++)
	        {
	        	from[i] = TS[TC.page].A[i].arrowPoints[0];
	        }
	        
	        Vector3[] to = new Vector3[TS[TC.page].A.Length];
	        for(int i = 0; i < to.Length; i++)
	        {
	        	to[i] = TS[TC.page].A[i].arrowPoints[1];
	        }
	        TA.StartCoroutine(TA.fArrowAnim(TD.arrows, from, to));
        	break;
        case 3: 
	        // Slide 3 stops every cell's coroutines, returns each cell to white and resets its
	        // sprites.
	        for(int i = 0; i < 10; i++)
	        {
	            for(int j = 0; j < 10; j++)
	            {
	                Griddle.gate.cellsScript[j,i].StopAllCoroutines();
	            	Griddle.gate.cellsScript[j,i].cell.color = Color.white;
	                Griddle.gate.cellsScript[j,i].fResetSprites();
	            }
	        }
        	break;
        case 4: 
        	TA.StartCoroutine(TA.fShowHowPaint(
        		new int[]{5,5,5,5,5,5,5,5,5,5}, 
        		new int[]{0,1,2,3,4,5,6,7,8,9}, 
        		TD.hand, TD.hand.GetComponent<SpriteRenderer>(), 
        		TS[TC.page].A[0].arrowPoints));
        	break;
        case 5:  
        	for(int i = 0; i < 10; i++)
	        {
	        	// Slide 5 stops coroutines only in column 5, the column the slide 4 demo used.
	        	Griddle.gate.cellsScript[5,i].StopAllCoroutines();
                Griddle.gate.cellsScript[5,i].fResetSprites();
	        }
        	break;
        case 6: 
        	
        	break;
            
        case 7: 
        	
        	break;
        	
        case 8: 
        	TA.StartCoroutine(TA.fShowHowCross(6, 2, 
        		TD.hand, TD.hand.GetComponent<SpriteRenderer>(), 
        		new Vector3(0.87f, -0.435f, 0)));
        	break;
        case 9: 
        	Griddle.gate.cellsScript[6,2].StopAllCoroutines();
        	Griddle.gate.cellsScript[6,2].fResetSprites();
        	break;
        	
        case 10: 
        	
        	break;
        case 11: 
        	TA.StartCoroutine(TA.fShowHowUseCanceler(7, 2, 
        		TD.hand, TD.hand.GetComponent<SpriteRenderer>(), 
        		new Vector3(1.06f, -0.435f, 0)));
        	break;
        	
        case 12: 
        	Griddle.gate.cellsScript[7,2].fResetSprites();
        	
        	TA.GCP.fOnExit();
	        Griddle.gate.isPaint = false;
	        TA.GCC.fClearAll();
        	break;
        case 13: 
        	
        	break;
        case 14: 
        	
        	break;
        case 15: 
        	
        	break;
        case 16: 
        	
        	break;
        case 17: 
        	
        	break;
        case 18: 
        	
        	break;
        case 19:
        	Vector3[] to1 = new Vector3[TS[TC.page].A.Length];
	        for(int i = 0; i < to1.Length; i++)
	        {
	        	to1[i] = TS[TC.page].A[i].arrowPoints[0];
	        }
	        
	        Vector3[] to2 = new Vector3[TS[TC.page].A.Length];
	        for(int i = 0; i < to1.Length; i++)
	        {
	        	to2[i] = TS[TC.page].A[i].arrowPoints[1];
	        }
	        TA.StartCoroutine(TA.fArrowAnim(TD.arrows, to1, to2));
        	break;
        case 20: 
        	
        	break;
        	
        case 21: 
        	
        	break;
        }
        // Incremented last, so the switch and every TS lookup above refer to the slide being
        // applied.
        TC.page++;
    }
}
