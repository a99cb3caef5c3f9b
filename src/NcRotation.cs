/*
 * Spins the object by m_vRotationValue degrees per second on each axis, in world or local space;
 * the default is one turn a second about y.
 */
using UnityEngine;

[AddComponentMenu("XXX/Effect/Rotation")]
//
// NcRotation.cs
//
// desc. Rotation module.
//
public class NcRotation : NcEffectBehaviour
{
	//
	// 인스펙터 변수
	//

	public bool		m_bWorldSpace;
	public Vector3			m_vRotationValue = new Vector3(0, 360, 0);

	//
	// protected : Monobehaviour method
	//
	public override void Start()
	{
		base.Start();
	}
	
	void Update()
	{
		transform.Rotate(Time.deltaTime * m_vRotationValue.x, Time.deltaTime * m_vRotationValue.y, Time.deltaTime * m_vRotationValue.z, m_bWorldSpace ? Space.World : Space.Self);
	}
	
	//
	// public : override method
	//
	public override void OnUpdateEffectSpeed(float fSpeedRate, bool bRuntime)
	{
		// Scales the stored speed, so repeated calls compound: two calls with 2 give four times
		// the speed.
		m_vRotationValue *= fSpeedRate;
	}
}
