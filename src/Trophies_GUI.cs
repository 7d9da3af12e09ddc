/*
 * Announces finished trophies one at a time in a popup window and pays out their rewards. fCheck
 * finds the first trophy that is done and not yet shown, fills the window with it and marks it
 * shown. Repeated calls through fNextTrophie therefore walk through the remaining trophies and
 * close the window when none are left.
 */
using UnityEngine;
using UnityEngine.UI;

public class Trophies_GUI : MonoBehaviour
{
	public GameObject trophiesWindow;
	public Image trophieImage;
	public Text trophieName;
	public Text trophieDescription;
	public Text trophieReward;

	public void fNextTrophie()
	{
		fCheck();
	}

	public bool fCheck(int i)
	{
		if(TrophiesController.fTrophieDone(i) && !TrophiesController.trophies[i].showed)
        {
            fSetTrophie(i);
            trophiesWindow.SetActive(true);
            return true;
        }
        
        return false;
	}
	public void fCheck()
	{
		// With trophies turned off, the window is left as it is.
		if(!Status.useTrophies)
        {
            return;
        }
        
        for(int i = 0; i < TrophiesController.trophies.Length; i++)
        {   
            if(TrophiesController.fTrophieDone(i) && !TrophiesController.trophies[i].showed)
            {
                fSetTrophie(i);
                trophiesWindow.SetActive(true);
                return;
            }
        }
        trophiesWindow.SetActive(false);
    }
    
    void fSetTrophie(int i)
    {
        trophieImage.sprite = TrophiesController.trophies[i].sprite;
        trophieName.text = TrophiesController.trophies[i].name;
        trophieDescription.text = TrophiesController.trophies[i].description;
        trophieReward.text = TrophiesController.trophies[i].rewardText;
        TrophiesController.trophies[i].showed = true;
        // The reward is added here, and showed, set just above, keeps it from being paid twice;
        // the shop, trophies and file are then saved in that order.
        LVL.gate.Money += TrophiesController.trophies[i].reward;
        ProfilerSaver.fSaveShop();     
        ProfilerSaver.fSaveTrophies();
        ProfilerSaver.fSaveFile();
    }
}
