/*
 * Applies game-server clan, friend, season and profile packets to the client's shared state,
 * meaning the XEntityManager.Instance data (myClanInfo, myInfo.m_accountData, myGetProfile) and
 * static lists and selections on the UI classes. It then raises static update flags such as
 * updateClanList, updateFriendList and updatePopup so that screens can redraw, or calls a UI unit
 * directly when it exists and is visible. Handlers for request results check IsSuccess first and
 * stop on failure; pushed sync packets carry no status and apply at once. Some handlers send
 * follow-up requests through Sender, and replies such as the clan chat log come back to other
 * handlers here.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using CAG_Packet;
using CGS_Packet;
using RenleVex;

public partial class BSM_NetClient : MonoBehaviour, AG_C_Global_ReceiveHandle, GS_C_Global_ReceiveHandle, HS_C_Global_ReceiveHandle
{
	/// <summary>
	/// Clan state changes arrive as chat messages. The message type picks the member-list edit, and
	/// the sender's player ID names the member affected.
	/// </summary>
	public void Handle_GS_C_CLAN_CHAT_MESSAGE(PKT_GS_C_CLAN_CHAT_MESSAGE pkt)
	{
		// Gates the copy of fresh clan data into the clan info panel at the end. In JOIN it is
		// also set when the player is already listed, so the panel still refreshes.
		bool memberListChanged = false;
		switch (pkt.m_message.m_type)
		{
		// Edits only the first entry whose ID matches. An unknown sender leaves the flag false and
		// changes nothing.
		case TypeDefine.CLAN_SYNC_TYPE.CONNECT:
			for (int i = 0; i < XEntityManager.Instance.myClanInfo.memberList.Count; i++)
			{
				// The entry is read into a local, edited, and stored back at index i so that the
				// list holds the edited value.
				TypeDefine.ClanMemberInfo value = XEntityManager.Instance.myClanInfo.memberList[i];
				if (value.m_playerInfo.m_playerID == pkt.m_message.m_sender.m_playerID)
				{
					memberListChanged = true;
					value.m_connect = true;
					XEntityManager.Instance.myClanInfo.memberList[i] = value;
					break;
				}
			}
			break;
		case TypeDefine.CLAN_SYNC_TYPE.DISCONNECT:
			for (int j = 0; j < XEntityManager.Instance.myClanInfo.memberList.Count; j++)
			{
				TypeDefine.ClanMemberInfo value2 = XEntityManager.Instance.myClanInfo.memberList[j];
				if (value2.m_playerInfo.m_playerID == pkt.m_message.m_sender.m_playerID)
				{
					memberListChanged = true;
					value2.m_connect = false;
					XEntityManager.Instance.myClanInfo.memberList[j] = value2;
					break;
				}
			}
			break;
		// LEAVE and WITHDRAW are handled the same way: the member is removed, their pending
		// request cards are dropped, and an open profile of that player loses its clan data.
		case TypeDefine.CLAN_SYNC_TYPE.LEAVE:
		case TypeDefine.CLAN_SYNC_TYPE.WITHDRAW:
			for (int k = 0; k < XEntityManager.Instance.myClanInfo.memberList.Count; k++)
			{
				TypeDefine.ClanMemberInfo clanMemberInfo = XEntityManager.Instance.myClanInfo.memberList[k];
				if (clanMemberInfo.m_playerInfo.m_playerID == pkt.m_message.m_sender.m_playerID)
				{
					XEntityManager.Instance.myClanInfo.memberList.RemoveAt(k);
					memberListChanged = true;
					break;
				}
			}
			// Runs even when the sender was not in the member list, so stale request cards from
			// that player are always cleared.
			XEntityManager.Instance.requestCardInfo.RemoveAll((TypeDefine.RequestingCardInfo x) => x.m_playerID == pkt.m_message.m_sender.m_playerID);
			if (XUIPlayerProfile.selectProfile.m_targetPlayer == pkt.m_message.m_sender.m_playerID)
			{
				XUIPlayerProfile.selectProfile.m_clanAuthority = TypeDefine.CLAN_AUTHORITY.NONE;
				XUIPlayerProfile.selectProfile.m_clanInfo = default(TypeDefine.ClanSummary);
				XUIPlayerProfile.updatePopup = true;
			}
			break;
		// JOIN takes the player from pkt.m_memberInfo rather than the sender. A zero ID skips
		// every list edit, and only the chat append below happens.
		case TypeDefine.CLAN_SYNC_TYPE.JOIN:
			if (pkt.m_memberInfo.m_playerInfo.m_playerID != 0L)
			{
				for (int l = 0; l < XEntityManager.Instance.myClanInfo.memberList.Count; l++)
				{
					TypeDefine.ClanMemberInfo clanMemberInfo2 = XEntityManager.Instance.myClanInfo.memberList[l];
					if (clanMemberInfo2.m_playerInfo.m_playerID == pkt.m_memberInfo.m_playerInfo.m_playerID)
					{
						memberListChanged = true;
						break;
					}
				}
				// Adds the member only if no existing entry has the same ID, so a repeated JOIN
				// does not create a duplicate.
				if (!memberListChanged)
				{
					memberListChanged = true;
					XEntityManager.Instance.myClanInfo.memberList.Add(pkt.m_memberInfo);
				}
				// The new member stops being an applicant, so only the first matching application
				// is removed.
				for (int m = 0; m < XEntityManager.Instance.myClanInfo.applicantList.Count; m++)
				{
					TypeDefine.ClanApplicant clanApplicant = XEntityManager.Instance.myClanInfo.applicantList[m];
					if (clanApplicant.m_playerInfo.m_playerID == pkt.m_memberInfo.m_playerInfo.m_playerID)
					{
						XEntityManager.Instance.myClanInfo.applicantList.RemoveAt(m);
						memberListChanged = true;
						break;
					}
				}
			}
			break;
		}
		// Online and offline changes only update state. Every other type, including types with no
		// case above, is appended to the visible chat log.
		if (pkt.m_message.m_type != TypeDefine.CLAN_SYNC_TYPE.CONNECT && pkt.m_message.m_type != TypeDefine.CLAN_SYNC_TYPE.DISCONNECT)
		{
			XEntityManager.Instance.myClanInfo.chatList.Add(pkt.m_message);
		}
		XUISocial.updateClanList = true;
		XUIMatching_Group.updateClanList = true;
		// The panel is refreshed only when it shows the player's own clan. It receives the same
		// list objects as myClanInfo, not copies, so later edits to myClanInfo lists are seen
		// there too.
		if (memberListChanged && XUISocialClanInfo.selectClanInfo.clanInfo.m_summary.m_clanID == XEntityManager.Instance.myClanInfo.clanInfo.m_summary.m_clanID)
		{
			XUISocialClanInfo.selectClanInfo.clanInfo = XEntityManager.Instance.myClanInfo.clanInfo;
			XUISocialClanInfo.selectClanInfo.memberList = XEntityManager.Instance.myClanInfo.memberList;
			XUISocialClanInfo.selectClanInfo.applicantList = XEntityManager.Instance.myClanInfo.applicantList;
			XUISocialClanInfo.selectClanInfo.chatList = XEntityManager.Instance.myClanInfo.chatList;
			XUISocialClanInfo.updateClanInfo = true;
		}
	}

	/// <summary>
	/// Replaces the whole chat list with the server log. The apply and application-result handlers
	/// request this log after joining.
	/// </summary>
	public void Handle_GS_C_GET_CLAN_CHAT_LOG(CGS_Status_Info info, PKT_GS_C_GET_CLAN_CHAT_LOG pkt)
	{
		if (!IsSuccess(info, pkt.m_result))
		{
			return;
		}
		XEntityManager.Instance.myClanInfo.chatList = pkt.m_syncLogList;
		XUISocial.updateClanList = true;
		XUIMatching_Group.updateClanList = true;
	}

	/// <summary>
	/// The block screen is lifted before the result check, so it is removed on both error and
	/// success.
	/// </summary>
	public void Handle_GS_C_APPLY_CLAN(CGS_Status_Info info, PKT_GS_C_APPLY_CLAN pkt)
	{
		XUIManager.ShowBlockScreen = false;
		if (!IsSuccess(info, pkt.m_result))
		{
			XUIManager.ShowMessagePopup(eMessagePopupType.APPLY_CLAN_ERROR, new object[0]);
			return;
		}
		// A null clan means the application was accepted as pending: only a popup is shown and no
		// local state changes.
		if (pkt.m_clanInfo == null)
		{
			XUIManager.ShowMessagePopup(eMessagePopupType.APPLY_CLAN_SUCCESS, new object[0]);
			return;
		}
		// The chat log and card list requests go out before the clan data below is stored. Their
		// replies are handled later by their own handlers.
		Sender.Send_GetClanChatLog();
		Sender.Send_RequestCardList();
		XUIManager.ShowMessagePopup(eMessagePopupType.JOIN_CLAN_SUCCESS, new object[0]);
		XEntityManager.Instance.myInfo.m_accountData.m_clanID = pkt.m_clanInfo.m_summary.m_clanID;
		// A zero apply ID marks that no application is pending, now that the player is a member.
		XEntityManager.Instance.myInfo.m_accountData.m_applyClanID = 0L;
		XEntityManager.Instance.myClanInfo.clanInfo = pkt.m_clanInfo;
		XEntityManager.Instance.myClanInfo.memberList = pkt.m_memberList;
		XUISocial.updateClanList = true;
		XUIMatching_Group.updateClanList = true;
		XUISocialClanInfo.selectClanInfo.clanInfo = pkt.m_clanInfo;
		XUISocialClanInfo.selectClanInfo.memberList = pkt.m_memberList;
		XUISocialClanInfo.updateClanInfo = true;
	}

	public void Handle_GS_C_CANCEL_CLAN_APPLICATION(CGS_Status_Info info, PKT_GS_C_CANCEL_CLAN_APPLICATION pkt)
	{
	}

	public void Handle_GS_C_PROCESS_CLAN_APPLICATION(CGS_Status_Info info, PKT_GS_C_PROCESS_CLAN_APPLICATION pkt)
	{
		XUIManager.ShowBlockScreen = false;
		if (!IsSuccess(info, pkt.m_result))
		{
			return;
		}
	}

	/// <summary>
	/// Leaving resets the own clan and both UI selections to new empty XClanInfo objects, so no
	/// list from the old clan stays reachable.
	/// </summary>
	public void Handle_GS_C_LEAVE_CLAN(CGS_Status_Info info, PKT_GS_C_LEAVE_CLAN pkt)
	{
		XUIManager.ShowBlockScreen = false;
		if (!IsSuccess(info, pkt.m_result))
		{
			return;
		}
		XEntityManager.Instance.myInfo.m_accountData.m_clanID = 0L;
		XEntityManager.Instance.myInfo.m_accountData.m_applyClanID = 0L;
		XEntityManager.Instance.myClanInfo = new XClanInfo();
		XUISocial.selectClanInfo = new XClanInfo();
		XUISocialClanInfo.selectClanInfo = new XClanInfo();
		XUIManager.ShowMessagePopup(eMessagePopupType.LEAVE_CLAN_SUCCESS, new object[0]);
		XUISocial.updateClanList = true;
		XUIMatching_Group.updateClanList = true;
		XUIPlayerProfile.updatePopup = true;
		// The profile popup is told to return to the lobby when it closes.
		XUIPlayerProfile.exitUI = TypeDefine.UI_CODE.Lobby;
	}

	/// <summary>
	/// Removes the target player from the own member list. RemoveAll drops every entry with that
	/// ID.
	/// </summary>
	public void Handle_GS_C_WITHDRAW_CLAN(CGS_Status_Info info, PKT_GS_C_WITHDRAW_CLAN pkt)
	{
		if (!IsSuccess(info, pkt.m_result))
		{
			return;
		}
		XUIManager.ShowMessagePopup(eMessagePopupType.WITHDRAW_CLAN_SUCCESS, new object[0]);
		XEntityManager.Instance.myClanInfo.memberList.RemoveAll((TypeDefine.ClanMemberInfo x) => x.m_playerInfo.m_playerID == pkt.m_targetPlayerID);
		// The member count is recomputed from the list length rather than decremented. For
		// example, 12 members with one removed gives 11, even if duplicates had been present.
		XEntityManager.Instance.myClanInfo.clanInfo.m_currentMemberCount = (short)XEntityManager.Instance.myClanInfo.memberList.Count;
		if (XUIPlayerProfile.selectProfile.m_targetPlayer == pkt.m_targetPlayerID)
		{
			XUIPlayerProfile.selectProfile.m_clanAuthority = TypeDefine.CLAN_AUTHORITY.NONE;
			XUIPlayerProfile.selectProfile.m_clanInfo = default(TypeDefine.ClanSummary);
			XUIPlayerProfile.updatePopup = true;
		}
		XUISocial.updateClanList = true;
		XUISocialClanInfo.updateClanInfo = true;
		XUIMatching_Group.updateClanList = true;
		// A positive m_requestCardID on the player's own account triggers a Send_TakeRequestCard
		// request.
		if (XEntityManager.Instance.myInfo.m_accountData.m_requestCardID > 0L)
		{
			Sender.Send_TakeRequestCard();
		}
	}

	public void Handle_GS_C_CHANGE_CLAN_AUTHORITY(CGS_Status_Info info, PKT_GS_C_CHANGE_CLAN_AUTHORITY pkt)
	{
		if (!IsSuccess(info, pkt.m_result))
		{
			return;
		}
	}

	/// <summary>
	/// The notice text is not stored here. The handler only flags the clan info panel to redraw.
	/// </summary>
	public void Handle_GS_C_UPDATE_CLAN_NOTICE(CGS_Status_Info info, PKT_GS_C_UPDATE_CLAN_NOTICE pkt)
	{
		if (!IsSuccess(info, pkt.m_result))
		{
			return;
		}
		XUISocialClanInfo.updateClanInfo = true;
	}

	public void Handle_GS_C_ADD_CLAN_SCORE(CGS_Status_Info info, PKT_GS_C_ADD_CLAN_SCORE pkt)
	{
	}

	/// <summary>
	/// The list is cleared before the null check, so a successful reply with no clans leaves an
	/// empty list.
	/// </summary>
	public void Handle_GS_C_GET_CLAN_LIST(CGS_Status_Info info, PKT_GS_C_GET_CLAN_LIST pkt)
	{
		XUIManager.ShowBlockScreen = false;
		if (!IsSuccess(info, pkt.m_result))
		{
			return;
		}
		XUISocial.clanList.Clear();
		if (pkt.m_clanList != null)
		{
			for (int i = 0; i < pkt.m_clanList.Count; i++)
			{
				// Each clan summary is wrapped in a new XClanInfo with only clanInfo set; its
				// member, applicant and chat lists are left as XClanInfo creates them.
				XClanInfo xclanInfo = new XClanInfo();
				xclanInfo.clanInfo = pkt.m_clanList[i];
				XUISocial.clanList.Add(xclanInfo);
			}
		}
		// The clan info panel is always closed. The Social screen opens in place of the Lobby, or,
		// if it is already open, its lists are flagged for redraw.
		XUIManager.Instance.SetVisible(TypeDefine.UI_CODE.SocialClanInfo, false);
		if (!XUIManager.Instance.GetVisible(TypeDefine.UI_CODE.Social))
		{
			XUIManager.Instance.SetVisible(TypeDefine.UI_CODE.Lobby, false);
			XUIManager.Instance.SetVisible(TypeDefine.UI_CODE.Social, true);
		}
		else
		{
			XUISocial.updateClanList = true;
			XUIMatching_Group.updateClanList = true;
		}
	}

	/// <summary>
	/// The result of the player's own application is pushed by the server. The pending apply ID is
	/// cleared whether it was accepted or refused.
	/// </summary>
	public void Handle_GS_C_APPLY_CLAN_APPLICATION_RESULT(PKT_GS_C_APPLY_CLAN_APPLICATION_RESULT pkt)
	{
		XEntityManager.Instance.myInfo.m_accountData.m_applyClanID = 0L;
		if (pkt.m_accept)
		{
			XEntityManager.Instance.myInfo.m_accountData.m_clanID = pkt.m_clanID;
			// On acceptance, local clan data starts empty and is filled by the clan info, chat log
			// and card list requests that follow.
			XEntityManager.Instance.myClanInfo = new XClanInfo();
			// Popups are suppressed while the in-game scene is active, both for acceptance and
			// refusal.
			if (XSceneManager.CurrentSceneType != eSceneType.Ingame)
			{
				XUIManager.ShowMessagePopup(eMessagePopupType.JOIN_CLAN_SUCCESS, new object[0]);
			}
			Sender.Send_GetClanInfo(pkt.m_clanID, false);
			Sender.Send_GetClanChatLog();
			Sender.Send_RequestCardList();
		}
		else if (XSceneManager.CurrentSceneType != eSceneType.Ingame)
		{
			XUIManager.ShowMessagePopup(eMessagePopupType.JOIN_CLAN_FAIL, new object[0]);
		}
	}

	public void Handle_GS_C_CHECK_SEASON(CGS_Status_Info info, PKT_GS_C_CHECK_SEASON pkt)
	{
		if (!IsSuccess(info, pkt.m_result))
		{
			return;
		}
		XUILobby.seasonName = pkt.m_seasonName;
		// A non-zero next season ID starts a new season: it becomes the account's season and the
		// season-open popup's target.
		if (pkt.m_nextSeasonID != 0)
		{
			XUISeasonOpenPopup.nextSeasonID = pkt.m_nextSeasonID;
			XEntityManager.Instance.myInfo.m_accountData.m_seasonID = pkt.m_nextSeasonID;
			// A competition profile entry for the new season, holding the new Elo score, is added
			// only when the profile list is loaded and has no entry for that season yet.
			if (XEntityManager.Instance.myGetProfile.m_profileList != null && !XEntityManager.Instance.myGetProfile.m_profileList.Exists((TypeDefine.ProfileInfo x) => x.m_seasonID == pkt.m_nextSeasonID))
			{
				XEntityManager.Instance.myGetProfile.m_profileList.Add(new TypeDefine.ProfileInfo(TypeDefine.GAME_TYPE.COMPETITION, pkt.m_nextSeasonID, pkt.m_newEloScore, new List<TypeDefine.ProfileModeNetworkSummary>()));
			}
		}
		if (pkt.m_hasReward)
		{
			// The rewarded season is the one before the new season, for example next season 5
			// gives 4. Without a new season, the account's unchanged season ID is used.
			if (pkt.m_nextSeasonID != 0)
			{
				XUISeasonRewardPopup.prevSeasonID = (short)(pkt.m_nextSeasonID - 1);
			}
			else
			{
				XUISeasonRewardPopup.prevSeasonID = XEntityManager.Instance.myInfo.m_accountData.m_seasonID;
			}
			XUIManager.Instance.SetVisible(TypeDefine.UI_CODE.SeasonReward, true);
		}
		else if (XUISeasonOpenPopup.nextSeasonID != 0)
		{
			XUIManager.Instance.SetVisible(TypeDefine.UI_CODE.SeasonOpen, true);
		}
		// The lobby redraws if its UI unit exists, whether or not it is visible.
		XUILobby xuilobby = XUIManager.Instance.GetUIUnit(TypeDefine.UI_CODE.Lobby) as XUILobby;
		if (xuilobby != null)
		{
			xuilobby.UpdateParam();
		}
	}

	/// <summary>
	/// The applicant list is always stored. The panel's copy and its display are updated only when
	/// the clan info panel exists and is visible.
	/// </summary>
	public void Handle_GS_C_GET_APPLICATION_LIST(CGS_Status_Info info, PKT_GS_C_GET_CLAN_APPLICATION_LIST pkt)
	{
		XUIManager.ShowBlockScreen = false;
		if (!IsSuccess(info, pkt.m_result))
		{
			return;
		}
		XEntityManager.Instance.myClanInfo.applicantList = pkt.m_applicantList;
		XUISocialClanInfo xuisocialClanInfo = XUIManager.Instance.GetUIUnit(TypeDefine.UI_CODE.SocialClanInfo) as XUISocialClanInfo;
		if (xuisocialClanInfo != null && xuisocialClanInfo.Visible)
		{
			XUISocialClanInfo.selectClanInfo.applicantList = pkt.m_applicantList;
			xuisocialClanInfo.UpdateApplication();
		}
	}

	/// <summary>
	/// Profiles of any player come through here, and only the player's own profile is cached, with
	/// the time it arrived.
	/// </summary>
	public void Handle_GS_C_GET_PROFILE(CGS_Status_Info info, PKT_GS_C_GET_PROFILE pkt)
	{
		if (!IsSuccess(info, pkt.m_result))
		{
			return;
		}
		if (pkt.m_targetPlayer == XEntityManager.Instance.myInfo.m_accountData.m_summaryInfo.m_playerID)
		{
			XEntityManager.Instance.myGetProfile = pkt;
			XUILobby.lastProfileData = DateTime.Now;
			XUILobby xuilobby = XUIManager.Instance.GetUIUnit(TypeDefine.UI_CODE.Lobby) as XUILobby;
			if (xuilobby != null && xuilobby.Visible)
			{
				xuilobby.UpdateParam();
			}
		}
		// The visible profile popup is updated for any target. Its second argument of -1 is passed
		// as is.
		XUIPlayerProfile xuiplayerProfile = XUIManager.Instance.GetUIUnit(TypeDefine.UI_CODE.PlayerProfile) as XUIPlayerProfile;
		if (xuiplayerProfile != null && xuiplayerProfile.Visible)
		{
			xuiplayerProfile.UpdateProfile(pkt, -1);
		}
		// The waiting room receives every profile whenever its UI unit exists, visible or not.
		XUIMatching_Waiting xuimatching_Waiting = XUIManager.Instance.GetUIUnit(TypeDefine.UI_CODE.WaitingRoom) as XUIMatching_Waiting;
		if (xuimatching_Waiting != null)
		{
			xuimatching_Waiting.SetProfile(pkt);
		}
	}

	/// <summary>
	/// After a successful escape the full player data is requested again.
	/// </summary>
	public void Handle_GS_C_ESCAPE_GAME(CGS_Status_Info info, PKT_GS_C_ESCAPE_GAME pkt)
	{
		if (!IsSuccess(info, pkt.m_result))
		{
			return;
		}
		Sender.Send_GetPlayerData();
	}

	/// <summary>
	/// Only CLAN-type syncs are applied; other social types are ignored.
	/// </summary>
	public void Handle_GS_C_SOCIAL_ELO_SCORE_SYNC(PKT_GS_C_SOCIAL_ELO_SCORE_SYNC pkt)
	{
		TypeDefine.SOCIAL_TYPE type = pkt.m_type;
		if (type == TypeDefine.SOCIAL_TYPE.CLAN && XEntityManager.Instance.myClanInfo != null && XEntityManager.Instance.myClanInfo.memberList != null)
		{
			// Find returns a default entry when no member matches, so a zero player ID means not
			// found.
			TypeDefine.ClanMemberInfo clanMemberInfo = XEntityManager.Instance.myClanInfo.memberList.Find((TypeDefine.ClanMemberInfo x) => x.m_playerInfo.m_playerID == pkt.m_playerID);
			if (clanMemberInfo.m_playerInfo.m_playerID != 0L)
			{
				// The entry is removed and re-added with the new score, so an updated member moves
				// to the end of the list.
				XEntityManager.Instance.myClanInfo.memberList.Remove(clanMemberInfo);
				clanMemberInfo.m_eloScore = pkt.m_eloScore;
				XEntityManager.Instance.myClanInfo.memberList.Add(clanMemberInfo);
			}
			XUIMatching_Group xuimatching_Group = XUIManager.Instance.GetUIUnit(TypeDefine.UI_CODE.Group) as XUIMatching_Group;
			if (xuimatching_Group != null && xuimatching_Group.Visible)
			{
				xuimatching_Group.UpdateClanMemberInfo(pkt.m_playerID, pkt.m_eloScore);
			}
		}
	}

	public void Handle_GS_C_RECOMMAND_FRIEND_LIST(PKT_GS_C_RECOMMAND_FRIEND_LIST pkt)
	{
	}

	public void Handle_GS_C_GET_FRIEND_INFO(CGS_Status_Info info, PKT_GS_C_GET_FRIEND_INFO pkt)
	{
		if (!IsSuccess(info, pkt.m_result))
		{
			return;
		}
		// Null lists from the server are replaced with empty ones, so later Add, Find and
		// RemoveAll calls on these lists do not hit null.
		XUISocial.friendList = (pkt.m_friendList ?? new List<TypeDefine.FriendInfo>());
		XUISocial.inviteFriendList = (pkt.m_inviteList ?? new List<TypeDefine.FriendInfo>());
		XUISocial.updateFriendList = true;
		XUIPlayerProfile.updatePopup = true;
		XUIMatching_Group.updateFriendList = true;
	}

	public void Handle_GS_C_BE_INVITE_FRIEND(PKT_GS_C_BE_INVITE_FRIEND pkt)
	{
		// An incoming invite is built from the packet with zeros, false and a default room ID for
		// the other fields. It is appended without a duplicate check.
		TypeDefine.FriendInfo item = new TypeDefine.FriendInfo(pkt.m_invitePlayerID, pkt.m_clanID, pkt.m_name, pkt.m_clanName, pkt.m_clanMark, pkt.m_eloScore, 0, 0, false, default(TypeDefine.RoomId));
		XUISocial.inviteFriendList.Add(item);
		XUISocial.updateFriendList = true;
		XUIMatching_Group.updateFriendList = true;
	}

	/// <summary>
	/// Friend entries are found with Find and a null check, and the found entry is changed in
	/// place, so no write-back is needed.
	/// </summary>
	public void Handle_GS_C_SYNC_CONNECT_STATE_FRIEND(PKT_GS_C_SYNC_CONNECT_STATE_FRIEND pkt)
	{
		switch (pkt.m_syncType)
		{
		case TypeDefine.SYNC_FRIEND_TYPE.CONNECT:
			// A non-zero player ID marks one friend online. A zero ID means the packet carries a
			// list of IDs instead.
			if (pkt.m_playerID != 0L)
			{
				TypeDefine.FriendInfo friendInfo = XUISocial.friendList.Find((TypeDefine.FriendInfo x) => x.m_playerID == pkt.m_playerID);
				if (friendInfo != null)
				{
					friendInfo.m_onlineState = true;
				}
			}
			else if (pkt.m_playerList != null)
			{
				for (int i = 0; i < pkt.m_playerList.Count; i++)
				{
					TypeDefine.FriendInfo friendInfo2 = XUISocial.friendList.Find((TypeDefine.FriendInfo x) => x.m_playerID == pkt.m_playerList[i]);
					if (friendInfo2 != null)
					{
						friendInfo2.m_onlineState = true;
					}
				}
			}
			XUISocial.updateFriendState = true;
			XUIMatching_Group.updateFriendList = true;
			break;
		// Disconnect only handles a single player ID. Unknown IDs are ignored, but the redraw
		// flags are still raised.
		case TypeDefine.SYNC_FRIEND_TYPE.DISCONNECT:
		{
			TypeDefine.FriendInfo friendInfo3 = XUISocial.friendList.Find((TypeDefine.FriendInfo x) => x.m_playerID == pkt.m_playerID);
			if (friendInfo3 != null)
			{
				friendInfo3.m_onlineState = false;
			}
			XUISocial.updateFriendState = true;
			XUIMatching_Group.updateFriendList = true;
			break;
		}
		// A friendship ended elsewhere removes every friend entry with that ID.
		case TypeDefine.SYNC_FRIEND_TYPE.CLOSE:
			XUISocial.friendList.RemoveAll((TypeDefine.FriendInfo x) => x.m_playerID == pkt.m_playerID);
			XUISocial.updateFriendList = true;
			XUIPlayerProfile.updatePopup = true;
			XUIMatching_Group.updateFriendList = true;
			break;
		}
	}

	public void Handle_GS_C_INVITE_FRIEND(CGS_Status_Info info, PKT_GS_C_INVITE_FRIEND pkt)
	{
		if (!IsSuccess(info, pkt.m_result))
		{
			// The error popup receives the result code as its argument.
			XUIManager.ShowSimpleMsgPopup(eSimpleMsgType.INVITE_FRIEND_ERROR, 1f, new object[]
			{
				pkt.m_result
			});
			return;
		}
		XUIManager.ShowSimpleMsgPopup(eSimpleMsgType.INVITE_FRIEND_SUCCESS, 1f, new object[0]);
	}

	public void Handle_GS_C_INVITE_ANSWER_FRIEND(CGS_Status_Info info, PKT_GS_C_INVITE_ANSWER_FRIEND pkt)
	{
		if (!IsSuccess(info, pkt.m_result))
		{
			return;
		}
		// The answered invite is always removed. A friend is added only when the packet carries
		// friend data.
		XUISocial.inviteFriendList.RemoveAll((TypeDefine.FriendInfo x) => x.m_playerID == pkt.m_targetPlayerID);
		if (pkt.m_friendData != null)
		{
			XUISocial.friendList.Add(pkt.m_friendData);
		}
		XUISocial.updateFriendList = true;
		XUIPlayerProfile.updatePopup = true;
		XUIMatching_Group.updateFriendList = true;
	}

	public void Handle_GS_C_CLOSE_FRIEND(CGS_Status_Info info, PKT_GS_C_CLOSE_FRIEND pkt)
	{
		if (!IsSuccess(info, pkt.m_result))
		{
			return;
		}
		XUISocial.friendList.RemoveAll((TypeDefine.FriendInfo x) => x.m_playerID == pkt.m_playerID);
		XUISocial.updateFriendList = true;
		XUIPlayerProfile.updatePopup = true;
		XUIMatching_Group.updateFriendList = true;
	}

	/// <summary>
	/// Sent when another player accepts an invite. A null entry is ignored and nothing is flagged.
	/// </summary>
	public void Handle_GS_C_INVITE_ACCEPT_FRIEND(PKT_GS_C_INVITE_ACCEPT_FRIEND pkt)
	{
		if (pkt.m_data == null)
		{
			return;
		}
		XUISocial.friendList.Add(pkt.m_data);
		XUISocial.updateFriendList = true;
		XUIPlayerProfile.updatePopup = true;
		XUIMatching_Group.updateFriendList = true;
	}

	/// <summary>
	/// Being expelled clears the same clan state as leaving, and also clears the clan summary and
	/// authority on the cached own profile.
	/// </summary>
	public void Handle_GS_C_BE_DEPORTED_CLAN(PKT_GS_C_BE_DEPORTED_CLAN pkt)
	{
		XEntityManager.Instance.myInfo.m_accountData.m_clanID = 0L;
		XEntityManager.Instance.myInfo.m_accountData.m_applyClanID = 0L;
		XEntityManager.Instance.myClanInfo = new XClanInfo();
		XUISocialClanInfo.selectClanInfo = new XClanInfo();
		XEntityManager.Instance.myGetProfile.m_clanInfo = default(TypeDefine.ClanSummary);
		XEntityManager.Instance.myGetProfile.m_clanAuthority = TypeDefine.CLAN_AUTHORITY.NONE;
		XUIPlayerProfile.updatePopup = true;
		XUIManager.ShowMessagePopup(eMessagePopupType.DEPORTED_CLAN_SUCCESS, new object[0]);
		// If either social screen is open, both are closed and the lobby is shown, so no screen
		// still displays the lost clan.
		if (XUIManager.Instance.GetVisible(TypeDefine.UI_CODE.SocialClanInfo) || XUIManager.Instance.GetVisible(TypeDefine.UI_CODE.Social))
		{
			XUIManager.Instance.SetVisible(TypeDefine.UI_CODE.SocialClanInfo, false);
			XUIManager.Instance.SetVisible(TypeDefine.UI_CODE.Social, false);
			XUIManager.Instance.SetVisible(TypeDefine.UI_CODE.Lobby, true);
		}
	}

	/// <summary>
	/// Only the config fields of the own clan's info are overwritten from the packet. No list
	/// changes.
	/// </summary>
	public void Handle_GS_C_UPDATE_CLAN_CONFIG(CGS_Status_Info info, PKT_GS_C_UPDATE_CLAN_CONFIG pkt)
	{
		if (!IsSuccess(info, pkt.m_result))
		{
			return;
		}
		XEntityManager.Instance.myClanInfo.clanInfo.m_isPublic = pkt.m_publicState;
		XEntityManager.Instance.myClanInfo.clanInfo.m_maxMemberCount = pkt.m_maxClanMember;
		XEntityManager.Instance.myClanInfo.clanInfo.m_requireScore = pkt.m_requireScore;
		XEntityManager.Instance.myClanInfo.clanInfo.m_summary.m_markIndex = pkt.m_markIndex;
		XUISocialClanInfo.updateClanInfo = true;
	}

	/// <summary>
	/// Uses the same find, edit and write-back pattern and the same panel refresh as the clan chat
	/// handler.
	/// </summary>
	public void Handle_GS_C_SYNC_CHANGE_CLAN_AUTHORITY(PKT_GS_C_SYNC_CHANGE_CLAN_AUTHORITY pkt)
	{
		bool memberListChanged = false;
		for (int i = 0; i < XEntityManager.Instance.myClanInfo.memberList.Count; i++)
		{
			TypeDefine.ClanMemberInfo value = XEntityManager.Instance.myClanInfo.memberList[i];
			if (value.m_playerInfo.m_playerID == pkt.m_targetPlayerID)
			{
				memberListChanged = true;
				// The member entry stores authority as a byte, while the profiles below store the
				// authority value unchanged.
				value.m_authority = (byte)pkt.m_changedAuthority;
				XEntityManager.Instance.myClanInfo.memberList[i] = value;
				break;
			}
		}
		if (XEntityManager.Instance.myInfo.m_accountData.m_summaryInfo.m_playerID == pkt.m_targetPlayerID)
		{
			XEntityManager.Instance.myGetProfile.m_clanAuthority = pkt.m_changedAuthority;
		}
		if (XUIPlayerProfile.selectProfile.m_targetPlayer == pkt.m_targetPlayerID)
		{
			XUIPlayerProfile.selectProfile.m_clanAuthority = pkt.m_changedAuthority;
		}
		XUISocial.updateClanList = true;
		XUIMatching_Group.updateClanList = true;
		XUIPlayerProfile.updatePopup = true;
		if (memberListChanged && XUISocialClanInfo.selectClanInfo.clanInfo.m_summary.m_clanID == XEntityManager.Instance.myClanInfo.clanInfo.m_summary.m_clanID)
		{
			XUISocialClanInfo.selectClanInfo.clanInfo = XEntityManager.Instance.myClanInfo.clanInfo;
			XUISocialClanInfo.selectClanInfo.memberList = XEntityManager.Instance.myClanInfo.memberList;
			XUISocialClanInfo.selectClanInfo.applicantList = XEntityManager.Instance.myClanInfo.applicantList;
			XUISocialClanInfo.selectClanInfo.chatList = XEntityManager.Instance.myClanInfo.chatList;
			XUISocialClanInfo.updateClanInfo = true;
		}
	}

	/// <summary>
	/// The new master's ID and name are written into the own clan summary and then copied as a
	/// whole into the cached own profile.
	/// </summary>
	public void Handle_GS_C_SYNC_CHANGE_CLAN_MASTER(PKT_GS_C_SYNC_CHANGE_CLAN_MASTER pkt)
	{
		XEntityManager.Instance.myClanInfo.clanInfo.m_summary.m_masterInfo.m_playerID = pkt.m_masterPlayerID;
		XEntityManager.Instance.myClanInfo.clanInfo.m_summary.m_masterInfo.m_nickname = pkt.m_masterName;
		XEntityManager.Instance.myGetProfile.m_clanInfo.m_masterInfo = XEntityManager.Instance.myClanInfo.clanInfo.m_summary.m_masterInfo;
		// The selected profile is updated only when it shows the same clan ID as the cached own
		// profile.
		if (XUIPlayerProfile.selectProfile.m_clanInfo.m_clanID == XEntityManager.Instance.myGetProfile.m_clanInfo.m_clanID)
		{
			XUIPlayerProfile.selectProfile.m_clanInfo.m_masterInfo.m_playerID = pkt.m_masterPlayerID;
			XUIPlayerProfile.selectProfile.m_clanInfo.m_masterInfo.m_nickname = pkt.m_masterName;
		}
		XUISocial.updateClanList = true;
		XUISocialClanInfo.updateClanInfo = true;
		XUIPlayerProfile.updatePopup = true;
	}
}
