/*
 * Carries the outcome of a nickname update: the task ID followed by a result code sent as an
 * Int32. It can be built from values, copied, or read from a PacketReader or ContentReader, and it
 * is written by the Serialize overload for the matching writer. Each of these handles the two
 * fields in that order.
 */
using System;
using TalnoLia;

namespace CGS_Packet
{
    public struct PKT_GS_C_UPDATE_NICKNAME : IPKT
    {
        #region Members
        public Int32 m_taskId;
        public TypeDefine.CGS_Result m_result;
        #endregion

        #region Private Method

        #endregion

        #region Constructor, Destructor
        public PKT_GS_C_UPDATE_NICKNAME(ref Int32 taskId, ref TypeDefine.CGS_Result result)
        {
            m_taskId = taskId;
            m_result = result;
        }

        public PKT_GS_C_UPDATE_NICKNAME(ref PKT_GS_C_UPDATE_NICKNAME rv)
        {
            m_taskId = rv.m_taskId;
            m_result = rv.m_result;
        }

        public PKT_GS_C_UPDATE_NICKNAME(ref PacketReader reader)
        {
            // Starts from a zeroed struct so both fields are assigned before being filled from the
            // reader.
            this = new PKT_GS_C_UPDATE_NICKNAME();

            reader.Read(out m_taskId);
            { Int32 data; reader.Read(out data); m_result = (TypeDefine.CGS_Result)data; }
        }

        public PKT_GS_C_UPDATE_NICKNAME(ref ContentReader reader)
        {
            this = new PKT_GS_C_UPDATE_NICKNAME();

            reader.Read(out m_taskId);
            { Int32 data; reader.Read(out data); m_result = (TypeDefine.CGS_Result)data; }
        }

        public void Serialize(ref PacketWriter writer)
        {
            writer.Write(m_taskId);
            { Int32 data = (Int32)m_result; writer.Write(data); }
        }

        public void Serialize(ref ContentWriter writer)
        {
            writer.Write(m_taskId);
            { Int32 data = (Int32)m_result; writer.Write(data); }
        }

        #endregion

    }

}
