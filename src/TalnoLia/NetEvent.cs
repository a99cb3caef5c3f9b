namespace TalnoLia
{
    /// <summary>
    /// A socket event queued by the socket threads and handled by Session.ProcessEvent.
    /// </summary>
    public abstract class NetEvent
    {
        public ENetEventType Type { get; private set; }

        protected NetEvent(ENetEventType type)
        {
            Type = type;
        }
    }

    public class ConnectEvent : NetEvent
    {
        public bool m_result;

        public ConnectEvent(bool result) : base(ENetEventType.NE_Connected)
        {
            m_result = result;
        }
    }

    public class CloseEvent : NetEvent
    {
        public CloseEvent() : base(ENetEventType.NE_Closed) { }
    }

    /// <summary>
    /// Holds one reference on the message's buffers, released after it is handled.
    /// </summary>
    public class RecvEvent : NetEvent
    {
        public RecvPacketMessage m_packetMessage;

        public RecvEvent(RecvPacketMessage packetMessage) : base(ENetEventType.NE_Recv)
        {
            m_packetMessage = packetMessage;
        }
    }
}
