/*
 * Sends a request with no body beyond the task id and relays the answer. Run sends the struct
 * built from TaskId. When reply 20172 arrives, Execute deserializes it from the reader and passes
 * it to the packet logger if one is set. The handler then converts its result code into
 * CGS_Status_Info for the callback. If no reply comes, Timeout gives the callback TIMEOUT_STATUS
 * and a blank reply.
 */
namespace CGS_Packet {
	using System;
	using TalnoLia;

	public class TSK_C_GS_CLOSE_PUBLIC_GROUP : TransactionTask
	{
		private Action<CGS_Status_Info, PKT_GS_C_CLOSE_PUBLIC_GROUP> m_callback;

		public TSK_C_GS_CLOSE_PUBLIC_GROUP(Action<CGS_Status_Info, PKT_GS_C_CLOSE_PUBLIC_GROUP> callback = null)
			: base(10000) {
			m_callback = callback;
		}

		public override void Run() {
			m_session.Send(new SND_C_GS_CLOSE_PUBLIC_GROUP(TaskId));
		}

		public override void Timeout() {
			if (m_callback != null)
				m_callback(CGS_Status_Info.TIMEOUT_STATUS, new PKT_GS_C_CLOSE_PUBLIC_GROUP());
		}

		public override ETransactionResult Execute(ushort protocol, ref PacketReader reader) {
			if (protocol == 20172) { // PROTOCOL_GS_C_CLOSE_PUBLIC_GROUP
				PKT_GS_C_CLOSE_PUBLIC_GROUP pkt = new PKT_GS_C_CLOSE_PUBLIC_GROUP(ref reader);
				// Logging runs before the handler, so the logger records the reply even if parsing
				// its status or the callback later throws.
				if (Global.PacketLogger != null) Global.PacketLogger.Receive(m_session, protocol, m_session.ConvertProtocol(protocol), pkt);
				return HANDLE_GS_C_CLOSE_PUBLIC_GROUP(ref pkt);
			}
			else {
				return ETransactionResult.ER_Progress;
			}
		}

		public ETransactionResult HANDLE_GS_C_CLOSE_PUBLIC_GROUP(ref PKT_GS_C_CLOSE_PUBLIC_GROUP pkt) {
			if (m_callback != null)
				m_callback((CGS_Status_Info)Enum.Parse(typeof(CGS_Status_Info), pkt.m_result.ToString()), pkt);
			return ETransactionResult.ER_Done;
		}

		private struct SND_C_GS_CLOSE_PUBLIC_GROUP : ISND
		{
			public PKT_C_GS_CLOSE_PUBLIC_GROUP m_pkt;

			public SND_C_GS_CLOSE_PUBLIC_GROUP(int taskId) {
				m_pkt = new PKT_C_GS_CLOSE_PUBLIC_GROUP(ref taskId);
			}

			public ushort GetProtocol() {
				return 10157; // PROTOCOL_C_GS_CLOSE_PUBLIC_GROUP
			}

			public IPKT GetPkt() {
				return m_pkt;
			}

			public byte GetCipher() {
				return 0;
			}

			public void RPC(ref PacketWriter writer) {
				// Resetting the option first means only bit 1 is set. Protocol 10157 here mirrors
				// GetProtocol.
				writer.ContentHeader.m_option = 0;
				writer.ContentHeader.m_option |= 1;
				writer.ContentHeader.m_protocol = 10157;

				m_pkt.Serialize(ref writer);
			}
		}
	}

}
