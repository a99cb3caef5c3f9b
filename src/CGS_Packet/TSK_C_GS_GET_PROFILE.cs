/*
 * Sends one player id to the server and reports the reply. Run sends the id with TaskId as request
 * 10148, and Execute waits for reply 20158. The handler maps the reply's result code to
 * CGS_Status_Info before calling back. Timeout substitutes TIMEOUT_STATUS and a default reply, so
 * the callback must cope with a reply that holds no server data.
 */
namespace CGS_Packet {
	using System;
	using TalnoLia;

	public class TSK_C_GS_GET_PROFILE : TransactionTask
	{
		private Action<CGS_Status_Info, PKT_GS_C_GET_PROFILE> m_callback;

		/// <summary>
		/// Copied into the outgoing packet only when Run builds it.
		/// </summary>
		private long m_targetPlayer; 
		
		public TSK_C_GS_GET_PROFILE(long targetPlayer, Action<CGS_Status_Info, PKT_GS_C_GET_PROFILE> callback = null)
			: base(10000) {
			m_callback = callback;

			m_targetPlayer = targetPlayer;
		}

		public override void Run() {
			m_session.Send(new SND_C_GS_GET_PROFILE(TaskId, m_targetPlayer));
		}

		public override void Timeout() {
			if (m_callback != null)
				m_callback(CGS_Status_Info.TIMEOUT_STATUS, new PKT_GS_C_GET_PROFILE());
		}

		public override ETransactionResult Execute(ushort protocol, ref PacketReader reader) {
			// Only protocol 20158 ends this task; every other protocol returns ER_Progress.
			if (protocol == 20158) { // PROTOCOL_GS_C_GET_PROFILE
				PKT_GS_C_GET_PROFILE pkt = new PKT_GS_C_GET_PROFILE(ref reader);
				if (Global.PacketLogger != null) Global.PacketLogger.Receive(m_session, protocol, m_session.ConvertProtocol(protocol), pkt);
				return HANDLE_GS_C_GET_PROFILE(ref pkt);
			}
			else {
				return ETransactionResult.ER_Progress;
			}
		}

		public ETransactionResult HANDLE_GS_C_GET_PROFILE(ref PKT_GS_C_GET_PROFILE pkt) {
			if (m_callback != null)
				m_callback((CGS_Status_Info)Enum.Parse(typeof(CGS_Status_Info), pkt.m_result.ToString()), pkt);
			return ETransactionResult.ER_Done;
		}

		private struct SND_C_GS_GET_PROFILE : ISND
		{
			public PKT_C_GS_GET_PROFILE m_pkt;

			public SND_C_GS_GET_PROFILE(int taskId, long targetPlayer) {
				// Both ref arguments refer to this constructor's copies of its parameters.
				m_pkt = new PKT_C_GS_GET_PROFILE(ref taskId, ref targetPlayer);
			}

			public ushort GetProtocol() {
				return 10148; // PROTOCOL_C_GS_GET_PROFILE
			}

			public IPKT GetPkt() {
				return m_pkt;
			}

			public byte GetCipher() {
				return 0;
			}

			public void RPC(ref PacketWriter writer) {
				writer.ContentHeader.m_option = 0;
				// Resetting the option before OR-ing in 1 makes it exactly 1.
				writer.ContentHeader.m_option |= 1;
				writer.ContentHeader.m_protocol = 10148;

				m_pkt.Serialize(ref writer);
			}
		}
	}

}
