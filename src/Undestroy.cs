/*
 * Survives scene loads and, when Status.loadUrl is set, cancels the first quit, opens the play.url
 * file with Process.Start and quits again.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Diagnostics;

public class Undestroy : MonoBehaviour 
{

	string path;
	bool notLoad = true;
	void Awake()
	{
		DontDestroyOnLoad(gameObject);
		// Prefers the file one level above the data folder.
		path = System.IO.File.Exists(Application.dataPath + "/../play.url") ? Application.dataPath + "/../play.url" : Application.dataPath + "/play.url";
	}

	void OnApplicationQuit()
	{
		try 
		{
			if(Status.loadUrl && notLoad)
			{
				notLoad = false;
				Application.CancelQuit();
				Destroy(this);

				Process.Start(path);
				Application.Quit();

			}
		}catch
		{
			// The link could not be opened: the quit goes on.
			Application.Quit();
		}
	}

}
