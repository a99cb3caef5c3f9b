/*
 * Applies the game-state packets of the RenleVex HS_C family to the local scene during a battle.
 * Each Handle_ method looks up the entities named by id in XEntityManager and, when they exist,
 * applies damage, actions, buffs, spawned objects, revivals or a full resync. It then refreshes
 * the matching UI unit from XUIManager. Per-actor records live in XEntityManager.recordList, and
 * highlight-score state lives in m_HighScoreInfo. The FlagHolderAttacker timestamps written on
 * damage are read again when buffs spawn. Most handlers also branch on gameMode, IsReplayMode and
 * SingleMode.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class BSM_NetClient : MonoBehaviour
	, CAG_Packet.AG_C_Global_ReceiveHandle
	, CGS_Packet.GS_C_Global_ReceiveHandle
	, RenleVex.HS_C_Global_ReceiveHandle
{
	/// <summary>
	/// Handles the target side of a damage packet. A null target stops everything, and the visual
	/// Damaged call runs only for active objects. The TFM death counter and the death record still
	/// update for inactive targets.
	/// </summary>
	private void SetDamageInfoTarget(XRootEntity shooter, XRootEntity target, XGearObject gear, RenleVex.PKT_HS_C_DAMAGE pkt, bool isKillDamage, XRootEntity realShooter)
	{
		if (target == null)
		{
			return;
		}
		// Records when the shooter last hit the holder found for the shooter's team flag. Only the
		// outer team key must already exist; the inner indexer adds or overwrites the shooter's
		// entry. Handle_HS_C_SPAWN_BUFF drops these entries once they are older than five seconds.
		if (!this.IsReplayMode && this.gameMode == TypeDefine.DEFINE_GAME_MODE.TFM && shooter != null && XAttrFlag.GetFlagHolder(shooter.TeamType) == target && this.m_HighScoreInfo.FlagHolderAttacker.ContainsKey(target.TeamType))
		{
			this.m_HighScoreInfo.FlagHolderAttacker[target.TeamType][shooter.index] = DateTime.Now;
		}
		if (target.gameObject.activeSelf)
		{
			target.Damaged(shooter, pkt.m_currentHp, pkt.m_damageType, pkt.m_hitType, pkt.m_currentExtraHp, realShooter, pkt.m_itemCode);
		}
		if (this.gameMode == TypeDefine.DEFINE_GAME_MODE.TFM && pkt.m_currentHp <= 0)
		{
			XUIIngameController_Mode_TFM xUIIngameController_Mode_TFM = XUIManager.Instance.GetUIUnit(TypeDefine.UI_CODE.IngameController_TFM) as XUIIngameController_Mode_TFM;
			if (xUIIngameController_Mode_TFM != null)
			{
				xUIIngameController_Mode_TFM.UpdateExtraDeath_TFM();
			}
		}
		// A death is counted only on killing damage to an actor that is not in leaveActorList. The
		// record is read, incremented and stored back, and the victim's kill combo is reset to
		// zero.
		if (target.entityType == TypeDefine.OBJECT_TYPE.ACTOR && isKillDamage && !this.leaveActorList.Contains(target.index))
		{
			IngameRecord value = XEntityManager.Instance.recordList[target.index];
			value.Death++;
			XEntityManager.Instance.recordList[target.index] = value;
			this.m_HighScoreInfo.killComboList[target.index] = 0;
			XUIBase uIUnit = XUIManager.Instance.GetUIUnit(TypeDefine.UI_CODE.BattleInfo);
			if (uIUnit != null && uIUnit.Visible)
			{
				uIUnit.UpdateParam();
			}
		}
	}

	/// <summary>
	/// Pushes both team scores to the in-game controller. In TFM it also cancels the pending pack
	/// use on every flag map object.
	/// </summary>
	public void Handle_HS_C_GAME_SCORE(RenleVex.PKT_HS_C_GAME_SCORE pkt)
	{
		XUIIngameController xUIIngameController = (XUIIngameController)XUIManager.Instance.GetUIUnit(TypeDefine.UI_CODE.IngameController);
		if (xUIIngameController != null)
		{
			xUIIngameController.UpdateScore(pkt.m_redTeamScore, pkt.m_blueTeamScore);
		}
		if (this.gameMode == TypeDefine.DEFINE_GAME_MODE.TFM)
		{
			for (int i = 0; i < XGroup.Instance.mapObjects.Length; i++)
			{
				if (XGroup.Instance.mapObjects[i].TYPE == TypeDefine.MAPOBJECT_TYPE.FLAG)
				{
					XGroup.Instance.mapObjects[i].PackUseCanceled();
				}
			}
		}
	}

	public void Handle_HS_C_OCCUPYING_STATE(RenleVex.PKT_HS_C_OCCUPYING_STATE pkt)
	{
		this.SetOccuyState(pkt.m_occupyingState, pkt.m_occupyingExtraTimeState);
	}

	/// <summary>
	/// Only the CONTROL mode reacts; every other mode ignores the occupying state.
	/// </summary>
	private void SetOccuyState(TypeDefine.OCCUPYING_STATE state, TypeDefine.OCCUPYING_EXTRATIME_STATE extraTimeState)
	{
		switch (this.gameMode)
		{
		case TypeDefine.DEFINE_GAME_MODE.CONTROL:
			// The overtime music starts before the occupation check, so it still plays when the
			// map has no occupation object.
			if (extraTimeState != TypeDefine.OCCUPYING_EXTRATIME_STATE.NONE)
			{
				XSoundManager.Instance.PlayBGM(TypeDefine.RESOURCE_CODE.Overtime_BGM, 0.5f);
			}
			if (XGroup.Instance.occupation == null)
			{
				return;
			}
			XGroup.Instance.occupation.OnChangeOccupyingControl(state);
			XUIIngameController xUIIngameController = (XUIIngameController)XUIManager.Instance.GetUIUnit(TypeDefine.UI_CODE.IngameController);
			if (xUIIngameController != null)
			{
				xUIIngameController.SetControlChange(state, extraTimeState);
			}
			break;
		}
	}

	/// <summary>
	/// Ends the match locally. In looping replay the room goes back to PLAYING and MoveReplay
	/// receives float.MinValue. Otherwise the result is taken only when it carries the local
	/// player's ID.
	/// </summary>
	public void Handle_HS_C_INGAME_RESULT(RenleVex.PKT_HS_C_INGAME_RESULT pkt)
	{
		if (this.IsReplayMode && this.ReplayLoop)
		{
			this.roomState = TypeDefine.ROOM_STATE.PLAYING;
			this.MoveReplay(-3.40282347E+38f);
			return;
		}
		if (pkt.m_result.m_playerID != XEntityManager.Instance.myInfo.m_accountData.m_summaryInfo.m_playerID)
		{
			return;
		}
		this.ingameResult = pkt.m_result;
		for (int i = 0; i < pkt.m_playScoreList.Count; i++)
		{
			// Each score entry rebuilds its record from the room actor with the same actor id.
			// Only Kill and Score are set, so the other fields begin at the IngameRecord
			// constructor's values.
			TypeDefine.RoomActorInfo roomActorInfo = XEntityManager.Instance.nowRoomActorInfo.Find((TypeDefine.RoomActorInfo actor) => actor.m_actorId == pkt.m_playScoreList[i].m_actorId);
			IngameRecord value = new IngameRecord(roomActorInfo.m_nickname)
			{
				Kill = pkt.m_playScoreList[i].m_kill,
				Score = pkt.m_playScoreList[i].m_totalScore
			};
			XEntityManager.Instance.recordList[pkt.m_playScoreList[i].m_actorId] = value;
		}
		// If the camera is watching another entity, the view goes back to the local entity before
		// the result is shown.
		if (XEntityController.Entity != null && XEntityController.Entity.index != XEntityController.ViewEntity.index)
		{
			XEntityController.Instance.ChangeViewEntity(XEntityController.Entity.index);
		}
		XUIIngameController xUIIngameController = (XUIIngameController)XUIManager.Instance.GetUIUnit(TypeDefine.UI_CODE.IngameController);
		if (xUIIngameController != null)
		{
			xUIIngameController.SetVisible(false);
			// The result window opens only in live play; replay instead goes back to the lobby
			// scene with the main music.
			if (!this.IsReplayMode)
			{
				XUIIngameResult xUIIngameResult = XUIManager.Instance.GenerateUIUnit(TypeDefine.UI_CODE.IngameResult) as XUIIngameResult;
				xUIIngameResult.SetVisible(true);
			}
		}
		XUIManager.Instance.HideAllHUD();
		if (this.IsReplayMode)
		{
			XSceneManager.Instance.LoadScene(eSceneType.Lobby, true);
			XSoundManager.Instance.PlayBGM(TypeDefine.RESOURCE_CODE.Main_BGM, 0.5f);
		}
	}

	/// <summary>
	/// Answers a cast request. The local actor's pending-cast flag is cleared first, whether the
	/// cast succeeded or failed.
	/// </summary>
	public void Handle_HS_C_CAST_ACTION(RenleVex.PKT_HS_C_CAST_ACTION pkt)
	{
		if (XEntityController.Entity != null && XEntityController.Entity.index == pkt.m_actorId)
		{
			BSM_Net_Sender.bSendCastAction = false;
		}
		// On failure the cast is dropped. For the local or viewed entity, the cooldown of each
		// equipped action with this code is resynced from milliseconds, so 1500 becomes 1.5
		// seconds.
		if (!this.IsSuccess(pkt.m_result))
		{
			XRootEntity entity = XEntityManager.Instance.GetEntity(pkt.m_actorId);
			if (entity != null)
			{
				if (entity.castingAction.IsCasting)
				{
					entity.ClearGearAction();
				}
				if (entity.myViewer || entity.IsMyObject)
				{
					for (int i = 0; i < entity.equipAction.Length; i++)
					{
						if (entity.equipAction[i] != null && entity.equipAction[i].CODE == pkt.m_actionCode)
						{
							entity.actionCoolTime[i] = (float)pkt.m_leftCoolTime * 0.001f;
						}
					}
				}
			}
			return;
		}
		XRootEntity entity2 = XEntityManager.Instance.GetEntity(pkt.m_actorId);
		XActionProperty xActionProperty = XActionManager.FindProperty((int)pkt.m_actionCode);
		if (entity2 == null || xActionProperty == null)
		{
			return;
		}
		XCastAction action = new XCastAction();
		action.SetAction(pkt.m_actionItem, xActionProperty, pkt.m_level);
		XActionManager.PreActionState(entity2, action);
		// Own hero casts fire at once only when no gear button touch is held (touch id -1); AI
		// actors always fire at once.
		if (entity2.myHero && XInputManager.gearButtonTouchID == -1)
		{
			XActionManager.UseMyAction();
		}
		if (entity2.IsAI)
		{
			XActionManager.UseActionState(entity2.index, entity2.castingAction);
		}
		// In single mode with auto fire, every other actor that passes IsAptTarget(false) gets a
		// copy of the same cast. The copies fire only under the same own-hero and no-touch
		// condition.
		if (this.SingleMode && XEntityManager.Instance.singleAutoFire)
		{
			for (int j = 0; j < XEntityManager.Instance._entityList.Count; j++)
			{
				XRootEntity entity3 = XEntityManager.Instance._entityList[j];
				if (entity3.entityType == TypeDefine.OBJECT_TYPE.ACTOR && !entity3.myHero && entity3.IsAptTarget(false))
				{
					XCastAction action2 = new XCastAction();
					action2.SetAction(pkt.m_actionItem, xActionProperty, pkt.m_level);
					XActionManager.PreActionState(entity3, action2);
					if (entity2.myHero && XInputManager.gearButtonTouchID == -1)
					{
						XActionManager.UseActionState(entity3.index, entity3.castingAction);
					}
				}
			}
		}
	}

	public void Handle_HS_C_CANCEL_ACTION(RenleVex.PKT_HS_C_CANCEL_ACTION pkt)
	{
		if (!this.IsSuccess(pkt.m_result))
		{
			return;
		}
		XRootEntity entity = XEntityManager.Instance.GetEntity(pkt.m_actorId);
		if (entity != null && entity.IsMyObject)
		{
			XActionManager.CancelAction(pkt.m_actorId, false);
		}
	}

	/// <summary>
	/// Starts an action that the server has accepted. On failure the gear action is cleared, and
	/// only the cooldown failure result resyncs the cooldown.
	/// </summary>
	public void Handle_HS_C_USE_ACTION(RenleVex.PKT_HS_C_USE_ACTION pkt)
	{
		if (!this.IsSuccess(pkt.m_result))
		{
			XRootEntity entity = XEntityManager.Instance.GetEntity(pkt.m_objectInfo.m_id);
			if (entity != null)
			{
				entity.ClearGearAction();
				if (pkt.m_result == TypeDefine.ELRATIA_Result.USE_ACTION__FAIL_COOLTIME && (entity.myViewer || entity.IsMyObject))
				{
					for (int i = 0; i < entity.equipAction.Length; i++)
					{
						if (entity.equipAction[i] != null && entity.equipAction[i].CODE == pkt.m_actionCode)
						{
							entity.actionCoolTime[i] = (float)pkt.m_leftCoolTime * 0.001f;
						}
					}
				}
			}
			return;
		}
		XRootEntity entity2 = XEntityManager.Instance.GetEntity(pkt.m_objectInfo.m_id);
		GameDesignData.ACTION_Table.Row row = XTableManager.TableAction.Get(pkt.m_actionCode, pkt.m_level);
		if (entity2 == null || row == null)
		{
			return;
		}
		TypeDefine.OBJECT_TYPE entityType = entity2.entityType;
		// Entities that are not OBJECT and not owned locally are corrected toward the server pose.
		// OBJECT entities always have their transform set directly.
		if (entityType != TypeDefine.OBJECT_TYPE.OBJECT)
		{
			if (!entity2.IsMyObject)
			{
				Vector3 vector = pkt.m_pos.ToVector3();
				Vector3 vector2 = pkt.m_rot.ToVector3();
				// Less than 5 units of drift (squared distance 25) is blended through
				// NextPosition; larger drift snaps with FixTransform. For example, a 3-unit gap
				// gives 9 and blends, while a 6-unit gap gives 36 and snaps.
				if ((vector - entity2.NextPosition).sqrMagnitude < 25f)
				{
					entity2.NextPosition = vector;
					// The local hero's rotation is left to local input except in replay.
					if (!entity2.myHero || this.IsReplayMode)
					{
						entity2.NextRotation = vector2;
					}
				}
				else
				{
					entity2.FixTransform(vector, vector2);
				}
			}
		}
		else
		{
			entity2.transform.position = pkt.m_pos.ToVector3();
			entity2.transform.rotation = Quaternion.Euler(pkt.m_rot.ToVector3());
		}
		XActionManager.ActionAdd(pkt.m_itemCode, row, entity2, ref pkt.m_targetInfo, pkt.m_actionId);
		// Single-mode auto fire copies the action to every non-hero entity that passes
		// IsAptTarget(false). Each copy gets the next action id: m_actionId+1, m_actionId+2 and so
		// on, as a ushort.
		if (BSM_NetClient.Instance.SingleMode && XEntityManager.Instance.singleAutoFire)
		{
			ushort copyActionId = pkt.m_actionId;
			for (int j = 0; j < XEntityManager.Instance._entityList.Count; j++)
			{
				if (!XEntityManager.Instance._entityList[j].myHero && XEntityManager.Instance._entityList[j].IsAptTarget(false))
				{
					TypeDefine.ActionTargetInfo actionTargetInfo = default(TypeDefine.ActionTargetInfo);
					actionTargetInfo = pkt.m_targetInfo;
					actionTargetInfo.m_trajectoryList = new List<TypeDefine.Vector3D>();
					// Each trajectory point is shifted by the caster-to-copy offset to keep the
					// path's shape relative to the copy. For example, a caster at x=10 and a copy
					// at x=2 give an offset of 8, so a point at x=12 becomes x=4.
					TypeDefine.Vector3D vector3D = (entity2.transform.position - XEntityManager.Instance._entityList[j].transform.position).ToVector3D();
					if (pkt.m_targetInfo.m_trajectoryList != null)
					{
						for (int k = 0; k < pkt.m_targetInfo.m_trajectoryList.Count; k++)
						{
							TypeDefine.Vector3D item = new TypeDefine.Vector3D(pkt.m_targetInfo.m_trajectoryList[k].m_x, pkt.m_targetInfo.m_trajectoryList[k].m_y, pkt.m_targetInfo.m_trajectoryList[k].m_z);
							item.m_x -= vector3D.m_x;
							item.m_y -= vector3D.m_y;
							item.m_z -= vector3D.m_z;
							actionTargetInfo.m_trajectoryList.Add(item);
						}
					}
					XActionManager.ActionAdd(pkt.m_itemCode, row, XEntityManager.Instance._entityList[j], ref actionTargetInfo, copyActionId += 1);
				}
			}
		}
	}

	/// <summary>
	/// Runs the command on every listed target that resolves to an entity, with the packet's actor
	/// as the source. A missing table row, caster or target list ends the call.
	/// </summary>
	public void Handle_HS_C_EXECUTE_COMMAND(RenleVex.PKT_HS_C_EXECUTE_COMMAND pkt)
	{
		if (!this.IsSuccess(pkt.m_result))
		{
			return;
		}
		XRootEntity entity = XEntityManager.Instance.GetEntity(pkt.m_objectInfo.m_id);
		if (entity == null || pkt.m_targetInfo.m_targetList == null)
		{
			return;
		}
		GameDesignData.COMMAND_Table.Row row = XTableManager.TableCommand.Get(pkt.m_actionCode, pkt.m_commandId, pkt.m_level);
		if (row == null)
		{
			return;
		}
		XRootEntity xRootEntity = null;
		for (int i = 0; i < pkt.m_targetInfo.m_targetList.Count; i++)
		{
			TypeDefine.CommandTarget commandTarget = pkt.m_targetInfo.m_targetList[i];
			xRootEntity = XEntityManager.Instance.GetEntity(commandTarget.m_target.m_id);
			if (!(xRootEntity == null))
			{
				xRootEntity.ExecuteCommand(entity, pkt.m_actionItem, row);
			}
		}
	}

	public void Handle_HS_C_FINISH_ACTION(RenleVex.PKT_HS_C_FINISH_ACTION pkt)
	{
		if (!this.IsSuccess(pkt.m_result))
		{
			return;
		}
	}

	/// <summary>
	/// Applies a spawned buff to each target and totals highlight score for the caster across all
	/// targets. AddScore is called once at the end.
	/// </summary>
	public void Handle_HS_C_SPAWN_BUFF(RenleVex.PKT_HS_C_SPAWN_BUFF pkt)
	{
		XRootEntity entity = XEntityManager.Instance.GetEntity(pkt.m_caster.m_id);
		GameDesignData.BUFF_Table.Row row = null;
		GameDesignData.HIGHLIGHTSCORE_Table.Row row2 = null;
		float highScore = 0f;
		for (int i = 0; i < pkt.m_targetList.Count; i++)
		{
			TypeDefine.BuffTarget buffTarget = pkt.m_targetList[i];
			XRootEntity entity2 = XEntityManager.Instance.GetEntity(buffTarget.m_target.m_id);
			if (!(entity2 == null))
			{
				entity2.ResponseBuffInteraction(pkt.m_buffCode, pkt.m_itemCode, pkt.m_actionType, pkt.m_level, entity, pkt.m_effecPos.ToVector3(), pkt.m_effectRot.ToVector3(), pkt.m_targetList[i].m_targetPos.ToVector3(), pkt.m_targetList[i].m_targetRot.ToVector3(), pkt.m_targetList[i].m_buffId);
				if (!this.IsReplayMode)
				{
					// Scoring skips replay, casterless buffs and self-buffs.
					if (!(entity == null) && !(entity == entity2))
					{
						row = XTableManager.TableBuff.Get((int)pkt.m_buffCode, pkt.m_level);
						if (row != null)
						{
							// Healing or timed buffs on allies add the HEAL score, and buffs of
							// class BUFF on enemies add the DEBUFF score.
							if (entity.TeamType == entity2.TeamType)
							{
								if (row.TYPE == TypeDefine.DEFINE_BUFF_TYPE.HEAL || row.TYPE == TypeDefine.DEFINE_BUFF_TYPE.BUFF_TIME)
								{
									row2 = XTableManager.TableHighlightObject.Get(TypeDefine.HIGHLIGHTSCORE_CODE.HEAL, 1);
									highScore += row2.SCORE;
								}
							}
							else if (row.CLASS == TypeDefine.BUFF_CLASS.BUFF)
							{
								row2 = XTableManager.TableHighlightObject.Get(TypeDefine.HIGHLIGHTSCORE_CODE.DEBUFF, 1);
								highScore += row2.SCORE;
							}
							// The check uses the running total, so once any target has scored,
							// later targets also take the mode bonus. With two healed allies in
							// the control area the sum is 2×HEAL + 2×bonus.
							if (0f < highScore)
							{
								switch (this.gameMode)
								{
								case TypeDefine.DEFINE_GAME_MODE.CONTROL:
									if (XGroup.Instance.occupation.IsInEntity(entity.index))
									{
										row2 = XTableManager.TableHighlightObject.Get(TypeDefine.HIGHLIGHTSCORE_CODE.CONTROL_AREA_BONUS, 1);
										highScore += row2.SCORE;
									}
									break;
								case TypeDefine.DEFINE_GAME_MODE.TFM:
									// TFM adds no score here; it only removes attacker timestamps
									// older than five seconds.
									if (entity.TeamType != entity2.TeamType && this.m_HighScoreInfo.FlagHolderAttacker[entity2.TeamType].ContainsKey(entity.index))
									{
										if ((DateTime.Now - this.m_HighScoreInfo.FlagHolderAttacker[entity2.TeamType][entity.index]).TotalSeconds > 5.0)
										{
											this.m_HighScoreInfo.FlagHolderAttacker[entity2.TeamType].Remove(entity.index);
										}
									}
									break;
								}
							}
						}
					}
				}
			}
		}
		if (entity != null && 0f < highScore)
		{
			this.AddScore(entity.index, highScore);
		}
	}

	/// <summary>
	/// Removes the buff with this id from its target and passes on the two buff values; a missing
	/// target is ignored.
	/// </summary>
	public void Handle_HS_C_DESPAWN_BUFF(RenleVex.PKT_HS_C_DESPAWN_BUFF pkt)
	{
		XRootEntity entity = XEntityManager.Instance.GetEntity(pkt.m_target.m_id);
		if (entity == null)
		{
			return;
		}
		entity.RemoveBuffInteraction(pkt.m_buffId, pkt.m_buffValue1, pkt.m_buffValue2);
	}

	/// <summary>
	/// Runs one tick or trigger of an existing buff on its target, with the two packet values.
	/// </summary>
	public void Handle_HS_C_EXECUTE_BUFF(RenleVex.PKT_HS_C_EXECUTE_BUFF pkt)
	{
		XRootEntity entity = XEntityManager.Instance.GetEntity(pkt.m_target.m_id);
		if (entity == null)
		{
			return;
		}
		entity.ExecuteBuffInteraction(pkt.m_buffId, pkt.m_buffValue1, pkt.m_buffValue2);
	}

	/// <summary>
	/// Forwards the spawn to XActionManager, widening the spawn item and item code to int.
	/// </summary>
	public void Handle_HS_C_SPAWN_OBJECT(RenleVex.PKT_HS_C_SPAWN_OBJECT pkt)
	{
		XActionManager.Instance.ObjectSpawn((int)pkt.m_spawnItem, (int)pkt.m_itemCode, pkt.m_level, pkt.m_objectId, pkt.m_owner.m_id, pkt.m_pos.ToVector3(), pkt.m_rot.ToVector3(), pkt.m_team, pkt.m_subPos, pkt.m_subRot);
	}

	public void Handle_HS_C_DESPAWN_OBJECT(RenleVex.PKT_HS_C_DESPAWN_OBJECT pkt)
	{
		XActionManager.Instance.ObjectDespawn(pkt.m_objectId, pkt.m_owner.m_id);
	}

	/// <summary>
	/// Overwrites one score field for an actor that already has a record; unknown actors are
	/// ignored. Kill and Damage are cast to int, Support is stored unchanged, and PLAY_SCORE
	/// changes nothing.
	/// </summary>
	public void Handle_HS_C_MEDAL_SCORE(RenleVex.PKT_HS_C_MEDAL_SCORE pkt)
	{
		if (XEntityManager.Instance.recordList.ContainsKey(pkt.m_actorId))
		{
			IngameRecord value = XEntityManager.Instance.recordList[pkt.m_actorId];
			switch (pkt.m_scoreType)
			{
			case TypeDefine.PLAY_SCORE_TYPE.KILL:
				value.Kill = (int)pkt.m_totalScore;
				break;
			case TypeDefine.PLAY_SCORE_TYPE.DAMAGE:
				value.Damage = (int)pkt.m_totalScore;
				break;
			case TypeDefine.PLAY_SCORE_TYPE.PLAY_SCORE:
				break;
			case TypeDefine.PLAY_SCORE_TYPE.SUPPORT:
				value.Support = pkt.m_totalScore;
				break;
			}
			XEntityManager.Instance.recordList[pkt.m_actorId] = value;
			XUIBase uIUnit = XUIManager.Instance.GetUIUnit(TypeDefine.UI_CODE.BattleInfo);
			if (uIUnit != null && uIUnit.Visible)
			{
				uIUnit.UpdateParam();
			}
		}
	}

	public void Handle_HS_C_MEDAL_RANK(RenleVex.PKT_HS_C_MEDAL_RANK pkt)
	{
	}

	/// <summary>
	/// Only actors are healed, but the map pack is marked as used for every target type, even when
	/// the entity is not found.
	/// </summary>
	public void Handle_HS_C_HEAL(RenleVex.PKT_HS_C_HEAL pkt)
	{
		XRootEntity entity = XEntityManager.Instance.GetEntity(pkt.m_target.m_id);
		switch (pkt.m_target.m_type)
		{
		case TypeDefine.OBJECT_TYPE.ACTOR:
			if (entity != null)
			{
				entity.Heal(pkt.m_currentHp);
			}
			break;
		case TypeDefine.OBJECT_TYPE.OBJECT:
			break;
		}
		XGroup.Instance.PackUsed(pkt.m_objectId, entity);
	}

	/// <summary>
	/// A failed pick releases the map object, and a successful one marks it as used by the owner.
	/// </summary>
	public void Handle_HS_C_PICK_MAPOBJECT(RenleVex.PKT_HS_C_PICK_MAPOBJECT pkt)
	{
		if (!this.IsSuccess(pkt.m_result))
		{
			XGroup.Instance.PackUseCanceled(pkt.m_objectId);
		}
		else
		{
			XRootEntity entity = XEntityManager.Instance.GetEntity(pkt.m_owner.m_id);
			XGroup.Instance.PackUsed(pkt.m_objectId, entity);
		}
	}

	/// <summary>
	/// Only sync type 0 is handled, and only for OBJECT entities, which are treated as gear objects
	/// for the attack effect.
	/// </summary>
	public void Handle_HS_C_SYNC_GEAR(RenleVex.PKT_HS_C_SYNC_GEAR pkt)
	{
		ushort syncType = pkt.m_syncType;
		if (syncType == 0)
		{
			XRootEntity entity = XEntityManager.Instance.GetEntity(pkt.m_owner.m_id);
			if (entity != null && entity.entityType == TypeDefine.OBJECT_TYPE.OBJECT)
			{
				(entity as XGearObject).AttackGearFx(pkt.m_actionId, pkt.m_syncIndex);
			}
		}
	}

	/// <summary>
	/// The revive runs as a coroutine on XEntityManager. Scoring is skipped in replay.
	/// </summary>
	public void Handle_HS_C_RESURRECT_ACTOR(RenleVex.PKT_HS_C_RESURRECT_ACTOR pkt)
	{
		XRootEntity entity = XEntityManager.Instance.GetEntity(pkt.m_target.m_id);
		if (entity == null)
		{
			return;
		}
		XEntityManager.Instance.StartCoroutine(entity.Revive(pkt.m_pos.ToVector3(), pkt.m_rot.ToVector3(), pkt.m_maxHp, pkt.m_currentHp, pkt.m_extraHp));
		if (this.IsReplayMode)
		{
			return;
		}
		// A gear object caster is replaced by its owner, so the score goes to the actor that
		// placed it.
		XRootEntity xRootEntity = XEntityManager.Instance.GetEntity(pkt.m_caster.m_id);
		if (xRootEntity != null && xRootEntity is XGearObject)
		{
			xRootEntity = (xRootEntity as XGearObject).owner;
		}
		if (xRootEntity == null)
		{
			return;
		}
		GameDesignData.HIGHLIGHTSCORE_Table.Row row = XTableManager.TableHighlightObject.Get(TypeDefine.HIGHLIGHTSCORE_CODE.RESURRECTION, 1);
		float highScore = row.SCORE;
		switch (this.gameMode)
		{
		case TypeDefine.DEFINE_GAME_MODE.CONTROL:
			if (XGroup.Instance.occupation.IsInEntity(xRootEntity.index))
			{
				row = XTableManager.TableHighlightObject.Get(TypeDefine.HIGHLIGHTSCORE_CODE.CONTROL_AREA_BONUS, 1);
				highScore += row.SCORE;
			}
			break;
		}
		if (0f < highScore)
		{
			this.AddScore(xRootEntity.index, highScore);
		}
	}

	/// <summary>
	/// Rebuilds battle state from a full snapshot. The steps run in order: spawned objects,
	/// players, buffs, scores, then map pack timers. Each list may be null and is then skipped.
	/// </summary>
	public void Handle_HS_C_SYNC_LIST(RenleVex.PKT_HS_C_SYNC_LIST pkt)
	{
		if (pkt.m_spawnObjectList != null)
		{
			int count = pkt.m_spawnObjectList.Count;
			for (int i = 0; i < count; i++)
			{
				TypeDefine.SpawnActorInfo spawnActorInfo = pkt.m_spawnObjectList[i];
				XRootEntity entity = XEntityManager.Instance.GetEntity((int)spawnActorInfo.m_actorId);
				// Known objects only get their HP values refreshed; unknown ones are spawned with
				// spawn item 0.
				if (entity != null)
				{
					entity.status.MAXHP = spawnActorInfo.m_maxHp;
					entity.status.HP = spawnActorInfo.m_currentHp;
					entity.status.ExtHP = spawnActorInfo.m_extraHp;
				}
				else
				{
					XActionManager.Instance.ObjectSpawn(0, (int)spawnActorInfo.m_actionItemID, (byte)spawnActorInfo.m_actorLevel, spawnActorInfo.m_actorId, spawnActorInfo.m_ownerID, spawnActorInfo.m_pos.ToVector3(), spawnActorInfo.m_rot.ToVector3(), spawnActorInfo.m_team, spawnActorInfo.m_subPos, spawnActorInfo.m_subRot);
				}
			}
		}
		if (pkt.m_playerList != null)
		{
			int count = pkt.m_playerList.Count;
			for (int i = 0; i < count; i++)
			{
				TypeDefine.RoomActorInfo roomActorInfo = pkt.m_playerList[i];
				XRootEntity entity2 = XEntityManager.Instance.GetEntity((int)roomActorInfo.m_actorId);
				if (entity2 != null)
				{
					Vector3 vector = roomActorInfo.m_pos.ToVector3();
					Vector3 vector2 = roomActorInfo.m_rot.ToVector3();
					entity2.InitReconnect(roomActorInfo.m_maxHp, roomActorInfo.m_currentHp, roomActorInfo.m_extraHp);
					// HP in the snapshot decides life state. A dead entity with HP above 0
					// respawns at the snapshot pose, and a living one with HP 0 or less is killed.
					// All other entities refresh their respawn data, and every entity except a
					// respawned one is snapped to the snapshot pose.
					if (entity2.IsDead && 0 < roomActorInfo.m_currentHp)
					{
						((XEntity)entity2).RespawnPosition(vector, vector2, roomActorInfo.m_maxHp, roomActorInfo.m_currentHp, roomActorInfo.m_extraHp);
					}
					else
					{
						if (!entity2.IsDead && roomActorInfo.m_currentHp <= 0)
						{
							entity2.SetDead(null, TypeDefine.DAMAGE_TYPE.NONE, 0);
						}
						else if (entity2.property != null)
						{
							entity2.property.UpdateRespawn();
						}
						entity2.FixTransform(vector, vector2);
					}
					entity2.UpdateHpUI();
					// Preset and extended HP go through the normal preset-change handler by
					// building that packet from the snapshot entry.
					RenleVex.PKT_HS_C_SYNC_CHANGE_PRESET pkt2 = new RenleVex.PKT_HS_C_SYNC_CHANGE_PRESET(ref roomActorInfo.m_actorId, ref roomActorInfo.m_currentPreset, ref roomActorInfo.m_maxHp, ref roomActorInfo.m_currentHp, ref roomActorInfo.m_extraHp, ref roomActorInfo.m_extendHp);
					this.Handle_HS_C_SYNC_CHANGE_PRESET(pkt2);
				}
			}
		}
		if (pkt.m_buffList != null)
		{
			int count = pkt.m_buffList.Count;
			for (int i = 0; i < count; i++)
			{
				TypeDefine.BuffInfo buffInfo = pkt.m_buffList[i];
				XRootEntity entity3 = XEntityManager.Instance.GetEntity(buffInfo.m_ownerID);
				// A buff is reapplied only when both its owner and its caster exist. The owner's
				// current transform is used as the target pose.
				if (entity3 != null)
				{
					XRootEntity entity4 = XEntityManager.Instance.GetEntity(buffInfo.m_caster.m_id);
					if (entity4 != null)
					{
						entity3.ResponseBuffInteraction(buffInfo.m_buffCode, buffInfo.m_itemCode, buffInfo.m_actionType, buffInfo.m_level, entity4, buffInfo.m_effecPos.ToVector3(), buffInfo.m_effectRot.ToVector3(), entity3.transform.position, entity3.transform.eulerAngles, buffInfo.m_buffId);
					}
				}
			}
		}
		if (pkt.m_scoreList != null)
		{
			int i = 0;
			int count2 = pkt.m_scoreList.Count;
			while (i < count2)
			{
				IngameRecord ingameRecord;
				// Missing records are created, named after the entity when it can be found. Kill
				// and Score are then overwritten.
				if (XEntityManager.Instance.recordList.ContainsKey(pkt.m_scoreList[i].m_actorId))
				{
					ingameRecord = XEntityManager.Instance.recordList[pkt.m_scoreList[i].m_actorId];
				}
				else
				{
					XRootEntity entity5 = XEntityManager.Instance.GetEntity(pkt.m_scoreList[i].m_actorId);
					if (entity5 != null)
					{
						ingameRecord = new IngameRecord(entity5.nickName);
					}
					else
					{
						ingameRecord = new IngameRecord();
					}
				}
				ingameRecord.Kill = pkt.m_scoreList[i].m_kill;
				ingameRecord.Score = pkt.m_scoreList[i].m_score;
				XEntityManager.Instance.recordList[pkt.m_scoreList[i].m_actorId] = ingameRecord;
				// Any actor with a kill clears isFirstBlood.
				if (0 < ingameRecord.Kill)
				{
					this.m_HighScoreInfo.isFirstBlood = false;
				}
				i++;
			}
			XUIBase uIUnit = XUIManager.Instance.GetUIUnit(TypeDefine.UI_CODE.BattleInfo);
			if (uIUnit != null && uIUnit.Visible)
			{
				uIUnit.UpdateParam();
			}
		}
		// Stops PackRemainTimeSet by name, then starts it again with the snapshot's map object
		// list.
		base.StopCoroutine("PackRemainTimeSet");
		base.StartCoroutine(this.PackRemainTimeSet(pkt.m_mapObjectList));
	}

	public void Handle_HS_C_PING(RenleVex.PKT_HS_C_PING pkt)
	{
		// Forwards the ping value to HostPingManager.
		this.HostPingManager.Receive(pkt.m_value);
	}

	/// <summary>
	/// Passes the chat type, sender and message to the chat UI.
	/// </summary>
	public void Handle_HS_C_SYNC_CHAT(RenleVex.PKT_HS_C_SYNC_CHAT pkt)
	{
		XUIManager.Instance.uiChat.OnReceivedChat(pkt.m_type, pkt.m_senderName, pkt.m_chatMessage);
	}

	/// <summary>
	/// Shows the TDM overtime kill state on the TDM controller, if that controller exists.
	/// </summary>
	public void Handle_HS_C_OVERTIME_TDM_KILL_STATE(RenleVex.PKT_HS_C_OVERTIME_TDM_KILL_STATE pkt)
	{
		XUIIngameController_Mode_TDM xUIIngameController_Mode_TDM = (XUIIngameController_Mode_TDM)XUIManager.Instance.GetUIUnit(TypeDefine.UI_CODE.IngameController_TDM);
		if (xUIIngameController_Mode_TDM != null)
		{
			xUIIngameController_Mode_TDM.UpdateExtraDeath(pkt.m_killState);
		}
	}

	public void Handle_HS_C_TAKE_RANDOM_GEAR(RenleVex.PKT_HS_C_TAKE_RANDOM_GEAR pkt)
	{
		this.ChangeEntityGear(pkt.m_objectId, pkt.m_actorId, pkt.m_itemCode, pkt.m_level);
	}

	/// <summary>
	/// Gives an actor the gear picked from a map object, then marks that object as used. Non-actors
	/// and entities that are not XEntity are ignored.
	/// </summary>
	public void ChangeEntityGear(ushort objectID, ushort actorID, TypeDefine.ITEM_CODE code, short level)
	{
		XRootEntity entity = XEntityManager.Instance.GetEntity((int)actorID);
		if (entity == null || entity.entityType != TypeDefine.OBJECT_TYPE.ACTOR)
		{
			return;
		}
		XEntity xEntity = entity as XEntity;
		if (xEntity == null)
		{
			return;
		}
		// The gear goes into the first empty gear slot. If every slot is full, slot 0 is replaced:
		// [A, null, null] gives 1, and [A, B, C] gives 0.
		int wpnIndex = 0;
		for (int i = 0; i < entity.gearTables.Length; i++)
		{
			if (entity.gearTables[i] == null)
			{
				wpnIndex = i;
				break;
			}
		}
		xEntity.ChangeGear(code, level, wpnIndex);
		XGroup.Instance.PackUsed(objectID, entity);
	}
}
