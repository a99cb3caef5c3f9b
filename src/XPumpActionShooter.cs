/*
 * Pump-action weapon. Reload loads one shell per reload_loop cycle through callbacks from
 * XPumpActionReceiver, then ends either directly or through a pump-out animation. isPumped, set
 * when reload starts, records whether rounds were still loaded. Firing during a reload with an
 * empty chamber switches to pump-out instead of shooting. Each upper-state change made here is
 * sent to the network with Send_Motion.
 */
using UnityEngine;

public class XPumpActionShooter : XShooter
{
    protected float fireDelay = 0.0f;

    protected bool bFindTarget = false;

    protected bool isPumped = false;

    public override eShooterType m_ShooterType { get; } = eShooterType.PumpAction;

    /// <summary>
    /// SetReloadAnimEvents reads weapon.parentEntity, so weapon and its entity must be set before
    /// Start.
    /// </summary>
    public override void Start() {
        base.Start();
        SetReloadAnimEvents();
    }

    protected override void ResetObject() {
        base.ResetObject();

        fireDelay = 0;
    }

    public override void Update()
    {
        bool bCheckAi = true;
        // base.Update runs before the checks below.
        base.Update();

        if (weapon == null || weapon.parentEntity == null || weapon.parentEntity.IsAttackable == false || BSM_NetClient.Instance.IsCanActState == false || XUIIngameCount.IsCounting)
            return;
        
        // Fires only while rounds are loaded; reload interruption is handled in SetFire.
        if (0 < m_nowBullet) {
            fireDelay -= Time.deltaTime * weapon.parentEntity.status.FireSpeed;
            if (fireDelay <= 0)
            {
                if (!m_ManualMode)
                {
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

    private void SetReloadAnimEvents() {
        XPumpActionReceiver receiver = null;
        // Other entities use the property's animator, and the own hero uses the weapon's animator.
        // A receiver is added if missing. Its delegates are then overwritten, so the latest
        // shooter receives the callbacks.
        if (!weapon.parentEntity.myHero) {
            receiver = weapon.parentEntity.property.animator.GetComponent<XPumpActionReceiver>();
            if (receiver == null) {
                receiver = weapon.parentEntity.property.animator.gameObject.AddComponent<XPumpActionReceiver>();
            }
        }
        else {
            receiver = weapon.animator.GetComponent<XPumpActionReceiver>();
            if (receiver == null) {
                receiver = weapon.animator.gameObject.AddComponent<XPumpActionReceiver>();
            }
        }

        receiver.onLoopEnd = OnLoopEnd;
        receiver.onLoopOutEnd = OnLoopOutEnd;
    }

    public override void SetFire() {

        if (weapon.parentEntity == null || weapon.parentEntity.property == null) {
            return;
        }

        // With nothing chambered, a fire request mid-reload becomes a pump-out and sends that
        // motion instead of shooting. With rounds still loaded, it falls through to a normal shot.
        if (weapon.parentEntity.property.eUpperState == eANIMATION_UPPER.UPPER_RELOAD && !isPumped) {
            weapon.parentEntity.property.eUpperState = eANIMATION_UPPER.UPPER_RELOAD_PUMP_ACTION_OUT;
            BSM_NetClient.Instance.Sender.Send_Motion(weapon.parentEntity.index, weapon.parentEntity.entityType, weapon.parentEntity.property.eJumpSate, eANIMATION_UPPER.UPPER_RELOAD_PUMP_ACTION_OUT);
            return;
        }

        // No shot while pumping out or while the previous shot is still playing.
        if (weapon.parentEntity.property.eUpperState == eANIMATION_UPPER.UPPER_RELOAD_PUMP_ACTION_OUT || weapon.parentEntity.property.eUpperState == eANIMATION_UPPER.UPPER_SHOT)
            return;

        base.SetFire();
        // When the last round is fired, a reload is scheduled 0.1 seconds later by method name.
        if (m_nowBullet <= 0) {
            Invoke("ForceReload", 0.1f);
        }

    }

    private void ForceReload() {
        // Clearing the upper state first lets SetReload's state check pass.
        weapon.parentEntity.property.eUpperState = eANIMATION_UPPER.NULL;
        weapon.parentEntity.property.ResetAllAnimator();

        SetReload();
    }

    public override void SetReload()
	{
		if (IsDestroy)
			return;

        if (weapon.parentEntity == null || weapon.parentEntity.property == null) {
            return;
        }

        // Skips while shooting, reloading or pumping out, and when the magazine is full. isPumped
        // then records whether rounds remained; for example, 2 left gives true, so the reload
        // later ends without a pump-out.
        if (weapon.parentEntity.property.eUpperState == eANIMATION_UPPER.UPPER_SHOT || weapon.parentEntity.property.eUpperState == eANIMATION_UPPER.UPPER_RELOAD ||
            weapon.parentEntity.property.eUpperState == eANIMATION_UPPER.UPPER_RELOAD_PUMP_ACTION_OUT || m_nowMaxBullet <= m_nowBullet)
            return;
        
        //  펌프액션 상태 체크. 이미 도착했는데 또 보내줄뻔~..
        isPumped = (0 < m_nowBullet);
        fireDelay = 0;
        base.SetReload();
    }

    /// <summary>
    /// Each loop cycle loads one round and, when bullet_Out is 0 or more, takes one from the
    /// reserve. The reload ends when a positive bullet_Out limit has drained the reserve, or when
    /// the magazine is full. For example, max 6 with 4 loaded ends after two cycles. It goes to
    /// NULL if isPumped, otherwise to pump-out.
    /// </summary>
    public void OnLoopEnd() {
        m_nowBullet += 1;
        if (0 <= m_value.bullet_Out)
        {
            m_outBullet -= 1;
        }
        UpdateBulletCountText();

        bool isEnd = false;
        if (0 < m_value.bullet_Out && m_outBullet <= 0) {
            isEnd = true;
        }

        if (m_nowMaxBullet <= m_nowBullet) {
            isEnd = true;
        }

        // Counts and text are already updated even if the entity is gone; only the state change is
        // skipped.
        if (weapon.parentEntity == null || weapon.parentEntity.property == null) {
            return;
        }

        if (isEnd) {
            eANIMATION_UPPER eAni = isPumped ? eANIMATION_UPPER.NULL : eANIMATION_UPPER.UPPER_RELOAD_PUMP_ACTION_OUT;
            weapon.parentEntity.property.eUpperState = eAni;
            BSM_NetClient.Instance.Sender.Send_Motion(weapon.parentEntity.index, weapon.parentEntity.entityType, weapon.parentEntity.property.eJumpSate, eAni);
        }
    }

    /// <summary>
    /// The pump-out animation finished: the state clears to NULL, animators reset, and the change
    /// is broadcast.
    /// </summary>
    public void OnLoopOutEnd() {
        if (weapon.parentEntity == null || weapon.parentEntity.property == null) {
            return;
        }

        weapon.parentEntity.property.eUpperState = eANIMATION_UPPER.NULL;
        weapon.parentEntity.property.ResetAllAnimator();
        BSM_NetClient.Instance.Sender.Send_Motion(weapon.parentEntity.index, weapon.parentEntity.entityType, weapon.parentEntity.property.eJumpSate, eANIMATION_UPPER.NULL);
    }
}
