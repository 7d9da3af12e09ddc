/*
 * Runs the profile screen: name buttons, a create-name dialog and a delete confirmation. Start
 * loads the saved profiles and, if loading throws, rebuilds the header with a default profile.
 * When no profiles exist, Start opens the name dialog instead. Create, select and delete go
 * through the static profiler classes, then fSetProfileButtons redraws the labels, greeting and
 * highlight. The Add and OK buttons are enabled only while a slot is free and the typed name is
 * non-empty and unused.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GUI_Profiler : MonoBehaviour
{
	/// <summary>
	/// The number of slots caps both how many names are shown and, through
	/// fSetProfileAddButtonState, how many profiles can be added.
	/// </summary>
	public Button []ProfileName = new Button[6];
	public Text []ProfileNameText = new Text[6];
	public GameObject EditProfile;
	public Text WellcomeText;
    public Text ClickMeText;
    public Text SureDeleteText;
	public GameObject EditName;
	public InputField EditNameField;
	public GameObject NameExsist;
	public GameObject NameNull;
	public GameObject SureDelete;
	public Color selectColor;
	public Color normalColor;
    public GUI_ButtonState buttonOk;
    public GUI_ButtonState buttonAdd;
    // ban
    public char[] banedSymbols;

	void Start()
	{
		if (ProfilerSystems.fHasProfiles())
		{
            try
            {
                ProfilerLoader.fLoadAllData();
            }
			catch
            {
                ProfilerPreload.fCreateHeaderFile();
                ProfilerCreator.fCreateProfile(Localizator.fGetText("title_txt_hello_default_name"));
                ProfilerLoader.fLoadAllData();
            }
			fSetProfileButtons();
		}
		else
		{
            // Активируем диалог ввода имени
            StartCoroutine(fShowEditName());
		}

        LVL.gate.fSetLevelWay(LVL.gate.LevelSelect);
		fSetWellcomeText();
		Logger.gate.fAddLog("LoadStatus", "LoadProfile_Done");
		Logger.gate.fSaveLogToFile();

	}

    private void fSetProfileButtons()
    {
        // Sized to the button count; a slot left null by fSetProfileNames hides its button.
        string[] names = new string[ProfileName.Length];

        ProfilerSystems.fSetProfileNames(ref names);

        for (int i = 0; i < names.Length; i++)
        {
            if (names[i] != null)
            {
                ProfileName[i].gameObject.SetActive(true);
                ProfileNameText[i].text = names[i];
            }
            else
                ProfileName[i].gameObject.SetActive(false);
        }

        fSetWellcomeText();

        fMarkSelectProfile();
    }

    private void fSetWellcomeText()
    {
        WellcomeText.text = Localizator.fGetRegexText("title_txt_hello_profile", "%s", string.Empty + ProfilerData.selectProfile);
        ClickMeText.text = Localizator.fGetText("title_txt_profile_change");
    }

    private void fMarkSelectProfile()
    {
        for (int i = 0; i < ProfileNameText.Length; i++)
            ProfileNameText[i].color = ProfileNameText[i].text == ProfilerData.selectProfile ? selectColor : normalColor;
    }

    public void fEditProfile(bool b)
    {
		EditProfile.SetActive(b);
        if (b)
        {
            fSetProfileAddButtonState();
            AudioManager.gate.fPlaySound(AudioKeys.click);
        }
        // Closing the edit panel reloads and saves data so the chosen profile is applied, then
        // updates the greeting.
        if (!b)
        {
            ProfilerLoader.fLoadAllData();
            ProfilerSaver.fSaveFile();
            fSetWellcomeText();
        }
	}

    public void fSelectProfile(int i)
    {
        ProfilerSystems.fSetSelectProfile(ProfileNameText[i].text);
        fMarkSelectProfile();
    }

    public void fCreateShow(bool b)
    {
		// Does nothing while no profile is selected.
		if(ProfilerData.selectProfile != string.Empty)
		{
			if(b)
				StartCoroutine(fShowEditName());
			else
            {
				ProfilerLoader.fLoadAllData();
                fSetProfileAddButtonState();
				EditName.SetActive(false);
			}
		}
    }

	void Update()
	{
		if (EditName.activeInHierarchy && Input.GetButtonDown("Submit"))
			fCreate();
	}

    public void fCreate()
    {
        // The same test as the OK button's: empty and duplicate names are refused, which also
        // covers Submit pressed in Update.
        if (ProfilerSystems.fIsExsistProfile(EditNameField.text) || EditNameField.text.Length < 1) return;
        ProfilerCreator.fCreateProfile(EditNameField.text);
        fSetProfileButtons();
        fCreateShow(false);
    }

    void fSetProfileAddButtonState()
    {
        if (ProfilerSystems.fGetProfileCount() < ProfileName.Length)
            buttonAdd.OnEnable();
        else
            buttonAdd.OnDisable();
    }

    public void fSetEditNameOkButtonState()
    {
        // Если содержаться запрещенные слова - обрезать
        int banIndex = EditNameField.text.IndexOfAny(banedSymbols);

        // Everything from the first banned character on is removed. Example: if '/' were banned,
        // "Bob/x" would become "Bob".
        if (banIndex >= 0)
            EditNameField.text = EditNameField.text.Remove(banIndex);

        if (ProfilerSystems.fIsExsistProfile(EditNameField.text) || EditNameField.text.Length < 1)
        {
            if (ProfilerSystems.fIsExsistProfile(EditNameField.text))
                NameExsist.SetActive(true);
            else
                NameExsist.SetActive(false);

            buttonOk.OnDisable();
        }
        else
        {
            buttonOk.OnEnable();
            NameExsist.SetActive(false);
        }
    }

	IEnumerator fShowEditName()
	{
        // Активируем
		EditName.SetActive(true);
        // Очищаем поле
		EditNameField.text = string.Empty;
        // Выделяем поле
		EditNameField.ActivateInputField();
        // Ждем 1 кадр
		yield return null;
        // После устанавливаем текст по умолчанию
		EditNameField.text = Localizator.fGetText("title_txt_hello_default_name");
        // Устанавливаем состояние кнопки "ok"
        fSetEditNameOkButtonState();
        // Отправляем каретку а конец текста
		EditNameField.caretPosition = EditNameField.text.Length;
    }

	public void fDeleteShow(bool b)
	{
        if (!b)
            fSetProfileAddButtonState();
        SureDelete.SetActive(b);
		// The text is rebuilt on hide as well, using whichever profile is selected at that point.
		SureDeleteText.text = Localizator.fGetText("profiles_dlg_delete") + "\n" + ProfilerData.selectProfile + "?";
	}

	public void fDelete()
    {
        ProfilerSystems.fDeleteCurrentProfile();
        // Called without a name after a delete, so ProfilerSystems picks the next selected
        // profile.
        ProfilerSystems.fSetSelectProfile();

        // With no profiles left, the create-name dialog opens instead of reloading data.
        if (!ProfilerSystems.fHasProfiles())
			StartCoroutine (fShowEditName ());
        else
            ProfilerLoader.fLoadAllData();

        fSetProfileButtons();
		fDeleteShow(false);
        ProfilerSaver.fSaveAll();
    }
}
