/*
 * Fills one list row for either a clan member or a friend and turns its button clicks into group
 * popups. Either SetInfo overload caches its source record, and the click handlers later read the
 * player ID and nickname from it, using the friend record whenever one is set. The row shows an
 * add-to-group button, or a join button with a count when the player's public group count is above
 * zero.
 */
using UnityEngine;
using TypeDefine;
using GameDesignData;
using System;
public class XUIMatching_Group_Item : XUIBase
{
    public UITexture iconProfile;
    public UILabel txtName;
    public UILabel txtClanName;
    public UITexture iconTier;
    public UILabel txtTier;

    public GameObject btnAddGroup;
    public GameObject btnPublicGruop;
    public UILabel txtMember;

    // for catch member list
    [NonSerialized]
    public ClanMemberInfo selectMember;
    // for catch friend list
    [NonSerialized]
    public FriendInfo selectFriend;


    public override void SetVisible(bool visible)
    {
        base.SetVisible(visible);

        if (visible)
            Initialize();
    }

    public void Initialize()
    {
    }

    /// <summary>
    /// for catch member list
    /// </summary>
    public void SetInfo(ClanMemberInfo member, ClanInfo clanInfo)
    {
        // Cached so OnClickAddGroup, OnClickJoinGroup and GetPlayerID can read this member's ID
        // and nickname later.
        selectMember = member;

        if (iconProfile != null)
            XUpdateManager.SetBadgeTexture(ICON_TYPE.PROFILE, member.m_profileIcon, iconProfile);

        txtName.text = member.m_playerInfo.m_nickname;

        // A clan ID of 0 hides the clan label, though the name is still assigned to it.
        txtClanName.gameObject.SetActive(clanInfo.m_summary.m_clanID != 0);
        txtClanName.text = clanInfo.m_summary.m_clanName;

        txtTier.text = member.m_eloScore.ToString();

        // A positive count swaps the add button for the join button and shows the count, so 3
        // shows "3"; zero or less shows only the add button.
        if (member.m_publicGroupCount > 0)
        {
            btnAddGroup.SetActive(false);
            btnPublicGruop.SetActive(true);
            txtMember.text = member.m_publicGroupCount.ToString();
        }
        else
        {
            btnAddGroup.SetActive(true);
            btnPublicGruop.SetActive(false);
        }
    }

    /// <summary>
    /// for catch friend list
    /// </summary>
    public void SetInfo(FriendInfo friend)
    {
        // Once set, the click handlers use this friend instead of any member record.
        selectFriend = friend;

        if (iconProfile != null)
            XUpdateManager.SetBadgeTexture(ICON_TYPE.PROFILE, friend.m_profileIcon, iconProfile);

        txtName.text = friend.m_nickName;
        txtClanName.text = friend.m_clanName;

        txtTier.text = friend.m_eloScore.ToString(); ;

        if (friend.m_publicGroupMember > 0)
        {
            btnAddGroup.SetActive(false);
            btnPublicGruop.SetActive(true);
            txtMember.text = friend.m_publicGroupMember.ToString(); ;
        }
        else
        {
            btnAddGroup.SetActive(true);
            btnPublicGruop.SetActive(false);
        }
    }

    public void OnClickAddGroup()
    {
        // Invites are gated by a static flag on XUIMatching_Group, so the click does nothing while
        // it is off.
        if (!XUIMatching_Group.IsUseInvite)
            return;

        long playerId;
        string nickName = string.Empty;

        // A null friend means the row was filled from the clan member list.
        if (selectFriend == null)
        {
            playerId = selectMember.m_playerInfo.m_playerID;
            nickName = selectMember.m_playerInfo.m_nickname;
        }
        else
        {
            playerId = selectFriend.m_playerID;
            nickName = selectFriend.m_nickName;
        }

        // 초대 팝업 띄우기
        for (int i = 0; i < XUIMatching_Group.memberList.Count; ++i)
        {
            if (XUIMatching_Group.memberList[i].m_playerID == playerId)
                return;
        }

        XUIManager.ShowMessagePopup(eMessagePopupType.INVITE_GROUP, playerId, nickName);
    }

    /// <summary>
    /// Reads only the member record set by the clan-member SetInfo overload.
    /// </summary>
    public long GetPlayerID()
    {
        return selectMember.m_playerInfo.m_playerID;
    }

    public void ChangeEloScore(int eloScore)
    {
        txtTier.text = eloScore.ToString();
    }

    public void OnClickJoinGroup()
    {
        // While the player is already in a group the click is ignored.
        if (XUIMatching_Group.IsGroup)
            return;

        long playerId;
        string nickName = string.Empty;

        if (selectFriend == null)
        {
            playerId = selectMember.m_playerInfo.m_playerID;
            nickName = selectMember.m_playerInfo.m_nickname;
        }
        else
        {
            playerId = selectFriend.m_playerID;
            nickName = selectFriend.m_nickName;
        }

        XUIManager.ShowMessagePopup(eMessagePopupType.INVITE_PUBLIC_GROUP, playerId, nickName);
    }
}
