/*
 * Declares a receiver contract with one void method per packet type, each taking that packet's
 * object as its only argument. An implementing class supplies the reaction to each listed packet,
 * and whatever holds the implementation decides when each method runs.
 */
using CGS_Packet;

namespace CGS_Packet
{
    /// <summary>
    /// A class implementing this interface must define all 40 methods, even for packets it ignores.
    /// Adding a member here forces every implementer to add it before it compiles again.
    /// </summary>
    public interface GS_C_Global_ReceiveHandle
    {
        /// <summary>
        /// Each method name ends with the same suffix as its parameter's packet type. Keep the two
        /// in step when renaming, because callers pick a handler by the method and not by the
        /// packet's name.
        /// </summary>
        void Handle_GS_C_SESSION_CLOSE(PKT_GS_C_SESSION_CLOSE pkt);
        /// <summary>
        /// Every method here returns void, so a handler cannot hand a value back to its caller. Any
        /// outcome has to live in the implementer's own state.
        /// </summary>
        void Handle_GS_C_PING(PKT_GS_C_PING pkt);
        void Handle_GS_C_START_MATCHING_OTHER(PKT_GS_C_START_MATCHING_OTHER pkt);
        void Handle_GS_C_STOP_MATCHING_OTHER(PKT_GS_C_STOP_MATCHING_OTHER pkt);
        void Handle_GS_C_COMPLETE_MATCHING(PKT_GS_C_COMPLETE_MATCHING pkt);
        void Handle_GS_C_INCOMING_BE_INVITED_GROUP(PKT_GS_C_INCOMING_BE_INVITED_GROUP pkt);
        void Handle_GS_C_BE_INVITED_GROUP(PKT_GS_C_BE_INVITED_GROUP pkt);
        void Handle_GS_C_CHANGED_GROUP_MASTER(PKT_GS_C_CHANGED_GROUP_MASTER pkt);
        void Handle_GS_C_ENTER_GROUP_MEMBER(PKT_GS_C_ENTER_GROUP_MEMBER pkt);
        void Handle_GS_C_LEAVE_GROUP_MEMBER(PKT_GS_C_LEAVE_GROUP_MEMBER pkt);
        void Handle_GS_C_WAITROOM_CHANGE_ITEM(PKT_GS_C_WAITROOM_CHANGE_ITEM pkt);
        void Handle_GS_C_WAITROOM_PRESET_CHANGE(PKT_GS_C_WAITROOM_PRESET_CHANGE pkt);
        void Handle_GS_C_WAITROOM_READY(PKT_GS_C_WAITROOM_READY pkt);
        void Handle_GS_C_WAITROOM_CANCEL_READY(PKT_GS_C_WAITROOM_CANCEL_READY pkt);
        void Handle_GS_C_START_INGAME(PKT_GS_C_START_INGAME pkt);
        void Handle_GS_C_CARDS_RECEIVED(PKT_GS_C_CARDS_RECEIVED pkt);
        void Handle_GS_C_NEW_REQUESTING_CARD(PKT_GS_C_NEW_REQUESTING_CARD pkt);
        void Handle_GS_C_CLAN_CHAT_MESSAGE(PKT_GS_C_CLAN_CHAT_MESSAGE pkt);
        void Handle_GS_C_APPLY_CLAN_APPLICATION_RESULT(PKT_GS_C_APPLY_CLAN_APPLICATION_RESULT pkt);
        void Handle_GS_C_SOCIAL_ELO_SCORE_SYNC(PKT_GS_C_SOCIAL_ELO_SCORE_SYNC pkt);
        void Handle_GS_C_RECOMMAND_FRIEND_LIST(PKT_GS_C_RECOMMAND_FRIEND_LIST pkt);
        void Handle_GS_C_BE_INVITE_FRIEND(PKT_GS_C_BE_INVITE_FRIEND pkt);
        void Handle_GS_C_SYNC_CONNECT_STATE_FRIEND(PKT_GS_C_SYNC_CONNECT_STATE_FRIEND pkt);
        void Handle_GS_C_INVITE_ACCEPT_FRIEND(PKT_GS_C_INVITE_ACCEPT_FRIEND pkt);
        void Handle_GS_C_SYNC_CHANGE_CLAN_AUTHORITY(PKT_GS_C_SYNC_CHANGE_CLAN_AUTHORITY pkt);
        void Handle_GS_C_SYNC_CLAN_CREATE_PUBLIC_GROUP(PKT_GS_C_SYNC_CLAN_CREATE_PUBLIC_GROUP pkt);
        void Handle_GS_C_SYNC_FRIEND_CREATE_PUBLIC_GROUP(PKT_GS_C_SYNC_FRIEND_CREATE_PUBLIC_GROUP pkt);
        void Handle_GS_C_SYNC_CLAN_PUBLIC_GROUP(PKT_GS_C_SYNC_CLAN_PUBLIC_GROUP pkt);
        void Handle_GS_C_SYNC_FRIEND_PUBLIC_GROUP(PKT_GS_C_SYNC_FRIEND_PUBLIC_GROUP pkt);
        void Handle_GS_C_END_SEASON(PKT_GS_C_END_SEASON pkt);
        void Handle_GS_C_NEW_SEASON(PKT_GS_C_NEW_SEASON pkt);
        void Handle_GS_C_BE_DEPORTED_CLAN(PKT_GS_C_BE_DEPORTED_CLAN pkt);
        void Handle_GS_C_SYNC_INVITE_CLAN(PKT_GS_C_SYNC_INVITE_CLAN pkt);
        void Handle_GS_C_SYNC_CARD_RECEIVE(PKT_GS_C_SYNC_CARD_RECEIVE pkt);
        void Handle_GS_C_TAKE_REQUEST_CARD(PKT_GS_C_TAKE_REQUEST_CARD pkt);
        void Handle_GS_C_SYNC_CHAT(PKT_GS_C_SYNC_CHAT pkt);
        void Handle_GS_C_SYNC_WATCH_GAME(PKT_GS_C_SYNC_WATCH_GAME pkt);
        void Handle_GS_C_SYNC_WATCH_GAME_CLOSE(PKT_GS_C_SYNC_WATCH_GAME_CLOSE pkt);
        void Handle_GS_C_SYNC_CHANGE_CLAN_MASTER(PKT_GS_C_SYNC_CHANGE_CLAN_MASTER pkt);
        /// <summary>
        /// The order of members in an interface has no effect on how C# behaves, so new handlers
        /// can go anywhere in the list.
        /// </summary>
        void Handle_GS_C_SYNC_CLAN_SCORE_CHANGE(PKT_GS_C_SYNC_CLAN_SCORE_CHANGE pkt);
    }

}   // namespace CGS_Packet
