/*
 * Turns the object to face the main camera on enable and each frame.
 */
using UnityEngine;
using TypeDefine;

public class Billboard3D : MonoBehaviour
{
	void OnEnable()
	{
		SetLookAt();
	}

	void Update ()
	{
		SetLookAt();
	}

	void SetLookAt()
	{
		if ( Camera.main == null )
			return;
		transform.LookAt( Camera.main.transform );
	}
}
