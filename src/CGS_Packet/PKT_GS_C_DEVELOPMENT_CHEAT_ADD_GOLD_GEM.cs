/*
 * Carries the result of a development cheat that adds gold and gems: the task ID, a result code,
 * and the player's resulting gold and bonus gem totals. It can be built from values, copied, or
 * read from a PacketReader or ContentReader, and it is written back through the matching Serialize
 * overload. The four fields are read and written in one fixed order, with the result code carried
 * as an Int32, so every read and write method must keep that order in step.
 */
using System;
using TalnoLia;

namespace CGS_Packet
{
    public struct PKT_GS_C_DEVELOPMENT_CHEAT_ADD_GOLD_GEM : IPKT
    {
        #region Members
        public Int32 m_taskId;
        public TypeDefine.CGS_Result m_result;
        public Int32 m_lastGold;  // 최종 보유 골드
        public Int32 m_lastBonusGem;  // 최종 보유 보너스 젬
        #endregion

        #region Private Method

        #endregion

        #region Constructor, Destructor
        public PKT_GS_C_DEVELOPMENT_CHEAT_ADD_GOLD_GEM(ref Int32 taskId, ref TypeDefine.CGS_Result result, ref Int32 lastGold, ref Int32 lastBonusGem)
        {
            m_taskId = taskId;
            m_result = result;
            m_lastGold = lastGold;
            m_lastBonusGem = lastBonusGem;
        }

        /// <summary>
        /// Copies all four fields from rv; since every field here is a value type, the new struct
        /// shares nothing with the source.
        /// </summary>
        public PKT_GS_C_DEVELOPMENT_CHEAT_ADD_GOLD_GEM(ref PKT_GS_C_DEVELOPMENT_CHEAT_ADD_GOLD_GEM rv)
        {
            m_taskId = rv.m_taskId;
            m_result = rv.m_result;
            m_lastGold = rv.m_lastGold;
            m_lastBonusGem = rv.m_lastBonusGem;
        }

        public PKT_GS_C_DEVELOPMENT_CHEAT_ADD_GOLD_GEM(ref PacketReader reader)
        {
            // Starts from an all-default struct so every field is assigned before being filled by
            // the reads that follow.
            this = new PKT_GS_C_DEVELOPMENT_CHEAT_ADD_GOLD_GEM();

            reader.Read(out m_taskId);
            { Int32 data; reader.Read(out data); m_result = (TypeDefine.CGS_Result)data; }
            reader.Read(out m_lastGold);
            reader.Read(out m_lastBonusGem);
        }

        public PKT_GS_C_DEVELOPMENT_CHEAT_ADD_GOLD_GEM(ref ContentReader reader)
        {
            this = new PKT_GS_C_DEVELOPMENT_CHEAT_ADD_GOLD_GEM();

            reader.Read(out m_taskId);
            { Int32 data; reader.Read(out data); m_result = (TypeDefine.CGS_Result)data; }
            reader.Read(out m_lastGold);
            reader.Read(out m_lastBonusGem);
        }

        public void Serialize(ref PacketWriter writer)
        {
            writer.Write(m_taskId);
            { Int32 data = (Int32)m_result; writer.Write(data); }
            writer.Write(m_lastGold);
            writer.Write(m_lastBonusGem);
        }

        public void Serialize(ref ContentWriter writer)
        {
            writer.Write(m_taskId);
            { Int32 data = (Int32)m_result; writer.Write(data); }
            writer.Write(m_lastGold);
            writer.Write(m_lastBonusGem);
        }

        #endregion

    }

}
