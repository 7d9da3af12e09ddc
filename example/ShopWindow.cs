/*
 * Builds the shop window and the trophy popup for the map and level scenes. Shop creates the shop
 * root and its pages under the canvas, then fills a Shop_ButtonEngine with texts, price entries,
 * locks and tutorial overlays, and links the engine both ways with the free-coin control and the
 * item popups. The caller gets the root, controller and engine back in ShopParts. Price makes one
 * item object per price entry, and Music parks a music object under an inactive holder.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>The shop and the trophy popup that the map and the level hold.</summary>
public static partial class SceneBuilders
{
    public class ShopParts
    {
        public GameObject root;
        public ShopController controller;
        public Shop_ButtonEngine engine;
    }

    static ShopParts Shop(GameObject canvas, LifeController lives, GUI_MapMoney money, Trophies_GUI trophies)
    {
        GameObject root = Build.Ui("Shop", canvas, false);
        ShopController controller = Build.Ui("ShopControl", canvas).Add<ShopController>();
        controller.shop = root;
        // The order is relied on below: index 0 is the hints page and index 2 the first page, so
        // reordering these moves the hint and life items to the wrong page.
        controller.pages = new[] { Build.Ui("HintsPage", root), Build.Ui("BoosterPage", root), Build.Ui("FirstPage", root) };

        Shop_ButtonEngine engine = root.Add<Shop_ButtonEngine>();
        engine.ShopObject = root;
        engine.textMoney = Build.Text("Money", root);
        engine.ThankYou = Build.Text("ThankYou", root, "Thank you!", false).gameObject;
        engine.noMoney = Build.Text("NoMoney", root, "Not enough coins", false).gameObject;
        engine.connectionErrorWindow = Build.Ui("ConnectionError", root, false);
        engine.connectionErrorWindowMoney = Build.Ui("ConnectionErrorMoney", root, false);
        // Build.Many passes i from 0 to 2, so the buttons Gold0 to Gold2 pair by index with the
        // disabled sprites gold_disabled0 to gold_disabled2 on the next line.
        engine.btnDisableMoney = Build.Many(3, i => Build.Image("Gold" + i, root, "gold" + i));
        engine.disableMoneyImage = Build.Many(3, i => Build.Sprite("gold_disabled" + i));
        GameObject first = controller.pages[2], hintsPage = controller.pages[0];
        // The last two arguments become enabledPremium and enabledFreemium, so both life items are
        // enabled on the phone only, at 100 and 400.
        engine.lifes = new[] { Price("Life", first, 0, 0, 100, 100, false, true), Price("AllLives", first, 0, 0, 400, 400, false, true) };
        engine.hints = Build.Many(3, i => Price("Hint" + (i + 1), hintsPage, 0, 0, 150 * (i + 1), 150 * (i + 1), true, true));
        GameObject desktopOnly = Build.Ui("DesktopOnly", first);
        // For i = 0, 1, 2 this gives Mistakes5, Mistakes7 and Mistakes9, with index and count 5, 7
        // and 9 at prices 200, 300 and 400, desktop only. They sit under DesktopOnly, which is
        // also the engine's lock_mobile entry.
        engine.mistakes = Build.Many(3, i => Price("Mistakes" + (5 + 2 * i), desktopOnly, 5 + 2 * i, 5 + 2 * i, 200 + 100 * i, 200 + 100 * i, true, false));
        engine.gold = Build.Many(3, i => Price("GoldPack" + (i + 1), first, 0, 0, 0, 0, false, false));
        engine.freeMoney = Build.Ui("FreeMoney", first);
        engine.GBS = Build.StateButton("FreeCoins", engine.freeMoney);
        engine.lock_Free = Build.Ui("LockFree", root);
        engine.lock_Pay = Build.Ui("LockPay", root);
        engine.lock_mobile = new[] { desktopOnly };
        engine.tutorialBack = Build.Ui("TutorialBack", root, false);
        engine.tutorialBlocks = Build.Ui("TutorialBlocks", root, false);
        engine.tutorialHintOne = Build.Ui("TutorialHintOne", root, false);
        engine.LC = lives;
        engine.MM = money;
        engine.TGUI = trophies;
        // The free-coin control and the engine reference each other. With maxCount 3,
        // FreeMoneyCheck passes while the day's count is 0, 1 or 2.
        FreeMoneyOptControl free = root.Add<FreeMoneyOptControl>();
        free.SBE = engine;
        free.maxCount = 3;
        engine.FMOC = free;
        Shop_ButtonController popups = root.Add<Shop_ButtonController>();
        popups.popups = new[] { Build.Ui("ItemPopup", root, false) };
        engine.SBC = popups;
        Shop_Separator separator = root.Add<Shop_Separator>();
        separator.windowns = new[] { new Shop_Windows { key = "back", pc = Build.Ui("BackDesktop", root), mobile = Build.Ui("BackPhone", root) } };
        return new ShopParts { root = root, controller = controller, engine = engine };
    }

    static Shop_PriceList Price(string name, GameObject page, int index, int addCount, int premium, int freemium, bool onDesktop, bool onPhone)
    {
        GameObject item = Build.Ui(name, page);
        return new Shop_PriceList
        {
            key = name, itemObject = item, priceText = Build.Text("Price", item), index = index, addCount = addCount,
            pricePremium = premium, priceFreemium = freemium, enabledPremium = onDesktop, enabledFreemium = onPhone
        };
    }

    /// <summary>The popup that shows a newly earned trophy.</summary>
    static Trophies_GUI TrophyPopup(GameObject canvas)
    {
        Trophies_GUI popup = Build.Ui("TrophyPopupControl", canvas).Add<Trophies_GUI>();
        popup.trophiesWindow = Build.Ui("TrophyPopup", canvas, false);
        popup.trophieImage = Build.Image("Picture", popup.trophiesWindow);
        popup.trophieName = Build.Text("Name", popup.trophiesWindow);
        popup.trophieDescription = Build.Text("Description", popup.trophiesWindow);
        popup.trophieReward = Build.Text("Reward", popup.trophiesWindow);
        Build.Button("Next", popup.trophiesWindow);
        return popup;
    }

    /// <summary>A music prefab, kept under an inactive holder so that it never wakes.</summary>
    static GameObject Music<T>(GameObject root, string clip) where T : MonoBehaviour
    {
        // The holder's false flag matters because both music scripts start playing, and destroy
        // the other music object, in Awake.
        GameObject holder = Build.Obj("Prefabs", root, false);
        GameObject music = Build.Obj(clip, holder);
        AudioSource source = music.Add<AudioSource>();
        source.clip = new AudioClip { name = clip };
        // The member is set by the name source, so T needs a member of that name, as both music
        // scripts have.
        Build.Set(music.Add<T>(), "source", source);
        return music;
    }
}
