/*
 * Carries a client request for a range of individual player rankings, narrowed by game mode, game
 * type, season and country, along with the requesting player's ID. Values enter through the
 * field-by-field constructor, the copy constructor or one of two reader constructors. They leave
 * through the Serialize overload for PacketWriter or ContentWriter. All four read and write
 * methods walk the eight fields in one fixed order that forms the byte layout, so adding or moving
 * a field means editing each of them alike.
 */
using System;
using TalnoLia;

namespace CGS_Packet
{
    public struct PKT_C_GS_GET_RANK_LIST : IPKT
    {
        #region Members
        public Int32 m_taskId;  // 사용자가 부여하는 ID값입니다.
        public UInt16 m_min;  // 최소 랭킹
        public UInt16 m_max;  // 최대 랭킹
        public TypeDefine.DEFINE_GAME_MODE m_mode;  // 해당 게임 모드에 대한 정보
        public TypeDefine.GAME_TYPE m_type;
        public Int16 m_seasonID;  // 해당 시즌에 대한 정보
        public TypeDefine.COUNTRYCODE_CODE m_coutryCode;  // 국가에 대한 정보
        public Int64 m_myPlayerID;
        #endregion

        #region Private Method

        #endregion

        #region Constructor, Destructor
        /// <summary>
        /// Each ref argument is only read and copied into its field; nothing is written back to the
        /// caller.
        /// </summary>
        public PKT_C_GS_GET_RANK_LIST(ref Int32 taskId, ref UInt16 min, ref UInt16 max, ref TypeDefine.DEFINE_GAME_MODE mode, ref TypeDefine.GAME_TYPE type, ref Int16 seasonID, ref TypeDefine.COUNTRYCODE_CODE coutryCode, ref Int64 myPlayerID)
        {
            m_taskId = taskId;
            m_min = min;
            m_max = max;
            m_mode = mode;
            m_type = type;
            m_seasonID = seasonID;
            m_coutryCode = coutryCode;
            m_myPlayerID = myPlayerID;
        }

        public PKT_C_GS_GET_RANK_LIST(ref PKT_C_GS_GET_RANK_LIST rv)
        {
            m_taskId = rv.m_taskId;
            m_min = rv.m_min;
            m_max = rv.m_max;
            m_mode = rv.m_mode;
            m_type = rv.m_type;
            m_seasonID = rv.m_seasonID;
            m_coutryCode = rv.m_coutryCode;
            m_myPlayerID = rv.m_myPlayerID;
        }

        public PKT_C_GS_GET_RANK_LIST(ref PacketReader reader)
        {
            // Resets every field to its default first, so the struct is completely assigned before
            // the reads below fill it in.
            this = new PKT_C_GS_GET_RANK_LIST();

            reader.Read(out m_taskId);
            reader.Read(out m_min);
            reader.Read(out m_max);
            { byte data; reader.Read(out data); m_mode = (TypeDefine.DEFINE_GAME_MODE)data; }
            { byte data; reader.Read(out data); m_type = (TypeDefine.GAME_TYPE)data; }
            // Mode and type were each read as a single byte just above, so together they sit
            // between the ranking bounds and the season.
            reader.Read(out m_seasonID);
            { Int32 data; reader.Read(out data); m_coutryCode = (TypeDefine.COUNTRYCODE_CODE)data; }
            reader.Read(out m_myPlayerID);
        }

        public PKT_C_GS_GET_RANK_LIST(ref ContentReader reader)
        {
            this = new PKT_C_GS_GET_RANK_LIST();

            reader.Read(out m_taskId);
            reader.Read(out m_min);
            reader.Read(out m_max);
            { byte data; reader.Read(out data); m_mode = (TypeDefine.DEFINE_GAME_MODE)data; }
            { byte data; reader.Read(out data); m_type = (TypeDefine.GAME_TYPE)data; }
            reader.Read(out m_seasonID);
            { Int32 data; reader.Read(out data); m_coutryCode = (TypeDefine.COUNTRYCODE_CODE)data; }
            reader.Read(out m_myPlayerID);
        }

        public void Serialize(ref PacketWriter writer)
        {
            writer.Write(m_taskId);
            writer.Write(m_min);
            // Mode and type are narrowed to a byte on write, so only enum values from 0 to 255
            // come back unchanged; for example, a value of 256 would be written as 0.
            writer.Write(m_max);
            { byte data = (byte)m_mode; writer.Write(data); }
            { byte data = (byte)m_type; writer.Write(data); }
            writer.Write(m_seasonID);
            { Int32 data = (Int32)m_coutryCode; writer.Write(data); }
            writer.Write(m_myPlayerID);
        }

        public void Serialize(ref ContentWriter writer)
        {
            writer.Write(m_taskId);
            writer.Write(m_min);
            writer.Write(m_max);
            { byte data = (byte)m_mode; writer.Write(data); }
            { byte data = (byte)m_type; writer.Write(data); }
            writer.Write(m_seasonID);
            { Int32 data = (Int32)m_coutryCode; writer.Write(data); }
            writer.Write(m_myPlayerID);
        }

        #endregion

    }

}
