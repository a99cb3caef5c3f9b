/*
 * Asks for the list of card requests and delivers the reply to an optional callback. Run packs
 * TaskId into the nested send struct and passes it to m_session.Send. Only a
 * GS_C_GET_REQUESTING_CARDS_LIST reply is read in Execute; it is logged when Global.PacketLogger
 * is non-null and given to the handler. The handler maps its result onto CGS_Status_Info. If the
 * reply never comes, Timeout reports TIMEOUT_STATUS.
 */
using CGS_Packet;
using System;
using TalnoLia;
namespace CGS_Packet
{
    public class TSK_C_GS_GET_REQUESTING_CARDS_LIST : TransactionTask
    {
        private Action<CGS_Status_Info, PKT_GS_C_GET_REQUESTING_CARDS_LIST> m_callback;
        /// <summary>
        /// Builds a PKT_C_GS_GET_REQUESTING_CARDS_LIST that holds only the task id and reports the
        /// C_GS_GET_REQUESTING_CARDS_LIST protocol with NO_CIPHER.
        /// </summary>
        private struct SND_C_GS_GET_REQUESTING_CARDS_LIST : ISND
        {
            public PKT_C_GS_GET_REQUESTING_CARDS_LIST m_pkt;
            public SND_C_GS_GET_REQUESTING_CARDS_LIST(int taskId)
            {
                m_pkt = new PKT_C_GS_GET_REQUESTING_CARDS_LIST(ref taskId);
            }
            public ushort GetProtocol() { return (ushort)TypeDefine.PROTOCOL.C_GS_GET_REQUESTING_CARDS_LIST; }
            public IPKT GetPkt() { return m_pkt; }
            public byte GetCipher() { return (byte)PKT_CIPHER.NO_CIPHER; }
            public void RPC(ref PacketWriter writer)
            {
                // Starting the option word at zero and then adding TASK_PKT means no stale option
                // bits from the shared writer reach this header.
                writer.ContentHeader.m_option = 0;
                
                {
                    writer.ContentHeader.m_option |= (ushort)TypeDefine.PKT_OPTION.TASK_PKT;
                }
                writer.ContentHeader.m_protocol = (ushort)TypeDefine.PROTOCOL.C_GS_GET_REQUESTING_CARDS_LIST;
                m_pkt.Serialize(ref writer);
            }
        }

        public TSK_C_GS_GET_REQUESTING_CARDS_LIST(Action<CGS_Status_Info, PKT_GS_C_GET_REQUESTING_CARDS_LIST> callback = null)
            : base(10000L)
        {
            // The task keeps nothing but the callback, which may be null; the request itself needs
            // no stored values.
            m_callback = callback;
        }

        public override void Run()
        {
            m_session.Send(new SND_C_GS_GET_REQUESTING_CARDS_LIST(TaskId));

        }

        public override void Timeout()
        {
            // The second argument is a blank reply, so its list should be treated as absent when
            // the status is TIMEOUT_STATUS.
            if (m_callback != null) m_callback(CGS_Status_Info.TIMEOUT_STATUS, new PKT_GS_C_GET_REQUESTING_CARDS_LIST());
        }

        public override ETransactionResult Execute(ushort protocol, ref PacketReader reader)
        {
            if (protocol == (ushort)TypeDefine.PROTOCOL.GS_C_GET_REQUESTING_CARDS_LIST)
            {
                PKT_GS_C_GET_REQUESTING_CARDS_LIST pkt = new PKT_GS_C_GET_REQUESTING_CARDS_LIST(ref reader);

                if (Global.PacketLogger != null) Global.PacketLogger.Receive(m_session, protocol, m_session.ConvertProtocol(protocol), pkt);

                return HANDLE_GS_C_GET_REQUESTING_CARDS_LIST(ref pkt);
            }
            // Mismatched protocols return ER_Progress; the reader is not read for them.
            return ETransactionResult.ER_Progress;
        }

        public ETransactionResult HANDLE_GS_C_GET_REQUESTING_CARDS_LIST(ref PKT_GS_C_GET_REQUESTING_CARDS_LIST pkt)
        {
            // m_result is turned into text and parsed as a CGS_Status_Info name. An unmatched name
            // throws from Enum.Parse, and then neither the callback nor ER_Done follows.
            if (m_callback != null) m_callback((CGS_Status_Info)Enum.Parse(typeof(CGS_Status_Info), pkt.m_result.ToString()), pkt);
            
            return ETransactionResult.ER_Done;
        }
    }
}
