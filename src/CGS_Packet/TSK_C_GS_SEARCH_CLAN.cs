/*
 * Sends a clan search request with a name, country code, minimum score, minimum member count and
 * public flag, and reports the reply or a timeout through an optional callback. The constructor
 * copies these into fields, and Run passes them with TaskId to the send struct under protocol
 * 10123. Execute completes the task only when reply 20131 arrives.
 */
namespace CGS_Packet
{
	using System;
	using TalnoLia;

	public class TSK_C_GS_SEARCH_CLAN : TransactionTask
	{
		private struct SND_C_GS_SEARCH_CLAN : ISND
		{
			public PKT_C_GS_SEARCH_CLAN m_pkt;
			
			public SND_C_GS_SEARCH_CLAN(int taskId, string clanName, TypeDefine.COUNTRYCODE_CODE countryCode, short minScore, byte minMemberCount, bool isPublic)
			{
				// Argument order must match the packet constructor: taskId, clanName, countryCode,
				// minScore, minMemberCount, isPublic. minMemberCount is a byte, so a count above
				// 255 cannot be expressed.
				m_pkt = new PKT_C_GS_SEARCH_CLAN(ref taskId,  ref clanName,  ref countryCode,  ref minScore,  ref minMemberCount,  ref isPublic);
			}
			
			public ushort GetProtocol()
			{
				return 10123;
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
				writer.ContentHeader.m_protocol = 10123;
				m_pkt.Serialize(ref writer);
			}
		};

		private Action<CGS_Status_Info, PKT_GS_C_SEARCH_CLAN> m_callback;
		private string m_clanName;
		private TypeDefine.COUNTRYCODE_CODE m_countryCode;
		private short m_minScore;
		private byte m_minMemberCount;
		private bool m_isPublic;
		
		public TSK_C_GS_SEARCH_CLAN(string clanName, TypeDefine.COUNTRYCODE_CODE countryCode, short minScore, byte minMemberCount, bool isPublic, Action<CGS_Status_Info, PKT_GS_C_SEARCH_CLAN> callback = null) : base(10000L)
		{
			m_callback = callback;
			m_clanName = clanName;
			m_countryCode = countryCode;
			m_minScore = minScore;
			m_minMemberCount = minMemberCount;
			m_isPublic = isPublic;
		}

		public override void Run()
		{
			m_session.Send(new SND_C_GS_SEARCH_CLAN(TaskId, m_clanName, m_countryCode, m_minScore, m_minMemberCount, m_isPublic));
		}

		public override void Timeout()
		{
			// On timeout the callback gets TIMEOUT_STATUS and a reply built by its parameterless
			// constructor, not parsed data.
			if(m_callback != null) m_callback(CGS_Status_Info.TIMEOUT_STATUS, new PKT_GS_C_SEARCH_CLAN());
		}
		
		public override ETransactionResult Execute(ushort protocol, ref PacketReader reader)
		{
			if(protocol == 20131)
			{
				var pkt = new PKT_GS_C_SEARCH_CLAN(ref reader);
				if(Global.PacketLogger != null) Global.PacketLogger.Receive(m_session, protocol, m_session.ConvertProtocol(protocol), pkt);
				return HANDLE_GS_C_SEARCH_CLAN(ref pkt);
			}
			
			// Unmatched protocols return ER_Progress.
			return ETransactionResult.ER_Progress;
		}

		public ETransactionResult HANDLE_GS_C_SEARCH_CLAN(ref PKT_GS_C_SEARCH_CLAN pkt)
		{
			if(m_callback != null) m_callback((CGS_Status_Info)Enum.Parse(typeof(CGS_Status_Info), pkt.m_result.ToString()), pkt);
			return ETransactionResult.ER_Done;
		}
	};
}
