/*
 * Carries a task ID and a result code for closing a public group, written as two 32-bit integers
 * in that order by either Serialize overload and read back in the same order by either reader
 * constructor.
 */
using System;
using TalnoLia;

namespace CGS_Packet
{
    public struct PKT_GS_C_CLOSE_PUBLIC_GROUP : IPKT
    {
        public Int32									m_taskId;
        public TypeDefine.CGS_Result					m_result;
        public PKT_GS_C_CLOSE_PUBLIC_GROUP(ref Int32 taskId, ref TypeDefine.CGS_Result result)
        {
            m_taskId = taskId;
            m_result = result;
        }

		public PKT_GS_C_CLOSE_PUBLIC_GROUP(ref PKT_GS_C_CLOSE_PUBLIC_GROUP rv)
		{
			m_taskId = rv.m_taskId;
			m_result = rv.m_result;
		}
		
		public PKT_GS_C_CLOSE_PUBLIC_GROUP(ref PacketReader reader)
		{
			this = new PKT_GS_C_CLOSE_PUBLIC_GROUP();
			
			reader.Read(out m_taskId);
			Int32 _result; reader.Read(out _result); m_result = (TypeDefine.CGS_Result)_result;
		}
		public PKT_GS_C_CLOSE_PUBLIC_GROUP(ref ContentReader reader)
		{
			this = new PKT_GS_C_CLOSE_PUBLIC_GROUP();
			
			reader.Read(out m_taskId);
			Int32 _result; reader.Read(out _result); m_result = (TypeDefine.CGS_Result)_result;
		}

		public void Serialize(ref PacketWriter writer)
		{
			writer.Write(m_taskId);
			// Casting the enum to Int32 sets its size on the wire to match the Int32 read in the
			// reader constructors.
			Int32 _result = (Int32)m_result; writer.Write(_result);
		}
		public void Serialize(ref ContentWriter writer)
		{
			writer.Write(m_taskId);
			Int32 _result = (Int32)m_result; writer.Write(_result);
		}
	}
}
