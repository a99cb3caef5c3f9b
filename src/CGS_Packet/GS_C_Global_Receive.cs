/*
 * Decodes incoming messages by their 16-bit protocol code and routes each one to a matching
 * handler method on a receiver object. A caller hands Invoke a code and a PacketReader. Invoke
 * first asks IsExist whether the code is one of the 40 it knows. It then switches to a private
 * Deserialize_ method that builds the typed message from the reader, passes it to the static
 * Global.PacketLogger when one is set, and calls the receiver's Handle_ method of the same name.
 * The receiver and the owning session are fixed at construction and shared by every dispatch.
 */
namespace CGS_Packet
{
	using System;
	using TalnoLia;
	
	/// <summary>
	/// Both collaborators are set once in the constructor and never reassigned, so every message
	/// decoded by an instance goes to the same receiver and is logged against the same session.
	/// </summary>
	public class GS_C_Global_Receive
	{
		/// <summary>
		/// Session handed to the logger with each message and asked for ConvertProtocol. It is only
		/// touched inside the Global.PacketLogger null check, so a null owner causes no error until
		/// a logger is set.
		/// </summary>
		private SessionObject m_owner;
		/// <summary>
		/// Target of every dispatch: each Deserialize_ method ends by calling the Handle_ method on
		/// this object whose name matches its own. It must be non-null by the time the first known
		/// code arrives, or that dispatch throws NullReferenceException.
		/// </summary>
		GS_C_Global_ReceiveHandle m_receiver;
		
		/// <summary>
		/// Stores both references as given, with no null checks. Later dispatches use whatever
		/// state those objects have at the moment a message arrives, not at construction.
		/// </summary>
		public GS_C_Global_Receive(GS_C_Global_ReceiveHandle receiver, SessionObject owner)
		{
			m_receiver = receiver;
			m_owner = owner;
		}
		
		/// <summary>
		/// Answers whether this class can decode a code, without reading anything. Exactly the 40
		/// values listed below return true, and every other value in the 0 to 65535 range falls
		/// through to false. The codes are not contiguous: 20113 is known but 20114 is not, so a
		/// simple range test could not replace this switch.
		/// </summary>
		public bool IsExist(System.UInt16 protocol)
		{
			// Each case returns at once, so no case falls through into the next; any code without
			// a case reaches the return false after the switch.
			switch (protocol)
			{
			
				// 20000 and 20001 are the only known codes below 20113, so 20002 through 20112 are
				// all rejected.
				case 20000:
				{
					return true;
				}
			
				case 20001:
				{
					return true;
				}
			
				case 20113:
				{
					return true;
				}
			
				case 20115:
				{
					return true;
				}
			
				case 20116:
				{
					return true;
				}
			
				case 20118:
				{
					return true;
				}
			
				case 20119:
				{
					return true;
				}
			
				case 20122:
				{
					return true;
				}
			
				case 20123:
				{
					return true;
				}
			
				case 20124:
				{
					return true;
				}
			
				case 20125:
				{
					return true;
				}
			
				case 20126:
				{
					return true;
				}
			
				case 20127:
				{
					return true;
				}
			
				case 20128:
				{
					return true;
				}
			
				case 20129:
				{
					return true;
				}
			
				case 20145:
				{
					return true;
				}
			
				case 20146:
				{
					return true;
				}
			
				case 20147:
				{
					return true;
				}
			
				case 20155:
				{
					return true;
				}
			
				case 20160:
				{
					return true;
				}
			
				case 20161:
				{
					return true;
				}
			
				case 20164:
				{
					return true;
				}
			
				case 20167:
				{
					return true;
				}
			
				case 20168:
				{
					return true;
				}
			
				case 20170:
				{
					return true;
				}
			
				case 20173:
				{
					return true;
				}
			
				case 20174:
				{
					return true;
				}
			
				case 20175:
				{
					return true;
				}
			
				case 20176:
				{
					return true;
				}
			
				case 20177:
				{
					return true;
				}
			
				case 20178:
				{
					return true;
				}
			
				case 20179:
				{
					return true;
				}
			
				case 20181:
				{
					return true;
				}
			
				case 20183:
				{
					return true;
				}
			
				case 20184:
				{
					return true;
				}
			
				case 20185:
				{
					return true;
				}
			
				case 20189:
				{
					return true;
				}
			
				case 20190:
				{
					return true;
				}
			
				case 20197:
				{
					return true;
				}
			
				case 20200:
				{
					return true;
				}
			
			}
			// Reached for any unlisted code, for example 20114 or 30001, so Invoke rejects it
			// before using the reader.
			return false;
		}
		
		/// <summary>
		/// Returns true only after the matching handler has run without throwing. Returns false for
		/// unknown codes, in which case pr is never passed on and nothing is logged. Trace for
		/// 20147: IsExist says true, and the switch picks Deserialize_GS_C_CLAN_CHAT_MESSAGE. That
		/// method builds PKT_GS_C_CLAN_CHAT_MESSAGE, logs it if a logger is set and calls
		/// Handle_GS_C_CLAN_CHAT_MESSAGE, then Invoke returns true. An exception from decoding,
		/// logging or the handler propagates to the caller.
		/// </summary>
		public bool Invoke(System.UInt16 protocol, PacketReader pr)
		{
			// This guard and the switch below must list the same codes. A case added to the switch
			// but not to IsExist would never run, and Invoke would report that code as unknown.
			if (!IsExist(protocol))
			{
				return false;
			}
			
			// Each case forwards the raw code and the reader unchanged. Case order does not
			// matter, because every code appears once.
			switch (protocol)
			{
			
				// 20000 is decoded and handed over exactly like any other code. This class keeps
				// no state that would stop later codes from being dispatched after it.
				case 20000:
				{
					Deserialize_GS_C_SESSION_CLOSE(protocol, pr);
					return true;
				}
			
				case 20001:
				{
					Deserialize_GS_C_PING(protocol, pr);
					return true;
				}
			
				case 20113:
				{
					Deserialize_GS_C_START_MATCHING_OTHER(protocol, pr);
					return true;
				}
			
				case 20115:
				{
					Deserialize_GS_C_STOP_MATCHING_OTHER(protocol, pr);
					return true;
				}
			
				case 20116:
				{
					Deserialize_GS_C_COMPLETE_MATCHING(protocol, pr);
					return true;
				}
			
				case 20118:
				{
					Deserialize_GS_C_INCOMING_BE_INVITED_GROUP(protocol, pr);
					return true;
				}
			
				case 20119:
				{
					Deserialize_GS_C_BE_INVITED_GROUP(protocol, pr);
					return true;
				}
			
				case 20122:
				{
					Deserialize_GS_C_CHANGED_GROUP_MASTER(protocol, pr);
					return true;
				}
			
				case 20123:
				{
					Deserialize_GS_C_ENTER_GROUP_MEMBER(protocol, pr);
					return true;
				}
			
				case 20124:
				{
					Deserialize_GS_C_LEAVE_GROUP_MEMBER(protocol, pr);
					return true;
				}
			
				case 20125:
				{
					Deserialize_GS_C_WAITROOM_CHANGE_ITEM(protocol, pr);
					return true;
				}
			
				case 20126:
				{
					Deserialize_GS_C_WAITROOM_PRESET_CHANGE(protocol, pr);
					return true;
				}
			
				case 20127:
				{
					Deserialize_GS_C_WAITROOM_READY(protocol, pr);
					return true;
				}
			
				case 20128:
				{
					Deserialize_GS_C_WAITROOM_CANCEL_READY(protocol, pr);
					return true;
				}
			
				case 20129:
				{
					Deserialize_GS_C_START_INGAME(protocol, pr);
					return true;
				}
			
				case 20145:
				{
					Deserialize_GS_C_CARDS_RECEIVED(protocol, pr);
					return true;
				}
			
				case 20146:
				{
					Deserialize_GS_C_NEW_REQUESTING_CARD(protocol, pr);
					return true;
				}
			
				case 20147:
				{
					Deserialize_GS_C_CLAN_CHAT_MESSAGE(protocol, pr);
					return true;
				}
			
				case 20155:
				{
					Deserialize_GS_C_APPLY_CLAN_APPLICATION_RESULT(protocol, pr);
					return true;
				}
			
				case 20160:
				{
					Deserialize_GS_C_SOCIAL_ELO_SCORE_SYNC(protocol, pr);
					return true;
				}
			
				case 20161:
				{
					Deserialize_GS_C_RECOMMAND_FRIEND_LIST(protocol, pr);
					return true;
				}
			
				case 20164:
				{
					Deserialize_GS_C_BE_INVITE_FRIEND(protocol, pr);
					return true;
				}
			
				case 20167:
				{
					Deserialize_GS_C_SYNC_CONNECT_STATE_FRIEND(protocol, pr);
					return true;
				}
			
				case 20168:
				{
					Deserialize_GS_C_INVITE_ACCEPT_FRIEND(protocol, pr);
					return true;
				}
			
				case 20170:
				{
					Deserialize_GS_C_SYNC_CHANGE_CLAN_AUTHORITY(protocol, pr);
					return true;
				}
			
				case 20173:
				{
					Deserialize_GS_C_SYNC_CLAN_CREATE_PUBLIC_GROUP(protocol, pr);
					return true;
				}
			
				case 20174:
				{
					Deserialize_GS_C_SYNC_FRIEND_CREATE_PUBLIC_GROUP(protocol, pr);
					return true;
				}
			
				case 20175:
				{
					Deserialize_GS_C_SYNC_CLAN_PUBLIC_GROUP(protocol, pr);
					return true;
				}
			
				case 20176:
				{
					Deserialize_GS_C_SYNC_FRIEND_PUBLIC_GROUP(protocol, pr);
					return true;
				}
			
				case 20177:
				{
					Deserialize_GS_C_END_SEASON(protocol, pr);
					return true;
				}
			
				case 20178:
				{
					Deserialize_GS_C_NEW_SEASON(protocol, pr);
					return true;
				}
			
				case 20179:
				{
					Deserialize_GS_C_BE_DEPORTED_CLAN(protocol, pr);
					return true;
				}
			
				case 20181:
				{
					Deserialize_GS_C_SYNC_INVITE_CLAN(protocol, pr);
					return true;
				}
			
				case 20183:
				{
					Deserialize_GS_C_SYNC_CARD_RECEIVE(protocol, pr);
					return true;
				}
			
				case 20184:
				{
					Deserialize_GS_C_TAKE_REQUEST_CARD(protocol, pr);
					return true;
				}
			
				case 20185:
				{
					Deserialize_GS_C_SYNC_CHAT(protocol, pr);
					return true;
				}
			
				case 20189:
				{
					Deserialize_GS_C_SYNC_WATCH_GAME(protocol, pr);
					return true;
				}
			
				case 20190:
				{
					Deserialize_GS_C_SYNC_WATCH_GAME_CLOSE(protocol, pr);
					return true;
				}
			
				case 20197:
				{
					Deserialize_GS_C_SYNC_CHANGE_CLAN_MASTER(protocol, pr);
					return true;
				}
			
				case 20200:
				{
					Deserialize_GS_C_SYNC_CLAN_SCORE_CHANGE(protocol, pr);
					return true;
				}
			
			}
			return false;
		}
		
		/// <summary>
		/// Every Deserialize_ method below follows the same three steps in the same order: build
		/// the typed message from the reader, log it if a logger is present, then hand it to the
		/// receiver. Decoding before logging means the logger only sees a fully built message.
		/// Logging before the handler means a message is recorded even when its handler throws.
		/// </summary>
		void Deserialize_GS_C_SESSION_CLOSE(System.UInt16 protocol, PacketReader reader)
		{
			// The reader is passed by ref, so the message constructor works on this method's
			// reader variable itself. If that constructor throws, the method stops here, with
			// nothing logged and no handler called.
			PKT_GS_C_SESSION_CLOSE msg = new PKT_GS_C_SESSION_CLOSE(ref reader);
			
			// Global.PacketLogger is read afresh for every message, so logging can be switched on
			// or off between messages. When it is null, decoding and dispatch still happen.
			if (Global.PacketLogger != null)
			{
				// The logger receives the owner, the raw code, the owner's ConvertProtocol result
				// for that same code, and the decoded message.
				Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), msg);
			}
			
			// Last step, so a handler that throws does so after the message was logged. The
			// exception reaches Invoke's caller, and Invoke does not return true.
			m_receiver.Handle_GS_C_SESSION_CLOSE(msg);
		}
		
		/// <summary>
		/// Code 20001 takes the same path as every other code and gets no special treatment here. A
		/// ping reaches Handle_GS_C_PING only after it is decoded and, if a logger is set, logged.
		/// </summary>
		void Deserialize_GS_C_PING(System.UInt16 protocol, PacketReader reader)
		{
			PKT_GS_C_PING msg = new PKT_GS_C_PING(ref reader);
			
			if (Global.PacketLogger != null)
			{
				Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), msg);
			}
			
			m_receiver.Handle_GS_C_PING(msg);
		}
		
		void Deserialize_GS_C_START_MATCHING_OTHER(System.UInt16 protocol, PacketReader reader)
		{
			PKT_GS_C_START_MATCHING_OTHER msg = new PKT_GS_C_START_MATCHING_OTHER(ref reader);
			
			if (Global.PacketLogger != null)
			{
				Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), msg);
			}
			
			m_receiver.Handle_GS_C_START_MATCHING_OTHER(msg);
		}
		
		void Deserialize_GS_C_STOP_MATCHING_OTHER(System.UInt16 protocol, PacketReader reader)
		{
			PKT_GS_C_STOP_MATCHING_OTHER msg = new PKT_GS_C_STOP_MATCHING_OTHER(ref reader);
			
			if (Global.PacketLogger != null)
			{
				Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), msg);
			}
			
			m_receiver.Handle_GS_C_STOP_MATCHING_OTHER(msg);
		}
		
		void Deserialize_GS_C_COMPLETE_MATCHING(System.UInt16 protocol, PacketReader reader)
		{
			PKT_GS_C_COMPLETE_MATCHING msg = new PKT_GS_C_COMPLETE_MATCHING(ref reader);
			
			if (Global.PacketLogger != null)
			{
				Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), msg);
			}
			
			m_receiver.Handle_GS_C_COMPLETE_MATCHING(msg);
		}
		
		/// <summary>
		/// 20118 and 20119 are adjacent codes, but they decode into two different message types
		/// with separate handlers, so the receiver sees them as distinct events.
		/// </summary>
		void Deserialize_GS_C_INCOMING_BE_INVITED_GROUP(System.UInt16 protocol, PacketReader reader)
		{
			PKT_GS_C_INCOMING_BE_INVITED_GROUP msg = new PKT_GS_C_INCOMING_BE_INVITED_GROUP(ref reader);
			
			if (Global.PacketLogger != null)
			{
				Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), msg);
			}
			
			m_receiver.Handle_GS_C_INCOMING_BE_INVITED_GROUP(msg);
		}
		
		void Deserialize_GS_C_BE_INVITED_GROUP(System.UInt16 protocol, PacketReader reader)
		{
			PKT_GS_C_BE_INVITED_GROUP msg = new PKT_GS_C_BE_INVITED_GROUP(ref reader);
			
			if (Global.PacketLogger != null)
			{
				Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), msg);
			}
			
			m_receiver.Handle_GS_C_BE_INVITED_GROUP(msg);
		}
		
		void Deserialize_GS_C_CHANGED_GROUP_MASTER(System.UInt16 protocol, PacketReader reader)
		{
			PKT_GS_C_CHANGED_GROUP_MASTER msg = new PKT_GS_C_CHANGED_GROUP_MASTER(ref reader);
			
			if (Global.PacketLogger != null)
			{
				Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), msg);
			}
			
			m_receiver.Handle_GS_C_CHANGED_GROUP_MASTER(msg);
		}
		
		void Deserialize_GS_C_ENTER_GROUP_MEMBER(System.UInt16 protocol, PacketReader reader)
		{
			PKT_GS_C_ENTER_GROUP_MEMBER msg = new PKT_GS_C_ENTER_GROUP_MEMBER(ref reader);
			
			if (Global.PacketLogger != null)
			{
				Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), msg);
			}
			
			m_receiver.Handle_GS_C_ENTER_GROUP_MEMBER(msg);
		}
		
		void Deserialize_GS_C_LEAVE_GROUP_MEMBER(System.UInt16 protocol, PacketReader reader)
		{
			PKT_GS_C_LEAVE_GROUP_MEMBER msg = new PKT_GS_C_LEAVE_GROUP_MEMBER(ref reader);
			
			if (Global.PacketLogger != null)
			{
				Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), msg);
			}
			
			m_receiver.Handle_GS_C_LEAVE_GROUP_MEMBER(msg);
		}
		
		void Deserialize_GS_C_WAITROOM_CHANGE_ITEM(System.UInt16 protocol, PacketReader reader)
		{
			PKT_GS_C_WAITROOM_CHANGE_ITEM msg = new PKT_GS_C_WAITROOM_CHANGE_ITEM(ref reader);
			
			if (Global.PacketLogger != null)
			{
				Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), msg);
			}
			
			m_receiver.Handle_GS_C_WAITROOM_CHANGE_ITEM(msg);
		}
		
		void Deserialize_GS_C_WAITROOM_PRESET_CHANGE(System.UInt16 protocol, PacketReader reader)
		{
			PKT_GS_C_WAITROOM_PRESET_CHANGE msg = new PKT_GS_C_WAITROOM_PRESET_CHANGE(ref reader);
			
			if (Global.PacketLogger != null)
			{
				Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), msg);
			}
			
			m_receiver.Handle_GS_C_WAITROOM_PRESET_CHANGE(msg);
		}
		
		void Deserialize_GS_C_WAITROOM_READY(System.UInt16 protocol, PacketReader reader)
		{
			PKT_GS_C_WAITROOM_READY msg = new PKT_GS_C_WAITROOM_READY(ref reader);
			
			if (Global.PacketLogger != null)
			{
				Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), msg);
			}
			
			m_receiver.Handle_GS_C_WAITROOM_READY(msg);
		}
		
		void Deserialize_GS_C_WAITROOM_CANCEL_READY(System.UInt16 protocol, PacketReader reader)
		{
			PKT_GS_C_WAITROOM_CANCEL_READY msg = new PKT_GS_C_WAITROOM_CANCEL_READY(ref reader);
			
			if (Global.PacketLogger != null)
			{
				Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), msg);
			}
			
			m_receiver.Handle_GS_C_WAITROOM_CANCEL_READY(msg);
		}
		
		/// <summary>
		/// Code 20129 maps here. The next known code is 20145, so 20130 through 20144 are all
		/// rejected by IsExist.
		/// </summary>
		void Deserialize_GS_C_START_INGAME(System.UInt16 protocol, PacketReader reader)
		{
			PKT_GS_C_START_INGAME msg = new PKT_GS_C_START_INGAME(ref reader);
			
			if (Global.PacketLogger != null)
			{
				Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), msg);
			}
			
			m_receiver.Handle_GS_C_START_INGAME(msg);
		}
		
		void Deserialize_GS_C_CARDS_RECEIVED(System.UInt16 protocol, PacketReader reader)
		{
			PKT_GS_C_CARDS_RECEIVED msg = new PKT_GS_C_CARDS_RECEIVED(ref reader);
			
			if (Global.PacketLogger != null)
			{
				Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), msg);
			}
			
			m_receiver.Handle_GS_C_CARDS_RECEIVED(msg);
		}
		
		void Deserialize_GS_C_NEW_REQUESTING_CARD(System.UInt16 protocol, PacketReader reader)
		{
			PKT_GS_C_NEW_REQUESTING_CARD msg = new PKT_GS_C_NEW_REQUESTING_CARD(ref reader);
			
			if (Global.PacketLogger != null)
			{
				Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), msg);
			}
			
			m_receiver.Handle_GS_C_NEW_REQUESTING_CARD(msg);
		}
		
		void Deserialize_GS_C_CLAN_CHAT_MESSAGE(System.UInt16 protocol, PacketReader reader)
		{
			PKT_GS_C_CLAN_CHAT_MESSAGE msg = new PKT_GS_C_CLAN_CHAT_MESSAGE(ref reader);
			
			if (Global.PacketLogger != null)
			{
				Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), msg);
			}
			
			m_receiver.Handle_GS_C_CLAN_CHAT_MESSAGE(msg);
		}
		
		void Deserialize_GS_C_APPLY_CLAN_APPLICATION_RESULT(System.UInt16 protocol, PacketReader reader)
		{
			PKT_GS_C_APPLY_CLAN_APPLICATION_RESULT msg = new PKT_GS_C_APPLY_CLAN_APPLICATION_RESULT(ref reader);
			
			if (Global.PacketLogger != null)
			{
				Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), msg);
			}
			
			m_receiver.Handle_GS_C_APPLY_CLAN_APPLICATION_RESULT(msg);
		}
		
		/// <summary>
		/// Code 20160 lies between 20155 and 20161 in the known list, so 20156 through 20159 are
		/// rejected.
		/// </summary>
		void Deserialize_GS_C_SOCIAL_ELO_SCORE_SYNC(System.UInt16 protocol, PacketReader reader)
		{
			PKT_GS_C_SOCIAL_ELO_SCORE_SYNC msg = new PKT_GS_C_SOCIAL_ELO_SCORE_SYNC(ref reader);
			
			if (Global.PacketLogger != null)
			{
				Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), msg);
			}
			
			m_receiver.Handle_GS_C_SOCIAL_ELO_SCORE_SYNC(msg);
		}
		
		void Deserialize_GS_C_RECOMMAND_FRIEND_LIST(System.UInt16 protocol, PacketReader reader)
		{
			PKT_GS_C_RECOMMAND_FRIEND_LIST msg = new PKT_GS_C_RECOMMAND_FRIEND_LIST(ref reader);
			
			if (Global.PacketLogger != null)
			{
				Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), msg);
			}
			
			m_receiver.Handle_GS_C_RECOMMAND_FRIEND_LIST(msg);
		}
		
		void Deserialize_GS_C_BE_INVITE_FRIEND(System.UInt16 protocol, PacketReader reader)
		{
			PKT_GS_C_BE_INVITE_FRIEND msg = new PKT_GS_C_BE_INVITE_FRIEND(ref reader);
			
			if (Global.PacketLogger != null)
			{
				Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), msg);
			}
			
			m_receiver.Handle_GS_C_BE_INVITE_FRIEND(msg);
		}
		
		void Deserialize_GS_C_SYNC_CONNECT_STATE_FRIEND(System.UInt16 protocol, PacketReader reader)
		{
			PKT_GS_C_SYNC_CONNECT_STATE_FRIEND msg = new PKT_GS_C_SYNC_CONNECT_STATE_FRIEND(ref reader);
			
			if (Global.PacketLogger != null)
			{
				Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), msg);
			}
			
			m_receiver.Handle_GS_C_SYNC_CONNECT_STATE_FRIEND(msg);
		}
		
		/// <summary>
		/// Code 20168 comes here, while 20164 goes to Deserialize_GS_C_BE_INVITE_FRIEND. The two
		/// messages have different types and never share a handler.
		/// </summary>
		void Deserialize_GS_C_INVITE_ACCEPT_FRIEND(System.UInt16 protocol, PacketReader reader)
		{
			PKT_GS_C_INVITE_ACCEPT_FRIEND msg = new PKT_GS_C_INVITE_ACCEPT_FRIEND(ref reader);
			
			if (Global.PacketLogger != null)
			{
				Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), msg);
			}
			
			m_receiver.Handle_GS_C_INVITE_ACCEPT_FRIEND(msg);
		}
		
		void Deserialize_GS_C_SYNC_CHANGE_CLAN_AUTHORITY(System.UInt16 protocol, PacketReader reader)
		{
			PKT_GS_C_SYNC_CHANGE_CLAN_AUTHORITY msg = new PKT_GS_C_SYNC_CHANGE_CLAN_AUTHORITY(ref reader);
			
			if (Global.PacketLogger != null)
			{
				Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), msg);
			}
			
			m_receiver.Handle_GS_C_SYNC_CHANGE_CLAN_AUTHORITY(msg);
		}
		
		void Deserialize_GS_C_SYNC_CLAN_CREATE_PUBLIC_GROUP(System.UInt16 protocol, PacketReader reader)
		{
			PKT_GS_C_SYNC_CLAN_CREATE_PUBLIC_GROUP msg = new PKT_GS_C_SYNC_CLAN_CREATE_PUBLIC_GROUP(ref reader);
			
			if (Global.PacketLogger != null)
			{
				Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), msg);
			}
			
			m_receiver.Handle_GS_C_SYNC_CLAN_CREATE_PUBLIC_GROUP(msg);
		}
		
		void Deserialize_GS_C_SYNC_FRIEND_CREATE_PUBLIC_GROUP(System.UInt16 protocol, PacketReader reader)
		{
			PKT_GS_C_SYNC_FRIEND_CREATE_PUBLIC_GROUP msg = new PKT_GS_C_SYNC_FRIEND_CREATE_PUBLIC_GROUP(ref reader);
			
			if (Global.PacketLogger != null)
			{
				Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), msg);
			}
			
			m_receiver.Handle_GS_C_SYNC_FRIEND_CREATE_PUBLIC_GROUP(msg);
		}
		
		void Deserialize_GS_C_SYNC_CLAN_PUBLIC_GROUP(System.UInt16 protocol, PacketReader reader)
		{
			PKT_GS_C_SYNC_CLAN_PUBLIC_GROUP msg = new PKT_GS_C_SYNC_CLAN_PUBLIC_GROUP(ref reader);
			
			if (Global.PacketLogger != null)
			{
				Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), msg);
			}
			
			m_receiver.Handle_GS_C_SYNC_CLAN_PUBLIC_GROUP(msg);
		}
		
		void Deserialize_GS_C_SYNC_FRIEND_PUBLIC_GROUP(System.UInt16 protocol, PacketReader reader)
		{
			PKT_GS_C_SYNC_FRIEND_PUBLIC_GROUP msg = new PKT_GS_C_SYNC_FRIEND_PUBLIC_GROUP(ref reader);
			
			if (Global.PacketLogger != null)
			{
				Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), msg);
			}
			
			m_receiver.Handle_GS_C_SYNC_FRIEND_PUBLIC_GROUP(msg);
		}
		
		/// <summary>
		/// 20177 and 20178 are separate calls. This class has no queue: each Invoke decodes and
		/// dispatches synchronously, so handlers run in the order the caller invokes them.
		/// </summary>
		void Deserialize_GS_C_END_SEASON(System.UInt16 protocol, PacketReader reader)
		{
			PKT_GS_C_END_SEASON msg = new PKT_GS_C_END_SEASON(ref reader);
			
			if (Global.PacketLogger != null)
			{
				Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), msg);
			}
			
			m_receiver.Handle_GS_C_END_SEASON(msg);
		}
		
		void Deserialize_GS_C_NEW_SEASON(System.UInt16 protocol, PacketReader reader)
		{
			PKT_GS_C_NEW_SEASON msg = new PKT_GS_C_NEW_SEASON(ref reader);
			
			if (Global.PacketLogger != null)
			{
				Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), msg);
			}
			
			m_receiver.Handle_GS_C_NEW_SEASON(msg);
		}
		
		void Deserialize_GS_C_BE_DEPORTED_CLAN(System.UInt16 protocol, PacketReader reader)
		{
			PKT_GS_C_BE_DEPORTED_CLAN msg = new PKT_GS_C_BE_DEPORTED_CLAN(ref reader);
			
			if (Global.PacketLogger != null)
			{
				Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), msg);
			}
			
			m_receiver.Handle_GS_C_BE_DEPORTED_CLAN(msg);
		}
		
		void Deserialize_GS_C_SYNC_INVITE_CLAN(System.UInt16 protocol, PacketReader reader)
		{
			PKT_GS_C_SYNC_INVITE_CLAN msg = new PKT_GS_C_SYNC_INVITE_CLAN(ref reader);
			
			if (Global.PacketLogger != null)
			{
				Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), msg);
			}
			
			m_receiver.Handle_GS_C_SYNC_INVITE_CLAN(msg);
		}
		
		void Deserialize_GS_C_SYNC_CARD_RECEIVE(System.UInt16 protocol, PacketReader reader)
		{
			PKT_GS_C_SYNC_CARD_RECEIVE msg = new PKT_GS_C_SYNC_CARD_RECEIVE(ref reader);
			
			if (Global.PacketLogger != null)
			{
				Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), msg);
			}
			
			m_receiver.Handle_GS_C_SYNC_CARD_RECEIVE(msg);
		}
		
		void Deserialize_GS_C_TAKE_REQUEST_CARD(System.UInt16 protocol, PacketReader reader)
		{
			PKT_GS_C_TAKE_REQUEST_CARD msg = new PKT_GS_C_TAKE_REQUEST_CARD(ref reader);
			
			if (Global.PacketLogger != null)
			{
				Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), msg);
			}
			
			m_receiver.Handle_GS_C_TAKE_REQUEST_CARD(msg);
		}
		
		/// <summary>
		/// Code 20185 decodes into its own message type, separate from the 20147 clan chat message,
		/// and goes to its own handler.
		/// </summary>
		void Deserialize_GS_C_SYNC_CHAT(System.UInt16 protocol, PacketReader reader)
		{
			PKT_GS_C_SYNC_CHAT msg = new PKT_GS_C_SYNC_CHAT(ref reader);
			
			if (Global.PacketLogger != null)
			{
				Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), msg);
			}
			
			m_receiver.Handle_GS_C_SYNC_CHAT(msg);
		}
		
		void Deserialize_GS_C_SYNC_WATCH_GAME(System.UInt16 protocol, PacketReader reader)
		{
			PKT_GS_C_SYNC_WATCH_GAME msg = new PKT_GS_C_SYNC_WATCH_GAME(ref reader);
			
			if (Global.PacketLogger != null)
			{
				Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), msg);
			}
			
			m_receiver.Handle_GS_C_SYNC_WATCH_GAME(msg);
		}
		
		/// <summary>
		/// Code 20190. Codes 20191 through 20196 fall between this one and 20197, and are rejected.
		/// </summary>
		void Deserialize_GS_C_SYNC_WATCH_GAME_CLOSE(System.UInt16 protocol, PacketReader reader)
		{
			PKT_GS_C_SYNC_WATCH_GAME_CLOSE msg = new PKT_GS_C_SYNC_WATCH_GAME_CLOSE(ref reader);
			
			if (Global.PacketLogger != null)
			{
				Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), msg);
			}
			
			m_receiver.Handle_GS_C_SYNC_WATCH_GAME_CLOSE(msg);
		}
		
		void Deserialize_GS_C_SYNC_CHANGE_CLAN_MASTER(System.UInt16 protocol, PacketReader reader)
		{
			PKT_GS_C_SYNC_CHANGE_CLAN_MASTER msg = new PKT_GS_C_SYNC_CHANGE_CLAN_MASTER(ref reader);
			
			if (Global.PacketLogger != null)
			{
				Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), msg);
			}
			
			m_receiver.Handle_GS_C_SYNC_CHANGE_CLAN_MASTER(msg);
		}
		
		/// <summary>
		/// Highest code handled here, 20200. Anything above it, such as 20201, makes IsExist and
		/// therefore Invoke return false.
		/// </summary>
		void Deserialize_GS_C_SYNC_CLAN_SCORE_CHANGE(System.UInt16 protocol, PacketReader reader)
		{
			PKT_GS_C_SYNC_CLAN_SCORE_CHANGE msg = new PKT_GS_C_SYNC_CLAN_SCORE_CHANGE(ref reader);
			
			if (Global.PacketLogger != null)
			{
				Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), msg);
			}
			
			m_receiver.Handle_GS_C_SYNC_CLAN_SCORE_CHANGE(msg);
		}
		
	}
}
