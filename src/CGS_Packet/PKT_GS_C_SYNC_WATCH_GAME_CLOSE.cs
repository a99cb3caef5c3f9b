/*
 * Carries a social type and a player id, with the type sent as one byte followed by the player id.
 * It has the same leading fields as PKT_GS_C_SYNC_WATCH_GAME but no room id, and all four methods
 * keep this two-field order.
 */
using System;
using TalnoLia;

namespace CGS_Packet
{
	public struct PKT_GS_C_SYNC_WATCH_GAME_CLOSE : IPKT
	{
		public TypeDefine.SOCIAL_TYPE m_type;
		public System.Int64 m_playerID;

		public PKT_GS_C_SYNC_WATCH_GAME_CLOSE(ref TypeDefine.SOCIAL_TYPE type, ref System.Int64 playerID)
		{
			m_type = type;
			m_playerID = playerID;
		}
		public PKT_GS_C_SYNC_WATCH_GAME_CLOSE(ref PKT_GS_C_SYNC_WATCH_GAME_CLOSE rv)
		{
			m_type = rv.m_type;
			m_playerID = rv.m_playerID;
		}
		public PKT_GS_C_SYNC_WATCH_GAME_CLOSE(ref PacketReader reader)
		{
			// Zeroes both fields first so the struct is fully assigned before the reads.
			this = new PKT_GS_C_SYNC_WATCH_GAME_CLOSE();
			System.Byte tmpScopedByteValue_m_type;
			// Reads exactly one byte for the type; writing it any wider in Serialize would shift
			// the player id that is read after it.
			reader.Read(out tmpScopedByteValue_m_type);
			m_type = (TypeDefine.SOCIAL_TYPE)tmpScopedByteValue_m_type;
			reader.Read(out m_playerID);
		}
		public PKT_GS_C_SYNC_WATCH_GAME_CLOSE(ref ContentReader reader)
		{
			this = new PKT_GS_C_SYNC_WATCH_GAME_CLOSE();
			System.Byte tmpScopedByteValue_m_type;
			reader.Read(out tmpScopedByteValue_m_type);
			m_type = (TypeDefine.SOCIAL_TYPE)tmpScopedByteValue_m_type;
			reader.Read(out m_playerID);
		}

		public void Serialize(ref PacketWriter writer)
		{
			System.Byte tmpScopedByteValue_m_type = ((System.Byte)m_type);
			writer.Write(tmpScopedByteValue_m_type);
			writer.Write(m_playerID);
		}
		public void Serialize(ref ContentWriter writer)
		{
			System.Byte tmpScopedByteValue_m_type = ((System.Byte)m_type);
			writer.Write(tmpScopedByteValue_m_type);
			writer.Write(m_playerID);
		}
	} // PKT_GS_C_SYNC_WATCH_GAME_CLOSE
} // CGS_Packet
