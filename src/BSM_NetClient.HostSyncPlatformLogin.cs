/*
 * Applies host-sync packets during a match to the entity manager, map group and in-game UI units:
 * extra time, flag and map-object state, preset and item changes, scores, cooldowns, gear stacks
 * and the game result. It also runs platform sign-in for Google Play, Facebook and Game Center.
 * Each sign-in stores its caller's callback in OnLoginEnd first and ends by invoking it with
 * success and either a token or an error text. Google and Facebook credentials go through
 * FirebaseLogin, then OnFirebaseLogin, then OnTokenGet, which stores the Firebase ID token in
 * authToken. Game Center passes its signature straight to OnLoginEnd without Firebase.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using System.Threading.Tasks;
using System.Security.Cryptography;
using Ionic.Zlib;
using TypeDefine;
using System;
using UnityEngine.SceneManagement;
using Firebase;
using Firebase.Auth;
using GooglePlayGames.BasicApi;
using GooglePlayGames;
using Facebook.Unity;

public partial class BSM_NetClient : MonoBehaviour, CAG_Packet.AG_C_Global_ReceiveHandle, CGS_Packet.GS_C_Global_ReceiveHandle, RenleVex.HS_C_Global_ReceiveHandle
{
    #region HS Recv
    /// <summary>
    /// In AOS mode this first starts sudden death on the AOS controller, then in every mode it
    /// shows the packet's extra time on the main controller; each UI unit is skipped when it is not
    /// open.
    /// </summary>
    public void Handle_HS_C_SYNC_GAME_EXTRA_TIME(RenleVex.PKT_HS_C_SYNC_GAME_EXTRA_TIME pkt)
    {
        // Relies on ROOM_STATE values being ordered, with every state from RESULT upward counting
        // as finished.
        if ((byte)roomState >= (byte)ROOM_STATE.RESULT)
            return;

        if (this.gameMode == DEFINE_GAME_MODE.AOS)
        {
            var suddenInfo = XUIManager.Instance.GetUIUnit(UI_CODE.IngameController_AOS) as XUIIngameController_Mode_AOS;
            if (suddenInfo != null) suddenInfo.Start_SuddenDeath();
        }

        var uiIngame = XUIManager.Instance.GetUIUnit(UI_CODE.IngameController) as XUIIngameController;
        if (uiIngame != null) uiIngame.SetExtraTime(true, pkt.m_extraTime);
        
    }

    /// <summary>
    /// The `as` cast drops the packet when the object id is unknown or is not a flag. The TFM
    /// controller is refreshed only after the flag has taken its new state, actor and position.
    /// </summary>
    public void Handle_HS_C_SYNC_FLAG_STATE_CHANGE(RenleVex.PKT_HS_C_SYNC_FLAG_STATE_CHANGE pkt)
    {
        XAttrFlag flag = XGroup.Instance.GetMapObject(pkt.m_objectId) as XAttrFlag;
        if (flag == null) return;

        flag.SetFlagState(pkt.m_state, pkt.m_actorID, pkt.m_pos.ToVector3());

        var uiFlagCheck = XUIManager.Instance.GetUIUnit(UI_CODE.IngameController_TFM) as XUIIngameController_Mode_TFM;
        if (uiFlagCheck != null) uiFlagCheck.UpdateFlagState();
    }

    /// <summary>
    /// A packet naming the preset the actor already uses changes nothing, so a repeated packet is
    /// ignored. Otherwise the preset number and all four HP values are copied before the UI and
    /// XEntityManager.Create read roomInfo.
    /// </summary>
    public void Handle_HS_C_SYNC_CHANGE_PRESET(RenleVex.PKT_HS_C_SYNC_CHANGE_PRESET pkt)
    {
        var roomInfo = XEntityManager.Instance.nowRoomActorInfo.Find((i) => { return i.m_actorId == pkt.m_actorID; });
        if (roomInfo == null || roomInfo.m_currentPreset == pkt.m_presetNo)
            return;

        roomInfo.m_currentPreset = pkt.m_presetNo;
        roomInfo.m_maxHp = pkt.m_maxHp;
        roomInfo.m_currentHp = pkt.m_currentHp;
        roomInfo.m_extraHp = pkt.m_extraHp;
        roomInfo.m_extendHp = pkt.m_extendHp;

        // A direct cast rather than `as`: a missing unit passes the null check, but a unit of
        // another type would throw.
        var uiIngame = (XUIIngameController)XUIManager.Instance.GetUIUnit(UI_CODE.IngameController);
        if (uiIngame != null) uiIngame.ChangePresetInfo(roomInfo);

        XEntityManager.Instance.Create(roomInfo);
    }


    /// <summary>
    /// Reconciles an actor's equipped items with the presets. For other actors the items go into
    /// the free preset slot; for the local actor the free slot is used only when the items differ
    /// from the preset selected in the UI. The training UI is notified before anything else, even
    /// for unknown actors.
    /// </summary>
    public void Handle_HS_C_CHANGE_PLAYER_ITEM(RenleVex.PKT_HS_C_CHANGE_PLAYER_ITEM pkt)
    {
        var trainModeUI = XUIManager.Instance.GetUIUnit(UI_CODE.IngameController_Trainning) as XUIIngameController_Mode_Trainning;
        if (trainModeUI != null) trainModeUI.OnReceiveLevelChange();

        var roomInfo = XEntityManager.Instance.nowRoomActorInfo.Find((i) => { return i.m_actorId == pkt.m_actorID; });
        if (roomInfo == null)
            return;

        // The matching entry is paired with the room actor by nickname, not by actor id.
        var matchingInfo = XEntityManager.Instance.nowMatchingInfo.Find((i) => { return string.Equals(i.m_summaryInfo.m_nickname, roomInfo.m_nickname); });

        // HP is copied before any early return below, so it updates even when the items turn out
        // unchanged.
        roomInfo.m_maxHp = pkt.m_maxHp;
        roomInfo.m_currentHp = pkt.m_currentHp;
        roomInfo.m_extraHp = pkt.m_extraHp;
        roomInfo.m_extendHp = pkt.m_extendHp;

        if (this.myActorID != pkt.m_actorID)
        {
            if (matchingInfo.m_presetInfo == null)
                return;

            // When the current preset already holds these four items, nothing else happens, and
            // for other actors the enemy level is not applied either.
            if (IsSamePreset(matchingInfo.m_presetInfo.Find((i) => { return i.m_presetSlot == roomInfo.m_currentPreset; }).m_itemList, pkt))
                return;

            // Looks for an existing free preset; -1 means none yet and one is created below.
            int presetIndex = matchingInfo.m_presetInfo.FindIndex((i) => { return i.m_presetSlot == XUIIngameController.FREE_PRESET_NUM; });
            if (presetIndex < 0)
            {
                // IsSamePreset reads entry 0 as character, 1 weapon, 2 gear1 and 3 gear2, so the
                // new preset's items are added in that order.
                TypeDefine.PresetSlotInfo freePreset = new TypeDefine.PresetSlotInfo();
                freePreset.m_presetSlot = XUIIngameController.FREE_PRESET_NUM;
                freePreset.m_itemList = new List<TypeDefine.PresetSlotItem>();
                freePreset.m_itemList.Add(new TypeDefine.PresetSlotItem(pkt.m_character, ITEM_CODE.NONE, 1));
                freePreset.m_itemList.Add(new TypeDefine.PresetSlotItem(pkt.m_weapon, ITEM_CODE.NONE, 1));
                freePreset.m_itemList.Add(new TypeDefine.PresetSlotItem(pkt.m_gear1, ITEM_CODE.NONE, 1));
                freePreset.m_itemList.Add(new TypeDefine.PresetSlotItem(pkt.m_gear2, ITEM_CODE.NONE, 1));
                matchingInfo.m_presetInfo.Add(freePreset);
                // The new preset was appended, so its index is the last one.
                presetIndex = matchingInfo.m_presetInfo.Count - 1;
            }

            // For an existing free preset this overwrites its four items; for one just created
            // above it writes the same values again.
            ChangePrsetItem(matchingInfo.m_presetInfo[presetIndex].m_itemList, ITEM_SLOT.CHARACTER, pkt.m_character);
            ChangePrsetItem(matchingInfo.m_presetInfo[presetIndex].m_itemList, ITEM_SLOT.WEAPON, pkt.m_weapon);
            ChangePrsetItem(matchingInfo.m_presetInfo[presetIndex].m_itemList, ITEM_SLOT.GEAR1, pkt.m_gear1);
            ChangePrsetItem(matchingInfo.m_presetInfo[presetIndex].m_itemList, ITEM_SLOT.GEAR2, pkt.m_gear2);
            // The actor is marked as using the free preset before Create reads roomInfo.
            roomInfo.m_currentPreset = XUIIngameController.FREE_PRESET_NUM;

            XEntityManager.Instance.Create(roomInfo);

            DummyLevelChange(pkt.m_enemyLevel);
            return;
        }
        else
        {
            // For the local actor, an unchanged current preset only applies the enemy level; the
            // UI and entity are left as they are.
            if (IsSamePreset(matchingInfo.m_presetInfo.Find((i) => { return i.m_presetSlot == roomInfo.m_currentPreset; }).m_itemList, pkt))
            {
                DummyLevelChange(pkt.m_enemyLevel);
                return;
            }

            var uiIngame = (XUIIngameController)XUIManager.Instance.GetUIUnit(UI_CODE.IngameController);
            if (uiIngame != null)
            {
                // FlagChanged becomes true when the player is already on the free preset, when
                // there is no preset list, or when the received items differ from the preset
                // selected in the UI.
                bool FlagChanged = false;
                if (uiIngame.nowSelectedPreset == XUIIngameController.FREE_PRESET_NUM)
                {
                    FlagChanged = true;
                }
                else
                {
                    if (matchingInfo.m_presetInfo == null)
                    {
                        FlagChanged = true;
                    }
                    else
                    {
                        TypeDefine.PresetSlotInfo matchingPreset = matchingInfo.m_presetInfo.Find((i) => { return i.m_presetSlot == uiIngame.nowSelectedPreset; });

                        FlagChanged = !IsSamePreset(matchingPreset.m_itemList, pkt);
                    }
                }

                if ( FlagChanged)
                {
                    // Both the room info and the UI selection move to the free preset, and that
                    // preset's items are rewritten from the packet.
                    roomInfo.m_currentPreset = XUIIngameController.FREE_PRESET_NUM;
                    uiIngame.nowSelectedPreset = XUIIngameController.FREE_PRESET_NUM;
                    TypeDefine.PresetSlotInfo freePreset = matchingInfo.m_presetInfo.Find((i) => { return i.m_presetSlot == XUIIngameController.FREE_PRESET_NUM; });

                    ChangePrsetItem(freePreset.m_itemList, ITEM_SLOT.CHARACTER, pkt.m_character);
                    ChangePrsetItem(freePreset.m_itemList, ITEM_SLOT.WEAPON, pkt.m_weapon);
                    ChangePrsetItem(freePreset.m_itemList, ITEM_SLOT.GEAR1, pkt.m_gear1);
                    ChangePrsetItem(freePreset.m_itemList, ITEM_SLOT.GEAR2, pkt.m_gear2);
                }
                else
                {
                    roomInfo.m_currentPreset = MyIngamePreset[uiIngame.nowSelectedPreset]; //서버에서 통째로 리셋할수있으므로, 유저의 프리셋으로 변경
                }

                // Both branches end by refreshing the UI's preset display and passing the updated
                // roomInfo to XEntityManager.Create.
                uiIngame.ChangePresetInfo(roomInfo);
                XEntityManager.Instance.Create(roomInfo);
                
            }

            DummyLevelChange(pkt.m_enemyLevel);
        }
    }

    /// <summary>
    /// Compares four entries by position with the packet's character, weapon, gear1 and gear2. A
    /// null list returns false, so callers treat it as a change. A list with fewer than four
    /// entries throws.
    /// </summary>
    bool IsSamePreset(List<PresetSlotItem> presetList, RenleVex.PKT_HS_C_CHANGE_PLAYER_ITEM pkt)
    {
        if (presetList == null)
            return false;

        return presetList[0].m_itemCode == pkt.m_character
            && presetList[1].m_itemCode == pkt.m_weapon
            && presetList[2].m_itemCode == pkt.m_gear1
            && presetList[3].m_itemCode == pkt.m_gear2;
    }

    /// <summary>
    /// Indexes the list by the slot's byte value. Reading into a local, setting the code and
    /// storing it back keeps the change in the list even if PresetSlotItem is a value type.
    /// </summary>
    void ChangePrsetItem(List<TypeDefine.PresetSlotItem> list, ITEM_SLOT slot, ITEM_CODE newItem)
    {
        TypeDefine.PresetSlotItem item = list[(byte)slot];
        item.m_itemCode = newItem;
        list[(byte)slot] = item;
    }

    /// <summary>
    /// Applies the level to every actor entity except the local hero. The count is taken once, so
    /// entities added during the loop are skipped. The ushort is cast to short, so 40000 becomes
    /// -25536.
    /// </summary>
    public void DummyLevelChange(ushort level)
    {
        for (int ii = 0, max = XEntityManager.Instance._entityList.Count; ii < max; ii++)
        {
            if (XEntityManager.Instance._entityList[ii].entityType != OBJECT_TYPE.ACTOR
                || XEntityManager.Instance._entityList[ii].myHero)
            {
                continue;
            }
            // Actors that are not XEntity instances are skipped.
            XEntity aiEntity = XEntityManager.Instance._entityList[ii] as XEntity;
            if (aiEntity == null)
            {
                continue;
            }
            aiEntity.ChangeCharacterLevel((short)level);
        }
    }

    /// <summary>
    /// Stores the result and, outside observer mode, applies rewards to the account, profile,
    /// reward boxes and group members. XUIResult's next scene and leave-group flags are taken from
    /// every packet. IsGetResult is set last, even for another player's result.
    /// </summary>
    public void Handle_HS_C_GAME_RESULT(RenleVex.PKT_HS_C_GAME_RESULT pkt)
    {
        // While the tutorial is unfinished, the game-play step is saved when any result arrives.
        if (XUITutorialPopup.nextTutorialIndex < GameDesignDataExtend.GetGV(TypeDefine.GLOBALVARIABLE_CODE.TUTORIAL_END))
        {
            Instance.Sender.Send_TutorialSave((uint)XUITutorialPopup.StepIndex.GAME_PLAY);
        }

        // gameResult only changes for the local player's packet, or for any packet in observer
        // mode.
        if (XObserver.ObserverMode || pkt.m_playerID == XEntityManager.Instance.myInfo.m_accountData.m_summaryInfo.m_playerID)
        {
            gameResult = pkt.m_result;
        }

        XUIResult.nextScene = pkt.m_nextScene;
        XUIResult.leaveGroup = pkt.m_leaveGroup;

        if (XObserver.ObserverMode == false)
        {
            if (pkt.m_playerID == XEntityManager.Instance.myInfo.m_accountData.m_summaryInfo.m_playerID
                && pkt.m_result.m_gameReward.m_applyEloScore != 0 && XEntityManager.Instance.myGetProfile.m_profileList != null)
            {
                // Every profile entry for the current season gets the Elo change, e.g. 1200 plus
                // -15 gives 1185. The struct-style copy is written back into the list.
                for (int _ii = 0; _ii < XEntityManager.Instance.myGetProfile.m_profileList.Count; _ii++)
                {
                    if (XEntityManager.Instance.myGetProfile.m_profileList[_ii].m_seasonID == XEntityManager.Instance.myInfo.m_accountData.m_seasonID)
                    {
                        ProfileInfo _tpi = XEntityManager.Instance.myGetProfile.m_profileList[_ii];
                        _tpi.m_eloScore += pkt.m_result.m_gameReward.m_applyEloScore;
                        XEntityManager.Instance.myGetProfile.m_profileList[_ii] = _tpi;
                    }
                }
            }

            // These read the stored gameResult, not this packet, so another player's packet
            // re-applies the local player's last stored reward.
            XEntityManager.Instance.Level = (short)gameResult.m_gameReward.m_level;
            XEntityManager.Instance.Exp = gameResult.m_gameReward.m_exp;
            XEntityManager.Instance.Gold = (int)gameResult.m_gameReward.m_gold;

            // Only the first medal-slot box is updated, and only for the local player's packet.
            // Its collect count grows by m_getMeal, e.g. 3 plus 2 gives 5.
            for (int ii = 0; ii < XUILobby.rewardBoxList.Count; ii++)
            {
                if (XUILobby.rewardBoxList[ii].m_slotIndex == BOX_SLOT.MEDAL_SLOT
                    && pkt.m_playerID == XEntityManager.Instance.myInfo.m_accountData.m_summaryInfo.m_playerID)
                {
                    XUILobby.rewardBoxList[ii] = new RewardBoxInfo(
                        XUILobby.rewardBoxList[ii].m_code,
                        XUILobby.rewardBoxList[ii].m_grade,
                        XUILobby.rewardBoxList[ii].m_collectCount + gameResult.m_gameReward.m_getMeal,
                        XUILobby.rewardBoxList[ii].m_slotIndex, XUILobby.rewardBoxList[ii].m_activeTime);
                    break;
                }
            }

            // A non-zero box code marks a new box for the lobby.
            if (gameResult.m_gameReward.m_getBox.m_code != 0)
            {
                XEntityManager.Instance.HasNewBox = true;
            }

            if (XUIMatching_Group.memberList != null)
            {
                for (int i = 0; i < XUIMatching_Group.memberList.Count; i++)
                {
                    // A zero player ID in the found entry means this member has no Elo change in
                    // the packet.
                    PlayerEloScoreSync eloScore = pkt.m_eloSyncList.Find(x => x.m_playerID == XUIMatching_Group.memberList[i].m_playerID);
                    if (eloScore.m_playerID != 0)
                    {
                        XUIMatching_Group.memberList[i].m_eloScore += eloScore.m_eloScore;
                    }
                }
            }

            // The replay is saved after all reward state has been updated.
            if (IsReplayAutoSave)
            {
                SaveLastReplayLocal();
            }
        }
        IsGetResult = true;
    }

    /// <summary>
    /// Reports the game as ended once a result has arrived or when there is no room (room id 0).
    /// </summary>
    public bool IsInGameEnd()
    {
        if (IsGetResult || roomID.m_id == 0)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Records the actor that now controls the AI before XEntityManager.AddAiAllPlayer runs.
    /// </summary>
    public void Handle_HS_C_SYNC_AI_CONTROL_HOST(RenleVex.PKT_HS_C_SYNC_AI_CONTROL_HOST pkt)
    {
        hostID = pkt.m_actorID;
        XEntityManager.Instance.AddAiAllPlayer();
    }

    public void Handle_HS_C_ACTIVE_OBJECT(RenleVex.PKT_HS_C_ACTIVE_OBJECT pkt)
    {
        XActionManager.Instance.ObjectExecute(pkt.m_objectID, pkt.m_active, pkt.m_delayTime);
    }

    /// <summary>
    /// Only gear objects accept a target; the target is set to whatever GetEntity returns for the
    /// target id.
    /// </summary>
    public void Handle_HS_C_OBJECT_TARGET(RenleVex.PKT_HS_C_OBJECT_TARGET pkt)
    {
        XRootEntity entity = XEntityManager.Instance.GetEntity(pkt.m_objectId);
        XGearObject gearObject = entity as XGearObject;
        if (gearObject == null)
        {
            return;
        }

        XRootEntity targetEntity = XEntityManager.Instance.GetEntity(pkt.m_targetObjectID);
        gearObject.selectTarget = targetEntity;
    }

    /// <summary>
    /// A spawn packet respawns the map object; otherwise its remaining time is set from m_leftTime,
    /// cast to short.
    /// </summary>
    public void Handle_HS_C_MAP_OBJECT_STATE_CHANGE(RenleVex.PKT_HS_C_MAP_OBJECT_STATE_CHANGE pkt)
    {
        if (XGroup.Instance == null || XGroup.Instance.mapObjects == null)
        {
            return;
        }

        XMapAttribute mapObject = XGroup.Instance.GetMapObject(pkt.m_objectID);
        if (mapObject == null)
        {
            return;
        }

        if (pkt.m_isSpawn)
        {
            mapObject.Respawn();
        }
        else
        {
            mapObject.SetRemainTime((short)pkt.m_leftTime);
        }
    }

    /// <summary>
    /// Turns the packet's score entries, in list order, into one battle-board message, then updates
    /// the actor's record and the visible scoreboard. Kills raise the actor's successiveKill streak
    /// for every actor, but only the local hero's kills set the board type: 2 double, 3 triple, 4
    /// quadra, 5 or more legendary. When a first-blood entry comes earlier in the list, later kills
    /// only add to its score: [FIRST_BLOOD 100, KILL 50] gives first blood with score01 150.
    /// </summary>
    public void Handle_HS_C_SYNC_SCORE(RenleVex.PKT_HS_C_SYNC_SCORE pkt)
    {
        XRootEntity enity = XEntityManager.Instance.GetEntity(pkt.m_actorID);
        if (enity == null)
        {
            return;
        }

        XRootEntity target = XEntityManager.Instance.GetEntity(pkt.m_targetID);

        XBattleBoardValue battleBoardValue = new XBattleBoardValue();

        for (int _increment = pkt.m_getScoreList.Count, ii = 0; ii < _increment; ii++)
        {
            PlayScoreInfo score = pkt.m_getScoreList[ii];
            if (score.m_type == PLAY_SCORE_TYPE.FIRST_BLOOD)
            {
                // The first-blood variant depends on whether the target is an enemy.
                battleBoardValue.type = target.IsEnemy ? eIngameBattleBoard.FirstBloodEnemy : eIngameBattleBoard.FirstBloodAlly;
                battleBoardValue.score01 += score.m_score;
                XUIIngameBattleBoard.firstEntity = enity.dispNickName;
            }
            else if (score.m_type == PLAY_SCORE_TYPE.KILL)
            {
                enity.successiveKill++;
                if (battleBoardValue.type == eIngameBattleBoard.FirstBloodAlly || battleBoardValue.type == eIngameBattleBoard.FirstBloodEnemy)
                {
                    battleBoardValue.score01 += score.m_score;
                }
                else
                {
                    if (enity.myHero)
                    {
                        battleBoardValue.mainType = eIngameBattleBoard.Kill;
                        battleBoardValue.score01 += score.m_score;

                        switch (enity.successiveKill)
                        {
                            case 1: break;
                            case 2: battleBoardValue.type = eIngameBattleBoard.DoubleKill; break;
                            case 3: battleBoardValue.type = eIngameBattleBoard.TripleKill; break;
                            case 4: battleBoardValue.type = eIngameBattleBoard.QuadraKill; break;
                            default: battleBoardValue.type = eIngameBattleBoard.Legendary; break;
                        }
                    }
                }
            }
            else if (score.m_type == PLAY_SCORE_TYPE.HEAD_KILL)
            {
                enity.successiveKill++;
                if (battleBoardValue.type == eIngameBattleBoard.FirstBloodAlly || battleBoardValue.type == eIngameBattleBoard.FirstBloodEnemy)
                {
                    battleBoardValue.score01 += score.m_score;
                }
                else
                {
                    if (enity.myHero)
                    {
                        battleBoardValue.mainType = eIngameBattleBoard.HeadShot;
                        battleBoardValue.score01 += score.m_score;

                        switch (enity.successiveKill)
                        {
                            case 1: break;
                            case 2: battleBoardValue.type = eIngameBattleBoard.DoubleKill; break;
                            case 3: battleBoardValue.type = eIngameBattleBoard.TripleKill; break;
                            case 4: battleBoardValue.type = eIngameBattleBoard.QuadraKill; break;
                            default: battleBoardValue.type = eIngameBattleBoard.Legendary; break;
                        }
                    }
                }
            }
            else if (score.m_type == PLAY_SCORE_TYPE.OBJECT_KILL)
            {
                if (enity.myHero)
                {
                    // Object-kill and damage entries overwrite any type set by earlier entries in
                    // this packet.
                    battleBoardValue.type = eIngameBattleBoard.ObjectDestroy;
                    battleBoardValue.score01 += score.m_score;
                }
            }
            else if (score.m_type == PLAY_SCORE_TYPE.DAMAGE)
            {
                if (enity.myHero)
                {
                    battleBoardValue.type = eIngameBattleBoard.KillAssist;
                    battleBoardValue.score01 += score.m_score;
                }
            }
            else if (score.m_type == PLAY_SCORE_TYPE.CONTROL_AREA)
            {
                if (enity.myHero)
                {
                    battleBoardValue.typeSub = eIngameBattleBoardSub.CapturePointBonus;
                    battleBoardValue.score02 += score.m_score;
                }
            }
            else if (score.m_type == PLAY_SCORE_TYPE.TDM_TOTAL_KILL_SCORE)
            {
                if (enity.myHero)
                {
                    // Only exact kill totals pick a milestone: a total of 7 leaves typeSub
                    // unchanged but still adds the score to score02.
                    switch (pkt.m_kill)
                    {
                        case 5: battleBoardValue.typeSub = eIngameBattleBoardSub.Total5Kills; break;
                        case 10: battleBoardValue.typeSub = eIngameBattleBoardSub.Total10Kills; break;
                        case 15: battleBoardValue.typeSub = eIngameBattleBoardSub.Total15Kills; break;
                        case 20: battleBoardValue.typeSub = eIngameBattleBoardSub.Total20Kills; break;
                        case 25: battleBoardValue.typeSub = eIngameBattleBoardSub.Total25Kills; break;
                        case 30: battleBoardValue.typeSub = eIngameBattleBoardSub.Total30Kills; break;
                        case 40: battleBoardValue.typeSub = eIngameBattleBoardSub.Total40Kills; break;
                        case 50: battleBoardValue.typeSub = eIngameBattleBoardSub.Total50Kills; break;
                    }
                    battleBoardValue.score02 += score.m_score;
                }
            }
        }

        // The board shows only when a main type or type was set, so a packet with only typeSub or
        // score02 entries does not show it by itself.
        if (battleBoardValue.mainType != eIngameBattleBoard.None || battleBoardValue.type != eIngameBattleBoard.None)
        {
            XUIIngameBattleBoard.SetBattleBoard(battleBoardValue);
        }

        // The record is indexed by actor id, copied, changed and written back.
        var record = XEntityManager.Instance.recordList[pkt.m_actorID];
        record.KillScore = pkt.m_kill;
        record.Score = pkt.m_score;
        XEntityManager.Instance.recordList[pkt.m_actorID] = record;

        // The scoreboard is refreshed only while it is visible.
        var scoreBoardUI = XUIManager.Instance.GetUIUnit(UI_CODE.BattleInfo);
        if (scoreBoardUI != null && scoreBoardUI.Visible)
        {
            scoreBoardUI.UpdateParam();
        }
    }

    /// <summary>
    /// Acts only on entities whose third cooldown slot is still running. Milliseconds become
    /// seconds: 2500 gives 2.5, and 0 or less gives 0.1. The gear cooldown display is refreshed
    /// only for the viewed entity.
    /// </summary>
    public void Handle_HS_C_COOLTIME_CHANGE(RenleVex.PKT_HS_C_COOLTIME_CHANGE pkt)
    {
        XRootEntity entity = XEntityManager.Instance.GetEntity(pkt.m_objectID);
        if (entity == null || entity.actionCoolTime[2] <= 0)
        {
            return;
        }

        float coolTimeF = pkt.m_leftTime * 0.001f;
        entity.actionCoolTime[2] = coolTimeF > 0 ? coolTimeF : 0.1f;
        entity.UpdateHpUI();

        if (entity.myViewer)
        {
            var uiIngame = XUIManager.Instance.GetUIUnit(UI_CODE.IngameController) as XUIIngameController;
            if (uiIngame != null) uiIngame.UpdateGearCooldown(true);
        }
    }

    /// <summary>
    /// Every equipped slot whose action code matches receives the new stack count, so several slots
    /// can change at once.
    /// </summary>
    public void Handle_HS_C_SYNC_ACTION_STACK_CHANGE(RenleVex.PKT_HS_C_SYNC_ACTION_STACK_CHANGE pkt)
    {
        XRootEntity entity = XEntityManager.Instance.GetEntity(pkt.m_actorID);
        if (entity == null)
        {
            return;
        }

        for (int ii = 0; ii < entity.equipAction.Length; ii++)
        {
            if (entity.equipAction[ii].CODE != pkt.m_code)
            {
                continue;
            }
            entity.ActiveGearSlot(ii, pkt.m_stack);
        }
    }

    /// <summary>
    /// Only the local hero's cheat item change reaches the in-game controller.
    /// </summary>
    public void Handle_HS_C_DEVELOP_CHEAT_CHANGE_ITEM(RenleVex.PKT_HS_C_DEVELOP_CHEAT_CHANGE_ITEM pkt)
    {
        XRootEntity hero = XEntityManager.Instance.GetEntity(pkt.m_actorId);
        if (hero == null)
        {
            return;
        }

        if (hero.myHero)
        {
            var uiIngame = (XUIIngameController)XUIManager.Instance.GetUIUnit(UI_CODE.IngameController);
            if (uiIngame != null)
            {
                uiIngame.HostDevelopCheatChangeItem(pkt.m_slot, pkt.m_item, pkt.m_level, pkt.m_enableGear);
            }
        }
    }


    #endregion

    void FirebaseInitialize()
    {
        auth = FirebaseAuth.DefaultInstance;
        FirebaseApp.CheckAndFixDependenciesAsync().ContinueWith(task =>
        {
            var dependencyStatus = task.Result;
        });
    }

    /// <summary>
    /// Configures Play Games to supply an ID token and a server auth code (the false argument does
    /// not force a refresh). GooglePlayLogin later waits for that code.
    /// </summary>
    void GooglePlayServiceInitialize()
    {
        /** Config the GooglePlayGames platform **/
        PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder()
            .RequestServerAuthCode(false)
            .RequestIdToken()
            .Build();

        /**  Active the Platform Configuration **/
        PlayGamesPlatform.InitializeInstance(config);
        /** Enable the plugin log for debugging **/
        PlayGamesPlatform.DebugLogEnabled = false;
        /** Start the singleton pattern **/
        PlayGamesPlatform.Activate();
    }

    /// <summary>
    /// The callback and vendor type are stored before authentication because later steps read them.
    /// The coroutine is stopped before it is restarted so only one poll runs. It is started by
    /// name, so renaming GooglePlayLogin breaks this.
    /// </summary>
    public void StartGoogleLogin(Action<bool, string> _onLoginEnd)
    {
        OnLoginEnd = _onLoginEnd;
        tryVendorType = VENDOR_TYPE.PLAYSTORE;
        if (Social.localUser.authenticated == false)
        {
            Social.localUser.Authenticate((bool success) =>
            {
                if (success == false)
                {
                    if (OnLoginEnd != null)
                    {
                        OnLoginEnd(false, "Social Login Failed");
                    }
                    return;
                }
                StopCoroutine("GooglePlayLogin");
                StartCoroutine("GooglePlayLogin");
            });
        }
        else
        {
            StopCoroutine("GooglePlayLogin");
            StartCoroutine("GooglePlayLogin");
        }
    }



    /// <summary>
    /// Polls once per frame until the server auth code is non-empty, with no time limit, then
    /// trades it for a Firebase credential.
    /// </summary>
    IEnumerator GooglePlayLogin()
    {
        while (string.IsNullOrEmpty(PlayGamesPlatform.Instance.GetServerAuthCode()))
        {
            yield return null;
        }
        string token = PlayGamesPlatform.Instance.GetServerAuthCode();

        auth = FirebaseAuth.DefaultInstance;
        Credential credential = Firebase.Auth.PlayGamesAuthProvider.GetCredential(token);
        FirebaseLogin(credential);
        yield break;
    }

    /// <summary>
    /// With an existing Facebook session its access token is used at once; otherwise public_profile
    /// read permission is requested and FacebookAuthCallback continues.
    /// </summary>
    public void StartFacebookLogin(Action<bool, string> _onLoginEnd)
    {
        OnLoginEnd = _onLoginEnd;
        tryVendorType = VENDOR_TYPE.FACEBOOK;

		HashSet<String> permissions = new HashSet<String>(){"public_profile"};
		if (FB.IsLoggedIn)
        {
            AccessToken currentAccessToken = AccessToken.CurrentAccessToken;
            String userAccessToken = currentAccessToken.TokenString;
            auth = FirebaseAuth.DefaultInstance;
            Credential credential = Firebase.Auth.FacebookAuthProvider.GetCredential(userAccessToken);
            FirebaseLogin(credential);
        }
        else
        {
            FB.LogInWithReadPermissions(permissions, FacebookAuthCallback);
        }
    }


    /// <summary>
    /// Success is judged by FB.IsLoggedIn, not by the result object, so cancel and error both
    /// report "Social Login Failed".
    /// </summary>
    private void FacebookAuthCallback(ILoginResult result )
    {
        if (FB.IsLoggedIn)
        {
            AccessToken currentAccessToken = AccessToken.CurrentAccessToken;
            String userAccessToken = currentAccessToken.TokenString;

            auth = FirebaseAuth.DefaultInstance;
            Credential credential = Firebase.Auth.FacebookAuthProvider.GetCredential(userAccessToken);

            FirebaseLogin(credential);
        }
        else
        {
            if (OnLoginEnd != null)
            {
                OnLoginEnd(false, "Social Login Failed");
            }
        }
    }

    /// <summary>
    /// After Social authentication, a Game Center identity signature is generated. The success
    /// callback hands that signature to OnLoginEnd as the token.
    /// </summary>
    public void StartGamecenterLogin(Action<bool, string> _onLoginEnd)
    {
        OnLoginEnd = _onLoginEnd;
        tryVendorType = VENDOR_TYPE.APPLECENTER;
        if (Social.localUser.authenticated == false)
        {
            Social.localUser.Authenticate((bool success) =>
            {
                if (success == false)
                {
                    if (OnLoginEnd != null)
                    {
                        OnLoginEnd(false, "Social Login Failed");
                    }
                    return;
                }
                GameCenterSignature.Generate(OnGamecenterSucceed, OnGamecenterFailed);
            });
        }
        else
        {
            GameCenterSignature.Generate(OnGamecenterSucceed, OnGamecenterFailed);
        }
    }
	
    /// <summary>
    /// Static because native code invokes it through AOT.MonoPInvokeCallback. It reaches the client
    /// through the static instance field and does nothing when that is null, so OnLoginEnd is then
    /// never called.
    /// </summary>
    [AOT.MonoPInvokeCallback(typeof(GameCenterSignature.OnSucceeded))]
    static void OnGamecenterSucceed(string PublicKeyUrl, UInt64 timestamp, string signature, string salt, string playerID, string alias, string bundleID)
    {
        if (instance == null)
        {
            return;
        }
		
        instance.authToken = signature;
        
        if (instance.OnLoginEnd != null)
        {
            instance.OnLoginEnd(true, signature);
        }
    }
	
    [AOT.MonoPInvokeCallback(typeof(GameCenterSignature.OnFailed))]
    static void OnGamecenterFailed(string reason)
    {
        if (instance == null)
        {
            return;
        }
        
        if (instance.OnLoginEnd != null)
        {
            instance.OnLoginEnd(false, "Social Login Failed");
        }
    }





    /// <summary>
    /// Any signed-in Firebase user is signed out first, so the user from this credential becomes
    /// the current one.
    /// </summary>
    void FirebaseLogin(Credential credential)
    {
        auth = FirebaseAuth.DefaultInstance;
        if (auth.CurrentUser != null)
        {
            auth.SignOut();
        }

        auth.SignInWithCredentialAsync(credential).ContinueWith(OnFirebaseLogin);
    }

    /// <summary>
    /// Cancellation and failure send different messages. On success the ID token is requested with
    /// forceRefresh false, so a cached token may be returned.
    /// </summary>
    void OnFirebaseLogin(Task<FirebaseUser> task)
    {
        if (task.IsCanceled)
        {
            if (OnLoginEnd != null)
            {
                OnLoginEnd(false, "Social Login Canceled");
            }
            return;
        }
        else if (task.IsFaulted)
        {
            if (OnLoginEnd != null)
            {
                OnLoginEnd(false, "Social Login Failed");
            }
            return;
        }

        FirebaseUser newUser = task.Result;

        newUser.TokenAsync(false).ContinueWith(OnTokenGet);
    }

    /// <summary>
    /// ContinueWith is given no scheduler here, so this can run off Unity's main thread. Success
    /// stores the token in authToken before passing it to OnLoginEnd.
    /// </summary>
    void OnTokenGet(Task<string> task)
    {
        if (task.IsCanceled)
        {
            if (OnLoginEnd != null)
            {
                OnLoginEnd(false, "Social Login Failed");
            }
            return;
        }
        else if (task.IsFaulted)
        {
            if (OnLoginEnd != null)
            {
                OnLoginEnd(false, "Social Login Failed");
            }
            return;
        }

        authToken = task.Result;
        if (OnLoginEnd != null)
        {
            OnLoginEnd(true, authToken);
        }
    }





    /// <summary>
    /// Turns off the reconnector before AllClose closes the connections.
    /// </summary>
    public void ResetPlatformLogin()
    {
        NetModule.Instance.Reconnecer.SetDisable();
        AllClose();
    }

    /// <summary>
    /// Built on each read under Application.persistentDataPath.
    /// </summary>
    public string ReplaySavePath
    {
        get
        {
            return Application.persistentDataPath + "/local_replays_list.bsm";
        }
    }

    /// <summary>
    /// The setter is private, so only this class switches replay mode.
    /// </summary>
    public bool IsReplayMode { get; private set; }
    /// <summary>
    /// Read when a game result arrives to decide whether the last replay is saved locally.
    /// </summary>
    public bool IsReplayAutoSave { get; private set; }
}
