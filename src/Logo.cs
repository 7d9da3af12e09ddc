/*
 * Serializable set of per-language logo sprites for one platform name.
 */
using UnityEngine;

[System.Serializable]
public class Logo
{
	public string platform;	
	public Sprite logoRu;
	public Sprite logoEn;
	public Sprite logoDe;
	public Sprite logoFr;
}
