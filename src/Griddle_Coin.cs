/*
 * Destroys its own GameObject lifeTime seconds after Start, so each coin removes itself.
 */
using UnityEngine;
using System.Collections;

public class Griddle_Coin : MonoBehaviour {

	public float lifeTime;

	private void Start () {
		StartCoroutine (fDestroy ());
	}

	private IEnumerator fDestroy () {
		yield return new WaitForSeconds (lifeTime);

		Destroy (this.gameObject);
	}
}
