/*
 * Copies game state from LVL.gate, Options, TrophiesController and Tutorial_Controller into
 * attributes of the selected profile's XML document, then writes that document and the header to
 * disk. Each per-section method changes only the document in memory, so fSaveFile has to run
 * afterwards for anything to reach disk. fSaveAll runs every section and then saves, and
 * LifeController pairs fSaveShop with fSaveFile. Most values go through Encrypter.fEncrypt; the
 * options, pack animations, trophy hints, booster charge and tutorial pages are written as plain
 * text. Child elements are looked up by name, so each one must already exist in the profile
 * document.
 */
using System.Xml;
using System;
using System.IO;

/// <summary>
/// Writes game state into the selected profile's document, in the attributes ProfilerLoader
/// reads, and saves the documents to disk.
/// </summary>
public class ProfilerSaver : ProfilerData
{
    public static void fSaveAll()
    {
        // An empty name means no profile is selected, so the section writes are skipped and only
        // the header is saved below.
        if (selectProfile != string.Empty)
        {
            fSaveShop();
            fSaveOptions();
            fSaveMiniGame();
            fSaveTrophies();
            fSaveLevels();
            fSaveBooster();
            fSaveTutorial();
        }
        fSaveFile();
    }

    /// <summary>
    /// Without a selected profile only the header is written.
    /// </summary>
    public static void fSaveFile()
    {
        // Both files are written indented and without an XML declaration.
        XmlWriterSettings settings = new XmlWriterSettings();
        settings.OmitXmlDeclaration = true;
        settings.Indent = true;
        if (selectProfile != string.Empty)
        {
            // The profile file's path comes from the profile name. The header uses the
            // argument-less fGetSavePath, the same path ProfilerPreload loads from.
            using (XmlWriter writer = XmlWriter.Create(fGetSavePath(selectProfile), settings))
                playerDoc.Save(writer);
        }
        // The header is always rewritten, so the selected-profile attribute set by
        // fSetSelectProfile is kept even when no profile is selected.
        using (XmlWriter writer = XmlWriter.Create(fGetSavePath(), settings))
            headerDoc.Save(writer);
    }

    public static void fSaveShop()
    {
        XmlElement node = ProfilerSystems.fGetNodeOfSelectProfile()[shop_NodeName];

        // Each value becomes text by concatenation with string.Empty, which calls its ToString.
        // For NewLife, a DateTime used in LifeController, that text follows the current culture's
        // date format.
        node.SetAttribute(shop_Money_AttributeName, Encrypter.fEncrypt(LVL.gate.Money + string.Empty));
        node.SetAttribute(shop_Lifes_AttributeName, Encrypter.fEncrypt(LVL.gate.Lifes + string.Empty));
        node.SetAttribute(shop_Mistakes_AttributeName, Encrypter.fEncrypt(LVL.gate.Mistakes + string.Empty));
        node.SetAttribute(shop_NewLife_AttributeName, Encrypter.fEncrypt(LVL.gate.NewLife + string.Empty));
        node.SetAttribute(shop_Tutorial_AttributeName, Encrypter.fEncrypt(LVL.gate.tutorialDone + string.Empty));
        // There is one attribute per hint slot, named by the base name with the index appended;
        // for example, slot 2 is stored under shop_Hints_AttributeName followed by "2".
        for (int i = 0; i < LVL.gate.Hints.Length; i++)
        {
            node.SetAttribute(shop_Hints_AttributeName + i, Encrypter.fEncrypt(LVL.gate.Hints[i] + string.Empty));
        }
    }

    /// <summary>
    /// The settings and the no-consumable values, which live on the settings element.
    /// </summary>
    public static void fSaveOptions()
    {
        XmlElement node = ProfilerSystems.fGetNodeOfSelectProfile()[settings_NodeName];

        // Unlike the shop values, the settings are stored unencrypted.
        node.SetAttribute(settings_Sound_AttributeName, Options.SoundVolume + string.Empty);
        node.SetAttribute(settings_Music_AttributeName, Options.MusicVolume + string.Empty);
        node.SetAttribute(settings_Screen_AttributeName, Options.FullScreen + string.Empty);
        node.SetAttribute(settings_Cursor_AttributeName, Options.GameCursor + string.Empty);
        node.SetAttribute(settings_ClodSaveEnabled_AttributeName, Options.CloudSave + string.Empty);
        // The vote, enter and counter values share the settings element rather than the shop one.
        node.SetAttribute(vote_AttributeName, LVL.gate.voted + string.Empty);
        node.SetAttribute(enter_AttributeName, LVL.gate.enter + string.Empty);
        node.SetAttribute(arfas_AttributeName, LVL.gate.arfasCount + string.Empty);
        node.SetAttribute(singles_AttributeName, LVL.gate.voicesCount + string.Empty);
    }

    public static void fSaveMiniGame()
    {
        XmlElement node = ProfilerSystems.fGetNodeOfSelectProfile()[minigame_NodeName];

        for (int i = 0; i < LVL.gate.MiniGame.Length; i++)
        {
            node.SetAttribute(minigame_AttributeName + i, Encrypter.fEncrypt(LVL.gate.MiniGame[i] + string.Empty));
        }
    }

    public static void fSaveTrophies()
    {
        XmlElement trophiesNode = ProfilerSystems.fGetNodeOfSelectProfile()[trophies_NodeName];
        XmlElement countNode = trophiesNode[trophies_Count_NodeName];
        XmlElement showedNode = trophiesNode[trophies_Showed_NodeName];
        XmlElement hints = trophiesNode[trophies_Hints_NodeName];

        // The amount and the shown flag use the same attribute name for a trophy index, but on two
        // different child elements.
        for (int i = 0; i < TrophiesController.trophies.Length; i++)
        {
            countNode.SetAttribute(trophies_AttributeName + i, Encrypter.fEncrypt(TrophiesController.trophies[i].amount + string.Empty));
            showedNode.SetAttribute(trophies_AttributeName + i, Encrypter.fEncrypt(TrophiesController.trophies[i].showed + string.Empty));
        }
        for (int i = 0; i < LVL.gate.PackCount; i++)
        {
            for (int j = 0; j < LVL.gate.LevelsInPack; j++)
            {
                // Hint use is stored as plain text, one attribute per level, keyed like "p1_l3"
                // for pack 1, level 3. The loops read usedHints over PackCount by LevelsInPack
                // entries.
                hints.SetAttribute("p" + i + "_l" + j, TrophiesController.usedHints[i, j] + string.Empty);
            }
        }
    }

    public static void fSaveLevels()
    {
        XmlElement levelsNode = ProfilerSystems.fGetNodeOfSelectProfile()[levels_NodeName];

        levelsNode.SetAttribute(levels_levelSelect, LVL.gate.LevelSelect + string.Empty);
        levelsNode.SetAttribute(levels_packSelect, LVL.gate.PackSelect + string.Empty);
        for (int i = 0; i < LVL.gate.PackCount; i++)
        {
            levelsNode.SetAttribute(pack_Animation_AttributeName + i, LVL.gate.PackAnimation[i] + string.Empty);
        }

        for (int i = 0; i < LVL.gate.PackCount; i++)
        {
            for (int j = 0; j < LVL.gate.LevelsInPack; j++)
            {
                // Each level has its own child element, named from the pack header, the pack
                // index, the level header and the level index.
                XmlElement node = levelsNode[levels_packHeader + i + levels_levelHeader + j];
                node.SetAttribute(levels_Buy_AttributeName, Encrypter.fEncrypt(LVL.gate.LevelBuyed[i, j] + string.Empty));
                node.SetAttribute(levels_Status_AttributeName, Encrypter.fEncrypt(LVL.gate.LevelOpen[i, j] + string.Empty));
                node.SetAttribute(levels_Stars_AttributeName, Encrypter.fEncrypt(LVL.gate.LevelStars[i, j] + string.Empty));
                node.SetAttribute(levels_BestTime_AttributeName, Encrypter.fEncrypt(LVL.gate.LevelBestTime[i, j] + string.Empty));
            }
        }
    }

    /// <summary>
    /// The booster's charge and free refill time on the levels element, and its unlimited time in
    /// the shop.
    /// </summary>
    public static void fSaveBooster()
    {
        XmlNode player = ProfilerSystems.fGetNodeOfSelectProfile();
        XmlElement levelsNode = player[levels_NodeName];

        // The booster charge and the free-refill time are plain text on the levels element, while
        // the unlimited-booster time is encrypted on the shop element.
        levelsNode.SetAttribute(levels_Booster_Count_AttributeName, LVL.gate.BoosterAmount + string.Empty);
        levelsNode.SetAttribute(levels_FreeBosster_Time_AttributeName, LVL.gate.LastBoosterTime + string.Empty);
        player[shop_NodeName].SetAttribute(shop_Booster_Time_AttributeName, Encrypter.fEncrypt(LVL.gate.BoosterLimitTime + string.Empty));
    }

    public static void fSaveTutorial()
    {
        XmlElement levelsNode = ProfilerSystems.fGetNodeOfSelectProfile()[levels_NodeName];

        levelsNode.SetAttribute(levels_tutorialPage, Tutorial_Controller.getPage + string.Empty);
        levelsNode.SetAttribute(levels_tutorialPage2, Tutorial_Controller.getPage2 + string.Empty);
        levelsNode.SetAttribute(levels_tutorialPage3, Tutorial_Controller.getPage3 + string.Empty);
    }

    public static void fSaveTutorialHint()
    {
        // Only sets the flag in memory; it reaches disk at the next fSaveFile.
        ProfilerSystems.fGetNodeOfSelectProfile()[levels_NodeName].SetAttribute(levels_tutorialHint, "1");
    }

    /// <summary>
    /// On a restart the level's tutorial runs again: its page goes back to 0 (also in memory,
    /// which Tutorial_Controller saves when the level closes) and the free tutorial hint is
    /// cleared.
    /// </summary>
    public static void fUnsaveTutorial()
    {
        // Only pack 0 levels 0 and 1, and pack 1 level 0, map to a tutorial page. For any other
        // level, no page is reset, yet all three pages are still rewritten below.
        if (LVL.gate.PackSelect == 0 && LVL.gate.LevelSelect == 0) Tutorial_Controller.getPage = 0;
        if (LVL.gate.PackSelect == 0 && LVL.gate.LevelSelect == 1) Tutorial_Controller.getPage2 = 0;
        if (LVL.gate.PackSelect == 1 && LVL.gate.LevelSelect == 0) Tutorial_Controller.getPage3 = 0;
        // All three pages are rewritten from memory before the hint flag is cleared and the file
        // is saved.
        fSaveTutorial();
        ProfilerSystems.fGetNodeOfSelectProfile()[levels_NodeName].SetAttribute(levels_tutorialHint, "0");
        fSaveFile();
    }
}
