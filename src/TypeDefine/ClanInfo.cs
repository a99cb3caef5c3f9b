/*
 * Defines the clan records passed between server and client: full clan info, a clan summary, a
 * member row, a pending applicant and an invite. Each type writes its fields to a PacketWriter or
 * a ContentWriter in one fixed order and reads them back from the matching reader in that same
 * order, adding no tags of its own. Nested values such as ClanSummary, PlayerSummary and RoomId
 * are written inline at their position. Adding, removing or reordering a field therefore changes
 * the layout on both ends, and all four methods of a type must change together.
 */
using TalnoLia;
using System;

namespace TypeDefine
{
    /// <summary>
    /// Full view of one clan. It holds the summary by value and adds member counts, score, entry
    /// requirement, visibility, notice and a country code.
    /// </summary>
    [System.Serializable]
	public class ClanInfo
	{
		/// <summary>
		/// Because this is a field and not a property, calling Deserialize on it fills this
		/// object's own copy of the struct in place.
		/// </summary>
		public ClanSummary m_summary;
		public short m_currentMemberCount;
		public short m_maxMemberCount;
		public int m_score;
		/// <summary>
		/// Stored and sent as a short, so a requirement above 32,767 cannot be expressed, while
		/// m_score itself is an int.
		/// </summary>
		public short m_requireScore;
		public bool m_isPublic;
		public string m_notice;
        /// <summary>
        /// Written after the summary, which carries its own m_countryCode; nothing in this class
        /// keeps the two values equal.
        /// </summary>
        public short m_countryCode;

		/// <summary>
		/// Leaves every field at its default: a zeroed summary, zero counts and a null notice.
		/// Deserialize assigns every field, so it overwrites all of this state.
		/// </summary>
		public ClanInfo()
		{
		}

		public ClanInfo(ClanSummary summary, short currentMemberCount, short maxMemberCount, int score, short requireScore, bool isPublic, string notice, short countryCode)
		{
			m_summary = summary;
			m_currentMemberCount = currentMemberCount;
			m_maxMemberCount = maxMemberCount;
			m_score = score;
			m_requireScore = requireScore;
			m_isPublic = isPublic;
			m_notice = notice;
            m_countryCode = countryCode;
		}



		#region ISerializable implementation

		/// <summary>
		/// Writes the summary first, then the counts, score, requirement, visibility flag, notice
		/// and country code. Deserialize reads in exactly this order, so any change here must be
		/// mirrored there.
		/// </summary>
		public void Serialize(ref PacketWriter writer)
		{
			m_summary.Serialize(ref writer);
			writer.Write(m_currentMemberCount);
			writer.Write(m_maxMemberCount);
			writer.Write(m_score);
			writer.Write(m_requireScore);
			writer.Write(m_isPublic);
			writer.Write(m_notice);
            writer.Write(m_countryCode);
		}

		/// <summary>
		/// Uses the same field order as the PacketWriter overload. The two overloads are kept
		/// separately, so a field added to one must also be added to the other.
		/// </summary>
		public void Serialize(ref ContentWriter writer)
		{
            m_summary.Serialize(ref writer);
            writer.Write(m_currentMemberCount);
            writer.Write(m_maxMemberCount);
            writer.Write(m_score);
            writer.Write(m_requireScore);
            writer.Write(m_isPublic);
            writer.Write(m_notice);
            writer.Write(m_countryCode);
		}

		/// <summary>
		/// Reads in the order Serialize writes. Reading any field out of place would shift every
		/// value after it.
		/// </summary>
		public void Deserialize(ref PacketReader reader)
		{
			m_summary.Deserialize(ref reader);
			reader.Read(out m_currentMemberCount);
			reader.Read(out m_maxMemberCount);
			reader.Read(out m_score);
			reader.Read(out m_requireScore);
			reader.Read(out m_isPublic);
			reader.Read(out m_notice);
            reader.Read(out m_countryCode);
		}

		/// <summary>
		/// ContentReader counterpart of the method above, in the same field order.
		/// </summary>
		public void Deserialize(ref ContentReader reader)
		{
            m_summary.Deserialize(ref reader);
            reader.Read(out m_currentMemberCount);
            reader.Read(out m_maxMemberCount);
            reader.Read(out m_score);
            reader.Read(out m_requireScore);
            reader.Read(out m_isPublic);
            reader.Read(out m_notice);
            reader.Read(out m_countryCode);
		}

		#endregion




	}

    /// <summary>
    /// Compact identity of a clan, embedded in ClanInfo: id, name, mark index, master player and
    /// country code.
    /// </summary>
    [System.Serializable]
    public struct ClanSummary
    {
        public long m_clanID;
        public string m_clanName;
        public int m_markIndex;
        public PlayerSummary m_masterInfo;
        public short m_countryCode;

        public ClanSummary(long clanID, string clanName, int markIndex, PlayerSummary masterInfo, short countryCode)
        {
            m_clanID = clanID;
            m_clanName = clanName;
            m_markIndex = markIndex;
            m_masterInfo = masterInfo;
            m_countryCode = countryCode;
        }

        #region ISerializable implementation

        /// <summary>
        /// The order is id, name, mark index, the master's PlayerSummary (id then nickname), then
        /// country code; both deserializers follow it.
        /// </summary>
        public void Serialize(ref PacketWriter writer)
        {
            writer.Write(m_clanID);
            writer.Write(m_clanName);
            writer.Write(m_markIndex);
            m_masterInfo.Serialize(ref writer);
            writer.Write(m_countryCode);
        }

        public void Serialize(ref ContentWriter writer)
        {
            writer.Write(m_clanID);
            writer.Write(m_clanName);
            writer.Write(m_markIndex);
            m_masterInfo.Serialize(ref writer);
            writer.Write(m_countryCode);
        }

        public void Deserialize(ref PacketReader reader)
        {
            reader.Read(out m_clanID);
            reader.Read(out m_clanName);
            reader.Read(out m_markIndex);
            // Deserializes straight into the field, so the nested summary is filled in place
            // rather than in a temporary copy.
            m_masterInfo.Deserialize(ref reader);
            reader.Read(out m_countryCode);
        }

        public void Deserialize(ref ContentReader reader)
        {
            reader.Read(out m_clanID);
            reader.Read(out m_clanName);
            reader.Read(out m_markIndex);
            m_masterInfo.Deserialize(ref reader);
            reader.Read(out m_countryCode);
        }

        #endregion
    }

    /// <summary>
    /// One row of a clan's member list: the player, rating, authority level, icon, a public group
    /// count, a connection flag and the player's room.
    /// </summary>
    [System.Serializable]
	public struct ClanMemberInfo
	{
        public PlayerSummary m_playerInfo;
        public int m_eloScore;
        /// <summary>
        /// Sent as a single byte, so authority values are limited to 0–255.
        /// </summary>
        public byte m_authority;
        public short m_profileIcon;
        public byte m_publicGroupCount;
        public bool m_connect;
        public RoomId m_roomId;

		public ClanMemberInfo(PlayerSummary playerInfo, int eloScore, byte authority, short profileIcon, byte publicGroupCount, bool connect, RoomId roomId)
        {
            m_playerInfo = playerInfo;
            m_eloScore = eloScore;
			m_authority = authority;
            m_profileIcon = profileIcon;
            m_publicGroupCount = publicGroupCount;
			m_connect = connect;
			m_roomId = roomId;
        }

        #region ISerializable implementation

        /// <summary>
        /// Writes the player summary first, then the scalar fields, then the room id through its
        /// own Serialize. Both readers mirror this order.
        /// </summary>
        public void Serialize(ref PacketWriter writer)
        {
            m_playerInfo.Serialize(ref writer);
            writer.Write(m_eloScore);
			writer.Write(m_authority);
            writer.Write(m_profileIcon);
            writer.Write(m_publicGroupCount);
			writer.Write(m_connect);
			m_roomId.Serialize(ref writer);
        }

        public void Serialize(ref ContentWriter writer)
        {
            m_playerInfo.Serialize(ref writer);
            writer.Write(m_eloScore);
            writer.Write(m_authority);
            writer.Write(m_profileIcon);
            writer.Write(m_publicGroupCount);
			writer.Write(m_connect);
			m_roomId.Serialize(ref writer);
        }

        public void Deserialize(ref PacketReader reader)
        {
            m_playerInfo.Deserialize(ref reader);
            reader.Read(out m_eloScore);
			reader.Read(out m_authority);
            reader.Read(out m_profileIcon);
            reader.Read(out m_publicGroupCount);
			reader.Read(out m_connect);
			m_roomId.Deserialize(ref reader);
        }

        public void Deserialize(ref ContentReader reader)
        {
            m_playerInfo.Deserialize(ref reader);
            reader.Read(out m_eloScore);
			reader.Read(out m_authority);
            reader.Read(out m_profileIcon);
            reader.Read(out m_publicGroupCount);
			reader.Read(out m_connect);
			m_roomId.Deserialize(ref reader);
        }

        #endregion
    }

	/// <summary>
	/// A player waiting on a clan, with the time of the application, a rating and a profile icon.
	/// </summary>
	[System.Serializable]
    public struct ClanApplicant
    {
        public PlayerSummary m_playerInfo;
        public DateTime m_appliedTime;
        public int m_eloScore;
        public short m_profileIcon;

        public ClanApplicant(PlayerSummary playerInfo, DateTime appliedTime, int eloScore, short profileIcon)
        {
            m_playerInfo = playerInfo;
            m_appliedTime = appliedTime;
            m_eloScore = eloScore;
            m_profileIcon = profileIcon;
        }

        #region ISerializable implementation

        /// <summary>
        /// Writes the player summary, then the applied time, rating and icon, in the order both
        /// readers expect.
        /// </summary>
        public void Serialize(ref PacketWriter writer)
        {
            m_playerInfo.Serialize(ref writer);
            writer.Write(m_appliedTime);
            writer.Write(m_eloScore);
            writer.Write(m_profileIcon);
        }

        public void Serialize(ref ContentWriter writer)
        {
            m_playerInfo.Serialize(ref writer);
            writer.Write(m_appliedTime);
            writer.Write(m_eloScore);
            writer.Write(m_profileIcon);
        }

        public void Deserialize(ref PacketReader reader)
        {
            m_playerInfo.Deserialize(ref reader);
            reader.Read(out m_appliedTime);
            reader.Read(out m_eloScore);
            reader.Read(out m_profileIcon);
        }

        public void Deserialize(ref ContentReader reader)
        {
            m_playerInfo.Deserialize(ref reader);
            reader.Read(out m_appliedTime);
            reader.Read(out m_eloScore);
            reader.Read(out m_profileIcon);
        }

        #endregion
    }

    /// <summary>
    /// Minimal clan reference for an invite: id, name and mark.
    /// </summary>
    [System.Serializable]
    public struct ClanInviteInfo
    {
        public long m_clanID;
        public string m_clanName;
        /// <summary>
        /// A short here, while ClanSummary carries its mark as the int m_markIndex, so the two
        /// layouts are not interchangeable.
        /// </summary>
        public short m_clanMark;

        public ClanInviteInfo(long clanID, string clanName, short clanMark)
        {
            m_clanID = clanID;
            m_clanName = clanName;
            m_clanMark = clanMark;
        }

        #region ISerializable implementation

        /// <summary>
        /// Writes id, name and mark in that order; both readers use the same order.
        /// </summary>
        public void Serialize(ref PacketWriter writer)
        {
            writer.Write(m_clanID);
            writer.Write(m_clanName);
            writer.Write(m_clanMark);
        }

        public void Serialize(ref ContentWriter writer)
        {
            writer.Write(m_clanID);
            writer.Write(m_clanName);
            writer.Write(m_clanMark);
        }

        public void Deserialize(ref PacketReader reader)
        {
            reader.Read(out m_clanID);
            reader.Read(out m_clanName);
            reader.Read(out m_clanMark);
        }

        public void Deserialize(ref ContentReader reader)
        {
            reader.Read(out m_clanID);
            reader.Read(out m_clanName);
            reader.Read(out m_clanMark);
        }

        #endregion
    }
}
