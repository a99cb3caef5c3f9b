/*
 * Sends a boolean answer for one target id and reports the server's reply. The target and accept
 * flag are fixed at construction. Run packs them, in that order after TaskId, into the send
 * struct. Reply 20165 finishes the task through the handler, while Timeout calls back with
 * TIMEOUT_STATUS and a blank reply.
 */
namespace CGS_Packet {
	using System;
	using TalnoLia;

	public class TSK_C_GS_INVITE_ANSWER_FRIEND : TransactionTask
	{
		private Action<CGS_Status_Info, PKT_GS_C_INVITE_ANSWER_FRIEND> m_callback;

		private long m_targetID; 
		/// <summary>
		/// Goes into the packet after the target id, matching the packet constructor's parameter
		/// order.
		/// </summary>
		private bool m_accept; 
		
		public TSK_C_GS_INVITE_ANSWER_FRIEND(long targetID, bool accept, Action<CGS_Status_Info, PKT_GS_C_INVITE_ANSWER_FRIEND> callback = null)
			: base(10000) {
			m_callback = callback;

			m_targetID = targetID;
			m_accept = accept;
		}

		public override void Run() {
			m_session.Send(new SND_C_GS_INVITE_ANSWER_FRIEND(TaskId, m_targetID, m_accept));
		}

		public override void Timeout() {
			if (m_callback != null)
				m_callback(CGS_Status_Info.TIMEOUT_STATUS, new PKT_GS_C_INVITE_ANSWER_FRIEND());
		}

		public override ETransactionResult Execute(ushort protocol, ref PacketReader reader) {
			if (protocol == 20165) { // PROTOCOL_GS_C_INVITE_ANSWER_FRIEND
				PKT_GS_C_INVITE_ANSWER_FRIEND pkt = new PKT_GS_C_INVITE_ANSWER_FRIEND(ref reader);
				// Logging comes before the handler, so a reply is logged even if Enum.Parse later
				// throws.
				if (Global.PacketLogger != null) Global.PacketLogger.Receive(m_session, protocol, m_session.ConvertProtocol(protocol), pkt);
				return HANDLE_GS_C_INVITE_ANSWER_FRIEND(ref pkt);
			}
			else {
				return ETransactionResult.ER_Progress;
			}
		}

		public ETransactionResult HANDLE_GS_C_INVITE_ANSWER_FRIEND(ref PKT_GS_C_INVITE_ANSWER_FRIEND pkt) {
			if (m_callback != null)
				m_callback((CGS_Status_Info)Enum.Parse(typeof(CGS_Status_Info), pkt.m_result.ToString()), pkt);
			return ETransactionResult.ER_Done;
		}

		private struct SND_C_GS_INVITE_ANSWER_FRIEND : ISND
		{
			public PKT_C_GS_INVITE_ANSWER_FRIEND m_pkt;

			public SND_C_GS_INVITE_ANSWER_FRIEND(int taskId, long targetID, bool accept) {
				m_pkt = new PKT_C_GS_INVITE_ANSWER_FRIEND(ref taskId, ref targetID, ref accept);
			}

			public ushort GetProtocol() {
				return 10153; // PROTOCOL_C_GS_INVITE_ANSWER_FRIEND
			}

			public IPKT GetPkt() {
				return m_pkt;
			}

			public byte GetCipher() {
				return 0;
			}

			public void RPC(ref PacketWriter writer) {
				writer.ContentHeader.m_option = 0;
				// The option ends as exactly 1, and protocol 10153 must stay equal to GetProtocol.
				writer.ContentHeader.m_option |= 1;
				writer.ContentHeader.m_protocol = 10153;

				m_pkt.Serialize(ref writer);
			}
		}
	}

}
