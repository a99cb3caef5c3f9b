/*
 * A trap that, while working, asks the action manager for area targets around itself and reports
 * locally owned matches within range to the server. After reporting, it stops checking.
 * SetParameter resets HP from the item table, loads the action and its first command, and derives
 * a squared range. When the command's angle is below 360, it also derives a cone threshold.
 * ExecuteObject plays pooled effects at the trap and also marks it as sent. DestroyGearObject
 * plays the deactivate animation, destroys NcRange effects, disables the collider and hides the
 * object after deactiveAnimLength.
 */
using UnityEngine;
using System.Collections.Generic;
using TypeDefine;
using GameDesignData;

public class XTrap : XGearObject
{
    public GameObject[] executeEffects;

    private ACTION_Table.Row action = null;
    private COMMAND_Table.Row command = null;
    /// <summary>
    /// Once a report or an execution sets this latch, all further checks stop. SetParameter clears
    /// it only when a command was found.
    /// </summary>
    private bool bSendPacket = false;

    /// <summary>
    /// It starts at -1, the lowest possible dot product, and changes only when CHECK_ANGLE is below
    /// 360.
    /// </summary>
    private float dot = -1.0f;
    private float sqrRange = 0.0f;

    protected override void Awake()
    {
        base.Awake();

        type = eGearObjectType.Trap;

        for (int i = 0; i < executeEffects.Length; ++i)
        {
            GameObject mpObj = XActionManager.ActionData.GetMPObject(executeEffects[i], true);

            if (mpObj != null)
            {
                GameDesignDataExtend.ReleaseMPObject(mpObj);
            }
        }
    }

    protected override void Start()
    {
        base.Start();
    }

    protected override void Update()
    {
        base.Update();

        if (IsWork == false)
        {
            return;
        }

        UpdateTargetCheck();
    }

    void UpdateTargetCheck()
    {
        if (bSendPacket == true)
        {
            return;
        }

        if (IsWork == false || command == null)
        {
            return;
        }

        bool bFound = false;
        float range = 0.0f;

        XRootEntity target = null;
        List<XAOEEntity> entity = XActionManager.FindAOETarget(transform, command, dot);

        for (int i = 0; i < entity.Count; ++i)
        {
            if (entity[i] == null || entity[i].target == null || entity[i].target.IsMyObject == false)
            {
                continue;
            }

            target = entity[i].target;

            // IsAptTarget is given true only when the command's action is AED.
            if (target.IsAptTarget(command.ACTION == ACTION_CODE.AED) == false || XActionManager.CheckTargetType(this, target, command.TARGET) == false)
            {
                continue;
            }

            if (XActionManager.CheckCondition(target, command.CONDITION_TYPE, command.CONDITION_VALUE) == false)
            {
                continue;
            }

            range = Vector3.SqrMagnitude(transform.position - target.transform.position);

            // Unlike the portal, the loop continues after a hit. Every in-range target found in
            // this frame is reported, and the latch then blocks later frames.
            if (sqrRange > range)
            {
                ObjectInfo obj = new ObjectInfo();
                obj.m_type = target.entityType;
                obj.m_id = target.index;

                Vector3D vPos = target.transform.position.ToVector3D();
                Vector3D vRot = target.transform.rotation.eulerAngles.ToVector3D();

                BSM_NetClient.Instance.Sender.Send_EAObject_Control(index, action.CODE, command.ID, obj, vPos, vRot, OCCUPYING_AREA.IN);
                bFound = true;
            }

            if (bFound == true)
            {
                bSendPacket = true;
            }
        }
    }

    public override void SetParameter(ushort objID, XRootEntity _owner, ITEM_CODE spawnItem, ITEM_Table.Row tblItem, Vector3 pos, Vector3 rot, TEAM team,
                                        List<Vector3D> subPos, List<Vector3D> subRot)
    {
        base.SetParameter(objID, _owner, spawnItem, tblItem, pos, rot, team, subPos, subRot);
        // Each setup resets both current and maximum HP to the table value.
        status.HP = status.MAXHP = table.HP;

        command = null;
        action = XTableManager.TableAction.Get(table.ACTION, table.LEVEL);

        if (action != null)
        {
            ActionTargetInfo param = new ActionTargetInfo();
            param.m_installPos = transform.position.ToVector3D();
            param.m_installRot = transform.rotation.eulerAngles.ToVector3D();
            param.m_targetInfo = new ObjectInfo();

            command = XTableManager.TableCommand.Get(action.CODE, 1, action.LEVEL);
        }

        gameObject.layer = IsEnemy ? GameDesignDataExtend.GetLayer(eLayer.object_enemy) : GameDesignDataExtend.GetLayer(eLayer.object_ally);

        if (command != null)
        {
            sqrRange = command.AOE_1 * 0.01f;
            sqrRange = sqrRange * sqrRange;

            if (command.CHECK_ANGLE < 360)
            {
                // Rotating forward by half the angle and taking the dot with forward gives the
                // cosine of that half angle. For example, a CHECK_ANGLE of 90 gives 45 degrees and
                // a dot of about 0.707.
                Vector3 check = Quaternion.Euler(0.0f, command.CHECK_ANGLE * 0.5f, 0.0f) * transform.forward;
                dot = Vector3.Dot(transform.forward, check);
            }

            bSendPacket = false;

            // DestroyGearObject disables the collider, so setup turns it back on.
            if (m_Collider != null)
            {
                m_Collider.enabled = true;
            }
        }
    }

    /// <summary>
    /// Only the server-given HP values are stored. The base damage handling is not called.
    /// </summary>
    public override void Damaged(XRootEntity _shooter, short currentHP, DAMAGE_TYPE killType, HIT_TYPE hitType, short currentExtHP, XRootEntity realShooter, ITEM_CODE attackItem)
    {
        status.HP = currentHP;
        status.ExtHP = currentExtHP;
    }

    public override void ExecuteObject(bool active, ushort delay)
    {
        // An inactive call does nothing.
        if (active == true)
        {
            for (int i = 0; i < executeEffects.Length; ++i)
            {
                GameObject mpObj = XActionManager.ActionData.GetMPObject(executeEffects[i], true);

                if (mpObj != null)
                {
                    mpObj.transform.position = transform.position;
                    mpObj.transform.rotation = transform.rotation;

                    // DontRequireReceiver keeps an effect that lacks these methods from raising an
                    // error.
                    mpObj.SendMessage("UpdateValue", m_updateValue, SendMessageOptions.DontRequireReceiver);
                    mpObj.SendMessage("NcStart", SendMessageOptions.DontRequireReceiver);
                }
            }

            // Executing also sets the latch, so the trap sends nothing afterwards.
            bSendPacket = true;
        }
    }

    public override void DestroyGearObject()
    {
        IsDead = true;

        // The deactive flag is set only when a deactivate length exists, and only on animators
        // that are initialized.
        if (deactiveAnimLength > 0.0f && animators != null)
        {
            for (int i = 0; i < animators.Length; ++i)
            {
                if (animators[i].isInitialized)
                    animators[i].SetBool("deactive", true);
            }
        }

        NcRange[] comp = gameObject.GetComponentsInChildren<NcRange>();

        for (int i = 0; i < comp.Length; ++i)
        {
            comp[i].DestroyEffect();
        }      

        // With a length of zero, the trap is hidden without waiting for an animation.
        Invoke("HideObject", deactiveAnimLength);

        if (m_Collider != null)
        {
            m_Collider.enabled = false;
        }
    }
}
