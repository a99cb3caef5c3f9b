/*
 * Requests the personal shop list using only the task id and hands the server's answer to an
 * optional callback. Run sends the nested struct built from TaskId. Execute accepts only
 * GS_C_GET_PERSON_SHOP_LIST: it parses the reply, optionally logs it, and forwards it to the
 * handler. The handler derives the CGS_Status_Info and reports ER_Done. Timeout gives the callback
 * TIMEOUT_STATUS with an unfilled reply.
 */
using CGS_Packet;
using System;
using TalnoLia;
namespace CGS_Packet
{
    public class TSK_C_GS_GET_PERSON_SHOP_LIST : TransactionTask
    {
        private Action<CGS_Status_Info, PKT_GS_C_GET_PERSON_SHOP_LIST> m_callback;
        /// <summary>
        /// The outgoing packet is made in the constructor from taskId alone. The ISND members
        /// expose it and write it, uncyphered, to the writer.
        /// </summary>
        private struct SND_C_GS_GET_PERSON_SHOP_LIST : ISND
        {
            public PKT_C_GS_GET_PERSON_SHOP_LIST m_pkt;
            public SND_C_GS_GET_PERSON_SHOP_LIST(int taskId)
            {
                m_pkt = new PKT_C_GS_GET_PERSON_SHOP_LIST(ref taskId);
            }
            public ushort GetProtocol() { return (ushort)TypeDefine.PROTOCOL.C_GS_GET_PERSON_SHOP_LIST; }
            public IPKT GetPkt() { return m_pkt; }
            public byte GetCipher() { return (byte)PKT_CIPHER.NO_CIPHER; }
            public void RPC(ref PacketWriter writer)
            {
                // m_option is set to zero so that after the OR below it holds only TASK_PKT.
                writer.ContentHeader.m_option = 0;
                
                {
                    writer.ContentHeader.m_option |= (ushort)TypeDefine.PKT_OPTION.TASK_PKT;
                }
                writer.ContentHeader.m_protocol = (ushort)TypeDefine.PROTOCOL.C_GS_GET_PERSON_SHOP_LIST;
                m_pkt.Serialize(ref writer);
            }
        }

        public TSK_C_GS_GET_PERSON_SHOP_LIST(Action<CGS_Status_Info, PKT_GS_C_GET_PERSON_SHOP_LIST> callback = null)
            : base(10000L)
        {
            // A null callback is stored as is; Timeout and the handler both check for null before
            // calling it.
            m_callback = callback;
        }

        public override void Run()
        {
            m_session.Send(new SND_C_GS_GET_PERSON_SHOP_LIST(TaskId));

        }

        public override void Timeout()
        {
            // No reply exists on timeout, so a blank PKT_GS_C_GET_PERSON_SHOP_LIST stands in as
            // the second argument.
            if (m_callback != null) m_callback(CGS_Status_Info.TIMEOUT_STATUS, new PKT_GS_C_GET_PERSON_SHOP_LIST());
        }

        public override ETransactionResult Execute(ushort protocol, ref PacketReader reader)
        {
            if (protocol == (ushort)TypeDefine.PROTOCOL.GS_C_GET_PERSON_SHOP_LIST)
            {
                PKT_GS_C_GET_PERSON_SHOP_LIST pkt = new PKT_GS_C_GET_PERSON_SHOP_LIST(ref reader);

                if (Global.PacketLogger != null) Global.PacketLogger.Receive(m_session, protocol, m_session.ConvertProtocol(protocol), pkt);

                return HANDLE_GS_C_GET_PERSON_SHOP_LIST(ref pkt);
            }
            // Anything other than the expected reply protocol returns ER_Progress without touching
            // the reader.
            return ETransactionResult.ER_Progress;
        }

        public ETransactionResult HANDLE_GS_C_GET_PERSON_SHOP_LIST(ref PKT_GS_C_GET_PERSON_SHOP_LIST pkt)
        {
            // The conversion goes through text: m_result.ToString() must match a CGS_Status_Info
            // name, or Enum.Parse throws. In that case the callback and ER_Done are skipped.
            if (m_callback != null) m_callback((CGS_Status_Info)Enum.Parse(typeof(CGS_Status_Info), pkt.m_result.ToString()), pkt);
            
            return ETransactionResult.ER_Done;
        }
    }
}
