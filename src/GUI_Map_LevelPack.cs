/*
 * Sets up one pack button when GUI_Map broadcasts fStart. A closed pack gets empty texts. An open
 * pack shows its number and, on desktop, a star total, then plays an animator state named
 * nameState plus a suffix. After that the component removes itself.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class GUI_Map_LevelPack : MonoBehaviour {
	public Image Img;
	public Text Txt;
    public TextMeshPro numberText;
	public Button Btn;
	public GUI_MapData GMD;

	public int World;	
	public int Pack;
	public Animator clip;
	public string nameState;
	public Color col;
	public Color show;

	void fStart()
	{		
		if (LVL.gate.LevelOpen[Pack,0]){			
										
            numberText.text = (Pack + 1) + "";
			if (Status.isMobile==false)
			{
				int count=0;
				for (int i=0; i<LVL.gate.LevelsInPack; i++)
				{
					count+=LVL.gate.LevelStars[Pack, i];
				}
				// The total is over LevelsInPack*StarsCount; e.g. 10 levels with 3 stars each
				// gives a maximum of 30.
				Txt.text=count+" /"+(LVL.gate.LevelsInPack*LVL.StarsCount);
			}
		
			int[] max = LVL.gate.fGetLevelMax ();
			// The unlock animation plays once. It needs NextPackAnim set, this pack at level 0 per
			// fGetLevelMax, and no PackAnimation record yet. The record is then saved, so later
			// loads take the else branch.
			if (LVL.gate.NextPackAnim && max [0] == Pack && max [1] == 0 && !LVL.gate.PackAnimation [max [0]]) {

				if  (Status.isMobile==false){
                    // The unlock uses state nameState on desktop and nameState3 on mobile. The
                    // plain open look uses nameState1 and nameState2.
                    clip.Play(nameState);
					LVL.gate.NextPackAnim = false;
					numberText.faceColor = show;
				}else {
                    clip.Play(nameState+3);
					LVL.gate.NextPackAnim = false;
					numberText.faceColor = show;
				}
				LVL.gate.PackAnimation[max[0]] = true;
				ProfilerSaver.fSaveLevels();
				ProfilerSaver.fSaveFile();
				Destroy(this);
			}else{
				if  (Status.isMobile==false){						
					clip.Play(nameState+1);
					numberText.faceColor = show;
				}else {
					clip.Play(nameState+2);
					numberText.faceColor = show;
				}
				Destroy(this);
			}
		}
		else
		{		
			Txt.text=string.Empty;
			numberText.text=string.Empty;
		}
	}
}
