/*
 * Wraps one FriendInfo for an accepted friend invitation and moves it through a byte stream behind
 * a one-byte null marker; the two reader constructors and the two Serialize overloads share this
 * layout.
 */
using TalnoLia;

namespace CGS_Packet
{
    public struct PKT_GS_C_INVITE_ACCEPT_FRIEND : IPKT
    {
        public TypeDefine.FriendInfo					m_data;
        public PKT_GS_C_INVITE_ACCEPT_FRIEND(TypeDefine.FriendInfo data)
        {
            m_data = data;
        }

		public PKT_GS_C_INVITE_ACCEPT_FRIEND(ref PKT_GS_C_INVITE_ACCEPT_FRIEND rv)
		{
			m_data = rv.m_data;
		}
		
		public PKT_GS_C_INVITE_ACCEPT_FRIEND(ref PacketReader reader)
		{
			this = new PKT_GS_C_INVITE_ACCEPT_FRIEND();
			
			byte m_dataIsNull; reader.Read(out m_dataIsNull);
			// A FriendInfo is created and filled from the stream only when the marker is 0; any
			// other value leaves the field null and reads nothing more.
			if (m_dataIsNull == 0)
			{
				m_data = new TypeDefine.FriendInfo();
				m_data.Deserialize(ref reader);
			}
			else
			{
				m_data = null;
			}
			
			
		}
		public PKT_GS_C_INVITE_ACCEPT_FRIEND(ref ContentReader reader)
		{
			this = new PKT_GS_C_INVITE_ACCEPT_FRIEND();
			
			byte m_dataIsNull; reader.Read(out m_dataIsNull);
			if (m_dataIsNull == 0)
			{
				m_data = new TypeDefine.FriendInfo();
				m_data.Deserialize(ref reader);
			}
			else
			{
				m_data = null;
			}
			
			
		}

		public void Serialize(ref PacketWriter writer)
		{
			if (null != m_data)
			{
				byte m_dataIsNull = 0; writer.Write(m_dataIsNull);
				m_data.Serialize(ref writer);
			}
			else
			{
				// A null m_data takes one byte, 1, and writes no FriendInfo body.
				byte m_dataIsNull = 1; writer.Write(m_dataIsNull);
			}
			
		}
		public void Serialize(ref ContentWriter writer)
		{
			if (null != m_data)
			{
				byte m_dataIsNull = 0; writer.Write(m_dataIsNull);
				m_data.Serialize(ref writer);
			}
			else
			{
				byte m_dataIsNull = 1; writer.Write(m_dataIsNull);
			}
			
		}
	}
}
