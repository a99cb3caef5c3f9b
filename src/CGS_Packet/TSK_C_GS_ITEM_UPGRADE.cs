/*
 * Sends a request for one item code and reports the reply or a timeout through an optional
 * callback. The item code is fixed at construction, and Run sends it with TaskId under protocol
 * 10110. Execute accepts only reply 20110, after which the handler converts the result code and
 * finishes the task.
 */
namespace CGS_Packet
{
	using System;
	using TalnoLia;

	public class TSK_C_GS_ITEM_UPGRADE : TransactionTask
	{
		private struct SND_C_GS_ITEM_UPGRADE : ISND
		{
			public PKT_C_GS_ITEM_UPGRADE m_pkt;
			
			public SND_C_GS_ITEM_UPGRADE(int taskId, TypeDefine.ITEM_CODE itemID)
			{
				m_pkt = new PKT_C_GS_ITEM_UPGRADE(ref taskId,  ref itemID);
			}
			
			public ushort GetProtocol()
			{
				return 10110;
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
				writer.ContentHeader.m_protocol = 10110;
				m_pkt.Serialize(ref writer);
			}
		};

		private Action<CGS_Status_Info, PKT_GS_C_ITEM_UPGRADE> m_callback;
		private TypeDefine.ITEM_CODE m_itemID;
		
		public TSK_C_GS_ITEM_UPGRADE(TypeDefine.ITEM_CODE itemID, Action<CGS_Status_Info, PKT_GS_C_ITEM_UPGRADE> callback = null) : base(10000L)
		{
			m_callback = callback;
			m_itemID = itemID;
		}

		public override void Run()
		{
			m_session.Send(new SND_C_GS_ITEM_UPGRADE(TaskId, m_itemID));
		}

		public override void Timeout()
		{
			// A timeout reports TIMEOUT_STATUS with a reply built by its parameterless
			// constructor, so callers must check the status before reading packet fields.
			if(m_callback != null) m_callback(CGS_Status_Info.TIMEOUT_STATUS, new PKT_GS_C_ITEM_UPGRADE());
		}
		
		public override ETransactionResult Execute(ushort protocol, ref PacketReader reader)
		{
			if(protocol == 20110)
			{
				var pkt = new PKT_GS_C_ITEM_UPGRADE(ref reader);
				if(Global.PacketLogger != null) Global.PacketLogger.Receive(m_session, protocol, m_session.ConvertProtocol(protocol), pkt);
				return HANDLE_GS_C_ITEM_UPGRADE(ref pkt);
			}
			
			return ETransactionResult.ER_Progress;
		}

		public ETransactionResult HANDLE_GS_C_ITEM_UPGRADE(ref PKT_GS_C_ITEM_UPGRADE pkt)
		{
			// Conversion goes through the text of m_result. If that text is neither a
			// CGS_Status_Info name nor a number, Enum.Parse throws and ER_Done is not returned.
			if(m_callback != null) m_callback((CGS_Status_Info)Enum.Parse(typeof(CGS_Status_Info), pkt.m_result.ToString()), pkt);
			return ETransactionResult.ER_Done;
		}
	};
}
