/*
 * Sends one player id in request 10158 and relays reply 20180 to an optional callback. The id
 * flows from the constructor into m_playerID, and from there into the send struct when Run
 * executes. The reply comes back through Execute and the handler, which parses its result into
 * CGS_Status_Info and ends the task with ER_Done.
 */
namespace CGS_Packet {
	using System;
	using TalnoLia;

	public class TSK_C_GS_INVITE_CLAN : TransactionTask
	{
		private Action<CGS_Status_Info, PKT_GS_C_INVITE_CLAN> m_callback;

		private long m_playerID; 
		
		public TSK_C_GS_INVITE_CLAN(long playerID, Action<CGS_Status_Info, PKT_GS_C_INVITE_CLAN> callback = null)
			: base(10000) {
			m_callback = callback;

			m_playerID = playerID;
		}

		public override void Run() {
			m_session.Send(new SND_C_GS_INVITE_CLAN(TaskId, m_playerID));
		}

		public override void Timeout() {
			if (m_callback != null)
				m_callback(CGS_Status_Info.TIMEOUT_STATUS, new PKT_GS_C_INVITE_CLAN());
		}

		public override ETransactionResult Execute(ushort protocol, ref PacketReader reader) {
			if (protocol == 20180) { // PROTOCOL_GS_C_INVITE_CLAN
				PKT_GS_C_INVITE_CLAN pkt = new PKT_GS_C_INVITE_CLAN(ref reader);
				if (Global.PacketLogger != null) Global.PacketLogger.Receive(m_session, protocol, m_session.ConvertProtocol(protocol), pkt);
				return HANDLE_GS_C_INVITE_CLAN(ref pkt);
			}
			else {
				// Returning ER_Progress rather than ER_Done leaves the task open for its own
				// reply.
				return ETransactionResult.ER_Progress;
			}
		}

		public ETransactionResult HANDLE_GS_C_INVITE_CLAN(ref PKT_GS_C_INVITE_CLAN pkt) {
			if (m_callback != null)
				m_callback((CGS_Status_Info)Enum.Parse(typeof(CGS_Status_Info), pkt.m_result.ToString()), pkt);
			return ETransactionResult.ER_Done;
		}

		private struct SND_C_GS_INVITE_CLAN : ISND
		{
			public PKT_C_GS_INVITE_CLAN m_pkt;

			public SND_C_GS_INVITE_CLAN(int taskId, long playerID) {
				// The ref here refers to the constructor's own copies of taskId and playerID.
				m_pkt = new PKT_C_GS_INVITE_CLAN(ref taskId, ref playerID);
			}

			public ushort GetProtocol() {
				return 10158; // PROTOCOL_C_GS_INVITE_CLAN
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
				writer.ContentHeader.m_protocol = 10158;

				m_pkt.Serialize(ref writer);
			}
		}
	}

}
