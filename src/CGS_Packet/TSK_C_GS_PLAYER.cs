/*
 * Nine request tasks for the local player, each sending one request built from its constructor
 * arguments and waiting for one reply. The arguments are a nickname with a country code, a
 * nickname alone, a post id, a preset slot with item code, item slot and swap flag, a box slot
 * with a gem count, or nothing beyond the task id. Every class runs the same round trip: Run sends
 * a private struct built from the stored fields and TaskId, Execute waits for its own reply number
 * between 20100 and 20108, and either the handler or Timeout calls the callback. Every request
 * goes out with cipher byte 0 and header option bit 1.
 */
using System;
using TalnoLia;

using CGS_Packet;

/*
	나에 대한 정보

*/
namespace CGS_Packet
{
	/// <summary>
	/// The nickname and the country code are sent together in one request, and reply 20100 carries
	/// the status that the callback receives.
	/// </summary>
	public class TSK_C_GS_UPDATE_NICKNAME : TransactionTask
	{
		private Action<CGS_Status_Info, PKT_GS_C_UPDATE_NICKNAME> m_callback;

		
		private string m_nickname;
		
		private TypeDefine.COUNTRYCODE_CODE m_countryCode;

		
		/// <summary>
		/// The base constructor gets 10000, the same value every task here passes. The callback may
		/// be null; replies and timeouts are then still consumed, but nothing is reported.
		/// </summary>
		public TSK_C_GS_UPDATE_NICKNAME(string nickname, TypeDefine.COUNTRYCODE_CODE countryCode, Action<CGS_Status_Info, PKT_GS_C_UPDATE_NICKNAME> callback = null) : base(10000)
		{
			m_callback = callback;

			m_nickname = nickname;
			m_countryCode = countryCode;
		}

		public override void Run()
		{
			m_session.Send(new SND_C_GS_UPDATE_NICKNAME(this.TaskId, m_nickname, m_countryCode));
		}

		public override void Timeout()
		{
			// On timeout the callback gets TIMEOUT_STATUS with a freshly constructed reply that
			// holds no server data, so callers must check the status before reading reply fields.
			if(m_callback != null) m_callback( CGS_Status_Info.TIMEOUT_STATUS, new PKT_GS_C_UPDATE_NICKNAME());
		}

		public override ETransactionResult Execute(ushort protocol, ref PacketReader reader)
		{
			switch (protocol)
			{
				case 20100:
					{
						PKT_GS_C_UPDATE_NICKNAME pkt = new PKT_GS_C_UPDATE_NICKNAME( ref reader );
						if( Global.PacketLogger != null ) Global.PacketLogger.Receive( m_session, protocol, m_session.ConvertProtocol( protocol ), pkt );
						return HANDLE_GS_C_UPDATE_NICKNAME(ref pkt);
					}
				default:
					return ETransactionResult.ER_Progress;
			}
		}

		public ETransactionResult HANDLE_GS_C_UPDATE_NICKNAME(ref PKT_GS_C_UPDATE_NICKNAME pkt)
		{
			// The result code is converted through its string form with Enum.Parse. A value that
			// prints as a name is matched by name in CGS_Status_Info, and one that prints as
			// digits is taken as that number. A string that is neither throws ArgumentException
			// before the callback runs. ER_Done is returned for every status, so failure codes end
			// the task just as success does.
			if(m_callback != null) m_callback((CGS_Status_Info)Enum.Parse(typeof(CGS_Status_Info), pkt.m_result.ToString()), pkt );
			return ETransactionResult.ER_Done;
		}

		private struct SND_C_GS_UPDATE_NICKNAME : ISND
		{
			public PKT_C_GS_UPDATE_NICKNAME m_pkt;

			/// <summary>
			/// The ref arguments point at this constructor's own parameter copies, so the packet
			/// constructor cannot change the task's stored fields through them.
			/// </summary>
			public SND_C_GS_UPDATE_NICKNAME(int taskId, string nickname, TypeDefine.COUNTRYCODE_CODE countryCode)
			{
				m_pkt = new PKT_C_GS_UPDATE_NICKNAME(ref taskId, ref nickname, ref countryCode);
			}
			
			public ushort GetProtocol()
			{
				return (ushort)PROTOCOL_C_GS.PROTOCOL_C_GS_UPDATE_NICKNAME_REQ;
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
				// m_option is cleared to 0 before bit 1 is set, so no bits already in the writer's
				// header carry over. The protocol written next must match GetProtocol's value for
				// this request.
				writer.ContentHeader.m_option = 0;
				writer.ContentHeader.m_option |= 1;
				writer.ContentHeader.m_protocol = (ushort)PROTOCOL_C_GS.PROTOCOL_C_GS_UPDATE_NICKNAME_REQ;

				m_pkt.Serialize(ref writer);
			}
		}

	}

	public class TSK_C_GS_SEARCH_PLAYER : TransactionTask
	{
		private Action<CGS_Status_Info, PKT_GS_C_SEARCH_PLAYER> m_callback;

		
		private string m_nickname;

		
		/// <summary>
		/// The nickname is stored as given. Null or empty text is forwarded to the request packet
		/// unchanged when Run executes.
		/// </summary>
		public TSK_C_GS_SEARCH_PLAYER(string nickname, Action<CGS_Status_Info, PKT_GS_C_SEARCH_PLAYER> callback = null) : base(10000)
		{
			m_callback = callback;

			m_nickname = nickname;
		}

		public override void Run()
		{
			m_session.Send(new SND_C_GS_SEARCH_PLAYER(this.TaskId, m_nickname));
		}

		public override void Timeout()
		{
			if(m_callback != null) m_callback( CGS_Status_Info.TIMEOUT_STATUS, new PKT_GS_C_SEARCH_PLAYER());
		}

		public override ETransactionResult Execute(ushort protocol, ref PacketReader reader)
		{
			switch (protocol)
			{
				// Reply 20101 is this task's only end point besides Timeout. Execute itself
				// compares only the protocol number and reads no task id before dispatching.
				case 20101:
					{
						PKT_GS_C_SEARCH_PLAYER pkt = new PKT_GS_C_SEARCH_PLAYER( ref reader );
						// Logging happens after parsing and before the callback, and only when
						// Global.PacketLogger is set. ConvertProtocol supplies a second form of
						// the number for the log entry.
						if( Global.PacketLogger != null ) Global.PacketLogger.Receive( m_session, protocol, m_session.ConvertProtocol( protocol ), pkt );
						return HANDLE_GS_C_SEARCH_PLAYER(ref pkt);
					}
				default:
					return ETransactionResult.ER_Progress;
			}
		}

		public ETransactionResult HANDLE_GS_C_SEARCH_PLAYER(ref PKT_GS_C_SEARCH_PLAYER pkt)
		{
			// A failed search ends the task the same way a found one does; the status passed to
			// the callback is the only difference.
			if(m_callback != null) m_callback((CGS_Status_Info)Enum.Parse(typeof(CGS_Status_Info), pkt.m_result.ToString()), pkt );
			return ETransactionResult.ER_Done;
		}

		private struct SND_C_GS_SEARCH_PLAYER : ISND
		{
			public PKT_C_GS_SEARCH_PLAYER m_pkt;

			public SND_C_GS_SEARCH_PLAYER(int taskId, string nickname)
			{
				m_pkt = new PKT_C_GS_SEARCH_PLAYER(ref taskId, ref nickname);
			}
			
			public ushort GetProtocol()
			{
				return (ushort)PROTOCOL_C_GS.PROTOCOL_C_GS_SEARCH_PLAYER_REQ;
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
				writer.ContentHeader.m_protocol = (ushort)PROTOCOL_C_GS.PROTOCOL_C_GS_SEARCH_PLAYER_REQ;

				m_pkt.Serialize(ref writer);
			}
		}
	}

	public class TSK_C_GS_GET_PLAYER_DATA : TransactionTask
	{
		private Action<CGS_Status_Info, PKT_GS_C_GET_PLAYER_DATA> m_callback;

		
		

		/// <summary>
		/// Takes no request data, so the packet sent carries only the task id.
		/// </summary>
		public TSK_C_GS_GET_PLAYER_DATA(Action<CGS_Status_Info, PKT_GS_C_GET_PLAYER_DATA> callback = null) : base(10000)
		{
			m_callback = callback;
		}

		public override void Run()
		{
			// TaskId is read when Run executes, not at construction, so it is whatever value the
			// base class holds by then.
			m_session.Send(new SND_C_GS_GET_PLAYER_DATA(this.TaskId));
		}

		public override void Timeout()
		{
			if(m_callback != null) m_callback( CGS_Status_Info.TIMEOUT_STATUS, new PKT_GS_C_GET_PLAYER_DATA());
		}

		public override ETransactionResult Execute(ushort protocol, ref PacketReader reader)
		{
			switch (protocol)
			{
				// If reply 20103 arrived while this task was waiting, it would go to the default
				// branch, and this task would keep waiting for 20102 until a reply or Timeout.
				case 20102:
					{
						PKT_GS_C_GET_PLAYER_DATA pkt = new PKT_GS_C_GET_PLAYER_DATA( ref reader );
						if( Global.PacketLogger != null ) Global.PacketLogger.Receive( m_session, protocol, m_session.ConvertProtocol( protocol ), pkt );
						return HANDLE_GS_C_GET_PLAYER_DATA(ref pkt);
					}
				default:
					return ETransactionResult.ER_Progress;
			}
		}

		public ETransactionResult HANDLE_GS_C_GET_PLAYER_DATA(ref PKT_GS_C_GET_PLAYER_DATA pkt)
		{
			if(m_callback != null) m_callback((CGS_Status_Info)Enum.Parse(typeof(CGS_Status_Info), pkt.m_result.ToString()), pkt );
			return ETransactionResult.ER_Done;
		}

		private struct SND_C_GS_GET_PLAYER_DATA : ISND
		{
			public PKT_C_GS_GET_PLAYER_DATA m_pkt;

			public SND_C_GS_GET_PLAYER_DATA(int taskId)
			{
				m_pkt = new PKT_C_GS_GET_PLAYER_DATA(ref taskId);
			}
			
			public ushort GetProtocol()
			{
				return (ushort)PROTOCOL_C_GS.PROTOCOL_C_GS_GET_PLAYER_DATA_REQ;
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
				writer.ContentHeader.m_protocol = (ushort)PROTOCOL_C_GS.PROTOCOL_C_GS_GET_PLAYER_DATA_REQ;

				m_pkt.Serialize(ref writer);
			}
		}

		
	}

	/// <summary>
	/// This task has the same shape as the player-data task, but it sends the additional-data
	/// request number and waits for reply 20103.
	/// </summary>
	public class TSK_C_GS_GET_PLAYER_ADDITIONAL_DATA : TransactionTask
	{
		private Action<CGS_Status_Info, PKT_GS_C_GET_PLAYER_ADDITIONAL_DATA> m_callback;

		
		

		public TSK_C_GS_GET_PLAYER_ADDITIONAL_DATA(Action<CGS_Status_Info, PKT_GS_C_GET_PLAYER_ADDITIONAL_DATA> callback = null) : base(10000)
		{
			m_callback = callback;
		}

		public override void Run()
		{
			m_session.Send(new SND_C_GS_GET_PLAYER_ADDITIONAL_DATA(this.TaskId));
		}

		public override void Timeout()
		{
			// The empty reply built here has the additional-data packet type, matching the
			// callback's second parameter, so one callback handles both a timeout and a reply.
			if(m_callback != null) m_callback( CGS_Status_Info.TIMEOUT_STATUS, new PKT_GS_C_GET_PLAYER_ADDITIONAL_DATA());
		}

		public override ETransactionResult Execute(ushort protocol, ref PacketReader reader)
		{
			switch (protocol)
			{
				case 20103:
					{
						PKT_GS_C_GET_PLAYER_ADDITIONAL_DATA pkt = new PKT_GS_C_GET_PLAYER_ADDITIONAL_DATA( ref reader );
						if( Global.PacketLogger != null ) Global.PacketLogger.Receive( m_session, protocol, m_session.ConvertProtocol( protocol ), pkt );
						return HANDLE_GS_C_GET_PLAYER_ADDITIONAL_DATA(ref pkt);
					}
				default:
					return ETransactionResult.ER_Progress;
			}
		}

		public ETransactionResult HANDLE_GS_C_GET_PLAYER_ADDITIONAL_DATA(ref PKT_GS_C_GET_PLAYER_ADDITIONAL_DATA pkt)
		{
			if(m_callback != null) m_callback((CGS_Status_Info)Enum.Parse(typeof(CGS_Status_Info), pkt.m_result.ToString()), pkt );
			return ETransactionResult.ER_Done;
		}

		private struct SND_C_GS_GET_PLAYER_ADDITIONAL_DATA : ISND
		{
			public PKT_C_GS_GET_PLAYER_ADDITIONAL_DATA m_pkt;

			public SND_C_GS_GET_PLAYER_ADDITIONAL_DATA(int taskId)
			{
				m_pkt = new PKT_C_GS_GET_PLAYER_ADDITIONAL_DATA(ref taskId);
			}
			
			public ushort GetProtocol()
			{
				return (ushort)PROTOCOL_C_GS.PROTOCOL_C_GS_GET_PLAYER_ADDITIONAL_DATA_REQ;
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
				writer.ContentHeader.m_protocol = (ushort)PROTOCOL_C_GS.PROTOCOL_C_GS_GET_PLAYER_ADDITIONAL_DATA_REQ;

				// Serialize writes the body into the same writer whose header was just filled, and
				// the struct holds nothing but m_pkt.
				m_pkt.Serialize(ref writer);
			}
		}

		
	}

	public class TSK_C_GS_GET_PLAYER_POST_DATA : TransactionTask
	{
		private Action<CGS_Status_Info, PKT_GS_C_GET_PLAYER_POST_DATA> m_callback;

		
		

		/// <summary>
		/// Takes no request data, and its reply 20104 is what the callback receives on success.
		/// </summary>
		public TSK_C_GS_GET_PLAYER_POST_DATA(Action<CGS_Status_Info, PKT_GS_C_GET_PLAYER_POST_DATA> callback = null) : base(10000)
		{
			m_callback = callback;
		}

		public override void Run()
		{
			m_session.Send(new SND_C_GS_GET_PLAYER_POST_DATA(this.TaskId));
		}

		public override void Timeout()
		{
			if(m_callback != null) m_callback( CGS_Status_Info.TIMEOUT_STATUS, new PKT_GS_C_GET_PLAYER_POST_DATA());
		}

		public override ETransactionResult Execute(ushort protocol, ref PacketReader reader)
		{
			switch (protocol)
			{
				case 20104:
					{
						PKT_GS_C_GET_PLAYER_POST_DATA pkt = new PKT_GS_C_GET_PLAYER_POST_DATA( ref reader );
						// The logger receives the parsed packet, not the raw reader, so what is
						// logged is the same object the handler passes to the callback.
						if( Global.PacketLogger != null ) Global.PacketLogger.Receive( m_session, protocol, m_session.ConvertProtocol( protocol ), pkt );
						return HANDLE_GS_C_GET_PLAYER_POST_DATA(ref pkt);
					}
				default:
					return ETransactionResult.ER_Progress;
			}
		}

		public ETransactionResult HANDLE_GS_C_GET_PLAYER_POST_DATA(ref PKT_GS_C_GET_PLAYER_POST_DATA pkt)
		{
			if(m_callback != null) m_callback((CGS_Status_Info)Enum.Parse(typeof(CGS_Status_Info), pkt.m_result.ToString()), pkt );
			return ETransactionResult.ER_Done;
		}

		private struct SND_C_GS_GET_PLAYER_POST_DATA : ISND
		{
			public PKT_C_GS_GET_PLAYER_POST_DATA m_pkt;

			public SND_C_GS_GET_PLAYER_POST_DATA(int taskId)
			{
				m_pkt = new PKT_C_GS_GET_PLAYER_POST_DATA(ref taskId);
			}
			
			public ushort GetProtocol()
			{
				return (ushort)PROTOCOL_C_GS.PROTOCOL_C_GS_GET_PLAYER_POST_DATA_REQ;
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
				writer.ContentHeader.m_protocol = (ushort)PROTOCOL_C_GS.PROTOCOL_C_GS_GET_PLAYER_POST_DATA_REQ;

				m_pkt.Serialize(ref writer);
			}
		}

	}

	public class TSK_C_GS_GET_PLAYER_POST_ITEM : TransactionTask
	{
		private Action<CGS_Status_Info, PKT_GS_C_GET_PLAYER_POST_ITEM> m_callback;

		
		/// <summary>
		/// Identifies one post. It is stored as a 64-bit value and forwarded unchanged in the
		/// request.
		/// </summary>
		private long m_postID;

		
		public TSK_C_GS_GET_PLAYER_POST_ITEM(long postID, Action<CGS_Status_Info, PKT_GS_C_GET_PLAYER_POST_ITEM> callback = null) : base(10000)
		{
			m_callback = callback;

			m_postID = postID;
		}

		public override void Run()
		{
			m_session.Send(new SND_C_GS_GET_PLAYER_POST_ITEM(this.TaskId, m_postID));
		}

		public override void Timeout()
		{
			if(m_callback != null) m_callback( CGS_Status_Info.TIMEOUT_STATUS, new PKT_GS_C_GET_PLAYER_POST_ITEM());
		}

		public override ETransactionResult Execute(ushort protocol, ref PacketReader reader)
		{
			switch (protocol)
			{
				// Reply 20105 ends this task. A reply for another post request, such as 20104,
				// returns ER_Progress and leaves this task waiting.
				case 20105:
					{
						PKT_GS_C_GET_PLAYER_POST_ITEM pkt = new PKT_GS_C_GET_PLAYER_POST_ITEM( ref reader );
						if( Global.PacketLogger != null ) Global.PacketLogger.Receive( m_session, protocol, m_session.ConvertProtocol( protocol ), pkt );
						return HANDLE_GS_C_GET_PLAYER_POST_ITEM(ref pkt);
					}
				default:
					return ETransactionResult.ER_Progress;
			}
		}

		public ETransactionResult HANDLE_GS_C_GET_PLAYER_POST_ITEM(ref PKT_GS_C_GET_PLAYER_POST_ITEM pkt)
		{
			if(m_callback != null) m_callback((CGS_Status_Info)Enum.Parse(typeof(CGS_Status_Info), pkt.m_result.ToString()), pkt );
			return ETransactionResult.ER_Done;
		}

		private struct SND_C_GS_GET_PLAYER_POST_ITEM : ISND
		{
			public PKT_C_GS_GET_PLAYER_POST_ITEM m_pkt;

			/// <summary>
			/// The post id keeps its long type from the task field to the packet constructor, so no
			/// narrowing happens on the way.
			/// </summary>
			public SND_C_GS_GET_PLAYER_POST_ITEM(int taskId, long postID)
			{
				m_pkt = new PKT_C_GS_GET_PLAYER_POST_ITEM(ref taskId, ref postID);
			}
			
			public ushort GetProtocol()
			{
				return (ushort)PROTOCOL_C_GS.PROTOCOL_C_GS_GET_PLAYER_POST_ITEM_REQ;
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
				writer.ContentHeader.m_protocol = (ushort)PROTOCOL_C_GS.PROTOCOL_C_GS_GET_PLAYER_POST_ITEM_REQ;

				m_pkt.Serialize(ref writer);
			}
		}

	}

	public class TSK_C_GS_PRESET_REGISTER : TransactionTask
	{
		private Action<CGS_Status_Info, PKT_GS_C_PRESET_REGISTER> m_callback;

		
		/// <summary>
		/// The four request fields are forwarded in constructor order: preset slot, item code, item
		/// slot, swap flag. The packet constructor takes them in that same order, so reordering
		/// them in one place must be matched in the other.
		/// </summary>
		private int m_presetSlot;
		private TypeDefine.ITEM_CODE m_itemCode;
		private TypeDefine.ITEM_SLOT m_slot;
		private bool m_swapGear;

		
		public TSK_C_GS_PRESET_REGISTER(int presetSlot, TypeDefine.ITEM_CODE itemCode, TypeDefine.ITEM_SLOT slot, bool swapGear, Action<CGS_Status_Info, PKT_GS_C_PRESET_REGISTER> callback = null) : base(10000)
		{
			m_callback = callback;

			m_presetSlot = presetSlot;
			m_itemCode = itemCode;
			m_slot = slot;
			m_swapGear = swapGear;
		}

		public override void Run()
		{
			// All four values are passed as they were given to the constructor. No range check on
			// presetSlot happens here, so zero or negative slots reach the packet.
			m_session.Send(new SND_C_GS_PRESET_REGISTER(this.TaskId, m_presetSlot, m_itemCode, m_slot, m_swapGear));
		}

		public override void Timeout()
		{
			if(m_callback != null) m_callback( CGS_Status_Info.TIMEOUT_STATUS, new PKT_GS_C_PRESET_REGISTER());
		}

		public override ETransactionResult Execute(ushort protocol, ref PacketReader reader)
		{
			switch (protocol)
			{
				case 20106:
					{
						PKT_GS_C_PRESET_REGISTER pkt = new PKT_GS_C_PRESET_REGISTER( ref reader );
						if( Global.PacketLogger != null ) Global.PacketLogger.Receive( m_session, protocol, m_session.ConvertProtocol( protocol ), pkt );
						return HANDLE_GS_C_PRESET_REGISTER(ref pkt);
					}
				default:
					return ETransactionResult.ER_Progress;
			}
		}

		public ETransactionResult HANDLE_GS_C_PRESET_REGISTER(ref PKT_GS_C_PRESET_REGISTER pkt)
		{
			// Only the status and the reply reach the caller; the request's slot and item values
			// are not passed back, so the callback must keep them itself if it needs them.
			if(m_callback != null) m_callback((CGS_Status_Info)Enum.Parse(typeof(CGS_Status_Info), pkt.m_result.ToString()), pkt );
			return ETransactionResult.ER_Done;
		}

		private struct SND_C_GS_PRESET_REGISTER : ISND
		{
			public PKT_C_GS_PRESET_REGISTER m_pkt;

			public SND_C_GS_PRESET_REGISTER(int taskId, int presetSlot, TypeDefine.ITEM_CODE itemCode, TypeDefine.ITEM_SLOT slot, bool swapGear)
			{
				m_pkt = new PKT_C_GS_PRESET_REGISTER(ref taskId, ref presetSlot, ref itemCode, ref slot, ref swapGear);
			}
			
			public ushort GetProtocol()
			{
				return (ushort)PROTOCOL_C_GS.PROTOCOL_C_GS_PRESET_REGISTER_REQ;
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
				writer.ContentHeader.m_protocol = (ushort)PROTOCOL_C_GS.PROTOCOL_C_GS_PRESET_REGISTER_REQ;

				m_pkt.Serialize(ref writer);
			}
		}

	}

	public class TSK_C_GS_GET_PLAYER_REWARD_BOX : TransactionTask
	{
		private Action<CGS_Status_Info, PKT_GS_C_GET_PLAYER_REWARD_BOX> m_callback;

		
		

		/// <summary>
		/// Takes no request data; reply 20107 answers it.
		/// </summary>
		public TSK_C_GS_GET_PLAYER_REWARD_BOX(Action<CGS_Status_Info, PKT_GS_C_GET_PLAYER_REWARD_BOX> callback = null) : base(10000)
		{
			m_callback = callback;
		}

		public override void Run()
		{
			m_session.Send(new SND_C_GS_GET_PLAYER_REWARD_BOX(this.TaskId));
		}

		public override void Timeout()
		{
			if(m_callback != null) m_callback( CGS_Status_Info.TIMEOUT_STATUS, new PKT_GS_C_GET_PLAYER_REWARD_BOX());
		}

		public override ETransactionResult Execute(ushort protocol, ref PacketReader reader)
		{
			switch (protocol)
			{
				// Like every task here, only its own reply number, 20107, finishes it.
				case 20107:
					{
						PKT_GS_C_GET_PLAYER_REWARD_BOX pkt = new PKT_GS_C_GET_PLAYER_REWARD_BOX( ref reader );
						if( Global.PacketLogger != null ) Global.PacketLogger.Receive( m_session, protocol, m_session.ConvertProtocol( protocol ), pkt );
						return HANDLE_GS_C_GET_PLAYER_REWARD_BOX(ref pkt);
					}
				default:
					return ETransactionResult.ER_Progress;
			}
		}

		public ETransactionResult HANDLE_GS_C_GET_PLAYER_REWARD_BOX(ref PKT_GS_C_GET_PLAYER_REWARD_BOX pkt)
		{
			if(m_callback != null) m_callback((CGS_Status_Info)Enum.Parse(typeof(CGS_Status_Info), pkt.m_result.ToString()), pkt );
			return ETransactionResult.ER_Done;
		}

		private struct SND_C_GS_GET_PLAYER_REWARD_BOX : ISND
		{
			public PKT_C_GS_GET_PLAYER_REWARD_BOX m_pkt;

			public SND_C_GS_GET_PLAYER_REWARD_BOX(int taskId)
			{
				m_pkt = new PKT_C_GS_GET_PLAYER_REWARD_BOX(ref taskId);
			}
			
			public ushort GetProtocol()
			{
				return (ushort)PROTOCOL_C_GS.PROTOCOL_C_GS_GET_PLAYER_REWARD_BOX_REQ;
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
				writer.ContentHeader.m_protocol = (ushort)PROTOCOL_C_GS.PROTOCOL_C_GS_GET_PLAYER_REWARD_BOX_REQ;

				m_pkt.Serialize(ref writer);
			}
		}

		
	}

	public class TSK_C_GS_GET_REWARD_BOX_ITEM : TransactionTask
	{
		private Action<CGS_Status_Info, PKT_GS_C_GET_REWARD_BOX_ITEM> m_callback;

		
		/// <summary>
		/// The box slot and the gem count are sent as given. useGem has no range check here, so
		/// zero or negative counts reach the packet unchanged.
		/// </summary>
		private TypeDefine.BOX_SLOT m_slotIndex;
		private int m_useGem;

		
		public TSK_C_GS_GET_REWARD_BOX_ITEM(TypeDefine.BOX_SLOT slotIndex, int useGem, Action<CGS_Status_Info, PKT_GS_C_GET_REWARD_BOX_ITEM> callback = null) : base(10000)
		{
			m_callback = callback;

			m_slotIndex = slotIndex;
			m_useGem = useGem;
		}

		public override void Run()
		{
			// Slot and gem count are packed with the task id only at send time, so changing the
			// fields after Run has no effect on the sent request.
			m_session.Send(new SND_C_GS_GET_REWARD_BOX_ITEM(this.TaskId, m_slotIndex, m_useGem));
		}

		public override void Timeout()
		{
			if(m_callback != null) m_callback( CGS_Status_Info.TIMEOUT_STATUS, new PKT_GS_C_GET_REWARD_BOX_ITEM());
		}

		public override ETransactionResult Execute(ushort protocol, ref PacketReader reader)
		{
			switch (protocol)
			{
				case 20108:
					{
						PKT_GS_C_GET_REWARD_BOX_ITEM pkt = new PKT_GS_C_GET_REWARD_BOX_ITEM( ref reader );
						if( Global.PacketLogger != null ) Global.PacketLogger.Receive( m_session, protocol, m_session.ConvertProtocol( protocol ), pkt );
						return HANDLE_GS_C_GET_REWARD_BOX_ITEM(ref pkt);
					}
				default:
					return ETransactionResult.ER_Progress;
			}
		}

		public ETransactionResult HANDLE_GS_C_GET_REWARD_BOX_ITEM(ref PKT_GS_C_GET_REWARD_BOX_ITEM pkt)
		{
			// The parsed reply is passed by ref to the handler and then to the callback as a
			// value, so the callback works on its own copy if the packet is a struct.
			if(m_callback != null) m_callback((CGS_Status_Info)Enum.Parse(typeof(CGS_Status_Info), pkt.m_result.ToString()), pkt );
			return ETransactionResult.ER_Done;
		}

		private struct SND_C_GS_GET_REWARD_BOX_ITEM : ISND
		{
			public PKT_C_GS_GET_REWARD_BOX_ITEM m_pkt;

			public SND_C_GS_GET_REWARD_BOX_ITEM(int taskId, TypeDefine.BOX_SLOT slotIndex, int useGem)
			{
				m_pkt = new PKT_C_GS_GET_REWARD_BOX_ITEM(ref taskId, ref slotIndex, ref useGem);
			}
			
			public ushort GetProtocol()
			{
				return (ushort)PROTOCOL_C_GS.PROTOCOL_C_GS_GET_REWARD_BOX_ITEM_REQ;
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
				// Every request in this document repeats this header sequence; only the protocol
				// number differs between them.
				writer.ContentHeader.m_option = 0;
				writer.ContentHeader.m_option |= 1;
				writer.ContentHeader.m_protocol = (ushort)PROTOCOL_C_GS.PROTOCOL_C_GS_GET_REWARD_BOX_ITEM_REQ;

				m_pkt.Serialize(ref writer);
			}
		}

		
	}
}
