/*
 * Carries a task id, a result code and the slot a delete applied to, encoded as Int32, Int32, then
 * one byte. The two read constructors undo the two Serialize methods field for field, so the four
 * must change together.
 */
using System;
using TalnoLia;

namespace CGS_Packet
{
	public struct PKT_GS_C_DELETE_REPLAY : IPKT
	{
		public System.Int32 m_taskId;
		public TypeDefine.CGS_Result m_result;
		public System.Byte m_slot;

		public PKT_GS_C_DELETE_REPLAY(ref System.Int32 taskId, ref TypeDefine.CGS_Result result, ref System.Byte slot)
		{
			m_taskId = taskId;
			m_result = result;
			m_slot = slot;
		}
		public PKT_GS_C_DELETE_REPLAY(ref PKT_GS_C_DELETE_REPLAY rv)
		{
			m_taskId = rv.m_taskId;
			m_result = rv.m_result;
			m_slot = rv.m_slot;
		}
		public PKT_GS_C_DELETE_REPLAY(ref PacketReader reader)
		{
			// Zeroes all fields first, because a struct constructor must assign every field.
			this = new PKT_GS_C_DELETE_REPLAY();
			reader.Read(out m_taskId);
			System.Int32 tmpScopedIntvalue_m_result;
			reader.Read(out tmpScopedIntvalue_m_result);
			m_result = (TypeDefine.CGS_Result)tmpScopedIntvalue_m_result;
			// As a Byte, the slot value cannot exceed 255.
			reader.Read(out m_slot);
		}
		public PKT_GS_C_DELETE_REPLAY(ref ContentReader reader)
		{
			this = new PKT_GS_C_DELETE_REPLAY();
			reader.Read(out m_taskId);
			System.Int32 tmpScopedIntvalue_m_result;
			reader.Read(out tmpScopedIntvalue_m_result);
			m_result = (TypeDefine.CGS_Result)tmpScopedIntvalue_m_result;
			reader.Read(out m_slot);
		}

		public void Serialize(ref PacketWriter writer)
		{
			writer.Write(m_taskId);
			System.Int32 tmpScopedIntvalue_m_result = ((System.Int32)m_result);
			writer.Write(tmpScopedIntvalue_m_result);
			writer.Write(m_slot);
		}
		public void Serialize(ref ContentWriter writer)
		{
			writer.Write(m_taskId);
			System.Int32 tmpScopedIntvalue_m_result = ((System.Int32)m_result);
			writer.Write(tmpScopedIntvalue_m_result);
			writer.Write(m_slot);
		}
	} // PKT_GS_C_DELETE_REPLAY
} // CGS_Packet
