/*
 * Scales the object from StartScale to EndScale over Duration seconds after each enable, with
 * Curve shaping the progress; a Duration of zero or less leaves the scale untouched.
 */
using UnityEngine;

public class NCScaleTween : MonoBehaviour
{
	public Vector3 StartScale = Vector3.one;
	public Vector3 EndScale = Vector3.one;
	public AnimationCurve Curve = AnimationCurve.Linear (0, 0, 1, 1);
	public float Duration;

	float elaspedTime;

	void OnEnable ()
	{
		elaspedTime = 0.0f;
	}

	 void Update ()
	{
		if (Duration <= elaspedTime)
			return;

		elaspedTime += Time.deltaTime;
		float value = Curve.Evaluate (elaspedTime / Duration);
		transform.localScale = Vector3.Lerp (StartScale, EndScale, value);
	}
}
