/*
 * Builds the in-level tutorial: a hidden UI and a Tutorial_Data holding its texts, offer window,
 * pointers and hiders. It also makes a Tutorial_Animations tied to the board's cells and paint
 * cancel, and a Tutorial_Controller whose buttons are wired here. TutorialLevel then adds one
 * level script per page set to the controller's object. It reads controller.TD and controller.TA,
 * so those must be assigned before it is called.
 */
using UnityEngine;
using UnityEngine.UI;

public static partial class SceneBuilders
{
    /// <summary>The in-level tutorial: its controller, data, animations and one script per tutorial level.</summary>
    static void Tutorial(GameObject root, GameObject canvas, GriddleCellController cells, Griddle_CancelPaint cancel, GameObject shop)
    {
        GameObject ui = Build.Ui("Tutorial", canvas, false);
        Tutorial_Data data = Build.Obj("TutorialData", root).Add<Tutorial_Data>();
        data.tutorialUI = ui;
        data.text = Build.Text("Text", ui);
        Button ok = Build.Button("Ok", ui, false);
        data.ok = ok.gameObject;
        data.tutorialSkiper = Build.Ui("TutorialOffer", canvas, false);
        Build.Text("Question", data.tutorialSkiper, "Do you want to learn how to play?");
        Button yes = Build.Button("Yes", data.tutorialSkiper);
        Button no = Build.Button("No", data.tutorialSkiper);
        data.tutorialSprites = Build.Obj("TutorialPointers", root, false);
        data.tutorialSpritesUI = Build.Ui("TutorialPointersUI", canvas, false);
        // There are two arrows of each kind, matching the two moving arrows a TutorialPages page
        // holds; a still page uses one.
        data.arrows = Build.Many(2, i => Build.Obj("Arrow" + (i + 1), data.tutorialSprites).transform);
        data.arrowsUI = Build.Many(2, i => (RectTransform)Build.Image("Arrow" + (i + 1), data.tutorialSpritesUI, "arrow").transform);
        data.hand = Picture(data.tutorialSprites, "Hand", "hand").transform;
        data.mouse = Picture(data.tutorialSprites, "Mouse", "mouse").transform;
        data.mouse2 = Picture(data.tutorialSprites, "Mouse2", "mouse").transform;
        data.mouseRender = data.mouse.GetComponent<SpriteRenderer>();
        data.mouseSprites = new[] { Build.Sprite("mouse"), Build.Sprite("mouse_left"), Build.Sprite("mouse_right"), Build.Sprite("mouse_both") };
        data.shop = shop;
        // Four hiders, one for each entry of a page's offHider array in TutorialPages.
        data.hiders = Build.Many(4, i => Build.Image("Hider" + (i + 1), canvas, "hider", false).gameObject);

        Tutorial_Animations animations = Build.Obj("TutorialAnimations", root).Add<Tutorial_Animations>();
        animations.handCrossNormal = Build.Sprite("hand");
        animations.handCrossClicked = Build.Sprite("hand_clicked");
        animations.GCP = cancel;
        animations.GCC = cells;

        Tutorial_Controller controller = Build.Obj("TutorialController", root).Add<Tutorial_Controller>();
        controller.TA = animations;
        controller.TD = data;
        controller.closeWindow = Build.Text("CloseTutorial", canvas, "Close the tutorial?", false).gameObject;
        Build.Button("CloseButton", ui).onClick.AddListener(controller.fShowCloseWindow);
        Build.Button("Yes", controller.closeWindow).onClick.AddListener(controller.fTutorialClose);
        Build.Button("No", controller.closeWindow).onClick.AddListener(controller.fHideCloseWindow);
        ok.onClick.AddListener(controller.fNextSlide);
        // Accepting the offer hides it, shows the tutorial UI and both pointer holders, then
        // advances to the first slide; declining closes the tutorial.
        yes.onClick.AddListener(() =>
        {
            data.tutorialSkiper.SetActive(false);
            ui.SetActive(true);
            data.tutorialSprites.SetActive(true);
            data.tutorialSpritesUI.SetActive(true);
            controller.fNextSlide();
        });
        no.onClick.AddListener(controller.fTutorialClose);
        controller.TFL0 = TutorialLevel<Tutorial_Free_Level0>(controller, TutorialPages.FreeLevel0());
        controller.TFL1 = TutorialLevel<Tutorial_Free_Level1>(controller, TutorialPages.FreeLevel1());
        controller.TFL6 = TutorialLevel<Tutorial_Free_Level6>(controller, TutorialPages.FreeLevel6());
        // PremLevel0 holds 21 pages without shown page 9. Its pages 9 to 18 are shown pages 10 to
        // 19, and pages 19 and 20 are one object. Shown page 9 comes separately as newTS from a
        // second PremShown call, so it is a distinct object.
        controller.TPL0 = TutorialLevel<Tutorial_Prem_Level0>(controller, TutorialPages.PremLevel0());
        Build.Set(controller.TPL0, "newTS", TutorialPages.PremLevel0Extra());
        // Only TFL1 gets these extras: a hidden hints-page text, the tutorial text's rect and the
        // canvas's Canvas.
        controller.TFL1.tutorialPageOfHints = Build.Text("HintsPage", ui, "These are your hints.", false).gameObject;
        controller.TFL1.textField = (RectTransform)data.text.transform;
        controller.TFL1.tutorCanvas = canvas.GetComponent<Canvas>();
    }

    static T TutorialLevel<T>(Tutorial_Controller controller, Tutorial_Settings[] pages) where T : MonoBehaviour
    {
        // The script lives on the controller's own object. Its TD, TA, TC and TS members are set
        // by name, so each T needs members with those names.
        T script = controller.gameObject.Add<T>();
        Build.Set(script, "TD", controller.TD);
        Build.Set(script, "TA", controller.TA);
        Build.Set(script, "TC", controller);
        Build.Set(script, "TS", pages);
        return script;
    }
}
