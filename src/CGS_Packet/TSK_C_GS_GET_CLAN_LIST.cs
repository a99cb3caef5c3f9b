/*
 * Fetches one page of the clan list and reports it through an optional callback. The page number
 * is stored at construction and sent in Run, together with TaskId, inside the nested send struct.
 * Execute handles only the GS_C_GET_CLAN_LIST protocol: it reads the reply, logs it through
 * Global.PacketLogger if set, and passes it to the handler. The handler turns the result into a
 * CGS_Status_Info for the callback. A timeout produces TIMEOUT_STATUS.
 */
using CGS_Packet;
using System;
using TalnoLia;
namespace CGS_Packet
{
    public class TSK_C_GS_GET_CLAN_LIST : TransactionTask
    {
        private Action<CGS_Status_Info, PKT_GS_C_GET_CLAN_LIST> m_callback;
        /// <summary>
        /// Sent as given: neither the constructor nor Run checks the page number, so negative
        /// values go out unchanged.
        /// </summary>
        private int m_page;
        /// <summary>
        /// Carries the taskId and page in one PKT_C_GS_GET_CLAN_LIST. It reports C_GS_GET_CLAN_LIST
        /// with no cipher.
        /// </summary>
        private struct SND_C_GS_GET_CLAN_LIST : ISND
        {
            public PKT_C_GS_GET_CLAN_LIST m_pkt;
            public SND_C_GS_GET_CLAN_LIST(int taskId
            , int page
            )
            {
                m_pkt = new PKT_C_GS_GET_CLAN_LIST(ref taskId
                , ref page
                );
            }
            public ushort GetProtocol() { return (ushort)TypeDefine.PROTOCOL.C_GS_GET_CLAN_LIST; }
            public IPKT GetPkt() { return m_pkt; }
            public byte GetCipher() { return (byte)PKT_CIPHER.NO_CIPHER; }
            public void RPC(ref PacketWriter writer)
            {
                // The header's option word starts from zero and gets only TASK_PKT. The protocol
                // is then set, and Serialize appends the page request body.
                writer.ContentHeader.m_option = 0;
                
                {
                    writer.ContentHeader.m_option |= (ushort)TypeDefine.PKT_OPTION.TASK_PKT;
                }
                writer.ContentHeader.m_protocol = (ushort)TypeDefine.PROTOCOL.C_GS_GET_CLAN_LIST;
                m_pkt.Serialize(ref writer);
            }
        }

        public TSK_C_GS_GET_CLAN_LIST(int page
            , Action<CGS_Status_Info, PKT_GS_C_GET_CLAN_LIST> callback = null)
            : base(10000L)
        {
            m_callback = callback;
            m_page = page;
        }

        public override void Run()
        {
            m_session.Send(new SND_C_GS_GET_CLAN_LIST(TaskId
                , m_page
                ));

        }

        public override void Timeout()
        {
            // An empty PKT_GS_C_GET_CLAN_LIST is passed because no reply arrived, so its list
            // fields should not be read on this status.
            if (m_callback != null) m_callback(CGS_Status_Info.TIMEOUT_STATUS, new PKT_GS_C_GET_CLAN_LIST());
        }

        public override ETransactionResult Execute(ushort protocol, ref PacketReader reader)
        {
            if (protocol == (ushort)TypeDefine.PROTOCOL.GS_C_GET_CLAN_LIST)
            {
                PKT_GS_C_GET_CLAN_LIST pkt = new PKT_GS_C_GET_CLAN_LIST(ref reader);

                if (Global.PacketLogger != null) Global.PacketLogger.Receive(m_session, protocol, m_session.ConvertProtocol(protocol), pkt);

                return HANDLE_GS_C_GET_CLAN_LIST(ref pkt);
            }
            // A reply for some other protocol returns ER_Progress and leaves the reader untouched.
            return ETransactionResult.ER_Progress;
        }

        public ETransactionResult HANDLE_GS_C_GET_CLAN_LIST(ref PKT_GS_C_GET_CLAN_LIST pkt)
        {
            // The string form of m_result is parsed into CGS_Status_Info. If it names no member,
            // Enum.Parse throws ArgumentException and this method does not reach ER_Done.
            if (m_callback != null) m_callback((CGS_Status_Info)Enum.Parse(typeof(CGS_Status_Info), pkt.m_result.ToString()), pkt);
            
            return ETransactionResult.ER_Done;
        }
    }
}
