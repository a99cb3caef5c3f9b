/*
 * Client-side network session that turns incoming packets into calls on per-family handlers, and
 * numbers and optionally encrypts packets through its overrides. OnRecvMessage first watches for
 * protocol 5000 to pick up the cipher key. It then sends messages flagged as transactional to a
 * registered transaction task, and all others to one of three receivers chosen by which inclusive
 * protocol range the number falls in. Each receiver is built with this session, which implements
 * the matching receive-handle interface; its Handle_ methods either ignore the packet or pass it
 * to the callback manager of the same family. The two cipher modules and the sequence counter are
 * fields shared between the receive path, which sets the key, and the encrypt, decrypt and
 * packet-numbering overrides.
 */
using System;
using System.Text;
using System.Threading;

using TalnoLia;
using Ionic.Zlib;

using CAG_Packet;
using CGS_Packet;
using RenleVex;


/// <summary>
/// One object serves as the handler for the agent, game and host protocol families. Forwarding
/// handlers fetch AG_C_, GS_C_ or HS_C_CallbackManager through GetCallback and call it with no null
/// check, so the matching manager has to be obtainable whenever such a packet arrives.
/// </summary>
public class CAG_Session : TalnoLia.Session, CAG_Packet.AG_C_ReceiveHandle, CGS_Packet.GS_C_ReceiveHandle, RenleVex.HS_C_ReceiveHandle {

	#region Variables & Properties


	/// <summary>
	/// Receivers for the three protocol families. They are created once in the constructor and
	/// never reassigned, so OnRecvMessage and OnDirectRecvMessage invoke them without null checks.
	/// </summary>
	private AG_C_Receive m_ag_c_Receiver = null;
	private GS_C_Receive m_gs_c_Receiver = null;
	private HS_C_Receive m_hs_c_Receiver = null;


	#endregion

	public CAG_Session()
	{
		// Each receiver gets this session for both constructor arguments. The class is a
		// TalnoLia.Session and also implements the matching receive-handle interface, so it can
		// fill both roles.
		m_ag_c_Receiver = new AG_C_Receive(this, this);
		m_gs_c_Receiver = new GS_C_Receive(this, this);
		m_hs_c_Receiver = new HS_C_Receive(this, this);
	}
	/// <summary>
	/// Handlers with an empty body, like this one, drop the packet. For protocol 5000 the work that
	/// matters, taking the cipher key, is already done in OnRecvMessage before the packet is
	/// dispatched here.
	/// </summary>
	public void Handle_AG_C_CHECK_VERSION(PKT_AG_C_CHECK_VERSION pkt) {}
	/// <summary>
	/// Forwarding handlers all follow one pattern: fetch the callback manager of the packet's
	/// family and call its method of the same name, passing the packet by reference. Nothing else
	/// in this session reacts to the packet.
	/// </summary>
	public void Handle_AG_C_KEEP_ALIVE(PKT_AG_C_KEEP_ALIVE pkt) {
	AG_C_CallbackManager cmgr = GetCallback<AG_C_CallbackManager>();
	cmgr.Call_AG_C_KEEP_ALIVE(ref pkt);
	}
	public void Handle_AG_C_SESSION_KICKED(PKT_AG_C_SESSION_KICKED pkt) {
		AG_C_CallbackManager cmgr = GetCallback<AG_C_CallbackManager>();
		cmgr.Call_AG_C_SESSION_KICKED(ref pkt);
	}
	/// <summary>
	/// Login replies flagged with option bit 1 never reach this method, because OnRecvMessage hands
	/// them to a transaction task. Unflagged ones arrive here and are ignored.
	/// </summary>
	public void Handle_AG_C_NICKNAME_LOGIN(PKT_AG_C_NICKNAME_LOGIN pkt) {}
	public void Handle_AG_C_FIREBASE_LOGIN(PKT_AG_C_FIREBASE_LOGIN pkt) {}
	public void Handle_AG_C_LINK_FIREBASE_ACCOUNT(PKT_AG_C_LINK_FIREBASE_ACCOUNT pkt) {}
	public void Handle_AG_C_GAME_LOGIN(PKT_AG_C_GAME_LOGIN pkt) {}
	public void Handle_AG_C_HOST_LOGIN(PKT_AG_C_HOST_LOGIN pkt) {}
	/// <summary>
	/// Game-family handlers mirror the agent ones but fetch GS_C_CallbackManager. A number is
	/// routed here only if it lies in START_GAME_PROTOCOL_INDEX..END_GAME_PROTOCOL_INDEX and not in
	/// the agent range, which is tested first.
	/// </summary>
	public void Handle_GS_C_SESSION_CLOSE(PKT_GS_C_SESSION_CLOSE pkt) {
		GS_C_CallbackManager cmgr = GetCallback<GS_C_CallbackManager>();
		cmgr.Call_GS_C_SESSION_CLOSE(ref pkt);
	}
	public void Handle_GS_C_PING(PKT_GS_C_PING pkt) {
		GS_C_CallbackManager cmgr = GetCallback<GS_C_CallbackManager>();
		cmgr.Call_GS_C_PING(ref pkt);
	}
	/// <summary>
	/// The development and cheat packets, like every other empty handler, are accepted and dropped
	/// here without any callback manager being called.
	/// </summary>
	public void Handle_GS_C_DEVELOPMENT_START_MATCHING(PKT_GS_C_DEVELOPMENT_START_MATCHING pkt) {}
	public void Handle_GS_C_DEVELOPMENT_CHEAT_ADD_ITEM(PKT_GS_C_DEVELOPMENT_CHEAT_ADD_ITEM pkt) {}
	public void Handle_GS_C_DEVELOPMENT_CHEAT_NEW_PRESET(PKT_GS_C_DEVELOPMENT_CHEAT_NEW_PRESET pkt) {}
	public void Handle_GS_C_DEVELOPMENT_CHEAT_ADD_GOLD_GEM(PKT_GS_C_DEVELOPMENT_CHEAT_ADD_GOLD_GEM pkt) {}
	public void Handle_GS_C_DEVELOPMENT_CHEAT_ADD_REWARD_BOX(PKT_GS_C_DEVELOPMENT_CHEAT_ADD_REWARD_BOX pkt) {}
	public void Handle_GS_C_UPDATE_NICKNAME(PKT_GS_C_UPDATE_NICKNAME pkt) {}
	public void Handle_GS_C_SEARCH_PLAYER(PKT_GS_C_SEARCH_PLAYER pkt) {}
	public void Handle_GS_C_GET_PLAYER_DATA(PKT_GS_C_GET_PLAYER_DATA pkt) {}
	public void Handle_GS_C_GET_PLAYER_ADDITIONAL_DATA(PKT_GS_C_GET_PLAYER_ADDITIONAL_DATA pkt) {}
	public void Handle_GS_C_GET_PLAYER_POST_DATA(PKT_GS_C_GET_PLAYER_POST_DATA pkt) {}
	public void Handle_GS_C_GET_PLAYER_POST_ITEM(PKT_GS_C_GET_PLAYER_POST_ITEM pkt) {}
	public void Handle_GS_C_PRESET_REGISTER(PKT_GS_C_PRESET_REGISTER pkt) {}
	public void Handle_GS_C_GET_PLAYER_REWARD_BOX(PKT_GS_C_GET_PLAYER_REWARD_BOX pkt) {}
	public void Handle_GS_C_GET_REWARD_BOX_ITEM(PKT_GS_C_GET_REWARD_BOX_ITEM pkt) {}
	public void Handle_GS_C_ACTIVE_REWARD_BOX(PKT_GS_C_ACTIVE_REWARD_BOX pkt) {}
	public void Handle_GS_C_ITEM_UPGRADE(PKT_GS_C_ITEM_UPGRADE pkt) {}
	public void Handle_GS_C_PLAYER_TUTORIAL_SAVE(PKT_GS_C_PLAYER_TUTORIAL_SAVE pkt) {}
	public void Handle_GS_C_START_MATCHING(PKT_GS_C_START_MATCHING pkt) {}
	public void Handle_GS_C_START_MATCHING_OTHER(PKT_GS_C_START_MATCHING_OTHER pkt) {
		GS_C_CallbackManager cmgr = GetCallback<GS_C_CallbackManager>();
		cmgr.Call_GS_C_START_MATCHING_OTHER(ref pkt);
	}
	public void Handle_GS_C_STOP_MATCHING(PKT_GS_C_STOP_MATCHING pkt) {}
	public void Handle_GS_C_STOP_MATCHING_OTHER(PKT_GS_C_STOP_MATCHING_OTHER pkt) {
		GS_C_CallbackManager cmgr = GetCallback<GS_C_CallbackManager>();
		cmgr.Call_GS_C_STOP_MATCHING_OTHER(ref pkt);
	}
	public void Handle_GS_C_COMPLETE_MATCHING(PKT_GS_C_COMPLETE_MATCHING pkt) {
		GS_C_CallbackManager cmgr = GetCallback<GS_C_CallbackManager>();
		cmgr.Call_GS_C_COMPLETE_MATCHING(ref pkt);
	}
	public void Handle_GS_C_INVITE_GROUP(PKT_GS_C_INVITE_GROUP pkt) {}
	public void Handle_GS_C_INCOMING_BE_INVITED_GROUP(PKT_GS_C_INCOMING_BE_INVITED_GROUP pkt) {
		GS_C_CallbackManager cmgr = GetCallback<GS_C_CallbackManager>();
		cmgr.Call_GS_C_INCOMING_BE_INVITED_GROUP(ref pkt);
	}
	public void Handle_GS_C_BE_INVITED_GROUP(PKT_GS_C_BE_INVITED_GROUP pkt) {
		GS_C_CallbackManager cmgr = GetCallback<GS_C_CallbackManager>();
		cmgr.Call_GS_C_BE_INVITED_GROUP(ref pkt);
	}
	public void Handle_GS_C_LEAVE_GROUP(PKT_GS_C_LEAVE_GROUP pkt) {}
	public void Handle_GS_C_APPOINT_GROUP_MASTER(PKT_GS_C_APPOINT_GROUP_MASTER pkt) {}
	public void Handle_GS_C_CHANGED_GROUP_MASTER(PKT_GS_C_CHANGED_GROUP_MASTER pkt) {
		GS_C_CallbackManager cmgr = GetCallback<GS_C_CallbackManager>();
		cmgr.Call_GS_C_CHANGED_GROUP_MASTER(ref pkt);
	}
	public void Handle_GS_C_ENTER_GROUP_MEMBER(PKT_GS_C_ENTER_GROUP_MEMBER pkt) {
		GS_C_CallbackManager cmgr = GetCallback<GS_C_CallbackManager>();
		cmgr.Call_GS_C_ENTER_GROUP_MEMBER(ref pkt);
	}
	public void Handle_GS_C_LEAVE_GROUP_MEMBER(PKT_GS_C_LEAVE_GROUP_MEMBER pkt) {
		GS_C_CallbackManager cmgr = GetCallback<GS_C_CallbackManager>();
		cmgr.Call_GS_C_LEAVE_GROUP_MEMBER(ref pkt);
	}
	public void Handle_GS_C_WAITROOM_CHANGE_ITEM(PKT_GS_C_WAITROOM_CHANGE_ITEM pkt) {
		GS_C_CallbackManager cmgr = GetCallback<GS_C_CallbackManager>();
		cmgr.Call_GS_C_WAITROOM_CHANGE_ITEM(ref pkt);
	}
	public void Handle_GS_C_WAITROOM_PRESET_CHANGE(PKT_GS_C_WAITROOM_PRESET_CHANGE pkt) {
		GS_C_CallbackManager cmgr = GetCallback<GS_C_CallbackManager>();
		cmgr.Call_GS_C_WAITROOM_PRESET_CHANGE(ref pkt);
	}
	public void Handle_GS_C_WAITROOM_READY(PKT_GS_C_WAITROOM_READY pkt) {
		GS_C_CallbackManager cmgr = GetCallback<GS_C_CallbackManager>();
		cmgr.Call_GS_C_WAITROOM_READY(ref pkt);
	}
	public void Handle_GS_C_WAITROOM_CANCEL_READY(PKT_GS_C_WAITROOM_CANCEL_READY pkt) {
		GS_C_CallbackManager cmgr = GetCallback<GS_C_CallbackManager>();
		cmgr.Call_GS_C_WAITROOM_CANCEL_READY(ref pkt);
	}
	public void Handle_GS_C_START_INGAME(PKT_GS_C_START_INGAME pkt) {
		GS_C_CallbackManager cmgr = GetCallback<GS_C_CallbackManager>();
		cmgr.Call_GS_C_START_INGAME(ref pkt);
	}
	/// <summary>
	/// Clan request replies are ignored here. The clan chat, score, authority and master sync
	/// packets further below are forwarded.
	/// </summary>
	public void Handle_GS_C_CREATE_CLAN(PKT_GS_C_CREATE_CLAN pkt) {}
	public void Handle_GS_C_SEARCH_CLAN(PKT_GS_C_SEARCH_CLAN pkt) {}
	public void Handle_GS_C_GET_CLAN_INFO(PKT_GS_C_GET_CLAN_INFO pkt) {}
	public void Handle_GS_C_GET_CLAN_CHAT_LOG(PKT_GS_C_GET_CLAN_CHAT_LOG pkt) {}
	public void Handle_GS_C_APPLY_CLAN(PKT_GS_C_APPLY_CLAN pkt) {}
	public void Handle_GS_C_CANCEL_CLAN_APPLICATION(PKT_GS_C_CANCEL_CLAN_APPLICATION pkt) {}
    public void Handle_GS_C_PROCESS_CLAN_APPLICATION(PKT_GS_C_PROCESS_CLAN_APPLICATION pkt) {}
    public void Handle_GS_C_LEAVE_CLAN(PKT_GS_C_LEAVE_CLAN pkt) {}
    public void Handle_GS_C_WITHDRAW_CLAN(PKT_GS_C_WITHDRAW_CLAN pkt) {}
    public void Handle_GS_C_CHANGE_CLAN_AUTHORITY(PKT_GS_C_CHANGE_CLAN_AUTHORITY pkt) {}
    public void Handle_GS_C_UPDATE_CLAN_NOTICE(PKT_GS_C_UPDATE_CLAN_NOTICE pkt) {}
	public void Handle_GS_C_ADD_CLAN_SCORE(PKT_GS_C_ADD_CLAN_SCORE pkt) {}
	public void Handle_GS_C_GET_REQUESTING_CARDS_LIST(PKT_GS_C_GET_REQUESTING_CARDS_LIST pkt) {}
	public void Handle_GS_C_DONATE_CARD(PKT_GS_C_DONATE_CARD pkt) {}
	public void Handle_GS_C_REQUESTING_CARD(PKT_GS_C_REQUESTING_CARD pkt) {}
	public void Handle_GS_C_CARDS_RECEIVED(PKT_GS_C_CARDS_RECEIVED pkt) {
		GS_C_CallbackManager cmgr = GetCallback<GS_C_CallbackManager>();
		cmgr.Call_GS_C_CARDS_RECEIVED(ref pkt);
	}
	public void Handle_GS_C_NEW_REQUESTING_CARD(PKT_GS_C_NEW_REQUESTING_CARD pkt) {
		GS_C_CallbackManager cmgr = GetCallback<GS_C_CallbackManager>();
		cmgr.Call_GS_C_NEW_REQUESTING_CARD(ref pkt);
	}
	public void Handle_GS_C_CLAN_CHAT_MESSAGE(PKT_GS_C_CLAN_CHAT_MESSAGE pkt) {
		GS_C_CallbackManager cmgr = GetCallback<GS_C_CallbackManager>();
		cmgr.Call_GS_C_CLAN_CHAT_MESSAGE(ref pkt);
	}
	public void Handle_GS_C_CHANGE_SKIN(PKT_GS_C_CHANGE_SKIN pkt) {}
	public void Handle_GS_C_GET_PERSON_SHOP_LIST(PKT_GS_C_GET_PERSON_SHOP_LIST pkt) {}
	public void Handle_GS_C_BUY_SHOP(PKT_GS_C_BUY_SHOP pkt) {}
	public void Handle_GS_C_GOOGLE_INAPP_PURCHASE(PKT_GS_C_GOOGLE_INAPP_PURCHASE pkt) {}
	public void Handle_GS_C_VERIFY_GOOGLE_BILLING(PKT_GS_C_VERIFY_GOOGLE_BILLING pkt) {}
    public void Handle_GS_C_GET_SERVER_TIME(PKT_GS_C_GET_SERVER_TIME pkt) {}
    public void Handle_GS_C_GET_CLAN_LIST(PKT_GS_C_GET_CLAN_LIST pkt) {}
    public void Handle_GS_C_APPLY_CLAN_APPLICATION_RESULT(PKT_GS_C_APPLY_CLAN_APPLICATION_RESULT pkt) {
		GS_C_CallbackManager cmgr = GetCallback<GS_C_CallbackManager>();
		cmgr.Call_GS_C_APPLY_CLAN_APPLICATION_RESULT(ref pkt);
    }
    public void Handle_GS_C_CHECK_SEASON(PKT_GS_C_CHECK_SEASON pkt) { }
	public void Handle_GS_C_GET_CLAN_APPLICATION_LIST(PKT_GS_C_GET_CLAN_APPLICATION_LIST pkt) {}
	public void Handle_GS_C_GET_PROFILE(PKT_GS_C_GET_PROFILE pkt) {}
	public void Handle_GS_C_ESCAPE_GAME(PKT_GS_C_ESCAPE_GAME pkt) {}
	public void Handle_GS_C_SOCIAL_ELO_SCORE_SYNC(PKT_GS_C_SOCIAL_ELO_SCORE_SYNC pkt) {
		GS_C_CallbackManager cmgr = GetCallback<GS_C_CallbackManager>();
		cmgr.Call_GS_C_SOCIAL_ELO_SCORE_SYNC(ref pkt);
	}
	public void Handle_GS_C_RECOMMAND_FRIEND_LIST(PKT_GS_C_RECOMMAND_FRIEND_LIST pkt) {
		GS_C_CallbackManager cmgr = GetCallback<GS_C_CallbackManager>();
		cmgr.Call_GS_C_RECOMMAND_FRIEND_LIST(ref pkt);
	}
	public void Handle_GS_C_GET_FRIEND_INFO(PKT_GS_C_GET_FRIEND_INFO pkt) {}
	public void Handle_GS_C_INVITE_FRIEND(PKT_GS_C_INVITE_FRIEND pkt) {}
	public void Handle_GS_C_BE_INVITE_FRIEND(PKT_GS_C_BE_INVITE_FRIEND pkt) {
		GS_C_CallbackManager cmgr = GetCallback<GS_C_CallbackManager>();
		cmgr.Call_GS_C_BE_INVITE_FRIEND(ref pkt);
	}
	public void Handle_GS_C_INVITE_ANSWER_FRIEND(PKT_GS_C_INVITE_ANSWER_FRIEND pkt) {}
	public void Handle_GS_C_CLOSE_FRIEND(PKT_GS_C_CLOSE_FRIEND pkt) {}
	public void Handle_GS_C_SYNC_CONNECT_STATE_FRIEND(PKT_GS_C_SYNC_CONNECT_STATE_FRIEND pkt) {
		GS_C_CallbackManager cmgr = GetCallback<GS_C_CallbackManager>();
		cmgr.Call_GS_C_SYNC_CONNECT_STATE_FRIEND(ref pkt);
	}
	public void Handle_GS_C_INVITE_ACCEPT_FRIEND(PKT_GS_C_INVITE_ACCEPT_FRIEND pkt) {
		GS_C_CallbackManager cmgr = GetCallback<GS_C_CallbackManager>();
		cmgr.Call_GS_C_INVITE_ACCEPT_FRIEND(ref pkt);
	}
	public void Handle_GS_C_UPDATE_CLAN_CONFIG(PKT_GS_C_UPDATE_CLAN_CONFIG pkt) {}
	public void Handle_GS_C_SYNC_CHANGE_CLAN_AUTHORITY(PKT_GS_C_SYNC_CHANGE_CLAN_AUTHORITY pkt) {
		GS_C_CallbackManager cmgr = GetCallback<GS_C_CallbackManager>();
		cmgr.Call_GS_C_SYNC_CHANGE_CLAN_AUTHORITY(ref pkt);
	}
	public void Handle_GS_C_CREATE_PUBLIC_GROUP(PKT_GS_C_CREATE_PUBLIC_GROUP pkt) {}
	public void Handle_GS_C_CLOSE_PUBLIC_GROUP(PKT_GS_C_CLOSE_PUBLIC_GROUP pkt) {}
	public void Handle_GS_C_SYNC_CLAN_CREATE_PUBLIC_GROUP(PKT_GS_C_SYNC_CLAN_CREATE_PUBLIC_GROUP pkt) {
		GS_C_CallbackManager cmgr = GetCallback<GS_C_CallbackManager>();
		cmgr.Call_GS_C_SYNC_CLAN_CREATE_PUBLIC_GROUP(ref pkt);
	}
	public void Handle_GS_C_SYNC_FRIEND_CREATE_PUBLIC_GROUP(PKT_GS_C_SYNC_FRIEND_CREATE_PUBLIC_GROUP pkt) {
		GS_C_CallbackManager cmgr = GetCallback<GS_C_CallbackManager>();
		cmgr.Call_GS_C_SYNC_FRIEND_CREATE_PUBLIC_GROUP(ref pkt);
	}
	public void Handle_GS_C_SYNC_CLAN_PUBLIC_GROUP(PKT_GS_C_SYNC_CLAN_PUBLIC_GROUP pkt) {
		GS_C_CallbackManager cmgr = GetCallback<GS_C_CallbackManager>();
		cmgr.Call_GS_C_SYNC_CLAN_PUBLIC_GROUP(ref pkt);
	}
	public void Handle_GS_C_SYNC_FRIEND_PUBLIC_GROUP(PKT_GS_C_SYNC_FRIEND_PUBLIC_GROUP pkt) {
		GS_C_CallbackManager cmgr = GetCallback<GS_C_CallbackManager>();
		cmgr.Call_GS_C_SYNC_FRIEND_PUBLIC_GROUP(ref pkt);
	}
	public void Handle_GS_C_END_SEASON(PKT_GS_C_END_SEASON pkt) {
		GS_C_CallbackManager cmgr = GetCallback<GS_C_CallbackManager>();
		cmgr.Call_GS_C_END_SEASON(ref pkt);
	}
	public void Handle_GS_C_NEW_SEASON(PKT_GS_C_NEW_SEASON pkt) {
		GS_C_CallbackManager cmgr = GetCallback<GS_C_CallbackManager>();
		cmgr.Call_GS_C_NEW_SEASON(ref pkt);
	}
	public void Handle_GS_C_BE_DEPORTED_CLAN(PKT_GS_C_BE_DEPORTED_CLAN pkt) {
		GS_C_CallbackManager cmgr = GetCallback<GS_C_CallbackManager>();
		cmgr.Call_GS_C_BE_DEPORTED_CLAN(ref pkt);
	}
	public void Handle_GS_C_INVITE_CLAN(PKT_GS_C_INVITE_CLAN pkt) {}
	public void Handle_GS_C_SYNC_INVITE_CLAN(PKT_GS_C_SYNC_INVITE_CLAN pkt) {
		GS_C_CallbackManager cmgr = GetCallback<GS_C_CallbackManager>();
		cmgr.Call_GS_C_SYNC_INVITE_CLAN(ref pkt);
	}
	public void Handle_GS_C_GET_INVITE_CLAN_LIST(PKT_GS_C_GET_INVITE_CLAN_LIST pkt) {}
	public void Handle_GS_C_SYNC_CARD_RECEIVE(PKT_GS_C_SYNC_CARD_RECEIVE pkt) {
		GS_C_CallbackManager cmgr = GetCallback<GS_C_CallbackManager>();
		cmgr.Call_GS_C_SYNC_CARD_RECEIVE(ref pkt);
	}
	public void Handle_GS_C_TAKE_REQUEST_CARD(PKT_GS_C_TAKE_REQUEST_CARD pkt) {
		GS_C_CallbackManager cmgr = GetCallback<GS_C_CallbackManager>();
		cmgr.Call_GS_C_TAKE_REQUEST_CARD(ref pkt);
	}
	public void Handle_GS_C_SYNC_CHAT(PKT_GS_C_SYNC_CHAT pkt) {
		GS_C_CallbackManager cmgr = GetCallback<GS_C_CallbackManager>();
		cmgr.Call_GS_C_SYNC_CHAT(ref pkt);
	}
	public void Handle_GS_C_GET_TARGET_CLAN_MEMBER(PKT_GS_C_GET_TARGET_CLAN_MEMBER pkt) {}
	public void Handle_GS_C_CHANGE_PROFILE_ICON(PKT_GS_C_CHANGE_PROFILE_ICON pkt) {}
	public void Handle_GS_C_GET_SEASON_REWARD(PKT_GS_C_GET_SEASON_REWARD pkt) {}
	public void Handle_GS_C_SYNC_WATCH_GAME(PKT_GS_C_SYNC_WATCH_GAME pkt) {
		GS_C_CallbackManager cmgr = GetCallback<GS_C_CallbackManager>();
		cmgr.Call_GS_C_SYNC_WATCH_GAME(ref pkt);
	}
	public void Handle_GS_C_SYNC_WATCH_GAME_CLOSE(PKT_GS_C_SYNC_WATCH_GAME_CLOSE pkt) {
		GS_C_CallbackManager cmgr = GetCallback<GS_C_CallbackManager>();
		cmgr.Call_GS_C_SYNC_WATCH_GAME_CLOSE(ref pkt);
	}
	public void Handle_GS_C_GET_VIEW_SERVER_INFO(PKT_GS_C_GET_VIEW_SERVER_INFO pkt) {}
	public void Handle_GS_C_GET_REPLAY_LIST(PKT_GS_C_GET_REPLAY_LIST pkt) {}
	public void Handle_GS_C_SAVE_REPLAY_DATA(PKT_GS_C_SAVE_REPLAY_DATA pkt) {}
	public void Handle_GS_C_CHANGE_REPLAY_AUTO_SAVE(PKT_GS_C_CHANGE_REPLAY_AUTO_SAVE pkt) {}
	public void Handle_GS_C_CHANGE_REPLAY_SHARE(PKT_GS_C_CHANGE_REPLAY_SHARE pkt) {}
	public void Handle_GS_C_DELETE_REPLAY(PKT_GS_C_DELETE_REPLAY pkt) {}
    public void Handle_GS_C_SYNC_CHANGE_CLAN_MASTER(PKT_GS_C_SYNC_CHANGE_CLAN_MASTER pkt) {
		GS_C_CallbackManager cmgr = GetCallback<GS_C_CallbackManager>();
		cmgr.Call_GS_C_SYNC_CHANGE_CLAN_MASTER(ref pkt);
    }
    public void Handle_GS_C_SAVE_OPTION(PKT_GS_C_SAVE_OPTION pkt) {}
    public void Handle_GS_C_GET_RANK_LIST(PKT_GS_C_GET_RANK_LIST pkt) {}
	public void Handle_GS_C_SYNC_CLAN_SCORE_CHANGE(PKT_GS_C_SYNC_CLAN_SCORE_CHANGE pkt) {
		GS_C_CallbackManager cmgr = GetCallback<GS_C_CallbackManager>();
		cmgr.Call_GS_C_SYNC_CLAN_SCORE_CHANGE(ref pkt);
	}
	public void Handle_GS_C_GET_CLAN_RANK_LIST(PKT_GS_C_GET_CLAN_RANK_LIST pkt) {}
	public void Handle_GS_C_DEVELOPMENT_CHEAT_LEVEL_UP(PKT_GS_C_DEVELOPMENT_CHEAT_LEVEL_UP pkt) {}
	public void Handle_GS_C_DEVELOPMENT_CHEAT_CHANGE_ELOSCORE(PKT_GS_C_DEVELOPMENT_CHEAT_CHANGE_ELOSCORE pkt) {}
	/// <summary>
	/// Host-family group: every handler from here to the end of the list forwards to
	/// HS_C_CallbackManager, and none has an empty body.
	/// </summary>
	public void Handle_HS_C_SESSION_CLOSE(PKT_HS_C_SESSION_CLOSE pkt) {
		HS_C_CallbackManager cmgr = GetCallback<HS_C_CallbackManager>();
		cmgr.Call_HS_C_SESSION_CLOSE(ref pkt);
	}
	public void Handle_HS_C_PING(PKT_HS_C_PING pkt) {
		HS_C_CallbackManager cmgr = GetCallback<HS_C_CallbackManager>();
		cmgr.Call_HS_C_PING(ref pkt);
	}
	public void Handle_HS_C_DEVELOP_CHEAT_CHANGE_ITEM(PKT_HS_C_DEVELOP_CHEAT_CHANGE_ITEM pkt) {
		HS_C_CallbackManager cmgr = GetCallback<HS_C_CallbackManager>();
		cmgr.Call_HS_C_DEVELOP_CHEAT_CHANGE_ITEM(ref pkt);
	}
	public void Handle_HS_C_JOIN_ROOM_ACTOR_INFO(PKT_HS_C_JOIN_ROOM_ACTOR_INFO pkt) {
		HS_C_CallbackManager cmgr = GetCallback<HS_C_CallbackManager>();
		cmgr.Call_HS_C_JOIN_ROOM_ACTOR_INFO(ref pkt);
	}
	public void Handle_HS_C_LEAVE_ROOM(PKT_HS_C_LEAVE_ROOM pkt) {
		HS_C_CallbackManager cmgr = GetCallback<HS_C_CallbackManager>();
		cmgr.Call_HS_C_LEAVE_ROOM(ref pkt);
	}
	public void Handle_HS_C_ROOMSTATE(PKT_HS_C_ROOMSTATE pkt) {
		HS_C_CallbackManager cmgr = GetCallback<HS_C_CallbackManager>();
		cmgr.Call_HS_C_ROOMSTATE(ref pkt);
	}
	public void Handle_HS_C_RESPAWN_LIST(PKT_HS_C_RESPAWN_LIST pkt) {
		HS_C_CallbackManager cmgr = GetCallback<HS_C_CallbackManager>();
		cmgr.Call_HS_C_RESPAWN_LIST(ref pkt);
	}
	public void Handle_HS_C_RESPAWN(PKT_HS_C_RESPAWN pkt) {
		HS_C_CallbackManager cmgr = GetCallback<HS_C_CallbackManager>();
		cmgr.Call_HS_C_RESPAWN(ref pkt);
	}
	public void Handle_HS_C_START_BATTLE(PKT_HS_C_START_BATTLE pkt) {
		HS_C_CallbackManager cmgr = GetCallback<HS_C_CallbackManager>();
		cmgr.Call_HS_C_START_BATTLE(ref pkt);
	}
	public void Handle_HS_C_MOVE_LIST(PKT_HS_C_MOVE_LIST pkt) {
		HS_C_CallbackManager cmgr = GetCallback<HS_C_CallbackManager>();
		cmgr.Call_HS_C_MOVE_LIST(ref pkt);
	}
	public void Handle_HS_C_MOVE(PKT_HS_C_MOVE pkt) {
		HS_C_CallbackManager cmgr = GetCallback<HS_C_CallbackManager>();
		cmgr.Call_HS_C_MOVE(ref pkt);
	}
	public void Handle_HS_C_FIX_MOVE(PKT_HS_C_FIX_MOVE pkt) {
		HS_C_CallbackManager cmgr = GetCallback<HS_C_CallbackManager>();
		cmgr.Call_HS_C_FIX_MOVE(ref pkt);
	}
	public void Handle_HS_C_MOTION(PKT_HS_C_MOTION pkt) {
		HS_C_CallbackManager cmgr = GetCallback<HS_C_CallbackManager>();
		cmgr.Call_HS_C_MOTION(ref pkt);
	}
	public void Handle_HS_C_SHOT(PKT_HS_C_SHOT pkt) {
		HS_C_CallbackManager cmgr = GetCallback<HS_C_CallbackManager>();
		cmgr.Call_HS_C_SHOT(ref pkt);
	}
	public void Handle_HS_C_DAMAGE(PKT_HS_C_DAMAGE pkt) {
		HS_C_CallbackManager cmgr = GetCallback<HS_C_CallbackManager>();
		cmgr.Call_HS_C_DAMAGE(ref pkt);
	}
	public void Handle_HS_C_GAME_SCORE(PKT_HS_C_GAME_SCORE pkt) {
		HS_C_CallbackManager cmgr = GetCallback<HS_C_CallbackManager>();
		cmgr.Call_HS_C_GAME_SCORE(ref pkt);
	}
	public void Handle_HS_C_OCCUPYING_STATE(PKT_HS_C_OCCUPYING_STATE pkt) {
		HS_C_CallbackManager cmgr = GetCallback<HS_C_CallbackManager>();
		cmgr.Call_HS_C_OCCUPYING_STATE(ref pkt);
	}
	public void Handle_HS_C_INGAME_RESULT(PKT_HS_C_INGAME_RESULT pkt) {
		HS_C_CallbackManager cmgr = GetCallback<HS_C_CallbackManager>();
		cmgr.Call_HS_C_INGAME_RESULT(ref pkt);
	}
	public void Handle_HS_C_CAST_ACTION(PKT_HS_C_CAST_ACTION pkt) {
		HS_C_CallbackManager cmgr = GetCallback<HS_C_CallbackManager>();
		cmgr.Call_HS_C_CAST_ACTION(ref pkt);
	}
	public void Handle_HS_C_CANCEL_ACTION(PKT_HS_C_CANCEL_ACTION pkt) {
		HS_C_CallbackManager cmgr = GetCallback<HS_C_CallbackManager>();
		cmgr.Call_HS_C_CANCEL_ACTION(ref pkt);
	}
	public void Handle_HS_C_USE_ACTION(PKT_HS_C_USE_ACTION pkt) {
		HS_C_CallbackManager cmgr = GetCallback<HS_C_CallbackManager>();
		cmgr.Call_HS_C_USE_ACTION(ref pkt);
	}
	public void Handle_HS_C_EXECUTE_COMMAND(PKT_HS_C_EXECUTE_COMMAND pkt) {
		HS_C_CallbackManager cmgr = GetCallback<HS_C_CallbackManager>();
		cmgr.Call_HS_C_EXECUTE_COMMAND(ref pkt);
	}
	public void Handle_HS_C_FINISH_ACTION(PKT_HS_C_FINISH_ACTION pkt) {
		HS_C_CallbackManager cmgr = GetCallback<HS_C_CallbackManager>();
		cmgr.Call_HS_C_FINISH_ACTION(ref pkt);
	}
	public void Handle_HS_C_SPAWN_BUFF(PKT_HS_C_SPAWN_BUFF pkt) {
		HS_C_CallbackManager cmgr = GetCallback<HS_C_CallbackManager>();
		cmgr.Call_HS_C_SPAWN_BUFF(ref pkt);
	}
	public void Handle_HS_C_EXECUTE_BUFF(PKT_HS_C_EXECUTE_BUFF pkt) {
		HS_C_CallbackManager cmgr = GetCallback<HS_C_CallbackManager>();
		cmgr.Call_HS_C_EXECUTE_BUFF(ref pkt);
	}
	public void Handle_HS_C_DESPAWN_BUFF(PKT_HS_C_DESPAWN_BUFF pkt) {
		HS_C_CallbackManager cmgr = GetCallback<HS_C_CallbackManager>();
		cmgr.Call_HS_C_DESPAWN_BUFF(ref pkt);
	}
	public void Handle_HS_C_SPAWN_OBJECT(PKT_HS_C_SPAWN_OBJECT pkt) {
		HS_C_CallbackManager cmgr = GetCallback<HS_C_CallbackManager>();
		cmgr.Call_HS_C_SPAWN_OBJECT(ref pkt);
	}
	public void Handle_HS_C_DESPAWN_OBJECT(PKT_HS_C_DESPAWN_OBJECT pkt) {
		HS_C_CallbackManager cmgr = GetCallback<HS_C_CallbackManager>();
		cmgr.Call_HS_C_DESPAWN_OBJECT(ref pkt);
	}
	public void Handle_HS_C_MEDAL_SCORE(PKT_HS_C_MEDAL_SCORE pkt) {
		HS_C_CallbackManager cmgr = GetCallback<HS_C_CallbackManager>();
		cmgr.Call_HS_C_MEDAL_SCORE(ref pkt);
	}
	public void Handle_HS_C_MEDAL_RANK(PKT_HS_C_MEDAL_RANK pkt) {
		HS_C_CallbackManager cmgr = GetCallback<HS_C_CallbackManager>();
		cmgr.Call_HS_C_MEDAL_RANK(ref pkt);
	}
	public void Handle_HS_C_HEAL(PKT_HS_C_HEAL pkt) {
		HS_C_CallbackManager cmgr = GetCallback<HS_C_CallbackManager>();
		cmgr.Call_HS_C_HEAL(ref pkt);
	}
	public void Handle_HS_C_PICK_MAPOBJECT(PKT_HS_C_PICK_MAPOBJECT pkt) {
		HS_C_CallbackManager cmgr = GetCallback<HS_C_CallbackManager>();
		cmgr.Call_HS_C_PICK_MAPOBJECT(ref pkt);
	}
	public void Handle_HS_C_SYNC_GEAR(PKT_HS_C_SYNC_GEAR pkt) {
		HS_C_CallbackManager cmgr = GetCallback<HS_C_CallbackManager>();
		cmgr.Call_HS_C_SYNC_GEAR(ref pkt);
	}
	public void Handle_HS_C_RESURRECT_ACTOR(PKT_HS_C_RESURRECT_ACTOR pkt) {
		HS_C_CallbackManager cmgr = GetCallback<HS_C_CallbackManager>();
		cmgr.Call_HS_C_RESURRECT_ACTOR(ref pkt);
	}
	public void Handle_HS_C_SYNC_LIST(PKT_HS_C_SYNC_LIST pkt) {
		HS_C_CallbackManager cmgr = GetCallback<HS_C_CallbackManager>();
		cmgr.Call_HS_C_SYNC_LIST(ref pkt);
	}
	public void Handle_HS_C_SYNC_CHAT(PKT_HS_C_SYNC_CHAT pkt) {
		HS_C_CallbackManager cmgr = GetCallback<HS_C_CallbackManager>();
		cmgr.Call_HS_C_SYNC_CHAT(ref pkt);
	}
	public void Handle_HS_C_OVERTIME_TDM_KILL_STATE(PKT_HS_C_OVERTIME_TDM_KILL_STATE pkt) {
		HS_C_CallbackManager cmgr = GetCallback<HS_C_CallbackManager>();
		cmgr.Call_HS_C_OVERTIME_TDM_KILL_STATE(ref pkt);
	}
	public void Handle_HS_C_TAKE_RANDOM_GEAR(PKT_HS_C_TAKE_RANDOM_GEAR pkt) {
		HS_C_CallbackManager cmgr = GetCallback<HS_C_CallbackManager>();
		cmgr.Call_HS_C_TAKE_RANDOM_GEAR(ref pkt);
	}
	public void Handle_HS_C_SYNC_GAME_EXTRA_TIME(PKT_HS_C_SYNC_GAME_EXTRA_TIME pkt) {
		HS_C_CallbackManager cmgr = GetCallback<HS_C_CallbackManager>();
		cmgr.Call_HS_C_SYNC_GAME_EXTRA_TIME(ref pkt);
	}
	public void Handle_HS_C_SYNC_FLAG_STATE_CHANGE(PKT_HS_C_SYNC_FLAG_STATE_CHANGE pkt) {
		HS_C_CallbackManager cmgr = GetCallback<HS_C_CallbackManager>();
		cmgr.Call_HS_C_SYNC_FLAG_STATE_CHANGE(ref pkt);
	}
	public void Handle_HS_C_SYNC_CHANGE_PRESET(PKT_HS_C_SYNC_CHANGE_PRESET pkt) {
		HS_C_CallbackManager cmgr = GetCallback<HS_C_CallbackManager>();
		cmgr.Call_HS_C_SYNC_CHANGE_PRESET(ref pkt);
	}
	public void Handle_HS_C_CHANGE_PLAYER_ITEM(PKT_HS_C_CHANGE_PLAYER_ITEM pkt) {
		HS_C_CallbackManager cmgr = GetCallback<HS_C_CallbackManager>();
		cmgr.Call_HS_C_CHANGE_PLAYER_ITEM(ref pkt);
	}
	public void Handle_HS_C_GAME_RESULT(PKT_HS_C_GAME_RESULT pkt) {
		HS_C_CallbackManager cmgr = GetCallback<HS_C_CallbackManager>();
		cmgr.Call_HS_C_GAME_RESULT(ref pkt);
	}
	public void Handle_HS_C_SYNC_AI_CONTROL_HOST(PKT_HS_C_SYNC_AI_CONTROL_HOST pkt) {
		HS_C_CallbackManager cmgr = GetCallback<HS_C_CallbackManager>();
		cmgr.Call_HS_C_SYNC_AI_CONTROL_HOST(ref pkt);
	}
	public void Handle_HS_C_ACTIVE_OBJECT(PKT_HS_C_ACTIVE_OBJECT pkt) {
		HS_C_CallbackManager cmgr = GetCallback<HS_C_CallbackManager>();
		cmgr.Call_HS_C_ACTIVE_OBJECT(ref pkt);
	}
	public void Handle_HS_C_OBJECT_TARGET(PKT_HS_C_OBJECT_TARGET pkt) {
		HS_C_CallbackManager cmgr = GetCallback<HS_C_CallbackManager>();
		cmgr.Call_HS_C_OBJECT_TARGET(ref pkt);
	}
	public void Handle_HS_C_COOLTIME_CHANGE(PKT_HS_C_COOLTIME_CHANGE pkt) {
		HS_C_CallbackManager cmgr = GetCallback<HS_C_CallbackManager>();
		cmgr.Call_HS_C_COOLTIME_CHANGE(ref pkt);
	}
	public void Handle_HS_C_MAP_OBJECT_STATE_CHANGE(PKT_HS_C_MAP_OBJECT_STATE_CHANGE pkt) {
		HS_C_CallbackManager cmgr = GetCallback<HS_C_CallbackManager>();
		cmgr.Call_HS_C_MAP_OBJECT_STATE_CHANGE(ref pkt);
	}
	public void Handle_HS_C_SYNC_SCORE(PKT_HS_C_SYNC_SCORE pkt) {
		HS_C_CallbackManager cmgr = GetCallback<HS_C_CallbackManager>();
		cmgr.Call_HS_C_SYNC_SCORE(ref pkt);
	}
	public void Handle_HS_C_SYNC_ACTION_STACK_CHANGE(PKT_HS_C_SYNC_ACTION_STACK_CHANGE pkt) {
		HS_C_CallbackManager cmgr = GetCallback<HS_C_CallbackManager>();
		cmgr.Call_HS_C_SYNC_ACTION_STACK_CHANGE(ref pkt);
	}
	


	/// <summary>
	/// Only upper bounds are tested, in ascending order. A number up to END_AGENT_PROTOCOL_INDEX is
	/// named from CAG_Protocol; otherwise one up to END_GAME_PROTOCOL_INDEX is named from
	/// CGS_Protocol; anything larger is named from ELRATIA_Protocol. A number below
	/// START_AGENT_PROTOCOL_INDEX therefore also gets a CAG_Protocol name.
	/// </summary>
	public override string ConvertProtocol(ushort protocol)
	{
		// The packet logger tells protocols apart by these names (the replay logger skips pings).
		if (protocol <= TypeDefine.PacketBoundary.END_AGENT_PROTOCOL_INDEX)
			return ((CAG_Protocol)protocol).ToString();
		if (protocol <= TypeDefine.PacketBoundary.END_GAME_PROTOCOL_INDEX)
			return ((CGS_Protocol)protocol).ToString();
		// When the chosen enum has no member with that value, Enum.ToString returns the number's
		// decimal digits, so an unknown protocol still yields a printable name.
		return ((ELRATIA_Protocol)protocol).ToString();
	}
	/// <summary>
	/// Called from OnRecvMessage with the key carried by the check-version packet. The key text is
	/// first passed through Aes256.Decrypt, and the result seeds both stream modules.
	/// </summary>
	public override void InitializeCipher(string key)
	{
		string hexKey = Aes256.Decrypt(key, "");
		// Separate encrypt and decrypt instances are built from one key, so outgoing and incoming
		// streams never share one object's state. Calling this again replaces both instances, so
		// each starts over from the new key.
		m_encryptModule = new Arc4(hexKey);
		m_decryptModule = new Arc4(hexKey);
	}
	/// <summary>
	/// Writes a single Int32 of value zero into the packet being reserved. Nothing in this class
	/// reads that value back.
	/// </summary>
	protected override void ReserveInitializationPacket(ref PacketWriter ar)
	{
		int dummy = 0;
		ar.Write(dummy);
	}
	protected override void InitializePacket(byte[] buffer)
	{
		// Interlocked.Increment gives each concurrent call a distinct number. Starting from 0, the
		// first packet gets 1 and the second gets 2, and after int.MaxValue the counter wraps to
		// int.MinValue.
		int sno = Interlocked.Increment(ref m_sequenceNumber);
		byte[] bytes = NetBitConverter.GetBytes(sno);
		// The first four bytes of the converted number overwrite buffer[16] through buffer[19].
		// The buffer must therefore be at least 20 bytes long, or Buffer.BlockCopy throws;
		// whatever was in that slot is replaced.
		Buffer.BlockCopy(bytes, 0, buffer, 16, 4);
	}
	protected override void EncryptPacket(byte cipher, byte[] buffer, int offset, int length)
	{
		// Only a cipher value of 1 means encrypted; any other value leaves the buffer as it is.
		if(cipher == 1) {
			// Before InitializeCipher has run, the module is null, so packets flagged 1 still go
			// out unchanged until the key arrives.
			if(m_encryptModule == null)
				return;

			// Source and destination are the same array, so the bytes from offset to
			// offset+length-1 are transformed in place.
			m_encryptModule.Encrypt(buffer, buffer, offset, length);
		}
	}
	/// <summary>
	/// Mirrors EncryptPacket using the separate decrypt module. The same rules apply for the cipher
	/// value and for a key that has not arrived yet.
	/// </summary>
	protected override void DecryptPacket(byte cipher, byte[] buffer, int offset, int length)
	{
		if(cipher == 1) {
			if(m_decryptModule == null)
				return;

			m_decryptModule.Decrypt(buffer, buffer, offset, length);
		}
	}
	public override void SendKeepAlive()
	{
		// Sends an agent-family keep-alive packet through the base Send, so it goes through the
		// same numbering and encryption overrides as any other outgoing packet.
		Send(new SND_C_AG_KEEP_ALIVE());
		return;
	}
	protected override void OnRecvMessage(RecvPacketMessage message)
	{
		// One reader is created over the message and reused by every step below. message.ResetPos
		// is called wherever a later step must read from the start again.
		PacketReader ar = new PacketReader(message);
		// Protocol 5000 is checked before the transaction bit, so the cipher is set up whether or
		// not the message is transactional. The packet is then still dispatched like any other,
		// reaching the empty check-version handler or a task.
		if(message.ContentHeader.m_protocol == 5000) {
			PKT_AG_C_CHECK_VERSION pkt = new PKT_AG_C_CHECK_VERSION(ref ar);
			// 오류가 없다면 서버는 패킷 암호화을 위한 암호를 전송
			InitializeCipher(pkt.m_cipherKey);
			// Parsing the check-version packet moves the read position. It is rewound here so the
			// transaction task or receiver that reads the same message next starts from the
			// beginning.
			message.ResetPos();
		}

		// 트랜쟙션 패킷 정의문에 의한 처리
		if((message.ContentHeader.m_option & 1) == 1) {
			// 선행되어야 할 Int32 필드는 트랜쟙션 아이디이다.
			int transactionID;
			// This read advances past the ID. For example, m_option 3 gives 3 & 1 = 1 and takes
			// this branch, while m_option 2 gives 0 and goes to the receivers instead.
			ar.Read(out transactionID);

			// 트랜쟙션 태스크 처리
			TransactionTask task = m_taskManager.GetTask(transactionID);
			// If no task is registered under the ID, the message is dropped. Transactional
			// messages never fall through to the receivers.
			if(task != null) {
				// The message is rewound after the ID was read, so Execute sees the packet from
				// its first field, with the transaction ID included.
				message.ResetPos();
				ETransactionResult result = task.Execute(message.ContentHeader.m_protocol, ref ar);
				// Close is called only when Execute reports ER_Done, because && stops at the first
				// false operand. A task that returns any other result, or whose Close returns
				// false, stays registered for later messages with the same ID.
				if(result == ETransactionResult.ER_Done && task.Close())
					m_taskManager.UnRegister(task);
			}
		}
		else {
			// Ranges are inclusive at both ends and are tested in the order agent, game, host, so
			// the first matching range wins. A number outside all three ranges is ignored without
			// any error.
			if(TypeDefine.PacketBoundary.START_AGENT_PROTOCOL_INDEX <= message.ContentHeader.m_protocol && message.ContentHeader.m_protocol <= TypeDefine.PacketBoundary.END_AGENT_PROTOCOL_INDEX) {
				m_ag_c_Receiver.Invoke(message.ContentHeader.m_protocol, ar);
			}
			else if(TypeDefine.PacketBoundary.START_GAME_PROTOCOL_INDEX <= message.ContentHeader.m_protocol && message.ContentHeader.m_protocol <= TypeDefine.PacketBoundary.END_GAME_PROTOCOL_INDEX) {
				m_gs_c_Receiver.Invoke(message.ContentHeader.m_protocol, ar);
			}
			else if(TypeDefine.PacketBoundary.START_HOST_PROTOCOL_INDEX <= message.ContentHeader.m_protocol && message.ContentHeader.m_protocol <= TypeDefine.PacketBoundary.END_HOST_PROTOCOL_INDEX) {
				m_hs_c_Receiver.Invoke(message.ContentHeader.m_protocol, ar);
			}
		}
	}
	/// <summary>
	/// Uses the same range dispatch as OnRecvMessage, minus its two extra steps. Protocol 5000 does
	/// not set the cipher key here, and messages with option bit 1 are skipped rather than handed
	/// to a transaction task.
	/// </summary>
	protected override void OnDirectRecvMessage(RecvPacketMessage message)
	{
		PacketReader ar = new PacketReader(message);

		// 트랜쟙션 처리에 의해 처리되어야 할 메시지는 무시한다.
		if((message.ContentHeader.m_option & 1) != 1) {
			if(TypeDefine.PacketBoundary.START_AGENT_PROTOCOL_INDEX <= message.ContentHeader.m_protocol && message.ContentHeader.m_protocol <= TypeDefine.PacketBoundary.END_AGENT_PROTOCOL_INDEX) {
				m_ag_c_Receiver.Invoke(message.ContentHeader.m_protocol, ar);
			}
			else if(TypeDefine.PacketBoundary.START_GAME_PROTOCOL_INDEX <= message.ContentHeader.m_protocol && message.ContentHeader.m_protocol <= TypeDefine.PacketBoundary.END_GAME_PROTOCOL_INDEX) {
				m_gs_c_Receiver.Invoke(message.ContentHeader.m_protocol, ar);
			}
			else if(TypeDefine.PacketBoundary.START_HOST_PROTOCOL_INDEX <= message.ContentHeader.m_protocol && message.ContentHeader.m_protocol <= TypeDefine.PacketBoundary.END_HOST_PROTOCOL_INDEX) {
				m_hs_c_Receiver.Invoke(message.ContentHeader.m_protocol, ar);
			}
		}
	}

	#region Variables
	/// <summary>
	/// Both modules stay null until InitializeCipher runs. While they are null, EncryptPacket and
	/// DecryptPacket leave buffers unchanged.
	/// </summary>
	private Arc4 m_encryptModule;
	private Arc4 m_decryptModule;
	
	/// <summary>
	/// Changed only through Interlocked.Increment in InitializePacket; it holds the number given to
	/// the most recent packet and starts at 0.
	/// </summary>
	private int m_sequenceNumber;
	#endregion
}
