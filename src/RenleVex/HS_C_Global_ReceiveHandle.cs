/*
 * Declares the contract for handling decoded host server messages: a single interface with fifty
 * void methods, one per incoming packet type. Each method takes that packet's PKT_HS_C_ value and
 * is named Handle_ followed by the same suffix, so a packet's handler can be found from its type
 * name. Any class that takes on the interface must supply all fifty methods, even for messages it
 * does nothing with.
 */
namespace RenleVex
{
    /// <summary>
    /// Handlers for every host server message HS_C_Global_Receive decodes, one method per packet;
    /// registered on HS_C_CallbackManager through Register_HS_C_Global_Layer.
    /// </summary>
    public interface HS_C_Global_ReceiveHandle
    {
        /// <summary>
        /// Adding, removing or renaming a method here breaks every implementing class until it
        /// matches. Keep the one-to-one pattern between method name and parameter type, as every
        /// method below follows it.
        /// </summary>
        void Handle_HS_C_SESSION_CLOSE(PKT_HS_C_SESSION_CLOSE pkt);
        void Handle_HS_C_PING(PKT_HS_C_PING pkt);
        void Handle_HS_C_DEVELOP_CHEAT_CHANGE_ITEM(PKT_HS_C_DEVELOP_CHEAT_CHANGE_ITEM pkt);
        void Handle_HS_C_JOIN_ROOM_ACTOR_INFO(PKT_HS_C_JOIN_ROOM_ACTOR_INFO pkt);
        void Handle_HS_C_LEAVE_ROOM(PKT_HS_C_LEAVE_ROOM pkt);
        void Handle_HS_C_ROOMSTATE(PKT_HS_C_ROOMSTATE pkt);
        void Handle_HS_C_RESPAWN_LIST(PKT_HS_C_RESPAWN_LIST pkt);
        void Handle_HS_C_RESPAWN(PKT_HS_C_RESPAWN pkt);
        void Handle_HS_C_START_BATTLE(PKT_HS_C_START_BATTLE pkt);
        void Handle_HS_C_MOVE_LIST(PKT_HS_C_MOVE_LIST pkt);
        void Handle_HS_C_MOVE(PKT_HS_C_MOVE pkt);
        void Handle_HS_C_FIX_MOVE(PKT_HS_C_FIX_MOVE pkt);
        void Handle_HS_C_MOTION(PKT_HS_C_MOTION pkt);
        void Handle_HS_C_SHOT(PKT_HS_C_SHOT pkt);
        void Handle_HS_C_DAMAGE(PKT_HS_C_DAMAGE pkt);
        void Handle_HS_C_GAME_SCORE(PKT_HS_C_GAME_SCORE pkt);
        void Handle_HS_C_OCCUPYING_STATE(PKT_HS_C_OCCUPYING_STATE pkt);
        void Handle_HS_C_INGAME_RESULT(PKT_HS_C_INGAME_RESULT pkt);
        void Handle_HS_C_CAST_ACTION(PKT_HS_C_CAST_ACTION pkt);
        void Handle_HS_C_CANCEL_ACTION(PKT_HS_C_CANCEL_ACTION pkt);
        void Handle_HS_C_USE_ACTION(PKT_HS_C_USE_ACTION pkt);
        void Handle_HS_C_EXECUTE_COMMAND(PKT_HS_C_EXECUTE_COMMAND pkt);
        void Handle_HS_C_FINISH_ACTION(PKT_HS_C_FINISH_ACTION pkt);
        void Handle_HS_C_SPAWN_BUFF(PKT_HS_C_SPAWN_BUFF pkt);
        void Handle_HS_C_EXECUTE_BUFF(PKT_HS_C_EXECUTE_BUFF pkt);
        void Handle_HS_C_DESPAWN_BUFF(PKT_HS_C_DESPAWN_BUFF pkt);
        void Handle_HS_C_SPAWN_OBJECT(PKT_HS_C_SPAWN_OBJECT pkt);
        void Handle_HS_C_DESPAWN_OBJECT(PKT_HS_C_DESPAWN_OBJECT pkt);
        void Handle_HS_C_MEDAL_SCORE(PKT_HS_C_MEDAL_SCORE pkt);
        void Handle_HS_C_MEDAL_RANK(PKT_HS_C_MEDAL_RANK pkt);
        void Handle_HS_C_HEAL(PKT_HS_C_HEAL pkt);
        void Handle_HS_C_PICK_MAPOBJECT(PKT_HS_C_PICK_MAPOBJECT pkt);
        void Handle_HS_C_SYNC_GEAR(PKT_HS_C_SYNC_GEAR pkt);
        void Handle_HS_C_RESURRECT_ACTOR(PKT_HS_C_RESURRECT_ACTOR pkt);
        void Handle_HS_C_SYNC_LIST(PKT_HS_C_SYNC_LIST pkt);
        void Handle_HS_C_SYNC_CHAT(PKT_HS_C_SYNC_CHAT pkt);
        void Handle_HS_C_OVERTIME_TDM_KILL_STATE(PKT_HS_C_OVERTIME_TDM_KILL_STATE pkt);
        void Handle_HS_C_TAKE_RANDOM_GEAR(PKT_HS_C_TAKE_RANDOM_GEAR pkt);
        void Handle_HS_C_SYNC_GAME_EXTRA_TIME(PKT_HS_C_SYNC_GAME_EXTRA_TIME pkt);
        void Handle_HS_C_SYNC_FLAG_STATE_CHANGE(PKT_HS_C_SYNC_FLAG_STATE_CHANGE pkt);
        void Handle_HS_C_SYNC_CHANGE_PRESET(PKT_HS_C_SYNC_CHANGE_PRESET pkt);
        void Handle_HS_C_CHANGE_PLAYER_ITEM(PKT_HS_C_CHANGE_PLAYER_ITEM pkt);
        void Handle_HS_C_GAME_RESULT(PKT_HS_C_GAME_RESULT pkt);
        void Handle_HS_C_SYNC_AI_CONTROL_HOST(PKT_HS_C_SYNC_AI_CONTROL_HOST pkt);
        void Handle_HS_C_ACTIVE_OBJECT(PKT_HS_C_ACTIVE_OBJECT pkt);
        void Handle_HS_C_OBJECT_TARGET(PKT_HS_C_OBJECT_TARGET pkt);
        void Handle_HS_C_COOLTIME_CHANGE(PKT_HS_C_COOLTIME_CHANGE pkt);
        void Handle_HS_C_MAP_OBJECT_STATE_CHANGE(PKT_HS_C_MAP_OBJECT_STATE_CHANGE pkt);
        void Handle_HS_C_SYNC_SCORE(PKT_HS_C_SYNC_SCORE pkt);
        /// <summary>
        /// New packet handlers can go anywhere in the list, since an interface's member order has
        /// no effect on its implementers.
        /// </summary>
        void Handle_HS_C_SYNC_ACTION_STACK_CHANGE(PKT_HS_C_SYNC_ACTION_STACK_CHANGE pkt);
    }
}
