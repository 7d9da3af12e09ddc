using System.Xml;
using System.IO;

/// <summary>
/// Opens the save folder and the profile header at start; the profile data is loaded later by the
/// main menu.
/// </summary>
public class ProfilerPreload : ProfilerData
{
    public static void fFirstLoad()
    {
        Directory.CreateDirectory(path);
        if (File.Exists(fGetSavePath()))
        {
            headerDoc = new XmlDocument();
            headerDoc.Load(fGetSavePath());
        }
        else
        {
            fCreateHeaderFile();
        }
        selectProfile = headerDoc.DocumentElement.GetAttribute(selectPlayer_AttributeName);
    }

    public static void fCreateHeaderFile()
    {
        headerDoc = new XmlDocument();
        XmlElement root = headerDoc.CreateElement(generalNodeName);
        root.SetAttribute(selectPlayer_AttributeName, string.Empty);
        headerDoc.AppendChild(root);
        headerDoc.Save(fGetSavePath());
    }
}
