/*
 * Gives the Canvas the camera stored in Cameroid.gate, which must already be set.
 */
using UnityEngine;

public class Canvaser : MonoBehaviour 
{
	void Awake()
	{
		GetComponent<Canvas>().worldCamera = Cameroid.gate.mainCamera;
	}
}
