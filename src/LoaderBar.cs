/*
 * Loads a scene asynchronously behind a progress bar. fLoadLevel destroys the listed objects,
 * records the last and current level in LVL.gate, and starts the load with activation held back.
 * Update eases the bar toward the load progress. At 0.9, Update fills the bar and schedules
 * fDestroyAll, which unloads the active scene and lets the new one activate.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LoaderBar : MonoBehaviour
{

    public GameObject loaderBar;
    public string levelName;
    public Image bar;
    public Scrollbar lightSprite;
    [Range(0, 1)]
    public float fillAmount;
    AsyncOperation async;
    
    public GameObject [] destroys;

    private const float HALF_LOAD = 0.5f;
    private const float DESTROY_TIME = 0.25f;

	//Функция загрузки уровня
	public void fLoadLevel(string lvl = null)
    {
        loaderBar.SetActive(true);

        for(int i = 0; i < destroys.Length; i ++)
        Destroy(destroys[i]);

        LVL.gate.LastScene = SceneManager.fGetActiveSceneName();

        LVL.gate.CurrentLevel = lvl == null ? levelName : lvl;

        // With allowSceneActivation false, Unity's progress stops at 0.9, which is why Update
        // treats 0.9 as complete.
        async = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(lvl == null ? levelName : lvl, LoadSceneMode.Single);
        async.allowSceneActivation = false;
    }

    void Update()
    {
        if (async != null)
            fillAmount = async.progress > fillAmount ? async.progress : fillAmount;
        else
            fillAmount = HALF_LOAD;

        // MoveTowards moves the bar at most one full width per second.
        bar.fillAmount = Mathf.MoveTowards(bar.fillAmount,fillAmount,Time.deltaTime);

        lightSprite.value = bar.fillAmount;

        if (bar.fillAmount >= .9f)
        {
            bar.fillAmount = 1;
            Invoke("fDestroyAll", DESTROY_TIME);
            // Once is enough: the invoke still runs with the bar stopped.
            enabled = false;
        }
    }

    void fDestroyAll()
    {
        SceneManager.fUnloadScene(SceneManager.fGetActiveSceneName());
        async.allowSceneActivation = true;
    }
}
