/*
 * Draws one friend row of the social list from a FriendInfo and turns its buttons into popups,
 * network requests or a switch to the profile screen. SetInfo keeps the friend it was given, so
 * UpdateState and every click handler act on that same record. Optional widgets are skipped when
 * left unassigned.
 */
using UnityEngine;
using TypeDefine;
using GameDesignData;

public class XUISocialClanFriendItem : XUIBase
{
	public GameObject[] objOnOff;
	public UITexture iconProfile;
	public UITexture iconClan;
	public UILabel txtNickName;
	public UILabel txtClanName;
	public UITexture iconRating;
	public UILabel txtRating;
	public GameObject btnGroup;
	public GameObject btnObserver;
	public UILabel txtGroupMember;
	public UILabel txtGroupMaxMember;

	private FriendInfo selectFriend;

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

	public void SetInfo(FriendInfo friendInfo)
	{
		selectFriend = friendInfo;

		if(iconProfile != null)
		{
			XUpdateManager.SetBadgeTexture(ICON_TYPE.PROFILE, friendInfo.m_profileIcon, iconProfile);
		}

		txtNickName.text = friendInfo.m_nickName;

		if(iconClan != null)
		{
			XUpdateManager.SetBadgeTexture(ICON_TYPE.CLAN, friendInfo.m_clanMark, iconClan);
		}

		// The clan name label shows only when the friend has a non-zero clan id, so players
		// without a clan show no clan text.
		txtClanName.gameObject.SetActive(friendInfo.m_clanID == 0 ? false : true);
		txtClanName.text = friendInfo.m_clanName;

		if(iconRating != null)
		{
			// The rating is cast to short before the season table lookup, and the resulting tier
			// row picks the icon.
			XUpdateManager.SetTierIcon(GameDesignDataExtend.GetSeasonTable((short)friendInfo.m_eloScore), iconRating);
		}

		if(txtRating != null)
		{
			txtRating.text = friendInfo.m_eloScore.ToString();
		}
		if(btnGroup != null)
		{
			// The group button shows only when the friend has at least one public group member;
			// the label shows that count.
			btnGroup.SetActive(friendInfo.m_publicGroupMember > 0);

			txtGroupMember.text = friendInfo.m_publicGroupMember.ToString();
		}
		if(btnObserver != null)
		{
			// Observe is offered only when the group button ended up hidden and the friend is in a
			// room with a non-zero id, so the two buttons never show together.
			btnObserver.SetActive(!btnGroup.activeSelf && friendInfo.m_viewRoomId.m_id != 0 ? true : false);
		}

		// Expects exactly two objects: index 0 is shown while the friend is online and index 1
		// while offline. Any other array length leaves both untouched.
		if(objOnOff != null && objOnOff.Length == 2)
		{
			objOnOff[0].SetActive(friendInfo.m_onlineState);
			objOnOff[1].SetActive(!friendInfo.m_onlineState);
		}
	}

	public void UpdateState()
	{
		// Redraws the row from the stored friend, so widgets refresh after that record's fields
		// change.
		SetInfo(selectFriend);
	}

	public void OnClickJoinGroup()
	{
		XUIManager.ShowMessagePopup(eMessagePopupType.INVITE_PUBLIC_GROUP, selectFriend.m_playerID, selectFriend.m_nickName);
	}

	public void OnClickObserver()
	{
		XUIManager.ShowMessagePopup(eMessagePopupType.JOIN_OBSERVER, selectFriend.m_playerID, selectFriend.m_viewRoomId, selectFriend.m_nickName);
	}

	public void OnClickAcceptFriend()
	{
		BSM_NetClient.Instance.Sender.Send_InviteAnswerFriend(selectFriend.m_playerID, true);
	}

	public void OnClickRefuseFriend()
	{
		BSM_NetClient.Instance.Sender.Send_InviteAnswerFriend(selectFriend.m_playerID, false);
	}

	/// <summary>
	/// Hides the Social screen and opens PlayerProfile with Social set as its return screen, then
	/// requests this friend's profile from the server.
	/// </summary>
	public void OnClickFriendProfile()
	{
		XUIBase friendPopup = XUIManager.Instance.GetUIUnit(UI_CODE.Social);
		if(friendPopup != null)
		{
			friendPopup.gameObject.SetActive(false);
		}
		XUIManager.Instance.SetVisible(UI_CODE.PlayerProfile, true);
		XUIPlayerProfile.exitUI = UI_CODE.Social;
		BSM_NetClient.Instance.Sender.Send_Get_Profile(selectFriend.m_playerID);
	}
}
