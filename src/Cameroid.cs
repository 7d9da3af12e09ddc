/*
 * Turns fixed screen positions into world points with mainCamera; Awake stores the instance in the
 * static gate so other scripts can reach it.
 */
using UnityEngine;

public class Cameroid : MonoBehaviour 
{
	public static Cameroid gate;
	public Camera mainCamera;

	Vector3 centerMouse;

	void Awake()
	{
		gate = this;
	}

	public Vector3 fCenterScreenToWorldPoint()
	{
		centerMouse.x   = Screen.width / 2;
		centerMouse.y   = Screen.height / 2;
		// The depth is minus the camera's z, so results land on the world plane z = 0.
		centerMouse.z   = -mainCamera.transform.position.z;

		return mainCamera.ScreenToWorldPoint(centerMouse);
	}
	
	public Vector3 fGetZoomerDesk(ZoomerDesk zoomerType)
	{
		return mainCamera.ScreenToWorldPoint(new Vector3(Screen.width * 0.147f, Screen.height * 1.025f, -mainCamera.transform.position.z));
	}
}
