/*
 * Sends client requests to three kinds of endpoint: agent login, the lobby game server (account,
 * shop, reward boxes, clans, friends, replays, rankings) and the in-match host (movement, shots,
 * actions, buffs, pings). Most methods build one packet object and hand it to
 * Net.CAG_Session.Send. TSK_ packets also receive a BSM_NetClient handler method, while SND_
 * packets take none. Shared state is the beforeSendTime throttle used by both position-sync
 * methods, the static bSendCastAction flag, and the XSceneLobby clan-refresh timestamp that
 * Send_GetClanInfo reads and writes. Send_Shot_Info, Send_Cast_Action, Send_Use_Action,
 * Send_Execute_Command and Send_Finish_Action call Send_Fix_Move_Mine first, so a position update
 * is queued ahead of each of those packets.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using Newtonsoft.Json;

using CGS_Packet;
using CAG_Packet;
using RenleVex;
using TalnoLia;

/// <summary>
/// Its only instance state is beforeSendTime. Nearly every sender is virtual so a subclass can
/// replace it, but Send_StartingDevelopMatching and Send_Leave_Room are not virtual and cannot be
/// overridden.
/// </summary>
public class BSM_Net_Sender
{
    /// <summary>
    /// Time of the last position-sync send, shared by Send_Fix_Move_All and Send_Fix_Move_Mine, so
    /// each throttles the other. Starting at DateTime.MinValue makes the first elapsed-time check
    /// enormous, so the throttle never blocks the first send.
    /// </summary>
    private DateTime beforeSendTime = DateTime.MinValue;

#region CAG_Send

    /// <summary>
    /// Reads the ID from the BSM_NetClient singleton on each access instead of caching it. The
    /// load-complete and leave-room packets therefore carry whatever ID the client holds at the
    /// moment they are built.
    /// </summary>
    protected ushort myActorID
    {
        get
        {
            return BSM_NetClient.Instance.myActorID;
        }
    }




    #region AgentServer

	/// <summary>
	/// Sends both protocol version enum values cast to int, plus a fixed third integer, and passes
	/// Handle_AG_C_CHECK_VERSION to the packet with them.
	/// </summary>
	public virtual void Send_AgentVersionCheck() // TYPE_CHECK
	{
		Net.CAG_Session.Send(new TSK_C_AG_CHECK_VERSION( (int)CAG_Protocol_Version.value, (int)CGS_Protocol_Version.value, 554, BSM_NetClient.Instance.Handle_AG_C_CHECK_VERSION ));
	}

	public virtual void Send_NickNameLogin(string devName, string nickname) // TYPE_NICKNAME_DEV_LOGIN
	{
		// The country code is fixed to KR regardless of the player. The cast to int here and back
		// to the enum below leaves the value unchanged.
		var countryCode = (int)TypeDefine.COUNTRYCODE_CODE.KR;

		// The packet takes nickname first and devName last, the reverse of this method's parameter
		// order, so keep the mapping straight if either signature changes.
		Net.CAG_Session.Send(new TSK_C_AG_NICKNAME_LOGIN(   nickname,
                                                            (TypeDefine.COUNTRYCODE_CODE)countryCode,
                                                            devName,
															BSM_NetClient.Instance.Handle_AG_C_NICKNAME_LOGIN ));
	}

	/// <summary>
	/// Logs in with a vendor type and an ID token. Like the nickname login, it reports the fixed KR
	/// country code instead of taking one from the caller.
	/// </summary>
	public virtual void Send_GameLogin(TypeDefine.VENDOR_TYPE vendor, string idToken) // TYPE_FIREBASE_LOGIN
	{
		var countryCode = (int)TypeDefine.COUNTRYCODE_CODE.KR;
		Net.CAG_Session.Send( new TSK_C_AG_FIREBASE_LOGIN(  vendor, idToken,
                                                            (TypeDefine.COUNTRYCODE_CODE)countryCode,
                                                            BSM_NetClient.Instance.Handle_AG_C_FIREBASE_LOGIN ));
	}

	/// <summary>
	/// Takes the same arguments as Send_GameLogin and uses the same fixed country code. Only the
	/// packet type and the handler passed with it differ.
	/// </summary>
	public virtual void Send_LINK_FIREBASE_ACCOUNT(TypeDefine.VENDOR_TYPE vendor, string idToken) // TYPE_LINK_FIREBASE_ACCOUNT
	{
		var countryCode = (int)TypeDefine.COUNTRYCODE_CODE.KR;
		Net.CAG_Session.Send(new TSK_C_AG_LINK_FIREBASE_ACCOUNT(vendor, idToken,
                                                                (TypeDefine.COUNTRYCODE_CODE)countryCode,
                                                                BSM_NetClient.Instance.Handle_AG_LINK_FIREBASE_ACCOUNT));
	}

	/// <summary>
	/// Authenticates with the game token alone; no vendor or country code is sent on this path.
	/// </summary>
	public virtual void Send_GameTokenAuthentication(string gameToken) // TYPE_TOKEN_LOGIN
	{
		Net.CAG_Session.Send(new TSK_C_AG_GAME_LOGIN(gameToken, BSM_NetClient.Instance.Handle_AG_C_GAME_LOGIN));
	}
#endregion //AgentServer


#region GameServer

    /// <summary>
    /// Unlike the login senders, the country code here comes from the caller and is passed through
    /// unchanged.
    /// </summary>
    public virtual void Send_SetNickName(string nickName, TypeDefine.COUNTRYCODE_CODE countryCode) // TYPE_UPDATE_NAME
    {
        Net.CAG_Session.Send(new TSK_C_GS_UPDATE_NICKNAME(nickName, countryCode, BSM_NetClient.Instance.Handle_GS_C_UPDATE_NICKNAME));
	}

	public virtual void Send_GetPlayerData() // TYPE_GET_PLAYER_DATA
	{
		Net.CAG_Session.Send(new TSK_C_GS_GET_PLAYER_DATA(BSM_NetClient.Instance.Handle_GC_C_GET_PLAYER_DATA));
	}

	public virtual void Send_GetPlayerAddtionalData() // TYPE_GET_PLAYER_ADDITIONAL_DATA
	{
		Net.CAG_Session.Send(new TSK_C_GS_GET_PLAYER_ADDITIONAL_DATA(BSM_NetClient.Instance.Handle_GS_C_GET_PLAYER_ADDITIONAL_DATA));
	}

	/// <summary>
	/// swapGear defaults to false, so callers that omit it send false. All four values reach the
	/// packet in the order received.
	/// </summary>
	public virtual void Send_PresetRegister(int presetSlot, TypeDefine.ITEM_CODE itemCode, TypeDefine.ITEM_SLOT position, bool swapGear = false) // TYPE_PRESET_REGISTER
	{
		Net.CAG_Session.Send(new TSK_C_GS_PRESET_REGISTER(presetSlot, itemCode, position, swapGear, BSM_NetClient.Instance.Handle_GS_C_PRESET_REGISTER));
	}

	public virtual void Send_Start_Matching(TypeDefine.GAME_TYPE gameType, TypeDefine.DEFINE_GAME_MODE gameMode) // TYPE_START_MATCHING
	{
		Net.CAG_Session.Send(new TSK_C_GS_START_MATCHING( gameType, gameMode ,BSM_NetClient.Instance.Handle_START_MATCHING));
	}

	/// <summary>
	/// Not virtual, unlike its neighbours. map defaults to the enum's zero value when omitted, and
	/// maxPlayer is passed through with no range check here.
	/// </summary>
	public void Send_StartingDevelopMatching(TypeDefine.GAME_TYPE gameType, TypeDefine.DEFINE_GAME_MODE gameMode, int maxPlayer, TypeDefine.MAP_CODE map = default(TypeDefine.MAP_CODE))
	{
		Net.CAG_Session.Send(new TSK_C_GS_DEVELOPMENT_START_MATCHING(gameType,gameMode,maxPlayer,map, BSM_NetClient.Instance.Handle_START_DEVELOP_MATCHING));
	}

	public virtual void Send_Stop_Matching() // TYPE_STOP_MATCHING
	{
		Net.CAG_Session.Send(new TSK_C_GS_STOP_MATCHING(  BSM_NetClient.Instance.Handle_GS_C_STOP_MATCHING));
	}

	/// <summary>
	/// Built as an SND_ packet with no handler attached, so this method offers the caller no
	/// completion callback.
	/// </summary>
	public virtual void Send_WaitRoomItemChange(int targetItemCode, TypeDefine.InventoryItem changeInfo) // TYPE_WAITROOM_ITEM_CHANGE
	{
		Net.CAG_Session.Send(new SND_C_GS_WAITROOM_CHANGE_ITEM(targetItemCode, changeInfo));
	}

	public virtual void Send_WaitRoomPresetChange(List<byte> presetSlot) // TYPE_WAITROOM_PRESET_CHANGE
	{
		Net.CAG_Session.Send(new SND_C_GS_WAITROOM_PRESET_CHANGE(presetSlot));
	}

	/// <summary>
	/// second defaults to 60 when omitted. count is a short and level a byte, so callers must
	/// narrow wider values before calling.
	/// </summary>
	public virtual void Send_Develop_Item_Create(TypeDefine.ITEM_CODE code, short count, byte level, int second = 60) // TYPE_DEVELOPMENT_CHEAT_ADD_ITEM
	{
		Net.CAG_Session.Send(new TSK_C_GS_DEVELOPMENT_CHEAT_ADD_ITEM(code, count, level, second, BSM_NetClient.Instance.Handle_GS_C_DEVELOPMENT_CHEAT_ADD_ITEM ));
	}

	public virtual void Send_Develop_New_Preset() // TYPE_DEVELOPMENT_CHEAT_NEW_PRESET
	{
		Net.CAG_Session.Send(new TSK_C_GS_DEVELOPMENT_CHEAT_NEW_PRESET(BSM_NetClient.Instance.Handle_GS_C_DEVELOPMENT_CHEAT_NEW_PRESET ));
	}

	public virtual void Send_Person_Shop_List() // TYPE_GET_PERSON_SHOP_LIST
	{
		Net.CAG_Session.Send(new TSK_C_GS_GET_PERSON_SHOP_LIST(BSM_NetClient.Instance.Handle_GS_C_GET_PERSON_SHOP_LIST ));
	}

	public virtual void Send_BUY_SHOP(TypeDefine.SHOP_CODE code) // TYPE_BUY_SHOP
	{
		Net.CAG_Session.Send(new TSK_C_GS_BUY_SHOP(code, BSM_NetClient.Instance.Handle_GS_C_BUY_SHOP ));
	}

	/// <summary>
	/// Forwards only the shop code in this in-app purchase request; the handler passed with it is
	/// Handle_GS_C_GOOGLE_INAPP_PURCHASE.
	/// </summary>
	public virtual void Send_GOOGLE_INAPP_PURCHASE(TypeDefine.SHOP_CODE code) // TYPE_GOOGLE_INAPP_PURCHASE
	{
		Net.CAG_Session.Send(new TSK_C_GS_GOOGLE_INAPP_PURCHASE(code, BSM_NetClient.Instance.Handle_GS_C_GOOGLE_INAPP_PURCHASE ));
	}

	/// <summary>
	/// purchaseData and signature are forwarded exactly as received; this method makes no check of
	/// either string.
	/// </summary>
	public virtual void Send_VERIFY_GOOGLE_BILLING(string purchaseData, string signature) // TYPE_VERIFY_GOOGLE_BILLING
	{
		Net.CAG_Session.Send(new TSK_C_GS_VERIFY_GOOGLE_BILLING(purchaseData, signature, BSM_NetClient.Instance.Handle_GS_C_VERIFY_GOOGLE_BILLING ));
	}

	/// <summary>
	/// Both amounts default to 10000. For example, a call with no arguments sends gold 10000 and
	/// gem 10000.
	/// </summary>
	public virtual void Send_DEVELOPMENT_CHEAT_ADD_GOLD_GEM(int gold = 10000, int gem = 10000) // TYPE_DEVELOPMENT_CHEAT_ADD_GOLD_GEM
	{
		Net.CAG_Session.Send(new TSK_C_GS_DEVELOPMENT_CHEAT_ADD_GOLD_GEM(gold, gem, BSM_NetClient.Instance.Handle_GS_C_DEVELOPMENT_CHEAT_ADD_GOLD_GEM ));
	}

	public virtual void Send_Get_Player_Reward_Box() // TYPE_GET_PLAYER_REWARD_BOX
	{
		Net.CAG_Session.Send(new TSK_C_GS_GET_PLAYER_REWARD_BOX(BSM_NetClient.Instance.Handle_GS_C_GET_PLAYER_REWARD_BOX ));
	}

	public virtual void Send_Active_Reward_Box(TypeDefine.BOX_SLOT slot) // TYPE_ACTIVE_REWARD_BOX
	{
		Net.CAG_Session.Send(new TSK_C_GS_ACTIVE_REWARD_BOX( slot, BSM_NetClient.Instance.Handle_GS_C_ACTIVE_REWARD_BOX ));
	}

	/// <summary>
	/// useGem defaults to 0, so a call that omits it sends the slot with zero gems.
	/// </summary>
	public virtual void Send_Get_Reward_Box_Item(TypeDefine.BOX_SLOT slot, int useGem = 0) // TYPE_GET_REWARD_BOX_ITEM
	{
		Net.CAG_Session.Send(new TSK_C_GS_GET_REWARD_BOX_ITEM( slot, useGem ,BSM_NetClient.Instance.Handle_GS_C_GET_REWARD_BOX_ITEM ));
	}

	public virtual void Send_Change_Skin(TypeDefine.ITEM_CODE targetItem, TypeDefine.ITEM_CODE skinItem) // TYPE_CHANGE_SKIN
	{
		Net.CAG_Session.Send(new TSK_C_GS_CHANGE_SKIN( targetItem, skinItem, BSM_NetClient.Instance.Handle_GS_C_CHANGE_SKIN ));
	}

	public virtual void Send_Get_Server_Time() // TYPE_GET_SERVER_TIME
	{
		Net.CAG_Session.Send(new TSK_C_GS_GET_SERVER_TIME( BSM_NetClient.Instance.Handle_GS_C_SERVER_TIME ));
	}

	public virtual void Send_DEVELOPMENT_CHEAT_ADD_REWARD_BOX(TypeDefine.REWARD_CODE code) // TYPE_DEVELOPMENT_CHEAT_ADD_REWARD_BOX
	{
		Net.CAG_Session.Send(new TSK_C_GS_DEVELOPMENT_CHEAT_ADD_REWARD_BOX( code, BSM_NetClient.Instance.Handle_GS_C_DEVELOPMENT_CHEAT_ADD_REWARD_BOX ));
	}

	public virtual void Send_Search_Player(string nickName) // TYPE_SEARCH_PLAYER
	{
		Net.CAG_Session.Send(new TSK_C_GS_SEARCH_PLAYER( nickName, BSM_NetClient.Instance.Handle_GS_C_SEARCH_PLAYER ));
	}

	public virtual void Send_Invite_Group(long playerID) // TYPE_INVITE_GROUP
	{
		Net.CAG_Session.Send(new TSK_C_GS_INVITE_GROUP( playerID, BSM_NetClient.Instance.Handle_GS_C_INVITE_GROUP ));
	}

	/// <summary>
	/// The packet takes accept before invitePlayerID, the reverse of this method's parameters, and
	/// no handler is attached.
	/// </summary>
	public virtual void Send_Invite_Group_Anser(long invitePlayerID, bool accept) // TYPE_BE_INVITED_GROUP
	{
		Net.CAG_Session.Send(new SND_C_GS_BE_INVITED_GROUP( accept, invitePlayerID ));
	}

	public virtual void Send_Leave_Grooup() // TYPE_LEAVE_GROUP
	{
		Net.CAG_Session.Send(new TSK_C_GS_LEAVE_GROUP( BSM_NetClient.Instance.Handle_GS_C_LEAVE_GROUP ));
	}

	/// <summary>
	/// markIndex is narrowed to short by an explicit cast, so in an unchecked context 70000 would
	/// arrive as 4464. The packet also takes isPublic and countryCode before maxMember, unlike the
	/// parameter order here.
	/// </summary>
	public virtual void Send_CreateClan(string name, int markIndex, short maxMember, bool isPublic, TypeDefine.COUNTRYCODE_CODE countryCode )
	{
        Net.CAG_Session.Send(new TSK_C_GS_CREATE_CLAN(name, (short)markIndex, isPublic, countryCode, maxMember, BSM_NetClient.Instance.Handle_GS_C_CREATE_CLAN));
    }

	public virtual void Send_SearchClan(string name, TypeDefine.COUNTRYCODE_CODE countryCode, short minScore, byte minMemberCount, bool isPublic )
	{
        Net.CAG_Session.Send(new TSK_C_GS_SEARCH_CLAN(name, countryCode, minScore, minMemberCount, isPublic, BSM_NetClient.Instance.Handle_GS_C_SEARCH_CLAN));
    }

	public virtual void Send_LeaveClan()
	{
        // A pending card request (m_requestCardID above zero) is withdrawn first, so that packet
        // is handed to the session ahead of the leave request. A zero or negative ID skips the
        // withdrawal.
        if (XEntityManager.Instance.myInfo.m_accountData.m_requestCardID > 0)
            Send_TakeRequestCard();
        // 탈퇴
        Net.CAG_Session.Send(new TSK_C_GS_LEAVE_CLAN(BSM_NetClient.Instance.Handle_GS_C_LEAVE_CLAN));
    }

	public virtual void Send_WithdrawClan(long targetPlayerID)
	{
		// 강제 탈퇴 ( 클랜장 )
		Net.CAG_Session.Send(new TSK_C_GS_WITHDRAW_CLAN(targetPlayerID,BSM_NetClient.Instance.Handle_GS_C_WITHDRAW_CLAN));
	}

    public virtual void Send_GetClanInfo(long clanID, bool ignoreDelayTime = false)
    {
        // Only requests for the player's own clan are throttled; other clan IDs are sent without
        // delay and never touch the shared refresh timestamp.
        if (clanID == XEntityManager.Instance.myInfo.m_accountData.m_clanID)
        {
            // 일정시간내에 재요청은 막는다.
            if (false == ignoreDelayTime)
            {
                // Example: if the last refresh was 12 seconds ago, 12 < 30 returns without sending
                // and keeps the old timestamp, so repeated calls do not extend the window. At 31
                // seconds the request goes out.
                if ((DateTime.UtcNow - XSceneLobby.refreshMyClanInfoDelay).TotalSeconds < 30)
                {
                    return;
                }
            }
            // Reached on every own-clan send, including calls with ignoreDelayTime set, so a
            // forced refresh restarts the 30-second window for later unforced calls.
            XSceneLobby.refreshMyClanInfoDelay = DateTime.UtcNow;
        }
        Net.CAG_Session.Send(new TSK_C_GS_GET_CLAN_INFO(clanID, BSM_NetClient.Instance.Handle_GS_C_GET_CLAN_INFO));
    }

    public virtual void Send_GetClanChatLog()
    {
        Net.CAG_Session.Send(new TSK_C_GS_GET_CLAN_CHAT_LOG(BSM_NetClient.Instance.Handle_GS_C_GET_CLAN_CHAT_LOG));
    }

	public virtual void Send_ApplyClan(long clanID )
	{
		//CLAN 가입 신청
		Net.CAG_Session.Send(new TSK_C_GS_APPLY_CLAN(clanID, BSM_NetClient.Instance.Handle_GS_C_APPLY_CLAN ));
	}

	public virtual void Send_CancelClanApplication(long clanID)
	{
		// 지원 취소
		Net.CAG_Session.Send(new TSK_C_GS_CANCEL_CLAN_APPLICATION(clanID,BSM_NetClient.Instance.Handle_GS_C_CANCEL_CLAN_APPLICATION ));
	}

	public virtual void Send_ProcessClanApplication(long targetPlayerID, bool isAccept )
	{
		// 지원 수락 거절 매니저 가능
		Net.CAG_Session.Send(new TSK_C_GS_PROCESS_CLAN_APPLICATION(targetPlayerID, isAccept, BSM_NetClient.Instance.Handle_GS_C_PROCESS_CLAN_APPLICATION ));
	}

	public virtual void Send_ChangeClanAuthority(long targetPlayerID, bool upAuthority, TypeDefine.CLAN_AUTHORITY authority )
	{
		// 권한변경 매니저 가능
		Net.CAG_Session.Send(new TSK_C_GS_CHANGE_CLAN_AUTHORITY(targetPlayerID, upAuthority, authority, BSM_NetClient.Instance.Handle_GS_C_CHANGE_CLAN_AUTHORITY ));
	}

	public virtual void Send_UpdateClanNotice(string notice )
	{
		// 공지사항 매니저 가능
		Net.CAG_Session.Send(new TSK_C_GS_UPDATE_CLAN_NOTICE(notice, BSM_NetClient.Instance.Handle_GS_C_UPDATE_CLAN_NOTICE ));
	}

	/// <summary>
	/// score is a short, so the caller's value must fit in -32768 to 32767. No sign check is made
	/// here, so a negative value is sent as is.
	/// </summary>
	public virtual void Send_AddClanScore(short score)
	{
		// 클랜 점수 추가
		Net.CAG_Session.Send(new TSK_C_GS_ADD_CLAN_SCORE(score, BSM_NetClient.Instance.Handle_GS_C_ADD_CLAN_SCORE ));
	}

	public virtual void Send_ClanChat(string chat)
	{
	    // 클랜 채팅
        Net.CAG_Session.Send(new SND_C_GS_CLAN_CHAT_MESSAGE(chat ));
	}

	/// <summary>
	/// The packet's first argument is fixed at 1, and this method takes no parameter that could
	/// change it.
	/// </summary>
	public virtual void Send_GetClanList()
	{
		//CLAN LIST
		Net.CAG_Session.Send(new TSK_C_GS_GET_CLAN_LIST(1, BSM_NetClient.Instance.Handle_GS_C_GET_CLAN_LIST ));
	}

	public virtual void Send_CheckSeason()
	{
		// 시즌 정보
		Net.CAG_Session.Send(new TSK_C_GS_CHECK_SEASON(BSM_NetClient.Instance.Handle_GS_C_CHECK_SEASON ));
	}

	public virtual void Send_GetClanApplicantList()
	{
		// 지원자 리스트
		Net.CAG_Session.Send(new TSK_C_GS_GET_CLAN_APPLICATION_LIST(BSM_NetClient.Instance.Handle_GS_C_GET_APPLICATION_LIST ));
	}

	public virtual void Send_Get_Profile(long playerID) // TYPE_GET_PROFILE
	{
		Net.CAG_Session.Send(new TSK_C_GS_GET_PROFILE( playerID, BSM_NetClient.Instance.Handle_GS_C_GET_PROFILE ));
	}

	public virtual void Send_EscapeGame()
	{
		Net.CAG_Session.Send(new TSK_C_GS_ESCAPE_GAME(BSM_NetClient.Instance.Handle_GS_C_ESCAPE_GAME ));
	}

	public virtual void Send_WAITROOM_READY()
	{
		Net.CAG_Session.Send(new SND_C_GS_WAITROOM_READY());
	}

    public virtual void Send_ChangeClanConfig(bool isPublic, byte maxMember, short requireScore, short markIndex, TypeDefine.COUNTRYCODE_CODE countryCode)
    {
        Net.CAG_Session.Send(new TSK_C_GS_UPDATE_CLAN_CONFIG(isPublic, maxMember, requireScore, markIndex, countryCode, BSM_NetClient.Instance.Handle_GS_C_UPDATE_CLAN_CONFIG));
    }

    public virtual void Send_CreatePublicGroup()
    {
        Net.CAG_Session.Send(new TSK_C_GS_CREATE_PUBLIC_GROUP(BSM_NetClient.Instance.Handle_GS_C_CREATE_PUBLIC_GROUP));
    }

    public virtual void Send_ClosePublicGroup()
    {
        Net.CAG_Session.Send(new TSK_C_GS_CLOSE_PUBLIC_GROUP(BSM_NetClient.Instance.Handle_GS_C_CLOSE_PUBLIC_GROUP));
    }

    public virtual void Send_GetInviteClanList()
    {
        Net.CAG_Session.Send(new TSK_C_GS_GET_INVITE_CLAN_LIST(BSM_NetClient.Instance.Handle_GS_C_GET_INVITE_CLAN_LIST));
    }

    public virtual void Send_InviteClan(long playerID)
    {
        Net.CAG_Session.Send(new TSK_C_GS_INVITE_CLAN(playerID, BSM_NetClient.Instance.Handle_GS_C_INVITE_CLAN));
    }


    /// <summary>
    /// 게임 서버에 ping을 보냅니다.
    /// </summary>
    public virtual void Send_GamePing()
    {
        // The tick count is taken when the packet is constructed, so the stamp reflects the moment
        // this method ran.
        Net.CAG_Session.Send(new SND_C_GS_PING(Utils.GetTickCount()));
    }


    public virtual void Send_RequestCardList()
    {
		// 현재 클랜원들이 모금 신청한 아이템 리스트
		Net.CAG_Session.Send(new TSK_C_GS_GET_REQUESTING_CARDS_LIST(BSM_NetClient.Instance.Handle_GS_C_GET_REQUESTING_CARDS_LIST));
	}

    public virtual void Send_RequestCard(TypeDefine.ITEM_CODE code)
    {
		// 참여 요청하기
		Net.CAG_Session.Send(new TSK_C_GS_REQUESTING_CARD(code, BSM_NetClient.Instance.Handle_GS_C_REQUESTING_CARD));
	}

    public virtual void Send_TakeRequestCard()
    {
        // 모금 취소
        Net.CAG_Session.Send(new SND_C_GS_TAKE_REQUEST_CARD());
    }

    public virtual void Send_DonateCard(long requestID, TypeDefine.ITEM_CODE code, int donationCount = 1)
    {
		// 모금하기 ( 기부하기 )
		Net.CAG_Session.Send(new TSK_C_GS_DONATE_CARD(requestID, code, donationCount, BSM_NetClient.Instance.Handle_GS_C_DONATE_CARD));
	}

    /// <summary>
    /// Lobby chat goes out as a game-server SND_ packet. The in-match counterpart, Send_InGameChat,
    /// sends the same three arguments in an SND_C_HS_CHAT.
    /// </summary>
    public virtual void Send_OutGameChat( TypeDefine.CHAT_TYPE type, string nickName, string message )
	{
        Net.CAG_Session.Send(new SND_C_GS_CHAT(type, nickName, message));
    }

    public virtual void Send_GetFriendInfo()
    {
		// The request always carries a fixed false as its first argument; callers cannot change
		// it.
		Net.CAG_Session.Send(new TSK_C_GS_GET_FRIEND_INFO(false, BSM_NetClient.Instance.Handle_GS_C_GET_FRIEND_INFO));
	}

	public virtual void Send_InviteFriend(long targetPlayer)
	{
		Net.CAG_Session.Send(new TSK_C_GS_INVITE_FRIEND(targetPlayer, BSM_NetClient.Instance.Handle_GS_C_INVITE_FRIEND));
	}

	public virtual void Send_InviteAnswerFriend(long targetPlayer, bool isAccept)
	{
		Net.CAG_Session.Send(new TSK_C_GS_INVITE_ANSWER_FRIEND(targetPlayer, isAccept, BSM_NetClient.Instance.Handle_GS_C_INVITE_ANSWER_FRIEND));
	}

	public virtual void Send_CloseFriend(long targetPlayer)
	{
		Net.CAG_Session.Send(new TSK_C_GS_CLOSE_FRIEND(targetPlayer, BSM_NetClient.Instance.Handle_GS_C_CLOSE_FRIEND));
	}

	public virtual void Send_GetTargetClanMember(long clanID)
	{
		// CLAN MEMBER LIST
		Net.CAG_Session.Send(new TSK_C_GS_GET_TARGET_CLAN_MEMBER( clanID ,BSM_NetClient.Instance.Handle_GS_C_GET_TARGET_CLAN_MEMBER ));
	}

	public virtual void Send_GetSeasonReward()
	{
		// 이전 시즌 보상 받기
		Net.CAG_Session.Send(new TSK_C_GS_GET_SEASON_REWARD(BSM_NetClient.Instance.Handle_GS_C_GET_SEASON_REWARD ));
	}

	/// <summary>
	/// The int is cast to ITEM_CODE without validation, so any int value is sent as an item code.
	/// </summary>
	public virtual void Send_ItemUpgrade(int itemCode)
	{
		// 아이템 업
		Net.CAG_Session.Send(new TSK_C_GS_ITEM_UPGRADE( (TypeDefine.ITEM_CODE)itemCode, BSM_NetClient.Instance.Handle_GS_C_ITEM_UPGRADE ));
	}

	public virtual void Send_ChangeProfileIcon(short icon )
	{
		//프로필 아이콘 변경
		Net.CAG_Session.Send(new TSK_C_GS_CHANGE_PROFILE_ICON( icon, BSM_NetClient.Instance.HANDLE_GS_C_CHANGE_PROFILE_ICON ));
	}

	public virtual void Send_GetViewServerInfo(TypeDefine.RoomId roomID, long targetPlayerID)
	{
		// 관전용 게임서버 정보 요청
		Net.CAG_Session.Send(new TSK_C_GS_GET_VIEW_SERVER_INFO( roomID, targetPlayerID,BSM_NetClient.Instance.Handle_GS_C_GET_VIEW_SERVER_INFO ));
	}


    public virtual void Send_GetReplayList(long playerID)
    {
		// 리플레이 리스트
		Net.CAG_Session.Send(new TSK_C_GS_GET_REPLAY_LIST(playerID, BSM_NetClient.Instance.Handle_GS_C_GET_REPLAY_LIST));
	}

    /// <summary>
    /// The packet takes the data list before the info, the reverse of this method's parameter
    /// order.
    /// </summary>
    public virtual void Send_SaveReplayData(TypeDefine.ReplayInfo info, List<byte> data)
    {
        Net.CAG_Session.Send(new TSK_C_GS_SAVE_REPLAY_DATA(data, info, BSM_NetClient.Instance.Handle_GS_C_SAVE_REPLAY_DATA));
    }

    public virtual void Send_ChangeReplayAutoSave(bool autoSave)
    {
		Net.CAG_Session.Send(new TSK_C_GS_CHANGE_REPLAY_AUTO_SAVE(autoSave, BSM_NetClient.Instance.Handle_GS_C_CHANGE_REPLAY_AUTO_SAVE));
	}

    public virtual void Send_ChangeReplayShare(bool share, byte slot)
    {
		Net.CAG_Session.Send(new TSK_C_GS_CHANGE_REPLAY_SHARE(share, slot, BSM_NetClient.Instance.Handle_GS_C_CHANGE_REPLAY_SHARE));
	}

	public virtual void Send_DeleteReplay(byte slot)
	{
		Net.CAG_Session.Send(new TSK_C_GS_DELETE_REPLAY(slot, BSM_NetClient.Instance.Handle_GS_C_DELETE_REPLAY));
	}

	public virtual void Send_OptionSave(int value)
	{
		Net.CAG_Session.Send(new TSK_C_GS_SAVE_OPTION(value, BSM_NetClient.Instance.Handle_GS_C_SAVE_OPTION));
	}
	/// <summary>
	/// The packet receives mode before type, while this method lists type before mode. Keep that
	/// mapping if either signature changes.
	/// </summary>
	public virtual void Send_GetRankList(ushort min,ushort max,TypeDefine.GAME_TYPE type,TypeDefine.DEFINE_GAME_MODE mode,short seasonID, TypeDefine.COUNTRYCODE_CODE coutryCode,long myPlayerID)
	{
		//랭킹 리스트 요청
		Net.CAG_Session.Send(new TSK_C_GS_GET_RANK_LIST(min, max, mode, type, seasonID, coutryCode, myPlayerID, BSM_NetClient.Instance.Handle_GS_C_GET_RANK_LIST));
	}

	public virtual void Send_WaitRoomCancelReady()
	{
		// 레디 취소
		Net.CAG_Session.Send(new SND_C_GS_WAITROOM_CANCEL_READY());
	}

	/// <summary>
	/// min and max are ushort bounds passed through unchanged; nothing here checks that min does
	/// not exceed max.
	/// </summary>
	public virtual void Send_GetClanRankList(ushort min,ushort max,short seasonID,TypeDefine.COUNTRYCODE_CODE coutryCode,long myClanID)
	{
		//클랜 랭킹 리스트
		Net.CAG_Session.Send(new TSK_C_GS_GET_CLAN_RANK_LIST( min ,max ,seasonID ,coutryCode ,myClanID ,BSM_NetClient.Instance.Handle_GS_C_GET_CLAN_RANK_LIST ));
	}

	/// <summary>
	/// state is sent as given; this method does not combine it with any previously saved value.
	/// </summary>
	public virtual void Send_TutorialSave(uint state)
	{
		// 튜토리얼 저장
		Net.CAG_Session.Send(new TSK_C_GS_PLAYER_TUTORIAL_SAVE( state ,BSM_NetClient.Instance.Handle_GS_C_PLAYER_TUTORIAL_SAVE ));
	}

#endregion // GameServer

#region HostServer

    #region ServerToClient_Func

    /// <summary>
    /// 호스트 접속 시도.
    /// </summary>
    public virtual void Send_Login_HostServer(string authGameToken, TypeDefine.RoomId roomID, bool view, long targetPlayerID )
    {
        // Even though it is grouped with the host senders, the login uses an AG_ packet with a
        // handler, carrying the token, room, view flag and target player together.
        Net.CAG_Session.Send(new TSK_C_AG_HOST_LOGIN(authGameToken, roomID, view, targetPlayerID, BSM_NetClient.Instance.Handle_AG_C_HOST_LOGIN));
    }

    /// <summary>
    /// 게임 로딩 완료 전송
    /// </summary>
    public virtual void Send_Ingame_Load_Complete()
    {
        // myActorID is read at this point from the BSM_NetClient singleton.
        Net.CAG_Session.Send(new SND_C_HS_ACTOR_LOADING_COMPLETED(this.myActorID));
    }

    public virtual void Send_Move_Info(TypeDefine.OBJECT_TYPE objType, ushort index, Vector3 position, Vector3 rotation)
    {
        // Converts the Unity position and rotation with ToVector3D, then packs them with the
        // object type and index into one MoveInfo.
        TypeDefine.MoveInfo targetMove = new TypeDefine.MoveInfo(new TypeDefine.ObjectInfo(objType, index),
            position.ToVector3D(), rotation.ToVector3D());

        Net.CAG_Session.Send(new SND_C_HS_MOVE(targetMove));
    }

    public virtual void Send_Fix_Move(TypeDefine.OBJECT_TYPE objType, ushort index, Vector3 position, Vector3 rotation)
    {
        // Builds the same MoveInfo as Send_Move_Info but sends it as a FIX_MOVE packet. Unlike the
        // two batch variants below, this one has no throttle.
        TypeDefine.MoveInfo info = new TypeDefine.MoveInfo(new TypeDefine.ObjectInfo(objType, index), position.ToVector3D(), rotation.ToVector3D());
        Net.CAG_Session.Send(new SND_C_HS_FIX_MOVE(info));
    }

    public virtual void Send_Fix_Move_All()
    {
        // Throttle example: if SendMoveTerm were 0.2 and the previous send was 0.15 seconds ago,
        // the method returns and nothing is sent. The timestamp is shared with Send_Fix_Move_Mine.
        if ((DateTime.Now - beforeSendTime).TotalSeconds < XEntityController.Instance.SendMoveTerm)
            return;

        // The timestamp is set before the loop, so one call counts as a single send window however
        // many entities follow.
        beforeSendTime = DateTime.Now;
        var list = XEntityManager.Instance._entityList;
        
        // Sends one FIX_MOVE packet per entity, using the transform's current position but
        // NextRotation rather than the current rotation. An empty list still resets the throttle
        // and sends nothing.
        for (int i = 0, cnt = list.Count; i < cnt; ++i)
        {
            TypeDefine.MoveInfo targetMove = new TypeDefine.MoveInfo(new TypeDefine.ObjectInfo(list[i].entityType, list[i].index),
                                                                    list[i].transform.position.ToVector3D(),
                                                                    list[i].NextRotation.ToVector3D());
            Net.CAG_Session.Send(new SND_C_HS_FIX_MOVE(targetMove));
        }
    }

    /// <summary>
    /// Sends only the controlled entity's position, and only when that entity exists and the game
    /// mode is NONE. Otherwise it returns silently and leaves the throttle timestamp untouched.
    /// </summary>
    public virtual void Send_Fix_Move_Mine()
    {
        // 내 정보만 보내도록 수정
        if (XEntityController.Entity != null && BSM_NetClient.Instance.gameMode == TypeDefine.DEFINE_GAME_MODE.NONE)
        {
            // Because beforeSendTime is shared with Send_Fix_Move_All, a recent full send
            // suppresses this one, and the reverse.
            if ((DateTime.Now - beforeSendTime).TotalSeconds < XEntityController.Instance.SendMoveTerm)
                return;

            beforeSendTime = DateTime.Now;
            // As in Send_Fix_Move_All, the rotation sent is NextRotation, not the transform's
            // current rotation.
            TypeDefine.MoveInfo targetMove = new TypeDefine.MoveInfo(new TypeDefine.ObjectInfo(XEntityController.Entity.entityType, XEntityController.Entity.index),
                                                                    XEntityController.Entity.transform.position.ToVector3D(),
                                                                    XEntityController.Entity.NextRotation.ToVector3D());
            Net.CAG_Session.Send(new SND_C_HS_FIX_MOVE(targetMove));
        }
    }

    public virtual void Send_Shot_Info(TypeDefine.OBJECT_TYPE objType, ushort shooterIndex, TypeDefine.ITEM_CODE itemCode, byte itemLevel,
        List<TypeDefine.PickObject> pickObjectList, Vector3 position, Vector3 rotation)
    {
        // 샷을 쏘기전에 한번 무브를 쏜다.
        Send_Fix_Move_Mine();

        RenleVex.SND_C_HS_SHOT targetPacket;

        TypeDefine.ObjectInfo objInfo;

        // ObjectInfo is filled field by field here rather than through the two-argument
        // constructor used elsewhere; both fields are set before the packet is built.
        objInfo.m_type = objType;
        objInfo.m_id = shooterIndex;
        // Position and rotation go through ToVector3D. The pick list is passed as given, with no
        // null or empty check here.
        targetPacket = new RenleVex.SND_C_HS_SHOT(objInfo, itemCode, itemLevel, position.ToVector3D(), rotation.ToVector3D(), pickObjectList);

        Net.CAG_Session.Send(targetPacket);
    }

    public virtual void Send_Motion(ushort actorId, TypeDefine.OBJECT_TYPE type, eANIMATION_JUMP motion, eANIMATION_UPPER upperMotion)
    {
        // The double cast maps values by number, not by name, so the animation enums and the
        // motion-state enums must keep matching numeric values. A value above 255 would keep only
        // its low byte.
        RenleVex.SND_C_HS_MOTION targetPacket
            = new RenleVex.SND_C_HS_MOTION(actorId,
            type,
            (TypeDefine.MOTIONSTATE_MOVE)(byte)motion,
            (TypeDefine.MOTIONSTATE_UPPER)(byte)upperMotion);
        Net.CAG_Session.Send(targetPacket);
    }

    public virtual void Send_Occupying_Control(ushort actorId, TypeDefine.OCCUPYING_AREA occupyingControl)
    {
        RenleVex.SND_C_HS_OCCUPYING_CONTROL targetPacket
            = new RenleVex.SND_C_HS_OCCUPYING_CONTROL(actorId, occupyingControl);
        Net.CAG_Session.Send(targetPacket);
    }

    public void      Send_Leave_Room()
    {
        // ResetIngame runs before the packet is built, and myActorID is read afterwards, so the
        // packet carries whatever actor ID the client holds after the reset.
        BSM_NetClient.Instance.ResetIngame();

        RenleVex.SND_C_HS_LEAVE_ROOM targetPacket
            = new RenleVex.SND_C_HS_LEAVE_ROOM(this.myActorID);
        Net.CAG_Session.Send(targetPacket);
    }

    #region Action Send

#region Skill(Entity, MapObject)

    public virtual void Send_Cast_Action(XRootEntity caster, TypeDefine.ACTION_CODE actionCode, TypeDefine.ITEM_CODE itemCode, short level)
    {
        // Packets go out only for objects this client owns. For any other caster the method
        // returns before the position sync, so nothing at all is sent.
        if (!caster.IsMyObject)
            return;

        // 스킬을 쏘기전에 한번 무브를 쏜다.
        Send_Fix_Move_Mine();

        // When myHero holds, the static bSendCastAction flag is raised; nothing in this class
        // clears it.
        if (caster.myHero)
        {
            bSendCastAction = true;
        }
		
        RenleVex.SND_C_HS_CAST_ACTION targetPacket 
            = new RenleVex.SND_C_HS_CAST_ACTION(new TypeDefine.ObjectInfo(caster.entityType, caster.index), actionCode, itemCode, level);
        Net.CAG_Session.Send(targetPacket);
    }

    /// <summary>
    /// Static, so it is shared across all instances, and public, so any code may read or reset it.
    /// </summary>
    public static bool bSendCastAction = false;

    public virtual void Send_Cancel_Action(TypeDefine.OBJECT_TYPE type, ushort id, ushort actionid, TypeDefine.ACTION_CODE actionCode, short level)
    {
        // Unlike the caster-based senders, cancelling has no ownership check and sends no position
        // sync first.
        RenleVex.SND_C_HS_CANCEL_ACTION targetPacket 
            = new RenleVex.SND_C_HS_CANCEL_ACTION(new TypeDefine.ObjectInfo(type, id), actionid, actionCode, level);
        Net.CAG_Session.Send(targetPacket);
    }

    public virtual void Send_Use_Action(XRootEntity caster, TypeDefine.ACTION_CODE actionCode, TypeDefine.ITEM_CODE actionItem,
        TypeDefine.Vector3D pos, TypeDefine.Vector3D rot, ref TypeDefine.ActionTargetInfo targetInfo, short level)
    {
        // targetInfo is taken by ref but only read here, never modified. The ownership check and
        // position sync match Send_Cast_Action.
        if (!caster.IsMyObject)
            return;

        // 스킬을 쏘기전에 한번 무브를 쏜다.
        Send_Fix_Move_Mine();

        RenleVex.SND_C_HS_USE_ACTION targetPacket
            = new RenleVex.SND_C_HS_USE_ACTION(new TypeDefine.ObjectInfo(caster.entityType, caster.index), actionCode, actionItem, pos, rot, targetInfo, level);
        Net.CAG_Session.Send(targetPacket);
    }

    public virtual void Send_Execute_Command(XRootEntity caster, ushort actionId, TypeDefine.ACTION_CODE actionCode, ushort commandId, TypeDefine.Vector3D pos, TypeDefine.Vector3D rot,
        ref TypeDefine.CommandTargetInfo targetInfo, short level, TypeDefine.ITEM_CODE itemCode)
    {
        // Uses the same ownership check and position sync as the other caster-based senders, then
        // passes the action and command IDs with the target info.
        if (!caster.IsMyObject)
            return;

        // 스킬을 쏘기전에 한번 무브를 쏜다.
        Send_Fix_Move_Mine();

        RenleVex.SND_C_HS_EXECUTE_COMMAND targetPacket 
            = new RenleVex.SND_C_HS_EXECUTE_COMMAND(new TypeDefine.ObjectInfo(caster.entityType, caster.index),
                actionId, actionCode, commandId, pos, rot, targetInfo, level);
        Net.CAG_Session.Send(targetPacket);
    }

    public virtual void Send_Spawn_Buff(int buffCode, int itemCode, TypeDefine.ObjectInfo caster, TypeDefine.Vector3D effecPos, TypeDefine.Vector3D effectRot,
        List<TypeDefine.CommandTarget> targetList,  short level, TypeDefine.ACTION_TYPE actionType, ushort cancelBuffId)
    {
        // buffCode and itemCode arrive as ints and are cast to their enums with no range check.
        // The caster is given directly as an ObjectInfo, so there is no ownership check or
        // position sync.
        RenleVex.SND_C_HS_SPAWN_BUFF targetPacket
            = new RenleVex.SND_C_HS_SPAWN_BUFF((TypeDefine.BUFF_CODE)buffCode,
                (TypeDefine.ITEM_CODE)itemCode,
                caster,
                effecPos,
                effectRot,
                targetList,
                level,
                actionType,
                cancelBuffId);
        Net.CAG_Session.Send(targetPacket);
    }

    public virtual void Send_Finish_Action(XRootEntity caster, ushort actionId)
    {
        // Finishing follows the same order as casting: ownership check, then position sync, then
        // the finish packet.
        if (!caster.IsMyObject)
            return;

        // 스킬을 쏘기전에 한번 무브를 쏜다.
        Send_Fix_Move_Mine();

        RenleVex.SND_C_HS_FINISH_ACTION targetPacket
            = new RenleVex.SND_C_HS_FINISH_ACTION(new TypeDefine.ObjectInfo(caster.entityType, caster.index), actionId);
        Net.CAG_Session.Send(targetPacket);
    }

    public virtual void Send_Sync_Gear(XRootEntity caster, ushort actionId, ushort syncIndex, ushort syncType)
    {
        // Keeps the ownership check but skips the position sync that the cast, use, command and
        // finish senders perform.
        if (!caster.IsMyObject)
            return;

        RenleVex.SND_C_HS_SYNC_GEAR targetPacket
            = new RenleVex.SND_C_HS_SYNC_GEAR(new TypeDefine.ObjectInfo(caster.entityType, caster.index), actionId, syncIndex, syncType);
        Net.CAG_Session.Send(targetPacket);
    }
#endregion

    public virtual void Send_EAObject_Control(ushort objectId, TypeDefine.ACTION_CODE actionCode, ushort commandId, TypeDefine.ObjectInfo targetInfo,
        TypeDefine.Vector3D targetPos, TypeDefine.Vector3D targetRot, TypeDefine.OCCUPYING_AREA area)
    {
        // Takes raw object IDs and the occupying area directly, so no ownership check or position
        // sync is made before sending.
        RenleVex.SND_C_HS_EAOBJECT_CONTROL targetPacket
            = new RenleVex.SND_C_HS_EAOBJECT_CONTROL(objectId, actionCode, commandId, targetInfo, targetPos, targetRot, area);
        Net.CAG_Session.Send(targetPacket);
    }

    public virtual void Send_Object_Target(ushort objectId, ushort targetObjectID)
    {
        // Sends only the two object IDs, with no check that either refers to an existing object.
        RenleVex.SND_C_HS_OBJECT_TARGET targetPacket = new RenleVex.SND_C_HS_OBJECT_TARGET(objectId, targetObjectID);
        Net.CAG_Session.Send(targetPacket);
    }

    public virtual void Send_Pick_MapObject(TypeDefine.ObjectInfo info, ushort id, short value)
    {
        RenleVex.SND_C_HS_PICK_MAPOBJECT targetPacket
            = new RenleVex.SND_C_HS_PICK_MAPOBJECT(info, id);
        Net.CAG_Session.Send(targetPacket);
    }
#endregion

    /// <summary>
    /// 호스트 서버에 ping을 보냅니다.
    /// </summary>
    public virtual void Send_Host_Ping()
    {
        // Uses the same tick-count stamp as Send_GamePing, but in the host-server ping packet.
        Net.CAG_Session.Send(new SND_C_HS_PING(Utils.GetTickCount()));
    }

    /// <summary>
    /// 호스트 ping 통계 결과 
    /// </summary>
    public virtual void Send_Ping_Statistics(int min, int max, float avg, string pingList)
    {
        // Forwards statistics computed by the caller; pingList travels as a single string, and
        // this method applies no format to it.
        Net.CAG_Session.Send(new SND_C_HS_PING_STATISTICS(min, max, avg, pingList));
    }

	public virtual void Send_InGameChat(TypeDefine.CHAT_TYPE type, string nickName, string message)
	{
        // Uses the same argument shape as Send_OutGameChat, but builds the host-side chat packet.
        Net.CAG_Session.Send(new SND_C_HS_CHAT(type, nickName, message));
    }
    #endregion

    public virtual void Send_Host_Change_Preset(ushort id, byte presetNum)
    {
        RenleVex.SND_C_HS_CHANGE_PRESET targetPacket
            = new RenleVex.SND_C_HS_CHANGE_PRESET(presetNum);
        Net.CAG_Session.Send(targetPacket);
    }

    public virtual void Send_Host_ChangePlayerItem(TypeDefine.ITEM_CODE character, TypeDefine.ITEM_CODE weapon,
        TypeDefine.ITEM_CODE gear1, TypeDefine.ITEM_CODE gear2, ushort enemyLevel)
    {
		// 훈련소 캐릭터 변경 요청
		Net.CAG_Session.Send(new SND_C_HS_CHANGE_PLAYER_ITEM(character, weapon, gear1, gear2, enemyLevel));
	}

    public virtual void Send_Host_TrainingReset()
    {
        Net.CAG_Session.Send(new SND_C_HS_TRAINING_RESET());
    }

	public virtual void Send_Host_Develop_Change_Item(ushort actorId, TypeDefine.ITEM_SLOT slot, TypeDefine.ITEM_CODE code , short level = 1, bool enableGear= true)
	{
		// level defaults to 1 and enableGear to true when omitted.
		Net.CAG_Session.Send(new SND_C_HS_DEVELOP_CHEAT_CHANGE_ITEM(actorId, slot, code ,level,enableGear));
	}

	public virtual void Send_Develop_Cheat_Level_Up(ushort level)
	{
		// Although it is grouped with the host senders, this builds a GS_ development request with
		// a handler, unlike the handler-less HS_ packets around it.
		Net.CAG_Session.Send(new TSK_C_GS_DEVELOPMENT_CHEAT_LEVEL_UP(level,BSM_NetClient.Instance.Handle_GS_C_GS_C_DEVELOPMENT_CHEAT_LEVEL_UP ));
	}

	public virtual void Send_Develop_Cheat_Change_EloScore(ushort score)
	{
		// 이로스코어 변경
		Net.CAG_Session.Send(new TSK_C_GS_DEVELOPMENT_CHEAT_CHANGE_ELOSCORE(score,BSM_NetClient.Instance.Handle_GS_C_GS_C_DEVELOPMENT_CHEAT_CHANGE_ELOSCORE ));
	}

	public virtual void Send_Change_Ai_Host(ushort actorId )
	{
		// Takes the actor ID from the caller rather than from myActorID, so it can name any actor.
		Net.CAG_Session.Send(new SND_C_HS_REQUEST_AI_HOST_CHANGE(actorId));
	}

	public virtual void Send_Request_GameResult(ushort actorId)
	{
		// Like Send_Change_Ai_Host, the actor ID comes from the caller rather than from myActorID.
		Net.CAG_Session.Send(new SND_C_HS_REQUEST_BATTLE_RESULT(actorId));
	}

#endregion // HostServer

#endregion
}
