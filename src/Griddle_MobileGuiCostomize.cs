/*
 * Gathers inspector references to HUD panels, hint buttons and texts with target positions, rating
 * stars, the finish text and left-panel sprites for mobile and PC layouts. Start is empty, and
 * nothing in this class reads or changes these fields.
 */
using UnityEngine;
using UnityEngine.UI;

public class Griddle_MobileGuiCostomize : MonoBehaviour {
    public GameObject rightPanel, switcher, pcPause, mobilePause;
    public GameObject errors, errorsLine;
    public GameObject leftShop, rightShop;
    public GameObject rightBonusBar, rightBackGround;
    public GameObject rightCancelPaint;
    public GameObject zoomPlus, zoomMinus;
    public GameObject moneyPanel;

    public GameObject gridPanel;

    public GameObject btnLine, btnBlock;
    public GameObject textLine, textBlock;

    public GameObject shopHint1;
    public GameObject shopHint2;
    public GameObject shopHint3;
    public GameObject priceHint1;
    public GameObject priceHint2;
    public GameObject priceHint3;

    public GameObject hitPanel1;
    public GameObject hitPanel2;

    public GameObject[] stars, anim_stars;

    public GameObject finishText;

    public RectTransform[] hints;
    public Vector2[] hintsPos;

    public RectTransform[] text;
    public Vector2[] textPos;

    /// <summary>
    /// leftPanel is the renderer; leftPanel_mobile and leftPanel_pc are sprites it can display.
    /// </summary>
    public SpriteRenderer leftPanel;
    public Sprite leftPanel_mobile;
    public Sprite leftPanel_pc;

    public Image hider;

    void Start() {

    }
}
