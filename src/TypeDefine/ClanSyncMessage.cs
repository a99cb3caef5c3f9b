/*
 * Carries one clan sync message: the sending player, its text, the time it was sent and a
 * CLAN_SYNC_TYPE. Serialize writes the sender summary, text and time, then the type as one byte.
 * Deserialize reads the same sequence and casts the byte back to the enum.
 */
using System;
using TalnoLia;

namespace TypeDefine
{
    [System.Serializable]
    public struct ClanSyncMessage
    {
        public PlayerSummary m_sender;
        public string m_message;
        public DateTime m_sentTime;
        public CLAN_SYNC_TYPE m_type;

		public ClanSyncMessage(PlayerSummary sender, string message, DateTime sentTime, CLAN_SYNC_TYPE type)
		{
			m_sender = sender;
			m_message = message;
			m_sentTime = sentTime;
			m_type = type;
		}

        #region ISerializable implementation

		public void Serialize(ref PacketWriter writer)
		{
			m_sender.Serialize(ref writer);
			writer.Write(m_message);
			writer.Write(m_sentTime);
			// The type travels as one byte, so only values from 0 to 255 survive the round trip.
			// On read, the byte is cast back without checking that it is a defined CLAN_SYNC_TYPE.
			byte b = (byte)m_type;
			writer.Write(b);
		}

        public void Serialize(ref ContentWriter writer)
        {
            m_sender.Serialize(ref writer);
            writer.Write(m_message);
            writer.Write(m_sentTime);
            byte b = (byte)m_type;
            writer.Write(b);
        }

        public void Deserialize(ref PacketReader reader)
        {
            m_sender.Deserialize(ref reader);
            reader.Read(out m_message);
            reader.Read(out m_sentTime);
            byte b;
            reader.Read(out b);
            m_type = (CLAN_SYNC_TYPE)b;
        }

        public void Deserialize(ref ContentReader reader)
        {
            m_sender.Deserialize(ref reader);
            reader.Read(out m_message);
            reader.Read(out m_sentTime);
            byte b;
            reader.Read(out b);
            m_type = (CLAN_SYNC_TYPE)b;
        }

        #endregion
    }
}
