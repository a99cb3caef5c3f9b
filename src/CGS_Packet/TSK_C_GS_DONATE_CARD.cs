/*
 * Sends a donation of a number of items against a request and reports the server's answer. The
 * request id, item code and count are kept from construction until Run. Run packs them, with
 * TaskId, into the nested send struct for m_session.Send. Execute reads only a GS_C_DONATE_CARD
 * reply, optionally logs it, and lets HANDLE_GS_C_DONATE_CARD build the status passed with the
 * reply to the callback. Timeout calls the same callback with TIMEOUT_STATUS.
 */
using CGS_Packet;
using System;
using TalnoLia;
namespace CGS_Packet
{
    public class TSK_C_GS_DONATE_CARD : TransactionTask
    {
        private Action<CGS_Status_Info, PKT_GS_C_DONATE_CARD> m_callback;
        private long m_requestID;
        private TypeDefine.ITEM_CODE m_itemID;
        private int m_donationCount;
        /// <summary>
        /// The values given to the constructor become one PKT_C_GS_DONATE_CARD. The session reads
        /// back its protocol and body through the ISND members and writes it through RPC.
        /// </summary>
        private struct SND_C_GS_DONATE_CARD : ISND
        {
            public PKT_C_GS_DONATE_CARD m_pkt;
            public SND_C_GS_DONATE_CARD(int taskId
            , long requestID
            , TypeDefine.ITEM_CODE itemID
            , int donationCount
            )
            {
                m_pkt = new PKT_C_GS_DONATE_CARD(ref taskId
                , ref requestID
                , ref itemID
                , ref donationCount
                );
            }
            public ushort GetProtocol() { return (ushort)TypeDefine.PROTOCOL.C_GS_DONATE_CARD; }
            public IPKT GetPkt() { return m_pkt; }
            public byte GetCipher() { return (byte)PKT_CIPHER.NO_CIPHER; }
            public void RPC(ref PacketWriter writer)
            {
                // The option word is zeroed and then given the TASK_PKT bit, so the header carries
                // exactly that flag whatever the writer held before.
                writer.ContentHeader.m_option = 0;
                
                {
                    writer.ContentHeader.m_option |= (ushort)TypeDefine.PKT_OPTION.TASK_PKT;
                }
                writer.ContentHeader.m_protocol = (ushort)TypeDefine.PROTOCOL.C_GS_DONATE_CARD;
                m_pkt.Serialize(ref writer);
            }
        }

        /// <summary>
        /// No range check is made here: a zero or negative donationCount, or any requestID, is
        /// stored and later sent exactly as given.
        /// </summary>
        public TSK_C_GS_DONATE_CARD(long requestID
            , TypeDefine.ITEM_CODE itemID
            , int donationCount
            , Action<CGS_Status_Info, PKT_GS_C_DONATE_CARD> callback = null)
            : base(10000L)
        {
            m_callback = callback;
            m_requestID = requestID;
            m_itemID = itemID;
            m_donationCount = donationCount;
        }

        public override void Run()
        {
            // The arguments follow the packet constructor's order: request id, item code, count.
            // Reordering them would send values in the wrong fields.
            m_session.Send(new SND_C_GS_DONATE_CARD(TaskId
                , m_requestID
                , m_itemID
                , m_donationCount
                ));

        }

        public override void Timeout()
        {
            // The reply argument is an empty packet, not server data, so the callback should
            // branch on the status first.
            if (m_callback != null) m_callback(CGS_Status_Info.TIMEOUT_STATUS, new PKT_GS_C_DONATE_CARD());
        }

        public override ETransactionResult Execute(ushort protocol, ref PacketReader reader)
        {
            if (protocol == (ushort)TypeDefine.PROTOCOL.GS_C_DONATE_CARD)
            {
                PKT_GS_C_DONATE_CARD pkt = new PKT_GS_C_DONATE_CARD(ref reader);

                if (Global.PacketLogger != null) Global.PacketLogger.Receive(m_session, protocol, m_session.ConvertProtocol(protocol), pkt);

                return HANDLE_GS_C_DONATE_CARD(ref pkt);
            }
            // Any protocol other than GS_C_DONATE_CARD returns ER_Progress without reading a
            // packet.
            return ETransactionResult.ER_Progress;
        }

        public ETransactionResult HANDLE_GS_C_DONATE_CARD(ref PKT_GS_C_DONATE_CARD pkt)
        {
            // The result is matched to CGS_Status_Info by its string form. A name missing from
            // that enum makes Enum.Parse throw before ER_Done is returned, and the callback is
            // skipped when null.
            if (m_callback != null) m_callback((CGS_Status_Info)Enum.Parse(typeof(CGS_Status_Info), pkt.m_result.ToString()), pkt);
            
            return ETransactionResult.ER_Done;
        }
    }
}
