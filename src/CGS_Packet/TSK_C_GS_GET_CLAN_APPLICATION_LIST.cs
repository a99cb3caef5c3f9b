/*
 * Requests the clan application list; the request carries nothing beyond the task id. Run wraps
 * TaskId in the nested send struct and sends it through m_session. Execute decodes only a
 * GS_C_GET_CLAN_APPLICATION_LIST reply and logs it when a packet logger is present. It then hands
 * the reply to the handler, which derives a CGS_Status_Info and calls the optional callback. On
 * Timeout the callback gets TIMEOUT_STATUS and a blank reply.
 */
using CGS_Packet;
using System;
using TalnoLia;
namespace CGS_Packet
{
    public class TSK_C_GS_GET_CLAN_APPLICATION_LIST : TransactionTask
    {
        private Action<CGS_Status_Info, PKT_GS_C_GET_CLAN_APPLICATION_LIST> m_callback;
        /// <summary>
        /// Only the task id goes into the outgoing packet. GetProtocol and RPC both name
        /// C_GS_GET_CLAN_APPLICATION_LIST, so the two stay in step.
        /// </summary>
        private struct SND_C_GS_GET_CLAN_APPLICATION_LIST : ISND
        {
            public PKT_C_GS_GET_CLAN_APPLICATION_LIST m_pkt;
            public SND_C_GS_GET_CLAN_APPLICATION_LIST(int taskId)
            {
                m_pkt = new PKT_C_GS_GET_CLAN_APPLICATION_LIST(ref taskId);
            }
            public ushort GetProtocol() { return (ushort)TypeDefine.PROTOCOL.C_GS_GET_CLAN_APPLICATION_LIST; }
            public IPKT GetPkt() { return m_pkt; }
            public byte GetCipher() { return (byte)PKT_CIPHER.NO_CIPHER; }
            public void RPC(ref PacketWriter writer)
            {
                // Clearing m_option before setting TASK_PKT stops option bits from an earlier
                // packet through the same writer from leaking into this header.
                writer.ContentHeader.m_option = 0;
                
                {
                    writer.ContentHeader.m_option |= (ushort)TypeDefine.PKT_OPTION.TASK_PKT;
                }
                writer.ContentHeader.m_protocol = (ushort)TypeDefine.PROTOCOL.C_GS_GET_CLAN_APPLICATION_LIST;
                m_pkt.Serialize(ref writer);
            }
        }

        public TSK_C_GS_GET_CLAN_APPLICATION_LIST(Action<CGS_Status_Info, PKT_GS_C_GET_CLAN_APPLICATION_LIST> callback = null)
            : base(10000L)
        {
            // A null callback is allowed: the request is still sent and its reply still parsed,
            // but nobody is told the result.
            m_callback = callback;
        }

        public override void Run()
        {
            m_session.Send(new SND_C_GS_GET_CLAN_APPLICATION_LIST(TaskId));

        }

        public override void Timeout()
        {
            // The list packet here is newly constructed and holds no server data.
            if (m_callback != null) m_callback(CGS_Status_Info.TIMEOUT_STATUS, new PKT_GS_C_GET_CLAN_APPLICATION_LIST());
        }

        public override ETransactionResult Execute(ushort protocol, ref PacketReader reader)
        {
            if (protocol == (ushort)TypeDefine.PROTOCOL.GS_C_GET_CLAN_APPLICATION_LIST)
            {
                PKT_GS_C_GET_CLAN_APPLICATION_LIST pkt = new PKT_GS_C_GET_CLAN_APPLICATION_LIST(ref reader);

                if (Global.PacketLogger != null) Global.PacketLogger.Receive(m_session, protocol, m_session.ConvertProtocol(protocol), pkt);

                return HANDLE_GS_C_GET_CLAN_APPLICATION_LIST(ref pkt);
            }
            // Other protocols are not consumed from the reader and yield ER_Progress.
            return ETransactionResult.ER_Progress;
        }

        public ETransactionResult HANDLE_GS_C_GET_CLAN_APPLICATION_LIST(ref PKT_GS_C_GET_CLAN_APPLICATION_LIST pkt)
        {
            // Casting the parsed result relies on m_result's text naming a CGS_Status_Info member.
            // An unknown name throws from Enum.Parse, skipping both the callback and ER_Done.
            if (m_callback != null) m_callback((CGS_Status_Info)Enum.Parse(typeof(CGS_Status_Info), pkt.m_result.ToString()), pkt);
            
            return ETransactionResult.ER_Done;
        }
    }
}
