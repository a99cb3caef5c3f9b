/*
 * Carries a social type, a player id and a room id, with no task id or result code. The type
 * travels as one byte, the player id follows, and the room id is a nested record read and written
 * through its own methods. All four methods keep that order.
 */
using System;
using TalnoLia;

namespace CGS_Packet
{
	public struct PKT_GS_C_SYNC_WATCH_GAME : IPKT
	{
		public TypeDefine.SOCIAL_TYPE m_type;
		public System.Int64 m_playerID;
		public TypeDefine.RoomId m_roomID;

		public PKT_GS_C_SYNC_WATCH_GAME(ref TypeDefine.SOCIAL_TYPE type, ref System.Int64 playerID, ref TypeDefine.RoomId roomID)
		{
			m_type = type;
			m_playerID = playerID;
			m_roomID = roomID;
		}
		public PKT_GS_C_SYNC_WATCH_GAME(ref PKT_GS_C_SYNC_WATCH_GAME rv)
		{
			m_type = rv.m_type;
			m_playerID = rv.m_playerID;
			m_roomID = rv.m_roomID;
		}
		public PKT_GS_C_SYNC_WATCH_GAME(ref PacketReader reader)
		{
			this = new PKT_GS_C_SYNC_WATCH_GAME();
			// The enum is read as a single Byte and then cast, so only values from 0 to 255 can
			// arrive.
			System.Byte tmpScopedByteValue_m_type;
			reader.Read(out tmpScopedByteValue_m_type);
			m_type = (TypeDefine.SOCIAL_TYPE)tmpScopedByteValue_m_type;
			reader.Read(out m_playerID);
			// Calling Deserialize on the field works because the assignment to this above has
			// already given m_roomID a value.
			m_roomID.Deserialize(ref reader);
		}
		public PKT_GS_C_SYNC_WATCH_GAME(ref ContentReader reader)
		{
			this = new PKT_GS_C_SYNC_WATCH_GAME();
			System.Byte tmpScopedByteValue_m_type;
			reader.Read(out tmpScopedByteValue_m_type);
			m_type = (TypeDefine.SOCIAL_TYPE)tmpScopedByteValue_m_type;
			reader.Read(out m_playerID);
			m_roomID.Deserialize(ref reader);
		}

		public void Serialize(ref PacketWriter writer)
		{
			// Converted to a Byte on the way out; it must stay a Byte to match the one-byte read
			// in the constructors.
			System.Byte tmpScopedByteValue_m_type = ((System.Byte)m_type);
			writer.Write(tmpScopedByteValue_m_type);
			writer.Write(m_playerID);
			m_roomID.Serialize(ref writer);
		}
		public void Serialize(ref ContentWriter writer)
		{
			System.Byte tmpScopedByteValue_m_type = ((System.Byte)m_type);
			writer.Write(tmpScopedByteValue_m_type);
			writer.Write(m_playerID);
			m_roomID.Serialize(ref writer);
		}
	} // PKT_GS_C_SYNC_WATCH_GAME
} // CGS_Packet
