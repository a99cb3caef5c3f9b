/*
 * Runs one request/response exchange for a player ranking list filtered by mode, type, season and
 * country code. The constructor stores these together with range bounds, the caller's own player
 * id and an optional callback. Run sends them, tagged with TaskId, through the nested SND struct,
 * which sets the REQUEST_TASK option and request protocol in the header before serializing.
 * Execute waits for the matching response protocol, parses it, logs it if a PacketLogger exists,
 * then hands it to the handler. The handler converts the result to CGS_Status_Info, calls the
 * callback and ends the task with ER_Done. Timeout instead reports TIMEOUT_STATUS with a
 * default-constructed response.
 */
using System;

namespace CGS_Packet
{
    // C_GS_GET_RANK_LIST
    public class TSK_C_GS_GET_RANK_LIST : TalnoLia.TransactionTask
    {
        /// <summary>
        /// Optional; when null, both the timeout path and the response path skip notification.
        /// </summary>
        Action<CGS_Status_Info, PKT_GS_C_GET_RANK_LIST> m_callback;

        ushort m_min;
        ushort m_max;
        TypeDefine.DEFINE_GAME_MODE m_mode;
        TypeDefine.GAME_TYPE m_type;
        short m_seasonID;
        TypeDefine.COUNTRYCODE_CODE m_coutryCode;
        long m_myPlayerID;

        public TSK_C_GS_GET_RANK_LIST(
            ushort min,
            ushort max,
            TypeDefine.DEFINE_GAME_MODE mode,
            TypeDefine.GAME_TYPE type,
            short seasonID,
            TypeDefine.COUNTRYCODE_CODE coutryCode,
            long myPlayerID,
            Action<CGS_Status_Info, PKT_GS_C_GET_RANK_LIST> callback = null)
            : base(10000)
        {
            m_callback = callback;
            m_min = min;
            m_max = max;
            m_mode = mode;
            m_type = type;
            m_seasonID = seasonID;
            m_coutryCode = coutryCode;
            m_myPlayerID = myPlayerID;
        }
        public override void Run()
        {
            // Arguments are passed in the same order the packet constructor takes them, with
            // TaskId first.
            m_session.Send(new SND_C_GS_GET_RANK_LIST(TaskId, m_min, m_max, m_mode, m_type, m_seasonID, m_coutryCode, m_myPlayerID));
        }

        public override void Timeout()
        {
            if (m_callback != null)
                m_callback(CGS_Status_Info.TIMEOUT_STATUS, new PKT_GS_C_GET_RANK_LIST());
        }

        public override TalnoLia.ETransactionResult Execute(ushort protocol, ref TalnoLia.PacketReader reader)
        {
            // Every other protocol yields ER_Progress so the task keeps waiting.
            if (protocol == (ushort)EProtocol.ID_GS_C_GET_RANK_LIST)
            {
                PKT_GS_C_GET_RANK_LIST pkt = new PKT_GS_C_GET_RANK_LIST(ref reader);
                if (TalnoLia.Global.PacketLogger != null)
                    TalnoLia.Global.PacketLogger.Receive(m_session, protocol, m_session.ConvertProtocol(protocol), pkt);
                return HANDLE_GS_C_GET_RANK_LIST(ref pkt);
            }

            return TalnoLia.ETransactionResult.ER_Progress;
        }

        public TalnoLia.ETransactionResult HANDLE_GS_C_GET_RANK_LIST(ref PKT_GS_C_GET_RANK_LIST pkt)
        {
            // Conversion goes through the text of m_result, so a name absent from CGS_Status_Info
            // makes Enum.Parse throw before the callback runs.
            if (m_callback != null)
                m_callback((CGS_Status_Info)Enum.Parse(typeof(CGS_Status_Info), pkt.m_result.ToString()), pkt);

            return TalnoLia.ETransactionResult.ER_Done;
        }

        private struct SND_C_GS_GET_RANK_LIST : TalnoLia.ISND
        {
            public PKT_C_GS_GET_RANK_LIST m_pkt;

            public SND_C_GS_GET_RANK_LIST(
                int taskId,
                ushort min,
                ushort max,
                TypeDefine.DEFINE_GAME_MODE mode,
                TypeDefine.GAME_TYPE type,
                short seasonID,
                TypeDefine.COUNTRYCODE_CODE coutryCode,
                long myPlayerID)
            {
                m_pkt = new PKT_C_GS_GET_RANK_LIST(ref taskId, ref min, ref max, ref mode, ref type, ref seasonID, ref coutryCode, ref myPlayerID);
            }
            public ushort GetProtocol()
            {
                return (ushort)EProtocol.ID_C_GS_GET_RANK_LIST;
            }

            /// <summary>
            /// The struct is boxed into a copy when returned as IPKT.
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
                // The header option is overwritten, then REQUEST_TASK is OR-ed in, before the
                // protocol and body are written.
                writer.ContentHeader.m_option = (byte)TalnoLia.PACKET_OPTION.NONE;
                writer.ContentHeader.m_option |= (byte)TalnoLia.PACKET_OPTION.REQUEST_TASK;
                writer.ContentHeader.m_protocol = (ushort)EProtocol.ID_C_GS_GET_RANK_LIST;
                m_pkt.Serialize(ref writer);
            }
        }
    }
}
