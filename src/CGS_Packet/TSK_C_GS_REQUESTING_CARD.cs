/*
 * Sends a card request for one item code and reports the server's answer through an optional
 * callback. The constructor stores the code. Run builds the nested send struct from TaskId and
 * that code and sends it on m_session. Execute decodes only a GS_C_REQUESTING_CARD reply, logs it
 * when Global.PacketLogger is set, and passes it to the handler. The handler converts the result
 * to a CGS_Status_Info and ends with ER_Done. Timeout reports TIMEOUT_STATUS.
 */
using CGS_Packet;
using System;
using TalnoLia;
namespace CGS_Packet
{
    public class TSK_C_GS_REQUESTING_CARD : TransactionTask
    {
        private Action<CGS_Status_Info, PKT_GS_C_REQUESTING_CARD> m_callback;
        /// <summary>
        /// The item code is sent exactly as the caller gave it; no check is made here.
        /// </summary>
        private TypeDefine.ITEM_CODE m_itemCode;
        /// <summary>
        /// Builds the PKT_C_GS_REQUESTING_CARD once from taskId and itemCode. The session then
        /// reads it through the ISND members and writes it with RPC.
        /// </summary>
        private struct SND_C_GS_REQUESTING_CARD : ISND
        {
            public PKT_C_GS_REQUESTING_CARD m_pkt;
            public SND_C_GS_REQUESTING_CARD(int taskId
            , TypeDefine.ITEM_CODE itemCode
            )
            {
                m_pkt = new PKT_C_GS_REQUESTING_CARD(ref taskId
                , ref itemCode
                );
            }
            public ushort GetProtocol() { return (ushort)TypeDefine.PROTOCOL.C_GS_REQUESTING_CARD; }
            public IPKT GetPkt() { return m_pkt; }
            public byte GetCipher() { return (byte)PKT_CIPHER.NO_CIPHER; }
            public void RPC(ref PacketWriter writer)
            {
                // Clearing the option word first means the header carries TASK_PKT alone, whatever
                // the writer held from a previous packet.
                writer.ContentHeader.m_option = 0;
                
                {
                    writer.ContentHeader.m_option |= (ushort)TypeDefine.PKT_OPTION.TASK_PKT;
                }
                writer.ContentHeader.m_protocol = (ushort)TypeDefine.PROTOCOL.C_GS_REQUESTING_CARD;
                m_pkt.Serialize(ref writer);
            }
        }

        public TSK_C_GS_REQUESTING_CARD(TypeDefine.ITEM_CODE itemCode
            , Action<CGS_Status_Info, PKT_GS_C_REQUESTING_CARD> callback = null)
            : base(10000L)
        {
            m_callback = callback;
            m_itemCode = itemCode;
        }

        public override void Run()
        {
            m_session.Send(new SND_C_GS_REQUESTING_CARD(TaskId
                , m_itemCode
                ));

        }

        public override void Timeout()
        {
            // TIMEOUT_STATUS is paired with a new, empty reply packet, since nothing was read from
            // the network.
            if (m_callback != null) m_callback(CGS_Status_Info.TIMEOUT_STATUS, new PKT_GS_C_REQUESTING_CARD());
        }

        public override ETransactionResult Execute(ushort protocol, ref PacketReader reader)
        {
            if (protocol == (ushort)TypeDefine.PROTOCOL.GS_C_REQUESTING_CARD)
            {
                PKT_GS_C_REQUESTING_CARD pkt = new PKT_GS_C_REQUESTING_CARD(ref reader);

                if (Global.PacketLogger != null) Global.PacketLogger.Receive(m_session, protocol, m_session.ConvertProtocol(protocol), pkt);

                return HANDLE_GS_C_REQUESTING_CARD(ref pkt);
            }
            // Protocols other than GS_C_REQUESTING_CARD get ER_Progress and are left in the
            // reader.
            return ETransactionResult.ER_Progress;
        }

        public ETransactionResult HANDLE_GS_C_REQUESTING_CARD(ref PKT_GS_C_REQUESTING_CARD pkt)
        {
            // The status is obtained by parsing m_result's text against CGS_Status_Info names. An
            // unknown name throws ArgumentException before the callback or ER_Done, and a null
            // callback simply discards the reply.
            if (m_callback != null) m_callback((CGS_Status_Info)Enum.Parse(typeof(CGS_Status_Info), pkt.m_result.ToString()), pkt);
            
            return ETransactionResult.ER_Done;
        }
    }
}
