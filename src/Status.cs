/*
 * Holds global build and session flags as static fields; until fSetPlatform runs, they keep their
 * field defaults, such as useTrophies true. fSetPlatform reads a platform name and language from a
 * Game.xml file beside the data folder, falling back to the bundled Game resource. It maps the
 * platform to the lifes, freemium, mobile, trophies and load-URL flags through fSetDifferences,
 * then sets the cheat flags and the full-screen mode.
 */
using UnityEngine;
using System;
using System.Xml;

public static class Status
{
    public static bool onPause;
    public static bool onTutorial;
    public static bool showCheats;
    public static bool useCheats;
    public static bool useLifes;
    public static bool isFreemium;
    public static bool isMobile;
    public static bool loadUrl;
    public static Font textFont;
    public static Material textMaterial;
    public static FontStyle fontStyle;
    public static string previousScene;
    public static string platform = "windows_solrozo_premium";
    public static string language = "en";
    public static bool useTrophies = true;
    public static void fSetPlatform()
    {
        XmlDocument doc = new XmlDocument();
        doc.XmlResolver = null;
        try
        {
            doc.Load(Application.dataPath + "/../Resources/Game.xml");
        }
        catch
        {
            TextAsset file = (TextAsset)Resources.Load("Game");
            doc.LoadXml(file.text);
        }

        XmlElement root = (XmlElement)doc.FirstChild;

        // A missing attribute reads as an empty string, which falls through to the default case
        // below.
        platform = root.GetAttribute("platform");
        language = root.GetAttribute("language");
        // The two mobile freemium entries turn on all four main flags, while an unrecognised name
        // turns all four off.
        switch (platform)
        {
            case "windows_solrozo_premium":
                fSetDifferences(false, false, false, true);
                break;
            case "windows_lorvoza_premium":
                fSetDifferences(false, false, false, false);
                break;
            case "windows_mpc_premium":
                fSetDifferences(false, false, false, true, true);
                break;
            case "windows_fgp_premium":
                fSetDifferences(false, false, false, true, true);
                break;
            case "windows_mrg_premium":
                fSetDifferences(false, false, false, true, true);
                break;
            case "windows_gt_premium":
                fSetDifferences(false, false, false, true, true);
                break;
            case "windows_fgd_premium":
                fSetDifferences(false, false, false, true, true);
                break;
            case "mac_solrozo_premium":
                fSetDifferences(false, false, false, true);
                break;
            case "mac_lorvoza_premium":
                fSetDifferences(false, false, false, false);
                break;
            case "mac_appstore_freemium":
                fSetDifferences(false, true, false, true);
                break;
            case "appstore_freemium":
                fSetDifferences(true, true, true, true);
                break;
            case "appstore_paymium":
                fSetDifferences(false, true, true, true);
                break;
            case "googleplay_freemium":
                fSetDifferences(true, true, true, true);
                break;
            case "googleplay_paymium":
                fSetDifferences(false, true, true, true);
                break;
            case "amazonappstore_premium":
                fSetDifferences(false, false, true, true);
                break;
            default:
                fSetDifferences(false, false, false, false);
                break;
        }
        // On desktop, cheats are allowed only when a Cheats.txt file sits beside the data folder;
        // mobile always allows them. showCheats ends up false on both, overriding the value
        // fSetDifferences set.
        if (!isMobile)
        {
            useCheats = System.IO.File.Exists(Application.dataPath + "/../Cheats.txt");
            showCheats = false;
            
        }
        else
        {
            useCheats = true;
            showCheats = false;
        }

        bool fullScreen = false;
        try
        {
            // A missing or non-boolean fullScreen attribute throws here and leaves the default
            // false.
            fullScreen = Convert.ToBoolean(root.GetAttribute("fullScreen"));
        }
        catch { }
        // When a save exists, the current screen mode is kept; the XML value applies only when
        // there is no save.
        Options.fFullScreen(ProfilerData.saveExist ? Screen.fullScreen : fullScreen);
    }

    /// <summary>
    /// loadUrl defaults to false; only the five Windows entries that pass a fifth argument set it
    /// to true.
    /// </summary>
    private static void fSetDifferences(bool lifes, bool freemium, bool mobile, bool trophies, bool loadUrl = false)
    {
        useLifes = lifes;
        isFreemium = freemium;
        isMobile = mobile;
        useTrophies = trophies;
        showCheats = !mobile;
        // Qualified with the class name because the parameter has the same name as the field.
        Status.loadUrl = loadUrl;

    }
}
