/*
 * Pairs a localization key with a UI Text. fLocalizeText sets the text from Localizator, then
 * clears the font's character info and signals a font texture change so glyphs are rebuilt.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class LocalizationModule
{
	public string key;
	public Text localizableText;
	
	public void fLocalizeText()
	{		
		localizableText.text=Localizator.fGetText(key);				
		fResetText(true);
	}	
	
	public void fResetText(bool deleteFontCharacterInfo=false)
	{			
		// Does nothing when no Text is assigned.
		if(localizableText)
		{
			if(deleteFontCharacterInfo)
			{
				// removes old characters to update font texture
				localizableText.font.characterInfo=null;	
			}
			localizableText.FontTextureChanged();
		}
	}
}
