/*
 * Copies parentScale's local scale onto childScale every frame.
 */
using UnityEngine;

public class ScaleToScale : MonoBehaviour {

	public Transform parentScale;
	public Transform childScale;

	void Update () {
		this.childScale.localScale = this.parentScale.localScale;
	}
}
