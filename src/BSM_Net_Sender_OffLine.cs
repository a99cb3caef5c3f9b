/*
 * Most of these methods replay the host's side of the network protocol locally. Each builds the
 * host-to-client packet the host would reply with and hands it straight to the matching Handle_
 * method on BSM_NetClient.Instance. Shots and commands work out damage here: shots use
 * ServerDamage, commands use the command table, and a fixed 1500 HP base applies unless bUseDead
 * is set. Spawned objects, timed buffs and pending respawns are kept in lists with durations in
 * seconds. UpdateBuff and UpdateRespawn must be called every frame to count those durations down
 * with Time.deltaTime and emit the despawn and respawn packets. buffID is one counter shared by
 * object spawns and buff targets.
 */
using UnityEngine;
using System.Collections.Generic;
using TypeDefine;
using RenleVex;

public class BSM_Net_Sender_OffLine : BSM_Net_Sender
{
    /// <summary>
    /// Pending respawns. UpdateRespawn counts them down and handles at most one expired entry per
    /// call.
    /// </summary>
    List<XSpawn> respawnList = new List<XSpawn>();
    /// <summary>
    /// Objects spawned by Send_Execute_Command; each entry's buffId holds the spawned object's id,
    /// so UpdateBuff can despawn it when its duration reaches zero.
    /// </summary>
    List<XSpawn> spawnList = new List<XSpawn>();
    /// <summary>
    /// Id counter starting at 1000. It is bumped before each object spawn and once per buff target
    /// in Send_Buff, so objects and buffs draw ids from one sequence. Being a ushort, it wraps to 0
    /// after 65535.
    /// </summary>
    ushort buffID = 1000;

    /// <summary>
    /// Non-heal buffs still active, each with its remaining time in seconds; UpdateBuff removes
    /// them and sends the despawn.
    /// </summary>
    List<XBuffEffect> buffList = new List<XBuffEffect>();

    /// <summary>
    /// When false, damage packets report HP as 1500 minus the damage instead of the target's
    /// current HP minus the damage.
    /// </summary>
    public static bool bUseDead = false;

    /// <summary>
    /// A timed entry; duration is in seconds and is reduced by Time.deltaTime each frame until it
    /// reaches zero or below.
    /// </summary>
    class XSpawn
    {
        public ushort buffId;
        public ObjectInfo owner;
        public float duration;

        public XSpawn() { }
        public XSpawn(ushort _buffId, ObjectInfo _owner, float _duration)
        {
            buffId = _buffId;
            owner = _owner;
            duration = _duration;
        }
    }

    /// <summary>
    /// Holds what UpdateBuff needs to repeat in the despawn packet: the buff id, target and level,
    /// plus the remaining time in seconds.
    /// </summary>
    class XBuffEffect
    {
        public ushort buffId;
        public BUFF_CODE buffCode;
        public short buffLevel;
        public ObjectInfo target;
        public float duration;
        public XBuffEffect() { }
        public XBuffEffect(ushort _buffId, BUFF_CODE _buffCode, short _buffLevel, ObjectInfo _target, float _duration)
        {
            buffId = _buffId;
            buffCode = _buffCode;
            buffLevel = _buffLevel;
            target = _target;
            duration = _duration;
        }
    }

    public BSM_Net_Sender_OffLine()
    {
    }

    /// <summary>
    /// Loops the move straight back into the client handler as if the host had broadcast it.
    /// </summary>
    public override void Send_Move_Info(OBJECT_TYPE objType, ushort index, Vector3 position, Vector3 rotation)
    {
        MoveInfo info = new MoveInfo(new ObjectInfo(objType, index), position.ToVector3D(), rotation.ToVector3D());
        BSM_NetClient.Instance.Handle_HS_C_MOVE(new PKT_HS_C_MOVE(ref info));
    }

    public override void Send_Fix_Move(OBJECT_TYPE objType, ushort index, Vector3 position, Vector3 rotation)
    {
        MoveInfo info = new MoveInfo(new ObjectInfo(objType, index), position.ToVector3D(), rotation.ToVector3D());
        BSM_NetClient.Instance.Handle_HS_C_FIX_MOVE(new PKT_HS_C_FIX_MOVE(ref info));
    }

    /// <summary>
    /// Echoes the shot, then builds one damage packet per picked object. If the item table has no
    /// row for the code and level, nothing is sent at all, not even the shot echo.
    /// </summary>
    public override void Send_Shot_Info(OBJECT_TYPE objType, ushort shooterIndex, ITEM_CODE itemCode, byte itemLevel, List<PickObject> pickObjectList, Vector3 position, Vector3 forward)
    {
        var itemTable = XTableManager.GetItemTable(itemCode, itemLevel);
        if (itemTable == null)
            return;

        ObjectInfo shooter = new ObjectInfo(objType, shooterIndex);
        Vector3D shotPos = position.ToVector3D();
        Vector3D shotFwd = forward.ToVector3D();

        var d = new PKT_HS_C_SHOT(ref shooter, ref itemCode, ref itemLevel, ref shotPos, ref shotFwd, pickObjectList);
        BSM_NetClient.Instance.Handle_HS_C_SHOT(d);

        short actDamage = 0;

        ushort target_idx = 0;
        ushort target_hp = 0;

        for (int i = 0; i < pickObjectList.Count; ++i)
        {
            target_idx = pickObjectList[i].m_objectInfo.m_id;


            // GetEntity's result is tested as a bool, so picked objects without a live entity are
            // skipped before their HP is read.
            if (!XEntityManager.Instance.GetEntity(target_idx))
                continue;

            target_hp = (ushort)XEntityManager.Instance.GetEntity(target_idx).status.HP;


            PKT_HS_C_DAMAGE pkt = new PKT_HS_C_DAMAGE();
            pkt.m_damageType = pickObjectList[i].m_damageType;
            pkt.m_hitType = pickObjectList[i].m_hitType;
            pkt.m_shooter = shooter;
            pkt.m_target = pickObjectList[i].m_objectInfo;

            var entity = XEntityManager.Instance.GetEntity(target_idx);

            // Targets in god mode take 0. Everyone else gets ServerDamage for the hit part,
            // measured from the shot origin to the target's transform position.
            pkt.m_damage = entity.IsGodMode ? (short)0 : ServerDamage(position, entity.transform.position, itemTable, pickObjectList[i].m_damageType);

            if (bUseDead)
                pkt.m_currentHp = (short)(target_hp - pkt.m_damage);
            else
                pkt.m_currentHp = (short)(1500 - pkt.m_damage);
            // HP is floored at 1. For example, with bUseDead false and 1600 damage, 1500 - 1600 =
            // -100 becomes 1.
            pkt.m_currentHp = (short)Mathf.Max(1, pkt.m_currentHp);

            // The handler also receives the world distance from the shot origin to the target.
            BSM_NetClient.Instance.Handle_HS_C_DAMAGE(pkt, Vector3.Distance(position, entity.transform.position));

            actDamage += pkt.m_damage;

            if (pkt.m_currentHp <= 0)
            {
                var info = new XSpawn(0, pkt.m_target, 5f);
                respawnList.Add(info);
            }
        }

        // Only multi-target shots with positive total damage are recorded in the in-game UI's
        // death info. The recorded target is the first XEntity in the entity list whose team
        // differs from the shooter's.
        if (1 < pickObjectList.Count && 0 < actDamage)
        {
            var uiCtrl = XUIManager.Instance.GetUIUnit(UI_CODE.IngameController) as XUIIngameController;
            if (uiCtrl != null)
            {
                var shooter2 = XEntityManager.Instance.GetEntity(shooterIndex);
                var target = XEntityManager.Instance._entityList.Find(i =>
                {
                    if (i is XEntity == false)
                        return false;

                    if (i.TeamType == shooter2.TeamType)
                        return false;

                    return true;
                });
                uiCtrl.deathInfo.AddDamageInfo(shooter2, target, actDamage, Vector3.Distance(shooter2.transform.position, target.transform.position));
            }
        }
    }

    /// <summary>
    /// Interpolates between a reduced damage and the full table damage using distance in hundredths
    /// of a world unit. Example: tbDamage 100, DAMAGE_RATE 50, so minDamage is 50. With min range
    /// 1000, max range 3000 and dist 2000, rate = (1000-2000)/(1000-3000) = 0.5, giving 50 + 50*0.5
    /// = 75. A dist of 1000 or less clamps rate to 0 and yields 50.
    /// </summary>
    public static short GetDamage(Vector3 shooterPos, Vector3 targetPos, GameDesignData.ITEM_Table.Row tblItem, DAMAGE_TYPE damageType)
    {
        short damTar = 0;
        int dist = (int)((shooterPos - targetPos) * 100).magnitude;
        int minRange = tblItem.DAMAGE_MIN_RANGE;
        int maxRange = tblItem.DAMAGE_MAX_RANGE;

        short tbDamage = 0;
        switch (damageType)
        {
            case DAMAGE_TYPE.SHOT_HEAD:
                {
                    tbDamage = tblItem.HEADSHOT_DAMAGE;
                }
                break;
            case DAMAGE_TYPE.SHOT_UPPER_BODY:
                {
                    tbDamage = tblItem.CHEST_DAMAGE;
                }
                break;
            default:
                {
                    tbDamage = tblItem.DAMAGE;
                }
                break;
        }

        // DAMAGE_RATE is a percentage of the hit-part damage, truncated to short.
        short minDamage = (short)(tbDamage * tblItem.DAMAGE_RATE * 0.01f);
        float rate = (float)(minRange - dist) / (float)(minRange - maxRange);

        damTar = (short)((float)minDamage + ((float)tbDamage - (float)minDamage) * Mathf.Clamp01(rate));

        return damTar;
    }

    /// <summary>
    /// Works on squared distances in hundredths of a unit, avoiding a square root. DAMAGE_MAX_RANGE
    /// squared is the inner bound: full damage up to it, a linear drop in squared distance down to
    /// DAMAGE_RATE percent at DAMAGE_MIN_RANGE squared, and that percentage beyond.
    /// </summary>
    public static short ServerDamage(Vector3 shooterPos, Vector3 targetPos, GameDesignData.ITEM_Table.Row itemData, DAMAGE_TYPE damageType)
    {
        var realDamage = default(short);

        switch (damageType)
        {
            case DAMAGE_TYPE.SHOT_HEAD: realDamage = itemData.HEADSHOT_DAMAGE; break;
            case DAMAGE_TYPE.SHOT_UPPER_BODY: realDamage = itemData.CHEST_DAMAGE; break;
            default: realDamage = itemData.DAMAGE; break;
        }

        // Example: MAX_RANGE 1000 gives maxLength 1,000,000, and MIN_RANGE 2000 gives minLength
        // 4,000,000.
        var maxLength = itemData.DAMAGE_MAX_RANGE * itemData.DAMAGE_MAX_RANGE;
        var minLength = itemData.DAMAGE_MIN_RANGE * itemData.DAMAGE_MIN_RANGE;
        var rangeRate = itemData.DAMAGE_RATE * 0.01f;

        var lengthSqr = (int)((shooterPos - targetPos) * 100).sqrMagnitude;

        // Equal ranges give a hard step: full damage up to the range, the rate-scaled damage
        // beyond it.
        if (maxLength == minLength)
        {
            if (minLength < lengthSqr)
            {
                realDamage = (short)(realDamage * rangeRate);
            }
        }
        else if (maxLength < lengthSqr && lengthSqr <= minLength)
        {
            realDamage -= (short)((float)realDamage * (1f - rangeRate) * (float)(lengthSqr - maxLength) / (float)(minLength - maxLength));
        }
        else if (minLength < lengthSqr)
        {
            realDamage = (short)(realDamage * rangeRate);
        }

        return realDamage;
    }

    /// <summary>
    /// Call once per frame. Timers tick in list order, but the loop stops at the first expired
    /// entry, so later entries are not decremented that frame. RemoveAt followed by break means no
    /// index is skipped.
    /// </summary>
    public void UpdateRespawn()
    {
        for (int i = 0; i < respawnList.Count; ++i)
        {
            respawnList[i].duration -= Time.deltaTime;
            if (respawnList[i].duration <= 0f)
            {
                var entity = XEntityManager.Instance.GetEntity(respawnList[i].owner.m_id);
                // A respawn is sent only if the entity still exists and is still dead. It always
                // uses blue spawn point 0, with current and maximum HP taken from the entity's
                // table HP.
                if (entity != null && entity.IsDead)
                {
                    var tr = XGroup.Instance.GetBlue(0);
                    if (tr != null)
                    {
                        var d = new PKT_HS_C_RESPAWN();
                        d.m_respawnInfo = new RespawnInfo(
                            respawnList[i].owner.m_id,
                            tr.position.ToVector3D(), tr.eulerAngles.ToVector3D(), 
                            entity.table.HP, entity.table.HP, 0, 0);
                        BSM_NetClient.Instance.Handle_HS_C_RESPAWN(d);
                    }
                }

                // The entry is dropped even when no respawn packet was sent, for example when the
                // target was already alive or no spawn point was found.
                respawnList.RemoveAt(i);
                break;
            }
        }
    }

    /// <summary>
    /// Always reports success with action id 0 back to the client.
    /// </summary>
    public override void Send_Cast_Action(XRootEntity caster, ACTION_CODE actionCode, ITEM_CODE itemCode, short level)
    {
        var res = ELRATIA_Result.CAST_ACTION__SUCCESS;
        var actionId = (ushort)0;
        var actorId = caster.index;

        var d = new PKT_HS_C_CAST_ACTION(ref res, ref actorId, ref actionCode, ref itemCode, ref actionId, ref level);
        BSM_NetClient.Instance.Handle_HS_C_CAST_ACTION(d);
    }

    /// <summary>
    /// Echoes the action as a success with third-party info and action id both 0, passing the
    /// caller's target info through unchanged.
    /// </summary>
    public override void Send_Use_Action(XRootEntity caster, ACTION_CODE actionCode, ITEM_CODE actionItem, Vector3D pos, Vector3D rot, ref ActionTargetInfo targetInfo, short level)
    {
        var res = ELRATIA_Result.USE_ACTION__SUCCESS;
        var objInfo = new ObjectInfo(caster.entityType, caster.index);

        ushort thirdPartyInfo = 0;
        var actionId = (ushort)0;

        PKT_HS_C_USE_ACTION d = new PKT_HS_C_USE_ACTION(ref res, ref objInfo, ref thirdPartyInfo, ref actionCode, ref actionItem, ref actionId, ref pos, ref rot, ref targetInfo, ref level);
        BSM_NetClient.Instance.Handle_HS_C_USE_ACTION(d);
    }

    /// <summary>
    /// Echoes the command, then applies its table row: damage, an optional object spawn and up to
    /// three buffs. The row is always looked up at level 1, whatever level is passed.
    /// </summary>
    public override void Send_Execute_Command(XRootEntity caster, ushort actionId, ACTION_CODE actionCode, ushort commandId, Vector3D pos, Vector3D rot, ref CommandTargetInfo targetInfo, short level, ITEM_CODE itemCode)
    {
        var res = ELRATIA_Result.EXECUTE_COMMAND__SUCCESS;
        var objInfo = new ObjectInfo(caster.entityType, caster.index);

        ushort thirdPartyInfo = 0;

        PKT_HS_C_EXECUTE_COMMAND d = new PKT_HS_C_EXECUTE_COMMAND(ref res, ref objInfo, ref thirdPartyInfo, ref actionCode, ref itemCode, ref commandId, ref pos, ref rot, ref targetInfo, ref level);
        BSM_NetClient.Instance.Handle_HS_C_EXECUTE_COMMAND(d);

        GameDesignData.COMMAND_Table.Row rowCommand = XTableManager.TableCommand.Get(actionCode, commandId, 1);
        if (rowCommand == null)
            return;

        // Damage goes only to the first listed target, and only when the row's EFFECT_VALUE is
        // positive.
        if (0 < rowCommand.EFFECT_VALUE && 0 < targetInfo.m_targetList.Count)
        {
            PKT_HS_C_DAMAGE pkt = new PKT_HS_C_DAMAGE();
            pkt.m_damageType = DAMAGE_TYPE.SHOT_BODY;
            pkt.m_hitType = HIT_TYPE.UPPER1;
            pkt.m_shooter = objInfo;
            pkt.m_target = targetInfo.m_targetList[0].m_target;
            if (rowCommand.VALUE_TYPE == DEFINE_VALUE_TYPE.ABSOLUTE)
                pkt.m_damage = (short)rowCommand.EFFECT_VALUE;
            else
                pkt.m_damage = (short)((float)1500 * rowCommand.EFFECT_VALUE * 0.01f);

            pkt.m_currentHp = (short)(1500 - pkt.m_damage);
            // Unlike Send_Shot_Info, HP here is floored at 0 rather than 1.
            pkt.m_currentHp = (short)Mathf.Max(0, pkt.m_currentHp);

            BSM_NetClient.Instance.Handle_HS_C_DAMAGE(pkt, 0f);
        }

        if (rowCommand.SPAWNOBJECT_CODE != ITEM_CODE.NONE)
        {
            var rowSpawn = XTableManager.GetItemTable(rowCommand.SPAWNOBJECT_CODE, 1);
            // Returning here also skips the three Send_Buff calls at the end.
            if (rowSpawn == null)
                return;

            // The new id is taken from the shared counter and later stored in spawnList, so
            // UpdateBuff can despawn this exact object.
            buffID++;
            ITEM_CODE spawnObject = rowCommand.SPAWNOBJECT_CODE;
            // The effect position and rotation are read from the echoed packet's target info.
            Vector3D buffObjEffectPos = d.m_targetInfo.m_effectPos;
            Vector3D buffObjEffectRot = d.m_targetInfo.m_effectRot;
            byte LEVEL = (byte)level;
            OBJECT_TYPE TYPE = OBJECT_TYPE.OBJECT;

            TEAM teamType = caster.TeamType;
            Transform transPortal;
            // Any team other than BLUE uses red portal 0; that portal's transform supplies the
            // single spawn position and rotation.
            if (teamType == TEAM.BLUE)  transPortal = XGroup.Instance.GetBluePortal(0);
            else                        transPortal = XGroup.Instance.GetRedPortal(0);

            List<Vector3D> list_pos = new List<Vector3D>();
            List<Vector3D> list_rot = new List<Vector3D>();
            list_pos.Add(transPortal.position.ToVector3D());
            list_rot.Add(transPortal.rotation.eulerAngles.ToVector3D());

            ITEM_CODE spawnItemCode = ITEM_CODE.NONE;

            var d1 = new PKT_HS_C_SPAWN_OBJECT(ref TYPE, ref buffID,
                ref spawnObject, ref LEVEL, ref objInfo,
                ref buffObjEffectPos, ref buffObjEffectRot, list_pos, list_rot,
                ref teamType, ref spawnItemCode);
            BSM_NetClient.Instance.Handle_HS_C_SPAWN_OBJECT(d1);
            // SPAWN_DURATION is converted from milliseconds to seconds for UpdateBuff's countdown.
            spawnList.Add(new XSpawn(buffID, objInfo, rowSpawn.SPAWN_DURATION * 0.001f));
        }

        // Send_Buff returns early for NONE or ENUM_MAX, so unused buff slots are harmless.
        Send_Buff(rowCommand.BUFF_ID_1, itemCode, level, objInfo, targetInfo, ACTION_TYPE.ACTIVE);
        Send_Buff(rowCommand.BUFF_ID_2, itemCode, level, objInfo, targetInfo, ACTION_TYPE.ACTIVE);
        Send_Buff(rowCommand.BUFF_ID_3, itemCode, level, objInfo, targetInfo, ACTION_TYPE.ACTIVE);
    }

    /// <summary>
    /// Sends one spawn-buff packet covering every target. It then applies the effect to each target
    /// that still has an entity: heal buffs become a resurrect packet, and all other buffs become
    /// an execute packet plus a buffList entry for later despawn.
    /// </summary>
    public void Send_Buff(BUFF_CODE buffCode, ITEM_CODE itemCode, short level, ObjectInfo objInfo, CommandTargetInfo targetInfo, ACTION_TYPE actionType)
    {
        if (buffCode == BUFF_CODE.NONE || buffCode == BUFF_CODE.ENUM_MAX)
            return;

        List<BuffTarget> buffTargetList = new List<BuffTarget>();
        for (int i = 0; i < targetInfo.m_targetList.Count; ++i)
        {
            // The assignment inside the argument bumps buffID and uses the new value, so each
            // target gets its own id. For example, with buffID at 1001 and two targets, the ids
            // are 1002 and 1003.
            buffTargetList.Add(new BuffTarget(
                buffID = (ushort)(buffID + 1),
                targetInfo.m_targetList[i].m_target,
                targetInfo.m_targetList[i].m_targetPos,
                targetInfo.m_targetList[i].m_targetRot
                ));
        }

        Vector3D effectPos = new Vector3D(0, 0, 0);
        Vector3D effectRot = new Vector3D(0, 0, 0);

        var d1 = new PKT_HS_C_SPAWN_BUFF(ref buffCode, ref itemCode, ref objInfo, ref effectPos, ref effectRot, buffTargetList, ref level, ref actionType);
        BSM_NetClient.Instance.Handle_HS_C_SPAWN_BUFF(d1);

        ushort buffId;
        ObjectInfo target;
        int EFFECT_VALUE_01;
        int EFFECT_VALUE_02;

        XRootEntity entity;

        // The buff row is looked up at level 1; level is only forwarded in the packets.
        var info = XTableManager.TableBuff.Get(buffCode, 1);
        for (int i = 0; i < buffTargetList.Count; ++i)
        {
            entity = XEntityManager.Instance.GetEntity(buffTargetList[i].m_target.m_id);
            if (entity == null)
                continue;

            buffId = buffTargetList[i].m_buffId;
            target = buffTargetList[i].m_target;
            EFFECT_VALUE_01 = info.EFFECT_VALUE_01;
            EFFECT_VALUE_02 = info.EFFECT_VALUE_02;

            // HEAL buffs are delivered as a resurrect packet whose HP is the target's HP plus
            // EFFECT_VALUE_02, capped at its MAXHP, after a 500 delay. They are not added to
            // buffList, so they never get a despawn.
            if (info.TYPE == DEFINE_BUFF_TYPE.HEAL)
            {
                Vector3D targetPos = entity.transform.position.ToVector3D();
                Vector3D targetRot = entity.transform.rotation.eulerAngles.ToVector3D();
                short maxHp = (short)entity.status.MAXHP;
                short healValue = (short)Mathf.Min(entity.status.HP + info.EFFECT_VALUE_02, entity.status.MAXHP);
                short extHp = (short)entity.status.ExtHP;
                short zeroValue = 0;
                ushort delay = 500;

                var d3 = new PKT_HS_C_RESURRECT_ACTOR(ref target, ref target, ref targetPos, ref targetRot, ref maxHp, ref zeroValue, ref healValue, ref extHp, ref delay);
                BSM_NetClient.Instance.Handle_HS_C_RESURRECT_ACTOR(d3);
            }
            else
            {
                // MAX_HP buffs send the target's current MAXHP as the second effect value instead
                // of the table's EFFECT_VALUE_02.
                if (info.TYPE == DEFINE_BUFF_TYPE.MAX_HP)
                    EFFECT_VALUE_02 = (int)entity.status.MAXHP;

                var d2 = new PKT_HS_C_EXECUTE_BUFF(ref buffId, ref target, ref EFFECT_VALUE_01, ref EFFECT_VALUE_02, ref level);
                BSM_NetClient.Instance.Handle_HS_C_EXECUTE_BUFF(d2);

                // HOLDING_TIME is converted from milliseconds to seconds.
                buffList.Add(new XBuffEffect(buffId, buffCode, level, target, info.HOLDING_TIME * 0.001f));
            }
        }
    }

    /// <summary>
    /// Call once per frame. Both lists are walked backwards so RemoveAt does not shift unvisited
    /// entries, and every expired entry is handled in the same call.
    /// </summary>
    public void UpdateBuff()
    {
        for (int i = spawnList.Count-1; i >= 0; --i)
        {
            spawnList[i].duration -= Time.deltaTime;
            if (spawnList[i].duration <= 0f)
            {
                var d4 = new PKT_HS_C_DESPAWN_OBJECT(ref spawnList[i].buffId, ref spawnList[i].owner);
                BSM_NetClient.Instance.Handle_HS_C_DESPAWN_OBJECT(d4);
                spawnList.RemoveAt(i);
            }
        }

        // Passed by ref as both effect values of every despawn-buff packet.
        int zero = 0;
        for (int i = buffList.Count - 1; i >= 0; --i)
        {
            buffList[i].duration -= Time.deltaTime;
            if (buffList[i].duration <= 0f)
            {
                ACTION_TYPE actionType = ACTION_TYPE.ACTIVE;
                var d3 = new PKT_HS_C_DESPAWN_BUFF(ref buffList[i].buffId, ref buffList[i].target, ref zero, ref zero, ref buffList[i].buffLevel, ref actionType);
                BSM_NetClient.Instance.Handle_HS_C_DESPAWN_BUFF(d3);
                buffList.RemoveAt(i);
            }
        }
    }

    /// <summary>
    /// Adapts the int codes and the separate position, rotation and target list into the
    /// CommandTargetInfo that Send_Buff expects.
    /// </summary>
    public override void Send_Spawn_Buff(int buffCode, int itemCode, ObjectInfo caster, Vector3D effecPos, Vector3D effectRot, List<CommandTarget> targetList, short level, ACTION_TYPE actionType, ushort cancelBuffId)
    {
        var targetInfo = new CommandTargetInfo(effecPos, effectRot, targetList);

        Send_Buff((BUFF_CODE)buffCode, (ITEM_CODE)itemCode, level, caster, targetInfo, actionType);
    }

    /// <summary>
    /// Echoes the finish locally and also sends it through Net.CAG_Session.
    /// </summary>
    public override void Send_Finish_Action(XRootEntity caster, ushort actionId)
    {
        var res = ELRATIA_Result.FINISH_ACTION__SUCCESS;
        var objInfo = new ObjectInfo(caster.entityType, caster.index);
        var d = new PKT_HS_C_FINISH_ACTION(ref res, ref objInfo, ref actionId);
        BSM_NetClient.Instance.Handle_HS_C_FINISH_ACTION(d);
        Net.CAG_Session.Send(new SND_C_HS_FINISH_ACTION(new ObjectInfo(caster.entityType, caster.index), actionId));
    }

    /// <summary>
    /// Echoes the gear sync back to the client handler unchanged.
    /// </summary>
    public override void Send_Sync_Gear(XRootEntity caster, ushort actionId, ushort syncIndex, ushort syncType)
    {
        var objInfo = new ObjectInfo(caster.entityType, caster.index);
        var d2 = new PKT_HS_C_SYNC_GEAR(ref objInfo, ref actionId, ref syncIndex, ref syncType);
        BSM_NetClient.Instance.Handle_HS_C_SYNC_GEAR(d2);
    }

    /// <summary>
    /// Makes the entity with objectId run the command itself at level 1 with its own table item
    /// code and action id 0. The effect origin is the entity's transform, and the single target is
    /// the one passed in. An unknown id sends nothing.
    /// </summary>
    public override void Send_EAObject_Control(ushort objectId, ACTION_CODE actionCode, ushort commandId, ObjectInfo targetInfo, Vector3D targetPos, Vector3D targetRot, OCCUPYING_AREA area)
    {
        var objMan = XEntityManager.Instance;

        var d = objMan.GetEntity(objectId);
        if (d == null)
            return;

        CommandTargetInfo target = new CommandTargetInfo();
        target.m_effectPos = d.transform.position.ToVector3D();
        target.m_effectRot = d.transform.rotation.eulerAngles.ToVector3D();
        target.m_targetList = new List<CommandTarget>();
        CommandTarget command = new CommandTarget();
        command.m_target = targetInfo;
        command.m_targetPos = targetPos;
        command.m_targetRot = targetRot;
        target.m_targetList.Add(command);

        Send_Execute_Command(d, 0, actionCode, commandId, targetPos, targetRot, ref target, 1, d.table.CODE);
    }

    /// <summary>
    /// The meaning of value depends on the map object's type. For a heal pack it is the heal
    /// amount, used for both value fields. For a random box it is the RANDOMOBJECT_CODE to draw
    /// from. Other types and unknown ids send nothing.
    /// </summary>
    public override void Send_Pick_MapObject(ObjectInfo info, ushort id, short value)
    {
        var mapObject = XGroup.Instance.GetMapObject(id);
        if (mapObject == null)
            return;

        switch (mapObject.TYPE)
        {
            case MAPOBJECT_TYPE.HEALPACK:
            {
                var d = new PKT_HS_C_HEAL(ref id, ref info, ref value, ref value);
                BSM_NetClient.Instance.Handle_HS_C_HEAL(d);
            }
            break;

            case MAPOBJECT_TYPE.RANDOM_BOX:
            {
                var list = XTableManager.TableRandomObject.List.FindAll(i => i.CODE == (RANDOMOBJECT_CODE)value);
                if (list.Count <= 0)
                    return;

                // Random.Range with int bounds excludes the upper bound, so every matching row has
                // an equal chance.
                var obj = list[Random.Range(0, list.Count)];

                var _level = obj.LEVEL;
                var itemCode = obj.ITEM;
                // Random gear always goes to slot GEAR1.
                var slot = ITEM_SLOT.GEAR1;

                var d = new PKT_HS_C_TAKE_RANDOM_GEAR(ref id, ref _level, ref itemCode, ref slot, ref info.m_id);
                BSM_NetClient.Instance.Handle_HS_C_TAKE_RANDOM_GEAR(d);
            }
            break;
        }
    }

    /// <summary>
    /// Echoes the item change to the client handler with the given level and gear flag.
    /// </summary>
    public override void Send_Host_Develop_Change_Item(ushort actorId, ITEM_SLOT slot, ITEM_CODE code, short level = 1, bool enableGear = true)
    {
        var d = new PKT_HS_C_DEVELOP_CHEAT_CHANGE_ITEM(ref actorId, ref slot, ref code, ref level, ref enableGear);
        BSM_NetClient.Instance.Handle_HS_C_DEVELOP_CHEAT_CHANGE_ITEM(d);
    }
}
