/*
 * Carries the sender details of a friend invitation (player ID, name, clan ID, clan mark, clan
 * name and Elo score) and moves them to and from a byte stream. Two reader constructors take
 * PacketReader or ContentReader, and two Serialize overloads take PacketWriter or ContentWriter,
 * all in the same field order, so a change to the layout has to be made in all four.
 */
using System;
using TalnoLia;

namespace CGS_Packet
{
    public struct PKT_GS_C_BE_INVITE_FRIEND : IPKT
    {
        public Int64									m_invitePlayerID;
		public string									m_name;
		public long										m_clanID;
		public int										m_clanMark;
		public string									m_clanName;
		public int										m_eloScore;

		public PKT_GS_C_BE_INVITE_FRIEND(ref Int64 invitePlayerID, ref string name, ref long clanID, ref int clanMark, ref string clanName, ref int eloScore)
        {
            m_invitePlayerID = invitePlayerID;
            m_name = name;
			m_clanID = clanID;
			m_clanMark = clanMark;
			m_clanName = clanName;
			m_eloScore = eloScore;
        }

		public PKT_GS_C_BE_INVITE_FRIEND(ref PKT_GS_C_BE_INVITE_FRIEND rv)
		{
			m_invitePlayerID = rv.m_invitePlayerID;
			m_name = rv.m_name;
			m_clanID = rv.m_clanID;
			m_clanMark = rv.m_clanMark;
			m_clanName = rv.m_clanName;
			m_eloScore = rv.m_eloScore;
		}
		
		public PKT_GS_C_BE_INVITE_FRIEND(ref PacketReader reader)
		{
			// Zeroes every field first, so the struct is fully assigned before its fields are
			// passed below as out arguments.
			this = new PKT_GS_C_BE_INVITE_FRIEND();
			
			// Fields are read in exactly the order Serialize writes them, with no tag or length
			// per field, so a single mismatch shifts every later value.
			reader.Read(out m_invitePlayerID);
			reader.Read(out m_name);
			reader.Read(out m_clanID);
			reader.Read(out m_clanMark);
			reader.Read(out m_clanName);
			reader.Read(out m_eloScore);
		}
		public PKT_GS_C_BE_INVITE_FRIEND(ref ContentReader reader)
		{
			this = new PKT_GS_C_BE_INVITE_FRIEND();
			
			reader.Read(out m_invitePlayerID);
			reader.Read(out m_name);
			reader.Read(out m_clanID);
			reader.Read(out m_clanMark);
			reader.Read(out m_clanName);
			reader.Read(out m_eloScore);
		}

		public void Serialize(ref PacketWriter writer)
		{
			writer.Write(m_invitePlayerID);
			writer.Write(m_name);
			writer.Write(m_clanID);
			writer.Write(m_clanMark);
			writer.Write(m_clanName);
			writer.Write(m_eloScore);
		}
		public void Serialize(ref ContentWriter writer)
		{
			writer.Write(m_invitePlayerID);
			writer.Write(m_name);
			writer.Write(m_clanID);
			writer.Write(m_clanMark);
			writer.Write(m_clanName);
			writer.Write(m_eloScore);
		}
	}
}
