/*
 * Fills the in-game scoreboard panel. InitPresetInfo writes the map and mode names from the design
 * tables, falling back to the raw codes. It then places the local player's team in the Blue slots
 * with the player first, and every other team in the Red slots, linking each slot to a room actor
 * id by nickname. UpdateParam later uses those ids to push kill and score records into visible
 * slots. UpdateScore maps the red and blue scores onto the ally and enemy labels.
 */
using System.Collections.Generic;
using System.Linq;
using GameDesignData;
using TypeDefine;

public class XUIIngameBattleInfo : XUIBase
{
	public XUIIngameBattleInfo_PlayerInfo[] BlueTeamInfo;

	public XUIIngameBattleInfo_PlayerInfo[] RedTeamInfo;

	public UILabel label_mode_name;

	public UILabel label_map_name;

	public UILabel label_ally_score;

	public UILabel label_enemy_score;

	public void InitPresetInfo()
	{
		GameDesignData.MAP_Table.Row row = XTableManager.TableMap.Get(XEntityManager.Instance.nowMapCode);
		if (row == null)
		{
			label_map_name.text = XEntityManager.Instance.nowMapCode.ToString();
		}
		else
		{
			label_map_name.text = row.MAP_NAME.GetLocalize();
		}
		GAMEMODEVALUE_Table.Row row2 = XTableManager.TableGameMode.List.Find((GAMEMODEVALUE_Table.Row i) => i.MODE == BSM_NetClient.Instance.gameMode);
		if (row2 == null)
		{
			label_mode_name.text = BSM_NetClient.Instance.gameMode.ToString();
		}
		else
		{
			label_mode_name.text = row2.GAME_MODE_NAME.GetLocalize();
		}
		// Without matching or room data, the player slots are left as they are.
		if (XEntityManager.Instance.nowMatchingInfo == null || XEntityManager.Instance.nowRoomActorInfo == null)
		{
			return;
		}
		// The local player is found by actor id in the room list, then matched to matching info by
		// nickname.
		RoomActorInfo myActor = XEntityManager.Instance.nowRoomActorInfo.Find((RoomActorInfo i) => i.m_actorId == BSM_NetClient.Instance.myActorID);
		if (myActor == null)
		{
			return;
		}
		ClientMatchingInfo myInfo = XEntityManager.Instance.nowMatchingInfo.Find((ClientMatchingInfo i) => i.m_summaryInfo.m_nickname.Equals(myActor.m_nickname));
		// A player id of 0 stops the fill here, leaving the slots unchanged.
		if (myInfo.m_summaryInfo.m_playerID == 0)
		{
			return;
		}
		// "Blue" means the local player's team whatever its actual colour. Removing and
		// re-inserting myInfo puts the local player in the first slot.
		List<ClientMatchingInfo> blueInfo = XEntityManager.Instance.nowMatchingInfo.FindAll((ClientMatchingInfo i) => i.m_team == myInfo.m_team);
		List<ClientMatchingInfo> redInfo = XEntityManager.Instance.nowMatchingInfo.FindAll((ClientMatchingInfo i) => i.m_team != myInfo.m_team);
		blueInfo.Remove(myInfo);
		blueInfo.Insert(0, myInfo);
		// Slots beyond the team size are hidden. If no room actor matches a nickname, the slot
		// keeps its previous actorId.
		for (int j = 0; j < BlueTeamInfo.Length; j++)
		{
			if (blueInfo == null || blueInfo.Count <= j)
			{
				BlueTeamInfo[j].SetVisible(false);
				continue;
			}
			BlueTeamInfo[j].SetVisible(true);
			BlueTeamInfo[j].Initialize(blueInfo[j]);
			RoomActorInfo roomActorInfo = XEntityManager.Instance.nowRoomActorInfo.Find((RoomActorInfo info) => string.Equals(info.m_nickname, blueInfo[j].m_summaryInfo.m_nickname));
			if (roomActorInfo != null)
			{
				BlueTeamInfo[j].actorId = roomActorInfo.m_actorId;
			}
		}
		for (int k = 0; k < RedTeamInfo.Length; k++)
		{
			if (redInfo == null || redInfo.Count <= k)
			{
				RedTeamInfo[k].SetVisible(false);
				continue;
			}
			RedTeamInfo[k].SetVisible(true);
			RedTeamInfo[k].Initialize(redInfo[k]);
			RoomActorInfo roomActorInfo2 = XEntityManager.Instance.nowRoomActorInfo.Find((RoomActorInfo info) => string.Equals(info.m_nickname, redInfo[k].m_summaryInfo.m_nickname));
			if (roomActorInfo2 != null)
			{
				RedTeamInfo[k].actorId = roomActorInfo2.m_actorId;
			}
		}
	}

	public override void UpdateParam()
	{
		base.UpdateParam();
		for (int i = 0; i < BlueTeamInfo.Length; i++)
		{
			// actorId is the key into recordList; hidden slots and ids without a record are
			// skipped.
			if (BlueTeamInfo[i].Visible && XEntityManager.Instance.recordList.ContainsKey(BlueTeamInfo[i].actorId))
			{
				BlueTeamInfo[i].SetRecords(XEntityManager.Instance.recordList[BlueTeamInfo[i].actorId]);
			}
		}
		for (int j = 0; j < RedTeamInfo.Length; j++)
		{
			if (RedTeamInfo[j].Visible && XEntityManager.Instance.recordList.ContainsKey(RedTeamInfo[j].actorId))
			{
				RedTeamInfo[j].SetRecords(XEntityManager.Instance.recordList[RedTeamInfo[j].actorId]);
			}
		}
	}

	public void UpdateScore(ushort _red, ushort _blue, TEAM myTeam)
	{
		// With myTeam RED, red 3 and blue 5, the ally label shows 3 and the enemy label shows 5.
		label_ally_score.text = ((myTeam == TEAM.BLUE) ? _blue : _red).ToString();
		label_enemy_score.text = ((myTeam == TEAM.RED) ? _blue : _red).ToString();
	}

	public void OnClickClose()
	{
		SetVisible(false);
	}
}
