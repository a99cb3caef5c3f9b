/*
 * Defines wait-room structs that read themselves from a PacketReader or ContentReader and write
 * themselves to the matching writer, with the same field order in both pairs. Three of them carry
 * a player ID. The start struct instead carries a result code and a room ID that reads and writes
 * itself. The preset slot list follows the same scheme as the other lists here: a byte flag, 0 for
 * present and 1 for null, then an int count and the raw byte values.
 */
using System;
using System.Collections.Generic;

namespace CGS_Packet {

	/// <summary>
	/// Layout: Int64 player ID, a list flag, then an int count and one byte per slot.
	/// </summary>
	public struct PKT_GS_C_WAITROOM_PRESET_CHANGE : TalnoLia.IPKT {
		public Int64 m_playerID;
		public List<byte> m_presetSlotList;
		
		public PKT_GS_C_WAITROOM_PRESET_CHANGE(ref long playerID, List<byte> presetSlotList)
		{
			this.m_playerID = playerID;
			this.m_presetSlotList = presetSlotList;
		}
		
		/// <summary>
		/// Copies the list reference, so both structs share one List of slots.
		/// </summary>
		public PKT_GS_C_WAITROOM_PRESET_CHANGE(ref PKT_GS_C_WAITROOM_PRESET_CHANGE rv)
		{
			this.m_playerID = rv.m_playerID;
			this.m_presetSlotList = rv.m_presetSlotList;
		}

		public PKT_GS_C_WAITROOM_PRESET_CHANGE(ref TalnoLia.PacketReader reader)
		{
			this = new PKT_GS_C_WAITROOM_PRESET_CHANGE(); 
			reader.Read(out this.m_playerID);
			byte m_presetSlotListIsNull;
			reader.Read(out m_presetSlotListIsNull);
			// Only flag 0 reads a count and slots. Any other value leaves the list null.
			if (m_presetSlotListIsNull == 0)
			{
				this.m_presetSlotList = new List<byte>();
				int m_presetSlotListSize = 0;
				reader.Read(out m_presetSlotListSize);
				// Each slot is a raw byte with no flag of its own. A count of 0 or below gives an
				// empty, non-null list.
				for(int i = 0; i < m_presetSlotListSize; ++i)
				{
					byte data_m_presetSlotList;
					reader.Read(out data_m_presetSlotList);
					this.m_presetSlotList.Add(data_m_presetSlotList);
				}
			}
			else
			{
				this.m_presetSlotList = null;
			}

		}
		public PKT_GS_C_WAITROOM_PRESET_CHANGE(ref TalnoLia.ContentReader reader)
		{
			this = new PKT_GS_C_WAITROOM_PRESET_CHANGE(); 
			reader.Read(out this.m_playerID);
			byte m_presetSlotListIsNull;
			reader.Read(out m_presetSlotListIsNull);
			if (m_presetSlotListIsNull == 0)
			{
				this.m_presetSlotList = new List<byte>();
				int m_presetSlotListSize = 0;
				reader.Read(out m_presetSlotListSize);
				for(int i = 0; i < m_presetSlotListSize; ++i)
				{
					byte data_m_presetSlotList;
					reader.Read(out data_m_presetSlotList);
					this.m_presetSlotList.Add(data_m_presetSlotList);
				}
			}
			else
			{
				this.m_presetSlotList = null;
			}

		}

		public void Serialize(ref TalnoLia.PacketWriter writer)
		{
			writer.Write(this.m_playerID);
			if (this.m_presetSlotList != null)
			{
				byte m_presetSlotListIsNull = (byte)0;
				writer.Write(m_presetSlotListIsNull);
				// For example, slots [2, 0] are written as flag 0, int 2, byte 2, byte 0.
				int m_presetSlotListSize = this.m_presetSlotList.Count;
				writer.Write(m_presetSlotListSize);
				for (int i = 0; i < m_presetSlotListSize; ++i)
				{
					writer.Write(this.m_presetSlotList[i]);
				}
			}
			else
			{
				byte m_presetSlotListIsNull = (byte)1;
				writer.Write(m_presetSlotListIsNull);
			}

		}

		/// <summary>
		/// Mirrors the PacketWriter overload byte for byte.
		/// </summary>
		public void Serialize(ref TalnoLia.ContentWriter writer)
		{
			writer.Write(this.m_playerID);
			if (this.m_presetSlotList != null)
			{
				byte m_presetSlotListIsNull = (byte)0;
				writer.Write(m_presetSlotListIsNull);
				int m_presetSlotListSize = this.m_presetSlotList.Count;
				writer.Write(m_presetSlotListSize);
				for (int i = 0; i < m_presetSlotListSize; ++i)
				{
					writer.Write(this.m_presetSlotList[i]);
				}
			}
			else
			{
				byte m_presetSlotListIsNull = (byte)1;
				writer.Write(m_presetSlotListIsNull);
			}
		}
	};
	
	/// <summary>
	/// The whole payload is one Int64 player ID.
	/// </summary>
	public struct PKT_GS_C_WAITROOM_READY : TalnoLia.IPKT {
		public Int64 m_playerID;
		
		public PKT_GS_C_WAITROOM_READY(ref long playerID)
		{
			this.m_playerID = playerID;
		}
		
		public PKT_GS_C_WAITROOM_READY(ref PKT_GS_C_WAITROOM_READY rv)
		{
			this.m_playerID = rv.m_playerID;
		}

		public PKT_GS_C_WAITROOM_READY(ref TalnoLia.PacketReader reader)
		{
			this = new PKT_GS_C_WAITROOM_READY(); 
			reader.Read(out this.m_playerID);
		}
		public PKT_GS_C_WAITROOM_READY(ref TalnoLia.ContentReader reader)
		{
			this = new PKT_GS_C_WAITROOM_READY(); 
			reader.Read(out this.m_playerID);
		}

		public void Serialize(ref TalnoLia.PacketWriter writer)
		{
			writer.Write(this.m_playerID);
		}

		public void Serialize(ref TalnoLia.ContentWriter writer)
		{
			writer.Write(this.m_playerID);
		}
	};
	
	/// <summary>
	/// Written exactly like the ready struct, one Int64, so nothing in the payload tells the two
	/// apart.
	/// </summary>
	public struct PKT_GS_C_WAITROOM_CANCEL_READY : TalnoLia.IPKT {
		public Int64 m_playerID;
		
		public PKT_GS_C_WAITROOM_CANCEL_READY(ref long playerID)
		{
			this.m_playerID = playerID;
		}
		
		public PKT_GS_C_WAITROOM_CANCEL_READY(ref PKT_GS_C_WAITROOM_CANCEL_READY rv)
		{
			this.m_playerID = rv.m_playerID;
		}

		public PKT_GS_C_WAITROOM_CANCEL_READY(ref TalnoLia.PacketReader reader)
		{
			this = new PKT_GS_C_WAITROOM_CANCEL_READY(); 
			reader.Read(out this.m_playerID);
		}
		public PKT_GS_C_WAITROOM_CANCEL_READY(ref TalnoLia.ContentReader reader)
		{
			this = new PKT_GS_C_WAITROOM_CANCEL_READY(); 
			reader.Read(out this.m_playerID);
		}

		public void Serialize(ref TalnoLia.PacketWriter writer)
		{
			writer.Write(this.m_playerID);
		}

		public void Serialize(ref TalnoLia.ContentWriter writer)
		{
			writer.Write(this.m_playerID);
		}
	};
	
	/// <summary>
	/// Has no task ID or player ID. The int result comes first, then the room ID written by its own
	/// Serialize with no null flag.
	/// </summary>
	public struct PKT_GS_C_START_INGAME : TalnoLia.IPKT {
		public TypeDefine.CGS_Result m_result;
		public TypeDefine.RoomId m_gameRoomId;
		
		public PKT_GS_C_START_INGAME(ref TypeDefine.CGS_Result result, ref TypeDefine.RoomId gameRoomId)
		{
			this.m_result = result;
			this.m_gameRoomId = gameRoomId;
		}
		
		public PKT_GS_C_START_INGAME(ref PKT_GS_C_START_INGAME rv)
		{
			this.m_result = rv.m_result;
			this.m_gameRoomId = rv.m_gameRoomId;
		}

		public PKT_GS_C_START_INGAME(ref TalnoLia.PacketReader reader)
		{
			this = new PKT_GS_C_START_INGAME(); 
			int m_resultType;
			reader.Read(out m_resultType);
			this.m_result = (TypeDefine.CGS_Result)m_resultType;
			// Deserialize runs on the defaulted field with no null check, matching the Serialize
			// overloads, which always write a room ID.
			this.m_gameRoomId.Deserialize(ref reader);
		}
		public PKT_GS_C_START_INGAME(ref TalnoLia.ContentReader reader)
		{
			this = new PKT_GS_C_START_INGAME(); 
			int m_resultType;
			reader.Read(out m_resultType);
			this.m_result = (TypeDefine.CGS_Result)m_resultType;
			this.m_gameRoomId.Deserialize(ref reader);
		}

		public void Serialize(ref TalnoLia.PacketWriter writer)
		{
			int m_resultType = (int)this.m_result;
			writer.Write(m_resultType);
			this.m_gameRoomId.Serialize(ref writer);
		}

		/// <summary>
		/// Same order as the PacketWriter overload: result, then room ID.
		/// </summary>
		public void Serialize(ref TalnoLia.ContentWriter writer)
		{
			int m_resultType = (int)this.m_result;
			writer.Write(m_resultType);
			this.m_gameRoomId.Serialize(ref writer);
		}
	};
}; // namespace CGS_Packet
