/*
 * Routes each protocol number received from the server to a decode step and a handler call for the
 * HS_C packet set. Invoke first asks IsExist whether the number belongs to this set. If it does,
 * Invoke switches to a private Deserialize method, which builds a PKT_ object from the
 * PacketReader, passes it to the global packet logger when one is set, and then calls the Handle_
 * method of the same name on the receiver. The receiver and owner session are set in the
 * constructor and shared by every Deserialize method. A number outside the set makes Invoke return
 * false before the reader is used.
 */
using RenleVex;

namespace RenleVex
{
    /// <summary>
    /// Global Protocol 수신패킷 클래스입니다. 
    /// 서버에서 받은 패킷을 각 패킷별로 임시 클래스(PKT_패킷명)에 역직렬화.   
    /// </summary>
    public class HS_C_Global_Receive
    {
        /// <summary>
        /// 패킷 주인protocol, 패킷 핸들러, 패킷 역직렬화로 구성되어있습니다.
        /// 패킷 핸들러는 패킷의 데이터를 핸들러 함수(Handle_패킷명)에 넘겨 주는 역할을 하고,
        /// 패킷 역직렬화는 핸들러에 넘겨줄 패킷 데이터를 임시패킷별 임시클래스(PKT_패킷명)에 할당해 주는 역할을 합니다.
        /// </summary>
        /// <param name="receiver">패킷 핸들러</param>
        /// <param name="owner">패킷 주인</param>
        public HS_C_Global_Receive(HS_C_Global_ReceiveHandle receiver, TalnoLia.SessionObject owner)
        {
            // Both fields are assigned only here, with no null check. A null receiver surfaces
            // only when a packet is dispatched. A null owner surfaces only when a Deserialize
            // method logs, because the owner is read only inside the logger branch.
            m_receiver = receiver;
            // The owner serves only as logging context: it is the logger's first argument and the
            // object asked for ConvertProtocol of the number.
            m_owner = owner;
        }

        /// <summary>
        /// Answers membership only and reads nothing. It returns true for exactly 50 numbers:
        /// 40001, 40002, 40050 and the run 40100 through 40146. For example, IsExist(40050) is
        /// true, while IsExist(40003), IsExist(40099) and IsExist(40147) are false.
        /// </summary>
        public bool IsExist(ushort protocol)
        {
            // All cases fall through to one return true. A new packet needs three things: a case
            // here, a case in Invoke and a Deserialize method. Without the case here, Invoke
            // rejects the number before its own switch is reached.
            switch (protocol)
            {
                case 40001:    //HS_C_SESSION_CLOSE
                case 40002:    //HS_C_PING
                case 40050:    //HS_C_DEVELOP_CHEAT_CHANGE_ITEM
                case 40100:    //HS_C_JOIN_ROOM_ACTOR_INFO
                case 40101:    //HS_C_LEAVE_ROOM
                case 40102:    //HS_C_ROOMSTATE
                case 40103:    //HS_C_RESPAWN_LIST
                case 40104:    //HS_C_RESPAWN
                case 40105:    //HS_C_START_BATTLE
                case 40106:    //HS_C_MOVE_LIST
                case 40107:    //HS_C_MOVE
                case 40108:    //HS_C_FIX_MOVE
                case 40109:    //HS_C_MOTION
                case 40110:    //HS_C_SHOT
                case 40111:    //HS_C_DAMAGE
                case 40112:    //HS_C_GAME_SCORE
                case 40113:    //HS_C_OCCUPYING_STATE
                case 40114:    //HS_C_INGAME_RESULT
                case 40115:    //HS_C_CAST_ACTION
                case 40116:    //HS_C_CANCEL_ACTION
                case 40117:    //HS_C_USE_ACTION
                case 40118:    //HS_C_EXECUTE_COMMAND
                case 40119:    //HS_C_FINISH_ACTION
                case 40120:    //HS_C_SPAWN_BUFF
                case 40121:    //HS_C_EXECUTE_BUFF
                case 40122:    //HS_C_DESPAWN_BUFF
                case 40123:    //HS_C_SPAWN_OBJECT
                case 40124:    //HS_C_DESPAWN_OBJECT
                case 40125:    //HS_C_MEDAL_SCORE
                case 40126:    //HS_C_MEDAL_RANK
                case 40127:    //HS_C_HEAL
                case 40128:    //HS_C_PICK_MAPOBJECT
                case 40129:    //HS_C_SYNC_GEAR
                case 40130:    //HS_C_RESURRECT_ACTOR
                case 40131:    //HS_C_SYNC_LIST
                case 40132:    //HS_C_SYNC_CHAT
                case 40133:    //HS_C_OVERTIME_TDM_KILL_STATE
                case 40134:    //HS_C_TAKE_RANDOM_GEAR
                case 40135:    //HS_C_SYNC_GAME_EXTRA_TIME
                case 40136:    //HS_C_SYNC_FLAG_STATE_CHANGE
                case 40137:    //HS_C_SYNC_CHANGE_PRESET
                case 40138:    //HS_C_CHANGE_PLAYER_ITEM
                case 40139:    //HS_C_GAME_RESULT
                case 40140:    //HS_C_SYNC_AI_CONTROL_HOST
                case 40141:    //HS_C_ACTIVE_OBJECT
                case 40142:    //HS_C_OBJECT_TARGET
                case 40143:    //HS_C_COOLTIME_CHANGE
                case 40144:    //HS_C_MAP_OBJECT_STATE_CHANGE
                case 40145:    //HS_C_SYNC_SCORE
                case 40146:    //HS_C_SYNC_ACTION_STACK_CHANGE
                    return true;
                // Any other ushort, including 0 and 65535, is reported as not belonging to this
                // receiver.
                default:
                    return false;
            }
        } 

        /// <summary>
        /// Returns true once the packet has been decoded and handed to its handler. Returns false
        /// when the number is not one of this class's packets, and in that case the reader has not
        /// been read. There is no try/catch, so exceptions from packet construction, logging or the
        /// handler propagate to the caller and are not turned into false.
        /// </summary>
        public bool Invoke(ushort protocol, TalnoLia.PacketReader pr)
        {
            // Gating on IsExist means the switch below only sees numbers from the 50-entry list. A
            // number added to the switch but not to IsExist would still be refused here.
            if (IsExist(protocol) == false)
            {
                return false;
            }

            // Each case hands the same reader to one Deserialize method and returns true after
            // that method completes. For example, 40107 goes to Deserialize_HS_C_MOVE and 40146 to
            // Deserialize_HS_C_SYNC_ACTION_STACK_CHANGE.
            switch (protocol)
            {
                case 40001:    //HS_C_SESSION_CLOSE
                    Deserialize_HS_C_SESSION_CLOSE(protocol, pr);
                    return true;
                case 40002:    //HS_C_PING
                    Deserialize_HS_C_PING(protocol, pr);
                    return true;
                case 40050:    //HS_C_DEVELOP_CHEAT_CHANGE_ITEM
                    Deserialize_HS_C_DEVELOP_CHEAT_CHANGE_ITEM(protocol, pr);
                    return true;
                case 40100:    //HS_C_JOIN_ROOM_ACTOR_INFO
                    Deserialize_HS_C_JOIN_ROOM_ACTOR_INFO(protocol, pr);
                    return true;
                case 40101:    //HS_C_LEAVE_ROOM
                    Deserialize_HS_C_LEAVE_ROOM(protocol, pr);
                    return true;
                case 40102:    //HS_C_ROOMSTATE
                    Deserialize_HS_C_ROOMSTATE(protocol, pr);
                    return true;
                case 40103:    //HS_C_RESPAWN_LIST
                    Deserialize_HS_C_RESPAWN_LIST(protocol, pr);
                    return true;
                case 40104:    //HS_C_RESPAWN
                    Deserialize_HS_C_RESPAWN(protocol, pr);
                    return true;
                case 40105:    //HS_C_START_BATTLE
                    Deserialize_HS_C_START_BATTLE(protocol, pr);
                    return true;
                case 40106:    //HS_C_MOVE_LIST
                    Deserialize_HS_C_MOVE_LIST(protocol, pr);
                    return true;
                case 40107:    //HS_C_MOVE
                    Deserialize_HS_C_MOVE(protocol, pr);
                    return true;
                case 40108:    //HS_C_FIX_MOVE
                    Deserialize_HS_C_FIX_MOVE(protocol, pr);
                    return true;
                case 40109:    //HS_C_MOTION
                    Deserialize_HS_C_MOTION(protocol, pr);
                    return true;
                case 40110:    //HS_C_SHOT
                    Deserialize_HS_C_SHOT(protocol, pr);
                    return true;
                case 40111:    //HS_C_DAMAGE
                    Deserialize_HS_C_DAMAGE(protocol, pr);
                    return true;
                case 40112:    //HS_C_GAME_SCORE
                    Deserialize_HS_C_GAME_SCORE(protocol, pr);
                    return true;
                case 40113:    //HS_C_OCCUPYING_STATE
                    Deserialize_HS_C_OCCUPYING_STATE(protocol, pr);
                    return true;
                case 40114:    //HS_C_INGAME_RESULT
                    Deserialize_HS_C_INGAME_RESULT(protocol, pr);
                    return true;
                case 40115:    //HS_C_CAST_ACTION
                    Deserialize_HS_C_CAST_ACTION(protocol, pr);
                    return true;
                case 40116:    //HS_C_CANCEL_ACTION
                    Deserialize_HS_C_CANCEL_ACTION(protocol, pr);
                    return true;
                case 40117:    //HS_C_USE_ACTION
                    Deserialize_HS_C_USE_ACTION(protocol, pr);
                    return true;
                case 40118:    //HS_C_EXECUTE_COMMAND
                    Deserialize_HS_C_EXECUTE_COMMAND(protocol, pr);
                    return true;
                case 40119:    //HS_C_FINISH_ACTION
                    Deserialize_HS_C_FINISH_ACTION(protocol, pr);
                    return true;
                case 40120:    //HS_C_SPAWN_BUFF
                    Deserialize_HS_C_SPAWN_BUFF(protocol, pr);
                    return true;
                case 40121:    //HS_C_EXECUTE_BUFF
                    Deserialize_HS_C_EXECUTE_BUFF(protocol, pr);
                    return true;
                case 40122:    //HS_C_DESPAWN_BUFF
                    Deserialize_HS_C_DESPAWN_BUFF(protocol, pr);
                    return true;
                case 40123:    //HS_C_SPAWN_OBJECT
                    Deserialize_HS_C_SPAWN_OBJECT(protocol, pr);
                    return true;
                case 40124:    //HS_C_DESPAWN_OBJECT
                    Deserialize_HS_C_DESPAWN_OBJECT(protocol, pr);
                    return true;
                case 40125:    //HS_C_MEDAL_SCORE
                    Deserialize_HS_C_MEDAL_SCORE(protocol, pr);
                    return true;
                case 40126:    //HS_C_MEDAL_RANK
                    Deserialize_HS_C_MEDAL_RANK(protocol, pr);
                    return true;
                case 40127:    //HS_C_HEAL
                    Deserialize_HS_C_HEAL(protocol, pr);
                    return true;
                case 40128:    //HS_C_PICK_MAPOBJECT
                    Deserialize_HS_C_PICK_MAPOBJECT(protocol, pr);
                    return true;
                case 40129:    //HS_C_SYNC_GEAR
                    Deserialize_HS_C_SYNC_GEAR(protocol, pr);
                    return true;
                case 40130:    //HS_C_RESURRECT_ACTOR
                    Deserialize_HS_C_RESURRECT_ACTOR(protocol, pr);
                    return true;
                case 40131:    //HS_C_SYNC_LIST
                    Deserialize_HS_C_SYNC_LIST(protocol, pr);
                    return true;
                case 40132:    //HS_C_SYNC_CHAT
                    Deserialize_HS_C_SYNC_CHAT(protocol, pr);
                    return true;
                case 40133:    //HS_C_OVERTIME_TDM_KILL_STATE
                    Deserialize_HS_C_OVERTIME_TDM_KILL_STATE(protocol, pr);
                    return true;
                case 40134:    //HS_C_TAKE_RANDOM_GEAR
                    Deserialize_HS_C_TAKE_RANDOM_GEAR(protocol, pr);
                    return true;
                case 40135:    //HS_C_SYNC_GAME_EXTRA_TIME
                    Deserialize_HS_C_SYNC_GAME_EXTRA_TIME(protocol, pr);
                    return true;
                case 40136:    //HS_C_SYNC_FLAG_STATE_CHANGE
                    Deserialize_HS_C_SYNC_FLAG_STATE_CHANGE(protocol, pr);
                    return true;
                case 40137:    //HS_C_SYNC_CHANGE_PRESET
                    Deserialize_HS_C_SYNC_CHANGE_PRESET(protocol, pr);
                    return true;
                case 40138:    //HS_C_CHANGE_PLAYER_ITEM
                    Deserialize_HS_C_CHANGE_PLAYER_ITEM(protocol, pr);
                    return true;
                case 40139:    //HS_C_GAME_RESULT
                    Deserialize_HS_C_GAME_RESULT(protocol, pr);
                    return true;
                case 40140:    //HS_C_SYNC_AI_CONTROL_HOST
                    Deserialize_HS_C_SYNC_AI_CONTROL_HOST(protocol, pr);
                    return true;
                case 40141:    //HS_C_ACTIVE_OBJECT
                    Deserialize_HS_C_ACTIVE_OBJECT(protocol, pr);
                    return true;
                case 40142:    //HS_C_OBJECT_TARGET
                    Deserialize_HS_C_OBJECT_TARGET(protocol, pr);
                    return true;
                case 40143:    //HS_C_COOLTIME_CHANGE
                    Deserialize_HS_C_COOLTIME_CHANGE(protocol, pr);
                    return true;
                case 40144:    //HS_C_MAP_OBJECT_STATE_CHANGE
                    Deserialize_HS_C_MAP_OBJECT_STATE_CHANGE(protocol, pr);
                    return true;
                case 40145:    //HS_C_SYNC_SCORE
                    Deserialize_HS_C_SYNC_SCORE(protocol, pr);
                    return true;
                case 40146:    //HS_C_SYNC_ACTION_STACK_CHANGE
                    Deserialize_HS_C_SYNC_ACTION_STACK_CHANGE(protocol, pr);
                    return true;
            }

            // Returns false for any number that passes IsExist yet has no case above, so such a
            // number is reported as unhandled rather than accepted.
            return false;
        }

        /// <summary>
        /// Session the packets belong to. It is read only on the logging path, as the logger's
        /// first argument and for ConvertProtocol.
        /// </summary>
        private TalnoLia.SessionObject m_owner;
        /// <summary>
        /// Target for every decoded packet. Each Deserialize method calls exactly one Handle_
        /// method on it, the one whose suffix matches its own.
        /// </summary>
        private HS_C_Global_ReceiveHandle m_receiver;

        /// <summary>
        /// Invoke routes 40001 here. Every Deserialize method below follows the same three steps in
        /// the same order, so the notes on this method apply to all of them.
        /// </summary>
        void Deserialize_HS_C_SESSION_CLOSE(ushort protocol, TalnoLia.PacketReader reader)
        {
            // The constructor takes the reader by ref, so it can advance or replace it while
            // decoding. If decoding throws, neither the logger nor the handler runs, and the
            // exception leaves Invoke.
            PKT_HS_C_SESSION_CLOSE pkt = new PKT_HS_C_SESSION_CLOSE(ref reader);

            // The static logger is read once per packet, so setting or clearing it takes effect
            // from the next packet. When it is null, ConvertProtocol is not called either.
            if (TalnoLia.Global.PacketLogger != null)
                TalnoLia.Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), pkt);

            // The handler runs after logging, so a packet has already been logged when
            // Handle_HS_C_SESSION_CLOSE starts, even if the handler then throws.
            m_receiver.Handle_HS_C_SESSION_CLOSE(pkt);
        }

        /// <summary>
        /// Invoke routes 40002 here. The same pkt value goes to the logger and to Handle_HS_C_PING.
        /// </summary>
        void Deserialize_HS_C_PING(ushort protocol, TalnoLia.PacketReader reader)
        {
            PKT_HS_C_PING pkt = new PKT_HS_C_PING(ref reader);

            if (TalnoLia.Global.PacketLogger != null)
                TalnoLia.Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), pkt);

            m_receiver.Handle_HS_C_PING(pkt);
        }

        /// <summary>
        /// Invoke routes 40050 here. It is the only number between 40003 and 40099 that this class
        /// accepts. The steps match Deserialize_HS_C_SESSION_CLOSE.
        /// </summary>
        void Deserialize_HS_C_DEVELOP_CHEAT_CHANGE_ITEM(ushort protocol, TalnoLia.PacketReader reader)
        {
            PKT_HS_C_DEVELOP_CHEAT_CHANGE_ITEM pkt = new PKT_HS_C_DEVELOP_CHEAT_CHANGE_ITEM(ref reader);

            if (TalnoLia.Global.PacketLogger != null)
                TalnoLia.Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), pkt);

            m_receiver.Handle_HS_C_DEVELOP_CHEAT_CHANGE_ITEM(pkt);
        }

        /// <summary>
        /// Invoke routes 40100 here. It is the first of the run 40100 through 40146, which the
        /// remaining Deserialize methods cover one by one in ascending order.
        /// </summary>
        void Deserialize_HS_C_JOIN_ROOM_ACTOR_INFO(ushort protocol, TalnoLia.PacketReader reader)
        {
            PKT_HS_C_JOIN_ROOM_ACTOR_INFO pkt = new PKT_HS_C_JOIN_ROOM_ACTOR_INFO(ref reader);

            if (TalnoLia.Global.PacketLogger != null)
                TalnoLia.Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), pkt);

            m_receiver.Handle_HS_C_JOIN_ROOM_ACTOR_INFO(pkt);
        }

        /// <summary>
        /// Invoke routes 40101 here. Decoding, optional logging and the Handle_HS_C_LEAVE_ROOM call
        /// all happen synchronously inside Invoke, with nothing queued or deferred.
        /// </summary>
        void Deserialize_HS_C_LEAVE_ROOM(ushort protocol, TalnoLia.PacketReader reader)
        {
            PKT_HS_C_LEAVE_ROOM pkt = new PKT_HS_C_LEAVE_ROOM(ref reader);

            if (TalnoLia.Global.PacketLogger != null)
                TalnoLia.Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), pkt);

            m_receiver.Handle_HS_C_LEAVE_ROOM(pkt);
        }

        /// <summary>
        /// Invoke routes 40102 here. The protocol argument is used only in the logger call, where
        /// it is passed both as received and as converted by the owner.
        /// </summary>
        void Deserialize_HS_C_ROOMSTATE(ushort protocol, TalnoLia.PacketReader reader)
        {
            PKT_HS_C_ROOMSTATE pkt = new PKT_HS_C_ROOMSTATE(ref reader);

            if (TalnoLia.Global.PacketLogger != null)
                TalnoLia.Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), pkt);

            m_receiver.Handle_HS_C_ROOMSTATE(pkt);
        }

        /// <summary>
        /// Invoke routes 40103 here. This method returns nothing, so Invoke reports true for this
        /// packet whatever Handle_HS_C_RESPAWN_LIST does, unless the handler throws.
        /// </summary>
        void Deserialize_HS_C_RESPAWN_LIST(ushort protocol, TalnoLia.PacketReader reader)
        {
            PKT_HS_C_RESPAWN_LIST pkt = new PKT_HS_C_RESPAWN_LIST(ref reader);

            if (TalnoLia.Global.PacketLogger != null)
                TalnoLia.Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), pkt);

            m_receiver.Handle_HS_C_RESPAWN_LIST(pkt);
        }

        /// <summary>
        /// Invoke routes 40104 here. The link from number to handler lives in two places: the
        /// Invoke case and the call at the end of this method.
        /// </summary>
        void Deserialize_HS_C_RESPAWN(ushort protocol, TalnoLia.PacketReader reader)
        {
            PKT_HS_C_RESPAWN pkt = new PKT_HS_C_RESPAWN(ref reader);

            if (TalnoLia.Global.PacketLogger != null)
                TalnoLia.Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), pkt);

            m_receiver.Handle_HS_C_RESPAWN(pkt);
        }

        /// <summary>
        /// Invoke routes 40105 here. If a logger is set and m_owner is null, the ConvertProtocol
        /// call throws before Handle_HS_C_START_BATTLE runs.
        /// </summary>
        void Deserialize_HS_C_START_BATTLE(ushort protocol, TalnoLia.PacketReader reader)
        {
            PKT_HS_C_START_BATTLE pkt = new PKT_HS_C_START_BATTLE(ref reader);

            if (TalnoLia.Global.PacketLogger != null)
                TalnoLia.Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), pkt);

            m_receiver.Handle_HS_C_START_BATTLE(pkt);
        }

        /// <summary>
        /// Invoke routes 40106 here. As in every method here, the logger sees the packet before the
        /// handler does, so log entries appear in the order Invoke is called.
        /// </summary>
        void Deserialize_HS_C_MOVE_LIST(ushort protocol, TalnoLia.PacketReader reader)
        {
            PKT_HS_C_MOVE_LIST pkt = new PKT_HS_C_MOVE_LIST(ref reader);

            if (TalnoLia.Global.PacketLogger != null)
                TalnoLia.Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), pkt);

            m_receiver.Handle_HS_C_MOVE_LIST(pkt);
        }

        /// <summary>
        /// Invoke routes 40107 here. 40106 and 40107 reach different packet types and different
        /// handlers: Handle_HS_C_MOVE_LIST and Handle_HS_C_MOVE.
        /// </summary>
        void Deserialize_HS_C_MOVE(ushort protocol, TalnoLia.PacketReader reader)
        {
            PKT_HS_C_MOVE pkt = new PKT_HS_C_MOVE(ref reader);

            if (TalnoLia.Global.PacketLogger != null)
                TalnoLia.Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), pkt);

            m_receiver.Handle_HS_C_MOVE(pkt);
        }

        /// <summary>
        /// Invoke routes 40108 here. The decoded PKT_HS_C_FIX_MOVE is not stored on this instance
        /// and is reachable afterwards only through what the logger or handler kept.
        /// </summary>
        void Deserialize_HS_C_FIX_MOVE(ushort protocol, TalnoLia.PacketReader reader)
        {
            PKT_HS_C_FIX_MOVE pkt = new PKT_HS_C_FIX_MOVE(ref reader);

            if (TalnoLia.Global.PacketLogger != null)
                TalnoLia.Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), pkt);

            m_receiver.Handle_HS_C_FIX_MOVE(pkt);
        }

        /// <summary>
        /// Invoke routes 40109 here and ends by calling Handle_HS_C_MOTION.
        /// </summary>
        void Deserialize_HS_C_MOTION(ushort protocol, TalnoLia.PacketReader reader)
        {
            PKT_HS_C_MOTION pkt = new PKT_HS_C_MOTION(ref reader);

            if (TalnoLia.Global.PacketLogger != null)
                TalnoLia.Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), pkt);

            m_receiver.Handle_HS_C_MOTION(pkt);
        }

        /// <summary>
        /// Invoke routes 40110 here. A decode failure in PKT_HS_C_SHOT skips both logging and
        /// Handle_HS_C_SHOT.
        /// </summary>
        void Deserialize_HS_C_SHOT(ushort protocol, TalnoLia.PacketReader reader)
        {
            PKT_HS_C_SHOT pkt = new PKT_HS_C_SHOT(ref reader);

            if (TalnoLia.Global.PacketLogger != null)
                TalnoLia.Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), pkt);

            m_receiver.Handle_HS_C_SHOT(pkt);
        }

        /// <summary>
        /// Invoke routes 40111 here and ends by calling Handle_HS_C_DAMAGE.
        /// </summary>
        void Deserialize_HS_C_DAMAGE(ushort protocol, TalnoLia.PacketReader reader)
        {
            PKT_HS_C_DAMAGE pkt = new PKT_HS_C_DAMAGE(ref reader);

            if (TalnoLia.Global.PacketLogger != null)
                TalnoLia.Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), pkt);

            m_receiver.Handle_HS_C_DAMAGE(pkt);
        }

        /// <summary>
        /// Invoke routes 40112 here. This is a different number and handler from 40145, which
        /// reaches Handle_HS_C_SYNC_SCORE.
        /// </summary>
        void Deserialize_HS_C_GAME_SCORE(ushort protocol, TalnoLia.PacketReader reader)
        {
            PKT_HS_C_GAME_SCORE pkt = new PKT_HS_C_GAME_SCORE(ref reader);

            if (TalnoLia.Global.PacketLogger != null)
                TalnoLia.Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), pkt);

            m_receiver.Handle_HS_C_GAME_SCORE(pkt);
        }

        /// <summary>
        /// Invoke routes 40113 here and ends by calling Handle_HS_C_OCCUPYING_STATE.
        /// </summary>
        void Deserialize_HS_C_OCCUPYING_STATE(ushort protocol, TalnoLia.PacketReader reader)
        {
            PKT_HS_C_OCCUPYING_STATE pkt = new PKT_HS_C_OCCUPYING_STATE(ref reader);

            if (TalnoLia.Global.PacketLogger != null)
                TalnoLia.Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), pkt);

            m_receiver.Handle_HS_C_OCCUPYING_STATE(pkt);
        }

        /// <summary>
        /// Invoke routes 40114 here. It is separate from 40139, which decodes PKT_HS_C_GAME_RESULT
        /// for its own handler.
        /// </summary>
        void Deserialize_HS_C_INGAME_RESULT(ushort protocol, TalnoLia.PacketReader reader)
        {
            PKT_HS_C_INGAME_RESULT pkt = new PKT_HS_C_INGAME_RESULT(ref reader);

            if (TalnoLia.Global.PacketLogger != null)
                TalnoLia.Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), pkt);

            m_receiver.Handle_HS_C_INGAME_RESULT(pkt);
        }

        /// <summary>
        /// Invoke routes 40115 here. The action packets 40115 through 40119 each get their own
        /// method and handler.
        /// </summary>
        void Deserialize_HS_C_CAST_ACTION(ushort protocol, TalnoLia.PacketReader reader)
        {
            PKT_HS_C_CAST_ACTION pkt = new PKT_HS_C_CAST_ACTION(ref reader);

            if (TalnoLia.Global.PacketLogger != null)
                TalnoLia.Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), pkt);

            m_receiver.Handle_HS_C_CAST_ACTION(pkt);
        }

        /// <summary>
        /// Invoke routes 40116 here and ends by calling Handle_HS_C_CANCEL_ACTION.
        /// </summary>
        void Deserialize_HS_C_CANCEL_ACTION(ushort protocol, TalnoLia.PacketReader reader)
        {
            PKT_HS_C_CANCEL_ACTION pkt = new PKT_HS_C_CANCEL_ACTION(ref reader);

            if (TalnoLia.Global.PacketLogger != null)
                TalnoLia.Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), pkt);

            m_receiver.Handle_HS_C_CANCEL_ACTION(pkt);
        }

        /// <summary>
        /// Invoke routes 40117 here and ends by calling Handle_HS_C_USE_ACTION.
        /// </summary>
        void Deserialize_HS_C_USE_ACTION(ushort protocol, TalnoLia.PacketReader reader)
        {
            PKT_HS_C_USE_ACTION pkt = new PKT_HS_C_USE_ACTION(ref reader);

            if (TalnoLia.Global.PacketLogger != null)
                TalnoLia.Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), pkt);

            m_receiver.Handle_HS_C_USE_ACTION(pkt);
        }

        /// <summary>
        /// Invoke routes 40118 here. The logger branch is taken only when
        /// TalnoLia.Global.PacketLogger is non-null at the moment this packet arrives.
        /// </summary>
        void Deserialize_HS_C_EXECUTE_COMMAND(ushort protocol, TalnoLia.PacketReader reader)
        {
            PKT_HS_C_EXECUTE_COMMAND pkt = new PKT_HS_C_EXECUTE_COMMAND(ref reader);

            if (TalnoLia.Global.PacketLogger != null)
                TalnoLia.Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), pkt);

            m_receiver.Handle_HS_C_EXECUTE_COMMAND(pkt);
        }
        /// <summary>
        /// Invoke routes 40119 here and ends by calling Handle_HS_C_FINISH_ACTION.
        /// </summary>
        void Deserialize_HS_C_FINISH_ACTION(ushort protocol, TalnoLia.PacketReader reader)
        {
            PKT_HS_C_FINISH_ACTION pkt = new PKT_HS_C_FINISH_ACTION(ref reader);

            if (TalnoLia.Global.PacketLogger != null)
                TalnoLia.Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), pkt);

            m_receiver.Handle_HS_C_FINISH_ACTION(pkt);
        }

        /// <summary>
        /// Invoke routes 40120 here. The buff packets 40120, 40121 and 40122 each decode their own
        /// PKT_ type.
        /// </summary>
        void Deserialize_HS_C_SPAWN_BUFF(ushort protocol, TalnoLia.PacketReader reader)
        {
            PKT_HS_C_SPAWN_BUFF pkt = new PKT_HS_C_SPAWN_BUFF(ref reader);

            if (TalnoLia.Global.PacketLogger != null)
                TalnoLia.Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), pkt);

            m_receiver.Handle_HS_C_SPAWN_BUFF(pkt);
        }

        /// <summary>
        /// Invoke routes 40121 here and ends by calling Handle_HS_C_EXECUTE_BUFF.
        /// </summary>
        void Deserialize_HS_C_EXECUTE_BUFF(ushort protocol, TalnoLia.PacketReader reader)
        {
            PKT_HS_C_EXECUTE_BUFF pkt = new PKT_HS_C_EXECUTE_BUFF(ref reader);

            if (TalnoLia.Global.PacketLogger != null)
                TalnoLia.Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), pkt);

            m_receiver.Handle_HS_C_EXECUTE_BUFF(pkt);
        }

        /// <summary>
        /// Invoke routes 40122 here and ends by calling Handle_HS_C_DESPAWN_BUFF.
        /// </summary>
        void Deserialize_HS_C_DESPAWN_BUFF(ushort protocol, TalnoLia.PacketReader reader)
        {
            PKT_HS_C_DESPAWN_BUFF pkt = new PKT_HS_C_DESPAWN_BUFF(ref reader);

            if (TalnoLia.Global.PacketLogger != null)
                TalnoLia.Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), pkt);

            m_receiver.Handle_HS_C_DESPAWN_BUFF(pkt);
        }

        /// <summary>
        /// Invoke routes 40123 here. 40124 has its own method and handler.
        /// </summary>
        void Deserialize_HS_C_SPAWN_OBJECT(ushort protocol, TalnoLia.PacketReader reader)
        {
            PKT_HS_C_SPAWN_OBJECT pkt = new PKT_HS_C_SPAWN_OBJECT(ref reader);

            if (TalnoLia.Global.PacketLogger != null)
                TalnoLia.Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), pkt);

            m_receiver.Handle_HS_C_SPAWN_OBJECT(pkt);
        }

        /// <summary>
        /// Invoke routes 40124 here and ends by calling Handle_HS_C_DESPAWN_OBJECT.
        /// </summary>
        void Deserialize_HS_C_DESPAWN_OBJECT(ushort protocol, TalnoLia.PacketReader reader)
        {
            PKT_HS_C_DESPAWN_OBJECT pkt = new PKT_HS_C_DESPAWN_OBJECT(ref reader);

            if (TalnoLia.Global.PacketLogger != null)
                TalnoLia.Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), pkt);

            m_receiver.Handle_HS_C_DESPAWN_OBJECT(pkt);
        }

        /// <summary>
        /// Invoke routes 40125 here. It is distinct from 40126, even though both concern medals by
        /// name.
        /// </summary>
        void Deserialize_HS_C_MEDAL_SCORE(ushort protocol, TalnoLia.PacketReader reader)
        {
            PKT_HS_C_MEDAL_SCORE pkt = new PKT_HS_C_MEDAL_SCORE(ref reader);

            if (TalnoLia.Global.PacketLogger != null)
                TalnoLia.Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), pkt);

            m_receiver.Handle_HS_C_MEDAL_SCORE(pkt);
        }

        /// <summary>
        /// Invoke routes 40126 here and ends by calling Handle_HS_C_MEDAL_RANK.
        /// </summary>
        void Deserialize_HS_C_MEDAL_RANK(ushort protocol, TalnoLia.PacketReader reader)
        {
            PKT_HS_C_MEDAL_RANK pkt = new PKT_HS_C_MEDAL_RANK(ref reader);

            if (TalnoLia.Global.PacketLogger != null)
                TalnoLia.Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), pkt);

            m_receiver.Handle_HS_C_MEDAL_RANK(pkt);
        }

        /// <summary>
        /// Invoke routes 40127 here and ends by calling Handle_HS_C_HEAL.
        /// </summary>
        void Deserialize_HS_C_HEAL(ushort protocol, TalnoLia.PacketReader reader)
        {
            PKT_HS_C_HEAL pkt = new PKT_HS_C_HEAL(ref reader);

            if (TalnoLia.Global.PacketLogger != null)
                TalnoLia.Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), pkt);

            m_receiver.Handle_HS_C_HEAL(pkt);
        }

        /// <summary>
        /// Invoke routes 40128 here. Map object state changes come separately as 40144.
        /// </summary>
        void Deserialize_HS_C_PICK_MAPOBJECT(ushort protocol, TalnoLia.PacketReader reader)
        {
            PKT_HS_C_PICK_MAPOBJECT pkt = new PKT_HS_C_PICK_MAPOBJECT(ref reader);

            if (TalnoLia.Global.PacketLogger != null)
                TalnoLia.Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), pkt);

            m_receiver.Handle_HS_C_PICK_MAPOBJECT(pkt);
        }

        /// <summary>
        /// Invoke routes 40129 here. Gear arriving through 40134 uses another method and packet
        /// type.
        /// </summary>
        void Deserialize_HS_C_SYNC_GEAR(ushort protocol, TalnoLia.PacketReader reader)
        {
            PKT_HS_C_SYNC_GEAR pkt = new PKT_HS_C_SYNC_GEAR(ref reader);

            if (TalnoLia.Global.PacketLogger != null)
                TalnoLia.Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), pkt);

            m_receiver.Handle_HS_C_SYNC_GEAR(pkt);
        }

        /// <summary>
        /// Invoke routes 40130 here and ends by calling Handle_HS_C_RESURRECT_ACTOR.
        /// </summary>
        void Deserialize_HS_C_RESURRECT_ACTOR(ushort protocol, TalnoLia.PacketReader reader)
        {
            PKT_HS_C_RESURRECT_ACTOR pkt = new PKT_HS_C_RESURRECT_ACTOR(ref reader);

            if (TalnoLia.Global.PacketLogger != null)
                TalnoLia.Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), pkt);

            m_receiver.Handle_HS_C_RESURRECT_ACTOR(pkt);
        }

        /// <summary>
        /// Invoke routes 40131 here and ends by calling Handle_HS_C_SYNC_LIST.
        /// </summary>
        void Deserialize_HS_C_SYNC_LIST(ushort protocol, TalnoLia.PacketReader reader)
        {
            PKT_HS_C_SYNC_LIST pkt = new PKT_HS_C_SYNC_LIST(ref reader);

            if (TalnoLia.Global.PacketLogger != null)
                TalnoLia.Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), pkt);

            m_receiver.Handle_HS_C_SYNC_LIST(pkt);
        }

        /// <summary>
        /// Invoke routes 40132 here. Like every method here, it reads TalnoLia.Global.PacketLogger
        /// twice, once for the null test and once for the call.
        /// </summary>
        void Deserialize_HS_C_SYNC_CHAT(ushort protocol, TalnoLia.PacketReader reader)
        {
            PKT_HS_C_SYNC_CHAT pkt = new PKT_HS_C_SYNC_CHAT(ref reader);

            if (TalnoLia.Global.PacketLogger != null)
                TalnoLia.Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), pkt);

            m_receiver.Handle_HS_C_SYNC_CHAT(pkt);
        }

        /// <summary>
        /// Invoke routes 40133 here and ends by calling Handle_HS_C_OVERTIME_TDM_KILL_STATE.
        /// </summary>
        void Deserialize_HS_C_OVERTIME_TDM_KILL_STATE(ushort protocol, TalnoLia.PacketReader reader)
        {
            PKT_HS_C_OVERTIME_TDM_KILL_STATE pkt = new PKT_HS_C_OVERTIME_TDM_KILL_STATE(ref reader);

            if (TalnoLia.Global.PacketLogger != null)
                TalnoLia.Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), pkt);

            m_receiver.Handle_HS_C_OVERTIME_TDM_KILL_STATE(pkt);
        }

        /// <summary>
        /// Invoke routes 40134 here and ends by calling Handle_HS_C_TAKE_RANDOM_GEAR.
        /// </summary>
        void Deserialize_HS_C_TAKE_RANDOM_GEAR(ushort protocol, TalnoLia.PacketReader reader)
        {
            PKT_HS_C_TAKE_RANDOM_GEAR pkt = new PKT_HS_C_TAKE_RANDOM_GEAR(ref reader);

            if (TalnoLia.Global.PacketLogger != null)
                TalnoLia.Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), pkt);

            m_receiver.Handle_HS_C_TAKE_RANDOM_GEAR(pkt);
        }

        /// <summary>
        /// Invoke routes 40135 here and ends by calling Handle_HS_C_SYNC_GAME_EXTRA_TIME.
        /// </summary>
        void Deserialize_HS_C_SYNC_GAME_EXTRA_TIME(ushort protocol, TalnoLia.PacketReader reader)
        {
            PKT_HS_C_SYNC_GAME_EXTRA_TIME pkt = new PKT_HS_C_SYNC_GAME_EXTRA_TIME(ref reader);

            if (TalnoLia.Global.PacketLogger != null)
                TalnoLia.Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), pkt);

            m_receiver.Handle_HS_C_SYNC_GAME_EXTRA_TIME(pkt);
        }

        /// <summary>
        /// Invoke routes 40136 here and ends by calling Handle_HS_C_SYNC_FLAG_STATE_CHANGE.
        /// </summary>
        void Deserialize_HS_C_SYNC_FLAG_STATE_CHANGE(ushort protocol, TalnoLia.PacketReader reader)
        {
            PKT_HS_C_SYNC_FLAG_STATE_CHANGE pkt = new PKT_HS_C_SYNC_FLAG_STATE_CHANGE(ref reader);

            if (TalnoLia.Global.PacketLogger != null)
                TalnoLia.Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), pkt);

            m_receiver.Handle_HS_C_SYNC_FLAG_STATE_CHANGE(pkt);
        }

        /// <summary>
        /// Invoke routes 40137 here and ends by calling Handle_HS_C_SYNC_CHANGE_PRESET.
        /// </summary>
        void Deserialize_HS_C_SYNC_CHANGE_PRESET(ushort protocol, TalnoLia.PacketReader reader)
        {
            PKT_HS_C_SYNC_CHANGE_PRESET pkt = new PKT_HS_C_SYNC_CHANGE_PRESET(ref reader);

            if (TalnoLia.Global.PacketLogger != null)
                TalnoLia.Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), pkt);

            m_receiver.Handle_HS_C_SYNC_CHANGE_PRESET(pkt);
        }

        /// <summary>
        /// Invoke routes 40138 here. It is separate from the 40050 item packet, which has its own
        /// PKT_ type and handler.
        /// </summary>
        void Deserialize_HS_C_CHANGE_PLAYER_ITEM(ushort protocol, TalnoLia.PacketReader reader)
        {
            PKT_HS_C_CHANGE_PLAYER_ITEM pkt = new PKT_HS_C_CHANGE_PLAYER_ITEM(ref reader);

            if (TalnoLia.Global.PacketLogger != null)
                TalnoLia.Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), pkt);

            m_receiver.Handle_HS_C_CHANGE_PLAYER_ITEM(pkt);
        }

        /// <summary>
        /// Invoke routes 40139 here and ends by calling Handle_HS_C_GAME_RESULT.
        /// </summary>
        void Deserialize_HS_C_GAME_RESULT(ushort protocol, TalnoLia.PacketReader reader)
        {
            PKT_HS_C_GAME_RESULT pkt = new PKT_HS_C_GAME_RESULT(ref reader);

            if (TalnoLia.Global.PacketLogger != null)
                TalnoLia.Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), pkt);

            m_receiver.Handle_HS_C_GAME_RESULT(pkt);
        }

        /// <summary>
        /// Invoke routes 40140 here and ends by calling Handle_HS_C_SYNC_AI_CONTROL_HOST.
        /// </summary>
        void Deserialize_HS_C_SYNC_AI_CONTROL_HOST(ushort protocol, TalnoLia.PacketReader reader)
        {
            PKT_HS_C_SYNC_AI_CONTROL_HOST pkt = new PKT_HS_C_SYNC_AI_CONTROL_HOST(ref reader);

            if (TalnoLia.Global.PacketLogger != null)
                TalnoLia.Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), pkt);

            m_receiver.Handle_HS_C_SYNC_AI_CONTROL_HOST(pkt);
        }

        /// <summary>
        /// Invoke routes 40141 here. 40142 and 40144 are other object-related numbers, each with
        /// its own method.
        /// </summary>
        void Deserialize_HS_C_ACTIVE_OBJECT(ushort protocol, TalnoLia.PacketReader reader)
        {
            PKT_HS_C_ACTIVE_OBJECT pkt = new PKT_HS_C_ACTIVE_OBJECT(ref reader);

            if (TalnoLia.Global.PacketLogger != null)
                TalnoLia.Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), pkt);

            m_receiver.Handle_HS_C_ACTIVE_OBJECT(pkt);
        }

        /// <summary>
        /// Invoke routes 40142 here and ends by calling Handle_HS_C_OBJECT_TARGET.
        /// </summary>
        void Deserialize_HS_C_OBJECT_TARGET(ushort protocol, TalnoLia.PacketReader reader)
        {
            PKT_HS_C_OBJECT_TARGET pkt = new PKT_HS_C_OBJECT_TARGET(ref reader);

            if (TalnoLia.Global.PacketLogger != null)
                TalnoLia.Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), pkt);

            m_receiver.Handle_HS_C_OBJECT_TARGET(pkt);
        }

        /// <summary>
        /// Invoke routes 40143 here and ends by calling Handle_HS_C_COOLTIME_CHANGE.
        /// </summary>
        void Deserialize_HS_C_COOLTIME_CHANGE(ushort protocol, TalnoLia.PacketReader reader)
        {
            PKT_HS_C_COOLTIME_CHANGE pkt = new PKT_HS_C_COOLTIME_CHANGE(ref reader);

            if (TalnoLia.Global.PacketLogger != null)
                TalnoLia.Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), pkt);

            m_receiver.Handle_HS_C_COOLTIME_CHANGE(pkt);
        }

        /// <summary>
        /// Invoke routes 40144 here and ends by calling Handle_HS_C_MAP_OBJECT_STATE_CHANGE.
        /// </summary>
        void Deserialize_HS_C_MAP_OBJECT_STATE_CHANGE(ushort protocol, TalnoLia.PacketReader reader)
        {
            PKT_HS_C_MAP_OBJECT_STATE_CHANGE pkt = new PKT_HS_C_MAP_OBJECT_STATE_CHANGE(ref reader);

            if (TalnoLia.Global.PacketLogger != null)
                TalnoLia.Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), pkt);

            m_receiver.Handle_HS_C_MAP_OBJECT_STATE_CHANGE(pkt);
        }

        /// <summary>
        /// Invoke routes 40145 here and ends by calling Handle_HS_C_SYNC_SCORE.
        /// </summary>
        void Deserialize_HS_C_SYNC_SCORE(ushort protocol, TalnoLia.PacketReader reader)
        {
            PKT_HS_C_SYNC_SCORE pkt = new PKT_HS_C_SYNC_SCORE(ref reader);

            if (TalnoLia.Global.PacketLogger != null)
                TalnoLia.Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), pkt);

            m_receiver.Handle_HS_C_SYNC_SCORE(pkt);
        }

        /// <summary>
        /// Invoke routes 40146 here. It is the highest number IsExist accepts, so a new packet
        /// above it needs a matching method after this one plus cases in both switches.
        /// </summary>
        void Deserialize_HS_C_SYNC_ACTION_STACK_CHANGE(ushort protocol, TalnoLia.PacketReader reader)
        {
            // As in every method above, the reader is passed by ref into the packet constructor,
            // and any exception it throws leaves Invoke before the log and handler steps.
            PKT_HS_C_SYNC_ACTION_STACK_CHANGE pkt = new PKT_HS_C_SYNC_ACTION_STACK_CHANGE(ref reader);

            if (TalnoLia.Global.PacketLogger != null)
                TalnoLia.Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), pkt);

            // This is the last handler reached through Invoke. After it returns, Invoke returns
            // true.
            m_receiver.Handle_HS_C_SYNC_ACTION_STACK_CHANGE(pkt);
        }

    }
}
