/*
 * Called by GUI_Map's fStart broadcast to label one world column. Mobile shows nothing. If the
 * first pack at World*PacksInWorld is open, it shows stars of packs (World-1)*PacksInWorld up to
 * World*PacksInWorld over the per-world maximum. Otherwise, if the pack at (World-1)*PacksInWorld
 * is open, it shows total stars over WorldCost[World]; if not, only the cost.
 */
using UnityEngine;
using UnityEngine.UI;

public class GUI_Map_Colum : MonoBehaviour {
	public Text Txt;    
	public int World;

    void fStart() {		
		if (Status.isMobile)
		{
			Txt.text=string.Empty;
		}
		else if (LVL.gate.LevelOpen[World*LVL.gate.PacksInWorld,0]){
			Txt.text=LVL.gate.fGetAllStars((World-1)*LVL.gate.PacksInWorld, World*LVL.gate.PacksInWorld)+"/"+LVL.gate.fGetMaxStarPerWorld();
		}
		else if (LVL.gate.LevelOpen[(World-1)*LVL.gate.PacksInWorld,0])
		{
			Txt.text=LVL.gate.fGetAllStars()+"/"+LVL.gate.WorldCost[World];
		}
		else
		{
			Txt.text=LVL.gate.WorldCost[World]+"";
		}
	}
}
