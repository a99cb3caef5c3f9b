/*
 * Rescales the object each frame from its distance to the main camera, keeping m_FirstScale
 * between minDist and maxDist and scaling linearly outside that band.
 */
using UnityEngine;

public class FixScale : MonoBehaviour
{
	protected Transform _transform;

	public float minDist = 2.0f;
	public float maxDist = 10.0f;

	public Vector3 m_FirstScale = new Vector3(1,1,1);
	/// <summary>
	/// Hides Component.transform and caches the lookup on first use.
	/// </summary>
	public Transform transform {
		get {
			if( _transform == null )
				_transform = GetComponent<Transform>();
			return _transform;
		}
	}
	void Update()
	{
		if ( Camera.main == null )
			return;
		float fDist = (transform.position - Camera.main.transform.position).magnitude;

		if( fDist > minDist )
		{
			// With maxDist 10, a distance of 15 gives factor 1.5. With minDist 2, a distance of 1
			// gives 0.5, and a distance of 0 gives 0.
			if( fDist > maxDist )
				transform.localScale = m_FirstScale * ( 1.0f + ( fDist-maxDist )/maxDist);
				else
					transform.localScale = m_FirstScale;
		}
		else
			transform.localScale = (m_FirstScale * (1.0f + ((fDist-minDist)/minDist)));
	}
}
