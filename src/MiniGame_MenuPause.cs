/*
 * Controls the mini-game's pause, replay, to-map and rules panels, and keeps Status.onPause in
 * step with the pause menu and the rules. Start chooses the rules text, and shows the rules only
 * when no entry in LVL.gate.MiniGame is set. Losing focus opens the pause menu. Quitting saves the
 * levels and records the mini-game as the last scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class MiniGame_MenuPause : MonoBehaviour
{
    public GameObject menu;
    public GameObject replay;
    public GameObject toMap;
    public GameObject rules;
    public Text rulesText;

    public string defaultTextKey;
    public string finishTextKey;

    void Start()
    {
        // The finish text is used only in the last pack, index PackCount - 1.
        rulesText.text = Localizator.fGetText(LVL.gate.PackSelect == LVL.gate.PackCount - 1 ? finishTextKey : defaultTextKey);
        for (int i = 0; i < LVL.gate.MiniGame.Length; i++)
            if (LVL.gate.MiniGame[i]) return;

        fShowRules(true);
    }

    public void fShowMenu(bool b)
    {
        menu.SetActive(b);
        Status.onPause = b;
    }

    public void fShowReplay(bool b)
    {
        replay.SetActive(b);
    }

    public void fReplay()
    {
        // The pause flag is cleared before the load, as GUI_Option also does when Escape leaves a
        // mini-game.
        Status.onPause = false;
        SceneManager.fLoadScene(Scenes.miniGame);
    }

    public void fShowToMap(bool b)
    {
        toMap.SetActive(b);
    }

    public void fToMap()
    {
        Status.onPause = false;
        SceneManager.fLoadScene(Scenes.map);
    }

    public void fShowRules(bool b)
    {
        rules.SetActive(b);
        Status.onPause = b;
    }

    void OnApplicationFocus(bool b)
    {
        if (!b) fShowMenu(true);
    }

    void OnApplicationQuit()
    {
        ProfilerSaver.fSaveLevels();
        ProfilerSaver.fSaveFile();
        ProfilerLevelProgress.fSaveLastScene(Scenes.miniGame);
        Destroy(this);
    }
}
