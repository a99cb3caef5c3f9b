/*
 * Asks the server for its time and passes the answer, with a status, to an optional callback. Run
 * sends a nested struct holding only TaskId. Execute parses a reply only when the protocol is
 * GS_C_GET_SERVER_TIME, logs it when a logger is set, and hands it to HANDLE_GS_C_GET_SERVER_TIME,
 * which ends the task with ER_Done. Timeout calls back with TIMEOUT_STATUS instead.
 */
using CGS_Packet;
using System;
using TalnoLia;
namespace CGS_Packet
{
    public class TSK_C_GS_GET_SERVER_TIME : TransactionTask
    {
        private Action<CGS_Status_Info, PKT_GS_C_GET_SERVER_TIME> m_callback;
        /// <summary>
        /// The single field m_pkt is filled from taskId. The session uses GetProtocol, GetPkt and
        /// GetCipher to describe it and RPC to write it.
        /// </summary>
        private struct SND_C_GS_GET_SERVER_TIME : ISND
        {
            public PKT_C_GS_GET_SERVER_TIME m_pkt;
            public SND_C_GS_GET_SERVER_TIME(int taskId)
            {
                m_pkt = new PKT_C_GS_GET_SERVER_TIME(ref taskId);
            }
            public ushort GetProtocol() { return (ushort)TypeDefine.PROTOCOL.C_GS_GET_SERVER_TIME; }
            public IPKT GetPkt() { return m_pkt; }
            public byte GetCipher() { return (byte)PKT_CIPHER.NO_CIPHER; }
            public void RPC(ref PacketWriter writer)
            {
                // m_option is reset so that only TASK_PKT ends up set. The protocol number is
                // written before Serialize adds the body.
                writer.ContentHeader.m_option = 0;
                
                {
                    writer.ContentHeader.m_option |= (ushort)TypeDefine.PKT_OPTION.TASK_PKT;
                }
                writer.ContentHeader.m_protocol = (ushort)TypeDefine.PROTOCOL.C_GS_GET_SERVER_TIME;
                m_pkt.Serialize(ref writer);
            }
        }

        public TSK_C_GS_GET_SERVER_TIME(Action<CGS_Status_Info, PKT_GS_C_GET_SERVER_TIME> callback = null)
            : base(10000L)
        {
            m_callback = callback;
        }

        public override void Run()
        {
            m_session.Send(new SND_C_GS_GET_SERVER_TIME(TaskId));

        }

        public override void Timeout()
        {
            // The time packet given on timeout is freshly constructed and carries no value from
            // the server.
            if (m_callback != null) m_callback(CGS_Status_Info.TIMEOUT_STATUS, new PKT_GS_C_GET_SERVER_TIME());
        }

        public override ETransactionResult Execute(ushort protocol, ref PacketReader reader)
        {
            if (protocol == (ushort)TypeDefine.PROTOCOL.GS_C_GET_SERVER_TIME)
            {
                PKT_GS_C_GET_SERVER_TIME pkt = new PKT_GS_C_GET_SERVER_TIME(ref reader);

                if (Global.PacketLogger != null) Global.PacketLogger.Receive(m_session, protocol, m_session.ConvertProtocol(protocol), pkt);

                return HANDLE_GS_C_GET_SERVER_TIME(ref pkt);
            }
            // Other protocols do not complete this task and return ER_Progress unread.
            return ETransactionResult.ER_Progress;
        }

        public ETransactionResult HANDLE_GS_C_GET_SERVER_TIME(ref PKT_GS_C_GET_SERVER_TIME pkt)
        {
            // Enum.Parse maps the text of m_result onto CGS_Status_Info. A text that is no member
            // name throws ArgumentException, skipping the callback and the ER_Done return.
            if (m_callback != null) m_callback((CGS_Status_Info)Enum.Parse(typeof(CGS_Status_Info), pkt.m_result.ToString()), pkt);
            
            return ETransactionResult.ER_Done;
        }
    }
}
