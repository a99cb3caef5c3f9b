/*
 * Carries only a task id and a result code, written as two Int32 values in that order. The read
 * constructors and the Serialize methods for the Packet and Content streams mirror each other, so
 * a field added to one must be added to all four at the same position.
 */
using System;
using TalnoLia;

namespace CGS_Packet
{
	public struct PKT_GS_C_SAVE_OPTION : IPKT
	{
		public System.Int32 m_taskId;
		public TypeDefine.CGS_Result m_result;

		public PKT_GS_C_SAVE_OPTION(ref System.Int32 taskId, ref TypeDefine.CGS_Result result)
		{
			m_taskId = taskId;
			m_result = result;
		}
		public PKT_GS_C_SAVE_OPTION(ref PKT_GS_C_SAVE_OPTION rv)
		{
			m_taskId = rv.m_taskId;
			m_result = rv.m_result;
		}
		public PKT_GS_C_SAVE_OPTION(ref PacketReader reader)
		{
			this = new PKT_GS_C_SAVE_OPTION();
			reader.Read(out m_taskId);
			System.Int32 tmpScopedIntvalue_m_result;
			reader.Read(out tmpScopedIntvalue_m_result);
			// The Int32 is cast to the enum without checking, so an undefined value is kept as it
			// is.
			m_result = (TypeDefine.CGS_Result)tmpScopedIntvalue_m_result;
		}
		public PKT_GS_C_SAVE_OPTION(ref ContentReader reader)
		{
			this = new PKT_GS_C_SAVE_OPTION();
			reader.Read(out m_taskId);
			System.Int32 tmpScopedIntvalue_m_result;
			reader.Read(out tmpScopedIntvalue_m_result);
			m_result = (TypeDefine.CGS_Result)tmpScopedIntvalue_m_result;
		}

		public void Serialize(ref PacketWriter writer)
		{
			writer.Write(m_taskId);
			System.Int32 tmpScopedIntvalue_m_result = ((System.Int32)m_result);
			writer.Write(tmpScopedIntvalue_m_result);
		}
		public void Serialize(ref ContentWriter writer)
		{
			writer.Write(m_taskId);
			System.Int32 tmpScopedIntvalue_m_result = ((System.Int32)m_result);
			writer.Write(tmpScopedIntvalue_m_result);
		}
	} // PKT_GS_C_SAVE_OPTION
} // CGS_Packet
