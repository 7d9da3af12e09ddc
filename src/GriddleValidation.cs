/*
 * Scene component that publishes itself through the static gate in Awake and passes every validate
 * call to a mobile validation strategy.
 */
using UnityEngine;

public class GriddleValidation : MonoBehaviour
{
	private static GriddleValidation _gate;

	public static GriddleValidation gate
	{
		get
		{
			return _gate;
		}
	}

	public GriddleNumberAnimation GNA;
	public GriddleFinish GF;
	public LifeController LC;

	private IValidation validation;

	void Awake()
	{
		_gate = this;

		validation = new GriddleValidationMobile(this);
	}

	public void fValidate ()
	{
		validation.fValidate();
	}
}
