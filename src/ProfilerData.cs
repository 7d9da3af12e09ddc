/*
 * Holds the static state that all profile classes share: the header and player XML documents, a
 * cloud copy, the selected profile name and the save path helpers. Subclasses read and replace
 * these fields directly, so one load or create changes what every Profiler class sees.
 */
using System.Xml;
using System;
using System.IO;

public class ProfilerData : ProfilerConstants
{
    protected static XmlDocument headerDoc;
    protected static XmlDocument playerDoc;

    protected static XmlDocument playerCloudDoc;

    public static string selectProfile;///profile player name

    public static XmlDocument playerCurentDoc
    {
        get { return playerDoc; }
        set { playerDoc = value; }
    }

    public static XmlDocument playerCurentCloudDoc
    {
        get { return playerCloudDoc; }
        set { playerCloudDoc = value; }
    }

    protected static string path
    {
        get
        {
            return System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + pathPC;
        }
    }

    public static string myPath
    {
        get
        {
            return path;
        }
        set
        {
        }
    }

    public static bool saveExist
    {
        get
        {
            // Tests that the save directory exists, not any particular file.
            return Directory.Exists(path);
        }
    }

    /// <summary>
    /// For the name "Ann" this gives path + "/Ann.save".
    /// </summary>
    protected static string fGetSavePath(string fileName)
    {
        return path + '/' + fileName + fileExt;
    }

    public static string fGetSavePath() {
        return path + '/' + fileName + fileExt;
    }
}
