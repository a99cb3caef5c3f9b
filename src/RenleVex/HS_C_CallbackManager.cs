/*
 * Routes each kind of incoming HS_C packet to the single delegate stored for that kind, keeping
 * one private delegate field per packet kind. Handlers reach those fields either all at once from
 * one handler object through Register_HS_C_Global_Layer or one at a time through the Register_
 * methods. Both paths simply overwrite the field, so whichever ran last for a given packet wins.
 * The Call_ methods are the dispatch side: each checks its field and invokes it with the packet,
 * so a packet with no handler is dropped without error. Unregister_HS_C_Global_Layer and the
 * single Unregister_ methods set fields back to null, which returns the matching Call_ methods to
 * doing nothing.
 */
using System;
using TalnoLia;

namespace RenleVex
{
    /// <summary>
    /// Derives from TalnoLia.CallbackManager, but none of its own members refer to base members.
    /// All of its state is the 50 delegate fields declared below, each of which starts null.
    /// </summary>
    public class HS_C_CallbackManager : TalnoLia.CallbackManager 
    {
        #region -- Declare delegate and field --

        /// <summary>
        /// Each packet kind has its own delegate type, so a handler is checked at compile time
        /// against the exact packet class it accepts. As public nested types, outside code names
        /// them as HS_C_CallbackManager.Handle_HS_C_SESSION_CLOSE and so on.
        /// </summary>
        public delegate void Handle_HS_C_SESSION_CLOSE(PKT_HS_C_SESSION_CLOSE pkt);
        /// <summary>
        /// Holds the one delegate run for this packet, and null means unhandled. Being private, it
        /// is written only by this class's global and single Register_ and Unregister_ methods.
        /// </summary>
        private Handle_HS_C_SESSION_CLOSE m_HS_C_SESSION_CLOSE = null;

        public delegate void Handle_HS_C_PING(PKT_HS_C_PING pkt);
        /// <summary>
        /// The delegate and field pairs follow a fixed order. Register_HS_C_Global_Layer,
        /// Unregister_HS_C_Global_Layer and the Register_, Unregister_ and Call_ sections all
        /// repeat that order, so comparing sections side by side shows a missing entry.
        /// </summary>
        private Handle_HS_C_PING m_HS_C_PING = null;

        /// <summary>
        /// Adding a packet kind takes seven matching edits: a delegate type, a field, a line in
        /// each of the two global methods, and a Register_, an Unregister_ and a Call_ method.
        /// HS_C_Global_ReceiveHandle also needs a same-named method, or the global register stops
        /// compiling.
        /// </summary>
        public delegate void Handle_HS_C_DEVELOP_CHEAT_CHANGE_ITEM(PKT_HS_C_DEVELOP_CHEAT_CHANGE_ITEM pkt);
        private Handle_HS_C_DEVELOP_CHEAT_CHANGE_ITEM m_HS_C_DEVELOP_CHEAT_CHANGE_ITEM = null;

        /// <summary>
        /// The delegates return void, so a handler cannot hand a result back through this class.
        /// </summary>
        public delegate void Handle_HS_C_JOIN_ROOM_ACTOR_INFO(PKT_HS_C_JOIN_ROOM_ACTOR_INFO pkt);
        private Handle_HS_C_JOIN_ROOM_ACTOR_INFO m_HS_C_JOIN_ROOM_ACTOR_INFO = null;

        public delegate void Handle_HS_C_LEAVE_ROOM(PKT_HS_C_LEAVE_ROOM pkt);
        private Handle_HS_C_LEAVE_ROOM m_HS_C_LEAVE_ROOM = null;

        /// <summary>
        /// A caller can pass a delegate combined with + to Register_HS_C_ROOMSTATE. The field then
        /// holds the whole invocation list, and Call_HS_C_ROOMSTATE runs each entry in order.
        /// Nothing in this class combines delegates itself.
        /// </summary>
        public delegate void Handle_HS_C_ROOMSTATE(PKT_HS_C_ROOMSTATE pkt);
        private Handle_HS_C_ROOMSTATE m_HS_C_ROOMSTATE = null;

        public delegate void Handle_HS_C_RESPAWN_LIST(PKT_HS_C_RESPAWN_LIST pkt);
        private Handle_HS_C_RESPAWN_LIST m_HS_C_RESPAWN_LIST = null;

        public delegate void Handle_HS_C_RESPAWN(PKT_HS_C_RESPAWN pkt);
        /// <summary>
        /// Example: if no RESPAWN handler is set, Call_HS_C_RESPAWN returns at once. A packet
        /// dispatched before registration is therefore lost, not queued for a later handler.
        /// </summary>
        private Handle_HS_C_RESPAWN m_HS_C_RESPAWN = null;

        public delegate void Handle_HS_C_START_BATTLE(PKT_HS_C_START_BATTLE pkt);
        private Handle_HS_C_START_BATTLE m_HS_C_START_BATTLE = null;

        public delegate void Handle_HS_C_MOVE_LIST(PKT_HS_C_MOVE_LIST pkt);
        /// <summary>
        /// MOVE_LIST and MOVE below are separate types with separate fields, so a handler for one
        /// never sees packets of the other.
        /// </summary>
        private Handle_HS_C_MOVE_LIST m_HS_C_MOVE_LIST = null;

        public delegate void Handle_HS_C_MOVE(PKT_HS_C_MOVE pkt);
        private Handle_HS_C_MOVE m_HS_C_MOVE = null;

        public delegate void Handle_HS_C_FIX_MOVE(PKT_HS_C_FIX_MOVE pkt);
        private Handle_HS_C_FIX_MOVE m_HS_C_FIX_MOVE = null;

        public delegate void Handle_HS_C_MOTION(PKT_HS_C_MOTION pkt);
        private Handle_HS_C_MOTION m_HS_C_MOTION = null;

        public delegate void Handle_HS_C_SHOT(PKT_HS_C_SHOT pkt);
        private Handle_HS_C_SHOT m_HS_C_SHOT = null;

        public delegate void Handle_HS_C_DAMAGE(PKT_HS_C_DAMAGE pkt);
        /// <summary>
        /// Like every field here, this one is replaced rather than appended to: a second
        /// Register_HS_C_DAMAGE call drops the first handler.
        /// </summary>
        private Handle_HS_C_DAMAGE m_HS_C_DAMAGE = null;

        public delegate void Handle_HS_C_GAME_SCORE(PKT_HS_C_GAME_SCORE pkt);
        private Handle_HS_C_GAME_SCORE m_HS_C_GAME_SCORE = null;

        public delegate void Handle_HS_C_OCCUPYING_STATE(PKT_HS_C_OCCUPYING_STATE pkt);
        private Handle_HS_C_OCCUPYING_STATE m_HS_C_OCCUPYING_STATE = null;

        public delegate void Handle_HS_C_INGAME_RESULT(PKT_HS_C_INGAME_RESULT pkt);
        private Handle_HS_C_INGAME_RESULT m_HS_C_INGAME_RESULT = null;

        public delegate void Handle_HS_C_CAST_ACTION(PKT_HS_C_CAST_ACTION pkt);
        private Handle_HS_C_CAST_ACTION m_HS_C_CAST_ACTION = null;

        public delegate void Handle_HS_C_CANCEL_ACTION(PKT_HS_C_CANCEL_ACTION pkt);
        private Handle_HS_C_CANCEL_ACTION m_HS_C_CANCEL_ACTION = null;

        public delegate void Handle_HS_C_USE_ACTION(PKT_HS_C_USE_ACTION pkt);
        private Handle_HS_C_USE_ACTION m_HS_C_USE_ACTION = null;

        public delegate void Handle_HS_C_EXECUTE_COMMAND(PKT_HS_C_EXECUTE_COMMAND pkt);
        private Handle_HS_C_EXECUTE_COMMAND m_HS_C_EXECUTE_COMMAND = null;

        public delegate void Handle_HS_C_FINISH_ACTION(PKT_HS_C_FINISH_ACTION pkt);
        private Handle_HS_C_FINISH_ACTION m_HS_C_FINISH_ACTION = null;

        public delegate void Handle_HS_C_SPAWN_BUFF(PKT_HS_C_SPAWN_BUFF pkt);
        private Handle_HS_C_SPAWN_BUFF m_HS_C_SPAWN_BUFF = null;

        public delegate void Handle_HS_C_EXECUTE_BUFF(PKT_HS_C_EXECUTE_BUFF pkt);
        private Handle_HS_C_EXECUTE_BUFF m_HS_C_EXECUTE_BUFF = null;

        public delegate void Handle_HS_C_DESPAWN_BUFF(PKT_HS_C_DESPAWN_BUFF pkt);
        /// <summary>
        /// Spawn and despawn kinds such as SPAWN_BUFF and DESPAWN_BUFF are independent slots.
        /// Nothing here checks that both are registered together or in any order.
        /// </summary>
        private Handle_HS_C_DESPAWN_BUFF m_HS_C_DESPAWN_BUFF = null;

        public delegate void Handle_HS_C_SPAWN_OBJECT(PKT_HS_C_SPAWN_OBJECT pkt);
        private Handle_HS_C_SPAWN_OBJECT m_HS_C_SPAWN_OBJECT = null;

        public delegate void Handle_HS_C_DESPAWN_OBJECT(PKT_HS_C_DESPAWN_OBJECT pkt);
        private Handle_HS_C_DESPAWN_OBJECT m_HS_C_DESPAWN_OBJECT = null;

        public delegate void Handle_HS_C_MEDAL_SCORE(PKT_HS_C_MEDAL_SCORE pkt);
        private Handle_HS_C_MEDAL_SCORE m_HS_C_MEDAL_SCORE = null;

        public delegate void Handle_HS_C_MEDAL_RANK(PKT_HS_C_MEDAL_RANK pkt);
        private Handle_HS_C_MEDAL_RANK m_HS_C_MEDAL_RANK = null;

        public delegate void Handle_HS_C_HEAL(PKT_HS_C_HEAL pkt);
        private Handle_HS_C_HEAL m_HS_C_HEAL = null;

        public delegate void Handle_HS_C_PICK_MAPOBJECT(PKT_HS_C_PICK_MAPOBJECT pkt);
        private Handle_HS_C_PICK_MAPOBJECT m_HS_C_PICK_MAPOBJECT = null;

        public delegate void Handle_HS_C_SYNC_GEAR(PKT_HS_C_SYNC_GEAR pkt);
        private Handle_HS_C_SYNC_GEAR m_HS_C_SYNC_GEAR = null;

        public delegate void Handle_HS_C_RESURRECT_ACTOR(PKT_HS_C_RESURRECT_ACTOR pkt);
        private Handle_HS_C_RESURRECT_ACTOR m_HS_C_RESURRECT_ACTOR = null;

        public delegate void Handle_HS_C_SYNC_LIST(PKT_HS_C_SYNC_LIST pkt);
        private Handle_HS_C_SYNC_LIST m_HS_C_SYNC_LIST = null;

        public delegate void Handle_HS_C_SYNC_CHAT(PKT_HS_C_SYNC_CHAT pkt);
        private Handle_HS_C_SYNC_CHAT m_HS_C_SYNC_CHAT = null;

        public delegate void Handle_HS_C_OVERTIME_TDM_KILL_STATE(PKT_HS_C_OVERTIME_TDM_KILL_STATE pkt);
        private Handle_HS_C_OVERTIME_TDM_KILL_STATE m_HS_C_OVERTIME_TDM_KILL_STATE = null;

        public delegate void Handle_HS_C_TAKE_RANDOM_GEAR(PKT_HS_C_TAKE_RANDOM_GEAR pkt);
        private Handle_HS_C_TAKE_RANDOM_GEAR m_HS_C_TAKE_RANDOM_GEAR = null;

        public delegate void Handle_HS_C_SYNC_GAME_EXTRA_TIME(PKT_HS_C_SYNC_GAME_EXTRA_TIME pkt);
        private Handle_HS_C_SYNC_GAME_EXTRA_TIME m_HS_C_SYNC_GAME_EXTRA_TIME = null;

        public delegate void Handle_HS_C_SYNC_FLAG_STATE_CHANGE(PKT_HS_C_SYNC_FLAG_STATE_CHANGE pkt);
        private Handle_HS_C_SYNC_FLAG_STATE_CHANGE m_HS_C_SYNC_FLAG_STATE_CHANGE = null;

        public delegate void Handle_HS_C_SYNC_CHANGE_PRESET(PKT_HS_C_SYNC_CHANGE_PRESET pkt);
        private Handle_HS_C_SYNC_CHANGE_PRESET m_HS_C_SYNC_CHANGE_PRESET = null;

        public delegate void Handle_HS_C_CHANGE_PLAYER_ITEM(PKT_HS_C_CHANGE_PLAYER_ITEM pkt);
        private Handle_HS_C_CHANGE_PLAYER_ITEM m_HS_C_CHANGE_PLAYER_ITEM = null;

        public delegate void Handle_HS_C_GAME_RESULT(PKT_HS_C_GAME_RESULT pkt);
        private Handle_HS_C_GAME_RESULT m_HS_C_GAME_RESULT = null;

        public delegate void Handle_HS_C_SYNC_AI_CONTROL_HOST(PKT_HS_C_SYNC_AI_CONTROL_HOST pkt);
        private Handle_HS_C_SYNC_AI_CONTROL_HOST m_HS_C_SYNC_AI_CONTROL_HOST = null;

        public delegate void Handle_HS_C_ACTIVE_OBJECT(PKT_HS_C_ACTIVE_OBJECT pkt);
        private Handle_HS_C_ACTIVE_OBJECT m_HS_C_ACTIVE_OBJECT = null;

        public delegate void Handle_HS_C_OBJECT_TARGET(PKT_HS_C_OBJECT_TARGET pkt);
        private Handle_HS_C_OBJECT_TARGET m_HS_C_OBJECT_TARGET = null;

        public delegate void Handle_HS_C_COOLTIME_CHANGE(PKT_HS_C_COOLTIME_CHANGE pkt);
        private Handle_HS_C_COOLTIME_CHANGE m_HS_C_COOLTIME_CHANGE = null;

        public delegate void Handle_HS_C_MAP_OBJECT_STATE_CHANGE(PKT_HS_C_MAP_OBJECT_STATE_CHANGE pkt);
        private Handle_HS_C_MAP_OBJECT_STATE_CHANGE m_HS_C_MAP_OBJECT_STATE_CHANGE = null;

        public delegate void Handle_HS_C_SYNC_SCORE(PKT_HS_C_SYNC_SCORE pkt);
        private Handle_HS_C_SYNC_SCORE m_HS_C_SYNC_SCORE = null;

        public delegate void Handle_HS_C_SYNC_ACTION_STACK_CHANGE(PKT_HS_C_SYNC_ACTION_STACK_CHANGE pkt);
        /// <summary>
        /// Last of the 50 pairs. This count must equal the bindings in Register_HS_C_Global_Layer
        /// and the nulls in Unregister_HS_C_Global_Layer for those two methods to mirror each
        /// other.
        /// </summary>
        private Handle_HS_C_SYNC_ACTION_STACK_CHANGE m_HS_C_SYNC_ACTION_STACK_CHANGE = null;
        #endregion -- Declare delegate and field

        /// <summary>
        /// Sets nothing itself. Every field relies on its null initializer, so until
        /// Register_HS_C_Global_Layer or a Register_ method runs, every Call_ method is a no-op.
        /// </summary>
        public HS_C_CallbackManager()
        {
        }

        // 개별적으로 delegate를 등록할 경우를 대비해 g layer 복합 register를 구현했습니다.
        public void Register_HS_C_Global_Layer(HS_C_Global_ReceiveHandle handler)
        {
            // Binds each field to the same-named method on handler, and each resulting delegate
            // keeps handler as its target. A null handler makes this first delegate creation throw
            // before any field is assigned, so all fields keep their old values.
            m_HS_C_SESSION_CLOSE = new Handle_HS_C_SESSION_CLOSE(handler.Handle_HS_C_SESSION_CLOSE);
            // Each line overwrites its field unconditionally, discarding anything set earlier
            // through a single Register_ method. To mix the two styles, call this method first and
            // the single Register_ methods after it.
            m_HS_C_PING = new Handle_HS_C_PING(handler.Handle_HS_C_PING);
            m_HS_C_DEVELOP_CHEAT_CHANGE_ITEM = new Handle_HS_C_DEVELOP_CHEAT_CHANGE_ITEM(handler.Handle_HS_C_DEVELOP_CHEAT_CHANGE_ITEM);
            m_HS_C_JOIN_ROOM_ACTOR_INFO = new Handle_HS_C_JOIN_ROOM_ACTOR_INFO(handler.Handle_HS_C_JOIN_ROOM_ACTOR_INFO);
            m_HS_C_LEAVE_ROOM = new Handle_HS_C_LEAVE_ROOM(handler.Handle_HS_C_LEAVE_ROOM);
            m_HS_C_ROOMSTATE = new Handle_HS_C_ROOMSTATE(handler.Handle_HS_C_ROOMSTATE);
            m_HS_C_RESPAWN_LIST = new Handle_HS_C_RESPAWN_LIST(handler.Handle_HS_C_RESPAWN_LIST);
            m_HS_C_RESPAWN = new Handle_HS_C_RESPAWN(handler.Handle_HS_C_RESPAWN);
            m_HS_C_START_BATTLE = new Handle_HS_C_START_BATTLE(handler.Handle_HS_C_START_BATTLE);
            m_HS_C_MOVE_LIST = new Handle_HS_C_MOVE_LIST(handler.Handle_HS_C_MOVE_LIST);
            // Example: after Register_HS_C_Global_Layer(h) and then Register_HS_C_MOVE(m),
            // Call_HS_C_MOVE runs m, while Call_HS_C_MOVE_LIST still runs h.Handle_HS_C_MOVE_LIST.
            m_HS_C_MOVE = new Handle_HS_C_MOVE(handler.Handle_HS_C_MOVE);
            m_HS_C_FIX_MOVE = new Handle_HS_C_FIX_MOVE(handler.Handle_HS_C_FIX_MOVE);
            m_HS_C_MOTION = new Handle_HS_C_MOTION(handler.Handle_HS_C_MOTION);
            m_HS_C_SHOT = new Handle_HS_C_SHOT(handler.Handle_HS_C_SHOT);
            m_HS_C_DAMAGE = new Handle_HS_C_DAMAGE(handler.Handle_HS_C_DAMAGE);
            m_HS_C_GAME_SCORE = new Handle_HS_C_GAME_SCORE(handler.Handle_HS_C_GAME_SCORE);
            m_HS_C_OCCUPYING_STATE = new Handle_HS_C_OCCUPYING_STATE(handler.Handle_HS_C_OCCUPYING_STATE);
            // If the handler method is virtual or an interface member, delegate creation binds to
            // the implementation on the runtime object, so a subclass override is what Call_ later
            // runs.
            m_HS_C_INGAME_RESULT = new Handle_HS_C_INGAME_RESULT(handler.Handle_HS_C_INGAME_RESULT);
            m_HS_C_CAST_ACTION = new Handle_HS_C_CAST_ACTION(handler.Handle_HS_C_CAST_ACTION);
            m_HS_C_CANCEL_ACTION = new Handle_HS_C_CANCEL_ACTION(handler.Handle_HS_C_CANCEL_ACTION);
            m_HS_C_USE_ACTION = new Handle_HS_C_USE_ACTION(handler.Handle_HS_C_USE_ACTION);
            m_HS_C_EXECUTE_COMMAND = new Handle_HS_C_EXECUTE_COMMAND(handler.Handle_HS_C_EXECUTE_COMMAND);
            m_HS_C_FINISH_ACTION = new Handle_HS_C_FINISH_ACTION(handler.Handle_HS_C_FINISH_ACTION);
            m_HS_C_SPAWN_BUFF = new Handle_HS_C_SPAWN_BUFF(handler.Handle_HS_C_SPAWN_BUFF);
            m_HS_C_EXECUTE_BUFF = new Handle_HS_C_EXECUTE_BUFF(handler.Handle_HS_C_EXECUTE_BUFF);
            m_HS_C_DESPAWN_BUFF = new Handle_HS_C_DESPAWN_BUFF(handler.Handle_HS_C_DESPAWN_BUFF);
            m_HS_C_SPAWN_OBJECT = new Handle_HS_C_SPAWN_OBJECT(handler.Handle_HS_C_SPAWN_OBJECT);
            m_HS_C_DESPAWN_OBJECT = new Handle_HS_C_DESPAWN_OBJECT(handler.Handle_HS_C_DESPAWN_OBJECT);
            m_HS_C_MEDAL_SCORE = new Handle_HS_C_MEDAL_SCORE(handler.Handle_HS_C_MEDAL_SCORE);
            m_HS_C_MEDAL_RANK = new Handle_HS_C_MEDAL_RANK(handler.Handle_HS_C_MEDAL_RANK);
            // All 50 delegates share the one handler as their target, so that object stays
            // reachable as long as any of them remains in its field. Clearing single entries
            // leaves the rest still pointing at it.
            m_HS_C_HEAL = new Handle_HS_C_HEAL(handler.Handle_HS_C_HEAL);
            m_HS_C_PICK_MAPOBJECT = new Handle_HS_C_PICK_MAPOBJECT(handler.Handle_HS_C_PICK_MAPOBJECT);
            m_HS_C_SYNC_GEAR = new Handle_HS_C_SYNC_GEAR(handler.Handle_HS_C_SYNC_GEAR);
            m_HS_C_RESURRECT_ACTOR = new Handle_HS_C_RESURRECT_ACTOR(handler.Handle_HS_C_RESURRECT_ACTOR);
            m_HS_C_SYNC_LIST = new Handle_HS_C_SYNC_LIST(handler.Handle_HS_C_SYNC_LIST);
            m_HS_C_SYNC_CHAT = new Handle_HS_C_SYNC_CHAT(handler.Handle_HS_C_SYNC_CHAT);
            m_HS_C_OVERTIME_TDM_KILL_STATE = new Handle_HS_C_OVERTIME_TDM_KILL_STATE(handler.Handle_HS_C_OVERTIME_TDM_KILL_STATE);
            m_HS_C_TAKE_RANDOM_GEAR = new Handle_HS_C_TAKE_RANDOM_GEAR(handler.Handle_HS_C_TAKE_RANDOM_GEAR);
            m_HS_C_SYNC_GAME_EXTRA_TIME = new Handle_HS_C_SYNC_GAME_EXTRA_TIME(handler.Handle_HS_C_SYNC_GAME_EXTRA_TIME);
            m_HS_C_SYNC_FLAG_STATE_CHANGE = new Handle_HS_C_SYNC_FLAG_STATE_CHANGE(handler.Handle_HS_C_SYNC_FLAG_STATE_CHANGE);
            m_HS_C_SYNC_CHANGE_PRESET = new Handle_HS_C_SYNC_CHANGE_PRESET(handler.Handle_HS_C_SYNC_CHANGE_PRESET);
            // Calling this method again with another handler rebinds all 50 fields to the new
            // object in one pass, and the old handler is no longer called from here.
            m_HS_C_CHANGE_PLAYER_ITEM = new Handle_HS_C_CHANGE_PLAYER_ITEM(handler.Handle_HS_C_CHANGE_PLAYER_ITEM);
            m_HS_C_GAME_RESULT = new Handle_HS_C_GAME_RESULT(handler.Handle_HS_C_GAME_RESULT);
            m_HS_C_SYNC_AI_CONTROL_HOST = new Handle_HS_C_SYNC_AI_CONTROL_HOST(handler.Handle_HS_C_SYNC_AI_CONTROL_HOST);
            m_HS_C_ACTIVE_OBJECT = new Handle_HS_C_ACTIVE_OBJECT(handler.Handle_HS_C_ACTIVE_OBJECT);
            m_HS_C_OBJECT_TARGET = new Handle_HS_C_OBJECT_TARGET(handler.Handle_HS_C_OBJECT_TARGET);
            m_HS_C_COOLTIME_CHANGE = new Handle_HS_C_COOLTIME_CHANGE(handler.Handle_HS_C_COOLTIME_CHANGE);
            m_HS_C_MAP_OBJECT_STATE_CHANGE = new Handle_HS_C_MAP_OBJECT_STATE_CHANGE(handler.Handle_HS_C_MAP_OBJECT_STATE_CHANGE);
            m_HS_C_SYNC_SCORE = new Handle_HS_C_SYNC_SCORE(handler.Handle_HS_C_SYNC_SCORE);
            // Last of the 50 bindings, which match the field declarations one for one. A field
            // missing from this list would stay null after global registration, and its Call_
            // method would do nothing.
            m_HS_C_SYNC_ACTION_STACK_CHANGE = new Handle_HS_C_SYNC_ACTION_STACK_CHANGE(handler.Handle_HS_C_SYNC_ACTION_STACK_CHANGE);
        }

        #region -- Register Delegate --
        /// <summary>
        /// Stores callback as the only SESSION_CLOSE handler, dropping any earlier one, including
        /// one bound by Register_HS_C_Global_Layer. Passing null has the same effect as
        /// Unregister_HS_C_SESSION_CLOSE.
        /// </summary>
        public void Register_HS_C_SESSION_CLOSE(Handle_HS_C_SESSION_CLOSE callback)
        {
            m_HS_C_SESSION_CLOSE = callback;
        }
        /// <summary>
        /// Plain assignment with no checks, as in every Register_ method. Registering the same
        /// delegate twice leaves one entry, not two.
        /// </summary>
        public void Register_HS_C_PING(Handle_HS_C_PING callback)
        {
            m_HS_C_PING = callback;
        }
        public void Register_HS_C_DEVELOP_CHEAT_CHANGE_ITEM(Handle_HS_C_DEVELOP_CHEAT_CHANGE_ITEM callback)
        {
            m_HS_C_DEVELOP_CHEAT_CHANGE_ITEM = callback;
        }
        public void Register_HS_C_JOIN_ROOM_ACTOR_INFO(Handle_HS_C_JOIN_ROOM_ACTOR_INFO callback)
        {
            m_HS_C_JOIN_ROOM_ACTOR_INFO = callback;
        }
        public void Register_HS_C_LEAVE_ROOM(Handle_HS_C_LEAVE_ROOM callback)
        {
            m_HS_C_LEAVE_ROOM = callback;
        }
        public void Register_HS_C_ROOMSTATE(Handle_HS_C_ROOMSTATE callback)
        {
            m_HS_C_ROOMSTATE = callback;
        }
        public void Register_HS_C_RESPAWN_LIST(Handle_HS_C_RESPAWN_LIST callback)
        {
            m_HS_C_RESPAWN_LIST = callback;
        }
        public void Register_HS_C_RESPAWN(Handle_HS_C_RESPAWN callback)
        {
            m_HS_C_RESPAWN = callback;
        }
        /// <summary>
        /// The callback may be a lambda, a static method or a method on any object. Only its
        /// signature is enforced: one PKT_HS_C_START_BATTLE parameter and no return value.
        /// </summary>
        public void Register_HS_C_START_BATTLE(Handle_HS_C_START_BATTLE callback)
        {
            m_HS_C_START_BATTLE = callback;
        }
        public void Register_HS_C_MOVE_LIST(Handle_HS_C_MOVE_LIST callback)
        {
            m_HS_C_MOVE_LIST = callback;
        }
        public void Register_HS_C_MOVE(Handle_HS_C_MOVE callback)
        {
            m_HS_C_MOVE = callback;
        }
        public void Register_HS_C_FIX_MOVE(Handle_HS_C_FIX_MOVE callback)
        {
            m_HS_C_FIX_MOVE = callback;
        }
        public void Register_HS_C_MOTION(Handle_HS_C_MOTION callback)
        {
            m_HS_C_MOTION = callback;
        }
        /// <summary>
        /// Replacing the handler from inside a running SHOT handler does not stop that handler. The
        /// new delegate runs from the next Call_HS_C_SHOT onward.
        /// </summary>
        public void Register_HS_C_SHOT(Handle_HS_C_SHOT callback)
        {
            m_HS_C_SHOT = callback;
        }
        public void Register_HS_C_DAMAGE(Handle_HS_C_DAMAGE callback)
        {
            m_HS_C_DAMAGE = callback;
        }
        public void Register_HS_C_GAME_SCORE(Handle_HS_C_GAME_SCORE callback)
        {
            m_HS_C_GAME_SCORE = callback;
        }
        public void Register_HS_C_OCCUPYING_STATE(Handle_HS_C_OCCUPYING_STATE callback)
        {
            m_HS_C_OCCUPYING_STATE = callback;
        }
        public void Register_HS_C_INGAME_RESULT(Handle_HS_C_INGAME_RESULT callback)
        {
            m_HS_C_INGAME_RESULT = callback;
        }
        public void Register_HS_C_CAST_ACTION(Handle_HS_C_CAST_ACTION callback)
        {
            m_HS_C_CAST_ACTION = callback;
        }
        public void Register_HS_C_CANCEL_ACTION(Handle_HS_C_CANCEL_ACTION callback)
        {
            m_HS_C_CANCEL_ACTION = callback;
        }
        public void Register_HS_C_USE_ACTION(Handle_HS_C_USE_ACTION callback)
        {
            m_HS_C_USE_ACTION = callback;
        }
        /// <summary>
        /// Example: Register_HS_C_EXECUTE_COMMAND(a) followed by Register_HS_C_EXECUTE_COMMAND(b)
        /// leaves only b. Call_HS_C_EXECUTE_COMMAND then runs b once and never runs a.
        /// </summary>
        public void Register_HS_C_EXECUTE_COMMAND(Handle_HS_C_EXECUTE_COMMAND callback)
        {
            m_HS_C_EXECUTE_COMMAND = callback;
        }
        public void Register_HS_C_FINISH_ACTION(Handle_HS_C_FINISH_ACTION callback)
        {
            m_HS_C_FINISH_ACTION = callback;
        }
        public void Register_HS_C_SPAWN_BUFF(Handle_HS_C_SPAWN_BUFF callback)
        {
            m_HS_C_SPAWN_BUFF = callback;
        }
        public void Register_HS_C_EXECUTE_BUFF(Handle_HS_C_EXECUTE_BUFF callback)
        {
            m_HS_C_EXECUTE_BUFF = callback;
        }
        public void Register_HS_C_DESPAWN_BUFF(Handle_HS_C_DESPAWN_BUFF callback)
        {
            m_HS_C_DESPAWN_BUFF = callback;
        }
        public void Register_HS_C_SPAWN_OBJECT(Handle_HS_C_SPAWN_OBJECT callback)
        {
            m_HS_C_SPAWN_OBJECT = callback;
        }
        public void Register_HS_C_DESPAWN_OBJECT(Handle_HS_C_DESPAWN_OBJECT callback)
        {
            m_HS_C_DESPAWN_OBJECT = callback;
        }
        public void Register_HS_C_MEDAL_SCORE(Handle_HS_C_MEDAL_SCORE callback)
        {
            m_HS_C_MEDAL_SCORE = callback;
        }
        public void Register_HS_C_MEDAL_RANK(Handle_HS_C_MEDAL_RANK callback)
        {
            m_HS_C_MEDAL_RANK = callback;
        }
        /// <summary>
        /// A lambda passed here keeps whatever it captures reachable for as long as it sits in
        /// m_HS_C_HEAL.
        /// </summary>
        public void Register_HS_C_HEAL(Handle_HS_C_HEAL callback)
        {
            m_HS_C_HEAL = callback;
        }
        public void Register_HS_C_PICK_MAPOBJECT(Handle_HS_C_PICK_MAPOBJECT callback)
        {
            m_HS_C_PICK_MAPOBJECT = callback;
        }
        public void Register_HS_C_SYNC_GEAR(Handle_HS_C_SYNC_GEAR callback)
        {
            m_HS_C_SYNC_GEAR = callback;
        }
        public void Register_HS_C_RESURRECT_ACTOR(Handle_HS_C_RESURRECT_ACTOR callback)
        {
            m_HS_C_RESURRECT_ACTOR = callback;
        }
        public void Register_HS_C_SYNC_LIST(Handle_HS_C_SYNC_LIST callback)
        {
            m_HS_C_SYNC_LIST = callback;
        }
        public void Register_HS_C_SYNC_CHAT(Handle_HS_C_SYNC_CHAT callback)
        {
            m_HS_C_SYNC_CHAT = callback;
        }
        public void Register_HS_C_OVERTIME_TDM_KILL_STATE(Handle_HS_C_OVERTIME_TDM_KILL_STATE callback)
        {
            m_HS_C_OVERTIME_TDM_KILL_STATE = callback;
        }
        /// <summary>
        /// Single registration does not require Register_HS_C_Global_Layer to have run first.
        /// Fields left unset stay null, and their Call_ methods keep doing nothing.
        /// </summary>
        public void Register_HS_C_TAKE_RANDOM_GEAR(Handle_HS_C_TAKE_RANDOM_GEAR callback)
        {
            m_HS_C_TAKE_RANDOM_GEAR = callback;
        }
        public void Register_HS_C_SYNC_GAME_EXTRA_TIME(Handle_HS_C_SYNC_GAME_EXTRA_TIME callback)
        {
            m_HS_C_SYNC_GAME_EXTRA_TIME = callback;
        }
        public void Register_HS_C_SYNC_FLAG_STATE_CHANGE(Handle_HS_C_SYNC_FLAG_STATE_CHANGE callback)
        {
            m_HS_C_SYNC_FLAG_STATE_CHANGE = callback;
        }
        public void Register_HS_C_SYNC_CHANGE_PRESET(Handle_HS_C_SYNC_CHANGE_PRESET callback)
        {
            m_HS_C_SYNC_CHANGE_PRESET = callback;
        }
        public void Register_HS_C_CHANGE_PLAYER_ITEM(Handle_HS_C_CHANGE_PLAYER_ITEM callback)
        {
            m_HS_C_CHANGE_PLAYER_ITEM = callback;
        }
        public void Register_HS_C_GAME_RESULT(Handle_HS_C_GAME_RESULT callback)
        {
            m_HS_C_GAME_RESULT = callback;
        }
        public void Register_HS_C_SYNC_AI_CONTROL_HOST(Handle_HS_C_SYNC_AI_CONTROL_HOST callback)
        {
            m_HS_C_SYNC_AI_CONTROL_HOST = callback;
        }
        public void Register_HS_C_ACTIVE_OBJECT(Handle_HS_C_ACTIVE_OBJECT callback)
        {
            m_HS_C_ACTIVE_OBJECT = callback;
        }
        public void Register_HS_C_OBJECT_TARGET(Handle_HS_C_OBJECT_TARGET callback)
        {
            m_HS_C_OBJECT_TARGET = callback;
        }
        public void Register_HS_C_COOLTIME_CHANGE(Handle_HS_C_COOLTIME_CHANGE callback)
        {
            m_HS_C_COOLTIME_CHANGE = callback;
        }
        public void Register_HS_C_MAP_OBJECT_STATE_CHANGE(Handle_HS_C_MAP_OBJECT_STATE_CHANGE callback)
        {
            m_HS_C_MAP_OBJECT_STATE_CHANGE = callback;
        }
        public void Register_HS_C_SYNC_SCORE(Handle_HS_C_SYNC_SCORE callback)
        {
            m_HS_C_SYNC_SCORE = callback;
        }
        /// <summary>
        /// Last Register_ method. There is one per field, each a lone assignment with no other
        /// effect, so the order of registration across different packets does not matter.
        /// </summary>
        public void Register_HS_C_SYNC_ACTION_STACK_CHANGE(Handle_HS_C_SYNC_ACTION_STACK_CHANGE callback)
        {
            m_HS_C_SYNC_ACTION_STACK_CHANGE = callback;
        }

        #endregion -- Register Delegate --


        #region -- Unregister Delegate --

        public void Unregister_HS_C__Layer()
        {

        }

        /// <summary>
        /// Nulls all 50 fields regardless of how they were set. Handlers added through single
        /// Register_ calls are cleared too, not only those bound from the global handler.
        /// Afterwards every Call_ method is a no-op until something registers again.
        /// </summary>
        public void Unregister_HS_C_Global_Layer()
        {
            // Nulling drops the delegates' references to their targets, so this manager no longer
            // keeps the handler given to Register_HS_C_Global_Layer reachable.
            m_HS_C_SESSION_CLOSE = null;
            m_HS_C_PING = null;
            m_HS_C_DEVELOP_CHEAT_CHANGE_ITEM = null;
            m_HS_C_JOIN_ROOM_ACTOR_INFO = null;
            m_HS_C_LEAVE_ROOM = null;
            m_HS_C_ROOMSTATE = null;
            m_HS_C_RESPAWN_LIST = null;
            m_HS_C_RESPAWN = null;
            m_HS_C_START_BATTLE = null;
            m_HS_C_MOVE_LIST = null;
            m_HS_C_MOVE = null;
            m_HS_C_FIX_MOVE = null;
            m_HS_C_MOTION = null;
            m_HS_C_SHOT = null;
            m_HS_C_DAMAGE = null;
            m_HS_C_GAME_SCORE = null;
            m_HS_C_OCCUPYING_STATE = null;
            m_HS_C_INGAME_RESULT = null;
            m_HS_C_CAST_ACTION = null;
            m_HS_C_CANCEL_ACTION = null;
            m_HS_C_USE_ACTION = null;
            m_HS_C_EXECUTE_COMMAND = null;
            m_HS_C_FINISH_ACTION = null;
            m_HS_C_SPAWN_BUFF = null;
            m_HS_C_EXECUTE_BUFF = null;
            // Every field is cleared whether or not it was ever set. Calling this on a fresh
            // manager, or twice in a row, changes nothing further.
            m_HS_C_DESPAWN_BUFF = null;
            m_HS_C_SPAWN_OBJECT = null;
            m_HS_C_DESPAWN_OBJECT = null;
            m_HS_C_MEDAL_SCORE = null;
            m_HS_C_MEDAL_RANK = null;
            m_HS_C_HEAL = null;
            m_HS_C_PICK_MAPOBJECT = null;
            m_HS_C_SYNC_GEAR = null;
            m_HS_C_RESURRECT_ACTOR = null;
            m_HS_C_SYNC_LIST = null;
            m_HS_C_SYNC_CHAT = null;
            m_HS_C_OVERTIME_TDM_KILL_STATE = null;
            m_HS_C_TAKE_RANDOM_GEAR = null;
            m_HS_C_SYNC_GAME_EXTRA_TIME = null;
            m_HS_C_SYNC_FLAG_STATE_CHANGE = null;
            m_HS_C_SYNC_CHANGE_PRESET = null;
            m_HS_C_CHANGE_PLAYER_ITEM = null;
            m_HS_C_GAME_RESULT = null;
            m_HS_C_SYNC_AI_CONTROL_HOST = null;
            m_HS_C_ACTIVE_OBJECT = null;
            m_HS_C_OBJECT_TARGET = null;
            m_HS_C_COOLTIME_CHANGE = null;
            m_HS_C_MAP_OBJECT_STATE_CHANGE = null;
            m_HS_C_SYNC_SCORE = null;
            // Last of the 50 clears, matching the field list one for one. A field left off this
            // list would keep its handler after a global unregister.
            m_HS_C_SYNC_ACTION_STACK_CHANGE = null;
        }

        /// <summary>
        /// Clears only the SESSION_CLOSE slot. Other fields keep their handlers, whether those came
        /// from the global handler or from single registrations.
        /// </summary>
        public void Unregister_HS_C_SESSION_CLOSE()
        {
            m_HS_C_SESSION_CLOSE = null;
        }
        /// <summary>
        /// Example: after Register_HS_C_Global_Layer(h) and Unregister_HS_C_PING(), Call_HS_C_PING
        /// does nothing, while Call_HS_C_SESSION_CLOSE still reaches h.
        /// </summary>
        public void Unregister_HS_C_PING()
        {
            m_HS_C_PING = null;
        }
        public void Unregister_HS_C_DEVELOP_CHEAT_CHANGE_ITEM()
        {
            m_HS_C_DEVELOP_CHEAT_CHANGE_ITEM = null;
        }
        public void Unregister_HS_C_JOIN_ROOM_ACTOR_INFO()
        {
            m_HS_C_JOIN_ROOM_ACTOR_INFO = null;
        }
        public void Unregister_HS_C_LEAVE_ROOM()
        {
            m_HS_C_LEAVE_ROOM = null;
        }
        public void Unregister_HS_C_ROOMSTATE()
        {
            m_HS_C_ROOMSTATE = null;
        }
        public void Unregister_HS_C_RESPAWN_LIST()
        {
            m_HS_C_RESPAWN_LIST = null;
        }
        public void Unregister_HS_C_RESPAWN()
        {
            m_HS_C_RESPAWN = null;
        }
        public void Unregister_HS_C_START_BATTLE()
        {
            m_HS_C_START_BATTLE = null;
        }
        public void Unregister_HS_C_MOVE_LIST()
        {
            m_HS_C_MOVE_LIST = null;
        }
        /// <summary>
        /// After this, MOVE packets passed to Call_HS_C_MOVE are dropped. MOVE_LIST is a separate
        /// slot and still dispatches if set.
        /// </summary>
        public void Unregister_HS_C_MOVE()
        {
            m_HS_C_MOVE = null;
        }
        public void Unregister_HS_C_FIX_MOVE()
        {
            m_HS_C_FIX_MOVE = null;
        }
        public void Unregister_HS_C_MOTION()
        {
            m_HS_C_MOTION = null;
        }
        public void Unregister_HS_C_SHOT()
        {
            m_HS_C_SHOT = null;
        }
        public void Unregister_HS_C_DAMAGE()
        {
            m_HS_C_DAMAGE = null;
        }
        public void Unregister_HS_C_GAME_SCORE()
        {
            m_HS_C_GAME_SCORE = null;
        }
        public void Unregister_HS_C_OCCUPYING_STATE()
        {
            m_HS_C_OCCUPYING_STATE = null;
        }
        public void Unregister_HS_C_INGAME_RESULT()
        {
            m_HS_C_INGAME_RESULT = null;
        }
        public void Unregister_HS_C_CAST_ACTION()
        {
            m_HS_C_CAST_ACTION = null;
        }
        public void Unregister_HS_C_CANCEL_ACTION()
        {
            m_HS_C_CANCEL_ACTION = null;
        }
        public void Unregister_HS_C_USE_ACTION()
        {
            m_HS_C_USE_ACTION = null;
        }
        public void Unregister_HS_C_EXECUTE_COMMAND()
        {
            m_HS_C_EXECUTE_COMMAND = null;
        }
        /// <summary>
        /// Unregistering a slot that is already null just writes null again, so repeated calls have
        /// no further effect.
        /// </summary>
        public void Unregister_HS_C_FINISH_ACTION()
        {
            m_HS_C_FINISH_ACTION = null;
        }
        public void Unregister_HS_C_SPAWN_BUFF()
        {
            m_HS_C_SPAWN_BUFF = null;
        }
        public void Unregister_HS_C_EXECUTE_BUFF()
        {
            m_HS_C_EXECUTE_BUFF = null;
        }
        public void Unregister_HS_C_DESPAWN_BUFF()
        {
            m_HS_C_DESPAWN_BUFF = null;
        }
        public void Unregister_HS_C_SPAWN_OBJECT()
        {
            m_HS_C_SPAWN_OBJECT = null;
        }
        public void Unregister_HS_C_DESPAWN_OBJECT()
        {
            m_HS_C_DESPAWN_OBJECT = null;
        }
        public void Unregister_HS_C_MEDAL_SCORE()
        {
            m_HS_C_MEDAL_SCORE = null;
        }
        public void Unregister_HS_C_MEDAL_RANK()
        {
            m_HS_C_MEDAL_RANK = null;
        }
        public void Unregister_HS_C_HEAL()
        {
            m_HS_C_HEAL = null;
        }
        public void Unregister_HS_C_PICK_MAPOBJECT()
        {
            m_HS_C_PICK_MAPOBJECT = null;
        }
        public void Unregister_HS_C_SYNC_GEAR()
        {
            m_HS_C_SYNC_GEAR = null;
        }
        /// <summary>
        /// Removes whatever delegate is stored, even a combined one, in a single step. No method
        /// here removes just one entry from a combined delegate.
        /// </summary>
        public void Unregister_HS_C_RESURRECT_ACTOR()
        {
            m_HS_C_RESURRECT_ACTOR = null;
        }
        public void Unregister_HS_C_SYNC_LIST()
        {
            m_HS_C_SYNC_LIST = null;
        }
        public void Unregister_HS_C_SYNC_CHAT()
        {
            m_HS_C_SYNC_CHAT = null;
        }
        public void Unregister_HS_C_OVERTIME_TDM_KILL_STATE()
        {
            m_HS_C_OVERTIME_TDM_KILL_STATE = null;
        }
        public void Unregister_HS_C_TAKE_RANDOM_GEAR()
        {
            m_HS_C_TAKE_RANDOM_GEAR = null;
        }
        public void Unregister_HS_C_SYNC_GAME_EXTRA_TIME()
        {
            m_HS_C_SYNC_GAME_EXTRA_TIME = null;
        }
        public void Unregister_HS_C_SYNC_FLAG_STATE_CHANGE()
        {
            m_HS_C_SYNC_FLAG_STATE_CHANGE = null;
        }
        public void Unregister_HS_C_SYNC_CHANGE_PRESET()
        {
            m_HS_C_SYNC_CHANGE_PRESET = null;
        }
        public void Unregister_HS_C_CHANGE_PLAYER_ITEM()
        {
            m_HS_C_CHANGE_PLAYER_ITEM = null;
        }
        /// <summary>
        /// Register_ and Unregister_ for the same packet may run in any order, and the last call
        /// decides whether GAME_RESULT packets are handled.
        /// </summary>
        public void Unregister_HS_C_GAME_RESULT()
        {
            m_HS_C_GAME_RESULT = null;
        }
        public void Unregister_HS_C_SYNC_AI_CONTROL_HOST()
        {
            m_HS_C_SYNC_AI_CONTROL_HOST = null;
        }
        public void Unregister_HS_C_ACTIVE_OBJECT()
        {
            m_HS_C_ACTIVE_OBJECT = null;
        }
        public void Unregister_HS_C_OBJECT_TARGET()
        {
            m_HS_C_OBJECT_TARGET = null;
        }
        public void Unregister_HS_C_COOLTIME_CHANGE()
        {
            m_HS_C_COOLTIME_CHANGE = null;
        }
        public void Unregister_HS_C_MAP_OBJECT_STATE_CHANGE()
        {
            m_HS_C_MAP_OBJECT_STATE_CHANGE = null;
        }
        public void Unregister_HS_C_SYNC_SCORE()
        {
            m_HS_C_SYNC_SCORE = null;
        }
        /// <summary>
        /// Last single Unregister_ method. Calling the global register again afterwards binds this
        /// slot once more, along with all the others.
        /// </summary>
        public void Unregister_HS_C_SYNC_ACTION_STACK_CHANGE()
        {
            m_HS_C_SYNC_ACTION_STACK_CHANGE = null;
        }

        #endregion -- Unregister Delegate --
        
        #region -- Call Delegate --
        /// <summary>
        /// Invokes the SESSION_CLOSE handler with pkt when one is set, and otherwise does nothing.
        /// There is no return value, so the caller cannot tell whether a handler ran.
        /// </summary>
        public void Call_HS_C_SESSION_CLOSE(ref PKT_HS_C_SESSION_CLOSE pkt)
        {
            // Invoking a null delegate throws NullReferenceException. This test turns an
            // unregistered packet into a silent no-op instead, and every Call_ method has the same
            // guard.
            if (m_HS_C_SESSION_CLOSE != null)
                m_HS_C_SESSION_CLOSE(pkt);
        }

        /// <summary>
        /// pkt is taken by ref, so the caller must pass an assignable variable such as a local,
        /// field or array element, not a property or a method result. This method reads pkt and
        /// never assigns to it.
        /// </summary>
        public void Call_HS_C_PING(ref PKT_HS_C_PING pkt)
        {
            if (m_HS_C_PING != null)
                m_HS_C_PING(pkt);
        }

        /// <summary>
        /// The handler runs synchronously on the thread that calls this method. Nothing here queues
        /// the call or moves it elsewhere.
        /// </summary>
        public void Call_HS_C_DEVELOP_CHEAT_CHANGE_ITEM(ref PKT_HS_C_DEVELOP_CHEAT_CHANGE_ITEM pkt)
        {
            if (m_HS_C_DEVELOP_CHEAT_CHANGE_ITEM != null)
                m_HS_C_DEVELOP_CHEAT_CHANGE_ITEM(pkt);
        }

        public void Call_HS_C_JOIN_ROOM_ACTOR_INFO(ref PKT_HS_C_JOIN_ROOM_ACTOR_INFO pkt)
        {
            if (m_HS_C_JOIN_ROOM_ACTOR_INFO != null)
                m_HS_C_JOIN_ROOM_ACTOR_INFO(pkt);
        }

        public void Call_HS_C_LEAVE_ROOM(ref PKT_HS_C_LEAVE_ROOM pkt)
        {
            if (m_HS_C_LEAVE_ROOM != null)
                m_HS_C_LEAVE_ROOM(pkt);
        }

        public void Call_HS_C_ROOMSTATE(ref PKT_HS_C_ROOMSTATE pkt)
        {
            if (m_HS_C_ROOMSTATE != null)
                m_HS_C_ROOMSTATE(pkt);
        }

        public void Call_HS_C_RESPAWN_LIST(ref PKT_HS_C_RESPAWN_LIST pkt)
        {
            if (m_HS_C_RESPAWN_LIST != null)
                m_HS_C_RESPAWN_LIST(pkt);
        }

        public void Call_HS_C_RESPAWN(ref PKT_HS_C_RESPAWN pkt)
        {
            if (m_HS_C_RESPAWN != null)
                m_HS_C_RESPAWN(pkt);
        }

        /// <summary>
        /// Any exception a handler throws passes straight out to whoever called
        /// Call_HS_C_START_BATTLE, since no Call_ method catches.
        /// </summary>
        public void Call_HS_C_START_BATTLE(ref PKT_HS_C_START_BATTLE pkt)
        {
            if (m_HS_C_START_BATTLE != null)
                m_HS_C_START_BATTLE(pkt);
        }

        public void Call_HS_C_MOVE_LIST(ref PKT_HS_C_MOVE_LIST pkt)
        {
            if (m_HS_C_MOVE_LIST != null)
                m_HS_C_MOVE_LIST(pkt);
        }

        public void Call_HS_C_MOVE(ref PKT_HS_C_MOVE pkt)
        {
            if (m_HS_C_MOVE != null)
                m_HS_C_MOVE(pkt);
        }

        public void Call_HS_C_FIX_MOVE(ref PKT_HS_C_FIX_MOVE pkt)
        {
            if (m_HS_C_FIX_MOVE != null)
                m_HS_C_FIX_MOVE(pkt);
        }

        public void Call_HS_C_MOTION(ref PKT_HS_C_MOTION pkt)
        {
            if (m_HS_C_MOTION != null)
                m_HS_C_MOTION(pkt);
        }

        public void Call_HS_C_SHOT(ref PKT_HS_C_SHOT pkt)
        {
            if (m_HS_C_SHOT != null)
                m_HS_C_SHOT(pkt);
        }

        /// <summary>
        /// Example: after Register_HS_C_Global_Layer(h), Call_HS_C_DAMAGE(ref p) runs
        /// h.Handle_HS_C_DAMAGE(p) once. After Unregister_HS_C_DAMAGE(), the same call returns
        /// without effect.
        /// </summary>
        public void Call_HS_C_DAMAGE(ref PKT_HS_C_DAMAGE pkt)
        {
            if (m_HS_C_DAMAGE != null)
                m_HS_C_DAMAGE(pkt);
        }

        public void Call_HS_C_GAME_SCORE(ref PKT_HS_C_GAME_SCORE pkt)
        {
            if (m_HS_C_GAME_SCORE != null)
                m_HS_C_GAME_SCORE(pkt);
        }

        public void Call_HS_C_OCCUPYING_STATE(ref PKT_HS_C_OCCUPYING_STATE pkt)
        {
            if (m_HS_C_OCCUPYING_STATE != null)
                m_HS_C_OCCUPYING_STATE(pkt);
        }

        public void Call_HS_C_INGAME_RESULT(ref PKT_HS_C_INGAME_RESULT pkt)
        {
            if (m_HS_C_INGAME_RESULT != null)
                m_HS_C_INGAME_RESULT(pkt);
        }

        public void Call_HS_C_CAST_ACTION(ref PKT_HS_C_CAST_ACTION pkt)
        {
            if (m_HS_C_CAST_ACTION != null)
                m_HS_C_CAST_ACTION(pkt);
        }

        public void Call_HS_C_CANCEL_ACTION(ref PKT_HS_C_CANCEL_ACTION pkt)
        {
            if (m_HS_C_CANCEL_ACTION != null)
                m_HS_C_CANCEL_ACTION(pkt);
        }

        public void Call_HS_C_USE_ACTION(ref PKT_HS_C_USE_ACTION pkt)
        {
            if (m_HS_C_USE_ACTION != null)
                m_HS_C_USE_ACTION(pkt);
        }

        /// <summary>
        /// A combined delegate stored through Register_HS_C_EXECUTE_COMMAND runs every entry here
        /// in order. An exception in one entry stops the entries after it.
        /// </summary>
        public void Call_HS_C_EXECUTE_COMMAND(ref PKT_HS_C_EXECUTE_COMMAND pkt)
        {
            if (m_HS_C_EXECUTE_COMMAND != null)
                m_HS_C_EXECUTE_COMMAND(pkt);
        }

        public void Call_HS_C_FINISH_ACTION(ref PKT_HS_C_FINISH_ACTION pkt)
        {
            if (m_HS_C_FINISH_ACTION != null)
                m_HS_C_FINISH_ACTION(pkt);
        }

        public void Call_HS_C_SPAWN_BUFF(ref PKT_HS_C_SPAWN_BUFF pkt)
        {
            if (m_HS_C_SPAWN_BUFF != null)
                m_HS_C_SPAWN_BUFF(pkt);
        }

        public void Call_HS_C_EXECUTE_BUFF(ref PKT_HS_C_EXECUTE_BUFF pkt)
        {
            if (m_HS_C_EXECUTE_BUFF != null)
                m_HS_C_EXECUTE_BUFF(pkt);
        }

        public void Call_HS_C_DESPAWN_BUFF(ref PKT_HS_C_DESPAWN_BUFF pkt)
        {
            if (m_HS_C_DESPAWN_BUFF != null)
                m_HS_C_DESPAWN_BUFF(pkt);
        }

        public void Call_HS_C_SPAWN_OBJECT(ref PKT_HS_C_SPAWN_OBJECT pkt)
        {
            if (m_HS_C_SPAWN_OBJECT != null)
                m_HS_C_SPAWN_OBJECT(pkt);
        }

        public void Call_HS_C_DESPAWN_OBJECT(ref PKT_HS_C_DESPAWN_OBJECT pkt)
        {
            if (m_HS_C_DESPAWN_OBJECT != null)
                m_HS_C_DESPAWN_OBJECT(pkt);
        }

        /// <summary>
        /// Dispatch goes only through the field and never consults the handler object itself.
        /// Unregistering the slot therefore silences the packet even while the handler still
        /// exists.
        /// </summary>
        public void Call_HS_C_MEDAL_SCORE(ref PKT_HS_C_MEDAL_SCORE pkt)
        {
            if (m_HS_C_MEDAL_SCORE != null)
                m_HS_C_MEDAL_SCORE(pkt);
        }

        public void Call_HS_C_MEDAL_RANK(ref PKT_HS_C_MEDAL_RANK pkt)
        {
            if (m_HS_C_MEDAL_RANK != null)
                m_HS_C_MEDAL_RANK(pkt);
        }

        public void Call_HS_C_HEAL(ref PKT_HS_C_HEAL pkt)
        {
            if (m_HS_C_HEAL != null)
                m_HS_C_HEAL(pkt);
        }

        public void Call_HS_C_PICK_MAPOBJECT(ref PKT_HS_C_PICK_MAPOBJECT pkt)
        {
            if (m_HS_C_PICK_MAPOBJECT != null)
                m_HS_C_PICK_MAPOBJECT(pkt);
        }

        public void Call_HS_C_SYNC_GEAR(ref PKT_HS_C_SYNC_GEAR pkt)
        {
            if (m_HS_C_SYNC_GEAR != null)
                m_HS_C_SYNC_GEAR(pkt);
        }

        public void Call_HS_C_RESURRECT_ACTOR(ref PKT_HS_C_RESURRECT_ACTOR pkt)
        {
            if (m_HS_C_RESURRECT_ACTOR != null)
                m_HS_C_RESURRECT_ACTOR(pkt);
        }

        public void Call_HS_C_SYNC_LIST(ref PKT_HS_C_SYNC_LIST pkt)
        {
            if (m_HS_C_SYNC_LIST != null)
                m_HS_C_SYNC_LIST(pkt);
        }

        /// <summary>
        /// The handler receives the value pkt holds when this call runs, and this method writes
        /// nothing back into the ref parameter.
        /// </summary>
        public void Call_HS_C_SYNC_CHAT(ref PKT_HS_C_SYNC_CHAT pkt)
        {
            if (m_HS_C_SYNC_CHAT != null)
                m_HS_C_SYNC_CHAT(pkt);
        }

        public void Call_HS_C_OVERTIME_TDM_KILL_STATE(ref PKT_HS_C_OVERTIME_TDM_KILL_STATE pkt)
        {
            if (m_HS_C_OVERTIME_TDM_KILL_STATE != null)
                m_HS_C_OVERTIME_TDM_KILL_STATE(pkt);
        }

        public void Call_HS_C_TAKE_RANDOM_GEAR(ref PKT_HS_C_TAKE_RANDOM_GEAR pkt)
        {
            if (m_HS_C_TAKE_RANDOM_GEAR != null)
                m_HS_C_TAKE_RANDOM_GEAR(pkt);
        }

        public void Call_HS_C_SYNC_GAME_EXTRA_TIME(ref PKT_HS_C_SYNC_GAME_EXTRA_TIME pkt)
        {
            if (m_HS_C_SYNC_GAME_EXTRA_TIME != null)
                m_HS_C_SYNC_GAME_EXTRA_TIME(pkt);
        }

        public void Call_HS_C_SYNC_FLAG_STATE_CHANGE(ref PKT_HS_C_SYNC_FLAG_STATE_CHANGE pkt)
        {
            if (m_HS_C_SYNC_FLAG_STATE_CHANGE != null)
                m_HS_C_SYNC_FLAG_STATE_CHANGE(pkt);
        }

        public void Call_HS_C_SYNC_CHANGE_PRESET(ref PKT_HS_C_SYNC_CHANGE_PRESET pkt)
        {
            if (m_HS_C_SYNC_CHANGE_PRESET != null)
                m_HS_C_SYNC_CHANGE_PRESET(pkt);
        }

        public void Call_HS_C_CHANGE_PLAYER_ITEM(ref PKT_HS_C_CHANGE_PLAYER_ITEM pkt)
        {
            if (m_HS_C_CHANGE_PLAYER_ITEM != null)
                m_HS_C_CHANGE_PLAYER_ITEM(pkt);
        }

        /// <summary>
        /// Each Call_ method is independent: dispatching GAME_RESULT touches no other field and
        /// invokes no other handler.
        /// </summary>
        public void Call_HS_C_GAME_RESULT(ref PKT_HS_C_GAME_RESULT pkt)
        {
            if (m_HS_C_GAME_RESULT != null)
                m_HS_C_GAME_RESULT(pkt);
        }

        public void Call_HS_C_SYNC_AI_CONTROL_HOST(ref PKT_HS_C_SYNC_AI_CONTROL_HOST pkt)
        {
            if (m_HS_C_SYNC_AI_CONTROL_HOST != null)
                m_HS_C_SYNC_AI_CONTROL_HOST(pkt);
        }

        public void Call_HS_C_ACTIVE_OBJECT(ref PKT_HS_C_ACTIVE_OBJECT pkt)
        {
            if (m_HS_C_ACTIVE_OBJECT != null)
                m_HS_C_ACTIVE_OBJECT(pkt);
        }

        public void Call_HS_C_OBJECT_TARGET(ref PKT_HS_C_OBJECT_TARGET pkt)
        {
            if (m_HS_C_OBJECT_TARGET != null)
                m_HS_C_OBJECT_TARGET(pkt);
        }

        public void Call_HS_C_COOLTIME_CHANGE(ref PKT_HS_C_COOLTIME_CHANGE pkt)
        {
            if (m_HS_C_COOLTIME_CHANGE != null)
                m_HS_C_COOLTIME_CHANGE(pkt);
        }

        public void Call_HS_C_MAP_OBJECT_STATE_CHANGE(ref PKT_HS_C_MAP_OBJECT_STATE_CHANGE pkt)
        {
            if (m_HS_C_MAP_OBJECT_STATE_CHANGE != null)
                m_HS_C_MAP_OBJECT_STATE_CHANGE(pkt);
        }

        public void Call_HS_C_SYNC_SCORE(ref PKT_HS_C_SYNC_SCORE pkt)
        {
            if (m_HS_C_SYNC_SCORE != null)
                m_HS_C_SYNC_SCORE(pkt);
        }

        /// <summary>
        /// Last Call_ method, one per field. This class has no table keyed by packet kind, so the
        /// caller chooses which Call_ method to run, and a packet passed to none of them reaches no
        /// handler.
        /// </summary>
        public void Call_HS_C_SYNC_ACTION_STACK_CHANGE(ref PKT_HS_C_SYNC_ACTION_STACK_CHANGE pkt)
        {
            if (m_HS_C_SYNC_ACTION_STACK_CHANGE != null)
                m_HS_C_SYNC_ACTION_STACK_CHANGE(pkt);
        }

        #endregion -- Call Delegate --
    }
}
