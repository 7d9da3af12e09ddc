/*
 * In Awake, shows the sprite for ru, en, de or fr from the first Logo whose platform equals
 * Status.platform.
 */
using UnityEngine;
using UnityEngine.UI;

public class LogoController : MonoBehaviour
{
	public Image logoImage;
	public Logo[] logotypes;
		
	private void Awake()
	{		
		for (int i=0; i<logotypes.Length; i++)
		{
			if (logotypes[i].platform==Status.platform)
			{
				// Other languages fall through and the loop goes on, so a later entry can still
				// match; with no match the sprite is unchanged.
				switch (Status.language)
				{
					case "ru":
						logoImage.sprite=logotypes[i].logoRu;
					return;
					
					case "en":
						logoImage.sprite=logotypes[i].logoEn;
					return;
					
					case "de":
						logoImage.sprite=logotypes[i].logoDe;
					return;
					
					case "fr":
						logoImage.sprite=logotypes[i].logoFr;
					return;
					
				}
			}
		}
	}
}
