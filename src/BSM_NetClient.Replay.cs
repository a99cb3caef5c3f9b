/*
 * Records, stores and replays match packet streams for the client. The replay index and each
 * replay's packet record are kept as encrypted JSON under persistentDataPath. Each replay file is
 * named from the entry's tick value, and writes run as coroutines that keep the block screen up
 * while any save is in flight. Playback loads a record from disk or from a download URL, then
 * SendingBackupPackets feeds the recorded packets through PacketInvoke, waiting out the recorded
 * gaps frame by frame. MoveReplay seeks by stopping playback, resetting records and entities,
 * applying a sync snapshot for the target time, and restarting playback from that time.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using CAG_Packet;
using TalnoLia;
using TypeDefine;
using System.IO;
using RenleVex;
using CGS_Packet;
using System;
using System.Text;
using System.Security.Cryptography;
using Ionic.Zlib;

public partial class BSM_NetClient : MonoBehaviour, CAG_Packet.AG_C_Global_ReceiveHandle, CGS_Packet.GS_C_Global_ReceiveHandle, RenleVex.HS_C_Global_ReceiveHandle
{
    /// <summary>
    /// Raw playback clock in recorded packet time; it starts at the seek target, not at zero.
    /// </summary>
    public float ReplayEslapseTime { get { return _replayEslapseTime; } }
    public float ReplayDisplayMaxTime
    {
        get
        {
            // For highlights the shown length is capped at the before-plus-after window. For
            // example, with before 5 and after 3, a 120-second record shows as 8, while a 6-second
            // record stays 6.
            float totalTime = (float)replayRecord.TotalTimeDisplay;
			if (ReplayType == REPLAY_DATA_TYPE.HIGHLIGHT && totalTime >= (float)(HIGHLIGHT_RECORD_REPLAY_BEFORE_SECOND + HIGHLIGHT_RECORD_REPLAY_AFTER_SECOND))
            {
				totalTime = (float)(HIGHLIGHT_RECORD_REPLAY_BEFORE_SECOND + HIGHLIGHT_RECORD_REPLAY_AFTER_SECOND);
			}
			return totalTime;
        }
    }

    public float ReplayDisplayEslapseTime
    {
        get
        {
			// Subtracts the playback's lower bound so the UI counts from zero: highlightStartTime
			// for highlights, otherwise the time returned by GetPlayPacketTime.
			if(ReplayType == REPLAY_DATA_TYPE.HIGHLIGHT)
			{
				return _replayEslapseTime - highlightStartTime;
			}
			return _replayEslapseTime - replayStatePlayingTime;
		}
    }

    /// <summary>
    /// A missing index file yields an empty list. An existing file is decrypted with the shared key
    /// and parsed as a ReplayInfoList.
    /// </summary>
    public void LoadLocalReplayList()
    {
        if (File.Exists(ReplaySavePath))
        {
            string decryptedText;
            using (FileStream inputStream = File.OpenRead(ReplaySavePath))
            {
                decryptedText = DecryptText(inputStream);
                inputStream.Close();
            }
            ReplayInfoList infoList = JsonUtility.FromJson<ReplayInfoList>(decryptedText);
            localReplayInfo = infoList.m_List;
        }
        else
        {
            localReplayInfo = new List<ReplayInfo>();
        }
    }
    /// <summary>
    /// Serializes the whole list and hands it to SaveByCoroutine, so the file is not yet written
    /// when this returns.
    /// </summary>
    public void SaveLocalReplayList()
    {
        ReplayInfoList infoList = new ReplayInfoList(localReplayInfo);
        string originalText = JsonUtility.ToJson(infoList);

        StartCoroutine(SaveByCoroutine(originalText, ReplaySavePath));
    }
    public void AddLocalReplay(ReplayInfo info)
    {
        if (localReplayInfo == null)
        {
            localReplayInfo = new List<ReplayInfo>();
        }

        // Keeps at most five entries per data type. With five REPLAY entries already stored,
        // adding a sixth first removes the first-listed REPLAY entry, so the count stays at five.
        List<ReplayInfo> FilteredList = localReplayInfo.FindAll(i => i.m_dataType == info.m_dataType);
        if (FilteredList.Count >= 5)
        {
            RemoveOldestReplay(info.m_dataType);
        }

        localReplayInfo.Add(info);
        // The index is saved on every add. RemoveOldestReplay also saves, so two index saves can
        // be in flight at once.
        SaveLocalReplayList();
    }
    public void RemoveLocalReplay(ReplayInfo info)
    {
        // Deletes the data file first, then drops the index entry. The entry is matched by
        // m_timeTick, the same value that names the file, not by reference.
        string savePath = GetReplayFilePathName(info);
        if (File.Exists(savePath))
        {
            File.Delete(savePath);
        }

        if (localReplayInfo != null)
        {
            int removeIndex = localReplayInfo.FindIndex(i => i.m_timeTick == info.m_timeTick);
            if (0 <= removeIndex)
            {
                localReplayInfo.RemoveAt(removeIndex);
                // The index is rewritten only when a matching entry was found.
                SaveLocalReplayList();
            }
        }
    }

    private string GetReplayFilePathName(ReplayInfo info)
    {
        // The tick value is the file's identity, so two entries with the same tick would share one
        // file.
        return string.Format(@"{0}/replay_{1}.bsmrp", Application.persistentDataPath, info.m_timeTick);
    }
    public void RemoveOldestReplay(REPLAY_DATA_TYPE dataType)
    {
        // Oldest means first in list order, since AddLocalReplay only appends. The loop returns
        // right after one removal, so the list is not walked after it changes.
        if (localReplayInfo == null || localReplayInfo.Count <= 0)
        {
            return;
        }
        for (int index = 0; index < localReplayInfo.Count; index++)
        {
            if (localReplayInfo[index].m_dataType == dataType)
            {
                RemoveLocalReplay(localReplayInfo[index]);
                return;
            }
        }
    }

    public void SaveLastReplayLocal()
    {
        // Stays 0 when no profile matches the account's current season.
        int lastElo = 0;
        if (XEntityManager.Instance.myGetProfile.m_profileList != null)
        {
            for (int index = 0; index < XEntityManager.Instance.myGetProfile.m_profileList.Count; index++)
            {
                if (XEntityManager.Instance.myGetProfile.m_profileList[index].m_seasonID == XEntityManager.Instance.myInfo.m_accountData.m_seasonID)
                {
                    lastElo = XEntityManager.Instance.myGetProfile.m_profileList[index].m_eloScore;
                    break;
                }
            }
        }
        ReplayInfo info = new ReplayInfo(DateTime.UtcNow.Ticks, replayRecord.gameType, gameResult.m_battleResult.m_result, REPLAY_DATA_TYPE.REPLAY, (int)replayRecord.TotalTimeDisplay, lastElo, (short)gameResult.m_gameReward.m_applyEloScore, null, true, true, XEntityManager.Instance.myInfo.m_presetList);

        AddLocalReplay(info);

        // The full record is serialized here, before the highlight trimming below changes
        // replayRecord, so the REPLAY file keeps every packet.
        string originalText = replayRecord.ToJson();

        string savePath = GetReplayFilePathName(info);

        StartCoroutine(SaveByCoroutine(originalText, savePath));

		// A highlight is saved only when a best-score time above zero was recorded.
		if (0 < m_HighScoreInfo.BestScoreTime)
        {
			// Keeps packets up to the after-window past the best score. For example, a best score
			// at 100 with an after value of 3 keeps packets up to time 103.
			double endTime = m_HighScoreInfo.BestScoreTime + HIGHLIGHT_RECORD_REPLAY_AFTER_SECOND;

			// The highlight is observed from the actor stored as BeforeBestActorId instead of the
			// local player.
			replayRecord.loginPacket.m_actorId = m_HighScoreInfo.BeforeBestActorId;
			replayRecord.packetList = replayRecord.packetList.FindAll(i => i.time <= endTime);
			// packetCnt must follow the trimmed list, because playback and move interpolation loop
			// on packetCnt.
			replayRecord.packetCnt = replayRecord.packetList.Count;

			// Ticks + 1 keeps the highlight's file name apart from the full replay's, even when
			// both are created within the same tick.
			ReplayInfo highInfo = new ReplayInfo(DateTime.UtcNow.Ticks + 1, replayRecord.gameType, gameResult.m_battleResult.m_result, REPLAY_DATA_TYPE.HIGHLIGHT, (int)replayRecord.TotalTimeDisplay, lastElo, (short)gameResult.m_gameReward.m_applyEloScore, null, true, true, XEntityManager.Instance.myInfo.m_presetList);

			AddLocalReplay(highInfo);

			originalText = replayRecord.ToJson();

			savePath = GetReplayFilePathName(highInfo);

			StartCoroutine(SaveByCoroutine(originalText, savePath));
		}
    }
    public void SaveLocalToServer(ReplayInfo info)
    {
        string savePath = GetReplayFilePathName(info);
        // A missing file is ignored silently.
        if (!File.Exists(savePath))
        {
            return;
        }
        // The file bytes are sent still encrypted. The block screen is switched on here and is not
        // cleared in this method.
        List<byte> data = new List<byte>(File.ReadAllBytes(savePath));
        XUIManager.ShowBlockScreen = true;
        Sender.Send_SaveReplayData(info, data);
    }

	public void LoadReplay(ReplayInfo info, bool isLocal = true)
    {
        // Ignored while a replay is already playing.
        if (IsReplayMode)
        {
            return;
        }

        ReplayType = info.m_dataType;
        // Only highlights loop.
        ReplayLoop = ReplayType == REPLAY_DATA_TYPE.HIGHLIGHT;

		if (ReplayType == REPLAY_DATA_TYPE.HIGHLIGHT)
		{
			// Reloads the highlight window from the table, because playback uses it to size
			// highlightStartTime.
			HIGHLIGHT_RECORD_REPLAY_BEFORE_SECOND = XTableManager.TableHighlightObject.Get(HIGHLIGHTSCORE_CODE.HIGHLIGHT_BEFOR, 1).SCORE;
			HIGHLIGHT_RECORD_REPLAY_AFTER_SECOND = XTableManager.TableHighlightObject.Get(HIGHLIGHTSCORE_CODE.HIGHLIGHT_AFTER, 1).SCORE;
			HIGHLIGHT_MINIMUM_SCORE = (uint)XTableManager.TableHighlightObject.Get(HIGHLIGHTSCORE_CODE.HIGHLIGHT_SCORE, 1).SCORE;
		}

        if (isLocal)
        {
            string savePath = GetReplayFilePathName(info);
            // This silent return happens after ReplayType and ReplayLoop have already been
            // changed.
            if (!File.Exists(savePath))
            {
                return;
            }

            string decryptedText;
            using (FileStream inputStream = File.OpenRead(savePath))
            {
                decryptedText = DecryptText(inputStream);
                inputStream.Close();
            }

            replayRecord = XReplayRecord.FromJson(decryptedText);
            StartReplayPacket();
        }
        else
        {
            StartCoroutine(LoadReplayByWWW(info));
        }
    }
    IEnumerator LoadReplayByWWW(ReplayInfo info)
    {
        // An entry without a download URL does nothing.
        if (string.IsNullOrEmpty(info.m_downloadUrl))
        {
            yield break;
        }

        XUIManager.ShowBlockScreen = true;
        using (WWW webCilent = new WWW(info.m_downloadUrl))
        {
            yield return webCilent;

            XUIManager.ShowBlockScreen = false;

            // On a download error a popup is shown and no replay starts.
            if (!string.IsNullOrEmpty(webCilent.error))
            {
                XUIManager.ShowErrorPopup(eErrorPopupType.REPLAY_DOWNLOAD_FAIL, webCilent.error);
                yield break;
            }
            byte[] replayBytes = webCilent.bytes;

            webCilent.Dispose();

            // Downloaded bytes are decrypted with the same key as local files.
            string replayText = DecryptText(replayBytes);
            replayRecord = XReplayRecord.FromJson(replayText);
        }

        StartReplayPacket();
    }
    
    public byte[] EncryptText(string text)
    {
        // Synchronous form: the text is encoded as UTF-8 and then encrypted.
        using (MemoryStream inputStream = new MemoryStream(ASCIIEncoding.UTF8.GetBytes(text)))
        {
            using (MemoryStream outputStream = new MemoryStream())
            {
                XAesEncryptor.Encrypt(inputStream, ENCRYPT_PASSWORD, outputStream);
                return outputStream.ToArray();
            }
        }
    }
    
    /// <summary>
    /// Spreads encryption over frames through EncryptEnerator. The callback gets the bytes only
    /// after encryption has finished.
    /// </summary>
    public IEnumerator EncryptTextByCoroutine(string text, System.Action<byte[]> _onFinished)
    {
        using (MemoryStream inputStream = new MemoryStream(ASCIIEncoding.UTF8.GetBytes(text)))
        {
            using (MemoryStream outputStream = new MemoryStream())
            {
                yield return StartCoroutine(XAesEncryptor.EncryptEnerator(inputStream, ENCRYPT_PASSWORD, outputStream));
                byte[] result = outputStream.ToArray();

                outputStream.Dispose();
                inputStream.Dispose();

                if(_onFinished!=null)
                    _onFinished(result);
            }
        }
    }
	
	IEnumerator SaveByCoroutine(string text, string savePath)
    {
        XUIManager.ShowBlockScreen = true;
        // Counts saves in flight so the block screen clears only when the last one ends. For
        // example, with two saves running, the first to finish leaves the count at 1 and the
        // screen stays up; the second brings it to 0 and clears it.
        saveThreadCount++;

        yield return StartCoroutine(EncryptTextByCoroutine(text, result =>
        {
            // File.Create replaces any existing file at the path.
            using (FileStream outputStream = File.Create(savePath))
            {
                outputStream.Write(result, 0, result.Length);
                outputStream.Dispose();
            }
        }));

        saveThreadCount--;
        if (saveThreadCount <= 0)
        {
            XUIManager.ShowBlockScreen = false;
        }
	}
    public string DecryptText(byte[] data)
    {
        using (MemoryStream inputStream = new MemoryStream(data))
        {
            return DecryptText(inputStream);
        }
    }
    /// <summary>
    /// Decrypts the whole stream into memory and reads the result as UTF-8; LoadLocalReplayList,
    /// LoadReplay and the byte overload all use this path.
    /// </summary>
    public string DecryptText(Stream inputStream)
    {
        using (MemoryStream outputStream = new MemoryStream())
        {
            XAesEncryptor.Decrypt(inputStream, ENCRYPT_PASSWORD, outputStream);
            return ASCIIEncoding.UTF8.GetString(outputStream.ToArray());
        }
    }

    public void InitRecordReplay()
    {
        // Starts a fresh record that captures the map, matching info, mode and type, which
        // RestoreReplayInfo later puts back.
        replayRecord = new XReplayRecord();

        replayRecord.mapCode = XEntityManager.Instance.nowMapCode;
        replayRecord.matchingInfo = XEntityManager.Instance.nowMatchingInfo;
        replayRecord.gameMode = gameMode;
        replayRecord.gameType = gameType;

        m_HighScoreInfo = new HIGHLIGHT_SCORE_INFO(); 

        // TFM mode also gets per-team maps of flag-holder attackers, keyed by a ushort id with a
        // timestamp.
        if (gameMode == DEFINE_GAME_MODE.TFM)
        {
            m_HighScoreInfo.FlagHolderAttacker = new Dictionary<TEAM, Dictionary<ushort, DateTime>>();
            m_HighScoreInfo.FlagHolderAttacker[TEAM.BLUE] = new Dictionary<ushort, DateTime>();
            m_HighScoreInfo.FlagHolderAttacker[TEAM.RED] = new Dictionary<ushort, DateTime>();
        }


        HIGHLIGHT_RECORD_REPLAY_BEFORE_SECOND = XTableManager.TableHighlightObject.Get(HIGHLIGHTSCORE_CODE.HIGHLIGHT_BEFOR, 1).SCORE;
        HIGHLIGHT_RECORD_REPLAY_AFTER_SECOND = XTableManager.TableHighlightObject.Get(HIGHLIGHTSCORE_CODE.HIGHLIGHT_AFTER, 1).SCORE;
		HIGHLIGHT_MINIMUM_SCORE = (uint)XTableManager.TableHighlightObject.Get(HIGHLIGHTSCORE_CODE.HIGHLIGHT_SCORE, 1).SCORE;
	}

    public void RestoreReplayInfo()
    {
        // Puts the recorded match state back into the global managers so the scene can be built as
        // it was when the record was made.
        XEntityManager.Instance.nowMapCode = replayRecord.mapCode;
        XEntityManager.Instance.nowMatchingInfo = replayRecord.matchingInfo;
        gameMode = replayRecord.gameMode;
        gameType = replayRecord.gameType;

        PKT_AG_C_HOST_LOGIN loginPacket = replayRecord.loginPacket;
        XObserver.observerActorID = loginPacket.m_actorId;

        // The observed actor is looked up among the active actors first, then among the pending
        // ones.
        RoomActorInfo myActor = loginPacket.m_actorInfo.Find(i => i.m_actorId == loginPacket.m_actorId);
        if (myActor == null)
        {
            myActor = loginPacket.m_pendingActorInfo.Find(i => i.m_actorId == loginPacket.m_actorId);
        }
        if (myActor != null)
        {
            myTeam = myActor.m_team;

            // The observer target's player ID is found by matching the actor's nickname in the
            // restored matching info.
            ClientMatchingInfo targetInfo = XEntityManager.Instance.nowMatchingInfo.Find(i => i.m_summaryInfo.m_nickname.Equals(myActor.m_nickname));
            XObserver.observerTargetID = targetInfo.m_summaryInfo.m_playerID;
        }
    }

    public Coroutine StartReplayPacket()
    {
        // Returns null when there is nothing to play or a replay is already running. It starts by
        // name so StopReplay can stop it with a string.
        if (replayRecord == null || replayRecord.packetCnt <= 0 || IsReplayMode)
        {
            return null;
        }

        return StartCoroutine("SendingBackupPackets");
    }
    public void StopReplay()
    {
        if (!IsReplayMode)
            return;

        StopCoroutine("SendingBackupPackets");
        // Clearing the start time means the next start plays from zero unless MoveReplay sets it
        // again afterwards.
        replayStartViewTime = 0f;
        IsReplayMode = false;
    }
	IEnumerator SendingBackupPackets()
    {
        IsReplayMode = true;
        _replayEslapseTime = replayStartViewTime;
        replayStatePlayingTime = (float)replayRecord.GetPlayPacketTime();
        // The highlight window ends at the last packet. For example, with the last packet at 103,
        // a window of 8 and a play time of 10, highlightStartTime is 95.
        highlightStartTime = Mathf.Max(replayStatePlayingTime, (float)replayRecord.packetList[replayRecord.packetList.Count - 1].time - (float)(HIGHLIGHT_RECORD_REPLAY_BEFORE_SECOND + HIGHLIGHT_RECORD_REPLAY_AFTER_SECOND));

        // Outside the in-game scene, recorded state is restored and the recorded host login is
        // replayed to build the room. Already in game, only the room state is set.
        if (XSceneManager.CurrentSceneType != eSceneType.Ingame)
        {
            RestoreReplayInfo();
            Handle_AG_C_HOST_LOGIN(CAG_Packet.CAG_Status_Info.HOST_LOGIN__SUCCESS, replayRecord.loginPacket);
        }
        else
        {
            roomState = ROOM_STATE.PLAYING;
        }

        // The first packet is sent only if the start time has not passed it; the loop below begins
        // at index 1.
        if (replayStartViewTime <= replayRecord.packetList[0].time)
        {
            PacketInvoke(replayRecord.packetList[0].elratiaProtocol, replayRecord.packetList[0].packet);
        }
        for (int i = 1; i < replayRecord.packetCnt; i++)
        {
            // Packets before the start time are skipped without waiting, which is how a seek lands
            // mid-replay.
            if (replayRecord.packetList[i].time < replayStartViewTime)
            {
                continue;
            }

            // Waits the gap from the previous packet, one frame at a time, and advances the clock
            // by each frame's delta. After a seek to 50 with packets at 49.8 and 50.3, the 49.8
            // packet is skipped and the 50.3 packet waits 0.5 seconds.
            float waitTime = (float)(replayRecord.packetList[i].time - replayRecord.packetList[i - 1].time);
            while (0 < waitTime)
            {
                yield return null;
                waitTime -= Time.deltaTime;
                _replayEslapseTime += Time.deltaTime;
            }

            PacketInvoke(replayRecord.packetList[i].elratiaProtocol, replayRecord.packetList[i].packet);
        }

        if (ReplayLoop)
        {
            // MoveReplay only acts in the PLAYING room state. float.MinValue clamps the target to
            // the playback's lower bound, restarting the loop from its start.
            roomState = ROOM_STATE.PLAYING;
            MoveReplay(float.MinValue);
        }
        else
        {
            // When a non-looping replay ends, state is cleared, the lobby is loaded and the main
            // BGM is played.
            replayStartViewTime = 0;
            IsReplayMode = false;
            XSceneManager.Instance.LoadScene(eSceneType.Lobby, true);

            XSoundManager.Instance.PlayBGM(RESOURCE_CODE.Main_BGM);
        }
	}

    // 같은 오브젝트의 다음 위치값을 보간치로 사용해서 리플레이에서는 Lerp를 하지 않아도 보간된 상태로 해줌
    // 이방식 아니면.. 무기 흔들림 관련 되서. Fixed Update 주기로 모두 처리를 해줘야하기 때문에 현재 방식을 선택함.
    private void PacketInvoke_Move(XReplayRecord.HostPacket packet, int index)
    {
        // Move packets are passed on with each position and rotation already nudged toward the
        // object's next recorded one.
        if (packet.elratiaProtocol == ELRATIA_Protocol.HS_C_MOVE)
        {
            PKT_HS_C_MOVE pkt = (PKT_HS_C_MOVE)packet.packet;
            pkt.m_moveInfo = GetNextMovePosition(pkt.m_moveInfo, index);
            PacketInvoke(packet.elratiaProtocol, pkt);
        }
        if (packet.elratiaProtocol == ELRATIA_Protocol.HS_C_MOVE_LIST)
        {
            PKT_HS_C_MOVE_LIST pkt = (PKT_HS_C_MOVE_LIST)packet.packet;
            List<MoveInfo> list = new List<MoveInfo>();
            for (int i = 0; i < pkt.m_moveInfo.Count; i++)
            {
                list.Add(GetNextMovePosition(pkt.m_moveInfo[i], index));
            }
            pkt.m_moveInfo = list;
            PacketInvoke(packet.elratiaProtocol, pkt);
        }
    }
    private MoveInfo GetNextMovePosition(MoveInfo info, int nowIndex)
    {
        // Moves 20% of the way toward the next recorded position; from 0 toward 10 that gives 2.
        // Only the first later packet that carries the same object id is used, and if none exists
        // the info is returned unchanged.
        float lerpValue = 0.2f;
        MoveInfo resultInfo = info;
        for (int i = nowIndex + 1; i < replayRecord.packetCnt; i++)
        {
            if (replayRecord.packetList[i].elratiaProtocol == ELRATIA_Protocol.HS_C_MOVE)
            {
                PKT_HS_C_MOVE pkt = (PKT_HS_C_MOVE)replayRecord.packetList[i].packet;
                if (info.m_objectInfo.m_id == pkt.m_moveInfo.m_objectInfo.m_id)
                {
                    resultInfo.m_pos = GameDesignDataExtend.Lerp(info.m_pos, pkt.m_moveInfo.m_pos, lerpValue);
                    resultInfo.m_rot = GameDesignDataExtend.LerpAngle(info.m_rot, pkt.m_moveInfo.m_rot, lerpValue);
                    break;
                }
            }
            else if (replayRecord.packetList[i].elratiaProtocol == ELRATIA_Protocol.HS_C_MOVE_LIST)
            {
                PKT_HS_C_MOVE_LIST pkt = (PKT_HS_C_MOVE_LIST)replayRecord.packetList[i].packet;

                // isExit ends the outer search once a match is found inside a move list.
                bool isExit = false;
                for (int j = 0; j < pkt.m_moveInfo.Count; j++)
                {
                    ushort infoID = info.m_objectInfo.m_id;

                    MoveInfo moveInfo = pkt.m_moveInfo[j];
                    if (infoID == moveInfo.m_objectInfo.m_id)
                    {
                        isExit = true;
                        resultInfo.m_pos = GameDesignDataExtend.Lerp(info.m_pos, pkt.m_moveInfo[j].m_pos, lerpValue);
                        resultInfo.m_rot = GameDesignDataExtend.LerpAngle(info.m_rot, pkt.m_moveInfo[j].m_rot, lerpValue);
                        break;
                    }
                }
                if (isExit)
                {
                    break;
                }
            }
        }
        return resultInfo;
    }

    private ROOM_STATE GetRoomStateByTime(float time)
    {
        // Returns the state of the last ROOMSTATE packet in list order at or before the time, or
        // PLAYING when there is none.
        List<XReplayRecord.HostPacket> stateList = replayRecord.packetList.FindAll(i => i.elratiaProtocol == ELRATIA_Protocol.HS_C_ROOMSTATE && i.time <= time);
        if (stateList.Count <= 0)
        {
            return ROOM_STATE.PLAYING;
        }
        return ((PKT_HS_C_ROOMSTATE)stateList[stateList.Count - 1].packet).m_roomState;
    }

    public void MoveReplay(float _moveSecond)
    {
        // Seeking is allowed only while a replay runs in the PLAYING state.
        if (!IsReplayMode || roomState != ROOM_STATE.PLAYING)
        {
            return;
        }

        float _playingTime = ReplayType == REPLAY_DATA_TYPE.HIGHLIGHT ? highlightStartTime : replayStatePlayingTime;

        // Clamps between the playback's lower bound and the last packet time. For example, with
        // elapsed 30, a lower bound of 12 and a last packet at 100, a move of -10 gives 20 and a
        // move of -40 gives 12.
        float destTime = Mathf.Clamp(_replayEslapseTime + _moveSecond, _playingTime, (float)replayRecord.packetList[replayRecord.packetList.Count - 1].time);
        // Moves of under 0.1 seconds are ignored.
        if (Mathf.Abs(destTime - _replayEslapseTime) < 0.1f)
        {
            return;
        }

        // StopReplay zeros replayStartViewTime, so the target is stored after it.
        StopReplay();
        _replayEslapseTime = destTime;

        replayStartViewTime = destTime;

        // Keys are copied to a list first because the dictionary values are replaced inside the
        // loop. The records start from zero and are counted again up to the target time.
        List<ushort> entityIDList = new List<ushort>(XEntityManager.Instance.recordList.Keys);
        foreach (ushort id in entityIDList)
        {
            XEntityManager.Instance.recordList[id] = new IngameRecord(XEntityManager.Instance.recordList[id].nickName);
        }
        // The snapshot for the target time is fetched before entities are cleared and applied
        // afterwards.
        ReplayTimeSyncList syncPacket = GetSyncListByTime(destTime);
        entityIDList = new List<ushort>(XEntityManager.Instance.entityList.Keys);
        foreach (ushort id in entityIDList)
        {
            XEntityManager.Instance.entityList[id].ClearBuffInteraction();
            XEntityManager.Instance.entityList[id].ClearGearAction();
            // Object-type entities are despawned.
            if (XEntityManager.Instance.entityList[id].entityType == OBJECT_TYPE.OBJECT)
            {
                XActionManager.Instance.ObjectDespawn(XEntityManager.Instance.entityList[id].index);
            }
        }

            // The kill-log UI is refreshed after the records are reset.
            XUIBase killLog = XUIManager.Instance.GetUIUnit(UI_CODE.BattleInfo);
        if (killLog != null && killLog.Visible)
        {
            killLog.UpdateParam();
        }


        // Applies the snapshot in order: battle start, sync list, flag states, then motions.
        // Playback then restarts, skipping packets before the target time.
        Handle_HS_C_START_BATTLE(syncPacket.pktStartBattle);
        Handle_HS_C_SYNC_LIST(syncPacket.syncList);
        for (int index = 0; index < syncPacket.flagState.Count; index++)
        {
            Handle_HS_C_SYNC_FLAG_STATE_CHANGE(syncPacket.flagState[index]);
        }

        foreach(var motion in syncPacket.motionDic.Values)
        {
            Handle_HS_C_MOTION(motion);
        }

        StartReplayPacket();
    }
}
