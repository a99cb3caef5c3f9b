/*
 * Carries a player id and a name, with no task id or result code. It is an Int64 followed by a
 * string, in that order in both read constructors and both Serialize methods.
 */
using System;
using TalnoLia;

namespace CGS_Packet
{
	public struct PKT_GS_C_SYNC_CHANGE_CLAN_MASTER : IPKT
	{
		public System.Int64 m_masterPlayerID;
		public System.String m_masterName;

		public PKT_GS_C_SYNC_CHANGE_CLAN_MASTER(ref System.Int64 masterPlayerID, ref System.String masterName)
		{
			m_masterPlayerID = masterPlayerID;
			m_masterName = masterName;
		}
		public PKT_GS_C_SYNC_CHANGE_CLAN_MASTER(ref PKT_GS_C_SYNC_CHANGE_CLAN_MASTER rv)
		{
			m_masterPlayerID = rv.m_masterPlayerID;
			m_masterName = rv.m_masterName;
		}
		public PKT_GS_C_SYNC_CHANGE_CLAN_MASTER(ref PacketReader reader)
		{
			this = new PKT_GS_C_SYNC_CHANGE_CLAN_MASTER();
			reader.Read(out m_masterPlayerID);
			// The name is read right after the id; how the string is framed is left to the reader
			// and writer.
			reader.Read(out m_masterName);
		}
		public PKT_GS_C_SYNC_CHANGE_CLAN_MASTER(ref ContentReader reader)
		{
			this = new PKT_GS_C_SYNC_CHANGE_CLAN_MASTER();
			reader.Read(out m_masterPlayerID);
			reader.Read(out m_masterName);
		}

		public void Serialize(ref PacketWriter writer)
		{
			writer.Write(m_masterPlayerID);
			writer.Write(m_masterName);
		}
		public void Serialize(ref ContentWriter writer)
		{
			writer.Write(m_masterPlayerID);
			writer.Write(m_masterName);
		}
	} // PKT_GS_C_SYNC_CHANGE_CLAN_MASTER
} // CGS_Packet
