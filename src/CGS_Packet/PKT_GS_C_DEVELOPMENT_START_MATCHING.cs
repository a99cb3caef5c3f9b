/*
 * Carries the result of a development request to start matching: the task ID, a result code and a
 * penalty time. It offers the usual value, copy and reader constructors and a Serialize overload
 * for each writer type. All of them handle the three fields in the same order, with the result
 * code sent as an Int32.
 */
using System;
using TalnoLia;

namespace CGS_Packet
{
    public struct PKT_GS_C_DEVELOPMENT_START_MATCHING : IPKT
    {
        #region Members
        public Int32 m_taskId;  // 사용자가 부여하는 ID값입니다
        public TypeDefine.CGS_Result m_result;
        public DateTime m_panelyTime;  // 패널티가 풀리는 시간
        #endregion

        #region Private Method

        #endregion

        #region Constructor, Destructor
        public PKT_GS_C_DEVELOPMENT_START_MATCHING(ref Int32 taskId, ref TypeDefine.CGS_Result result, ref DateTime panelyTime)
        {
            m_taskId = taskId;
            m_result = result;
            m_panelyTime = panelyTime;
        }

        public PKT_GS_C_DEVELOPMENT_START_MATCHING(ref PKT_GS_C_DEVELOPMENT_START_MATCHING rv)
        {
            m_taskId = rv.m_taskId;
            m_result = rv.m_result;
            m_panelyTime = rv.m_panelyTime;
        }

        public PKT_GS_C_DEVELOPMENT_START_MATCHING(ref PacketReader reader)
        {
            // Resets the struct to defaults before reading, so every field is assigned before the
            // out reads below.
            this = new PKT_GS_C_DEVELOPMENT_START_MATCHING();

            reader.Read(out m_taskId);
            { Int32 data; reader.Read(out data); m_result = (TypeDefine.CGS_Result)data; }
            reader.Read(out m_panelyTime);
        }

        public PKT_GS_C_DEVELOPMENT_START_MATCHING(ref ContentReader reader)
        {
            this = new PKT_GS_C_DEVELOPMENT_START_MATCHING();

            reader.Read(out m_taskId);
            { Int32 data; reader.Read(out data); m_result = (TypeDefine.CGS_Result)data; }
            reader.Read(out m_panelyTime);
        }

        public void Serialize(ref PacketWriter writer)
        {
            writer.Write(m_taskId);
            { Int32 data = (Int32)m_result; writer.Write(data); }
            // The penalty time is written after the result code, in the same place the reader
            // constructors expect to find it.
            writer.Write(m_panelyTime);
        }

        public void Serialize(ref ContentWriter writer)
        {
            writer.Write(m_taskId);
            { Int32 data = (Int32)m_result; writer.Write(data); }
            writer.Write(m_panelyTime);
        }

        #endregion

    }

}
