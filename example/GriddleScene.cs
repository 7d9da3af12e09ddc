using TMPro;
using UnityEngine;
using UnityEngine.UI;

public static partial class SceneBuilders
{
    /// <summary>
    /// The level: the board that GriddleLoader spawns from the level file (cells, sector
    /// backgrounds, borders, clue tables and numbers), the panels around it (money, bonus bar,
    /// mistakes, hints, booster, lives), the pause, finish and shop windows, and the tutorial.
    /// </summary>
    static void Griddle()
    {
        GameObject root = Build.Root("Griddle");
        GameObject prefabs = Build.Obj("Prefabs", root, false);
        Camera camera = Build.Camera(root);
        camera.gameObject.Add<Cameroid>().mainCamera = camera;
        Zoomer zoomer = camera.gameObject.Add<Zoomer>();
        zoomer.cam = camera;
        zoomer.baseSize = 5;

        Griddle_Desc desc = Build.Obj("Desc", root).Add<Griddle_Desc>();
        desc.Paint = Build.Sprite("cell_paint");
        desc.Cross = Build.Sprite("cell_cross");
        desc.FinishSprite = Build.Sprite("cell_finish");
        desc.PaintError = Build.Sprite("cell_error");
        desc.NoPaint = Build.Sprite("cell_clear");
        desc.CrossFront = Build.Sprite("cell_cross_front");
        desc.Shadow = Build.Sprite("cell_shadow");
        desc.OnHover = Build.Sprite("cell_hover");
        desc.OnHoverCross = Build.Sprite("cell_hover_cross");
        desc.ShadowMobile = Build.Sprite("cell_shadow_phone");
        desc.tutorialBoard = Build.Sprite("cell_tutorial");
        desc.Null = Build.Sprite("none");
        desc.CrossElement = new[] { Build.Sprite("cross_part1"), Build.Sprite("cross_part2") };
        desc.show = Color.white;
        desc.hide = new Color(1, 1, 1, 0);
        desc.time = 0.5f;

        GameObject canvas = Build.Ui("Canvas", root);
        canvas.Add<Canvas>();
        canvas.Add<Canvaser>();
        ShadowController shadow = Shadow(canvas);
        desc.err = Build.Image("ErrorFlash", canvas, "error_flash");
        desc.err.enabled = false;

        GriddleAnimation animation = Build.Obj("Animation", root).Add<GriddleAnimation>();
        animation.show = Color.white;
        animation.hide = new Color(1, 1, 1, 0);
        animation.finishAnimationTime = 1;
        animation.animationTimeout = 0.5f;
        animation.finishColorAnimationTime = 1;

        // The left panel: money, the bonus bar, mistakes, the hints and the booster.
        GameObject panel = Build.Ui("Panel", canvas);
        Text money = Build.Text("Money", panel);
        Griddle_ShowMoney showMoney = money.gameObject.Add<Griddle_ShowMoney>();
        showMoney.money = money;
        GameObject bonusObject = Build.Ui("Bonus", panel);
        Griddle_Bonus bonus = bonusObject.Add<Griddle_Bonus>();
        bonus.bonusObject = bonusObject;
        bonus.BonusBar = Build.Image("BonusBar", bonusObject, "bonus_bar");
        bonus.maxBonusNeed = 30;
        bonus.minBonusNeed = 15;
        bonus.bonusToNullTime = 2;
        bonus.bonusDecrementTime = 1;
        bonus.bonusMinValue = 0.1f;
        bonus.stars = Build.Obj("BonusStars", bonusObject).Add<ParticleSystem>();
        bonus.starsAmount = 20;
        desc.money = SpecialCoin(prefabs);
        desc.moneyParent = Build.Obj("Coins", root);

        GameObject errors = Build.Ui("Mistakes", panel);
        Griddle_Errors mistakes = errors.Add<Griddle_Errors>();
        mistakes.Enable = Build.Sprite("mistake_free");
        mistakes.Cross = Build.Sprite("mistake_made");
        mistakes.Disable = Build.Sprite("mistake_locked");
        mistakes.ErrorsSprites = Build.Many(6, i => Build.Image("Mistake" + (i + 1), errors));

        GriddleNumberAnimation numbers = Build.Obj("NumberAnimation", root).Add<GriddleNumberAnimation>();
        numbers.normalColor = Color.black;
        numbers.matchedColor = new Color(0.6f, 0.6f, 0.6f);
        numbers.doneColor = new Color(0.2f, 0.6f, 0.2f);

        // The board: sectors, cells, borders and clue numbers are spawned under it.
        GameObject board = Build.Obj("Board", root);
        GameObject moved = Build.Obj("MovedBoard", board);
        GameObject descs = Build.Obj("Sectors", moved);
        GameObject cells = Build.Obj("Cells", moved);
        GameObject borders = Build.Obj("Borders", moved);
        GameObject tablesLeft = Build.Obj("TablesLeft", moved);
        GameObject tablesUp = Build.Obj("TablesUp", moved);
        GameObject numbersAll = Build.Obj("Numbers", moved);
        // The clue sets sit in panels at zero, which the phone's clue buttons slide and bring back.
        GameObject numbersLeft = Build.Obj("RowClues", Build.Obj("RowCluePanel", moved));
        GameObject numbersUp = Build.Obj("ColumnClues", Build.Obj("ColumnCluePanel", moved));
        GameObject lights = Build.Obj("Lights", moved);

        GameObject tableObject = Build.Obj("Table", board);
        Griddle_Table table = tableObject.Add<Griddle_Table>();
        table.collider = tableObject.Add<BoxCollider>();
        // A fixed table keeps the board's scale through ScaleToScale.
        GameObject fixedClues = Build.Obj("FixedClues", root);
        table.newParentLeft = Build.Obj("FixedLeft", fixedClues);
        table.newParentUp = Build.Obj("FixedUp", fixedClues);
        table.oldParentLeft = moved;
        table.oldParentUp = moved;
        table.leftNumberTables = tablesLeft;
        table.upNumberTables = tablesUp;
        // The borders cover each side beyond the board and its clue tables, from 1.6 out; their
        // thin scale narrows the table's trigger (Griddle_Table.Start).
        table.leftBorder = Border("BorderLeft", root, new Vector3(-11.6f, 0, 0), new Vector3(0.4f, 1, 1), new Vector2(50, 40));
        table.upBorder = Border("BorderUp", root, new Vector3(0, 11.6f, 0), new Vector3(1, 0.4f, 1), new Vector2(40, 50));
        Griddle_Mover mover = Build.Obj("Mover", root).Add<Griddle_Mover>();
        Griddle_Move move = tableObject.Add<Griddle_Move>();
        move.GM = mover;
        table.mover = move;

        Booster booster = Build.Ui("Booster", panel).Add<Booster>();
        GriddleValidation validation = Build.Obj("Validation", root).Add<GriddleValidation>();
        Griddle_Button_Menu menu = Build.Obj("Menu", root).Add<Griddle_Button_Menu>();
        GriddleCellController controller = Build.Obj("CellController", root).Add<GriddleCellController>();
        controller.GV = validation;
        controller.GD = desc;
        controller.G_SM = showMoney;
        controller.GNA = numbers;
        controller.pain = Build.Ui("Pain", canvas, false);

        GriddleSpawnBoard spawnBoard = Build.Obj("SpawnBoard", root).Add<GriddleSpawnBoard>();
        spawnBoard.GA = animation;
        spawnBoard.descPrefab = Picture(prefabs, "Sector", "sector");
        spawnBoard.cellPrefab = Cell(prefabs);
        spawnBoard.descsParent = descs.transform;
        spawnBoard.cellsParent = cells.transform;
        spawnBoard.board = board.transform;
        spawnBoard.movedBoard = moved.transform;
        spawnBoard.descStep = new Vector2(1.04f, -1.04f);
        spawnBoard.cellStep = new Vector2(0.2f, -0.2f);
        spawnBoard.margin = new Vector2(-0.4f, 0.4f);
        spawnBoard.boardMargin = 0.04f;
        spawnBoard.scaleBoard = new[] { 1f, 0.75f, 0.6f, 0.5f, 0.45f };
        spawnBoard.centerBoard = new[] { new Vector2(0, 0), new Vector2(-0.1f, 0.1f), new Vector2(-0.2f, 0.2f), new Vector2(-0.3f, 0.3f), new Vector2(-0.4f, 0.4f) };
        spawnBoard.cellFinishPosition = new Vector3(-0.38f, 0.38f, 0);

        GriddleSpawnProops spawnProops = Build.Obj("SpawnProops", root).Add<GriddleSpawnProops>();
        spawnProops.GA = animation;
        spawnProops.parents = new[] { borders.transform, tablesLeft.transform, tablesUp.transform };
        spawnProops.borderAngle = new[] { Proop(null) };
        spawnProops.borderHorizontal = new[] { Proop(null) };
        spawnProops.borderVertical = new[] { Proop(null) };
        spawnProops.borderAngle_mobile = new[] { Proop(Picture(prefabs, "Corner", "border_corner"), 4, new Vector2(1, 0)) };
        spawnProops.borderHorizontal_mobile = new[] { Proop(Picture(prefabs, "EdgeTop", "border_edge"), 0, new Vector2(1.04f, 0), true) };
        spawnProops.borderVertical_mobile = new[] { Proop(Picture(prefabs, "EdgeSide", "border_edge"), 0, new Vector2(0, -1.04f), true) };
        spawnProops.numberDesc = new[] { Proop(null) };
        spawnProops.numberDescLeft = new[] { Proop(null) };
        spawnProops.numberDescUp = new[] { Proop(null) };
        spawnProops.numberDescLeft_mobile = new[] { Proop(ClueTable(prefabs, table, "Left"), 0, new Vector2(0, -1.04f)) };
        spawnProops.numberDescUp_mobile = new[] { Proop(ClueTable(prefabs, table, "Up"), 0, new Vector2(1.04f, 0)) };
        spawnProops.proops = new[] { Proop(Picture(prefabs, "Ornament", "ornament"), 0, Vector2.zero, true) };
        spawnProops.rightProop = 0;

        GriddleSpawnNumbers spawnNumbers = Build.Obj("SpawnNumbers", root).Add<GriddleSpawnNumbers>();
        spawnNumbers.GA = animation;
        spawnNumbers.GB = table;
        spawnNumbers.parent = numbersAll.transform;
        spawnNumbers.parentLeft = numbersLeft.transform;
        spawnNumbers.parentUp = numbersUp.transform;
        spawnNumbers.parentLight = lights.transform;
        spawnNumbers.prefab = spawnNumbers.prefab_mobile = Clue(prefabs);
        spawnNumbers.light = Light(prefabs);
        spawnNumbers.margin = new Vector2(-0.4f, 0.4f);
        spawnNumbers.marginHor = new Vector2(0, 0.2f);
        spawnNumbers.stepHor = new Vector2(0.2f, 0.15f);
        spawnNumbers.stepBoardHor = 0.04f;
        spawnNumbers.marginVert = new Vector2(-0.2f, 0);
        spawnNumbers.stepVert = new Vector2(-0.15f, -0.2f);
        spawnNumbers.stepBoardVert = -0.04f;
        spawnNumbers.GNA = numbers;

        Griddle_ScreenData screen = Build.Obj("ScreenData", root).Add<Griddle_ScreenData>();
        screen.board = board.transform;
        screen.upTable = numbersUp.transform;
        screen.leftTable = numbersLeft.transform;
        screen.moveSensivity = new Vector2(10, 6);
        screen.minMoveStep = new Vector2(-4, -4);
        screen.maxMoveStep = new Vector2(4, 4);
        screen.minScale = 1;
        screen.maxScale = 3;
        screen.scaleSensivity = 0.5f;
        screen.wheelSensivity = 1;
        mover.GSD = screen;

        GriddleDeskScaler deskScaler = Build.Obj("DeskScaler", root).Add<GriddleDeskScaler>();
        deskScaler.parentUp = tablesUp;
        deskScaler.parentLeft = tablesLeft;
        deskScaler.scalesUp = new[] { 1f, 1f, 1.1f, 1.2f, 1.3f, 1.4f, 1.5f, 1.6f };
        deskScaler.scalesLeft = new[] { 1f, 1f, 1.1f, 1.2f, 1.3f, 1.4f, 1.5f, 1.6f };
        deskScaler.scale = 1;

        // Hints, the booster, lives and the pause menu.
        GameObject hints = Build.Ui("Hints", panel);
        Griddle_Button_Toltip hint = hints.Add<Griddle_Button_Toltip>();
        hint.GV = validation;
        hint.toltip = Toltip(prefabs);
        hint.toltipPos = Build.Ui("HintStart", hints).transform;
        hint.G_SM = showMoney;
        TextMeshPro[] hintCounts = Build.Many(3, i => Build.Obj("HintCount" + (i + 1), hints).Add<TextMeshPro>());

        booster.counter = Build.Obj("Count", booster.gameObject).Add<TextMeshPro>();
        booster.GA = animation;
        booster.input = Build.Image("Charge", booster.gameObject, "booster_charge");
        booster.buttonAdd = Build.StateButton("Add", booster.gameObject);
        booster.freeAdd = Build.StateButton("FreeRefill", booster.gameObject);
        booster.timeText = Build.Text("FreeIn", booster.gameObject);
        booster.checkText = Build.Text("CheckText", booster.gameObject);
        GameObject feedback = Build.Ui("Feedback", booster.gameObject);
        booster.rightText = Build.Text("Right", feedback);
        booster.errorText = Build.Text("Wrong", feedback);
        booster.animator = feedback.Add<Animator>();
        booster.buttonCloseFeedBack = Build.Button("CloseFeedback", feedback, false).gameObject;
        booster.timer = Build.Ui("Unlimited", booster.gameObject, false);
        booster.timerText = Build.Text("UnlimitedTime", booster.timer);

        LifeController lives = Build.Ui("Lives", panel).Add<LifeController>();
        lives.lifesText = Build.Text("Count", lives.gameObject);
        lives.timeText = Build.Text("NextIn", lives.gameObject);

        Trophies_GUI popup = TrophyPopup(canvas);
        ShopParts shop = Shop(canvas, lives, null, popup);
        booster.SC = shop.controller;

        menu.MenuPause = Build.Ui("PauseMenu", canvas, false);
        Build.Text("Title", menu.MenuPause, "Pause");
        menu.OkCancel = Build.Ui("OkCancel", canvas, false);
        menu.OkCancelText = Build.Text("Text", menu.OkCancel);
        menu.leftPanel = Build.Obj("LeftPanel", root).Add<SpriteRenderer>();
        menu.leftPanelNormal = Build.Sprite("left_panel");
        menu.leftPanelNoError = Build.Sprite("left_panel_no_mistakes");
        menu.failWindow = Build.Text("FailWindow", canvas, "Too many mistakes", false).gameObject;
        menu.toMapWindow = Build.Text("ToMapWindow", canvas, "Leave for the map? Your progress is kept.", false).gameObject;
        menu.toMapFreemiumWindow = Build.Text("ToMapLivesWindow", canvas, "Leave for the map? It costs a life.", false).gameObject;
        menu.restartWindow = Build.Text("RestartWindow", canvas, "Start the level again?", false).gameObject;
        menu.restartFreemiumWindow = Build.Text("RestartLivesWindow", canvas, "Start again? It costs a life.", false).gameObject;
        menu.buyHintsWindow = Build.Text("BuyHintsWindow", canvas, "No hints left", false).gameObject;
        menu.buyLifesWindow = Build.Text("BuyLivesWindow", canvas, "No lives left", false).gameObject;
        menu.Continue = Build.Button("Continue", canvas, false).gameObject;
        Build.Text("Text", menu.Continue, "Continue");
        menu.Border = Build.Ui("Border", canvas);
        menu.Shop = shop.root;
        menu.SC = shop.controller;
        menu.endPos = Build.Ui("CoinTarget", panel).transform;
        menu.TW = popup;
        menu.LC = lives;
        menu.toltip2 = hintCounts;
        menu.canvases1 = new GameObject[0];

        GameObject finish = Build.Ui("Finish", canvas, false);
        menu.Finish = finish;
        GriddleSaveLevel save = finish.Add<GriddleSaveLevel>();
        save.Star = Build.Sprite("star");
        save.StarSprite = Build.Many(3, i => Build.Image("StarPlace" + (i + 1), finish, "star_empty"));
        save.StarTime = 0.5f;
        save.AllMoney = Build.Text("AllMoney", finish);
        save.Money = Build.Text("LevelMoney", finish);
        save.Hints = Build.Text("HintsUsed", finish);
        save.Mistakes = Build.Text("MistakesMade", finish);
        save.Time = Build.Text("Time", finish);
        save.BestTime = Build.Text("BestTime", finish);
        save.starAnim = Build.Many(3, i => Build.Image("Star" + (i + 1), finish, "star", false).gameObject);
        save.trophieWindow = popup.trophiesWindow;
        Text finishHeader = Build.Text("Header", finish);
        finish.Add<Griddle_FinishText>().text = finishHeader;
        Build.Button("NextLevel", finish);
        Build.Button("ToMap", finish);

        GriddleFinish finisher = Build.Obj("Finisher", root).Add<GriddleFinish>();
        GriddleAnimationFinish finishAnimation = finisher.gameObject.Add<GriddleAnimationFinish>();
        finishAnimation.GA = animation;
        finishAnimation.GSB = spawnBoard;
        finishAnimation.GSP = spawnProops;
        finisher.GA = animation;
        finisher.GAF = finishAnimation;
        finisher.GSL = save;
        finisher.GSB = spawnBoard;
        finisher.GSP = spawnProops;
        finisher.GSD = screen;
        finisher.board = board.transform;
        finisher.cells = cells.transform;
        finisher.proops = borders.transform;
        finisher.Continue = menu.Continue;
        finisher.decrementMusick = 0.5f;
        validation.GNA = numbers;
        validation.GF = finisher;
        validation.LC = lives;

        GriddleLoader loader = Build.Obj("Loader", root).Add<GriddleLoader>();
        loader.GA = animation;
        loader.GSB = spawnBoard;
        loader.GSP = spawnProops;
        loader.GSN = spawnNumbers;
        loader.GT = table;
        loader.GV = validation;
        loader.booster = booster;
        loader.MainTeme = Music<Audio_GriddleMusick>(root, "level_theme");

        // The parts that read the spawned board.
        Build.Obj("Timer", root).Add<GriddleTimer>();
        Griddle_Scaler scaler = Build.Obj("Scaler", root).Add<Griddle_Scaler>();
        scaler.GSD = screen;
        scaler.GM = mover;
        scaler.zoomPhus = ZoomButton("ZoomIn", canvas, scaler, 0.25f);
        scaler.zoomMinus = ZoomButton("ZoomOut", canvas, scaler, -0.25f);
        finisher.GS = scaler;
        ToltipFind find = Build.Obj("HintWatch", root).Add<ToltipFind>();
        find.GM = mover;

        GameObject cancelArea = Build.Ui("CancelPaint", canvas);
        cancelArea.Add<BoxCollider2D>();
        Griddle_CancelPaint cancel = cancelArea.Add<Griddle_CancelPaint>();
        cancel.GCC = controller;
        cancel.cancel = cancelArea.Add<Image>();
        cancel.toltipText = Build.Text("Tip", cancelArea);
        cancel.toltipBack = Build.Image("TipBack", cancelArea);
        cancel.bonusBar = (RectTransform)bonusObject.transform;
        cancel.bonusBarPos = new Vector2(0, -200);

        GameObject clicker = Build.Ui("PaintCrossSwitch", canvas);
        Griddle_Clicker click = clicker.Add<Griddle_Clicker>();
        click.image = clicker.Add<Image>();
        click.button = clicker.Add<Button>();
        click.notMobile = Build.Sprite("switch_desktop");
        click.mobile = Build.Sprite("switch_phone");
        click.text = Build.Text("MouseHint", clicker, "Left button paints, right button crosses").gameObject;
        click.thumb = Build.Image("Thumb", clicker, "switch_thumb").gameObject;
        Griddle_Clicker_Thumb thumb = clicker.Add<Griddle_Clicker_Thumb>();
        thumb.thumb = (RectTransform)click.thumb.transform;
        thumb.ok = new Vector2(-40, 0);
        thumb.cross = new Vector2(40, 0);
        thumb.speed = 400;
        click.button.onClick.AddListener(menu.fSwitchPaintType);
        click.button.onClick.AddListener(thumb.fSwitchThumb);

        PhoneParts(root, canvas, board, numbersLeft, numbersUp, mover, cells, panel, table);
        Rotator spinner = Build.Obj("Sun", root).Add<Rotator>();
        spinner.obj = spinner.transform;
        spinner.rotation = new Vector3(0, 0, 30);

        GUI_Option option = Options(canvas, shadow, shop.root, shop.engine, null, menu, LoaderBar(canvas, Scenes.tutorial, false));
        Tutorial(root, canvas, controller, cancel, shop.root);
        Build.Done(root);
    }

    static Transform Border(string name, GameObject root, Vector3 position, Vector3 scale, Vector2 size)
    {
        GameObject border = Build.Obj(name, root);
        border.transform.localPosition = position;
        border.transform.localScale = scale;
        border.Add<BoxCollider2D>().size = size;
        border.Add<BoxCollider>().size = new Vector3(size.x, size.y, 10);
        return border.transform;
    }

    static GameObject Picture(GameObject holder, string name, string sprite)
    {
        GameObject go = Build.Obj(name, holder);
        go.Add<SpriteRenderer>().sprite = Build.Sprite(sprite);
        return go;
    }

    static GriddleProop Proop(GameObject prefab, int count = 0, Vector2 step = default(Vector2), bool hide = false)
    {
        return new GriddleProop { prefab = prefab, count = count, step = step, anchor = Vector2.zero, margin = Vector2.zero, isHide = hide };
    }

    /// <summary>A cell: its pictures, animators, drag number and collider.</summary>
    static GameObject Cell(GameObject holder)
    {
        GameObject go = Build.Obj("Cell", holder);
        GriddleCell cell = go.Add<GriddleCell>();
        cell.cellTransform = go.transform;
        SpriteRenderer Layer(string name)
        {
            return Build.Obj(name, go).Add<SpriteRenderer>();
        }
        cell.cell = Layer("Paint");
        cell.cellClone = Layer("Preview");
        cell.error = Layer("Error");
        cell.shadow = Layer("Shadow");
        cell.onHover = Layer("Hover");
        cell.blink = Layer("Blink");
        cell.blink.enabled = false;
        cell.paintCell = Layer("Finished");
        cell.tutorialSelector = Layer("TutorialMark");
        cell.animator = cell.cell.gameObject.Add<Animator>();
        cell.animatorBlink = cell.blink.gameObject.Add<Animator>();
        GameObject number = Build.Obj("Number", go);
        cell.number = number.Add<TextMesh>();
        cell.numberMesh = number.Add<MeshRenderer>();
        cell.theCollider = go.Add<BoxCollider2D>();
        ((BoxCollider2D)cell.theCollider).size = new Vector2(0.2f, 0.2f);
        return go;
    }

    /// <summary>A clue number whose first child holds the highlight.</summary>
    static GameObject Clue(GameObject holder)
    {
        GameObject go = Build.Obj("Clue", holder);
        TextMeshPro text = go.Add<TextMeshPro>();
        text.color = Color.black;
        SpriteRenderer light = Build.Obj("Highlight", go).Add<SpriteRenderer>();
        light.sprite = Build.Sprite("clue_light");
        light.enabled = false;
        return go;
    }

    static GameObject Light(GameObject holder)
    {
        GameObject go = Picture(holder, "LineLight", "line_light");
        go.Add<Animator>();
        return go;
    }

    /// <summary>A clue table of five lines, which registers itself with Griddle_Table.</summary>
    static GameObject ClueTable(GameObject holder, Griddle_Table table, string type)
    {
        GameObject go = Build.Ui("ClueTable" + type, holder);
        go.Add<SpriteRenderer>().sprite = Build.Sprite("clue_table");
        Griddle_NumberTable numbers = go.Add<Griddle_NumberTable>();
        numbers.mainTable = table;
        numbers.rTransform = (RectTransform)go.transform;
        numbers.type = type;
        numbers.minScale = 0.5f;
        numbers.maxScale = 1.5f;
        numbers.minTextSize = 2;
        numbers.maxTextSize = 8;
        return go;
    }

    /// <summary>The special coin that flies to the money.</summary>
    static GameObject SpecialCoin(GameObject holder)
    {
        GameObject go = Picture(holder, "SpecialCoin", "coin");
        Griddle_SpecialMoney_Animation fly = go.Add<Griddle_SpecialMoney_Animation>();
        fly.money = go.transform;
        fly.p = Build.Obj("Sparks", go).Add<ParticleSystem>();
        go.Add<Griddle_Coin>().lifeTime = 3;
        return go;
    }

    /// <summary>The flying hint of the first kind.</summary>
    static GameObject Toltip(GameObject holder)
    {
        GameObject go = Picture(holder, "Toltip", "hint_star");
        Griddle_SingleToltip fly = go.Add<Griddle_SingleToltip>();
        fly.toltip = go.transform;
        fly.tailParticle = Build.Obj("Tail", go);
        fly.finishParticle = Build.Obj("Burst", go, false);
        return go;
    }

    static GUI_ButtonState ZoomButton(string name, GameObject canvas, Griddle_Scaler scaler, float speed)
    {
        GUI_ButtonState button = Build.StateButton(name, canvas);
        Griddle_Scaler_Pointer pointer = button.gameObject.Add<Griddle_Scaler_Pointer>();
        pointer.GS = scaler;
        pointer.speed = speed;
        pointer.speedMove = speed * 4;
        return button;
    }

    /// <summary>The parts that only the phone uses: they remove themselves on the desktop.</summary>
    static void PhoneParts(GameObject root, GameObject canvas, GameObject board, GameObject rows, GameObject columns, Griddle_Mover mover, GameObject cells, GameObject panel, Griddle_Table table)
    {
        Griddle_ZoomerNumberDesk desk = Build.Obj("CluePanels", root).Add<Griddle_ZoomerNumberDesk>();
        desk.time = 0.3f;
        desk.left = rows.transform.parent;
        desk.up = columns.transform.parent;
        desk.GZNR = Build.Obj("CluePanelBorders", root).Add<Griddle_ZoomerNumberRenderer>();
        desk.leftPoit = PointMover("RowCluesMover", desk.left.gameObject, new Vector3(-1.3f, 0, 0), new Vector3(-0.05f, 0, 0), "BorderLeft");
        desk.upPoint = PointMover("ColumnCluesMover", desk.up.gameObject, new Vector3(0, 1.3f, 0), new Vector3(0, 0.05f, 0), "BorderUp");
        Button rowButton = ClueButton("RowCluesButton", canvas, desk, ZoomerDesk.LEFT, rows.transform, root);
        rowButton.onClick.AddListener(table.fEnableLeft);
        ClueButton("ColumnCluesButton", canvas, desk, ZoomerDesk.UP, columns.transform, root).onClick.AddListener(table.fEnableUp);
        foreach (string type in new[] { "Right", "Up" })
        {
            GUI_Button_Mover move = Build.Button("Move" + type, canvas).gameObject.Add<GUI_Button_Mover>();
            move.GM = mover;
            move.Type = type;
            move.pointGui = Build.Ui("Edge", move.gameObject).transform;
            move.desk = board.transform;
        }
        // The viewer watches the row button's desk point (its scren): the point walks out from
        // under the left border to where the free view begins.
        Veiwer viewer = rowButton.GetComponent<Griddle_ZoomerNumberButton>().point.gameObject.Add<Veiwer>();
        viewer.gameObject.Add<BoxCollider2D>().size = new Vector2(0.1f, 0.1f);
        viewer.objToMove = viewer.gameObject;
        viewer.step = new Vector3(-0.05f, 0, 0);
        Build.Obj("CellPanelFix", root).Add<MobFixUPBord>().cellPanel = cells;
        ScaleToScale scale = Build.Obj("ClueScale", root).Add<ScaleToScale>();
        scale.parentScale = board.transform;
        scale.childScale = table.newParentLeft.transform.parent;
        Griddle_MobileGuiCostomize phone = Build.Ui("PhoneLayout", canvas).Add<Griddle_MobileGuiCostomize>();
        phone.rightPanel = panel;
    }

    /// <summary>A point at the edge of a clue panel: while it lies on its border the panel slides in.</summary>
    static Griddle_PointMover PointMover(string name, GameObject target, Vector3 place, Vector3 step, string type)
    {
        GameObject go = Build.Obj(name, target, false);
        go.transform.localPosition = place;
        go.Add<BoxCollider2D>().size = new Vector2(0.1f, 0.1f);
        Griddle_PointMover mover = go.Add<Griddle_PointMover>();
        mover.objToMove = target;
        mover.step = step;
        mover.type = type;
        return mover;
    }

    static Button ClueButton(string name, GameObject canvas, Griddle_ZoomerNumberDesk desk, ZoomerDesk type, Transform clues, GameObject root)
    {
        Button button = Build.Button(name, canvas);
        Griddle_ZoomerNumberButton zoom = button.gameObject.Add<Griddle_ZoomerNumberButton>();
        zoom.GZN = desk;
        zoom.zoomerType = type;
        zoom.point = Build.Obj(name + "Point", root).transform;
        zoom.pointGui = Build.Ui("Edge", button.gameObject).transform;
        zoom.desk = clues;
        zoom.buttonImage = button.GetComponent<Image>();
        zoom.buttonButton = button;
        zoom.locker = Build.Image("Locker", button.gameObject, "locker", false).gameObject;
        zoom.buttonMove = new GameObject[0];
        zoom.openLocker = Build.Sprite("locker_open");
        zoom.closeLocker = Build.Sprite("locker_closed");
        return button;
    }
}
