/*
 * Draws one member row of a clan's member list and handles its buttons for group invite,
 * observing, removing a member and viewing a profile. SetInfo keeps the member record, which every
 * click handler then reads. The local player's own row uses local account data where the record
 * may differ.
 */
using UnityEngine;
using TypeDefine;
using GameDesignData;

public class XUISocialClanMemberItem : XUIBase
{
	public GameObject[] objOnOff;
	public UITexture iconProfile;
	public UILabel txtNickName;
	public UILabel txtClanName;
	public UITexture iconRating;
	public UILabel txtRating;
	public GameObject btnGroup;
	public GameObject btnObserver;
	public UILabel txtGroupMember;
	public UILabel txtGroupMaxMember;

	private ClanMemberInfo memberInfo;

	public override void SetVisible(bool visible)
	{
		base.SetVisible(visible);

		if(visible)
		{
			Initialize();
		}
	}

	public void Initialize()
	{
	}

	public void SetInfo(ClanMemberInfo member, ClanInfo clanInfo)
	{
		memberInfo = member;
		txtNickName.text = member.m_playerInfo.m_nickname;
		txtClanName.text = clanInfo.m_summary.m_clanName;
		txtRating.text = member.m_eloScore.ToString();

		if (iconRating != null)
		{
			XUpdateManager.SetTierIcon(GameDesignDataExtend.GetSeasonTable((short)member.m_eloScore), iconRating);
		}

		// For the local player's row the icon comes from their own account data rather than the
		// member record.
		short profileIcon = member.m_playerInfo.m_playerID == XEntityManager.Instance.myInfo.m_accountData.m_summaryInfo.m_playerID ?
							XEntityManager.Instance.myInfo.m_accountData.m_profileIcon : member.m_profileIcon;
		if(iconProfile != null)
		{
			XUpdateManager.SetBadgeTexture(ICON_TYPE.PROFILE, profileIcon, iconProfile);
		}

		// Online state: the local player is always shown online, while other players are shown
		// offline, unless this is the player's own clan. In that case the record's m_connect flag
		// decides for everyone, including the local player.
		bool isConnect = member.m_playerInfo.m_playerID == XEntityManager.Instance.myInfo.m_accountData.m_summaryInfo.m_playerID ? true : false;
		if(clanInfo.m_summary.m_clanID == XEntityManager.Instance.myClanInfo.clanInfo.m_summary.m_clanID)
		{
			isConnect = member.m_connect;
		}

		if(btnGroup != null)
		{
			btnGroup.SetActive(member.m_publicGroupCount > 0);

			txtGroupMember.text = member.m_publicGroupCount.ToString();
		}
		if(btnObserver != null)
		{
			// Observe shows only when the group button is hidden and the member's room id is
			// non-zero.
			btnObserver.SetActive(!btnGroup.activeSelf && member.m_roomId.m_id != 0 ? true : false);
		}

		if(objOnOff != null && objOnOff.Length == 2)
		{
			objOnOff[0].SetActive(isConnect);
			objOnOff[1].SetActive(!isConnect);
		}
	}

	public void OnClickJoinGroup()
	{
		XUIManager.ShowMessagePopup(eMessagePopupType.INVITE_PUBLIC_GROUP, memberInfo.m_playerInfo.m_playerID, memberInfo.m_playerInfo.m_nickname);
	}

	public void OnClickObserver()
	{
		XUIManager.ShowMessagePopup(eMessagePopupType.JOIN_OBSERVER, memberInfo.m_playerInfo.m_playerID, memberInfo.m_roomId, memberInfo.m_playerInfo.m_nickname);
	}

	public void OnClickWithdrow()
	{
		// Only owner or co-owner authority may remove a member; anyone else's click does nothing.
		if (XEntityManager.Instance.myMemberInfo.m_authority != (int)TypeDefine.CLAN_AUTHORITY.OWNER &&
			XEntityManager.Instance.myMemberInfo.m_authority != (int)TypeDefine.CLAN_AUTHORITY.CO_OWNER)
			return;

		BSM_NetClient.Instance.Sender.Send_WithdrawClan(memberInfo.m_playerInfo.m_playerID);
	}

	public void OnClickMemberProfile()
	{
		// Hides the clan info screen, opens PlayerProfile with SocialClanInfo set as its return
		// screen, then requests the member's profile.
		XUIBase friendPopup = XUIManager.Instance.GetUIUnit(UI_CODE.SocialClanInfo);
		if(friendPopup != null)
		{
			friendPopup.gameObject.SetActive(false);
		}
		XUIManager.Instance.SetVisible(UI_CODE.PlayerProfile, true);
		XUIPlayerProfile.exitUI = UI_CODE.SocialClanInfo;
		BSM_NetClient.Instance.Sender.Send_Get_Profile(memberInfo.m_playerInfo.m_playerID);
	}
}
