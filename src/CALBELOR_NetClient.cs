/*
 * Handles the packets a host server sends to the client during a match: the room login reply,
 * actors joining and leaving, room state changes, respawns, movement and motion updates, shots and
 * damage. The login reply fills the shared room fields (roomInfo, gameMode, gameType, myActorID,
 * hostID) and the actor lists in XEntityManager, and every later handler reads them. Actors who
 * leave before the battle starts are collected in leaveActorList, a join takes them back off, and
 * START_BATTLE applies what is left and then clears the list. Damage updates per-actor records and
 * kill-combo counts, which then drive highlight scoring.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using System.Net.Sockets;
using TypeDefine;
using System;
using RenleVex;
using CGS_Packet;
using CAG_Packet;
using System.Xml.Serialization;

public partial class BSM_NetClient : MonoBehaviour,
									  AG_C_Global_ReceiveHandle,
									  GS_C_Global_ReceiveHandle,
									  HS_C_Global_ReceiveHandle
{
	#region GSPacket_H_AG
	/// <summary>
	/// Handles the host's login reply. GAME_END counts as a connected session for the reconnect
	/// logic in the first switch, yet the second switch still shows it as a login failure and
	/// returns before any room state is loaded.
	/// </summary>
	public void Handle_AG_C_HOST_LOGIN(CAG_Packet.CAG_Status_Info info, CAG_Packet.PKT_AG_C_HOST_LOGIN pkt)
	{
		switch (info)
		{
			case CAG_Status_Info.HOST_LOGIN__SUCCESS:
			case CAG_Status_Info.HOST_LOGIN__GAME_END:
				HostSessionConnectState = true;
				// The reconnect tracker is told the host link is back only for these two results;
				// any other login result leaves its retry state alone.
				NetModule.Instance.Reconnecer.ReconnectSuccess(ServerType.Host);
				break;
		}

		switch (info)
		{
			case CAG_Packet.CAG_Status_Info.HOST_LOGIN__NOT_EXIST_ROOM:
			case CAG_Packet.CAG_Status_Info.HOST_LOGIN__NOT_EXIST_PLAYER:
			case CAG_Packet.CAG_Status_Info.HOST_LOGIN__INVALID_GAME_TOKEN:
			case CAG_Packet.CAG_Status_Info.HOST_LOGIN__NOT_ALLOW_SPECTATOR:
			case CAG_Packet.CAG_Status_Info.HOST_LOGIN__GAME_END:
			case CAG_Packet.CAG_Status_Info.HOST_LOGIN__EXPIRE_ID_TOKEN:
			case CAG_Packet.CAG_Status_Info.HOST_LOGIN__UNKNOWN_ERROR:
			case CAG_Packet.CAG_Status_Info.HOST_LOGIN__LIMIT_SPECTATOR:
				XUIManager.ShowErrorPopup(eErrorPopupType.HOST_LOGIN_FAIL, info.ToString());
				return;
			case CAG_Packet.CAG_Status_Info.HOST_LOGIN__SUCCESS:
				// Only a successful login is kept on the replay record and copied into the room
				// fields that the other handlers read later.
				replayRecord.loginPacket = pkt;
				roomInfo = pkt.m_roomInfo;
				roomState = roomInfo.m_roomState;
				myActorID = pkt.m_actorId;
				XMain.Instance.mapKey = roomInfo.m_mapId;
				roomID = roomInfo.m_roomId;
				gameMode = roomInfo.m_gameMode;
				gameType = roomInfo.m_gameType;
				XUIMatching_Group.gameType = roomInfo.m_gameType;
				// Competition rooms always show the matching group as CONTROL, whatever mode the
				// room reports.
				if (roomInfo.m_gameType == GAME_TYPE.COMPETITION)
				{
					XUIMatching_Group.gameMode = DEFINE_GAME_MODE.CONTROL;
				}
				else
				{
					XUIMatching_Group.gameMode = roomInfo.m_gameMode;
				}

				// hostID becomes the first PLAYER-type actor in packet order and stays unchanged
				// if the list has no player.
				for (int i = 0; i < pkt.m_actorInfo.Count; i++)
				{
					if (pkt.m_actorInfo[i].m_actorType != ACTOR_TYPE.PLAYER)
						continue;

					hostID = pkt.m_actorInfo[i].m_actorId;
					break;
				}

				// Viewers and replays follow the login actor and take its team; a normal player
				// clears every observer target so that nothing from an earlier spectated session
				// remains.
				if (pkt.m_viewer || IsReplayMode)
				{
					XObserver.observerActorID = pkt.m_actorId;
					var myRoomInfo = pkt.m_actorInfo.Find(i => i.m_actorId == pkt.m_actorId);
					if (myRoomInfo != null)
						myTeam = myRoomInfo.m_team;
				}
				else
				{
                    XObserver.observerTarget = null;
                    XObserver.observerTargetID = 0;
                    XObserver.observerActorID = 0;
				}

				// Pending actors are appended to a new combined list, so the room list holds both
				// seated and pending actors.
				if (pkt.m_pendingActorInfo != null && pkt.m_pendingActorInfo.Count > 0)
				{
					XEntityManager.Instance.nowRoomActorInfo = pkt.m_actorInfo.Concat(pkt.m_pendingActorInfo).ToList();
				}
				else
					XEntityManager.Instance.nowRoomActorInfo = pkt.m_actorInfo;

				XEntityManager.Instance.nowStructureInfo = pkt.m_structureInfo;

				// When the room disables levels, every preset item of every matching entry is
				// forced to level 1; each item is read, changed and stored back into its slot.
				if (roomInfo.m_enableLevel == false)
				{
					for (int i = 0; i < XEntityManager.Instance.nowMatchingInfo.Count; i++)
					{
						for (int j = 0; j < XEntityManager.Instance.nowMatchingInfo[i].m_presetInfo.Count; j++)
						{
							for (int k = 0; k < XEntityManager.Instance.nowMatchingInfo[i].m_presetInfo[j].m_itemList.Count; k++)
							{
								var entity = XEntityManager.Instance.nowMatchingInfo[i].m_presetInfo[j].m_itemList[k];
								entity.m_level = 1;
								XEntityManager.Instance.nowMatchingInfo[i].m_presetInfo[j].m_itemList[k] = entity;
							}
						}

					}
				}

                IsGetResult = false;
                // 인게임 입장
                if (XSceneManager.CurrentSceneType != eSceneType.Ingame)
				{
					SetDummyActorInfo();
					XSceneManager.Instance.LoadScene(eSceneType.Ingame);
				}
				else {

					Instance.Sender.Send_Ingame_Load_Complete();
				}

                // Logging into a room that has already reached RESULT or a later state asks for
                // the result right away.
                if (pkt.m_roomInfo.m_roomState >= ROOM_STATE.RESULT)
                {
                    Sender.Send_Request_GameResult(0);
                }

                break;
			default:
				XUIManager.ShowErrorPopup(eErrorPopupType.HOST_LOGIN_FAIL, pkt.m_result.ToString());
				break;
		}

		// For an addition match the player's own preset list is taken from its entry in the login
		// actor list.
		if (IsAdditionMatch && !XObserver.ObserverMode)
		{
			var actorInfo = pkt.m_actorInfo.Find(i => i.m_actorId == pkt.m_actorId);
			MyIngamePreset = actorInfo.m_presetList;
		}
	}

	/// <summary>
	/// Adds training-only fake opponents from the map table row of the current map key, and returns
	/// early when the mode is not training or the row has no dummy data.
	/// </summary>
	void SetDummyActorInfo()
	{
		if (gameType != GAME_TYPE.TRAINING) return;
		var row = XTableManager.TableMapObject.Get(XMain.Instance.mapKey);
		if (row == null) return;
		if (row.DUMMY_ACTOR_INFO == null || row.DUMMY_ACTOR_INFO.Length <= 0)
			return;
		
		for (int i = 0; i < row.DUMMY_ACTOR_INFO.Length; i++)
		{
			var info = row.DUMMY_ACTOR_INFO[i];
			// Each dummy is named "enemy" plus its table ID; ID 3 gives "enemy3".
			var playerSummary = new PlayerSummary(info.ID, "enemy" + info.ID);

			// One preset holds four slots (character, weapon and two gear), all at level 1.
			List<PresetSlotItem> itemList = new List<PresetSlotItem>();
			itemList.Add(new PresetSlotItem((ITEM_CODE)info.CHARACTER_CODE,ITEM_CODE.NONE, level : 1));
			itemList.Add(new PresetSlotItem((ITEM_CODE)info.WEAPON_CODE, ITEM_CODE.NONE, level: 1));
			itemList.Add(new PresetSlotItem((ITEM_CODE)info.GEAR1_CODE, ITEM_CODE.NONE, level: 1));
			itemList.Add(new PresetSlotItem((ITEM_CODE)info.GEAR2_CODE, ITEM_CODE.NONE, level: 1));
			List<PresetSlotInfo> presetList = new List<PresetSlotInfo>() { new PresetSlotInfo(0, itemList) };

			XEntityManager.Instance.nowMatchingInfo.Add(new ClientMatchingInfo(ACTOR_TYPE.PLAYER, info.OWNER_TEAM,
				0,
				playerSummary,			
				presetList,
				0, 0, 0,
				null,
				0,
				0,
				1));

			// The same dummy is added to the room actor list in LOADING state so that it is
			// spawned with the real actors.
			XEntityManager.Instance.nowRoomActorInfo.Add(new RoomActorInfo(
				OBJECT_TYPE.OBJECT, ACTOR_TYPE.PLAYER,
				info.ID,
				playerSummary.m_nickname,
				info.OWNER_TEAM,1,
				ACTOR_ROOM_STATE.LOADING,
				info.RESPAWN_NUM,
				0, 0, 0, 0,
				new TypeDefine.Vector3D() { },
				new TypeDefine.Vector3D() { }, 0,
				null, 0,
				ITEM_CODE.NONE
				));
		}

	}

	/// <summary>
	/// The host session dropped: the connected flag and hostID are cleared and pings stop.
	/// </summary>
	public void Handle_HS_C_SESSION_CLOSE(RenleVex.PKT_HS_C_SESSION_CLOSE pkt)
	{
		HostSessionConnectState = false;
		hostID = 0;

		HostPingManager.Stop();

		// A reconnect is queued only while the game has not ended, but the try counter is reset in
		// both cases.
		if (!IsInGameEnd())
			NetModule.Instance.Reconnecer.AddReconnect(ServerType.Host);

		NetModule.Instance.Reconnecer.ResetTryConnect(ServerType.Host);
	}

	/// <summary>
	/// A new actor is appended; an actor already listed is a returning player whose entity may have
	/// been running as a bot.
	/// </summary>
	public void Handle_HS_C_JOIN_ROOM_ACTOR_INFO(RenleVex.PKT_HS_C_JOIN_ROOM_ACTOR_INFO pkt)
	{
		var info = XEntityManager.Instance.nowRoomActorInfo.Find(i => i.m_actorId == pkt.m_actorInfo.m_actorId);
		if (info == null)
		{
			XEntityManager.Instance.nowRoomActorInfo.Add(pkt.m_actorInfo);
		}
		else
		{
			XRootEntity entity = XEntityManager.Instance.GetEntity(info.m_actorId);
			if (entity != null)
			{
				var mode = XTableManager.TableGameMode.List.Find(i => i.MODE == gameMode);
                if (mode != null)
                {
					// Table value MAX in ESCAPE_PLAYER_AI_CHANGE_TYPE means the bot takeover
					// applies to every game type; otherwise it must match the room's type.
					if (mode.ESCAPE_PLAYER_AI_CHANGE_TYPE == gameType ||
						mode.ESCAPE_PLAYER_AI_CHANGE_TYPE == GAME_TYPE.MAX)
					{
						// The returning player takes the entity back: its AI component is switched
						// off, the entity is killed if acting is allowed, and the original
						// nickname is restored.
						var aiInfo = entity.gameObject.GetComponent<XEntityAiPlayer>();
						if (aiInfo != null)
							aiInfo.enabled = false;

						if (IsCanActState)
							entity.SetDead(null, DAMAGE_TYPE.NONE, 0);

						entity.dispNickName = info.m_nickname;
						var awayIcon = XUIManager.Instance.GetUIUnit(UI_CODE.BattleInfo);
						if (awayIcon != null && awayIcon.Visible)
							awayIcon.UpdateParam();
					}
				}
			}
			// The room entry goes back to PLAYER even when no entity was found.
			info.m_actorType = ACTOR_TYPE.PLAYER;
		}

		// Removing the actor here stops START_BATTLE from turning it into a bot.
		if (leaveActorList.Contains(pkt.m_actorInfo.m_actorId))
			leaveActorList.Remove(pkt.m_actorInfo.m_actorId);

		// The default of 2 is replaced by the group UI's maximum, or for an addition match by the
		// room maximum from additionalData.
		var max = 2;
		var ui = (XUIMatching_Group)XUIManager.Instance.GetUIUnit(UI_CODE.Group);
		if (ui != null)
		{
			max = ui.GetMaxPlayer();
		}
		else if (IsAdditionMatch)
		{
			max = additionalData.m_roomMaxMember;
			// An addition match loads the ingame scene once the room actor count equals the room
			// maximum, for example 6 of 6.
			if (max == XEntityManager.Instance.nowRoomActorInfo.Count)
			{
				XSceneManager.Instance.LoadScene(eSceneType.Ingame);
			}
		}
	}

	public void Handle_HS_C_LEAVE_ROOM(RenleVex.PKT_HS_C_LEAVE_ROOM pkt)
	{
		// When the local actor leaves, the game is reset and disconnected, except for observers
		// and replays, which stay.
		if (pkt.m_actorId == myActorID)
		{
			if (XObserver.ObserverMode || IsReplayMode)
				return;

			ResetIngame();
			HostDisconnect();
		}
		else
		{
			// Other actors' departures are handled only while the game is still running.
			if (!IsInGameEnd())
			{
				var actorInfo = XEntityManager.Instance.nowRoomActorInfo.Find(i => i.m_actorId == pkt.m_actorId);
				if (!IsReplayMode && actorInfo != null)
				{
					actorInfo.m_actorType = ACTOR_TYPE.AI;
				}

				var entity = XEntityManager.Instance.GetEntity(pkt.m_actorId);
				if (entity != null)
				{
					var mode = XTableManager.TableGameMode.List.Find(i => i.MODE == gameMode);
					// Same rule as on join: the table type must match the room's game type or be
					// MAX for a bot to take over.
					var enable = mode != null &&
						(mode.ESCAPE_PLAYER_AI_CHANGE_TYPE == gameType ||
						mode.ESCAPE_PLAYER_AI_CHANGE_TYPE == GAME_TYPE.MAX);
					if (enable)
					{
						// Only the host creates the AI controller; other clients just rename the
						// entity with the bot form of the nickname.
						if (!IsReplayMode && IsHost)
							XEntityManager.Instance.AddAiPlayer(entity);

						if (actorInfo != null)
							entity.dispNickName = GameDesignDataExtend.ToBotName(actorInfo.m_nickname);

						var awayIcon = XUIManager.Instance.GetUIUnit(UI_CODE.BattleInfo);
						if (awayIcon != null && awayIcon.Visible)
							awayIcon.UpdateParam();

					}
					else
					{
						// Modes without bot takeover hide the departed actor's entity.
						entity.gameObject.SetActive(false);
					}
				}

				// The actor is recorded at most once so that START_BATTLE can apply the same
				// handling to entities that did not exist yet.
				if (!leaveActorList.Contains(pkt.m_actorId))
					leaveActorList.Add(pkt.m_actorId);
			}
		}
	}

	public void Handle_HS_C_ROOMSTATE(RenleVex.PKT_HS_C_ROOMSTATE pkt)
	{
		// The new state is stored before the switch, so the highlight case below can overwrite it.
		roomState = pkt.m_roomState;
		switch (pkt.m_roomState)
		{
			case ROOM_STATE.PRACTICE_READY:
				break;

			case ROOM_STATE.PRACTICE:
				break;

			case ROOM_STATE.BATTLE_READY:
			case ROOM_STATE.PLAYING:
                XSceneIngame Ingame = XSceneManager.CurrentScene<XSceneIngame>();
                if (Ingame != null)
                    Ingame.OnAllMemberReady();

                // Host pings run only for online, non-replay play.
                if (!_singleMode && !IsReplayMode)
					HostPingManager.Start(true);

				XUIManager.Instance.uiChat.InitIngameChat();

                // && binds before ||, so the countdown shows for any non-observer, or for a replay
                // that is not a highlight.
                if (!XObserver.ObserverMode || IsReplayMode && ReplayType != TypeDefine.REPLAY_DATA_TYPE.HIGHLIGHT)
                {
                    XUIManager.Instance.SetVisible(UI_CODE.IngameCount, true);
					var count = XUIManager.Instance.GetUIUnit(UI_CODE.IngameCount) as XUIIngameCount;
					if (count != null)
					{
						// m_value arrives in milliseconds; 3000 gives a 3.0 second countdown.
						count.CountSeconds = pkt.m_value * 0.001f;
						count.isCounting = true;
					}
				}
				// Highlight replays skip the countdown by forcing PLAYING and jumping the replay
				// with float.MinValue.
				if (ReplayType == TypeDefine.REPLAY_DATA_TYPE.HIGHLIGHT)
				{
					roomState = TypeDefine.ROOM_STATE.PLAYING;
					MoveReplay(float.MinValue);
				}
				break;

			case ROOM_STATE.ENDING:
				// Ping statistics are sent before Reset, so they are read first; the average is
				// total ping time divided by received count.
				Sender.Send_Ping_Statistics(HostPingManager.MinPingTime, HostPingManager.MaxPingTime, (float)HostPingManager.TotalPingTime / HostPingManager.TotalReceiveCount, HostPingManager.Print);
				HostPingManager.Reset();
				break;

			case ROOM_STATE.ERROR_CLOSE:
				XUIManager.ShowErrorPopup(4.0f, eErrorPopupType.ROOM_ERROR_CLOSE);
				break;

			case ROOM_STATE.DESTORY:
				ResetIngame();
				HostDisconnect();
				// The lobby is loaded only when m_value is 1; other values only reset and
				// disconnect.
				if(pkt.m_value == 1)
                {
					
					XSceneManager.Instance.LoadScene(eSceneType.Lobby, true);
				}

				break;
		}
	}
	#endregion

	#region HS_C_Global_ReceiveHandle

	public void Handle_HS_C_RESPAWN_LIST(RenleVex.PKT_HS_C_RESPAWN_LIST pkt)
	{
		// Each respawn entry in the list goes through the same path as a single respawn packet.
		int respCount = pkt.m_respawnInfo.Count;
		for (int i = 0; i < respCount; i++)
		{
			RespawnEntitys(pkt.m_respawnInfo[i]);
		}
	}
	public void Handle_HS_C_RESPAWN(RenleVex.PKT_HS_C_RESPAWN pkt)
	{
		RespawnEntitys(pkt.m_respawnInfo);
	}
	/// <summary>
	/// Respawns a known actor at the server's position, rotation and HP values; unknown IDs are
	/// ignored.
	/// </summary>
	void RespawnEntitys(RespawnInfo resInfo)
	{
		var entity = XEntityManager.Instance.GetEntity(resInfo.m_actorId);
		if (entity == null)
			return;
		
		// The preset change area is switched back on when the local hero respawns.
		if (entity.myHero && XPresetChangeArea.Instance != null)
			XPresetChangeArea.Instance.gameObject.SetActive(true);

		// In TDM and NONE modes the local hero's three gear slots (0 to 2) are cleared to NONE at
		// level 1 on each respawn.
		if (gameMode == DEFINE_GAME_MODE.TDM || gameMode == DEFINE_GAME_MODE.NONE)
		{
			if (entity.myHero)
			{
				XEntity xEntity = entity as XEntity;
				if (xEntity)
				{
					for (int i = 0; i < 3; i++)
					{
						xEntity.ChangeGear(ITEM_CODE.NONE, 1, i);
					}
				}
			}
		}

		// Entities hidden earlier, for example after a leave, are re-enabled before they are
		// placed.
		if (entity.gameObject.activeInHierarchy == false)
			entity.gameObject.SetActive(true);

		// Actor들의 실제 스폰
		entity.RespawnPosition(resInfo.m_respawnPos.ToVector3(), resInfo.m_respawnRot.ToVector3(), resInfo.m_maxHP, resInfo.m_currentHP, resInfo.m_extraHP);
	}

	#endregion

    #region HS_C_Global_ReceiveHandle

    public void Handle_HS_C_START_BATTLE(RenleVex.PKT_HS_C_START_BATTLE pkt)
	{
		var uiIngame = (XUIIngameController)XUIManager.Instance.GetUIUnit(UI_CODE.IngameController);
		if (uiIngame != null)
		{
			uiIngame.StartBattle(pkt.m_gameLeftTimeInSec);

			switch (gameMode)
			{
				case DEFINE_GAME_MODE.CONTROL:
				case DEFINE_GAME_MODE.NONE:
					// Occupation state is applied only in modes with a control point (CONTROL and
					// NONE).
					SetOccuyState(pkt.m_occupyState, pkt.m_extraTimeState);
					break;

			}
			// The score array is indexed by the TEAM values cast to int.
			uiIngame.UpdateScore(pkt.m_score[(int)TEAM.RED], pkt.m_score[(int)TEAM.BLUE]);
		}
		var mode = XTableManager.TableGameMode.List.Find(i => i.MODE == gameMode);
		// Replays never convert departed actors to bots.
		bool enable = !IsReplayMode && mode != null &&
			(mode.ESCAPE_PLAYER_AI_CHANGE_TYPE == gameType ||
			mode.ESCAPE_PLAYER_AI_CHANGE_TYPE == GAME_TYPE.MAX);
		// Departures recorded before the battle started are applied now, in the same way as the
		// leave handler: marked AI and given a host-side bot, or hidden.
		for (int i = 0; i < leaveActorList.Count; i++)
		{
			if (enable)
			{
				for (int j = 0; j < XEntityManager.Instance.nowRoomActorInfo.Count; j++)
				{
					if (XEntityManager.Instance.nowRoomActorInfo[j].m_actorId == leaveActorList[i])
					{
						XEntityManager.Instance.nowRoomActorInfo[j].m_actorType = ACTOR_TYPE.AI;
						break;
					}
				}
			}

			var entity = XEntityManager.Instance.GetEntity(leaveActorList[i]);
			if (entity != null)
			{
				if (enable)
				{
					if (IsHost)
						XEntityManager.Instance.AddAiPlayer(entity);
				}
				else
				{
					entity.gameObject.SetActive(false);
				}
			}
		}
		// The list is cleared so that later starts do not process the same departures again.
		leaveActorList.Clear();

		// Observers see the countdown, and remaining-time counting is paused until HideIngameCount
		// runs after m_HideTime seconds.
		if (XObserver.ObserverMode)
		{
			XUIManager.Instance.SetVisible(UI_CODE.IngameCount, true);
            var uiIngameCount = (XUIIngameController)XUIManager.Instance.GetUIUnit(UI_CODE.IngameController);
            if (uiIngameCount != null)
            {
                uiIngameCount.isCountRemainTime = false;
            }
            Invoke("HideIngameCount", pkt.m_HideTime);
		}

	}
	/// <summary>
	/// Called through Invoke by name: removes the countdown UI and resumes remaining-time counting.
	/// </summary>
	void HideIngameCount()
	{
		XUIManager.Instance.RemoveUI(UI_CODE.IngameCount);
		var uiIngame = (XUIIngameController)XUIManager.Instance.GetUIUnit(UI_CODE.IngameController);
		if (uiIngame != null)
		{
			uiIngame.isCountRemainTime = true;
		}
	}
	public void Handle_HS_C_MOVE_LIST(RenleVex.PKT_HS_C_MOVE_LIST pkt)
	{
		int count = pkt.m_moveInfo.Count;
		for (int i = 0; i < count; i++)
		{
			Handle_MoveInfo(pkt.m_moveInfo[i]);
		}
	}

	public void Handle_HS_C_MOVE(RenleVex.PKT_HS_C_MOVE pkt)
	{
		Handle_MoveInfo(pkt.m_moveInfo);
	}

	/// <summary>
	/// Applies a remote move; updates for the locally controlled entity are dropped unless
	/// replaying, because the local client moves it itself.
	/// </summary>
	void Handle_MoveInfo(MoveInfo moveInfo)
	{
		if(!IsReplayMode && XEntityController.Entity != null && XEntityController.Entity.index == moveInfo.m_objectInfo.m_id)
			return;

		// No movement is replicated while the game mode is NONE.
		if (gameMode == DEFINE_GAME_MODE.NONE)
			return;

        var entity = XEntityManager.Instance.GetEntity(moveInfo.m_objectInfo.m_id);
        if (entity == null)
			return;

		if (!entity.IsWalkable)
			return;

		if (entity.IsMyObject)
			return;

		Vector3 pos = moveInfo.m_pos.ToVector3();
		Vector3 rot = moveInfo.m_rot.ToVector3();

		float sqrDist = (pos - entity.transform.position).sqrMagnitude;

		// A remote, non-local-hero entity that is not jumping snaps into place when it is beyond
		// the warp distance or more than 2 units off vertically; a 2.5 unit height gap snaps it.
		if (!entity.myHero && !entity.IsJumping && (MOVE_WARP_SQUARE_DIST < sqrDist || 2.0f < Mathf.Abs(pos.y - entity.transform.position.y)))
		{
			entity.FixTransform(pos, rot);
			return;
		}

		// Otherwise only the interpolation targets change, and only when the new value differs
		// from the current target by more than Mathf.Epsilon.
		sqrDist = (pos - entity.NextPosition).sqrMagnitude;
		if (Mathf.Epsilon < sqrDist)
			entity.NextPosition = pos;

		if (Mathf.Epsilon < (rot - entity.NextRotation).sqrMagnitude)
			entity.NextRotation = rot;
	}

    public void Handle_HS_C_FIX_MOVE(RenleVex.PKT_HS_C_FIX_MOVE pkt)
	{
		Handle_MoveInfo(pkt.m_moveInfo);
	}

	/// <summary>
	/// Motion from the locally controlled entity and its own objects is ignored, except in replays,
	/// where the local check does not apply.
	/// </summary>
	public void Handle_HS_C_MOTION(RenleVex.PKT_HS_C_MOTION pkt)
	{
		if (!IsReplayMode && XEntityController.Entity != null && XEntityController.Entity.index == pkt.m_actorId)
			return;

		var entity = XEntityManager.Instance.GetEntity(pkt.m_actorId);
		if (entity == null)
			return;

		if (entity.IsMyObject)
			return;

		// FALL only starts an airborne state and is skipped if the entity is already jumping or
		// dead; other motions are cast straight to the animation enums.
		if (pkt.m_motion == MOTIONSTATE_MOVE.FALL)
		{
			if (entity.jump || entity.jumpIng || entity.IsDead)
				return;
			// 체공
			entity.jump = true;
		}
		else if (entity.property != null)
		{
			entity.property.eJumpSate = (eANIMATION_JUMP)pkt.m_motion;
			entity.property.eUpperState = (eANIMATION_UPPER)pkt.m_upperMotion;
		}
	}
	public void Handle_HS_C_SHOT(RenleVex.PKT_HS_C_SHOT pkt)
	{
		// The local controlled shooter already played its shot, so echoes are skipped unless
		// replaying.
		if(XEntityController.Entity != null && XEntityController.Entity.index == pkt.m_shooter.m_id && !IsReplayMode)
			return;

        var entity = XEntityManager.Instance.GetEntity(pkt.m_shooter.m_id);
        if (entity == null)
			return;

		if (!entity.IsMyObject)
		{
			// The shooter's reported position syncs remote entities: within warp distance it
			// becomes the smoothing target, beyond it the entity snaps.
			Vector3 shooterPos = pkt.m_shooterPos.ToVector3();
			Vector3 shooterRot = pkt.m_shooterRot.ToVector3();
			if ((shooterPos - entity.NextPosition).sqrMagnitude < MOVE_WARP_SQUARE_DIST)
			{
				entity.NextPosition = shooterPos;
				entity.NextRotation = shooterRot;
			}
			else
			{
				entity.FixTransform(shooterPos, shooterRot);
			}
		}

		// Turret and Nexus gear objects play their own fire.
		XGearObject gear = entity as XGearObject;
		if (gear != null)
		{
			switch (gear.type)
			{
				case eGearObjectType.Turret:
					gear.Fire();
					break;
				case eGearObjectType.Nexus:
					gear.Fire();
					break;
			}
		}


		// Only weapon items go on to draw fire rays; the item code is cast from the packet through
		// int.
		var itemTable = XTableManager.GetItemTable((ITEM_CODE)(int)pkt.m_itemCode, pkt.m_itemLevel);
		if (itemTable == null)
			return;

		if (itemTable.TYPE == ITEM_TYPE.WEAPON)
		{
			XWeapon weapon = null;

			// The first-person weapon model is used only when this entity is the viewed one and
			// the camera is in first person.
			if (entity.myViewer && XObserver.eCameraView == eCamera_View.eCAMERA_1st)
			{
				if (entity.property != null && entity.property._1st_Weapon != null)
					weapon = entity.property._1st_Weapon.GetComponent<XWeapon>();
			}
			else
			{
				if (entity.property != null && entity.property._3rd_Weapon != null)
					weapon = entity.property._3rd_Weapon.GetComponent<XWeapon>();
			}

			if (weapon == null)
				return;

			// The ray pool only grows, to at least the number of hit entries, and its entries are
			// reused between shots; firerayUseList gets one ray for each OBJECT or ACTOR hit, so
			// it can be shorter than the hit list.
			lock (firerayLocker)
			{
				firerayUseList.Clear();
				if (firerayPoolList.Count < pkt.m_pickObjList.Count)
				{
					for (int i = firerayPoolList.Count; i < pkt.m_pickObjList.Count; i++)
					{
						firerayPoolList.Add(new fireray_t());
					}
				}
				for (int i = 0; i < pkt.m_pickObjList.Count; i++)
				{
					var atkInfo = pkt.m_pickObjList[i];
					switch (atkInfo.m_objectInfo.m_type)
					{
						case OBJECT_TYPE.OBJECT:
						case OBJECT_TYPE.ACTOR:
							fireray_t obstacle = firerayPoolList[i];
							obstacle.caster = entity.gameObject;
							obstacle.forward = atkInfo.m_rot.ToVector3();
							// Each ray starts one forward vector back from the hit point and faces
							// along the hit rotation; up and right come from that look rotation.
							obstacle.position = atkInfo.m_pos.ToVector3() - obstacle.forward;
							Quaternion quaternion = Quaternion.LookRotation(obstacle.forward);
							obstacle.up = quaternion * Vector3.up;
							obstacle.right = quaternion * Vector3.right;
							firerayUseList.Add(obstacle);
							break;

						case OBJECT_TYPE.NONE:
							break;
					}


				}
				weapon.Fire(firerayUseList);
			}
		}
	}
	/// <summary>
	/// Overload without a distance; passes 0 as the shot distance.
	/// </summary>
	public void Handle_HS_C_DAMAGE(RenleVex.PKT_HS_C_DAMAGE pkt)
	{
		Handle_HS_C_DAMAGE(pkt, 0.0f);
	}

	public void Handle_HS_C_DAMAGE(RenleVex.PKT_HS_C_DAMAGE pkt, float shotDistance)
	{
		XRootEntity shooter = XEntityManager.Instance.GetEntity(pkt.m_shooter.m_id);
		XRootEntity target = XEntityManager.Instance.GetEntity(pkt.m_target.m_id);

		// damageObj keeps the original shooter, while a gear object owned by an actor credits that
		// owner as the shooter.
		XRootEntity damageObj = shooter;
		XGearObject xGearObj = shooter as XGearObject;
		if (xGearObj != null && xGearObj.owner != null && xGearObj.owner.entityType == OBJECT_TYPE.ACTOR)
			shooter = xGearObj.owner as XEntity;

		// A kill needs HP at or below 0 and positive damage; HP 0 with damage 0 is not a kill.
		bool IsKillDamage = (pkt.m_currentHp <= 0 && 0 < pkt.m_damage);
		// Any kill clears the first-blood flag, so only the first kill can see it set.
		if(IsKillDamage)
            if (m_HighScoreInfo.isFirstBlood == true)
				m_HighScoreInfo.isFirstBlood = false;
        SetDamageInfoShooter(shooter, target, xGearObj, pkt, IsKillDamage);
        SetDamageInfoTarget(shooter, target, xGearObj, pkt, IsKillDamage, damageObj);

        // In single mode, damage dealt by the viewed shooter is logged with its distance for the
        // death info panel.
        if (SingleMode)
		{
			if (shooter != null && shooter.myViewer)
			{
				XUIIngameController ui = XUIManager.Instance.GetUIUnit(UI_CODE.IngameController) as XUIIngameController;
				if (ui) ui.deathInfo.AddDamageInfo(shooter, target, pkt.m_damage, shotDistance);
			}
		}
	}

	#endregion

	/// <summary>
	/// Applies the shooter side of a damage event: hit feedback, the damage record and, on a kill,
	/// kill count, combo and highlight score.
	/// </summary>
	void SetDamageInfoShooter(XRootEntity shooter, XRootEntity target, XGearObject gear, RenleVex.PKT_HS_C_DAMAGE pkt, bool isKillDamage)
	{
		if (shooter == null)
			return;

		shooter.Damage(target == null ? null : target.gameObject);

		// Actors in leaveActorList get no record updates.
		if (shooter.entityType == OBJECT_TYPE.ACTOR && !leaveActorList.Contains(shooter.index))
		{
			// The record is read, changed and written back, and written again after the kill count
			// changes, so the stored entry holds both totals.
			var record = XEntityManager.Instance.recordList[shooter.index];
			record.Damage += pkt.m_damage;
			XEntityManager.Instance.recordList[shooter.index] = record;

            if (isKillDamage && target != null && target.entityType == OBJECT_TYPE.ACTOR)
			{
				record.Kill++;
				XEntityManager.Instance.recordList[shooter.index] = record;

				// The combo counter starts at 0 on an actor's first kill and goes up by 1 with
				// each further kill, so the third kill gives 2.
				if (!m_HighScoreInfo.killComboList.ContainsKey(shooter.index))
                    m_HighScoreInfo.killComboList[shooter.index] = 0;
				else
                    m_HighScoreInfo.killComboList[shooter.index]++;

				// Replays update records and combos but add no highlight score.
				if (IsReplayMode)
					return;

                float addScore = 0;

                GameDesignData.HIGHLIGHTSCORE_Table.Row tableHScore = XTableManager.TableHighlightObject.Get(TypeDefine.HIGHLIGHTSCORE_CODE.KILL, 1);
                if (tableHScore != null)
					addScore += tableHScore.SCORE;

                switch (gameMode)
				{
					case DEFINE_GAME_MODE.CONTROL:
						// In CONTROL mode, a kill made while standing in the occupation point adds
						// the hill bonus to the base kill score.
						if (XGroup.Instance.occupation != null && XGroup.Instance.occupation.IsInEntity(shooter.index))
						{
							//점령거점에 있는 동시 킬 추가 득점             
							tableHScore = XTableManager.TableHighlightObject.Get(TypeDefine.HIGHLIGHTSCORE_CODE.MAP_OBJECT_HILL, 1);
							addScore += tableHScore.SCORE;
						}
						break;

					case DEFINE_GAME_MODE.TDM:
					case DEFINE_GAME_MODE.NONE:

						//연속 킬 추가 득점
						tableHScore = XTableManager.TableHighlightObject.Get(TypeDefine.HIGHLIGHTSCORE_CODE.KILL_COMBO, m_HighScoreInfo.killComboList[shooter.index]);
						if (tableHScore != null)
							addScore += tableHScore.SCORE;

						break;
				}

				// Score is added only when it is positive, and the battle info board is refreshed
				// if it is visible.
				if (0 < addScore)
					AddScore(shooter.index, addScore);

				var scoreboard = XUIManager.Instance.GetUIUnit(UI_CODE.BattleInfo);
				if (scoreboard != null && scoreboard.Visible)
					scoreboard.UpdateParam();
			}
		}
	}
}
