/*
 * Sends one request carrying a box slot and reports the reply or a timeout through an optional
 * callback. The constructor stores the arguments, and Run wraps them with TaskId in the private
 * send struct. Execute waits for protocol 20109, logs it when a logger is set, and passes it to
 * the handler, which ends the task.
 */
namespace CGS_Packet
{
	using System;
	using TalnoLia;

	public class TSK_C_GS_ACTIVE_REWARD_BOX : TransactionTask
	{
		private struct SND_C_GS_ACTIVE_REWARD_BOX : ISND
		{
			public PKT_C_GS_ACTIVE_REWARD_BOX m_pkt;
			
			public SND_C_GS_ACTIVE_REWARD_BOX(int taskId, TypeDefine.BOX_SLOT slotIndex)
			{
				m_pkt = new PKT_C_GS_ACTIVE_REWARD_BOX(ref taskId,  ref slotIndex);
			}
			
			public ushort GetProtocol()
			{
				return 10109;
			}
			
			public IPKT GetPkt()
			{
				return m_pkt;
			}
			
			public byte GetCipher()
			{
				return 0;
			}
			
			public void RPC(ref PacketWriter writer)
			{
				// Clearing the option before setting bit 0 leaves it at exactly 1, whatever the
				// writer held. The protocol written here must match GetProtocol.
				writer.ContentHeader.m_option = 0;
				writer.ContentHeader.m_option |= 1;
				writer.ContentHeader.m_protocol = 10109;
				m_pkt.Serialize(ref writer);
			}
		};

		private Action<CGS_Status_Info, PKT_GS_C_ACTIVE_REWARD_BOX> m_callback;
		private TypeDefine.BOX_SLOT m_slotIndex;
		
		public TSK_C_GS_ACTIVE_REWARD_BOX(TypeDefine.BOX_SLOT slotIndex, Action<CGS_Status_Info, PKT_GS_C_ACTIVE_REWARD_BOX> callback = null) : base(10000L)
		{
			m_callback = callback;
			m_slotIndex = slotIndex;
		}

		public override void Run()
		{
			m_session.Send(new SND_C_GS_ACTIVE_REWARD_BOX(TaskId, m_slotIndex));
		}

		public override void Timeout()
		{
			if(m_callback != null) m_callback(CGS_Status_Info.TIMEOUT_STATUS, new PKT_GS_C_ACTIVE_REWARD_BOX());
		}
		
		public override ETransactionResult Execute(ushort protocol, ref PacketReader reader)
		{
			if(protocol == 20109)
			{
				var pkt = new PKT_GS_C_ACTIVE_REWARD_BOX(ref reader);
				if(Global.PacketLogger != null) Global.PacketLogger.Receive(m_session, protocol, m_session.ConvertProtocol(protocol), pkt);
				return HANDLE_GS_C_ACTIVE_REWARD_BOX(ref pkt);
			}
			
			return ETransactionResult.ER_Progress;
		}

		public ETransactionResult HANDLE_GS_C_ACTIVE_REWARD_BOX(ref PKT_GS_C_ACTIVE_REWARD_BOX pkt)
		{
			// The result is converted by its text, so a name that CGS_Status_Info lacks makes
			// Enum.Parse throw before the callback runs.
			if(m_callback != null) m_callback((CGS_Status_Info)Enum.Parse(typeof(CGS_Status_Info), pkt.m_result.ToString()), pkt);
			return ETransactionResult.ER_Done;
		}
	};
}
