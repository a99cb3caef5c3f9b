/*
 * Issues a single request carrying only the task id and waits for reply 20159. Run sends the
 * request, and Execute filters incoming protocols and finishes on the match. When no reply
 * arrives, Timeout calls back with TIMEOUT_STATUS and an unfilled reply. Both paths use the same
 * optional callback.
 */
namespace CGS_Packet {
	using System;
	using TalnoLia;

	public class TSK_C_GS_ESCAPE_GAME : TransactionTask
	{
		private Action<CGS_Status_Info, PKT_GS_C_ESCAPE_GAME> m_callback;

		public TSK_C_GS_ESCAPE_GAME(Action<CGS_Status_Info, PKT_GS_C_ESCAPE_GAME> callback = null)
			: base(10000) {
			m_callback = callback;
		}

		public override void Run() {
			m_session.Send(new SND_C_GS_ESCAPE_GAME(TaskId));
		}

		public override void Timeout() {
			if (m_callback != null)
				m_callback(CGS_Status_Info.TIMEOUT_STATUS, new PKT_GS_C_ESCAPE_GAME());
		}

		public override ETransactionResult Execute(ushort protocol, ref PacketReader reader) {
			if (protocol == 20159) { // PROTOCOL_GS_C_ESCAPE_GAME
				PKT_GS_C_ESCAPE_GAME pkt = new PKT_GS_C_ESCAPE_GAME(ref reader);
				if (Global.PacketLogger != null) Global.PacketLogger.Receive(m_session, protocol, m_session.ConvertProtocol(protocol), pkt);
				return HANDLE_GS_C_ESCAPE_GAME(ref pkt);
			}
			else {
				// Returning ER_Progress for unrelated protocols keeps the task from treating them
				// as its reply.
				return ETransactionResult.ER_Progress;
			}
		}

		public ETransactionResult HANDLE_GS_C_ESCAPE_GAME(ref PKT_GS_C_ESCAPE_GAME pkt) {
			if (m_callback != null)
				m_callback((CGS_Status_Info)Enum.Parse(typeof(CGS_Status_Info), pkt.m_result.ToString()), pkt);
			return ETransactionResult.ER_Done;
		}

		private struct SND_C_GS_ESCAPE_GAME : ISND
		{
			public PKT_C_GS_ESCAPE_GAME m_pkt;

			public SND_C_GS_ESCAPE_GAME(int taskId) {
				// taskId is passed by ref to the packet constructor, but the ref refers to this
				// constructor's own copy of the argument.
				m_pkt = new PKT_C_GS_ESCAPE_GAME(ref taskId);
			}

			public ushort GetProtocol() {
				return 10149; // PROTOCOL_C_GS_ESCAPE_GAME
			}

			public IPKT GetPkt() {
				return m_pkt;
			}

			public byte GetCipher() {
				return 0;
			}

			public void RPC(ref PacketWriter writer) {
				// The option is cleared before bit 1 is set, so bits left in the writer never
				// carry over.
				writer.ContentHeader.m_option = 0;
				writer.ContentHeader.m_option |= 1;
				writer.ContentHeader.m_protocol = 10149;

				m_pkt.Serialize(ref writer);
			}
		}
	}

}
