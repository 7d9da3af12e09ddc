/*
 * Runs the in-game shop window. Start builds a price table from the life, hint and mistake price
 * lists according to the freemium flag. fSwitch takes a button's item number, checks and charges
 * money in LVL.gate, then applies the purchase. The buy methods end in fBuyed, which saves the
 * profile, refreshes the items and money text and shows the thank-you window. fBack closes the
 * shop and, inside a level, refreshes the level's hint count and pause state. The static hintBuyed
 * and hintClicked flags keep the tutorial hint state across shop instances.
 */
using UnityEngine;
using UnityEngine.UI;

public class Shop_ButtonEngine : MonoBehaviour
{

    public GameObject ShopObject;
    public GameObject ThankYou;
    public GameObject noMoney;
    public GameObject connectionErrorWindow;
    public GameObject connectionErrorWindowMoney;
    public FreeMoneyOptControl FMOC;
    public Image[] btnDisableMoney = new Image[3];
    public Sprite[] disableMoneyImage = new Sprite[3];
    public Text textMoney;
    public Shop_PriceList[] lifes;
    public Shop_PriceList[] mistakes;
    public Shop_PriceList[] hints;
    public Shop_PriceList[] gold;
    public GameObject freeMoney;
    /// <summary>
    /// Prices are indexed like the fSwitch item numbers: lives first, then hints, then mistakes.
    /// This matches the switch cases when there are two life items and three hint items. The gold
    /// entries get slots but no price, so those stay 0.
    /// </summary>
    private int[] itemPrice;
    public GameObject lock_Free;
    public GameObject lock_Pay;
    public GameObject[] lock_mobile;
    public Shop_ButtonController SBC;
    public LifeController LC;
    public GUI_ButtonState GBS;
    public GameObject tutorialBack;
    public GameObject tutorialBlocks;
    public GameObject tutorialHintOne;
    public IBuy subscribedScript;
    public Trophies_GUI TGUI;
    public GUI_MapMoney MM;
    public static bool hintBuyed = false;
    public static bool hintClicked = false;

    string[] purchaseId = {
        "com.solderex.fairytalegriddlersredridinghoodsecret.freemium.googleplay.money_1",
        "com.solderex.fairytalegriddlersredridinghoodsecret.freemium.googleplay.money_2",
        "com.solderex.fairytalegriddlersredridinghoodsecret.freemium.googleplay.money_3.1"
    };

    const int REWARD = 500;

    /// <summary>
    /// itemPrice is null only before Start has run, so the first enable skips fReload; Start calls
    /// it once the prices exist.
    /// </summary>
    void OnEnable()
    {
        if (itemPrice != null)//second+ click
        {
            fReload();
        }
        if (Tutorial_Static.enable)
        {
            tutorialBlocks.SetActive(true);
        }
        if (hintBuyed)
        {
            tutorialBack.SetActive(false);
            tutorialHintOne.SetActive(false);
        }
    }

    // Use this for initialization
    void Start()
    {
        itemPrice = new int[lifes.Length + hints.Length + mistakes.Length + gold.Length];
        fSetPrices();
        freeMoney.SetActive(Status.isFreemium);
        lock_Free.SetActive(true);
        lock_Pay.SetActive(!Status.isFreemium);

        if (Status.isMobile)
        {
            foreach (GameObject go in lock_mobile)
            {
                go.SetActive(false);
            }
        }
        fReload();
    }

    private void fSetPrices()
    {
        fSetPrice(lifes, 0);
        fSetPrice(hints, (lifes.Length));
        fSetPrice(mistakes, (lifes.Length + hints.Length));
    }

    /// <summary>
    /// Example: a freemium item with priceFreemium 150 and enabledFreemium false is still charged
    /// 150, but its price label is left empty.
    /// </summary>
    private void fSetPrice(Shop_PriceList[] priceList, int offset)
    {
        for (int i = 0; i < priceList.Length; i++)
        {
            int price = Status.isFreemium ? priceList[i].priceFreemium : priceList[i].pricePremium;
            itemPrice[offset + i] = price;
            bool enable = Status.isFreemium ? priceList[i].enabledFreemium : priceList[i].enabledPremium;
            priceList[i].priceText.text = enable ? price + string.Empty : string.Empty;
        }
    }

    public void fReload()
    {
        fReloadItems();
        fReloadTextMoney();
        fReloadFreeMoney();
    }

    /// <summary>
    /// Switches the free-money button state on or off through GBS's enable and disable handlers,
    /// depending on FreeMoneyCheck.
    /// </summary>
    public void fReloadFreeMoney()
    {
        if (FMOC.FreeMoneyCheck())
        {
            GBS.OnEnable();
        }
        else
        {
            GBS.OnDisable();
        }
    }

    private void fReloadTextMoney()
    {
        textMoney.text = LVL.gate.Money + string.Empty;
    }

    private void fReloadItems()
    {
        // Life items are hidden while lives are full and shown again when lives drop.
        for (int i = 0; i < lifes.Length; i++)
        {
            lifes[i].itemObject.SetActive(LVL.gate.Lifes < LVL.gate.LifesMax);
        }
        if (!Status.isMobile)
        {
            for (int i = 0; i < mistakes.Length; i++)
            {
                // A mistakes item is shown only while the current mistakes count is below that
                // item's index.
                mistakes[i].itemObject.SetActive(LVL.gate.Mistakes < mistakes[i].index);
            }
        }
    }

    /// <summary>
    /// Ignored while the thank-you or no-money window is open, so a purchase cannot start again
    /// before the player dismisses the result.
    /// </summary>
    public void fSwitch(int item)
    {
        if (ThankYou.activeInHierarchy || noMoney.activeInHierarchy)
        {
            return;
        }

        // During the tutorial on level 1, the first hint button gives one hint for free, only
        // once, through fBuyTutorialHint.
        if (Tutorial_Static.enable && LVL.gate.LevelSelect == 1 && item == 2 && !hintBuyed)
        {
            fBuyTutorialHint();
            return;
        }
        // Items inside the price table are charged before the switch runs. Example: item 5 costing
        // 300 with 200 money opens the no-money window and buys nothing; with 500 money it leaves
        // 200 and sets mistakes.
        if (item < itemPrice.Length)
        {
            if (itemPrice[item] > LVL.gate.Money)
            {
                noMoney.SetActive(true);
                return;
            }
            else
            {
                LVL.gate.Money -= itemPrice[item];
            }
        }

        switch (item)
        {
            case 0:
                fBuyLife(); break;//life
            case 1:
                fBuyAllLifes(); break;//all lifes
            case 2:
                fBuyHints(0); break;//hints
            case 3:
                fBuyHints(1); break;
            case 4:
                fBuyHints(2); break;
            case 5:
                fBuyMistakes(mistakes[0].addCount); break;//mistakes
            case 6:
                fBuyMistakes(mistakes[1].addCount); break;
            case 7:
                fBuyMistakes(mistakes[2].addCount); break;
            case 8:
                break;
            case 9:
                break;
            case 10:
                break;
            // Back and free money return early, before the sound, the trophy check and the hiding
            // of the shop buttons.
            case 11:
                fBack();
                return;
            case 12:
                fFreeMoney();
                return;
        }
        AudioManager.gate.fPlaySound(AudioKeys.trophies);
        // Trophy 12 is only checked when trophy 11 does not complete, and neither where the
        // platform has no trophies.
        if (Status.useTrophies && !TGUI.fCheck(11))
        {
            TGUI.fCheck(12);
        }
        SBC.fHideAll();
    }

    /// <summary>
    /// Gives hint 0 without charging and saves the tutorial flag and levels. It then hides the
    /// tutorial back step and shows the hint-one step.
    /// </summary>
    private void fBuyTutorialHint()
    {
        LVL.gate.Hints[0]++;
        TrophiesController.fAddHints(1);
        ProfilerSaver.fSaveTutorialHint();
        ProfilerSaver.fSaveLevels();
        hintBuyed = true;
        tutorialBack.SetActive(false);
        tutorialHintOne.SetActive(true);
        fBuyed();
        AudioManager.gate.fPlaySound(AudioKeys.trophies);
        SBC.fHideAll();
    }

    private void fBuyLife()
    {
        LVL.gate.Lifes++;
        if (LC != null)
        {
            LC.fShowLifes();
        }
        fBuyed();
    }

    /// <summary>
    /// Fills lives up to LifesMax and counts it for trophies. LC may be unset, so it is
    /// null-checked.
    /// </summary>
    private void fBuyAllLifes()
    {
        LVL.gate.Lifes = LVL.gate.LifesMax;
        TrophiesController.fAddLifes();
        if (LC != null)
        {
            LC.fShowLifes();
        }
        fBuyed();
    }

    private void fBuyHints(int hint)
    {
        LVL.gate.Hints[hint]++;
        TrophiesController.fAddHints(1);
        fBuyed();
    }

    /// <summary>
    /// Sets the mistakes count to the item's addCount rather than adding to it.
    /// </summary>
    private void fBuyMistakes(int count)
    {
        LVL.gate.Mistakes = count;
        
        fBuyed();
    }

    private void fFreeMoney()
    {
        if (FMOC.FreeMoneyCheck())
        {
            FMOC.AddMoney();
        }
        fReloadFreeMoney();
    }


    /// <summary>
    /// Adds REWARD money and saves through fBuyed, then hides the thank-you window that fBuyed has
    /// just opened.
    /// </summary>
    public void OnVideoSuccess()
    {
        LVL.gate.Money += REWARD;
        fBuyed();
        ThankYou.SetActive(false);
    }

    /// <summary>
    /// Saves shop, trophies and the file in that order, then refreshes the items and money text
    /// before showing the thank-you window.
    /// </summary>
    private void fBuyed()
    {
        ProfilerSaver.fSaveShop();
        ProfilerSaver.fSaveTrophies();
        ProfilerSaver.fSaveFile();
        fReloadItems();
        fReloadTextMoney();
        ThankYou.SetActive(true);
    }

    /// <summary>
    /// While the tutorial hint has not been bought, the shop cannot be closed.
    /// </summary>
    public void fBack()
    {
        if (Tutorial_Static.enable && !hintBuyed)
        {
            return;
        }
        ShopObject.SetActive(false);
        if (MM != null)
        {
            MM.fShowMoney();
        }
        // The rest applies only to the level scene.
        if (SceneManager.fGetActiveSceneName() != Scenes.level)
        {
            return;
        }

        Griddle_Errors.gate.fSetDisable();
        Griddle_Button_Menu.gate.fHintsCount();
        // If the buy-lives window is open and at least one life is now available, that window is
        // hidden and fPause gets true. In every other case fPause gets false.
        if (Griddle_Button_Menu.gate.buyLifesWindow.activeInHierarchy && LVL.gate.Lifes > 0)
        {
            Griddle_Button_Menu.gate.fShowBuyLifesWindow(false);
            Griddle_Button_Menu.gate.fPause(true);
        }
        else
        {
            Griddle_Button_Menu.gate.fPause(false);
        }
    }

    public void fThankYouOk_Click()
    {
        ThankYou.SetActive(false);
        hintClicked = true;
    }

    public void fNoMoneyOk_Click()
    {
        noMoney.SetActive(false);
    }

}
