/*
 * In Awake, fills every listed module that has a Text assigned with its localized string, then
 * destroys this component. ChencheKey swaps one literal text for another across all modules.
 */
using UnityEngine;
using UnityEngine.UI;

public class LocalizationController : MonoBehaviour
{	
	public LocalizationModule[] LM;
	
	private void Awake()
	{		
		for (int i=0; i<LM.Length; i++)
		{
			if (LM[i].localizableText!=null)
			{				
				LM[i].fLocalizeText();
			}
		}
		
		Destroy(this);		
	}
	
	public void ChencheKey(string _key, string key)
	{
		for (int i=0; i<LM.Length; i++)
		{
			if (LM[i].localizableText.text==_key)
			{
				LM[i].localizableText.text=key;
			}
		}
	}
}
