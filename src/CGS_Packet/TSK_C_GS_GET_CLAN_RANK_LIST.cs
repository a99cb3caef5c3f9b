/*
 * Runs one request/response exchange for a clan ranking list. The constructor stores the query
 * arguments and an optional callback. Run sends them, tagged with the task's TaskId, through the
 * nested SND struct, whose RPC stamps the header before serializing the body. Execute ignores
 * every protocol except the matching response, which it parses, logs when a PacketLogger is set
 * and passes to the handler. The handler reports the status and packet to the callback and
 * finishes the task with ER_Done. If Timeout runs instead, the callback gets TIMEOUT_STATUS and a
 * default-constructed response.
 */
using System;

namespace CGS_Packet
{
    // C_GS_GET_CLAN_RANK_LIST
    public class TSK_C_GS_GET_CLAN_RANK_LIST : TalnoLia.TransactionTask
    {
        /// <summary>
        /// May be null; every call site checks for that, and without a callback the task still
        /// completes but reports nothing.
        /// </summary>
        Action<CGS_Status_Info, PKT_GS_C_GET_CLAN_RANK_LIST> m_callback;

        ushort m_min;
        ushort m_max;
        short m_seasonID;
        TypeDefine.COUNTRYCODE_CODE m_coutryCode;
        long m_myClanID;

        public TSK_C_GS_GET_CLAN_RANK_LIST(
            ushort min,
            ushort max,
            short seasonID,
            TypeDefine.COUNTRYCODE_CODE coutryCode,
            long myClanID,
            Action<CGS_Status_Info, PKT_GS_C_GET_CLAN_RANK_LIST> callback = null)
            : base(10000)
        {
            m_callback = callback;
            m_min = min;
            m_max = max;
            m_seasonID = seasonID;
            m_coutryCode = coutryCode;
            m_myClanID = myClanID;
        }
        public override void Run()
        {
            m_session.Send(new SND_C_GS_GET_CLAN_RANK_LIST(TaskId, m_min, m_max, m_seasonID, m_coutryCode, m_myClanID));
        }

        public override void Timeout()
        {
            if (m_callback != null)
                m_callback(CGS_Status_Info.TIMEOUT_STATUS, new PKT_GS_C_GET_CLAN_RANK_LIST());
        }

        public override TalnoLia.ETransactionResult Execute(ushort protocol, ref TalnoLia.PacketReader reader)
        {
            // Any other protocol returns ER_Progress, which leaves the task waiting for its own
            // response.
            if (protocol == (ushort)EProtocol.ID_GS_C_GET_CLAN_RANK_LIST)
            {
                PKT_GS_C_GET_CLAN_RANK_LIST pkt = new PKT_GS_C_GET_CLAN_RANK_LIST(ref reader);
                if (TalnoLia.Global.PacketLogger != null)
                    TalnoLia.Global.PacketLogger.Receive(m_session, protocol, m_session.ConvertProtocol(protocol), pkt);
                return HANDLE_GS_C_GET_CLAN_RANK_LIST(ref pkt);
            }

            return TalnoLia.ETransactionResult.ER_Progress;
        }

        public TalnoLia.ETransactionResult HANDLE_GS_C_GET_CLAN_RANK_LIST(ref PKT_GS_C_GET_CLAN_RANK_LIST pkt)
        {
            // m_result.ToString() must give the name of a CGS_Status_Info member, or a number,
            // which Enum.Parse accepts as is; a name with no match throws ArgumentException before
            // ER_Done is returned.
            if (m_callback != null)
                m_callback((CGS_Status_Info)Enum.Parse(typeof(CGS_Status_Info), pkt.m_result.ToString()), pkt);

            return TalnoLia.ETransactionResult.ER_Done;
        }

        private struct SND_C_GS_GET_CLAN_RANK_LIST : TalnoLia.ISND
        {
            public PKT_C_GS_GET_CLAN_RANK_LIST m_pkt;

            public SND_C_GS_GET_CLAN_RANK_LIST(int taskId,
                ushort min,
                ushort max,
                short seasonID,
                TypeDefine.COUNTRYCODE_CODE coutryCode,
                long myClanID)
            {
                m_pkt = new PKT_C_GS_GET_CLAN_RANK_LIST(ref taskId, ref min, ref max, ref seasonID, ref coutryCode, ref myClanID);
            }
            public ushort GetProtocol()
            {
                return (ushort)EProtocol.ID_C_GS_GET_CLAN_RANK_LIST;
            }

            /// <summary>
            /// Returning the struct as IPKT boxes a copy, so later changes to m_pkt do not reach
            /// the returned object.
            /// </summary>
            public TalnoLia.IPKT GetPkt()
            {
                return m_pkt;
            }

            public byte GetCipher()
            {
                return (byte)TalnoLia.Global.PACKET_CIPHER_LEVEL.NONE;
            }

            public void RPC(ref TalnoLia.PacketWriter writer)
            {
                // Assigning NONE overwrites whatever option value the header held, and
                // REQUEST_TASK is then added on top.
                writer.ContentHeader.m_option = (byte)TalnoLia.PACKET_OPTION.NONE;
                writer.ContentHeader.m_option |= (byte)TalnoLia.PACKET_OPTION.REQUEST_TASK;
                writer.ContentHeader.m_protocol = (ushort)EProtocol.ID_C_GS_GET_CLAN_RANK_LIST;
                m_pkt.Serialize(ref writer);
            }
        }
    }
}
