/*
 * Freezes the first Animator under the effect's caster or target entity on start, then restores
 * its earlier speed after m_StopTime seconds through a delayed Invoke.
 */
using UnityEngine;

[AddComponentMenu("XXX/Effect/Animation Stop")]
public class NcStopAnimator : NcEffectAniBehaviour
{
	public eEFFECT_STARTPOINT_TYPE	m_targetType;

	private Animator				m_animator;
	public float					m_StopTime  = 1f;
	private float					m_BeforeSpeed = 1f;
	
	public override void Start ()
	{
		base.Start();

		XValue		updateValue = this.m_updateValue;
		// With no update value or no chosen entity, nothing is frozen or scheduled.
		if (updateValue == null || (this.m_targetType == eEFFECT_STARTPOINT_TYPE.CASTER ? updateValue.casterEntity == null : updateValue.targetEntity == null))
			return;
		GameObject	gobj = (this.m_targetType == eEFFECT_STARTPOINT_TYPE.CASTER ? updateValue.casterEntity.gameObject : updateValue.targetEntity.gameObject);

		this.m_animator = gobj.GetComponentInChildren<Animator>();

		if(m_animator != null)
        {
			// Saved first so the resume restores the prior speed rather than 1.
			m_BeforeSpeed = m_animator.speed;
			m_animator.speed = 0;
			// The string must match the method name.
			Invoke("ResumeAnimator", m_StopTime);
		}
	}


	void ResumeAnimator()
	{
		if (m_animator != null)
			m_animator.speed = m_BeforeSpeed;
	}
}
