/*
 * Sends five settings in one request, 10155, and reports reply 20169 or a timeout to an optional
 * callback. The constructor stores publicState, maxClanMember, requireScore, markIndex and
 * countryCode. Run passes them with TaskId to the send struct in that same order, and the packet
 * constructor receives them by ref. Execute decodes the matching reply, and the handler parses its
 * result into CGS_Status_Info before finishing.
 */
namespace CGS_Packet {
	using System;
	using TalnoLia;

	public class TSK_C_GS_UPDATE_CLAN_CONFIG : TransactionTask
	{
		private Action<CGS_Status_Info, PKT_GS_C_UPDATE_CLAN_CONFIG> m_callback;

		private bool m_publicState; 
		/// <summary>
		/// These three short fields share a type, so only their position keeps them apart. Swapping
		/// maxClanMember, requireScore or markIndex in a call still compiles but sends the wrong
		/// values.
		/// </summary>
		private short m_maxClanMember; 
		private short m_requireScore; 
		private short m_markIndex; 
		private TypeDefine.COUNTRYCODE_CODE m_countryCode; 
		
		public TSK_C_GS_UPDATE_CLAN_CONFIG(bool publicState, short maxClanMember, short requireScore, short markIndex, TypeDefine.COUNTRYCODE_CODE countryCode, Action<CGS_Status_Info, PKT_GS_C_UPDATE_CLAN_CONFIG> callback = null)
			: base(10000) {
			m_callback = callback;

			m_publicState = publicState;
			m_maxClanMember = maxClanMember;
			m_requireScore = requireScore;
			m_markIndex = markIndex;
			m_countryCode = countryCode;
		}

		public override void Run() {
			// The argument order must match the struct constructor: publicState, maxClanMember,
			// requireScore, markIndex, countryCode.
			m_session.Send(new SND_C_GS_UPDATE_CLAN_CONFIG(TaskId, m_publicState, m_maxClanMember, m_requireScore, m_markIndex, m_countryCode));
		}

		public override void Timeout() {
			if (m_callback != null)
				m_callback(CGS_Status_Info.TIMEOUT_STATUS, new PKT_GS_C_UPDATE_CLAN_CONFIG());
		}

		public override ETransactionResult Execute(ushort protocol, ref PacketReader reader) {
			if (protocol == 20169) { // PROTOCOL_GS_C_UPDATE_CLAN_CONFIG
				PKT_GS_C_UPDATE_CLAN_CONFIG pkt = new PKT_GS_C_UPDATE_CLAN_CONFIG(ref reader);
				if (Global.PacketLogger != null) Global.PacketLogger.Receive(m_session, protocol, m_session.ConvertProtocol(protocol), pkt);
				return HANDLE_GS_C_UPDATE_CLAN_CONFIG(ref pkt);
			}
			else {
				return ETransactionResult.ER_Progress;
			}
		}

		public ETransactionResult HANDLE_GS_C_UPDATE_CLAN_CONFIG(ref PKT_GS_C_UPDATE_CLAN_CONFIG pkt) {
			if (m_callback != null)
				m_callback((CGS_Status_Info)Enum.Parse(typeof(CGS_Status_Info), pkt.m_result.ToString()), pkt);
			return ETransactionResult.ER_Done;
		}

		private struct SND_C_GS_UPDATE_CLAN_CONFIG : ISND
		{
			public PKT_C_GS_UPDATE_CLAN_CONFIG m_pkt;

			public SND_C_GS_UPDATE_CLAN_CONFIG(int taskId, bool publicState, short maxClanMember, short requireScore, short markIndex, TypeDefine.COUNTRYCODE_CODE countryCode) {
				// Every ref argument refers to this constructor's own parameter copy, so the
				// task's stored fields are left as they were.
				m_pkt = new PKT_C_GS_UPDATE_CLAN_CONFIG(ref taskId, ref publicState, ref maxClanMember, ref requireScore, ref markIndex, ref countryCode);
			}

			public ushort GetProtocol() {
				return 10155; // PROTOCOL_C_GS_UPDATE_CLAN_CONFIG
			}

			public IPKT GetPkt() {
				return m_pkt;
			}

			public byte GetCipher() {
				return 0;
			}

			public void RPC(ref PacketWriter writer) {
				writer.ContentHeader.m_option = 0;
				writer.ContentHeader.m_option |= 1;
				writer.ContentHeader.m_protocol = 10155;

				m_pkt.Serialize(ref writer);
			}
		}
	}

}
