/*
 * Sends a request whose only payload is the task id, and reports the outcome through an optional
 * callback. Run builds the nested send struct from TaskId. Execute decodes reply 20156, logs it
 * when a packet logger is set, and passes it to the handler. If no reply arrives, Timeout passes
 * TIMEOUT_STATUS with an empty reply instead.
 */
namespace CGS_Packet {
	using System;
	using TalnoLia;

	public class TSK_C_GS_CHECK_SEASON : TransactionTask
	{
		private Action<CGS_Status_Info, PKT_GS_C_CHECK_SEASON> m_callback;

		public TSK_C_GS_CHECK_SEASON(Action<CGS_Status_Info, PKT_GS_C_CHECK_SEASON> callback = null)
			: base(10000) {
			m_callback = callback;
		}

		public override void Run() {
			m_session.Send(new SND_C_GS_CHECK_SEASON(TaskId));
		}

		public override void Timeout() {
			if (m_callback != null)
				m_callback(CGS_Status_Info.TIMEOUT_STATUS, new PKT_GS_C_CHECK_SEASON());
		}

		public override ETransactionResult Execute(ushort protocol, ref PacketReader reader) {
			// Any other protocol returns ER_Progress, so the task stays unfinished until its own
			// reply arrives or it times out.
			if (protocol == 20156) { // PROTOCOL_GS_C_CHECK_SEASON
				PKT_GS_C_CHECK_SEASON pkt = new PKT_GS_C_CHECK_SEASON(ref reader);
				if (Global.PacketLogger != null) Global.PacketLogger.Receive(m_session, protocol, m_session.ConvertProtocol(protocol), pkt);
				return HANDLE_GS_C_CHECK_SEASON(ref pkt);
			}
			else {
				return ETransactionResult.ER_Progress;
			}
		}

		public ETransactionResult HANDLE_GS_C_CHECK_SEASON(ref PKT_GS_C_CHECK_SEASON pkt) {
			if (m_callback != null)
				m_callback((CGS_Status_Info)Enum.Parse(typeof(CGS_Status_Info), pkt.m_result.ToString()), pkt);
			return ETransactionResult.ER_Done;
		}

		private struct SND_C_GS_CHECK_SEASON : ISND
		{
			public PKT_C_GS_CHECK_SEASON m_pkt;

			public SND_C_GS_CHECK_SEASON(int taskId) {
				m_pkt = new PKT_C_GS_CHECK_SEASON(ref taskId);
			}

			public ushort GetProtocol() {
				return 10147; // PROTOCOL_C_GS_CHECK_SEASON
			}

			public IPKT GetPkt() {
				return m_pkt;
			}

			public byte GetCipher() {
				return 0;
			}

			public void RPC(ref PacketWriter writer) {
				// Zeroing the option and then OR-ing in 1 leaves it at exactly 1. The protocol
				// written here must match GetProtocol.
				writer.ContentHeader.m_option = 0;
				writer.ContentHeader.m_option |= 1;
				writer.ContentHeader.m_protocol = 10147;

				m_pkt.Serialize(ref writer);
			}
		}
	}

}
