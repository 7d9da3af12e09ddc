/*
 * Builds the map scene: a scrolled column of world texts and packs, a MapMove that scrolls it, the
 * bottom panel with money and buttons, the level window, the lock messages, the shop, the options
 * and the daily bonus. GUI_MapData is made first and acts as the shared record. Its sprites,
 * colours and windows are read by the packs, level tiles, map buttons and scroller that receive
 * it. Some wiring depends on order: the level tiles must exist before the map buttons copy their
 * status images, and the options' window list is replaced only after Options returns.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public static partial class SceneBuilders
{
    /// <summary>
    /// The map: a column of worlds and packs to scroll, the level window of a pack, the lock
    /// dialogs, the daily bonus, the shop and the options.
    /// </summary>
    static void Map()
    {
        GameObject root = Build.Root("Map");
        Camera camera = Build.Camera(root);
        GameObject canvas = Build.Ui("Canvas", root);
        canvas.Add<Canvas>();
        Build.Obj("ProfileLoad", root).Add<ProfilerLoadCreater>();
        ShadowController shadow = Shadow(canvas);

        GUI_MapData data = Build.Ui("MapData", canvas).Add<GUI_MapData>();
        data.Open_pc = Build.Sprite("pack_open_pc");
        data.Open_m = Build.Sprite("pack_open_phone");
        data.Close = Build.Sprite("pack_closed");
        data.LevelOpen = Build.Sprite("level_open");
        data.LevelClose = Build.Sprite("level_closed");
        data.LevelStar = Build.Sprite("star");
        data.LevelNonStar = Build.Sprite("star_empty");
        data.Transparent = Build.Sprite("transparent");
        data.normalColor = Color.white;
        data.hoveredColor = new Color(1, 1, 0.6f);

        // The scrolled column: worlds from the bottom up, each with its packs.
        GameObject view = Build.Ui("MapView", canvas);
        Image back = Build.Image("Background", view, "map_background");
        GameObject decoration = Build.Image("PackDecoration", view, "decoration").gameObject;
        // Setting a tag that is not defined in the project's tag list makes Unity throw, so
        // "hidePackElement" must exist there.
        decoration.tag = "hidePackElement";
        // Pack places each pack at y = 100 + 400 × index, so the two packs sit at y 100 and y 500.
        GUI_Map_LevelPack[] packs = Build.Many(2, i => Pack(view, data, i));
        Text world1 = Build.Text("World2Stars", view);
        // This text sits at y 500, the height of the second pack, and its GUI_Map_Colum marks it
        // as world 1.
        world1.transform.localPosition = new Vector3(0, 500, 0);
        world1.gameObject.Add<GUI_Map_Colum>().Txt = world1;
        world1.GetComponent<GUI_Map_Colum>().World = 1;
        GameObject end = Build.Ui("End", view);
        // The top marker sits at y 1000 and is the last of the scroller's look targets.
        end.transform.localPosition = new Vector3(0, 1000, 0);

        MapMove move = Build.Ui("MapMove", canvas).Add<MapMove>();
        move.maps = new[] { (RectTransform)view.transform };
        // Three targets from the bottom up: pack 0, pack 1, then the top marker.
        move.look = new[] { (RectTransform)packs[0].transform, (RectTransform)packs[1].transform, (RectTransform)end.transform };
        move.Min = -800;
        // Min -800 and Max 0 give the scroller a range of 800 units.
        move.Max = 0;
        move.speed = 300;
        move.GMD = data;
        move.guiDownBorder = 0.1f;
        move.shiftPosition = 100;

        GUI_MapMobileCostum phone = Build.Ui("PhoneLook", canvas).Add<GUI_MapMobileCostum>();
        phone.back = back;
        phone.img = Build.Sprite("map_background_phone");
        // The three star texts: world 1's text, then the text of each pack.
        phone.stars = new[] { world1.gameObject, packs[0].Txt.gameObject, packs[1].Txt.gameObject };

        GameObject panel = Build.Ui("Panel", canvas);
        Text money = Build.Text("Money", panel);
        GUI_MapMoney mapMoney = money.gameObject.Add<GUI_MapMoney>();
        mapMoney.money = money;
        GameObject playButton = Build.Button("Play", panel).gameObject;
        data.buttonPlay = playButton;
        GameObject shopButton = Build.Button("ShopButton", panel).gameObject;
        GameObject trophiesButton = Build.Button("TrophiesButton", panel).gameObject;
        Build.Button("TutorialButton", panel);
        Build.Button("ExitButton", panel);
        GUI_ButtonState up = Build.StateButton("Up", panel);
        GUI_ButtonState down = Build.StateButton("Down", panel);
        // Up gets -200 and Down gets 200, so both arrows drive the same MapMove at the same speed
        // in opposite directions.
        Arrow(up, move, -200);
        Arrow(down, move, 200);

        GUI_Map map = Build.Ui("MapControl", canvas).Add<GUI_Map>();
        map.Map = view;
        map.Cheat = Build.Ui("Cheat", canvas);
        map.mapPanel = panel.Add<Image>();
        // The panel starts with the premium sprite; the three sprites below are kept on GUI_Map to
        // swap in.
        map.mapPanel.sprite = Build.Sprite("map_panel_premium");
        map.mapPanelFreemium = Build.Sprite("map_panel_freemium");
        map.mapPanelPremium = Build.Sprite("map_panel_premium");
        map.mapPanelMobile = Build.Sprite("map_panel_phone");
        // These are the same open-pack sprites already stored on the shared data.
        map.open_pc = data.Open_pc;
        map.open_m = data.Open_m;
        map.buttonShop = shopButton;
        map.buttonTrophies = trophiesButton;
        map.buttonShopFinalPosition = new Vector3(-300, -40, 0);
        map.buttonTrophiesFinalPosition = new Vector3(300, -40, 0);
        map.buttonShopSize = new Vector2(160, 160);
        map.buttonTrophiesSize = new Vector2(160, 160);
        map.arfasCountText = Build.Text("ArfasCount", panel);
        map.voiceCountText = Build.Text("VoicesCount", panel);
        map.MaintTeme = Music<Audio_MainMusick>(root, "main_theme");

        // The level window of the chosen pack.
        GameObject levels = Build.Ui("LevelSelect", canvas, false);
        // The window is stored on the shared data, so packs and buttons reach it through that
        // record.
        data.LevelSelect = levels;
        BackgroundController background = levels.Add<BackgroundController>();
        background.background = Build.Image("Background", levels);
        background.backgrounds = Build.Many(2, i => Build.Sprite("level_background" + i));
        // Five tiles, each with status, preview and lighter images and three star images.
        GUI_Map_Level[] tiles = Build.Many(5, i => Level(levels, data, i));
        Build.Button("Cancel", levels);

        data.LockWorld = Build.Ui("LockWorld", canvas, false);
        GUI_Map_OpenWorld openWorld = data.LockWorld.Add<GUI_Map_OpenWorld>();
        openWorld.openText = Build.Text("Text", data.LockWorld);
        openWorld.buttonOk = Build.StateButton("Ok", data.LockWorld);
        openWorld.pricesPremium = new[] { 0, 500, 1000 };
        // Index 0 is free in both lists, and each later world costs twice as much in freemium: 500
        // against 1000, then 1000 against 2000.
        openWorld.pricesFreemium = new[] { 0, 1000, 2000 };
        // The lock and notice messages are single texts with fixed English strings, kept on the
        // shared data as game objects.
        data.LockPack = Build.Text("LockPack", canvas, "Finish the pack before to open this one", false).gameObject;
        data.LockLevel = Build.Text("LockLevel", canvas, "Finish the level before to open this one", false).gameObject;
        data.NoLifes = Build.Text("NoLifes", canvas, "No lives left", false).gameObject;
        data.Thanks = Build.Text("Thanks", canvas, "Thank you! The world is open", false).gameObject;

        GUI_Map_Buttons buttons = Build.Ui("MapButtons", canvas).Add<GUI_Map_Buttons>();
        buttons.cam = camera.transform;
        // This reads each tile's status image, so it needs the tiles above; entry 2 is the third
        // tile's status.
        buttons.LevelSprite = Build.Many(5, i => tiles[i].status);
        buttons.GMD = data;
        buttons.No_Internet = Build.Ui("NoInternet", canvas, false);
        buttons.BC = background;
        buttons.OW = openWorld;
        // A second loader bar, this one aimed at the level scene.
        buttons.loaderBar = LoaderBar(canvas, Scenes.level, false);
        buttons.Up = up;
        buttons.Down = down;
        buttons.MM = move;
        buttons.shop = shopButton;
        buttons.trophies = trophiesButton;

        Trophies_GUI popup = TrophyPopup(canvas);
        // The shop receives the money display and the trophy popup. Its root then goes to the data
        // and its controller to the map buttons.
        ShopParts shop = Shop(canvas, null, mapMoney, popup);
        data.Shop = shop.root;
        buttons.SC = shop.controller;
        // Unlike in the main menu, this call hands in the shop root and engine, the map buttons
        // and the level loader bar.
        GUI_Option option = Options(canvas, shadow, shop.root, shop.engine, buttons, null, buttons.loaderBar);
        data.Options = option.options;
        // Replaces the empty list that Options set with the five map windows.
        option.GUI_MAP = new[] { levels, data.LockWorld, data.LockPack, data.LockLevel, data.NoLifes };
        option.UnbyeWord = Build.Text("Unavailable", canvas, "These levels are not available yet", false).gameObject;

        Bonus(root, canvas, shadow);
        Build.Done(root);
    }

    static GUI_Map_LevelPack Pack(GameObject view, GUI_MapData data, int i)
    {
        Image image = Build.Image("Pack" + (i + 1), view, "pack_open_pc");
        // Index 0 sits at y 100 and index 1 at y 500.
        image.transform.localPosition = new Vector3(0, 100 + 400 * i, 0);
        GUI_Map_LevelPack pack = image.gameObject.Add<GUI_Map_LevelPack>();
        pack.Img = image;
        pack.Txt = Build.Text("Stars", image.gameObject);
        pack.numberText = Build.Obj("Number", image.gameObject).Add<TextMeshPro>();
        pack.Btn = image.gameObject.Add<Button>();
        pack.GMD = data;
        // World and Pack both take the index, so pack i belongs to world i.
        pack.World = i;
        pack.Pack = i;
        pack.clip = image.gameObject.Add<Animator>();
        // The Animator added just above gets its state name from this field.
        pack.nameState = "PackOpen";
        pack.col = Color.white;
        pack.show = Color.white;
        return pack;
    }

    static GUI_Map_Level Level(GameObject window, GUI_MapData data, int i)
    {
        GameObject tile = Build.Ui("Level" + (i + 1), window);
        GUI_Map_Level level = tile.Add<GUI_Map_Level>();
        level.status = Build.Image("Status", tile);
        level.prewiew = Build.Image("Preview", tile);
        level.lighter = Build.Image("Lighter", tile);
        // The level number is the tile's index, while the object name counts from index + 1.
        level.Level = i;
        level.StarSprite = Build.Many(3, s => Build.Image("Star" + (s + 1), tile));
        level.GMD = data;
        return level;
    }

    /// <summary>A scroll arrow: a tap jumps, holding scrolls.</summary>
    static void Arrow(GUI_ButtonState button, MapMove move, float speed)
    {
        // The pointer lives on the arrow button's own object and reaches the scroller through MM.
        GUI_Map_Pointer pointer = button.gameObject.Add<GUI_Map_Pointer>();
        pointer.speed = speed;
        pointer.MM = move;
    }

    /// <summary>The daily bonus, shown on the phone once a day has passed.</summary>
    static void Bonus(GameObject root, GameObject canvas, ShadowController shadow)
    {
        GameObject panel = Build.Ui("DailyBonus", canvas);
        // The controller sits on the root rather than the panel, and it reaches the panel through
        // _this.
        Bonys bonus = Build.Obj("DailyBonusControl", root).Add<Bonys>();
        bonus._this = panel;
        bonus._bonys = Build.Image("Chest", panel, "bonus_chest").gameObject;
        bonus._bonys.Add<Animator>();
        bonus._spriteLightLeft = Build.Image("LightLeft", panel, "bonus_light").gameObject;
        bonus._spriteLightRight = Build.Image("LightRight", panel, "bonus_light").gameObject;
        // The result message is built with a fixed string and kept as a game object.
        bonus._windows = Build.Text("Result", panel, "You got 2000 coins!", false).gameObject;
        bonus._loadBar = Build.Ui("BonusBar", panel);
        bonus.SC = shadow;
        Build.Button("Take", panel);
    }
}
