/*
 * Builds the main menu scene under one root and hands that root to Build.Done at the end. The
 * camera, canvas, logo and shadow come first. The menu texts and the three profile windows follow,
 * all wired into one GUI_Profiler. The options window gets a loader bar aimed at the map scene,
 * and a LocalizationController comes last and receives every text that needs a translated string.
 * Stage and Shadow are shared with the other scene builders of this partial class, while Logo and
 * Module only fill small records.
 */
using UnityEngine;
using UnityEngine.UI;

public static partial class SceneBuilders
{
    /// <summary>The main menu: profiles, the play button's loader bar to the map, the options.</summary>
    static void MainMenu()
    {
        GameObject root = Build.Root("MainMenu");
        Camera camera = Build.Camera(root);
        Zoomer zoomer = camera.gameObject.Add<Zoomer>();
        zoomer.cam = camera;
        zoomer.baseSize = 5;
        // The same camera goes to its Zoomer and its Cameroid. This scene also adds a Zoomer and a
        // Canvaser, which Stage does not, so the root is built here by hand.
        camera.gameObject.Add<Cameroid>().mainCamera = camera;
        GameObject canvas = Build.Ui("Canvas", root);
        canvas.Add<Canvas>();
        canvas.Add<Canvaser>();

        Build.Obj("Logger", root).Add<Logger>();
        Build.Obj("WindowTitle", root).Add<WindowTitle>();

        Image logo = Build.Image("Logo", root, "logo");
        logo.gameObject.Add<BoxCollider2D>();
        logo.gameObject.Add<Mover>();
        LogoController logos = Build.Obj("Logos", root).Add<LogoController>();
        logos.logoImage = logo;
        // One logo set per platform. The second argument only picks the sprite family, so the
        // phone entry loads logo_phone_ru, logo_phone_en, logo_phone_de and logo_phone_fr.
        logos.logotypes = new[] { Logo("windows_solrozo_premium", "desktop"), Logo("googleplay_freemium", "phone") };

        ShadowController shadow = Shadow(canvas);

        GameObject menu = Build.Ui("Menu", canvas);
        Text welcome = Build.Text("Welcome", menu);
        Text clickMe = Build.Text("ClickMe", menu);
        Text play = Build.Text("Play", menu);
        Text profiles = Build.Text("Profiles", menu);
        Text quit = Build.Text("Quit", menu);
        LoaderBar bar = LoaderBar(canvas, Scenes.map, false);

        GUI_Profiler profiler = Build.Obj("Profiler", root).Add<GUI_Profiler>();
        profiler.WellcomeText = welcome;
        profiler.ClickMeText = clickMe;
        profiler.selectColor = new Color(1, 0.8f, 0.2f);
        profiler.normalColor = Color.white;
        // The nine characters Windows refuses in file names, plus the dot.
        profiler.banedSymbols = new[] { '/', '\\', ':', '*', '?', '"', '<', '>', '|', '.' };

        GameObject edit = Build.Ui("EditProfile", canvas, false);
        profiler.EditProfile = edit;
        profiler.ProfileName = Build.Many(6, i => Build.Button("Profile" + (i + 1), edit));
        // This must come after ProfileName, since each name text is parented to the profile button
        // with the same index.
        profiler.ProfileNameText = Build.Many(6, i => Build.Text("Name", profiler.ProfileName[i].gameObject));
        profiler.buttonAdd = Build.StateButton("Add", edit);
        Text editHeader = Build.Text("Header", edit);

        GameObject sure = Build.Ui("SureDelete", canvas, false);
        profiler.SureDelete = sure;
        profiler.SureDeleteText = Build.Text("Question", sure);

        GameObject name = Build.Ui("EditName", canvas, false);
        profiler.EditName = name;
        Text nameHeader = Build.Text("Header", name);
        profiler.EditNameField = Build.Ui("NameField", name).Add<InputField>();
        // Every change in the name field asks the profiler to recheck the state of the Ok button.
        profiler.EditNameField.onValueChanged.AddListener(s => profiler.fSetEditNameOkButtonState());
        profiler.NameExsist = Build.Text("NameExists", name, string.Empty, false).gameObject;
        // Only the game object is kept on the profiler, so the Text component is fetched back here
        // for the localization list.
        Text nameExists = profiler.NameExsist.GetComponent<Text>();
        profiler.NameNull = Build.Text("NameEmpty", name, string.Empty, false).gameObject;
        Text nameEmpty = profiler.NameNull.GetComponent<Text>();
        profiler.buttonOk = Build.StateButton("Ok", name);

        // Only the loader bar is handed in, because the menu has no shop, map buttons or level
        // menu. Options then makes a hidden NoShop object for the null shop.
        GUI_Option option = Options(canvas, shadow, null, null, null, null, bar);

        LocalizationController texts = Build.Obj("Localization", root).Add<LocalizationController>();
        // Seven key-to-text pairs. The welcome and click-me texts are not listed; they go to the
        // profiler instead.
        texts.LM = new[]
        {
            Module("title_btn_play", play), Module("title_btn_profiles", profiles), Module("title_btn_quit", quit),
            Module("profiles_txt_header", editHeader), Module("profiles_txt_enter_name", nameHeader),
            Module("profiles_txt_name_exists", nameExists), Module("profiles_txt_name_empty", nameEmpty)
        };
        Build.Done(root);
    }

    static LocalizationModule Module(string key, Text text)
    {
        return new LocalizationModule { key = key, localizableText = text };
    }

    static Logo Logo(string platform, string kind)
    {
        return new Logo
        {
            platform = platform,
            logoRu = Build.Sprite("logo_" + kind + "_ru"),
            logoEn = Build.Sprite("logo_" + kind + "_en"),
            logoDe = Build.Sprite("logo_" + kind + "_de"),
            logoFr = Build.Sprite("logo_" + kind + "_fr")
        };
    }

    /// <summary>A scene's root with its camera, canvas and shadow.</summary>
    static GameObject Stage(string name, out GameObject canvas, out ShadowController shadow)
    {
        // Gives a root with only a camera and its Cameroid, a canvas and a shadow; the mini game
        // builds on it.
        GameObject root = Build.Root(name);
        Camera camera = Build.Camera(root);
        camera.gameObject.Add<Cameroid>().mainCamera = camera;
        canvas = Build.Ui("Canvas", root);
        canvas.Add<Canvas>();
        shadow = Shadow(canvas);
        return root;
    }

    /// <summary>The overlay that dims the screen behind a window.</summary>
    static ShadowController Shadow(GameObject canvas)
    {
        Image image = Build.Image("Shadow", canvas, "shadow");
        // The overlay starts fully transparent with its image disabled, so nothing is dimmed until
        // the ShadowController changes these.
        image.color = new Color(0, 0, 0, 0);
        image.enabled = false;
        ShadowController shadow = image.gameObject.Add<ShadowController>();
        shadow.shadow = image;
        return shadow;
    }
}
