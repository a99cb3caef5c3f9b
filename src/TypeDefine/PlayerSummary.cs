/*
 * Identifies a player by numeric id and nickname, the piece that the clan, account, message and
 * additional-data types embed. Each serializer writes the id and then the nickname, and each
 * deserializer reads them back in that order into the struct's own fields.
 */
using TalnoLia;

namespace TypeDefine
{
    [System.Serializable]
	public struct PlayerSummary
	{
		public long m_playerID;
		public string m_nickname;

		public PlayerSummary(long playerID, string nickname)
		{
			m_playerID = playerID;
			m_nickname = nickname;
		}

		#region ISerializable implementation

		public void Serialize(ref PacketWriter writer)
		{
			writer.Write(m_playerID);
			writer.Write(m_nickname);
		}

		public void Serialize(ref ContentWriter writer)
		{
            writer.Write(m_playerID);
            writer.Write(m_nickname);
        }
        
		public void Deserialize(ref PacketReader reader)
		{
			reader.Read(out m_playerID);
			reader.Read(out m_nickname);
		}

		public void Deserialize(ref ContentReader reader)
		{
            reader.Read(out m_playerID);
            reader.Read(out m_nickname);
        }

        #endregion
	}
}
