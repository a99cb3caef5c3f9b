/*
 * Carries a client request for a range of clan rankings, filtered by season and country, along
 * with the requesting clan's ID. The struct can be built from values, copied from another
 * instance, or read from either a PacketReader or a ContentReader. It writes itself back through a
 * Serialize overload for each writer type. Every reader constructor and Serialize method handles
 * the same six fields in the same order, so that order is the wire layout, and a change to one of
 * these methods has to be made in all four.
 */
using System;
using TalnoLia;

namespace CGS_Packet
{
    public struct PKT_C_GS_GET_CLAN_RANK_LIST : IPKT
    {
        #region Members
        public Int32 m_taskId;  // 사용자가 부여하는 ID값입니다.
        public UInt16 m_min;  // 최소 랭킹
        public UInt16 m_max;  // 최대 랭킹
        public Int16 m_seasonID;  // 해당 시즌에 대한 정보
        public TypeDefine.COUNTRYCODE_CODE m_coutryCode;  // 국가에 대한 정보
        public Int64 m_myClanID;
        #endregion

        #region Private Method

        #endregion

        #region Constructor, Destructor
        /// <summary>
        /// The ref parameters are only read; each value is copied into its field and the caller's
        /// variables are left unchanged.
        /// </summary>
        public PKT_C_GS_GET_CLAN_RANK_LIST(ref Int32 taskId, ref UInt16 min, ref UInt16 max, ref Int16 seasonID, ref TypeDefine.COUNTRYCODE_CODE coutryCode, ref Int64 myClanID)
        {
            m_taskId = taskId;
            m_min = min;
            m_max = max;
            m_seasonID = seasonID;
            m_coutryCode = coutryCode;
            m_myClanID = myClanID;
        }

        public PKT_C_GS_GET_CLAN_RANK_LIST(ref PKT_C_GS_GET_CLAN_RANK_LIST rv)
        {
            m_taskId = rv.m_taskId;
            m_min = rv.m_min;
            m_max = rv.m_max;
            m_seasonID = rv.m_seasonID;
            m_coutryCode = rv.m_coutryCode;
            m_myClanID = rv.m_myClanID;
        }

        public PKT_C_GS_GET_CLAN_RANK_LIST(ref PacketReader reader)
        {
            // Zeroes every field before reading, so the struct is fully assigned before its fields
            // are passed as out arguments.
            this = new PKT_C_GS_GET_CLAN_RANK_LIST();

            reader.Read(out m_taskId);
            reader.Read(out m_min);
            reader.Read(out m_max);
            reader.Read(out m_seasonID);
            { Int32 data; reader.Read(out data); m_coutryCode = (TypeDefine.COUNTRYCODE_CODE)data; }
            reader.Read(out m_myClanID);
        }

        public PKT_C_GS_GET_CLAN_RANK_LIST(ref ContentReader reader)
        {
            this = new PKT_C_GS_GET_CLAN_RANK_LIST();

            reader.Read(out m_taskId);
            reader.Read(out m_min);
            reader.Read(out m_max);
            reader.Read(out m_seasonID);
            { Int32 data; reader.Read(out data); m_coutryCode = (TypeDefine.COUNTRYCODE_CODE)data; }
            reader.Read(out m_myClanID);
        }

        public void Serialize(ref PacketWriter writer)
        {
            // The country code goes out as an Int32 and is cast back to the enum on read, so both
            // sides must agree on the enum's numeric values.
            writer.Write(m_taskId);
            writer.Write(m_min);
            writer.Write(m_max);
            writer.Write(m_seasonID);
            { Int32 data = (Int32)m_coutryCode; writer.Write(data); }
            writer.Write(m_myClanID);
        }

        public void Serialize(ref ContentWriter writer)
        {
            writer.Write(m_taskId);
            writer.Write(m_min);
            writer.Write(m_max);
            writer.Write(m_seasonID);
            { Int32 data = (Int32)m_coutryCode; writer.Write(data); }
            writer.Write(m_myClanID);
        }

        #endregion

    }

}
