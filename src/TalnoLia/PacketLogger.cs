namespace TalnoLia
{
    /// <summary>
    /// Packet history logger set in Global.PacketLogger. Session.Send reports each packet sent and
    /// the receivers report each packet read, after it is decoded and before its handler runs.
    /// </summary>
    public abstract class PacketLogger
    {
        public abstract bool IsPrintable(SessionObject session, ushort protocolNumber, string protocol);
        public abstract void Receive(SessionObject session, ushort protocolNumber, string protocol, IPKT pkt);
        public abstract void Send(SessionObject session, ushort protocolNumber, string protocol, ref IPKT pkt);
    }
}
