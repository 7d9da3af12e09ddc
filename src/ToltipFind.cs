/*
 * Each frame disables the mover's check while a Toltip(Clone) object exists, otherwise enables it
 * unless btnCheck is set.
 */
using UnityEngine;

public class ToltipFind : MonoBehaviour
{
	public GameObject toltip;
	public Griddle_Mover GM;

	void Start()
	{

	}

	void Update()
	{
		toltip = GameObject.Find("Toltip(Clone)");
		if (toltip != null)
		{
			GM.check = false;
		}
		else if (!GM.btnCheck)
		{
			GM.check = true;
		}
	}
}
