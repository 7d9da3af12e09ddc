/*
 * Runs the in-level menu and windows. It keeps Status.onPause in step with the open windows, moves
 * between scenes while saving or deleting level progress, charges lives when Status.useLifes is
 * set, and handles the finish flow. Awake registers the static gate and marks the level as done
 * when it is open and already has stars. Buttons also swap the paint and cross mouse buttons and
 * refresh the hint counters.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class Griddle_Button_Menu : MonoBehaviour
{
    public static Griddle_Button_Menu gate = null;

    public bool isZoome = false;
    public bool isMove = false;
    public bool isPaint = false;

    public GameObject MenuPause;
    public GameObject OkCancel;
    public Text OkCancelText;

    public SpriteRenderer leftPanel;
    public Sprite leftPanelNormal;
    public Sprite leftPanelNoError;

    [Header("Windows")]
    public GameObject failWindow;
    public GameObject toMapWindow;
    public GameObject toMapFreemiumWindow;
    public GameObject restartWindow;
    public GameObject restartFreemiumWindow;
    public GameObject buyHintsWindow;
    public GameObject buyLifesWindow;

    [Header("OtherWindows")]
    public GameObject Continue;
    public GameObject Finish;
    public GameObject Border;
    public GameObject Shop;
    public ShopController SC;
    public Transform endPos;

    [Header("Scripts")]
    public Trophies_GUI TW;
    public LifeController LC;

    private bool isDone;

    public TextMeshPro[] toltip2;

    public GameObject[] canvases1;

    void Awake()
    {
        gate = this;
        isDone = false;

        // isDone marks a replay of a level that is open and already has stars; on mobile,
        // fShowFinish then skips the finish screen.
        if (LVL.gate.LevelOpen[LVL.gate.PackSelect, LVL.gate.LevelSelect] &&
            LVL.gate.LevelStars[LVL.gate.PackSelect, LVL.gate.LevelSelect] > 0)
        {
            isDone = true;
        }
    }

    void Start()
    {
        fHintsCount();
    }

    public void fPause(bool pause)
    {
        // Pause stays on while any listed window is open, so fPause(false) alone cannot unpause
        // over another window.
        Status.onPause = fAnyWindowActive() || pause;
    }

    private bool fAnyWindowActive()
    {
        return MenuPause.activeInHierarchy ||
               failWindow.activeInHierarchy ||
               toMapWindow.activeInHierarchy ||
               toMapFreemiumWindow.activeInHierarchy ||
               restartWindow.activeInHierarchy ||
               restartFreemiumWindow.activeInHierarchy ||
               buyHintsWindow.activeInHierarchy ||
               buyLifesWindow.activeInHierarchy;
    }

    public void fShowMenu(bool show)
    {
        if (Griddle.gate.finish) return;

        MenuPause.SetActive(show);
        fPause(show);
    }

    public void fShowShop()
    {
        fPause(true);
        // Calls the shop with the fixed argument 2; the overload below passes its own value.
        SC.fShowShop(2);
    }

    public void fShowShop(int value)
    {
        fPause(true);
        SC.fShowShop(value);
    }

    public void fShowFailWindow(bool show)
    {
        fPause(true);
        failWindow.SetActive(show);

        if (show)
        {
            AudioManager.gate.fPlaySound(AudioKeys.livesNo);
        }
    }

    public void fShowBuyHintsWindow(bool show)
    {
        fPause(true);
        buyHintsWindow.SetActive(show);
    }

    public void fShowBuyLifesWindow(bool show)
    {
        fPause(true);
        buyLifesWindow.SetActive(show);
    }

    public void fShowToMapWindow(bool show)
    {
        // When lives are in use, the freemium variant of the window is shown instead.
        if (Status.useLifes)
        {
            toMapFreemiumWindow.SetActive(show);
        }
        else
        {
            toMapWindow.SetActive(show);
        }
    }

    public void fToMap()
    {
        // Leaving for the map mid-level costs a life when lives are used, and progress is saved
        // before the scene change.
        if (Status.useLifes)
        {
            LC.fDecrementLife();
        }

        ProfilerLevelProgress.fSaveProgress();
        ProfilerSaver.fSaveFile();
        SceneManager.fLoadScene(Scenes.map);
    }

    public void fToMapAfterFail()
    {
        // After a fail, progress is deleted and no life is taken here.
        ProfilerLevelProgress.fDeleteProgress();
        SceneManager.fLoadScene(Scenes.map);
    }

    public void fShowRestartWindow(bool show)
    {
        if (Status.useLifes)
        {
            restartFreemiumWindow.SetActive(show);
        }
        else
        {
            restartWindow.SetActive(show);
        }
    }

    public void fShowRestartOnlyWindow(bool show)
    {
        restartWindow.SetActive(show);
    }

    public void fRestart()
    {
        // Restarting needs more than one life: with 1 life left it opens the buy-lives window
        // instead. A finished level restarts without a charge.
        if (Status.useLifes && LVL.gate.Lifes <= 1)
        {
            fShowBuyLifesWindow(true);
            return;
        }

        if (Status.useLifes && !Griddle.gate.finish)
        {
            LC.fDecrementLife();
        }

        // Deleting the level progress and the tutorial save before reloading makes the level start
        // over.
        ProfilerLevelProgress.fDeleteProgress();
        ProfilerSaver.fUnsaveTutorial();
        SceneManager.fLoadScene(Scenes.level);
    }

    public void fRestartOnly()
    {
        // Same reload as fRestart, with no life checks or charges.
        ProfilerLevelProgress.fDeleteProgress();
        ProfilerSaver.fUnsaveTutorial();
        SceneManager.fLoadScene(Scenes.level);
    }

    public void fRestartAfterFail()
    {
        // The threshold here is 0 rather than 1, no life is charged, and the tutorial save is
        // kept.
        if (Status.useLifes && LVL.gate.Lifes <= 0)
        {
            fShowBuyLifesWindow(true);
        }
        else
        {
            ProfilerLevelProgress.fDeleteProgress();
            SceneManager.fLoadScene(Scenes.level);
        }
    }

    public void fShowFinish()
    {
        ProfilerLoader.fLoadSettings(ProfilerSystems.fGetNodeOfSelectProfile());
        ProfilerLevelProgress.fDeleteProgress();
        Continue.SetActive(false);

        // On mobile a replayed level goes straight to the next one; otherwise the finish screen
        // shows and trophies are checked if enabled.
        if (isDone && Status.isMobile)
        {
            fNextLevel();
        }
        else
        {
            Border.SetActive(false);
            Finish.SetActive(true);

            if (Status.useTrophies)
            {
                TW.fCheck();
            }

            AudioManager.gate.fPlaySound(AudioKeys.trophies);
        }
    }

    public void fFinishToMap()
    {
        // LevelSelect is zero-based, so LevelsInPack - 1 is the pack's last level; with 10 levels,
        // index 9 leaves through fGoOut.
        if (LVL.gate.LevelSelect != LVL.gate.LevelsInPack - 1)
        {
            SceneManager.fLoadScene(Scenes.map);
        }
        else
        {
            fGoOut();
        }
    }

    public void fNextLevel()
    {
        if (LVL.gate.LevelSelect != LVL.gate.LevelsInPack - 1)
        {
            // The pre-increment advances LevelSelect first, so the new index goes to fSetLevelWay.
            LVL.gate.fSetLevelWay(++LVL.gate.LevelSelect);
            SceneManager.fLoadScene(Scenes.level);
        }
        else
        {
            fGoOut();
        }
    }

    private void fGoOut()
    {
        // A mini game takes priority over a dialogue, and the map is the fallback.
        if (LVL.gate.fMiniGameTime())
        {
            SceneManager.fLoadScene(Scenes.miniGame);
        }
        else if (LVL.gate.fDialogueTime())
        {
            SceneManager.fLoadScene(Scenes.dialogue);
        }
        else
        {
            SceneManager.fLoadScene(Scenes.map);
        }
    }

    public void fSwitchPaintType()
    {
        // Swaps which mouse button paints and which crosses; paintType is read on release.
        bool leftPaints = Griddle.gate.paintType[0] == 0;

        // Any paintType[0] other than 0 counts as already swapped, so the result is always {1,0}
        // or {0,1}.
        Griddle.gate.paintType[0] = leftPaints ? 1 : 0;
        Griddle.gate.paintType[1] = leftPaints ? 0 : 1;
    }

    public void fHintsCount()
    {
        for (int i = 0; i < toltip2.Length; i++)
        {
            // Expects LVL.gate.Hints to hold at least toltip2.Length entries.
            toltip2[i].text = LVL.gate.Hints[i] + string.Empty;
        }
    }

    private void OnApplicationFocus(bool focus)
    {
        // Losing focus opens the pause menu unless the game is already paused; fShowMenu ignores
        // the call after the finish.
        if (!focus && !Status.onPause)
        {
            fShowMenu(true);
        }
    }

    private void OnApplicationQuit()
    {
        // Quitting mid-level saves progress and, with lives in use, costs a life; a finished or
        // failed level has its progress deleted instead.
        if (!Griddle.gate.finish && !failWindow.activeInHierarchy)
        {
            ProfilerLevelProgress.fSaveProgress();

            if (Status.useLifes)
            {
                LC.fDecrementLife();
            }
        }
        else
        {
            ProfilerLevelProgress.fDeleteProgress();
        }

        ProfilerLevelProgress.fSaveLastScene("Null");
        ProfilerSaver.fSaveAll();

        // Destroys only this component, not its GameObject.
        Destroy(this);
    }
}
