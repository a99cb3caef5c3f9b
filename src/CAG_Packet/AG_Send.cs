/*
 * Builds the outgoing requests toward the agent. The public SND_ structs implement ISND for
 * one-way sends: each reports a protocol number and a cipher value, and in RPC writes only the
 * content header. Each TSK_ class is a TransactionTask. Its Run sends a private nested SND struct
 * whose payload starts with TaskId, and its Execute waits for one reply protocol, parses and logs
 * it, and hands a status and the packet to the optional callback. Timeout instead hands over
 * TIMEOUT_STATUS with an empty packet. Request and reply numbers pair as 1/5000, 100/5100,
 * 101/5101, 102/5102, 103/5103 and 105/5104.
 */
using System;
using TalnoLia;


namespace CAG_Packet
{
	// SND_C_AG_KEEP_ALIVE			clique 에서 clique_agent 로 보내는 패킷  ( 요청 )
	public struct SND_C_AG_KEEP_ALIVE : ISND
	{
		/// <summary>
		/// Returned by GetPkt; RPC below does not serialize it, so it adds no bytes to the message.
		/// </summary>
		public PKT_C_AG_KEEP_ALIVE m_pkt;
		public SND_C_AG_KEEP_ALIVE(ref PacketReader reader)
		{
			m_pkt = new PKT_C_AG_KEEP_ALIVE(ref reader);
		}
		/// <summary>
		/// The reader constructors rebuild a send struct from received or stored bytes; for keep
		/// alive neither reader is consumed, since the payload constructors are empty.
		/// </summary>
		public SND_C_AG_KEEP_ALIVE(ref ContentReader reader)
		{
			m_pkt = new PKT_C_AG_KEEP_ALIVE(ref reader);
		}
		/// <summary>
		/// GetProtocol and the header written in RPC must carry the same number, here 2; changing
		/// one without the other makes them disagree.
		/// </summary>
		public ushort GetProtocol()
		{
			return 2;
		}
		public IPKT GetPkt()
		{
			return m_pkt;
		}

		/// <summary>
		/// Returns 0; among the requests in this file, only the nickname, firebase, link and game
		/// login payloads return 1.
		/// </summary>
		public byte GetCipher()
		{
			return 0;
		}
		public void RPC(ref PacketWriter writer)
		{
			// Option is reset to 0 with bit 0 left clear, unlike the task payloads, and nothing is
			// written after the header.
			writer.ContentHeader.m_option = 0 ;
			writer.ContentHeader.m_protocol = 2;
		}
	} // SND_C_AG_KEEP_ALIVE

	// SND_C_AG_GAME_CLOSE			clique 에서 clique_agent 로 보내는 패킷  ( 요청 )
	public struct SND_C_AG_GAME_CLOSE : ISND
	{
		public PKT_C_AG_GAME_CLOSE m_pkt;
		public SND_C_AG_GAME_CLOSE(ref PacketReader reader)
		{
			m_pkt = new PKT_C_AG_GAME_CLOSE(ref reader);
		}
		public SND_C_AG_GAME_CLOSE(ref ContentReader reader)
		{
			m_pkt = new PKT_C_AG_GAME_CLOSE(ref reader);
		}
		/// <summary>
		/// 104 appears in both GetProtocol and RPC; keep the two in step when renumbering.
		/// </summary>
		public ushort GetProtocol()
		{
			return 104;
		}
		public IPKT GetPkt()
		{
			return m_pkt;
		}

		public byte GetCipher()
		{
			return 0;
		}
		/// <summary>
		/// Like keep alive, this sends the header alone with option 0.
		/// </summary>
		public void RPC(ref PacketWriter writer)
		{
			writer.ContentHeader.m_option = 0 ;
			writer.ContentHeader.m_protocol = 104;
		}
	} // SND_C_AG_GAME_CLOSE

	// SND_C_AG_HOST_CLOSE			clique 에서 clique_agent 로 보내는 패킷  ( 요청 )
	public struct SND_C_AG_HOST_CLOSE : ISND
	{
		public PKT_C_AG_HOST_CLOSE m_pkt;
		public SND_C_AG_HOST_CLOSE(ref PacketReader reader)
		{
			m_pkt = new PKT_C_AG_HOST_CLOSE(ref reader);
		}
		public SND_C_AG_HOST_CLOSE(ref ContentReader reader)
		{
			m_pkt = new PKT_C_AG_HOST_CLOSE(ref reader);
		}
		public ushort GetProtocol()
		{
			return 106;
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
			writer.ContentHeader.m_option = 0 ;
			writer.ContentHeader.m_protocol = 106;
		}
	} // SND_C_AG_HOST_CLOSE

	// TSK_C_AG_CHECK_VERSION			clique 에서 clique_agent 로 보내는 패킷  ( 요청 )
	public class TSK_C_AG_CHECK_VERSION : TransactionTask
	{
		/// <summary>
		/// Optional; when null, both a reply and a timeout are consumed silently, and Execute still
		/// finishes the task.
		/// </summary>
		private System.Action<CAG_Status_Info, PKT_AG_C_CHECK_VERSION> m_callback;
		/// <summary>
		/// These are copied into the payload when Run builds SND_C_AG_CHECK_VERSION, in this order
		/// after TaskId.
		/// </summary>
		private int m_agentPacketVersion;
		private int m_gamePacketVersion;
		private int m_hostPacketVersion;
		/// <summary>
		/// Passes 10000 to the TransactionTask base; the login tasks pass 30000, and host login
		/// passes 10000 again.
		/// </summary>
		public TSK_C_AG_CHECK_VERSION(int agentPacketVersion, int gamePacketVersion, int hostPacketVersion, System.Action<CAG_Status_Info, PKT_AG_C_CHECK_VERSION> callback = null) : base(10000)
		{
			m_callback = callback;
			m_agentPacketVersion = agentPacketVersion;
			m_gamePacketVersion =gamePacketVersion;
			m_hostPacketVersion = hostPacketVersion;
		}

		/// <summary>
		/// m_session and TaskId are inherited from the base class; the payload is built fresh from
		/// the stored fields on each call.
		/// </summary>
		public override void Run()
		{
			m_session.Send(new SND_C_AG_CHECK_VERSION(TaskId, m_agentPacketVersion, m_gamePacketVersion, m_hostPacketVersion));
		}

		/// <summary>
		/// Gives the callback a default-constructed reply, so its fields hold default values and
		/// must not be read as a real answer.
		/// </summary>
		public override void Timeout()
		{
			if(m_callback != null)
				m_callback(CAG_Status_Info.TIMEOUT_STATUS, new PKT_AG_C_CHECK_VERSION());
		}

		/// <summary>
		/// Any protocol other than 5000 is ignored and returns ER_Progress, leaving the task
		/// waiting; only 5000 is parsed, logged and finished.
		/// </summary>
		public override ETransactionResult Execute(ushort protocol, ref PacketReader reader)
		{
			if(protocol == 5000)
			{
				PKT_AG_C_CHECK_VERSION pkt = new PKT_AG_C_CHECK_VERSION(ref reader);

				if(Global.PacketLogger != null)
				{
					Global.PacketLogger.Receive(m_session, protocol, m_session.ConvertProtocol(protocol), pkt);
				}
				// Logging comes before the handler, so the logger sees the packet even if the
				// callback throws.
				return HANDLE_AG_C_CHECK_VERSION(ref pkt);
			}
			return ETransactionResult.ER_Progress;
		}

		/// <summary>
		/// Public and taking the packet by ref, so a caller holding an already parsed reply can
		/// finish the task without Execute; it always returns ER_Done.
		/// </summary>
		public ETransactionResult HANDLE_AG_C_CHECK_VERSION( ref PKT_AG_C_CHECK_VERSION pkt)
		{
			// The result goes through its string form and Enum.Parse. A member name or a numeric
			// string maps to a CAG_Status_Info; for example, "3" becomes the value 3 even if no
			// member has it. Any other text throws ArgumentException before the callback runs.
			if(m_callback != null)
				m_callback((CAG_Status_Info)System.Enum.Parse(typeof(CAG_Status_Info), pkt.m_result.ToString()) , pkt);

			return ETransactionResult.ER_Done;
		}

		/// <summary>
		/// Private because only Run creates it; unlike the public SND structs, it has no reader
		/// constructors and does serialize its payload.
		/// </summary>
		private struct SND_C_AG_CHECK_VERSION : ISND
		{
			public PKT_C_AG_CHECK_VERSION m_pkt;
			public SND_C_AG_CHECK_VERSION(int taskId,int agentPacketVersion,int gamePacketVersion,int hostPacketVersion)
			{
				// The payload constructor takes its arguments by ref, but these are this
				// constructor's own parameters, so the task's fields are not touched.
				m_pkt = new PKT_C_AG_CHECK_VERSION(ref taskId,ref agentPacketVersion,ref gamePacketVersion,ref hostPacketVersion);
			}
			public ushort GetProtocol()
			{
				return 1;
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
				writer.ContentHeader.m_option = 0 ;
				// Request tasks set bit 0 of the option field, which the one-way SND structs above
				// leave clear; the cipher value is reported separately by GetCipher.
				writer.ContentHeader.m_option |= 1;
				// Must match GetProtocol, which returns 1; the reply is expected under 5000.
				writer.ContentHeader.m_protocol = 1;

				// The body follows the header in the field order of
				// PKT_C_AG_CHECK_VERSION.Serialize, starting with the task id.
				m_pkt.Serialize(ref writer);
			}
		}
	} // TSK_C_AG_CHECK_VERSION

	// TSK_C_AG_NICKNAME_LOGIN			clique 에서 clique_agent 로 보내는 패킷  ( 요청 )
	public class TSK_C_AG_NICKNAME_LOGIN : TransactionTask
	{
		private System.Action<CAG_Status_Info, PKT_AG_C_NICKNAME_LOGIN> m_callback;
		private string m_nickname;
		private TypeDefine.COUNTRYCODE_CODE m_coutryCode;
		private string m_accessKey;
		/// <summary>
		/// Passes 30000 to the base, three times the value used by the version check.
		/// </summary>
		public TSK_C_AG_NICKNAME_LOGIN(string nickname, TypeDefine.COUNTRYCODE_CODE coutryCode, string accessKey, System.Action<CAG_Status_Info, PKT_AG_C_NICKNAME_LOGIN> callback = null) : base(30000)
		{
			m_callback = callback;
			m_nickname = nickname;
			m_coutryCode = coutryCode;
			m_accessKey =accessKey;
		}

		public override void Run()
		{
			m_session.Send(new SND_C_AG_NICKNAME_LOGIN(TaskId, m_nickname, m_coutryCode, m_accessKey));
		}

		/// <summary>
		/// The status, not the packet, marks a timeout: the reply passed here is
		/// default-constructed.
		/// </summary>
		public override void Timeout()
		{
			if(m_callback != null)
				m_callback(CAG_Status_Info.TIMEOUT_STATUS, new PKT_AG_C_NICKNAME_LOGIN());
		}

		public override ETransactionResult Execute(ushort protocol, ref PacketReader reader)
		{
			// Reply 5100 answers request 100; other protocols keep the task open.
			if(protocol == 5100)
			{
				PKT_AG_C_NICKNAME_LOGIN pkt = new PKT_AG_C_NICKNAME_LOGIN(ref reader);

				if(Global.PacketLogger != null)
				{
					Global.PacketLogger.Receive(m_session, protocol, m_session.ConvertProtocol(protocol), pkt);
				}
				return HANDLE_AG_C_NICKNAME_LOGIN(ref pkt);
			}
			return ETransactionResult.ER_Progress;
		}

		public ETransactionResult HANDLE_AG_C_NICKNAME_LOGIN( ref PKT_AG_C_NICKNAME_LOGIN pkt)
		{
			// Uses the same string-based status conversion as the version check; an unparseable
			// result throws and skips the callback.
			if(m_callback != null)
				m_callback((CAG_Status_Info)System.Enum.Parse(typeof(CAG_Status_Info), pkt.m_result.ToString()) , pkt);

			return ETransactionResult.ER_Done;
		}

		private struct SND_C_AG_NICKNAME_LOGIN : ISND
		{
			public PKT_C_AG_NICKNAME_LOGIN m_pkt;
			public SND_C_AG_NICKNAME_LOGIN(int taskId,string nickname,TypeDefine.COUNTRYCODE_CODE coutryCode,string accessKey)
			{
				m_pkt = new PKT_C_AG_NICKNAME_LOGIN(ref taskId,ref nickname,ref coutryCode,ref accessKey);
			}
			public ushort GetProtocol()
			{
				return 100;
			}
			public IPKT GetPkt()
			{
				return m_pkt;
			}

			/// <summary>
			/// Returns 1, as the firebase, link and game login payloads do.
			/// </summary>
			public byte GetCipher()
			{
				return 1;
			}
			public void RPC(ref PacketWriter writer)
			{
				writer.ContentHeader.m_option = 0 ;
				writer.ContentHeader.m_option |= 1;
				writer.ContentHeader.m_protocol = 100;

				m_pkt.Serialize(ref writer);
			}
		}
	} // TSK_C_AG_NICKNAME_LOGIN

	// TSK_C_AG_FIREBASE_LOGIN			clique 에서 clique_agent 로 보내는 패킷  ( 요청 )
	public class TSK_C_AG_FIREBASE_LOGIN : TransactionTask
	{
		private System.Action<CAG_Status_Info, PKT_AG_C_FIREBASE_LOGIN> m_callback;
		private TypeDefine.VENDOR_TYPE m_vendorType;
		private string m_idToken;
		private TypeDefine.COUNTRYCODE_CODE m_coutryCode;
		/// <summary>
		/// Stores vendor type, token and country code for Run; the token string is sent as given,
		/// with no checks here.
		/// </summary>
		public TSK_C_AG_FIREBASE_LOGIN(TypeDefine.VENDOR_TYPE vendorType, string idToken, TypeDefine.COUNTRYCODE_CODE coutryCode, System.Action<CAG_Status_Info, PKT_AG_C_FIREBASE_LOGIN> callback = null) : base(30000)
		{
			m_callback = callback;
			m_vendorType = vendorType;
			m_idToken = idToken;
			m_coutryCode =coutryCode;
		}

		public override void Run()
		{
			m_session.Send(new SND_C_AG_FIREBASE_LOGIN(TaskId, m_vendorType, m_idToken, m_coutryCode));
		}

		public override void Timeout()
		{
			if(m_callback != null)
				m_callback(CAG_Status_Info.TIMEOUT_STATUS, new PKT_AG_C_FIREBASE_LOGIN());
		}

		public override ETransactionResult Execute(ushort protocol, ref PacketReader reader)
		{
			// Accepts only 5101, the reply to request 101.
			if(protocol == 5101)
			{
				PKT_AG_C_FIREBASE_LOGIN pkt = new PKT_AG_C_FIREBASE_LOGIN(ref reader);

				if(Global.PacketLogger != null)
				{
					Global.PacketLogger.Receive(m_session, protocol, m_session.ConvertProtocol(protocol), pkt);
				}
				return HANDLE_AG_C_FIREBASE_LOGIN(ref pkt);
			}
			return ETransactionResult.ER_Progress;
		}

		public ETransactionResult HANDLE_AG_C_FIREBASE_LOGIN( ref PKT_AG_C_FIREBASE_LOGIN pkt)
		{
			if(m_callback != null)
				m_callback((CAG_Status_Info)System.Enum.Parse(typeof(CAG_Status_Info), pkt.m_result.ToString()) , pkt);

			return ETransactionResult.ER_Done;
		}

		private struct SND_C_AG_FIREBASE_LOGIN : ISND
		{
			public PKT_C_AG_FIREBASE_LOGIN m_pkt;
			public SND_C_AG_FIREBASE_LOGIN(int taskId,TypeDefine.VENDOR_TYPE vendorType,string idToken,TypeDefine.COUNTRYCODE_CODE coutryCode)
			{
				m_pkt = new PKT_C_AG_FIREBASE_LOGIN(ref taskId,ref vendorType,ref idToken,ref coutryCode);
			}
			public ushort GetProtocol()
			{
				return 101;
			}
			public IPKT GetPkt()
			{
				return m_pkt;
			}

			public byte GetCipher()
			{
				return 1;
			}
			public void RPC(ref PacketWriter writer)
			{
				writer.ContentHeader.m_option = 0 ;
				writer.ContentHeader.m_option |= 1;
				writer.ContentHeader.m_protocol = 101;

				m_pkt.Serialize(ref writer);
			}
		}
	} // TSK_C_AG_FIREBASE_LOGIN

	// TSK_C_AG_LINK_FIREBASE_ACCOUNT			clique 에서 clique_agent 로 보내는 패킷  ( 요청 )
	public class TSK_C_AG_LINK_FIREBASE_ACCOUNT : TransactionTask
	{
		private System.Action<CAG_Status_Info, PKT_AG_C_LINK_FIREBASE_ACCOUNT> m_callback;
		private TypeDefine.VENDOR_TYPE m_vendorType;
		private string m_idToken;
		private TypeDefine.COUNTRYCODE_CODE m_coutryCode;
		/// <summary>
		/// Takes the same arguments and base value as the firebase login, but is sent as protocol
		/// 102 and answered under 5102.
		/// </summary>
		public TSK_C_AG_LINK_FIREBASE_ACCOUNT(TypeDefine.VENDOR_TYPE vendorType, string idToken, TypeDefine.COUNTRYCODE_CODE coutryCode, System.Action<CAG_Status_Info, PKT_AG_C_LINK_FIREBASE_ACCOUNT> callback = null) : base(30000)
		{
			m_callback = callback;
			m_vendorType = vendorType;
			m_idToken = idToken;
			m_coutryCode =coutryCode;
		}

		public override void Run()
		{
			m_session.Send(new SND_C_AG_LINK_FIREBASE_ACCOUNT(TaskId, m_vendorType, m_idToken, m_coutryCode));
		}

		public override void Timeout()
		{
			if(m_callback != null)
				m_callback(CAG_Status_Info.TIMEOUT_STATUS, new PKT_AG_C_LINK_FIREBASE_ACCOUNT());
		}

		public override ETransactionResult Execute(ushort protocol, ref PacketReader reader)
		{
			if(protocol == 5102)
			{
				PKT_AG_C_LINK_FIREBASE_ACCOUNT pkt = new PKT_AG_C_LINK_FIREBASE_ACCOUNT(ref reader);

				if(Global.PacketLogger != null)
				{
					Global.PacketLogger.Receive(m_session, protocol, m_session.ConvertProtocol(protocol), pkt);
				}
				return HANDLE_AG_C_LINK_FIREBASE_ACCOUNT(ref pkt);
			}
			return ETransactionResult.ER_Progress;
		}

		public ETransactionResult HANDLE_AG_C_LINK_FIREBASE_ACCOUNT( ref PKT_AG_C_LINK_FIREBASE_ACCOUNT pkt)
		{
			if(m_callback != null)
				m_callback((CAG_Status_Info)System.Enum.Parse(typeof(CAG_Status_Info), pkt.m_result.ToString()) , pkt);

			return ETransactionResult.ER_Done;
		}

		private struct SND_C_AG_LINK_FIREBASE_ACCOUNT : ISND
		{
			public PKT_C_AG_LINK_FIREBASE_ACCOUNT m_pkt;
			public SND_C_AG_LINK_FIREBASE_ACCOUNT(int taskId,TypeDefine.VENDOR_TYPE vendorType,string idToken,TypeDefine.COUNTRYCODE_CODE coutryCode)
			{
				m_pkt = new PKT_C_AG_LINK_FIREBASE_ACCOUNT(ref taskId,ref vendorType,ref idToken,ref coutryCode);
			}
			public ushort GetProtocol()
			{
				return 102;
			}
			public IPKT GetPkt()
			{
				return m_pkt;
			}

			public byte GetCipher()
			{
				return 1;
			}
			public void RPC(ref PacketWriter writer)
			{
				writer.ContentHeader.m_option = 0 ;
				writer.ContentHeader.m_option |= 1;
				writer.ContentHeader.m_protocol = 102;

				m_pkt.Serialize(ref writer);
			}
		}
	} // TSK_C_AG_LINK_FIREBASE_ACCOUNT

	// TSK_C_AG_GAME_LOGIN			clique 에서 clique_agent 로 보내는 패킷  ( 요청 )
	public class TSK_C_AG_GAME_LOGIN : TransactionTask
	{
		private System.Action<CAG_Status_Info, PKT_AG_C_GAME_LOGIN> m_callback;
		private string m_gameToken;
		/// <summary>
		/// Only the token is stored; the payload is TaskId followed by it.
		/// </summary>
		public TSK_C_AG_GAME_LOGIN(string gameToken, System.Action<CAG_Status_Info, PKT_AG_C_GAME_LOGIN> callback = null) : base(30000)
		{
			m_callback = callback;
			m_gameToken = gameToken;
		}

		public override void Run()
		{
			m_session.Send(new SND_C_AG_GAME_LOGIN(TaskId, m_gameToken));
		}

		public override void Timeout()
		{
			if(m_callback != null)
				m_callback(CAG_Status_Info.TIMEOUT_STATUS, new PKT_AG_C_GAME_LOGIN());
		}

		public override ETransactionResult Execute(ushort protocol, ref PacketReader reader)
		{
			// 5103 replies to request 103.
			if(protocol == 5103)
			{
				PKT_AG_C_GAME_LOGIN pkt = new PKT_AG_C_GAME_LOGIN(ref reader);

				if(Global.PacketLogger != null)
				{
					Global.PacketLogger.Receive(m_session, protocol, m_session.ConvertProtocol(protocol), pkt);
				}
				return HANDLE_AG_C_GAME_LOGIN(ref pkt);
			}
			return ETransactionResult.ER_Progress;
		}

		public ETransactionResult HANDLE_AG_C_GAME_LOGIN( ref PKT_AG_C_GAME_LOGIN pkt)
		{
			if(m_callback != null)
				m_callback((CAG_Status_Info)System.Enum.Parse(typeof(CAG_Status_Info), pkt.m_result.ToString()) , pkt);

			return ETransactionResult.ER_Done;
		}

		private struct SND_C_AG_GAME_LOGIN : ISND
		{
			public PKT_C_AG_GAME_LOGIN m_pkt;
			public SND_C_AG_GAME_LOGIN(int taskId,string gameToken)
			{
				m_pkt = new PKT_C_AG_GAME_LOGIN(ref taskId,ref gameToken);
			}
			public ushort GetProtocol()
			{
				return 103;
			}
			public IPKT GetPkt()
			{
				return m_pkt;
			}

			public byte GetCipher()
			{
				return 1;
			}
			public void RPC(ref PacketWriter writer)
			{
				writer.ContentHeader.m_option = 0 ;
				writer.ContentHeader.m_option |= 1;
				writer.ContentHeader.m_protocol = 103;

				m_pkt.Serialize(ref writer);
			}
		}
	} // TSK_C_AG_GAME_LOGIN

	// TSK_C_AG_HOST_LOGIN			clique 에서 clique_agent 로 보내는 패킷  ( 요청 )
	public class TSK_C_AG_HOST_LOGIN : TransactionTask
	{
		private System.Action<CAG_Status_Info, PKT_AG_C_HOST_LOGIN> m_callback;
		private string m_gameToken;
		private TypeDefine.RoomId m_roomId;
		private bool m_viewer;
		private long m_viewerTarget;
		/// <summary>
		/// Passes 10000, like the version check, rather than the 30000 of the other logins; viewer
		/// and viewerTarget reach the payload unchanged.
		/// </summary>
		public TSK_C_AG_HOST_LOGIN(string gameToken, TypeDefine.RoomId roomId, bool viewer, long viewerTarget, System.Action<CAG_Status_Info, PKT_AG_C_HOST_LOGIN> callback = null) : base(10000)
		{
			m_callback = callback;
			m_gameToken = gameToken;
			m_roomId = roomId;
			m_viewer = viewer;
			m_viewerTarget = viewerTarget;
		}

		public override void Run()
		{
			m_session.Send(new SND_C_AG_HOST_LOGIN(TaskId, m_gameToken, m_roomId, m_viewer, m_viewerTarget));
		}

		public override void Timeout()
		{
			if(m_callback != null)
				m_callback(CAG_Status_Info.TIMEOUT_STATUS, new PKT_AG_C_HOST_LOGIN());
		}

		public override ETransactionResult Execute(ushort protocol, ref PacketReader reader)
		{
			// Waits for 5104 although the request goes out as 105; the pairing is fixed by these
			// two constants, not derived from each other.
			if(protocol == 5104)
			{
				PKT_AG_C_HOST_LOGIN pkt = new PKT_AG_C_HOST_LOGIN(ref reader);

				if(Global.PacketLogger != null)
				{
					Global.PacketLogger.Receive(m_session, protocol, m_session.ConvertProtocol(protocol), pkt);
				}
				return HANDLE_AG_C_HOST_LOGIN(ref pkt);
			}
			return ETransactionResult.ER_Progress;
		}

		public ETransactionResult HANDLE_AG_C_HOST_LOGIN( ref PKT_AG_C_HOST_LOGIN pkt)
		{
			if(m_callback != null)
				m_callback((CAG_Status_Info)System.Enum.Parse(typeof(CAG_Status_Info), pkt.m_result.ToString()) , pkt);

			return ETransactionResult.ER_Done;
		}

		private struct SND_C_AG_HOST_LOGIN : ISND
		{
			public PKT_C_AG_HOST_LOGIN m_pkt;
			public SND_C_AG_HOST_LOGIN(int taskId,string gameToken,TypeDefine.RoomId roomId,bool viewer,long viewerTarget)
			{
				m_pkt = new PKT_C_AG_HOST_LOGIN(ref taskId,ref gameToken,ref roomId,ref viewer,ref viewerTarget);
			}
			public ushort GetProtocol()
			{
				return 105;
			}
			public IPKT GetPkt()
			{
				return m_pkt;
			}

			/// <summary>
			/// Returns 0, like the version check, while the other login requests return 1.
			/// </summary>
			public byte GetCipher()
			{
				return 0;
			}
			public void RPC(ref PacketWriter writer)
			{
				writer.ContentHeader.m_option = 0 ;
				writer.ContentHeader.m_option |= 1;
				writer.ContentHeader.m_protocol = 105;

				m_pkt.Serialize(ref writer);
			}
		}
	} // TSK_C_AG_HOST_LOGIN
} // CAG_Packet
