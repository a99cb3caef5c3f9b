/*
 * One panel serves both creating a new clan and editing the currently selected clan, chosen by the
 * static isCreatePopup flag, which must be set before the panel is shown. Each time it becomes
 * visible, Initialize switches between the objCreate and objSetting groups and fills the inputs,
 * either from XUISocialClanInfo.selectClanInfo or from fixed defaults. The popup change handlers
 * copy the chosen value into the matching label. OnClickConfirm validates the name, hides the
 * panel and then sends either a create request or only the edit requests whose values differ from
 * the clan's current data.
 */
using UnityEngine;
using System;

public class XUISocialClanSetting : XUIBase
{
	public GameObject[] objCreate;
	public GameObject[] objSetting;
	public UITexture iconClan;
	public UIInput inputClanName;
	public UIInput inputClanDesc;
	public UIPopupList popupupMemberLimit;
	public UILabel txtMemberLimit;
	public UIPopupList popupupLocation;
	public UILabel txtLocation;
	public GameObject[] objPublic;
	public UIPopupList popupupReqScore;
	public UILabel txtReqScore;
	public UILabel txtClanLastTier;

	/// <summary>
	/// Holds the icon code of the badge on display. Only UpdateBadge sets it. Confirm compares it
	/// with the clan's mark index in edit mode and sends it as the badge in both modes.
	/// </summary>
	int selectBadgeIndex = 0;
	/// <summary>
	/// Static, so the choice carries over between openings. Initialize and OnClickConfirm both read
	/// it, and nothing here resets it.
	/// </summary>
	public static bool isCreatePopup = false;

	/// <summary>
	/// Initialize runs on every show, so edits left from an earlier opening are replaced by fresh
	/// values.
	/// </summary>
	public override void SetVisible (bool visible)
	{
		base.SetVisible (visible);
		if (visible)
			Initialize ();
	}

	public void Initialize()
	{
		// Edit mode: every field starts from the selected clan's stored data, so confirming
		// without changes sends nothing.
		if (!isCreatePopup)
		{
			for (int i = 0; i < objCreate.Length; i++)
			{
				objCreate[i].SetActive(false);
			}
			
			for (int i = 0; i < objSetting.Length; i++)
			{
				objSetting[i].SetActive(true);
			}

			// In both modes the name field stays non-interactive until OnClickNameSetting enables
			// its collider.
			inputClanName.gameObject.GetComponent<BoxCollider>().enabled = false;

			UpdateBadge((TypeDefine.ICON_CODE)XUISocialClanInfo.selectClanInfo.clanInfo.m_summary.m_markIndex);
			inputClanName.value = XUISocialClanInfo.selectClanInfo.clanInfo.m_summary.m_clanName;
			inputClanDesc.value = XUISocialClanInfo.selectClanInfo.clanInfo.m_notice;

			popupupMemberLimit.value = txtMemberLimit.text = XUISocialClanInfo.selectClanInfo.clanInfo.m_maxMemberCount.ToString();
			// Shows the eClanLocation member name for the stored country code. Confirm turns this
			// text back into the enum with Enum.Parse.
			popupupLocation.value = txtLocation.text = ((eClanLocation)XUISocialClanInfo.selectClanInfo.clanInfo.m_countryCode).ToString();
			
			// Element 0 is active for a non-public clan and element 1 for a public one. Confirm
			// reads only objPublic[1].activeSelf as isPublic.
			objPublic[0].SetActive(!XUISocialClanInfo.selectClanInfo.clanInfo.m_isPublic);
			objPublic[1].SetActive(XUISocialClanInfo.selectClanInfo.clanInfo.m_isPublic);

			popupupReqScore.Clear();
			popupupReqScore.AddItem(GameDesignDataExtend.GetLocalize(TypeDefine.SEASONGRADE_CODE.BRONZE));
			// The stored required score is mapped to its season grade row. If no row matches, both
			// the popup value and the label become empty.
			GameDesignData.SEASONGRADE_Table.Row seasonTable = GameDesignDataExtend.GetSeasonTable(XUISocialClanInfo.selectClanInfo.clanInfo.m_requireScore);
			popupupReqScore.value = txtReqScore.text = seasonTable == null ? string.Empty : GameDesignDataExtend.GetLocalize(seasonTable.CODE);
		}
		else
		{
			for (int i = 0; i < objCreate.Length; i++)
			{
				objCreate[i].SetActive(true);
			}
			
			for (int i = 0; i < objSetting.Length; i++)
			{
				objSetting[i].SetActive(false);
			}

			inputClanName.gameObject.GetComponent<BoxCollider>().enabled = false;

			UpdateBadge(TypeDefine.ICON_CODE.CLAN_DEFAULT);
			inputClanName.value = string.Empty;
			inputClanDesc.value = string.Empty;
			
			// Create defaults: a member limit of 50, and a location string that must name an
			// eClanLocation member, because Confirm passes it to Enum.Parse.
			popupupMemberLimit.value = txtMemberLimit.text = "50";
			popupupLocation.value = txtLocation.text = "KOREA";
			
			objPublic[0].SetActive(true);
			objPublic[1].SetActive(false);

			popupupReqScore.Clear();
			popupupReqScore.AddItem(GameDesignDataExtend.GetLocalize(TypeDefine.SEASONGRADE_CODE.BRONZE));
			popupupReqScore.value = txtReqScore.text = GameDesignDataExtend.GetLocalize(TypeDefine.SEASONGRADE_CODE.BRONZE);
		}
	}

	public void UpdateBadge(TypeDefine.ICON_CODE code)
	{
		this.selectBadgeIndex = (int)code;
		XUpdateManager.SetBadgeTexture(TypeDefine.ICON_TYPE.CLAN, (int)code, iconClan, true);
	}

	public void OnClickClose()
	{
		// Closing is refused while the SelectBadge UI is visible.
		if (XUIManager.Instance.GetVisible(TypeDefine.UI_CODE.SelectBadge))
			return;

		SetVisible(false);
	}

	public override void OnClickHomeTitle() {
		OnClickClose();
	}

	/// <summary>
	/// Sets the static fields on XUISelectBadge before showing it: the clan icon type, this panel
	/// as its parent, and the clan's current mark as the starting selection.
	/// </summary>
	public void OnClickClanMark()
	{
		XUISelectBadge.iconType = TypeDefine.ICON_TYPE.CLAN;
		XUISelectBadge.parentUI = this;
		XUISelectBadge.selectBadge = XTableManager.TableIcon.Get((TypeDefine.ICON_CODE)XUISocialClanInfo.selectClanInfo.clanInfo.m_summary.m_markIndex);
		XUIManager.Instance.SetVisible(TypeDefine.UI_CODE.SelectBadge, true);
	}

	public void OnClickNameSetting()
	{
		inputClanName.gameObject.GetComponent<BoxCollider>().enabled = true;
		inputClanName.SendMessage ("OnSelect", true);
	}

	/// <summary>
	/// Works like a radio group: only the clicked object stays active, and the rest of objPublic
	/// are turned off.
	/// </summary>
	public void OnClickPublic( GameObject obj )
	{
		for (int i = 0; i < objPublic.Length; i++)
		{
			objPublic[i].SetActive(objPublic[i] == obj);
		}
	}

	public void OnChangeMemberLimit()
	{
		txtMemberLimit.text = popupupMemberLimit.value;
	}

	public void OnChangeLocation()
	{
		txtLocation.text = popupupLocation.value;
	}

	public void OnChangeScore()
	{
		txtReqScore.text = popupupReqScore.value;
	}

	public void OnClickReload()
	{
		Initialize ();
	}

	public void OnClickConfirm()
	{
		eMessagePopupType mesCode;
		// An unusable name shows that message and leaves the panel open with no request sent.
		if ( !GameDesignDataExtend.IsUsableNameString(inputClanName.value, out mesCode))
		{
			XUIManager.ShowMessagePopup(mesCode);
			return;
		}

		SetVisible (false);
		inputClanName.gameObject.GetComponent<BoxCollider>().enabled = false;

		// The label holds a localized grade name, which is turned back into a score here.
		short reqSocre = GameDesignDataExtend.GetSeasonScore (popupupReqScore.value);
		short memberLimit = 0;
		bool isPublic =  objPublic[1].activeSelf;
		eClanLocation location = (eClanLocation)Enum.Parse (typeof(eClanLocation), popupupLocation.value);
		bool isModify = false;
		// If the text does not parse, memberLimit ends up 0. The edit request later casts it to
		// byte, so 50 is sent as 50.
		short.TryParse ( popupupMemberLimit.value, out memberLimit );

		// Edit mode sends all five config values in one request when any of them differs. The
		// notice is sent separately and only when its text changed, so editing only the
		// description sends only the notice. Create mode sends name, badge, limit, visibility and
		// location in one request.
		if ( !isCreatePopup )
		{
			/////////////////////////////////////////
			/// 클랜 정보 변경 패킷
			/// isPublic : 클랜 일반/비공(G2C_REP_CLAN_INFO::m_isPublic)
			/// memberLimit : 클랜 최대 인원 수치(G2C_REP_CLAN_INFO::m_maxMemberCount)
			/// reqSocre : 클랜 요구 점수(G2C_REP_CLAN_INFO::m_requireScore)
			/// selectBadgeIndex : 클랜 배지 고유번호(G2C_REP_CLAN_INFO::m_summary.m_markIndex)
			/// location : 지역(G2C_REP_CLAN_INFO::m_countryCode) ※ 국가코드
			if (XUISocialClanInfo.selectClanInfo.clanInfo.m_summary.m_markIndex != selectBadgeIndex) {
				isModify = true;
			}
			
			if (XUISocialClanInfo.selectClanInfo.clanInfo.m_isPublic != isPublic) {
				isModify = true;
			}
			
			if (XUISocialClanInfo.selectClanInfo.clanInfo.m_countryCode != (short)location) {
				isModify = true;
			}
			
			if (XUISocialClanInfo.selectClanInfo.clanInfo.m_requireScore != reqSocre) {
				isModify = true;
			}
			
			if (XUISocialClanInfo.selectClanInfo.clanInfo.m_maxMemberCount != memberLimit) {
				isModify = true;
			}
			
			if (isModify) {
				// The location goes through short and int casts, so its eClanLocation numeric
				// value is sent as the country code.
				BSM_NetClient.Instance.Sender.Send_ChangeClanConfig( isPublic, (byte)memberLimit, reqSocre, (short)selectBadgeIndex, (TypeDefine.COUNTRYCODE_CODE)(int)(short)location);
			}
			
			if (!inputClanDesc.value.Equals(XUISocialClanInfo.selectClanInfo.clanInfo.m_notice)) {
				BSM_NetClient.Instance.Sender.Send_UpdateClanNotice(inputClanDesc.value);
			}
			/////////////////////////////////////////
		}
		else
		{
			/////////////////////////////////////////
			/// 클랜 생성 요청 패킷
			/// isPublic : 클랜 일반/비공(G2C_REP_CLAN_INFO::m_isPublic)
			/// memberLimit : 클랜 최대 인원 수치(G2C_REP_CLAN_INFO::m_maxMemberCount)
			/// selectBadgeIndex : 클랜 배지 고유번호(ICON_CODE)
			/// location : 지역(G2C_REP_CLAN_INFO::m_countryCode) ※ 국가코드
			BSM_NetClient.Instance.Sender.Send_CreateClan(inputClanName.value, selectBadgeIndex, memberLimit, isPublic, (TypeDefine.COUNTRYCODE_CODE)(int)(short)location);
			/////////////////////////////////////////
		}
	}
}
