/*
 * Holds the XML element and attribute names, the save file name and extension, and the folder
 * suffix that the profile classes inherit to build and read save documents. Many attribute names
 * get an index appended, such as shop_Hints_AttributeName + i, so that each array element has its
 * own attribute. The creator and the loader look up every value by these exact strings. Changing
 * any of them stops existing save files from loading.
 */
using System;
using UnityEngine;

public class ProfilerConstants
{
    //Save has 6 profiles
    protected static readonly int profilesCount = 6;

    /// <summary>
    /// Joined by fGetSavePath as path + '/' + name + fileExt, so the parameterless overload gives
    /// ".../Save.save".
    /// </summary>
    protected static readonly string fileName = "Save";
    protected static readonly string fileExt = ".save";

    protected static readonly string generalNodeName = "p456";

    /// <summary>
    /// Attribute on the header document's root element that holds the name of the selected profile.
    /// </summary>
    protected static readonly string selectPlayer_AttributeName = "p426345";
    /// <summary>
    /// Prefix for the header's child elements, one per created profile. The suffix is the number of
    /// children that already exist, so the first profile gets "p42634520".
    /// </summary>
    protected static readonly string player_FileName = "p4263452";

    /// <summary>
    /// Root element of a player document. Its playerNodeAttributeName attribute stores the profile
    /// name.
    /// </summary>
    protected static readonly string playerNodeName = "p45455";
    protected static readonly string playerNodeAttributeName = "p002";
//no consumable
    protected static readonly string vote_AttributeName = "ovte22";
    protected static readonly string enter_AttributeName = "neret37";
    protected static readonly string arfas_AttributeName = "jfg23f";
    protected static readonly string singles_AttributeName = "lzs343";
//Shop
    protected static readonly string shop_NodeName = "p777";
    /// <summary>
    /// Shop values are encrypted on write and decrypted on load.
    /// </summary>
    protected static readonly string shop_Money_AttributeName = "p4562";
    protected static readonly string shop_Lifes_AttributeName = "p113";
    protected static readonly string shop_Mistakes_AttributeName = "p4657";
    protected static readonly string shop_NewLife_AttributeName = "p7788";
    protected static readonly string shop_Tutorial_AttributeName = "p008";
    /// <summary>
    /// Gets a hint index appended, one attribute per entry in LVL.gate.Hints.
    /// </summary>
    protected static readonly string shop_Hints_AttributeName = "p1112";
    protected static readonly string shop_Booster_Time_AttributeName = "p1712";
//Settings
    protected static readonly string settings_NodeName = "p346";
    protected static readonly string settings_Sound_AttributeName = "p1234";
    protected static readonly string settings_Music_AttributeName = "p36546";
    protected static readonly string settings_Screen_AttributeName = "p1242354";
    protected static readonly string settings_Cursor_AttributeName = "p54788";
    /// <summary>
    /// The loader falls back to false when this attribute is missing or cannot be parsed.
    /// </summary>
    protected static readonly string settings_ClodSaveEnabled_AttributeName = "p77788";
//MiniGame
    protected static readonly string minigame_NodeName = "p573454";
    /// <summary>
    /// Gets a minigame index appended. The values are encrypted.
    /// </summary>
    protected static readonly string minigame_AttributeName = "p789";
//Dialogues
    protected static readonly string dialogues_NodeName = "p88543";
    /// <summary>
    /// Gets a dialogue index appended. The values are stored unencrypted.
    /// </summary>
    protected static readonly string dialogues_AttributeName = "p6456";
//Trophies
    protected static readonly string trophies_NodeName = "p777h";
        //trophies
        protected static readonly string trophies_Count_NodeName = "p123";
            /// <summary>
            /// The count and showed children both use this name plus the trophy index. The hints
            /// child instead uses "p{pack}_l{level}".
            /// </summary>
            protected static readonly string trophies_AttributeName = "p12";
        //trophies_Showed
        protected static readonly string trophies_Showed_NodeName = "p67";
        //Hints
        protected static readonly string trophies_Hints_NodeName = "p34r";
//Levels
    protected static readonly string levels_NodeName = "p161";
    /// <summary>
    /// A level's element name is packHeader + pack + levelHeader + level, so pack 2, level 5 gives
    /// "pQ2_pQ5".
    /// </summary>
    protected static readonly string levels_packHeader = "pQ";
    protected static readonly string levels_levelHeader = "_pQ";
    /// <summary>
    /// These selection and tutorial attributes live directly on the levels element.
    /// </summary>
    protected static readonly string levels_levelSelect = "p7u";
    protected static readonly string levels_packSelect = "p1s";
    protected static readonly string levels_tutorialPage = "p1x";
    protected static readonly string levels_tutorialPage2 = "p7";
    protected static readonly string levels_tutorialPage3 = "p4";
    protected static readonly string levels_tutorialHint = "p11";

    //general
    protected static readonly string levels_Buy_AttributeName = "p3";
    /// <summary>
    /// Per-level attributes, written encrypted on each pack/level element.
    /// </summary>
    protected static readonly string levels_Status_AttributeName = "x";
    protected static readonly string levels_Stars_AttributeName = "p5";
    protected static readonly string levels_BestTime_AttributeName = "p1";
    /// <summary>
    /// Stored unencrypted on the levels element itself, not per level.
    /// </summary>
    protected static readonly string levels_FreeBosster_Time_AttributeName = "p7a";
    protected static readonly string levels_Booster_Count_AttributeName = "p97";
    /// <summary>
    /// Gets a pack index appended, one attribute per pack.
    /// </summary>
    protected static readonly string pack_Animation_AttributeName = "rfea13e";

//Progress
    protected static readonly string progress_NodeName = "pe3ty55";
    protected static readonly string progress_Mistakes_AttributeName = "p55673";
    protected static readonly string progress_Gold_AttributeName = "p7974";//score gold num
    protected static readonly string progress_MoneyNum_AttributeName = "p700";//score money num
    protected static readonly string progress_DropSeed_AttributeName = "p7001";//score drop seed to give gold num (main seed)
    protected static readonly string progress_Time_AttributeName = "p6789";//  time
    /// <summary>
    /// Appended to the user's ApplicationData folder to form the save directory.
    /// </summary>
    protected static readonly string pathPC = "/solrozo/Picross Fairytale Legend of the Mermaid";
}
