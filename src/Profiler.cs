/*
 * Reads one player's save XML into summary numbers. Money and hints come from the shop node, and
 * the booster is capped at 100. It also counts the levels whose status is true. Money, hints and
 * level status pass through Decrypter, while the booster is read as plain text.
 */
using UnityEngine;
using System.Xml;

public class Profiler : ProfilerData
{
    public int level;
    public int money;
    public int hints;
    public float booster;

    public XmlDocument curentDocument;

    public void fLoadFromXml(XmlDocument playerDocument)
    {
        curentDocument = playerDocument;

        XmlNode player = playerDocument.FirstChild;

        XmlElement shop = player[ProfilerConstants.shop_NodeName];

        money = System.Convert.ToInt32(Decrypter.fDecrypt(shop.GetAttribute(ProfilerConstants.shop_Money_AttributeName)));
        // The hint attribute name has index 0 appended.
        hints = System.Convert.ToInt32(Decrypter.fDecrypt(shop.GetAttribute(ProfilerConstants.shop_Hints_AttributeName + 0)));

        XmlElement levels = player[ProfilerConstants.levels_NodeName];

        booster = (float)System.Convert.ToDouble(levels.GetAttribute(ProfilerConstants.levels_Booster_Count_AttributeName));
        if (booster > 100) booster = 100;

        for (int y = 0; y < LVL.gate.PackCount; y++)
        {
            for (int x = 0; x < LVL.gate.LevelsInPack; x++)
            {
                // Node names join the pack and level headers with their indexes, walking the
                // PackCount by LevelsInPack grid that LoadStats sets up.
                XmlElement levelNode = levels[ProfilerConstants.levels_packHeader + y + ProfilerConstants.levels_levelHeader + x];
                if (System.Convert.ToBoolean(Decrypter.fDecrypt(levelNode.GetAttribute(ProfilerConstants.levels_Status_AttributeName))))
                    level += 1;
            }
        }
    }
}
