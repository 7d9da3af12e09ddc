/*
 * Scales the top clue panel vertically and the left clue panel horizontally. It picks the scale
 * from scalesUp and scalesLeft using maxColum and maxLine as 1-based indexes.
 */
using UnityEngine;

public class GriddleDeskScaler : MonoBehaviour {

	public static int maxColum = 1;
	public static int maxLine = 1;
	public GameObject parentUp;
	public GameObject parentLeft;
	public float[] scalesUp;
	public float[] scalesLeft;
	public float scale;

	public static float scaleUp;
	public static float scaleLeft;

	void Start () {

		// Clamped to the length, so a deeper stack takes the last scale.
		if (maxColum > scalesUp.Length)
			maxColum = scalesUp.Length;

		if (maxLine > scalesLeft.Length)
			maxLine = scalesLeft.Length;


		// Indexes are one less than the counts, so maxColum 3 reads scalesUp[2]. Both counts must
		// be at least 1.
		this.parentUp.transform.localScale = new Vector3(1, scalesUp[maxColum-1],1);
		this.parentLeft.transform.localScale = new Vector3(scalesLeft[maxLine-1],1,1);
	}
}
