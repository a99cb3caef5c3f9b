/*
 * Sends a request naming one player id to invite and reports the reply or a timeout to an optional
 * callback. Run pairs the stored id with TaskId in the send struct. Execute waits for reply 20117,
 * logs it if Global.PacketLogger is set, and hands it to the handler, which ends the task.
 */
namespace CGS_Packet
{
	using System;
	using TalnoLia;

	public class TSK_C_GS_INVITE_GROUP : TransactionTask
	{
		private struct SND_C_GS_INVITE_GROUP : ISND
		{
			public PKT_C_GS_INVITE_GROUP m_pkt;
			
			public SND_C_GS_INVITE_GROUP(int taskId, long beInvitedPlayerID)
			{
				m_pkt = new PKT_C_GS_INVITE_GROUP(ref taskId,  ref beInvitedPlayerID);
			}
			
			public ushort GetProtocol()
			{
				return 10114;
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
				// The option is reset and then given bit 0, so it always leaves as 1. Protocol
				// 10114 here must equal GetProtocol's value.
				writer.ContentHeader.m_option = 0;
				writer.ContentHeader.m_option |= 1;
				writer.ContentHeader.m_protocol = 10114;
				m_pkt.Serialize(ref writer);
			}
		};

		private Action<CGS_Status_Info, PKT_GS_C_INVITE_GROUP> m_callback;
		private long m_beInvitedPlayerID;
		
		public TSK_C_GS_INVITE_GROUP(long beInvitedPlayerID, Action<CGS_Status_Info, PKT_GS_C_INVITE_GROUP> callback = null) : base(10000L)
		{
			m_callback = callback;
			m_beInvitedPlayerID = beInvitedPlayerID;
		}

		public override void Run()
		{
			m_session.Send(new SND_C_GS_INVITE_GROUP(TaskId, m_beInvitedPlayerID));
		}

		public override void Timeout()
		{
			if(m_callback != null) m_callback(CGS_Status_Info.TIMEOUT_STATUS, new PKT_GS_C_INVITE_GROUP());
		}
		
		public override ETransactionResult Execute(ushort protocol, ref PacketReader reader)
		{
			if(protocol == 20117)
			{
				var pkt = new PKT_GS_C_INVITE_GROUP(ref reader);
				// Logging happens after parsing and before the callback, so the logger sees the
				// same packet the callback will get.
				if(Global.PacketLogger != null) Global.PacketLogger.Receive(m_session, protocol, m_session.ConvertProtocol(protocol), pkt);
				return HANDLE_GS_C_INVITE_GROUP(ref pkt);
			}
			
			return ETransactionResult.ER_Progress;
		}

		public ETransactionResult HANDLE_GS_C_INVITE_GROUP(ref PKT_GS_C_INVITE_GROUP pkt)
		{
			if(m_callback != null) m_callback((CGS_Status_Info)Enum.Parse(typeof(CGS_Status_Info), pkt.m_result.ToString()), pkt);
			return ETransactionResult.ER_Done;
		}
	};
}
