/*
 * Hides a target object on Awake, then in LateUpdate adds frame time until the delay is reached,
 * activates the target, sends it UpdateValue and disables itself. A null target, or one that is
 * this object, makes the component do nothing.
 */
using UnityEngine;

[AddComponentMenu("XXX/Effect/DelayActive")]
public class NcDelayActive : NcEffectBehaviour
{
    public float m_fDelayTime = 0;
    public GameObject m_TargetObject;			// 지연 실행 대상 오브젝트.

    private float m_lastTime = 0.0f;
    public float GetParentDelayTime(bool bCheckStarted)
    {
        return 0.0f;
    }

    public void Awake()
    {
        if (m_TargetObject == gameObject || m_TargetObject == null)
        {
            return;
        }
        m_TargetObject.SetActive(false);
        m_lastTime = 0.0f;
    }
    public void LateUpdate()
    {
        if (m_TargetObject == gameObject || m_TargetObject == null)
        {
            return;
        }
        m_lastTime += Time.deltaTime;
        // With a delay of 0, the target is activated on the first LateUpdate.
        if (m_fDelayTime <= m_lastTime)
        {
            TargetActive();
        }
    }

    private void TargetActive()
    {
        if (m_TargetObject != null)
        {
            m_TargetObject.SetActive(true);
            m_TargetObject.SendMessage("UpdateValue", m_updateValue, SendMessageOptions.DontRequireReceiver);
            // Disabling stops LateUpdate, so activation and the message happen only once.
            this.enabled = false;
        }
    }
}
