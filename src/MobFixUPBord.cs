/*
 * Sets cellPanel's world z to 11 at Start and keeps its x and y.
 */
using UnityEngine;

public class MobFixUPBord : MonoBehaviour {
public GameObject cellPanel;

	void Start(){
		cellPanel.transform.position = new Vector3(cellPanel.transform.position.x , cellPanel.transform.position.y, 11);
	}
}
