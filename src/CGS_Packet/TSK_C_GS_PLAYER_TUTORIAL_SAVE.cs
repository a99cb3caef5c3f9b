/*
 * Sends a request carrying one unsigned state value and reports the reply or a timeout through an
 * optional callback. Run wraps the stored state and TaskId in the send struct under protocol
 * 10111. Execute parses only reply 20111, logs it when a logger exists, and the handler ends the
 * task.
 */
namespace CGS_Packet
{
	using System;
	using TalnoLia;

	public class TSK_C_GS_PLAYER_TUTORIAL_SAVE : TransactionTask
	{
		private struct SND_C_GS_PLAYER_TUTORIAL_SAVE : ISND
		{
			public PKT_C_GS_PLAYER_TUTORIAL_SAVE m_pkt;
			
			public SND_C_GS_PLAYER_TUTORIAL_SAVE(int taskId, uint state)
			{
				// state travels exactly as given, and nothing in this file limits its value.
				m_pkt = new PKT_C_GS_PLAYER_TUTORIAL_SAVE(ref taskId,  ref state);
			}
			
			public ushort GetProtocol()
			{
				return 10111;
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
				// The option is cleared and then set to bit 0, leaving exactly 1. Keep the header
				// protocol equal to GetProtocol.
				writer.ContentHeader.m_option = 0;
				writer.ContentHeader.m_option |= 1;
				writer.ContentHeader.m_protocol = 10111;
				m_pkt.Serialize(ref writer);
			}
		};

		private Action<CGS_Status_Info, PKT_GS_C_PLAYER_TUTORIAL_SAVE> m_callback;
		private uint m_state;
		
		public TSK_C_GS_PLAYER_TUTORIAL_SAVE(uint state, Action<CGS_Status_Info, PKT_GS_C_PLAYER_TUTORIAL_SAVE> callback = null) : base(10000L)
		{
			m_callback = callback;
			m_state = state;
		}

		public override void Run()
		{
			m_session.Send(new SND_C_GS_PLAYER_TUTORIAL_SAVE(TaskId, m_state));
		}

		public override void Timeout()
		{
			if(m_callback != null) m_callback(CGS_Status_Info.TIMEOUT_STATUS, new PKT_GS_C_PLAYER_TUTORIAL_SAVE());
		}
		
		public override ETransactionResult Execute(ushort protocol, ref PacketReader reader)
		{
			if(protocol == 20111)
			{
				var pkt = new PKT_GS_C_PLAYER_TUTORIAL_SAVE(ref reader);
				if(Global.PacketLogger != null) Global.PacketLogger.Receive(m_session, protocol, m_session.ConvertProtocol(protocol), pkt);
				return HANDLE_GS_C_PLAYER_TUTORIAL_SAVE(ref pkt);
			}
			
			return ETransactionResult.ER_Progress;
		}

		public ETransactionResult HANDLE_GS_C_PLAYER_TUTORIAL_SAVE(ref PKT_GS_C_PLAYER_TUTORIAL_SAVE pkt)
		{
			if(m_callback != null) m_callback((CGS_Status_Info)Enum.Parse(typeof(CGS_Status_Info), pkt.m_result.ToString()), pkt);
			return ETransactionResult.ER_Done;
		}
	};
}
