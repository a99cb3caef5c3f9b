/*
 * Carries one request and reply pair: request 10156 goes out and reply 20171 comes back. The task
 * object holds the optional callback. The private send struct holds the outgoing packet built from
 * TaskId and supplies its protocol, cipher byte and header. Execute turns the matching reply into
 * a packet, and the handler ends the task after calling back.
 */
namespace CGS_Packet {
	using System;
	using TalnoLia;

	public class TSK_C_GS_CREATE_PUBLIC_GROUP : TransactionTask
	{
		private Action<CGS_Status_Info, PKT_GS_C_CREATE_PUBLIC_GROUP> m_callback;

		public TSK_C_GS_CREATE_PUBLIC_GROUP(Action<CGS_Status_Info, PKT_GS_C_CREATE_PUBLIC_GROUP> callback = null)
			: base(10000) {
			// A null callback is allowed: the reply is still read and logged, and the task still
			// completes.
			m_callback = callback;
		}

		public override void Run() {
			m_session.Send(new SND_C_GS_CREATE_PUBLIC_GROUP(TaskId));
		}

		public override void Timeout() {
			if (m_callback != null)
				m_callback(CGS_Status_Info.TIMEOUT_STATUS, new PKT_GS_C_CREATE_PUBLIC_GROUP());
		}

		public override ETransactionResult Execute(ushort protocol, ref PacketReader reader) {
			if (protocol == 20171) { // PROTOCOL_GS_C_CREATE_PUBLIC_GROUP
				PKT_GS_C_CREATE_PUBLIC_GROUP pkt = new PKT_GS_C_CREATE_PUBLIC_GROUP(ref reader);
				if (Global.PacketLogger != null) Global.PacketLogger.Receive(m_session, protocol, m_session.ConvertProtocol(protocol), pkt);
				return HANDLE_GS_C_CREATE_PUBLIC_GROUP(ref pkt);
			}
			else {
				return ETransactionResult.ER_Progress;
			}
		}

		public ETransactionResult HANDLE_GS_C_CREATE_PUBLIC_GROUP(ref PKT_GS_C_CREATE_PUBLIC_GROUP pkt) {
			if (m_callback != null)
				m_callback((CGS_Status_Info)Enum.Parse(typeof(CGS_Status_Info), pkt.m_result.ToString()), pkt);
			return ETransactionResult.ER_Done;
		}

		private struct SND_C_GS_CREATE_PUBLIC_GROUP : ISND
		{
			public PKT_C_GS_CREATE_PUBLIC_GROUP m_pkt;

			public SND_C_GS_CREATE_PUBLIC_GROUP(int taskId) {
				m_pkt = new PKT_C_GS_CREATE_PUBLIC_GROUP(ref taskId);
			}

			public ushort GetProtocol() {
				return 10156; // PROTOCOL_C_GS_CREATE_PUBLIC_GROUP
			}

			public IPKT GetPkt() {
				return m_pkt;
			}

			public byte GetCipher() {
				return 0;
			}

			public void RPC(ref PacketWriter writer) {
				writer.ContentHeader.m_option = 0;
				writer.ContentHeader.m_option |= 1;
				writer.ContentHeader.m_protocol = 10156;

				m_pkt.Serialize(ref writer);
			}
		}
	}

}
