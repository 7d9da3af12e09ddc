/*
 * Stores and restores the in-level state of the selected pack and level in the player document.
 * For each pack/level there is one progress element with errors, money, seed and time, plus row
 * children that hold painted cells and boost flags. It also records which scene to resume.
 * fDeleteProgress and fSaveLastScene write the file; fSaveProgress only changes the document.
 */
using System.Xml;
using System;

public class ProfilerLevelProgress : ProfilerData
{
    public static void fDeleteProgress()
    {
        XmlNode player = ProfilerSystems.fGetNodeOfSelectProfile();

        // For pack 1, level 4 the name is progress_NodeName + "1_4".
        XmlNode saveProgress = player.SelectSingleNode(progress_NodeName + LVL.gate.PackSelect + "_" + LVL.gate.LevelSelect);

        if (saveProgress == null)
            return;

        player.RemoveChild(saveProgress);
        ProfilerSaver.fSaveFile();
    }

    /// <summary>
    /// Changes only the in-memory document. A later fSaveFile is needed for the data to reach disk.
    /// </summary>
    public static void fSaveProgress()
    {
        XmlNode player = ProfilerSystems.fGetNodeOfSelectProfile();

        string progressHeaderName = progress_NodeName + LVL.gate.PackSelect + "_" + LVL.gate.LevelSelect;

        // exist also decides whether row elements are looked up or created. An existing progress
        // element is assumed to already have rows "x0" up to the grid width.
        bool exist = player.SelectSingleNode(progressHeaderName) != null;

        XmlNode progress = exist ? player[progressHeaderName] : player.AppendChild(playerDoc.CreateElement(progressHeaderName));

        XmlElement progressProperties = (XmlElement)progress;

        //Guardando node propio
        progressProperties.SetAttribute(progress_Mistakes_AttributeName, Griddle.gate.errors + string.Empty);
        // Values are written as plain text, not encrypted.
        progressProperties.SetAttribute(progress_Gold_AttributeName, Griddle.gate.money + string.Empty);
        progressProperties.SetAttribute(progress_MoneyNum_AttributeName, SpecialMoney.moneyNum + string.Empty);
        progressProperties.SetAttribute(progress_DropSeed_AttributeName, SpecialMoney.dropSeed + string.Empty);
        progressProperties.SetAttribute(progress_Time_AttributeName, Griddle.gate.playTime + string.Empty);

        //Guardando renglones
        for (int x = 0; x < Griddle.gate.girdSize[0];x++) {
            // One element per column x, named "x0", "x1", and so on. Each holds "y{n}" with the
            // painted value and "boosted{n}" with the boost flag.
            progressProperties = exist ? progress["x" + x] : (XmlElement)progress.AppendChild(playerDoc.CreateElement("x" + x));

            for (int y = 0; y < Griddle.gate.girdSize[1]; y++) {
                progressProperties.SetAttribute("y" + y, Griddle.gate.paintedCells[x, y] + string.Empty);
                progressProperties.SetAttribute("boosted" + y, Griddle.gate.cellsScript[x,y].Boosted + string.Empty);
            }
        }
    }
    public static void fLoadProgress()
    {
        XmlNode player = ProfilerSystems.fGetNodeOfSelectProfile();

        string progressHeaderName = progress_NodeName + LVL.gate.PackSelect + "_" + LVL.gate.LevelSelect;

        if (player.SelectSingleNode(progressHeaderName) == null)
            return;

        player = player[progressHeaderName];

        XmlElement progress = (XmlElement)player;

        Griddle.gate.errors = Convert.ToInt32(progress.GetAttribute(progress_Mistakes_AttributeName));

        // On mobile, the stored money values are ignored and the current ones are kept.
        if (!Status.isMobile) {
            Griddle.gate.money = Convert.ToInt32(progress.GetAttribute(progress_Gold_AttributeName));
            SpecialMoney.moneyNum = Convert.ToInt32(progress.GetAttribute(progress_MoneyNum_AttributeName));
        }
        SpecialMoney.dropSeed = Convert.ToInt32(progress.GetAttribute(progress_DropSeed_AttributeName));
        Griddle.gate.playTime = Convert.ToInt32(progress.GetAttribute(progress_Time_AttributeName));

        for (int x = 0; x < Griddle.gate.girdSize[0]; x++) {
            progress = player["x"+ x];

            for (int y = 0; y < Griddle.gate.girdSize[1]; y++) {
                Griddle.gate.paintedCells[x, y] = Convert.ToInt32(progress.GetAttribute("y" + y));
                // A missing boosted attribute gives an empty string, and Convert.ToBoolean throws
                // on that, so the cell falls back to false.
                try {
                    Griddle.gate.boostedCells[x, y] = Convert.ToBoolean(progress.GetAttribute("boosted" + y));
                }
                catch { Griddle.gate.boostedCells[x, y] = false; }
            }
        }
    }

    public static void fSaveLastScene(string type) {
        XmlNode player = ProfilerSystems.fGetNodeOfSelectProfile();

        // A single LastScene element is reused and overwritten on each call.
        bool exist = player.SelectSingleNode("LastScene") != null;

        XmlElement LastScene = exist ? player["LastScene"] : (XmlElement)player.AppendChild(playerDoc.CreateElement("LastScene"));

        LastScene.SetAttribute("type", type);
        LastScene.SetAttribute("pack", LVL.gate.PackSelect + string.Empty);
        LastScene.SetAttribute("level", LVL.gate.LevelSelect + string.Empty);
        

        ProfilerSaver.fSaveFile();
    }
    /// <summary>
    /// Returns 1 for a minigame and 2 for a dialogue. Any other type, or no record, returns 0. When
    /// a record exists, PackSelect and LevelSelect are restored even if the result is 0.
    /// </summary>
    public static int fLoadLastScene() {
        XmlNode player = ProfilerSystems.fGetNodeOfSelectProfile();

        if (player.SelectSingleNode("LastScene") == null)
            return 0;

        XmlElement LastScene = player["LastScene"];
        string type = LastScene.GetAttribute("type");
        LVL.gate.PackSelect = Convert.ToInt32(LastScene.GetAttribute("pack"));
        LVL.gate.LevelSelect = Convert.ToInt32(LastScene.GetAttribute("level"));
        switch (type) {
            case Scenes.miniGame:
                return 1;
            case Scenes.dialogue:
                return 2;
        }
        return 0;
    }
}
