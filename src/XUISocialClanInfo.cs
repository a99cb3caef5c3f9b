/*
 * Shows one clan's details from the static selectClanInfo and builds scrollable rows for its
 * members or applicants from prefabs. Three list sections are used: index 0 for members as seen by
 * a non-leader, 1 for members as seen by the leader, and 2 for join applicants. Each rebuild first
 * destroys every row in all sections. Other code can ask for a redraw by setting updateClanInfo,
 * which Update checks every frame.
 */
using UnityEngine;
using System.Collections.Generic;
using TypeDefine;

[System.Serializable]
public class XUISocialClanInfoMamber
{
	public GameObject objParent;
	public UITexture iconClan;
	public UILabel txtClanName;
	public UILabel txtMasterName;
	public UISprite iconScore;
	public UILabel txtScore;
	public UILabel txtMember;
	public UILabel txtMaxMember;
	public UILabel txtType;
	public UILabel txtLocation;
	public UILabel txtReqScore;
}

[System.Serializable]
public class XUISocialClanInfoLeader
{
	public GameObject objParent;
	public GameObject[] tabButton;
	public GameObject[] tabLabel;
}

/// <summary>
/// One list section: a parent to toggle, a scroll view, a grid to lay rows out, and the rows
/// created at runtime, which are not serialized.
/// </summary>
[System.Serializable]
public class XUISocialClanInfoList
{
	public GameObject objParent;
	public UIScrollView itemList;
	public UIGrid listGrid;

	[System.NonSerialized]
	public List<XUISocialClanMemberItem> memberList = new List<XUISocialClanMemberItem>();
	[System.NonSerialized]
	public List<XUISocialClanApplicationItem> applicationList = new List<XUISocialClanApplicationItem>();
}

public class XUISocialClanInfo : XUIBase
{
	/// <summary>
	/// Clan shown by this popup. It is static, so other code fills it before the popup is shown or
	/// before it raises updateClanInfo.
	/// </summary>
	public static XClanInfo selectClanInfo = new XClanInfo();
	/// <summary>
	/// When set to true, the next Update rebuilds the popup once, because UpdatePopup clears the
	/// flag again.
	/// </summary>
	public static bool updateClanInfo = false;

	public XUISocialClanInfoMamber memberInfo;
	public XUISocialClanInfoLeader leaderInfo;
	public GameObject nonmemberInfo;
	public XUISocialClanInfoList[] memberItemList;

	/// <summary>
	/// Row prefabs: index 0 is the local player's own member row, 1 another member's row, and 2 an
	/// applicant row.
	/// </summary>
	public GameObject[] memberItem;

	public override void SetVisible(bool visible)
	{
		base.SetVisible(visible);
		if (visible)
		{
			Initialize();
		}
	}

	public void Initialize()
	{
		UpdatePopup();
	}

	private void Start()
	{
	}

	private void Update()
	{
		if (updateClanInfo)
		{
			UpdatePopup();
		}
	}

	/// <summary>
	/// Destroys at once the rows of every section, not just the visible one, so switching layouts
	/// leaves no stale rows behind.
	/// </summary>
	private void ClearList()
	{
		for (int i = 0; i < memberItemList.Length; i++)
		{
			for (int j = 0; j < memberItemList[i].memberList.Count; j++)
			{
				DestroyImmediate(memberItemList[i].memberList[j].gameObject);
			}
			memberItemList[i].memberList.Clear();

			for (int j = 0; j < memberItemList[i].applicationList.Count; j++)
			{
				DestroyImmediate(memberItemList[i].applicationList[j].gameObject);
			}
			memberItemList[i].applicationList.Clear();
		}
	}

	private void UpdatePopup()
	{
		// The flag is cleared before rebuilding, so a request raised during the rebuild leads to
		// one more rebuild on a later frame.
		updateClanInfo = false;
		ClearList();

		bool bLeader = false;
		// The local player counts as leader only when their player id equals the clan master's id;
		// this picks the leader or member layout below.
		if (XEntityManager.Instance.myInfo.m_accountData.m_summaryInfo.m_playerID == selectClanInfo.clanInfo.m_summary.m_masterInfo.m_playerID)
		{
			bLeader = true;
		}

		XUpdateManager.SetBadgeTexture(ICON_TYPE.CLAN, selectClanInfo.clanInfo.m_summary.m_markIndex, memberInfo.iconClan);
		memberInfo.txtClanName.text = selectClanInfo.clanInfo.m_summary.m_clanName;
		memberInfo.txtMasterName.text = selectClanInfo.clanInfo.m_summary.m_masterInfo.m_nickname;
		memberInfo.txtMember.text = selectClanInfo.clanInfo.m_currentMemberCount.ToString();
		// The maximum is written with a leading slash, e.g. 30 becomes "/30", to sit next to the
		// current count label.
		memberInfo.txtMaxMember.text = string.Format("/{0}", selectClanInfo.clanInfo.m_maxMemberCount);
		memberInfo.txtType.text = (selectClanInfo.clanInfo.m_isPublic ? "PUBLIC" : "PRIVATE");
		memberInfo.txtLocation.text = ((eClanLocation)selectClanInfo.clanInfo.m_countryCode).ToString();
		memberInfo.txtScore.text = selectClanInfo.clanInfo.m_score.ToString();
		GameDesignData.SEASONGRADE_Table.Row gradeTable = GameDesignDataExtend.GetSeasonTable(selectClanInfo.clanInfo.m_requireScore);
		// The required score is turned into a season grade and shown by its localized name; it
		// stays empty when no grade row matches.
		memberInfo.txtReqScore.text = gradeTable == null ? string.Empty : GameDesignDataExtend.GetLocalize(gradeTable.CODE);

		// In the leader layout, tab button 0 (to applicants) is shown and label 1 marks the member
		// tab as active; only section 1 is visible.
		if (bLeader)
		{
			leaderInfo.objParent.SetActive(true);
			leaderInfo.tabButton[0].SetActive(true);
			leaderInfo.tabButton[1].SetActive(false);
			leaderInfo.tabLabel[0].SetActive(false);
			leaderInfo.tabLabel[1].SetActive(true);
			memberItemList[0].objParent.SetActive(false);
			memberItemList[1].objParent.SetActive(true);
			memberItemList[2].objParent.SetActive(false);

			for (int i = 0; i < selectClanInfo.memberList.Count; i++)
			{
				ClanMemberInfo info = selectClanInfo.memberList[i];

				GameObject gameObject;
				// The local player's own row uses prefab 0, and every other member uses prefab 1.
				if(info.m_playerInfo.m_playerID == XEntityManager.Instance.myInfo.m_accountData.m_summaryInfo.m_playerID)
				{
					gameObject = Instantiate(memberItem[0]) as GameObject;
				}
				else
				{
					gameObject = Instantiate(memberItem[1]) as GameObject;
				}
				// Reset local transform so the grid's Reposition alone decides where the row sits.
				gameObject.transform.parent = memberItemList[1].listGrid.transform;
				gameObject.transform.localPosition = Vector3.zero;
				gameObject.transform.localScale = Vector3.one;
				gameObject.transform.localRotation = Quaternion.identity;
				XUISocialClanMemberItem memItem = gameObject.GetComponent<XUISocialClanMemberItem>();
				memItem.SetInfo(selectClanInfo.memberList[i], selectClanInfo.clanInfo);
				memberItemList[1].memberList.Add(memItem);
			}
			memberItemList[1].listGrid.Reposition();
			memberItemList[1].itemList.ResetPosition();
		}
		else
		{
			leaderInfo.objParent.SetActive(false);
			memberItemList[0].objParent.SetActive(true);
			memberItemList[1].objParent.SetActive(false);
			memberItemList[2].objParent.SetActive(false);

			for (int i = 0; i < selectClanInfo.memberList.Count; i++)
			{
				ClanMemberInfo info = selectClanInfo.memberList[i];
				GameObject gameObject;
				if(info.m_playerInfo.m_playerID == XEntityManager.Instance.myInfo.m_accountData.m_summaryInfo.m_playerID)
				{
					gameObject = Instantiate(memberItem[0]) as GameObject;
				}
				else
				{
					gameObject = Instantiate(memberItem[1]) as GameObject;
				}
				gameObject.transform.parent = memberItemList[0].listGrid.transform;
				gameObject.transform.localPosition = Vector3.zero;
				gameObject.transform.localScale = Vector3.one;
				gameObject.transform.localRotation = Quaternion.identity;
				XUISocialClanMemberItem memItem = gameObject.GetComponent<XUISocialClanMemberItem>();
				memItem.SetInfo(selectClanInfo.memberList[i], selectClanInfo.clanInfo);
				memberItemList[0].memberList.Add(memItem);
			}
			memberItemList[0].listGrid.Reposition();
			memberItemList[0].itemList.ResetPosition();
		}

		// The non-member panel shows only when the local player has no clan and no pending
		// application.
		bool bClan = XEntityManager.Instance.myInfo.m_accountData.m_clanID != 0 || XEntityManager.Instance.myInfo.m_accountData.m_applyClanID != 0 ? true : false;
		nonmemberInfo.SetActive(!bClan);
	}

	/// <summary>
	/// Switches the leader tabs to the applicant view and builds one row per entry in
	/// selectClanInfo.applicantList, in section 2.
	/// </summary>
	public void UpdateApplication()
	{
		ClearList();

		leaderInfo.objParent.SetActive(true);
		leaderInfo.tabButton[0].SetActive(false);
		leaderInfo.tabButton[1].SetActive(true);
		leaderInfo.tabLabel[0].SetActive(true);
		leaderInfo.tabLabel[1].SetActive(false);
		memberItemList[0].objParent.SetActive(false);
		memberItemList[1].objParent.SetActive(false);
		memberItemList[2].objParent.SetActive(true);

		for (int i = 0; i < selectClanInfo.applicantList.Count; i++)
		{
			GameObject gameObject = Instantiate(memberItem[2]) as GameObject;
			gameObject.transform.parent = memberItemList[2].listGrid.transform;
			gameObject.transform.localPosition = Vector3.zero;
			gameObject.transform.localScale = Vector3.one;
			gameObject.transform.localRotation = Quaternion.identity;
			XUISocialClanApplicationItem appItem = gameObject.GetComponent<XUISocialClanApplicationItem>();
			appItem.SetInfo(selectClanInfo.applicantList[i]);
			memberItemList[2].applicationList.Add(appItem);
		}
		memberItemList[2].listGrid.Reposition();
		memberItemList[2].itemList.ResetPosition();
	}

	public void OnClickClose()
	{
		XUIManager.Instance.SetVisible(UI_CODE.Social, true);
		SetVisible(false);
	}
	public override void OnClickHomeTitle()
	{
		OnClickClose();
	}

	/// <summary>
	/// Tab button 0 opens applicants and tab button 1 returns to members; any other object is
	/// ignored.
	/// </summary>
	public void OnClickTab(GameObject obj)
	{
		if (obj == leaderInfo.tabButton[0])
		{
			UpdateApplication();
		}
		else if (obj == leaderInfo.tabButton[1])
		{
			UpdatePopup();
		}
	}

	public void OnClickSetting()
	{
		XUISocialClanSetting.isCreatePopup = false;
		XUIManager.Instance.SetVisible(UI_CODE.SocialClanSetting, true);
	}

	public void OnClickJoin()
	{
		// Only one pending application is allowed, so an existing one shows a notice and sends
		// nothing.
		if (XEntityManager.Instance.myInfo.m_accountData.m_applyClanID != 0)
		{
			XUIManager.ShowMessagePopup(eMessagePopupType.APPLY_CLAN_EXIST);
			return;
		}

		XUIManager.ShowBlockScreen = true;
		BSM_NetClient.Instance.Sender.Send_ApplyClan(selectClanInfo.clanInfo.m_summary.m_clanID);
	}

	public void OnClickLeave()
	{
		XUIManager.ShowMessagePopup(eMessagePopupType.LEAVE_CLAN);
	}

	public void OnClickApplication()
	{
		// The applicant list is fetched at most once per 30 seconds. For example, 10 seconds after
		// the last fetch it redraws from the cached list, while after 31 seconds it sends a new
		// request and restarts the timer. That branch does not redraw here.
		if ((System.DateTime.UtcNow - XSceneLobby.refreshApplicationDelay).TotalSeconds > 30)
		{
			XUIManager.ShowBlockScreen = true;
			BSM_NetClient.Instance.Sender.Send_GetClanApplicantList();
			XSceneLobby.refreshApplicationDelay = System.DateTime.UtcNow;
		}
		else
		{
			UpdateApplication();
		}
	}
}
