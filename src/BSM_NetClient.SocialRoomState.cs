/*
 * Handles game-server replies and pushes for the social and lobby side of the client: public
 * groups, clan card requests and donations, chat, watching other players' games, replays, ranks,
 * seasons and a few profile and cheat results. Most handlers check the result, write the new data
 * into shared state held by XEntityManager or by static fields on UI classes, and then set static
 * flags whose names start with "update" instead of redrawing the UI. Some handlers send a
 * follow-up request, such as taking a finished card request or logging in to the host server to
 * watch a game. The properties at the end hold the current room and match state; only this class
 * can change the ones with private setters.
 */
using TypeDefine;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Packet = System.Collections.Generic.Dictionary<byte, object>;

public partial class BSM_NetClient : MonoBehaviour, CAG_Packet.AG_C_Global_ReceiveHandle, CGS_Packet.GS_C_Global_ReceiveHandle, RenleVex.HS_C_Global_ReceiveHandle
{
    #region GameServer_Handler
    /// <summary>
    /// Marks the clan member whose player id equals masterID as having an open public group by
    /// setting the count to 1. The clan-list flags are raised even when no member matches. The
    /// selected-clan view is refreshed only when that view is showing the player's own clan.
    /// </summary>
    private void SyncPublicGroupOpen(System.Int64 masterID)
    {
        bool IsUpdatePlayer = false;
        for (int i = 0; i < XEntityManager.Instance.myClanInfo.memberList.Count; ++i)
        {
            ClanMemberInfo player = XEntityManager.Instance.myClanInfo.memberList[i];
            if (player.m_playerInfo.m_playerID == masterID)
            {
                IsUpdatePlayer = true;
                // The element is copied out, changed and written back, so the change lands in the
                // list whether the element type is a value type or a reference type.
                ClanMemberInfo info = XEntityManager.Instance.myClanInfo.memberList[i];
                info.m_publicGroupCount = 1;
                XEntityManager.Instance.myClanInfo.memberList[i] = info;
                break;
            }
        }

        XUISocial.updateClanList = true;
        XUIMatching_Group.updateClanList = true;

        // The selected-clan view is refreshed only when the clan it shows has the same clan id as
        // the player's own clan.
        if (IsUpdatePlayer && XUISocialClanInfo.selectClanInfo.clanInfo.m_summary.m_clanID == XEntityManager.Instance.myClanInfo.clanInfo.m_summary.m_clanID)
        {
            XUISocialClanInfo.selectClanInfo.clanInfo = XEntityManager.Instance.myClanInfo.clanInfo;
            XUISocialClanInfo.selectClanInfo.memberList = XEntityManager.Instance.myClanInfo.memberList;
            XUISocialClanInfo.selectClanInfo.applicantList = XEntityManager.Instance.myClanInfo.applicantList;
            XUISocialClanInfo.selectClanInfo.chatList = XEntityManager.Instance.myClanInfo.chatList;
            XUISocialClanInfo.updateClanInfo = true;
        }
    }

    /// <summary>
    /// Counterpart of SyncPublicGroupOpen that sets the matching member's group count to 0. Unlike
    /// the open path, no flag is raised when no member has the given id.
    /// </summary>
    private void SyncPublicGroupClose(System.Int64 masterID)
    {
        bool IsUpdatePlayer = false;
        for (int i = 0; i < XEntityManager.Instance.myClanInfo.memberList.Count; ++i)
        {
            ClanMemberInfo player = XEntityManager.Instance.myClanInfo.memberList[i];
            if (player.m_playerInfo.m_playerID == masterID)
            {
                IsUpdatePlayer = true;
                ClanMemberInfo info = XEntityManager.Instance.myClanInfo.memberList[i];
                info.m_publicGroupCount = 0;
                XEntityManager.Instance.myClanInfo.memberList[i] = info;
                break;
            }
        }

        if (IsUpdatePlayer)
        {
            XUISocial.updateClanList = true;
            XUIMatching_Group.updateClanList = true;

            if (IsUpdatePlayer && XUISocialClanInfo.selectClanInfo.clanInfo.m_summary.m_clanID == XEntityManager.Instance.myClanInfo.clanInfo.m_summary.m_clanID)
            {
                XUISocialClanInfo.selectClanInfo.clanInfo = XEntityManager.Instance.myClanInfo.clanInfo;
                XUISocialClanInfo.selectClanInfo.memberList = XEntityManager.Instance.myClanInfo.memberList;
                XUISocialClanInfo.selectClanInfo.applicantList = XEntityManager.Instance.myClanInfo.applicantList;
                XUISocialClanInfo.selectClanInfo.chatList = XEntityManager.Instance.myClanInfo.chatList;
                XUISocialClanInfo.updateClanInfo = true;
            }
        }
    }

    public void Handle_GS_C_CREATE_PUBLIC_GROUP(CGS_Packet.CGS_Status_Info info, CGS_Packet.PKT_GS_C_CREATE_PUBLIC_GROUP pkt)
    {
        // The block screen is lifted before the result check, so it also goes away when the
        // request fails.
        XUIManager.ShowBlockScreen = false;
        if (!IsSuccess(info, pkt.m_result))
            return;

        XUIManager.ShowMessagePopup(eMessagePopupType.CREATE_PUBLIC_GROUP_SUCCESS);

        XUIMatching_Group.IsGroup = true;
        // The Group UI may not exist yet; in that case only the static IsGroup flag records the
        // open group.
        XUIMatching_Group mainui = XUIManager.Instance.GetUIUnit(UI_CODE.Group) as XUIMatching_Group;
        if (mainui != null)
        {
            mainui.ChangeOpenGroup(true);
        }

        // Applies the same clan-list update that other clan members get from the sync packet,
        // using the local player's own id.
        SyncPublicGroupOpen(XEntityManager.Instance.myInfo.m_accountData.m_summaryInfo.m_playerID);
    }

    public void Handle_GS_C_CLOSE_PUBLIC_GROUP(CGS_Packet.CGS_Status_Info info, CGS_Packet.PKT_GS_C_CLOSE_PUBLIC_GROUP pkt)
    {
        XUIManager.ShowBlockScreen = false;
        if (!IsSuccess(info, pkt.m_result))
            return;

        XUIManager.ShowMessagePopup(eMessagePopupType.CLOSE_PUBLIC_GROUP_SUCCESS);

        XUIMatching_Group ui = XUIManager.Instance.GetUIUnit(UI_CODE.Group) as XUIMatching_Group;
        if (ui != null)
        {
            ui.ChangeOpenGroup(false);
        }

        // When the group has a single member left, the group state is dropped and the master id
        // goes back to the local player's id.
        if (XUIMatching_Group.memberList.Count == 1)
        {
            XUIMatching_Group.IsGroup = false;
            XUIMatching_Group.masterID = XEntityManager.Instance.myInfo.m_accountData.m_summaryInfo.m_playerID;
        }

        SyncPublicGroupClose(XEntityManager.Instance.myInfo.m_accountData.m_summaryInfo.m_playerID);
    }

    /// <summary>
    /// Another clan member opened a public group; the shared open path marks that member.
    /// </summary>
    public void Handle_GS_C_SYNC_CLAN_CREATE_PUBLIC_GROUP(CGS_Packet.PKT_GS_C_SYNC_CLAN_CREATE_PUBLIC_GROUP pkt)
    {
        SyncPublicGroupOpen(pkt.m_playerInfo.m_playerID);
    }

    public void Handle_GS_C_SYNC_FRIEND_CREATE_PUBLIC_GROUP(CGS_Packet.PKT_GS_C_SYNC_FRIEND_CREATE_PUBLIC_GROUP pkt)
    {
        // Friends are found by player id. When no friend matches, nothing is stored, but the
        // refresh flags are still set.
        FriendInfo FriendPlayer = XUISocial.friendList.Find(x => x.m_playerID == pkt.m_playerInfo.m_playerID);
        if (FriendPlayer != null)
        {
            FriendPlayer.m_clanName = pkt.m_clanName;
            FriendPlayer.m_profileIcon = pkt.m_profileIcon;
            FriendPlayer.m_publicGroupMember = pkt.m_groupMemberCount;
        }
        
        XUISocial.updateFriendState = true;
        XUIMatching_Group.updateFriendList = true;
    }

    public void Handle_GS_C_SYNC_CLAN_PUBLIC_GROUP(CGS_Packet.PKT_GS_C_SYNC_CLAN_PUBLIC_GROUP pkt)
    {
        // For clan members only CLOSE changes local state; member-count changes are ignored here,
        // and opening arrives as its own create packet.
        switch (pkt.m_type)
        {
            case SYNC_PUBLIC_GROUP.CHANGE_MEMBER_COUNT:
                break;

            case SYNC_PUBLIC_GROUP.CLOSE:
                SyncPublicGroupClose(pkt.m_masterID);
                break;
        }
    }

    /// <summary>
    /// For friends, a member-count change stores the new count and CLOSE sets the count to 0. In
    /// both cases the friend and group lists are flagged for refresh.
    /// </summary>
    public void Handle_GS_C_SYNC_FRIEND_PUBLIC_GROUP(CGS_Packet.PKT_GS_C_SYNC_FRIEND_PUBLIC_GROUP pkt)
    {
        switch (pkt.m_type)
        {
            case SYNC_PUBLIC_GROUP.CHANGE_MEMBER_COUNT:
                var FriendPlayer = XUISocial.friendList.Find(x => x.m_playerID == pkt.m_masterID);
                if (FriendPlayer != null)
                {
                    FriendPlayer.m_publicGroupMember = pkt.m_groupMemberCount;
                }

                XUISocial.updateFriendState = true;
                XUIMatching_Group.updateFriendList = true;
                break;

            case SYNC_PUBLIC_GROUP.CLOSE:
                var FriendPlayer2 = XUISocial.friendList.Find(x => x.m_playerID == pkt.m_masterID);
                if (FriendPlayer2 != null)
                {
                    FriendPlayer2.m_publicGroupMember = 0;
                }

                XUISocial.updateFriendState = true;
                XUIMatching_Group.updateFriendList = true;
                break;
        }
    }

    /// <summary>
    /// A successful reply needs no local change; IsSuccess still sees any failure.
    /// </summary>
    public void Handle_GS_C_INVITE_CLAN(CGS_Packet.CGS_Status_Info info, CGS_Packet.PKT_GS_C_INVITE_CLAN pkt)
    {
        if (!IsSuccess(info, pkt.m_result))
            return;
    }

    public void Handle_GS_C_GET_INVITE_CLAN_LIST(CGS_Packet.CGS_Status_Info info, CGS_Packet.PKT_GS_C_GET_INVITE_CLAN_LIST pkt)
    {
        if (!IsSuccess(info, pkt.m_result))
            return;
    }

    public void Handle_GS_C_SYNC_INVITE_CLAN(CGS_Packet.PKT_GS_C_SYNC_INVITE_CLAN pkt)
    {
        XUIManager.ShowMessagePopup(eMessagePopupType.INVITE_CLAN);
    }

    public void Handle_GS_C_PING(CGS_Packet.PKT_GS_C_PING pkt)
    {
        GamePingManager.Receive(pkt.m_value);
    }

    /// <summary>
    /// Replaces the cached request list with the server's list. Each request that has expired, or
    /// has received as many cards as it asked for, and that belongs to the local player is claimed
    /// with a take-request. A request asking for 5 cards with 5 received is claimed even before its
    /// expiry time.
    /// </summary>
    public void Handle_GS_C_GET_REQUESTING_CARDS_LIST(CGS_Packet.CGS_Status_Info info, CGS_Packet.PKT_GS_C_GET_REQUESTING_CARDS_LIST pkt)
    {
        if (!IsSuccess(info, pkt.m_result))
            return;

        XEntityManager.Instance.requestCardInfo = pkt.m_requestingCardList;
        // Current UTC ticks are compared with each expire time's ticks. This assumes m_expireTime
        // is also in UTC.
        System.Int64 curTime = System.DateTime.UtcNow.Ticks;
        int count = pkt.m_requestingCardList.Count;
        for (int i = 0; i < count; ++i)
        {
            if (curTime >= pkt.m_requestingCardList[i].m_expireTime.Ticks || pkt.m_requestingCardList[i].m_requestCount == pkt.m_requestingCardList[i].m_receivedCount)
            {
                // Only the owner claims a finished request; other players' finished requests stay
                // in the list.
                if (pkt.m_requestingCardList[i].m_playerID == XEntityManager.Instance.myInfo.m_accountData.m_summaryInfo.m_playerID)
                    Sender.Send_TakeRequestCard();
            }
        }
        XUISocial.updateClanList = true;
    }

    public void Handle_GS_C_REQUESTING_CARD(CGS_Packet.CGS_Status_Info info, CGS_Packet.PKT_GS_C_REQUESTING_CARD pkt)
    {
        // On failure the player sees an error popup, and the next allowed request time is left
        // unchanged.
        if (!IsSuccess(info, pkt.m_result))
        {
            XUIManager.ShowMessagePopup(eMessagePopupType.CLAN_REQUEST_DONATE_ERROR);
            return;
        }
        
        XEntityManager.Instance.myInfo.m_accountData.m_nextRequestCardTime = pkt.m_nextRequestTime;
        XUIManager.ShowMessagePopup(eMessagePopupType.CLAN_REQUEST_DONATE_SUCCESS);
    }

    /// <summary>
    /// Applies a successful donation: the donated cards leave the inventory and gold and exp take
    /// the server's values. The level-up popup is shown only when the server's level differs from
    /// the local one.
    /// </summary>
    public void Handle_GS_C_DONATE_CARD(CGS_Packet.CGS_Status_Info info, CGS_Packet.PKT_GS_C_DONATE_CARD pkt)
    {
        if (!IsSuccess(info, pkt.m_result))
            return;

        XEntityManager.Instance.RemoveInventoryItem(pkt.m_itemID, pkt.m_donateCardCount);
        XEntityManager.Instance.Gold = pkt.m_gold;
        XEntityManager.Instance.Exp = pkt.m_exp;
        if (pkt.m_level != XEntityManager.Instance.Level)
        {
            XEntityManager.Instance.Level = pkt.m_level;
            XUIManager.Instance.SetVisible(UI_CODE.PopupExpUp, true);
        }
    }

    //카드 받았을때 
    public void Handle_GS_C_CARDS_RECEIVED(CGS_Packet.PKT_GS_C_CARDS_RECEIVED pkt)
    {
        XEntityManager.Instance.AddInventoryItem((ITEM_CODE)pkt.m_itemCode, pkt.m_receivedCount);
    }

    /// <summary>
    /// Adds a newly opened request from the clan to the cached list so the clan view can show it.
    /// </summary>
    public void Handle_GS_C_NEW_REQUESTING_CARD(CGS_Packet.PKT_GS_C_NEW_REQUESTING_CARD pkt)
    {
        XEntityManager.Instance.requestCardInfo.Add(pkt.m_newCard);
        XUISocial.updateClanList = true;
    }

    /// <summary>
    /// When m_close is set, the local player's own request is claimed from the server, and the take
    /// reply removes it. Anyone else's request is removed locally at once. Otherwise the donation
    /// count is added to the matching request, so 2 received plus a donation of 1 gives 3.
    /// </summary>
    public void Handle_GS_C_SYNC_CARD_RECEIVE(CGS_Packet.PKT_GS_C_SYNC_CARD_RECEIVE pkt)
    {
        if (pkt.m_close)
        {
            if (pkt.m_playerID == XEntityManager.Instance.myInfo.m_accountData.m_summaryInfo.m_playerID)
                Sender.Send_TakeRequestCard();
            else
                XEntityManager.Instance.requestCardInfo.RemoveAll(x => x.m_requestID == pkt.m_requestID);
        }
        else
        {
            for (int i = 0; i < XEntityManager.Instance.requestCardInfo.Count; ++i)
            {
                if (XEntityManager.Instance.requestCardInfo[i].m_requestID == pkt.m_requestID)
                {
                    RequestingCardInfo info = XEntityManager.Instance.requestCardInfo[i];
                    info.m_receivedCount += pkt.m_donationCount;
                    XEntityManager.Instance.requestCardInfo[i] = info;

                    break;
                }
            }
        }

        XUISocial.updateClanList = true;
    }

    /// <summary>
    /// Clears the player's active request id, adds the reward item only when the server reports at
    /// least one received card, and removes the request from the cached list.
    /// </summary>
    public void Handle_GS_C_TAKE_REQUEST_CARD(CGS_Packet.PKT_GS_C_TAKE_REQUEST_CARD pkt)
    {
        XEntityManager.Instance.myInfo.m_accountData.m_requestCardID = 0;
        if (pkt.m_receiveList != null && pkt.m_receiveList.Count > 0)
        {
            XEntityManager.Instance.InsertItem(pkt.m_item);
        }

        XEntityManager.Instance.requestCardInfo.RemoveAll(x => x.m_requestID == pkt.m_requestID);
        XUISocial.updateClanList = true;
    }

    public void Handle_GS_C_SYNC_CHAT(CGS_Packet.PKT_GS_C_SYNC_CHAT pkt)
    {
        XUIManager.Instance.uiChat.OnReceivedChat(pkt.m_type, pkt.m_senderName, pkt.m_chatMessage);
    }

    /// <summary>
    /// Replaces the member list of the clan with that id in XUISocial.clanList. The clan-info view
    /// is flagged for refresh even when that clan is not cached.
    /// </summary>
    public void Handle_GS_C_GET_TARGET_CLAN_MEMBER(CGS_Packet.CGS_Status_Info info, CGS_Packet.PKT_GS_C_GET_TARGET_CLAN_MEMBER pkt)
    {
        if (!IsSuccess(info, pkt.m_result))
            return;

        XClanInfo clan = XUISocial.clanList.Find(x => x.clanInfo.m_summary.m_clanID == pkt.m_clanID);
        if (clan != null)
        {
            clan.memberList = pkt.m_memberList;
        }

        XUISocialClanInfo.updateClanInfo = true;
    }

    /// <summary>
    /// A season end is acted on only in the lobby scene, where the client asks the server to check
    /// the season.
    /// </summary>
    public void Handle_GS_C_END_SEASON(CGS_Packet.PKT_GS_C_END_SEASON pkt)
    {
        if (XSceneManager.CurrentSceneType == eSceneType.Lobby)
            Instance.Sender.Send_CheckSeason();
    }

    public void Handle_GS_C_NEW_SEASON(CGS_Packet.PKT_GS_C_NEW_SEASON pkt)
    {
    }

    /// <summary>
    /// Prepares the box-open scene with the reward list and a season-reward box of grade
    /// PLATINUM_1, then loads that scene. The items shown come from m_getItemList, while the
    /// inventory is filled from m_itemList.
    /// </summary>
    public void Handle_GS_C_GET_SEASON_REWARD(CGS_Packet.CGS_Status_Info info, CGS_Packet.PKT_GS_C_GET_SEASON_REWARD pkt)
    {
        XUIManager.ShowBlockScreen = false;
        if (!IsSuccess(info, pkt.m_result))
            return;

        XUIBoxOpen.rewardItem = pkt.m_getItemList;
        XUIBoxOpen.boxInfo = new RewardBoxInfo();
        XUIBoxOpen.boxInfo.m_code = REWARD_CODE.SEASON_REWARD;
        XUIBoxOpen.boxInfo.m_grade = SEASONGRADE_CODE.PLATINUM_1;

        for (int i = 0; i < pkt.m_itemList.Count; ++i)
        {
            XEntityManager.Instance.InsertItem(pkt.m_itemList[i]);
        }

        // Gold and bonus gems are set to the server's final totals rather than increased by the
        // reward.
        XEntityManager.Instance.Gold = pkt.m_lastGold;
        XEntityManager.Instance.BonusGem = pkt.m_lastBonusGem;

        XSceneManager.Instance.LoadScene(eSceneType.BoxOpen, true);
    }

    public void HANDLE_GS_C_CHANGE_PROFILE_ICON(CGS_Packet.CGS_Status_Info info, CGS_Packet.PKT_GS_C_CHANGE_PROFILE_ICON pkt)
    {
        if (!IsSuccess(info, pkt.m_result))
            return;

        XEntityManager.Instance.myInfo.m_accountData.m_profileIcon = pkt.m_profileIcon;
        XUIPlayerProfile.updatePopup = true;
    }

    /// <summary>
    /// Records the room a clan member or friend is now playing in, keyed by player id. Clan members
    /// keep it in m_roomId and friends in m_viewRoomId.
    /// </summary>
    public void Handle_GS_C_SYNC_WATCH_GAME(CGS_Packet.PKT_GS_C_SYNC_WATCH_GAME pkt)
    {
        switch (pkt.m_type)
        {
            case TypeDefine.SOCIAL_TYPE.CLAN:
                for (int i = 0; i < XEntityManager.Instance.myClanInfo.memberList.Count; i++)
                {
                    if (XEntityManager.Instance.myClanInfo.memberList[i].m_playerInfo.m_playerID == pkt.m_playerID)
                    {
                        TypeDefine.ClanMemberInfo member = XEntityManager.Instance.myClanInfo.memberList[i];
                        member.m_roomId = pkt.m_roomID;
                        XEntityManager.Instance.myClanInfo.memberList[i] = member;
                        break;
                    }
                }

                XUISocialClanInfo.updateClanInfo = true;
                break;

            case TypeDefine.SOCIAL_TYPE.FRIEND:
                TypeDefine.FriendInfo friend = XUISocial.friendList.Find(x => x.m_playerID == pkt.m_playerID);
                if (friend != null)
                {
                    friend.m_viewRoomId = pkt.m_roomID;
                }

                XUISocial.updateFriendState = true;
                break;
        }
    }

    /// <summary>
    /// Clears the stored room by setting it to a newly constructed RoomId, for the clan member or
    /// friend with this player id.
    /// </summary>
    public void Handle_GS_C_SYNC_WATCH_GAME_CLOSE(CGS_Packet.PKT_GS_C_SYNC_WATCH_GAME_CLOSE pkt)
    {
        switch (pkt.m_type)
        {
            case TypeDefine.SOCIAL_TYPE.CLAN:
                for (int i = 0; i < XEntityManager.Instance.myClanInfo.memberList.Count; i++)
                {
                    if (XEntityManager.Instance.myClanInfo.memberList[i].m_playerInfo.m_playerID == pkt.m_playerID)
                    {
                        TypeDefine.ClanMemberInfo member = XEntityManager.Instance.myClanInfo.memberList[i];
                        member.m_roomId = new TypeDefine.RoomId();
                        XEntityManager.Instance.myClanInfo.memberList[i] = member;
                        break;
                    }
                }

                XUISocialClanInfo.updateClanInfo = true;
                break;

            case TypeDefine.SOCIAL_TYPE.FRIEND:
                TypeDefine.FriendInfo friend = XUISocial.friendList.Find(x => x.m_playerID == pkt.m_playerID);
                if (friend != null)
                {
                    friend.m_viewRoomId = new TypeDefine.RoomId();
                }

                XUISocial.updateFriendState = true;
                break;
        }
    }

    /// <summary>
    /// On failure, the target's stored room is cleared in both the clan list and the friend list,
    /// and both views are flagged for refresh. On success, the client prepares to join the target's
    /// room as an observer.
    /// </summary>
    public void Handle_GS_C_GET_VIEW_SERVER_INFO(CGS_Packet.CGS_Status_Info info, CGS_Packet.PKT_GS_C_GET_VIEW_SERVER_INFO pkt)
    {
        if (!IsSuccess(info, pkt.m_result))
        {
            for (int i = 0; i < XEntityManager.Instance.myClanInfo.memberList.Count; i++)
            {
                if (XEntityManager.Instance.myClanInfo.memberList[i].m_playerInfo.m_playerID == pkt.m_targetPlayerID)
                {
                    TypeDefine.ClanMemberInfo member = XEntityManager.Instance.myClanInfo.memberList[i];
                    member.m_roomId = new TypeDefine.RoomId();
                    XEntityManager.Instance.myClanInfo.memberList[i] = member;
                    break;
                }
            }

            TypeDefine.FriendInfo friend = XUISocial.friendList.Find(x => x.m_playerID == pkt.m_targetPlayerID);
            if (friend != null)
            {
                friend.m_viewRoomId = new TypeDefine.RoomId();
            }

            XUISocialClanInfo.updateClanInfo = true;
            XUISocial.updateFriendState = true;
            return;
        }

        // Both the room id and the observed player's id must be set before the host login below,
        // which sends them.
        roomID = pkt.m_roomId;
        XObserver.observerTargetID = pkt.m_targetPlayerID;

        // The old matching list is cleared before the packet's list replaces it, and the old actor
        // info is cleared as well.
        XEntityManager.Instance.nowMatchingInfo.Clear();
        XEntityManager.Instance.nowRoomActorInfo.Clear();
        XEntityManager.Instance.nowMatchingInfo = pkt.m_matchingList;

        // The team defaults to BLUE and is replaced by the observed player's team when that player
        // is in the matching list. The loop has no break, so the last matching entry wins.
        BSM_NetClient.Instance.myTeam = TypeDefine.TEAM.BLUE;
        for (int i = 0; i < XEntityManager.Instance.nowMatchingInfo.Count; ++i)
        {
            TypeDefine.ClientMatchingInfo matchInfo = XEntityManager.Instance.nowMatchingInfo[i];
            if (matchInfo.m_summaryInfo.m_playerID != XObserver.observerTargetID)
                continue;

            BSM_NetClient.Instance.myTeam = XEntityManager.Instance.nowMatchingInfo[i].m_team;
        }

        // The true argument logs in as an observer of the target player. ReconnectHost builds the
        // same flag from a non-zero observer target id.
        Instance.Sender.Send_Login_HostServer(
                                              Instance.AuthGameToken,
                                              roomID,
                                              true,
                                              pkt.m_targetPlayerID
                                              );
    }

    public void Handle_GS_C_GET_REPLAY_LIST(CGS_Packet.CGS_Status_Info info, CGS_Packet.PKT_GS_C_GET_REPLAY_LIST pkt)
    {
        if (!IsSuccess(info, pkt.m_result))
        {
            XUIManager.ShowMessagePopup(eMessagePopupType.SERVER_CONNECT_FAIL, info.ToString());
            return;
        }

        // When the list is the local player's own, it only updates the cached list and the
        // auto-save flag. For another player's list, it hides the lobby and opens the replay UI on
        // that list; the block screen is lifted only in that branch.
        if (pkt.m_playerID == XEntityManager.Instance.myInfo.m_accountData.m_summaryInfo.m_playerID)
        {
            IsReplayAutoSave = pkt.m_autoSave;
            serverReplayerInfo = pkt.m_replayList;
        }
        else
        {
            XUIManager.ShowBlockScreen = false;

            XUIBase lobby = XUIManager.Instance.GetUIUnit(UI_CODE.Lobby);

            if (lobby != null)
                lobby.SetVisible(false);

            XUIPlayerReplay ui = XUIManager.Instance.GetUIUnit(UI_CODE.PlayerReplay) as XUIPlayerReplay;
            // The replay UI is created on demand when it does not exist yet.
            if (ui == null)
            {
                ui = XUIManager.Instance.GenerateUIUnit(UI_CODE.PlayerReplay, null) as XUIPlayerReplay;
            }
            ui.SetVisible(true);
            ui.Open(pkt.m_playerID, pkt.m_replayList);
        }
    }

    public void Handle_GS_C_SAVE_REPLAY_DATA(CGS_Packet.CGS_Status_Info info, CGS_Packet.PKT_GS_C_SAVE_REPLAY_DATA pkt)
    {
        XUIManager.ShowBlockScreen = false;
        if (!IsSuccess(info, pkt.m_result))
            return;

        // Keeps at most 5 saved replays. With 5 already stored, entry 0 is removed before the new
        // one is added, so the count stays at 5.
        if (serverReplayerInfo.Count >= 5)
            serverReplayerInfo.RemoveAt(0);
        serverReplayerInfo.Add(pkt.m_info);

        XUIBase ui = XUIManager.Instance.GetUIUnit(UI_CODE.PlayerReplay);
        if (ui != null)
        {
            ui.UpdateParam();
        }
    }

    public void Handle_GS_C_CHANGE_REPLAY_AUTO_SAVE(CGS_Packet.CGS_Status_Info info, CGS_Packet.PKT_GS_C_CHANGE_REPLAY_AUTO_SAVE pkt)
    {
        XUIManager.ShowBlockScreen = false;
        if (!IsSuccess(info, pkt.m_result))
            return;

        IsReplayAutoSave = pkt.m_autoSave;

        XUIBase ui = XUIManager.Instance.GetUIUnit(UI_CODE.PlayerReplay);
        if (ui != null)
        {
            ui.UpdateParam();
        }
    }

    public void Handle_GS_C_CHANGE_REPLAY_SHARE(CGS_Packet.CGS_Status_Info info, CGS_Packet.PKT_GS_C_CHANGE_REPLAY_SHARE pkt)
    {
        XUIManager.ShowBlockScreen = false;
        if (!IsSuccess(info, pkt.m_result))
            return;

        // The slot number is used directly as the index into serverReplayerInfo. The entry is
        // copied, changed and written back.
        ReplayInfo t = serverReplayerInfo[(int)pkt.m_slot];
        t.m_share = pkt.m_shared;
        serverReplayerInfo[(int)pkt.m_slot] = t;

        XUIBase ui = XUIManager.Instance.GetUIUnit(UI_CODE.PlayerReplay);
        if (ui != null)
        {
            ui.UpdateParam();
        }
    }

    public void Handle_GS_C_DELETE_REPLAY(CGS_Packet.CGS_Status_Info info, CGS_Packet.PKT_GS_C_DELETE_REPLAY pkt)
    {
        XUIManager.ShowBlockScreen = false;
        if (!IsSuccess(info, pkt.m_result))
            return;

        // Removing a slot shifts every later slot down by one, so slot numbers above it change.
        serverReplayerInfo.RemoveAt((int)pkt.m_slot);

        XUIBase ui = XUIManager.Instance.GetUIUnit(UI_CODE.PlayerReplay);
        if (ui != null)
        {
            ui.UpdateParam();
        }
    }

    public void Handle_GS_C_SAVE_OPTION(CGS_Packet.CGS_Status_Info info, CGS_Packet.PKT_GS_C_SAVE_OPTION pkt)
    {
    }

    public void Handle_GS_C_GET_RANK_LIST(CGS_Packet.CGS_Status_Info info, CGS_Packet.PKT_GS_C_GET_RANK_LIST pkt)
    {

        XUIManager.ShowBlockScreen = false;

        if (!IsSuccess(info, pkt.m_result))
            return;

        // The whole packet is kept for the rank UI, and the lobby is hidden before the rank screen
        // is shown.
        XUIRank.rankData = pkt;
        XUIManager.Instance.SetVisible(UI_CODE.Lobby, false);
        XUIManager.Instance.SetVisible(UI_CODE.Rank, true);
    }

    public void Handle_GS_C_WAITROOM_CANCEL_READY(CGS_Packet.PKT_GS_C_WAITROOM_CANCEL_READY pkt)
    {
        // The direct cast throws if the registered unit is of another type. A null unit passes the
        // cast and is skipped.
        XUIMatching_Waiting WaitRoom = (XUIMatching_Waiting)XUIManager.Instance.GetUIUnit(UI_CODE.WaitingRoom);
        if (WaitRoom != null)
        {
            WaitRoom.SetReady(pkt.m_playerID, false);
        }
    }

    /// <summary>
    /// Stores the new clan score by copying clanInfo, changing it and assigning it back. The
    /// handler does nothing when the manager or the clan info is null.
    /// </summary>
    public void Handle_GS_C_SYNC_CLAN_SCORE_CHANGE(CGS_Packet.PKT_GS_C_SYNC_CLAN_SCORE_CHANGE pkt)
    {
        if (XEntityManager.Instance != null && XEntityManager.Instance.myClanInfo != null)
        {
            TypeDefine.ClanInfo clan = XEntityManager.Instance.myClanInfo.clanInfo;
            clan.m_score = pkt.m_score;
            XEntityManager.Instance.myClanInfo.clanInfo = clan;
        }                
    }

    public void Handle_GS_C_GET_CLAN_RANK_LIST(CGS_Packet.CGS_Status_Info info, CGS_Packet.PKT_GS_C_GET_CLAN_RANK_LIST pkt)
    {
        if (!IsSuccess(info, pkt.m_result))
            return;
    }

    /// <summary>
    /// Sets exp and level from the reply and always shows the level-up popup. The level is narrowed
    /// to Int16 for the local Level property.
    /// </summary>
    public void Handle_GS_C_GS_C_DEVELOPMENT_CHEAT_LEVEL_UP(CGS_Packet.CGS_Status_Info info, CGS_Packet.PKT_GS_C_DEVELOPMENT_CHEAT_LEVEL_UP pkt)
    {
        if (!IsSuccess(info, pkt.m_result))
            return;

        XEntityManager.Instance.Exp = pkt.m_exp;
        XEntityManager.Instance.Level = (Int16)pkt.m_level;
        XUIManager.Instance.SetVisible(UI_CODE.PopupExpUp, true);
    }

    public void Handle_GS_C_GS_C_DEVELOPMENT_CHEAT_CHANGE_ELOSCORE(CGS_Packet.CGS_Status_Info info, CGS_Packet.PKT_GS_C_DEVELOPMENT_CHEAT_CHANGE_ELOSCORE pkt)
    {
        if (!IsSuccess(info, pkt.m_result))
            return;
    }
    #endregion GameServer_Handler

    #region interface

    /// <summary>
    /// Actor id of the local player in the current room; compared with hostID by IsHost.
    /// </summary>
    public ushort myActorID
    {
        get;
        private set;
    }

    public RoomId roomID
    {
        get;
        private set;
    }

    public RoomInfo roomInfo
    {
        get;
        private set;
    }

    /// <summary>
    /// Current room state; only this class can set it.
    /// </summary>
    public ROOM_STATE roomState
    {
        get;
        private set;
    }

    public IngameResult ingameResult
    {
        get;
        private set;
    }

    public bool IsGetResult
    {
        get;
        private set;
    }

    public GameResult gameResult
    {
        get;
        private set;
    }

    /// <summary>
    /// Cleared by ReconnectHost and ResetIngame; no setter other than this class can change it.
    /// </summary>
    public bool IsAdditionMatch
    {
        get;
        private set;
    }

    public PlayerAdditionalData additionalData
    {
        get;
        private set;
    }

    public DEFINE_GAME_MODE gameMode
    {
        get;
        private set;
    }

    public GAME_TYPE gameType
    {
        get;
        private set;
    }

    public ulong matchingID
    {
        get;
        private set;
    }

    /// <summary>
    /// Unlike most of these properties, the team is publicly settable. The view-server handler also
    /// assigns it through the singleton.
    /// </summary>
    public TEAM myTeam
    {
        get;
        set;
    }

    public ushort hostID
    {
        get;
        set;
    }

    /// <summary>
    /// True only when the host actor id equals the local actor id.
    /// </summary>
    public bool IsHost
    {
        get { return hostID == myActorID; }
    }

    /// <summary>
    /// IsAdditionMatch is cleared even when the host session is already connected. In that case no
    /// login is sent. When an observer target id is set, the login is made as an observer of that
    /// player.
    /// </summary>
    public void ReconnectHost()
    {
        IsAdditionMatch = false;
        if (HostSessionConnectState)
            return;

        Sender.Send_Login_HostServer(AuthGameToken, roomID, XObserver.observerTargetID != 0, XObserver.observerTargetID);
    }

    // 게임 모드 설정
    public void SetGamemode(DEFINE_GAME_MODE newMode, TEAM teamType)
    {
        // Stores the team and the game mode together.
        myTeam = teamType;
        gameMode = newMode;
    }

    // 인게임 정보 리셋
    public void ResetIngame()
    {
        // Resets addition-match state, additional data, room id and room info to new values,
        // disconnects from the host, and marks the host session as not connected.
        IsAdditionMatch = false;
        additionalData = new PlayerAdditionalData();
        roomID = new RoomId();
        roomInfo = new RoomInfo();
        HostDisconnect();
        HostSessionConnectState = false;
    }

    /// <summary>
    /// Reports whether the actor id is in the list of actors who left. A missing list counts as no
    /// one having left.
    /// </summary>
    public bool IsLeavedAI(ushort actorID)
    {
        if (leaveActorList == null)
            return false;

        return leaveActorList.Contains(actorID);
    }
    #endregion interface
}
