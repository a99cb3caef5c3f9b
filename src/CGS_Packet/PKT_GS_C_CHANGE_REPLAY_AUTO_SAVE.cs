/*
 * Holds a task id, a result code and an auto-save flag, and moves them to and from a byte stream.
 * The two read constructors and the two Serialize methods share one field order: task id, then the
 * result as a 32-bit integer, then the flag. The PacketReader/PacketWriter pair and the
 * ContentReader/ContentWriter pair mirror each other, so a change to a field's order or width must
 * be made in all four.
 */
using System;
using TalnoLia;

namespace CGS_Packet
{
	public struct PKT_GS_C_CHANGE_REPLAY_AUTO_SAVE : IPKT
	{
		public System.Int32 m_taskId;
		public TypeDefine.CGS_Result m_result;
		public System.Boolean m_autoSave;

		public PKT_GS_C_CHANGE_REPLAY_AUTO_SAVE(ref System.Int32 taskId, ref TypeDefine.CGS_Result result, ref System.Boolean autoSave)
		{
			m_taskId = taskId;
			m_result = result;
			m_autoSave = autoSave;
		}
		public PKT_GS_C_CHANGE_REPLAY_AUTO_SAVE(ref PKT_GS_C_CHANGE_REPLAY_AUTO_SAVE rv)
		{
			m_taskId = rv.m_taskId;
			m_result = rv.m_result;
			m_autoSave = rv.m_autoSave;
		}
		public PKT_GS_C_CHANGE_REPLAY_AUTO_SAVE(ref PacketReader reader)
		{
			// Sets every field to its default first, because a struct constructor must leave all
			// fields assigned.
			this = new PKT_GS_C_CHANGE_REPLAY_AUTO_SAVE();
			reader.Read(out m_taskId);
			System.Int32 tmpScopedIntvalue_m_result;
			// The result is read as a plain Int32 and cast to the enum, and the cast does not
			// check it, so a number the enum does not define is kept unchanged.
			reader.Read(out tmpScopedIntvalue_m_result);
			m_result = (TypeDefine.CGS_Result)tmpScopedIntvalue_m_result;
			reader.Read(out m_autoSave);
		}
		public PKT_GS_C_CHANGE_REPLAY_AUTO_SAVE(ref ContentReader reader)
		{
			this = new PKT_GS_C_CHANGE_REPLAY_AUTO_SAVE();
			reader.Read(out m_taskId);
			System.Int32 tmpScopedIntvalue_m_result;
			reader.Read(out tmpScopedIntvalue_m_result);
			m_result = (TypeDefine.CGS_Result)tmpScopedIntvalue_m_result;
			reader.Read(out m_autoSave);
		}

		public void Serialize(ref PacketWriter writer)
		{
			writer.Write(m_taskId);
			System.Int32 tmpScopedIntvalue_m_result = ((System.Int32)m_result);
			writer.Write(tmpScopedIntvalue_m_result);
			writer.Write(m_autoSave);
		}
		public void Serialize(ref ContentWriter writer)
		{
			writer.Write(m_taskId);
			System.Int32 tmpScopedIntvalue_m_result = ((System.Int32)m_result);
			writer.Write(tmpScopedIntvalue_m_result);
			writer.Write(m_autoSave);
		}
	} // PKT_GS_C_CHANGE_REPLAY_AUTO_SAVE
} // CGS_Packet
