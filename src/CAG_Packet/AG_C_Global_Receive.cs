/*
 * Dispatches two incoming protocol numbers, 5001 and 5002, to an AG_C_Global_ReceiveHandle. Invoke
 * first checks IsExist. A per-protocol method then builds the packet struct from the PacketReader,
 * passes it to Global.PacketLogger when one is set, and only then calls the handler. The
 * SessionObject given at construction is used only for that logging.
 */
using TalnoLia;


namespace CAG_Packet
{
	public class AG_C_Global_Receive
	{
		private SessionObject m_owner;
		private AG_C_Global_ReceiveHandle m_receiver;

		public AG_C_Global_Receive (AG_C_Global_ReceiveHandle receiver, SessionObject owner)
		{
			m_receiver = receiver;
			m_owner = owner;
		}

		public bool IsExist(ushort protocol)
		{
			switch(protocol)
			{
				case 5001:
				return true;
				case 5002:
				return true;
			}
			return false;
		}

		public bool Invoke(ushort protocol, PacketReader pr)
		{
			// Unknown numbers return false before anything is read, so the reader is left
			// untouched.
			if (!IsExist(protocol)) return false;
			switch(protocol)
			{
				case 5001:
					Deserialize_AG_C_KEEP_ALIVE(protocol, pr); 
					break;
				case 5002:
					Deserialize_AG_C_SESSION_KICKED(protocol, pr); 
					break;
			}

			return true;
		}

		private void Deserialize_AG_C_KEEP_ALIVE(ushort protocol, PacketReader reader)
		{
			PKT_AG_C_KEEP_ALIVE pkt = new PKT_AG_C_KEEP_ALIVE(ref reader);

			if(Global.PacketLogger != null)
			{
				Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), pkt);
			}
			m_receiver.Handle_AG_C_KEEP_ALIVE(pkt);
		}

		private void Deserialize_AG_C_SESSION_KICKED(ushort protocol, PacketReader reader)
		{
			PKT_AG_C_SESSION_KICKED pkt = new PKT_AG_C_SESSION_KICKED(ref reader);

			if(Global.PacketLogger != null)
			{
				Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), pkt);
			}
			m_receiver.Handle_AG_C_SESSION_KICKED(pkt);
		}
	} // AG_C_Global_Receive	
} // CAG_Packet
