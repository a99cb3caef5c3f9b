/*
 * Turns battle-server protocol values into typed handler calls, and rebuilds typed packets from
 * saved JSON, so packets recorded during a match can be replayed through the same handlers that
 * process live traffic. During playback, SendingBackupPackets feeds each recorded packet to
 * PacketInvoke in time order. MoveReplay bypasses the switch and calls a few handlers directly
 * with a ReplayTimeSyncList snapshot, which restores state at a seek target. ReplayInfoList
 * carries the local replay index through JsonUtility for LoadLocalReplayList and
 * SaveLocalReplayList. InitRecordReplay creates a new HIGHLIGHT_SCORE_INFO for each recording, and
 * SaveLastReplayLocal reads its best score time and actor to cut a highlight clip.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using UnityEngine;
using TalnoLia;
using Random = UnityEngine.Random;

public partial class BSM_NetClient : MonoBehaviour, CAG_Packet.AG_C_Global_ReceiveHandle,
    CGS_Packet.GS_C_Global_ReceiveHandle, RenleVex.HS_C_Global_ReceiveHandle
{
    /// <summary>
    /// Routes each battle-server message to its typed handler. The cast follows the protocol value
    /// alone, so a packet object that does not match its protocol throws an InvalidCastException
    /// here. Protocols with no case are dropped without any handler being called.
    /// </summary>
    public void PacketInvoke(RenleVex.ELRATIA_Protocol protocol, TalnoLia.IPKT pkt)
    {
        // This case list must stay in step with the one in ConvertIPKT. A message that can be
        // rebuilt but has no case here is read back and then never handled.
        switch (protocol)
        {
            // A closing session is handled through the same path as every other message, so it
            // keeps its place in order relative to the messages recorded before it.
            case RenleVex.ELRATIA_Protocol.HS_C_SESSION_CLOSE:
                Handle_HS_C_SESSION_CLOSE((RenleVex.PKT_HS_C_SESSION_CLOSE)pkt);
                break;
            case RenleVex.ELRATIA_Protocol.HS_C_JOIN_ROOM_ACTOR_INFO:
                Handle_HS_C_JOIN_ROOM_ACTOR_INFO((RenleVex.PKT_HS_C_JOIN_ROOM_ACTOR_INFO)pkt);
                break;
            case RenleVex.ELRATIA_Protocol.HS_C_LEAVE_ROOM:
                Handle_HS_C_LEAVE_ROOM((RenleVex.PKT_HS_C_LEAVE_ROOM)pkt);
                break;
            case RenleVex.ELRATIA_Protocol.HS_C_ROOMSTATE:
                // GetRoomStateByTime also scans recorded packets of this protocol and casts their
                // payload to PKT_HS_C_ROOMSTATE itself, so the stored object for this protocol
                // must be that class for both paths to work.
                Handle_HS_C_ROOMSTATE((RenleVex.PKT_HS_C_ROOMSTATE)pkt);
                break;
            case RenleVex.ELRATIA_Protocol.HS_C_RESPAWN_LIST:
                Handle_HS_C_RESPAWN_LIST((RenleVex.PKT_HS_C_RESPAWN_LIST)pkt);
                break;
            case RenleVex.ELRATIA_Protocol.HS_C_RESPAWN:
                Handle_HS_C_RESPAWN((RenleVex.PKT_HS_C_RESPAWN)pkt);
                break;
            case RenleVex.ELRATIA_Protocol.HS_C_START_BATTLE:
                // MoveReplay also calls this handler directly with the snapshot's pktStartBattle,
                // before the sync list, so it runs both here in stream order and once on every
                // seek.
                Handle_HS_C_START_BATTLE((RenleVex.PKT_HS_C_START_BATTLE)pkt);
                break;
            case RenleVex.ELRATIA_Protocol.HS_C_MOVE_LIST:
                // During replay, PacketInvoke_Move first replaces each entry of m_moveInfo with a
                // position moved 20% toward that object's next recorded move, then routes the
                // packet here.
                Handle_HS_C_MOVE_LIST((RenleVex.PKT_HS_C_MOVE_LIST)pkt);
                break;
            case RenleVex.ELRATIA_Protocol.HS_C_MOVE:
                // Replay can reach this through PacketInvoke_Move with an adjusted position: with
                // a current x of 0 and a next recorded x of 10 for the same object id, the handler
                // receives x = 2.
                Handle_HS_C_MOVE((RenleVex.PKT_HS_C_MOVE)pkt);
                break;
            case RenleVex.ELRATIA_Protocol.HS_C_FIX_MOVE:
                Handle_HS_C_FIX_MOVE((RenleVex.PKT_HS_C_FIX_MOVE)pkt);
                break;
            case RenleVex.ELRATIA_Protocol.HS_C_MOTION:
                // After a seek, MoveReplay replays the latest motion per key from
                // ReplayTimeSyncList.motionDic through this handler, after the sync list and flag
                // states have been applied.
                Handle_HS_C_MOTION((RenleVex.PKT_HS_C_MOTION)pkt);
                break;
            case RenleVex.ELRATIA_Protocol.HS_C_SHOT:
                Handle_HS_C_SHOT((RenleVex.PKT_HS_C_SHOT)pkt);
                break;
            case RenleVex.ELRATIA_Protocol.HS_C_DAMAGE:
                Handle_HS_C_DAMAGE((RenleVex.PKT_HS_C_DAMAGE)pkt);
                break;
            case RenleVex.ELRATIA_Protocol.HS_C_GAME_SCORE:
                Handle_HS_C_GAME_SCORE((RenleVex.PKT_HS_C_GAME_SCORE)pkt);
                break;
            case RenleVex.ELRATIA_Protocol.HS_C_OCCUPYING_STATE:
                Handle_HS_C_OCCUPYING_STATE((RenleVex.PKT_HS_C_OCCUPYING_STATE)pkt);
                break;
            case RenleVex.ELRATIA_Protocol.HS_C_INGAME_RESULT:
                Handle_HS_C_INGAME_RESULT((RenleVex.PKT_HS_C_INGAME_RESULT)pkt);
                break;
            case RenleVex.ELRATIA_Protocol.HS_C_CAST_ACTION:
                Handle_HS_C_CAST_ACTION((RenleVex.PKT_HS_C_CAST_ACTION)pkt);
                break;
            case RenleVex.ELRATIA_Protocol.HS_C_CANCEL_ACTION:
                Handle_HS_C_CANCEL_ACTION((RenleVex.PKT_HS_C_CANCEL_ACTION)pkt);
                break;
            case RenleVex.ELRATIA_Protocol.HS_C_USE_ACTION:
                Handle_HS_C_USE_ACTION((RenleVex.PKT_HS_C_USE_ACTION)pkt);
                break;
            case RenleVex.ELRATIA_Protocol.HS_C_EXECUTE_COMMAND:
                Handle_HS_C_EXECUTE_COMMAND((RenleVex.PKT_HS_C_EXECUTE_COMMAND)pkt);
                break;
            case RenleVex.ELRATIA_Protocol.HS_C_FINISH_ACTION:
                Handle_HS_C_FINISH_ACTION((RenleVex.PKT_HS_C_FINISH_ACTION)pkt);
                break;
            case RenleVex.ELRATIA_Protocol.HS_C_SPAWN_BUFF:
                Handle_HS_C_SPAWN_BUFF((RenleVex.PKT_HS_C_SPAWN_BUFF)pkt);
                break;
            case RenleVex.ELRATIA_Protocol.HS_C_EXECUTE_BUFF:
                Handle_HS_C_EXECUTE_BUFF((RenleVex.PKT_HS_C_EXECUTE_BUFF)pkt);
                break;
            case RenleVex.ELRATIA_Protocol.HS_C_DESPAWN_BUFF:
                Handle_HS_C_DESPAWN_BUFF((RenleVex.PKT_HS_C_DESPAWN_BUFF)pkt);
                break;
            case RenleVex.ELRATIA_Protocol.HS_C_SPAWN_OBJECT:
                Handle_HS_C_SPAWN_OBJECT((RenleVex.PKT_HS_C_SPAWN_OBJECT)pkt);
                break;
            case RenleVex.ELRATIA_Protocol.HS_C_DESPAWN_OBJECT:
                Handle_HS_C_DESPAWN_OBJECT((RenleVex.PKT_HS_C_DESPAWN_OBJECT)pkt);
                break;
            case RenleVex.ELRATIA_Protocol.HS_C_MEDAL_SCORE:
                Handle_HS_C_MEDAL_SCORE((RenleVex.PKT_HS_C_MEDAL_SCORE)pkt);
                break;
            case RenleVex.ELRATIA_Protocol.HS_C_MEDAL_RANK:
                Handle_HS_C_MEDAL_RANK((RenleVex.PKT_HS_C_MEDAL_RANK)pkt);
                break;
            case RenleVex.ELRATIA_Protocol.HS_C_HEAL:
                Handle_HS_C_HEAL((RenleVex.PKT_HS_C_HEAL)pkt);
                break;
            case RenleVex.ELRATIA_Protocol.HS_C_PICK_MAPOBJECT:
                Handle_HS_C_PICK_MAPOBJECT((RenleVex.PKT_HS_C_PICK_MAPOBJECT)pkt);
                break;
            case RenleVex.ELRATIA_Protocol.HS_C_SYNC_GEAR:
                Handle_HS_C_SYNC_GEAR((RenleVex.PKT_HS_C_SYNC_GEAR)pkt);
                break;
            case RenleVex.ELRATIA_Protocol.HS_C_RESURRECT_ACTOR:
                Handle_HS_C_RESURRECT_ACTOR((RenleVex.PKT_HS_C_RESURRECT_ACTOR)pkt);
                break;
            case RenleVex.ELRATIA_Protocol.HS_C_SYNC_LIST:
                // MoveReplay calls this handler directly, right after the start-battle snapshot,
                // so entity state is rebuilt before any later packet is applied on top of it.
                Handle_HS_C_SYNC_LIST((RenleVex.PKT_HS_C_SYNC_LIST)pkt);
                break;
            case RenleVex.ELRATIA_Protocol.HS_C_PING:
                Handle_HS_C_PING((RenleVex.PKT_HS_C_PING)pkt);
                break;
            case RenleVex.ELRATIA_Protocol.HS_C_SYNC_CHAT:
                Handle_HS_C_SYNC_CHAT((RenleVex.PKT_HS_C_SYNC_CHAT)pkt);
                break;
            case RenleVex.ELRATIA_Protocol.HS_C_OVERTIME_TDM_KILL_STATE:
                Handle_HS_C_OVERTIME_TDM_KILL_STATE((RenleVex.PKT_HS_C_OVERTIME_TDM_KILL_STATE)pkt);
                break;
            case RenleVex.ELRATIA_Protocol.HS_C_TAKE_RANDOM_GEAR:
                Handle_HS_C_TAKE_RANDOM_GEAR((RenleVex.PKT_HS_C_TAKE_RANDOM_GEAR)pkt);
                break;
            case RenleVex.ELRATIA_Protocol.HS_C_SYNC_GAME_EXTRA_TIME:
                Handle_HS_C_SYNC_GAME_EXTRA_TIME((RenleVex.PKT_HS_C_SYNC_GAME_EXTRA_TIME)pkt);
                break;
            case RenleVex.ELRATIA_Protocol.HS_C_SYNC_FLAG_STATE_CHANGE:
                // On a seek, MoveReplay applies each saved flag change through this handler in
                // list order, so the last entry for a flag decides its restored state.
                Handle_HS_C_SYNC_FLAG_STATE_CHANGE((RenleVex.PKT_HS_C_SYNC_FLAG_STATE_CHANGE)pkt);
                break;
            case RenleVex.ELRATIA_Protocol.HS_C_SYNC_CHANGE_PRESET:
                Handle_HS_C_SYNC_CHANGE_PRESET((RenleVex.PKT_HS_C_SYNC_CHANGE_PRESET)pkt);
                break;
            case RenleVex.ELRATIA_Protocol.HS_C_CHANGE_PLAYER_ITEM:
                Handle_HS_C_CHANGE_PLAYER_ITEM((RenleVex.PKT_HS_C_CHANGE_PLAYER_ITEM)pkt);
                break;
            case RenleVex.ELRATIA_Protocol.HS_C_GAME_RESULT:
                Handle_HS_C_GAME_RESULT((RenleVex.PKT_HS_C_GAME_RESULT)pkt);
                break;
            case RenleVex.ELRATIA_Protocol.HS_C_SYNC_AI_CONTROL_HOST:
                Handle_HS_C_SYNC_AI_CONTROL_HOST((RenleVex.PKT_HS_C_SYNC_AI_CONTROL_HOST)pkt);
                break;
            case RenleVex.ELRATIA_Protocol.HS_C_ACTIVE_OBJECT:
                Handle_HS_C_ACTIVE_OBJECT((RenleVex.PKT_HS_C_ACTIVE_OBJECT)pkt);
                break;
            case RenleVex.ELRATIA_Protocol.HS_C_OBJECT_TARGET:
                Handle_HS_C_OBJECT_TARGET((RenleVex.PKT_HS_C_OBJECT_TARGET)pkt);
                break;
            case RenleVex.ELRATIA_Protocol.HS_C_COOLTIME_CHANGE:
                Handle_HS_C_COOLTIME_CHANGE((RenleVex.PKT_HS_C_COOLTIME_CHANGE)pkt);
                break;
            case RenleVex.ELRATIA_Protocol.HS_C_MAP_OBJECT_STATE_CHANGE:
                Handle_HS_C_MAP_OBJECT_STATE_CHANGE((RenleVex.PKT_HS_C_MAP_OBJECT_STATE_CHANGE)pkt);
                break;
            case RenleVex.ELRATIA_Protocol.HS_C_SYNC_SCORE:
                Handle_HS_C_SYNC_SCORE((RenleVex.PKT_HS_C_SYNC_SCORE)pkt);
                break;
            case RenleVex.ELRATIA_Protocol.HS_C_SYNC_ACTION_STACK_CHANGE:
                Handle_HS_C_SYNC_ACTION_STACK_CHANGE((RenleVex.PKT_HS_C_SYNC_ACTION_STACK_CHANGE)pkt);
                break;
        }
    }

    /// <summary>
    /// Rebuilds a typed packet from the JSON text saved for it. Pairs with PacketInvoke so a saved
    /// match can be fed back through the normal handlers.
    /// </summary>
    public IPKT ConvertIPKT(RenleVex.ELRATIA_Protocol protocol, string pkt)
    {
        // JsonUtility only fills serializable fields of the type it is given, so the protocol must
        // pick the exact packet class. A field the class does not serialize comes back at its
        // default value.
        switch (protocol)
        {
            case RenleVex.ELRATIA_Protocol.HS_C_SESSION_CLOSE:
                // Each case names the same packet class that PacketInvoke casts to for that
                // protocol. If the two ever differ, the rebuilt object fails the cast in
                // PacketInvoke instead of failing here.
                return JsonUtility.FromJson<RenleVex.PKT_HS_C_SESSION_CLOSE>(pkt);
            case RenleVex.ELRATIA_Protocol.HS_C_JOIN_ROOM_ACTOR_INFO:
                // JsonUtility.FromJson throws ArgumentException on text that is not valid JSON. A
                // corrupt entry therefore throws out of this method, and only an unknown protocol
                // produces null.
                return JsonUtility.FromJson<RenleVex.PKT_HS_C_JOIN_ROOM_ACTOR_INFO>(pkt);
            case RenleVex.ELRATIA_Protocol.HS_C_LEAVE_ROOM:
                return JsonUtility.FromJson<RenleVex.PKT_HS_C_LEAVE_ROOM>(pkt);
            case RenleVex.ELRATIA_Protocol.HS_C_ROOMSTATE:
                return JsonUtility.FromJson<RenleVex.PKT_HS_C_ROOMSTATE>(pkt);
            case RenleVex.ELRATIA_Protocol.HS_C_RESPAWN_LIST:
                return JsonUtility.FromJson<RenleVex.PKT_HS_C_RESPAWN_LIST>(pkt);
            case RenleVex.ELRATIA_Protocol.HS_C_RESPAWN:
                return JsonUtility.FromJson<RenleVex.PKT_HS_C_RESPAWN>(pkt);
            case RenleVex.ELRATIA_Protocol.HS_C_START_BATTLE:
                return JsonUtility.FromJson<RenleVex.PKT_HS_C_START_BATTLE>(pkt);
            case RenleVex.ELRATIA_Protocol.HS_C_MOVE_LIST:
                // The rebuilt m_moveInfo list is what GetNextMovePosition later walks, matching
                // entries by object id to find the next position of the same object.
                return JsonUtility.FromJson<RenleVex.PKT_HS_C_MOVE_LIST>(pkt);
            case RenleVex.ELRATIA_Protocol.HS_C_MOVE:
                return JsonUtility.FromJson<RenleVex.PKT_HS_C_MOVE>(pkt);
            case RenleVex.ELRATIA_Protocol.HS_C_FIX_MOVE:
                return JsonUtility.FromJson<RenleVex.PKT_HS_C_FIX_MOVE>(pkt);
            case RenleVex.ELRATIA_Protocol.HS_C_MOTION:
                return JsonUtility.FromJson<RenleVex.PKT_HS_C_MOTION>(pkt);
            case RenleVex.ELRATIA_Protocol.HS_C_SHOT:
                return JsonUtility.FromJson<RenleVex.PKT_HS_C_SHOT>(pkt);
            case RenleVex.ELRATIA_Protocol.HS_C_DAMAGE:
                return JsonUtility.FromJson<RenleVex.PKT_HS_C_DAMAGE>(pkt);
            case RenleVex.ELRATIA_Protocol.HS_C_GAME_SCORE:
                return JsonUtility.FromJson<RenleVex.PKT_HS_C_GAME_SCORE>(pkt);
            case RenleVex.ELRATIA_Protocol.HS_C_OCCUPYING_STATE:
                return JsonUtility.FromJson<RenleVex.PKT_HS_C_OCCUPYING_STATE>(pkt);
            case RenleVex.ELRATIA_Protocol.HS_C_INGAME_RESULT:
                return JsonUtility.FromJson<RenleVex.PKT_HS_C_INGAME_RESULT>(pkt);
            case RenleVex.ELRATIA_Protocol.HS_C_CAST_ACTION:
                return JsonUtility.FromJson<RenleVex.PKT_HS_C_CAST_ACTION>(pkt);
            case RenleVex.ELRATIA_Protocol.HS_C_CANCEL_ACTION:
                return JsonUtility.FromJson<RenleVex.PKT_HS_C_CANCEL_ACTION>(pkt);
            case RenleVex.ELRATIA_Protocol.HS_C_USE_ACTION:
                return JsonUtility.FromJson<RenleVex.PKT_HS_C_USE_ACTION>(pkt);
            case RenleVex.ELRATIA_Protocol.HS_C_EXECUTE_COMMAND:
                return JsonUtility.FromJson<RenleVex.PKT_HS_C_EXECUTE_COMMAND>(pkt);
            case RenleVex.ELRATIA_Protocol.HS_C_FINISH_ACTION:
                return JsonUtility.FromJson<RenleVex.PKT_HS_C_FINISH_ACTION>(pkt);
            case RenleVex.ELRATIA_Protocol.HS_C_SPAWN_BUFF:
                return JsonUtility.FromJson<RenleVex.PKT_HS_C_SPAWN_BUFF>(pkt);
            case RenleVex.ELRATIA_Protocol.HS_C_EXECUTE_BUFF:
                return JsonUtility.FromJson<RenleVex.PKT_HS_C_EXECUTE_BUFF>(pkt);
            case RenleVex.ELRATIA_Protocol.HS_C_DESPAWN_BUFF:
                return JsonUtility.FromJson<RenleVex.PKT_HS_C_DESPAWN_BUFF>(pkt);
            case RenleVex.ELRATIA_Protocol.HS_C_SPAWN_OBJECT:
                return JsonUtility.FromJson<RenleVex.PKT_HS_C_SPAWN_OBJECT>(pkt);
            case RenleVex.ELRATIA_Protocol.HS_C_DESPAWN_OBJECT:
                return JsonUtility.FromJson<RenleVex.PKT_HS_C_DESPAWN_OBJECT>(pkt);
            case RenleVex.ELRATIA_Protocol.HS_C_MEDAL_SCORE:
                return JsonUtility.FromJson<RenleVex.PKT_HS_C_MEDAL_SCORE>(pkt);
            case RenleVex.ELRATIA_Protocol.HS_C_MEDAL_RANK:
                return JsonUtility.FromJson<RenleVex.PKT_HS_C_MEDAL_RANK>(pkt);
            case RenleVex.ELRATIA_Protocol.HS_C_HEAL:
                return JsonUtility.FromJson<RenleVex.PKT_HS_C_HEAL>(pkt);
            case RenleVex.ELRATIA_Protocol.HS_C_PICK_MAPOBJECT:
                return JsonUtility.FromJson<RenleVex.PKT_HS_C_PICK_MAPOBJECT>(pkt);
            case RenleVex.ELRATIA_Protocol.HS_C_SYNC_GEAR:
                return JsonUtility.FromJson<RenleVex.PKT_HS_C_SYNC_GEAR>(pkt);
            case RenleVex.ELRATIA_Protocol.HS_C_RESURRECT_ACTOR:
                return JsonUtility.FromJson<RenleVex.PKT_HS_C_RESURRECT_ACTOR>(pkt);
            case RenleVex.ELRATIA_Protocol.HS_C_SYNC_LIST:
                return JsonUtility.FromJson<RenleVex.PKT_HS_C_SYNC_LIST>(pkt);
            case RenleVex.ELRATIA_Protocol.HS_C_PING:
                return JsonUtility.FromJson<RenleVex.PKT_HS_C_PING>(pkt);
            case RenleVex.ELRATIA_Protocol.HS_C_SYNC_CHAT:
                return JsonUtility.FromJson<RenleVex.PKT_HS_C_SYNC_CHAT>(pkt);
            case RenleVex.ELRATIA_Protocol.HS_C_OVERTIME_TDM_KILL_STATE:
                return JsonUtility.FromJson<RenleVex.PKT_HS_C_OVERTIME_TDM_KILL_STATE>(pkt);
            case RenleVex.ELRATIA_Protocol.HS_C_TAKE_RANDOM_GEAR:
                return JsonUtility.FromJson<RenleVex.PKT_HS_C_TAKE_RANDOM_GEAR>(pkt);
            case RenleVex.ELRATIA_Protocol.HS_C_SYNC_GAME_EXTRA_TIME:
                return JsonUtility.FromJson<RenleVex.PKT_HS_C_SYNC_GAME_EXTRA_TIME>(pkt);
            case RenleVex.ELRATIA_Protocol.HS_C_SYNC_FLAG_STATE_CHANGE:
                return JsonUtility.FromJson<RenleVex.PKT_HS_C_SYNC_FLAG_STATE_CHANGE>(pkt);
            case RenleVex.ELRATIA_Protocol.HS_C_SYNC_CHANGE_PRESET:
                return JsonUtility.FromJson<RenleVex.PKT_HS_C_SYNC_CHANGE_PRESET>(pkt);
            case RenleVex.ELRATIA_Protocol.HS_C_CHANGE_PLAYER_ITEM:
                return JsonUtility.FromJson<RenleVex.PKT_HS_C_CHANGE_PLAYER_ITEM>(pkt);
            case RenleVex.ELRATIA_Protocol.HS_C_GAME_RESULT:
                return JsonUtility.FromJson<RenleVex.PKT_HS_C_GAME_RESULT>(pkt);
            case RenleVex.ELRATIA_Protocol.HS_C_SYNC_AI_CONTROL_HOST:
                return JsonUtility.FromJson<RenleVex.PKT_HS_C_SYNC_AI_CONTROL_HOST>(pkt);
            case RenleVex.ELRATIA_Protocol.HS_C_ACTIVE_OBJECT:
                return JsonUtility.FromJson<RenleVex.PKT_HS_C_ACTIVE_OBJECT>(pkt);
            case RenleVex.ELRATIA_Protocol.HS_C_OBJECT_TARGET:
                return JsonUtility.FromJson<RenleVex.PKT_HS_C_OBJECT_TARGET>(pkt);
            case RenleVex.ELRATIA_Protocol.HS_C_COOLTIME_CHANGE:
                return JsonUtility.FromJson<RenleVex.PKT_HS_C_COOLTIME_CHANGE>(pkt);
            case RenleVex.ELRATIA_Protocol.HS_C_MAP_OBJECT_STATE_CHANGE:
                return JsonUtility.FromJson<RenleVex.PKT_HS_C_MAP_OBJECT_STATE_CHANGE>(pkt);
            case RenleVex.ELRATIA_Protocol.HS_C_SYNC_SCORE:
                return JsonUtility.FromJson<RenleVex.PKT_HS_C_SYNC_SCORE>(pkt);
            case RenleVex.ELRATIA_Protocol.HS_C_SYNC_ACTION_STACK_CHANGE:
                // A protocol that has a case in PacketInvoke but none here is rebuilt as null
                // rather than as its packet class.
                return JsonUtility.FromJson<RenleVex.PKT_HS_C_SYNC_ACTION_STACK_CHANGE>(pkt);
            // An unknown protocol gives null rather than throwing. Callers get a null packet, and
            // PacketInvoke skips it because that protocol has no case there either.
            default:
                return null;
        }
    }

    /// <summary>
    /// Wraps the list because JsonUtility cannot take a bare list as its top-level value.
    /// </summary>
    [Serializable]
    private class ReplayInfoList
    {
        /// <summary>
        /// The field name becomes the JSON key in the saved index, so renaming it stops existing
        /// saved lists from being read back into it.
        /// </summary>
        [SerializeField]
        public List<TypeDefine.ReplayInfo> m_List;

        /// <summary>
        /// Stores the caller's list itself. SaveLocalReplayList passes localReplayInfo and
        /// serializes it at once, so no separate copy is needed.
        /// </summary>
        public ReplayInfoList(List<TypeDefine.ReplayInfo> list)
        {
            m_List = list;
        }
    }

    /// <summary>
    /// Holds the latest state snapshots that let replay jump to a point in time without running
    /// every earlier message again.
    /// </summary>
    private class ReplayTimeSyncList
    {
        /// <summary>
        /// Passed to Handle_HS_C_SYNC_LIST on a seek, after the start-battle snapshot has been
        /// applied.
        /// </summary>
        public RenleVex.PKT_HS_C_SYNC_LIST syncList;
        /// <summary>
        /// Applied first on a seek, before the sync list, flag states and motions.
        /// </summary>
        public RenleVex.PKT_HS_C_START_BATTLE pktStartBattle;
        /// <summary>
        /// MoveReplay reads Count without a null check, so this list must be assigned, even if
        /// empty, before the snapshot is used.
        /// </summary>
        public List<RenleVex.PKT_HS_C_SYNC_FLAG_STATE_CHANGE> flagState;
        /// <summary>
        /// Keyed by ushort, which matches the actor keys used elsewhere in this class, so only the
        /// most recent motion per key is kept.
        /// </summary>
        public Dictionary<ushort, RenleVex.PKT_HS_C_MOTION> motionDic = new Dictionary<ushort, RenleVex.PKT_HS_C_MOTION>();
    }

    /// <summary>
    /// Per-match highlight tracking: score history per actor, the best score seen so far, kill
    /// streaks and flag holders.
    /// </summary>
    public class HIGHLIGHT_SCORE_INFO
    {
        /// <summary>
        /// One score event for an actor, pairing the score with the time at which it was recorded.
        /// </summary>
        public class ScoreInfo
        {
            public float score;
            /// <summary>
            /// Kept as double so it compares directly with recorded packet times, which
            /// SaveLastReplayLocal tests against BestScoreTime plus the after-seconds.
            /// </summary>
            public double time;

            /// <summary>
            /// Plain value holder; the order of events comes from the order in which entries are
            /// added to the per-actor list.
            /// </summary>
            public ScoreInfo(float _score, double _time)
            {
                score = _score;
                time = _time;
            }
        }

        /// <summary>
        /// Each actor maps to its score events in the order they were added, each stamped with a
        /// time.
        /// </summary>
        public Dictionary<ushort, List<ScoreInfo>> scoreList = new Dictionary<ushort, List<ScoreInfo>>();

        public float BeforeBestScore;
        /// <summary>
        /// SaveLastReplayLocal writes this into the login packet's actor id before saving the
        /// highlight. RestoreReplayInfo then uses it as the observer actor, so the highlight plays
        /// from that actor's side.
        /// </summary>
        public ushort BeforeBestActorId;
        /// <summary>
        /// -1 means no best score has been recorded yet, since any real time stamp is 0 or more.
        /// </summary>
        public double BestScoreTime = -1;

        /// <summary>
        /// Maps an actor key to a short counter; one entry is kept per actor key.
        /// </summary>
        public Dictionary<ushort, short> killComboList = new Dictionary<ushort, short>();
        /// <summary>
        /// Starts true so the first kill of the match can be told apart from later ones.
        /// </summary>
        public bool isFirstBlood = true;
        /// <summary>
        /// Not created here, unlike the other collections, so it is null until something assigns
        /// it.
        /// </summary>
        public Dictionary<TypeDefine.TEAM, Dictionary<ushort, DateTime>> FlagHolderAttacker;
    }

    /// <summary>
    /// Serializable so JsonUtility can read and write a game server entry in a server list.
    /// </summary>
    [Serializable]
    public struct ServerInfo
    {
        /// <summary>
        /// Name and address of one game server entry; JsonUtility fills these public fields by name
        /// when reading a server list.
        /// </summary>
        public string ServerName;
        public string Ip;
        /// <summary>
        /// ushort covers 0 to 65535, the full range of TCP and UDP port numbers, so any valid port
        /// fits without a range check.
        /// </summary>
        public ushort Port;
    }
}
