/*
 * Sends a request holding a target player id and reports the reply or a timeout to an optional
 * callback. Run builds the send struct from TaskId and the stored id. Execute ignores every
 * protocol but 20121, parses and logs that reply, and the handler converts its result and returns
 * ER_Done.
 */
namespace CGS_Packet
{
	using System;
	using TalnoLia;

	public class TSK_C_GS_APPOINT_GROUP_MASTER : TransactionTask
	{
		private struct SND_C_GS_APPOINT_GROUP_MASTER : ISND
		{
			public PKT_C_GS_APPOINT_GROUP_MASTER m_pkt;
			
			public SND_C_GS_APPOINT_GROUP_MASTER(int taskId, long targetPlayerID)
			{
				m_pkt = new PKT_C_GS_APPOINT_GROUP_MASTER(ref taskId,  ref targetPlayerID);
			}
			
			public ushort GetProtocol()
			{
				return 10116;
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
				// Request protocol 10116 is written here and returned by GetProtocol. The expected
				// reply is 20121, so request and reply are not paired by a fixed offset in this
				// file.
				writer.ContentHeader.m_option = 0;
				writer.ContentHeader.m_option |= 1;
				writer.ContentHeader.m_protocol = 10116;
				m_pkt.Serialize(ref writer);
			}
		};

		private Action<CGS_Status_Info, PKT_GS_C_APPOINT_GROUP_MASTER> m_callback;
		private long m_targetPlayerID;
		
		public TSK_C_GS_APPOINT_GROUP_MASTER(long targetPlayerID, Action<CGS_Status_Info, PKT_GS_C_APPOINT_GROUP_MASTER> callback = null) : base(10000L)
		{
			m_callback = callback;
			m_targetPlayerID = targetPlayerID;
		}

		public override void Run()
		{
			m_session.Send(new SND_C_GS_APPOINT_GROUP_MASTER(TaskId, m_targetPlayerID));
		}

		public override void Timeout()
		{
			// Without a callback, a timeout passes unnoticed. The packet given is built by its
			// parameterless constructor, not read from the network.
			if(m_callback != null) m_callback(CGS_Status_Info.TIMEOUT_STATUS, new PKT_GS_C_APPOINT_GROUP_MASTER());
		}
		
		public override ETransactionResult Execute(ushort protocol, ref PacketReader reader)
		{
			if(protocol == 20121)
			{
				var pkt = new PKT_GS_C_APPOINT_GROUP_MASTER(ref reader);
				if(Global.PacketLogger != null) Global.PacketLogger.Receive(m_session, protocol, m_session.ConvertProtocol(protocol), pkt);
				return HANDLE_GS_C_APPOINT_GROUP_MASTER(ref pkt);
			}
			
			return ETransactionResult.ER_Progress;
		}

		public ETransactionResult HANDLE_GS_C_APPOINT_GROUP_MASTER(ref PKT_GS_C_APPOINT_GROUP_MASTER pkt)
		{
			if(m_callback != null) m_callback((CGS_Status_Info)Enum.Parse(typeof(CGS_Status_Info), pkt.m_result.ToString()), pkt);
			return ETransactionResult.ER_Done;
		}
	};
}
