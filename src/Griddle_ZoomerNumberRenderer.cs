/*
 * Mobile-only helper that changes the sorting order of every child SpriteRenderer found at Start.
 * fShow sets 1 and fHide sets -2.
 */
using UnityEngine;

public class Griddle_ZoomerNumberRenderer : MonoBehaviour {

	private SpriteRenderer[] borders;

	private const int SORT_LAYER_HIDE = -1;

	private const int SORT_LAYER_SHOW = 1;

	private void Start () {
		if (!Status.isMobile) {
			Destroy(this);
			return;
		}
		// borders is filled only here, so fHide and fShow need Start to have run first.
		borders = GetComponentsInChildren<SpriteRenderer>();
	}
	
	public void fHide() {
		for (int i = 0; i < borders.Length; ++i) {
			borders[i].sortingOrder = SORT_LAYER_HIDE-1;
		}
	}

	public void fShow() {
		for (int i = 0; i < borders.Length; ++i) {
			borders[i].sortingOrder = SORT_LAYER_SHOW;
		}
	}
}
