/*
 * Sends purchase data and its signature to the server for checking and reports the outcome through
 * an optional callback. Both strings are kept from construction until Run. Run packs them, with
 * TaskId, into the nested send struct for m_session.Send. Execute accepts only a
 * GS_C_VERIFY_GOOGLE_BILLING reply, logs it when a packet logger exists, and passes it to the
 * handler, which turns the result into a CGS_Status_Info. Timeout reports TIMEOUT_STATUS.
 */
using CGS_Packet;
using System;
using TalnoLia;
namespace CGS_Packet
{
    public class TSK_C_GS_VERIFY_GOOGLE_BILLING : TransactionTask
    {
        private Action<CGS_Status_Info, PKT_GS_C_VERIFY_GOOGLE_BILLING> m_callback;
        /// <summary>
        /// Neither this string nor m_signature is checked for null or empty; both are stored and
        /// sent as given.
        /// </summary>
        private string m_purchaseData;
        private string m_signature;
        private struct SND_C_GS_VERIFY_GOOGLE_BILLING : ISND
        {
            public PKT_C_GS_VERIFY_GOOGLE_BILLING m_pkt;
            public SND_C_GS_VERIFY_GOOGLE_BILLING(int taskId
            , string purchaseData
            , string signature
            )
            {
                // Passing by ref hands the packet constructor this struct constructor's own
                // parameter copies. Anything it reassigns does not reach the task's fields.
                m_pkt = new PKT_C_GS_VERIFY_GOOGLE_BILLING(ref taskId
                , ref purchaseData
                , ref signature
                );
            }
            public ushort GetProtocol() { return (ushort)TypeDefine.PROTOCOL.C_GS_VERIFY_GOOGLE_BILLING; }
            public IPKT GetPkt() { return m_pkt; }
            public byte GetCipher() { return (byte)PKT_CIPHER.NO_CIPHER; }
            public void RPC(ref PacketWriter writer)
            {
                // m_option is zeroed and then given TASK_PKT, so no earlier flags stay in the
                // header before the protocol and body are written.
                writer.ContentHeader.m_option = 0;
                
                {
                    writer.ContentHeader.m_option |= (ushort)TypeDefine.PKT_OPTION.TASK_PKT;
                }
                writer.ContentHeader.m_protocol = (ushort)TypeDefine.PROTOCOL.C_GS_VERIFY_GOOGLE_BILLING;
                m_pkt.Serialize(ref writer);
            }
        }

        public TSK_C_GS_VERIFY_GOOGLE_BILLING(string purchaseData
            , string signature
            , Action<CGS_Status_Info, PKT_GS_C_VERIFY_GOOGLE_BILLING> callback = null)
            : base(10000L)
        {
            m_callback = callback;
            m_purchaseData = purchaseData;
            m_signature = signature;
        }

        public override void Run()
        {
            // The purchase data comes before the signature, matching the packet constructor's
            // parameter order; swapping them would send each string in the other's field.
            m_session.Send(new SND_C_GS_VERIFY_GOOGLE_BILLING(TaskId
                , m_purchaseData
                , m_signature
                ));

        }

        public override void Timeout()
        {
            // The reply passed here is a blank PKT_GS_C_VERIFY_GOOGLE_BILLING, so callers should
            // rely on the status, not its fields.
            if (m_callback != null) m_callback(CGS_Status_Info.TIMEOUT_STATUS, new PKT_GS_C_VERIFY_GOOGLE_BILLING());
        }

        public override ETransactionResult Execute(ushort protocol, ref PacketReader reader)
        {
            if (protocol == (ushort)TypeDefine.PROTOCOL.GS_C_VERIFY_GOOGLE_BILLING)
            {
                PKT_GS_C_VERIFY_GOOGLE_BILLING pkt = new PKT_GS_C_VERIFY_GOOGLE_BILLING(ref reader);

                if (Global.PacketLogger != null) Global.PacketLogger.Receive(m_session, protocol, m_session.ConvertProtocol(protocol), pkt);

                return HANDLE_GS_C_VERIFY_GOOGLE_BILLING(ref pkt);
            }
            // Any other protocol returns ER_Progress and leaves the reader unread.
            return ETransactionResult.ER_Progress;
        }

        public ETransactionResult HANDLE_GS_C_VERIFY_GOOGLE_BILLING(ref PKT_GS_C_VERIFY_GOOGLE_BILLING pkt)
        {
            // Enum.Parse converts the text of m_result into CGS_Status_Info. A name outside that
            // enum throws, so neither the callback nor ER_Done is reached.
            if (m_callback != null) m_callback((CGS_Status_Info)Enum.Parse(typeof(CGS_Status_Info), pkt.m_result.ToString()), pkt);
            
            return ETransactionResult.ER_Done;
        }
    }
}
