/*
 * Applies a fixed move to the caster. NcStart passes direction, forceCurve and totTime to the
 * caster's ResponseFixMove, and nothing happens per frame.
 */
using UnityEngine;

public class NcMove : NcEffectBehaviour
{
	public Vector3 direction;
	public float totTime;
	public AnimationCurve forceCurve = new AnimationCurve( new Keyframe(0, 0), new Keyframe(1, 0) );

	void Awake ()
	{
	}

	public override void Start ()
	{
		base.Start();

		// Start calls NcStart only while no update value is assigned; NcStart itself needs one
		// with a caster to act.
		if (m_updateValue != null)
			return;
		if (forceCurve == null)
			return;

		NcStart();
	}

	public override void NcStart ()
	{
		base.NcStart();

		if (m_updateValue == null || m_updateValue.casterEntity == null || forceCurve == null)
			return;

		m_updateValue.casterEntity.ResponseFixMove(direction, forceCurve, totTime);
	}

	protected override void ResetObject()
	{
		base.ResetObject();
	}
	
	void Update ()
	{
	}
}
