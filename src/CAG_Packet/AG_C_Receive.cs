/*
 * Does the same dispatch as the global receiver, but bound to an AG_C_ReceiveHandle: Invoke
 * accepts only 5001 and 5002, parses the packet from the PacketReader, logs it through
 * Global.PacketLogger if set, then calls the handler method for that protocol. The owner session
 * serves only as the logging source and for ConvertProtocol.
 */
using TalnoLia;


namespace CAG_Packet
{
	public class AG_C_Receive
	{
		private SessionObject m_owner;
		private AG_C_ReceiveHandle m_receiver;

		public AG_C_Receive (AG_C_ReceiveHandle receiver, SessionObject owner)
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
			// A false return means no case here claims the number and no bytes were consumed.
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

			// The packet is parsed before logging, so a failing parse reaches neither the logger
			// nor the handler.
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
	} // AG_C_Receive	
} // CAG_Packet
