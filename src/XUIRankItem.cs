/*
 * One row of the rank list, filled either from a ranker record or from the signed-in player's own
 * data. SetInfo stores the ranker record, which OnClickRank later uses to request that player's
 * profile. SetMyInfo fills the same labels from the entity manager and the last profile instead.
 * Both methods finish by flagging every child UITable to reposition, so the layout follows the new
 * text.
 */
using UnityEngine;
using TypeDefine;
using GameDesignData;
using CGS_Packet;

public class XUIRankItem : XUIBase
{
	[Tooltip("랭크표시부분")]
	public UILabel txtRank;
	[Tooltip("유저 이미지")]
	public UITexture imgProfileIcon;
	[Tooltip("클랜 이미지")]
	public UITexture imgClanIcon;
	[Tooltip("유저 이름")]
	public UILabel txtName;
	[Tooltip("클랜 이름")]
	public UILabel txtClan;
	[Tooltip("점수")]
	public UILabel txtTierScore;
	[Tooltip("점수 옆에 표시할 이미지")]
	public UITexture imgTierIcon;
	[Tooltip("배경 이미지, 내 정보를 요청했을때. 켜주어도 된다.")]
	public GameObject objMyBG;

	/// <summary> 부여받은 랭킹 정보 객체 </summary>
	private TopRankInfo rankInfo;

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

	void Start()
	{

	}

	void Update()
	{

	}

	/// <summary>
	/// 해당 객체가 클릭됬을때 동작하는 함수, 현재 전적보기 버튼이 노출되고 있는 상태이다.
	/// </summary>
	public void OnClickRank()
	{
		// The rank panel's object is hidden directly, the profile is shown, and Rank is stored as
		// the profile's exitUI before the profile request is sent.
		XUIBase ui = XUIManager.Instance.GetUIUnit(TypeDefine.UI_CODE.Rank);
		if ( ui != null )
		{
			ui.gameObject.SetActive(false);
		}
		XUIManager.Instance.SetVisible(UI_CODE.PlayerProfile, true);
		XUIPlayerProfile.exitUI = UI_CODE.Rank;
		BSM_NetClient.Instance.Sender.Send_Get_Profile(this.rankInfo.m_playerID);
	}

	/// <summary>
	///	랭이 정보를 넘겨주면, 정보를 오브젝트에 배치 시켜줍니다. 
	/// </summary>
	/// <param name="info">랭커 정보</param>
	public void SetInfo(TopRankInfo info)
    {
        this.rankInfo = info;
        if (this.txtRank != null)
        {
            this.txtRank.text = info.m_EloRank.ToString();
        }
        XUpdateManager.SetBadgeTexture(ICON_TYPE.PROFILE, info.m_profileIcon, this.imgProfileIcon);
        XUpdateManager.SetBadgeTexture(ICON_TYPE.CLAN, info.m_clanMark, this.imgClanIcon);

        this.txtName.text = info.m_name;
        // The clan label is hidden when the clan ID is 0, but its text is still set.
        this.txtClan.gameObject.SetActive(info.m_clanID != 0);
        this.txtClan.text = info.m_clanName;

        this.txtTierScore.text = info.m_EloScore.ToString();
        // The score is cast to short to look up its season tier row.
        XUpdateManager.SetTierIcon(GameDesignDataExtend.GetSeasonTable((short)info.m_EloScore), this.imgTierIcon);
        if (this.objMyBG != null)
        {
            // Only the signed-in player's row gets the background. XUIRank.MoveScrollList scrolls
            // to the first row that has it active.
            this.objMyBG.SetActive(info.m_playerID == XEntityManager.Instance.myInfo.m_accountData.m_summaryInfo.m_playerID);
        }
        // 데이터 넣어주고 Refresh
        UITable[] tables = this.gameObject.GetComponentsInChildren<UITable>();
        for (int i = 0; i < tables.Length; ++i)
        {
            tables[i].repositionNow = true;
        }
    }

	/// <summary>
	/// 내 랭킹 정보를 넘겨주면, 정보를 오브젝트에 배치 시켜줍니다. 
	/// </summary>
	/// <param name="rank">내 랭킹</param>
	public void SetMyInfo(long rank)
	{
		if (this.txtRank != null)
		{	// Null이면 랭크 밖에 존재.
			// Rank 0 means the player is unranked and shows as "NO\nRANKING".
			this.txtRank.text = rank == 0 ? "NO\nRANKING" : rank.ToString();
		}
		PKT_GS_C_GET_PLAYER_DATA myInfo = XEntityManager.Instance.myInfo;
		XClanInfo clan = XEntityManager.Instance.myClanInfo;
        ProfileInfo profle = XEntityManager.Instance.GetLastProfile;    //EntityManager에서만 값을 갱신 함으로 오류때문에 직전 값을 보관함(이전 데이터는 문제 있음)
		XUpdateManager.SetBadgeTexture(ICON_TYPE.PROFILE, myInfo.m_accountData.m_profileIcon, this.imgProfileIcon);
		// With no clan info, mark index 0 is used.
		XUpdateManager.SetBadgeTexture(ICON_TYPE.CLAN,
                                        clan == null ? 0 : clan.clanInfo.m_summary.m_markIndex,
										this.imgClanIcon);

		this.txtName.text = myInfo.m_accountData.m_summaryInfo.m_nickname;
		this.txtClan.gameObject.SetActive(myInfo.m_accountData.m_clanID != 0);
		this.txtClan.text = clan == null ? string.Empty : clan.clanInfo.m_summary.m_clanName;

        // The score and tier come from the last stored profile rather than from myInfo.
        this.txtTierScore.text = XEntityManager.Instance.GetLastProfile.m_eloScore.ToString();
        XUpdateManager.SetTierIcon(GameDesignDataExtend.GetSeasonTable((short)profle.m_eloScore), this.imgTierIcon);

		// The background is always on for the player's own row.
		this.objMyBG.SetActive(true);

        // 데이터 넣어주고 Refresh
        UITable[] tables = this.gameObject.GetComponentsInChildren<UITable>();
		for (int i = 0; i < tables.Length; ++i)
		{
			tables[i].repositionNow = true;
		}
	}
}
