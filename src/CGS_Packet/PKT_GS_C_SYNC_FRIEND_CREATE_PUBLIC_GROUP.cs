/*
 * Notifies friends that a public group was created, using the same layout as the clan version: a
 * PlayerSummary handled by its own Serialize and Deserialize, then a clan name string, an Int16
 * profile icon and a byte member count. The two reader constructors and the two Serialize
 * overloads must keep this order identical.
 */
using System;
using TalnoLia;

namespace CGS_Packet
{
    public struct PKT_GS_C_SYNC_FRIEND_CREATE_PUBLIC_GROUP : IPKT
    {
        public TypeDefine.PlayerSummary					m_playerInfo;
        public string									m_clanName;
        public Int16									m_profileIcon;
		/// <summary>
		/// Stored as a single byte, so the member count sent ranges from 0 to 255.
		/// </summary>
		public byte										m_groupMemberCount;

		public PKT_GS_C_SYNC_FRIEND_CREATE_PUBLIC_GROUP(ref TypeDefine.PlayerSummary playerInfo, ref string clanName, ref Int16 profileIcon, ref byte groupMemberCount)
        {
            m_playerInfo = playerInfo;
            m_clanName = clanName;
            m_profileIcon = profileIcon;
			m_groupMemberCount = groupMemberCount;
        }

		public PKT_GS_C_SYNC_FRIEND_CREATE_PUBLIC_GROUP(ref PKT_GS_C_SYNC_FRIEND_CREATE_PUBLIC_GROUP rv)
		{
			m_playerInfo = rv.m_playerInfo;
			m_clanName = rv.m_clanName;
			m_profileIcon = rv.m_profileIcon;
			m_groupMemberCount = rv.m_groupMemberCount;
		}
		
		public PKT_GS_C_SYNC_FRIEND_CREATE_PUBLIC_GROUP(ref PacketReader reader)
		{
			this = new PKT_GS_C_SYNC_FRIEND_CREATE_PUBLIC_GROUP();
			
			// The summary is read first and has no presence marker, so every stream must hold a
			// complete PlayerSummary before the clan name.
			m_playerInfo.Deserialize(ref reader);
			reader.Read(out m_clanName);
			reader.Read(out m_profileIcon);
			reader.Read(out m_groupMemberCount);
		}
		public PKT_GS_C_SYNC_FRIEND_CREATE_PUBLIC_GROUP(ref ContentReader reader)
		{
			this = new PKT_GS_C_SYNC_FRIEND_CREATE_PUBLIC_GROUP();
			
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
