/*
 * Builds each scene's objects in code and registers each builder with Host under the scene's name,
 * so loading that name runs the builder. Each builder makes a root with a camera, adds the
 * components and fills their fields directly, then hands its root to Build.Done. Objects made with
 * Build.Root beside the scene root, such as Undestroy, FPS and AudioManager, are passed to
 * Build.Done as well. Register must run after Host.Reset and before any scene loads, as Play.Fresh
 * and Play.Restart do.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Registers one builder per scene, by the scene's name.
/// </summary>
public static partial class SceneBuilders
{
    public static void Register()
    {
        // The splash has no constant in Scenes, so it is registered and loaded by this literal.
        Host.RegisterScene("Splash", Splash);
        Host.RegisterScene(Scenes.loader, Loader);
        Host.RegisterScene(Scenes.mainMenu, MainMenu);
        Host.RegisterScene(Scenes.map, Map);
        Host.RegisterScene(Scenes.level, Griddle);
        Host.RegisterScene(Scenes.trophies, Trophies);
        Host.RegisterScene(Scenes.miniGame, MiniGame);
        Host.RegisterScene(Scenes.tutorial, TutorialScene);
    }

    /// <summary>The splash: two default pictures, then the loader.</summary>
    static void Splash()
    {
        GameObject root = Build.Root("Splash");
        Build.Camera(root);
        GameObject canvas = Build.Ui("Canvas", root);
        canvas.Add<Canvas>();
        Splasher splasher = canvas.Add<Splasher>();
        splasher.defaultSplashes = 2;
        // i runs 0 to 2, giving images Splash1 to Splash3 with sprites splash1 to splash3.
        splasher.splash = Build.Many(3, i => Build.Image("Splash" + (i + 1), canvas, "splash" + (i + 1)));
        // The images start fully transparent.
        foreach (Image image in splasher.splash) image.color = new Color(1, 1, 1, 0);
        // splashRect[i] is the RectTransform of splash[i], so both arrays keep the same order.
        splasher.splashRect = Build.Many(3, i => (RectTransform)splasher.splash[i].transform);
        GameObject undestroy = Build.Root("Undestroy");
        undestroy.Add<Undestroy>();
        GameObject fps = Build.Root("FPS");
        fps.Add<FPS>();
        Build.Done(root, undestroy, fps);
    }

    /// <summary>
    /// The loader: platform, strings, profile header, the game's numbers and trophies, the sound
    /// manager; its bar opens the main menu.
    /// </summary>
    static void Loader()
    {
        GameObject root = Build.Root("Loader");
        Build.Camera(root);
        Loader loader = Build.Obj("Loader", root).Add<Loader>();
        loader.textFont = Build.font;
        loader.textMaterial = new Material { name = "TextMaterial" };

        GameObject stats = Build.Obj("Stats", root);
        LoadStats ls = stats.Add<LoadStats>();
        ls.packCount = 2;
        ls.levelsInPack = 5;
        ls.packsInWorld = 1;
        ls.backsInWorld = 1;
        ls.worldCosts = new[] { 0, 3, 99 };
        ls.lifesRecovery = new[] { 20, 20, 20, 20, 20 };
        ls.lifesMax = 5;
        ls.mistakesMax = 10;
        ls.startMistakes = 3;
        ls.hintsCount = 3;
        ls.packsOfMiniGame = new[] { 0 };
        ls.packsOfDialogues = new DialogueTime[0];
        // Trophy i takes TrophyAmounts[i], which has exactly 20 entries; its reward cycles by i %
        // 4, so trophy 5 gives 150 and trophy 3 gives 250.
        stats.Add<LoadTrophies>().trophies = Build.Many(20, i => new TrophieData
        {
            key = "trophy" + i,
            amountToGet = TrophyAmounts[i],
            reward = 100 + 50 * (i % 4),
            sprite = Build.Sprite("trophy" + i)
        });

        GameObject sound = Build.Root("AudioManager");
        AudioManager audio = sound.Add<AudioManager>();
        audio.source = sound.Add<AudioSource>();
        // Each clip is named after its key, which is how AudioManager.fPlaySound finds it; a key
        // not listed in Sounds plays nothing.
        audio.clips = Build.Many(Sounds.Length, i => new AudioClip { name = Sounds[i] });
        // Kept across scenes with the sound, so the stored screen mode follows the options' button.
        sound.Add<FullScreenner>();

        GameObject canvas = Build.Ui("Canvas", root);
        // The bar opens the main menu, and its window shows from the start.
        LoaderBar bar = LoaderBar(canvas, Scenes.mainMenu, true);
        LevelRename rename = Build.Obj("LevelRename", root).Add<LevelRename>();
        rename.LB = bar;
        Build.Done(root, sound);
    }

    /// <summary>How many of each trophy's events earn it, by the trophy's place in TrophiesController.</summary>
    static readonly int[] TrophyAmounts = { 1, 1, 1, 1, 1, 9, 1000, 1, 1, 19, 5, 5, 5, 15, 5, 1, 3, 1, 2, 30 };

    /// <summary>
    /// Each entry becomes the name of one clip, in this order.
    /// </summary>
    static readonly string[] Sounds =
    {
        AudioKeys.click, AudioKeys.slider, AudioKeys.levelWin, AudioKeys.levelTransform, AudioKeys.star,
        AudioKeys.fullbonus, AudioKeys.livesNo, AudioKeys.trophies, AudioKeys.errors, AudioKeys.hintFly,
        AudioKeys.coinFly, AudioKeys.card, AudioKeys.items, AudioKeys.boosterBlick, AudioKeys.booskerBuble
    };

    /// <summary>A loader bar to another scene; its window shows while it loads.</summary>
    static LoaderBar LoaderBar(GameObject parent, string scene, bool shown)
    {
        // The window holds the fill image and the light, while the LoaderBar script sits on a
        // separate sibling object.
        GameObject window = Build.Ui("LoaderBar", parent, shown);
        LoaderBar bar = Build.Ui("Loading", parent).Add<LoaderBar>();
        bar.loaderBar = window;
        bar.levelName = scene;
        bar.bar = Build.Image("Bar", window, "loader_bar");
        bar.bar.type = Image.Type.Filled;
        // Filled at 0, the bar starts empty.
        bar.bar.fillAmount = 0;
        bar.lightSprite = Build.Ui("Light", window).Add<Scrollbar>();
        bar.destroys = new GameObject[0];
        return bar;
    }
}
