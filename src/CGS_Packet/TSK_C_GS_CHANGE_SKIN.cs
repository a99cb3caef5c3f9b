/*
 * Asks the server to pair an item code with a skin code and reports the outcome through an
 * optional callback. The constructor stores both codes. Run copies them, with TaskId, into a
 * PKT_C_GS_CHANGE_SKIN inside the nested send struct and gives it to the session. Only a
 * GS_C_CHANGE_SKIN reply is decoded by Execute. That reply is logged if Global.PacketLogger exists
 * and then converted by the handler into a CGS_Status_Info. A timeout yields TIMEOUT_STATUS with
 * an empty reply.
 */
using CGS_Packet;
using System;
using TalnoLia;
namespace CGS_Packet
{
    public class TSK_C_GS_CHANGE_SKIN : TransactionTask
    {
        private Action<CGS_Status_Info, PKT_GS_C_CHANGE_SKIN> m_callback;
        private TypeDefine.ITEM_CODE m_code;
        private TypeDefine.ITEM_CODE m_skin;
        /// <summary>
        /// Holds the outgoing packet built once in its constructor. RPC and GetPkt both use that
        /// same m_pkt.
        /// </summary>
        private struct SND_C_GS_CHANGE_SKIN : ISND
        {
            public PKT_C_GS_CHANGE_SKIN m_pkt;
            public SND_C_GS_CHANGE_SKIN(int taskId
            , TypeDefine.ITEM_CODE code
            , TypeDefine.ITEM_CODE skin
            )
            {
                m_pkt = new PKT_C_GS_CHANGE_SKIN(ref taskId
                , ref code
                , ref skin
                );
            }
            public ushort GetProtocol() { return (ushort)TypeDefine.PROTOCOL.C_GS_CHANGE_SKIN; }
            public IPKT GetPkt() { return m_pkt; }
            public byte GetCipher() { return (byte)PKT_CIPHER.NO_CIPHER; }
            public void RPC(ref PacketWriter writer)
            {
                // Resetting m_option to zero keeps flags left in the writer's header from earlier
                // writes out of this packet. TASK_PKT is the only flag added.
                writer.ContentHeader.m_option = 0;
                
                {
                    writer.ContentHeader.m_option |= (ushort)TypeDefine.PKT_OPTION.TASK_PKT;
                }
                writer.ContentHeader.m_protocol = (ushort)TypeDefine.PROTOCOL.C_GS_CHANGE_SKIN;
                m_pkt.Serialize(ref writer);
            }
        }

        public TSK_C_GS_CHANGE_SKIN(TypeDefine.ITEM_CODE code
            , TypeDefine.ITEM_CODE skin
            , Action<CGS_Status_Info, PKT_GS_C_CHANGE_SKIN> callback = null)
            : base(10000L)
        {
            m_callback = callback;
            m_code = code;
            m_skin = skin;
        }

        public override void Run()
        {
            // The code and skin are sent in the order the packet constructor takes them: code
            // first, then skin. Swapping the fields here would swap them on the wire.
            m_session.Send(new SND_C_GS_CHANGE_SKIN(TaskId
                , m_code
                , m_skin
                ));

        }

        public override void Timeout()
        {
            // No reply was decoded, so the second argument is a default-built
            // PKT_GS_C_CHANGE_SKIN.
            if (m_callback != null) m_callback(CGS_Status_Info.TIMEOUT_STATUS, new PKT_GS_C_CHANGE_SKIN());
        }

        public override ETransactionResult Execute(ushort protocol, ref PacketReader reader)
        {
            if (protocol == (ushort)TypeDefine.PROTOCOL.GS_C_CHANGE_SKIN)
            {
                PKT_GS_C_CHANGE_SKIN pkt = new PKT_GS_C_CHANGE_SKIN(ref reader);

                if (Global.PacketLogger != null) Global.PacketLogger.Receive(m_session, protocol, m_session.ConvertProtocol(protocol), pkt);

                return HANDLE_GS_C_CHANGE_SKIN(ref pkt);
            }
            // Replies for other protocols are ignored here, and the reader is not advanced.
            return ETransactionResult.ER_Progress;
        }

        public ETransactionResult HANDLE_GS_C_CHANGE_SKIN(ref PKT_GS_C_CHANGE_SKIN pkt)
        {
            // The status comes from parsing the text of m_result as a CGS_Status_Info name. A text
            // that matches no member makes Enum.Parse throw ArgumentException, so neither the
            // callback nor the return is reached.
            if (m_callback != null) m_callback((CGS_Status_Info)Enum.Parse(typeof(CGS_Status_Info), pkt.m_result.ToString()), pkt);
            
            return ETransactionResult.ER_Done;
        }
    }
}
