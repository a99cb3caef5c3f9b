/*
 * Carries a task id, a result code, a shared flag and a slot number, read and written in that
 * exact order. Each read constructor must consume fields in the order the matching Serialize
 * writes them, and the Packet and Content variants must stay identical. Otherwise every later
 * field is read from the wrong position.
 */
using System;
using TalnoLia;

namespace CGS_Packet
{
	public struct PKT_GS_C_CHANGE_REPLAY_SHARE : IPKT
	{
		public System.Int32 m_taskId;
		public TypeDefine.CGS_Result m_result;
		public System.Boolean m_shared;
		public System.Byte m_slot;

		public PKT_GS_C_CHANGE_REPLAY_SHARE(ref System.Int32 taskId, ref TypeDefine.CGS_Result result, ref System.Boolean shared, ref System.Byte slot)
		{
			m_taskId = taskId;
			m_result = result;
			m_shared = shared;
			m_slot = slot;
		}
		/// <summary>
		/// Copies another instance field by field, and all four fields are value types, so the copy
		/// is independent of the original.
		/// </summary>
		public PKT_GS_C_CHANGE_REPLAY_SHARE(ref PKT_GS_C_CHANGE_REPLAY_SHARE rv)
		{
			m_taskId = rv.m_taskId;
			m_result = rv.m_result;
			m_shared = rv.m_shared;
			m_slot = rv.m_slot;
		}
		public PKT_GS_C_CHANGE_REPLAY_SHARE(ref PacketReader reader)
		{
			this = new PKT_GS_C_CHANGE_REPLAY_SHARE();
			reader.Read(out m_taskId);
			System.Int32 tmpScopedIntvalue_m_result;
			reader.Read(out tmpScopedIntvalue_m_result);
			m_result = (TypeDefine.CGS_Result)tmpScopedIntvalue_m_result;
			reader.Read(out m_shared);
			// The slot is a single unsigned byte, so only values from 0 to 255 can be sent.
			reader.Read(out m_slot);
		}
		public PKT_GS_C_CHANGE_REPLAY_SHARE(ref ContentReader reader)
		{
			this = new PKT_GS_C_CHANGE_REPLAY_SHARE();
			reader.Read(out m_taskId);
			System.Int32 tmpScopedIntvalue_m_result;
			reader.Read(out tmpScopedIntvalue_m_result);
			m_result = (TypeDefine.CGS_Result)tmpScopedIntvalue_m_result;
			reader.Read(out m_shared);
			reader.Read(out m_slot);
		}

		public void Serialize(ref PacketWriter writer)
		{
			writer.Write(m_taskId);
			// The enum goes out widened to Int32, which matches the Int32 read in both
			// constructors.
			System.Int32 tmpScopedIntvalue_m_result = ((System.Int32)m_result);
			writer.Write(tmpScopedIntvalue_m_result);
			writer.Write(m_shared);
			writer.Write(m_slot);
		}
		public void Serialize(ref ContentWriter writer)
		{
			writer.Write(m_taskId);
			System.Int32 tmpScopedIntvalue_m_result = ((System.Int32)m_result);
			writer.Write(tmpScopedIntvalue_m_result);
			writer.Write(m_shared);
			writer.Write(m_slot);
		}
	} // PKT_GS_C_CHANGE_REPLAY_SHARE
} // CGS_Packet
