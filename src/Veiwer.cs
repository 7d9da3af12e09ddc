/*
 * While touching a collider named BorderUp or BorderLeft, moves objToMove by minus step every
 * frame; any trigger exit stops it. position, localPosition and scren only mirror values.
 */
using UnityEngine;

public class Veiwer : MonoBehaviour 
{
	
	public Vector3 position;
	public Vector3 localPosition;
	public Vector3 scren;
	public Vector3 step;
	public GameObject objToMove;
	
	bool move;

	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.gameObject.name == "BorderUp" || other.gameObject.name == "BorderLeft")
		{
			move = true;
		}
	}

	
	void OnTriggerExit2D(Collider2D other)
	{
		move = false;
	}
	
	void Start()
	{
		scren = Cameroid.gate.fGetZoomerDesk(ZoomerDesk.LEFT);
	}
	
	void Update()
	{
		position = transform.position;
		localPosition = transform.localPosition;
		if(move)
		{
			objToMove.transform.localPosition -= step;
		}

	}
}
