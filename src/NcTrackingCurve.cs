using UnityEngine;

/// <summary>
/// Tracking Curve.
/// 날아가는 이펙트 커브를 사용할 수 있는 버젼..
/// 화살 이펙트에서만 사용 가능...
/// Type : Tracking (By Position Curve) 
/// Version : 1.0
/// </summary>
[AddComponentMenu("XXX/Effect/Tracking Curve")]
public class NcTrackingCurve : NcEffectBehaviour
{
	// Tracking Setting
	public float 	m_TraceTime = 1f;				// Time to target.
	/// <summary>
	/// Used in speed mode and also in the time mode of Update below, for the per-frame step.
	/// </summary>
	public float 	m_TraceSpeed = 5f;				// Speed to target.
	public bool		m_IsTraceByTime = false;		// false : by m_TraceSpeed, true : by m_TraceTime.
	public float 	m_DestroyDistance = 0.2f;		// Diff between object and target.

	public GameObject  	m_DestroyObject = null;			// Destroy {Clone} Effect GameObject (<0.2, "Flash1")

	public AnimationCurve m_WidthCurve = new AnimationCurve( new Keyframe(0,0), new Keyframe(1,0) );
	public AnimationCurve m_HeightCurve = new AnimationCurve( new Keyframe(0,0), new Keyframe(1,0) );

	Transform	m_TargetTrans = null;
	float		m_TargetDist;
	float		m_NowTime = 0.0f;
	Vector3		m_StartPos;
	Vector3		m_TargetPos;
	// interval Time.
	float		totTime;
	float		dtCurve;

	Vector3 realPos = Vector3.zero;
	Vector3 tPos = Vector3.zero;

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
		
		// Without a caster the effect is released at once and never moves.
		if (m_updateValue == null || m_updateValue.casterEntity == null)
		{
			DestroyEffect();
			return;
		}

		// Ground-targeted actions ignore the target entity and fly to the fixed TargetPosition.
		m_TargetTrans = null;
		if (!m_updateValue.isGround && m_updateValue.targetEntity != null)
		{
			m_TargetTrans = m_updateValue.targetEntity.transform;
		}
		
		// Mecro Target Entity or Position
		m_TargetPos = m_TargetTrans != null ? m_TargetTrans.position : m_updateValue.TargetPosition;
		
		m_NowTime = 0.0f;
		dtCurve = 0.0f;

		m_TargetDist = (m_DestroyDistance * m_DestroyDistance);

		if (!m_IsTraceByTime)
		{
			float dist = Vector3.Distance (transform.position, m_TargetPos);
			// Flight time from straight-line distance, e.g. 10 units at speed 5 gives 2 s, so
			// dtCurve reaches 1 after 2 s.
			totTime = dist / m_TraceSpeed;
		}
		// realPos carries the point on the straight line; the curve offsets go only onto
		// transform.position, so they never feed into the next step.
		m_StartPos = realPos = transform.position;
	}

	// Update is called once per frame
	void Update () 
	{
		if (!bStart) return;

		// A live target is followed every frame; otherwise the position taken at start is used.
		Vector3 TargetPos = m_TargetTrans != null ? m_TargetTrans.position : m_TargetPos;

		float dtMove = Time.deltaTime * m_TraceSpeed;

		if( m_IsTraceByTime )
		{
			m_NowTime += Time.deltaTime;
			
			// Lerp clamps t to 0..1, so once m_NowTime reaches m_TraceTime realPos lands exactly
			// on the target and the arrival check fires.
			dtCurve = m_NowTime / m_TraceTime;
			tPos = realPos = Vector3.Lerp(m_StartPos, TargetPos, dtCurve );
			
			if( realPos == TargetPos )
			{
				DestroyEffect();
				return;
			}
			
			// calc curve
			float yValue =  m_HeightCurve.Evaluate(dtCurve);

			// Offsets are added after the arrival check and along world Y and X, not relative to
			// the flight direction; the default curves are zero at both ends.
			tPos.y += yValue;

			yValue =  m_WidthCurve.Evaluate(dtCurve);
			tPos.x += yValue;

			Vector3 dest = Vector3.Normalize(tPos - transform.position);
			// Skips the turn when the position did not change, so forward is never set from a zero
			// vector.
			if( tPos != transform.position )
			{
				transform.forward = dest;
			}
			transform.position = tPos;
		}
		else
		{
			// MoveTowards lands exactly on the target once the remaining distance is at most
			// dtMove.
			tPos = realPos = Vector3.MoveTowards(realPos, TargetPos, dtMove );

			if( realPos == TargetPos )
			{
				DestroyEffect();
				return;
			}
			
			// 남은 이동거리가 속력 이하가 될 때는 이미 도착한 후 이므로 그 다음부터 파괴 무조건 m_TargetDist 사용 X
			// 매 프레임 마다 범위체크 할 필요도 X
			
			dtCurve += Time.deltaTime / totTime;
			
			
			// calc curve
			float yValue =  m_HeightCurve.Evaluate(dtCurve);
			
			tPos.y += yValue;
			
			yValue =  m_WidthCurve.Evaluate(dtCurve);
			tPos.x += yValue;
			
			Vector3 dest = Vector3.Normalize(tPos - transform.position);
			if( tPos != transform.position )
			{
				transform.forward = dest;
			}
			transform.position = tPos;
		}
	}

	// destroy this effect.
	void DestroyEffect()
	{
		if( m_DestroyObject )
		{
			// The impact effect is spawned with the same update value before this object is
			// released.
			CreateMPObject(m_DestroyObject, m_updateValue );
		}
		
		GameDesignDataExtend.ReleaseMPObject( gameObject );
	}
}
