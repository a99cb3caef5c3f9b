/*
 * Builds the post-match result screen: a win or lose banner, one row per player filled from the
 * recorded match stats, and an MVP highlight made of a marker, a character texture and a copy of
 * that player's row. Players on the local player's team fill the Blue arrays and everyone else
 * fills the Red arrays, each in descending score order. Showing the panel runs the whole fill, the
 * two tab handlers only swap which view is active, and exiting opens the shop and hides this
 * panel.
 */
using System;
using System.Collections.Generic;
using TypeDefine;
using UnityEngine;

public class XUIMVP : XUIBase
{
	/// <summary>
	/// Both tab arrays use element 0 as the unselected look and elements 1 and 2 as the selected
	/// look; SelectTab toggles them.
	/// </summary>
	public GameObject[] objTabCard;
	public GameObject[] objTabBattleInfo;
	public GameObject[] objGameResult;
	public GameObject objMVP;
	public GameObject[] objMVPBG;
	public UITexture imgMVPChar;
	public XUIIngameBattleInfo_PlayerInfo mvpInfo;
	public XUIIngameBattleInfo_PlayerInfo[] BlueTeamInfo;
	public XUIIngameBattleInfo_PlayerInfo[] RedTeamInfo;

	/// <summary>
	/// Indexed with the same counter as the matching Info array, so each must be at least as long
	/// as its Info counterpart.
	/// </summary>
	public XUIIngameBattleInfo_PlayerInfo[] BlueTeamBattleInfo;
	public XUIIngameBattleInfo_PlayerInfo[] RedTeamBattleInfo;

	public override void SetVisible(bool visible)
	{
		base.SetVisible(visible);
		if (visible)
		{
			InitPresetInfo();
		}
	}

	public void InitPresetInfo()
	{
		SelectTab(0);
		BattleResult result = BSM_NetClient.Instance.gameResult.m_battleResult;

		objGameResult[0].SetActive(result.m_result == GAME_RESULT.WIN);
		objGameResult[1].SetActive(result.m_result == GAME_RESULT.LOSE);

		// The banners are set before these guards, so the result still shows when player or MVP
		// data is unavailable and the rows are left untouched.
		if (XEntityManager.Instance.nowMatchingInfo == null || XEntityManager.Instance.nowRoomActorInfo == null)
		{
			return;
		}

		var myActor = XEntityManager.Instance.nowRoomActorInfo.Find(i => i.m_actorId == BSM_NetClient.Instance.myActorID);
		if (myActor == null)
		{
			return;
		}

		var myinfo = XEntityManager.Instance.nowMatchingInfo.Find(i => i.m_summaryInfo.m_nickname.Equals(myActor.m_nickname));
		// A zero player ID is treated as no matching entry for the local nickname.
		if (myinfo.m_summaryInfo.m_playerID == 0)
		{
			return;
		}

		//MVP 정보 확인
		var actor = XEntityManager.Instance.nowRoomActorInfo.Find(i => i.m_actorId == result.m_mvpActorId);
		if (actor == null)
		{
			return;
		}
		// Background 0 marks an MVP on the local player's team, background 1 one on the opposing
		// team.
		objMVPBG[0].SetActive(actor.m_team == myActor.m_team);
		objMVPBG[1].SetActive(!(actor.m_team == myActor.m_team));

		//player 정보 저장한 리스트 가져오기
		List<IngameRecord> recordList = new List<IngameRecord>();
		recordList.AddRange(XEntityManager.Instance.recordList.Values);
		// Comparing y to x sorts by descending score, so scores 5, 12, 8 become 12, 8, 5 and the
		// top scorer takes the first row.
		recordList.Sort((x, y) => y.Score.CompareTo(x.Score));

		//기본 정보 Init
		int blueindex = 0;
		int redindex = 0;
		for (int i = 0; i < recordList.Count; i++)
		{
			var matchingInfo = XEntityManager.Instance.nowMatchingInfo.Find(x => x.m_summaryInfo.m_nickname.Equals(recordList[i].nickName));
			if (matchingInfo.m_team == myActor.m_team)
			{
				// Records beyond the number of available rows are skipped without advancing the
				// counter.
				if (BlueTeamInfo.Length > blueindex)
				{
					BlueTeamInfo[blueindex].SetVisible(true);
					BlueTeamInfo[blueindex].Initialize(matchingInfo, null);
					BlueTeamInfo[blueindex].SetRecords(recordList[i]);
					var actorInfo = XEntityManager.Instance.nowRoomActorInfo.Find(info => string.Equals(info.m_nickname, matchingInfo.m_summaryInfo.m_nickname));
					if (actorInfo != null)
					{
						BlueTeamInfo[blueindex].actorId = actorInfo.m_actorId;
					}

					BlueTeamBattleInfo[blueindex].SetVisible(true);
					BlueTeamBattleInfo[blueindex].Initialize(matchingInfo, null);
					BlueTeamBattleInfo[blueindex].SetRecords(recordList[i]);
					if (actorInfo != null)
					{
						BlueTeamBattleInfo[blueindex].actorId = actorInfo.m_actorId;
					}

					//MVP정보 추가
					if (actorInfo != null && actor.m_actorId == actorInfo.m_actorId)
					{
						// The marker is moved onto this row's background child, so the row must
						// contain a child named "bg".
						objMVP.transform.position = BlueTeamInfo[blueindex].transform.Find("bg").position;
						LoadCharacter(matchingInfo);
						mvpInfo.Initialize(matchingInfo, null);
						mvpInfo.SetRecords(recordList[i]);
					}
					blueindex++;
				}
			}
			else
			{
				if (RedTeamInfo.Length > redindex)
				{
					RedTeamInfo[redindex].SetVisible(true);
					RedTeamInfo[redindex].Initialize(matchingInfo, null);
					RedTeamInfo[redindex].SetRecords(recordList[i]);
					var actorInfo = XEntityManager.Instance.nowRoomActorInfo.Find(info => string.Equals(info.m_nickname, matchingInfo.m_summaryInfo.m_nickname));
					if (actorInfo != null)
					{
						RedTeamInfo[redindex].actorId = actorInfo.m_actorId;
					}

					RedTeamBattleInfo[redindex].SetVisible(true);
					RedTeamBattleInfo[redindex].Initialize(matchingInfo, null);
					RedTeamBattleInfo[redindex].SetRecords(recordList[i]);
					if (actorInfo != null)
					{
						RedTeamBattleInfo[redindex].actorId = actorInfo.m_actorId;
					}

					//MVP정보 추가
					if (actorInfo != null && actor.m_actorId == actorInfo.m_actorId)
					{
						objMVP.transform.position = RedTeamInfo[redindex].transform.Find("bg").position;
						LoadCharacter(matchingInfo);
						mvpInfo.Initialize(matchingInfo, null);
						mvpInfo.SetRecords(recordList[i]);
					}
					redindex++;
				}
			}
		}
		// Hides the rows left after filling: with five blue rows and three blue records, rows 3
		// and 4 are hidden.
		for (int i = blueindex; i < BlueTeamInfo.Length; i++)
		{
			BlueTeamInfo[i].SetVisible(false);
			BlueTeamBattleInfo[i].SetVisible(false);
		}
		for (int i = redindex; i < RedTeamInfo.Length; i++)
		{
			RedTeamInfo[i].SetVisible(false);
			RedTeamBattleInfo[i].SetVisible(false);
		}
	}

	private void LoadCharacter(ClientMatchingInfo matchingInfo)
	{
		//캐릭터 초기화
		if (imgMVPChar == null)
		{
			return;
		}
		// Uses the preset slot the player had selected and takes the character resource from that
		// preset's first item; the texture is assigned when the pooled resource callback fires.
		var presetInfo = matchingInfo.m_presetInfo.Find(i => i.m_presetSlot == matchingInfo.m_selectPreset);
		if (presetInfo.m_itemList != null)
		{
			var itemdata = presetInfo.m_itemList[0].GetItemTable();
			var resData = XTableManager.TableResource.Get(itemdata.KILL_INFO_CHAR);
			XActionManager.ActionData.GetPoolingResource(resData, (res) => imgMVPChar.mainTexture = (Texture)res);
		}
	}

	private void SelectTab(int type)
	{
		objTabCard[0].SetActive(type != 0);
		objTabCard[1].SetActive(type == 0);
		objTabCard[2].SetActive((type == 0));

		objTabBattleInfo[0].SetActive(type != 1);
		objTabBattleInfo[1].SetActive(type == 1);
		objTabBattleInfo[2].SetActive((type == 1));
	}

	public void OnClickCard()
	{
		SelectTab(0);
	}

	public void OnClickBattleInfo()
	{
		SelectTab(1);
	}

	public void OnClickExitGame()
	{
		XUIManager.Instance.SetVisible(UI_CODE.Shop, true);
		SetVisible(false);
	}
}
