/*
 * Draws one row of player search results from a search-player packet and opens that player's
 * profile when clicked. SetInfo keeps the packet, so UpdateState and the click handler reuse it.
 */
using UnityEngine;
using TypeDefine;

public class XUISocialClanPlayerItem : XUIBase
{
	public UITexture iconProfile;
	public UITexture iconClan;
	public UILabel txtNickName;
	public UILabel txtClanName;
	public UITexture iconRating;
	public UILabel txtRating;

	private CGS_Packet.PKT_GS_C_SEARCH_PLAYER selectPlayer;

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

	public void SetInfo(CGS_Packet.PKT_GS_C_SEARCH_PLAYER playerInfo)
	{
		selectPlayer = playerInfo;

		if(iconProfile != null)
		{
			XUpdateManager.SetBadgeTexture(ICON_TYPE.PROFILE, playerInfo.m_profileIcon, iconProfile);
		}

		txtNickName.text = playerInfo.m_playerInfo.m_nickname;

		if(iconClan != null)
		{
			XUpdateManager.SetBadgeTexture(ICON_TYPE.CLAN, playerInfo.m_clanInfo.m_markIndex, iconClan);
		}

		// The clan name shows only when the player's clan id is non-zero.
		txtClanName.gameObject.SetActive(playerInfo.m_clanInfo.m_clanID == 0 ? false : true);
		txtClanName.text = playerInfo.m_clanInfo.m_clanName;

		{
			if (iconRating != null)
			{
				// The rating is cast to short for the season table lookup that picks the tier
				// icon.
				XUpdateManager.SetTierIcon(GameDesignDataExtend.GetSeasonTable((short)playerInfo.m_eloScore), iconRating);
			}
		}

		if(txtRating != null)
		{
			txtRating.text = playerInfo.m_eloScore.ToString();
		}
	}

	/// <summary>
	/// Redraws the row from the stored packet.
	/// </summary>
	public void UpdateState()
	{
		SetInfo(selectPlayer);
	}

	/// <summary>
	/// Hides the Social screen, opens PlayerProfile returning to Social, and requests the searched
	/// player's profile.
	/// </summary>
	public void OnClickAddFriend()
	{
		XUIBase friendPopup = XUIManager.Instance.GetUIUnit(UI_CODE.Social);
		if(friendPopup != null)
		{
			friendPopup.gameObject.SetActive(false);
		}
		XUIManager.Instance.SetVisible(UI_CODE.PlayerProfile, true);
		XUIPlayerProfile.exitUI = UI_CODE.Social;
		BSM_NetClient.Instance.Sender.Send_Get_Profile(selectPlayer.m_playerInfo.m_playerID);
	}
}
