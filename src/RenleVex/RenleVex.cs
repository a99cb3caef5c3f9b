/*
 * Wraps each outgoing client message in a small struct that implements ISND around one PKT
 * payload. A wrapper is filled in one of two ways: from field values, which are handed to the
 * matching PKT constructor by ref, or by decoding from a PacketReader or ContentReader.
 * GetProtocol and GetCipher report a fixed id and cipher 0. RPC stamps the writer's content header
 * with option 0 and that same id, then lets the payload serialize itself. Each struct writes its
 * id twice, once in GetProtocol and once in RPC, so a new or changed message must keep both
 * literals equal.
 */
using System.Collections.Generic;

using TypeDefine;
using TalnoLia;

namespace RenleVex
{
	// SND_C_HS_DEVELOP_CHEAT_CHANGE_ITEM
	public struct SND_C_HS_DEVELOP_CHEAT_CHANGE_ITEM : ISND
	{
		/// <summary>
		/// The struct's only field. Every constructor assigns it, and GetPkt and RPC both read it,
		/// so the wrapper holds no state beyond this payload.
		/// </summary>
		public PKT_C_HS_DEVELOP_CHEAT_CHANGE_ITEM m_pkt;

		/// <summary>
		/// The arguments are this constructor's own by-value copies. Passing them by ref satisfies
		/// the PKT constructor's signature, but any reassignment made through those refs stays
		/// local to this call and never reaches the caller's variables.
		/// </summary>
		public SND_C_HS_DEVELOP_CHEAT_CHANGE_ITEM(ushort actorId, ITEM_SLOT slot, ITEM_CODE item, short level, bool enableGear)
		{
			m_pkt = new PKT_C_HS_DEVELOP_CHEAT_CHANGE_ITEM(ref actorId, ref slot, ref item, ref level, ref enableGear);
		}
		/// <summary>
		/// The reader is passed by ref, so whatever advance the PKT constructor makes while
		/// decoding the payload stays visible to the caller afterwards.
		/// </summary>
		public SND_C_HS_DEVELOP_CHEAT_CHANGE_ITEM(ref PacketReader reader)
		{
			m_pkt = new PKT_C_HS_DEVELOP_CHEAT_CHANGE_ITEM(ref reader);
		}
		/// <summary>
		/// Decodes the same payload as the PacketReader overload, but from a ContentReader; the
		/// caller picks the overload by the reader type it holds.
		/// </summary>
		public SND_C_HS_DEVELOP_CHEAT_CHANGE_ITEM(ref ContentReader reader)
		{
			m_pkt = new PKT_C_HS_DEVELOP_CHEAT_CHANGE_ITEM(ref reader);
		}

		/// <summary>
		/// Must equal the value RPC writes into ContentHeader.m_protocol below. The two are
		/// separate literals, so changing one without the other makes this struct report one id
		/// while sending another.
		/// </summary>
		public ushort GetProtocol() { return 30050; }
		public IPKT GetPkt() { return m_pkt; }
		/// <summary>
		/// Zero in every struct here.
		/// </summary>
		public byte GetCipher() { return 0; }

		/// <summary>
		/// The header is assigned before the payload is written, which overwrites any option or
		/// protocol left on the same writer by an earlier message. For this struct the header ends
		/// with m_option 0 and m_protocol 30050 before m_pkt serializes.
		/// </summary>
		public void RPC(ref PacketWriter writer)
		{
			writer.ContentHeader.m_option = 0;
			writer.ContentHeader.m_protocol = 30050;
			m_pkt.Serialize(ref writer);
		}
	}

	// SND_C_HS_ACTOR_LOADING_COMPLETED
	public struct SND_C_HS_ACTOR_LOADING_COMPLETED : ISND
	{
		public PKT_C_HS_ACTOR_LOADING_COMPLETED m_pkt;

		/// <summary>
		/// Carries only an actor id, passed on as this constructor's own copy.
		/// </summary>
		public SND_C_HS_ACTOR_LOADING_COMPLETED(ushort actorId)
		{
			m_pkt = new PKT_C_HS_ACTOR_LOADING_COMPLETED(ref actorId);
		}
		public SND_C_HS_ACTOR_LOADING_COMPLETED(ref PacketReader reader)
		{
			m_pkt = new PKT_C_HS_ACTOR_LOADING_COMPLETED(ref reader);
		}
		public SND_C_HS_ACTOR_LOADING_COMPLETED(ref ContentReader reader)
		{
			m_pkt = new PKT_C_HS_ACTOR_LOADING_COMPLETED(ref reader);
		}

		/// <summary>
		/// Ids in this namespace are all distinct: 30050 for the item cheat, then 30100 through
		/// 30123, one per struct in the order they appear.
		/// </summary>
		public ushort GetProtocol() { return 30100; }
		public IPKT GetPkt() { return m_pkt; }
		public byte GetCipher() { return 0; }

		public void RPC(ref PacketWriter writer)
		{
			writer.ContentHeader.m_option = 0;
			writer.ContentHeader.m_protocol = 30100;
			m_pkt.Serialize(ref writer);
		}
	}

	// SND_C_HS_MOVE
	public struct SND_C_HS_MOVE : ISND
	{
		public PKT_C_HS_MOVE m_pkt;

		/// <summary>
		/// Takes a single MoveInfo. The fix-move wrapper below has the same shape and differs only
		/// in its PKT type and its id (30101 here, 30102 there).
		/// </summary>
		public SND_C_HS_MOVE(MoveInfo moveInfo)
		{
			m_pkt = new PKT_C_HS_MOVE(ref moveInfo);
		}
		public SND_C_HS_MOVE(ref PacketReader reader)
		{
			m_pkt = new PKT_C_HS_MOVE(ref reader);
		}
		public SND_C_HS_MOVE(ref ContentReader reader)
		{
			m_pkt = new PKT_C_HS_MOVE(ref reader);
		}

		public ushort GetProtocol() { return 30101; }
		public IPKT GetPkt() { return m_pkt; }
		public byte GetCipher() { return 0; }

		public void RPC(ref PacketWriter writer)
		{
			// Example: a wrapper built from a MoveInfo leaves the header at option 0 and protocol
			// 30101, and then PKT_C_HS_MOVE writes its data after that header.
			writer.ContentHeader.m_option = 0;
			writer.ContentHeader.m_protocol = 30101;
			m_pkt.Serialize(ref writer);
		}
	}

	// SND_C_HS_FIX_MOVE
	public struct SND_C_HS_FIX_MOVE : ISND
	{
		public PKT_C_HS_FIX_MOVE m_pkt;

		/// <summary>
		/// Same single MoveInfo argument as the move wrapper above; only the payload type and id
		/// 30102 differ.
		/// </summary>
		public SND_C_HS_FIX_MOVE(MoveInfo moveInfo)
		{
			m_pkt = new PKT_C_HS_FIX_MOVE(ref moveInfo);
		}
		public SND_C_HS_FIX_MOVE(ref PacketReader reader)
		{
			m_pkt = new PKT_C_HS_FIX_MOVE(ref reader);
		}
		public SND_C_HS_FIX_MOVE(ref ContentReader reader)
		{
			m_pkt = new PKT_C_HS_FIX_MOVE(ref reader);
		}

		public ushort GetProtocol() { return 30102; }
		public IPKT GetPkt() { return m_pkt; }
		public byte GetCipher() { return 0; }

		public void RPC(ref PacketWriter writer)
		{
			writer.ContentHeader.m_option = 0;
			writer.ContentHeader.m_protocol = 30102;
			m_pkt.Serialize(ref writer);
		}
	}

	// SND_C_HS_MOTION
	public struct SND_C_HS_MOTION : ISND
	{
		public PKT_C_HS_MOTION m_pkt;

		/// <summary>
		/// The four values go to the PKT constructor in the same order they arrive: actor id,
		/// object type, lower motion, upper motion.
		/// </summary>
		public SND_C_HS_MOTION(ushort actorId, OBJECT_TYPE type, MOTIONSTATE_MOVE motion, MOTIONSTATE_UPPER upperMotion)
		{
			m_pkt = new PKT_C_HS_MOTION(ref actorId, ref type, ref motion, ref upperMotion);
		}
		public SND_C_HS_MOTION(ref PacketReader reader)
		{
			m_pkt = new PKT_C_HS_MOTION(ref reader);
		}
		public SND_C_HS_MOTION(ref ContentReader reader)
		{
			m_pkt = new PKT_C_HS_MOTION(ref reader);
		}

		public ushort GetProtocol() { return 30103; }
		public IPKT GetPkt() { return m_pkt; }
		public byte GetCipher() { return 0; }

		public void RPC(ref PacketWriter writer)
		{
			writer.ContentHeader.m_option = 0;
			writer.ContentHeader.m_protocol = 30103;
			m_pkt.Serialize(ref writer);
		}
	}

	// SND_C_HS_SHOT
	public struct SND_C_HS_SHOT : ISND
	{
		public PKT_C_HS_SHOT m_pkt;

		/// <summary>
		/// pickObjList is a reference type passed without ref, so the PKT constructor receives the
		/// caller's own list object. The other five arguments go by ref as copies local to this
		/// constructor.
		/// </summary>
		public SND_C_HS_SHOT(ObjectInfo shooter, ITEM_CODE itemCode, byte itemLevel, Vector3D shooterPos, Vector3D shooterRot, List<PickObject> pickObjList)
		{
			m_pkt = new PKT_C_HS_SHOT(ref shooter, ref itemCode, ref itemLevel, ref shooterPos, ref shooterRot, pickObjList);
		}
		public SND_C_HS_SHOT(ref PacketReader reader)
		{
			m_pkt = new PKT_C_HS_SHOT(ref reader);
		}
		public SND_C_HS_SHOT(ref ContentReader reader)
		{
			m_pkt = new PKT_C_HS_SHOT(ref reader);
		}

		public ushort GetProtocol() { return 30104; }
		public IPKT GetPkt() { return m_pkt; }
		public byte GetCipher() { return 0; }

		/// <summary>
		/// Sets header option 0 and protocol 30104, matching GetProtocol, then serializes the shot
		/// payload with its list.
		/// </summary>
		public void RPC(ref PacketWriter writer)
		{
			writer.ContentHeader.m_option = 0;
			writer.ContentHeader.m_protocol = 30104;
			m_pkt.Serialize(ref writer);
		}
	}

	// SND_C_HS_LEAVE_ROOM
	public struct SND_C_HS_LEAVE_ROOM : ISND
	{
		public PKT_C_HS_LEAVE_ROOM m_pkt;

		/// <summary>
		/// Same shape as the loading-completed wrapper, a single ushort actor id; only the PKT type
		/// and id 30105 differ.
		/// </summary>
		public SND_C_HS_LEAVE_ROOM(ushort actorId)
		{
			m_pkt = new PKT_C_HS_LEAVE_ROOM(ref actorId);
		}
		public SND_C_HS_LEAVE_ROOM(ref PacketReader reader)
		{
			m_pkt = new PKT_C_HS_LEAVE_ROOM(ref reader);
		}
		public SND_C_HS_LEAVE_ROOM(ref ContentReader reader)
		{
			m_pkt = new PKT_C_HS_LEAVE_ROOM(ref reader);
		}

		public ushort GetProtocol() { return 30105; }
		public IPKT GetPkt() { return m_pkt; }
		public byte GetCipher() { return 0; }

		public void RPC(ref PacketWriter writer)
		{
			writer.ContentHeader.m_option = 0;
			writer.ContentHeader.m_protocol = 30105;
			m_pkt.Serialize(ref writer);
		}
	}

	// SND_C_HS_OCCUPYING_CONTROL
	public struct SND_C_HS_OCCUPYING_CONTROL : ISND
	{
		public PKT_C_HS_OCCUPYING_CONTROL m_pkt;

		/// <summary>
		/// Pairs an actor id with an OCCUPYING_AREA value, both forwarded by ref as local copies.
		/// </summary>
		public SND_C_HS_OCCUPYING_CONTROL(ushort actorId, OCCUPYING_AREA occupyingControl)
		{
			m_pkt = new PKT_C_HS_OCCUPYING_CONTROL(ref actorId, ref occupyingControl);
		}
		public SND_C_HS_OCCUPYING_CONTROL(ref PacketReader reader)
		{
			m_pkt = new PKT_C_HS_OCCUPYING_CONTROL(ref reader);
		}
		public SND_C_HS_OCCUPYING_CONTROL(ref ContentReader reader)
		{
			m_pkt = new PKT_C_HS_OCCUPYING_CONTROL(ref reader);
		}

		public ushort GetProtocol() { return 30106; }
		public IPKT GetPkt() { return m_pkt; }
		public byte GetCipher() { return 0; }

		public void RPC(ref PacketWriter writer)
		{
			writer.ContentHeader.m_option = 0;
			writer.ContentHeader.m_protocol = 30106;
			m_pkt.Serialize(ref writer);
		}
	}

	// SND_C_HS_CAST_ACTION
	public struct SND_C_HS_CAST_ACTION : ISND
	{
		public PKT_C_HS_CAST_ACTION m_pkt;

		/// <summary>
		/// Unlike the cancel wrapper below, it takes an item code and no action id.
		/// </summary>
		public SND_C_HS_CAST_ACTION(ObjectInfo objectInfo, ACTION_CODE actionCode, ITEM_CODE actionItem, short level)
		{
			m_pkt = new PKT_C_HS_CAST_ACTION(ref objectInfo, ref actionCode, ref actionItem, ref level);
		}
		public SND_C_HS_CAST_ACTION(ref PacketReader reader)
		{
			m_pkt = new PKT_C_HS_CAST_ACTION(ref reader);
		}
		public SND_C_HS_CAST_ACTION(ref ContentReader reader)
		{
			m_pkt = new PKT_C_HS_CAST_ACTION(ref reader);
		}

		public ushort GetProtocol() { return 30107; }
		public IPKT GetPkt() { return m_pkt; }
		public byte GetCipher() { return 0; }

		public void RPC(ref PacketWriter writer)
		{
			writer.ContentHeader.m_option = 0;
			writer.ContentHeader.m_protocol = 30107;
			m_pkt.Serialize(ref writer);
		}
	}

	// SND_C_HS_CANCEL_ACTION
	public struct SND_C_HS_CANCEL_ACTION : ISND
	{
		public PKT_C_HS_CANCEL_ACTION m_pkt;

		/// <summary>
		/// Identifies the action by actionId and carries no item code, which is the reverse of the
		/// cast wrapper above.
		/// </summary>
		public SND_C_HS_CANCEL_ACTION(ObjectInfo objectInfo, ushort actionId, ACTION_CODE actionCode, short level)
		{
			m_pkt = new PKT_C_HS_CANCEL_ACTION(ref  objectInfo, ref actionId, ref actionCode, ref level);
		}
		public SND_C_HS_CANCEL_ACTION(ref PacketReader reader)
		{
			m_pkt = new PKT_C_HS_CANCEL_ACTION(ref reader);
		}
		public SND_C_HS_CANCEL_ACTION(ref ContentReader reader)
		{
			m_pkt = new PKT_C_HS_CANCEL_ACTION(ref reader);
		}

		public ushort GetProtocol() { return 30108; }
		public IPKT GetPkt() { return m_pkt; }
		public byte GetCipher() { return 0; }

		public void RPC(ref PacketWriter writer)
		{
			writer.ContentHeader.m_option = 0;
			writer.ContentHeader.m_protocol = 30108;
			m_pkt.Serialize(ref writer);
		}
	}

	// SND_C_HS_USE_ACTION
	public struct SND_C_HS_USE_ACTION : ISND
	{
		public PKT_C_HS_USE_ACTION m_pkt;

		/// <summary>
		/// Seven values, including position and rotation as two Vector3D arguments. Both have the
		/// same type, so swapping them at a call site compiles without any error.
		/// </summary>
		public SND_C_HS_USE_ACTION(ObjectInfo objectInfo, ACTION_CODE actionCode, ITEM_CODE actionItem, Vector3D pos, Vector3D rot, ActionTargetInfo targetInfo, short level)
		{
			m_pkt = new PKT_C_HS_USE_ACTION(ref objectInfo, ref actionCode, ref actionItem, ref pos, ref rot, ref targetInfo, ref level);
		}
		public SND_C_HS_USE_ACTION(ref PacketReader reader)
		{
			m_pkt = new PKT_C_HS_USE_ACTION(ref reader);
		}
		public SND_C_HS_USE_ACTION(ref ContentReader reader)
		{
			m_pkt = new PKT_C_HS_USE_ACTION(ref reader);
		}

		public ushort GetProtocol() { return 30109; }
		public IPKT GetPkt() { return m_pkt; }
		public byte GetCipher() { return 0; }

		public void RPC(ref PacketWriter writer)
		{
			writer.ContentHeader.m_option = 0;
			writer.ContentHeader.m_protocol = 30109;
			m_pkt.Serialize(ref writer);
		}
	}

	// SND_C_HS_EXECUTE_COMMAND
	public struct SND_C_HS_EXECUTE_COMMAND : ISND
	{
		public PKT_C_HS_EXECUTE_COMMAND m_pkt;

		/// <summary>
		/// Carries both an actionId and a commandId, each a ushort, plus pos and rot as two
		/// Vector3D. Argument order is the only thing that keeps same-typed values apart.
		/// </summary>
		public SND_C_HS_EXECUTE_COMMAND(ObjectInfo objectInfo, ushort actionId, ACTION_CODE actionCode, ushort commandId, Vector3D pos, Vector3D rot, CommandTargetInfo targetInfo, short level)
		{
			m_pkt = new PKT_C_HS_EXECUTE_COMMAND(ref objectInfo, ref actionId, ref actionCode, ref commandId, ref pos, ref rot, ref targetInfo, ref level);
		}
		public SND_C_HS_EXECUTE_COMMAND(ref PacketReader reader)
		{
			m_pkt = new PKT_C_HS_EXECUTE_COMMAND(ref reader);
		}
		public SND_C_HS_EXECUTE_COMMAND(ref ContentReader reader)
		{
			m_pkt = new PKT_C_HS_EXECUTE_COMMAND(ref reader);
		}

		public ushort GetProtocol() { return 30110; }
		public IPKT GetPkt() { return m_pkt; }
		public byte GetCipher() { return 0; }

		public void RPC(ref PacketWriter writer)
		{
			writer.ContentHeader.m_option = 0;
			writer.ContentHeader.m_protocol = 30110;
			m_pkt.Serialize(ref writer);
		}
	}

	// SND_C_HS_FINISH_ACTION
	public struct SND_C_HS_FINISH_ACTION : ISND
	{
		public PKT_C_HS_FINISH_ACTION m_pkt;

		/// <summary>
		/// Needs only the object and the actionId; unlike cast and use, it has no item code or
		/// level.
		/// </summary>
		public SND_C_HS_FINISH_ACTION(ObjectInfo objectInfo, ushort actionId)
		{
			m_pkt = new PKT_C_HS_FINISH_ACTION(ref objectInfo, ref actionId);
		}
		public SND_C_HS_FINISH_ACTION(ref PacketReader reader)
		{
			m_pkt = new PKT_C_HS_FINISH_ACTION(ref reader);
		}
		public SND_C_HS_FINISH_ACTION(ref ContentReader reader)
		{
			m_pkt = new PKT_C_HS_FINISH_ACTION(ref reader);
		}

		public ushort GetProtocol() { return 30111; }
		public IPKT GetPkt() { return m_pkt; }
		public byte GetCipher() { return 0; }

		public void RPC(ref PacketWriter writer)
		{
			writer.ContentHeader.m_option = 0;
			writer.ContentHeader.m_protocol = 30111;
			m_pkt.Serialize(ref writer);
		}
	}

	// SND_C_HS_PICK_MAPOBJECT
	public struct SND_C_HS_PICK_MAPOBJECT : ISND
	{
		public PKT_C_HS_PICK_MAPOBJECT m_pkt;

		public SND_C_HS_PICK_MAPOBJECT(ObjectInfo owner, ushort objectId)
		{
			m_pkt = new PKT_C_HS_PICK_MAPOBJECT(ref owner, ref objectId);
		}
		public SND_C_HS_PICK_MAPOBJECT(ref PacketReader reader)
		{
			m_pkt = new PKT_C_HS_PICK_MAPOBJECT(ref reader);
		}
		public SND_C_HS_PICK_MAPOBJECT(ref ContentReader reader)
		{
			m_pkt = new PKT_C_HS_PICK_MAPOBJECT(ref reader);
		}

		public ushort GetProtocol() { return 30112; }
		public IPKT GetPkt() { return m_pkt; }
		public byte GetCipher() { return 0; }

		public void RPC(ref PacketWriter writer)
		{
			writer.ContentHeader.m_option = 0;
			writer.ContentHeader.m_protocol = 30112;
			m_pkt.Serialize(ref writer);
		}
	}

	// SND_C_HS_SPAWN_BUFF
	public struct SND_C_HS_SPAWN_BUFF : ISND
	{
		public PKT_C_HS_SPAWN_BUFF m_pkt;

		/// <summary>
		/// Nine values. targetList, like the shot wrapper's list, is passed without ref as the
		/// caller's list object, while the rest go by ref as local copies.
		/// </summary>
		public SND_C_HS_SPAWN_BUFF(BUFF_CODE buffCode, ITEM_CODE itemCode, ObjectInfo caster, Vector3D effecPos, Vector3D effectRot, List<CommandTarget> targetList, short level, ACTION_TYPE actionType, ushort cancelBuffId)
		{
			m_pkt = new PKT_C_HS_SPAWN_BUFF(ref buffCode, ref itemCode, ref caster, ref effecPos, ref effectRot, targetList, ref level, ref actionType, ref cancelBuffId);
		}
		public SND_C_HS_SPAWN_BUFF(ref PacketReader reader)
		{
			m_pkt = new PKT_C_HS_SPAWN_BUFF(ref reader);
		}
		public SND_C_HS_SPAWN_BUFF(ref ContentReader reader)
		{
			m_pkt = new PKT_C_HS_SPAWN_BUFF(ref reader);
		}

		public ushort GetProtocol() { return 30113; }
		public IPKT GetPkt() { return m_pkt; }
		public byte GetCipher() { return 0; }

		public void RPC(ref PacketWriter writer)
		{
			writer.ContentHeader.m_option = 0;
			// Header protocol 30113 matches GetProtocol for this buff message.
			writer.ContentHeader.m_protocol = 30113;
			m_pkt.Serialize(ref writer);
		}
	}

	// SND_C_HS_SYNC_GEAR
	public struct SND_C_HS_SYNC_GEAR : ISND
	{
		public PKT_C_HS_SYNC_GEAR m_pkt;

		public SND_C_HS_SYNC_GEAR(ObjectInfo owner, ushort actionId, ushort syncIndex, ushort syncType)
		{
			m_pkt = new PKT_C_HS_SYNC_GEAR(ref owner, ref actionId, ref syncIndex, ref syncType);
		}
		public SND_C_HS_SYNC_GEAR(ref PacketReader reader)
		{
			m_pkt = new PKT_C_HS_SYNC_GEAR(ref reader);
		}
		public SND_C_HS_SYNC_GEAR(ref ContentReader reader)
		{
			m_pkt = new PKT_C_HS_SYNC_GEAR(ref reader);
		}

		public ushort GetProtocol() { return 30114; }
		public IPKT GetPkt() { return m_pkt; }
		public byte GetCipher() { return 0; }

		public void RPC(ref PacketWriter writer)
		{
			writer.ContentHeader.m_option = 0;
			writer.ContentHeader.m_protocol = 30114;
			m_pkt.Serialize(ref writer);
		}
	}

	// SND_C_HS_RESURRECT_ACTOR
	public struct SND_C_HS_RESURRECT_ACTOR : ISND
	{
		public PKT_C_HS_RESURRECT_ACTOR m_pkt;

		public SND_C_HS_RESURRECT_ACTOR(ObjectInfo caster, ObjectInfo target)
		{
			m_pkt = new PKT_C_HS_RESURRECT_ACTOR(ref caster, ref target);
		}
		public SND_C_HS_RESURRECT_ACTOR(ref PacketReader reader)
		{
			m_pkt = new PKT_C_HS_RESURRECT_ACTOR(ref reader);
		}
		public SND_C_HS_RESURRECT_ACTOR(ref ContentReader reader)
		{
			m_pkt = new PKT_C_HS_RESURRECT_ACTOR(ref reader);
		}

		public ushort GetProtocol() { return 30115; }
		public IPKT GetPkt() { return m_pkt; }
		public byte GetCipher() { return 0; }

		public void RPC(ref PacketWriter writer)
		{
			writer.ContentHeader.m_option = 0;
			writer.ContentHeader.m_protocol = 30115;
			m_pkt.Serialize(ref writer);
		}
	}

	// SND_C_HS_CHAT
	public struct SND_C_HS_CHAT : ISND
	{
		public PKT_C_HS_CHAT m_pkt;

		/// <summary>
		/// Both strings go by ref. Strings are immutable and the refs point at this constructor's
		/// parameters, so nothing the PKT constructor does can change the caller's strings.
		/// </summary>
		public SND_C_HS_CHAT(CHAT_TYPE type, string name, string chatMessage)
		{
			m_pkt = new PKT_C_HS_CHAT(ref type, ref name, ref chatMessage);
		}
		public SND_C_HS_CHAT(ref PacketReader reader)
		{
			m_pkt = new PKT_C_HS_CHAT(ref reader);
		}
		public SND_C_HS_CHAT(ref ContentReader reader)
		{
			m_pkt = new PKT_C_HS_CHAT(ref reader);
		}

		public ushort GetProtocol() { return 30116; }
		public IPKT GetPkt() { return m_pkt; }
		public byte GetCipher() { return 0; }

		public void RPC(ref PacketWriter writer)
		{
			writer.ContentHeader.m_option = 0;
			writer.ContentHeader.m_protocol = 30116;
			m_pkt.Serialize(ref writer);
		}
	}

	// SND_C_HS_CHANGE_PRESET
	public struct SND_C_HS_CHANGE_PRESET : ISND
	{
		public PKT_C_HS_CHANGE_PRESET m_pkt;

		/// <summary>
		/// The preset number is a byte, so only values 0 through 255 can be passed.
		/// </summary>
		public SND_C_HS_CHANGE_PRESET(byte presetNo)
		{
			m_pkt = new PKT_C_HS_CHANGE_PRESET(ref presetNo);
		}
		public SND_C_HS_CHANGE_PRESET(ref PacketReader reader)
		{
			m_pkt = new PKT_C_HS_CHANGE_PRESET(ref reader);
		}
		public SND_C_HS_CHANGE_PRESET(ref ContentReader reader)
		{
			m_pkt = new PKT_C_HS_CHANGE_PRESET(ref reader);
		}

		public ushort GetProtocol() { return 30117; }
		public IPKT GetPkt() { return m_pkt; }
		public byte GetCipher() { return 0; }

		public void RPC(ref PacketWriter writer)
		{
			writer.ContentHeader.m_option = 0;
			writer.ContentHeader.m_protocol = 30117;
			m_pkt.Serialize(ref writer);
		}
	}

	// SND_C_HS_CHANGE_PLAYER_ITEM
	public struct SND_C_HS_CHANGE_PLAYER_ITEM : ISND
	{
		public PKT_C_HS_CHANGE_PLAYER_ITEM m_pkt;

		/// <summary>
		/// Four arguments share the type ITEM_CODE and reach the PKT constructor in the order
		/// character, weapon, gear1, gear2. A call that swaps two of them still compiles, so order
		/// is the only check.
		/// </summary>
		public SND_C_HS_CHANGE_PLAYER_ITEM(ITEM_CODE character, ITEM_CODE weapon, ITEM_CODE gear1, ITEM_CODE gear2, ushort enemyLevel)
		{
			m_pkt = new PKT_C_HS_CHANGE_PLAYER_ITEM(ref character, ref weapon, ref gear1, ref gear2, ref enemyLevel);
		}
		public SND_C_HS_CHANGE_PLAYER_ITEM(ref PacketReader reader)
		{
			m_pkt = new PKT_C_HS_CHANGE_PLAYER_ITEM(ref reader);
		}
		public SND_C_HS_CHANGE_PLAYER_ITEM(ref ContentReader reader)
		{
			m_pkt = new PKT_C_HS_CHANGE_PLAYER_ITEM(ref reader);
		}

		public ushort GetProtocol() { return 30118; }
		public IPKT GetPkt() { return m_pkt; }
		public byte GetCipher() { return 0; }

		public void RPC(ref PacketWriter writer)
		{
			writer.ContentHeader.m_option = 0;
			writer.ContentHeader.m_protocol = 30118;
			m_pkt.Serialize(ref writer);
		}
	}

	// SND_C_HS_TRAINING_RESET
	public struct SND_C_HS_TRAINING_RESET : ISND
	{
		/// <summary>
		/// There is no value constructor. A wrapper made with new SND_C_HS_TRAINING_RESET() holds
		/// m_pkt at its default value; otherwise m_pkt is set by one of the two decoding
		/// constructors.
		/// </summary>
		public PKT_C_HS_TRAINING_RESET m_pkt;
		public SND_C_HS_TRAINING_RESET(ref PacketReader reader)
		{
			m_pkt = new PKT_C_HS_TRAINING_RESET(ref reader);
		}
		public SND_C_HS_TRAINING_RESET(ref ContentReader reader)
		{
			m_pkt = new PKT_C_HS_TRAINING_RESET(ref reader);
		}

		public ushort GetProtocol() { return 30119; }
		public IPKT GetPkt() { return m_pkt; }
		public byte GetCipher() { return 0; }

		/// <summary>
		/// Only the header fields are set here; m_pkt is not serialized. Whatever the
		/// PKT_C_HS_TRAINING_RESET holds, including a decoded one, is not written by this method.
		/// </summary>
		public void RPC(ref PacketWriter writer)
		{
			writer.ContentHeader.m_option = 0;
			writer.ContentHeader.m_protocol = 30119;
		}
	}

	// SND_C_HS_EAOBJECT_CONTROL
	public struct SND_C_HS_EAOBJECT_CONTROL : ISND
	{
		public PKT_C_HS_EAOBJECT_CONTROL m_pkt;

		/// <summary>
		/// Seven values, among them an object id and a command id and the target's position and
		/// rotation as two Vector3D. Same-typed pairs depend on argument order alone.
		/// </summary>
		public SND_C_HS_EAOBJECT_CONTROL(ushort objectId, ACTION_CODE actionCode, ushort commandId, ObjectInfo targetInfo, Vector3D targetPos, Vector3D targetRot, OCCUPYING_AREA area)
		{
			m_pkt = new PKT_C_HS_EAOBJECT_CONTROL(ref objectId, ref actionCode, ref commandId, ref targetInfo, ref targetPos, ref targetRot, ref area);
		}
		public SND_C_HS_EAOBJECT_CONTROL(ref PacketReader reader)
		{
			m_pkt = new PKT_C_HS_EAOBJECT_CONTROL(ref reader);
		}
		public SND_C_HS_EAOBJECT_CONTROL(ref ContentReader reader)
		{
			m_pkt = new PKT_C_HS_EAOBJECT_CONTROL(ref reader);
		}

		public ushort GetProtocol() { return 30120; }
		public IPKT GetPkt() { return m_pkt; }
		public byte GetCipher() { return 0; }

		public void RPC(ref PacketWriter writer)
		{
			writer.ContentHeader.m_option = 0;
			writer.ContentHeader.m_protocol = 30120;
			m_pkt.Serialize(ref writer);
		}
	}

	// SND_C_HS_OBJECT_TARGET
	public struct SND_C_HS_OBJECT_TARGET : ISND
	{
		public PKT_C_HS_OBJECT_TARGET m_pkt;

		/// <summary>
		/// Both ids are ushort: the first is the acting object and the second its target. Swapping
		/// them compiles silently.
		/// </summary>
		public SND_C_HS_OBJECT_TARGET(ushort objectId, ushort targetObjectID)
		{
			m_pkt = new PKT_C_HS_OBJECT_TARGET(ref objectId, ref targetObjectID);
		}
		public SND_C_HS_OBJECT_TARGET(ref PacketReader reader)
		{
			m_pkt = new PKT_C_HS_OBJECT_TARGET(ref reader);
		}
		public SND_C_HS_OBJECT_TARGET(ref ContentReader reader)
		{
			m_pkt = new PKT_C_HS_OBJECT_TARGET(ref reader);
		}

		public ushort GetProtocol() { return 30121; }
		public IPKT GetPkt() { return m_pkt; }
		public byte GetCipher() { return 0; }

		public void RPC(ref PacketWriter writer)
		{
			writer.ContentHeader.m_option = 0;
			writer.ContentHeader.m_protocol = 30121;
			m_pkt.Serialize(ref writer);
		}
	}

	// SND_C_HS_REQUEST_AI_HOST_CHANGE
	public struct SND_C_HS_REQUEST_AI_HOST_CHANGE : ISND
	{
		public PKT_C_HS_REQUEST_AI_HOST_CHANGE m_pkt;

		/// <summary>
		/// A single ushort actor id, the same shape as the battle-result wrapper below; only the
		/// PKT type and id 30122 differ.
		/// </summary>
		public SND_C_HS_REQUEST_AI_HOST_CHANGE(ushort actorID)
		{
			m_pkt = new PKT_C_HS_REQUEST_AI_HOST_CHANGE(ref actorID);
		}
		public SND_C_HS_REQUEST_AI_HOST_CHANGE(ref PacketReader reader)
		{
			m_pkt = new PKT_C_HS_REQUEST_AI_HOST_CHANGE(ref reader);
		}
		public SND_C_HS_REQUEST_AI_HOST_CHANGE(ref ContentReader reader)
		{
			m_pkt = new PKT_C_HS_REQUEST_AI_HOST_CHANGE(ref reader);
		}

		public ushort GetProtocol() { return 30122; }
		public IPKT GetPkt() { return m_pkt; }
		public byte GetCipher() { return 0; }

		public void RPC(ref PacketWriter writer)
		{
			writer.ContentHeader.m_option = 0;
			writer.ContentHeader.m_protocol = 30122;
			m_pkt.Serialize(ref writer);
		}
	}

	// SND_C_HS_REQUEST_BATTLE_RESULT
	public struct SND_C_HS_REQUEST_BATTLE_RESULT : ISND
	{
		public PKT_C_HS_REQUEST_BATTLE_RESULT m_pkt;

		/// <summary>
		/// A single ushort actor id, forwarded by ref as a local copy.
		/// </summary>
		public SND_C_HS_REQUEST_BATTLE_RESULT(ushort actorID)
		{
			m_pkt = new PKT_C_HS_REQUEST_BATTLE_RESULT(ref actorID);
		}
		public SND_C_HS_REQUEST_BATTLE_RESULT(ref PacketReader reader)
		{
			m_pkt = new PKT_C_HS_REQUEST_BATTLE_RESULT(ref reader);
		}
		public SND_C_HS_REQUEST_BATTLE_RESULT(ref ContentReader reader)
		{
			m_pkt = new PKT_C_HS_REQUEST_BATTLE_RESULT(ref reader);
		}

		public ushort GetProtocol() { return 30123; }
		public IPKT GetPkt() { return m_pkt; }
		public byte GetCipher() { return 0; }
		/// <summary>
		/// Writes header protocol 30123, the last id in this namespace's sequence, and must stay
		/// equal to GetProtocol above.
		/// </summary>
		public void RPC(ref PacketWriter writer)
		{
			writer.ContentHeader.m_option = 0;
			writer.ContentHeader.m_protocol = 30123;
			m_pkt.Serialize(ref writer);
		}
	}
}
