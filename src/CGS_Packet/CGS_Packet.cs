/*
 * Builds the client's requests to the game server and, for a set of development commands, waits
 * for the matching reply. The plain SND_ structs wrap a PKT_ payload, report a fixed protocol
 * number and cipher 0, and in RPC fill the content header before serializing the payload into the
 * PacketWriter. The TSK_ classes are TransactionTask subclasses. Run sends a private SND_ struct
 * that carries TaskId, and Execute is fed incoming protocols until one matches the expected reply,
 * whose result is turned into a CGS_Status_Info for the optional callback. If no reply arrives,
 * Timeout reports TIMEOUT_STATUS with an empty reply packet instead.
 */
using System;
using System.Collections.Generic;
using TalnoLia;

namespace CGS_Packet
{
	/// <summary>
	/// Wait-room item change request (protocol 10118), built either from values for sending or from
	/// a reader.
	/// </summary>
	public struct SND_C_GS_WAITROOM_CHANGE_ITEM : ISND
	{
		public PKT_C_GS_WAITROOM_CHANGE_ITEM m_pkt;
		/// <summary>
		/// The ref arguments point at this constructor's own parameters, so anything PKT reassigns
		/// through them does not reach the caller's variables.
		/// </summary>
		public SND_C_GS_WAITROOM_CHANGE_ITEM(int targetItemCode, TypeDefine.InventoryItem changedItem)
		{
			m_pkt = new PKT_C_GS_WAITROOM_CHANGE_ITEM(ref targetItemCode, ref changedItem);
		}
		/// <summary>
		/// Rebuilds the payload from a PacketReader instead of from values; the ContentReader
		/// overload below does the same from the other reader type.
		/// </summary>
		public SND_C_GS_WAITROOM_CHANGE_ITEM(ref PacketReader reader)
		{
			m_pkt = new PKT_C_GS_WAITROOM_CHANGE_ITEM(ref reader);
		}
		public SND_C_GS_WAITROOM_CHANGE_ITEM(ref ContentReader reader)
		{
			m_pkt = new PKT_C_GS_WAITROOM_CHANGE_ITEM(ref reader);
		}
		/// <summary>
		/// Must stay equal to the m_protocol written in RPC; both are 10118 here, and each wrapper
		/// in this file keeps that pair in step.
		/// </summary>
		public ushort GetProtocol()
		{
			return 10118;
		}
		public IPKT GetPkt()
		{
			return m_pkt;
		}
		/// <summary>
		/// Cipher 0 is returned by every wrapper in this file, task-bound ones included.
		/// </summary>
		public byte GetCipher()
		{
			return 0;
		}
		/// <summary>
		/// m_option is cleared before the protocol is set, so no flag left in the writer's header
		/// from earlier use survives; the payload is serialized only after both header fields are
		/// in place.
		/// </summary>
		public void RPC(ref PacketWriter writer)
		{
			writer.ContentHeader.m_option = 0;
			writer.ContentHeader.m_protocol = 10118;
			m_pkt.Serialize(ref writer);
		}

	}

	public struct SND_C_GS_WAITROOM_PRESET_CHANGE : ISND
	{
		public PKT_C_GS_WAITROOM_PRESET_CHANGE m_pkt;
		/// <summary>
		/// Unlike the other value constructors, the list is passed by value; the PKT receives the
		/// same list object, not a ref to the local.
		/// </summary>
		public SND_C_GS_WAITROOM_PRESET_CHANGE(List<byte> presetSlotList)
		{
			m_pkt = new PKT_C_GS_WAITROOM_PRESET_CHANGE(presetSlotList);
		}
		public SND_C_GS_WAITROOM_PRESET_CHANGE(ref PacketReader reader)
		{
			m_pkt = new PKT_C_GS_WAITROOM_PRESET_CHANGE(ref reader);
		}
		public SND_C_GS_WAITROOM_PRESET_CHANGE(ref ContentReader reader)
		{
			m_pkt = new PKT_C_GS_WAITROOM_PRESET_CHANGE(ref reader);
		}
		public ushort GetProtocol()
		{
			return 10119;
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
		/// Same header sequence as the item change, with protocol 10119.
		/// </summary>
		public void RPC(ref PacketWriter writer)
		{
			writer.ContentHeader.m_option = 0;
			writer.ContentHeader.m_protocol = 10119;
			m_pkt.Serialize(ref writer);
		}

	}

	/// <summary>
	/// Has no value constructor, so a send-side instance is either default-constructed or rebuilt
	/// from a reader.
	/// </summary>
	public struct SND_C_GS_WAITROOM_READY : ISND
	{
		public PKT_C_GS_WAITROOM_READY m_pkt;
		public SND_C_GS_WAITROOM_READY(ref PacketReader reader)
		{
			m_pkt = new PKT_C_GS_WAITROOM_READY(ref reader);
		}
		public SND_C_GS_WAITROOM_READY(ref ContentReader reader)
		{
			m_pkt = new PKT_C_GS_WAITROOM_READY(ref reader);
		}
		public ushort GetProtocol()
		{
			return 10120;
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
		/// Only the header is written and m_pkt is not serialized, so the request consists of
		/// protocol 10120 with an empty body.
		/// </summary>
		public void RPC(ref PacketWriter writer)
		{
			writer.ContentHeader.m_option = 0;
			writer.ContentHeader.m_protocol = 10120;
		}

	}

	/// <summary>
	/// Built like the ready request: no value constructor, protocol 10121.
	/// </summary>
	public struct SND_C_GS_WAITROOM_CANCEL_READY : ISND
	{
		public PKT_C_GS_WAITROOM_CANCEL_READY m_pkt;
		public SND_C_GS_WAITROOM_CANCEL_READY(ref PacketReader reader)
		{
			m_pkt = new PKT_C_GS_WAITROOM_CANCEL_READY(ref reader);
		}
		public SND_C_GS_WAITROOM_CANCEL_READY(ref ContentReader reader)
		{
			m_pkt = new PKT_C_GS_WAITROOM_CANCEL_READY(ref reader);
		}
		public ushort GetProtocol()
		{
			return 10121;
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
		/// Header only; m_pkt is not serialized, so the body is empty.
		/// </summary>
		public void RPC(ref PacketWriter writer)
		{
			writer.ContentHeader.m_option = 0;
			writer.ContentHeader.m_protocol = 10121;
		}

	}

	public struct SND_C_GS_CLAN_CHAT_MESSAGE : ISND
	{
		public PKT_C_GS_CLAN_CHAT_MESSAGE m_pkt;
		/// <summary>
		/// The message is handed to the PKT constructor by ref to this local parameter, so the
		/// caller's string variable is never reassigned.
		/// </summary>
		public SND_C_GS_CLAN_CHAT_MESSAGE(string message)
		{
			m_pkt = new PKT_C_GS_CLAN_CHAT_MESSAGE(ref message);
		}
		public SND_C_GS_CLAN_CHAT_MESSAGE(ref PacketReader reader)
		{
			m_pkt = new PKT_C_GS_CLAN_CHAT_MESSAGE(ref reader);
		}
		public SND_C_GS_CLAN_CHAT_MESSAGE(ref ContentReader reader)
		{
			m_pkt = new PKT_C_GS_CLAN_CHAT_MESSAGE(ref reader);
		}
		public ushort GetProtocol()
		{
			return 10134;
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
			writer.ContentHeader.m_protocol = 10134;
			m_pkt.Serialize(ref writer);
		}

	}

	/// <summary>
	/// Header-only request on protocol 10138, with no value constructor.
	/// </summary>
	public struct SND_C_GS_TAKE_REQUEST_CARD : ISND
	{
		public PKT_C_GS_TAKE_REQUEST_CARD m_pkt;
		public SND_C_GS_TAKE_REQUEST_CARD(ref PacketReader reader)
		{
			m_pkt = new PKT_C_GS_TAKE_REQUEST_CARD(ref reader);
		}
		public SND_C_GS_TAKE_REQUEST_CARD(ref ContentReader reader)
		{
			m_pkt = new PKT_C_GS_TAKE_REQUEST_CARD(ref reader);
		}
		public ushort GetProtocol()
		{
			return 10138;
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
		/// m_pkt is left unwritten; only m_option 0 and the protocol go out.
		/// </summary>
		public void RPC(ref PacketWriter writer)
		{
			writer.ContentHeader.m_option = 0;
			writer.ContentHeader.m_protocol = 10138;
		}

	}

	/// <summary>
	/// Header-only request on protocol 10150, with no value constructor.
	/// </summary>
	public struct SND_C_GS_RECOMMAND_FRIEND_LIST : ISND
	{
		public PKT_C_GS_RECOMMAND_FRIEND_LIST m_pkt;
		public SND_C_GS_RECOMMAND_FRIEND_LIST(ref PacketReader reader)
		{
			m_pkt = new PKT_C_GS_RECOMMAND_FRIEND_LIST(ref reader);
		}
		public SND_C_GS_RECOMMAND_FRIEND_LIST(ref ContentReader reader)
		{
			m_pkt = new PKT_C_GS_RECOMMAND_FRIEND_LIST(ref reader);
		}
		public ushort GetProtocol()
		{
			return 10150;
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
		/// As with the other header-only wrappers, the payload struct is not serialized.
		/// </summary>
		public void RPC(ref PacketWriter writer)
		{
			writer.ContentHeader.m_option = 0;
			writer.ContentHeader.m_protocol = 10150;
		}

	}

	public struct SND_C_GS_CHAT : ISND
	{
		public PKT_C_GS_CHAT m_pkt;
		/// <summary>
		/// Chat type, sender name and text are passed by ref to locals, in that order, which is the
		/// order the PKT constructor takes them.
		/// </summary>
		public SND_C_GS_CHAT(TypeDefine.CHAT_TYPE type, string name, string chatMessage)
		{
			m_pkt = new PKT_C_GS_CHAT(ref type, ref name, ref chatMessage);
		}
		public SND_C_GS_CHAT(ref PacketReader reader)
		{
			m_pkt = new PKT_C_GS_CHAT(ref reader);
		}
		public SND_C_GS_CHAT(ref ContentReader reader)
		{
			m_pkt = new PKT_C_GS_CHAT(ref reader);
		}
		public ushort GetProtocol()
		{
			return 10160;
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
			writer.ContentHeader.m_protocol = 10160;
			m_pkt.Serialize(ref writer);
		}

	}

	/// <summary>
	/// Holds the matching parameters until Run, then sends them on protocol 10050 with the task's
	/// id and waits for reply 20050.
	/// </summary>
	public class TSK_C_GS_DEVELOPMENT_START_MATCHING : TransactionTask
	{
		private Action<CGS_Status_Info, PKT_GS_C_DEVELOPMENT_START_MATCHING> m_callback;
		private TypeDefine.GAME_TYPE m_gameType;
		private TypeDefine.DEFINE_GAME_MODE m_gameMode;
		private int m_maxPlayer;
		private TypeDefine.MAP_CODE m_mapCode;
		/// <summary>
		/// The callback is optional; with null the reply is still consumed and the task still ends,
		/// but nothing is reported. 10000L is handed to the TransactionTask base.
		/// </summary>
		public TSK_C_GS_DEVELOPMENT_START_MATCHING(TypeDefine.GAME_TYPE gameType, TypeDefine.DEFINE_GAME_MODE gameMode, int maxPlayer, TypeDefine.MAP_CODE mapCode, Action<CGS_Status_Info, PKT_GS_C_DEVELOPMENT_START_MATCHING> callback = null) : base(10000L)
		{
			m_callback = callback;
			m_gameType = gameType;
			m_gameMode = gameMode;
			m_maxPlayer = maxPlayer;
			m_mapCode = mapCode;
		}
		/// <summary>
		/// Private to the task, so only Run builds this request; TaskId is the first argument into
		/// the payload.
		/// </summary>
		private struct SND_C_GS_DEVELOPMENT_START_MATCHING : ISND
		{
			public PKT_C_GS_DEVELOPMENT_START_MATCHING m_pkt;
			public SND_C_GS_DEVELOPMENT_START_MATCHING(int taskId, TypeDefine.GAME_TYPE gameType, TypeDefine.DEFINE_GAME_MODE gameMode, int maxPlayer, TypeDefine.MAP_CODE mapCode)
			{
				m_pkt = new PKT_C_GS_DEVELOPMENT_START_MATCHING(ref taskId, ref gameType, ref gameMode, ref maxPlayer, ref mapCode);
			}
			public ushort GetProtocol()
			{
				return 10050;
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
			/// Unlike the standalone wrappers above, bit 1 of m_option is set after clearing it;
			/// every TSK_ request in this file does the same.
			/// </summary>
			public void RPC(ref PacketWriter writer)
			{
				writer.ContentHeader.m_option = 0;
				writer.ContentHeader.m_option |= 1;
				writer.ContentHeader.m_protocol = 10050;
				m_pkt.Serialize(ref writer);
			}
		}

		/// <summary>
		/// TaskId is read at send time, so the request carries whatever id the base class holds
		/// when Run is called.
		/// </summary>
		public override void Run()
		{ 
			m_session.Send(new SND_C_GS_DEVELOPMENT_START_MATCHING(TaskId, m_gameType, m_gameMode, m_maxPlayer, m_mapCode));
		}
		/// <summary>
		/// The reply packet given on timeout is freshly constructed and holds no server data, so
		/// callers should check the status before reading its fields.
		/// </summary>
		public override void Timeout ()
		{ 
			if (m_callback != null) {
				m_callback(CGS_Status_Info.TIMEOUT_STATUS, new PKT_GS_C_DEVELOPMENT_START_MATCHING ());
			}
		}

		/// <summary>
		/// Any protocol other than 20050 returns ER_Progress and leaves the task waiting; the reply
		/// is decoded before logging, so the logger receives the parsed packet.
		/// </summary>
		public override ETransactionResult Execute(ushort protocol, ref PacketReader reader)
		{
			switch (protocol) {
			case 20050:
				{
					PKT_GS_C_DEVELOPMENT_START_MATCHING pkt = new PKT_GS_C_DEVELOPMENT_START_MATCHING (ref reader);
					// Logging is optional and gets both the raw protocol and the session's
					// ConvertProtocol of it.
					if (Global.PacketLogger != null) {
						Global.PacketLogger.Receive (m_session, protocol, m_session.ConvertProtocol (protocol), pkt);
					}
					return HANDLE_GS_C_DEVELOPMENT_START_MATCHING(ref pkt);
				}
			}
			return ETransactionResult.ER_Progress;
		}

		/// <summary>
		/// The status is mapped through the text of m_result: a member name of another enum maps to
		/// the CGS_Status_Info member with that name, and a numeric string parses to that value. A
		/// name CGS_Status_Info lacks makes Enum.Parse throw before ER_Done is returned.
		/// </summary>
		public ETransactionResult HANDLE_GS_C_DEVELOPMENT_START_MATCHING (ref PKT_GS_C_DEVELOPMENT_START_MATCHING pkt)
		{ 
			if (m_callback != null) {
				m_callback((CGS_Status_Info)Enum.Parse(typeof(CGS_Status_Info), pkt.m_result.ToString()), pkt);
			}
			// ER_Done is returned whatever the status, so a failure reply still ends the
			// transaction.
			return ETransactionResult.ER_Done;
		}
	}

	/// <summary>
	/// Sends item code, count, level and seconds on 10051 and waits for 20051.
	/// </summary>
	public class TSK_C_GS_DEVELOPMENT_CHEAT_ADD_ITEM : TransactionTask
	{
		private Action<CGS_Status_Info, PKT_GS_C_DEVELOPMENT_CHEAT_ADD_ITEM> m_callback;
		private TypeDefine.ITEM_CODE m_code;
		/// <summary>
		/// Stored as short, so counts above 32767 cannot be passed in.
		/// </summary>
		private short m_count;
		private byte m_level;
		private int m_second;
		public TSK_C_GS_DEVELOPMENT_CHEAT_ADD_ITEM(TypeDefine.ITEM_CODE code, short count, byte level, int second, Action<CGS_Status_Info, PKT_GS_C_DEVELOPMENT_CHEAT_ADD_ITEM> callback = null) : base(10000L)
		{
			m_callback = callback;
			m_code = code;
			m_count = count;
			m_level = level;
			m_second = second;
		}
		private struct SND_C_GS_DEVELOPMENT_CHEAT_ADD_ITEM : ISND
		{
			public PKT_C_GS_DEVELOPMENT_CHEAT_ADD_ITEM m_pkt;
			public SND_C_GS_DEVELOPMENT_CHEAT_ADD_ITEM(int taskId, TypeDefine.ITEM_CODE code, short count, byte level, int second)
			{
				m_pkt = new PKT_C_GS_DEVELOPMENT_CHEAT_ADD_ITEM(ref taskId, ref code, ref count, ref level, ref second);
			}
			public ushort GetProtocol()
			{
				return 10051;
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
				writer.ContentHeader.m_protocol = 10051;
				m_pkt.Serialize(ref writer);
			}
		}

		public override void Run()
		{ 
			m_session.Send(new SND_C_GS_DEVELOPMENT_CHEAT_ADD_ITEM(TaskId, m_code, m_count, m_level, m_second));
		}
		/// <summary>
		/// Same timeout contract as the matching task: TIMEOUT_STATUS with an empty reply.
		/// </summary>
		public override void Timeout ()
		{ 
			if (m_callback != null) {
				m_callback(CGS_Status_Info.TIMEOUT_STATUS, new PKT_GS_C_DEVELOPMENT_CHEAT_ADD_ITEM ());
			}
		}

		/// <summary>
		/// Only 20051 completes this task; every other protocol keeps it in progress.
		/// </summary>
		public override ETransactionResult Execute(ushort protocol, ref PacketReader reader)
		{
			switch (protocol) {
			case 20051:
				{
					PKT_GS_C_DEVELOPMENT_CHEAT_ADD_ITEM pkt = new PKT_GS_C_DEVELOPMENT_CHEAT_ADD_ITEM (ref reader);
					if (Global.PacketLogger != null) {
						Global.PacketLogger.Receive (m_session, protocol, m_session.ConvertProtocol (protocol), pkt);
					}
					return HANDLE_GS_C_DEVELOPMENT_CHEAT_ADD_ITEM(ref pkt);
				}
			}
			return ETransactionResult.ER_Progress;
		}

		/// <summary>
		/// Uses the same name-based status conversion as the matching task, with the same exception
		/// if the name is unknown.
		/// </summary>
		public ETransactionResult HANDLE_GS_C_DEVELOPMENT_CHEAT_ADD_ITEM (ref PKT_GS_C_DEVELOPMENT_CHEAT_ADD_ITEM pkt)
		{ 
			if (m_callback != null) {
				m_callback((CGS_Status_Info)Enum.Parse(typeof(CGS_Status_Info), pkt.m_result.ToString()), pkt);
			}
			return ETransactionResult.ER_Done;
		}
	}

	/// <summary>
	/// Takes no parameters, so the payload holds only TaskId; it goes out on 10052 and waits for
	/// 20052.
	/// </summary>
	public class TSK_C_GS_DEVELOPMENT_CHEAT_NEW_PRESET : TransactionTask
	{
		private Action<CGS_Status_Info, PKT_GS_C_DEVELOPMENT_CHEAT_NEW_PRESET> m_callback;
		public TSK_C_GS_DEVELOPMENT_CHEAT_NEW_PRESET(Action<CGS_Status_Info, PKT_GS_C_DEVELOPMENT_CHEAT_NEW_PRESET> callback = null) : base(10000L)
		{
			m_callback = callback;
		}
		private struct SND_C_GS_DEVELOPMENT_CHEAT_NEW_PRESET : ISND
		{
			public PKT_C_GS_DEVELOPMENT_CHEAT_NEW_PRESET m_pkt;
			public SND_C_GS_DEVELOPMENT_CHEAT_NEW_PRESET(int taskId)
			{
				m_pkt = new PKT_C_GS_DEVELOPMENT_CHEAT_NEW_PRESET(ref taskId);
			}
			public ushort GetProtocol()
			{
				return 10052;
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
				writer.ContentHeader.m_protocol = 10052;
				m_pkt.Serialize(ref writer);
			}
		}

		/// <summary>
		/// The request is rebuilt on every Run from the current TaskId.
		/// </summary>
		public override void Run()
		{ 
			m_session.Send(new SND_C_GS_DEVELOPMENT_CHEAT_NEW_PRESET(TaskId));
		}
		public override void Timeout ()
		{ 
			if (m_callback != null) {
				m_callback(CGS_Status_Info.TIMEOUT_STATUS, new PKT_GS_C_DEVELOPMENT_CHEAT_NEW_PRESET ());
			}
		}

		/// <summary>
		/// Only 20052 completes this task.
		/// </summary>
		public override ETransactionResult Execute(ushort protocol, ref PacketReader reader)
		{
			switch (protocol) {
			case 20052:
				{
					PKT_GS_C_DEVELOPMENT_CHEAT_NEW_PRESET pkt = new PKT_GS_C_DEVELOPMENT_CHEAT_NEW_PRESET (ref reader);
					if (Global.PacketLogger != null) {
						Global.PacketLogger.Receive (m_session, protocol, m_session.ConvertProtocol (protocol), pkt);
					}
					return HANDLE_GS_C_DEVELOPMENT_CHEAT_NEW_PRESET(ref pkt);
				}
			}
			return ETransactionResult.ER_Progress;
		}

		public ETransactionResult HANDLE_GS_C_DEVELOPMENT_CHEAT_NEW_PRESET (ref PKT_GS_C_DEVELOPMENT_CHEAT_NEW_PRESET pkt)
		{ 
			if (m_callback != null) {
				m_callback((CGS_Status_Info)Enum.Parse(typeof(CGS_Status_Info), pkt.m_result.ToString()), pkt);
			}
			return ETransactionResult.ER_Done;
		}
	}

	/// <summary>
	/// Sends gold and gem amounts as ints on 10053 and waits for 20053.
	/// </summary>
	public class TSK_C_GS_DEVELOPMENT_CHEAT_ADD_GOLD_GEM : TransactionTask
	{
		private Action<CGS_Status_Info, PKT_GS_C_DEVELOPMENT_CHEAT_ADD_GOLD_GEM> m_callback;
		private int m_gold;
		private int m_gem;
		public TSK_C_GS_DEVELOPMENT_CHEAT_ADD_GOLD_GEM(int gold, int gem, Action<CGS_Status_Info, PKT_GS_C_DEVELOPMENT_CHEAT_ADD_GOLD_GEM> callback = null) : base(10000L)
		{
			m_callback = callback;
			m_gold = gold;
			m_gem = gem;
		}
		private struct SND_C_GS_DEVELOPMENT_CHEAT_ADD_GOLD_GEM : ISND
		{
			public PKT_C_GS_DEVELOPMENT_CHEAT_ADD_GOLD_GEM m_pkt;
			/// <summary>
			/// Argument order is taskId, gold, gem; swapping the two ints would still compile but
			/// send the amounts in each other's fields.
			/// </summary>
			public SND_C_GS_DEVELOPMENT_CHEAT_ADD_GOLD_GEM(int taskId, int gold, int gem)
			{
				m_pkt = new PKT_C_GS_DEVELOPMENT_CHEAT_ADD_GOLD_GEM(ref taskId, ref gold, ref gem);
			}
			public ushort GetProtocol()
			{
				return 10053;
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
				writer.ContentHeader.m_protocol = 10053;
				m_pkt.Serialize(ref writer);
			}
		}

		public override void Run()
		{ 
			m_session.Send(new SND_C_GS_DEVELOPMENT_CHEAT_ADD_GOLD_GEM(TaskId, m_gold, m_gem));
		}
		public override void Timeout ()
		{ 
			if (m_callback != null) {
				m_callback(CGS_Status_Info.TIMEOUT_STATUS, new PKT_GS_C_DEVELOPMENT_CHEAT_ADD_GOLD_GEM ());
			}
		}

		/// <summary>
		/// Only 20053 completes this task.
		/// </summary>
		public override ETransactionResult Execute(ushort protocol, ref PacketReader reader)
		{
			switch (protocol) {
			case 20053:
				{
					PKT_GS_C_DEVELOPMENT_CHEAT_ADD_GOLD_GEM pkt = new PKT_GS_C_DEVELOPMENT_CHEAT_ADD_GOLD_GEM (ref reader);
					if (Global.PacketLogger != null) {
						Global.PacketLogger.Receive (m_session, protocol, m_session.ConvertProtocol (protocol), pkt);
					}
					return HANDLE_GS_C_DEVELOPMENT_CHEAT_ADD_GOLD_GEM(ref pkt);
				}
			}
			return ETransactionResult.ER_Progress;
		}

		public ETransactionResult HANDLE_GS_C_DEVELOPMENT_CHEAT_ADD_GOLD_GEM (ref PKT_GS_C_DEVELOPMENT_CHEAT_ADD_GOLD_GEM pkt)
		{ 
			if (m_callback != null) {
				m_callback((CGS_Status_Info)Enum.Parse(typeof(CGS_Status_Info), pkt.m_result.ToString()), pkt);
			}
			return ETransactionResult.ER_Done;
		}
	}

	/// <summary>
	/// Sends one reward code on 10054 and waits for 20054.
	/// </summary>
	public class TSK_C_GS_DEVELOPMENT_CHEAT_ADD_REWARD_BOX : TransactionTask
	{
		private Action<CGS_Status_Info, PKT_GS_C_DEVELOPMENT_CHEAT_ADD_REWARD_BOX> m_callback;
		private TypeDefine.REWARD_CODE m_code;
		public TSK_C_GS_DEVELOPMENT_CHEAT_ADD_REWARD_BOX(TypeDefine.REWARD_CODE code, Action<CGS_Status_Info, PKT_GS_C_DEVELOPMENT_CHEAT_ADD_REWARD_BOX> callback = null) : base(10000L)
		{
			m_callback = callback;
			m_code = code;
		}
		private struct SND_C_GS_DEVELOPMENT_CHEAT_ADD_REWARD_BOX : ISND
		{
			public PKT_C_GS_DEVELOPMENT_CHEAT_ADD_REWARD_BOX m_pkt;
			public SND_C_GS_DEVELOPMENT_CHEAT_ADD_REWARD_BOX(int taskId, TypeDefine.REWARD_CODE code)
			{
				m_pkt = new PKT_C_GS_DEVELOPMENT_CHEAT_ADD_REWARD_BOX(ref taskId, ref code);
			}
			public ushort GetProtocol()
			{
				return 10054;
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
				writer.ContentHeader.m_protocol = 10054;
				m_pkt.Serialize(ref writer);
			}
		}

		public override void Run()
		{ 
			m_session.Send(new SND_C_GS_DEVELOPMENT_CHEAT_ADD_REWARD_BOX(TaskId, m_code));
		}
		public override void Timeout ()
		{ 
			if (m_callback != null) {
				m_callback(CGS_Status_Info.TIMEOUT_STATUS, new PKT_GS_C_DEVELOPMENT_CHEAT_ADD_REWARD_BOX ());
			}
		}

		/// <summary>
		/// Only 20054 completes this task.
		/// </summary>
		public override ETransactionResult Execute(ushort protocol, ref PacketReader reader)
		{
			switch (protocol) {
			case 20054:
				{
					PKT_GS_C_DEVELOPMENT_CHEAT_ADD_REWARD_BOX pkt = new PKT_GS_C_DEVELOPMENT_CHEAT_ADD_REWARD_BOX (ref reader);
					if (Global.PacketLogger != null) {
						Global.PacketLogger.Receive (m_session, protocol, m_session.ConvertProtocol (protocol), pkt);
					}
					return HANDLE_GS_C_DEVELOPMENT_CHEAT_ADD_REWARD_BOX(ref pkt);
				}
			}
			return ETransactionResult.ER_Progress;
		}

		public ETransactionResult HANDLE_GS_C_DEVELOPMENT_CHEAT_ADD_REWARD_BOX (ref PKT_GS_C_DEVELOPMENT_CHEAT_ADD_REWARD_BOX pkt)
		{ 
			if (m_callback != null) {
				m_callback((CGS_Status_Info)Enum.Parse(typeof(CGS_Status_Info), pkt.m_result.ToString()), pkt);
			}
			return ETransactionResult.ER_Done;
		}
	}

	/// <summary>
	/// Sends the requested level on 10055; the expected reply protocol is listed in Execute.
	/// </summary>
	public class TSK_C_GS_DEVELOPMENT_CHEAT_LEVEL_UP : TransactionTask
	{
		private Action<CGS_Status_Info, PKT_GS_C_DEVELOPMENT_CHEAT_LEVEL_UP> m_callback;
		/// <summary>
		/// Held as ushort, so the level is limited to 0–65535.
		/// </summary>
		private ushort m_level;
		public TSK_C_GS_DEVELOPMENT_CHEAT_LEVEL_UP(ushort level, Action<CGS_Status_Info, PKT_GS_C_DEVELOPMENT_CHEAT_LEVEL_UP> callback = null) : base(10000L)
		{
			m_callback = callback;
			m_level = level;
		}
		private struct SND_C_GS_DEVELOPMENT_CHEAT_LEVEL_UP : ISND
		{
			public PKT_C_GS_DEVELOPMENT_CHEAT_LEVEL_UP m_pkt;
			public SND_C_GS_DEVELOPMENT_CHEAT_LEVEL_UP(int taskId, ushort level)
			{
				m_pkt = new PKT_C_GS_DEVELOPMENT_CHEAT_LEVEL_UP(ref taskId, ref level);
			}
			public ushort GetProtocol()
			{
				return 10055;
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
				writer.ContentHeader.m_protocol = 10055;
				m_pkt.Serialize(ref writer);
			}
		}

		public override void Run()
		{ 
			m_session.Send(new SND_C_GS_DEVELOPMENT_CHEAT_LEVEL_UP(TaskId, m_level));
		}
		public override void Timeout ()
		{ 
			if (m_callback != null) {
				m_callback(CGS_Status_Info.TIMEOUT_STATUS, new PKT_GS_C_DEVELOPMENT_CHEAT_LEVEL_UP ());
			}
		}

		/// <summary>
		/// This task waits for 20202; unlike the other tasks, that is not its request number plus
		/// 10000, so a reply on 20055 would be left unmatched and the task would end through
		/// Timeout.
		/// </summary>
		public override ETransactionResult Execute(ushort protocol, ref PacketReader reader)
		{
			switch (protocol) {
			case 20202:
				{
					PKT_GS_C_DEVELOPMENT_CHEAT_LEVEL_UP pkt = new PKT_GS_C_DEVELOPMENT_CHEAT_LEVEL_UP (ref reader);
					if (Global.PacketLogger != null) {
						Global.PacketLogger.Receive (m_session, protocol, m_session.ConvertProtocol (protocol), pkt);
					}
					return HANDLE_GS_C_DEVELOPMENT_CHEAT_LEVEL_UP(ref pkt);
				}
			}
			return ETransactionResult.ER_Progress;
		}

		/// <summary>
		/// A parsed 20202 reply is converted to a status the same way as in the other tasks and
		/// always ends the task.
		/// </summary>
		public ETransactionResult HANDLE_GS_C_DEVELOPMENT_CHEAT_LEVEL_UP (ref PKT_GS_C_DEVELOPMENT_CHEAT_LEVEL_UP pkt)
		{ 
			if (m_callback != null) {
				m_callback((CGS_Status_Info)Enum.Parse(typeof(CGS_Status_Info), pkt.m_result.ToString()), pkt);
			}
			return ETransactionResult.ER_Done;
		}
	}

}
