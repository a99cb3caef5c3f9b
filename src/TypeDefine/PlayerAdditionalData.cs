/*
 * Carries a player's matchmaking and game-session state: a matching id, the group leader and
 * members, a matching state and list, the game room, map, game type, game mode and room size.
 * Serialize writes the two ids, the member list, the state byte, the matching list, the room id
 * and four trailing bytes, in that order. Each list is sent as a flag (0 present, 1 null), then an
 * int count, then each element's own Serialize. Deserialize reads the same sequence and builds
 * fresh lists. All four methods must keep this sequence in step.
 */
using TalnoLia;
using System.Collections.Generic;

namespace TypeDefine
{
    /// <summary>
    /// 사실 이건 굳이 네트워크 형식으로 존재하지 않아도 되는 정보이다.
    /// 서버와 클라이언트간 정보 전송 및 Persistence 처리에 대한 부분 때문에 네트워크용 형식(TypeDefine)으로 구현되어 있다.
    /// </summary>
    [System.Serializable]
    public struct PlayerAdditionalData
    {
        public ulong m_matchingID;
        public long m_groupMasterPlayerID;
        /// <summary>
        /// Null and empty are different on the wire: null writes only the flag 1, while an empty
        /// list writes flag 0 and count 0.
        /// </summary>
        public List<GroupMemberInfo> m_groupMemberList;
        /// <summary>
        /// Sent as one byte between the two lists; moving it would misalign the matching list that
        /// follows.
        /// </summary>
        public MATCHING_STATE m_matchingState;
        public List<ClientMatchingInfo> m_matchingList;
        public RoomId m_gameRoomId;
        public MAP_CODE m_mapID;
        public GAME_TYPE m_gameType;
        public DEFINE_GAME_MODE m_gameMode;
        /// <summary>
        /// Written as a raw byte, so room size is limited to 0–255.
        /// </summary>
        public byte m_roomMaxMember;

        /// <summary>
        /// 추가 플레이어 데이터 스키마 데이터
        /// </summary>
        public PlayerAdditionalData(
            ulong matchingID,
			long groupMasterPlayerID,
            List<GroupMemberInfo> groupMemberList,
            MATCHING_STATE matchingState,
            List<ClientMatchingInfo> matchingList,
            RoomId gameRoomId,
			MAP_CODE mapID,
			GAME_TYPE gameType,
			DEFINE_GAME_MODE gameMode,
			byte roomMaxMember)
        {
            m_matchingID = matchingID;
			m_groupMasterPlayerID = groupMasterPlayerID;
            m_groupMemberList = groupMemberList;
            m_matchingState = matchingState;
            m_matchingList = matchingList;
            m_gameRoomId = gameRoomId;
			m_mapID = mapID;
			m_gameType = gameType;
			m_gameMode = gameMode;
			m_roomMaxMember = roomMaxMember;
        }

        #region ISerializable implementation

        /// <summary>
        /// The order is matching id, group master id, member list, matching state, matching list,
        /// room id, map, game type, game mode, room size. Both Deserialize overloads read exactly
        /// this sequence.
        /// </summary>
        public void Serialize(ref PacketWriter writer)
        {
            writer.Write(m_matchingID);
			writer.Write(m_groupMasterPlayerID);

            // _Scripts/DataDefine/CoreDefine_Value.cs 의 MATCHING_GROUP_MAX 확인할 것. 서버 클라 일치 필요.
            if (m_groupMemberList != null)
            {
                // not null
                byte notNull = 0;
                writer.Write(notNull);

                // For two members this writes flag 0, count 2, then each member's own fields in
                // list order.
                int count = m_groupMemberList.Count;
                writer.Write(count);
                for (int i = 0; i < count; ++i)
                {
                    // Each element writes itself, so a change to GroupMemberInfo's layout also
                    // changes the layout of this record.
                    m_groupMemberList[i].Serialize(ref writer);
                }
            }
            else
            {
                // null
                byte isNull = 1;
                writer.Write(isNull);
            }

            // The state is narrowed to one byte, so only values 0–255 round-trip.
            byte matchingState = (byte)m_matchingState;
            writer.Write(matchingState);

			// _Scripts/DataDefine/CoreDefine_Value.cs 의 MATCHING_GROUP_COUNT_MAX 확인할 것. 서버 클라 일치 필요.
			if (m_matchingList != null)
			{
				// not null
				byte notNull = 0;
				writer.Write(notNull);

				int matchingCount = m_matchingList.Count;
				writer.Write(matchingCount);
				for (int j = 0; j < matchingCount; ++j)
				{
					m_matchingList[j].Serialize(ref writer);
				}
			}
			else
			{
				// null
				byte isNull = 1;
				writer.Write(isNull);
			}

            m_gameRoomId.Serialize(ref writer);

            // The map code, game type and game mode are each narrowed to one byte, so each must
            // stay within 0–255 to come back unchanged.
            byte mapID = (byte)m_mapID;
            writer.Write(mapID);

            byte gameType = (byte)m_gameType;
            writer.Write(gameType);

			byte gameMode = (byte)m_gameMode;
			writer.Write(gameMode);

			writer.Write(m_roomMaxMember);
        }

        /// <summary>
        /// ContentWriter counterpart with the identical sequence. A change to it has to be made in
        /// both writers and both readers.
        /// </summary>
        public void Serialize(ref ContentWriter writer)
        {
            writer.Write(m_matchingID);
            writer.Write(m_groupMasterPlayerID);

            // _Scripts/DataDefine/CoreDefine_Value.cs 의 MATCHING_GROUP_MAX 확인할 것. 서버 클라 일치 필요.
            if (m_groupMemberList != null)
            {
                // not null
                byte notNull = 0;
                writer.Write(notNull);

                int count = m_groupMemberList.Count;
                writer.Write(count);
                for (int i = 0; i < count; ++i)
                {
                    m_groupMemberList[i].Serialize(ref writer);
                }
            }
            else
            {
                // null
                byte isNull = 1;
                writer.Write(isNull);
            }

            byte matchingState = (byte)m_matchingState;
            writer.Write(matchingState);

            // _Scripts/DataDefine/CoreDefine_Value.cs 의 MATCHING_GROUP_COUNT_MAX 확인할 것. 서버 클라 일치 필요.
            if (m_matchingList != null)
            {
                // not null
                byte notNull = 0;
                writer.Write(notNull);

                int matchingCount = m_matchingList.Count;
                writer.Write(matchingCount);
                for (int j = 0; j < matchingCount; ++j)
                {
                    m_matchingList[j].Serialize(ref writer);
                }
            }
            else
            {
                // null
                byte isNull = 1;
                writer.Write(isNull);
            }

            m_gameRoomId.Serialize(ref writer);

            byte mapID = (byte)m_mapID;
            writer.Write(mapID);

            byte gameType = (byte)m_gameType;
            writer.Write(gameType);

            byte gameMode = (byte)m_gameMode;
            writer.Write(gameMode);

            writer.Write(m_roomMaxMember);
        }

        /// <summary>
        /// Reads in Serialize's order. Each list field is replaced with a new list, or with null,
        /// depending on its own flag.
        /// </summary>
        public void Deserialize(ref PacketReader reader)
        {
            reader.Read(out m_matchingID);
            reader.Read(out m_groupMasterPlayerID);

            byte isNull;
            reader.Read(out isNull);
            // Only a flag of 0 means a list follows. Any other value sets the list to null, and
            // nothing more is read for it.
            if (isNull == 0)
            {
                m_groupMemberList = new List<GroupMemberInfo>();

                int count = 0;
                // A count of zero or less runs no iterations and leaves an empty list.
                reader.Read(out count);
                for (int i = 0; i < count; ++i)
                {
                    // Each element is fully read before it is added, so the list always receives
                    // the completed value.
                    GroupMemberInfo playerInfo = new GroupMemberInfo();
                    playerInfo.Deserialize(ref reader);

                    m_groupMemberList.Add(playerInfo);
                }
            }
            else
            {
                m_groupMemberList = null;
            }

            byte matchingState;
            reader.Read(out matchingState);

            m_matchingState = (MATCHING_STATE)matchingState;

			// The matching list has its own flag, read after the state byte, independent of the
			// member list's flag.
			byte isMatchingListNull;
			reader.Read(out isMatchingListNull);
			if (isMatchingListNull == 0)
			{
				m_matchingList = new List<ClientMatchingInfo>();

				int matchingCount = 0;
				reader.Read(out matchingCount);
				for (int i = 0; i < matchingCount; ++i)
				{
					ClientMatchingInfo matchingInfo = new ClientMatchingInfo();
					matchingInfo.Deserialize(ref reader);

					m_matchingList.Add(matchingInfo);
				}
			}
			else
			{
				m_matchingList = null;
			}

            // Read straight into the field, so the room id is filled in place.
            m_gameRoomId.Deserialize(ref reader);

            byte mapID;
            reader.Read(out mapID);
            m_mapID = (MAP_CODE)mapID;

            byte gameType;
            reader.Read(out gameType);
            m_gameType = (GAME_TYPE)gameType;

            byte gameMode;
            reader.Read(out gameMode);
            m_gameMode = (DEFINE_GAME_MODE)gameMode;

            // The last byte of the record, matching the last write in Serialize.
            reader.Read(out m_roomMaxMember);
        }

        /// <summary>
        /// ContentReader counterpart, with the same order and the same null handling.
        /// </summary>
        public void Deserialize(ref ContentReader reader)
        {
            reader.Read(out m_matchingID);
            reader.Read(out m_groupMasterPlayerID);

            byte isNull;
            reader.Read(out isNull);
            if (isNull == 0)
            {
                m_groupMemberList = new List<GroupMemberInfo>();

                int count = 0;
                reader.Read(out count);
                for (int i = 0; i < count; ++i)
                {
                    GroupMemberInfo playerInfo = new GroupMemberInfo();
                    playerInfo.Deserialize(ref reader);

                    m_groupMemberList.Add(playerInfo);
                }
            }
            else
            {
                m_groupMemberList = null;
            }

            byte matchingState;
            reader.Read(out matchingState);
            m_matchingState = (MATCHING_STATE)matchingState;

            byte isMatchingListNull;
            reader.Read(out isMatchingListNull);
            if (isMatchingListNull == 0)
            {
                m_matchingList = new List<ClientMatchingInfo>();

                int matchingCount = 0;
                reader.Read(out matchingCount);
                for (int i = 0; i < matchingCount; ++i)
                {
                    ClientMatchingInfo matchingInfo = new ClientMatchingInfo();
                    matchingInfo.Deserialize(ref reader);

                    m_matchingList.Add(matchingInfo);
                }
            }
            else
            {
                m_matchingList = null;
            }

            m_gameRoomId.Deserialize(ref reader);

            byte mapID;
            reader.Read(out mapID);
            m_mapID = (MAP_CODE)mapID;

            byte gameType;
            reader.Read(out gameType);
            m_gameType = (GAME_TYPE)gameType;

            byte gameMode;
            reader.Read(out gameMode);
            m_gameMode = (DEFINE_GAME_MODE)gameMode;

            reader.Read(out m_roomMaxMember);
        }

        #endregion
    }
}
