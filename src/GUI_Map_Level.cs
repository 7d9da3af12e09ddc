/*
 * Draws one level tile of the selected pack each time it is enabled, and tints the highlight image
 * while the pointer is over it. Open levels get the open sprite and stars filled up to the stored
 * count. Those with at least one star also hide the status image with zero alpha and load a
 * preview from Resources. Closed levels get the closed sprite and no stars.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class GUI_Map_Level : MonoBehaviour,IPointerEnterHandler,IPointerExitHandler
{
	public Image status;
	public Image prewiew;
	public Image lighter;
	public int Level;
	public Image[] StarSprite=new Image[3];

	public GUI_MapData GMD;
	
	void OnEnable () {
		lighter.color = GMD.normalColor;
		prewiew.sprite = GMD.Transparent;
		// Alpha is reset on each enable because an earlier pack may have left it at 0.
		status.color = new Color(1, 1, 1, 1);
		if (LVL.gate.LevelOpen[LVL.gate.PackSelect,Level]){
			status.sprite=GMD.LevelOpen;
            if(LVL.gate.LevelStars[LVL.gate.PackSelect,Level] > 0)
            {
                status.color = new Color(1, 1, 1, 0);
                 // The path uses the world index and the level's place in the world; e.g. 4 packs
                 // per world, 10 levels per pack, pack 5, level 2 gives Pack_1/Level_12.
                 prewiew.sprite = (Resources.Load("LevelsPreview/Pack_" + LVL.gate.PackSelect / LVL.gate.PacksInWorld + "/Level_" + (Level + LVL.gate.LevelsInPack*(LVL.gate.PackSelect % LVL.gate.PacksInWorld)), typeof(Sprite)) as Sprite);
            }
			// StarSprite needs at least LVL.StarsCount entries.
			for (int i=0; i<LVL.StarsCount; i++)
			{
				StarSprite[i].enabled=true;
				if (LVL.gate.LevelStars[LVL.gate.PackSelect,Level]>i){
					StarSprite[i].sprite=GMD.LevelStar;
				}
				else StarSprite[i].sprite=GMD.LevelNonStar;
			}
		}
		else {
			status.sprite=GMD.LevelClose;
			for (int i=0; i<LVL.StarsCount; i++)
			{
				StarSprite[i].enabled=false;
			}
		}
	}
	
	public void OnPointerEnter(PointerEventData eventData)
	{
		lighter.color = GMD.hoveredColor;
	}
	
	public void OnPointerExit(PointerEventData eventData)
	{
		lighter.color = GMD.normalColor;
	}
}
