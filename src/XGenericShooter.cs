/*
 * Fires a generic weapon on a cooldown that drains faster with higher FireSpeed and pauses during
 * reload. In auto mode it fires when a target exists and aim time is enough; in manual mode it
 * fires on UseManualShot. Each shot resets the cooldown to m_value.m_interval.
 */
using UnityEngine;

public class XGenericShooter : XShooter
{
    protected float fireDelay;

    protected bool bFindTarget = false;

    public override eShooterType m_ShooterType { get; } = eShooterType.Generic;

    protected override void ResetObject() {
        base.ResetObject();

        fireDelay = 0;
    }

    public override void Update()
    {
        bool bCheckAi = true;
        // These checks return before base.Update, so the base shooter doesn't update while the
        // entity can't attack.
        if (weapon == null || weapon.parentEntity == null || weapon.parentEntity.property == null ||
			weapon.parentEntity.IsAttackable == false || BSM_NetClient.Instance.IsCanActState == false || XUIIngameCount.IsCounting) {
            return;
        }

        base.Update();

        if (weapon.parentEntity.property.eUpperState != eANIMATION_UPPER.UPPER_RELOAD) {
            // With FireSpeed 2 and an interval of 0.5, the delay drains twice as fast, giving a
            // shot every 0.25 seconds.
            fireDelay -= Time.deltaTime * weapon.parentEntity.status.FireSpeed;
            if (fireDelay <= 0)
            {
                if (!m_ManualMode)
                {
					// bCheckAi is always true, so this needs isEnoughAimTime to be true.
					bFindTarget = XUIIngameController.FindTarget != null && isEnoughAimTime == bCheckAi;
                    if (bFindTarget)
                    {
                        fireDelay = m_value.m_interval;
                        SetFire();
                    }
                }
                else
                {
                    if (UseManualShot == true)
                    {
                        fireDelay = m_value.m_interval;
                        SetFire();
                    }
                }
            }
        }
    }

    public override void OnReloadEnd()
    {
        base.OnReloadEnd();

        // Zeroing the delay lets the first shot after a reload fire at once.
        fireDelay = 0;
    }
}
