/*
 * Carries a task id, a result code and one replay record, written as Int32, Int32, then the record
 * through its own Serialize. Unlike the list fields of the other packets, the record has no null
 * flag. It is a ReplayInfo field that each read constructor fills in place from the reader.
 */
using System;
using TalnoLia;

namespace CGS_Packet
{
	public struct PKT_GS_C_SAVE_REPLAY_DATA : IPKT
	{
		public System.Int32 m_taskId;
		public TypeDefine.CGS_Result m_result;
		public TypeDefine.ReplayInfo m_info;

		public PKT_GS_C_SAVE_REPLAY_DATA(ref System.Int32 taskId, ref TypeDefine.CGS_Result result, ref TypeDefine.ReplayInfo info)
		{
			m_taskId = taskId;
			m_result = result;
			m_info = info;
		}
		public PKT_GS_C_SAVE_REPLAY_DATA(ref PKT_GS_C_SAVE_REPLAY_DATA rv)
		{
			m_taskId = rv.m_taskId;
			m_result = rv.m_result;
			m_info = rv.m_info;
		}
		public PKT_GS_C_SAVE_REPLAY_DATA(ref PacketReader reader)
		{
			// Zeroes all fields so that m_info is definitely assigned before its Deserialize is
			// called on it.
			this = new PKT_GS_C_SAVE_REPLAY_DATA();
			reader.Read(out m_taskId);
			System.Int32 tmpScopedIntvalue_m_result;
			reader.Read(out tmpScopedIntvalue_m_result);
			m_result = (TypeDefine.CGS_Result)tmpScopedIntvalue_m_result;
			m_info.Deserialize(ref reader);
		}
		public PKT_GS_C_SAVE_REPLAY_DATA(ref ContentReader reader)
		{
			this = new PKT_GS_C_SAVE_REPLAY_DATA();
			reader.Read(out m_taskId);
			System.Int32 tmpScopedIntvalue_m_result;
			reader.Read(out tmpScopedIntvalue_m_result);
			m_result = (TypeDefine.CGS_Result)tmpScopedIntvalue_m_result;
			m_info.Deserialize(ref reader);
		}

		public void Serialize(ref PacketWriter writer)
		{
			writer.Write(m_taskId);
			System.Int32 tmpScopedIntvalue_m_result = ((System.Int32)m_result);
			writer.Write(tmpScopedIntvalue_m_result);
			// The record is written last, after the result, which matches where both read
			// constructors expect it.
			m_info.Serialize(ref writer);
		}
		public void Serialize(ref ContentWriter writer)
		{
			writer.Write(m_taskId);
			System.Int32 tmpScopedIntvalue_m_result = ((System.Int32)m_result);
			writer.Write(tmpScopedIntvalue_m_result);
			m_info.Serialize(ref writer);
		}
	} // PKT_GS_C_SAVE_REPLAY_DATA
} // CGS_Packet
