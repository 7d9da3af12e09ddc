/*
 * Drives the buy-world dialog. Start copies the freemium or premium list into prices. Then, and on
 * each later enable, fShow enables OK only if Money covers the price of worldClicked, and writes
 * that world's star cost and price. GUI_Map_Buttons sets worldClicked and reads prices when
 * buying.
 */
using UnityEngine;
using UnityEngine.UI;

public class GUI_Map_OpenWorld : MonoBehaviour
{
	public Text openText;
	public GUI_ButtonState buttonOk;
	
	[HideInInspector]
	public int worldClicked;
	
	[HideInInspector]
	public int[] prices;
	public int[] pricesPremium=new int[5];
	public int[] pricesFreemium=new int[5];
		
	private void OnEnable()
	{
		// Returns while prices has no entries; Start calls fShow itself after filling it.
		if (prices.Length==0)
		{
			return;
		}
		
		fShow();
	}
	
	private void Start()
	{
		if (Status.isFreemium)
		{
			fSetFreemium();
		}
		else
		{
			fSetPremium();
		}
		
		fShow();
	}
	
	private void fSetPremium()
	{		
		prices=new int[pricesPremium.Length];
		
		for(int i=0; i<prices.Length; i++)
		{
			prices[i]=pricesPremium[i];
		}
	}
	
	private void fSetFreemium()
	{	
		prices=new int[pricesFreemium.Length];
		
		for(int i=0; i<prices.Length; i++)
		{
			prices[i]=pricesFreemium[i];
		}
	}
	
	private void fShow()
	{		
		if (LVL.gate.Money>=prices[worldClicked])
		{
			buttonOk.OnEnable();		
		}
		else
		{
			buttonOk.OnDisable();			
		}
		
		// Each localized string has its %s placeholder replaced: the first with the world's star
		// cost, the second with its money price.
		openText.text=Localizator.fGetRegexText("map_dlg_lock_currency_virtual_0", "%s", ""+LVL.gate.WorldCost[worldClicked])+"\n"+Localizator.fGetRegexText("map_dlg_lock_currency_virtual_1", "%s", ""+prices[worldClicked]);
	}
}
