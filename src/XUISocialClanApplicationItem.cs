/*
 * Shows one clan applicant row and handles its buttons. Accept and refuse send the application
 * decision only when the local player is the clan master. The profile button hides the clan info
 * UI and opens the applicant's profile in its place.
 */
using TypeDefine;
using UnityEngine;

public class XUISocialClanApplicationItem : XUIBase
{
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
    }

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

    /// <summary>
    /// 정보 셋팅
    /// </summary>
    /// <param name="member"></param>
    public void SetInfo(ClanApplicant member)
    {
        // Keeps the applicant so the button handlers can use its player ID later. The profile icon
        // is set only if that widget is present.
        selectMember = member;
        if (iconProfile != null)
        {
            XUpdateManager.SetBadgeTexture(ICON_TYPE.PROFILE, member.m_profileIcon, iconProfile);
        }

        txtNickName.text = member.m_playerInfo.m_nickname;
    }

    /// <summary>
    /// Accept
    /// </summary>
    public void OnClickAccept()
    {
        // Only the player whose ID matches the clan master's acts. Anyone else's click is ignored
        // with no message.
        if (XEntityManager.Instance.myClanInfo.clanInfo.m_summary.m_masterInfo.m_playerID != XEntityManager.Instance.myInfo.m_accountData.m_summaryInfo.m_playerID)
        {
            return;
        }

        // The block screen is turned on before the request is sent.
        XUIManager.ShowBlockScreen = true;
        BSM_NetClient.Instance.Sender.Send_ProcessClanApplication(selectMember.m_playerInfo.m_playerID, true);
    }

    /// <summary>
    /// Refuse
    /// </summary>
    public void OnClickRefuse()
    {
        if (XEntityManager.Instance.myClanInfo.clanInfo.m_summary.m_masterInfo.m_playerID != XEntityManager.Instance.myInfo.m_accountData.m_summaryInfo.m_playerID)
        {
            return;
        }

        XUIManager.ShowBlockScreen = true;
        BSM_NetClient.Instance.Sender.Send_ProcessClanApplication(selectMember.m_playerInfo.m_playerID, false);
    }

    /// <summary>
    /// 가입 신청자 Profile 뽑기
    /// </summary>
    public void OnClickMemberProfile()
    {
        XUIBase ui = null;
        // The clan info UI is deactivated directly on its GameObject rather than through
        // SetVisible.
        ui = XUIManager.Instance.GetUIUnit(UI_CODE.SocialClanInfo);
        if (ui != null)
        {
            ui.gameObject.SetActive(false);
        }

        XUIManager.Instance.SetVisible(UI_CODE.PlayerProfile, true);
        // Sets exitUI to the clan info screen before requesting the applicant's profile by player
        // ID.
        XUIPlayerProfile.exitUI = UI_CODE.SocialClanInfo;
        BSM_NetClient.Instance.Sender.Send_Get_Profile(selectMember.m_playerInfo.m_playerID);
    }

    public GameObject objOn;
    public UITexture iconProfile;
    public UILabel txtNickName;
    public UILabel txtClanName;

    ClanApplicant selectMember;
}
