/*
 * Describes a game room's identity, type, mode, capacity, map, timing, goal score, state and a
 * level flag, and streams it to and from packet or content buffers. The room id goes first and is
 * handled by RoomId's own methods. The four enums are each narrowed to a single byte on write and
 * cast back on read, and the remaining numeric and bool fields go straight through the writer and
 * reader. Both overload pairs share one layout, so a field that is added or moved must change all
 * four methods together.
 */
namespace TypeDefine
{
    [System.Serializable]
    public struct RoomInfo
    {
        public RoomId m_roomId;                     // 방 아이디
        public GAME_TYPE m_gameType;                // 방 타입
        public DEFINE_GAME_MODE m_gameMode;         // 방 모드
        /// <summary>
        /// One byte caps capacity at 255 players.
        /// </summary>
        public byte m_maxPlayer;                    // 최대 인원
        public MAP_CODE m_mapId;                    // 맵 아이디
        /// <summary>
        /// The configured length is in seconds. As a ushort it tops out at 65535, about 18 hours 12
        /// minutes.
        /// </summary>
        public ushort m_gameTimeInSec;				// 방의 설정된 시간
        public ushort m_leftTimeInSec;              // 방의 남은시간
        public ushort m_goalScore;					// 방의 설정된 목표 스코어
        public ROOM_STATE m_roomState;              // 룸 상태
        public bool m_enableLevel;                  // 레벨 인몰 적용 여부

        /// <summary>
        /// The : this() initializer zeroes all fields first. Every parameter is then copied
        /// unchanged with no checks, so, for example, a leftTimeInSec larger than gameTimeInSec is
        /// stored as given.
        /// </summary>
        public RoomInfo(RoomId roomId, GAME_TYPE gameType, DEFINE_GAME_MODE gameMode, byte maxPlayer, MAP_CODE mapId, 
            ushort gameTimeInSec, ushort leftTimeInSec, ushort goalScore, ROOM_STATE roomState, bool enableLevel) : this()
        {
            m_roomId = roomId;

            m_gameType = gameType;

            m_gameMode = gameMode;

            m_maxPlayer = maxPlayer;

            m_mapId = mapId;

            m_gameTimeInSec = gameTimeInSec;

            m_leftTimeInSec = leftTimeInSec;

            m_goalScore = goalScore;

            m_roomState = roomState;

            m_enableLevel = enableLevel;
        }

        //=========================================================
        // 공통 함수
        //=========================================================
        // 패킷 직렬화
        public void Serialize(ref TalnoLia.PacketWriter writer)
        {
            // The room id is written before anything else, and Deserialize reads it first too. The
            // enum bytes that follow depend on RoomId keeping its own layout stable.
            m_roomId.Serialize(ref writer);

            // byte형으로 변환해서 직렬화
            byte gameType = (byte)m_gameType;
            writer.Write(gameType);

            // byte형으로 변환해서 직렬화
            byte gameMode = (byte)m_gameMode;
            writer.Write(gameMode);

            writer.Write(m_maxPlayer);

            // byte형으로 변환해서 직렬화
            byte mapId = (byte)m_mapId;
            // The map code has the same byte limit as the other enum casts here. In the default
            // unchecked context a value of 300 would be written as 44 and read back as 44.
            writer.Write(mapId);

            writer.Write(m_gameTimeInSec);

            writer.Write(m_leftTimeInSec);

            writer.Write(m_goalScore);

            // byte 형으로 변환해서 직렬화
            byte roomState = (byte)m_roomState;
            writer.Write(roomState);

            writer.Write(m_enableLevel);
        }

        // 콘텐츠 직렬화
        public void Serialize(ref TalnoLia.ContentWriter writer)
        {
            m_roomId.Serialize(ref writer);

            // byte형으로 변환해서 직렬화
            byte gameType = (byte)m_gameType;
            writer.Write(gameType);

            // byte형으로 변환해서 직렬화
            byte gameMode = (byte)m_gameMode;
            writer.Write(gameMode);

            writer.Write(m_maxPlayer);

            // byte형으로 변환해서 직렬화
            byte mapId = (byte)m_mapId;
            writer.Write(mapId);

            writer.Write(m_gameTimeInSec);

            writer.Write(m_leftTimeInSec);

            writer.Write(m_goalScore);

            // byte 형으로 변환해서 직렬화
            byte roomState = (byte)m_roomState;
            writer.Write(roomState);

            writer.Write(m_enableLevel);
        }

        // 패킷 역직렬화
        public void Deserialize(ref TalnoLia.PacketReader reader)
        {
            m_roomId.Deserialize(ref reader);

            byte gameType;
            reader.Read(out gameType);
            m_gameType = (GAME_TYPE)gameType;

            byte gameMode;
            reader.Read(out gameMode);
            m_gameMode = (DEFINE_GAME_MODE)gameMode;

            reader.Read(out m_maxPlayer);

            // Each byte-sized enum is read into a local first because an out argument must have
            // exactly the parameter's type.
            byte mapId;
            reader.Read(out mapId);
            m_mapId = (MAP_CODE)mapId;

            reader.Read(out m_gameTimeInSec);

            reader.Read(out m_leftTimeInSec);

            reader.Read(out m_goalScore);

            byte roomState;
            reader.Read(out roomState);
            m_roomState = (ROOM_STATE)roomState;

            reader.Read(out m_enableLevel);
        }

        // 콘텐츠 역직렬화
        public void Deserialize(ref TalnoLia.ContentReader reader)
        {
            m_roomId.Deserialize(ref reader);

            byte gameType;
            reader.Read(out gameType);
            m_gameType = (GAME_TYPE)gameType;

            byte gameMode;
            reader.Read(out gameMode);
            m_gameMode = (DEFINE_GAME_MODE)gameMode;

            reader.Read(out m_maxPlayer);

            byte mapId;
            reader.Read(out mapId);
            m_mapId = (MAP_CODE)mapId;
            
            reader.Read(out m_gameTimeInSec);

            reader.Read(out m_leftTimeInSec);

            reader.Read(out m_goalScore);

            byte roomState;
            reader.Read(out roomState);
            m_roomState = (ROOM_STATE)roomState;

            reader.Read(out m_enableLevel);
        }
    }
}
