/*
 * Packet logger whose filter rejects every packet, so its Receive and Send overrides return at
 * once and never touch the packet.
 */
using UnityEngine;
using TalnoLia;

public class BS_PacketLogger : PacketLogger {
	public override bool IsPrintable( SessionObject session, ushort protocolNumber, string protocol)
	{
		return false;
	}

	public override void Receive( SessionObject session, ushort protocolNumber, string protocol, IPKT pkt)
	{
		if( IsPrintable(session, protocolNumber, protocol) == false )
			return;
	}

	public override void Send( SessionObject session, ushort protocolNumber, string protocol, ref IPKT pkt)
	{
		if( IsPrintable(session, protocolNumber, protocol) == false )
			return;
	}
}
