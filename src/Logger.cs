/*
 * Buffers timestamped key and item entries, including every Unity log message received through
 * logMessageReceived, and writes them as one XML file under a Logs folder beside the data folder's
 * parent. A save happens when the buffer passes MAX_LOGS, after which the buffer is emptied, and
 * again on quit, so each file holds one batch.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using UnityEngine.UI;

public class Logger : MonoBehaviour 
{
	public static Logger gate;
	private string path
	{
		get
		{
			return Application.dataPath + "/../Resources/" + "Logs";
		}
	}

	List<Log> logList = new List<Log>();
	void Awake()
	{
		gate = this;
	}

	void Start()
	{
		if (!Directory.Exists(path)) 
		{
			Directory.CreateDirectory(path);
		}
		Application.logMessageReceived += HandleLog;	
	}


	System.DateTime currentDate;
	
	public void fAddLog(string key, object item)
	{
		currentDate = System.DateTime.Now;
		// The check is strict, so the flush happens on the 10001st entry.
		logList.Add(new Log(currentDate.ToString(), key, item));
		if(logList.Count > MAX_LOGS)
		{
			fSaveLogToFile();
			logList.Clear();
		}
	}

	const int MAX_LOGS = 10000;
	
	void OnApplicationQuit()
	{
		fSaveLogToFile();
		Application.logMessageReceived -= HandleLog;
		Destroy(this);
	}

	void HandleLog(string logString, string stackTrace, LogType type)
	{
		// Message and stack trace share one item, split by four pipe characters.
		fAddLog("UnityLog", logString + "||||" + stackTrace);
	}

	public void fSaveLogToFile()
	{
		XmlDocument doc = new XmlDocument();
		XmlNode root = doc.AppendChild(doc.CreateElement("Log"));

		for (int i = 0; i < logList.Count;  i++) 
		{
			XmlElement element = doc.CreateElement("Log_" + i);
			element.SetAttribute("time", logList[i].time);
			element.SetAttribute("key",  logList[i].key);
			// Concatenating with an empty string turns a null item into an empty attribute.
			element.SetAttribute("item", "" + logList[i].item);
			root.AppendChild(element);
		}

		currentDate = System.DateTime.Now;
		
		// Parts are not zero-padded, so hour 9, minute 5 and second 7 end the name with 9.5.7.
		string exittime = "";
		exittime += currentDate.Year;
		exittime += ".";
		exittime += currentDate.Month;
		exittime += ".";
		exittime += currentDate.Day;
		exittime += ".";
		exittime += currentDate.Hour;
		exittime += ".";
		exittime += currentDate.Minute;
		exittime += ".";
		exittime += currentDate.Second;

		doc.Save(path + "/LogOf_" + exittime + ".xml");
	}

	struct Log
	{
		public string time;
		public string key;
		public object item;

		public Log(string time, string key, object item)
		{
			this.time = time;
			this.key = key;
			this.item = item;
		}
	}

}
