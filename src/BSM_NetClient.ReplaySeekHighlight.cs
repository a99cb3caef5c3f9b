/*
 * Rebuilds the match state at a chosen replay time by folding the recorded packets, in order, into
 * a fresh snapshot, and keeps a running highlight score for the local actor. GetSyncListByTime
 * seeds a start-battle packet, flag and map-object lists from the scene's map objects and a
 * default motion per room actor. It then walks replayRecord.packetList, updating per-actor entries
 * through GetActorInfo and SetMoveInfo, spawned objects, buffs, map-object timers, team scores and
 * XEntityManager's shared recordList. AddScore stores timestamped scores in m_HighScoreInfo;
 * GetTotalHighlightScore sums a trailing time window and GetHighlightAllScoreText turns the totals
 * into the in-game label.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using System.Linq;


//-- Common
using TYPE_DEFINE = TypeDefine;
using System;
using System.Text;

public partial class BSM_NetClient : MonoBehaviour, CAG_Packet.AG_C_Global_ReceiveHandle, CGS_Packet.GS_C_Global_ReceiveHandle, RenleVex.HS_C_Global_ReceiveHandle
{
    /// <summary>
    /// Returns the snapshot for `time` by replaying every packet from the start of the record up to
    /// it. It also changes shared state: recordList counters, m_HighScoreInfo.isFirstBlood, and the
    /// active flag of actor GameObjects.
    /// </summary>
    ReplayTimeSyncList GetSyncListByTime(float time)
    {
        ReplayTimeSyncList tempList = new ReplayTimeSyncList();

        RenleVex.PKT_HS_C_START_BATTLE pktStartBattle = new RenleVex.PKT_HS_C_START_BATTLE();

        // When no game-mode row matches gameMode, m_gameLeftTimeInSec is left at its default
        // value.
        GameDesignData.GAMEMODEVALUE_Table.Row metaInfo = XTableManager.TableGameMode.List.Find(x => x.MODE == gameMode);
        if (metaInfo != null)
        {
            // Remaining game time is the mode's limit minus the time elapsed since the replay
            // entered its playing state. For example, a limit of 600 with `time` 130 and playing
            // time 10 gives 480. If `time` runs past the limit, the remaining time is clamped to 0.
            pktStartBattle.m_gameLeftTimeInSec = (uint)Mathf.Max(0f, metaInfo.TIME_LIMIT - (time - replayStatePlayingTime));
        }
        pktStartBattle.m_HideTime = 0;
        // The score list always has three slots. Only slots 1 (red) and 2 (blue) are filled, by
        // HS_C_GAME_SCORE packets, so slot 0 stays 0.
        pktStartBattle.m_score = new List<ushort>();
        for (int i = 0; i < 3; i++)
        {
            pktStartBattle.m_score.Add(0);
        }

        RenleVex.PKT_HS_C_SYNC_LIST syncList = new RenleVex.PKT_HS_C_SYNC_LIST();
        List<TYPE_DEFINE.RoomActorInfo> playerList = new List<TYPE_DEFINE.RoomActorInfo>();
        // Maps an actor id to its index in playerList, so every actor gets exactly one entry. It
        // is passed to GetActorInfo and SetMoveInfo together with playerList.
        Dictionary<ushort, int> dicResultIndex = new Dictionary<ushort, int>();

        List<TypeDefine.SpawnActorInfo> spawnObjectList = new List<TypeDefine.SpawnActorInfo>();
        List<TYPE_DEFINE.BuffInfo> buffList = new List<TYPE_DEFINE.BuffInfo>();
        List<RenleVex.PKT_HS_C_SYNC_FLAG_STATE_CHANGE> flagList = new List<RenleVex.PKT_HS_C_SYNC_FLAG_STATE_CHANGE>();
        List<TypeDefine.MapObjectInfo> mapObjectList = new List<TypeDefine.MapObjectInfo>();

        if (XGroup.Instance != null)
        {
            // Seeds the lists from the scene's map objects. Flags become flag-state entries, but
            // only in TFM mode, so in other modes flags are dropped. Every other map object
            // becomes a MapObjectInfo with a remain time of 0.
            for (int i = 0; i < XGroup.Instance.mapObjects.Length; i++)
            {
                if (XGroup.Instance.mapObjects[i].TYPE == TypeDefine.MAPOBJECT_TYPE.FLAG)
                {
                    if (gameMode == TypeDefine.DEFINE_GAME_MODE.TFM)
                    {
                        ushort flagIndex = 0;
                        TypeDefine.FLAG_STATE flagState = TypeDefine.FLAG_STATE.HOME;
                        TypeDefine.Vector3D flagPos = XGroup.Instance.mapObjects[i].transform.position.ToVector3D();

                        // Each flag starts at HOME at its scene position with flag index 0. A
                        // later HS_C_SYNC_FLAG_STATE_CHANGE packet with the same object id
                        // replaces this entry.
                        flagList.Add(new RenleVex.PKT_HS_C_SYNC_FLAG_STATE_CHANGE(ref XGroup.Instance.mapObjects[i].Index, ref flagIndex, ref flagState, ref flagPos));
                    }
                }
                else
                {
                    TypeDefine.MapObjectInfo mapObject = new TypeDefine.MapObjectInfo(XGroup.Instance.mapObjects[i].Index, 0, XGroup.Instance.mapObjects[i].TYPE);
                    mapObjectList.Add(mapObject);
                }

            }
        }

        // Set back to true before the replay, so the first lethal hit met in the damage packets
        // clears it again.
        m_HighScoreInfo.isFirstBlood = true;

        // Actor Init
        XRootEntity XR_entity = null;
        TypeDefine.RoomActorInfo rai = null;
        
        // Gives every current room actor an IDLE / SHOT motion. The last HS_C_MOTION packet at or
        // before `time` overwrites it.
        for (int i = 0; i < XEntityManager.Instance.nowRoomActorInfo.Count; i++)
        {
            ushort tempActorID = XEntityManager.Instance.nowRoomActorInfo[i].m_actorId;
            TypeDefine.MOTIONSTATE_MOVE state_move = TypeDefine.MOTIONSTATE_MOVE.IDLE;
            TypeDefine.MOTIONSTATE_UPPER state_upper = TypeDefine.MOTIONSTATE_UPPER.SHOT;

            tempList.motionDic[tempActorID] = new RenleVex.PKT_HS_C_MOTION(ref tempActorID, ref state_move, ref state_upper);
        }

        for (int i = 0, imax = replayRecord.packetList.Count; i < imax; i++)
        {
            // The loop stops at the first packet later than `time`, so a packet stamped exactly at
            // `time` is still applied. This relies on packetList being in time order; any packet
            // after the first late one is never read.
            if(time<replayRecord.packetList[i].time)
            {
                break;
            }

            RenleVex.ELRATIA_Protocol pktEvent = replayRecord.packetList[i].elratiaProtocol;
            {
                switch (pktEvent)
                {
                    case RenleVex.ELRATIA_Protocol.HS_C_RESPAWN:
                        {
                            RenleVex.PKT_HS_C_RESPAWN rp = (RenleVex.PKT_HS_C_RESPAWN)replayRecord.packetList[i].packet;
                            XR_entity = XEntityManager.Instance.GetEntity(rp.m_respawnInfo.m_actorId);
                            rai = GetActorInfo(rp.m_respawnInfo.m_actorId, playerList, dicResultIndex);

                            // A respawn restores the actor to its entity's MAXHP and moves it to
                            // the respawn position and rotation.
                            rai.m_currentHp = (short)XEntityManager.Instance.GetEntity(rp.m_respawnInfo.m_actorId).status.MAXHP;
                            rai.m_pos = rp.m_respawnInfo.m_respawnPos;
                            rai.m_rot = rp.m_respawnInfo.m_respawnRot;
                            break;
                        }
                    case RenleVex.ELRATIA_Protocol.HS_C_RESPAWN_LIST:
                        {
                            RenleVex.PKT_HS_C_RESPAWN_LIST rp = (RenleVex.PKT_HS_C_RESPAWN_LIST)replayRecord.packetList[i].packet;
                            // Each entry in the batch is handled like a single HS_C_RESPAWN.
                            for (int j = 0; j < rp.m_respawnInfo.Count; j++)
                            {
                                XR_entity = XEntityManager.Instance.GetEntity(rp.m_respawnInfo[j].m_actorId);
                                rai = GetActorInfo(rp.m_respawnInfo[j].m_actorId, playerList, dicResultIndex);

                                rai.m_currentHp = (short)XEntityManager.Instance.GetEntity(rp.m_respawnInfo[j].m_actorId).status.MAXHP;
                                rai.m_pos = rp.m_respawnInfo[j].m_respawnPos;
                                rai.m_rot = rp.m_respawnInfo[j].m_respawnRot;
                            }
                            break;
                        }
                    case RenleVex.ELRATIA_Protocol.HS_C_DAMAGE:
                        {
                            RenleVex.PKT_HS_C_DAMAGE dmg = (RenleVex.PKT_HS_C_DAMAGE)replayRecord.packetList[i].packet;
                            // The target's HP and extra HP are taken from the packet. A death is
                            // counted only when HP is 0 or less and the damage is positive, so a
                            // zero-damage packet on a dead actor adds no death.
                            if (dmg.m_target.m_type == TypeDefine.OBJECT_TYPE.ACTOR)
                            {
                                rai = GetActorInfo(dmg.m_target.m_id, playerList, dicResultIndex);
                                rai.m_currentHp = dmg.m_currentHp;
                                rai.m_extraHp = dmg.m_currentExtraHp;

                                if (dmg.m_currentHp <= 0)
                                {
                                    if(0<dmg.m_damage)
                                    {
                                        var record = XEntityManager.Instance.recordList[dmg.m_target.m_id];
                                        record.Death++;
                                        XEntityManager.Instance.recordList[dmg.m_target.m_id] = record;
                                    }
                                }
                            }

                            // Shooter damage is counted on every damage packet, even when the
                            // target is not an actor. recordList is not reset here; MoveReplay
                            // zeroes it before this call.
                            if (dmg.m_shooter.m_type == TypeDefine.OBJECT_TYPE.ACTOR)
                            {
                                var record = XEntityManager.Instance.recordList[dmg.m_shooter.m_id];
                                record.Damage += dmg.m_damage;
                                // A kill is credited under the same condition as the target's
                                // death. The first such kill clears isFirstBlood.
                                if (dmg.m_currentHp <= 0 && 0 < dmg.m_damage)
                                {
                                    record.Kill++;

                                    if (m_HighScoreInfo.isFirstBlood)
                                    {
                                        m_HighScoreInfo.isFirstBlood = false;
                                    }
                                }
                                XEntityManager.Instance.recordList[dmg.m_shooter.m_id] = record;
                            }
                        }
                        break;
                    case RenleVex.ELRATIA_Protocol.HS_C_HEAL:
                        {
                            RenleVex.PKT_HS_C_HEAL heal = (RenleVex.PKT_HS_C_HEAL)replayRecord.packetList[i].packet;
                            if(heal.m_target.m_type == TYPE_DEFINE.OBJECT_TYPE.ACTOR)
                            {
                                rai = GetActorInfo(heal.m_target.m_id, playerList, dicResultIndex);
                                rai.m_currentHp = heal.m_currentHp;
                            }

                            // A heal packet can also name a map object. Its remain time is the
                            // packet time plus the object's respawn time minus the seek time,
                            // floored at 0. For a heal at 100s, a respawn time of 30 and a seek to
                            // 115, that gives 15.
                            int targetIndex = mapObjectList.FindIndex(((TypeDefine.MapObjectInfo obj) => { return obj.m_objectID == heal.m_objectId; }));
                            if (0 <= targetIndex)
                            {
                                TYPE_DEFINE.MapObjectInfo mapObject = mapObjectList[targetIndex];
                                // The float is cast to short, which drops the fraction: 14.7
                                // becomes 14.
                                mapObject.m_remainTime = (short)Mathf.Max(0, (float)replayRecord.packetList[i].time + GetMapObjectRespawnTime(heal.m_objectId) - time);
                                mapObjectList[targetIndex] = mapObject;
                            }
                        }
                        break;
                    case RenleVex.ELRATIA_Protocol.HS_C_RESURRECT_ACTOR:
                        {
                            RenleVex.PKT_HS_C_RESURRECT_ACTOR act = (RenleVex.PKT_HS_C_RESURRECT_ACTOR)replayRecord.packetList[i].packet;
                            if (act.m_target.m_type == TypeDefine.OBJECT_TYPE.ACTOR)
                            {
                                rai = GetActorInfo(act.m_target.m_id, playerList, dicResultIndex);
                                // A resurrect overwrites every HP field and the position and
                                // rotation, whatever earlier packets set.
                                rai.m_maxHp = act.m_maxHp;
                                rai.m_currentHp = act.m_currentHp;
                                rai.m_extraHp = act.m_extraHp;
                                rai.m_pos = act.m_pos;
                                rai.m_rot = act.m_rot;
                            }
                        }
                        break;
                    case RenleVex.ELRATIA_Protocol.HS_C_MOVE:
                        {
                            RenleVex.PKT_HS_C_MOVE move = (RenleVex.PKT_HS_C_MOVE)replayRecord.packetList[i].packet;
                            // All three move packets go through SetMoveInfo, which skips non-actor
                            // objects.
                            SetMoveInfo(move.m_moveInfo, playerList, dicResultIndex);
                        }
                        break;
                    case RenleVex.ELRATIA_Protocol.HS_C_MOVE_LIST:
                        {
                            RenleVex.PKT_HS_C_MOVE_LIST moveList = (RenleVex.PKT_HS_C_MOVE_LIST)replayRecord.packetList[i].packet;
                            for (int j = 0; j < moveList.m_moveInfo.Count; j++)
                            {
                                SetMoveInfo(moveList.m_moveInfo[j], playerList, dicResultIndex);
                            }
                        }
                        break;
                    case RenleVex.ELRATIA_Protocol.HS_C_FIX_MOVE:
                        {
                            RenleVex.PKT_HS_C_FIX_MOVE fix = (RenleVex.PKT_HS_C_FIX_MOVE)replayRecord.packetList[i].packet;
                            SetMoveInfo(fix.m_moveInfo, playerList, dicResultIndex);
                        }
                        break;
                    case RenleVex.ELRATIA_Protocol.HS_C_SYNC_CHANGE_PRESET:
                        {
                            RenleVex.PKT_HS_C_SYNC_CHANGE_PRESET chg = (RenleVex.PKT_HS_C_SYNC_CHANGE_PRESET)replayRecord.packetList[i].packet;
                            // Creates the actor's entry if this is the first packet about it. It
                            // then keeps only the last preset change.
                            rai = GetActorInfo(chg.m_actorID, playerList, dicResultIndex);
                            rai.m_currentPreset = chg.m_presetNo;
                        }
                        break;
                    case RenleVex.ELRATIA_Protocol.HS_C_SPAWN_BUFF:
                        {
                            RenleVex.PKT_HS_C_SPAWN_BUFF sb = (RenleVex.PKT_HS_C_SPAWN_BUFF)replayRecord.packetList[i].packet;
                            for (int j = 0; j < sb.m_targetList.Count; j++)
                            {
                                // Each target gets its own BuffInfo under the packet's buff id,
                                // with a fixed duration of 999.
                                var buff = new TypeDefine.BuffInfo(sb.m_targetList[j].m_buffId, sb.m_targetList[j].m_target.m_id, 999, sb.m_level, sb.m_buffCode, sb.m_itemCode, sb.m_actionType, sb.m_caster, sb.m_effecPos, sb.m_effectRot);
                                buffList.Add(buff);
                            }
                        }
                        break;
                    case RenleVex.ELRATIA_Protocol.HS_C_DESPAWN_BUFF:
                        {
                            RenleVex.PKT_HS_C_DESPAWN_BUFF db = (RenleVex.PKT_HS_C_DESPAWN_BUFF)replayRecord.packetList[i].packet;
                            // Removes only the first buff with that id, even if several targets
                            // share it. A despawn for an id not in the list is ignored.
                            int targetIndex = buffList.FindIndex(((TypeDefine.BuffInfo buff) => { return buff.m_buffId == db.m_buffId; }));
                            if(0<=targetIndex)
                            {
                                buffList.RemoveAt(targetIndex);
                            }
                        }
                        break;
                    case RenleVex.ELRATIA_Protocol.HS_C_SPAWN_OBJECT:
                        {
                            RenleVex.PKT_HS_C_SPAWN_OBJECT so = (RenleVex.PKT_HS_C_SPAWN_OBJECT)replayRecord.packetList[i].packet;
                            XR_entity = XEntityManager.Instance.GetEntity(so.m_owner.m_id);
                            // The spawned object takes its owner's team. If the owner entity is
                            // not found, it falls back to BLUE.
                            var team = XR_entity == null ? TypeDefine.TEAM.BLUE : XR_entity.TeamType;

                            // The item-table row for this item code and level gives the HP used
                            // for both max and current HP.
                            var row = so.m_itemCode.GetItemTable(((short)so.m_level));

                            var sai = new TypeDefine.SpawnActorInfo();
                            // Spawned objects are listed as OBJECT type with a SPECTATOR actor
                            // type and are always in the PLAYING room state.
                            sai.m_objectType = TypeDefine.OBJECT_TYPE.OBJECT;
                            sai.m_actorType = TypeDefine.ACTOR_TYPE.SPECTATOR;
                            sai.m_actorId = so.m_objectId;
                            sai.m_nickname = null;
                            sai.m_team = team;
                            sai.m_actorLevel = so.m_level;
                            sai.m_actorRoomState = TypeDefine.ACTOR_ROOM_STATE.PLAYING;
                            sai.m_spawnPos = 0;
                            sai.m_maxHp = row.HP;
                            sai.m_currentHp = row.HP;
                            sai.m_extraHp = 0;
                            sai.m_pos = so.m_pos;
                            sai.m_rot = so.m_rot;
                            sai.m_currentPreset = 0;

                            sai.m_ownerID = so.m_owner.m_id;
                            sai.m_actionItemID = so.m_itemCode;
                            sai.m_subPos = so.m_subPos;
                            sai.m_subRot = so.m_subRot;

                            spawnObjectList.Add(sai);
                        }
                        break;
                    case RenleVex.ELRATIA_Protocol.HS_C_DESPAWN_OBJECT:
                        {
                            RenleVex.PKT_HS_C_DESPAWN_OBJECT so = (RenleVex.PKT_HS_C_DESPAWN_OBJECT)replayRecord.packetList[i].packet;
                            // Removes the first spawned object with a matching id. Unknown ids are
                            // ignored.
                            int targetIndex = spawnObjectList.FindIndex(((TypeDefine.SpawnActorInfo obj) => { return obj.m_actorId == so.m_objectId; }));
                            if(0<=targetIndex)
                            {
                                spawnObjectList.RemoveAt(targetIndex);
                            }
                        }
                        break;
                    case RenleVex.ELRATIA_Protocol.HS_C_GAME_SCORE:
                        {
                            RenleVex.PKT_HS_C_GAME_SCORE pkt = (RenleVex.PKT_HS_C_GAME_SCORE)replayRecord.packetList[i].packet;
                            // The last score packet before `time` wins. Red goes to slot 1 and
                            // blue to slot 2.
                            pktStartBattle.m_score[1] = pkt.m_redTeamScore;
                            pktStartBattle.m_score[2] = pkt.m_blueTeamScore;
                        }
                        break;
                    case RenleVex.ELRATIA_Protocol.HS_C_OCCUPYING_STATE:
                        {
                            RenleVex.PKT_HS_C_OCCUPYING_STATE pkt = (RenleVex.PKT_HS_C_OCCUPYING_STATE)replayRecord.packetList[i].packet;
                            // The occupy state and extra-time state are overwritten by each
                            // packet, so the latest one is kept.
                            pktStartBattle.m_occupyState = pkt.m_occupyingState;
                            pktStartBattle.m_extraTimeState = pkt.m_occupyingExtraTimeState;
                        }
                        break;

                    case RenleVex.ELRATIA_Protocol.HS_C_SYNC_FLAG_STATE_CHANGE:
                        {
                            RenleVex.PKT_HS_C_SYNC_FLAG_STATE_CHANGE pkt = (RenleVex.PKT_HS_C_SYNC_FLAG_STATE_CHANGE)replayRecord.packetList[i].packet;
                            // Upserts by object id. A flag not seeded from the scene is appended,
                            // and a known one is replaced by the newer packet.
                            int flagIndex = flagList.FindIndex(((RenleVex.PKT_HS_C_SYNC_FLAG_STATE_CHANGE obj) => { return obj.m_objectId == pkt.m_objectId; }));
                            if (flagIndex < 0)
                            {
                                flagList.Add(pkt);
                            }
                            else
                            {
                                flagList[flagIndex] = pkt;
                            }
                        }
                        break;

                    case RenleVex.ELRATIA_Protocol.HS_C_OVERTIME_TDM_KILL_STATE:
                        // This packet type has no effect on the snapshot.
                        break;

                    case RenleVex.ELRATIA_Protocol.HS_C_MEDAL_SCORE:
                        {
                            RenleVex.PKT_HS_C_MEDAL_SCORE pkt = (RenleVex.PKT_HS_C_MEDAL_SCORE)replayRecord.packetList[i].packet;

                            // Medal totals overwrite the Support, Kill or Damage counters rather
                            // than adding to them. Whichever comes later, this packet or a damage
                            // packet, sets the final Kill and Damage value. PLAY_SCORE and any
                            // unlisted type leave the record as it was.
                            var record = XEntityManager.Instance.recordList[pkt.m_actorId];

                            switch (pkt.m_scoreType)
                            {
                                case TypeDefine.PLAY_SCORE_TYPE.SUPPORT: record.Support = pkt.m_totalScore; break;
                                case TypeDefine.PLAY_SCORE_TYPE.KILL: record.Kill = (int)pkt.m_totalScore; break;
                                case TypeDefine.PLAY_SCORE_TYPE.DAMAGE: record.Damage = (int)pkt.m_totalScore; break;
                                case TypeDefine.PLAY_SCORE_TYPE.PLAY_SCORE: break;
                            }
                            XEntityManager.Instance.recordList[pkt.m_actorId] = record;
                        }
                        break;

                    case RenleVex.ELRATIA_Protocol.HS_C_PICK_MAPOBJECT:
                        {
                            RenleVex.PKT_HS_C_PICK_MAPOBJECT pkt = (RenleVex.PKT_HS_C_PICK_MAPOBJECT)replayRecord.packetList[i].packet;
                            // Only a successful pickup restarts the object's respawn timer, using
                            // the same formula as the heal case.
                            if (IsSuccess(pkt.m_result))
                            {
                                int targetIndex = mapObjectList.FindIndex(((TypeDefine.MapObjectInfo obj) => { return obj.m_objectID == pkt.m_objectId; }));
                                if (0 <= targetIndex)
                                {
                                    TYPE_DEFINE.MapObjectInfo mapObject = mapObjectList[targetIndex];
                                    mapObject.m_remainTime = (short)Mathf.Max(0, (float)replayRecord.packetList[i].time + GetMapObjectRespawnTime(pkt.m_objectId) - time);
                                    mapObjectList[targetIndex] = mapObject;
                                }
                            }
                        }
                        break;

                    case RenleVex.ELRATIA_Protocol.HS_C_TAKE_RANDOM_GEAR:
                        {
                            RenleVex.PKT_HS_C_TAKE_RANDOM_GEAR pkt = (RenleVex.PKT_HS_C_TAKE_RANDOM_GEAR)replayRecord.packetList[i].packet;
                            // Taking a random gear restarts the map object's timer with no success
                            // check.
                            int targetIndex = mapObjectList.FindIndex(((TypeDefine.MapObjectInfo obj) => { return obj.m_objectID == pkt.m_objectId; }));
                            if (0 <= targetIndex)
                            {
                                TYPE_DEFINE.MapObjectInfo mapObject = mapObjectList[targetIndex];
                                mapObject.m_remainTime = (short)Mathf.Max(0, (float)replayRecord.packetList[i].time + GetMapObjectRespawnTime(pkt.m_objectId) - time);
                                mapObjectList[targetIndex] = mapObject;
                            }
                        }
                        break;
                    case RenleVex.ELRATIA_Protocol.HS_C_MOTION:
                        {
                            RenleVex.PKT_HS_C_MOTION motion = (RenleVex.PKT_HS_C_MOTION)replayRecord.packetList[i].packet;
                            // Keeps the latest motion per actor, replacing the default seeded
                            // above.
                            tempList.motionDic[motion.m_actorId] = motion;
                        }
                        break;
                }
            }
        }

        for(int i =0,imax = XEntityManager.Instance._entityList.Count;i<imax;i++)
        {
            // Any actor entity whose GameObject is inactive is switched back on, unless its index
            // is in leaveActorList.
            if (XEntityManager.Instance._entityList[i].entityType == TypeDefine.OBJECT_TYPE.ACTOR && !XEntityManager.Instance._entityList[i].gameObject.activeSelf && !leaveActorList.Contains(XEntityManager.Instance._entityList[i].index))
            {
                XEntityManager.Instance._entityList[i].gameObject.SetActive(true);
            }
        }

        // Only actors named by at least one applied packet appear in playerList. Actors with no
        // packet before `time` have no entry.
        syncList.m_playerList = playerList;
        syncList.m_spawnObjectList = spawnObjectList;
        syncList.m_buffList = buffList;
        syncList.m_mapObjectList = mapObjectList;

        tempList.syncList = syncList;
        tempList.pktStartBattle = pktStartBattle;
        tempList.flagState = flagList;

        return tempList;
    }

    /// <summary>
    /// Moves of non-actor objects are ignored. Otherwise the actor's entry, created if needed,
    /// takes the move's position and rotation.
    /// </summary>
    void SetMoveInfo(TypeDefine.MoveInfo moveInfo, List<TYPE_DEFINE.RoomActorInfo> list, Dictionary<ushort, int> dicResultIndex)
    {
        if (moveInfo.m_objectInfo.m_type != TypeDefine.OBJECT_TYPE.ACTOR)
        {
            return;
        }
        TYPE_DEFINE.RoomActorInfo rai = GetActorInfo(moveInfo.m_objectInfo.m_id, list, dicResultIndex);
        rai.m_pos = moveInfo.m_pos;
        rai.m_rot = moveInfo.m_rot;
    }

    /// <summary>
    /// Returns the actor's existing entry, or creates one and appends it. The index is recorded as
    /// list.Count before Add, so it points at the new slot: with an empty list, actor 7 maps to 0.
    /// Callers change the returned instance directly, and those changes land in the list. A new
    /// entry is a PLAYER with the entity's MAXHP. Its preset is copied from nowRoomActorInfo when
    /// the actor is found there.
    /// </summary>
    TYPE_DEFINE.RoomActorInfo GetActorInfo(ushort actorId, List<TYPE_DEFINE.RoomActorInfo> list, Dictionary<ushort, int> dicResultIndex)
    {
        if (dicResultIndex.ContainsKey(actorId))
        {
            return list[dicResultIndex[actorId]];
        }
        else
        {
            TypeDefine.RoomActorInfo resultInfo = new TypeDefine.RoomActorInfo();
            resultInfo.m_actorId = actorId;
            resultInfo.m_actorType = TypeDefine.ACTOR_TYPE.PLAYER;
            resultInfo.m_maxHp = (short)XEntityManager.Instance.GetEntity(actorId).status.MAXHP;
            dicResultIndex[actorId] = list.Count;

            TypeDefine.RoomActorInfo originInfo = XEntityManager.Instance.nowRoomActorInfo.Find(i => { return i.m_actorId == actorId; });
            if (originInfo != null)
            {
                resultInfo.m_currentPreset = originInfo.m_currentPreset;
            }

            list.Add(resultInfo);
            return resultInfo;
        }
    }

    Transform GetRespawnTransform(TypeDefine.TEAM TeamType, byte respawnIndex)
    {
        Transform respawnTransform = null;
        // In single mode every team uses the blue spawn points. Otherwise only BLUE uses them, and
        // any other team value gets a red spawn point.
        if (SingleMode || TeamType == TypeDefine.TEAM.BLUE)
        {
            respawnTransform = XGroup.Instance.GetBlue(respawnIndex);
        }
        else
        {
            respawnTransform = XGroup.Instance.GetRed(respawnIndex);
        }
        return respawnTransform;
    }

    /// <summary>
    /// Returns the respawnTime of the first map object whose Index matches `id`. It returns 0 when
    /// there is no group, no map-object array or no match. With 0, the remain-time formula becomes
    /// packet time minus seek time, which is never positive and clamps to 0.
    /// </summary>
    float GetMapObjectRespawnTime(ushort id)
    {
        if (null == XGroup.Instance || null == XGroup.Instance.mapObjects)
        {
            return 0.0f;
        }

        for (int i = 0; i < XGroup.Instance.mapObjects.Length; i++)
        {
            if (XGroup.Instance.mapObjects[i].Index == id)
            {
                return XGroup.Instance.mapObjects[i].respawnTime;
            }
        }

        return 0.0f;
    }
    /// <summary>
    /// Only the local actor's score is recorded; any other id returns at once. Each score is
    /// stamped with the time of the last recorded packet, or 0 when there is none. The window total
    /// is then recomputed, the best is updated, and the label is refreshed when the in-game
    /// controller exists.
    /// </summary>
    void AddScore(ushort id, float score)
    {
        if (id != myActorID)
        {
            return;
        }

        //딕셔너리 없으면 만들어주기
        if (!m_HighScoreInfo.scoreList.ContainsKey(id))
        {
            m_HighScoreInfo.scoreList[id] = new List<HIGHLIGHT_SCORE_INFO.ScoreInfo>();
        }

        double playTime = replayRecord.packetList == null || replayRecord.packetList.Count <= 0 ? 0 : replayRecord.packetList[replayRecord.packetList.Count - 1].time;

        m_HighScoreInfo.scoreList[id].Add(new HIGHLIGHT_SCORE_INFO.ScoreInfo(score, playTime));

        float nowTotalScore = GetTotalHighlightScore(id);

        // The best changes only when the window total reaches HIGHLIGHT_MINIMUM_SCORE and strictly
        // beats the previous best. On a tie, the earlier BestScoreTime is kept.
        if (HIGHLIGHT_MINIMUM_SCORE <= nowTotalScore && m_HighScoreInfo.BeforeBestScore < nowTotalScore)
        {
            m_HighScoreInfo.BeforeBestActorId = id;
            m_HighScoreInfo.BeforeBestScore = nowTotalScore;
            m_HighScoreInfo.BestScoreTime = playTime;
        }

        XUIIngameController XUIIC = XUIManager.Instance.GetUIUnit(TypeDefine.UI_CODE.IngameController) as XUIIngameController;
        if (XUIIC != null)
        {
            XUIIC.label_highScore.text = GetHighlightAllScoreText();
        }
    }

    /// <summary>
    /// Sums scores backward from the newest entry while each entry's time is no earlier than the
    /// newest time minus HIGHLIGHT_RECORD_REPLAY_BEFORE_SECOND. It returns 0 when the actor has no
    /// list.
    /// </summary>
    float GetTotalHighlightScore(ushort id)
    {
        if (null == m_HighScoreInfo.scoreList ||
            !m_HighScoreInfo.scoreList.ContainsKey(id))
        {
            return 0;
        }

        float score = 0;
        int jMax = m_HighScoreInfo.scoreList[id].Count - 1;
        // For example, with a window of 10 and entries (50s, 2), (58s, 3), (61s, 5), endTime is
        // 51. The sum is 5 + 3 = 8, and the loop stops at the 50s entry.
        double endTime = m_HighScoreInfo.scoreList[id][jMax].time - HIGHLIGHT_RECORD_REPLAY_BEFORE_SECOND;
        for (int j = jMax; 0 <= j; j--)
        {
            // The early break relies on scores being appended in time order, as AddScore does.
            if (m_HighScoreInfo.scoreList[id][j].time < endTime)
            {
                break;
            }
            score += m_HighScoreInfo.scoreList[id][j].score;
        }

        return score;
    }

    /// <summary>
    /// Builds one "nickname : total" line per scorer that still has an entity, skipping the rest.
    /// If the current best actor is among them, it adds a "Now HighScorer" line with the stored
    /// best score.
    /// </summary>
    string GetHighlightAllScoreText()
    {

        StringBuilder sb = new StringBuilder();

        XRootEntity XRE = null;
        string bestScorer = null;
        foreach (KeyValuePair<ushort, List<HIGHLIGHT_SCORE_INFO.ScoreInfo>> item in m_HighScoreInfo.scoreList)
        {
            XRE = XEntityManager.Instance.GetEntity(item.Key);
            if (XRE == null)
            {
                continue;
            }

            sb.Append(XRE.dispNickName);
            sb.Append(" : ");
            sb.Append(GetTotalHighlightScore(item.Key));
            sb.Append('\n');

            if (item.Key == m_HighScoreInfo.BeforeBestActorId)
            {
                bestScorer = XRE.dispNickName;
            }
        }
        // If the best actor has no entity or no score list, the best-scorer line is left out
        // entirely.
        if (bestScorer != null)
        {
            sb.Append("Now HighScorer : ");
            sb.Append(bestScorer);
            sb.Append('(');
            sb.Append(m_HighScoreInfo.BeforeBestScore);
            sb.Append(')');
        }

        return sb.ToString();
    }
}
