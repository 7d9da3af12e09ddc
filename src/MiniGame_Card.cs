/*
 * One card of the memory mini-game. A click starts a flip to 180 or back to 0 degrees. Update
 * turns the card at Speed degrees per second with the collider off. When face up, it reports to
 * MiniGame_Controller.fCheckCard. fAway sends matched cards drifting diagonally. All motion waits
 * while Status.onPause is set.
 */
using UnityEngine;
using System.Collections;

public class MiniGame_Card : MonoBehaviour {
	
	public int Number;		
	public float Speed;
	public BoxCollider Click;	
	
	private Vector3 Rot = new Vector3 (0, 0, 0);
	private const float SPEED=6f;
	private const int DISTANCE=1000;
	private const int MAX_RANDOM=100;
	
	private void OnMouseDown () {
		// Rot is zero while face down or turning back; the collider is off during any turn.
		if (Rot == Vector3.zero){
			fRotate();
		}
	}
	
	public void fRotate(){
		if (Status.onPause)
		{
			return;
		}      
		
		AudioManager.gate.fPlaySound(AudioKeys.card);

		// Face down turns to 180; any other angle turns back to 0.
		if (transform.eulerAngles == Vector3.zero) {
			Rot = new Vector3 (0, 180, 0);
		} else {
			Rot = Vector3.zero;
		}
		Click.enabled = false;
		
		// Re-enabling restarts Update, which turns the card and disables itself on arrival.
		enabled = true;
	}

	private void Update () {
		
		if (Status.onPause)
		{
			return;
		}      
		
		if (transform.rotation != Quaternion.Euler(Rot)){
			transform.rotation=Quaternion.RotateTowards(transform.rotation, Quaternion.Euler(Rot), Time.deltaTime*Speed);
		}
		else
		{
			Click.enabled = true;
			enabled = false;
			// Only arrival face up is reported, not the return to 0 after a mismatch.
			if (Rot != Vector3.zero) MiniGame_Controller.gate.fCheckCard(this);
		}
	}

	public void fAway(){
		Click.enabled = false;
		enabled = false;
		StartCoroutine (fMove ());
	}

	private IEnumerator fMove () {		
		// Each axis direction is -1 or 1 with equal odds, since the int Range yields 0 to 99.
		float x = (Random.Range (0, MAX_RANDOM) < 50) ? -1 : 1;
		float y = (Random.Range (0, MAX_RANDOM) < 50) ? -1 : 1;
		transform.position -= new Vector3 (0f, 0f, 0.1f);
		
		// i counts only unpaused frames, so pausing lengthens the drift instead of shortening it.
		for (int i=0; i<DISTANCE;)
		{
			if (Status.onPause==false)
			{
				transform.Translate (x * Time.deltaTime * SPEED, y * Time.deltaTime * SPEED, 0f);
				i++;
			}
			
			yield return null;
		}
	}
}
