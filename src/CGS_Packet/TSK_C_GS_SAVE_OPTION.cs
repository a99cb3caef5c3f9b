/*
 * Sends a single int option value to the server and waits for the matching response. Run builds
 * the nested SND struct from TaskId and the stored value. SND's RPC sets the REQUEST_TASK option
 * and request protocol in the header, then serializes the body. Execute parses only the response
 * protocol, logs it when a PacketLogger is set and passes it to the handler, which calls the
 * optional callback with the parsed status and ends the task. Timeout reports TIMEOUT_STATUS with
 * a default-constructed response.
 */
using System;

namespace CGS_Packet
{
    // SAVE_OPTION
    public class TSK_C_GS_SAVE_OPTION : TalnoLia.TransactionTask
    {
        /// <summary>
        /// Null is allowed; the task then completes without notifying anyone.
        /// </summary>
        Action<CGS_Status_Info, PKT_GS_C_SAVE_OPTION> m_callback;

        int m_option;

        public TSK_C_GS_SAVE_OPTION(
            int option,
            Action<CGS_Status_Info, PKT_GS_C_SAVE_OPTION> callback = null)
            : base(10000)
        {
            m_callback = callback;
            m_option = option;
        }
        public override void Run()
        {
            m_session.Send(new SND_C_GS_SAVE_OPTION(TaskId, m_option));
        }

        public override void Timeout()
        {
            if (m_callback != null)
                m_callback(CGS_Status_Info.TIMEOUT_STATUS, new PKT_GS_C_SAVE_OPTION());
        }

        public override TalnoLia.ETransactionResult Execute(ushort protocol, ref TalnoLia.PacketReader reader)
        {
            // Unrelated protocols return ER_Progress, leaving the task open.
            if (protocol == (ushort)EProtocol.ID_GS_C_SAVE_OPTION)
            {
                PKT_GS_C_SAVE_OPTION pkt = new PKT_GS_C_SAVE_OPTION(ref reader);
                if (TalnoLia.Global.PacketLogger != null)
                    TalnoLia.Global.PacketLogger.Receive(m_session, protocol, m_session.ConvertProtocol(protocol), pkt);
                return HANDLE_GS_C_SAVE_OPTION(ref pkt);
            }

            return TalnoLia.ETransactionResult.ER_Progress;
        }

        public TalnoLia.ETransactionResult HANDLE_GS_C_SAVE_OPTION(ref PKT_GS_C_SAVE_OPTION pkt)
        {
            // A result whose text is not a CGS_Status_Info name or a number makes Enum.Parse throw
            // here.
            if (m_callback != null)
                m_callback((CGS_Status_Info)Enum.Parse(typeof(CGS_Status_Info), pkt.m_result.ToString()), pkt);

            return TalnoLia.ETransactionResult.ER_Done;
        }


        private struct SND_C_GS_SAVE_OPTION : TalnoLia.ISND
        {
            public PKT_C_GS_SAVE_OPTION m_pkt;

            public SND_C_GS_SAVE_OPTION(int taskId, int option)
            {
                m_pkt = new PKT_C_GS_SAVE_OPTION(ref taskId, ref option);
            }
            public ushort GetProtocol()
            {
                return (ushort)EProtocol.ID_C_GS_SAVE_OPTION;
            }

            public TalnoLia.IPKT GetPkt()
            {
                return m_pkt;
            }

            public byte GetCipher()
            {
                return (byte)TalnoLia.Global.PACKET_CIPHER_LEVEL.NONE;
            }

            /// <summary>
            /// The option byte is reset before REQUEST_TASK is added, so no earlier option value
            /// survives into this request.
            /// </summary>
            public void RPC(ref TalnoLia.PacketWriter writer)
            {
                writer.ContentHeader.m_option = (byte)TalnoLia.PACKET_OPTION.NONE;
                writer.ContentHeader.m_option |= (byte)TalnoLia.PACKET_OPTION.REQUEST_TASK;
                writer.ContentHeader.m_protocol = (ushort)EProtocol.ID_C_GS_SAVE_OPTION;
                m_pkt.Serialize(ref writer);
            }
        }
    }
}
