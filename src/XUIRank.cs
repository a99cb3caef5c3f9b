using System.Collections.Generic;
using UnityEngine;
using TypeDefine;
using GameDesignData;
using CGS_Packet;

/// <summary>
/// 각 랭커 정보를 가지는 객체입니다.
/// </summary>
[System.Serializable]
public class XUIRankPlayer
{
	[Tooltip("티어이미지가 부착될 오브젝트")]
	public GameObject	objTierParent;
	[Tooltip("현재시즌 이름이 적힐 라벨")]
	public UILabel txtSeasonName;
	[Tooltip("현재시즌 남은 시간이 적힐 라벨")]
	public UILabel txtSeasonRemainTime;
	[Tooltip("내 시즌 정보가 있는 오브젝트")]
	public GameObject	objMySeasonInfo;
	[Tooltip("나의 랭킹 정보가 부착될 오브젝트")]
	public GameObject objMyRankParent;
	[Tooltip("랭킹을 리스트 할때 사용될 스크롤뷰, 1~ 최대리스트 갯수만큼의 리스트를 보여 줄 수 있는 컴포넌트를 보유하고 있어야 합니다.")]
	public UIScrollView itemList;
	[Tooltip("Grid 정보. 아이템들의 위치를 서로 맞춰줄때 사용합니다.")]
	public UIGrid listGrid;
	[Tooltip("리스트에 사용될 리스트들의 정보, 1등유저의 정보 오브젝트, 2등유저의 정보 오브젝트, 3등 유저의 정보 오브젝트, 4등 과 그 이후 랭크 유저의 정보 오브젝트를 갖는게 권장됩니다.")]
	public GameObject[] item;

	[System.NonSerialized]
	/// <summary> 랭커들의 정보 오브젝트를 가지고 있다. </summary>
	public List<XUIRankItem> vList = new List<XUIRankItem>();
}

/// <summary>
/// 각 클랜 정보를 가지는 객체입니다.
/// </summary>
[System.Serializable]
public class XUIRankClan
{

}

/// <summary>
/// 모든 랭커를 표시하는 UI입니다.
/// </summary>
public class XUIRank : XUIBase
{
	[Tooltip("플레이어 랭킹 UI 탭")]
	public GameObject[] objTabMainPlayer;
	[Tooltip("클랜 랭킹 UI 탭")]
	public GameObject[] objTabMainClan;
	[Tooltip("글로벌 랭킹 UI 탭")]
	public GameObject[] objTabBlobal;
	[Tooltip("로컬 랭킹 UI 탭 (나라정보가 필요함)")]
	public GameObject[] objTabLocal;
	[Tooltip("랭킹 정보 컨트롤 할 수 있는 오브젝트")]
	public XUIRankPlayer playerInfo;
	[Tooltip("클랜 정보 컨트롤 할 수 있는 오브젝트")]
	public XUIRankClan clanInfo;
	/// <summary>
	/// 현재 서버에서 정보받은 순위 정보
	/// </summary>
	public static PKT_GS_C_GET_RANK_LIST rankData;
	/// <summary> Button을 클릭한 UI를 표시할 수 있게 내부적으로 가지고 있는 Button의 타입입니다.</summary>
	private int selectType;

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
		// Always opens on tab 0, the player and global tab.
		UpdatePopup(0);
	}

	void Update()
	{

	}

	/// <summary>
	/// 생성되어있는 랭커 정보를 초기화합니다.
	/// </summary>
	void ClearList()
	{
		GameDesignDataExtend.DestroyChildrenSafe(this.playerInfo.listGrid.transform);
		GameDesignDataExtend.DestroyChildrenSafe(this.playerInfo.objMyRankParent.transform);
		this.playerInfo.vList.Clear();
	}

	/// <summary>
	/// 선택한 탭에 맞춰 랭킹 UI를 갱신합니다.
	/// </summary>
	/// <param name="type">0~3의 타입이 있습니다.</param>
	void UpdatePopup(int type)
	{
		selectType = type;
		ClearList();

		// Types 0 and 1 pick the player tab and 0 and 2 the global tab, so 3 means clan and local.
		// Each pair of objects is on/off state art.
		objTabMainPlayer[0].SetActive(type == 0 || type == 1);
		objTabMainPlayer[1].SetActive(!objTabMainPlayer[0].activeSelf);

		objTabMainClan[0].SetActive(!objTabMainPlayer[0].activeSelf);
		objTabMainClan[1].SetActive(objTabMainPlayer[0].activeSelf);

		objTabBlobal[0].SetActive(type == 0 || type == 2);
		objTabBlobal[1].SetActive(!objTabBlobal[0].activeSelf);

		objTabLocal[0].SetActive(!objTabBlobal[0].activeSelf);
		objTabLocal[1].SetActive(objTabBlobal[0].activeSelf);

		// 내 성적 갱신
		RankInfo myInfo = rankData.m_myRankInfo;
		// The top three ranks use their own item art; all other ranks share the fourth.
		GameObject item = (GameObject)GameObject.Instantiate(GetRankItem(myInfo.m_EloRank));
		item.transform.parent = this.playerInfo.objMyRankParent.transform;
		item.transform.localPosition = Vector3.zero;
		item.transform.localScale = Vector3.one;
		item.transform.localRotation = Quaternion.identity;
		XUIRankItem rankItem = item.GetComponent<XUIRankItem>();
		rankItem.SetMyInfo(myInfo.m_EloRank);

		// 랭킹 갱신
		for (int i = 0; i < rankData.m_rankerList.Count; ++i)
		{
            // Rankers with a score of 0 are left out of the list.
            if(rankData.m_rankerList[i].m_EloScore == 0)
            { continue; }
			item = (GameObject)GameObject.Instantiate(GetRankItem(rankData.m_rankerList[i].m_EloRank));
			item.transform.parent = this.playerInfo.listGrid.transform;
			item.transform.localPosition = Vector3.zero;
			item.transform.localScale = Vector3.one;
			item.transform.localRotation = Quaternion.identity;
			rankItem = item.GetComponent<XUIRankItem>();
			rankItem.SetInfo(rankData.m_rankerList[i]);
			this.playerInfo.vList.Add(rankItem);
		}
		// Scroll is reset before the grid is laid out so the list starts at the top.
		this.playerInfo.itemList.ResetPosition();
		this.playerInfo.listGrid.Reposition();

		// 시즌정보 갱신
		// 아직 Data가 부정확한 수치기 때문에 마지막으로 저장해둔 데이터를 기준으로합니다.
		ProfileInfo profileInfo = XEntityManager.Instance.GetLastProfile;
		GameDesignData.SEASONINFO_Table.Row season = XTableManager.TableSeasonInfo.Get(profileInfo.m_seasonID);
		if (season == null)
		{	// Data가 없음
			this.playerInfo.objMySeasonInfo.SetActive(false);
			return;
		}
		this.playerInfo.objMySeasonInfo.SetActive(true);

		// The score is cut to short for the table lookup.
		GameDesignData.SEASONGRADE_Table.Row tierData = GameDesignDataExtend.GetSeasonTable((short)(profileInfo.m_eloScore));
		this.playerInfo.txtSeasonName.text = GameDesignDataExtend.GetLocalize(season.DESC);
		if (this.playerInfo.objTierParent != null)
		{
			XUpdateManager.SetTierFlag(profileInfo.m_eloScore, this.playerInfo.objTierParent, 25);
		}
		// The end time is compared with UTC now; days and hours are shown above one day, hours and
		// minutes above one hour, then minutes only.
		System.TimeSpan ts = season.END_TIME - System.DateTime.UtcNow;
		if (0 < (int)ts.TotalDays)
		{
			this.playerInfo.txtSeasonRemainTime.text = string.Format("SEASON END\n{0} DAYS {1} HOURS", ts.Days, ts.Hours);
		}
		else if (0 < (int)ts.TotalHours)
		{
			this.playerInfo.txtSeasonRemainTime.text = string.Format("SEASON END\n{0} HOURS {1} MINUTE", ts.Hours, ts.Minutes);
		}
		else if (0 < ts.TotalSeconds)
		{
			this.playerInfo.txtSeasonRemainTime.text = string.Format("SEASON END\n{0} MINUTES", ts.Minutes);
		}
		else
		{
			this.playerInfo.txtSeasonRemainTime.text = "SEASON ENDED";
		}

		// Runs only after OnClickMySlot, once the new list is built.
		if (ClickMySlot)
		{	// 현재 순위의 아이템이 보이도록 스크롤바를 움직임.
			MoveScrollList();
		}
	}

	/// <summary>
	/// 정보를 넘겨주면 1,2,3등 용 UI와 그 이후 등수 UI를 레퍼런스로 넘겨줍니다.
	/// </summary>
	/// <param name="rank">등수</param>
	/// <returns>UI 레퍼런스</returns>
	GameObject GetRankItem(long rank)
	{
		if (1 <= rank && rank <= 3)
		{
			// Ranks 1 to 3 map to items 0 to 2; the default arm cannot be reached.
			switch (rank - 1)
			{
				case 0:
					return this.playerInfo.item[0];
				case 1:
					return this.playerInfo.item[1];
				case 2:
					return this.playerInfo.item[2];
				default:
					return this.playerInfo.item[3];
			}
		}
		else
		{
			return this.playerInfo.item[3];
		}
	}

	/// <summary>
	/// 스크롤뷰를 이동시킵니다.
	/// </summary>
	void MoveScrollList()
	{
		ClickMySlot = false;

		RankInfo myInfo = rankData.m_myRankInfo;
		// Only scrolls when the server list range covers my rank.
		if (myInfo.m_EloRank < rankData.m_min || myInfo.m_EloRank > rankData.m_max) 
		{	// 서버에서 정보가 없을 경우 작동하지 않음.
			return;
		}
		UIPanel panel = this.playerInfo.itemList.GetComponent<UIPanel>();
		if ( panel == null )
		{
			return;
		}

		/// <summary>덮어씌우기용 객체 참조</summary>
		GameObject obj = null;
		for ( int i = 0 ; i < this.playerInfo.vList.Count ; ++i )
		{
			// My row is found by its highlighted background, which SetInfo turns on only for my
			// player ID.
			if ( this.playerInfo.vList[i].objMyBG.activeSelf )
			{
				obj = this.playerInfo.vList[i].gameObject;
				break;
			}
		}

		if ( obj == null )
		{
			return;
		}

		// Negating the row's position in panel space gives the offset that brings the row to the
		// panel origin.
		Vector3 pos = -panel.cachedTransform.InverseTransformPoint(obj.transform.position);

		if (!this.playerInfo.itemList.canMoveHorizontally)
		{
			pos.x = panel.cachedTransform.localPosition.x;
		}

		if (!this.playerInfo.itemList.canMoveVertically)
		{
			pos.y = panel.cachedTransform.localPosition.y;
		}
		// Shifts up by the view height plus 50 so the row sits inside the visible area rather than
		// at its edge.
		pos.y -= panel.GetViewSize().y + 50;
		SpringPanel.Begin(panel.cachedGameObject, pos, 6f);
	}

	/// <summary>
	/// Home 버튼입니다.
	/// </summary>
	public override void OnClickHomeTitle()
	{
		OnClickClose();
	}

	/// <summary>
	/// Close 버튼입니다.
	/// </summary>
	public void OnClickClose()
	{
		this.SetVisible(false);
		XUIManager.Instance.SetVisible(TypeDefine.UI_CODE.Lobby, true);
	}

	/// <summary>
	/// 내 슬롯정보를 서버에 요청합니다.
	/// </summary>
	public void OnClickMySlot()
	{
		if (rankData.m_myRankInfo.m_EloRank == 0)
		{	// 서버에 숫자가 0이면 에러가 나서 보류처리
			return;
		}
		// Asks for a window of 100 ranks around mine, e.g. rank 30 gives 1 to 100 and rank 49980
		// gives 49900 to 50000.
		long min = rankData.m_myRankInfo.m_EloRank - 50;
		long max = rankData.m_myRankInfo.m_EloRank + 50;
		
		// 숫자 최소최대값 예외처리용
		if (min < 1)
		{
			min = 1;
			max = 100;
		}
		else if (max > 50000)
		{
			max = 50000;
			min = max - 100;
		}

		ClickMySlot = true;
		// If the window is already loaded, only the list is rebuilt and scrolled; otherwise a new
		// list is requested and the flag is used after the reply.
		if ((ushort)min == rankData.m_min && (ushort)max == rankData.m_max)
		{	// 범위가 동일할때,
			// 위치만 변경해 주면됨.
			UpdatePopup(this.selectType);
		}
		else
		{	// 범위가 다를때, 요청
			XUIManager.ShowBlockScreen = true;
			BSM_NetClient.Instance.Sender.Send_GetRankList((ushort)min,
															(ushort)max,
															GAME_TYPE.NORMAL,
															DEFINE_GAME_MODE.CONTROL,
															XEntityManager.Instance.GetLastProfile.m_seasonID,
															TypeDefine.COUNTRYCODE_CODE.NONE,
															XEntityManager.Instance.myInfo.m_accountData.m_summaryInfo.m_playerID);
		}
	}

	/// <summary> 마이슬롯 정보를 요청했는지 여부를 판단하는 플래그 </summary>
	public static bool ClickMySlot = false;
}
