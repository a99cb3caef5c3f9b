/*
 * Data records exchanged over the network. Each record can write itself to, and read itself from,
 * two stream kinds: a packet stream and a content stream, with the same field order in both. Every
 * Deserialize reads fields in exactly the order and width that its matching Serialize writes them,
 * so adding, removing or reordering a field means changing all four methods of that type together.
 * Enum fields travel as a fixed integer width chosen by a cast. Nested records are written inline
 * by their own Serialize on the same ref writer, and ReplayInfo alone carries optional content,
 * marked by a presence byte.
 */
namespace TypeDefine
{
    /// <summary>
    /// A group member's identity and display data. The public parameterless constructor lets a
    /// reader create an empty instance and fill it through Deserialize. Wire order is player id,
    /// clan id, nickname, clan name, clan mark, elo score, profile icon.
    /// </summary>
    [System.Serializable]
    public class GroupMemberInfo
    {
        public long m_playerID;       // 플레이어 ID . UserID
        public long m_clanID;         // 클랜 ID.
        
        public string m_nickName;
        public string m_clanName;

        public int m_clanMark;
        public int m_eloScore;
        public short m_profileIcon; 

        public GroupMemberInfo() { }
        public GroupMemberInfo(long playerID, long clanID, string nickName, string clanName, int clanMark, int eloScore, short profileIcon)
        {
            m_playerID = playerID;
            m_clanID = clanID;

            m_nickName = nickName;
            m_clanName = clanName;

            m_clanMark = clanMark;
            m_eloScore = eloScore;
            m_profileIcon = profileIcon;
        }

        /// <summary>
        /// Writes the seven fields in declaration order. Each field's own type selects the Write
        /// overload, so m_profileIcon goes out as a short and must be read back into a short.
        /// </summary>
        public void Serialize(ref TalnoLia.PacketWriter writer)
        {
		    writer.Write(m_playerID);
		    writer.Write(m_clanID);
            
		    writer.Write(m_nickName);
		    writer.Write(m_clanName);

            writer.Write(m_clanMark);
		    writer.Write(m_eloScore);
            writer.Write(m_profileIcon);
		    
	    }

	    /// <summary>
	    /// Mirrors the PacketWriter overload field for field; keep both in step with the two
	    /// Deserialize methods below.
	    /// </summary>
	    public void Serialize(ref TalnoLia.ContentWriter writer)
        {
		    writer.Write(m_playerID);
		    writer.Write(m_clanID);
            
		    writer.Write(m_nickName);
		    writer.Write(m_clanName);

            writer.Write(m_clanMark);
		    writer.Write(m_eloScore);
            writer.Write(m_profileIcon);
		    
	    }

	    /// <summary>
	    /// Reads into the fields through out arguments in write order; a mismatch in order or type
	    /// shifts every field read after it.
	    /// </summary>
	    public void Deserialize(ref TalnoLia.PacketReader reader)
        {
            reader.Read(out m_playerID);
		    reader.Read(out m_clanID);
		    
		    reader.Read(out m_nickName);
            reader.Read(out m_clanName);

		    reader.Read(out m_clanMark);
            reader.Read(out m_eloScore);
            reader.Read(out m_profileIcon);
		    
	    }

	    /// <summary>
	    /// Same sequence as the PacketReader overload.
	    /// </summary>
	    public void Deserialize(ref TalnoLia.ContentReader reader)
        {
            reader.Read(out m_playerID);
		    reader.Read(out m_clanID);

            reader.Read(out m_nickName);
            reader.Read(out m_clanName);

            reader.Read(out m_clanMark);
		    reader.Read(out m_eloScore);
            reader.Read(out m_profileIcon);

	    }

    }

    /// <summary>
    /// Extends the group-member layout with a public-group flag, an online state and a watchable
    /// room. The first seven fields go out in the same order as GroupMemberInfo, followed by
    /// m_publicGroupMember, m_onlineState and the room id.
    /// </summary>
    [System.Serializable]
    public class FriendInfo
    {
        public long m_playerID;       // 플레이어 ID . UserID
        public long m_clanID;         // 클랜 ID.
        
        public string m_nickName;
        public string m_clanName;

        public int m_clanMark;
        public int m_eloScore;
        public short m_profileIcon;

        // 클랜 마스터인경우, 공개비공개에 따라 클랜원들을 친구목록에 같이 표시함.
        public byte m_publicGroupMember;

        public bool m_onlineState;
        public RoomId m_viewRoomId;     // 관전 가능 방.

        public FriendInfo() { }
        public FriendInfo(long playerID, long clanID, string nickName, string clanName, int clanMark, int eloScore, short profileIcon
                         , byte publicGroupMember, bool onlineState, RoomId viewRoomId
        )
        {
            m_playerID = playerID;
            m_clanID = clanID;

            m_nickName = nickName;
            m_clanName = clanName;

            m_clanMark = clanMark;
            m_eloScore = eloScore;
            m_profileIcon = profileIcon;
            m_publicGroupMember = publicGroupMember;

            m_onlineState = onlineState;
            m_viewRoomId = viewRoomId;

        }

        public void Serialize(ref TalnoLia.PacketWriter writer)
        {
		    writer.Write(m_playerID);
		    writer.Write(m_clanID);
            
		    writer.Write(m_nickName);
		    writer.Write(m_clanName);

            writer.Write(m_clanMark);
		    writer.Write(m_eloScore);
            writer.Write(m_profileIcon);
            writer.Write(m_publicGroupMember);
    
            writer.Write(m_onlineState);
            // The room id writes itself last through its own Serialize on the same ref writer, so
            // its data follows m_onlineState directly.
            m_viewRoomId.Serialize(ref writer);
		    
	    }

	    public void Serialize(ref TalnoLia.ContentWriter writer)
        {
            writer.Write(m_playerID);
		    writer.Write(m_clanID);
            
		    writer.Write(m_nickName);
		    writer.Write(m_clanName);
            
            writer.Write(m_clanMark);
		    writer.Write(m_eloScore);
            writer.Write(m_profileIcon);
            writer.Write(m_publicGroupMember);

            writer.Write(m_onlineState);
            m_viewRoomId.Serialize(ref writer);
		    
	    }

	    public void Deserialize(ref TalnoLia.PacketReader reader)
        {
            reader.Read(out m_playerID);
		    reader.Read(out m_clanID);
		    
		    reader.Read(out m_nickName);
            reader.Read(out m_clanName);

            reader.Read(out m_clanMark);
            reader.Read(out m_eloScore);
            reader.Read(out m_profileIcon);
            reader.Read(out m_publicGroupMember);
            
            reader.Read(out m_onlineState);
            // m_viewRoomId is filled in place through its own Deserialize after m_onlineState,
            // matching the write order.
            m_viewRoomId.Deserialize(ref reader);
		    
	    }

	    public void Deserialize(ref TalnoLia.ContentReader reader)
        {
            reader.Read(out m_playerID);
		    reader.Read(out m_clanID);
		    
		    reader.Read(out m_nickName);
            reader.Read(out m_clanName);
            
            reader.Read(out m_clanMark);
		    reader.Read(out m_eloScore);
            reader.Read(out m_profileIcon);
            reader.Read(out m_publicGroupMember);
            
            reader.Read(out m_onlineState);
            m_viewRoomId.Deserialize(ref reader);
		    
	    }

    }


    // 패킷 전송에서 buff cancel 에 사용될 코드
    [System.Serializable]
    public struct BuffInfo
    {
        /// <summary>
        /// Buff record: ids, remaining time and level as 16-bit values, three enum codes, then the
        /// caster and two effect vectors written inline.
        /// </summary>
        public ushort m_buffId;          // 버프Id. 서버에서 확인.

        public ushort m_ownerID;         // 캐릭터Id. 대상
        public short m_remainTime;        // 버프 지속시간.
        public short m_level;
        public BUFF_CODE m_buffCode;
        public ITEM_CODE m_itemCode;
        public ACTION_TYPE m_actionType;
        
        // 시전자 정보.
        public ObjectInfo m_caster;       

        // 버프 이펙트 정보.
        public Vector3D m_effecPos;        
        public Vector3D m_effectRot;


        public BuffInfo(ushort buffId, ushort ownerID, short remainTime, short level, BUFF_CODE buffCode, ITEM_CODE itemCode, ACTION_TYPE actionType, ObjectInfo caster, Vector3D effecPos, Vector3D effectRot)
        {
            m_buffId = buffId;
            m_ownerID = ownerID;
            m_remainTime = remainTime;
            m_level = level;
            m_buffCode = buffCode;
            m_itemCode = itemCode;
            m_actionType = actionType;
            m_caster = caster;
            m_effecPos = effecPos;
            m_effectRot = effectRot;
        }

        /// <summary>
        /// The casts fix the width of each enum code: BUFF_CODE and ITEM_CODE as int, ACTION_TYPE
        /// as byte. An ACTION_TYPE value must therefore fit 0..255; under an unchecked cast 300
        /// would become 44.
        /// </summary>
        public void Serialize(ref TalnoLia.PacketWriter writer)
        {
            writer.Write(m_buffId);
            writer.Write(m_ownerID);
            
            writer.Write(m_remainTime);
            writer.Write(m_level);
            writer.Write((int)m_buffCode);
            writer.Write((int)m_itemCode);
            writer.Write((byte)m_actionType);
            // The caster and both effect vectors write themselves inline through their own
            // Serialize, in the order caster, position, rotation.
            m_caster.Serialize(ref writer);

            m_effecPos.Serialize(ref writer);
            m_effectRot.Serialize(ref writer);
        }
        /// <summary>
        /// Same order and widths as the PacketWriter overload.
        /// </summary>
        public void Serialize(ref TalnoLia.ContentWriter writer)
        {
            writer.Write(m_buffId);
            writer.Write(m_ownerID);
            
            writer.Write(m_remainTime);
            writer.Write(m_level);
            writer.Write((int)m_buffCode);
            writer.Write((int)m_itemCode);
            writer.Write((byte)m_actionType);
            m_caster.Serialize(ref writer);

            m_effecPos.Serialize(ref writer);
            m_effectRot.Serialize(ref writer);
        }
        /// <summary>
        /// Each enum is read into a local of the width it was written with and then cast back.
        /// Reading ACTION_TYPE as anything other than one byte would misalign the caster and
        /// vectors that follow.
        /// </summary>
        public void Deserialize(ref TalnoLia.PacketReader reader)
        {
            reader.Read(out m_buffId);
            reader.Read(out m_ownerID);

            reader.Read(out m_remainTime);
            reader.Read(out m_level);

            int buffCode;
            reader.Read(out buffCode);
            m_buffCode = (BUFF_CODE)buffCode;
            int itemcode;
            reader.Read(out itemcode);
            m_itemCode = (ITEM_CODE)itemcode;

            byte actionType;
            reader.Read(out actionType); m_actionType = (ACTION_TYPE) actionType;
            
            m_caster.Deserialize(ref reader);

            m_effecPos.Deserialize(ref reader);
            m_effectRot.Deserialize(ref reader);
        }
        /// <summary>
        /// Same order and widths as the PacketReader overload.
        /// </summary>
        public void Deserialize(ref TalnoLia.ContentReader reader)
        {
            reader.Read(out m_buffId);
            reader.Read(out m_ownerID);

            reader.Read(out m_remainTime);
            reader.Read(out m_level);

            int buffCode;
            reader.Read(out buffCode);
            m_buffCode = (BUFF_CODE)buffCode;
            int itemcode;
            reader.Read(out itemcode);
            m_itemCode = (ITEM_CODE)itemcode;

            byte actionType;
            reader.Read(out actionType); m_actionType = (ACTION_TYPE)actionType;

            m_caster.Deserialize(ref reader);

            m_effecPos.Deserialize(ref reader);
            m_effectRot.Deserialize(ref reader);
        }

    }
    /// <summary>
    /// Map object record: id, remaining time and type. The type is narrowed to a byte on write and
    /// cast back on read, so MAPOBJECT_TYPE values must lie in 0..255.
    /// </summary>
    [System.Serializable]
    public struct MapObjectInfo
    {
        public ushort m_objectID;
        public short m_remainTime;

        public MAPOBJECT_TYPE m_type;

        public MapObjectInfo(ushort objectID, short remainTime, MAPOBJECT_TYPE type)
        {
            m_objectID = objectID;
            m_remainTime = remainTime;
            m_type = type;
        }

        public void Serialize(ref TalnoLia.PacketWriter writer)
        {
            writer.Write(m_objectID);
            writer.Write(m_remainTime);
            writer.Write((byte)m_type);

        }
        public void Serialize(ref TalnoLia.ContentWriter writer)
        {
            writer.Write(m_objectID);
            writer.Write(m_remainTime);
            writer.Write((byte)m_type);
        }
        public void Deserialize(ref TalnoLia.PacketReader reader)
        {
            reader.Read(out m_objectID);
            reader.Read(out m_remainTime);

            // The byte goes into a local first because an out argument must match the byte type
            // exactly; it cannot bind to the enum field.
            byte type;
            reader.Read(out type);
            m_type = (MAPOBJECT_TYPE)type;
        }
        public void Deserialize(ref TalnoLia.ContentReader reader)
        {
            reader.Read(out m_objectID);
            reader.Read(out m_remainTime);

            byte type;
            reader.Read(out type);
            m_type = (MAPOBJECT_TYPE)type;
        }

    }
    #region account host structures

        // 플레이어 캐릭터 인벤토리 전송 구조체
        [System.Serializable]
        public struct HostInventoryItem
        {
            /// <summary>
            /// Inventory item sent for a player character: the item code travels as an int and the
            /// level as a short, in that order.
            /// </summary>
            public ITEM_CODE m_itemCode;
            public short m_level;

            public HostInventoryItem(ITEM_CODE itemCode, short level)
            {
                m_itemCode = itemCode;
                m_level = level;
            }

            public void Serialize(ref TalnoLia.PacketWriter writer)
            {
                writer.Write((int)m_itemCode);
                writer.Write(m_level);
            }
            public void Serialize(ref TalnoLia.ContentWriter writer)
            {
                writer.Write((int)m_itemCode);
                writer.Write(m_level);
            }
            public void Deserialize(ref TalnoLia.PacketReader reader)
            {
                int itemcode;
                // The code is read as an int into a local and cast back, matching the int write.
                reader.Read(out itemcode); m_itemCode = (ITEM_CODE)itemcode;
                reader.Read(out m_level);
            }
            public void Deserialize(ref TalnoLia.ContentReader reader)
            {
                int itemcode;
                reader.Read(out itemcode); m_itemCode = (ITEM_CODE)itemcode;
                reader.Read(out m_level);
            }
        }


    #endregion

    /// <summary>
    /// Group master id plus member count; the count is a byte, so it holds 0..255.
    /// </summary>
    [System.Serializable]
    public struct PublicGroupSummary
    {
        public long m_masterID;
        public byte m_memberCount;

        public PublicGroupSummary(long masterID, byte memberCount)
        {
            m_masterID = masterID;
            m_memberCount = memberCount;
    
        }


        public void Serialize(ref TalnoLia.PacketWriter writer)
        {
            writer.Write(m_masterID);
            writer.Write(m_memberCount);
          
        }
        public void Serialize(ref TalnoLia.ContentWriter writer)
        {
            writer.Write(m_masterID);
            writer.Write(m_memberCount);
           
        }
        public void Deserialize(ref TalnoLia.PacketReader reader)
        {
            reader.Read(out m_masterID);
            reader.Read(out m_memberCount);
           
        }
        public void Deserialize(ref TalnoLia.ContentReader reader)
        {
            reader.Read(out m_masterID);
            reader.Read(out m_memberCount);
           
        }
    }

    /// <summary>
    /// Wraps one 64-bit unsigned room id; each of the four methods moves just that one value.
    /// </summary>
    [System.Serializable]
    public struct WatchServerInfo
    {
        public ulong m_roomID;

        public WatchServerInfo(ulong roomID)
        {
            m_roomID = roomID;
        }

        public void Serialize(ref TalnoLia.PacketWriter writer)
        {
		    writer.Write(m_roomID);
	    }
	    public void Serialize(ref TalnoLia.ContentWriter writer)
        {
            writer.Write(m_roomID);
        }
	    public void Deserialize(ref TalnoLia.PacketReader reader)
        {
            reader.Read(out m_roomID);
        }
	    public void Deserialize(ref TalnoLia.ContentReader reader)
        {
            reader.Read(out m_roomID);
        }

    }
    /// <summary>
    /// Replay metadata: game type, result and data type are each sent as one byte, so their values
    /// must fit 0..255. Then come play time, the two elo values, the download url, the share and
    /// backup flags, and the optional preset list.
    /// </summary>
    [System.Serializable]
    public struct ReplayInfo
    {
        // 게임 종료 전까지는 같은 TimeTick이 지속됨.
        public long m_timeTick;
        public GAME_TYPE m_type;
        public GAME_RESULT m_result;

        public REPLAY_DATA_TYPE m_dataType;
        public int m_gamePlayTime;
        public int m_eloScore;
        /// <summary>
        /// Sent and read as a short, while m_eloScore is an int.
        /// </summary>
        public short m_resultEloScore;

        public string m_downloadUrl;
        public bool m_share; 

        public bool m_backup; // 백업 여부
        
        public System.Collections.Generic.List<PresetSlotInfo> m_presetInfo;    // 리플레이 진입시 에셋 프리로드에 사용될 정보


        public ReplayInfo(long timeTick, GAME_TYPE type,GAME_RESULT result,REPLAY_DATA_TYPE dataType, int gamePlayTime
                         , int eloScore, short resultEloScore, string downloadUrl, bool share, bool backup, System.Collections.Generic.List<PresetSlotInfo> presetInfo)
        {
            m_timeTick = timeTick;
            m_type = type;
            m_result = result;
            m_dataType = dataType;
            m_gamePlayTime = gamePlayTime;

            m_eloScore = eloScore;
            m_resultEloScore = resultEloScore;
            
            m_downloadUrl = downloadUrl;
            m_share = share;
            m_backup = backup;
            m_presetInfo = presetInfo;
        }

        public void Serialize(ref TalnoLia.PacketWriter writer)
        {
            writer.Write(m_timeTick);
            writer.Write((byte)m_type);
            writer.Write((byte)m_result);
            writer.Write((byte)m_dataType);

            writer.Write(m_gamePlayTime);
            writer.Write(m_eloScore);
            writer.Write(m_resultEloScore);

            writer.Write(m_downloadUrl);

            writer.Write(m_share);
            writer.Write(m_backup);
            // The list is framed by a presence byte. 0 means a list follows, as an int count and
            // then each slot; 1 means null and nothing follows. An empty list writes 0 and then
            // count 0, so it comes back as an empty list, not as null.
            if (m_presetInfo != null)
            {
                writer.Write((byte)0);
                int slotCount = m_presetInfo.Count;
                writer.Write(slotCount);
                for (int i = 0; i < slotCount; ++i)
                {
                    m_presetInfo[i].Serialize(ref writer);
                }
            }
            else
            {
                writer.Write((byte)1);
            }
        }

        /// <summary>
        /// Identical layout to the PacketWriter overload, including the presence byte and count
        /// framing.
        /// </summary>
        public void Serialize(ref TalnoLia.ContentWriter writer)
        {
            writer.Write(m_timeTick);
            writer.Write((byte)m_type);
            writer.Write((byte)m_result);
            writer.Write((byte)m_dataType);

            writer.Write(m_gamePlayTime);
            writer.Write(m_eloScore);
            writer.Write(m_resultEloScore);

            writer.Write(m_downloadUrl);

            writer.Write(m_share);
            writer.Write(m_backup);
            if (m_presetInfo != null)
            {
                writer.Write((byte)0);
                int slotCount = m_presetInfo.Count;
                writer.Write(slotCount);
                for (int i = 0; i < slotCount; ++i)
                {
                    m_presetInfo[i].Serialize(ref writer);
                }
            }
            else
            {
                writer.Write((byte)1);
            }
        }

        /// <summary>
        /// Reads back in write order; each byte-sized enum passes through a local because an out
        /// argument must match the byte type exactly.
        /// </summary>
        public void Deserialize(ref TalnoLia.PacketReader reader)
        {
            reader.Read(out m_timeTick);

            byte type;
            reader.Read(out type);
            m_type = (GAME_TYPE)type;

            byte result;
            reader.Read(out result);
            m_result = (GAME_RESULT)result;

            byte datatype;
            reader.Read(out datatype);
            m_dataType = (REPLAY_DATA_TYPE)datatype;

            reader.Read(out m_gamePlayTime);
            reader.Read(out m_eloScore);
            reader.Read(out m_resultEloScore);


            reader.Read(out m_downloadUrl);
            
            reader.Read(out m_share);
            reader.Read(out m_backup);

            // Any presence value other than 0 is taken as null, so a count is read only after the
            // exact 0 written for a non-null list.
            byte present;
            reader.Read(out present);
            if (present == 0)
            {
                // A new list is built on every read, so an earlier m_presetInfo is replaced rather
                // than appended to; a slotCount of 0 gives an empty list.
                m_presetInfo = new System.Collections.Generic.List<PresetSlotInfo>();
                int slotCount = 0;
                reader.Read(out slotCount);
                for (int i = 0; i < slotCount; ++i)
                {
                    PresetSlotInfo data = new PresetSlotInfo();
                    // Each slot is filled by Deserialize before it is added, so the list receives
                    // the values read from the stream.
                    data.Deserialize(ref reader);
                    m_presetInfo.Add(data);
                }
            }
            else
            {
                m_presetInfo = null;
            }
        }

        public void Deserialize(ref TalnoLia.ContentReader reader)
        {
            reader.Read(out m_timeTick);
            byte type;
            reader.Read(out type);
            m_type = (GAME_TYPE)type;

            byte result;
            reader.Read(out result);
            m_result = (GAME_RESULT)result;

            byte datatype;
            reader.Read(out datatype);
            m_dataType = (REPLAY_DATA_TYPE)datatype;

            reader.Read(out m_gamePlayTime);
            reader.Read(out m_eloScore);
            reader.Read(out m_resultEloScore);


            reader.Read(out m_downloadUrl);
            
            reader.Read(out m_share);
            reader.Read(out m_backup);

            byte present;
            reader.Read(out present);
            // Same presence rule as the PacketReader overload: 0 reads a count and that many
            // slots, and anything else leaves the list null.
            if (present == 0)
            {
                m_presetInfo = new System.Collections.Generic.List<PresetSlotInfo>();
                int slotCount = 0;
                reader.Read(out slotCount);
                for (int i = 0; i < slotCount; ++i)
                {
                    PresetSlotInfo data = new PresetSlotInfo();
                    data.Deserialize(ref reader);
                    m_presetInfo.Add(data);
                }
            }
            else
            {
                m_presetInfo = null;
            }
        }

    }

    // 아이템 사용 횟수 저장용.. subHost 전송용.
    [System.Serializable]
    public struct ItemUseStatisticInfo
    {
        /// <summary>
        /// Item-use tally: code and count as ints, level as a byte, written and read in that order
        /// with no framing.
        /// </summary>
        public int m_code;
        public int m_count;
        public byte m_level;

        public ItemUseStatisticInfo(int code, int count, byte level)
        {
            m_code = code;
            m_count = count;
            m_level = level;
        }

        public void Serialize(ref TalnoLia.PacketWriter writer)
        {
            writer.Write(m_code);
            writer.Write(m_count);
            writer.Write(m_level);
        }
        public void Serialize(ref TalnoLia.ContentWriter writer)
        {
            writer.Write(m_code);
            writer.Write(m_count);
            writer.Write(m_level);
        }
        public void Deserialize(ref TalnoLia.PacketReader reader)
        {
            reader.Read(out m_code);
            reader.Read(out m_count);
            reader.Read(out m_level);
        }
        public void Deserialize(ref TalnoLia.ContentReader reader)
        {
            reader.Read(out m_code);
            reader.Read(out m_count);
            reader.Read(out m_level);
        }
    }

    // 게임 결과 점수 계산식을 위한 
    [System.Serializable]
    public struct PlayScoreInfo
    {
          
        /// <summary>
        /// PLAY_SCORE_TYPE goes out as one byte ahead of the ushort score and the short extra
        /// value; readers take the type first and cast it back.
        /// </summary>
        public PLAY_SCORE_TYPE m_type;
        public ushort m_score;      // 기여도, 피해량, 보조 기여도, 누적 포인트 계산시 등

        // etc 는 pawnType, toy count, drop item, chicken count, kill count etc...
        public short m_etc;
 
        public PlayScoreInfo(PLAY_SCORE_TYPE type, ushort score, short etc)
        {
            m_type = type;
            m_score = score;
            m_etc = etc;
        }

        public void Serialize(ref TalnoLia.PacketWriter writer)
        {
            writer.Write((byte)m_type);
            writer.Write(m_score);
            writer.Write(m_etc);
        }
        public void Serialize(ref TalnoLia.ContentWriter writer)
        {
            writer.Write((byte)m_type);
            writer.Write(m_score);
            writer.Write(m_etc);
        }
        public void Deserialize(ref TalnoLia.PacketReader reader)
        {
            byte type;
            reader.Read(out type);
            m_type = (PLAY_SCORE_TYPE)type;

            reader.Read(out m_score);
            reader.Read(out m_etc);
        }
        public void Deserialize(ref TalnoLia.ContentReader reader)
        {
            byte type;
            reader.Read(out type);
            m_type = (PLAY_SCORE_TYPE)type;

            reader.Read(out m_score);
            reader.Read(out m_etc);
        }
    }


}
