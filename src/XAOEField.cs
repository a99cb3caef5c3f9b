/*
 * Area field that reports the local player's own entities entering or leaving its trigger to the
 * server. SetParameter looks up the item's action and the first command of that action, then sizes
 * a box or sphere collider from the command. Update keeps the collider enabled only while IsWork
 * holds. The trigger callbacks pass owned entities to CheckTarget. CheckTarget filters them by
 * target type and condition, runs the target's pose through the command's three buff ids, and
 * sends one control message marked IN or OUT.
 */
using UnityEngine;
using GameDesignData;

public class XAOEField : XGearObject
{
    #region member
    /// <summary>
    /// When true, leaving the area sends nothing, so only entering is reported.
    /// </summary>
    public bool enterOnly;
    #endregion

    #region table
    GameDesignData.ACTION_Table.Row action;
    GameDesignData.COMMAND_Table.Row command;
    #endregion

    #region base method
    protected override void Awake()
    {
        base.Awake();

        type = eGearObjectType.AOEField;
    }
    protected override void Start()
    {
        base.Start();
    }
    protected override void Update()
    {
        base.Update();

        // This runs every frame, so the collider follows IsWork (dead, stunned, EMP and so on) and
        // no trigger events arrive while the field cannot work.
        if (m_Collider != null)
            m_Collider.enabled = IsWork;

        if (!IsWork)
            return;
    }
    #endregion

    #region inherit method
    /// <summary>
    /// Sends nothing unless the target belongs to this client, the field works, a command was
    /// loaded, and the target passes both the command's target-type check and its condition check.
    /// </summary>
    public void CheckTarget(XRootEntity target, bool bEnter)
    {
        if (target == null || !target.IsMyObject)
            return;

        if (!IsWork || command == null)
            return;

        if (!target.IsAptTarget(false) || !XActionManager.CheckTargetType(this, target, command.TARGET))
            return;

        if (!XActionManager.CheckCondition(target, command.CONDITION_TYPE, command.CONDITION_VALUE))
            return;

        TypeDefine.ObjectInfo info = new TypeDefine.ObjectInfo();
        info.m_type = target.entityType;
        info.m_id = target.index;

        TypeDefine.Vector3D targetPos = target.transform.position.ToVector3D();
        TypeDefine.Vector3D targetRot = target.transform.rotation.eulerAngles.ToVector3D();

        // Each buff id of the command may rewrite targetPos and targetRot by ref, in the order 1,
        // 2, 3, so a later call sees the result of the earlier ones.
        NcInteraction.CheckTargetPos(command.BUFF_ID_1, command.LEVEL, transform, target, m_updateValue, ref targetPos, ref targetRot, 0);
        NcInteraction.CheckTargetPos(command.BUFF_ID_2, command.LEVEL, transform, target, m_updateValue, ref targetPos, ref targetRot, 0);
        NcInteraction.CheckTargetPos(command.BUFF_ID_3, command.LEVEL, transform, target, m_updateValue, ref targetPos, ref targetRot, 0);

        // bEnter picks IN or OUT. The field's own index, the action code and the command id
        // identify the effect to the server.
        BSM_NetClient.Instance.Sender.Send_EAObject_Control(index, action.CODE, command.ID, info, targetPos, targetRot, bEnter ? TypeDefine.OCCUPYING_AREA.IN : TypeDefine.OCCUPYING_AREA.OUT);
    }
    public override void SetParameter(ushort objID, XRootEntity _owner, TypeDefine.ITEM_CODE spawnItem, GameDesignData.ITEM_Table.Row tblItem, Vector3 pos, Vector3 rot, TypeDefine.TEAM team, System.Collections.Generic.List<TypeDefine.Vector3D> subPos, System.Collections.Generic.List<TypeDefine.Vector3D> subRot)
    {
        base.SetParameter(objID, _owner, spawnItem, tblItem, pos, rot, team, subPos, subRot);

        // HP is reset to the table's HP on every spawn.
        status.HP = status.MAXHP = table.HP;

        // Replaces the ally or enemy layer that the base call just set.
        gameObject.layer = eLayer.effect.GetLayer();

        // Disabled here and enabled again below only when a command is found. After that, Update
        // sets it from IsWork every frame.
        if (m_Collider != null)
            m_Collider.enabled = false;

        #region action
        command = null;

        action = XTableManager.TableAction.Get(table.ACTION, table.LEVEL);

        if (action != null)
        {
            TypeDefine.ActionTargetInfo aInfo = new TypeDefine.ActionTargetInfo();

            aInfo.m_installPos = this.transform.position.ToVector3D();
            aInfo.m_installRot = this.transform.rotation.eulerAngles.ToVector3D();
            aInfo.m_targetInfo = default(TypeDefine.ObjectInfo);

            // The field uses step 1 of the action's commands, at the action's level.
            command = XTableManager.TableCommand.Get(action.CODE, 1, action.LEVEL);
        }
        if (command != null && m_Collider != null)
        {
            m_Collider.enabled = true;

            // The type match is exact, so subclasses of these colliders and any other collider
            // type keep their authored size.
            if (m_Collider.GetType() == typeof(BoxCollider))
            {
                BoxCollider box = (BoxCollider)m_Collider;
                // Table sizes are scaled by 0.01. For example, AOE values 500, 300 and 200 give a
                // 5 x 3 x 2 box.
                box.size = new Vector3(command.AOE_1, command.AOE_2, command.AOE_3) * 0.01f;
            }
            else if (m_Collider.GetType() == typeof(SphereCollider))
            {
                SphereCollider sp = (SphereCollider)m_Collider;
                sp.radius = command.AOE_1 * 0.01f;
            }
        }
        #endregion
    }
    public override void Damaged(XRootEntity _shooter, short currentHP, TypeDefine.DAMAGE_TYPE killType, TypeDefine.HIT_TYPE hitType, short currentExtHP, XRootEntity realShooter, TypeDefine.ITEM_CODE attackItem)
    {
        // Takes the server's values without calling the base, so a field runs no HP-stage object
        // switching and no hit animation.
        status.HP = currentHP;
        status.ExtHP = currentExtHP;
    }
    /// <summary>
    /// Replaces the base teardown. There are no break or destroy pieces or effects: it only sets
    /// the deactivate animation, ends the child NcRange effects, and calls HideObject after
    /// deactiveAnimLength.
    /// </summary>
    public override void DestroyGearObject()
    {
        IsDead = true;
        successiveKill = 0;

        if (useDeactiveAnim && animators != null)
        {
            for (int ix = 0; ix < animators.Length; ++ix)
            {
                if (animators[ix].isInitialized)
                    animators[ix].SetBool(XDefine.ANI_DEACTIVE, true);
            }
        }
        NcRange[] objlist = gameObject.GetComponentsInChildren<NcRange>();
        for (int ix = 0; ix < objlist.Length; ++ix)
            objlist[ix].DestroyEffect();

        Invoke("HideObject", deactiveAnimLength);

        if (m_Collider != null)
            m_Collider.enabled = false;
    }

    public void OnTriggerEnter(Collider col)
    {
        // CheckTarget repeats these checks; this early exit only saves the component lookup.
        if (!IsWork || col == null)
            return;

        XRootEntity target = col.gameObject.GetComponent<XRootEntity>();
        if (target == null || !target.IsMyObject)
            return;

        CheckTarget(target, true);
    }
    public void OnTriggerExit(Collider col)
    {
        if (enterOnly)
            return;

        if (!IsWork || col == null)
            return;

        XRootEntity target = col.gameObject.GetComponent<XRootEntity>();
        if (target == null || !target.IsMyObject)
            return;

        CheckTarget(target, false);
    }
    #endregion
}
