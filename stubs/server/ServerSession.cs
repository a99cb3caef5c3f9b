// Stands in for the game's servers (agent, game and host server on one loopback port): the
// server side of one client connection.
using System;
using TalnoLia;

namespace Server
{
    /// <summary>
    /// One client connection, read and written with the project's own TalnoLia session code. The
    /// client's requests start with a 4-byte sequence number (CAG_Session.InitializePacket), then
    /// the request body; the answers carry the body alone. Frames the client sends with cipher 1
    /// are ARC4 with the key handed out in the version check answer.
    /// </summary>
    public class ServerSession : Session
    {
        volatile Arc4 m_decryptModule;

        public ServerHost Host { get; private set; }

        /// <summary>
        /// The account that logged in on this connection (token login), or null.
        /// </summary>
        public Account Account { get; set; }

        public State State { get { return Host.State; } }

        public ServerSession(ServerHost host)
        {
            Host = host;
        }

        /// <summary>
        /// The key the client's CAG_Session.InitializeCipher gets after decrypting the version
        /// check answer; the client encrypts its cipher-1 frames with it from then on.
        /// </summary>
        public void SetCipherKey(string hexKey)
        {
            m_decryptModule = new Arc4(hexKey);
        }

        protected override void DecryptPacket(byte cipher, byte[] buffer, int offset, int length)
        {
            Arc4 module = m_decryptModule;
            if (cipher == Definition.ARC4_CIPHER && module != null)
            {
                module.Decrypt(buffer, buffer, offset, length);
            }
        }

        protected override void OnRecvMessage(RecvPacketMessage message)
        {
            Host.Dispatcher.Dispatch(this, message);
        }

        public override string ConvertProtocol(ushort protocol)
        {
            return Dispatcher.ProtocolName(protocol);
        }

        public override void SendKeepAlive() { }

        /// <summary>
        /// Answers a transaction request (the packet's m_taskId must be the request's).
        /// </summary>
        public bool Reply(Enum protocol, IPKT pkt)
        {
            return Send(Convert.ToUInt16(protocol), Definition.CONTENT_HEADER_OPTION_TRANSACTION_TASK, pkt);
        }

        /// <summary>
        /// Sends a message the client's receivers dispatch by protocol (no transaction).
        /// </summary>
        public bool Push(Enum protocol, IPKT pkt)
        {
            return Send(Convert.ToUInt16(protocol), Definition.CONTENT_HEADER_OPTION_NORMAL, pkt);
        }

        public bool Send(ushort protocol, ushort option, IPKT pkt)
        {
            PacketWriter writer = new PacketWriter(Definition.NOT_ENCRYPT);
            try
            {
                writer.ContentHeader.m_protocol = protocol;
                writer.ContentHeader.m_option = option;
                pkt.Serialize(ref writer);
                writer.PostBuild();
                return PostSend(writer.GetPacketMessage());
            }
            catch (Exception)
            {
                writer.GetPacketMessage().RelRef();
                throw;
            }
        }
    }
}
