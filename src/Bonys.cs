/*
 * Shows a daily money bonus on mobile builds. On wake it reads the stored last-bonus time through
 * Date. It keeps the bonus object and dims the scene shadow only when at least a day has passed;
 * otherwise it destroys itself. A click credits the bonus once and saves the new date and the
 * profile. Update then fades the two light images and opens the window after a set delay, and
 * fGateBonys closes that window and restores the shadow.
 */
using UnityEngine;
using UnityEngine.UI;

public class Bonys : MonoBehaviour
{
    public GameObject _this;
    public GameObject _bonys;
    public GameObject _spriteLightRight;
    public GameObject _spriteLightLeft;
    public GameObject _windows;
    public GameObject _loadBar;
    public Color _tempColor;
    public bool bonysGet;
    const int ADD_MONEY = 2000;
    public Animator aniBonys;
    public Date _date = new Date();
    public ShadowController SC;
    public Image _tempImage1;
    public Image _tempImage2;
    private float tempTime = 3f;
    public float _time;
    public bool timeCheck;
    public bool firstCame = true;
    public bool secondCame = true;

    /// <summary>
    /// The Animator, images and colour are fetched before the date check because fBonysGet and
    /// Update use them. On desktop builds, or when less than a day has passed, both the bonus
    /// object and this component are destroyed.
    /// </summary>
    void Awake()
    {
        _this.SetActive(true);
        if (Status.isMobile)
        {
            aniBonys = _bonys.GetComponent<Animator>();
            _tempImage1 = _spriteLightLeft.GetComponent<Image>();
            _tempImage2 = _spriteLightRight.GetComponent<Image>();
            _tempColor = _tempImage1.color;
            _date.CreateDateFile();
            if (_date.fCheckDate())
            {
                _this.SetActive(true);
                SC.fSetShadowOf(0.5f);
            }
            else
            {
                Destroy(_this);
                Destroy(this);
            }
            aniBonys.Play("BonysMove");
        }
        else
        {
            Destroy(_this);
            Destroy(this);
        }
    }

    // Use this for initialization
    void Start()
    {

    }

    public void fBonysGet()
    {
        aniBonys.SetBool("Click", true);
        timeCheck = true;
        // bonysGet stops repeated clicks from crediting ADD_MONEY more than once. The date is
        // saved first, so that time is what fCheckDate compares against on the next launch.
        if (!bonysGet)
        {
            _date.fSaveNewDate();
            bonysGet = true;
            LVL.gate.Money += ADD_MONEY;
            TrophiesController.fAddMoney(ADD_MONEY);
            ProfilerSaver.fSaveShop();
            ProfilerSaver.fSaveTrophies();
            ProfilerSaver.fSaveFile();
        }
    }

    // Update is called once per frame
    void Update()
    {
        // _time counts seconds from the click. From 1.5 s the alpha drops by 0.01 each frame, not
        // each second, so how long the fade takes depends on the frame rate. At 3.5 s the
        // animation freezes and the window opens.
        if (timeCheck)
        {
            _time += Time.deltaTime;
            if (_time > 1.5f)
            {
                _tempColor.a -= 0.01f;
                _tempImage1.color = _tempColor;
                _tempImage2.color = _tempColor;
            }
            if (_time >= 3.5f)
            {
                aniBonys.speed = 0f;
                timeCheck = false;
                _windows.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Restores full shadow before removing the bonus object and this component.
    /// </summary>
    public void fGateBonys()
    {
        _windows.SetActive(false);
        SC.fSetShadowOf(1f);
        Destroy(_this);
        Destroy(this);
    }

    public bool fCheck()
    {
        return false;
    }
}
