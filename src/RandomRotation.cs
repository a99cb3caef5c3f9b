/*
 * Each enable rotates the object by a random offset between rotationMin and rotationMax on the
 * chosen axes. The offset is always added to the angle recorded in Awake, so offsets never build
 * up.
 */
using UnityEngine;

public class RandomRotation : MonoBehaviour 
{
	Vector3 	m_vFirstAngle;			// Object default angle

	[Range(-360f, 360f)] public float rotationMin = 0;
	[Range(-360f, 360f)] public float rotationMax = 0;
	public bool rotationX = false;
	public bool rotationY = false;
	public bool rotationZ = false;

	void Awake ()
	{
		m_vFirstAngle = this.transform.localEulerAngles;		
	}

	void OnEnable()
	{
		Vector3 rot = Vector3.zero;
		if(rotationX)
			rot.x = Random.Range(rotationMin, rotationMax);
		if(rotationY)
			rot.y = Random.Range(rotationMin, rotationMax);
		if(rotationZ)
			rot.z = Random.Range(rotationMin, rotationMax);

		this.transform.localEulerAngles = (m_vFirstAngle + rot);
	}
}
