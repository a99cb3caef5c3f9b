/*
 * A team-coloured nexus built on the turret base. On setup it shows the red or the blue model
 * depending on IsEnemy, moves itself to the enemy or ally layer and turns the shield on. Barrier
 * changes, damage and HP refreshes each push the nexus to the AOS in-game controller, but only
 * while that game mode is active. UpdateControl counts down the firing timers and searches for
 * targets only on the owning client; after that, every client turns the yaw and pitch parts toward
 * the selected target. Awake reads the animators from both models, so redObject and blueObject
 * must be assigned before it runs.
 */
using System.Collections.Generic;
using UnityEngine;
using GameDesignData;
using TypeDefine;

public class XNexus : XTurret
{
    public GameObject redObject;
    public GameObject blueObject;
    public GameObject shieldObject;

    /// <summary>
    /// These are fixed sizes of 1 unit radius and 2 units height, and they ignore any item data.
    /// </summary>
    public override float radius
    {
        get
        {
            return 1.0f;
        }
    }
    public override float height
    {
        get
        {
            return 2.0f;
        }
    }

    protected override void Awake()
    {
        base.Awake();

        type = eGearObjectType.Nexus;
        _isAI = true;

        // Index 0 holds the red model's Animator and index 1 the blue model's.
        animators = new Animator[2];
        animators[0] = redObject.GetComponent<Animator>();
        animators[1] = blueObject.GetComponent<Animator>();
    }

    protected override void Start()
    {
        base.Start();
    }

	protected override void Update ()
    {
        base.Update();
	}

    void LateUpdate()
    {
        UpdateAnimator();
    }

    //=============================================================
    public override void SetParameter(ushort objID, XRootEntity _owner, ITEM_CODE spawnItem, ITEM_Table.Row tblItem, Vector3 pos, Vector3 rot, TEAM team, List<Vector3D> subPos, List<Vector3D> subRot)
    {
        base.SetParameter(objID, _owner, spawnItem, tblItem, pos, rot, team, subPos, subRot);

        entityType = OBJECT_TYPE.STRUCTURE;
        actorType = ACTOR_TYPE.NONE;

        // An enemy nexus shows the red model and an allied one shows the blue. The shield starts
        // on in both cases, and UpdateBarrier may turn it off later.
        if (IsEnemy)
        {
            redObject.SetActive(true);
            blueObject.SetActive(false);
            shieldObject.SetActive(true);

            gameObject.layer = GameDesignDataExtend.GetLayer(eLayer.object_enemy);
        }
        else
        {
            redObject.SetActive(false);
            blueObject.SetActive(true);
            shieldObject.SetActive(true);

            gameObject.layer = GameDesignDataExtend.GetLayer(eLayer.object_ally);
        }

        // If several lasers are active, the last one in the list wins. If none is active,
        // transLaser keeps its previous value.
        for (int i = 0; i < cachedLaser.Count; ++i)
        {
            if (cachedLaser[i].gameObject.activeInHierarchy)
            {
                transLaser = cachedLaser[i].transform;
            }
        }

        // The cast gives null when the UI unit is of another type, and the null check then skips
        // the refresh.
        if (BSM_NetClient.Instance.gameMode == DEFINE_GAME_MODE.AOS)
        {
            var ingame = XUIManager.Instance.GetUIUnit(UI_CODE.IngameController_AOS) as XUIIngameController_Mode_AOS;
            if (ingame != null)
            {
                ingame.UpdateAOSChange(this);
            }
        }
    }
    /// <summary>
    /// The shield shows when the occupying state matches this nexus's team, or when both teams or
    /// neither team occupy. For example, state RED hides the shield on a BLUE nexus and shows it on
    /// a RED one. A state not listed below leaves the shield as it was.
    /// </summary>
    public void UpdateBarrier(OCCUPYING_STATE state)
    {
        switch (state)
        {
            case OCCUPYING_STATE.BLUE:
                {
                    shieldObject.SetActive(TeamType == TEAM.BLUE);
                }
                break;
            case OCCUPYING_STATE.RED:
                {
                    shieldObject.SetActive(TeamType == TEAM.RED);
                }
                break;
            case OCCUPYING_STATE.BOTH:
                {
                    shieldObject.SetActive(true);
                }
                break;
            case OCCUPYING_STATE.NONE:
                {
                    shieldObject.SetActive(true);
                }
                break;
        }

        if (BSM_NetClient.Instance.gameMode == DEFINE_GAME_MODE.AOS)
        {
            var ingame = XUIManager.Instance.GetUIUnit(UI_CODE.IngameController_AOS) as XUIIngameController_Mode_AOS;
            if (ingame != null)
            {
                ingame.UpdateAOSChange(this);
            }
        }
    }
    public override void Damaged(XRootEntity _shooter, short currentHP, DAMAGE_TYPE killType, HIT_TYPE hitType, short currentExtHP, XRootEntity realShooter, ITEM_CODE attackItem)
    {
        base.Damaged(_shooter, currentHP, killType, hitType, currentExtHP, realShooter, attackItem);

        // The info popup opens only when the shooter is the viewer's own entity and unitInfo
        // exists, but the HP UI is refreshed whether or not the popup opens.
        if (_shooter != null && _shooter.myViewer && unitInfo != null)
        {
            unitInfo.ShowInfo();
        }

        UpdateHpUI();
    }
    public override void UpdateHpUI()
    {
        base.UpdateHpUI();

        if (BSM_NetClient.Instance.gameMode == DEFINE_GAME_MODE.AOS)
        {
            var ingame = XUIManager.Instance.GetUIUnit(UI_CODE.IngameController_AOS) as XUIIngameController_Mode_AOS;
            if (ingame != null)
            {
                ingame.UpdateAOSChange(this);
            }
        }
    }

    protected override void UpdateControl()
    {
        // Only the owning client counts the timers down and fires. SetFire is called on every
        // frame where actionDelay is at or below zero.
        if (IsMyObject)
        {
            fireDelay -= Time.deltaTime;
            actionDelay -= Time.deltaTime;
            FindShotTarget();

            if (actionDelay <= 0.0f)
            {
                SetFire();
            }
        }

        // Aiming runs on every client, but it needs a selected target and useControl to be set.
        if (selectTarget == null || control.useControl == false)
        {
            return;
        }

        Vector3 xVec = (selectTarget.transform.position - transform.position).normalized;
        // yVec is the same direction flattened to the horizontal, so the yaw parts turn only
        // around the vertical axis, while the pitch parts follow the full 3D direction.
        Vector3 yVec = xVec;

        yVec.y = 0.0f;

        for (int i = 0; i < control.transYaw.Length; ++i )
        {
            // The Slerp factor is rotateSpeed times Deg2Rad per frame and is not scaled by
            // deltaTime. For example, a rotateSpeed of 30 closes about 0.52 of the remaining angle
            // each frame. oriYaw and the -90 degree Z turn offset the part's rest orientation.
            control.transYaw[i].rotation = Quaternion.Slerp(control.transYaw[i].rotation, Quaternion.LookRotation(yVec, Vector3.up) * oriYaw * Quaternion.Euler(0, 0, -90.0f), control.rotateSpeed * Mathf.Deg2Rad);
        }

        for (int i = 0; i < control.transPitch.Length; ++i )
        {
            control.transPitch[i].rotation = Quaternion.Slerp(control.transPitch[i].rotation, Quaternion.LookRotation(xVec, Vector3.up) * oriPitch * Quaternion.Euler(0.0f, 0.0f, 0.0f), control.rotateSpeed * Mathf.Deg2Rad);
        }
    }
}
