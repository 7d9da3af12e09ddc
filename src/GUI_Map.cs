/*
 * Sets up the map screen once in Awake. It sends fStart to each object under Map and Cheat and to
 * their children. It then fills the two counters from LVL.gate and hides every object tagged
 * hidePackElement. Finally it picks the panel sprite for the build and creates the music object if
 * none exists.
 */
using UnityEngine;
using UnityEngine.UI;

public class GUI_Map : MonoBehaviour {
	public GameObject MaintTeme;
	
	public GameObject Map;
	public GameObject Cheat;
	public GameObject[] hidePackElements;
	
	public Image mapPanel;
	public Sprite mapPanelFreemium;
	public Sprite mapPanelPremium;
	public Sprite mapPanelMobile;
	
	public Sprite open_pc;
	public Sprite open_m;
	
	public GameObject buttonShop;
	public GameObject buttonTrophies;
	public GameObject dayBonys;
	public GameObject promotionProduct;
	
	public Vector3 buttonShopFinalPosition;
	public Vector3 buttonTrophiesFinalPosition;
	
	public Vector2 buttonShopSize;
	public Vector2 buttonTrophiesSize;
		
	public Text arfasCountText;
	public Text voiceCountText;
	
	/// <summary>
	/// Mobile builds only: sets the panel sprite and moves and resizes the shop and trophies
	/// buttons to the inspector values.
	/// </summary>
	private void fLoadMobileSettings()
	{		
		mapPanel.sprite=mapPanelMobile;
		buttonShop.transform.localPosition=buttonShopFinalPosition;
		buttonTrophies.transform.localPosition=buttonTrophiesFinalPosition;
		
		buttonShop.GetComponent<RectTransform>().sizeDelta=buttonShopSize;
		buttonTrophies.GetComponent<RectTransform>().sizeDelta=buttonTrophiesSize;
	}
	
	void Awake ()
	{
		Map.BroadcastMessage("fStart");
		Cheat.BroadcastMessage("fStart");
					
		// The inspector array is replaced by a tag search, and FindGameObjectsWithTag finds only
		// active objects.
		hidePackElements=GameObject.FindGameObjectsWithTag("hidePackElement");
		arfasCountText.text=LVL.gate.arfasCount.ToString();
		voiceCountText.text=LVL.gate.voicesCount.ToString();
		
		foreach (GameObject element in hidePackElements)
		{
			element.SetActive(false);
		}
		
		// At most one of these two branches changes the sprite: freemium applies on desktop only,
		// and mobile gets its own sprite.
		if (Status.useLifes && Status.isMobile==false)
		{
			mapPanel.sprite=mapPanelFreemium;
		}
		
		if (Status.isMobile)
		{
			fLoadMobileSettings();
		}
		
		// A new MaintTeme copy is made only while Audio_MainMusick.gate is null.
		if (Audio_MainMusick.gate==null)
		{
			Instantiate(MaintTeme);	
		}		
	}	
}
