/*
 * On Awake, sets the platform, shares the font settings through Status, applies the cursor, sets
 * the localization and runs the first profile load.
 */
using UnityEngine;

public class Loader : MonoBehaviour {

	public Font textFont;
	public Material textMaterial;
	public FontStyle fontStyle;

	void Awake()
	{
		//Устанавливаем платформу
		Status.fSetPlatform();
		//Загружаем шрифт
		Status.textFont = textFont;
		Status.textMaterial = textMaterial;
		Status.fontStyle = fontStyle;
		//Загружаем установки курсора
		if (Status.isMobile)
			Options.GameCursor = false;
        Options.fLoadCursor();
        //Устанавливаем локализацию
        Localizator.fSetLocalization();

        ProfilerPreload.fFirstLoad();
    }
}
