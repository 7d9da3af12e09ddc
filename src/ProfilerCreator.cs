/*
 * Builds a new profile. It records the name in the already-loaded header document, then creates a
 * new player document with default shop, settings, minigame, dialogue, trophy and level data, and
 * writes it to disk. Each section's loops are sized by the same LVL.gate and TrophiesController
 * counts that ProfilerLoader iterates, so every attribute the loader asks for exists. Some values
 * are passed through Encrypter and others are stored plain. The loader must decrypt exactly the
 * encrypted ones.
 */
using System.Xml;
using System;
using UnityEngine;

public class ProfilerCreator : ProfilerData
{
    /// <summary>
    /// headerDoc must already have a root element. The new name becomes the selected profile. The
    /// section builders append their elements in order, and fSaveFile runs last so the file holds
    /// the complete document.
    /// </summary>
    public static void fCreateProfile(string name) {
        LVL.gate.NewLife = System.DateTime.Now;
        
        selectProfile = name;
        XmlElement headerNode = (XmlElement)headerDoc.FirstChild;
        headerNode.SetAttribute(selectPlayer_AttributeName, name);//seleccionar perfil
        //select player
        XmlNode headerChild = headerDoc.CreateElement(player_FileName + headerDoc.FirstChild.ChildNodes.Count);
        headerDoc.FirstChild.AppendChild(headerChild);
        headerChild.InnerText = name;

        // Replaces the current player document, so the new profile becomes the one every other
        // Profiler class works on.
        playerDoc = new XmlDocument();
        XmlElement playerNode = playerDoc.CreateElement(playerNodeName);
        playerNode.SetAttribute(playerNodeAttributeName, name);
        XmlNode player = playerDoc.AppendChild(playerNode);
        
        fCreateShop(player);
        fCreateSettings(player);
        fCreateMiniGame(player);
        fCreateDialogues(player);
        fCreateTrophies(player);
        fCreateLevels(player);
        ProfilerSaver.fSaveFile();
    }


    private static void fCreateShop(XmlNode player)
    {
        XmlElement element = playerDoc.CreateElement(shop_NodeName);
        // Money starts at 0, lives at 5 and mistakes at StartMistakes. The two time stamps are
        // DateTime.Now formatted with the current culture, which the loader reads back with
        // DateTime.Parse.
        element.SetAttribute(shop_Money_AttributeName, Encrypter.fEncrypt("0"));
        element.SetAttribute(shop_Lifes_AttributeName, Encrypter.fEncrypt("5"));
        element.SetAttribute(shop_Mistakes_AttributeName, Encrypter.fEncrypt(LVL.gate.StartMistakes + string.Empty));
        element.SetAttribute(shop_NewLife_AttributeName, Encrypter.fEncrypt(DateTime.Now + string.Empty));
        element.SetAttribute(shop_Tutorial_AttributeName, Encrypter.fEncrypt("FALSE"));
        element.SetAttribute(shop_Booster_Time_AttributeName, Encrypter.fEncrypt(DateTime.Now + string.Empty));
        for (int i = 0; i < LVL.gate.Hints.Length; i++) {
            element.SetAttribute(shop_Hints_AttributeName + i, Encrypter.fEncrypt("0"));
        }
        
        player.AppendChild(element);
    }
    private static void fCreateSettings(XmlNode player)
    {
        XmlElement element = playerDoc.CreateElement(settings_NodeName);
        element.SetAttribute(settings_Sound_AttributeName, "0.5");
        element.SetAttribute(settings_Music_AttributeName, "0.5");
        // Full screen starts on for mobile and the game cursor starts on for everything else.
        element.SetAttribute(settings_Screen_AttributeName, Status.isMobile ? "TRUE" : "FALSE");
        element.SetAttribute(settings_Cursor_AttributeName, Status.isMobile ? "FALSE" : "TRUE");
        element.SetAttribute(settings_ClodSaveEnabled_AttributeName, "FALSE");
        fCreateNoConsumable(element);
        player.AppendChild(element);
    }
    /// <summary>
    /// Writes onto the settings element it is given, which is where fLoadNoConsumable looks for
    /// these values.
    /// </summary>
    private static void fCreateNoConsumable(XmlElement element) {
        element.SetAttribute(vote_AttributeName, "FALSE");
        element.SetAttribute(enter_AttributeName, "TRUE");
        element.SetAttribute(arfas_AttributeName, 0.ToString());
        element.SetAttribute(singles_AttributeName, 0.ToString());
    }
    private static void fCreateMiniGame(XmlNode player)
    {
        XmlElement element = playerDoc.CreateElement(minigame_NodeName);
        // One attribute per minigame index. The loader reads the same count, so MiniGame.Length
        // must match between create and load.
        for (int i = 0; i < LVL.gate.MiniGame.Length; i++) {
            element.SetAttribute(minigame_AttributeName + i, Encrypter.fEncrypt("FALSE"));
        }
        player.AppendChild(element);
    }
    private static void fCreateDialogues(XmlNode player)
    {
        XmlElement element = playerDoc.CreateElement(dialogues_NodeName);
        for (int i = 0; i < LVL.gate.Dialogues.Length; i++)
        {
            element.SetAttribute(dialogues_AttributeName + i, "FALSE");
        }
        player.AppendChild(element);
    }
    private static void fCreateTrophies(XmlNode player)
    {
        // AppendChild returns the appended node, so the three children are built directly under
        // the trophies element.
        XmlNode TrophiesNode = player.AppendChild(playerDoc.CreateElement(trophies_NodeName));
        XmlElement countNode = (XmlElement)TrophiesNode.AppendChild(playerDoc.CreateElement(trophies_Count_NodeName));
        XmlElement showedNode = (XmlElement)TrophiesNode.AppendChild(playerDoc.CreateElement(trophies_Showed_NodeName));
        XmlElement hints = (XmlElement)TrophiesNode.AppendChild(playerDoc.CreateElement(trophies_Hints_NodeName));
        // The count and showed attributes share names but sit on different child elements.
        for (int i = 0; i < TrophiesController.trophies.Length; i++)
        {
            countNode.SetAttribute(trophies_AttributeName + i, Encrypter.fEncrypt("0"));
            showedNode.SetAttribute(trophies_AttributeName + i, Encrypter.fEncrypt("FALSE"));
        }
        for (int i = 0; i < LVL.gate.PackCount; i++) {
            for (int j = 0; j < LVL.gate.LevelsInPack; j++) {
                // Unencrypted hint usage per level, keyed so that pack 1, level 3 gives "p1_l3".
                hints.SetAttribute("p" + i + "_l" + j, "0");
            }
        }
    }
    private static void fCreateBooster(XmlNode player) {

    }
    private static void fCreateLevels(XmlNode player)
    {
        XmlNode levelsNode = player.AppendChild(playerDoc.CreateElement(levels_NodeName));

        XmlElement node = (XmlElement)levelsNode;
        node.SetAttribute(levels_levelSelect, "0");
        node.SetAttribute(levels_packSelect, "0");
        node.SetAttribute(levels_tutorialPage, "0");
        node.SetAttribute(levels_tutorialPage2, "0");
        node.SetAttribute(levels_tutorialPage3, "0");
        node.SetAttribute(levels_tutorialHint, "0");
        // new DateTime() is DateTime.MinValue. It is stored as plain text and parsed inside the
        // loader's try block.
        node.SetAttribute(levels_FreeBosster_Time_AttributeName, new DateTime().ToString());
        node.SetAttribute(levels_Booster_Count_AttributeName, "1");

        for (int i = 0; i < LVL.gate.PackCount; i++) {
            // PackAnimation must hold at least PackCount entries.
            node.SetAttribute(pack_Animation_AttributeName + i.ToString(), LVL.gate.PackAnimation[i].ToString());
        }

        for (int i = 0; i < LVL.gate.PackCount; i++) {
            for (int j = 0; j < LVL.gate.LevelsInPack; j++) {
                node = playerDoc.CreateElement(levels_packHeader + i + levels_levelHeader + j); //container between "<" ">"
                // Packs whose index is below PacksInWorld start bought. With PacksInWorld 2, every
                // level in packs 0 and 1 is bought.
                node.SetAttribute(levels_Buy_AttributeName, Encrypter.fEncrypt(i < LVL.gate.PacksInWorld ? "TRUE" : "FALSE")); //levels of the packs in the world are bought
                node.SetAttribute(levels_Status_AttributeName, Encrypter.fEncrypt(i == 0 && j == 0 ? "TRUE" : "FALSE"));   //only the first level is open
                node.SetAttribute(levels_Stars_AttributeName, Encrypter.fEncrypt("0"));  //all levels stars 
                node.SetAttribute(levels_BestTime_AttributeName, Encrypter.fEncrypt("9999"));
                levelsNode.AppendChild(node);
            }
        }

    }
}
