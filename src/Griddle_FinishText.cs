/*
 * Sets the finish header on each enable, putting the one-based overall level number in place of
 * %s.
 */
using UnityEngine;

public class Griddle_FinishText : MonoBehaviour
{
	public UnityEngine.UI.Text text;
	
	void OnEnable ()
	{
		// For example, pack 2 with 10 levels per pack and level 3 gives 2 × 10 + 3 + 1 = 24.
		text.text = Localizator.fGetRegexText("finish_txt_header", "%s", (LVL.gate.PackSelect*LVL.gate.LevelsInPack + LVL.gate.LevelSelect + 1).ToString());
	}
}
