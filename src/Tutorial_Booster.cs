/*
 * Calls fDone on the mobile tutorial controller whenever this object becomes enabled.
 */
using UnityEngine;

public class Tutorial_Booster : MonoBehaviour 
{
	public Tutorial_Controller_Mobile TCM;
	void OnEnable()
	{
		TCM.fDone();
	}
}
