/*
 * Sends one request carrying a SHOP_CODE over the task's session and turns the matching reply into
 * a status for an optional callback. Run builds the nested send struct from TaskId and the stored
 * code and hands it to m_session.Send. Execute reacts only to the GS_C_BUY_SHOP protocol: it reads
 * the reply, logs it when a packet logger is set, and passes it to HANDLE_GS_C_BUY_SHOP. Timeout
 * reports TIMEOUT_STATUS instead of a server result.
 */
using CGS_Packet;
using System;
using TalnoLia;
namespace CGS_Packet
{
    public class TSK_C_GS_BUY_SHOP : TransactionTask
    {
        private Action<CGS_Status_Info, PKT_GS_C_BUY_SHOP> m_callback;
        private TypeDefine.SHOP_CODE m_code;
        /// <summary>
        /// Lets the session ask for the protocol, body and cipher of the outgoing packet and have
        /// it write itself through RPC. This one is sent with NO_CIPHER.
        /// </summary>
        private struct SND_C_GS_BUY_SHOP : ISND
        {
            public PKT_C_GS_BUY_SHOP m_pkt;
            public SND_C_GS_BUY_SHOP(int taskId
            , TypeDefine.SHOP_CODE code
            )
            {
                m_pkt = new PKT_C_GS_BUY_SHOP(ref taskId
                , ref code
                );
            }
            public ushort GetProtocol() { return (ushort)TypeDefine.PROTOCOL.C_GS_BUY_SHOP; }
            public IPKT GetPkt() { return m_pkt; }
            public byte GetCipher() { return (byte)PKT_CIPHER.NO_CIPHER; }
            public void RPC(ref PacketWriter writer)
            {
                // The option field is cleared first so that only the TASK_PKT flag set below is
                // carried. The protocol is then set before Serialize writes the body.
                writer.ContentHeader.m_option = 0;
                
                {
                    writer.ContentHeader.m_option |= (ushort)TypeDefine.PKT_OPTION.TASK_PKT;
                }
                writer.ContentHeader.m_protocol = (ushort)TypeDefine.PROTOCOL.C_GS_BUY_SHOP;
                m_pkt.Serialize(ref writer);
            }
        }

        public TSK_C_GS_BUY_SHOP(TypeDefine.SHOP_CODE code
            , Action<CGS_Status_Info, PKT_GS_C_BUY_SHOP> callback = null)
            : base(10000L)
        {
            m_callback = callback;
            m_code = code;
        }

        public override void Run()
        {
            m_session.Send(new SND_C_GS_BUY_SHOP(TaskId
                , m_code
                ));

        }

        public override void Timeout()
        {
            // The packet handed over is freshly constructed, not read from the wire, so a callback
            // must check the status before trusting its fields.
            if (m_callback != null) m_callback(CGS_Status_Info.TIMEOUT_STATUS, new PKT_GS_C_BUY_SHOP());
        }

        public override ETransactionResult Execute(ushort protocol, ref PacketReader reader)
        {
            if (protocol == (ushort)TypeDefine.PROTOCOL.GS_C_BUY_SHOP)
            {
                PKT_GS_C_BUY_SHOP pkt = new PKT_GS_C_BUY_SHOP(ref reader);

                if (Global.PacketLogger != null) Global.PacketLogger.Receive(m_session, protocol, m_session.ConvertProtocol(protocol), pkt);

                return HANDLE_GS_C_BUY_SHOP(ref pkt);
            }
            // Any other protocol is left unread and answered with ER_Progress rather than ER_Done.
            return ETransactionResult.ER_Progress;
        }

        public ETransactionResult HANDLE_GS_C_BUY_SHOP(ref PKT_GS_C_BUY_SHOP pkt)
        {
            // Enum.Parse maps the result by its text, so a name with no matching CGS_Status_Info
            // member throws before the callback runs and before ER_Done is returned. With a null
            // callback the reply is dropped, but ER_Done is still returned.
            if (m_callback != null) m_callback((CGS_Status_Info)Enum.Parse(typeof(CGS_Status_Info), pkt.m_result.ToString()), pkt);
            
            return ETransactionResult.ER_Done;
        }
    }
}
