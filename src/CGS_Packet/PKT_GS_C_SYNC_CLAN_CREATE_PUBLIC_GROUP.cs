/*
 * Notifies clan members that a public group was created, carrying a PlayerSummary, a clan name, a
 * profile icon number and the group member count. PlayerSummary writes and reads its own part
 * first through its Serialize and Deserialize methods, and then the string, the Int16 and the byte
 * follow in that order.
 */
using System;
using TalnoLia;

namespace CGS_Packet
{
    public struct PKT_GS_C_SYNC_CLAN_CREATE_PUBLIC_GROUP : IPKT
    {
        public TypeDefine.PlayerSummary					m_playerInfo;
        public string									m_clanName;
        public Int16									m_profileIcon;
		/// <summary>
		/// Stored as a byte, so the count sent ranges from 0 to 255.
		/// </summary>
		public byte										m_groupMemberCount;

		public PKT_GS_C_SYNC_CLAN_CREATE_PUBLIC_GROUP(ref TypeDefine.PlayerSummary playerInfo, ref string clanName, ref Int16 profileIcon, ref byte groupMemberCount)
        {
            m_playerInfo = playerInfo;
            m_clanName = clanName;
            m_profileIcon = profileIcon;
			m_groupMemberCount = groupMemberCount;
        }

		public PKT_GS_C_SYNC_CLAN_CREATE_PUBLIC_GROUP(ref PKT_GS_C_SYNC_CLAN_CREATE_PUBLIC_GROUP rv)
		{
			m_playerInfo = rv.m_playerInfo;
			m_clanName = rv.m_clanName;
			m_profileIcon = rv.m_profileIcon;
			m_groupMemberCount = rv.m_groupMemberCount;
		}
		
		public PKT_GS_C_SYNC_CLAN_CREATE_PUBLIC_GROUP(ref PacketReader reader)
		{
			this = new PKT_GS_C_SYNC_CLAN_CREATE_PUBLIC_GROUP();
			
			// No null marker comes before the player summary; it is deserialized into the field as
			// it stands after the reset above, unlike the optional FriendInfo fields in the friend
			// packets.
			m_playerInfo.Deserialize(ref reader);
			reader.Read(out m_clanName);
			reader.Read(out m_profileIcon);
			reader.Read(out m_groupMemberCount);
		}
		public PKT_GS_C_SYNC_CLAN_CREATE_PUBLIC_GROUP(ref ContentReader reader)
		{
			this = new PKT_GS_C_SYNC_CLAN_CREATE_PUBLIC_GROUP();
			
			m_playerInfo.Deserialize(ref reader);
			reader.Read(out m_clanName);
			reader.Read(out m_profileIcon);
			reader.Read(out m_groupMemberCount);
		}

		public void Serialize(ref PacketWriter writer)
		{
			m_playerInfo.Serialize(ref writer);
			writer.Write(m_clanName);
			writer.Write(m_profileIcon);
			writer.Write(m_groupMemberCount);
		}
		public void Serialize(ref ContentWriter writer)
		{
			m_playerInfo.Serialize(ref writer);
			writer.Write(m_clanName);
			writer.Write(m_profileIcon);
			writer.Write(m_groupMemberCount);
		}
	}
}
