/*
 * Holds a player's account state: identity, progression, currencies, clan and season data,
 * card-request state, option bits and linked vendors. Both writer overloads send the scalar fields
 * in one fixed order, and both readers take them back in the same order. The linked-vendor list
 * comes last. It is preceded by a one-byte null flag and, when present, an int count, so a null
 * list and an empty list read back as different values.
 */
using System;
using TalnoLia;
using System.Collections.Generic;

namespace TypeDefine
{
    [System.Serializable]
	public class PlayerAccount
	{
		public PlayerSummary m_summaryInfo;
		public short m_level;
		public int m_exp;
		public int m_gold;
		public int m_gem;
        public int m_bonusGem;
		public uint m_tutorialProgress;


        /// <summary>
        /// This id and m_applyClanID are both longs written back to back. If their order changed in
        /// only one method, nothing would fail, but the two values would silently swap.
        /// </summary>
        public long m_clanID;
        public long m_applyClanID;

		public short m_seasonID;

        // 현재 유저가 선택한 프로필 아이콘
        public short m_profileIcon;

        /// <summary>
        /// Written next to m_nextRequestCardTime, long then DateTime, in the same order in every
        /// method.
        /// </summary>
        public long m_requestCardID;
        public DateTime m_nextRequestCardTime;

        // 옵션(BIT 비트 플래그)
        public int m_option;

        // 연동 리스트
        public List<VENDOR_TYPE> m_linkedVendorList;

        /// <summary>
        /// Leaves m_linkedVendorList null, which Serialize encodes with the null flag alone.
        /// </summary>
        public PlayerAccount()
        {
        }

        public PlayerAccount(
            PlayerSummary summaryInfo, 
            short level, 
            int exp, 
            int gold, 
            int gem, 
            int bonusGem,
			uint tutorialProgress,
            long clanID,
            long applyClanID,
			short seasonID,
            short profileIcon,
            long requestCardID,
            DateTime nextRequestCardTime,
            int option,
            List<VENDOR_TYPE> linkedVendorList)
        {
            m_summaryInfo = summaryInfo;
            m_level = level;
            m_exp = exp;
            m_gold = gold;
            m_gem = gem;
            m_bonusGem = bonusGem;
			m_tutorialProgress = tutorialProgress;
            m_clanID = clanID;
            m_applyClanID = applyClanID;
			m_seasonID = seasonID;
            m_profileIcon = profileIcon;
            m_requestCardID = requestCardID;
            m_nextRequestCardTime = nextRequestCardTime;
            m_option = option;
            m_linkedVendorList = linkedVendorList;
        }

		#region ISerializable implementation

		/// <summary>
		/// Writes the summary and each scalar in declaration order, then the vendor list. Both
		/// Deserialize overloads depend on this exact sequence.
		/// </summary>
		public void Serialize(ref PacketWriter writer)
		{
			m_summaryInfo.Serialize(ref writer);
			writer.Write(m_level);
			writer.Write(m_exp);
			writer.Write(m_gold);
			writer.Write(m_gem);
			writer.Write(m_bonusGem);
			writer.Write(m_tutorialProgress);
            writer.Write(m_clanID);
            writer.Write(m_applyClanID);
			writer.Write(m_seasonID);
            writer.Write(m_profileIcon);
            writer.Write(m_requestCardID);
            writer.Write(m_nextRequestCardTime);
            writer.Write(m_option);
            // The flag is 0 when the list exists and 1 when it is null. Deserialize treats 0 as
            // present and any other value as null.
            if (m_linkedVendorList != null)
            {
                byte notNull = 0;
                writer.Write(notNull);

                // For two vendors this writes the flag 0, the int 2, then two single bytes. An
                // empty list writes 0 and 0, and it reads back as an empty list, not null.
                int count = m_linkedVendorList.Count;
                writer.Write(count);
                for (int i = 0; i < count; ++i)
                {
                    // Each vendor is narrowed to one byte, so only VENDOR_TYPE values from 0 to
                    // 255 round-trip.
                    byte vendorType = (byte)m_linkedVendorList[i];
                    writer.Write(vendorType);
                }
            }
            else
            {
                // null
                byte isNull = 1;
                writer.Write(isNull);
            }
        }
        
		/// <summary>
		/// Same layout as the PacketWriter overload, including the flag and count for the vendor
		/// list.
		/// </summary>
		public void Serialize(ref ContentWriter writer)
		{
			m_summaryInfo.Serialize(ref writer);
			writer.Write(m_level);
			writer.Write(m_exp);
			writer.Write(m_gold);
			writer.Write(m_gem);
			writer.Write(m_bonusGem);
			writer.Write(m_tutorialProgress);
            writer.Write(m_clanID);
            writer.Write(m_applyClanID);
			writer.Write(m_seasonID);
            writer.Write(m_profileIcon);
            writer.Write(m_requestCardID);
            writer.Write(m_nextRequestCardTime);
            writer.Write(m_option);
            if (m_linkedVendorList != null)
            {
                byte notNull = 0;
                writer.Write(notNull);

                int count = m_linkedVendorList.Count;
                writer.Write(count);
                for (int i = 0; i < count; ++i)
                {
                    byte vendorType = (byte)m_linkedVendorList[i];
                    writer.Write(vendorType);
                }
            }
            else
            {
                // null
                byte isNull = 1;
                writer.Write(isNull);
            }
		}

		/// <summary>
		/// Reads in Serialize's order. The vendor list is rebuilt as a new list, or set to null,
		/// replacing whatever the field held.
		/// </summary>
		public void Deserialize(ref PacketReader reader)
		{
			m_summaryInfo.Deserialize(ref reader);
			reader.Read(out m_level);
			reader.Read(out m_exp);
			reader.Read(out m_gold);
			reader.Read(out m_gem);
			reader.Read(out m_bonusGem);
			reader.Read(out m_tutorialProgress);
            reader.Read(out m_clanID);
            reader.Read(out m_applyClanID);
			reader.Read(out m_seasonID);
            reader.Read(out m_profileIcon);
            reader.Read(out m_requestCardID);
            reader.Read(out m_nextRequestCardTime);
            reader.Read(out m_option);
            byte isNull;
            reader.Read(out isNull);
            // Only 0 means a list follows. Any other flag byte leaves the list null, and nothing
            // more is read.
            if (isNull == 0)
            {
                m_linkedVendorList = new List<VENDOR_TYPE>();

                int count = 0;
                // A count of zero or less runs no iterations and leaves an empty list.
                reader.Read(out count);
                for (int i = 0; i < count; ++i)
                {
                    byte vendorType;
                    reader.Read(out vendorType);
                    m_linkedVendorList.Add((VENDOR_TYPE)vendorType);
                }
            }
            else
            {
                m_linkedVendorList = null;
            }
		}

		/// <summary>
		/// ContentReader counterpart, with the same order and the same null handling.
		/// </summary>
		public void Deserialize(ref ContentReader reader)
		{
			m_summaryInfo.Deserialize(ref reader);
			reader.Read(out m_level);
			reader.Read(out m_exp);
			reader.Read(out m_gold);
			reader.Read(out m_gem);
			reader.Read(out m_bonusGem);
			reader.Read(out m_tutorialProgress);
            reader.Read(out m_clanID);
            reader.Read(out m_applyClanID);
			reader.Read(out m_seasonID);
            reader.Read(out m_profileIcon);
            reader.Read(out m_requestCardID);
            reader.Read(out m_nextRequestCardTime);
            reader.Read(out m_option);
            byte isNull;
            reader.Read(out isNull);
            if (isNull == 0)
            {
                m_linkedVendorList = new List<VENDOR_TYPE>();

                int count = 0;
                reader.Read(out count);
                for (int i = 0; i < count; ++i)
                {
                    byte vendorType;
                    reader.Read(out vendorType);
                    m_linkedVendorList.Add((VENDOR_TYPE)vendorType);
                }
            }
            else
            {
                m_linkedVendorList = null;
            }
		}

		#endregion
    }
}
