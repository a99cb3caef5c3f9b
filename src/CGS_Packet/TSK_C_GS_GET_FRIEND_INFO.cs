/*
 * Sends a single flag to the server and hands the reply to an optional callback. The flag is
 * stored at construction and travels with TaskId into the send struct when Run fires. Reply 20162
 * is decoded, logged if a logger exists, and its result parsed into CGS_Status_Info. On timeout
 * the callback instead gets TIMEOUT_STATUS with an empty reply.
 */
namespace CGS_Packet {
	using System;
	using TalnoLia;

	public class TSK_C_GS_GET_FRIEND_INFO : TransactionTask
	{
		private Action<CGS_Status_Info, PKT_GS_C_GET_FRIEND_INFO> m_callback;

		/// <summary>
		/// Written only in the constructor and read only by Run.
		/// </summary>
		private bool m_refresh; 
		
		public TSK_C_GS_GET_FRIEND_INFO(bool refresh, Action<CGS_Status_Info, PKT_GS_C_GET_FRIEND_INFO> callback = null)
			: base(10000) {
			m_callback = callback;

			m_refresh = refresh;
		}

		public override void Run() {
			m_session.Send(new SND_C_GS_GET_FRIEND_INFO(TaskId, m_refresh));
		}

		public override void Timeout() {
			if (m_callback != null)
				m_callback(CGS_Status_Info.TIMEOUT_STATUS, new PKT_GS_C_GET_FRIEND_INFO());
		}

		public override ETransactionResult Execute(ushort protocol, ref PacketReader reader) {
			if (protocol == 20162) { // PROTOCOL_GS_C_GET_FRIEND_INFO
				PKT_GS_C_GET_FRIEND_INFO pkt = new PKT_GS_C_GET_FRIEND_INFO(ref reader);
				if (Global.PacketLogger != null) Global.PacketLogger.Receive(m_session, protocol, m_session.ConvertProtocol(protocol), pkt);
				return HANDLE_GS_C_GET_FRIEND_INFO(ref pkt);
			}
			else {
				return ETransactionResult.ER_Progress;
			}
		}

		public ETransactionResult HANDLE_GS_C_GET_FRIEND_INFO(ref PKT_GS_C_GET_FRIEND_INFO pkt) {
			// Without a callback the reply is dropped, but the task still returns ER_Done.
			if (m_callback != null)
				m_callback((CGS_Status_Info)Enum.Parse(typeof(CGS_Status_Info), pkt.m_result.ToString()), pkt);
			return ETransactionResult.ER_Done;
		}

		private struct SND_C_GS_GET_FRIEND_INFO : ISND
		{
			public PKT_C_GS_GET_FRIEND_INFO m_pkt;

			public SND_C_GS_GET_FRIEND_INFO(int taskId, bool refresh) {
				m_pkt = new PKT_C_GS_GET_FRIEND_INFO(ref taskId, ref refresh);
			}

			public ushort GetProtocol() {
				return 10151; // PROTOCOL_C_GS_GET_FRIEND_INFO
			}

			public IPKT GetPkt() {
				return m_pkt;
			}

			public byte GetCipher() {
				return 0;
			}

			public void RPC(ref PacketWriter writer) {
				writer.ContentHeader.m_option = 0;
				// Only bit 1 ends up set in the option, and header protocol 10151 has to agree
				// with GetProtocol.
				writer.ContentHeader.m_option |= 1;
				writer.ContentHeader.m_protocol = 10151;

				m_pkt.Serialize(ref writer);
			}
		}
	}

}
