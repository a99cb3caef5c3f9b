/*
 * Drives the group matching lobby: member slots of the local player's group, clan and friend lists
 * for finding players, the matching timer, and buttons that send matching, recruit and leave
 * requests. Group state sits in static fields (members, leader ID, group and public flags, game
 * type and mode, list-refresh flags), so it outlives any one screen instance. Showing the screen
 * builds a solo group led by the local player when no member list exists. Update polls the refresh
 * flags and the waiting flag each frame to redraw lists, timer and buttons.
 */
using GameDesignData;
using System.Collections.Generic;
using TypeDefine;
using UnityEngine;

/// <summary>
/// Inspector-wired parts of the clan tab. The row list is NonSerialized, so rows created at runtime
/// are not saved with the component.
/// </summary>
[System.Serializable]
public class XUIMatching_Group_Clan
{
    public GameObject tabButton;
    public UIScrollView itemList;
    public UIGrid listGrid;
    public GameObject item;
    public GameObject object_on_Disable;

    [System.NonSerialized]
    public List<XUIMatching_Group_Item> clanList = new List<XUIMatching_Group_Item>();
}

/// <summary>
/// Same layout as the clan tab, holding friend rows instead.
/// </summary>
[System.Serializable]
public class XUIMatching_Group_Friend
{
    public GameObject tabButton;
    public UIScrollView itemList;
    public UIGrid listGrid;
    public GameObject item;
    public GameObject object_on_Disable;

    [System.NonSerialized]
    public List<XUIMatching_Group_Item> friendList = new List<XUIMatching_Group_Item>();
}

/// <summary>
/// Widgets of one member slot. objEmpty, iconProfile, iconClan and iconRating may be left
/// unassigned and are then skipped.
/// </summary>
[System.Serializable]
public class XUIMatching_Group_User
{
    public GameObject objParent;
    public GameObject objEmpty;
    public GameObject objLeader;

    public UITexture iconProfile;
    public UITexture iconClan;
    public UILabel txtNickname;
    public UILabel txtClanName;
    public UITexture iconRating;
    public UILabel txtRating;
}

public class XUIMatching_Group : XUIBase
{
    /// <summary>
    /// true : 모집중 그룹, false : 일반그룹
    /// </summary>
    public static bool IsPublicGroup = false;

    /// <summary>
    /// False for a solo player and reset to false when the default solo group is built. It decides
    /// whether Back leaves a group and whether chat can open.
    /// </summary>
    public static bool IsGroup = false;

    /// <summary>
    /// True when the stored leader ID is the local player's. Building a solo group sets that ID to
    /// the local player, so a solo player counts as leader.
    /// </summary>
    public static bool IsMaster { get { return masterID == XEntityManager.Instance.myInfo.m_accountData.m_summaryInfo.m_playerID; } }
    /// <summary>
    /// Invites are allowed when solo or when leading the group.
    /// </summary>
    public static bool IsUseInvite { get { return !IsGroup || IsMaster; } }

    public GameObject DevelopObject;

    public GameObject matchingSuccessPopup;

    public UIPopupList maxPlayerPopupList;
    public UILabel labelMaxPlayer;

    public GameObject matchWaitTimeObj;
    public UILabel[] labelMatchWaitTime;

    public UILabel txtGroupScore;
    public UILabel lablePublicGroupButton;
    public UIButton matchingButton;
    public UIButton cancelButton;
    public GameObject objNoList;

    public XUIMatching_Group_User[] userList;

    public XUIMatching_Group_Clan groupClan;

    public XUIMatching_Group_Friend groupFriend;

    /// <summary>
    /// Within this class it is set only by StartMatching and StopMatching. Update reads it to run
    /// the timer and swap the match and cancel buttons.
    /// </summary>
    [HideInInspector]
    public bool IsWaitingMatching;

    private float m_waitEslapseTime;
    /// <summary>
    /// Taken from realtimeSinceStartup, so the timer is unaffected by Time.timeScale.
    /// </summary>
    private float m_waitingStartTime;

    public static long masterID;
    /// <summary>
    /// Members in slot order. When set, it must contain the local player's entry for SetMyInfo to
    /// update.
    /// </summary>
    public static List<GroupMemberInfo> memberList;
    public static TypeDefine.GAME_TYPE gameType = TypeDefine.GAME_TYPE.COMPETITION;
    public static TypeDefine.DEFINE_GAME_MODE gameMode = TypeDefine.DEFINE_GAME_MODE.TDM;

    /// <summary>
    /// Refresh requests polled by Update. Each is handled only while its own tab is the active one.
    /// </summary>
    public static bool updateClanList = false;
    public static bool updateFriendList = false;

    public override void SetVisible(bool visible)
    {
        base.SetVisible(visible);

        if (visible)
        {
            // Order matters here: SetMyInfo may create memberList, which UpdateUserInfo then
            // reads.
            SetMyInfo();
            SetInformation();
            UpdateUserInfo();

            // Opening the screen always starts on the clan tab.
            UpdateClan();

            InitVoiceChat();

            matchingSuccessPopup.SetActive(false);

            DevelopObject.SetActive(false);
        }
        else
        {
            // Hiding the screen also hides the chat window and clears its text.
            XUIManager.Instance.uiChat.SetChatVisible(false);
            XUIManager.Instance.uiChat.ClearChatText();
        }
    }

    public void SetMyInfo()
    {
        GroupMemberInfo info = null;

        // When no group is stored, a solo group holding only the local player is created, and its
        // entry is reused below.
        if (memberList == null)
        {
            info = CreateDefaltData();
        }

        ProfileInfo profileInfo = XEntityManager.Instance.GetLastProfile;

        GroupMemberInfo finfo = info;
        finfo = finfo ?? memberList.Find(x => x.m_playerID == XEntityManager.Instance.myInfo.m_accountData.m_summaryInfo.m_playerID);

        // The local entry is refreshed from the latest profile and account data, which may have
        // changed since the group was built.
        if (finfo.m_eloScore != XEntityManager.Instance.GetLastProfile.m_eloScore)
            finfo.m_eloScore = XEntityManager.Instance.GetLastProfile.m_eloScore;

        finfo.m_profileIcon = XEntityManager.Instance.myInfo.m_accountData.m_profileIcon;

        ClanInfo clanInfo = XEntityManager.Instance.myClanInfo.clanInfo;
        // Clan fields are copied only when the player has a clan.
        if (clanInfo != null)
        {
            finfo.m_clanID = clanInfo.m_summary.m_clanID;
            finfo.m_clanName = clanInfo.m_summary.m_clanName;
            finfo.m_clanMark = clanInfo.m_summary.m_markIndex;
        }
    }

    private GroupMemberInfo CreateDefaltData()
    {
        // The local player becomes leader and the member list is replaced, so any earlier group
        // data is dropped.
        masterID = XEntityManager.Instance.myInfo.m_accountData.m_summaryInfo.m_playerID;
        memberList = new List<GroupMemberInfo>();
        ProfileInfo profileInfo = XEntityManager.Instance.GetLastProfile;
        ClanInfo clanInfo = XEntityManager.Instance.myClanInfo.clanInfo;
        
        long clanID = 0;
        string clanName = string.Empty;
        int clanIdx = 0;
        // Without a clan the entry keeps ID 0, an empty name and mark 0. ID 0 later hides the clan
        // label in the slot.
        if (clanInfo != null)
        {
            clanID = clanInfo.m_summary.m_clanID;
            clanName = clanInfo.m_summary.m_clanName;
            clanIdx = clanInfo.m_summary.m_markIndex;
        }

        GroupMemberInfo MyInfo = new GroupMemberInfo(
            XEntityManager.Instance.myInfo.m_accountData.m_summaryInfo.m_playerID,
            clanID,
            XEntityManager.Instance.myInfo.m_accountData.m_summaryInfo.m_nickname,
            clanName,
            clanIdx,
            profileInfo.m_eloScore,
            XEntityManager.Instance.myInfo.m_accountData.m_profileIcon);

        memberList.Add(MyInfo);

        IsGroup = false;

        return MyInfo;
    }

    private void InitVoiceChat()
    {
        XUIManager.Instance.uiChat.InitGroupChat();
    }

    private void SetInformation()
    {
        matchWaitTimeObj.SetActive(false);

        maxPlayerPopupList.value = XEntityManager.Instance.matchMaxNum.ToString();
    }

    public int GetMaxPlayer()
    {
        int maxNum;

        if (int.TryParse(labelMaxPlayer.text, out maxNum))
        {
            // The value is rounded down to even and clamped to 2–8. "7" gives 6, "9" gives 8, and
            // "1" gives 0 and then 2. Text that does not parse also gives 2.
            maxNum = Mathf.Clamp(maxNum - maxNum % 2, 2, 8);
        }
        else
        {
            maxNum = 2;
        }

        return maxNum;
    }

    public void ShowMatchingSuccessPopup()
    {
        // The popup is activated before its tweens are collected, because GetComponentsInChildren
        // without includeInactive skips components on inactive objects.
        matchingSuccessPopup.SetActive(true);

        UITweener[] tweenList = matchingSuccessPopup.GetComponentsInChildren<UITweener>();

        for (int i = 0; i < tweenList.Length; i++)
        {
            // Each tween rewinds before playing, so the popup animates from the start every time
            // it appears.
            tweenList[i].ResetToBeginning();
            tweenList[i].PlayForward();
        }
    }

    public void OnClickMatching()
    {
        // Only the leader of a group that is not recruiting can start or stop matching.
        if (!IsMaster) return;

        if(IsPublicGroup)
        {
            return;
        }

        if (IsWaitingMatching)
        {
            // The block screen goes up before the request is sent. This method does not lower it.
            XUIManager.ShowBlockScreen = true;
            BSM_NetClient.Instance.Sender.Send_Stop_Matching();
        }
        else
        {
            XUIManager.ShowBlockScreen = true;
            XEntityManager.Instance.matchMaxNum = GetMaxPlayer();
            // Mode NONE forces a maximum of one player, overriding the popup value.
            if (gameMode == DEFINE_GAME_MODE.NONE)
            {
                XEntityManager.Instance.matchMaxNum = 1;
            }
            BSM_NetClient.Instance.Sender.Send_Start_Matching(gameType, gameMode);

        }
    }

    public void OnClickBackButton()
    {
        // Priority order: while matching, Back only stops matching, and only for the leader.
        // Otherwise a grouped player leaves the group. A solo player goes to the lobby for
        // competition, or back to the free mode picker for other game types.
        if (IsWaitingMatching)
        {
            if (IsMaster)
            {
                BSM_NetClient.Instance.Sender.Send_Stop_Matching();
            }
        }
        else if (IsGroup)
        {
            BSM_NetClient.Instance.Sender.Send_Leave_Grooup();
        }
        else
        {
            if(gameType == GAME_TYPE.COMPETITION)
            {
                XSceneManager.Instance.LoadScene(eSceneType.Lobby);
            }
            else
            {
                // The mode picker is generated and fades in over half a second while this screen
                // hides.
                XUIPopupGamemode page = (XUIManager.Instance.GenerateUIUnit(TypeDefine.UI_CODE.SelectModeFree) as XUIPopupGamemode);
                this.SetVisible(false);
                page.SetVisible(true);
                page.StartCoroutine(page.FadeIn(0.5f));
            }
        }
    }

    public override void OnClickHomeTitle()
    {
        OnClickBackButton();
    }

    public void Update()
    {
        // A flag raised while the other tab is shown stays set until its own tab is opened, and
        // that opening rebuilds the list anyway.
        if (updateClanList && groupClan.tabButton.activeSelf)
        {
            UpdateClanState();
        }

        if (updateFriendList && groupFriend.tabButton.activeSelf)
        {
            UpdateFriendState();
        }

        if (IsWaitingMatching)
        {
            // Elapsed time splits into minutes, seconds and hundredths. 125.5 s gives 2, 5 and 50,
            // shown as 02, 05 and 50. The casts apply before dividing, and D2 pads to two digits
            // but lets minutes past 99 grow wider.
            m_waitEslapseTime = Time.realtimeSinceStartup - m_waitingStartTime;

            int minute = (int)m_waitEslapseTime / 60;
            int second = (int)m_waitEslapseTime % 60;
            int mlilSecond = (int)(m_waitEslapseTime % 1f * 100f);

            // These visibility calls run every frame, so the buttons always follow
            // IsWaitingMatching.
            matchWaitTimeObj.SetActive(true);
            labelMatchWaitTime[0].text = string.Format("{0:D2}", minute);
            labelMatchWaitTime[1].text = string.Format("{0:D2}", second);
            labelMatchWaitTime[2].text = string.Format("{0:D2}", mlilSecond);

            matchingButton.gameObject.SetActive(false);
            cancelButton.gameObject.SetActive(true);
        }
        else
        {
            matchWaitTimeObj.SetActive(false);
            matchingButton.gameObject.SetActive(true);
            cancelButton.gameObject.SetActive(false);
        }
    }

    public void UpdateUserInfo()
    {
        // All slots are cleared first, so slots of members who left show as empty.
        for (int i = 0; i < userList.Length; i++)
        {
            userList[i].objParent.SetActive(false);

            if (userList[i].objEmpty != null)
            {
                userList[i].objEmpty.SetActive(true);
            }
        }

        int sumEloScore = 0;

        // memberList must be non-empty and no longer than userList, because slots are indexed
        // directly and the score divides by the count.
        for (int i = 0; i < memberList.Count; i++)
        {
            if (userList[i].iconProfile != null)
            {
                XUpdateManager.SetBadgeTexture(TypeDefine.ICON_TYPE.PROFILE, memberList[i].m_profileIcon, userList[i].iconProfile);
            }

            if (userList[i].iconClan != null)
            {
                XUpdateManager.SetBadgeTexture(TypeDefine.ICON_TYPE.CLAN, memberList[i].m_clanMark, userList[i].iconClan);
            }

            userList[i].objParent.SetActive(true);

            if (userList[i].objEmpty != null)
            {
                userList[i].objEmpty.SetActive(false);
            }

            // The leader badge shows on the entry whose ID equals masterID.
            userList[i].objLeader.SetActive(memberList[i].m_playerID == masterID);

            userList[i].txtNickname.text = memberList[i].m_nickName;
            userList[i].txtRating.text = memberList[i].m_eloScore.ToString();
            userList[i].txtClanName.gameObject.SetActive(memberList[i].m_clanID != 0);
            userList[i].txtClanName.text = memberList[i].m_clanName;
            sumEloScore += memberList[i].m_eloScore;

            if (userList[i].iconRating != null)
            {
                XUpdateManager.SetTierIcon(GameDesignDataExtend.GetSeasonTable((short)memberList[i].m_eloScore), userList[i].iconRating);
            }
        }

        // Integer average of the ratings: 1500 and 1201 give 1350.
        txtGroupScore.text = (sumEloScore / memberList.Count).ToString();
    }

    private void ClearList()
    {
        for (int i = 0; i < groupClan.clanList.Count; i++)
        {
            // DestroyImmediate removes rows at once rather than at the end of the frame, so the
            // rebuild that follows in the same call starts from an empty grid.
            DestroyImmediate(groupClan.clanList[i].gameObject);
        }

        groupClan.clanList.Clear();

        for (int i = 0; i < groupFriend.friendList.Count; i++)
        {
            DestroyImmediate(groupFriend.friendList[i].gameObject);
        }

        groupFriend.friendList.Clear();
    }

    private void UpdateClan()
    {
        // A full rebuild of the clan tab, which also covers any pending clan refresh.
        updateClanList = false;

        // The active tab shows its button and hides its object_on_Disable. The other tab gets the
        // reverse.
        groupClan.tabButton.SetActive(true);
        groupFriend.tabButton.SetActive(false);

        groupClan.object_on_Disable.SetActive(false);
        groupFriend.object_on_Disable.SetActive(true);

        // Both lists are cleared, so switching tabs also destroys the other tab's rows.
        ClearList();

        for (int i = 0; i < XEntityManager.Instance.myClanInfo.memberList.Count; i++)
        {
            // Only connected clan members other than the local player get a row.
            if (!XEntityManager.Instance.myClanInfo.memberList[i].m_connect)
            {
                continue;
            }

            ClanMemberInfo cmi = XEntityManager.Instance.myClanInfo.memberList[i];
            if (cmi.m_playerInfo.m_playerID == XEntityManager.Instance.myInfo.m_accountData.m_summaryInfo.m_playerID)
            {
                continue;
            }

            GameObject itemObj = Instantiate<GameObject>(groupClan.item);
            itemObj.transform.parent = groupClan.listGrid.transform;
            itemObj.transform.localPosition = Vector3.zero;
            itemObj.transform.localScale = Vector3.one;
            itemObj.transform.localRotation = Quaternion.identity;

            XUIMatching_Group_Item item = itemObj.GetComponent<XUIMatching_Group_Item>();
            item.SetInfo(XEntityManager.Instance.myClanInfo.memberList[i], XEntityManager.Instance.myClanInfo.clanInfo);

            groupClan.clanList.Add(item);
        }

        if (objNoList != null)
        {
            // The no-list marker is shared by both tabs and reflects whichever tab was rebuilt
            // last.
            objNoList.SetActive(groupClan.clanList.Count <= 0);
        }

        // The list scrolls back to the top before the new rows are laid out.
        groupClan.itemList.ResetPosition();
        groupClan.listGrid.Reposition();
    }

    private void UpdateClanState()
    {
        // This is an incremental clan refresh that matches rows by player ID. Existing rows are
        // updated whatever their connection state. New rows are added only for connected members
        // other than the local player, and no row is removed. The scroll position is kept.
        updateClanList = false;

        for (int i = 0; i < XEntityManager.Instance.myClanInfo.memberList.Count; i++)
        {
            XUIMatching_Group_Item item = groupClan.clanList.Find(x => x.selectMember.m_playerInfo.m_playerID == XEntityManager.Instance.myClanInfo.memberList[i].m_playerInfo.m_playerID);
            if (item != null)
            {
                item.SetInfo(XEntityManager.Instance.myClanInfo.memberList[i], XEntityManager.Instance.myClanInfo.clanInfo);
            }
            else
            {
                if (!XEntityManager.Instance.myClanInfo.memberList[i].m_connect)
                {
                    continue;
                }

                ClanMemberInfo cmi = XEntityManager.Instance.myClanInfo.memberList[i];
                if (cmi.m_playerInfo.m_playerID == XEntityManager.Instance.myInfo.m_accountData.m_summaryInfo.m_playerID)
                {
                    continue;
                }

                GameObject itemObj = Instantiate<GameObject>(groupClan.item);
                itemObj.transform.parent = groupClan.listGrid.transform;
                itemObj.transform.localPosition = Vector3.zero;
                itemObj.transform.localScale = Vector3.one;
                itemObj.transform.localRotation = Quaternion.identity;

                item = itemObj.GetComponent<XUIMatching_Group_Item>();
                item.SetInfo(XEntityManager.Instance.myClanInfo.memberList[i], XEntityManager.Instance.myClanInfo.clanInfo);

                groupClan.clanList.Add(item);
            }
        }

        groupClan.listGrid.Reposition();
    }

    private void UpdateFriend()
    {
        // The rows are cleared first, so the lookup below only finds rows added earlier in this
        // loop. A repeated player ID then updates that row instead of adding a second one.
        updateFriendList = false;

        groupClan.tabButton.SetActive(false);
        groupFriend.tabButton.SetActive(true);

        groupClan.object_on_Disable.SetActive(true);
        groupFriend.object_on_Disable.SetActive(false);

        ClearList();

        for (int i = 0; i < XUISocial.friendList.Count; i++)
        {
            XUIMatching_Group_Item item = groupFriend.friendList.Find(x => x.selectFriend.m_playerID == XUISocial.friendList[i].m_playerID);

            if(item != null)
            {
                item.SetInfo(XUISocial.friendList[i]);
            }
            else
            {
                // Only online friends get a new row.
                if (!XUISocial.friendList[i].m_onlineState)
                {
                    continue;
                }

                GameObject itemObj = Instantiate<GameObject>(groupFriend.item);
                itemObj.transform.parent = groupFriend.listGrid.transform;
                itemObj.transform.localPosition = Vector3.zero;
                itemObj.transform.localScale = Vector3.one;
                itemObj.transform.localRotation = Quaternion.identity;

                item = itemObj.GetComponent<XUIMatching_Group_Item>();
                item.SetInfo(XUISocial.friendList[i]);

                groupFriend.friendList.Add(item);
            }
        }

        if (objNoList != null)
        {
            objNoList.SetActive(groupFriend.friendList.Count <= 0);
        }

        groupFriend.itemList.ResetPosition();
        groupFriend.listGrid.Reposition();
    }

    private void UpdateFriendState()
    {
        // Unlike UpdateFriend, this rebuild does not reset the scroll position or the no-list
        // marker.
        updateFriendList = false;

        groupClan.tabButton.SetActive(false);
        groupFriend.tabButton.SetActive(true);

        groupClan.object_on_Disable.SetActive(true);
        groupFriend.object_on_Disable.SetActive(false);

        ClearList();

        for (int i = 0; i < XUISocial.friendList.Count; i++)
        {
            if (!XUISocial.friendList[i].m_onlineState)
            {
                continue;
            }

            GameObject itemObj = Instantiate<GameObject>(groupFriend.item);
            itemObj.transform.parent = groupFriend.listGrid.transform;
            itemObj.transform.localPosition = Vector3.zero;
            itemObj.transform.localScale = Vector3.one;
            itemObj.transform.localRotation = Quaternion.identity;

            XUIMatching_Group_Item item = itemObj.GetComponent<XUIMatching_Group_Item>();
            item.SetInfo(XUISocial.friendList[i]);

            groupFriend.friendList.Add(item);
        }

        groupFriend.listGrid.Reposition();
    }

    public void OnClickTab(GameObject obj)
    {
        // Any object other than the two tab buttons is ignored.
        if(obj == groupClan.tabButton)
        {
            UpdateClan();
        }
        else if(obj == groupFriend.tabButton)
        {
            UpdateFriend();
        }
    }

    public void OnClickRecruit()
    {
        // Recruiting cannot be toggled while matching or by a player who is not leader. This
        // method only sends the request; IsPublicGroup itself changes in ChangeOpenGroup.
        if (IsWaitingMatching)
        {
        
            return;
        }
        if (!IsMaster)
        {
            return;
        }

        XUIManager.ShowBlockScreen = true;

        if (!IsPublicGroup)
        {
            BSM_NetClient.Instance.Sender.Send_CreatePublicGroup();
        }
        else
        {
            BSM_NetClient.Instance.Sender.Send_ClosePublicGroup();
        }
    }

    public void OnClickChat()
    {
        // Chat opens only inside a group.
        if (IsGroup)
        {
            XUIManager.Instance.uiChat.OnClickSwitchVisible();
        }
    }

    public void OnClickReplay()
    {
    }

    public void StartMatching()
    {
        // The start time is taken from real time so Update can measure how long the wait has
        // lasted.
        IsWaitingMatching = true;
        m_waitEslapseTime = 0f;
        m_waitingStartTime = Time.realtimeSinceStartup;
    }

    public void StopMatching()
    {
        // The start time is left as it is, and the next StartMatching overwrites it.
        IsWaitingMatching = false;
        m_waitEslapseTime = 0f;
    }

    public void OnChangeMaxPlayer()
    {
        // GetMaxPlayer parses this label text, so the label must follow the popup selection.
        labelMaxPlayer.text = maxPlayerPopupList.value;
    }

    public void UpdateClanMemberInfo(long playerID, int eloScore)
    {
        // Does nothing when the player has no row in the clan list.
        XUIMatching_Group_Item item = groupClan.clanList.Find(x => x.GetPlayerID() == playerID);

        if (item != null)
        {
            item.ChangeEloScore(eloScore);
        }
    }

    public void ChangeOpenGroup(bool state)
    {
        IsPublicGroup = state;
        // The button text offers the opposite action: recruit while closed, close while
        // recruiting. Matching is disabled while recruiting, in line with the check in
        // OnClickMatching.
        lablePublicGroupButton.text = !state ? GameDesignDataExtend.GetLocalize("GROUP RECRUIT") : GameDesignDataExtend.GetLocalize("CLOSE RECRUIT");

        matchingButton.isEnabled = !state;
    }

    public void OnClickToggleRecord()
    {
    }
}
