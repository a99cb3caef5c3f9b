/*
 * Client-side request and reply tasks for clan actions on the game server: fetching clan info or
 * the clan chat log, applying to a clan or cancelling an application, accepting or rejecting one,
 * leaving, removing a member, changing a member's authority, updating the notice and adding score.
 * Every task class follows the same path. Run wraps TaskId and the arguments captured at
 * construction in a private send struct and hands it to m_session.Send, whose RPC fills the
 * content header and serializes the request packet. Execute consumes only the matching ACK
 * protocol: it parses it, logs it if a logger is set, and passes it to the HANDLE method, which
 * reports a status and the packet to the optional callback and ends the task. Timeout reports
 * TIMEOUT_STATUS with an empty packet instead.
 */
using System;
using TalnoLia;

// C_GS_Clan
namespace CGS_Packet
{
	/// <summary>
	/// Asks for one clan's info by id. The id is stored at construction and read only when Run
	/// builds the request.
	/// </summary>
	public class TSK_C_GS_GET_CLAN_INFO : TransactionTask
	{
		/// <summary>
		/// Optional. When null, both the timeout path and the ACK path skip reporting, but an ACK
		/// still ends the task with ER_Done.
		/// </summary>
		Action<CGS_Status_Info, PKT_GS_C_GET_CLAN_INFO> m_callback;
		Int64 m_clanID;

		/// <summary>
		/// Passes 10000 to the TransactionTask base, the same value every task in this file uses,
		/// and the callback defaults to null.
		/// </summary>
		public TSK_C_GS_GET_CLAN_INFO(Int64 clanID, Action<CGS_Status_Info, PKT_GS_C_GET_CLAN_INFO> callback = null) : base(10000)
		{
			m_callback = callback;
			m_clanID = clanID;
		}

		public override void Run()
		{
			// A fresh send struct is built on each Run call, with TaskId written into the request
			// body alongside the clan id.
			m_session.Send(new SND_C_GS_GET_CLAN_INFO(TaskId, m_clanID));
		}

		public override void Timeout()
		{
			// Reports TIMEOUT_STATUS together with a default-constructed packet, so a caller
			// should read no reply fields when it gets this status.
			if (m_callback != null)
                 m_callback(CGS_Status_Info.TIMEOUT_STATUS, new PKT_GS_C_GET_CLAN_INFO());
		}

		/// <summary>
		/// Only GS_C_GET_CLAN_INFO_ACK is handled. The packet is parsed from the reader, logged,
		/// then handled. Any other protocol leaves the reader unread here and returns ER_Progress,
		/// which keeps the task open.
		/// </summary>
		public override ETransactionResult Execute(UInt16 protocol, ref PacketReader reader)
		{
			switch( protocol )
			{
			// Logging runs after the parse and before the handler, so the reply is logged even if
			// the callback later throws.
			case (int)EPKT_S_C.GS_C_GET_CLAN_INFO_ACK: {PKT_GS_C_GET_CLAN_INFO pkt = new PKT_GS_C_GET_CLAN_INFO(ref reader); if(Global.PacketLogger!=null) Global.PacketLogger.Receive(m_session, protocol, m_session.ConvertProtocol(protocol), pkt); return HANDLE_GS_C_GET_CLAN_INFO(ref pkt);}
			}
			return ETransactionResult.ER_Progress;
		}

	    /// <summary>
	    /// Converts the reply's m_result to CGS_Status_Info through its text form. Enum.Parse
	    /// accepts a matching member name or a numeric string and throws ArgumentException for text
	    /// that fits neither. Returns ER_Done whether or not a callback was given.
	    /// </summary>
	    public ETransactionResult HANDLE_GS_C_GET_CLAN_INFO(ref PKT_GS_C_GET_CLAN_INFO pkt)
		{
            if (m_callback != null)
                 m_callback((CGS_Status_Info)Enum.Parse(typeof(CGS_Status_Info), pkt.m_result.ToString()), pkt);

			return ETransactionResult.ER_Done;
		}

		/// <summary>
		/// Request wrapper passed to m_session.Send. It holds the built packet and supplies the
		/// protocol, cipher byte and header-writing step that ISND asks for.
		/// </summary>
		private struct SND_C_GS_GET_CLAN_INFO : ISND
		{
			public PKT_C_GS_GET_CLAN_INFO	m_pkt;

			public SND_C_GS_GET_CLAN_INFO(Int32 taskId, Int64 clanID)
			{
				// The ref arguments are this constructor's own parameters, so the packet
				// constructor gets copies and never touches the task's fields.
				m_pkt = new PKT_C_GS_GET_CLAN_INFO(ref taskId, ref clanID);
			}

			public UInt16 GetProtocol() {	return (UInt16)EPKT_C_S.GS_C_GET_CLAN_INFO_REQ;	}
			public IPKT GetPkt() {	return m_pkt;	}
			/// <summary>
			/// Returns 0 as the cipher byte, as every request in this file does.
			/// </summary>
			public Byte GetCipher() {	return 0;	}
			public void RPC(ref PacketWriter writer)
			{
				// The option is set to 0 first, so the OR on the next line leaves exactly the
				// COMPRESS bit, whatever the header held before.
				writer.ContentHeader.m_option		 = 0;
				writer.ContentHeader.m_option		|= (UInt16)POPTION.COMPRESS;	// For compress
				// The header protocol is the same value GetProtocol returns, and it is set before
				// the body is serialized.
				writer.ContentHeader.m_protocol = (UInt16)EPKT_C_S.GS_C_GET_CLAN_INFO_REQ;
				m_pkt.Serialize(ref writer);
			}
		};
 	}
	/// <summary>
	/// Requests the clan chat log. This is the same request and ACK cycle as the clan info task,
	/// but it takes no arguments, so only TaskId goes into the request.
	/// </summary>
	public class TSK_C_GS_GET_CLAN_CHAT_LOG : TransactionTask
	{
		Action<CGS_Status_Info, PKT_GS_C_GET_CLAN_CHAT_LOG> m_callback;

		/// <summary>
		/// With no argument besides the optional callback, this task can be built as new
		/// TSK_C_GS_GET_CLAN_CHAT_LOG().
		/// </summary>
		public TSK_C_GS_GET_CLAN_CHAT_LOG(Action<CGS_Status_Info, PKT_GS_C_GET_CLAN_CHAT_LOG> callback = null) : base(10000)
		{
			m_callback = callback;
		}

		public override void Run()
		{
			m_session.Send(new SND_C_GS_GET_CLAN_CHAT_LOG(TaskId));
		}

		public override void Timeout()
		{
			// The empty packet sent here holds only default values, so any log collection in it is
			// not filled from the server.
			if (m_callback != null)
                 m_callback(CGS_Status_Info.TIMEOUT_STATUS, new PKT_GS_C_GET_CLAN_CHAT_LOG());
		}

		public override ETransactionResult Execute(UInt16 protocol, ref PacketReader reader)
		{
			switch( protocol )
			{
			// Matches only GS_C_GET_CLAN_CHAT_LOG_ACK. Other protocols return ER_Progress and
			// leave the task open.
			case (int)EPKT_S_C.GS_C_GET_CLAN_CHAT_LOG_ACK: {PKT_GS_C_GET_CLAN_CHAT_LOG pkt = new PKT_GS_C_GET_CLAN_CHAT_LOG(ref reader); if(Global.PacketLogger!=null) Global.PacketLogger.Receive(m_session, protocol, m_session.ConvertProtocol(protocol), pkt); return HANDLE_GS_C_GET_CLAN_CHAT_LOG(ref pkt);}
			}
			return ETransactionResult.ER_Progress;
		}

	    /// <summary>
	    /// The status comes from m_result by the same Enum.Parse step used in every handler here.
	    /// The whole parsed packet goes to the callback as its second argument.
	    /// </summary>
	    public ETransactionResult HANDLE_GS_C_GET_CLAN_CHAT_LOG(ref PKT_GS_C_GET_CLAN_CHAT_LOG pkt)
		{
            if (m_callback != null)
                 m_callback((CGS_Status_Info)Enum.Parse(typeof(CGS_Status_Info), pkt.m_result.ToString()), pkt);

			return ETransactionResult.ER_Done;
		}

		private struct SND_C_GS_GET_CLAN_CHAT_LOG : ISND
		{
			public PKT_C_GS_GET_CLAN_CHAT_LOG	m_pkt;

			public SND_C_GS_GET_CLAN_CHAT_LOG(Int32 taskId)
			{
				// TaskId is the only field of this request.
				m_pkt = new PKT_C_GS_GET_CLAN_CHAT_LOG(ref taskId);
			}

			public UInt16 GetProtocol() {	return (UInt16)EPKT_C_S.GS_C_GET_CLAN_CHAT_LOG_REQ;	}
			public IPKT GetPkt() {	return m_pkt;	}
			public Byte GetCipher() {	return 0;	}
			public void RPC(ref PacketWriter writer)
			{
				writer.ContentHeader.m_option		 = 0;
				// Each request in this file sets the COMPRESS option bit in the same way.
				writer.ContentHeader.m_option		|= (UInt16)POPTION.COMPRESS;	// For compress
				writer.ContentHeader.m_protocol = (UInt16)EPKT_C_S.GS_C_GET_CLAN_CHAT_LOG_REQ;
				m_pkt.Serialize(ref writer);
			}
		};
 	}
	/// <summary>
	/// Applies to a clan by id. Its structure matches the clan info task, and only the packet types
	/// and protocols differ.
	/// </summary>
	public class TSK_C_GS_APPLY_CLAN : TransactionTask
	{
		Action<CGS_Status_Info, PKT_GS_C_APPLY_CLAN> m_callback;
		/// <summary>
		/// Captured once at construction, so changing the target clan needs a new task.
		/// </summary>
		Int64 m_clanID;

		public TSK_C_GS_APPLY_CLAN(Int64 clanID, Action<CGS_Status_Info, PKT_GS_C_APPLY_CLAN> callback = null) : base(10000)
		{
			m_callback = callback;
			m_clanID = clanID;
		}

		public override void Run()
		{
			m_session.Send(new SND_C_GS_APPLY_CLAN(TaskId, m_clanID));
		}

		public override void Timeout()
		{
			// Reports a timeout with an empty apply-clan packet.
			if (m_callback != null)
                 m_callback(CGS_Status_Info.TIMEOUT_STATUS, new PKT_GS_C_APPLY_CLAN());
		}

		public override ETransactionResult Execute(UInt16 protocol, ref PacketReader reader)
		{
			switch( protocol )
			{
			// Handles only GS_C_APPLY_CLAN_ACK. Other protocols return ER_Progress.
			case (int)EPKT_S_C.GS_C_APPLY_CLAN_ACK: {PKT_GS_C_APPLY_CLAN pkt = new PKT_GS_C_APPLY_CLAN(ref reader); if(Global.PacketLogger!=null) Global.PacketLogger.Receive(m_session, protocol, m_session.ConvertProtocol(protocol), pkt); return HANDLE_GS_C_APPLY_CLAN(ref pkt);}
			}
			return ETransactionResult.ER_Progress;
		}

	    /// <summary>
	    /// An ACK always ends the task, whatever status m_result carries, so a failure status is
	    /// reported through the callback, not by keeping the task open.
	    /// </summary>
	    public ETransactionResult HANDLE_GS_C_APPLY_CLAN(ref PKT_GS_C_APPLY_CLAN pkt)
		{
            if (m_callback != null)
                 m_callback((CGS_Status_Info)Enum.Parse(typeof(CGS_Status_Info), pkt.m_result.ToString()), pkt);

			return ETransactionResult.ER_Done;
		}

		private struct SND_C_GS_APPLY_CLAN : ISND
		{
			public PKT_C_GS_APPLY_CLAN	m_pkt;

			public SND_C_GS_APPLY_CLAN(Int32 taskId, Int64 clanID)
			{
				// Argument order taskId, then clanID, must match the packet constructor's
				// parameters.
				m_pkt = new PKT_C_GS_APPLY_CLAN(ref taskId, ref clanID);
			}

			public UInt16 GetProtocol() {	return (UInt16)EPKT_C_S.GS_C_APPLY_CLAN_REQ;	}
			public IPKT GetPkt() {	return m_pkt;	}
			public Byte GetCipher() {	return 0;	}
			public void RPC(ref PacketWriter writer)
			{
				writer.ContentHeader.m_option		 = 0;
				writer.ContentHeader.m_option		|= (UInt16)POPTION.COMPRESS;	// For compress
				writer.ContentHeader.m_protocol = (UInt16)EPKT_C_S.GS_C_APPLY_CLAN_REQ;
				m_pkt.Serialize(ref writer);
			}
		};
 	}
	/// <summary>
	/// Withdraws this client's pending application to a clan, identified by id.
	/// </summary>
	public class TSK_C_GS_CANCEL_CLAN_APPLICATION : TransactionTask
	{
		Action<CGS_Status_Info, PKT_GS_C_CANCEL_CLAN_APPLICATION> m_callback;
		Int64 m_clanID;

		public TSK_C_GS_CANCEL_CLAN_APPLICATION(Int64 clanID, Action<CGS_Status_Info, PKT_GS_C_CANCEL_CLAN_APPLICATION> callback = null) : base(10000)
		{
			m_callback = callback;
			m_clanID = clanID;
		}

		public override void Run()
		{
			m_session.Send(new SND_C_GS_CANCEL_CLAN_APPLICATION(TaskId, m_clanID));
		}

		public override void Timeout()
		{
			// Reports a timeout with an empty cancel-application packet.
			if (m_callback != null)
                 m_callback(CGS_Status_Info.TIMEOUT_STATUS, new PKT_GS_C_CANCEL_CLAN_APPLICATION());
		}

		public override ETransactionResult Execute(UInt16 protocol, ref PacketReader reader)
		{
			switch( protocol )
			{
			// Handles only GS_C_CANCEL_CLAN_APPLICATION_ACK.
			case (int)EPKT_S_C.GS_C_CANCEL_CLAN_APPLICATION_ACK: {PKT_GS_C_CANCEL_CLAN_APPLICATION pkt = new PKT_GS_C_CANCEL_CLAN_APPLICATION(ref reader); if(Global.PacketLogger!=null) Global.PacketLogger.Receive(m_session, protocol, m_session.ConvertProtocol(protocol), pkt); return HANDLE_GS_C_CANCEL_CLAN_APPLICATION(ref pkt);}
			}
			return ETransactionResult.ER_Progress;
		}

	    /// <summary>
	    /// Returns ER_Done after reporting, even if Enum.Parse would succeed with a failure status.
	    /// </summary>
	    public ETransactionResult HANDLE_GS_C_CANCEL_CLAN_APPLICATION(ref PKT_GS_C_CANCEL_CLAN_APPLICATION pkt)
		{
            if (m_callback != null)
                 m_callback((CGS_Status_Info)Enum.Parse(typeof(CGS_Status_Info), pkt.m_result.ToString()), pkt);

			return ETransactionResult.ER_Done;
		}

		private struct SND_C_GS_CANCEL_CLAN_APPLICATION : ISND
		{
			public PKT_C_GS_CANCEL_CLAN_APPLICATION	m_pkt;

			public SND_C_GS_CANCEL_CLAN_APPLICATION(Int32 taskId, Int64 clanID)
			{
				// The clan id travels by ref into the packet constructor, after taskId.
				m_pkt = new PKT_C_GS_CANCEL_CLAN_APPLICATION(ref taskId, ref clanID);
			}

			public UInt16 GetProtocol() {	return (UInt16)EPKT_C_S.GS_C_CANCEL_CLAN_APPLICATION_REQ;	}
			public IPKT GetPkt() {	return m_pkt;	}
			public Byte GetCipher() {	return 0;	}
			public void RPC(ref PacketWriter writer)
			{
				writer.ContentHeader.m_option		 = 0;
				writer.ContentHeader.m_option		|= (UInt16)POPTION.COMPRESS;	// For compress
				writer.ContentHeader.m_protocol = (UInt16)EPKT_C_S.GS_C_CANCEL_CLAN_APPLICATION_REQ;
				m_pkt.Serialize(ref writer);
			}
		};
 	}
	/// <summary>
	/// Accepts or rejects one player's application. The target player id and the accept flag are
	/// both captured at construction and sent together.
	/// </summary>
	public class TSK_C_GS_PROCESS_CLAN_APPLICATION : TransactionTask
	{
		Action<CGS_Status_Info, PKT_GS_C_PROCESS_CLAN_APPLICATION> m_callback;
		Int64 m_targetPlayerID;
		/// <summary>
		/// true means accept and false means reject, as the parameter name isAccept gives it. The
		/// flag is sent unchanged.
		/// </summary>
		Boolean m_isAccept;

		public TSK_C_GS_PROCESS_CLAN_APPLICATION(Int64 targetPlayerID, Boolean isAccept, Action<CGS_Status_Info, PKT_GS_C_PROCESS_CLAN_APPLICATION> callback = null) : base(10000)
		{
			m_callback = callback;
			m_targetPlayerID = targetPlayerID;
			m_isAccept = isAccept;
		}

		public override void Run()
		{
			// Both captured values are passed in the order the send struct's constructor declares
			// them: player id, then flag.
			m_session.Send(new SND_C_GS_PROCESS_CLAN_APPLICATION(TaskId, m_targetPlayerID, m_isAccept));
		}

		public override void Timeout()
		{
			// Reports a timeout with an empty process-application packet.
			if (m_callback != null)
                 m_callback(CGS_Status_Info.TIMEOUT_STATUS, new PKT_GS_C_PROCESS_CLAN_APPLICATION());
		}

		public override ETransactionResult Execute(UInt16 protocol, ref PacketReader reader)
		{
			switch( protocol )
			{
			// Handles only GS_C_PROCESS_CLAN_APPLICATION_ACK. Other protocols return ER_Progress.
			case (int)EPKT_S_C.GS_C_PROCESS_CLAN_APPLICATION_ACK: {PKT_GS_C_PROCESS_CLAN_APPLICATION pkt = new PKT_GS_C_PROCESS_CLAN_APPLICATION(ref reader); if(Global.PacketLogger!=null) Global.PacketLogger.Receive(m_session, protocol, m_session.ConvertProtocol(protocol), pkt); return HANDLE_GS_C_PROCESS_CLAN_APPLICATION(ref pkt);}
			}
			return ETransactionResult.ER_Progress;
		}

	    /// <summary>
	    /// Reports the parsed status and packet to the callback if there is one, then finishes the
	    /// task.
	    /// </summary>
	    public ETransactionResult HANDLE_GS_C_PROCESS_CLAN_APPLICATION(ref PKT_GS_C_PROCESS_CLAN_APPLICATION pkt)
		{
            if (m_callback != null)
                 m_callback((CGS_Status_Info)Enum.Parse(typeof(CGS_Status_Info), pkt.m_result.ToString()), pkt);

			return ETransactionResult.ER_Done;
		}

		private struct SND_C_GS_PROCESS_CLAN_APPLICATION : ISND
		{
			public PKT_C_GS_PROCESS_CLAN_APPLICATION	m_pkt;

			public SND_C_GS_PROCESS_CLAN_APPLICATION(Int32 taskId, Int64 targetPlayerID, Boolean isAccept)
			{
				// Argument order taskId, target player id, accept flag must match the packet
				// constructor.
				m_pkt = new PKT_C_GS_PROCESS_CLAN_APPLICATION(ref taskId, ref targetPlayerID, ref isAccept);
			}

			public UInt16 GetProtocol() {	return (UInt16)EPKT_C_S.GS_C_PROCESS_CLAN_APPLICATION_REQ;	}
			public IPKT GetPkt() {	return m_pkt;	}
			public Byte GetCipher() {	return 0;	}
			public void RPC(ref PacketWriter writer)
			{
				writer.ContentHeader.m_option		 = 0;
				writer.ContentHeader.m_option		|= (UInt16)POPTION.COMPRESS;	// For compress
				writer.ContentHeader.m_protocol = (UInt16)EPKT_C_S.GS_C_PROCESS_CLAN_APPLICATION_REQ;
				m_pkt.Serialize(ref writer);
			}
		};
 	}
	/// <summary>
	/// Leaves the current clan. No clan id is sent, so the request carries only TaskId.
	/// </summary>
	public class TSK_C_GS_LEAVE_CLAN : TransactionTask
	{
		Action<CGS_Status_Info, PKT_GS_C_LEAVE_CLAN> m_callback;

		public TSK_C_GS_LEAVE_CLAN(Action<CGS_Status_Info, PKT_GS_C_LEAVE_CLAN> callback = null) : base(10000)
		{
			m_callback = callback;
		}

		public override void Run()
		{
			m_session.Send(new SND_C_GS_LEAVE_CLAN(TaskId));
		}

		public override void Timeout()
		{
			// Reports a timeout with an empty leave-clan packet.
			if (m_callback != null)
                 m_callback(CGS_Status_Info.TIMEOUT_STATUS, new PKT_GS_C_LEAVE_CLAN());
		}

		public override ETransactionResult Execute(UInt16 protocol, ref PacketReader reader)
		{
			switch( protocol )
			{
			// Handles only GS_C_LEAVE_CLAN_ACK.
			case (int)EPKT_S_C.GS_C_LEAVE_CLAN_ACK: {PKT_GS_C_LEAVE_CLAN pkt = new PKT_GS_C_LEAVE_CLAN(ref reader); if(Global.PacketLogger!=null) Global.PacketLogger.Receive(m_session, protocol, m_session.ConvertProtocol(protocol), pkt); return HANDLE_GS_C_LEAVE_CLAN(ref pkt);}
			}
			return ETransactionResult.ER_Progress;
		}

	    public ETransactionResult HANDLE_GS_C_LEAVE_CLAN(ref PKT_GS_C_LEAVE_CLAN pkt)
		{
            if (m_callback != null)
                 m_callback((CGS_Status_Info)Enum.Parse(typeof(CGS_Status_Info), pkt.m_result.ToString()), pkt);

			return ETransactionResult.ER_Done;
		}

		private struct SND_C_GS_LEAVE_CLAN : ISND
		{
			public PKT_C_GS_LEAVE_CLAN	m_pkt;

			public SND_C_GS_LEAVE_CLAN(Int32 taskId)
			{
				// The request body is built from TaskId alone.
				m_pkt = new PKT_C_GS_LEAVE_CLAN(ref taskId);
			}

			public UInt16 GetProtocol() {	return (UInt16)EPKT_C_S.GS_C_LEAVE_CLAN_REQ;	}
			public IPKT GetPkt() {	return m_pkt;	}
			public Byte GetCipher() {	return 0;	}
			public void RPC(ref PacketWriter writer)
			{
				writer.ContentHeader.m_option		 = 0;
				writer.ContentHeader.m_option		|= (UInt16)POPTION.COMPRESS;	// For compress
				writer.ContentHeader.m_protocol = (UInt16)EPKT_C_S.GS_C_LEAVE_CLAN_REQ;
				m_pkt.Serialize(ref writer);
			}
		};
 	}
	/// <summary>
	/// Removes the player given by targetPlayerID from the clan. Only the player id is sent, with
	/// no clan id.
	/// </summary>
	public class TSK_C_GS_WITHDRAW_CLAN : TransactionTask
	{
		Action<CGS_Status_Info, PKT_GS_C_WITHDRAW_CLAN> m_callback;
		Int64 m_targetPlayerID;

		public TSK_C_GS_WITHDRAW_CLAN(Int64 targetPlayerID, Action<CGS_Status_Info, PKT_GS_C_WITHDRAW_CLAN> callback = null) : base(10000)
		{
			m_callback = callback;
			m_targetPlayerID = targetPlayerID;
		}

		public override void Run()
		{
			m_session.Send(new SND_C_GS_WITHDRAW_CLAN(TaskId, m_targetPlayerID));
		}

		public override void Timeout()
		{
			// Reports a timeout with an empty withdraw-clan packet.
			if (m_callback != null)
                 m_callback(CGS_Status_Info.TIMEOUT_STATUS, new PKT_GS_C_WITHDRAW_CLAN());
		}

		public override ETransactionResult Execute(UInt16 protocol, ref PacketReader reader)
		{
			switch( protocol )
			{
			// Handles only GS_C_WITHDRAW_CLAN_ACK. Other protocols return ER_Progress.
			case (int)EPKT_S_C.GS_C_WITHDRAW_CLAN_ACK: {PKT_GS_C_WITHDRAW_CLAN pkt = new PKT_GS_C_WITHDRAW_CLAN(ref reader); if(Global.PacketLogger!=null) Global.PacketLogger.Receive(m_session, protocol, m_session.ConvertProtocol(protocol), pkt); return HANDLE_GS_C_WITHDRAW_CLAN(ref pkt);}
			}
			return ETransactionResult.ER_Progress;
		}

	    public ETransactionResult HANDLE_GS_C_WITHDRAW_CLAN(ref PKT_GS_C_WITHDRAW_CLAN pkt)
		{
            if (m_callback != null)
                 m_callback((CGS_Status_Info)Enum.Parse(typeof(CGS_Status_Info), pkt.m_result.ToString()), pkt);

			return ETransactionResult.ER_Done;
		}

		private struct SND_C_GS_WITHDRAW_CLAN : ISND
		{
			public PKT_C_GS_WITHDRAW_CLAN	m_pkt;

			public SND_C_GS_WITHDRAW_CLAN(Int32 taskId, Int64 targetPlayerID)
			{
				// Argument order taskId, then targetPlayerID, must match the packet constructor.
				m_pkt = new PKT_C_GS_WITHDRAW_CLAN(ref taskId, ref targetPlayerID);
			}

			public UInt16 GetProtocol() {	return (UInt16)EPKT_C_S.GS_C_WITHDRAW_CLAN_REQ;	}
			public IPKT GetPkt() {	return m_pkt;	}
			public Byte GetCipher() {	return 0;	}
			public void RPC(ref PacketWriter writer)
			{
				writer.ContentHeader.m_option		 = 0;
				writer.ContentHeader.m_option		|= (UInt16)POPTION.COMPRESS;	// For compress
				writer.ContentHeader.m_protocol = (UInt16)EPKT_C_S.GS_C_WITHDRAW_CLAN_REQ;
				m_pkt.Serialize(ref writer);
			}
		};
 	}
	/// <summary>
	/// Changes one member's clan authority. It carries both an up or down flag and the resulting
	/// CLAN_AUTHORITY value.
	/// </summary>
	public class TSK_C_GS_CHANGE_CLAN_AUTHORITY : TransactionTask
	{
		Action<CGS_Status_Info, PKT_GS_C_CHANGE_CLAN_AUTHORITY> m_callback;
		Int64 m_targetPlayerID;
		Boolean m_upAuthority;
		TypeDefine.CLAN_AUTHORITY m_changedAuthority;

		/// <summary>
		/// The flag and the authority value are stored as given. The task never checks that they
		/// agree with each other or with the target's current rank.
		/// </summary>
		public TSK_C_GS_CHANGE_CLAN_AUTHORITY(Int64 targetPlayerID, Boolean upAuthority, TypeDefine.CLAN_AUTHORITY changedAuthority, Action<CGS_Status_Info, PKT_GS_C_CHANGE_CLAN_AUTHORITY> callback = null) : base(10000)
		{
			m_callback = callback;
			m_targetPlayerID = targetPlayerID;
			m_upAuthority = upAuthority;
			m_changedAuthority = changedAuthority;
		}

		public override void Run()
		{
			// All three captured values go into the request in the same order the packet
			// constructor takes them: target, flag, authority.
			m_session.Send(new SND_C_GS_CHANGE_CLAN_AUTHORITY(TaskId, m_targetPlayerID, m_upAuthority, m_changedAuthority));
		}

		public override void Timeout()
		{
			// Reports a timeout with an empty change-authority packet.
			if (m_callback != null)
                 m_callback(CGS_Status_Info.TIMEOUT_STATUS, new PKT_GS_C_CHANGE_CLAN_AUTHORITY());
		}

		public override ETransactionResult Execute(UInt16 protocol, ref PacketReader reader)
		{
			switch( protocol )
			{
			// Handles only GS_C_CHANGE_CLAN_AUTHORITY_ACK.
			case (int)EPKT_S_C.GS_C_CHANGE_CLAN_AUTHORITY_ACK: {PKT_GS_C_CHANGE_CLAN_AUTHORITY pkt = new PKT_GS_C_CHANGE_CLAN_AUTHORITY(ref reader); if(Global.PacketLogger!=null) Global.PacketLogger.Receive(m_session, protocol, m_session.ConvertProtocol(protocol), pkt); return HANDLE_GS_C_CHANGE_CLAN_AUTHORITY(ref pkt);}
			}
			return ETransactionResult.ER_Progress;
		}

	    public ETransactionResult HANDLE_GS_C_CHANGE_CLAN_AUTHORITY(ref PKT_GS_C_CHANGE_CLAN_AUTHORITY pkt)
		{
            if (m_callback != null)
                 m_callback((CGS_Status_Info)Enum.Parse(typeof(CGS_Status_Info), pkt.m_result.ToString()), pkt);

			return ETransactionResult.ER_Done;
		}

		private struct SND_C_GS_CHANGE_CLAN_AUTHORITY : ISND
		{
			public PKT_C_GS_CHANGE_CLAN_AUTHORITY	m_pkt;

			public SND_C_GS_CHANGE_CLAN_AUTHORITY(Int32 taskId, Int64 targetPlayerID, Boolean upAuthority, TypeDefine.CLAN_AUTHORITY changedAuthority)
			{
				// Argument order taskId, target, up flag, authority must match the packet
				// constructor. Swapping them would compile only where the types line up, so order
				// matters.
				m_pkt = new PKT_C_GS_CHANGE_CLAN_AUTHORITY(ref taskId, ref targetPlayerID, ref upAuthority, ref changedAuthority);
			}

			public UInt16 GetProtocol() {	return (UInt16)EPKT_C_S.GS_C_CHANGE_CLAN_AUTHORITY_REQ;	}
			public IPKT GetPkt() {	return m_pkt;	}
			public Byte GetCipher() {	return 0;	}
			public void RPC(ref PacketWriter writer)
			{
				writer.ContentHeader.m_option		 = 0;
				writer.ContentHeader.m_option		|= (UInt16)POPTION.COMPRESS;	// For compress
				writer.ContentHeader.m_protocol = (UInt16)EPKT_C_S.GS_C_CHANGE_CLAN_AUTHORITY_REQ;
				m_pkt.Serialize(ref writer);
			}
		};
 	}
	/// <summary>
	/// Replaces the clan notice with the given text.
	/// </summary>
	public class TSK_C_GS_UPDATE_CLAN_NOTICE : TransactionTask
	{
		Action<CGS_Status_Info, PKT_GS_C_UPDATE_CLAN_NOTICE> m_callback;
		/// <summary>
		/// Held by reference and read when Run executes. No length or null check is done here, so
		/// the text passes unchanged to the packet constructor.
		/// </summary>
		String m_notice;

		public TSK_C_GS_UPDATE_CLAN_NOTICE(String notice, Action<CGS_Status_Info, PKT_GS_C_UPDATE_CLAN_NOTICE> callback = null) : base(10000)
		{
			m_callback = callback;
			m_notice = notice;
		}

		public override void Run()
		{
			m_session.Send(new SND_C_GS_UPDATE_CLAN_NOTICE(TaskId, m_notice));
		}

		public override void Timeout()
		{
			// Reports a timeout with an empty update-notice packet.
			if (m_callback != null)
                 m_callback(CGS_Status_Info.TIMEOUT_STATUS, new PKT_GS_C_UPDATE_CLAN_NOTICE());
		}

		public override ETransactionResult Execute(UInt16 protocol, ref PacketReader reader)
		{
			switch( protocol )
			{
			// Handles only GS_C_UPDATE_CLAN_NOTICE_ACK.
			case (int)EPKT_S_C.GS_C_UPDATE_CLAN_NOTICE_ACK: {PKT_GS_C_UPDATE_CLAN_NOTICE pkt = new PKT_GS_C_UPDATE_CLAN_NOTICE(ref reader); if(Global.PacketLogger!=null) Global.PacketLogger.Receive(m_session, protocol, m_session.ConvertProtocol(protocol), pkt); return HANDLE_GS_C_UPDATE_CLAN_NOTICE(ref pkt);}
			}
			return ETransactionResult.ER_Progress;
		}

	    public ETransactionResult HANDLE_GS_C_UPDATE_CLAN_NOTICE(ref PKT_GS_C_UPDATE_CLAN_NOTICE pkt)
		{
            if (m_callback != null)
                 m_callback((CGS_Status_Info)Enum.Parse(typeof(CGS_Status_Info), pkt.m_result.ToString()), pkt);

			return ETransactionResult.ER_Done;
		}

		private struct SND_C_GS_UPDATE_CLAN_NOTICE : ISND
		{
			public PKT_C_GS_UPDATE_CLAN_NOTICE	m_pkt;

			public SND_C_GS_UPDATE_CLAN_NOTICE(Int32 taskId, String notice)
			{
				// The notice string goes to the packet constructor by ref after taskId. Any size
				// limit is left to that packet's serialization.
				m_pkt = new PKT_C_GS_UPDATE_CLAN_NOTICE(ref taskId, ref notice);
			}

			public UInt16 GetProtocol() {	return (UInt16)EPKT_C_S.GS_C_UPDATE_CLAN_NOTICE_REQ;	}
			public IPKT GetPkt() {	return m_pkt;	}
			public Byte GetCipher() {	return 0;	}
			public void RPC(ref PacketWriter writer)
			{
				writer.ContentHeader.m_option		 = 0;
				writer.ContentHeader.m_option		|= (UInt16)POPTION.COMPRESS;	// For compress
				writer.ContentHeader.m_protocol = (UInt16)EPKT_C_S.GS_C_UPDATE_CLAN_NOTICE_REQ;
				m_pkt.Serialize(ref writer);
			}
		};
 	}
	/// <summary>
	/// Adds score to the clan, sending a signed 16-bit amount.
	/// </summary>
	public class TSK_C_GS_ADD_CLAN_SCORE : TransactionTask
	{
		Action<CGS_Status_Info, PKT_GS_C_ADD_CLAN_SCORE> m_callback;
		/// <summary>
		/// Int16 limits the amount to the range -32768 to 32767. A caller holding a wider value
		/// must convert it before constructing; for example, (Int16)40000 wraps to -25536 in an
		/// unchecked context.
		/// </summary>
		Int16 m_score;

		public TSK_C_GS_ADD_CLAN_SCORE(Int16 score, Action<CGS_Status_Info, PKT_GS_C_ADD_CLAN_SCORE> callback = null) : base(10000)
		{
			m_callback = callback;
			m_score = score;
		}

		public override void Run()
		{
			m_session.Send(new SND_C_GS_ADD_CLAN_SCORE(TaskId, m_score));
		}

		public override void Timeout()
		{
			// Reports a timeout with an empty add-score packet.
			if (m_callback != null)
                 m_callback(CGS_Status_Info.TIMEOUT_STATUS, new PKT_GS_C_ADD_CLAN_SCORE());
		}

		public override ETransactionResult Execute(UInt16 protocol, ref PacketReader reader)
		{
			switch( protocol )
			{
			// Handles only GS_C_ADD_CLAN_SCORE_ACK. Other protocols return ER_Progress.
			case (int)EPKT_S_C.GS_C_ADD_CLAN_SCORE_ACK: {PKT_GS_C_ADD_CLAN_SCORE pkt = new PKT_GS_C_ADD_CLAN_SCORE(ref reader); if(Global.PacketLogger!=null) Global.PacketLogger.Receive(m_session, protocol, m_session.ConvertProtocol(protocol), pkt); return HANDLE_GS_C_ADD_CLAN_SCORE(ref pkt);}
			}
			return ETransactionResult.ER_Progress;
		}

	    /// <summary>
	    /// Reports the parsed status and the packet, then ends the task with ER_Done.
	    /// </summary>
	    public ETransactionResult HANDLE_GS_C_ADD_CLAN_SCORE(ref PKT_GS_C_ADD_CLAN_SCORE pkt)
		{
            if (m_callback != null)
                 m_callback((CGS_Status_Info)Enum.Parse(typeof(CGS_Status_Info), pkt.m_result.ToString()), pkt);

			return ETransactionResult.ER_Done;
		}

		private struct SND_C_GS_ADD_CLAN_SCORE : ISND
		{
			public PKT_C_GS_ADD_CLAN_SCORE	m_pkt;

			public SND_C_GS_ADD_CLAN_SCORE(Int32 taskId, Int16 score)
			{
				// Argument order taskId, then score, must match the packet constructor.
				m_pkt = new PKT_C_GS_ADD_CLAN_SCORE(ref taskId, ref score);
			}

			public UInt16 GetProtocol() {	return (UInt16)EPKT_C_S.GS_C_ADD_CLAN_SCORE_REQ;	}
			public IPKT GetPkt() {	return m_pkt;	}
			public Byte GetCipher() {	return 0;	}
			public void RPC(ref PacketWriter writer)
			{
				writer.ContentHeader.m_option		 = 0;
				writer.ContentHeader.m_option		|= (UInt16)POPTION.COMPRESS;	// For compress
				writer.ContentHeader.m_protocol = (UInt16)EPKT_C_S.GS_C_ADD_CLAN_SCORE_REQ;
				// Serialization writes the body after the header fields above have been set.
				m_pkt.Serialize(ref writer);
			}
		};
 	}
}
