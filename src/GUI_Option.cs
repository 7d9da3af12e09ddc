/*
 * Drives the options panel and the Escape key across scenes. fOptions copies the static Options
 * values into the sliders and toggle, applies shadowPower and shows the panel. fOK saves, resets
 * the shadow to 1 and hides the panel. The slider and toggle callbacks write straight back into
 * Options. Each frame, Update refreshes the full-screen icon off mobile, plays the slider sound
 * when the mouse is released, and passes Escape to fCheckEsc, which closes the innermost open
 * window or else acts for the current scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class GUI_Option : MonoBehaviour 
{
	public GameObject options;
	public GameObject menu;
	public GameObject Help;
	public GameObject Credits;
	public GameObject Shop;
	public GameObject HelpWindows;
	public GameObject creditsShadow;

	public GameObject[] GUI_MAP;
	public GameObject UnbyeWord;
	public Slider MusicVolume;
	public Slider SoundVolume;
	public Toggle SysCursor;

	public Image FullScreen;
	public Sprite fullScreenOn;
	public Sprite fullScreenOff;
    public GameObject copyright;

    public Griddle_Button_Menu GBM;

	public ShadowController SC;
	public Shop_ButtonEngine SB;
	public GUI_Map_Buttons GMB;
	public HelpBtn HB;
	
	public float shadowPower;
	public float shadowDoublePower;

    /// <summary>
    /// Set by fSoundSlider and cleared in Update when the mouse button is released, so dragging the
    /// sound slider plays one sample at release instead of one per value change.
    /// </summary>
    private bool playSound;

    public void fOptions()
	{
		MusicVolume.value = Options.MusicVolume;
		SoundVolume.value = Options.SoundVolume;
		SysCursor.isOn = Options.GameCursor;
		SC.fSetShadowOf(shadowPower);
		options.SetActive(true);
	}

	/// <summary>
	/// Checks from the innermost layer outward and stops at the first match. The shop comes first,
	/// then help, the hint windows, credits and the options panel, then per-scene handling when
	/// options are closed. In the main menu Escape quits. On the map it hides the notice, closes an
	/// open map window, or else saves and returns to the main menu.
	/// </summary>
	void fCheckEsc()
	{
		// Проверка активен ли магазин
		if(Shop.activeInHierarchy==false)
		{
            // Если активны опции
            if (options.activeInHierarchy == true)
            {
                // Проверка активно ли HELP
				if(Help.activeInHierarchy==true)
				{
                    HB.fShowHelp(false);
					HB.fShowRules(false);
					return;
				}
				// Проверка активно ли окно с подсказками
				else if(HelpWindows.activeInHierarchy==true)
				{
					HB.fShowWindow(false);
					return;
				}
				// Проверка активны ли CREDITS
				else if(Credits.activeInHierarchy==true)
				{
					fClose();
					menu.SetActive(true);
					creditsShadow.SetActive(false);
					return;
				}
                else
				{					
					fOK();
				}
            }
            // Если опции не активны
            else
            {
                // Если главное меню
				if(SceneManager.fActiveSceneIs(Scenes.mainMenu))
				{
                    Application.Quit();
                    return;
				}
				// Если карта
				if(SceneManager.fActiveSceneIs(Scenes.map))
				{
					// Скрытие текста о временной недоступности уровней
					if(UnbyeWord.activeInHierarchy==true)
					{
						UnbyeWord.SetActive(false);
						return;
					}
					else
					{
					// Проверка окна EDIT карты
					for(int i = 0; i<5;i++)
					{
						// Отключение EDIT карты
						if(GUI_MAP[i].activeInHierarchy==true)
						{
							// Отключение EDIT CANCEL
                                if (i==0)
                                {
                                    GMB.fCancel();
                                    return;
                                }
							else
							{					
								GMB.fHideLock();
							}
							return;
						}	
					}
				    // Reached only when no map window is open; progress is saved before the main
				    // menu loads.
				    ProfilerSaver.fSaveAll();
                    SceneManager.fLoadScene(Scenes.mainMenu);
                    return;
					}
				}
                if (SceneManager.fActiveSceneIs(Scenes.trophies))
				{
                        SceneManager.fLoadScene(Status.previousScene);
                        return;
				}
				if(SceneManager.fActiveSceneIs(Scenes.miniGame))
				{
                    Status.onPause = false;
                    SceneManager.fLoadScene(Scenes.map);
                    return;
				}
				if(SceneManager.fActiveSceneIs(Scenes.level))
				{
                    // Toggles the pause menu against its current visibility, so Escape both opens
                    // and closes it.
                    GBM.fShowMenu(!GBM.MenuPause.activeInHierarchy);
					return;
				}
			}
			return;
		}
		// Reached only while the shop is active.
		SB.fBack();
	}

	void Update()
	{
		if (!Status.isMobile)
            FullScreen.sprite = Screen.fullScreen ? fullScreenOn : fullScreenOff;

        if (Input.GetMouseButtonUp(0) && playSound)
        {
            AudioManager.gate.fPlaySound(AudioKeys.slider);
            playSound = false;
        }

		if(Input.GetKeyDown(KeyCode.Escape))
		{
			fCheckEsc();
		}
	}

	public void fMusicSlider(float volume)
	{
		Options.MusicVolume = volume;
	}

	public void fSoundSlider(float volume)
	{
		Options.SoundVolume = volume;

        playSound = true;
	}

	public void fFullScreen()
	{
        Options.fFullScreen(!Screen.fullScreen);
		AudioManager.gate.fPlaySound(AudioKeys.click);
	}

	public void fCursor(bool mode)
	{
		Options.GameCursor = mode;
        Options.fLoadCursor();

        // A change made while the panel is hidden, such as fOptions setting isOn before showing
        // it, plays no click.
        if(options.activeInHierarchy)
            AudioManager.gate.fPlaySound(AudioKeys.click);
    }

    public void fHelp()
	{
		Help.SetActive(true);
	}

	public void fCredits()
	{
		Credits.SetActive(true);
		menu.SetActive(false);
		creditsShadow.SetActive(true);
	}

	public void fClose()
	{
		Help.SetActive(false);
		Credits.SetActive(false);
		// Reapplies the same shadowPower that fOptions sets, while fOK sets 1 when the panel
		// hides.
		SC.fSetShadowOf(shadowPower);
	}

	public void fOK()
	{
		// Options are written to file before the panel hides, so closing it with Escape also
		// saves.
		ProfilerSaver.fSaveOptions();
        ProfilerSaver.fSaveFile();
		SC.fSetShadowOf(1);
		options.SetActive(false);
	}
}
