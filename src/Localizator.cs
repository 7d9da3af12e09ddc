/*
 * Keeps a static key-to-text table for Status.language, so fSetLocalization must run before
 * lookups. It loads strings.xml from a Resources folder beside the data path, falling back to the
 * bundled Resources asset if that load throws. Each Row's first child gives the key and its last
 * child the value.
 */
using UnityEngine;
using System.Xml;
using System.Collections.Generic;
using System.Text.RegularExpressions;

public class Localizator
{
	private static Dictionary<string, string> text=new Dictionary<string, string>();
	
	public static void fSetLocalization()
	{
		text=new Dictionary<string, string>();
		
		XmlDocument doc=new XmlDocument();		
		doc.XmlResolver=null;
		
		try
		{
			doc.Load(Application.dataPath+"/../Resources/Localization/"+Status.language+"/strings.xml");			
		}
		catch
		{
			TextAsset file=(TextAsset)Resources.Load("Localization/"+Status.language+"/strings");
			doc.LoadXml(file.text);
		}
		
		XmlNodeList nodes=doc.GetElementsByTagName("Row");
		
		for (int i=0; i<nodes.Count; i++)
		{			
			string key=nodes[i].FirstChild.FirstChild.InnerText;
			// Empty keys and repeats are skipped, so the first row for a key wins.
			if (text.ContainsKey(key)||key.Length<1)
			{
				continue;
			}
			text.Add(key, nodes[i].LastChild.FirstChild.InnerText);
		}
	}
	
	public static string fGetText(string key)
	{
		if (text.ContainsKey(key))
		{
			return text[key];
		}
		// Unknown keys return a fixed marker string instead of throwing.
		return "IExeption";
	}
	
	public static string fGetRegexText(string key, string symbol, string replace)
	{
		// symbol is a regex pattern with an optional trailing dot; e.g. %s in "Cost %s." with
		// replace 5 gives "Cost 5".
		return Regex.Replace(fGetText(key), "("+symbol+"\\.?)", replace);
	}
}
