/*
 * Carries the result of a close-friend request (a task ID, a result code and a player ID) and
 * reads or writes them in that fixed order through either reader or writer pair.
 */
using System;
using TalnoLia;

namespace CGS_Packet
{
    public struct PKT_GS_C_CLOSE_FRIEND : IPKT
    {
        public Int32									m_taskId;
        public TypeDefine.CGS_Result					m_result;
        public long										m_playerID;

        public PKT_GS_C_CLOSE_FRIEND(ref Int32 taskId, ref TypeDefine.CGS_Result result, ref Int64 playerID)
        {
            m_taskId = taskId;
            m_result = result;
			m_playerID = playerID;
        }

		/// <summary>
		/// Copies field by field; every field here is a value type, so the copy shares nothing with
		/// rv.
		/// </summary>
		public PKT_GS_C_CLOSE_FRIEND(ref PKT_GS_C_CLOSE_FRIEND rv)
		{
			m_taskId = rv.m_taskId;
			m_result = rv.m_result;
			m_playerID = rv.m_playerID;
		}
		
		public PKT_GS_C_CLOSE_FRIEND(ref PacketReader reader)
		{
			this = new PKT_GS_C_CLOSE_FRIEND();
			
			reader.Read(out m_taskId);
			// The result travels as a 32-bit integer and is cast straight back to the enum, so any
			// integer is accepted, including one with no named member.
			Int32 _result; reader.Read(out _result); m_result = (TypeDefine.CGS_Result)_result;
			reader.Read(out m_playerID);
		}
		public PKT_GS_C_CLOSE_FRIEND(ref ContentReader reader)
		{
			this = new PKT_GS_C_CLOSE_FRIEND();
			
			reader.Read(out m_taskId);
			Int32 _result; reader.Read(out _result); m_result = (TypeDefine.CGS_Result)_result;
			reader.Read(out m_playerID);
		}

		public void Serialize(ref PacketWriter writer)
		{
			writer.Write(m_taskId);
			Int32 _result = (Int32)m_result; writer.Write(_result);
			writer.Write(m_playerID);
		}
		public void Serialize(ref ContentWriter writer)
		{
			writer.Write(m_taskId);
			Int32 _result = (Int32)m_result; writer.Write(_result);
			writer.Write(m_playerID);
		}
	}
}
