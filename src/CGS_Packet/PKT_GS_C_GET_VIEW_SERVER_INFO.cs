/*
 * Carries a task id, a result code, a room id, an address and port, a target player id and an
 * optional list of matching records. Serialization writes these in that order. The room id is a
 * nested record handled by its own Serialize, and the list is a null flag, an Int32 count and the
 * elements; the read constructors consume the same sequence. The address is a string handled by
 * the reader and writer directly, so its encoding is set by those classes, not here.
 */
using System;
using TalnoLia;

namespace CGS_Packet
{
	public struct PKT_GS_C_GET_VIEW_SERVER_INFO : IPKT
	{
		public System.Int32 m_taskId;
		public TypeDefine.CGS_Result m_result;
		public TypeDefine.RoomId m_roomId;
		public System.String m_address;
		public System.UInt16 m_port;
		public System.Int64 m_targetPlayerID;
		public System.Collections.Generic.List<TypeDefine.ClientMatchingInfo> m_matchingList; // Set null to represent list is null.

		public PKT_GS_C_GET_VIEW_SERVER_INFO(ref System.Int32 taskId, ref TypeDefine.CGS_Result result, ref TypeDefine.RoomId roomId, ref System.String address, ref System.UInt16 port, ref System.Int64 targetPlayerID, System.Collections.Generic.List<TypeDefine.ClientMatchingInfo> matchingList)
		{
			m_taskId = taskId;
			m_result = result;
			m_roomId = roomId;
			m_address = address;
			m_port = port;
			m_targetPlayerID = targetPlayerID;
			m_matchingList = matchingList;
		}
		/// <summary>
		/// Copies every field; the string and the list are references, so the list is shared with
		/// the original.
		/// </summary>
		public PKT_GS_C_GET_VIEW_SERVER_INFO(ref PKT_GS_C_GET_VIEW_SERVER_INFO rv)
		{
			m_taskId = rv.m_taskId;
			m_result = rv.m_result;
			m_roomId = rv.m_roomId;
			m_address = rv.m_address;
			m_port = rv.m_port;
			m_targetPlayerID = rv.m_targetPlayerID;
			m_matchingList = rv.m_matchingList;
		}
		public PKT_GS_C_GET_VIEW_SERVER_INFO(ref PacketReader reader)
		{
			// Zeroes every field first, which also gives m_roomId a definite value so that its
			// Deserialize can be called on the field in place.
			this = new PKT_GS_C_GET_VIEW_SERVER_INFO();
			reader.Read(out m_taskId);
			System.Int32 tmpScopedIntvalue_m_result;
			reader.Read(out tmpScopedIntvalue_m_result);
			m_result = (TypeDefine.CGS_Result)tmpScopedIntvalue_m_result;
			// The room id reads itself from the reader and takes as many bytes as its own layout
			// needs before the address is read.
			m_roomId.Deserialize(ref reader);
			reader.Read(out m_address);
			// The port is a UInt16, so it spans 0 to 65535.
			reader.Read(out m_port);
			reader.Read(out m_targetPlayerID);
			//------------------------------------ m_matchingList ------------------------------------
			{
				System.Byte tmp;
				reader.Read(out tmp);
				// A flag of 0 means a count and matching records follow; any other value leaves
				// the list null and nothing further is read.
				if (tmp == 0)	// if m_matchingList != null
				{
					m_matchingList = new System.Collections.Generic.List<TypeDefine.ClientMatchingInfo>();
					System.Int32 count = 0;
					reader.Read(out count);
					// A count of 0 or less makes an empty, non-null list.
					for (System.Int32 i = 0; i < count; i++)
					{
						TypeDefine.ClientMatchingInfo element;
						element = new TypeDefine.ClientMatchingInfo();
						element.Deserialize(ref reader);
						m_matchingList.Add(element);
					}
				}
				else
				{
					m_matchingList = null;
				}
			}
			//------------------------------------- m_matchingList -------------------------------------
		}
		public PKT_GS_C_GET_VIEW_SERVER_INFO(ref ContentReader reader)
		{
			this = new PKT_GS_C_GET_VIEW_SERVER_INFO();
			reader.Read(out m_taskId);
			System.Int32 tmpScopedIntvalue_m_result;
			reader.Read(out tmpScopedIntvalue_m_result);
			m_result = (TypeDefine.CGS_Result)tmpScopedIntvalue_m_result;
			m_roomId.Deserialize(ref reader);
			reader.Read(out m_address);
			reader.Read(out m_port);
			reader.Read(out m_targetPlayerID);
			//------------------------------------ m_matchingList ------------------------------------
			{
				System.Byte tmp;
				reader.Read(out tmp);
				if (tmp == 0)	// if m_matchingList != null
				{
					m_matchingList = new System.Collections.Generic.List<TypeDefine.ClientMatchingInfo>();
					System.Int32 count = 0;
					reader.Read(out count);
					for (System.Int32 i = 0; i < count; i++)
					{
						TypeDefine.ClientMatchingInfo element;
						element = new TypeDefine.ClientMatchingInfo();
						element.Deserialize(ref reader);
						m_matchingList.Add(element);
					}
				}
				else
				{
					m_matchingList = null;
				}
			}
			//------------------------------------- m_matchingList -------------------------------------
		}

		public void Serialize(ref PacketWriter writer)
		{
			writer.Write(m_taskId);
			System.Int32 tmpScopedIntvalue_m_result = ((System.Int32)m_result);
			writer.Write(tmpScopedIntvalue_m_result);
			// Must come right after the result and before the address, as in both read
			// constructors.
			m_roomId.Serialize(ref writer);
			writer.Write(m_address);
			writer.Write(m_port);
			writer.Write(m_targetPlayerID);
			//------------------------------------ m_matchingList ------------------------------------
			if (m_matchingList == null)	// if m_matchingList == null
			{
				System.Byte nullFlag = 1;
				writer.Write(nullFlag);
			}
			else
			{
				System.Byte nullFlag = 0;
				writer.Write(nullFlag);
				System.Int32 count = m_matchingList.Count;
				writer.Write(count);
				for (System.Int32 i = 0; i < count; i++)
				{
					m_matchingList[i].Serialize(ref writer);
				}
			}
			//------------------------------------- m_matchingList -------------------------------------
		}
		/// <summary>
		/// Mirrors the PacketWriter overload above; the two must change together.
		/// </summary>
		public void Serialize(ref ContentWriter writer)
		{
			writer.Write(m_taskId);
			System.Int32 tmpScopedIntvalue_m_result = ((System.Int32)m_result);
			writer.Write(tmpScopedIntvalue_m_result);
			m_roomId.Serialize(ref writer);
			writer.Write(m_address);
			writer.Write(m_port);
			writer.Write(m_targetPlayerID);
			//------------------------------------ m_matchingList ------------------------------------
			if (m_matchingList == null)	// if m_matchingList == null
			{
				System.Byte nullFlag = 1;
				writer.Write(nullFlag);
			}
			else
			{
				System.Byte nullFlag = 0;
				writer.Write(nullFlag);
				System.Int32 count = m_matchingList.Count;
				writer.Write(count);
				for (System.Int32 i = 0; i < count; i++)
				{
					m_matchingList[i].Serialize(ref writer);
				}
			}
			//------------------------------------- m_matchingList -------------------------------------
		}
	} // PKT_GS_C_GET_VIEW_SERVER_INFO
} // CGS_Packet
