/*
 * Sends a request carrying only the task id and reports the reply or a timeout through an optional
 * callback. Run wraps TaskId in the send struct under protocol 10113. Execute ignores all
 * protocols except 20114, which it parses, logs if a logger is set, and hands to the handler that
 * ends the task.
 */
namespace CGS_Packet
{
	using System;
	using TalnoLia;

	public class TSK_C_GS_STOP_MATCHING : TransactionTask
	{
		private struct SND_C_GS_STOP_MATCHING : ISND
		{
			public PKT_C_GS_STOP_MATCHING m_pkt;
			
			public SND_C_GS_STOP_MATCHING(int taskId)
			{
				m_pkt = new PKT_C_GS_STOP_MATCHING(ref taskId);
			}
			
			public ushort GetProtocol()
			{
				return 10113;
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
				// Resetting the option before setting bit 0 gives exactly 1, regardless of earlier
				// header content.
				writer.ContentHeader.m_option = 0;
				writer.ContentHeader.m_option |= 1;
				writer.ContentHeader.m_protocol = 10113;
				m_pkt.Serialize(ref writer);
			}
		};

		private Action<CGS_Status_Info, PKT_GS_C_STOP_MATCHING> m_callback;
		
		public TSK_C_GS_STOP_MATCHING(Action<CGS_Status_Info, PKT_GS_C_STOP_MATCHING> callback = null) : base(10000L)
		{
			m_callback = callback;
		}

		public override void Run()
		{
			m_session.Send(new SND_C_GS_STOP_MATCHING(TaskId));
		}

		public override void Timeout()
		{
			// If no callback was supplied, a timeout produces no notification at all.
			if(m_callback != null) m_callback(CGS_Status_Info.TIMEOUT_STATUS, new PKT_GS_C_STOP_MATCHING());
		}
		
		public override ETransactionResult Execute(ushort protocol, ref PacketReader reader)
		{
			if(protocol == 20114)
			{
				var pkt = new PKT_GS_C_STOP_MATCHING(ref reader);
				if(Global.PacketLogger != null) Global.PacketLogger.Receive(m_session, protocol, m_session.ConvertProtocol(protocol), pkt);
				return HANDLE_GS_C_STOP_MATCHING(ref pkt);
			}
			
			return ETransactionResult.ER_Progress;
		}

		public ETransactionResult HANDLE_GS_C_STOP_MATCHING(ref PKT_GS_C_STOP_MATCHING pkt)
		{
			if(m_callback != null) m_callback((CGS_Status_Info)Enum.Parse(typeof(CGS_Status_Info), pkt.m_result.ToString()), pkt);
			return ETransactionResult.ER_Done;
		}
	};
}
