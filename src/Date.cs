/*
 * Persists the last bonus time and a money count in an XML file under the user's application data
 * folder. CreateDateFile has to run first: it either writes a new file or reads both stored values
 * back. The new file has a Time root holding a Bonys element with LastDate and a Money element
 * with Count. fCheckDate then compares the stored time with now. Each save method reloads the
 * file, changes the first matching element and writes the file back. The loaded XML document sits
 * in a static field shared by all instances.
 */
using UnityEngine;
using System;
using System.Xml;
using System.IO;

public class Date
{
    protected static readonly string pathPC = "/solrozo/Fairytale Griddlers - Red Riding Hood secret";
    protected static XmlDocument DatePlyaer;
    protected static string path
    {
        get
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + pathPC;
        }
    }
    private DateTime _now;
    private DateTime _lastBonys;
    public int MoneyCount;
    public void CreateDateFile()
    {
        if (!File.Exists(path + "/Date.xml"))
        {
            Directory.CreateDirectory(path);
            XmlTextWriter writer = new XmlTextWriter(path + "/Date.xml", System.Text.Encoding.UTF8);
            writer.WriteStartDocument();
            writer.WriteStartElement("Time");
            writer.WriteEndElement();
            writer.WriteEndDocument();
            writer.Close();

            DatePlyaer = new XmlDocument();
            DatePlyaer.XmlResolver = null;
            DatePlyaer.Load(path + "/Date.xml");

            XmlNode _BonysDate = DatePlyaer.CreateElement("Bonys");
            DatePlyaer.DocumentElement.AppendChild(_BonysDate);

            // A new file records the current time as the last bonus, so fCheckDate stays false
            // until a full day later.
            XmlAttribute _attributeTime = DatePlyaer.CreateAttribute("LastDate");
            _attributeTime.Value = DateTime.Now.ToString();
            _BonysDate.Attributes.Append(_attributeTime);

            XmlNode _MoneyDate = DatePlyaer.CreateElement("Money");
            DatePlyaer.DocumentElement.AppendChild(_MoneyDate);

            XmlAttribute _AttributeMoney = DatePlyaer.CreateAttribute("Count");
            _AttributeMoney.Value = Convert.ToString(0);
            _MoneyDate.Attributes.Append(_AttributeMoney);
            _lastBonys = DateTime.Now;
            MoneyCount = 0;
            DatePlyaer.Save(path + "/Date.xml");
        }
        else
        {
            XmlTextReader reader = new XmlTextReader(path + "/Date.xml");
            reader.XmlResolver = null;
            reader.WhitespaceHandling = WhitespaceHandling.None;
            try
            {
                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        if (reader.Name == "Bonys")
                        {
                            // The time is written with DateTime.ToString and read back with
                            // DateTime.Parse, and both use the current culture.
                            _lastBonys = DateTime.Parse(reader.GetAttribute("LastDate"));
                        }
                        if (reader.Name == "Money")
                        {
                            MoneyCount = Convert.ToInt32(reader.GetAttribute("Count"));
                            // When a day has passed since the last bonus, the stored money count
                            // is reset to zero and written back to the file.
                            if (fCheckDate())
                            {
                                MoneyCount = 0;
                                reader.Close();
                                fSaveMoney(MoneyCount);
                            }
                        }
                    }
                }
            }
            finally
            {
                // Closed also when a stored value fails to parse, so the file is not left locked.
                reader.Close();
            }
        }
    }
    //time
    public bool fCheckDate()
    {
        // TimeSpan.Days counts whole days only. A gap of 23 hours gives 0 and returns false, while
        // a gap of 24 hours or more returns true.
        if ((DateTime.Now - _lastBonys).Days >= 1)
        {
            return true;
        }
        return false;
    }
    public DateTime fGetLastDate()
    {
        return _lastBonys;
    }

    /// <summary>
    /// Marks the bonus as taken now. The break means only the first Bonys element is updated, and
    /// _lastBonys changes only if such an element exists.
    /// </summary>
    public void fSaveNewDate()
    {
        DatePlyaer = new XmlDocument();
        DatePlyaer.XmlResolver = null;
        DatePlyaer.Load(path + "/Date.xml");
        XmlNodeList RecordList = DatePlyaer.GetElementsByTagName("Bonys");
        foreach (XmlNode node in RecordList)
        {
            _lastBonys = DateTime.Now;
            node.Attributes["LastDate"].Value = _lastBonys.ToString();
            break;
        }
        DatePlyaer.Save(path + "/Date.xml");
    }
    /// <summary>
    /// Works like the parameterless overload but stores the given time instead of now.
    /// </summary>
    public void fSaveNewDate(DateTime time)
    {
        DatePlyaer = new XmlDocument();
        DatePlyaer.XmlResolver = null;
        DatePlyaer.Load(path + "/Date.xml");
        XmlNodeList RecordList = DatePlyaer.GetElementsByTagName("Bonys");
        foreach (XmlNode node in RecordList)
        {
            _lastBonys = time;
            node.Attributes["LastDate"].Value = _lastBonys.ToString();
            break;
        }
        DatePlyaer.Save(path + "/Date.xml");
    }

    /// <summary>
    /// Overwrites Count on the first Money element only; the MoneyCount field is left unchanged
    /// here.
    /// </summary>
    public void fSaveMoney(int m)
    {
        DatePlyaer = new XmlDocument();
        DatePlyaer.XmlResolver = null;
        DatePlyaer.Load(path + "/Date.xml");
        XmlNodeList RecordList = DatePlyaer.GetElementsByTagName("Money");
        foreach (XmlNode node in RecordList)
        {
            node.Attributes["Count"].Value = Convert.ToString(m);
            break;
        }
        DatePlyaer.Save(path + "/Date.xml");
    }


}
