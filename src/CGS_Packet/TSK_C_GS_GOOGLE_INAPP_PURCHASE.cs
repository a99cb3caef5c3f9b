/*
 * Sends a purchase request for a SHOP_CODE and reports the server's reply through an optional
 * callback. The code is kept from construction until Run. Run wraps it with TaskId in the nested
 * send struct for m_session.Send. Execute reads only a GS_C_GOOGLE_INAPP_PURCHASE reply, logs it
 * if a packet logger is set, and hands it to the handler, which turns the reply's result into a
 * CGS_Status_Info. Timeout reports TIMEOUT_STATUS with an empty reply.
 */
using CGS_Packet;
using System;
using TalnoLia;
namespace CGS_Packet
{
    public class TSK_C_GS_GOOGLE_INAPP_PURCHASE : TransactionTask
    {
        private Action<CGS_Status_Info, PKT_GS_C_GOOGLE_INAPP_PURCHASE> m_callback;
        /// <summary>
        /// Whatever SHOP_CODE the caller gives is kept unchecked and sent as is in Run.
        /// </summary>
        private TypeDefine.SHOP_CODE m_code;
        /// <summary>
        /// Holds a PKT_C_GS_GOOGLE_INAPP_PURCHASE built from taskId and code. It names
        /// C_GS_GOOGLE_INAPP_PURCHASE both in GetProtocol and in the header RPC writes.
        /// </summary>
        private struct SND_C_GS_GOOGLE_INAPP_PURCHASE : ISND
        {
            public PKT_C_GS_GOOGLE_INAPP_PURCHASE m_pkt;
            public SND_C_GS_GOOGLE_INAPP_PURCHASE(int taskId
            , TypeDefine.SHOP_CODE code
            )
            {
                m_pkt = new PKT_C_GS_GOOGLE_INAPP_PURCHASE(ref taskId
                , ref code
                );
            }
            public ushort GetProtocol() { return (ushort)TypeDefine.PROTOCOL.C_GS_GOOGLE_INAPP_PURCHASE; }
            public IPKT GetPkt() { return m_pkt; }
            public byte GetCipher() { return (byte)PKT_CIPHER.NO_CIPHER; }
            public void RPC(ref PacketWriter writer)
            {
                // The zero assignment wipes any earlier option bits in the writer's header.
                // TASK_PKT is then the only flag present when the body is serialized.
                writer.ContentHeader.m_option = 0;
                
                {
                    writer.ContentHeader.m_option |= (ushort)TypeDefine.PKT_OPTION.TASK_PKT;
                }
                writer.ContentHeader.m_protocol = (ushort)TypeDefine.PROTOCOL.C_GS_GOOGLE_INAPP_PURCHASE;
                m_pkt.Serialize(ref writer);
            }
        }

        public TSK_C_GS_GOOGLE_INAPP_PURCHASE(TypeDefine.SHOP_CODE code
            , Action<CGS_Status_Info, PKT_GS_C_GOOGLE_INAPP_PURCHASE> callback = null)
            : base(10000L)
        {
            m_callback = callback;
            m_code = code;
        }

        public override void Run()
        {
            m_session.Send(new SND_C_GS_GOOGLE_INAPP_PURCHASE(TaskId
                , m_code
                ));

        }

        public override void Timeout()
        {
            // A default-built reply is passed because none was received, so its fields hold no
            // server result.
            if (m_callback != null) m_callback(CGS_Status_Info.TIMEOUT_STATUS, new PKT_GS_C_GOOGLE_INAPP_PURCHASE());
        }

        public override ETransactionResult Execute(ushort protocol, ref PacketReader reader)
        {
            if (protocol == (ushort)TypeDefine.PROTOCOL.GS_C_GOOGLE_INAPP_PURCHASE)
            {
                PKT_GS_C_GOOGLE_INAPP_PURCHASE pkt = new PKT_GS_C_GOOGLE_INAPP_PURCHASE(ref reader);

                if (Global.PacketLogger != null) Global.PacketLogger.Receive(m_session, protocol, m_session.ConvertProtocol(protocol), pkt);

                return HANDLE_GS_C_GOOGLE_INAPP_PURCHASE(ref pkt);
            }
            // Any other incoming protocol is not parsed and returns ER_Progress.
            return ETransactionResult.ER_Progress;
        }

        public ETransactionResult HANDLE_GS_C_GOOGLE_INAPP_PURCHASE(ref PKT_GS_C_GOOGLE_INAPP_PURCHASE pkt)
        {
            // The reply's m_result is parsed by name into CGS_Status_Info. A name that does not
            // exist there makes Enum.Parse throw, so the callback is not called and ER_Done is not
            // returned. With no callback, the reply is parsed and dropped.
            if (m_callback != null) m_callback((CGS_Status_Info)Enum.Parse(typeof(CGS_Status_Info), pkt.m_result.ToString()), pkt);
            
            return ETransactionResult.ER_Done;
        }
    }
}
