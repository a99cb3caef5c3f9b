/*
 * Wraps payload structs into sendable messages through TalnoLia.ISND. Each message pairs a payload
 * with a fixed protocol number and a cipher byte of 0. RPC stamps the content header with that
 * option and protocol before serializing the payload into the writer.
 */
namespace CGS_Packet
{
	// Packet + snd
    public struct SND_C_GS_PING : TalnoLia.ISND
    {
        public PKT_C_GS_PING m_pkt;

        public SND_C_GS_PING(long value)
        {
            m_pkt = new PKT_C_GS_PING(ref value);
        }
        public SND_C_GS_PING(ref TalnoLia.PacketReader reader)
		{
			m_pkt = new PKT_C_GS_PING(ref reader);
		}
		public SND_C_GS_PING(ref TalnoLia.ContentReader reader)
		{
			m_pkt = new PKT_C_GS_PING(ref reader);
		}
		public ushort GetProtocol()
        {
			// Must equal the protocol set in RPC below; the two are kept as separate literals.
			return 10001;
		}
		public TalnoLia.IPKT GetPkt()
		{
			return (TalnoLia.IPKT)m_pkt;
		}
		public byte GetCipher()
		{
			return 0;
		}
		public void RPC(ref TalnoLia.PacketWriter writer)
		{
			// The header option and protocol are set before the payload is written.
			writer.ContentHeader.m_option = 0x00;
			writer.ContentHeader.m_protocol = 10001;
			m_pkt.Serialize(ref writer);
		}
    }

    public struct SND_C_GS_BE_INVITED_GROUP : TalnoLia.ISND
    {
        public PKT_C_GS_BE_INVITED_GROUP m_pkt;

        public SND_C_GS_BE_INVITED_GROUP(bool isAccept, long invitePlayerID)
        {
            m_pkt = new PKT_C_GS_BE_INVITED_GROUP(ref isAccept, ref invitePlayerID);
        }
        public SND_C_GS_BE_INVITED_GROUP(ref TalnoLia.PacketReader reader)
        {
            m_pkt = new PKT_C_GS_BE_INVITED_GROUP(ref reader);
        }
        public SND_C_GS_BE_INVITED_GROUP(ref TalnoLia.ContentReader reader)
        {
            m_pkt = new PKT_C_GS_BE_INVITED_GROUP(ref reader);
        }
        public ushort GetProtocol()
        {
            // Must match the protocol written in RPC, 10115.
            return 10115;
        }
        public TalnoLia.IPKT GetPkt()
        {
            return (TalnoLia.IPKT)m_pkt;
        }
        public byte GetCipher()
        {
            // Returns 0, the same cipher value the ping message uses.
            return 0;
        }
        public void RPC(ref TalnoLia.PacketWriter writer)
        {
            writer.ContentHeader.m_option = 0x00;
            writer.ContentHeader.m_protocol = 10115;
            m_pkt.Serialize(ref writer);
        }
    }

}
