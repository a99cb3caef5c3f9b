/*
 * Sends a request with a name, mark index, public flag, country code and member limit, then
 * reports the server's reply or a timeout through an optional callback. The constructor copies all
 * five values into fields, so Run sends them as they were at construction, together with TaskId.
 * Execute completes the task only on reply 20130.
 */
namespace CGS_Packet
{
	using System;
	using TalnoLia;

	public class TSK_C_GS_CREATE_CLAN : TransactionTask
	{
		private struct SND_C_GS_CREATE_CLAN : ISND
		{
			public PKT_C_GS_CREATE_CLAN m_pkt;
			
			public SND_C_GS_CREATE_CLAN(int taskId, string name, short markIndex, bool isPublic, TypeDefine.COUNTRYCODE_CODE countryCode, short maxMember)
			{
				// Arguments go by ref into the packet constructor in this order, with taskId
				// first. markIndex and maxMember are both short, so swapping them here would still
				// compile.
				m_pkt = new PKT_C_GS_CREATE_CLAN(ref taskId,  ref name,  ref markIndex,  ref isPublic,  ref countryCode,  ref maxMember);
			}
			
			public ushort GetProtocol()
			{
				return 10122;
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
				writer.ContentHeader.m_protocol = 10122;
				m_pkt.Serialize(ref writer);
			}
		};

		private Action<CGS_Status_Info, PKT_GS_C_CREATE_CLAN> m_callback;
		private string m_name;
		private short m_markIndex;
		private bool m_isPublic;
		private TypeDefine.COUNTRYCODE_CODE m_countryCode;
		private short m_maxMember;
		
		public TSK_C_GS_CREATE_CLAN(string name, short markIndex, bool isPublic, TypeDefine.COUNTRYCODE_CODE countryCode, short maxMember, Action<CGS_Status_Info, PKT_GS_C_CREATE_CLAN> callback = null) : base(10000L)
		{
			m_callback = callback;
			m_name = name;
			m_markIndex = markIndex;
			m_isPublic = isPublic;
			m_countryCode = countryCode;
			m_maxMember = maxMember;
		}

		public override void Run()
		{
			m_session.Send(new SND_C_GS_CREATE_CLAN(TaskId, m_name, m_markIndex, m_isPublic, m_countryCode, m_maxMember));
		}

		public override void Timeout()
		{
			if(m_callback != null) m_callback(CGS_Status_Info.TIMEOUT_STATUS, new PKT_GS_C_CREATE_CLAN());
		}
		
		public override ETransactionResult Execute(ushort protocol, ref PacketReader reader)
		{
			if(protocol == 20130)
			{
				var pkt = new PKT_GS_C_CREATE_CLAN(ref reader);
				if(Global.PacketLogger != null) Global.PacketLogger.Receive(m_session, protocol, m_session.ConvertProtocol(protocol), pkt);
				return HANDLE_GS_C_CREATE_CLAN(ref pkt);
			}
			
			// Any protocol other than 20130 returns ER_Progress without reading from the reader.
			return ETransactionResult.ER_Progress;
		}

		public ETransactionResult HANDLE_GS_C_CREATE_CLAN(ref PKT_GS_C_CREATE_CLAN pkt)
		{
			// m_result is parsed by its text into CGS_Status_Info, and a name missing from that
			// enum makes Enum.Parse throw.
			if(m_callback != null) m_callback((CGS_Status_Info)Enum.Parse(typeof(CGS_Status_Info), pkt.m_result.ToString()), pkt);
			return ETransactionResult.ER_Done;
		}
	};
}
