/*
 * Pulses an arrow. Each frame, its scale and its image colour each move at a fixed rate toward a
 * target. When one reaches its target, that target swaps between its min and max values. The two
 * loops run independently, and both start by heading toward the min values.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutorialAnimatedArrow : MonoBehaviour
{
	public Transform thisTransform;
	public Vector3 minScale;
	public Vector3 maxScale;
	public float speedScale;
	Vector3 targetScale;

	public Image sprite;
	public Color minAlpha;
	public Color maxAlpha;
	public float speedAlpha;
	Color targetAlpha;

	void Start()
	{
		targetScale = minScale;
		targetAlpha = minAlpha;
	}

	void Update()
	{
		if (thisTransform.localScale != targetScale)
		{
			thisTransform.localScale = Vector3.MoveTowards(thisTransform.localScale, targetScale, speedScale * Time.deltaTime);
		}
		else
		{
			fFlipScale();
		}
		if (sprite.color != targetAlpha)
		{
			sprite.color = Vector4.MoveTowards(sprite.color, targetAlpha, speedAlpha * Time.deltaTime);
		}
		else
		{
			fFlipAlpha();
		}
	}

	private void fFlipScale()
	{
		// Any target other than maxScale counts as the low end, so the target always switches to
		// the opposite end.
		targetScale = targetScale == maxScale ? minScale : maxScale;
	}

	private void fFlipAlpha(){
		targetAlpha = targetAlpha == maxAlpha ? minAlpha : maxAlpha;
	}
}
