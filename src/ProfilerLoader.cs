/*
 * Copies a player document into live game state. fLoadAllData reads the selected profile's file
 * from disk, and fLoadDataFromDocument takes a document already in memory. Both replace playerDoc
 * and run the same section readers. Each reader finds its element by a constant name and its
 * attributes by name plus index, and decrypts exactly the values the creator encrypted. A missing
 * attribute returns an empty string, which makes Convert throw unless the read sits inside one of
 * the try blocks.
 */
using System.Xml;
using System;
using UnityEngine;

public class ProfilerLoader : ProfilerData
{
    /// <summary>
    /// selectProfile must already name a profile, because it chooses the file through fGetSavePath.
    /// </summary>
    public static void fLoadAllData() {
        playerDoc = new XmlDocument();
        playerDoc.Load(fGetSavePath(selectProfile));

        XmlNode player = ProfilerSystems.fGetNodeOfSelectProfile();

        fLoadShop(player);
        fLoadSettings(player);
        fLoadMiniGame(player);
        fLoadDialogues(player);
        fLoadTrophies(player);
        fLoadNoConsumable(player);
        fLoadLevels(player);
    }

    //load all (for cloud)
    public static void fLoadDataFromDocument(XmlDocument document) {
        playerDoc = document;

        XmlNode player = ProfilerSystems.fGetNodeOfSelectProfile();

        fLoadShop(player);
        fLoadSettings(player);
        fLoadMiniGame(player);
        fLoadDialogues(player);
        fLoadTrophies(player);
        fLoadNoConsumable(player);
        fLoadLevels(player);
    }

    private static void fLoadShop(XmlNode player) {
        XmlElement node = player[shop_NodeName];

        LVL.gate.Money = Convert.ToInt32(Decrypter.fDecrypt(node.GetAttribute(shop_Money_AttributeName)));

        LVL.gate.Lifes = Convert.ToInt32(Decrypter.fDecrypt(node.GetAttribute(shop_Lifes_AttributeName)));
        LVL.gate.Mistakes = Convert.ToInt32(Decrypter.fDecrypt(node.GetAttribute(shop_Mistakes_AttributeName)));
        // DateTime.Parse uses the current culture, as the DateTime.Now text written by the creator
        // does.
        LVL.gate.NewLife = DateTime.Parse(Decrypter.fDecrypt(node.GetAttribute(shop_NewLife_AttributeName)));
        LVL.gate.tutorialDone = Convert.ToBoolean(Decrypter.fDecrypt(node.GetAttribute(shop_Tutorial_AttributeName)));
        //Booster timmer
        try {
            LVL.gate.BoosterLimitTime = DateTime.Parse(Decrypter.fDecrypt(node.GetAttribute(shop_Booster_Time_AttributeName)));
        }
        catch { LVL.gate.BoosterLimitTime = DateTime.Now; }

        for (int i = 0; i < LVL.gate.Hints.Length; i++) {
            LVL.gate.Hints[i] = Convert.ToInt32(Decrypter.fDecrypt(node.GetAttribute(shop_Hints_AttributeName + i)));
        }
    }

    public static void fLoadSettings(XmlNode player)
    {

        XmlElement node = player[settings_NodeName];

        Options.SoundVolume = Convert.ToSingle(node.GetAttribute(settings_Sound_AttributeName));
        Options.MusicVolume = Convert.ToSingle(node.GetAttribute(settings_Music_AttributeName));
        Options.FullScreen = Convert.ToBoolean(node.GetAttribute(settings_Screen_AttributeName));
        Options.GameCursor = Convert.ToBoolean(node.GetAttribute(settings_Cursor_AttributeName));
        Options.fLoadCursor();
        try {
            // Saves without this attribute make Convert.ToBoolean throw on the empty string, so
            // cloud save becomes false.
            Options.CloudSave = Convert.ToBoolean(node.GetAttribute(settings_ClodSaveEnabled_AttributeName));
        } catch {
            Options.CloudSave = false;
        }

    }
    public static void fLoadNoConsumable(XmlNode player) {
        // These flags are read from the settings element, where fCreateNoConsumable wrote them.
        XmlElement node = player[settings_NodeName];

        LVL.gate.voted = Convert.ToBoolean(node.GetAttribute(vote_AttributeName));
        LVL.gate.enter = Convert.ToBoolean(node.GetAttribute(enter_AttributeName));
        LVL.gate.arfasCount = Convert.ToInt32(node.GetAttribute(arfas_AttributeName));
        LVL.gate.voicesCount = Convert.ToInt32(node.GetAttribute(singles_AttributeName));
    }
    private static void fLoadMiniGame(XmlNode player)
    {
        XmlElement node = player[minigame_NodeName];

        for (int i = 0; i < LVL.gate.MiniGame.Length; i++)
        {
            LVL.gate.MiniGame[i] = Convert.ToBoolean(Decrypter.fDecrypt(node.GetAttribute(minigame_AttributeName+i)));
        }
    }
    private static void fLoadDialogues(XmlNode player)
    {
        XmlElement node = player[dialogues_NodeName];

        for (int i = 0; i < LVL.gate.Dialogues.Length; i++)
        {
            LVL.gate.Dialogues[i] = Convert.ToBoolean(node.GetAttribute(dialogues_AttributeName+i));
        }
    }
    private static void fLoadTrophies(XmlNode player) {
        // A missing trophies element makes the second indexer run on null, and the load throws.
        XmlElement countNode = player[trophies_NodeName][trophies_Count_NodeName];
        XmlElement showedNode = player[trophies_NodeName][trophies_Showed_NodeName];
        XmlElement hintsAmount = player[trophies_NodeName][trophies_Hints_NodeName]; 

        for (int i = 0; i < TrophiesController.trophies.Length; i++) {
            TrophiesController.trophies[i].amount = Convert.ToInt32(Decrypter.fDecrypt(countNode.GetAttribute(trophies_AttributeName + i)));
            TrophiesController.trophies[i].showed = Convert.ToBoolean(Decrypter.fDecrypt(showedNode.GetAttribute(trophies_AttributeName + i)));
        }

        for (int i = 0; i < LVL.gate.PackCount; i++) {
            for (int j = 0; j < LVL.gate.LevelsInPack; j++) {
                // Plain values indexed as [pack, level], matching the "p{i}_l{j}" names.
                TrophiesController.usedHints[i, j] = Convert.ToInt32(hintsAmount.GetAttribute("p" + i + "_l" + j));
            }
        }
    }
    private static void fLoadLevels(XmlNode player)
    {
        XmlNode levelsNode = player[levels_NodeName];

        //general
        XmlElement node = (XmlElement)levelsNode;
        
        LVL.gate.LevelSelect = Convert.ToInt32(node.GetAttribute(levels_levelSelect));
        LVL.gate.PackSelect = Convert.ToInt32(node.GetAttribute(levels_packSelect));
        // Both reads share one try. If the count fails to parse, the time also resets even when it
        // is valid: "abc" gives BoosterAmount 1 and LastBoosterTime DateTime.MinValue.
        try {
            // Parsed as double and then cast to float, so a fractional count like "0.5" also
            // loads.
            LVL.gate.BoosterAmount = (float)Convert.ToDouble(node.GetAttribute(levels_Booster_Count_AttributeName));
            LVL.gate.LastBoosterTime = DateTime.Parse(node.GetAttribute(levels_FreeBosster_Time_AttributeName));
        }
        catch {
            LVL.gate.BoosterAmount = 1;
            LVL.gate.LastBoosterTime = new DateTime();
        }

        
        for (int i = 0; i < LVL.gate.PackCount; i++) {
            LVL.gate.PackAnimation[i] = Convert.ToBoolean(node.GetAttribute(pack_Animation_AttributeName + i.ToString()));
        }

        //packs and levels
        for (int i = 0; i < LVL.gate.PackCount; i++) {
            for (int j = 0; j < LVL.gate.LevelsInPack; j++) {
                // For pack 0, level 3 this looks up "pQ0_pQ3". A missing element leaves node null.
                node = levelsNode[levels_packHeader + i + levels_levelHeader + j];
                
                LVL.gate.LevelBuyed[i, j] = Convert.ToBoolean(Decrypter.fDecrypt(node.GetAttribute(levels_Buy_AttributeName)));
                LVL.gate.LevelOpen[i, j] = Convert.ToBoolean(Decrypter.fDecrypt(node.GetAttribute(levels_Status_AttributeName)));
                LVL.gate.LevelStars[i, j] = Convert.ToInt32(Decrypter.fDecrypt(node.GetAttribute(levels_Stars_AttributeName)));
                LVL.gate.LevelBestTime[i, j] = Convert.ToInt32(Decrypter.fDecrypt(node.GetAttribute(levels_BestTime_AttributeName)));
            }
        }
    }


    /// <summary>
    /// Reads the three tutorial pages from the levels element. hintBuyed becomes true only when the
    /// tutorial hint value equals 1.
    /// </summary>
    public static void fLoadTutorial() {
        XmlNode player = ProfilerSystems.fGetNodeOfSelectProfile();

        XmlElement node = player[levels_NodeName];

        Tutorial_Controller.getPage = Convert.ToInt32(node.GetAttribute(levels_tutorialPage));
        Tutorial_Controller.getPage2 = Convert.ToInt32(node.GetAttribute(levels_tutorialPage2));
        Tutorial_Controller.getPage3 = Convert.ToInt32(node.GetAttribute(levels_tutorialPage3));
        Shop_ButtonEngine.hintBuyed = fLoadTutorialHint() == 1;
    }
    public static int fLoadTutorialHint() {
        XmlNode player = ProfilerSystems.fGetNodeOfSelectProfile();

        XmlElement node = player[levels_NodeName];

        return Convert.ToInt32(node.GetAttribute(levels_tutorialHint));
    }
    

    /// <summary>
    /// Counts the open levels across every pack under the given player node without touching
    /// LVL.gate. With only the first two levels open, it returns 2.
    /// </summary>
    public static int fLoadMaxLevel(XmlNode player) {
        XmlNode levelsNode = player[levels_NodeName];

        XmlElement node;

        int levels = 0;

        //packs and levels
        for (int i = 0; i < LVL.gate.PackCount; i++) {
            for (int j = 0; j < LVL.gate.LevelsInPack; j++) {
                node = levelsNode[levels_packHeader + i + levels_levelHeader + j];

                if(Convert.ToBoolean(Decrypter.fDecrypt(node.GetAttribute(levels_Status_AttributeName))))
                    levels++;
            }
        }
        return levels;
    }
    
    /// <summary>
    /// Returns the decrypted money of the given player node without changing game state.
    /// </summary>
    public static int fLoadMoney(XmlNode player)
    {
        XmlElement node = player[shop_NodeName];

        return Convert.ToInt32(Decrypter.fDecrypt(node.GetAttribute(shop_Money_AttributeName)));
    }
}
