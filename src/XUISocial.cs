/*
 * Drives the social screen with three tabs: clan (browse clans, or the player's own clan with its
 * chat and card requests), friends, and search. Lists of clans, friends, invites and search
 * results are kept in static fields, and public static flags mark which of them need redrawing.
 * Update polls those flags each frame and rebuilds only the tab that is showing. Every rebuild
 * destroys the previous row objects and then instantiates one prefab copy per data entry under the
 * tab's grid. Button handlers check the player's clan state before opening popups or sending
 * requests.
 */
using TypeDefine;
using System;
using System.Collections.Generic;
using UnityEngine;

public class XUISocial : XUIBase
{
    /// <summary>
    /// Like the other list properties below, the getter creates an empty list on first read, so
    /// callers never get null from it. Assigning null only lasts until the next read, which
    /// replaces it with a new empty list.
    /// </summary>
    public static List<XClanInfo> clanList
    {
        get
        {
            if (_clanList == null)
            {
                _clanList = new List<XClanInfo>();
            }
            return _clanList;
        }
        set { _clanList = value; }
    }

    public static List<FriendInfo> friendList
    {
        get
        {
            if (_friendList == null)
            {
                _friendList = new List<FriendInfo>();
            }
            return _friendList;
        }
        set { _friendList = value; }
    }

    public static List<FriendInfo> inviteFriendList
    {
        get
        {
            if (_inviteFriendList == null)
            {
                _inviteFriendList = new List<FriendInfo>();
            }
            return _inviteFriendList;
        }
        set { _inviteFriendList = value; }
    }

    public static List<XClanInfo> searchClanList
    {
        get
        {
            if (_searchClanList == null)
            {
                _searchClanList = new List<XClanInfo>();
            }
            return _searchClanList;
        }
        set { _searchClanList = value; }
    }

    public static List<CGS_Packet.PKT_GS_C_SEARCH_PLAYER> searchPlayerList
    {
        get
        {
            if (_searchPlayerList == null)
            {
                _searchPlayerList = new List<CGS_Packet.PKT_GS_C_SEARCH_PLAYER>();
            }
            return _searchPlayerList;
        }
        set { _searchPlayerList = value; }
    }

    /// <summary>
    /// Showing the screen also rebuilds it through Initialize. The top info bar is shown or hidden
    /// together with this screen.
    /// </summary>
    public override void SetVisible(bool visible)
    {
        base.SetVisible(visible);
        if (visible)
        {
            Initialize();
        }

        XUIManager.Instance.SetVisible(UI_CODE.TopMyInfo, visible);
    }

    public void Initialize()
    {
        // Resets the tier-limit popup to a single option, "1", and sets both its value and its
        // label to that option.
        socialSearch.searchClan.popupLimitTier.Clear();
        socialSearch.searchClan.popupLimitTier.AddItem(1.ToString());
        socialSearch.searchClan.txtLimitTier.text = socialSearch.searchClan.popupLimitTier.value = 1.ToString();
        // Clearing the selected clan means UpdateClan shows the panel with no clan detail until
        // the player picks a clan.
        selectClanInfo = new XClanInfo();
        UpdateClan();
    }

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	    // Each flag only triggers a rebuild while its own tab is showing (0 clan, 1 friends, 2
	    // search); otherwise it stays set until that tab is shown. If both friend flags are set on
	    // tab 1, UpdateFriend clears both, so the state refresh below is skipped in that frame.
	    if (updateClanList && selectTab == 0)
	    {
            UpdateClan();
	    }

        if (updateFriendList && selectTab == 1)
        {
            UpdateFriend();
        }

        if (updateFriendState && selectTab == 1)
        {
            UpdateFriendState();
        }

        // The search flag serves both search sub-tabs, and selectSearchTab decides which result
        // list is rebuilt.
        if (updateSearchList && selectTab == 2)
        {
            if (selectSearchTab == 0)
            {
                UpdateSearchClanList();
            }
            else
            {
                UpdateSearchPlayerList();
            }
        }
	}

    /// <summary>
    /// Destroys and forgets the row objects of the clan chat, the clan list and both friend lists.
    /// The search result rows are not touched here; each search list method clears its own rows.
    /// </summary>
    private void ClearList()
    {
        for (int i = 0; i < socialMyClan.chatList.Count; ++i )
        {
            DestroyImmediate(socialMyClan.chatList[i].gameObject);
        }
        socialMyClan.chatList.Clear();

        for (int i = 0; i < socialClan.clanList.Count; ++i )
        {
            DestroyImmediate(socialClan.clanList[i].gameObject);
        }
        socialClan.clanList.Clear();

        for (int i = 0; i < socialfriend.recvFriendList.Count; ++i)
        {
            DestroyImmediate(socialfriend.recvFriendList[i].gameObject);
        }
        socialfriend.recvFriendList.Clear();

        for (int i = 0; i < socialfriend.myFriendList.Count; ++i)
        {
            DestroyImmediate(socialfriend.myFriendList[i].gameObject);
        }
        socialfriend.myFriendList.Clear();
    }

    /// <summary>
    /// My Clan화면 업데이트
    /// </summary>
    private void UpdateMyClan()
    {
        // The active tab has its button shown and its label hidden, and the other two tabs are the
        // reverse. The own-clan panel replaces the clan browser under the clan tab.
        socialClan.tabButton.SetActive(true);
        socialfriend.tabButton.SetActive(false);
        socialSearch.tabButton.SetActive(false);

        socialClan.tabLabel.SetActive(false);
        socialfriend.tabLabel.SetActive(true);
        socialSearch.tabLabel.SetActive(true);

        socialSearch.objParent.SetActive(false);
        socialfriend.objParent.SetActive(false);
        socialMyClan.objParent.SetActive(true);
        socialClan.objParent.SetActive(false);

        // Header fields come from the player's own clan data held by the entity manager.
        XUpdateManager.SetBadgeTexture(ICON_TYPE.CLAN, XEntityManager.Instance.myClanInfo.clanInfo.m_summary.m_markIndex, socialMyClan.iconClan);
        socialMyClan.txtClanName.text = XEntityManager.Instance.myClanInfo.clanInfo.m_summary.m_clanName;
        socialMyClan.txtLeaderName.text = XEntityManager.Instance.myClanInfo.clanInfo.m_summary.m_masterInfo.m_nickname;
        socialMyClan.txtClanScore.text = XEntityManager.Instance.myClanInfo.clanInfo.m_score.ToString();
        socialMyClan.txtClanMember.text = XEntityManager.Instance.myClanInfo.clanInfo.m_currentMemberCount.ToString();
        socialMyClan.txtClanMaxMember.text = string.Format("/{0}", XEntityManager.Instance.myClanInfo.clanInfo.m_maxMemberCount);

        ClearList();

        // Chating
        Vector3 vec = Vector3.zero;
        // Rows are stacked by raising y before each row is placed: a chat row adds 98 and a
        // card-request row adds 170. For example, two chats and then one request are placed at y
        // 98, 196 and 366. Chat rows come first, then card requests.
        for (int i = 0; i < XEntityManager.Instance.myClanInfo.chatList.Count; ++i)
        {
            GameObject chatObj;
            // Only CHAT messages get a row. Every other sync type skips to the next entry without
            // instantiating anything.
            switch (XEntityManager.Instance.myClanInfo.chatList[i].m_type)
            {
                case CLAN_SYNC_TYPE.CHAT:
                    {
                        ClanSyncMessage msg = XEntityManager.Instance.myClanInfo.chatList[i];
                        // chatItem[1] is the prefab for the player's own messages and chatItem[2]
                        // for everyone else's. chatItem[0] is used for card requests below.
                        if (msg.m_sender.m_playerID == XEntityManager.Instance.myInfo.m_accountData.m_summaryInfo.m_playerID)
                        {
                            chatObj = socialMyClan.chatItem[1];
                        }
                        else
                        {
                            chatObj = socialMyClan.chatItem[2];
                        }
                        vec.y += 98.0f;
                        break;
                    }
                default:
                    continue;
            }

            GameObject obj = Instantiate(chatObj);
            obj.transform.parent = socialMyClan.chatItemList.transform;
            obj.transform.localPosition = vec;
            obj.transform.localScale = Vector3.one;
            obj.transform.localRotation = Quaternion.identity;

            XUISocialClanChatItem item = obj.GetComponent<XUISocialClanChatItem>();
            item.SetMessage(XEntityManager.Instance.myClanInfo.chatList[i]);
            socialMyClan.chatList.Add(item);
        }

        // A card request is listed only while the current UTC tick count is below its expiry ticks
        // and its received count has not reached its requested count.
        long curTime = DateTime.UtcNow.Ticks;
        // Request Card
        for (int i = 0; i < XEntityManager.Instance.requestCardInfo.Count; ++i)
        {
            if (curTime < XEntityManager.Instance.requestCardInfo[i].m_expireTime.Ticks &&
                XEntityManager.Instance.requestCardInfo[i].m_requestCount != XEntityManager.Instance.requestCardInfo[i].m_receivedCount)
            {
                // Finds the requester among the clan members. Requests whose matched member has an
                // empty nickname are skipped.
                ClanMemberInfo memberInfo = XEntityManager.Instance.myClanInfo.memberList.Find(x => x.m_playerInfo.m_playerID == XEntityManager.Instance.requestCardInfo[i].m_playerID);
                if(string.IsNullOrEmpty(memberInfo.m_playerInfo.m_nickname))
                {
                    continue;
                }

                vec.y += 170.0f;
                GameObject cardObj = Instantiate(socialMyClan.chatItem[0]);
                cardObj.transform.parent = socialMyClan.chatItemList.transform;
                cardObj.transform.localPosition = vec;
                cardObj.transform.localScale = Vector3.one;
                cardObj.transform.localRotation = Quaternion.identity;

                XUISocialClanChatItem item = cardObj.GetComponent<XUISocialClanChatItem>();
                item.SetMessage(XEntityManager.Instance.requestCardInfo[i], memberInfo);
                socialMyClan.chatList.Add(item);
            }
        }

        // After all rows are added, the scroll view is reset and its vertical drag amount is set
        // to 1, the end of its range.
        socialMyClan.chatItemList.ResetPosition();
        socialMyClan.chatItemList.SetDragAmount(0.0f, 1.0f, false);
    }

    /// <summary>
    /// Clan화면 업데이트
    /// </summary>
    public void UpdateClan()
    {
        // Sets the current tab and clears the clan flag first, so a clan rebuild asked for from
        // Update runs once per flag set.
        selectTab = 0;
        updateClanList = false;

        // A nonzero clan ID means the player already belongs to a clan, so the own-clan view is
        // drawn in place of the clan browser.
        if (XEntityManager.Instance.myClanInfo.clanInfo.m_summary.m_clanID != 0L)
        {
            UpdateMyClan();
            return;
        }

        socialClan.tabButton.SetActive(true);
        socialfriend.tabButton.SetActive(false);
        socialSearch.tabButton.SetActive(false);

        socialClan.tabLabel.SetActive(false);
        socialfriend.tabLabel.SetActive(true);
        socialSearch.tabLabel.SetActive(true);

        socialSearch.objParent.SetActive(false);
        socialfriend.objParent.SetActive(false);
        socialMyClan.objParent.SetActive(false);
        socialClan.objParent.SetActive(true);

        // objClanParent[1] holds the detail panel for a selected clan and objClanParent[0] is
        // shown when no clan with a nonzero ID is selected.
        bool visible = false;
        if (selectClanInfo.clanInfo.m_summary.m_clanID != 0L)
        {
            visible = true;
        }
        socialClan.objClanParent[0].SetActive(!visible);
        socialClan.objClanParent[1].SetActive(visible);

        if (visible)
        {
            XUpdateManager.SetBadgeTexture(ICON_TYPE.CLAN, selectClanInfo.clanInfo.m_summary.m_markIndex, socialClan.iconClan);
            socialClan.txtClanName.text = selectClanInfo.clanInfo.m_summary.m_clanName;
            socialClan.txtLeaderName.text = selectClanInfo.clanInfo.m_summary.m_masterInfo.m_nickname;
            socialClan.txtClanMember.text = selectClanInfo.clanInfo.m_currentMemberCount.ToString();
            socialClan.txtClanMaxMember.text = string.Format("/{0}", selectClanInfo.clanInfo.m_maxMemberCount);
            socialClan.txtClanType.text = selectClanInfo.clanInfo.m_isPublic ? "PUBLIC" : "PRIVATE";
            // The country code is cast to eClanLocation, and the enum member name is the text
            // shown.
            socialClan.txtClanLocation.text = ((eClanLocation)selectClanInfo.clanInfo.m_countryCode).ToString();

            // The required score is mapped to a season grade row, and the row's localized name is
            // shown. If no row matches, the label is left empty.
            GameDesignData.SEASONGRADE_Table.Row row = GameDesignDataExtend.GetSeasonTable(selectClanInfo.clanInfo.m_requireScore);
            socialClan.txtClanReqScore.text = row == null ? string.Empty : GameDesignDataExtend.GetLocalize(row.CODE);
        }

        // Rows are placed at the origin and then laid out by the grid's Reposition call. Each row
        // is set up with the flag false, and search results use true.
        ClearList();
        for (int i = 0; i < clanList.Count; ++i)
		{
            GameObject obj = Instantiate(socialClan.item);
            obj.transform.parent = socialClan.listGrid.transform;
            obj.transform.localPosition = Vector3.zero;
            obj.transform.localScale = Vector3.one;
            obj.transform.localRotation = Quaternion.identity;

            XUISocialClanItem item = obj.GetComponent<XUISocialClanItem>();
            item.SetInfo(clanList[i], false);
            socialClan.clanList.Add(item);
		}

        socialClan.itemList.ResetPosition();
        socialClan.listGrid.Reposition();
    }

    /// <summary>
    /// Friend화면 업데이트
    /// </summary>
    private void UpdateFriend()
    {
        // Both friend flags are cleared here because a full rebuild also draws the current state
        // of each friend.
        selectTab = 1;
        updateFriendList = false;
        updateFriendState = false;

        socialClan.tabButton.SetActive(false);
        socialfriend.tabButton.SetActive(true);
        socialSearch.tabButton.SetActive(false);

        socialClan.tabLabel.SetActive(true);
        socialfriend.tabLabel.SetActive(false);
        socialSearch.tabLabel.SetActive(true);

        socialSearch.objParent.SetActive(false);
        socialfriend.objParent.SetActive(true);
        socialMyClan.objParent.SetActive(false);
        socialClan.objParent.SetActive(false);

        ClearList();

        // 요청받은 친구
        socialfriend.txtRecvCount.text = inviteFriendList.Count.ToString();
        // Each received invitation gets a row from the recvItem prefab. The label above shows how
        // many there are.
        for (int i = 0; i < inviteFriendList.Count; ++i)
        {
            GameObject obj = Instantiate(socialfriend.recvItem);
            obj.transform.parent = socialfriend.recvListGrid.transform;
            obj.transform.localPosition = Vector3.zero;
            obj.transform.localScale = Vector3.one;
            obj.transform.localRotation = Quaternion.identity;

            XUISocialClanFriendItem item = obj.GetComponent<XUISocialClanFriendItem>();
            item.SetInfo(inviteFriendList[i]);
            socialfriend.recvFriendList.Add(item);
        }

        socialfriend.recvItemList.ResetPosition();
        socialfriend.recvListGrid.Reposition();

        // 내 친구 리스트
        socialfriend.txtFriendCount.text = string.Empty;
        // Both friend count labels are set to empty strings, not to a count.
        socialfriend.txtFriendMaxCount.text = string.Empty;
        for (int i = 0; i < friendList.Count; ++i)
        {
            GameObject obj = Instantiate(socialfriend.friendItem);
            obj.transform.parent = socialfriend.friendListGrid.transform;
            obj.transform.localPosition = Vector3.zero;
            obj.transform.localScale = Vector3.one;
            obj.transform.localRotation = Quaternion.identity;

            XUISocialClanFriendItem item = obj.GetComponent<XUISocialClanFriendItem>();
            item.SetInfo(friendList[i]);
            socialfriend.myFriendList.Add(item);
        }

        socialfriend.friendItemList.ResetPosition();
        socialfriend.friendListGrid.Reposition();
    }

    /// <summary>
    /// Friend State화면 업데이트
    /// </summary>
    private void UpdateFriendState()
    {
        // Refreshes only the state shown on existing friend rows, without destroying or rebuilding
        // them.
        updateFriendState = false;
        for (int i = 0; i < socialfriend.myFriendList.Count; ++i)
        {
            socialfriend.myFriendList[i].UpdateState();
        }
    }

    /// <summary>
    /// Search화면 업데이트
    /// </summary>
    /// <param name="searchTab"></param>
    private void UpdateSearch(int searchTab)
    {
        // Switches to the search tab and records which sub-tab is showing: 0 for clan search, any
        // other value for player search.
        selectTab = 2;
        updateSearchList = false;

        socialClan.tabButton.SetActive(false);
        socialfriend.tabButton.SetActive(false);
        socialSearch.tabButton.SetActive(true);

        socialClan.tabLabel.SetActive(true);
        socialfriend.tabLabel.SetActive(true);
        socialSearch.tabLabel.SetActive(false);

        socialSearch.objParent.SetActive(true);
        socialfriend.objParent.SetActive(false);
        socialMyClan.objParent.SetActive(false);
        socialClan.objParent.SetActive(false);

        selectSearchTab = searchTab;
        if(selectSearchTab == 0)
        {
            UpdateSearchClan();
        }
        else
        {
            UpdateSearchPlayer();
        }
    }

    /// <summary>
    /// Search_Clan화면 업데이트
    /// </summary>
    private void UpdateSearchClan()
    {
        // Opening the clan search clears the shared lists, empties the search text, and selects
        // the first of the two objCanPossible options.
        ClearList();

        socialSearch.searchClan.tabButton.SetActive(true);
        socialSearch.searchPlayer.tabButton.SetActive(false);

        socialSearch.searchClan.tabLabel.SetActive(false);
        socialSearch.searchPlayer.tabLabel.SetActive(true);

        socialSearch.searchClan.objParent.SetActive(true);
        socialSearch.searchPlayer.objParent.SetActive(false);

        socialSearch.searchClan.inputClan.value = string.Empty;
        socialSearch.searchClan.objCanPossible[0].SetActive(true);
        socialSearch.searchClan.objCanPossible[1].SetActive(false);
    }

    /// <summary>
    /// Search_Clan list
    /// </summary>
    public void UpdateSearchClanList()
    {
        // Rebuilds only the clan search results from searchClanList, first destroying the rows
        // left by the last search.
        updateSearchList = false;
        for (int i = 0; i < socialSearch.searchClan.clanList.Count; ++i )
        {
            DestroyImmediate(socialSearch.searchClan.clanList[i].gameObject);
        }
        socialSearch.searchClan.clanList.Clear();

        for (int i = 0; i < searchClanList.Count; ++i)
        {
            GameObject obj = Instantiate(socialSearch.searchClan.clanItem);
            obj.transform.parent = socialSearch.searchClan.listGrid.transform;
            obj.transform.localPosition = Vector3.zero;
            obj.transform.localScale = Vector3.one;
            obj.transform.localRotation = Quaternion.identity;

            XUISocialClanItem item = obj.GetComponent<XUISocialClanItem>();
            item.SetInfo(searchClanList[i], true);
            socialSearch.searchClan.clanList.Add(item);
        }

        socialSearch.searchClan.itemList.ResetPosition();
        socialSearch.searchClan.listGrid.Reposition();
    }

    /// <summary>
    /// Search_Player화면 업데이트
    /// </summary>
    private void UpdateSearchPlayer()
    {
        // Shows the player search panel and hides the clan search panel. The text field cleared
        // here is the clan search input.
        ClearList();

        socialSearch.searchClan.tabButton.SetActive(false);
        socialSearch.searchPlayer.tabButton.SetActive(true);

        socialSearch.searchClan.tabLabel.SetActive(true);
        socialSearch.searchPlayer.tabLabel.SetActive(false);

        socialSearch.searchClan.objParent.SetActive(false);
        socialSearch.searchPlayer.objParent.SetActive(true);

        socialSearch.searchClan.inputClan.value = string.Empty;
    }

    /// <summary>
    /// Search_Player list
    /// </summary>
    private void UpdateSearchPlayerList()
    {
        // Rebuilds the player search rows from searchPlayerList, with one row per search result
        // packet.
        updateSearchList = false;
        for (int i = 0; i < socialSearch.searchPlayer.playerList.Count; ++i )
        {
            DestroyImmediate(socialSearch.searchPlayer.playerList[i].gameObject);
        }
        socialSearch.searchPlayer.playerList.Clear();

        for (int i = 0; i < searchPlayerList.Count; ++i)
        {
            GameObject obj = Instantiate(socialSearch.searchPlayer.playerItem);
            obj.transform.parent = socialSearch.searchPlayer.listGrid.transform;
            obj.transform.localPosition = Vector3.zero;
            obj.transform.localScale = Vector3.one;
            obj.transform.localRotation = Quaternion.identity;

            XUISocialClanPlayerItem item = obj.GetComponent<XUISocialClanPlayerItem>();
            item.SetInfo(searchPlayerList[i]);
            socialSearch.searchPlayer.playerList.Add(item);
        }

        socialSearch.searchPlayer.itemList.ResetPosition();
        socialSearch.searchPlayer.listGrid.Reposition();
    }

    /// <summary>
    /// Hiding this screen also hides the top info bar through SetVisible. The lobby is then shown.
    /// </summary>
    public void OnClickClose()
    {
        SetVisible(false);
        XUIManager.Instance.SetVisible(UI_CODE.Lobby, true);
    }

    public override void OnClickHomeTitle()
    {
        OnClickClose();
    }

    /// <summary>
    /// The clicked object is matched against the three tab buttons. An object that matches none of
    /// them does nothing.
    /// </summary>
    public void OnClickTab(GameObject obj)
    {
        if(obj == socialClan.tabButton)
        {
            UpdateClan();
        }
        else if(obj == socialfriend.tabButton)
        {
            UpdateFriend();
        }
        else if (obj == socialSearch.tabButton)
        {
            // Reopening search passes the last selected sub-tab, so the player returns to the same
            // clan or player search view.
            UpdateSearch(selectSearchTab);
        }
    }

    /// <summary>
    /// Creating a clan is blocked when the player already has a clan or has a pending application
    /// (a nonzero apply ID). Each case shows its own message.
    /// </summary>
    public void OnClickCreateClan()
    {
        if (XEntityManager.Instance.myClanInfo.clanInfo.m_summary.m_clanID != 0L)
        {
            XUIManager.ShowMessagePopup(eMessagePopupType.ALREADY_JOINED_CLAN);
            return;
        }

        if (XEntityManager.Instance.myInfo.m_accountData.m_applyClanID != 0L)
        {
            XUIManager.ShowMessagePopup(eMessagePopupType.APPLY_CLAN_EXIST);
            return;
        }

        // The static create flag is set before the settings UI is shown, so that UI opens with the
        // flag already in place.
        XUISocialClanSetting.isCreatePopup = true;
        XUIManager.Instance.SetVisible(UI_CODE.SocialClanSetting, true);
    }

    public void OnClickClanJoin()
    {
        if (XEntityManager.Instance.myClanInfo.clanInfo.m_summary.m_clanID != 0L)
        {
            XUIManager.ShowMessagePopup(eMessagePopupType.ALREADY_JOINED_CLAN);
            return;
        }

        if (XEntityManager.Instance.myInfo.m_accountData.m_applyClanID != 0L)
        {
            XUIManager.ShowMessagePopup(eMessagePopupType.APPLY_CLAN_EXIST);
            return;
        }

        // Same checks as creating a clan; if both pass, an apply popup is shown with the selected
        // clan's ID.
        XUIManager.ShowMessagePopup(eMessagePopupType.APPLY_CLAN, selectClanInfo.clanInfo.m_summary.m_clanID);
    }

    /// <summary>
    /// Hands the selected clan to the clan info UI through its static field, then swaps to that UI.
    /// </summary>
    public void OnClickClanInfo()
	{
        XUISocialClanInfo.selectClanInfo = selectClanInfo;
        SetVisible(false);
        XUIManager.Instance.SetVisible(UI_CODE.SocialClanInfo, true);

        // Members are requested from the server only when the clan's member list is null or empty.
        // A list that already has members is reused.
        if (XUISocialClanInfo.selectClanInfo.memberList == null ||
            XUISocialClanInfo.selectClanInfo.memberList.Count == 0)
        {
            BSM_NetClient.Instance.Sender.Send_GetTargetClanMember(XUISocialClanInfo.selectClanInfo.clanInfo.m_summary.m_clanID);
        }
	}

    /// <summary>
    /// Card requests have a cooldown: before the stored next-request time, the player gets an
    /// early-request message and the selection UI is not opened.
    /// </summary>
    public void OnClickRequestCard()
    {
        long curTime = DateTime.UtcNow.Ticks;
        if (curTime < XEntityManager.Instance.myInfo.m_accountData.m_nextRequestCardTime.Ticks)
        {
            XUIManager.ShowMessagePopup(eMessagePopupType.CLAN_REQUEST_DONATE_EARLY);
            return;
        }

        XUIManager.Instance.SetVisible(UI_CODE.SelectRequest, true);
    }

    /// <summary>
    /// Same as OnClickClanInfo, but shows the player's own clan.
    /// </summary>
    public void OnClickInfo()
    {
        XUISocialClanInfo.selectClanInfo = XEntityManager.Instance.myClanInfo;
        SetVisible(false);
        XUIManager.Instance.SetVisible(UI_CODE.SocialClanInfo, true);

        if (XUISocialClanInfo.selectClanInfo.memberList == null ||
            XUISocialClanInfo.selectClanInfo.memberList.Count == 0)
        {
            BSM_NetClient.Instance.Sender.Send_GetTargetClanMember(XUISocialClanInfo.selectClanInfo.clanInfo.m_summary.m_clanID);
        }
    }

    public void OnClickAddFriend()
    {
        // Shows the leave-clan popup only when the own-clan panel is active. Otherwise the click
        // does nothing.
        if (socialMyClan.objParent.activeSelf)
        {
            XUIManager.ShowMessagePopup(eMessagePopupType.LEAVE_CLAN);
        }
    }

    public void OnClickSearchClan()
    {
        // Any space in the clan name input stops the search, and no message is shown.
        if (socialSearch.searchClan.inputClan.value.Contains(" "))
        {
            return;
        }

        // The location popup value must be an eClanLocation member name, and the member popup
        // value must parse as a byte. The tier popup value is converted to a season score.
        eClanLocation location = (eClanLocation)Enum.Parse(typeof(eClanLocation), socialSearch.searchClan.popupLocation.value);
        byte member = byte.Parse(socialSearch.searchClan.popupMember.value);
        short limitTier = GameDesignDataExtend.GetSeasonScore(socialSearch.searchClan.popupLimitTier.value);
        // The last argument is whether the second objCanPossible option is the selected one.
        BSM_NetClient.Instance.Sender.Send_SearchClan(socialSearch.searchClan.inputClan.value,
                                                        (COUNTRYCODE_CODE)(short)location,
                                                        limitTier,
                                                        member,
                                                        socialSearch.searchClan.objCanPossible[1].activeSelf);
    }

    /// <summary>
    /// Any object other than the two sub-tab buttons is ignored.
    /// </summary>
    public void OnClickSearchTab(GameObject obj)
    {
        if (socialSearch.searchClan.tabButton == obj)
        {
            UpdateSearch(0);
        }
        else if (socialSearch.searchPlayer.tabButton == obj)
        {
            UpdateSearch(1);
        }
    }

    public void OnClickAddFriendCancel()
    {
    }

    /// <summary>
    /// Each popup change handler copies the popup's current value into the matching label.
    /// </summary>
    public void OnChangeLocation()
    {
        socialSearch.searchClan.txtLocation.text = socialSearch.searchClan.popupLocation.value;
    }

    public void OnChangeMember()
    {
        socialSearch.searchClan.txtMember.text = socialSearch.searchClan.popupMember.value;
    }

    public void OnChangeLimitTier()
    {
        socialSearch.searchClan.txtLimitTier.text = socialSearch.searchClan.popupLimitTier.value;
    }

    /// <summary>
    /// Acts as a radio group: only the clicked option stays active, and all others are turned off.
    /// </summary>
    public void OnClickCanPossible(GameObject obj)
    {
        for (int i = 0; i < socialSearch.searchClan.objCanPossible.Length; ++i )
        {
            socialSearch.searchClan.objCanPossible[i].SetActive(socialSearch.searchClan.objCanPossible[i] == obj);
        }
    }

    public void OnClickSearchPlayer()
    {
		// An empty name does not send a search.
		if(string.IsNullOrEmpty(socialSearch.searchPlayer.inputName.value))
		{
			return;
		}

        // A name equal to a friend's nickname returns without sending a search.
        FriendInfo findFriend = friendList.Find(x => x.m_nickName.Equals(socialSearch.searchPlayer.inputName.value));
        if (findFriend != null)
        {
            return;
        }

        BSM_NetClient.Instance.Sender.Send_Search_Player(socialSearch.searchPlayer.inputName.value);
    }

    /// <summary>
    /// Panel groups for each tab, whose buttons, labels, grids and prefabs the update methods
    /// switch and fill.
    /// </summary>
    public XUISocialClan socialClan;
    public XUISocialMyClan socialMyClan;
    public XUISocialFriend socialfriend;
    public XUISocialSearch socialSearch;

    /// <summary>
    /// Dirty flags, one per list, that Update checks each frame. Each one is cleared by the method
    /// that redraws its list.
    /// </summary>
    public static bool updateClanList = false;
    public static bool updateFriendList = false;
    public static bool updateFriendState = false;
    public static bool updateSearchList = false;

    /// <summary>
    /// The clan picked in the browser. It is static, so it is shared across instances, and it is
    /// also passed to the clan info UI.
    /// </summary>
    public static XClanInfo selectClanInfo = new XClanInfo();

    private static List<XClanInfo> _clanList;
    private static List<FriendInfo> _friendList;
    private static List<FriendInfo> _inviteFriendList;
    private static List<XClanInfo> _searchClanList;
    private static List<CGS_Packet.PKT_GS_C_SEARCH_PLAYER> _searchPlayerList;

    /// <summary>
    /// Current tab: 0 clan, 1 friends, 2 search. NonSerialized keeps Unity from serializing this
    /// public field.
    /// </summary>
    [NonSerialized]
    public int selectTab = 0;
    int selectSearchTab = 0;
}
