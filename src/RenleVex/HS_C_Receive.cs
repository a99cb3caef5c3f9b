/*
 * Routes incoming packets of the HS_C protocol set to game code. A caller passes a protocol number
 * and a PacketReader to HS_C_Receive.Invoke, which first checks the number with IsExist and
 * returns false for anything outside the known set. For a known number, Invoke calls the matching
 * private Deserialize method. That method builds the packet object from the reader, hands it to
 * the global packet logger when one is set, and then passes it to one handler method of the
 * HS_C_ReceiveHandle given to the constructor. Protocol numbers, handler methods, IsExist cases,
 * Invoke cases and Deserialize methods correspond one to one, 50 of each, and the receiver and
 * owning session fixed at construction are the only state the class keeps.
 */
namespace RenleVex
{
    /// <summary>
    /// Callback surface implemented by game code. HS_C_Receive calls exactly one of these methods
    /// for each recognized packet, synchronously on the thread that called Invoke, and only after
    /// the packet has been fully built from the reader. Each method takes its own packet type, so
    /// an implementor must supply all 50 methods, including those for packets it ignores.
    /// </summary>
    public interface HS_C_ReceiveHandle 
    {
		/// <summary>
		/// HS_C_Receive does nothing for SESSION_CLOSE beyond building and logging the packet, so
		/// any teardown of the session has to happen in this handler or in code it calls.
		/// </summary>
		void Handle_HS_C_SESSION_CLOSE(PKT_HS_C_SESSION_CLOSE msg);
		/// <summary>
		/// The dispatcher sends no reply to PING; any answer or timing work belongs entirely to the
		/// implementor of this method.
		/// </summary>
		void Handle_HS_C_PING(PKT_HS_C_PING msg);
		void Handle_HS_C_DEVELOP_CHEAT_CHANGE_ITEM(PKT_HS_C_DEVELOP_CHEAT_CHANGE_ITEM msg);
		void Handle_HS_C_JOIN_ROOM_ACTOR_INFO(PKT_HS_C_JOIN_ROOM_ACTOR_INFO msg);
		void Handle_HS_C_LEAVE_ROOM(PKT_HS_C_LEAVE_ROOM msg);
		void Handle_HS_C_ROOMSTATE(PKT_HS_C_ROOMSTATE msg);
		void Handle_HS_C_RESPAWN_LIST(PKT_HS_C_RESPAWN_LIST msg);
		void Handle_HS_C_RESPAWN(PKT_HS_C_RESPAWN msg);
		void Handle_HS_C_START_BATTLE(PKT_HS_C_START_BATTLE msg);
		void Handle_HS_C_MOVE_LIST(PKT_HS_C_MOVE_LIST msg);
		void Handle_HS_C_MOVE(PKT_HS_C_MOVE msg);
		void Handle_HS_C_FIX_MOVE(PKT_HS_C_FIX_MOVE msg);
		void Handle_HS_C_MOTION(PKT_HS_C_MOTION msg);
		void Handle_HS_C_SHOT(PKT_HS_C_SHOT msg);
		void Handle_HS_C_DAMAGE(PKT_HS_C_DAMAGE msg);
		void Handle_HS_C_GAME_SCORE(PKT_HS_C_GAME_SCORE msg);
		void Handle_HS_C_OCCUPYING_STATE(PKT_HS_C_OCCUPYING_STATE msg);
		void Handle_HS_C_INGAME_RESULT(PKT_HS_C_INGAME_RESULT msg);
		void Handle_HS_C_CAST_ACTION(PKT_HS_C_CAST_ACTION msg);
		void Handle_HS_C_CANCEL_ACTION(PKT_HS_C_CANCEL_ACTION msg);
		void Handle_HS_C_USE_ACTION(PKT_HS_C_USE_ACTION msg);
		void Handle_HS_C_EXECUTE_COMMAND(PKT_HS_C_EXECUTE_COMMAND msg);
		void Handle_HS_C_FINISH_ACTION(PKT_HS_C_FINISH_ACTION msg);
		void Handle_HS_C_SPAWN_BUFF(PKT_HS_C_SPAWN_BUFF msg);
		void Handle_HS_C_EXECUTE_BUFF(PKT_HS_C_EXECUTE_BUFF msg);
		void Handle_HS_C_DESPAWN_BUFF(PKT_HS_C_DESPAWN_BUFF msg);
		void Handle_HS_C_SPAWN_OBJECT(PKT_HS_C_SPAWN_OBJECT msg);
		void Handle_HS_C_DESPAWN_OBJECT(PKT_HS_C_DESPAWN_OBJECT msg);
		void Handle_HS_C_MEDAL_SCORE(PKT_HS_C_MEDAL_SCORE msg);
		void Handle_HS_C_MEDAL_RANK(PKT_HS_C_MEDAL_RANK msg);
		void Handle_HS_C_HEAL(PKT_HS_C_HEAL msg);
		void Handle_HS_C_PICK_MAPOBJECT(PKT_HS_C_PICK_MAPOBJECT msg);
		void Handle_HS_C_SYNC_GEAR(PKT_HS_C_SYNC_GEAR msg);
		void Handle_HS_C_RESURRECT_ACTOR(PKT_HS_C_RESURRECT_ACTOR msg);
		void Handle_HS_C_SYNC_LIST(PKT_HS_C_SYNC_LIST msg);
		void Handle_HS_C_SYNC_CHAT(PKT_HS_C_SYNC_CHAT msg);
		void Handle_HS_C_OVERTIME_TDM_KILL_STATE(PKT_HS_C_OVERTIME_TDM_KILL_STATE msg);
		void Handle_HS_C_TAKE_RANDOM_GEAR(PKT_HS_C_TAKE_RANDOM_GEAR msg);
		void Handle_HS_C_SYNC_GAME_EXTRA_TIME(PKT_HS_C_SYNC_GAME_EXTRA_TIME msg);
		void Handle_HS_C_SYNC_FLAG_STATE_CHANGE(PKT_HS_C_SYNC_FLAG_STATE_CHANGE msg);
		void Handle_HS_C_SYNC_CHANGE_PRESET(PKT_HS_C_SYNC_CHANGE_PRESET msg);
		void Handle_HS_C_CHANGE_PLAYER_ITEM(PKT_HS_C_CHANGE_PLAYER_ITEM msg);
		void Handle_HS_C_GAME_RESULT(PKT_HS_C_GAME_RESULT msg);
		void Handle_HS_C_SYNC_AI_CONTROL_HOST(PKT_HS_C_SYNC_AI_CONTROL_HOST msg);
		void Handle_HS_C_ACTIVE_OBJECT(PKT_HS_C_ACTIVE_OBJECT msg);
		void Handle_HS_C_OBJECT_TARGET(PKT_HS_C_OBJECT_TARGET msg);
		void Handle_HS_C_COOLTIME_CHANGE(PKT_HS_C_COOLTIME_CHANGE msg);
		void Handle_HS_C_MAP_OBJECT_STATE_CHANGE(PKT_HS_C_MAP_OBJECT_STATE_CHANGE msg);
		void Handle_HS_C_SYNC_SCORE(PKT_HS_C_SYNC_SCORE msg);
		void Handle_HS_C_SYNC_ACTION_STACK_CHANGE(PKT_HS_C_SYNC_ACTION_STACK_CHANGE msg);
    }

    /// <summary>
    /// Holds no mutable state of its own beyond the two constructor arguments, and no member
    /// reassigns them. One instance therefore always forwards to the same receiver, and each Invoke
    /// call is independent of the calls before it.
    /// </summary>
    public class HS_C_Receive 
    {
		/// <summary>
		/// Used only to label log entries. It is dereferenced only when TalnoLia.Global.PacketLogger
		/// is non-null, so a null owner goes unnoticed until logging is switched on.
		/// </summary>
		private TalnoLia.SessionObject m_owner                    = null;
		/// <summary>
		/// Dereferenced for every recognized packet with no null check. A null receiver therefore
		/// surfaces as a NullReferenceException out of Invoke only when the first known packet
		/// arrives, after that packet has already been read and logged.
		/// </summary>
		private HS_C_ReceiveHandle m_receiver                   = null;

		/// <summary>
		/// Both arguments are stored as given and nothing is validated. The receiver cannot be
		/// swapped later, so routing packets to a different handler needs a new HS_C_Receive.
		/// </summary>
		public HS_C_Receive( HS_C_ReceiveHandle receiver, TalnoLia.SessionObject owner )
		{
			m_receiver	= receiver;
			m_owner 	= owner;
		}

		/// <summary>
		/// Pure membership test on the protocol number: it reads no packet data and has no side
		/// effects. Callers can use it to decide whether this dispatcher should get a packet before
		/// touching the reader.
		/// </summary>
		public bool IsExist(ushort protocol)
		{
			switch( protocol )
			{
				// Each label is an enum member cast to ushort. C# rejects duplicate case labels at
				// compile time, so two HS_C members sharing one numeric value would stop this file
				// from compiling rather than one silently shadowing the other.
				case (ushort)PROTOCOL.HS_C.SESSION_CLOSE: return true;
				case (ushort)PROTOCOL.HS_C.PING: return true;
				case (ushort)PROTOCOL.HS_C.DEVELOP_CHEAT_CHANGE_ITEM: return true;
				case (ushort)PROTOCOL.HS_C.JOIN_ROOM_ACTOR_INFO: return true;
				case (ushort)PROTOCOL.HS_C.LEAVE_ROOM: return true;
				case (ushort)PROTOCOL.HS_C.ROOMSTATE: return true;
				case (ushort)PROTOCOL.HS_C.RESPAWN_LIST: return true;
				case (ushort)PROTOCOL.HS_C.RESPAWN: return true;
				case (ushort)PROTOCOL.HS_C.START_BATTLE: return true;
				case (ushort)PROTOCOL.HS_C.MOVE_LIST: return true;
				case (ushort)PROTOCOL.HS_C.MOVE: return true;
				case (ushort)PROTOCOL.HS_C.FIX_MOVE: return true;
				case (ushort)PROTOCOL.HS_C.MOTION: return true;
				case (ushort)PROTOCOL.HS_C.SHOT: return true;
				case (ushort)PROTOCOL.HS_C.DAMAGE: return true;
				case (ushort)PROTOCOL.HS_C.GAME_SCORE: return true;
				case (ushort)PROTOCOL.HS_C.OCCUPYING_STATE: return true;
				case (ushort)PROTOCOL.HS_C.INGAME_RESULT: return true;
				case (ushort)PROTOCOL.HS_C.CAST_ACTION: return true;
				case (ushort)PROTOCOL.HS_C.CANCEL_ACTION: return true;
				case (ushort)PROTOCOL.HS_C.USE_ACTION: return true;
				case (ushort)PROTOCOL.HS_C.EXECUTE_COMMAND: return true;
				case (ushort)PROTOCOL.HS_C.FINISH_ACTION: return true;
				case (ushort)PROTOCOL.HS_C.SPAWN_BUFF: return true;
				case (ushort)PROTOCOL.HS_C.EXECUTE_BUFF: return true;
				case (ushort)PROTOCOL.HS_C.DESPAWN_BUFF: return true;
				case (ushort)PROTOCOL.HS_C.SPAWN_OBJECT: return true;
				case (ushort)PROTOCOL.HS_C.DESPAWN_OBJECT: return true;
				case (ushort)PROTOCOL.HS_C.MEDAL_SCORE: return true;
				case (ushort)PROTOCOL.HS_C.MEDAL_RANK: return true;
				case (ushort)PROTOCOL.HS_C.HEAL: return true;
				case (ushort)PROTOCOL.HS_C.PICK_MAPOBJECT: return true;
				case (ushort)PROTOCOL.HS_C.SYNC_GEAR: return true;
				case (ushort)PROTOCOL.HS_C.RESURRECT_ACTOR: return true;
				case (ushort)PROTOCOL.HS_C.SYNC_LIST: return true;
				case (ushort)PROTOCOL.HS_C.SYNC_CHAT: return true;
				case (ushort)PROTOCOL.HS_C.OVERTIME_TDM_KILL_STATE: return true;
				case (ushort)PROTOCOL.HS_C.TAKE_RANDOM_GEAR: return true;
				case (ushort)PROTOCOL.HS_C.SYNC_GAME_EXTRA_TIME: return true;
				case (ushort)PROTOCOL.HS_C.SYNC_FLAG_STATE_CHANGE: return true;
				case (ushort)PROTOCOL.HS_C.SYNC_CHANGE_PRESET: return true;
				case (ushort)PROTOCOL.HS_C.CHANGE_PLAYER_ITEM: return true;
				case (ushort)PROTOCOL.HS_C.GAME_RESULT: return true;
				case (ushort)PROTOCOL.HS_C.SYNC_AI_CONTROL_HOST: return true;
				case (ushort)PROTOCOL.HS_C.ACTIVE_OBJECT: return true;
				case (ushort)PROTOCOL.HS_C.OBJECT_TARGET: return true;
				case (ushort)PROTOCOL.HS_C.COOLTIME_CHANGE: return true;
				case (ushort)PROTOCOL.HS_C.MAP_OBJECT_STATE_CHANGE: return true;
				case (ushort)PROTOCOL.HS_C.SYNC_SCORE: return true;
				case (ushort)PROTOCOL.HS_C.SYNC_ACTION_STACK_CHANGE: return true;
			}
			// Any number not listed above, zero included, is reported as unknown.
			return false;
		}

		/// <summary>
		/// Entry point for one received packet. It returns false without reading anything when the
		/// number is not an HS_C protocol, and true once the matching handler has returned. True
		/// therefore means recognized and dispatched, not that the handler succeeded. Exceptions
		/// from packet construction, the logger or the handler are not caught and propagate to the
		/// caller.
		/// </summary>
		public bool Invoke( ushort protocol, TalnoLia.PacketReader pr )
		{
			// This check repeats the switch below, so the two lists must stay identical. Adding a
			// protocol takes four edits: an interface method, a case in each switch and a
			// Deserialize method.
			if( !IsExist( protocol ) )
				return false;
			switch(protocol)
			{
				// The reader is passed on unread; all parsing of the payload happens inside the
				// packet constructor called by the Deserialize method.
				case (ushort)PROTOCOL.HS_C.SESSION_CLOSE: 
					Deserialize_HS_C_SESSION_CLOSE( protocol, pr );
					return true;
				// Example: a protocol equal to (ushort)PROTOCOL.HS_C.PING passes IsExist and lands
				// here. Deserialize_HS_C_PING builds a PKT_HS_C_PING, logs it if a logger is set,
				// and calls Handle_HS_C_PING, and then Invoke returns true.
				case (ushort)PROTOCOL.HS_C.PING: 
					Deserialize_HS_C_PING( protocol, pr );
					return true;
				case (ushort)PROTOCOL.HS_C.DEVELOP_CHEAT_CHANGE_ITEM: 
					Deserialize_HS_C_DEVELOP_CHEAT_CHANGE_ITEM( protocol, pr );
					return true;
				case (ushort)PROTOCOL.HS_C.JOIN_ROOM_ACTOR_INFO: 
					Deserialize_HS_C_JOIN_ROOM_ACTOR_INFO( protocol, pr );
					return true;
				case (ushort)PROTOCOL.HS_C.LEAVE_ROOM: 
					Deserialize_HS_C_LEAVE_ROOM( protocol, pr );
					return true;
				case (ushort)PROTOCOL.HS_C.ROOMSTATE: 
					Deserialize_HS_C_ROOMSTATE( protocol, pr );
					return true;
				case (ushort)PROTOCOL.HS_C.RESPAWN_LIST: 
					Deserialize_HS_C_RESPAWN_LIST( protocol, pr );
					return true;
				case (ushort)PROTOCOL.HS_C.RESPAWN: 
					Deserialize_HS_C_RESPAWN( protocol, pr );
					return true;
				case (ushort)PROTOCOL.HS_C.START_BATTLE: 
					Deserialize_HS_C_START_BATTLE( protocol, pr );
					return true;
				case (ushort)PROTOCOL.HS_C.MOVE_LIST: 
					Deserialize_HS_C_MOVE_LIST( protocol, pr );
					return true;
				case (ushort)PROTOCOL.HS_C.MOVE: 
					Deserialize_HS_C_MOVE( protocol, pr );
					return true;
				case (ushort)PROTOCOL.HS_C.FIX_MOVE: 
					Deserialize_HS_C_FIX_MOVE( protocol, pr );
					return true;
				case (ushort)PROTOCOL.HS_C.MOTION: 
					Deserialize_HS_C_MOTION( protocol, pr );
					return true;
				case (ushort)PROTOCOL.HS_C.SHOT: 
					Deserialize_HS_C_SHOT( protocol, pr );
					return true;
				case (ushort)PROTOCOL.HS_C.DAMAGE: 
					Deserialize_HS_C_DAMAGE( protocol, pr );
					return true;
				case (ushort)PROTOCOL.HS_C.GAME_SCORE: 
					Deserialize_HS_C_GAME_SCORE( protocol, pr );
					return true;
				case (ushort)PROTOCOL.HS_C.OCCUPYING_STATE: 
					Deserialize_HS_C_OCCUPYING_STATE( protocol, pr );
					return true;
				case (ushort)PROTOCOL.HS_C.INGAME_RESULT: 
					Deserialize_HS_C_INGAME_RESULT( protocol, pr );
					return true;
				case (ushort)PROTOCOL.HS_C.CAST_ACTION: 
					Deserialize_HS_C_CAST_ACTION( protocol, pr );
					return true;
				case (ushort)PROTOCOL.HS_C.CANCEL_ACTION: 
					Deserialize_HS_C_CANCEL_ACTION( protocol, pr );
					return true;
				case (ushort)PROTOCOL.HS_C.USE_ACTION: 
					Deserialize_HS_C_USE_ACTION( protocol, pr );
					return true;
				case (ushort)PROTOCOL.HS_C.EXECUTE_COMMAND: 
					Deserialize_HS_C_EXECUTE_COMMAND( protocol, pr );
					return true;
				case (ushort)PROTOCOL.HS_C.FINISH_ACTION: 
					Deserialize_HS_C_FINISH_ACTION( protocol, pr );
					return true;
				case (ushort)PROTOCOL.HS_C.SPAWN_BUFF: 
					Deserialize_HS_C_SPAWN_BUFF( protocol, pr );
					return true;
				case (ushort)PROTOCOL.HS_C.EXECUTE_BUFF: 
					Deserialize_HS_C_EXECUTE_BUFF( protocol, pr );
					return true;
				case (ushort)PROTOCOL.HS_C.DESPAWN_BUFF: 
					Deserialize_HS_C_DESPAWN_BUFF( protocol, pr );
					return true;
				case (ushort)PROTOCOL.HS_C.SPAWN_OBJECT: 
					Deserialize_HS_C_SPAWN_OBJECT( protocol, pr );
					return true;
				case (ushort)PROTOCOL.HS_C.DESPAWN_OBJECT: 
					Deserialize_HS_C_DESPAWN_OBJECT( protocol, pr );
					return true;
				case (ushort)PROTOCOL.HS_C.MEDAL_SCORE: 
					Deserialize_HS_C_MEDAL_SCORE( protocol, pr );
					return true;
				case (ushort)PROTOCOL.HS_C.MEDAL_RANK: 
					Deserialize_HS_C_MEDAL_RANK( protocol, pr );
					return true;
				case (ushort)PROTOCOL.HS_C.HEAL: 
					Deserialize_HS_C_HEAL( protocol, pr );
					return true;
				case (ushort)PROTOCOL.HS_C.PICK_MAPOBJECT: 
					Deserialize_HS_C_PICK_MAPOBJECT( protocol, pr );
					return true;
				case (ushort)PROTOCOL.HS_C.SYNC_GEAR: 
					Deserialize_HS_C_SYNC_GEAR( protocol, pr );
					return true;
				case (ushort)PROTOCOL.HS_C.RESURRECT_ACTOR: 
					Deserialize_HS_C_RESURRECT_ACTOR( protocol, pr );
					return true;
				case (ushort)PROTOCOL.HS_C.SYNC_LIST: 
					Deserialize_HS_C_SYNC_LIST( protocol, pr );
					return true;
				case (ushort)PROTOCOL.HS_C.SYNC_CHAT: 
					Deserialize_HS_C_SYNC_CHAT( protocol, pr );
					return true;
				case (ushort)PROTOCOL.HS_C.OVERTIME_TDM_KILL_STATE: 
					Deserialize_HS_C_OVERTIME_TDM_KILL_STATE( protocol, pr );
					return true;
				case (ushort)PROTOCOL.HS_C.TAKE_RANDOM_GEAR: 
					Deserialize_HS_C_TAKE_RANDOM_GEAR( protocol, pr );
					return true;
				case (ushort)PROTOCOL.HS_C.SYNC_GAME_EXTRA_TIME: 
					Deserialize_HS_C_SYNC_GAME_EXTRA_TIME( protocol, pr );
					return true;
				case (ushort)PROTOCOL.HS_C.SYNC_FLAG_STATE_CHANGE: 
					Deserialize_HS_C_SYNC_FLAG_STATE_CHANGE( protocol, pr );
					return true;
				case (ushort)PROTOCOL.HS_C.SYNC_CHANGE_PRESET: 
					Deserialize_HS_C_SYNC_CHANGE_PRESET( protocol, pr );
					return true;
				case (ushort)PROTOCOL.HS_C.CHANGE_PLAYER_ITEM: 
					Deserialize_HS_C_CHANGE_PLAYER_ITEM( protocol, pr );
					return true;
				case (ushort)PROTOCOL.HS_C.GAME_RESULT: 
					Deserialize_HS_C_GAME_RESULT( protocol, pr );
					return true;
				case (ushort)PROTOCOL.HS_C.SYNC_AI_CONTROL_HOST: 
					Deserialize_HS_C_SYNC_AI_CONTROL_HOST( protocol, pr );
					return true;
				case (ushort)PROTOCOL.HS_C.ACTIVE_OBJECT: 
					Deserialize_HS_C_ACTIVE_OBJECT( protocol, pr );
					return true;
				case (ushort)PROTOCOL.HS_C.OBJECT_TARGET: 
					Deserialize_HS_C_OBJECT_TARGET( protocol, pr );
					return true;
				case (ushort)PROTOCOL.HS_C.COOLTIME_CHANGE: 
					Deserialize_HS_C_COOLTIME_CHANGE( protocol, pr );
					return true;
				case (ushort)PROTOCOL.HS_C.MAP_OBJECT_STATE_CHANGE: 
					Deserialize_HS_C_MAP_OBJECT_STATE_CHANGE( protocol, pr );
					return true;
				case (ushort)PROTOCOL.HS_C.SYNC_SCORE: 
					Deserialize_HS_C_SYNC_SCORE( protocol, pr );
					return true;
				case (ushort)PROTOCOL.HS_C.SYNC_ACTION_STACK_CHANGE: 
					Deserialize_HS_C_SYNC_ACTION_STACK_CHANGE( protocol, pr );
					return true;
			}
			// Reached only if IsExist accepts a number that this switch lacks; the packet is then
			// reported as unhandled even though IsExist called it known.
			return false;
		}

		/// <summary>
		/// Every Deserialize method follows the same three steps in this order: build the packet,
		/// log it, then hand it to the receiver. Logging before the handler means a packet whose
		/// handler throws is still in the log. Building first means a packet that fails to parse
		/// reaches neither the logger nor the handler.
		/// </summary>
		private void Deserialize_HS_C_SESSION_CLOSE( ushort protocol, TalnoLia.PacketReader reader )
		{
			// The constructor receives the reader by ref, so it may advance or replace this
			// method's reader variable. A replacement does not reach Invoke's pr, which was passed
			// by value. If the constructor throws on malformed data, the exception leaves Invoke
			// with nothing logged or handled. Nothing here checks that the whole payload was
			// consumed.
			PKT_HS_C_SESSION_CLOSE pkt = new PKT_HS_C_SESSION_CLOSE( ref reader );

			// The logger is read again for every packet, so setting or clearing
			// TalnoLia.Global.PacketLogger takes effect from the next packet.
			// m_owner.ConvertProtocol is called only inside this branch, so its cost is paid only
			// while logging is on.
			if(TalnoLia.Global.PacketLogger != null)
				TalnoLia.Global.PacketLogger.Receive( m_owner, protocol, m_owner.ConvertProtocol(protocol), pkt );

			// The packet is a local variable, and this class keeps no reference to it once the
			// handler returns.
			m_receiver.Handle_HS_C_SESSION_CLOSE( pkt );
		}

		private void Deserialize_HS_C_PING( ushort protocol, TalnoLia.PacketReader reader )
		{
			PKT_HS_C_PING pkt = new PKT_HS_C_PING( ref reader );

			// Receive gets the session itself, the raw protocol number exactly as it reached
			// Invoke, m_owner's converted form of that number, and the already-built packet.
			if(TalnoLia.Global.PacketLogger != null)
				TalnoLia.Global.PacketLogger.Receive( m_owner, protocol, m_owner.ConvertProtocol(protocol), pkt );

			// A handler's exception is not caught here and passes through Invoke to its caller; by
			// then the packet has already been logged.
			m_receiver.Handle_HS_C_PING( pkt );
		}

		private void Deserialize_HS_C_DEVELOP_CHEAT_CHANGE_ITEM( ushort protocol, TalnoLia.PacketReader reader )
		{
			PKT_HS_C_DEVELOP_CHEAT_CHANGE_ITEM pkt = new PKT_HS_C_DEVELOP_CHEAT_CHANGE_ITEM( ref reader );

			if(TalnoLia.Global.PacketLogger != null)
				TalnoLia.Global.PacketLogger.Receive( m_owner, protocol, m_owner.ConvertProtocol(protocol), pkt );

			// Each handler takes its own packet type, so the compiler rejects passing one
			// protocol's packet to another protocol's handler unless the two packet types convert.
			m_receiver.Handle_HS_C_DEVELOP_CHEAT_CHANGE_ITEM( pkt );
		}

		private void Deserialize_HS_C_JOIN_ROOM_ACTOR_INFO( ushort protocol, TalnoLia.PacketReader reader )
		{
			PKT_HS_C_JOIN_ROOM_ACTOR_INFO pkt = new PKT_HS_C_JOIN_ROOM_ACTOR_INFO( ref reader );

			if(TalnoLia.Global.PacketLogger != null)
				TalnoLia.Global.PacketLogger.Receive( m_owner, protocol, m_owner.ConvertProtocol(protocol), pkt );

			m_receiver.Handle_HS_C_JOIN_ROOM_ACTOR_INFO( pkt );
		}

		private void Deserialize_HS_C_LEAVE_ROOM( ushort protocol, TalnoLia.PacketReader reader )
		{
			PKT_HS_C_LEAVE_ROOM pkt = new PKT_HS_C_LEAVE_ROOM( ref reader );

			if(TalnoLia.Global.PacketLogger != null)
				TalnoLia.Global.PacketLogger.Receive( m_owner, protocol, m_owner.ConvertProtocol(protocol), pkt );

			m_receiver.Handle_HS_C_LEAVE_ROOM( pkt );
		}

		private void Deserialize_HS_C_ROOMSTATE( ushort protocol, TalnoLia.PacketReader reader )
		{
			PKT_HS_C_ROOMSTATE pkt = new PKT_HS_C_ROOMSTATE( ref reader );

			if(TalnoLia.Global.PacketLogger != null)
				TalnoLia.Global.PacketLogger.Receive( m_owner, protocol, m_owner.ConvertProtocol(protocol), pkt );

			m_receiver.Handle_HS_C_ROOMSTATE( pkt );
		}

		private void Deserialize_HS_C_RESPAWN_LIST( ushort protocol, TalnoLia.PacketReader reader )
		{
			PKT_HS_C_RESPAWN_LIST pkt = new PKT_HS_C_RESPAWN_LIST( ref reader );

			if(TalnoLia.Global.PacketLogger != null)
				TalnoLia.Global.PacketLogger.Receive( m_owner, protocol, m_owner.ConvertProtocol(protocol), pkt );

			m_receiver.Handle_HS_C_RESPAWN_LIST( pkt );
		}

		private void Deserialize_HS_C_RESPAWN( ushort protocol, TalnoLia.PacketReader reader )
		{
			PKT_HS_C_RESPAWN pkt = new PKT_HS_C_RESPAWN( ref reader );

			if(TalnoLia.Global.PacketLogger != null)
				TalnoLia.Global.PacketLogger.Receive( m_owner, protocol, m_owner.ConvertProtocol(protocol), pkt );

			m_receiver.Handle_HS_C_RESPAWN( pkt );
		}

		private void Deserialize_HS_C_START_BATTLE( ushort protocol, TalnoLia.PacketReader reader )
		{
			PKT_HS_C_START_BATTLE pkt = new PKT_HS_C_START_BATTLE( ref reader );

			if(TalnoLia.Global.PacketLogger != null)
				TalnoLia.Global.PacketLogger.Receive( m_owner, protocol, m_owner.ConvertProtocol(protocol), pkt );

			m_receiver.Handle_HS_C_START_BATTLE( pkt );
		}

		private void Deserialize_HS_C_MOVE_LIST( ushort protocol, TalnoLia.PacketReader reader )
		{
			// MOVE_LIST and MOVE are separate protocol numbers with separate packet types and
			// handlers; this class never turns one into the other or splits a list into single
			// moves.
			PKT_HS_C_MOVE_LIST pkt = new PKT_HS_C_MOVE_LIST( ref reader );

			if(TalnoLia.Global.PacketLogger != null)
				TalnoLia.Global.PacketLogger.Receive( m_owner, protocol, m_owner.ConvertProtocol(protocol), pkt );

			m_receiver.Handle_HS_C_MOVE_LIST( pkt );
		}

		private void Deserialize_HS_C_MOVE( ushort protocol, TalnoLia.PacketReader reader )
		{
			PKT_HS_C_MOVE pkt = new PKT_HS_C_MOVE( ref reader );

			if(TalnoLia.Global.PacketLogger != null)
				TalnoLia.Global.PacketLogger.Receive( m_owner, protocol, m_owner.ConvertProtocol(protocol), pkt );

			m_receiver.Handle_HS_C_MOVE( pkt );
		}

		private void Deserialize_HS_C_FIX_MOVE( ushort protocol, TalnoLia.PacketReader reader )
		{
			PKT_HS_C_FIX_MOVE pkt = new PKT_HS_C_FIX_MOVE( ref reader );

			if(TalnoLia.Global.PacketLogger != null)
				TalnoLia.Global.PacketLogger.Receive( m_owner, protocol, m_owner.ConvertProtocol(protocol), pkt );

			m_receiver.Handle_HS_C_FIX_MOVE( pkt );
		}

		private void Deserialize_HS_C_MOTION( ushort protocol, TalnoLia.PacketReader reader )
		{
			PKT_HS_C_MOTION pkt = new PKT_HS_C_MOTION( ref reader );

			if(TalnoLia.Global.PacketLogger != null)
				TalnoLia.Global.PacketLogger.Receive( m_owner, protocol, m_owner.ConvertProtocol(protocol), pkt );

			m_receiver.Handle_HS_C_MOTION( pkt );
		}

		private void Deserialize_HS_C_SHOT( ushort protocol, TalnoLia.PacketReader reader )
		{
			PKT_HS_C_SHOT pkt = new PKT_HS_C_SHOT( ref reader );

			if(TalnoLia.Global.PacketLogger != null)
				TalnoLia.Global.PacketLogger.Receive( m_owner, protocol, m_owner.ConvertProtocol(protocol), pkt );

			m_receiver.Handle_HS_C_SHOT( pkt );
		}

		private void Deserialize_HS_C_DAMAGE( ushort protocol, TalnoLia.PacketReader reader )
		{
			PKT_HS_C_DAMAGE pkt = new PKT_HS_C_DAMAGE( ref reader );

			if(TalnoLia.Global.PacketLogger != null)
				TalnoLia.Global.PacketLogger.Receive( m_owner, protocol, m_owner.ConvertProtocol(protocol), pkt );

			m_receiver.Handle_HS_C_DAMAGE( pkt );
		}

		private void Deserialize_HS_C_GAME_SCORE( ushort protocol, TalnoLia.PacketReader reader )
		{
			PKT_HS_C_GAME_SCORE pkt = new PKT_HS_C_GAME_SCORE( ref reader );

			if(TalnoLia.Global.PacketLogger != null)
				TalnoLia.Global.PacketLogger.Receive( m_owner, protocol, m_owner.ConvertProtocol(protocol), pkt );

			m_receiver.Handle_HS_C_GAME_SCORE( pkt );
		}

		private void Deserialize_HS_C_OCCUPYING_STATE( ushort protocol, TalnoLia.PacketReader reader )
		{
			PKT_HS_C_OCCUPYING_STATE pkt = new PKT_HS_C_OCCUPYING_STATE( ref reader );

			if(TalnoLia.Global.PacketLogger != null)
				TalnoLia.Global.PacketLogger.Receive( m_owner, protocol, m_owner.ConvertProtocol(protocol), pkt );

			m_receiver.Handle_HS_C_OCCUPYING_STATE( pkt );
		}

		private void Deserialize_HS_C_INGAME_RESULT( ushort protocol, TalnoLia.PacketReader reader )
		{
			PKT_HS_C_INGAME_RESULT pkt = new PKT_HS_C_INGAME_RESULT( ref reader );

			if(TalnoLia.Global.PacketLogger != null)
				TalnoLia.Global.PacketLogger.Receive( m_owner, protocol, m_owner.ConvertProtocol(protocol), pkt );

			m_receiver.Handle_HS_C_INGAME_RESULT( pkt );
		}

		/// <summary>
		/// Packets are forwarded in the order Invoke is called, and this class neither reorders nor
		/// drops them. Any ordering between CAST_ACTION, CANCEL_ACTION, USE_ACTION and
		/// FINISH_ACTION therefore comes only from the caller's order of Invoke calls.
		/// </summary>
		private void Deserialize_HS_C_CAST_ACTION( ushort protocol, TalnoLia.PacketReader reader )
		{
			PKT_HS_C_CAST_ACTION pkt = new PKT_HS_C_CAST_ACTION( ref reader );

			if(TalnoLia.Global.PacketLogger != null)
				TalnoLia.Global.PacketLogger.Receive( m_owner, protocol, m_owner.ConvertProtocol(protocol), pkt );

			m_receiver.Handle_HS_C_CAST_ACTION( pkt );
		}

		private void Deserialize_HS_C_CANCEL_ACTION( ushort protocol, TalnoLia.PacketReader reader )
		{
			PKT_HS_C_CANCEL_ACTION pkt = new PKT_HS_C_CANCEL_ACTION( ref reader );

			if(TalnoLia.Global.PacketLogger != null)
				TalnoLia.Global.PacketLogger.Receive( m_owner, protocol, m_owner.ConvertProtocol(protocol), pkt );

			m_receiver.Handle_HS_C_CANCEL_ACTION( pkt );
		}

		private void Deserialize_HS_C_USE_ACTION( ushort protocol, TalnoLia.PacketReader reader )
		{
			PKT_HS_C_USE_ACTION pkt = new PKT_HS_C_USE_ACTION( ref reader );

			if(TalnoLia.Global.PacketLogger != null)
				TalnoLia.Global.PacketLogger.Receive( m_owner, protocol, m_owner.ConvertProtocol(protocol), pkt );

			m_receiver.Handle_HS_C_USE_ACTION( pkt );
		}

		private void Deserialize_HS_C_EXECUTE_COMMAND( ushort protocol, TalnoLia.PacketReader reader )
		{
			PKT_HS_C_EXECUTE_COMMAND pkt = new PKT_HS_C_EXECUTE_COMMAND( ref reader );

			if(TalnoLia.Global.PacketLogger != null)
				TalnoLia.Global.PacketLogger.Receive( m_owner, protocol, m_owner.ConvertProtocol(protocol), pkt );

			m_receiver.Handle_HS_C_EXECUTE_COMMAND( pkt );
		}

		private void Deserialize_HS_C_FINISH_ACTION( ushort protocol, TalnoLia.PacketReader reader )
		{
			PKT_HS_C_FINISH_ACTION pkt = new PKT_HS_C_FINISH_ACTION( ref reader );

			if(TalnoLia.Global.PacketLogger != null)
				TalnoLia.Global.PacketLogger.Receive( m_owner, protocol, m_owner.ConvertProtocol(protocol), pkt );

			m_receiver.Handle_HS_C_FINISH_ACTION( pkt );
		}

		private void Deserialize_HS_C_SPAWN_BUFF( ushort protocol, TalnoLia.PacketReader reader )
		{
			PKT_HS_C_SPAWN_BUFF pkt = new PKT_HS_C_SPAWN_BUFF( ref reader );

			if(TalnoLia.Global.PacketLogger != null)
				TalnoLia.Global.PacketLogger.Receive( m_owner, protocol, m_owner.ConvertProtocol(protocol), pkt );

			m_receiver.Handle_HS_C_SPAWN_BUFF( pkt );
		}

		private void Deserialize_HS_C_EXECUTE_BUFF( ushort protocol, TalnoLia.PacketReader reader )
		{
			PKT_HS_C_EXECUTE_BUFF pkt = new PKT_HS_C_EXECUTE_BUFF( ref reader );

			if(TalnoLia.Global.PacketLogger != null)
				TalnoLia.Global.PacketLogger.Receive( m_owner, protocol, m_owner.ConvertProtocol(protocol), pkt );

			m_receiver.Handle_HS_C_EXECUTE_BUFF( pkt );
		}

		/// <summary>
		/// The dispatcher keeps no record of earlier packets. A DESPAWN_BUFF is forwarded whether
		/// or not a matching SPAWN_BUFF was seen, and the same holds for SPAWN_OBJECT and
		/// DESPAWN_OBJECT.
		/// </summary>
		private void Deserialize_HS_C_DESPAWN_BUFF( ushort protocol, TalnoLia.PacketReader reader )
		{
			PKT_HS_C_DESPAWN_BUFF pkt = new PKT_HS_C_DESPAWN_BUFF( ref reader );

			if(TalnoLia.Global.PacketLogger != null)
				TalnoLia.Global.PacketLogger.Receive( m_owner, protocol, m_owner.ConvertProtocol(protocol), pkt );

			m_receiver.Handle_HS_C_DESPAWN_BUFF( pkt );
		}

		private void Deserialize_HS_C_SPAWN_OBJECT( ushort protocol, TalnoLia.PacketReader reader )
		{
			PKT_HS_C_SPAWN_OBJECT pkt = new PKT_HS_C_SPAWN_OBJECT( ref reader );

			if(TalnoLia.Global.PacketLogger != null)
				TalnoLia.Global.PacketLogger.Receive( m_owner, protocol, m_owner.ConvertProtocol(protocol), pkt );

			m_receiver.Handle_HS_C_SPAWN_OBJECT( pkt );
		}

		private void Deserialize_HS_C_DESPAWN_OBJECT( ushort protocol, TalnoLia.PacketReader reader )
		{
			PKT_HS_C_DESPAWN_OBJECT pkt = new PKT_HS_C_DESPAWN_OBJECT( ref reader );

			if(TalnoLia.Global.PacketLogger != null)
				TalnoLia.Global.PacketLogger.Receive( m_owner, protocol, m_owner.ConvertProtocol(protocol), pkt );

			m_receiver.Handle_HS_C_DESPAWN_OBJECT( pkt );
		}

		private void Deserialize_HS_C_MEDAL_SCORE( ushort protocol, TalnoLia.PacketReader reader )
		{
			PKT_HS_C_MEDAL_SCORE pkt = new PKT_HS_C_MEDAL_SCORE( ref reader );

			if(TalnoLia.Global.PacketLogger != null)
				TalnoLia.Global.PacketLogger.Receive( m_owner, protocol, m_owner.ConvertProtocol(protocol), pkt );

			m_receiver.Handle_HS_C_MEDAL_SCORE( pkt );
		}

		private void Deserialize_HS_C_MEDAL_RANK( ushort protocol, TalnoLia.PacketReader reader )
		{
			PKT_HS_C_MEDAL_RANK pkt = new PKT_HS_C_MEDAL_RANK( ref reader );

			if(TalnoLia.Global.PacketLogger != null)
				TalnoLia.Global.PacketLogger.Receive( m_owner, protocol, m_owner.ConvertProtocol(protocol), pkt );

			m_receiver.Handle_HS_C_MEDAL_RANK( pkt );
		}

		private void Deserialize_HS_C_HEAL( ushort protocol, TalnoLia.PacketReader reader )
		{
			PKT_HS_C_HEAL pkt = new PKT_HS_C_HEAL( ref reader );

			if(TalnoLia.Global.PacketLogger != null)
				TalnoLia.Global.PacketLogger.Receive( m_owner, protocol, m_owner.ConvertProtocol(protocol), pkt );

			m_receiver.Handle_HS_C_HEAL( pkt );
		}

		private void Deserialize_HS_C_PICK_MAPOBJECT( ushort protocol, TalnoLia.PacketReader reader )
		{
			PKT_HS_C_PICK_MAPOBJECT pkt = new PKT_HS_C_PICK_MAPOBJECT( ref reader );

			if(TalnoLia.Global.PacketLogger != null)
				TalnoLia.Global.PacketLogger.Receive( m_owner, protocol, m_owner.ConvertProtocol(protocol), pkt );

			m_receiver.Handle_HS_C_PICK_MAPOBJECT( pkt );
		}

		private void Deserialize_HS_C_SYNC_GEAR( ushort protocol, TalnoLia.PacketReader reader )
		{
			PKT_HS_C_SYNC_GEAR pkt = new PKT_HS_C_SYNC_GEAR( ref reader );

			if(TalnoLia.Global.PacketLogger != null)
				TalnoLia.Global.PacketLogger.Receive( m_owner, protocol, m_owner.ConvertProtocol(protocol), pkt );

			m_receiver.Handle_HS_C_SYNC_GEAR( pkt );
		}

		private void Deserialize_HS_C_RESURRECT_ACTOR( ushort protocol, TalnoLia.PacketReader reader )
		{
			PKT_HS_C_RESURRECT_ACTOR pkt = new PKT_HS_C_RESURRECT_ACTOR( ref reader );

			if(TalnoLia.Global.PacketLogger != null)
				TalnoLia.Global.PacketLogger.Receive( m_owner, protocol, m_owner.ConvertProtocol(protocol), pkt );

			m_receiver.Handle_HS_C_RESURRECT_ACTOR( pkt );
		}

		private void Deserialize_HS_C_SYNC_LIST( ushort protocol, TalnoLia.PacketReader reader )
		{
			PKT_HS_C_SYNC_LIST pkt = new PKT_HS_C_SYNC_LIST( ref reader );

			if(TalnoLia.Global.PacketLogger != null)
				TalnoLia.Global.PacketLogger.Receive( m_owner, protocol, m_owner.ConvertProtocol(protocol), pkt );

			m_receiver.Handle_HS_C_SYNC_LIST( pkt );
		}

		private void Deserialize_HS_C_SYNC_CHAT( ushort protocol, TalnoLia.PacketReader reader )
		{
			PKT_HS_C_SYNC_CHAT pkt = new PKT_HS_C_SYNC_CHAT( ref reader );

			if(TalnoLia.Global.PacketLogger != null)
				TalnoLia.Global.PacketLogger.Receive( m_owner, protocol, m_owner.ConvertProtocol(protocol), pkt );

			m_receiver.Handle_HS_C_SYNC_CHAT( pkt );
		}

		private void Deserialize_HS_C_OVERTIME_TDM_KILL_STATE( ushort protocol, TalnoLia.PacketReader reader )
		{
			PKT_HS_C_OVERTIME_TDM_KILL_STATE pkt = new PKT_HS_C_OVERTIME_TDM_KILL_STATE( ref reader );

			if(TalnoLia.Global.PacketLogger != null)
				TalnoLia.Global.PacketLogger.Receive( m_owner, protocol, m_owner.ConvertProtocol(protocol), pkt );

			m_receiver.Handle_HS_C_OVERTIME_TDM_KILL_STATE( pkt );
		}

		private void Deserialize_HS_C_TAKE_RANDOM_GEAR( ushort protocol, TalnoLia.PacketReader reader )
		{
			PKT_HS_C_TAKE_RANDOM_GEAR pkt = new PKT_HS_C_TAKE_RANDOM_GEAR( ref reader );

			if(TalnoLia.Global.PacketLogger != null)
				TalnoLia.Global.PacketLogger.Receive( m_owner, protocol, m_owner.ConvertProtocol(protocol), pkt );

			m_receiver.Handle_HS_C_TAKE_RANDOM_GEAR( pkt );
		}

		private void Deserialize_HS_C_SYNC_GAME_EXTRA_TIME( ushort protocol, TalnoLia.PacketReader reader )
		{
			PKT_HS_C_SYNC_GAME_EXTRA_TIME pkt = new PKT_HS_C_SYNC_GAME_EXTRA_TIME( ref reader );

			if(TalnoLia.Global.PacketLogger != null)
				TalnoLia.Global.PacketLogger.Receive( m_owner, protocol, m_owner.ConvertProtocol(protocol), pkt );

			m_receiver.Handle_HS_C_SYNC_GAME_EXTRA_TIME( pkt );
		}

		private void Deserialize_HS_C_SYNC_FLAG_STATE_CHANGE( ushort protocol, TalnoLia.PacketReader reader )
		{
			PKT_HS_C_SYNC_FLAG_STATE_CHANGE pkt = new PKT_HS_C_SYNC_FLAG_STATE_CHANGE( ref reader );

			if(TalnoLia.Global.PacketLogger != null)
				TalnoLia.Global.PacketLogger.Receive( m_owner, protocol, m_owner.ConvertProtocol(protocol), pkt );

			m_receiver.Handle_HS_C_SYNC_FLAG_STATE_CHANGE( pkt );
		}

		private void Deserialize_HS_C_SYNC_CHANGE_PRESET( ushort protocol, TalnoLia.PacketReader reader )
		{
			PKT_HS_C_SYNC_CHANGE_PRESET pkt = new PKT_HS_C_SYNC_CHANGE_PRESET( ref reader );

			if(TalnoLia.Global.PacketLogger != null)
				TalnoLia.Global.PacketLogger.Receive( m_owner, protocol, m_owner.ConvertProtocol(protocol), pkt );

			m_receiver.Handle_HS_C_SYNC_CHANGE_PRESET( pkt );
		}

		private void Deserialize_HS_C_CHANGE_PLAYER_ITEM( ushort protocol, TalnoLia.PacketReader reader )
		{
			PKT_HS_C_CHANGE_PLAYER_ITEM pkt = new PKT_HS_C_CHANGE_PLAYER_ITEM( ref reader );

			if(TalnoLia.Global.PacketLogger != null)
				TalnoLia.Global.PacketLogger.Receive( m_owner, protocol, m_owner.ConvertProtocol(protocol), pkt );

			m_receiver.Handle_HS_C_CHANGE_PLAYER_ITEM( pkt );
		}

		/// <summary>
		/// GAME_RESULT and INGAME_RESULT, like GAME_SCORE and SYNC_SCORE, are distinct protocol
		/// numbers routed to distinct handlers; nothing here merges or compares them.
		/// </summary>
		private void Deserialize_HS_C_GAME_RESULT( ushort protocol, TalnoLia.PacketReader reader )
		{
			PKT_HS_C_GAME_RESULT pkt = new PKT_HS_C_GAME_RESULT( ref reader );

			if(TalnoLia.Global.PacketLogger != null)
				TalnoLia.Global.PacketLogger.Receive( m_owner, protocol, m_owner.ConvertProtocol(protocol), pkt );

			m_receiver.Handle_HS_C_GAME_RESULT( pkt );
		}

		/// <summary>
		/// The class takes no locks. The only state it reads is its two fields and the global
		/// logger, so concurrent Invoke calls on one instance run their handlers concurrently
		/// unless the caller serializes them.
		/// </summary>
		private void Deserialize_HS_C_SYNC_AI_CONTROL_HOST( ushort protocol, TalnoLia.PacketReader reader )
		{
			PKT_HS_C_SYNC_AI_CONTROL_HOST pkt = new PKT_HS_C_SYNC_AI_CONTROL_HOST( ref reader );

			if(TalnoLia.Global.PacketLogger != null)
				TalnoLia.Global.PacketLogger.Receive( m_owner, protocol, m_owner.ConvertProtocol(protocol), pkt );

			m_receiver.Handle_HS_C_SYNC_AI_CONTROL_HOST( pkt );
		}

		private void Deserialize_HS_C_ACTIVE_OBJECT( ushort protocol, TalnoLia.PacketReader reader )
		{
			PKT_HS_C_ACTIVE_OBJECT pkt = new PKT_HS_C_ACTIVE_OBJECT( ref reader );

			if(TalnoLia.Global.PacketLogger != null)
				TalnoLia.Global.PacketLogger.Receive( m_owner, protocol, m_owner.ConvertProtocol(protocol), pkt );

			m_receiver.Handle_HS_C_ACTIVE_OBJECT( pkt );
		}

		private void Deserialize_HS_C_OBJECT_TARGET( ushort protocol, TalnoLia.PacketReader reader )
		{
			PKT_HS_C_OBJECT_TARGET pkt = new PKT_HS_C_OBJECT_TARGET( ref reader );

			if(TalnoLia.Global.PacketLogger != null)
				TalnoLia.Global.PacketLogger.Receive( m_owner, protocol, m_owner.ConvertProtocol(protocol), pkt );

			m_receiver.Handle_HS_C_OBJECT_TARGET( pkt );
		}

		private void Deserialize_HS_C_COOLTIME_CHANGE( ushort protocol, TalnoLia.PacketReader reader )
		{
			PKT_HS_C_COOLTIME_CHANGE pkt = new PKT_HS_C_COOLTIME_CHANGE( ref reader );

			if(TalnoLia.Global.PacketLogger != null)
				TalnoLia.Global.PacketLogger.Receive( m_owner, protocol, m_owner.ConvertProtocol(protocol), pkt );

			m_receiver.Handle_HS_C_COOLTIME_CHANGE( pkt );
		}

		private void Deserialize_HS_C_MAP_OBJECT_STATE_CHANGE( ushort protocol, TalnoLia.PacketReader reader )
		{
			PKT_HS_C_MAP_OBJECT_STATE_CHANGE pkt = new PKT_HS_C_MAP_OBJECT_STATE_CHANGE( ref reader );

			if(TalnoLia.Global.PacketLogger != null)
				TalnoLia.Global.PacketLogger.Receive( m_owner, protocol, m_owner.ConvertProtocol(protocol), pkt );

			m_receiver.Handle_HS_C_MAP_OBJECT_STATE_CHANGE( pkt );
		}

		private void Deserialize_HS_C_SYNC_SCORE( ushort protocol, TalnoLia.PacketReader reader )
		{
			PKT_HS_C_SYNC_SCORE pkt = new PKT_HS_C_SYNC_SCORE( ref reader );

			if(TalnoLia.Global.PacketLogger != null)
				TalnoLia.Global.PacketLogger.Receive( m_owner, protocol, m_owner.ConvertProtocol(protocol), pkt );

			m_receiver.Handle_HS_C_SYNC_SCORE( pkt );
		}

		private void Deserialize_HS_C_SYNC_ACTION_STACK_CHANGE( ushort protocol, TalnoLia.PacketReader reader )
		{
			// As with every other protocol here, the packet is built even when no logger is set,
			// because the handler needs it; only the log call is conditional.
			PKT_HS_C_SYNC_ACTION_STACK_CHANGE pkt = new PKT_HS_C_SYNC_ACTION_STACK_CHANGE( ref reader );

			if(TalnoLia.Global.PacketLogger != null)
				TalnoLia.Global.PacketLogger.Receive( m_owner, protocol, m_owner.ConvertProtocol(protocol), pkt );

			// This is the last of the 50 dispatch methods. A new protocol added after it also
			// needs its interface method and its entries in both switches above, or it is rejected
			// as unknown or never dispatched.
			m_receiver.Handle_HS_C_SYNC_ACTION_STACK_CHANGE( pkt );
		}
    }
}
