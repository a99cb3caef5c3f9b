/*
 * Moves an effect in a straight horizontal line toward a point m_Distance ahead and adds m_Curve's
 * height offset on the way. It then spawns m_DestroyObject and releases itself. NcStart fixes
 * direction, end point and duration, and Update moves it only after bStart is set.
 */
using UnityEngine;

[AddComponentMenu("XXX/Effect/NcOnePath")]
public class NcOnePath : NcEffectBehaviour
{
	public float m_Speed = 1;		/// 속도
	public float m_Distance = -1;	/// 이동거리
	public AnimationCurve m_Curve = new AnimationCurve ( new Keyframe(0, 0), new Keyframe(1, 0) );    /// y축 Curve

	public bool m_UseTargetDirection;       /// 타겟에서 방향을 가져올껀지...
	
	public GameObject m_DestroyObject;
	
	private Vector3 dir;
	private Vector3 targetPos;
	private Vector3 tPos = Vector3.zero;
	private float totTime,dtCurve;
	
	public override void Start ()
	{
		base.Start();
	}
	
	public override void NcStart()
	{
		base.NcStart();
		if (!this.enabled)
			return;

		if (m_updateValue == null || m_updateValue.casterEntity == null)
		{
			GameDesignDataExtend.ReleaseMPObject(this.gameObject);
			return;
		}
		
		// The local targetPos and startPos are flattened so the direction taken from the target
		// stays horizontal.
		Vector3 targetPos = m_updateValue.TargetPosition;
		targetPos.y = 0;
		
		Vector3 startPos = transform.position;
		startPos.y = 0;
		
		if (m_UseTargetDirection)
		{
			dir = (targetPos - startPos).normalized;
			transform.forward = dir;
		}
		else
			dir = transform.forward;
		
		
		// -1 means no distance was set and becomes 200 units.
		if (m_Distance == -1)
		{
			m_Distance = 200f;
		}
	
		this.targetPos = transform.position + dir*m_Distance;

		// totTime is the travel time, so 200 units at speed 1 take 200 s. dtCurve advances from 0
		// to 1 over that time.
		totTime = m_Distance/m_Speed;
		dtCurve = 0f;

	}
	
	void Move()
	{
		// 위치 이동..
		tPos = Vector3.MoveTowards(transform.position,targetPos,Time.deltaTime*m_Speed);
		
		if (tPos == targetPos)
		{
			EndMove ();
			return;
		}
		
		dtCurve += Time.deltaTime/totTime;
		
		float cvValue = m_Curve.Evaluate(dtCurve);
		// The height is the end point's y plus the curve value, replacing the y from MoveTowards.
		tPos.y = this.targetPos.y + cvValue;
		
		transform.position =  tPos;
	}
	
	void Update () 
	{
		if (!bStart)
			return;

		Move ();
	}
	
	void EndMove ()
	{
		if (m_DestroyObject != null)
			CreateMPObject(m_DestroyObject, m_updateValue);

		GameDesignDataExtend.ReleaseMPObject(this.gameObject);

	}
}
