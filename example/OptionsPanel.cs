using UnityEngine;
using UnityEngine.UI;

public static partial class SceneBuilders
{
    /// <summary>
    /// The options window that every scene holds, with its help, rules and credits; the scene
    /// hands in its shop, its map or level menu and its loader bar, where it has them.
    /// </summary>
    static GUI_Option Options(GameObject canvas, ShadowController shadow, GameObject shop, Shop_ButtonEngine shopEngine, GUI_Map_Buttons map, Griddle_Button_Menu level, LoaderBar loaderBar)
    {
        GameObject panel = Build.Ui("Options", canvas, false);
        GUI_Option option = Build.Ui("OptionsControl", canvas).Add<GUI_Option>();
        option.options = panel;
        option.SC = shadow;
        // A null shop is replaced by a new NoShop object, so option.Shop always holds an object.
        option.Shop = shop != null ? shop : Build.Ui("NoShop", canvas, false);
        option.SB = shopEngine;
        option.GMB = map;
        option.GBM = level;
        // The list starts empty; the map scene overwrites it after this method returns.
        option.GUI_MAP = new GameObject[0];
        option.shadowPower = 0.5f;
        option.shadowDoublePower = 0.3f;

        GameObject menu = Build.Ui("Menu", panel);
        option.menu = menu;
        option.MusicVolume = Slider("Music", menu);
        // Slider changes go straight to the option's handlers, because the listeners are added
        // here at build time.
        option.MusicVolume.onValueChanged.AddListener(option.fMusicSlider);
        option.SoundVolume = Slider("Sound", menu);
        option.SoundVolume.onValueChanged.AddListener(option.fSoundSlider);
        GameObject cursor = Build.Ui("Cursor", menu);
        option.SysCursor = cursor.Add<Toggle>();
        option.SysCursor.onValueChanged.AddListener(option.fCursor);
        Button full = Build.Button("FullScreen", menu);
        // The button's own Image is kept so that the full-screen on and off sprites can be swapped
        // on it.
        option.FullScreen = full.GetComponent<Image>();
        option.fullScreenOn = Build.Sprite("fullscreen_on");
        option.fullScreenOff = Build.Sprite("fullscreen_off");
        Button help = Build.Button("HelpButton", menu);
        Button credits = Build.Button("CreditsButton", menu);
        Build.Button("Ok", menu);
        option.copyright = Build.Text("Copyright", menu, "(c) the authors").gameObject;

        GUI_Options_Platform platform = panel.Add<GUI_Options_Platform>();
        platform.fullScreen = full.gameObject;
        platform.gameCursor = cursor;
        platform.musick = (RectTransform)option.MusicVolume.transform;
        platform.sound = (RectTransform)option.SoundVolume.transform;
        platform.help = (RectTransform)help.transform;
        platform.credits = (RectTransform)credits.transform;
        platform.musickPosition = new Vector3(0, -40, 0);
        platform.soundPosition = new Vector3(0, -60, 0);
        // Three target heights for the items being moved: music at -40, sound at -60, help at -80.
        platform.helpPosition = new Vector3(0, -80, 0);
        Image eyes = Build.Image("WolfEyes", panel, "wolf_eyes");
        eyes.enabled = false;
        // The wolf gets the eyes image, which starts disabled.
        Build.Image("Wolf", panel, "wolf").gameObject.Add<GUI_Options_Wolf>().eyes = eyes;

        option.HB = panel.Add<HelpBtn>();
        option.HB.pages = Build.Ui("Help", panel, false);
        option.Help = option.HB.pages;
        // The help and rules page sets both sit under one Help object; the desktop and phone rule
        // pages are children of the rules set.
        option.HB.pagesHelp = Build.Ui("HelpPages", option.HB.pages, false);
        option.HB.pagesRules = Build.Ui("RulesPages", option.HB.pages, false);
        option.HelpWindows = Build.Ui("HintWindows", panel, false);
        option.HB.window = option.HelpWindows;
        HelpController helpPages = option.HB.pages.Add<HelpController>();
        helpPages.loaderBar = loaderBar;
        helpPages.pagesEnablePC = Build.Ui("DesktopPages", option.HB.pagesRules, false);
        helpPages.pagesEnableMobile = Build.Ui("PhonePages", option.HB.pagesRules, false);
        helpPages.pagesHelp = (RectTransform)option.HB.pagesHelp.transform;
        helpPages.pagesRules = (RectTransform)option.HB.pagesRules.transform;
        helpPages.pagePC = 4;
        helpPages.pageMobile = 5;
        // The help set gets maxPage 3 while the rules set gets none here, and HP starts on the
        // help set.
        helpPages.hpHelp = new HelpPages { pages = helpPages.pagesHelp, maxPage = 3 };
        helpPages.hpRules = new HelpPages { pages = helpPages.pagesRules };
        helpPages.HP = helpPages.hpHelp;
        helpPages.pageStep = new Vector2(800, 0);
        helpPages.scrollTime = 0.3f;
        helpPages.btnPrevious = Build.StateButton("Previous", option.HB.pages);
        helpPages.btnNext = Build.StateButton("Next", option.HB.pages);
        // Five dots, each named "Dot" plus its index.
        helpPages.paginations = Build.Many(5, i => Dot(option.HB.pages, i));
        helpPages.paginationsSize = 30;
        helpPages.paginationsLength = 300;
        helpPages.paginationsOn = Build.Sprite("dot_on");
        helpPages.paginationsOff = Build.Sprite("dot_off");
        helpPages.header = Build.Text("Header", option.HB.pages);
        // The Swipe on the pages points back to the same HelpController.
        option.HB.pages.Add<Swipe>().HC = helpPages;

        // The credits shadow and the credits are built on the canvas, not inside the options
        // panel.
        option.creditsShadow = Build.Image("CreditsShadow", canvas, "shadow", false).gameObject;
        option.Credits = Build.Ui("Credits", canvas, false);
        Build.Text("Text", option.Credits, "Made by the game's authors");
        Authors authors = option.Credits.Add<Authors>();
        authors.GUIO = option;
        // Authors gets the options menu and the credits shadow as well as the option itself.
        authors.options = menu;
        authors.creditsShadow = option.creditsShadow;
        authors.move = option.Credits.transform;
        authors.speed = 100;
        authors.maxPosition = 600;
        // The credits start at y -600, and 600 is set as the maximum position.
        authors.startPosition = new Vector3(0, -600, 0);
        return option;
    }

    static Slider Slider(string name, GameObject parent)
    {
        return Build.Ui(name, parent).Add<Slider>();
    }

    /// <summary>A pagination dot.</summary>
    static Pagin Dot(GameObject parent, int i)
    {
        // Every dot starts with the off sprite.
        Image image = Build.Image("Dot" + i, parent, "dot_off");
        Pagin dot = image.gameObject.Add<Pagin>();
        dot.obj = image.gameObject;
        // The cast holds because Build.Image builds UI objects, whose transforms are
        // RectTransforms.
        dot.rect = (RectTransform)image.transform;
        dot.img = image;
        return dot;
    }
}
