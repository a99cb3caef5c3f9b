/*
 * Sends a request that carries only the task id and reports the reply or a timeout to an optional
 * callback. With no other state, Run just wraps TaskId in the send struct under protocol 10117,
 * and Execute finishes the task on reply 20120.
 */
namespace CGS_Packet
{
	using System;
	using TalnoLia;

	public class TSK_C_GS_LEAVE_GROUP : TransactionTask
	{
		private struct SND_C_GS_LEAVE_GROUP : ISND
		{
			public PKT_C_GS_LEAVE_GROUP m_pkt;
			
			public SND_C_GS_LEAVE_GROUP(int taskId)
			{
				// taskId is the packet's only field. It is passed by ref, but what is referenced
				// is this constructor's own parameter, a copy of the caller's value.
				m_pkt = new PKT_C_GS_LEAVE_GROUP(ref taskId);
			}
			
			public ushort GetProtocol()
			{
				return 10117;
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
				writer.ContentHeader.m_option = 0;
				writer.ContentHeader.m_option |= 1;
				writer.ContentHeader.m_protocol = 10117;
				m_pkt.Serialize(ref writer);
			}
		};

		private Action<CGS_Status_Info, PKT_GS_C_LEAVE_GROUP> m_callback;
		
		public TSK_C_GS_LEAVE_GROUP(Action<CGS_Status_Info, PKT_GS_C_LEAVE_GROUP> callback = null) : base(10000L)
		{
			m_callback = callback;
		}

		public override void Run()
		{
			m_session.Send(new SND_C_GS_LEAVE_GROUP(TaskId));
		}

		public override void Timeout()
		{
			if(m_callback != null) m_callback(CGS_Status_Info.TIMEOUT_STATUS, new PKT_GS_C_LEAVE_GROUP());
		}
		
		public override ETransactionResult Execute(ushort protocol, ref PacketReader reader)
		{
			if(protocol == 20120)
			{
				var pkt = new PKT_GS_C_LEAVE_GROUP(ref reader);
				if(Global.PacketLogger != null) Global.PacketLogger.Receive(m_session, protocol, m_session.ConvertProtocol(protocol), pkt);
				return HANDLE_GS_C_LEAVE_GROUP(ref pkt);
			}
			
			// Any other protocol returns ER_Progress without touching the reader.
			return ETransactionResult.ER_Progress;
		}

		public ETransactionResult HANDLE_GS_C_LEAVE_GROUP(ref PKT_GS_C_LEAVE_GROUP pkt)
		{
			// A null callback skips the conversion as well, so Enum.Parse runs only when a
			// callback is present.
			if(m_callback != null) m_callback((CGS_Status_Info)Enum.Parse(typeof(CGS_Status_Info), pkt.m_result.ToString()), pkt);
			return ETransactionResult.ER_Done;
		}
	};
}
