/*
 * Routes incoming packets of forty kinds to client code by keeping one delegate field per packet
 * type. Client code fills these fields in one of two ways: all at once from a single handler
 * object through Register_GS_C_Global_Layer, or one at a time through the per-packet Register_
 * methods. It clears them through the matching Unregister_ methods. A caller passes a packet to
 * the matching Call_ method, which invokes the stored delegate if one is set and otherwise does
 * nothing. Every registration method assigns rather than adds, so the last write to a field
 * decides which handler runs, and the order of global and per-packet registration matters.
 */
namespace CGS_Packet
{
	/// <summary>
	/// Holds one delegate per packet type and nothing else of its own. Every member follows the
	/// same per-packet pattern, so the state added here is exactly these delegate fields.
	/// </summary>
	public class GS_C_CallbackManager : TalnoLia.CallbackManager
	{
		/// <summary>
		/// Each field holds at most one handler for one packet type, and null means no handler, in
		/// which case the matching Call_ method drops the packet. Register_ methods write these
		/// fields, Unregister_ methods clear them, and Call_ methods read them.
		/// </summary>
		private Handle_GS_C_SESSION_CLOSE m_GS_C_SESSION_CLOSE;
		private Handle_GS_C_PING m_GS_C_PING;
		private Handle_GS_C_START_MATCHING_OTHER m_GS_C_START_MATCHING_OTHER;
		private Handle_GS_C_STOP_MATCHING_OTHER m_GS_C_STOP_MATCHING_OTHER;
		private Handle_GS_C_COMPLETE_MATCHING m_GS_C_COMPLETE_MATCHING;
		private Handle_GS_C_INCOMING_BE_INVITED_GROUP m_GS_C_INCOMING_BE_INVITED_GROUP;
		private Handle_GS_C_BE_INVITED_GROUP m_GS_C_BE_INVITED_GROUP;
		private Handle_GS_C_CHANGED_GROUP_MASTER m_GS_C_CHANGED_GROUP_MASTER;
		private Handle_GS_C_ENTER_GROUP_MEMBER m_GS_C_ENTER_GROUP_MEMBER;
		private Handle_GS_C_LEAVE_GROUP_MEMBER m_GS_C_LEAVE_GROUP_MEMBER;
		private Handle_GS_C_WAITROOM_CHANGE_ITEM m_GS_C_WAITROOM_CHANGE_ITEM;
		private Handle_GS_C_WAITROOM_PRESET_CHANGE m_GS_C_WAITROOM_PRESET_CHANGE;
		private Handle_GS_C_WAITROOM_READY m_GS_C_WAITROOM_READY;
		private Handle_GS_C_WAITROOM_CANCEL_READY m_GS_C_WAITROOM_CANCEL_READY;
		private Handle_GS_C_START_INGAME m_GS_C_START_INGAME;
		private Handle_GS_C_CARDS_RECEIVED m_GS_C_CARDS_RECEIVED;
		private Handle_GS_C_NEW_REQUESTING_CARD m_GS_C_NEW_REQUESTING_CARD;
		private Handle_GS_C_CLAN_CHAT_MESSAGE m_GS_C_CLAN_CHAT_MESSAGE;
		private Handle_GS_C_APPLY_CLAN_APPLICATION_RESULT m_GS_C_APPLY_CLAN_APPLICATION_RESULT;
		private Handle_GS_C_SOCIAL_ELO_SCORE_SYNC m_GS_C_SOCIAL_ELO_SCORE_SYNC;
		private Handle_GS_C_RECOMMAND_FRIEND_LIST m_GS_C_RECOMMAND_FRIEND_LIST;
		private Handle_GS_C_BE_INVITE_FRIEND m_GS_C_BE_INVITE_FRIEND;
		private Handle_GS_C_SYNC_CONNECT_STATE_FRIEND m_GS_C_SYNC_CONNECT_STATE_FRIEND;
		private Handle_GS_C_INVITE_ACCEPT_FRIEND m_GS_C_INVITE_ACCEPT_FRIEND;
		private Handle_GS_C_SYNC_CHANGE_CLAN_AUTHORITY m_GS_C_SYNC_CHANGE_CLAN_AUTHORITY;
		private Handle_GS_C_SYNC_CLAN_CREATE_PUBLIC_GROUP m_GS_C_SYNC_CLAN_CREATE_PUBLIC_GROUP;
		private Handle_GS_C_SYNC_FRIEND_CREATE_PUBLIC_GROUP m_GS_C_SYNC_FRIEND_CREATE_PUBLIC_GROUP;
		private Handle_GS_C_SYNC_CLAN_PUBLIC_GROUP m_GS_C_SYNC_CLAN_PUBLIC_GROUP;
		private Handle_GS_C_SYNC_FRIEND_PUBLIC_GROUP m_GS_C_SYNC_FRIEND_PUBLIC_GROUP;
		private Handle_GS_C_END_SEASON m_GS_C_END_SEASON;
		private Handle_GS_C_NEW_SEASON m_GS_C_NEW_SEASON;
		private Handle_GS_C_BE_DEPORTED_CLAN m_GS_C_BE_DEPORTED_CLAN;
		private Handle_GS_C_SYNC_INVITE_CLAN m_GS_C_SYNC_INVITE_CLAN;
		private Handle_GS_C_SYNC_CARD_RECEIVE m_GS_C_SYNC_CARD_RECEIVE;
		private Handle_GS_C_TAKE_REQUEST_CARD m_GS_C_TAKE_REQUEST_CARD;
		private Handle_GS_C_SYNC_CHAT m_GS_C_SYNC_CHAT;
		private Handle_GS_C_SYNC_WATCH_GAME m_GS_C_SYNC_WATCH_GAME;
		private Handle_GS_C_SYNC_WATCH_GAME_CLOSE m_GS_C_SYNC_WATCH_GAME_CLOSE;
		private Handle_GS_C_SYNC_CHANGE_CLAN_MASTER m_GS_C_SYNC_CHANGE_CLAN_MASTER;
		/// <summary>
		/// Adding a packet type means touching this class in seven places, kept in the same order:
		/// a field here, a binding in Register_GS_C_Global_Layer, a Register_ method, an
		/// Unregister_ method, a line in Unregister_GS_C_Global_Layer, a Call_ method and a
		/// delegate type. Leaving out the clearing line keeps that handler reachable after a global
		/// unregister.
		/// </summary>
		private Handle_GS_C_SYNC_CLAN_SCORE_CHANGE m_GS_C_SYNC_CLAN_SCORE_CHANGE;
		/// <summary>
		/// Does no setup. Every field starts at null, so any Call_ made before registration is a
		/// silent no-op and the packet never reaches client code.
		/// </summary>
		public GS_C_CallbackManager()
		{
		}
		
		/// <summary>
		/// Binds every packet field to the method of the same name on one handler object. This
		/// overwrites whatever each field held before, including handlers set through the
		/// per-packet Register_ methods. To give one packet a different handler, call this first
		/// and the per-packet Register_ afterwards; the reverse order loses the per-packet handler.
		/// Each delegate keeps a reference to handler, so the object stays reachable until the
		/// fields are cleared or replaced.
		/// </summary>
		public void Register_GS_C_Global_Layer( GS_C_Global_ReceiveHandle handler)
		{
			// With a null handler, building this first delegate throws a NullReferenceException.
			// The method therefore fails before any field has changed, and the previous
			// registrations stay in place.
			m_GS_C_SESSION_CLOSE = new Handle_GS_C_SESSION_CLOSE( handler.Handle_GS_C_SESSION_CLOSE );
			m_GS_C_PING = new Handle_GS_C_PING( handler.Handle_GS_C_PING );
			m_GS_C_START_MATCHING_OTHER = new Handle_GS_C_START_MATCHING_OTHER( handler.Handle_GS_C_START_MATCHING_OTHER );
			m_GS_C_STOP_MATCHING_OTHER = new Handle_GS_C_STOP_MATCHING_OTHER( handler.Handle_GS_C_STOP_MATCHING_OTHER );
			m_GS_C_COMPLETE_MATCHING = new Handle_GS_C_COMPLETE_MATCHING( handler.Handle_GS_C_COMPLETE_MATCHING );
			m_GS_C_INCOMING_BE_INVITED_GROUP = new Handle_GS_C_INCOMING_BE_INVITED_GROUP( handler.Handle_GS_C_INCOMING_BE_INVITED_GROUP );
			m_GS_C_BE_INVITED_GROUP = new Handle_GS_C_BE_INVITED_GROUP( handler.Handle_GS_C_BE_INVITED_GROUP );
			m_GS_C_CHANGED_GROUP_MASTER = new Handle_GS_C_CHANGED_GROUP_MASTER( handler.Handle_GS_C_CHANGED_GROUP_MASTER );
			m_GS_C_ENTER_GROUP_MEMBER = new Handle_GS_C_ENTER_GROUP_MEMBER( handler.Handle_GS_C_ENTER_GROUP_MEMBER );
			m_GS_C_LEAVE_GROUP_MEMBER = new Handle_GS_C_LEAVE_GROUP_MEMBER( handler.Handle_GS_C_LEAVE_GROUP_MEMBER );
			m_GS_C_WAITROOM_CHANGE_ITEM = new Handle_GS_C_WAITROOM_CHANGE_ITEM( handler.Handle_GS_C_WAITROOM_CHANGE_ITEM );
			m_GS_C_WAITROOM_PRESET_CHANGE = new Handle_GS_C_WAITROOM_PRESET_CHANGE( handler.Handle_GS_C_WAITROOM_PRESET_CHANGE );
			m_GS_C_WAITROOM_READY = new Handle_GS_C_WAITROOM_READY( handler.Handle_GS_C_WAITROOM_READY );
			m_GS_C_WAITROOM_CANCEL_READY = new Handle_GS_C_WAITROOM_CANCEL_READY( handler.Handle_GS_C_WAITROOM_CANCEL_READY );
			m_GS_C_START_INGAME = new Handle_GS_C_START_INGAME( handler.Handle_GS_C_START_INGAME );
			m_GS_C_CARDS_RECEIVED = new Handle_GS_C_CARDS_RECEIVED( handler.Handle_GS_C_CARDS_RECEIVED );
			m_GS_C_NEW_REQUESTING_CARD = new Handle_GS_C_NEW_REQUESTING_CARD( handler.Handle_GS_C_NEW_REQUESTING_CARD );
			m_GS_C_CLAN_CHAT_MESSAGE = new Handle_GS_C_CLAN_CHAT_MESSAGE( handler.Handle_GS_C_CLAN_CHAT_MESSAGE );
			m_GS_C_APPLY_CLAN_APPLICATION_RESULT = new Handle_GS_C_APPLY_CLAN_APPLICATION_RESULT( handler.Handle_GS_C_APPLY_CLAN_APPLICATION_RESULT );
			m_GS_C_SOCIAL_ELO_SCORE_SYNC = new Handle_GS_C_SOCIAL_ELO_SCORE_SYNC( handler.Handle_GS_C_SOCIAL_ELO_SCORE_SYNC );
			m_GS_C_RECOMMAND_FRIEND_LIST = new Handle_GS_C_RECOMMAND_FRIEND_LIST( handler.Handle_GS_C_RECOMMAND_FRIEND_LIST );
			m_GS_C_BE_INVITE_FRIEND = new Handle_GS_C_BE_INVITE_FRIEND( handler.Handle_GS_C_BE_INVITE_FRIEND );
			m_GS_C_SYNC_CONNECT_STATE_FRIEND = new Handle_GS_C_SYNC_CONNECT_STATE_FRIEND( handler.Handle_GS_C_SYNC_CONNECT_STATE_FRIEND );
			m_GS_C_INVITE_ACCEPT_FRIEND = new Handle_GS_C_INVITE_ACCEPT_FRIEND( handler.Handle_GS_C_INVITE_ACCEPT_FRIEND );
			m_GS_C_SYNC_CHANGE_CLAN_AUTHORITY = new Handle_GS_C_SYNC_CHANGE_CLAN_AUTHORITY( handler.Handle_GS_C_SYNC_CHANGE_CLAN_AUTHORITY );
			m_GS_C_SYNC_CLAN_CREATE_PUBLIC_GROUP = new Handle_GS_C_SYNC_CLAN_CREATE_PUBLIC_GROUP( handler.Handle_GS_C_SYNC_CLAN_CREATE_PUBLIC_GROUP );
			m_GS_C_SYNC_FRIEND_CREATE_PUBLIC_GROUP = new Handle_GS_C_SYNC_FRIEND_CREATE_PUBLIC_GROUP( handler.Handle_GS_C_SYNC_FRIEND_CREATE_PUBLIC_GROUP );
			m_GS_C_SYNC_CLAN_PUBLIC_GROUP = new Handle_GS_C_SYNC_CLAN_PUBLIC_GROUP( handler.Handle_GS_C_SYNC_CLAN_PUBLIC_GROUP );
			m_GS_C_SYNC_FRIEND_PUBLIC_GROUP = new Handle_GS_C_SYNC_FRIEND_PUBLIC_GROUP( handler.Handle_GS_C_SYNC_FRIEND_PUBLIC_GROUP );
			m_GS_C_END_SEASON = new Handle_GS_C_END_SEASON( handler.Handle_GS_C_END_SEASON );
			m_GS_C_NEW_SEASON = new Handle_GS_C_NEW_SEASON( handler.Handle_GS_C_NEW_SEASON );
			m_GS_C_BE_DEPORTED_CLAN = new Handle_GS_C_BE_DEPORTED_CLAN( handler.Handle_GS_C_BE_DEPORTED_CLAN );
			m_GS_C_SYNC_INVITE_CLAN = new Handle_GS_C_SYNC_INVITE_CLAN( handler.Handle_GS_C_SYNC_INVITE_CLAN );
			m_GS_C_SYNC_CARD_RECEIVE = new Handle_GS_C_SYNC_CARD_RECEIVE( handler.Handle_GS_C_SYNC_CARD_RECEIVE );
			m_GS_C_TAKE_REQUEST_CARD = new Handle_GS_C_TAKE_REQUEST_CARD( handler.Handle_GS_C_TAKE_REQUEST_CARD );
			m_GS_C_SYNC_CHAT = new Handle_GS_C_SYNC_CHAT( handler.Handle_GS_C_SYNC_CHAT );
			m_GS_C_SYNC_WATCH_GAME = new Handle_GS_C_SYNC_WATCH_GAME( handler.Handle_GS_C_SYNC_WATCH_GAME );
			m_GS_C_SYNC_WATCH_GAME_CLOSE = new Handle_GS_C_SYNC_WATCH_GAME_CLOSE( handler.Handle_GS_C_SYNC_WATCH_GAME_CLOSE );
			m_GS_C_SYNC_CHANGE_CLAN_MASTER = new Handle_GS_C_SYNC_CHANGE_CLAN_MASTER( handler.Handle_GS_C_SYNC_CHANGE_CLAN_MASTER );
			// After this line all forty fields target the same handler object. A later per-packet
			// Register_ replaces just its own field and leaves the other bindings in place.
			m_GS_C_SYNC_CLAN_SCORE_CHANGE = new Handle_GS_C_SYNC_CLAN_SCORE_CHANGE( handler.Handle_GS_C_SYNC_CLAN_SCORE_CHANGE );
		}

		/// <summary>
		/// Replaces the stored handler for this one packet type instead of adding to it. Passing
		/// null has the same effect as Unregister_GS_C_SESSION_CLOSE. A delegate combined from
		/// several targets is stored as it is, and all of its targets then run on each call.
		/// </summary>
		public void Register_GS_C_SESSION_CLOSE( Handle_GS_C_SESSION_CLOSE callback )
		{
			m_GS_C_SESSION_CLOSE = callback;
		}
		/// <summary>
		/// Registering a ping handler is optional as far as this class goes. Call_GS_C_PING behaves
		/// the same either way and just skips the invocation when this field is null.
		/// </summary>
		public void Register_GS_C_PING( Handle_GS_C_PING callback )
		{
			m_GS_C_PING = callback;
		}
		public void Register_GS_C_START_MATCHING_OTHER( Handle_GS_C_START_MATCHING_OTHER callback )
		{
			m_GS_C_START_MATCHING_OTHER = callback;
		}
		public void Register_GS_C_STOP_MATCHING_OTHER( Handle_GS_C_STOP_MATCHING_OTHER callback )
		{
			m_GS_C_STOP_MATCHING_OTHER = callback;
		}
		public void Register_GS_C_COMPLETE_MATCHING( Handle_GS_C_COMPLETE_MATCHING callback )
		{
			m_GS_C_COMPLETE_MATCHING = callback;
		}
		public void Register_GS_C_INCOMING_BE_INVITED_GROUP( Handle_GS_C_INCOMING_BE_INVITED_GROUP callback )
		{
			m_GS_C_INCOMING_BE_INVITED_GROUP = callback;
		}
		public void Register_GS_C_BE_INVITED_GROUP( Handle_GS_C_BE_INVITED_GROUP callback )
		{
			m_GS_C_BE_INVITED_GROUP = callback;
		}
		public void Register_GS_C_CHANGED_GROUP_MASTER( Handle_GS_C_CHANGED_GROUP_MASTER callback )
		{
			m_GS_C_CHANGED_GROUP_MASTER = callback;
		}
		public void Register_GS_C_ENTER_GROUP_MEMBER( Handle_GS_C_ENTER_GROUP_MEMBER callback )
		{
			m_GS_C_ENTER_GROUP_MEMBER = callback;
		}
		public void Register_GS_C_LEAVE_GROUP_MEMBER( Handle_GS_C_LEAVE_GROUP_MEMBER callback )
		{
			m_GS_C_LEAVE_GROUP_MEMBER = callback;
		}
		public void Register_GS_C_WAITROOM_CHANGE_ITEM( Handle_GS_C_WAITROOM_CHANGE_ITEM callback )
		{
			m_GS_C_WAITROOM_CHANGE_ITEM = callback;
		}
		public void Register_GS_C_WAITROOM_PRESET_CHANGE( Handle_GS_C_WAITROOM_PRESET_CHANGE callback )
		{
			m_GS_C_WAITROOM_PRESET_CHANGE = callback;
		}
		public void Register_GS_C_WAITROOM_READY( Handle_GS_C_WAITROOM_READY callback )
		{
			m_GS_C_WAITROOM_READY = callback;
		}
		public void Register_GS_C_WAITROOM_CANCEL_READY( Handle_GS_C_WAITROOM_CANCEL_READY callback )
		{
			m_GS_C_WAITROOM_CANCEL_READY = callback;
		}
		/// <summary>
		/// Example: after Register_GS_C_Global_Layer(h) and then Register_GS_C_START_INGAME(f), a
		/// start-in-game packet goes to f while the other 39 packet types still go to h. A later
		/// Unregister_GS_C_Global_Layer clears f as well.
		/// </summary>
		public void Register_GS_C_START_INGAME( Handle_GS_C_START_INGAME callback )
		{
			m_GS_C_START_INGAME = callback;
		}
		public void Register_GS_C_CARDS_RECEIVED( Handle_GS_C_CARDS_RECEIVED callback )
		{
			m_GS_C_CARDS_RECEIVED = callback;
		}
		public void Register_GS_C_NEW_REQUESTING_CARD( Handle_GS_C_NEW_REQUESTING_CARD callback )
		{
			m_GS_C_NEW_REQUESTING_CARD = callback;
		}
		public void Register_GS_C_CLAN_CHAT_MESSAGE( Handle_GS_C_CLAN_CHAT_MESSAGE callback )
		{
			m_GS_C_CLAN_CHAT_MESSAGE = callback;
		}
		public void Register_GS_C_APPLY_CLAN_APPLICATION_RESULT( Handle_GS_C_APPLY_CLAN_APPLICATION_RESULT callback )
		{
			m_GS_C_APPLY_CLAN_APPLICATION_RESULT = callback;
		}
		public void Register_GS_C_SOCIAL_ELO_SCORE_SYNC( Handle_GS_C_SOCIAL_ELO_SCORE_SYNC callback )
		{
			m_GS_C_SOCIAL_ELO_SCORE_SYNC = callback;
		}
		public void Register_GS_C_RECOMMAND_FRIEND_LIST( Handle_GS_C_RECOMMAND_FRIEND_LIST callback )
		{
			m_GS_C_RECOMMAND_FRIEND_LIST = callback;
		}
		public void Register_GS_C_BE_INVITE_FRIEND( Handle_GS_C_BE_INVITE_FRIEND callback )
		{
			m_GS_C_BE_INVITE_FRIEND = callback;
		}
		public void Register_GS_C_SYNC_CONNECT_STATE_FRIEND( Handle_GS_C_SYNC_CONNECT_STATE_FRIEND callback )
		{
			m_GS_C_SYNC_CONNECT_STATE_FRIEND = callback;
		}
		public void Register_GS_C_INVITE_ACCEPT_FRIEND( Handle_GS_C_INVITE_ACCEPT_FRIEND callback )
		{
			m_GS_C_INVITE_ACCEPT_FRIEND = callback;
		}
		public void Register_GS_C_SYNC_CHANGE_CLAN_AUTHORITY( Handle_GS_C_SYNC_CHANGE_CLAN_AUTHORITY callback )
		{
			m_GS_C_SYNC_CHANGE_CLAN_AUTHORITY = callback;
		}
		public void Register_GS_C_SYNC_CLAN_CREATE_PUBLIC_GROUP( Handle_GS_C_SYNC_CLAN_CREATE_PUBLIC_GROUP callback )
		{
			m_GS_C_SYNC_CLAN_CREATE_PUBLIC_GROUP = callback;
		}
		public void Register_GS_C_SYNC_FRIEND_CREATE_PUBLIC_GROUP( Handle_GS_C_SYNC_FRIEND_CREATE_PUBLIC_GROUP callback )
		{
			m_GS_C_SYNC_FRIEND_CREATE_PUBLIC_GROUP = callback;
		}
		public void Register_GS_C_SYNC_CLAN_PUBLIC_GROUP( Handle_GS_C_SYNC_CLAN_PUBLIC_GROUP callback )
		{
			m_GS_C_SYNC_CLAN_PUBLIC_GROUP = callback;
		}
		public void Register_GS_C_SYNC_FRIEND_PUBLIC_GROUP( Handle_GS_C_SYNC_FRIEND_PUBLIC_GROUP callback )
		{
			m_GS_C_SYNC_FRIEND_PUBLIC_GROUP = callback;
		}
		/// <summary>
		/// The season fields are independent like all the others: replacing or clearing one leaves
		/// the other's handler as it was.
		/// </summary>
		public void Register_GS_C_END_SEASON( Handle_GS_C_END_SEASON callback )
		{
			m_GS_C_END_SEASON = callback;
		}
		public void Register_GS_C_NEW_SEASON( Handle_GS_C_NEW_SEASON callback )
		{
			m_GS_C_NEW_SEASON = callback;
		}
		public void Register_GS_C_BE_DEPORTED_CLAN( Handle_GS_C_BE_DEPORTED_CLAN callback )
		{
			m_GS_C_BE_DEPORTED_CLAN = callback;
		}
		public void Register_GS_C_SYNC_INVITE_CLAN( Handle_GS_C_SYNC_INVITE_CLAN callback )
		{
			m_GS_C_SYNC_INVITE_CLAN = callback;
		}
		public void Register_GS_C_SYNC_CARD_RECEIVE( Handle_GS_C_SYNC_CARD_RECEIVE callback )
		{
			m_GS_C_SYNC_CARD_RECEIVE = callback;
		}
		public void Register_GS_C_TAKE_REQUEST_CARD( Handle_GS_C_TAKE_REQUEST_CARD callback )
		{
			m_GS_C_TAKE_REQUEST_CARD = callback;
		}
		public void Register_GS_C_SYNC_CHAT( Handle_GS_C_SYNC_CHAT callback )
		{
			m_GS_C_SYNC_CHAT = callback;
		}
		public void Register_GS_C_SYNC_WATCH_GAME( Handle_GS_C_SYNC_WATCH_GAME callback )
		{
			m_GS_C_SYNC_WATCH_GAME = callback;
		}
		public void Register_GS_C_SYNC_WATCH_GAME_CLOSE( Handle_GS_C_SYNC_WATCH_GAME_CLOSE callback )
		{
			m_GS_C_SYNC_WATCH_GAME_CLOSE = callback;
		}
		public void Register_GS_C_SYNC_CHANGE_CLAN_MASTER( Handle_GS_C_SYNC_CHANGE_CLAN_MASTER callback )
		{
			m_GS_C_SYNC_CHANGE_CLAN_MASTER = callback;
		}
		/// <summary>
		/// Last of the forty per-packet setters. Each one writes only its own field and does no
		/// check on the argument.
		/// </summary>
		public void Register_GS_C_SYNC_CLAN_SCORE_CHANGE( Handle_GS_C_SYNC_CLAN_SCORE_CHANGE callback )
		{
			m_GS_C_SYNC_CLAN_SCORE_CHANGE = callback;
		}

		public void Unregister_GS_C__Layer()
		{
		}
		/// <summary>
		/// Sets all forty fields to null, whatever put them there. Handlers bound from the global
		/// handler object and handlers set through per-packet Register_ methods are cleared alike.
		/// It does not check which object the fields point to, so it also drops handlers that other
		/// client code registered.
		/// </summary>
		public void Unregister_GS_C_Global_Layer()
		{
			// Each line is a plain assignment of null that cannot fail, so the method never leaves
			// the fields half cleared.
			m_GS_C_SESSION_CLOSE = null;
			m_GS_C_PING = null;
			m_GS_C_START_MATCHING_OTHER = null;
			m_GS_C_STOP_MATCHING_OTHER = null;
			m_GS_C_COMPLETE_MATCHING = null;
			m_GS_C_INCOMING_BE_INVITED_GROUP = null;
			m_GS_C_BE_INVITED_GROUP = null;
			m_GS_C_CHANGED_GROUP_MASTER = null;
			m_GS_C_ENTER_GROUP_MEMBER = null;
			m_GS_C_LEAVE_GROUP_MEMBER = null;
			m_GS_C_WAITROOM_CHANGE_ITEM = null;
			m_GS_C_WAITROOM_PRESET_CHANGE = null;
			m_GS_C_WAITROOM_READY = null;
			m_GS_C_WAITROOM_CANCEL_READY = null;
			m_GS_C_START_INGAME = null;
			m_GS_C_CARDS_RECEIVED = null;
			m_GS_C_NEW_REQUESTING_CARD = null;
			m_GS_C_CLAN_CHAT_MESSAGE = null;
			m_GS_C_APPLY_CLAN_APPLICATION_RESULT = null;
			m_GS_C_SOCIAL_ELO_SCORE_SYNC = null;
			m_GS_C_RECOMMAND_FRIEND_LIST = null;
			m_GS_C_BE_INVITE_FRIEND = null;
			m_GS_C_SYNC_CONNECT_STATE_FRIEND = null;
			m_GS_C_INVITE_ACCEPT_FRIEND = null;
			m_GS_C_SYNC_CHANGE_CLAN_AUTHORITY = null;
			m_GS_C_SYNC_CLAN_CREATE_PUBLIC_GROUP = null;
			m_GS_C_SYNC_FRIEND_CREATE_PUBLIC_GROUP = null;
			m_GS_C_SYNC_CLAN_PUBLIC_GROUP = null;
			m_GS_C_SYNC_FRIEND_PUBLIC_GROUP = null;
			m_GS_C_END_SEASON = null;
			m_GS_C_NEW_SEASON = null;
			m_GS_C_BE_DEPORTED_CLAN = null;
			m_GS_C_SYNC_INVITE_CLAN = null;
			m_GS_C_SYNC_CARD_RECEIVE = null;
			m_GS_C_TAKE_REQUEST_CARD = null;
			m_GS_C_SYNC_CHAT = null;
			m_GS_C_SYNC_WATCH_GAME = null;
			m_GS_C_SYNC_WATCH_GAME_CLOSE = null;
			m_GS_C_SYNC_CHANGE_CLAN_MASTER = null;
			// From here on every Call_ method is a no-op until something registers again. Calling
			// this twice in a row changes nothing the second time.
			m_GS_C_SYNC_CLAN_SCORE_CHANGE = null;
		}
		/// <summary>
		/// Clears only this packet's handler, whether it came from the global handler object or a
		/// per-packet Register_ call. Clearing an already empty field has no effect, and later
		/// session-close packets are then dropped silently.
		/// </summary>
		public void Unregister_GS_C_SESSION_CLOSE()
		{
			m_GS_C_SESSION_CLOSE = null;
		}
		public void Unregister_GS_C_PING()
		{
			m_GS_C_PING = null;
		}
		public void Unregister_GS_C_START_MATCHING_OTHER()
		{
			m_GS_C_START_MATCHING_OTHER = null;
		}
		public void Unregister_GS_C_STOP_MATCHING_OTHER()
		{
			m_GS_C_STOP_MATCHING_OTHER = null;
		}
		public void Unregister_GS_C_COMPLETE_MATCHING()
		{
			m_GS_C_COMPLETE_MATCHING = null;
		}
		public void Unregister_GS_C_INCOMING_BE_INVITED_GROUP()
		{
			m_GS_C_INCOMING_BE_INVITED_GROUP = null;
		}
		public void Unregister_GS_C_BE_INVITED_GROUP()
		{
			m_GS_C_BE_INVITED_GROUP = null;
		}
		public void Unregister_GS_C_CHANGED_GROUP_MASTER()
		{
			m_GS_C_CHANGED_GROUP_MASTER = null;
		}
		public void Unregister_GS_C_ENTER_GROUP_MEMBER()
		{
			m_GS_C_ENTER_GROUP_MEMBER = null;
		}
		public void Unregister_GS_C_LEAVE_GROUP_MEMBER()
		{
			m_GS_C_LEAVE_GROUP_MEMBER = null;
		}
		public void Unregister_GS_C_WAITROOM_CHANGE_ITEM()
		{
			m_GS_C_WAITROOM_CHANGE_ITEM = null;
		}
		public void Unregister_GS_C_WAITROOM_PRESET_CHANGE()
		{
			m_GS_C_WAITROOM_PRESET_CHANGE = null;
		}
		public void Unregister_GS_C_WAITROOM_READY()
		{
			m_GS_C_WAITROOM_READY = null;
		}
		public void Unregister_GS_C_WAITROOM_CANCEL_READY()
		{
			m_GS_C_WAITROOM_CANCEL_READY = null;
		}
		public void Unregister_GS_C_START_INGAME()
		{
			m_GS_C_START_INGAME = null;
		}
		public void Unregister_GS_C_CARDS_RECEIVED()
		{
			m_GS_C_CARDS_RECEIVED = null;
		}
		public void Unregister_GS_C_NEW_REQUESTING_CARD()
		{
			m_GS_C_NEW_REQUESTING_CARD = null;
		}
		public void Unregister_GS_C_CLAN_CHAT_MESSAGE()
		{
			m_GS_C_CLAN_CHAT_MESSAGE = null;
		}
		public void Unregister_GS_C_APPLY_CLAN_APPLICATION_RESULT()
		{
			m_GS_C_APPLY_CLAN_APPLICATION_RESULT = null;
		}
		public void Unregister_GS_C_SOCIAL_ELO_SCORE_SYNC()
		{
			m_GS_C_SOCIAL_ELO_SCORE_SYNC = null;
		}
		public void Unregister_GS_C_RECOMMAND_FRIEND_LIST()
		{
			m_GS_C_RECOMMAND_FRIEND_LIST = null;
		}
		public void Unregister_GS_C_BE_INVITE_FRIEND()
		{
			m_GS_C_BE_INVITE_FRIEND = null;
		}
		public void Unregister_GS_C_SYNC_CONNECT_STATE_FRIEND()
		{
			m_GS_C_SYNC_CONNECT_STATE_FRIEND = null;
		}
		public void Unregister_GS_C_INVITE_ACCEPT_FRIEND()
		{
			m_GS_C_INVITE_ACCEPT_FRIEND = null;
		}
		public void Unregister_GS_C_SYNC_CHANGE_CLAN_AUTHORITY()
		{
			m_GS_C_SYNC_CHANGE_CLAN_AUTHORITY = null;
		}
		public void Unregister_GS_C_SYNC_CLAN_CREATE_PUBLIC_GROUP()
		{
			m_GS_C_SYNC_CLAN_CREATE_PUBLIC_GROUP = null;
		}
		public void Unregister_GS_C_SYNC_FRIEND_CREATE_PUBLIC_GROUP()
		{
			m_GS_C_SYNC_FRIEND_CREATE_PUBLIC_GROUP = null;
		}
		public void Unregister_GS_C_SYNC_CLAN_PUBLIC_GROUP()
		{
			m_GS_C_SYNC_CLAN_PUBLIC_GROUP = null;
		}
		public void Unregister_GS_C_SYNC_FRIEND_PUBLIC_GROUP()
		{
			m_GS_C_SYNC_FRIEND_PUBLIC_GROUP = null;
		}
		public void Unregister_GS_C_END_SEASON()
		{
			m_GS_C_END_SEASON = null;
		}
		public void Unregister_GS_C_NEW_SEASON()
		{
			m_GS_C_NEW_SEASON = null;
		}
		public void Unregister_GS_C_BE_DEPORTED_CLAN()
		{
			m_GS_C_BE_DEPORTED_CLAN = null;
		}
		public void Unregister_GS_C_SYNC_INVITE_CLAN()
		{
			m_GS_C_SYNC_INVITE_CLAN = null;
		}
		public void Unregister_GS_C_SYNC_CARD_RECEIVE()
		{
			m_GS_C_SYNC_CARD_RECEIVE = null;
		}
		public void Unregister_GS_C_TAKE_REQUEST_CARD()
		{
			m_GS_C_TAKE_REQUEST_CARD = null;
		}
		public void Unregister_GS_C_SYNC_CHAT()
		{
			m_GS_C_SYNC_CHAT = null;
		}
		public void Unregister_GS_C_SYNC_WATCH_GAME()
		{
			m_GS_C_SYNC_WATCH_GAME = null;
		}
		public void Unregister_GS_C_SYNC_WATCH_GAME_CLOSE()
		{
			m_GS_C_SYNC_WATCH_GAME_CLOSE = null;
		}
		public void Unregister_GS_C_SYNC_CHANGE_CLAN_MASTER()
		{
			m_GS_C_SYNC_CHANGE_CLAN_MASTER = null;
		}
		/// <summary>
		/// Last per-packet clear. Like the others it leaves the remaining fields untouched, so a
		/// global handler stays bound for every other packet type.
		/// </summary>
		public void Unregister_GS_C_SYNC_CLAN_SCORE_CHANGE()
		{
			m_GS_C_SYNC_CLAN_SCORE_CHANGE = null;
		}

		/// <summary>
		/// Dispatches one packet to its registered handler, or does nothing when the field is null.
		/// Nothing is queued, so a packet that arrives with no handler is not delivered later. The
		/// packet comes in by ref but the delegate takes it by value, so the handler cannot replace
		/// the caller's variable. If the packet type is a struct, the handler works on a copy whose
		/// changes do not reach the caller. Any exception thrown by the handler propagates out of
		/// this method.
		/// </summary>
		public void Call_GS_C_SESSION_CLOSE( ref PKT_GS_C_SESSION_CLOSE pkt )
		{
			// Without this check, invoking a null delegate would throw a NullReferenceException,
			// so a packet arriving with no handler would fail in its caller instead of being
			// ignored.
			if( m_GS_C_SESSION_CLOSE != null )
				m_GS_C_SESSION_CLOSE( pkt );
		}
		/// <summary>
		/// Ping packets take the same path. With no ping handler registered they are ignored here,
		/// and this class sends nothing back on its own.
		/// </summary>
		public void Call_GS_C_PING( ref PKT_GS_C_PING pkt )
		{
			if( m_GS_C_PING != null )
				m_GS_C_PING( pkt );
		}
		public void Call_GS_C_START_MATCHING_OTHER( ref PKT_GS_C_START_MATCHING_OTHER pkt )
		{
			if( m_GS_C_START_MATCHING_OTHER != null )
				m_GS_C_START_MATCHING_OTHER( pkt );
		}
		public void Call_GS_C_STOP_MATCHING_OTHER( ref PKT_GS_C_STOP_MATCHING_OTHER pkt )
		{
			if( m_GS_C_STOP_MATCHING_OTHER != null )
				m_GS_C_STOP_MATCHING_OTHER( pkt );
		}
		public void Call_GS_C_COMPLETE_MATCHING( ref PKT_GS_C_COMPLETE_MATCHING pkt )
		{
			if( m_GS_C_COMPLETE_MATCHING != null )
				m_GS_C_COMPLETE_MATCHING( pkt );
		}
		public void Call_GS_C_INCOMING_BE_INVITED_GROUP( ref PKT_GS_C_INCOMING_BE_INVITED_GROUP pkt )
		{
			if( m_GS_C_INCOMING_BE_INVITED_GROUP != null )
				m_GS_C_INCOMING_BE_INVITED_GROUP( pkt );
		}
		public void Call_GS_C_BE_INVITED_GROUP( ref PKT_GS_C_BE_INVITED_GROUP pkt )
		{
			if( m_GS_C_BE_INVITED_GROUP != null )
				m_GS_C_BE_INVITED_GROUP( pkt );
		}
		public void Call_GS_C_CHANGED_GROUP_MASTER( ref PKT_GS_C_CHANGED_GROUP_MASTER pkt )
		{
			if( m_GS_C_CHANGED_GROUP_MASTER != null )
				m_GS_C_CHANGED_GROUP_MASTER( pkt );
		}
		public void Call_GS_C_ENTER_GROUP_MEMBER( ref PKT_GS_C_ENTER_GROUP_MEMBER pkt )
		{
			if( m_GS_C_ENTER_GROUP_MEMBER != null )
				m_GS_C_ENTER_GROUP_MEMBER( pkt );
		}
		public void Call_GS_C_LEAVE_GROUP_MEMBER( ref PKT_GS_C_LEAVE_GROUP_MEMBER pkt )
		{
			if( m_GS_C_LEAVE_GROUP_MEMBER != null )
				m_GS_C_LEAVE_GROUP_MEMBER( pkt );
		}
		public void Call_GS_C_WAITROOM_CHANGE_ITEM( ref PKT_GS_C_WAITROOM_CHANGE_ITEM pkt )
		{
			if( m_GS_C_WAITROOM_CHANGE_ITEM != null )
				m_GS_C_WAITROOM_CHANGE_ITEM( pkt );
		}
		public void Call_GS_C_WAITROOM_PRESET_CHANGE( ref PKT_GS_C_WAITROOM_PRESET_CHANGE pkt )
		{
			if( m_GS_C_WAITROOM_PRESET_CHANGE != null )
				m_GS_C_WAITROOM_PRESET_CHANGE( pkt );
		}
		public void Call_GS_C_WAITROOM_READY( ref PKT_GS_C_WAITROOM_READY pkt )
		{
			if( m_GS_C_WAITROOM_READY != null )
				m_GS_C_WAITROOM_READY( pkt );
		}
		public void Call_GS_C_WAITROOM_CANCEL_READY( ref PKT_GS_C_WAITROOM_CANCEL_READY pkt )
		{
			if( m_GS_C_WAITROOM_CANCEL_READY != null )
				m_GS_C_WAITROOM_CANCEL_READY( pkt );
		}
		/// <summary>
		/// If the registered delegate combines several targets, they run in the order they were
		/// combined, and each receives the same packet value. An exception in one target stops the
		/// targets after it.
		/// </summary>
		public void Call_GS_C_START_INGAME( ref PKT_GS_C_START_INGAME pkt )
		{
			if( m_GS_C_START_INGAME != null )
				m_GS_C_START_INGAME( pkt );
		}
		public void Call_GS_C_CARDS_RECEIVED( ref PKT_GS_C_CARDS_RECEIVED pkt )
		{
			if( m_GS_C_CARDS_RECEIVED != null )
				m_GS_C_CARDS_RECEIVED( pkt );
		}
		public void Call_GS_C_NEW_REQUESTING_CARD( ref PKT_GS_C_NEW_REQUESTING_CARD pkt )
		{
			if( m_GS_C_NEW_REQUESTING_CARD != null )
				m_GS_C_NEW_REQUESTING_CARD( pkt );
		}
		public void Call_GS_C_CLAN_CHAT_MESSAGE( ref PKT_GS_C_CLAN_CHAT_MESSAGE pkt )
		{
			if( m_GS_C_CLAN_CHAT_MESSAGE != null )
				m_GS_C_CLAN_CHAT_MESSAGE( pkt );
		}
		public void Call_GS_C_APPLY_CLAN_APPLICATION_RESULT( ref PKT_GS_C_APPLY_CLAN_APPLICATION_RESULT pkt )
		{
			if( m_GS_C_APPLY_CLAN_APPLICATION_RESULT != null )
				m_GS_C_APPLY_CLAN_APPLICATION_RESULT( pkt );
		}
		public void Call_GS_C_SOCIAL_ELO_SCORE_SYNC( ref PKT_GS_C_SOCIAL_ELO_SCORE_SYNC pkt )
		{
			if( m_GS_C_SOCIAL_ELO_SCORE_SYNC != null )
				m_GS_C_SOCIAL_ELO_SCORE_SYNC( pkt );
		}
		public void Call_GS_C_RECOMMAND_FRIEND_LIST( ref PKT_GS_C_RECOMMAND_FRIEND_LIST pkt )
		{
			if( m_GS_C_RECOMMAND_FRIEND_LIST != null )
				m_GS_C_RECOMMAND_FRIEND_LIST( pkt );
		}
		public void Call_GS_C_BE_INVITE_FRIEND( ref PKT_GS_C_BE_INVITE_FRIEND pkt )
		{
			if( m_GS_C_BE_INVITE_FRIEND != null )
				m_GS_C_BE_INVITE_FRIEND( pkt );
		}
		public void Call_GS_C_SYNC_CONNECT_STATE_FRIEND( ref PKT_GS_C_SYNC_CONNECT_STATE_FRIEND pkt )
		{
			if( m_GS_C_SYNC_CONNECT_STATE_FRIEND != null )
				m_GS_C_SYNC_CONNECT_STATE_FRIEND( pkt );
		}
		public void Call_GS_C_INVITE_ACCEPT_FRIEND( ref PKT_GS_C_INVITE_ACCEPT_FRIEND pkt )
		{
			if( m_GS_C_INVITE_ACCEPT_FRIEND != null )
				m_GS_C_INVITE_ACCEPT_FRIEND( pkt );
		}
		public void Call_GS_C_SYNC_CHANGE_CLAN_AUTHORITY( ref PKT_GS_C_SYNC_CHANGE_CLAN_AUTHORITY pkt )
		{
			if( m_GS_C_SYNC_CHANGE_CLAN_AUTHORITY != null )
				m_GS_C_SYNC_CHANGE_CLAN_AUTHORITY( pkt );
		}
		public void Call_GS_C_SYNC_CLAN_CREATE_PUBLIC_GROUP( ref PKT_GS_C_SYNC_CLAN_CREATE_PUBLIC_GROUP pkt )
		{
			if( m_GS_C_SYNC_CLAN_CREATE_PUBLIC_GROUP != null )
				m_GS_C_SYNC_CLAN_CREATE_PUBLIC_GROUP( pkt );
		}
		public void Call_GS_C_SYNC_FRIEND_CREATE_PUBLIC_GROUP( ref PKT_GS_C_SYNC_FRIEND_CREATE_PUBLIC_GROUP pkt )
		{
			if( m_GS_C_SYNC_FRIEND_CREATE_PUBLIC_GROUP != null )
				m_GS_C_SYNC_FRIEND_CREATE_PUBLIC_GROUP( pkt );
		}
		public void Call_GS_C_SYNC_CLAN_PUBLIC_GROUP( ref PKT_GS_C_SYNC_CLAN_PUBLIC_GROUP pkt )
		{
			if( m_GS_C_SYNC_CLAN_PUBLIC_GROUP != null )
				m_GS_C_SYNC_CLAN_PUBLIC_GROUP( pkt );
		}
		public void Call_GS_C_SYNC_FRIEND_PUBLIC_GROUP( ref PKT_GS_C_SYNC_FRIEND_PUBLIC_GROUP pkt )
		{
			if( m_GS_C_SYNC_FRIEND_PUBLIC_GROUP != null )
				m_GS_C_SYNC_FRIEND_PUBLIC_GROUP( pkt );
		}
		public void Call_GS_C_END_SEASON( ref PKT_GS_C_END_SEASON pkt )
		{
			if( m_GS_C_END_SEASON != null )
				m_GS_C_END_SEASON( pkt );
		}
		public void Call_GS_C_NEW_SEASON( ref PKT_GS_C_NEW_SEASON pkt )
		{
			if( m_GS_C_NEW_SEASON != null )
				m_GS_C_NEW_SEASON( pkt );
		}
		public void Call_GS_C_BE_DEPORTED_CLAN( ref PKT_GS_C_BE_DEPORTED_CLAN pkt )
		{
			if( m_GS_C_BE_DEPORTED_CLAN != null )
				m_GS_C_BE_DEPORTED_CLAN( pkt );
		}
		public void Call_GS_C_SYNC_INVITE_CLAN( ref PKT_GS_C_SYNC_INVITE_CLAN pkt )
		{
			if( m_GS_C_SYNC_INVITE_CLAN != null )
				m_GS_C_SYNC_INVITE_CLAN( pkt );
		}
		public void Call_GS_C_SYNC_CARD_RECEIVE( ref PKT_GS_C_SYNC_CARD_RECEIVE pkt )
		{
			if( m_GS_C_SYNC_CARD_RECEIVE != null )
				m_GS_C_SYNC_CARD_RECEIVE( pkt );
		}
		public void Call_GS_C_TAKE_REQUEST_CARD( ref PKT_GS_C_TAKE_REQUEST_CARD pkt )
		{
			if( m_GS_C_TAKE_REQUEST_CARD != null )
				m_GS_C_TAKE_REQUEST_CARD( pkt );
		}
		public void Call_GS_C_SYNC_CHAT( ref PKT_GS_C_SYNC_CHAT pkt )
		{
			if( m_GS_C_SYNC_CHAT != null )
				m_GS_C_SYNC_CHAT( pkt );
		}
		public void Call_GS_C_SYNC_WATCH_GAME( ref PKT_GS_C_SYNC_WATCH_GAME pkt )
		{
			if( m_GS_C_SYNC_WATCH_GAME != null )
				m_GS_C_SYNC_WATCH_GAME( pkt );
		}
		public void Call_GS_C_SYNC_WATCH_GAME_CLOSE( ref PKT_GS_C_SYNC_WATCH_GAME_CLOSE pkt )
		{
			if( m_GS_C_SYNC_WATCH_GAME_CLOSE != null )
				m_GS_C_SYNC_WATCH_GAME_CLOSE( pkt );
		}
		public void Call_GS_C_SYNC_CHANGE_CLAN_MASTER( ref PKT_GS_C_SYNC_CHANGE_CLAN_MASTER pkt )
		{
			if( m_GS_C_SYNC_CHANGE_CLAN_MASTER != null )
				m_GS_C_SYNC_CHANGE_CLAN_MASTER( pkt );
		}
		/// <summary>
		/// Last of the forty dispatchers. None of them returns a result, so a caller cannot tell
		/// whether a handler was present or whether it ran.
		/// </summary>
		public void Call_GS_C_SYNC_CLAN_SCORE_CHANGE( ref PKT_GS_C_SYNC_CLAN_SCORE_CHANGE pkt )
		{
			if( m_GS_C_SYNC_CLAN_SCORE_CHANGE != null )
				m_GS_C_SYNC_CLAN_SCORE_CHANGE( pkt );
		}

		/// <summary>
		/// Each delegate type takes exactly one packet of its own type by value and returns
		/// nothing. Separate types per packet let the compiler reject a handler wired to the wrong
		/// packet. The handler object's methods must match these signatures for
		/// Register_GS_C_Global_Layer to compile.
		/// </summary>
		public delegate void Handle_GS_C_SESSION_CLOSE( PKT_GS_C_SESSION_CLOSE pkt );
		public delegate void Handle_GS_C_PING( PKT_GS_C_PING pkt );
		public delegate void Handle_GS_C_START_MATCHING_OTHER( PKT_GS_C_START_MATCHING_OTHER pkt );
		public delegate void Handle_GS_C_STOP_MATCHING_OTHER( PKT_GS_C_STOP_MATCHING_OTHER pkt );
		public delegate void Handle_GS_C_COMPLETE_MATCHING( PKT_GS_C_COMPLETE_MATCHING pkt );
		public delegate void Handle_GS_C_INCOMING_BE_INVITED_GROUP( PKT_GS_C_INCOMING_BE_INVITED_GROUP pkt );
		public delegate void Handle_GS_C_BE_INVITED_GROUP( PKT_GS_C_BE_INVITED_GROUP pkt );
		public delegate void Handle_GS_C_CHANGED_GROUP_MASTER( PKT_GS_C_CHANGED_GROUP_MASTER pkt );
		public delegate void Handle_GS_C_ENTER_GROUP_MEMBER( PKT_GS_C_ENTER_GROUP_MEMBER pkt );
		public delegate void Handle_GS_C_LEAVE_GROUP_MEMBER( PKT_GS_C_LEAVE_GROUP_MEMBER pkt );
		public delegate void Handle_GS_C_WAITROOM_CHANGE_ITEM( PKT_GS_C_WAITROOM_CHANGE_ITEM pkt );
		public delegate void Handle_GS_C_WAITROOM_PRESET_CHANGE( PKT_GS_C_WAITROOM_PRESET_CHANGE pkt );
		public delegate void Handle_GS_C_WAITROOM_READY( PKT_GS_C_WAITROOM_READY pkt );
		public delegate void Handle_GS_C_WAITROOM_CANCEL_READY( PKT_GS_C_WAITROOM_CANCEL_READY pkt );
		public delegate void Handle_GS_C_START_INGAME( PKT_GS_C_START_INGAME pkt );
		public delegate void Handle_GS_C_CARDS_RECEIVED( PKT_GS_C_CARDS_RECEIVED pkt );
		public delegate void Handle_GS_C_NEW_REQUESTING_CARD( PKT_GS_C_NEW_REQUESTING_CARD pkt );
		public delegate void Handle_GS_C_CLAN_CHAT_MESSAGE( PKT_GS_C_CLAN_CHAT_MESSAGE pkt );
		public delegate void Handle_GS_C_APPLY_CLAN_APPLICATION_RESULT( PKT_GS_C_APPLY_CLAN_APPLICATION_RESULT pkt );
		public delegate void Handle_GS_C_SOCIAL_ELO_SCORE_SYNC( PKT_GS_C_SOCIAL_ELO_SCORE_SYNC pkt );
		public delegate void Handle_GS_C_RECOMMAND_FRIEND_LIST( PKT_GS_C_RECOMMAND_FRIEND_LIST pkt );
		public delegate void Handle_GS_C_BE_INVITE_FRIEND( PKT_GS_C_BE_INVITE_FRIEND pkt );
		public delegate void Handle_GS_C_SYNC_CONNECT_STATE_FRIEND( PKT_GS_C_SYNC_CONNECT_STATE_FRIEND pkt );
		public delegate void Handle_GS_C_INVITE_ACCEPT_FRIEND( PKT_GS_C_INVITE_ACCEPT_FRIEND pkt );
		public delegate void Handle_GS_C_SYNC_CHANGE_CLAN_AUTHORITY( PKT_GS_C_SYNC_CHANGE_CLAN_AUTHORITY pkt );
		public delegate void Handle_GS_C_SYNC_CLAN_CREATE_PUBLIC_GROUP( PKT_GS_C_SYNC_CLAN_CREATE_PUBLIC_GROUP pkt );
		public delegate void Handle_GS_C_SYNC_FRIEND_CREATE_PUBLIC_GROUP( PKT_GS_C_SYNC_FRIEND_CREATE_PUBLIC_GROUP pkt );
		public delegate void Handle_GS_C_SYNC_CLAN_PUBLIC_GROUP( PKT_GS_C_SYNC_CLAN_PUBLIC_GROUP pkt );
		public delegate void Handle_GS_C_SYNC_FRIEND_PUBLIC_GROUP( PKT_GS_C_SYNC_FRIEND_PUBLIC_GROUP pkt );
		public delegate void Handle_GS_C_END_SEASON( PKT_GS_C_END_SEASON pkt );
		public delegate void Handle_GS_C_NEW_SEASON( PKT_GS_C_NEW_SEASON pkt );
		public delegate void Handle_GS_C_BE_DEPORTED_CLAN( PKT_GS_C_BE_DEPORTED_CLAN pkt );
		public delegate void Handle_GS_C_SYNC_INVITE_CLAN( PKT_GS_C_SYNC_INVITE_CLAN pkt );
		public delegate void Handle_GS_C_SYNC_CARD_RECEIVE( PKT_GS_C_SYNC_CARD_RECEIVE pkt );
		public delegate void Handle_GS_C_TAKE_REQUEST_CARD( PKT_GS_C_TAKE_REQUEST_CARD pkt );
		public delegate void Handle_GS_C_SYNC_CHAT( PKT_GS_C_SYNC_CHAT pkt );
		public delegate void Handle_GS_C_SYNC_WATCH_GAME( PKT_GS_C_SYNC_WATCH_GAME pkt );
		public delegate void Handle_GS_C_SYNC_WATCH_GAME_CLOSE( PKT_GS_C_SYNC_WATCH_GAME_CLOSE pkt );
		public delegate void Handle_GS_C_SYNC_CHANGE_CLAN_MASTER( PKT_GS_C_SYNC_CHANGE_CLAN_MASTER pkt );
		/// <summary>
		/// Last delegate type. Because these are nested declarations, client code names them
		/// through the class, for example GS_C_CallbackManager.Handle_GS_C_SYNC_CLAN_SCORE_CHANGE,
		/// when declaring one explicitly. A method group with the matching signature can also be
		/// passed straight to the per-packet Register_ method.
		/// </summary>
		public delegate void Handle_GS_C_SYNC_CLAN_SCORE_CHANGE( PKT_GS_C_SYNC_CLAN_SCORE_CHANGE pkt );
	}
}
