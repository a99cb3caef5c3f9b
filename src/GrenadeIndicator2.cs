/*
 * Sets the object's local rotation to a pure z-rotation equal to kRot.y minus the yaw of the
 * direction kDist.
 */
using UnityEngine;

public class GrenadeIndicator2 : MonoBehaviour
{
	public void UpdateTransform( Vector3 kDist, Vector3 kRot )
	{
		gameObject.transform.rotation = Quaternion.LookRotation( kDist );
		Vector3 kAngle = gameObject.transform.eulerAngles;
		kAngle.z = kAngle.y-kRot.y;
		kAngle.x = 0;
		kAngle.y = 0;
		gameObject.transform.localEulerAngles = kAngle;
		gameObject.transform.localEulerAngles = -kAngle;
	}
}
