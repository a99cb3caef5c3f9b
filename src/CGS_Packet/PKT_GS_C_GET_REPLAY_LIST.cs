/*
 * Carries a task id, a result code, an auto-save flag, a player id and an optional list of replay
 * records. The scalar fields are written first in a fixed order, then the list as a one-byte null
 * flag, an Int32 count and each ReplayInfo serialized in turn, and the read constructors walk the
 * same layout back. Each entry reads and writes itself, so the list's byte length depends on
 * ReplayInfo's own layout, and the count is the only boundary marker.
 */
using System;
using TalnoLia;

namespace CGS_Packet
{
	public struct PKT_GS_C_GET_REPLAY_LIST : IPKT
	{
		public System.Int32 m_taskId;
		public TypeDefine.CGS_Result m_result;
		public System.Boolean m_autoSave;
		public System.Int64 m_playerID;
		public System.Collections.Generic.List<TypeDefine.ReplayInfo> m_replayList; // Set null to represent list is null.

		public PKT_GS_C_GET_REPLAY_LIST(ref System.Int32 taskId, ref TypeDefine.CGS_Result result, ref System.Boolean autoSave, ref System.Int64 playerID, System.Collections.Generic.List<TypeDefine.ReplayInfo> replayList)
		{
			m_taskId = taskId;
			m_result = result;
			m_autoSave = autoSave;
			m_playerID = playerID;
			m_replayList = replayList;
		}
		/// <summary>
		/// Copies the list reference, not the list, so both structs then share the same List
		/// instance and see each other's changes to it.
		/// </summary>
		public PKT_GS_C_GET_REPLAY_LIST(ref PKT_GS_C_GET_REPLAY_LIST rv)
		{
			m_taskId = rv.m_taskId;
			m_result = rv.m_result;
			m_autoSave = rv.m_autoSave;
			m_playerID = rv.m_playerID;
			m_replayList = rv.m_replayList;
		}
		public PKT_GS_C_GET_REPLAY_LIST(ref PacketReader reader)
		{
			this = new PKT_GS_C_GET_REPLAY_LIST();
			reader.Read(out m_taskId);
			System.Int32 tmpScopedIntvalue_m_result;
			reader.Read(out tmpScopedIntvalue_m_result);
			m_result = (TypeDefine.CGS_Result)tmpScopedIntvalue_m_result;
			reader.Read(out m_autoSave);
			reader.Read(out m_playerID);
			//------------------------------------ m_replayList ------------------------------------
			{
				System.Byte tmp;
				reader.Read(out tmp);
				// Only a flag of 0 leads to a count and entries; any other byte value gives a null
				// list and nothing more is read.
				if (tmp == 0)	// if m_replayList != null
				{
					m_replayList = new System.Collections.Generic.List<TypeDefine.ReplayInfo>();
					System.Int32 count = 0;
					// A count of 0, or any negative count, skips the loop and leaves an empty but
					// non-null list.
					reader.Read(out count);
					for (System.Int32 i = 0; i < count; i++)
					{
						TypeDefine.ReplayInfo element;
						element = new TypeDefine.ReplayInfo();
						// A new element is made on each pass and filled by its own Deserialize
						// from the shared reader, which moves past that entry.
						element.Deserialize(ref reader);
						m_replayList.Add(element);
					}
				}
				else
				{
					m_replayList = null;
				}
			}
			//------------------------------------- m_replayList -------------------------------------
		}
		public PKT_GS_C_GET_REPLAY_LIST(ref ContentReader reader)
		{
			this = new PKT_GS_C_GET_REPLAY_LIST();
			reader.Read(out m_taskId);
			System.Int32 tmpScopedIntvalue_m_result;
			reader.Read(out tmpScopedIntvalue_m_result);
			m_result = (TypeDefine.CGS_Result)tmpScopedIntvalue_m_result;
			reader.Read(out m_autoSave);
			reader.Read(out m_playerID);
			//------------------------------------ m_replayList ------------------------------------
			{
				System.Byte tmp;
				reader.Read(out tmp);
				if (tmp == 0)	// if m_replayList != null
				{
					m_replayList = new System.Collections.Generic.List<TypeDefine.ReplayInfo>();
					System.Int32 count = 0;
					reader.Read(out count);
					for (System.Int32 i = 0; i < count; i++)
					{
						TypeDefine.ReplayInfo element;
						element = new TypeDefine.ReplayInfo();
						element.Deserialize(ref reader);
						m_replayList.Add(element);
					}
				}
				else
				{
					m_replayList = null;
				}
			}
			//------------------------------------- m_replayList -------------------------------------
		}

		public void Serialize(ref PacketWriter writer)
		{
			writer.Write(m_taskId);
			System.Int32 tmpScopedIntvalue_m_result = ((System.Int32)m_result);
			writer.Write(tmpScopedIntvalue_m_result);
			writer.Write(m_autoSave);
			writer.Write(m_playerID);
			//------------------------------------ m_replayList ------------------------------------
			if (m_replayList == null)	// if m_replayList == null
			{
				System.Byte nullFlag = 1;
				writer.Write(nullFlag);
			}
			else
			{
				System.Byte nullFlag = 0;
				writer.Write(nullFlag);
				// The count is taken once before the loop, so the number written always equals the
				// number of entries serialized.
				System.Int32 count = m_replayList.Count;
				writer.Write(count);
				for (System.Int32 i = 0; i < count; i++)
				{
					m_replayList[i].Serialize(ref writer);
				}
			}
			//------------------------------------- m_replayList -------------------------------------
		}
		public void Serialize(ref ContentWriter writer)
		{
			writer.Write(m_taskId);
			System.Int32 tmpScopedIntvalue_m_result = ((System.Int32)m_result);
			writer.Write(tmpScopedIntvalue_m_result);
			writer.Write(m_autoSave);
			writer.Write(m_playerID);
			//------------------------------------ m_replayList ------------------------------------
			if (m_replayList == null)	// if m_replayList == null
			{
				System.Byte nullFlag = 1;
				writer.Write(nullFlag);
			}
			else
			{
				System.Byte nullFlag = 0;
				writer.Write(nullFlag);
				System.Int32 count = m_replayList.Count;
				writer.Write(count);
				for (System.Int32 i = 0; i < count; i++)
				{
					m_replayList[i].Serialize(ref writer);
				}
			}
			//------------------------------------- m_replayList -------------------------------------
		}
	} // PKT_GS_C_GET_REPLAY_LIST
} // CGS_Packet
