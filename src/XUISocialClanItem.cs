/*
 * Draws one clan row in a clan list and handles its join button. The same row serves two cases,
 * set through SetInfo: a search result sends an apply popup, and otherwise the click passes the
 * clan to the social screen through static fields.
 */
using UnityEngine;
using TypeDefine;
using GameDesignData;

[System.Serializable]
public class XUISocialClanItemMember
{
	public GameObject objMember;
	public UILabel txtClanMember;
	public UILabel txtClanMaxMember;
}

public class XUISocialClanItem : XUIBase
{
	public UITexture iconClan;
	public UILabel txtClanName;
	public UILabel txtClanLeader;
	public XUISocialClanItemMember[] clanMember;
	public UITexture iconClanRating;
	public UILabel txtClanRating;

	private XClanInfo selectClan;
	private bool isSearch;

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

	private void Start()
	{
	}

	private void Update()
	{
	}

	/// <summary>
	/// Stores the clan and whether the row comes from a search, which is later read by OnClickJoin.
	/// </summary>
	public void SetInfo(XClanInfo info, bool bSearch = false)
	{
		selectClan = info;
		isSearch = bSearch;

		if(iconClan != null)
		{
			XUpdateManager.SetBadgeTexture(ICON_TYPE.CLAN, info.clanInfo.m_summary.m_markIndex, iconClan);
		}
		txtClanName.text = info.clanInfo.m_summary.m_clanName;
		txtClanLeader.text = info.clanInfo.m_summary.m_masterInfo.m_nickname;

		// Only the first member slot is used. It is made visible with both count labels blanked.
		clanMember[0].objMember.SetActive(true);
		clanMember[0].txtClanMaxMember.text = string.Empty;
		clanMember[0].txtClanMember.text = string.Empty;

		txtClanRating.text = info.clanInfo.m_score.ToString();
	}

	/// <summary>
	/// From a search it opens the apply popup with the clan id. Otherwise it sets
	/// XUISocial.selectClanInfo and raises XUISocial.updateClanList, leaving the reaction to that
	/// screen.
	/// </summary>
	public void OnClickJoin()
	{
		if (isSearch)
		{
			XUIManager.ShowMessagePopup(eMessagePopupType.APPLY_CLAN, selectClan.clanInfo.m_summary.m_clanID);
		}
		else
		{
			XUISocial.selectClanInfo = selectClan;
			XUISocial.updateClanList = true;
		}
	}
}
