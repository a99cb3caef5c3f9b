/*
 * Replies to a friend invitation request with a task ID and a result code, laid out as two Int32
 * values in the same order by both reader constructors and both Serialize overloads.
 */
using System;
using TalnoLia;

namespace CGS_Packet
{
    public struct PKT_GS_C_INVITE_FRIEND : IPKT
    {
        public Int32									m_taskId;
        public TypeDefine.CGS_Result					m_result;

        public PKT_GS_C_INVITE_FRIEND(ref Int32 taskId, ref TypeDefine.CGS_Result result)
        {
            m_taskId = taskId;
            m_result = result;
        }

		public PKT_GS_C_INVITE_FRIEND(ref PKT_GS_C_INVITE_FRIEND rv)
		{
			m_taskId = rv.m_taskId;
			m_result = rv.m_result;
		}
		
		public PKT_GS_C_INVITE_FRIEND(ref PacketReader reader)
		{
			this = new PKT_GS_C_INVITE_FRIEND();
			
			reader.Read(out m_taskId);
			// The Int32 from the stream is cast straight to CGS_Result, so any integer is
			// accepted, including one with no named member.
			Int32 _result; reader.Read(out _result); m_result = (TypeDefine.CGS_Result)_result;
		}
		public PKT_GS_C_INVITE_FRIEND(ref ContentReader reader)
		{
			this = new PKT_GS_C_INVITE_FRIEND();
			
			reader.Read(out m_taskId);
			Int32 _result; reader.Read(out _result); m_result = (TypeDefine.CGS_Result)_result;
		}

		public void Serialize(ref PacketWriter writer)
		{
			writer.Write(m_taskId);
			Int32 _result = (Int32)m_result; writer.Write(_result);
		}
		public void Serialize(ref ContentWriter writer)
		{
			writer.Write(m_taskId);
			Int32 _result = (Int32)m_result; writer.Write(_result);
		}
	}
}
