/*
 * Builds the mobile tutorial scene: a Tutorial_Controller_Mobile with a loader bar for the map,
 * four lesson pages and an end page. The pages are listed in tutorial.pages in the order paint,
 * cross, booster, hint, end. LessonPage makes each lesson page from a pattern string, one cell per
 * character, with a clue number and a hidden next button wired to fNext.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public static partial class SceneBuilders
{
    /// <summary>
    /// The Tutorial scene: pages of small boards to paint and cross, the booster and the hint at
    /// work; its end goes back to the scene the level was opened from.
    /// </summary>
    static void TutorialScene()
    {
        GameObject canvas;
        ShadowController shadow;
        GameObject root = Stage("Tutorial", out canvas, out shadow);
        Tutorial_Controller_Mobile tutorial = Build.Obj("TutorialControl", root).Add<Tutorial_Controller_Mobile>();
        tutorial.loader = LoaderBar(canvas, Scenes.map, false);

        Tutorial_Page_Mobile paint = LessonPage(canvas, tutorial, "PaintPage", "tutorial_mob_txt_paint", "110");
        Tutorial_Page_Mobile cross = LessonPage(canvas, tutorial, "CrossPage", "tutorial_mob_txt_cross", "1xx");
        Tutorial_Page_Mobile booster = LessonPage(canvas, tutorial, "BoosterPage", "tutorial_mob_txt_booster", "1x1x");
        // The booster page starts inactive, so its cells are collected with includeInactive set to
        // true. This must come after LessonPage, which creates them.
        booster.gameObject.SetActive(false);
        booster.gameObject.Add<Tutorial_Booster>().TCM = tutorial;
        tutorial.cells = booster.GetComponentsInChildren<Tutorial_Cell>(true);
        tutorial.rightText = Build.Text("Right", booster.gameObject);
        tutorial.errorText = Build.Text("Wrong", booster.gameObject);
        Tutorial_Page_Mobile hint = LessonPage(canvas, tutorial, "HintPage", "tutorial_mob_txt_hint", "1");
        // The hint page has one cell, found the same way.
        tutorial.toltipCell = hint.GetComponentInChildren<Tutorial_Cell>(true);
        Build.Button("HintButton", hint.gameObject).onClick.AddListener(tutorial.fToltip);
        GameObject end = Build.Ui("EndPage", canvas);
        Build.Text("Text", end, "You know everything now!");
        Build.Button("EndButton", end).onClick.AddListener(tutorial.fEndTutorial);
        tutorial.pages = new[] { paint.gameObject, cross.gameObject, booster.gameObject, hint.gameObject, end };
        Build.Done(root);
    }

    /// <summary>
    /// A page with a row of cells: '1' must be painted, 'x' must be crossed, '0' stays as it is.
    /// Its next button shows once every cell is right.
    /// </summary>
    static Tutorial_Page_Mobile LessonPage(GameObject canvas, Tutorial_Controller_Mobile tutorial, string name, string key, string cells)
    {
        GameObject go = Build.Ui(name, canvas);
        Tutorial_Page_Mobile page = go.Add<Tutorial_Page_Mobile>();
        page.text = Build.Text("Text", go, "");
        // The text is built empty and then filled from the localized key.
        page.text.text = Localizator.fGetText(key);
        page.finishText = "tutorial_mob_txt_done";
        page.time = 0.5f;
        page.readyColor = Color.black;
        page.doneColor = new Color(0.6f, 0.6f, 0.6f);
        page.numders = new[] { Build.Obj("Clue", go).Add<TextMeshPro>() };
        // The clue turns zeros and crosses into spaces and trims the result: "110" becomes "11",
        // length 2, and "1xx" becomes "1", length 1.
        page.numders[0].text = cells.Replace("0", " ").Replace("x", " ").Trim().Length + "";
        page.buttons = new BoxCollider2D[cells.Length];
        for (int i = 0; i < cells.Length; i++)
        {
            GameObject cellObject = Build.Image("Cell" + (i + 1), go, "tutorial_cell").gameObject;
            Tutorial_Cell cell = cellObject.Add<Tutorial_Cell>();
            cell.mainPage = page;
            // Each cell's collider is kept both on the cell and at the same index in page.buttons,
            // and it starts disabled.
            cell.button = page.buttons[i] = cellObject.Add<BoxCollider2D>();
            cell.button.enabled = false;
            cell.paint = Build.Image("Paint", cellObject, "cell_paint", false).gameObject;
            cell.cross = Build.Image("Cross", cellObject, "cell_cross", false).gameObject;
            cell.final = Build.Image("Final", cellObject, "cell_finish", false).gameObject;
            cell.blick = Build.Image("Blink", cellObject, "cell_blink", false).gameObject;
            cell.painted = cells[i] == '1';
            cell.crossed = cells[i] == 'x';
            // need counts every cell that is not '0': 2 for "110" and 3 for "1xx".
            if (cells[i] != '0') page.need++;
        }
        page.buttonNext = Build.Button("Next", go, false).gameObject;
        page.buttonNext.GetComponent<Button>().onClick.AddListener(tutorial.fNext);
        return page;
    }
}
