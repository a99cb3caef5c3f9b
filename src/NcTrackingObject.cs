using UnityEngine;

/// <summary>
/// Tracking Object.
/// Type : Tracking (forward control) 
/// Version : 1.0
/// </summary>
[AddComponentMenu("XXX/Effect/Tracking Object")]
public class NcTrackingObject : NcEffectBehaviour
{
	// Tracking Setting
	public float 	m_TraceTime		= 1f;			// Time to target.
	public float 	m_TraceSpeed	= 5f;			// Speed to target.
	public float	m_TraceAngleSpeed = 360f;		// AngleSpeed (deg/s)
	public float	m_TraceAngleAccel = 360f;		// AngleAccel
	public bool		m_IsTraceByTime	= false;		// false : by m_TraceSpeed, true : by m_TraceTime.
	public float 	m_DestroyDistance = 0.2f;		// Diff between object and target.

	public GameObject  	m_DestroyObject = null;			// Destroy {Clone} Effect GameObject (<0.2, "Flash1")
	
	Transform	m_TargetTrans = null;
	float		m_TargetDist;
	float		m_NowTime = 0.0f;
	float		m_NowAngleSpeed;
	Vector3		m_TargetPos;

	/// <summary>
	/// Only forwards to the base class; the work starts in NcStart.
	/// </summary>
	public override void Start()
	{
		base.Start();
	}

	// Work start
	public override void NcStart()
	{
		base.NcStart();

		if (m_updateValue == null || m_updateValue.casterEntity == null)
		{
			DestroyEffect();
			return;
		}

		m_TargetTrans = null;
		if (!m_updateValue.isGround && m_updateValue.targetEntity != null)
		{
			m_TargetTrans = m_updateValue.targetEntity.transform;
		}
		
		// Mecro Target Entity or Position
		m_TargetPos = m_TargetTrans != null ? m_TargetTrans.position : m_updateValue.TargetPosition;

		m_NowTime = 0.0f;
		m_NowAngleSpeed = m_TraceAngleSpeed;

		m_TargetDist = (m_DestroyDistance * m_DestroyDistance);
	}
	
	// Update is called once per frame
	void LateUpdate () 
	{
		if (!bStart) return;

		Vector3 TargetPos = m_TargetTrans != null ? m_TargetTrans.position : m_TargetPos;

		// Squared distances avoid a square root: the 0.2 default becomes 0.04, and the step is
		// squared too.
		float dist = Vector3.SqrMagnitude(TargetPos - transform.position);
		float dtMove = Time.deltaTime * m_TraceSpeed;
		// Also ends when the target is within one frame's step, so the object cannot overshoot and
		// circle it.
		if (dist <= m_TargetDist || dist < (dtMove * dtMove))
		{
			DestroyEffect();
			return;
		}

		if (m_IsTraceByTime)
		{
			m_NowTime += Time.deltaTime;
			// Lerps from the current position with a growing fraction, e.g. at half of m_TraceTime
			// it covers half the remaining gap; it arrives once the fraction reaches 1.
			transform.position = Vector3.Lerp( transform.position, TargetPos, m_NowTime / m_TraceTime );
			transform.rotation = Quaternion.LookRotation(TargetPos - transform.position);
		}
		else
		{
			// LookRotation
			Quaternion targetRot = Quaternion.LookRotation(TargetPos - transform.position);
			// Turning speed grows while flying, e.g. 360 + 360 × 0.5 s = 540 deg/s.
			m_NowAngleSpeed += m_TraceAngleAccel * Time.deltaTime;
			transform.rotation = Quaternion.RotateTowards(transform.rotation, targetRot, m_NowAngleSpeed * Time.deltaTime);
			if (transform.rotation != targetRot)
			{
				// While still turning, it moves along its current forward instead of straight at
				// the target, which bends the path; the far point keeps the full dtMove step.
				TargetPos = transform.position + transform.forward * 100f;
			}
			transform.position = Vector3.MoveTowards( transform.position, TargetPos, dtMove );
		}
	}

	// destroy this effect.
	void DestroyEffect()
	{
		if( m_DestroyObject )
		{
			CreateMPObject(m_DestroyObject, m_updateValue);
		}
		
		GameDesignDataExtend.ReleaseMPObject( gameObject );
	}
}
