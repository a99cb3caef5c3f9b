/*
 * Sends one target id to the server in a single request and reports the reply, or a timeout,
 * through an optional callback. The id is kept from construction until Run packs it with TaskId
 * into the send struct. Execute accepts only reply 20166, and the handler ends the task with
 * ER_Done whether or not a callback exists.
 */
namespace CGS_Packet {
	using System;
	using TalnoLia;

	public class TSK_C_GS_CLOSE_FRIEND : TransactionTask
	{
		private Action<CGS_Status_Info, PKT_GS_C_CLOSE_FRIEND> m_callback;

		private long m_targetID; 
		
		public TSK_C_GS_CLOSE_FRIEND(long targetID, Action<CGS_Status_Info, PKT_GS_C_CLOSE_FRIEND> callback = null)
			: base(10000) {
			m_callback = callback;

			m_targetID = targetID;
		}

		public override void Run() {
			m_session.Send(new SND_C_GS_CLOSE_FRIEND(TaskId, m_targetID));
		}

		public override void Timeout() {
			if (m_callback != null)
				m_callback(CGS_Status_Info.TIMEOUT_STATUS, new PKT_GS_C_CLOSE_FRIEND());
		}

		public override ETransactionResult Execute(ushort protocol, ref PacketReader reader) {
			if (protocol == 20166) { // PROTOCOL_GS_C_CLOSE_FRIEND
				PKT_GS_C_CLOSE_FRIEND pkt = new PKT_GS_C_CLOSE_FRIEND(ref reader);
				if (Global.PacketLogger != null) Global.PacketLogger.Receive(m_session, protocol, m_session.ConvertProtocol(protocol), pkt);
				return HANDLE_GS_C_CLOSE_FRIEND(ref pkt);
			}
			else {
				return ETransactionResult.ER_Progress;
			}
		}

		public ETransactionResult HANDLE_GS_C_CLOSE_FRIEND(ref PKT_GS_C_CLOSE_FRIEND pkt) {
			if (m_callback != null)
				m_callback((CGS_Status_Info)Enum.Parse(typeof(CGS_Status_Info), pkt.m_result.ToString()), pkt);
			return ETransactionResult.ER_Done;
		}

		private struct SND_C_GS_CLOSE_FRIEND : ISND
		{
			public PKT_C_GS_CLOSE_FRIEND m_pkt;

			public SND_C_GS_CLOSE_FRIEND(int taskId, long targetID) {
				// Both ref arguments point at this constructor's own copies of its parameters, so
				// the packet constructor cannot change the caller's values or the task's fields.
				m_pkt = new PKT_C_GS_CLOSE_FRIEND(ref taskId, ref targetID);
			}

			public ushort GetProtocol() {
				return 10154; // PROTOCOL_C_GS_CLOSE_FRIEND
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
				writer.ContentHeader.m_protocol = 10154;

				m_pkt.Serialize(ref writer);
			}
		}
	}

}
