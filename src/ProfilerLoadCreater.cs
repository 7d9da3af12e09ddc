/*
 * Runs at scene start. If profiles exist it loads the selected one, and if that load throws it
 * rebuilds the header and a default-named profile and loads again. With no profiles it creates the
 * default profile. It then sets the level path from LevelSelect.
 */
using UnityEngine;

public class ProfilerLoadCreater : MonoBehaviour {
	// Use this for initialization
	void Start () {
        Debug.Log("Step 0, gameObject.name = " + gameObject.name);

        if (ProfilerSystems.fHasProfiles()) {
            try {
                ProfilerLoader.fLoadAllData();
            } catch {
                ProfilerPreload.fCreateHeaderFile();
                ProfilerCreator.fCreateProfile(Localizator.fGetText("title_txt_hello_default_name"));
                ProfilerLoader.fLoadAllData();
            }
        } else {
            ProfilerCreator.fCreateProfile(Localizator.fGetText("title_txt_hello_default_name"));
            ProfilerLoader.fLoadAllData();
        }

        LVL.gate.fSetLevelWay(LVL.gate.LevelSelect);
    }
}
