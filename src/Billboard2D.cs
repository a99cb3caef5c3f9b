/*
 * Turns the object about the vertical axis to follow the main camera's yaw, on top of a base
 * angle. The base angle is zero when initAngle is set, otherwise the object's starting Euler
 * angles.
 */
using UnityEngine;
using TypeDefine;

public class Billboard2D : MonoBehaviour
{
	public bool initAngle = false;
	Vector3 angle;
	bool m_bFirst;

	void Start () {
		m_bFirst = true;
		if( initAngle == true )
			angle = Vector3.zero;
		else
			angle = gameObject.transform.eulerAngles;

		if ( Camera.main == null )
			return;
		
		Vector3 euler = Camera.main.transform.rotation.eulerAngles;
		// Only the camera's yaw is kept, so tilting or rolling the camera never tips the object.
		euler.x = 0;
		euler.z = 0;
		transform.rotation = Quaternion.Euler( angle + euler );
	}
	void Update ()
	{
		if( !m_bFirst)
			return;
		if ( Camera.main == null )
			return;
		Vector3 euler = Camera.main.transform.rotation.eulerAngles;
		euler.x = 0;
		euler.z = 0;
		transform.rotation = Quaternion.Euler( angle + euler );
	}
}
