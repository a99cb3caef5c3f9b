/*
 * Sends a request with a game type and a game mode and reports the reply or a timeout through an
 * optional callback. Both values are fixed at construction, and Run sends them with TaskId under
 * protocol 10112. Execute accepts reply 20112, logs it, and lets the handler convert the result
 * and end the task.
 */
namespace CGS_Packet
{
	using System;
	using TalnoLia;

	public class TSK_C_GS_START_MATCHING : TransactionTask
	{
		private struct SND_C_GS_START_MATCHING : ISND
		{
			public PKT_C_GS_START_MATCHING m_pkt;
			
			public SND_C_GS_START_MATCHING(int taskId, TypeDefine.GAME_TYPE gameType, TypeDefine.DEFINE_GAME_MODE gameMode)
			{
				// gameType comes before gameMode, matching the packet constructor. The two are
				// different TypeDefine enum types passed by ref, so swapping them would not
				// compile.
				m_pkt = new PKT_C_GS_START_MATCHING(ref taskId,  ref gameType,  ref gameMode);
			}
			
			public ushort GetProtocol()
			{
				return 10112;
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
				writer.ContentHeader.m_protocol = 10112;
				m_pkt.Serialize(ref writer);
			}
		};

		private Action<CGS_Status_Info, PKT_GS_C_START_MATCHING> m_callback;
		private TypeDefine.GAME_TYPE m_gameType;
		private TypeDefine.DEFINE_GAME_MODE m_gameMode;
		
		public TSK_C_GS_START_MATCHING(TypeDefine.GAME_TYPE gameType, TypeDefine.DEFINE_GAME_MODE gameMode, Action<CGS_Status_Info, PKT_GS_C_START_MATCHING> callback = null) : base(10000L)
		{
			m_callback = callback;
			m_gameType = gameType;
			m_gameMode = gameMode;
		}

		public override void Run()
		{
			m_session.Send(new SND_C_GS_START_MATCHING(TaskId, m_gameType, m_gameMode));
		}

		public override void Timeout()
		{
			if(m_callback != null) m_callback(CGS_Status_Info.TIMEOUT_STATUS, new PKT_GS_C_START_MATCHING());
		}
		
		public override ETransactionResult Execute(ushort protocol, ref PacketReader reader)
		{
			if(protocol == 20112)
			{
				var pkt = new PKT_GS_C_START_MATCHING(ref reader);
				if(Global.PacketLogger != null) Global.PacketLogger.Receive(m_session, protocol, m_session.ConvertProtocol(protocol), pkt);
				return HANDLE_GS_C_START_MATCHING(ref pkt);
			}
			
			return ETransactionResult.ER_Progress;
		}

		public ETransactionResult HANDLE_GS_C_START_MATCHING(ref PKT_GS_C_START_MATCHING pkt)
		{
			// Enum.Parse works on the text of m_result, so a name absent from CGS_Status_Info
			// throws instead of reaching the callback.
			if(m_callback != null) m_callback((CGS_Status_Info)Enum.Parse(typeof(CGS_Status_Info), pkt.m_result.ToString()), pkt);
			return ETransactionResult.ER_Done;
		}
	};
}
