/*
 * Runs the client side of entity actions. PressAction checks an action and stores it as the
 * caster's casting state. UseActionState and UseAction then fire it through a gear-use-type
 * handler that sends Send_Use_Action, or cancel it. ActionAdd turns a confirmed action into an
 * XActionActive object and updates stack or cooldown counts. Helpers such as FindAOETarget,
 * CheckPierceWall, CheckTargetType and CheckCondition filter targets by shape, line of sight, team
 * and state. The singleton is set in Awake, but its XActionData exists only after LoadActionData's
 * load callback runs, so FindProperty and the gear-fx helpers return null or do nothing before
 * then.
 */
using System.Collections.Generic;
using UnityEngine;

public class XActionManager : MonoBehaviour {
    /// <summary>
    /// Set in Awake from the single scene instance; the static helpers reach per-instance data only
    /// through it.
    /// </summary>
    private static XActionManager instance;
    /// <summary>
    /// Filled by LoadActionList once the action-data asset is loaded; null until then.
    /// </summary>
    private XActionData actionData;
    /// <summary>
    /// Raycast buffer used only by CheckPierceWall and created there on first use. Its 20 slots cap
    /// how many hits one ray can report.
    /// </summary>
    private static RaycastHit[] mRayHits;

    public static XActionManager Instance {
        get { return instance; }
    }
    /// <summary>
    /// Returns null both before Awake and before the load callback has set actionData, so callers
    /// must test for null.
    /// </summary>
    public static XActionData ActionData
    {
        get { return instance == null ? null : instance.actionData; }
    }

    void Awake()
    {
        instance = this;
    }
    void Start()
    {
    }
    /// <summary>
    /// In single mode, the offline sender's buff and respawn updates are ticked from here once per
    /// frame.
    /// </summary>
    void Update()
    {
        if (BSM_NetClient.Instance.SingleMode)
        {
            ((BSM_Net_Sender_OffLine)BSM_NetClient.Instance.Sender).UpdateBuff();
            ((BSM_Net_Sender_OffLine)BSM_NetClient.Instance.Sender).UpdateRespawn();
        }
    }

    public void Initialize()
    {
    }

    /// <summary>
    /// Load callback registered by LoadActionData. It instantiates the loaded asset under XGroup
    /// and keeps its XActionData component as the action table for the whole manager.
    /// </summary>
    private void LoadActionList(realData_t _data)
    {
        GameObject curobj = Instantiate(_data.asset) as GameObject;
        curobj.transform.parent = XGroup.Instance.transform;
        actionData = curobj.GetComponent<XActionData>();
    }
    /// <summary>
    /// Looks up the ACTION_DATA resource row and hands it to XUpdateManager, with LoadActionList as
    /// the callback that receives the loaded asset.
    /// </summary>
    public void LoadActionData()
    {
        GameDesignData.RESOURCE_Table.Row resTable = XTableManager.TableResource.Get(TypeDefine.RESOURCE_CODE.ACTION_DATA);
        load_t load = new load_t(gameObject, LoadActionList, resTable);
        XUpdateManager.Open(load);
    }
    /// <summary>
    /// Linear search of m_actionList that skips null slots; if two entries share a code, the first
    /// one is returned.
    /// </summary>
    public static XActionProperty FindProperty(TypeDefine.ACTION_CODE actionCode)
    {
        if (ActionData == null || ActionData.m_actionList == null)
            return null;

        for (int i = 0; i < ActionData.m_actionList.Length; ++i)
        {
            XActionProperty prop = ActionData.m_actionList[i];
            if (prop == null || prop.m_actionCode != actionCode)
                continue;
            return ActionData.m_actionList[i];
        }
        return null;
    }
    /// <summary>
    /// Puts the first equipped slot whose action code matches into cooldown, or uses up one stack
    /// from it. Nothing happens in single mode, for a null table, or when no slot matches.
    /// </summary>
    public static void ActionCooltime(XRootEntity entity, GameDesignData.ACTION_Table.Row actionTable, bool isPreCool = false)
    {
        if (BSM_NetClient.Instance.SingleMode || actionTable == null)
            return;
        for(int i = 0; i < entity.equipAction.Length; ++i)
        {
            if (entity.equipAction[i] == null || entity.equipAction[i].CODE != actionTable.CODE)
                continue;
            // A normal use with more than one stack only spends a stack. For example, a stack of 3
            // becomes 2 and no cooldown starts. A pre-cooldown skips this and always resets the
            // slot.
            if (!isPreCool)
            {
                if (entity.actionStackCount[i] > 1)
                {
                    entity.actionStackCount[i]--;
                    return;
                }
            }

            // Table values are divided by 1000 to give seconds, so COOLTIME 5000 gives a 5-second
            // cooldown. A pre-cooldown leaves no block delay.
            entity.blockCoolTimeDelay[i] = isPreCool ? 0f : actionTable.COOLTIME_STOP_DURATION * 0.001f;
            entity.actionTotalCoolTime[i] = entity.actionCoolTime[i] = actionTable.COOLTIME * 0.001f;
            entity.actionStackCount[i] = 0;
            return;
        }
    }
    /// <summary>
    /// Entry point for the local player's entity. Presses are refused while
    /// BSM_Net_Sender.bSendCastAction is set.
    /// </summary>
    public static bool PressMyAction(GameDesignData.ITEM_Table.Row itemTable, GameDesignData.ACTION_Table.Row actionTable)
    {
        if (XEntityController.Entity == null || BSM_Net_Sender.bSendCastAction)
            return false;

        return PressAction(XEntityController.Entity.index, itemTable, actionTable);
    }
    /// <summary>
    /// Fires the local entity's held action, usually on release. Force-start actions are skipped
    /// because PressAction's non-hold branch has already fired them.
    /// </summary>
    public static void UseMyAction()
    {
        if (XEntityController.Entity == null)
            return;

        if (!XEntityController.Entity.castingAction.IsCasting || XEntityController.Entity.castingAction.actionProperty.m_useForceStart)
            return;

        UseActionState(XEntityController.Entity.index, XEntityController.Entity.castingAction);
    }
    /// <summary>
    /// Checks that an active action can start, stores it on the caster as castingAction, then
    /// starts it in one of three ways. NONE gear-use actions change the caster's shooters.
    /// Hold-animation actions send a cast packet. All others go through PreActionState, and
    /// force-start ones fire at once. Returns false if any check fails.
    /// </summary>
    public static bool PressAction(ushort casterID, GameDesignData.ITEM_Table.Row itemTable, GameDesignData.ACTION_Table.Row actionTable)
    {
        if (actionTable == null || actionTable.TYPE != TypeDefine.ACTION_TYPE.ACTIVE)
            return false;

        XActionProperty property = FindProperty(actionTable.CODE);
        if (property == null)
            return false;

        XRootEntity caster = XEntityManager.Instance.GetEntity(casterID);
        if (caster == null || caster.castingAction.IsCasting || !caster.IsUseAction(actionTable))
            return false;

        // Zoom, jumping and cooldown are checked only for the caster's own object; other casters
        // pass straight through to SetAction.
        if (caster.IsMyObject)
        {
            if (caster.IsZoom)
                return false;
            if (!property.m_useActionAtJumping && caster.IsJumping)
                return false;
            // Any equipped slot with this action code that still has cooldown left blocks the
            // press.
            for (int i = 0; i < caster.equipAction.Length; ++i)
            {
                if (caster.equipAction[i] == null)
                    continue;
                if (caster.equipAction[i].CODE == actionTable.CODE && caster.actionCoolTime[i] > 0f)
                    return false;
            }
        }
        // Stores the action before the type-specific branches. UseMyAction, UseActionState and
        // IsUseAction all read it back from castingAction.
        caster.castingAction.SetAction(itemTable.CODE, property, actionTable);

        if (actionTable.GEAR_USE_TYPE == TypeDefine.DEFINE_GEAR_USE_TYPE.NONE)
        {
            // Only action code 1 has NONE-type handling. It puts every shooter on the weapon
            // sockets into manual mode, and UseActionState switches them back. Other NONE-type
            // codes only store the casting state.
            switch ((int)actionTable.CODE)
            {
                case 1:
                    {
                        for (int i = 0; i < caster.weaponSocket.Count; ++i)
                        {
                            if (caster.weaponSocket[i] == null)
                                continue;
                            XShooter shooter = caster.weaponSocket[i].GetComponent<XShooter>();
                            if (shooter == null)
                                continue;
                            shooter.ManualMode = true;
                            shooter.UseManualShot = true;
                        }
                        return true;
                    }
            }
        }
        else if (caster.castingAction.actionProperty.m_useHoldAnimation)
        {
            // Hold-animation actions with a gear-use type are only reported to the server here;
            // nothing local runs in this branch.
            BSM_NetClient.Instance.Sender.Send_Cast_Action(caster, actionTable.CODE, itemTable.CODE, actionTable.LEVEL);
        }
        else
        {
            PreActionState(caster, caster.castingAction);
            // Force-start actions go straight to UseActionState instead of waiting for
            // UseMyAction.
            if (caster.castingAction.actionProperty.m_useForceStart)
                UseActionState(caster.index, caster.castingAction);
        }

        return true;
    }
    /// <summary>
    /// Stops a casting caster's hold, gear action and animator state. Callers pass bSendPacket only
    /// for their own objects, so the server is told about each cancel once.
    /// </summary>
    public static void CancelAction(ushort casterID, bool bSendPacket = false)
    {
        XRootEntity caster = XEntityManager.Instance.GetEntity(casterID);
        if (caster == null || !caster.castingAction.IsCasting)
            return;

        // The cancel packet goes out before the death check, so a dead caster's cancel still
        // reaches the server while its local state is left as is.
        if (bSendPacket)
            BSM_NetClient.Instance.Sender.Send_Cancel_Action(TypeDefine.OBJECT_TYPE.ACTOR, casterID, 0, caster.castingAction.actionTable.CODE, caster.castingAction.actionTable.LEVEL);

        if (caster.IsDead)
            return;

        caster.isHoldAction = false;
        caster.ClearGearAction();
        if (caster.property != null)
            caster.property.ResetAllAnimator();
    }
    /// <summary>
    /// Reports whether the stored action has a valid use right now. TARGET needs a qualifying
    /// entity under the camera ray. TRIGGER needs a placed construct object. Every other gear-use
    /// type is always usable.
    /// </summary>
    public static bool IsUseAction(XRootEntity caster)
    {
        if (caster == null || !caster.castingAction.IsCasting)
            return false;

        bool isUse = false;
        switch ((int)caster.castingAction.actionTable.GEAR_USE_TYPE)
        {
            case TypeDefine.DEFINE_GEAR_USE_TYPE.TARGET:
                {
                    // The ray starts at the main camera and points along its forward axis; RANGE
                    // is scaled by 0.01, so RANGE 1500 reaches 15 units. The layer mask comes from
                    // the action's TARGET flags.
                    Ray ray = new Ray(Camera.main.transform.position, Camera.main.transform.forward);
                    int hitCnt = Physics.RaycastNonAlloc(ray, rayHits, caster.castingAction.actionTable.RANGE * 0.01f, GetTargetLayer(caster.castingAction.actionTable.TARGET));
                    for (int i = 0; i < hitCnt; ++i)
                    {
                        if (rayHits[i].collider == null)
                            continue;
                        // A hit counts either as an entity itself or as an XEntityHitBox that
                        // points to its owner. The local hero is never a target.
                        XRootEntity target = rayHits[i].collider.gameObject.GetComponent<XEntity>();
                        if (target == null)
                        {
                            XEntityHitBox hitBox = rayHits[i].collider.gameObject.GetComponent<XEntityHitBox>();
                            if (hitBox != null)
                                target = hitBox.Player;
                        }
                        if (target == null || target.myHero)
                            continue;
                        if (!CheckTargetType(caster, target, caster.castingAction.actionTable.TARGET))
                            continue;
                        if (!CheckCondition(target, caster.castingAction.actionTable.CONDITION_TYPE, caster.castingAction.actionTable.CONDITION_VALUE))
                            continue;

                        // The first hit that passes every check is published to
                        // XUIIngameController.FindAedTarget and ends the search. Hits come in the
                        // order RaycastNonAlloc returns them, which need not be nearest first.
                        XUIIngameController.FindAedTarget = target;
                        isUse = true;
                        break;
                    }
                    break;
                }

            case TypeDefine.DEFINE_GEAR_USE_TYPE.TRIGGER:
                {
                    XGearWeapon gear = null;
                    // The active gear is taken from the first non-null gear socket whose camView
                    // is not zero; later sockets are not checked.
                    for (int i = 0; i < caster.gearSocket.Count; ++i)
                    {
                        if (caster.gearSocket[i] == null || (int)caster.gearSocket[i].camView == 0)
                            continue;

                        gear = caster.gearSocket[i].gameObject.GetComponent<XGearWeapon>();
                        break;
                    }

                    // Only a construct object can make TRIGGER usable, and its GetPosition must
                    // not be exactly Vector3.zero.
                    if (gear != null && gear.type == eGearWeaponType.ConstructObject && ((XConstructObject)gear).GetPosition() != Vector3.zero)
                        isUse = true;
                }
                break;

            default:
                isUse = true;
                break;
        }

        return isUse;
    }
    /// <summary>
    /// Fires the caster's stored action. It clears the casting state, runs the handler for the
    /// gear-use type, and if the handler fails it puts the action back and cancels with a packet.
    /// </summary>
    public static void UseAction(ushort casterID)
    {
        XRootEntity caster = XEntityManager.Instance.GetEntity(casterID);
        if (caster == null || caster.IsDead || !caster.castingAction.IsCasting)
            return;

        XCastAction action = caster.castingAction;
        // The usability check cancels only the caster's own object; for remote casters the action
        // goes ahead even when the check fails.
        if (!caster.IsUseAction(action.actionTable) && caster.IsMyObject)
        {
            CancelAction(casterID, true);
            return;
        }
        // The action is kept in the local copy, since castingAction is cleared before the handler
        // runs.
        caster.castingAction.Clear();

        bool bCasted = false;
        switch ((int)action.actionTable.GEAR_USE_TYPE)
        {
            case TypeDefine.DEFINE_GEAR_USE_TYPE.INSTANCE:
                bCasted = InstanceAction(caster, action);
                break;
            case TypeDefine.DEFINE_GEAR_USE_TYPE.TARGET:
                {
                    // Repeats IsUseAction's ray test to pick the target. target may still hold the
                    // last rejected candidate when the loop ends, so bCasted decides whether it is
                    // used.
                    XRootEntity target = null;
                    Ray ray = new Ray(Camera.main.transform.position, Camera.main.transform.forward);
                    int hitCnt = Physics.RaycastNonAlloc(ray, rayHits, action.actionTable.RANGE*0.01f, GetTargetLayer(action.actionTable.TARGET));
                    for (int i = 0; i < hitCnt; ++i)
                    {
                        if (rayHits[i].collider == null)
                            continue;
                        target = rayHits[i].collider.gameObject.GetComponent<XEntity>();
                        if(target == null)
                        {
                            XEntityHitBox hitBox = rayHits[i].collider.gameObject.GetComponent<XEntityHitBox>();
                            if (hitBox != null)
                                target = hitBox.Player;
                        }
                        if (target == null || target.myHero)
                            continue;
                        if (!CheckTargetType(caster, target, action.actionTable.TARGET))
                            continue;
                        if (!CheckCondition(target, action.actionTable.CONDITION_TYPE, action.actionTable.CONDITION_VALUE))
                            continue;

                        bCasted = true;
                        break;
                    }
                    if(bCasted)
                        bCasted = TargetAction(caster, target, action);
                }
                break;
            case TypeDefine.DEFINE_GEAR_USE_TYPE.THROW:
                bCasted = ThrowAction(caster, action);
                break;
            case TypeDefine.DEFINE_GEAR_USE_TYPE.TRIGGER:
                bCasted = TriggerAction(caster, action);
                break;
            case TypeDefine.DEFINE_GEAR_USE_TYPE.CASTING:
                bCasted = CastingAction(caster, action);
                break;
        }

        // NONE and any unlisted gear-use type leave bCasted false and end up here, as does any
        // handler returning false. The saved action is put back because CancelAction returns early
        // unless castingAction reports IsCasting.
        if (!bCasted)
        {
            caster.castingAction = action;
            CancelAction(casterID, true);
            return;
        }
    }
    /// <summary>
    /// Turns TARGET flag bits into a physics layer mask. For example, ENEMY plus OBJECT_ENEMY gives
    /// the enemy and object_enemy layers combined. No flags give a mask of 0, so the ray hits
    /// nothing.
    /// </summary>
    public static int GetTargetLayer(uint checkType)
    {
        int targetMask = 0;
        // SELF and ALLY share the ally layer. Likewise the OBJECT and STRUCTURE flags share the
        // object_ally and object_enemy layers.
        if ((checkType & (uint)TypeDefine.DEFINE_TARGET.TARGET_SELF) > 0 || (checkType & (uint)TypeDefine.DEFINE_TARGET.TARGET_ALLY) > 0)
            targetMask |= GameDesignDataExtend.GetLayerMask(eLayer.ally);
        if ((checkType & (uint)TypeDefine.DEFINE_TARGET.TARGET_ENEMY) > 0)
            targetMask |= GameDesignDataExtend.GetLayerMask(eLayer.enemy);

        if ((checkType & (uint)TypeDefine.DEFINE_TARGET.TARGET_OBJECT_SELF) > 0)
            targetMask |= GameDesignDataExtend.GetLayerMask(eLayer.object_ally);
        if ((checkType & (uint)TypeDefine.DEFINE_TARGET.TARGET_OBJECT_ENEMY) > 0)
            targetMask |= GameDesignDataExtend.GetLayerMask(eLayer.object_enemy);

        if ((checkType & (uint)TypeDefine.DEFINE_TARGET.TARGET_STRUCTURE_SELF) > 0)
            targetMask |= GameDesignDataExtend.GetLayerMask(eLayer.object_ally);
        if ((checkType & (uint)TypeDefine.DEFINE_TARGET.TARGET_STRUCTURE_ENEMY) > 0)
            targetMask |= GameDesignDataExtend.GetLayerMask(eLayer.object_enemy);
        return targetMask;
    }
    /// <summary>
    /// Enters the holding state for hold-animation actions and returns at once for any other action
    /// or a null caster.
    /// </summary>
    public static void PreActionState(XRootEntity caster, XCastAction castingAction)
    {
        if (!castingAction.actionProperty.m_useHoldAnimation || caster == null)
            return;

        caster.castingAction = castingAction;
        caster.isHoldAction = true;

        // The gear switch is skipped only for TRIGGER and CASTING actions of entities that are
        // neither the viewed entity nor the player's own object.
        if (caster.myViewer || caster.IsMyObject || (castingAction.actionTable.GEAR_USE_TYPE != TypeDefine.DEFINE_GEAR_USE_TYPE.TRIGGER && 
            castingAction.actionTable.GEAR_USE_TYPE != TypeDefine.DEFINE_GEAR_USE_TYPE.CASTING))
            caster.SwitchGearWeapon(castingAction);

        if (caster.property != null)
            caster.property.eUpperState = castingAction.actionProperty.m_animState;
    }
    /// <summary>
    /// Moves a pressed action to its use step. It cancels when the caster is missing, dead, no
    /// longer casting, or lacks a valid use. Otherwise it either fires the action at once or arms
    /// it for a later UseAction call.
    /// </summary>
    public static void UseActionState(ushort casterID, XCastAction castingAction)
    {
        XRootEntity caster = XEntityManager.Instance.GetEntity(casterID);
        if (caster == null || !castingAction.IsCasting)
        {
            CancelAction(casterID, false);
            return;
        }

        if (caster.IsDead)
        {
            // A dead caster's cancel is sent to the server only when it is the player's own
            // object.
            CancelAction(casterID, caster.IsMyObject);
            return;
        }

        caster.castingAction = castingAction;

        // Releases the manual-shot mode that PressAction turns on for NONE-type actions, then
        // clears the hold and the casting state without sending anything.
        if(castingAction.actionTable.GEAR_USE_TYPE == TypeDefine.DEFINE_GEAR_USE_TYPE.NONE)
        {
            for (int i = 0; i < caster.weaponSocket.Count; ++i)
            {
                if (caster.weaponSocket[i] == null)
                    continue;
                XShooter shooter = caster.weaponSocket[i].GetComponent<XShooter>();
                if (shooter == null)
                    continue;
                shooter.ManualMode = false;
                shooter.UseManualShot = false;
            }
            caster.isHoldAction = false;
            caster.castingAction.Clear();
            return;
        }

        if (!IsUseAction(caster))
        {
            CancelAction(casterID, caster.IsMyObject);
            return;
        }

        if (castingAction.actionProperty.m_useHoldAnimation)
        {
            // A hold action with no first-person weapon fires at once. With a weapon, only
            // skillShot is set, and only AI casters fire here.
            if (castingAction.actionProperty.m_weapon1ST == null)
            {
                UseAction(caster.index);
            }
            else if (caster.property != null)
            {
                caster.property.skillShot = true;
                if (caster.IsAI)
                    UseAction(caster.index);
            }
        }
        else
        {
            // Non-hold actions switch gear and play the upper-body animation here. They fire at
            // once only for AI, or when there is neither an animation state nor a first-person
            // weapon.
            caster.isHoldAction = true;
            caster.SwitchGearWeapon(castingAction);
            if (caster.property != null)
                caster.property.eUpperState = castingAction.actionProperty.m_animState;

            if (caster.IsAI || (castingAction.actionProperty.m_animState == eANIMATION_UPPER.NULL && castingAction.actionProperty.m_weapon1ST == null))
                UseAction(caster.index);
        }
    }

    /// <summary>
    /// INSTANCE handler. It sends the caster's position and NextRotation direction with an empty
    /// target info and always reports success.
    /// </summary>
    public static bool InstanceAction(XRootEntity caster, XCastAction castAction)
    {
        TypeDefine.Vector3D targetDir = caster.NextRotation.ToVector3D();
        TypeDefine.Vector3D triggerPos = caster.transform.position.ToVector3D();

        TypeDefine.ActionTargetInfo targetInfo = new TypeDefine.ActionTargetInfo();
        BSM_NetClient.Instance.Sender.Send_Use_Action(caster, castAction.actionTable.CODE, castAction.itemCode, triggerPos, targetDir, ref targetInfo, castAction.actionTable.LEVEL);
        return true;
    }
    /// <summary>
    /// TARGET handler. It fails only for a null target and otherwise sends the target's index and
    /// entity type in the target info.
    /// </summary>
    public static bool TargetAction(XRootEntity caster, XRootEntity target, XCastAction castAction)
    {
        if (target == null)
            return false;

        TypeDefine.Vector3D targetDir = caster.NextRotation.ToVector3D();
        TypeDefine.Vector3D triggerPos = caster.transform.position.ToVector3D();

        TypeDefine.ActionTargetInfo targetInfo = new TypeDefine.ActionTargetInfo();
        targetInfo.m_targetInfo.m_id = target.index;
        targetInfo.m_targetInfo.m_type = target.entityType;
        BSM_NetClient.Instance.Sender.Send_Use_Action(caster, castAction.actionTable.CODE, castAction.itemCode, triggerPos, targetDir, ref targetInfo, castAction.actionTable.LEVEL);
        return true;
    }
    /// <summary>
    /// THROW handler. It needs an active gear from the first camView socket. Grenades and throw
    /// objects send their trajectory segments, and any other gear sends one point at the caster's
    /// position.
    /// </summary>
    public static bool ThrowAction(XRootEntity caster, XCastAction castAction)
    {
        XGearWeapon gear = null;
        for (int i = 0; i < caster.gearSocket.Count; ++i)
        {
            if (caster.gearSocket[i] == null || (int)caster.gearSocket[i].camView == 0)
                continue;
            gear = caster.gearSocket[i].gameObject.GetComponent<XGearWeapon>();
            break;
        }
        if (gear == null)
            return false;

        TypeDefine.Vector3D targetDir = caster.NextRotation.ToVector3D();
        TypeDefine.Vector3D triggerPos = caster.transform.position.ToVector3D();

        List<TypeDefine.Vector3D> trajectoryList = new List<TypeDefine.Vector3D>();
        switch(gear.type)
        {
            case eGearWeaponType.Grenade:
                {
                    List<Vector3> segments = ((XGrenade)gear).segments;
                    for (int i = 0; i < segments.Count; ++i)
                        trajectoryList.Add(segments[i].ToVector3D());
                }
                break;
            case eGearWeaponType.ThrowObject:
                {
                    List<Vector3> segments = ((XThrowObject)gear).segments;
                    for (int i = 0; i < segments.Count; ++i)
                        trajectoryList.Add(segments[i].ToVector3D());
                }
                break;
            default:
                trajectoryList.Add(triggerPos);
                break;
        }

        TypeDefine.ActionTargetInfo targetInfo = new TypeDefine.ActionTargetInfo();
        targetInfo.m_trajectoryList = trajectoryList;
        BSM_NetClient.Instance.Sender.Send_Use_Action(caster, castAction.actionTable.CODE, castAction.itemCode, triggerPos, targetDir, ref targetInfo, castAction.actionTable.LEVEL);
        return true;

    }
    /// <summary>
    /// TRIGGER handler. It fails without an active gear, and construct objects add their placement
    /// position and rotation to the packet.
    /// </summary>
    public static bool TriggerAction(XRootEntity caster, XCastAction castAction)
    {
        XGearWeapon gear = null;
        for (int i = 0; i < caster.gearSocket.Count; ++i)
        {
            if (caster.gearSocket[i] == null || (int)caster.gearSocket[i].camView == 0)
                continue;
            gear = caster.gearSocket[i].gameObject.GetComponent<XGearWeapon>();
            break;
        }
        if (gear == null)
            return false;

        TypeDefine.Vector3D targetDir = caster.NextRotation.ToVector3D();
        TypeDefine.Vector3D triggerPos = caster.transform.position.ToVector3D();

        TypeDefine.ActionTargetInfo targetInfo = new TypeDefine.ActionTargetInfo();
        if(gear.type == eGearWeaponType.ConstructObject)
        {
            targetInfo.m_installPos = ((XConstructObject)gear).GetPosition().ToVector3D();
            targetInfo.m_installRot = ((XConstructObject)gear).GetRotation().ToVector3D();
        }

        BSM_NetClient.Instance.Sender.Send_Use_Action(caster, castAction.actionTable.CODE, castAction.itemCode, triggerPos, targetDir, ref targetInfo, castAction.actionTable.LEVEL);
        return true;
    }
    /// <summary>
    /// CASTING handler. Like InstanceAction, it sends no target data and always succeeds.
    /// </summary>
    public static bool CastingAction(XRootEntity caster, XCastAction castAction)
    {
        TypeDefine.Vector3D targetDir = caster.NextRotation.ToVector3D();
        TypeDefine.Vector3D triggerPos = caster.transform.position.ToVector3D();

        TypeDefine.ActionTargetInfo targetInfo = new TypeDefine.ActionTargetInfo();
        BSM_NetClient.Instance.Sender.Send_Use_Action(caster, castAction.actionTable.CODE, castAction.itemCode, triggerPos, targetDir, ref targetInfo, castAction.actionTable.LEVEL);
        return true;
    }

    /// <summary>
    /// Converts the command row into arguments: the three AOE values are scaled by 0.01, and
    /// PIERCING equal to 1 lets the search ignore walls.
    /// </summary>
    public static List<XAOEEntity> FindAOETarget(Transform transform, GameDesignData.COMMAND_Table.Row cmdTable, float dot = -1f)
    {
        return FindAOETarget(transform, cmdTable.TYPE,
            cmdTable.AOE_TYPE,
            cmdTable.AOE_1 * 0.01f, cmdTable.AOE_2 * 0.01f, cmdTable.AOE_3 * 0.01f, cmdTable.PIERCING == 1, dot);
    }
    /// <summary>
    /// Returns every entity inside the AOE shape around transform that also passes the facing-angle
    /// test and, unless isPierceWall is set, the line-of-sight test. Each entry is tagged
    /// DAMAGE_TYPE.NONE.
    /// </summary>
    public static List<XAOEEntity> FindAOETarget(Transform transform, TypeDefine.DEFINE_COMMAND_TYPE type, TypeDefine.DEFINE_AOE_TYPE aoetype, float r_1, float r_2, float r_3, bool isPierceWall, float dot = -1f)
    {
        List<XAOEEntity> targetList = new List<XAOEEntity>();

        Bounds boundsAOE = new Bounds();
        switch ((int)aoetype)
        {
            case TypeDefine.DEFINE_AOE_TYPE.RECTANGLE:
            case TypeDefine.DEFINE_AOE_TYPE.SQUARE:
                // The sizes are full extents centred on the transform, so r_1 = 4 spans 2 units on
                // each side in x. The box is axis-aligned and ignores the transform's rotation.
                boundsAOE = new Bounds(transform.position, new Vector3(r_1, r_2, r_3));
                break;
            // POSITION shapes never select anyone from this list, so an empty list is returned.
            case TypeDefine.DEFINE_AOE_TYPE.POSITION:
                return targetList;
        }

        bool bSearch = false;
        for (int i = 0; i < XEntityManager.Instance._entityList.Count; ++i)
        {
            XRootEntity target = XEntityManager.Instance._entityList[i];
            if (target == null)
                continue;
            switch ((int)aoetype)
            {
                // CROSSHAIR selects every entity, so only the angle and wall checks narrow it
                // down. COLLIDER selects none, and unlisted shapes skip each entity.
                case TypeDefine.DEFINE_AOE_TYPE.CROSSHAIR:
                    bSearch = true;
                    break;
                case TypeDefine.DEFINE_AOE_TYPE.CIRCLE_1:
                    bSearch = CheckInBoundary(transform.position, target, r_1);
                    break;
                case TypeDefine.DEFINE_AOE_TYPE.CIRCLE_2:
                    bSearch = CheckInBoundary(transform.position, target, r_2);
                    break;
                case TypeDefine.DEFINE_AOE_TYPE.RECTANGLE:
                    bSearch = boundsAOE.Contains(target.transform.position);
                    break;
                case TypeDefine.DEFINE_AOE_TYPE.COLLIDER:
                    bSearch = false;
                    break;
                case TypeDefine.DEFINE_AOE_TYPE.SQUARE:
                    bSearch = boundsAOE.Contains(target.transform.position);
                    break;

                case TypeDefine.DEFINE_AOE_TYPE.NONE:
                    bSearch = CheckInBoundary(transform.position, target, r_1);
                    break;

                default:
                    continue;
            }

            // Grenade commands also treat the target side's object layer as possible cover in
            // CheckPierceWall.
            if (!bSearch || !CheckAngle(target.gameObject, transform, dot) || (!isPierceWall && !CheckPierceWall(transform.position, target, type == TypeDefine.DEFINE_COMMAND_TYPE.DMG_GRENADE)))
                continue;

            targetList.Add(new XAOEEntity(target, TypeDefine.DAMAGE_TYPE.NONE));
        }
        return targetList;
    }
    /// <summary>
    /// Tests line of sight from a point 0.1 above the caster to the target. Up to three rays aim at
    /// the target's height, at 0.1 up and at 1.5 up, and the test passes as soon as one of them is
    /// clear.
    /// </summary>
    public static bool CheckPierceWall(Vector3 caster, XRootEntity target, bool isGrenade = false)
    {
        int hitLayer = GameDesignDataExtend.GetLayerMask(eLayer.wall);
        // For grenades, rays also hit the object layer of the target's side, but such hits block
        // only when tagged BlockShield.
        if (isGrenade)
            hitLayer |= target.IsEnemy ? GameDesignDataExtend.GetLayerMask(eLayer.object_enemy) : GameDesignDataExtend.GetLayerMask(eLayer.object_ally);

        Vector3 position = caster;
        position.y += 0.1f;

        Vector3 direction = target.transform.position;
        // Each ray's length is the vector's magnitude, so colliders behind the aimed point are not
        // reported.
        direction.y += target.height;
        direction -= position;

        bool isBlock = false;
        if (mRayHits == null)
            mRayHits = new RaycastHit[20];
        int hitCnt = Physics.RaycastNonAlloc(position, direction.normalized, mRayHits, Vector3.Magnitude(direction), hitLayer);
        for(int i = 0; i < hitCnt; ++i)
        {
            GameObject hit = mRayHits[i].collider.gameObject;
            // Hits on the target's own collider are ignored. Only the wall layer or the
            // BlockShield tag count as blocking.
            if (hit == target.gameObject)
                continue;
            if (hit.layer == GameDesignDataExtend.GetLayer(eLayer.wall) || 
                hit.tag.Equals("BlockShield"))
            {
                isBlock = true;
                break;
            }
        }
        if (!isBlock)
            return true;

        direction = target.transform.position;
        direction.y += 0.1f;
        direction -= position;

        isBlock = false;
        hitCnt = Physics.RaycastNonAlloc(position, direction.normalized, mRayHits, Vector3.Magnitude(direction), hitLayer);
        for (int i = 0; i < hitCnt; ++i)
        {
            GameObject hit = mRayHits[i].collider.gameObject;
            if (hit == target.gameObject)
                continue;
            if (hit.layer == GameDesignDataExtend.GetLayer(eLayer.wall) ||
                hit.tag.Equals("BlockShield"))
            {
                isBlock = true;
                break;
            }
        }
        if (!isBlock)
            return true;

        direction = target.transform.position;
        direction.y += 1.5f;
        direction -= position;

        isBlock = false;
        hitCnt = Physics.RaycastNonAlloc(position, direction.normalized, mRayHits, Vector3.Magnitude(direction), hitLayer);
        for (int i = 0; i < hitCnt; ++i)
        {
            GameObject hit = mRayHits[i].collider.gameObject;
            if (hit == target.gameObject)
                continue;
            if (hit.layer == GameDesignDataExtend.GetLayer(eLayer.wall) ||
                hit.tag.Equals("BlockShield"))
            {
                isBlock = true;
                break;
            }
        }
        if (!isBlock)
            return true;

        return false;
    }

    /// <summary>
    /// Passes if any flag in checkType fits how caster and target relate. TARGET_NONE passes
    /// everything, even null entities. For example, ENEMY alone accepts an ACTOR on another team
    /// and rejects objects and structures.
    /// </summary>
    public static bool CheckTargetType(XRootEntity caster, XRootEntity target, uint checkType)
    {
        if (checkType == (uint)TypeDefine.DEFINE_TARGET.TARGET_NONE)
            return true;

        if (caster == null || target == null)
            return false;

        // SELF compares references; ALLY also accepts the caster itself, as it is an ACTOR on its
        // own team.
        if ((checkType & (uint)TypeDefine.DEFINE_TARGET.TARGET_SELF) > 0 && caster == target)
            return true;
        if ((checkType & (uint)TypeDefine.DEFINE_TARGET.TARGET_ALLY) > 0 && target.entityType == TypeDefine.OBJECT_TYPE.ACTOR && caster.TeamType == target.TeamType)
            return true;
        if ((checkType & (uint)TypeDefine.DEFINE_TARGET.TARGET_ENEMY) > 0 && target.entityType == TypeDefine.OBJECT_TYPE.ACTOR && caster.TeamType != target.TeamType)
            return true;

        if ((checkType & (uint)TypeDefine.DEFINE_TARGET.TARGET_OBJECT_SELF) > 0 && target.entityType == TypeDefine.OBJECT_TYPE.OBJECT && caster.TeamType == target.TeamType)
            return true;
        if ((checkType & (uint)TypeDefine.DEFINE_TARGET.TARGET_OBJECT_ENEMY) > 0 && target.entityType == TypeDefine.OBJECT_TYPE.OBJECT && caster.TeamType != target.TeamType)
            return true;

        if ((checkType & (uint)TypeDefine.DEFINE_TARGET.TARGET_STRUCTURE_SELF) > 0 && target.entityType == TypeDefine.OBJECT_TYPE.STRUCTURE && caster.TeamType == target.TeamType)
            return true;
        if ((checkType & (uint)TypeDefine.DEFINE_TARGET.TARGET_STRUCTURE_ENEMY) > 0 && target.entityType == TypeDefine.OBJECT_TYPE.STRUCTURE && caster.TeamType != target.TeamType)
            return true;

        return false;
    }
    /// <summary>
    /// For PLAYER_DEAD, a value of 1 requires a dead target and any other value requires a living
    /// one. Every other condition type passes.
    /// </summary>
    public static bool CheckCondition(XRootEntity target, TypeDefine.DEFINE_CONDITION_TYPE conditionType, float conditionValue)
    {
        switch ((int)conditionType)
        {
            case TypeDefine.DEFINE_CONDITION_TYPE.PLAYER_DEAD:
                if (target.IsDead != (conditionValue == 1f))
                    return false;
                break;
        }

        return true;
    }
    /// <summary>
    /// Compares the forward vector with the flattened direction to the target against dot; a dot of
    /// -1 or less turns the test off. For example, dot 0.5 keeps only targets within 60 degrees of
    /// forward, strictly.
    /// </summary>
    public static bool CheckAngle(GameObject target, Transform transform, float dot)
    {
        if (dot <= -1f)
            return true;
        return Vector3.Dot(transform.forward, Vector3.Normalize(new Vector3(target.transform.position.x, 0, target.transform.position.z) - new Vector3(transform.position.x, 0, transform.position.z))) > dot;
    }

    /// <summary>
    /// Returns null when no buff row exists for the code and level. The nested update value is
    /// built with action id 0 and action code 0.
    /// </summary>
    public static XBuffInterValue MakeBuffInterVal(XRootEntity target, XRootEntity casterEntity, ushort buffId,
        TypeDefine.BUFF_CODE buffCode, TypeDefine.ITEM_CODE itemCode, TypeDefine.ACTION_TYPE actionType, short buffLevel, Vector3 targetPos, Vector3 targetRot)
    {
        GameDesignData.BUFF_Table.Row buffTable = XTableManager.TableBuff.Get(buffCode, buffLevel);
        if (buffTable == null)
            return null;

        XBuffInterValue buffInter = new XBuffInterValue();
        buffInter.buffID = buffId;
        buffInter.buffTable = buffTable;
        buffInter.itemCode = itemCode;
        buffInter.caster = casterEntity;
        buffInter.targetPos = targetPos;
        buffInter.targetRot = targetRot;
        buffInter.isPassive = actionType == TypeDefine.ACTION_TYPE.PASSIVE;
        buffInter.updateValue = MakeUpdateValue(target, casterEntity, 0, itemCode, (TypeDefine.ACTION_CODE)0, buffLevel);

        return buffInter;
    }
    /// <summary>
    /// The start and target positions are both the target's current position; actionTable is looked
    /// up from the given code and level.
    /// </summary>
    public static XValue MakeUpdateValue(XRootEntity target, XRootEntity casterEntity, ushort actionId = 0, TypeDefine.ITEM_CODE itemCode = default, TypeDefine.ACTION_CODE code = default, short level = 0)
    {
        XValue updateValue = new XValue();
        updateValue.fxID = 2000;
        updateValue.actionID = actionId;
        updateValue.itemCode = itemCode;
        updateValue.actionCode = code;
        updateValue.actionLevel = level;
        updateValue.actionTable = XTableManager.TableAction.Get(code, level);
        updateValue.casterEntity = casterEntity;
        updateValue.targetEntity = target;
        updateValue.StartPosition = target.transform.position;
        updateValue.TargetPosition = target.transform.position;

        return updateValue;
    }

    /// <summary>
    /// Load callback for ObjectSpawn. Each value is read back under the key that ObjectSpawn stored
    /// it with, so the types stored there and the casts here must match.
    /// </summary>
    private void LoadSpawnObject(realData_t _data)
    {
        if (_data.asset == null)
            return;

        XRootEntity caster = (XRootEntity)_data.Get("caster");
        TypeDefine.TEAM team = (TypeDefine.TEAM)_data.Get("team");
        TypeDefine.ITEM_CODE spawnItem = (TypeDefine.ITEM_CODE)(int)_data.Get("spawnItem");
        GameDesignData.ITEM_Table.Row _itemTable = (GameDesignData.ITEM_Table.Row)_data.Get("itemTable");
        ushort objectId = (ushort)_data.Get("objID");
        Vector3 pos = (Vector3)_data.Get("pos");
        Vector3 rot = (Vector3)_data.Get("rot");
        List<TypeDefine.Vector3D> subPos = (List<TypeDefine.Vector3D>)_data.Get("subPos");
        List<TypeDefine.Vector3D> subRot = (List<TypeDefine.Vector3D>)_data.Get("subRot");

        // The object comes through ActionData, so XActionData must be loaded before any spawn
        // completes.
        GameObject curobj = ActionData.GetMPObject(_data.asset, true);
        curobj.transform.parent = XGroup.Instance.transform;
        curobj.transform.position = pos;
        curobj.transform.rotation = Quaternion.Euler(rot);

        // Only objects with an XGearObject component get their parameters and join the entity
        // manager; other objects are placed but not tracked.
        XGearObject spawnObj = curobj.GetComponent<XGearObject>();
        if(spawnObj != null)
        {
            spawnObj.SetParameter(objectId, caster, spawnItem, _itemTable, pos, rot, team, subPos, subRot);

            XEntityManager.Instance.InsertEntity(spawnObj);
        }
    }
    /// <summary>
    /// Starts loading a spawned object's resource, found through its item row's RESOURCE_1. An
    /// owner of 0 keeps the given team. A non-zero owner that cannot be found cancels the spawn,
    /// and a found owner replaces team with its own.
    /// </summary>
    public void ObjectSpawn(int spawnItem, int code, byte level, ushort objID, ushort owner, Vector3 pos, Vector3 rot, TypeDefine.TEAM team, List<TypeDefine.Vector3D> subPos = null, List<TypeDefine.Vector3D> subRot = null)
    {
        XRootEntity caster = null;
        if(owner != 0)
        {
            caster = XEntityManager.Instance.GetEntity(owner);
            if (caster == null)
                return;
            team = caster.TeamType;
        }
        GameDesignData.ITEM_Table.Row _itemTable = XTableManager.GetItemTable((TypeDefine.ITEM_CODE)code, level);
        if (_itemTable == null)
            return;
        GameDesignData.RESOURCE_Table.Row resTable = XTableManager.TableResource.Get(_itemTable.RESOURCE_1);
        if (resTable == null)
            return;

        load_t _load = new load_t(gameObject, LoadSpawnObject, resTable);
        _load.Put("caster", caster);
        _load.Put("team", team);
        _load.Put("spawnItem", spawnItem);
        _load.Put("itemTable", _itemTable);
        _load.Put("objID", objID);
        _load.Put("pos", pos);
        _load.Put("rot", rot);
        _load.Put("subPos", subPos);
        _load.Put("subRot", subRot);

        XUpdateManager.Open(_load);
    }
    /// <summary>
    /// Removes the entity from the manager before destroying it. Gear objects handle their own
    /// teardown, and other entities have their GameObject destroyed.
    /// </summary>
    public void ObjectDespawn(ushort id, ushort owner = 0)
    {
        XRootEntity entity = XEntityManager.Instance.GetEntity(id);
        if (entity == null)
            return;
        XEntityManager.Instance.RemoveEntity(id);
        XGearObject spawnObj = entity.GetComponent<XGearObject>();
        if(spawnObj != null)
        {
            spawnObj.DestroyGearObject();
        }
        else
        {
            Destroy(entity.gameObject);
        }
    }
    /// <summary>
    /// Passes an activate or execute request to a spawned gear object; entities without XGearObject
    /// are ignored.
    /// </summary>
    public void ObjectExecute(ushort id, bool active, ushort delay)
    {
        XRootEntity entity = XEntityManager.Instance.GetEntity(id);
        if (entity == null)
            return;

        XGearObject spawnObj = entity.GetComponent<XGearObject>();
        if (spawnObj != null)
            spawnObj.ExecuteObject(active, delay);
    }

    /// <summary>
    /// Applies a confirmed active action to its caster: animation, gear, sound and gear action. It
    /// then creates an XActionActive object holding the action's data and updates stack or cooldown
    /// counts. Returns null for passive actions or unknown codes.
    /// </summary>
    public static XActionActive ActionAdd(TypeDefine.ITEM_CODE itemCode, GameDesignData.ACTION_Table.Row actionTable, XRootEntity caster, ref TypeDefine.ActionTargetInfo targetInfo, ushort actionId = 0)
    {
        if (actionTable == null || actionTable.TYPE == TypeDefine.ACTION_TYPE.PASSIVE)
            return null;

        XActionProperty property = FindProperty(actionTable.CODE);
        if (property == null)
            return null;

        if (property.m_useHoldAnimation)
        {
            if (caster.property != null)
                caster.property.skillShot = true;
        }
        else if (!caster.myHero)
        {
            XCastAction castingAction = new XCastAction();
            castingAction.SetAction(itemCode, property, actionTable);
            caster.SwitchGearWeapon(castingAction);
            if (caster.property != null)
                caster.property.eUpperState = property.m_animState;
        }
        XSoundManager.Instance.PlayFXSound(caster.IsEnemy ? property.m_audioEnemy : property.m_audioAlly, true, Vector3.zero, eSoundLayer.FirstPriority, 1f);

        caster.StartGearAction(ref targetInfo, actionId);

        GameObject activeObj = new GameObject("action_" + property.m_actionCode);
        XActionActive actionActive = activeObj.AddComponent<XActionActive>();

        if(XGroup.Instance != null)
            activeObj.transform.parent = XGroup.Instance.transform;
        // The target comes from the packet's target id and the position from its install position,
        // which are filled in only for TARGET or construct TRIGGER uses.
        XRootEntity target = XEntityManager.Instance.GetEntity(targetInfo.m_targetInfo.m_id);
        Vector3 targetPos = targetInfo.m_installPos.ToVector3();

        actionActive.itemCode = itemCode;
        actionActive.actionId = actionId;
        actionActive.actionTable = actionTable;
        actionActive.actionProperty = property;
        actionActive.casterEntity = caster;
        actionActive.targetEntity = target;
        actionActive.targetPosition = targetPos;
        actionActive.targetInfo = targetInfo;

        // In game mode NONE, online, for an actor, a use either spends a stack or empties the gear
        // slot. In every other case it goes through ActionCooltime.
        if(BSM_NetClient.Instance.gameMode == TypeDefine.DEFINE_GAME_MODE.NONE && caster.entityType == TypeDefine.OBJECT_TYPE.ACTOR && !BSM_NetClient.Instance.SingleMode)
        {
            int hero = 0;
            for (int i = 0; i < caster.equipAction.Length; ++i)
            {
                // The slot is found by comparing table row references. If no slot matches, slot 0
                // is used.
                if (caster.equipAction[i] == actionTable)
                {
                    hero = i;
                    break;
                }
            }
            if (caster.actionStackCount[hero] > 1)
                caster.actionStackCount[hero]--;
            else
            {
                XEntity heroEntity = caster as XEntity;
                if(heroEntity != null)
                    heroEntity.ChangeGear(TypeDefine.ITEM_CODE.NONE, 1, hero);
            }
        }
        else
        {
            ActionCooltime(caster, actionTable);
        }
        // With a 1.3-second total animation, the action delay clears after 1.3 s and actions stay
        // blocked for 1.5 s.
        caster.clearActionDelay = property.totalAnimTime;
        caster.actionBlockTime = property.totalAnimTime + 0.2f;

        return actionActive;
    }
    /// <summary>
    /// Registers an effect in ActionData's list so that RemoveGearFx and DestroyGearFx can find it
    /// by action and fx id.
    /// </summary>
    public static void InsertGearFx(NcEffectBehaviour inter)
    {
        if (ActionData == null || inter == null)
            return;

        ActionData.gearFxList.Add(inter);
    }
    /// <summary>
    /// Removes every entry matching both ids. It walks backwards so that RemoveAt does not shift
    /// entries it has not yet checked.
    /// </summary>
    public static void RemoveGearFx(ushort actionID, ushort fxID)
    {
        if (ActionData == null)
            return;

        for (int i = ActionData.gearFxList.Count - 1; i >= 0; --i)
        {
            if (ActionData.gearFxList[i] == null || ActionData.gearFxList[i].m_updateValue == null)
                continue;
            if (ActionData.gearFxList[i].m_updateValue.actionID != actionID || ActionData.gearFxList[i].m_updateValue.fxID != fxID)
                continue;

            ActionData.gearFxList.RemoveAt(i);
        }
    }
    /// <summary>
    /// Handles only the last-added entry matching both ids and then returns. If the effect's caster
    /// is the local hero, a finish packet goes out before the object is released.
    /// </summary>
    public static void DestroyGearFx(int actionID, ushort fxID)
    {
        if (ActionData == null)
            return;

        for (int i = ActionData.gearFxList.Count - 1; i >= 0; --i)
        {
            NcEffectBehaviour inter = ActionData.gearFxList[i];

            if (inter == null || inter.m_updateValue == null)
                continue;
            if (inter.m_updateValue.actionID != actionID || inter.m_updateValue.fxID != fxID)
                continue;

            if(inter.m_updateValue.casterEntity != null && inter.m_updateValue.casterEntity.myHero)
            {
                BSM_NetClient.Instance.Sender.Send_Finish_Action(inter.m_updateValue.casterEntity, inter.m_updateValue.actionID);
            }

            GameDesignDataExtend.ReleaseMPObject(inter.gameObject);

            return;
        }
    }
    /// <summary>
    /// Shared buffer for the camera-ray target search; its 20 slots limit how many hits one ray can
    /// report.
    /// </summary>
    static RaycastHit[] rayHits = new RaycastHit[20];
    /// <summary>
    /// Scratch value shared by the CheckInBoundary overloads.
    /// </summary>
    static float tmpVal = 0f;

    /// <summary>
    /// The entity overloads turn positions into a squared distance and pass on the target's radius,
    /// so no square root is taken.
    /// </summary>
    public static bool CheckInBoundary(XEntity attaker, XRootEntity target, float range)
    {
        if (attaker == null || target == null)
            return false;
        tmpVal = Vector3.SqrMagnitude(attaker.transform.position - target.transform.position);
        return CheckInBoundary(tmpVal, range, target.radius);
    }
    public static bool CheckInBoundary(Vector3 center, XRootEntity target, float range)
    {
        if (target == null)
            return false;
        tmpVal = Vector3.SqrMagnitude(center - target.transform.position);
        return CheckInBoundary(tmpVal, range, target.radius);
    }
    public static bool CheckInBoundary(float sqrTargetDist, float range, XRootEntity target)
    {
        if (target == null)
            return false;
        return CheckInBoundary(sqrTargetDist, range, target.radius);
    }
    /// <summary>
    /// The target's radius is added to the range before squaring. For example, range 5 and radius
    /// 0.5 accept a squared distance of up to 30.25.
    /// </summary>
    public static bool CheckInBoundary(float sqrTargetDist, float range, float radius)
    {
        tmpVal = range + radius;
        return sqrTargetDist <= tmpVal * tmpVal;
    }
    /// <summary>
    /// Point check with no radius: a squared distance of 25 is inside range 5.
    /// </summary>
    public static bool CheckInBoundary(float sqrTargetDist, float range)
    {
        return sqrTargetDist <= range * range;
    }
}
