/*
 * Sends one target id as request 10152 and reports the outcome through an optional callback. Run
 * packs TaskId and the stored id into the nested send struct, which also fixes its cipher byte and
 * header. The matching reply, protocol 20163, is decoded and logged when a logger is set. It is
 * then handed to the handler, which ends the task.
 */
namespace CGS_Packet {
	using System;
	using TalnoLia;

	public class TSK_C_GS_INVITE_FRIEND : TransactionTask
	{
		private Action<CGS_Status_Info, PKT_GS_C_INVITE_FRIEND> m_callback;

		private long m_targetID; 
		
		public TSK_C_GS_INVITE_FRIEND(long targetID, Action<CGS_Status_Info, PKT_GS_C_INVITE_FRIEND> callback = null)
			: base(10000) {
			m_callback = callback;

			m_targetID = targetID;
		}

		public override void Run() {
			m_session.Send(new SND_C_GS_INVITE_FRIEND(TaskId, m_targetID));
		}

		public override void Timeout() {
			if (m_callback != null)
				m_callback(CGS_Status_Info.TIMEOUT_STATUS, new PKT_GS_C_INVITE_FRIEND());
		}

		public override ETransactionResult Execute(ushort protocol, ref PacketReader reader) {
			if (protocol == 20163) { // PROTOCOL_GS_C_INVITE_FRIEND
				PKT_GS_C_INVITE_FRIEND pkt = new PKT_GS_C_INVITE_FRIEND(ref reader);
				if (Global.PacketLogger != null) Global.PacketLogger.Receive(m_session, protocol, m_session.ConvertProtocol(protocol), pkt);
				return HANDLE_GS_C_INVITE_FRIEND(ref pkt);
			}
			else {
				return ETransactionResult.ER_Progress;
			}
		}

		public ETransactionResult HANDLE_GS_C_INVITE_FRIEND(ref PKT_GS_C_INVITE_FRIEND pkt) {
			if (m_callback != null)
				m_callback((CGS_Status_Info)Enum.Parse(typeof(CGS_Status_Info), pkt.m_result.ToString()), pkt);
			return ETransactionResult.ER_Done;
		}

		private struct SND_C_GS_INVITE_FRIEND : ISND
		{
			public PKT_C_GS_INVITE_FRIEND m_pkt;

			public SND_C_GS_INVITE_FRIEND(int taskId, long targetID) {
				m_pkt = new PKT_C_GS_INVITE_FRIEND(ref taskId, ref targetID);
			}

			public ushort GetProtocol() {
				return 10152; // PROTOCOL_C_GS_INVITE_FRIEND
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
				writer.ContentHeader.m_protocol = 10152;

				m_pkt.Serialize(ref writer);
			}
		}
	}

}
