using System.Xml;
using System.IO;

/// <summary>
/// The list of profiles in the header document, and the selected profile's node.
/// </summary>
public class ProfilerSystems : ProfilerData
{
    public static bool fHasProfiles()
    {
        return fGetProfileCount() > 0;
    }

    public static int fGetProfileCount()
    {
        return headerDoc.DocumentElement.ChildNodes.Count;
    }

    public static bool fIsExsistProfile(string name)
    {
        foreach (XmlNode node in headerDoc.DocumentElement.ChildNodes)
        {
            if (node.InnerText == name)
                return true;
        }
        return false;
    }

    /// <summary>
    /// Fills the slots with the names in header order; the slots past the last profile get null.
    /// </summary>
    public static void fSetProfileNames(ref string[] slots)
    {
        XmlNodeList nodes = headerDoc.DocumentElement.ChildNodes;
        for (int i = 0; i < slots.Length; i++)
        {
            slots[i] = i < nodes.Count ? nodes[i].InnerText : null;
        }
    }

    public static void fSetSelectProfile(string name)
    {
        selectProfile = name;
        headerDoc.DocumentElement.SetAttribute(selectPlayer_AttributeName, name);
    }

    /// <summary>
    /// Selects the first profile left, or none.
    /// </summary>
    public static void fSetSelectProfile()
    {
        fSetSelectProfile(fHasProfiles() ? headerDoc.DocumentElement.FirstChild.InnerText : string.Empty);
    }

    public static void fDeleteCurrentProfile()
    {
        foreach (XmlNode node in headerDoc.DocumentElement.ChildNodes)
        {
            if (node.InnerText == selectProfile)
            {
                headerDoc.DocumentElement.RemoveChild(node);
                break;
            }
        }
        File.Delete(fGetSavePath(selectProfile));
    }

    public static XmlElement fGetNodeOfSelectProfile()
    {
        return playerDoc.DocumentElement;
    }
}
