/*
 * Defines message structs that turn battle-related values into a byte sequence and back through
 * the TalnoLia reader and writer types. Each struct has a field-wise constructor, a copy
 * constructor that takes its source by ref, one constructor per reader type, and one Serialize
 * overload per writer type. Each reader constructor consumes values in exactly the order its
 * matching Serialize writes them, so the two sides must change together. Enum fields travel as a
 * byte, or as an int for ITEM_CODE, and nested TypeDefine values serialize themselves in place.
 * Apart from the presence byte and count in front of the list in PKT_C_HS_SHOT, the structs write
 * no tags of their own, so a reader that falls out of step misreads every value after that point.
 */
namespace RenleVex
{
	/// <summary>
	/// Carries a single long, so the packet body is just that value in whatever form the writer
	/// gives a long.
	/// </summary>
	public struct PKT_C_HS_PING : TalnoLia.IPKT
	{
		/// <summary>
		/// ping time
		/// </summary>
		public long m_value;

		/// <summary>
		/// The long is copied into the field, so changing the caller's variable afterwards leaves
		/// the packet unchanged.
		/// </summary>
		public PKT_C_HS_PING(ref long value)
		{
			m_value = value;
		}
		/// <summary>
		/// Copies field by field from another packet. Taking rv by ref avoids copying the whole
		/// source struct for the call.
		/// </summary>
		public PKT_C_HS_PING(ref PKT_C_HS_PING rv)
		{
			m_value = rv.m_value;
		}

		/// <summary>
		/// Chaining to this() zero-fills the struct first, which lets the constructor use its own
		/// members before each one has been assigned. Here the single out read then assigns the
		/// only field.
		/// </summary>
		public PKT_C_HS_PING(ref TalnoLia.PacketReader reader)
			: this()
		{
			reader.Read(out m_value);
		}
		/// <summary>
		/// Performs the same read as the PacketReader constructor. Both reader overloads must
		/// consume the same values, in the same order, that the two Serialize overloads produce.
		/// </summary>
		public PKT_C_HS_PING(ref TalnoLia.ContentReader reader)
			: this()
		{
			reader.Read(out m_value);
		}

		/// <summary>
		/// Writes only m_value, so either reader constructor, reading one long, rebuilds the packet
		/// exactly.
		/// </summary>
		public void Serialize(ref TalnoLia.PacketWriter writer)
		{
			writer.Write(m_value);
		}
		public void Serialize(ref TalnoLia.ContentWriter writer)
		{
			writer.Write(m_value);
		}
	}
	/// <summary>
	/// Holds four values written in the order min, max, avg, pingList. The reader constructors read
	/// them back in that same order, so reordering fields means changing all four read and write
	/// methods.
	/// </summary>
	public struct PKT_C_HS_PING_STATISTICS : TalnoLia.IPKT
	{
		/// <summary>
		/// ping time
		/// </summary>
		public int m_min;
		/// <summary>
		/// This is the upper bound paired with m_min. Nothing in this struct compares the two.
		/// </summary>
		public int m_max;
		/// <summary>
		/// Being a float, it goes through the writer's float encoding rather than the int encoding
		/// used for the two bounds.
		/// </summary>
		public float m_avg;
		/// <summary>
		/// Both the copy constructor and the field-wise constructor share the string instance
		/// rather than duplicating it. This has no visible effect because strings are immutable.
		/// </summary>
		public string m_pingList;

		public PKT_C_HS_PING_STATISTICS(ref int min, ref int max, ref float avg, ref string pingList)
		{
			m_min = min;
			m_max = max;
			m_avg = avg;
			m_pingList = pingList;
		}
		public PKT_C_HS_PING_STATISTICS(ref PKT_C_HS_PING_STATISTICS rv)
		{
			m_min = rv.m_min;
			m_max = rv.m_max;
			m_avg = rv.m_avg;
			m_pingList = rv.m_pingList;
		}

		/// <summary>
		/// Reads two ints, a float and then the string, which is the exact sequence Serialize
		/// emits.
		/// </summary>
		public PKT_C_HS_PING_STATISTICS(ref TalnoLia.PacketReader reader)
			: this()
		{
			reader.Read(out m_min);
			reader.Read(out m_max);
			reader.Read(out m_avg);
			reader.Read(out m_pingList);
		}
		/// <summary>
		/// Mirrors the PacketReader constructor above read for read, so a change to one read
		/// sequence has to be made in the other too.
		/// </summary>
		public PKT_C_HS_PING_STATISTICS(ref TalnoLia.ContentReader reader)
			: this()
		{
			reader.Read(out m_min);
			reader.Read(out m_max);
			reader.Read(out m_avg);
			reader.Read(out m_pingList);
		}

		/// <summary>
		/// The write order here fixes the layout that both reader constructors assume.
		/// </summary>
		public void Serialize(ref TalnoLia.PacketWriter writer)
		{
			writer.Write(m_min);
			writer.Write(m_max);
			writer.Write(m_avg);
			writer.Write(m_pingList);
		}
		public void Serialize(ref TalnoLia.ContentWriter writer)
		{
			writer.Write(m_min);
			writer.Write(m_max);
			writer.Write(m_avg);
			writer.Write(m_pingList);
		}
	}
	public struct PKT_C_HS_DEVELOP_CHEAT_CHANGE_ITEM : TalnoLia.IPKT
	{
		/// <summary>
		/// change item packet. only for develop test!!!
		/// </summary>
		public ushort m_actorId;
		/// <summary>
		/// The slot travels as one byte, so ITEM_SLOT values must fit in 0 to 255. A larger
		/// underlying value is truncated by the byte cast in Serialize and comes back as a
		/// different slot.
		/// </summary>
		public TypeDefine.ITEM_SLOT m_slot;
		/// <summary>
		/// Sent as a 32-bit int, which is wider than the byte used for the slot, so item codes can
		/// use the full int range.
		/// </summary>
		public TypeDefine.ITEM_CODE m_item;
		public short m_level;
		/// <summary>
		/// This is the last value in the body, so it is read after the level and ends the packet.
		/// </summary>
		public bool m_enableGear;

		public PKT_C_HS_DEVELOP_CHEAT_CHANGE_ITEM(ref ushort actorId, ref TypeDefine.ITEM_SLOT slot, ref TypeDefine.ITEM_CODE item, ref short level, ref bool enableGear)
		{
			m_actorId = actorId;
			m_slot = slot;
			m_item = item;
			m_level = level;
			m_enableGear = enableGear;
		}
		public PKT_C_HS_DEVELOP_CHEAT_CHANGE_ITEM(ref PKT_C_HS_DEVELOP_CHEAT_CHANGE_ITEM rv)
		{
			m_actorId = rv.m_actorId;
			m_slot = rv.m_slot;
			m_item = rv.m_item;
			m_level = rv.m_level;
			m_enableGear = rv.m_enableGear;
		}

		/// <summary>
		/// Reads the actor id, the slot byte, the item int, the level and then the gear flag. Each
		/// enum passes through a local of its wire type and is cast back without a range check. An
		/// unrecognised byte or int therefore becomes an enum value that has no named member.
		/// </summary>
		public PKT_C_HS_DEVELOP_CHEAT_CHANGE_ITEM(ref TalnoLia.PacketReader reader)
			: this()
		{
			reader.Read(out m_actorId);
			byte ___enumval;
			reader.Read(out ___enumval);
			m_slot = (TypeDefine.ITEM_SLOT)___enumval;
			int iitem;
			reader.Read(out iitem);
			m_item = (TypeDefine.ITEM_CODE)iitem;
			reader.Read(out m_level);
			reader.Read(out m_enableGear);
		}
		public PKT_C_HS_DEVELOP_CHEAT_CHANGE_ITEM(ref TalnoLia.ContentReader reader)
			: this()
		{
			reader.Read(out m_actorId);
			byte ___enumval;
			reader.Read(out ___enumval);
			m_slot = (TypeDefine.ITEM_SLOT)___enumval;
			int iitem;
			reader.Read(out iitem);
			m_item = (TypeDefine.ITEM_CODE)iitem;
			reader.Read(out m_level);
			reader.Read(out m_enableGear);
		}

		public void Serialize(ref TalnoLia.PacketWriter writer)
		{
			writer.Write(m_actorId);
			// Narrows the slot to its one-byte wire form; for example, a slot whose underlying
			// value is 3 goes out as the single byte 3.
			byte ___enumval = (byte)(m_slot);
			writer.Write(___enumval);
			// The item code goes out as a four-byte int, matching the int read in both reader
			// constructors.
			int iitem = (int)(m_item);
			writer.Write(iitem);
			writer.Write(m_level);
			writer.Write(m_enableGear);
		}
		public void Serialize(ref TalnoLia.ContentWriter writer)
		{
			writer.Write(m_actorId);
			byte ___enumval = (byte)(m_slot);
			writer.Write(___enumval);
			int iitem = (int)(m_item);
			writer.Write(iitem);
			writer.Write(m_level);
			writer.Write(m_enableGear);
		}
	}
	/// <summary>
	/// Carries only an actor id as a ushort, so ids above 65535 cannot be represented.
	/// </summary>
	public struct PKT_C_HS_ACTOR_LOADING_COMPLETED : TalnoLia.IPKT
	{
		public ushort m_actorId;

		public PKT_C_HS_ACTOR_LOADING_COMPLETED(ref ushort actorId)
		{
			m_actorId = actorId;
		}
		public PKT_C_HS_ACTOR_LOADING_COMPLETED(ref PKT_C_HS_ACTOR_LOADING_COMPLETED rv)
		{
			m_actorId = rv.m_actorId;
		}

		public PKT_C_HS_ACTOR_LOADING_COMPLETED(ref TalnoLia.PacketReader reader)
			: this()
		{
			reader.Read(out m_actorId);
		}
		public PKT_C_HS_ACTOR_LOADING_COMPLETED(ref TalnoLia.ContentReader reader)
			: this()
		{
			reader.Read(out m_actorId);
		}

		public void Serialize(ref TalnoLia.PacketWriter writer)
		{
			writer.Write(m_actorId);
		}
		public void Serialize(ref TalnoLia.ContentWriter writer)
		{
			writer.Write(m_actorId);
		}
	}
	/// <summary>
	/// Wraps one MoveInfo and hands both directions to it, so the packet's layout is whatever
	/// MoveInfo's own Serialize writes.
	/// </summary>
	public struct PKT_C_HS_MOVE : TalnoLia.IPKT
	{
		public TypeDefine.MoveInfo m_moveInfo;

		public PKT_C_HS_MOVE(ref TypeDefine.MoveInfo moveInfo)
		{
			m_moveInfo = moveInfo;
		}
		public PKT_C_HS_MOVE(ref PKT_C_HS_MOVE rv)
		{
			m_moveInfo = rv.m_moveInfo;
		}

		/// <summary>
		/// The this() chain matters here. Calling Deserialize on the m_moveInfo field uses the
		/// struct's members before the constructor has assigned them, and C# accepts that only once
		/// the struct has been zero-initialised.
		/// </summary>
		public PKT_C_HS_MOVE(ref TalnoLia.PacketReader reader)
			: this()
		{
			m_moveInfo.Deserialize(ref reader);
		}
		public PKT_C_HS_MOVE(ref TalnoLia.ContentReader reader)
			: this()
		{
			m_moveInfo.Deserialize(ref reader);
		}

		public void Serialize(ref TalnoLia.PacketWriter writer)
		{
			m_moveInfo.Serialize(ref writer);
		}
		public void Serialize(ref TalnoLia.ContentWriter writer)
		{
			m_moveInfo.Serialize(ref writer);
		}
	}
	/// <summary>
	/// Its body is byte for byte the same as PKT_C_HS_MOVE, since both write only a MoveInfo.
	/// Nothing written here tells the two apart.
	/// </summary>
	public struct PKT_C_HS_FIX_MOVE : TalnoLia.IPKT
	{
		public TypeDefine.MoveInfo m_moveInfo;

		public PKT_C_HS_FIX_MOVE(ref TypeDefine.MoveInfo moveInfo)
		{
			m_moveInfo = moveInfo;
		}
		public PKT_C_HS_FIX_MOVE(ref PKT_C_HS_FIX_MOVE rv)
		{
			m_moveInfo = rv.m_moveInfo;
		}

		public PKT_C_HS_FIX_MOVE(ref TalnoLia.PacketReader reader)
			: this()
		{
			m_moveInfo.Deserialize(ref reader);
		}
		public PKT_C_HS_FIX_MOVE(ref TalnoLia.ContentReader reader)
			: this()
		{
			m_moveInfo.Deserialize(ref reader);
		}

		public void Serialize(ref TalnoLia.PacketWriter writer)
		{
			m_moveInfo.Serialize(ref writer);
		}
		public void Serialize(ref TalnoLia.ContentWriter writer)
		{
			m_moveInfo.Serialize(ref writer);
		}
	}
	/// <summary>
	/// Writes an actor id followed by three enums, each narrowed to one byte, so the body is the
	/// ushort plus three bytes.
	/// </summary>
	public struct PKT_C_HS_MOTION : TalnoLia.IPKT
	{
		public ushort m_actorId;
		public TypeDefine.OBJECT_TYPE m_type;
		public TypeDefine.MOTIONSTATE_MOVE m_motion;
		public TypeDefine.MOTIONSTATE_UPPER m_upperMotion;

		public PKT_C_HS_MOTION(ref ushort actorId, ref TypeDefine.OBJECT_TYPE type, ref TypeDefine.MOTIONSTATE_MOVE motion, ref TypeDefine.MOTIONSTATE_UPPER upperMotion)
		{
			m_actorId = actorId;
			m_type = type;
			m_motion = motion;
			m_upperMotion = upperMotion;
		}
		public PKT_C_HS_MOTION(ref PKT_C_HS_MOTION rv)
		{
			m_actorId = rv.m_actorId;
			m_type = rv.m_type;
			m_motion = rv.m_motion;
			m_upperMotion = rv.m_upperMotion;
		}

		public PKT_C_HS_MOTION(ref TalnoLia.PacketReader reader)
			: this()
		{
			reader.Read(out m_actorId);
			// One byte local is reused for all three enum reads. Each value is cast into its field
			// before the next read overwrites the local.
			byte ___enumval;
			reader.Read(out ___enumval);
			m_type = (TypeDefine.OBJECT_TYPE)___enumval;
			reader.Read(out ___enumval);
			m_motion = (TypeDefine.MOTIONSTATE_MOVE)___enumval;
			reader.Read(out ___enumval);
			m_upperMotion = (TypeDefine.MOTIONSTATE_UPPER)___enumval;
		}
		public PKT_C_HS_MOTION(ref TalnoLia.ContentReader reader)
			: this()
		{
			reader.Read(out m_actorId);
			byte ___enumval;
			reader.Read(out ___enumval);
			m_type = (TypeDefine.OBJECT_TYPE)___enumval;
			reader.Read(out ___enumval);
			m_motion = (TypeDefine.MOTIONSTATE_MOVE)___enumval;
			reader.Read(out ___enumval);
			m_upperMotion = (TypeDefine.MOTIONSTATE_UPPER)___enumval;
		}

		public void Serialize(ref TalnoLia.PacketWriter writer)
		{
			writer.Write(m_actorId);
			// Each enum is narrowed with an unchecked byte cast, so a value above 255 wraps
			// around. For example, 256 becomes 0 and is read back as a different state.
			byte ___enumval = (byte)(m_type);
			writer.Write(___enumval);
			___enumval = (byte)(m_motion);
			writer.Write(___enumval);
			___enumval = (byte)(m_upperMotion);
			writer.Write(___enumval);
		}
		public void Serialize(ref TalnoLia.ContentWriter writer)
		{
			writer.Write(m_actorId);
			byte ___enumval = (byte)(m_type);
			writer.Write(___enumval);
			___enumval = (byte)(m_motion);
			writer.Write(___enumval);
			___enumval = (byte)(m_upperMotion);
			writer.Write(___enumval);
		}
	}
	/// <summary>
	/// Besides its fixed fields, this packet carries an optional list of PickObject values. The
	/// list is encoded as a presence byte followed by a count and then the elements.
	/// </summary>
	public struct PKT_C_HS_SHOT : TalnoLia.IPKT
	{
		/// <summary>
		/// Shot. create battle object pkt
		/// </summary>
		public TypeDefine.ObjectInfo m_shooter;
		public TypeDefine.ITEM_CODE m_itemCode;
		public byte m_itemLevel;
		public TypeDefine.Vector3D m_shooterPos;
		public TypeDefine.Vector3D m_shooterRot;
		/// <summary>
		/// The list may be null, and null and empty are distinct on the wire. A null list is
		/// written as presence byte 1 with nothing after it, while an empty list is written as byte
		/// 0 followed by a count of 0.
		/// </summary>
		public System.Collections.Generic.List<TypeDefine.PickObject> m_pickObjList;

		/// <summary>
		/// The list is stored by reference, not copied. Adding to it after building the packet
		/// therefore changes what Serialize later writes.
		/// </summary>
		public PKT_C_HS_SHOT(ref TypeDefine.ObjectInfo shooter, ref TypeDefine.ITEM_CODE itemCode, ref byte itemLevel, ref TypeDefine.Vector3D shooterPos, ref TypeDefine.Vector3D shooterRot, System.Collections.Generic.List<TypeDefine.PickObject> pickObjList)
		{
			m_shooter = shooter;
			m_itemCode = itemCode;
			m_itemLevel = itemLevel;
			m_shooterPos = shooterPos;
			m_shooterRot = shooterRot;
			m_pickObjList = pickObjList;
		}
		/// <summary>
		/// Copies only the list reference, so the copy and rv share one List, and a change made
		/// through either is seen by both.
		/// </summary>
		public PKT_C_HS_SHOT(ref PKT_C_HS_SHOT rv)
		{
			m_shooter = rv.m_shooter;
			m_itemCode = rv.m_itemCode;
			m_itemLevel = rv.m_itemLevel;
			m_shooterPos = rv.m_shooterPos;
			m_shooterRot = rv.m_shooterRot;
			m_pickObjList = rv.m_pickObjList;
		}

		public PKT_C_HS_SHOT(ref TalnoLia.PacketReader reader)
			: this()
		{
			// Fields are read in Serialize order: the shooter, the item code as an int, the level
			// byte, the position, the rotation, and then the optional list.
			m_shooter.Deserialize(ref reader);
			int iitem;
			reader.Read(out iitem);
			m_itemCode = (TypeDefine.ITEM_CODE)iitem;
			reader.Read(out m_itemLevel);
			m_shooterPos.Deserialize(ref reader);
			m_shooterRot.Deserialize(ref reader);
			byte flags;
			// Serialize writes 0 when the list is present and 1 when it is null. Any nonzero byte
			// read here is treated as null.
			reader.Read(out flags);
			if (0 == flags)
			{
				m_pickObjList = new System.Collections.Generic.List<TypeDefine.PickObject>();
				int idx = 0, idx1 = 0;
				// The element count is read as an int. A zero or negative count leaves the loop
				// unentered and yields an empty list that is not null.
				reader.Read(out idx1);
				for (; idx < idx1; ++idx)
				{
					TypeDefine.PickObject value;
					// A new PickObject is created for each element before Deserialize fills it, so
					// each list entry is built from its own reads.
					value = new TypeDefine.PickObject();
					value.Deserialize(ref reader);
					m_pickObjList.Add(value);
				}
			}
			else
			{
				m_pickObjList = null;
			}
		}
		public PKT_C_HS_SHOT(ref TalnoLia.ContentReader reader)
			: this()
		{
			m_shooter.Deserialize(ref reader);
			int iitem;
			reader.Read(out iitem);
			m_itemCode = (TypeDefine.ITEM_CODE)iitem;
			reader.Read(out m_itemLevel);
			m_shooterPos.Deserialize(ref reader);
			m_shooterRot.Deserialize(ref reader);
			byte flags;
			reader.Read(out flags);
			if (0 == flags)
			{
				m_pickObjList = new System.Collections.Generic.List<TypeDefine.PickObject>();
				int idx = 0, idx1 = 0;
				reader.Read(out idx1);
				for (; idx < idx1; ++idx)
				{
					TypeDefine.PickObject value;
					value = new TypeDefine.PickObject();
					value.Deserialize(ref reader);
					m_pickObjList.Add(value);
				}
			}
			else
			{
				m_pickObjList = null;
			}
		}

		public void Serialize(ref TalnoLia.PacketWriter writer)
		{
			m_shooter.Serialize(ref writer);
			int iitem = (int)(m_itemCode);
			writer.Write(iitem);
			writer.Write(m_itemLevel);
			m_shooterPos.Serialize(ref writer);
			m_shooterRot.Serialize(ref writer);
			// The count comes from m_pickObjList.Count at the moment of writing, followed by each
			// element in list order. For three picks, the body ends with byte 0, then int 3, then
			// three serialized PickObjects.
			if (null != m_pickObjList)
			{
				byte flags = 0;
				writer.Write(flags);
				int idx = 0, idx1 = m_pickObjList.Count;
				writer.Write(idx1);
				for (; idx < idx1; ++idx)
				{
					m_pickObjList[idx].Serialize(ref writer);
				}
			}
			else
			{
				// For a null list only the flag is written, with no count. This matches the
				// reader's else branch, which reads nothing further.
				byte flags = 1;
				writer.Write(flags);
			}
		}
		public void Serialize(ref TalnoLia.ContentWriter writer)
		{
			m_shooter.Serialize(ref writer);
			int iitem = (int)(m_itemCode);
			writer.Write(iitem);
			writer.Write(m_itemLevel);
			m_shooterPos.Serialize(ref writer);
			m_shooterRot.Serialize(ref writer);
			if (null != m_pickObjList)
			{
				byte flags = 0;
				writer.Write(flags);
				int idx = 0, idx1 = m_pickObjList.Count;
				writer.Write(idx1);
				for (; idx < idx1; ++idx)
				{
					m_pickObjList[idx].Serialize(ref writer);
				}
			}
			else
			{
				byte flags = 1;
				writer.Write(flags);
			}
		}
	}
	/// <summary>
	/// The body is just the ushort actor id, the same layout as PKT_C_HS_ACTOR_LOADING_COMPLETED,
	/// so nothing in the body separates the two.
	/// </summary>
	public struct PKT_C_HS_LEAVE_ROOM : TalnoLia.IPKT
	{
		/// <summary>
		/// 방에서 퇴장
		/// </summary>
		public ushort m_actorId;

		public PKT_C_HS_LEAVE_ROOM(ref ushort actorId)
		{
			m_actorId = actorId;
		}
		public PKT_C_HS_LEAVE_ROOM(ref PKT_C_HS_LEAVE_ROOM rv)
		{
			m_actorId = rv.m_actorId;
		}

		public PKT_C_HS_LEAVE_ROOM(ref TalnoLia.PacketReader reader)
			: this()
		{
			reader.Read(out m_actorId);
		}
		public PKT_C_HS_LEAVE_ROOM(ref TalnoLia.ContentReader reader)
			: this()
		{
			reader.Read(out m_actorId);
		}

		public void Serialize(ref TalnoLia.PacketWriter writer)
		{
			writer.Write(m_actorId);
		}
		public void Serialize(ref TalnoLia.ContentWriter writer)
		{
			writer.Write(m_actorId);
		}
	}
	/// <summary>
	/// Sends an actor id and an OCCUPYING_AREA value narrowed to one byte.
	/// </summary>
	public struct PKT_C_HS_OCCUPYING_CONTROL : TalnoLia.IPKT
	{
		public ushort m_actorId;
		public TypeDefine.OCCUPYING_AREA m_occupyingControl;

		public PKT_C_HS_OCCUPYING_CONTROL(ref ushort actorId, ref TypeDefine.OCCUPYING_AREA occupyingControl)
		{
			m_actorId = actorId;
			m_occupyingControl = occupyingControl;
		}
		public PKT_C_HS_OCCUPYING_CONTROL(ref PKT_C_HS_OCCUPYING_CONTROL rv)
		{
			m_actorId = rv.m_actorId;
			m_occupyingControl = rv.m_occupyingControl;
		}

		public PKT_C_HS_OCCUPYING_CONTROL(ref TalnoLia.PacketReader reader)
			: this()
		{
			reader.Read(out m_actorId);
			byte ___enumval;
			reader.Read(out ___enumval);
			m_occupyingControl = (TypeDefine.OCCUPYING_AREA)___enumval;
		}
		public PKT_C_HS_OCCUPYING_CONTROL(ref TalnoLia.ContentReader reader)
			: this()
		{
			reader.Read(out m_actorId);
			byte ___enumval;
			reader.Read(out ___enumval);
			m_occupyingControl = (TypeDefine.OCCUPYING_AREA)___enumval;
		}

		public void Serialize(ref TalnoLia.PacketWriter writer)
		{
			writer.Write(m_actorId);
			// Area values must fit in a byte, and the reader casts that byte back without checking
			// that it names a defined area.
			byte ___enumval = (byte)(m_occupyingControl);
			writer.Write(___enumval);
		}
		public void Serialize(ref TalnoLia.ContentWriter writer)
		{
			writer.Write(m_actorId);
			byte ___enumval = (byte)(m_occupyingControl);
			writer.Write(___enumval);
		}
	}
	/// <summary>
	/// Unlike the cancel and finish packets, this one carries no action id. It names the action by
	/// its code and item, plus a level.
	/// </summary>
	public struct PKT_C_HS_CAST_ACTION : TalnoLia.IPKT
	{
		public TypeDefine.ObjectInfo m_objectInfo;
		public TypeDefine.ACTION_CODE m_actionCode;
		public TypeDefine.ITEM_CODE m_actionItem;
		public short m_level;

		public PKT_C_HS_CAST_ACTION(ref TypeDefine.ObjectInfo objectInfo, ref TypeDefine.ACTION_CODE actionCode, ref TypeDefine.ITEM_CODE actionItem, ref short level)
		{
			m_objectInfo = objectInfo;
			m_actionCode = actionCode;
			m_actionItem = actionItem;
			m_level = level;
		}
		public PKT_C_HS_CAST_ACTION(ref PKT_C_HS_CAST_ACTION rv)
		{
			m_objectInfo = rv.m_objectInfo;
			m_actionCode = rv.m_actionCode;
			m_actionItem = rv.m_actionItem;
			m_level = rv.m_level;
		}

		public PKT_C_HS_CAST_ACTION(ref TalnoLia.PacketReader reader)
			: this()
		{
			m_objectInfo.Deserialize(ref reader);
			// ACTION_CODE is read as one byte but ITEM_CODE as a full int, so the two enum reads
			// differ in width. Swapping their order would misread both values.
			byte ___enumval;
			reader.Read(out ___enumval);
			m_actionCode = (TypeDefine.ACTION_CODE)___enumval;
			int iitem;
			reader.Read(out iitem);
			m_actionItem = (TypeDefine.ITEM_CODE)iitem;
			reader.Read(out m_level);
		}
		public PKT_C_HS_CAST_ACTION(ref TalnoLia.ContentReader reader)
			: this()
		{
			m_objectInfo.Deserialize(ref reader);
			byte ___enumval;
			reader.Read(out ___enumval);
			m_actionCode = (TypeDefine.ACTION_CODE)___enumval;
			int iitem;
			reader.Read(out iitem);
			m_actionItem = (TypeDefine.ITEM_CODE)iitem;
			reader.Read(out m_level);
		}

		public void Serialize(ref TalnoLia.PacketWriter writer)
		{
			m_objectInfo.Serialize(ref writer);
			byte ___enumval = (byte)(m_actionCode);
			writer.Write(___enumval);
			int iitem = (int)(m_actionItem);
			writer.Write(iitem);
			writer.Write(m_level);
		}
		public void Serialize(ref TalnoLia.ContentWriter writer)
		{
			m_objectInfo.Serialize(ref writer);
			byte ___enumval = (byte)(m_actionCode);
			writer.Write(___enumval);
			int iitem = (int)(m_actionItem);
			writer.Write(iitem);
			writer.Write(m_level);
		}
	}
	/// <summary>
	/// Identifies the action by a ushort m_actionId as well as by its code. The id comes right
	/// after the object info and before the code byte.
	/// </summary>
	public struct PKT_C_HS_CANCEL_ACTION : TalnoLia.IPKT
	{
		public TypeDefine.ObjectInfo m_objectInfo;
		public ushort m_actionId;
		public TypeDefine.ACTION_CODE m_actionCode;
		public short m_level;

		public PKT_C_HS_CANCEL_ACTION(ref TypeDefine.ObjectInfo objectInfo, ref ushort actionId, ref TypeDefine.ACTION_CODE actionCode, ref short level)
		{
			m_objectInfo = objectInfo;
			m_actionId = actionId;
			m_actionCode = actionCode;
			m_level = level;
		}
		public PKT_C_HS_CANCEL_ACTION(ref PKT_C_HS_CANCEL_ACTION rv)
		{
			m_objectInfo = rv.m_objectInfo;
			m_actionId = rv.m_actionId;
			m_actionCode = rv.m_actionCode;
			m_level = rv.m_level;
		}

		public PKT_C_HS_CANCEL_ACTION(ref TalnoLia.PacketReader reader)
			: this()
		{
			m_objectInfo.Deserialize(ref reader);
			reader.Read(out m_actionId);
			byte ___enumval;
			reader.Read(out ___enumval);
			m_actionCode = (TypeDefine.ACTION_CODE)___enumval;
			reader.Read(out m_level);
		}
		public PKT_C_HS_CANCEL_ACTION(ref TalnoLia.ContentReader reader)
			: this()
		{
			m_objectInfo.Deserialize(ref reader);
			reader.Read(out m_actionId);
			byte ___enumval;
			reader.Read(out ___enumval);
			m_actionCode = (TypeDefine.ACTION_CODE)___enumval;
			reader.Read(out m_level);
		}

		public void Serialize(ref TalnoLia.PacketWriter writer)
		{
			m_objectInfo.Serialize(ref writer);
			writer.Write(m_actionId);
			byte ___enumval = (byte)(m_actionCode);
			writer.Write(___enumval);
			writer.Write(m_level);
		}
		public void Serialize(ref TalnoLia.ContentWriter writer)
		{
			m_objectInfo.Serialize(ref writer);
			writer.Write(m_actionId);
			byte ___enumval = (byte)(m_actionCode);
			writer.Write(___enumval);
			writer.Write(m_level);
		}
	}
	public struct PKT_C_HS_USE_ACTION : TalnoLia.IPKT
	{
		/// <summary>
		/// 해당 아이템을 사용
		/// </summary>
		public TypeDefine.ObjectInfo m_objectInfo;
		public TypeDefine.ACTION_CODE m_actionCode;
		public TypeDefine.ITEM_CODE m_actionItem;
		/// <summary>
		/// Position and rotation are Vector3D values that serialize themselves, placed between the
		/// item code and the target info.
		/// </summary>
		public TypeDefine.Vector3D m_pos;
		public TypeDefine.Vector3D m_rot;
		/// <summary>
		/// ActionTargetInfo serializes itself, so its length on the wire is set by its own
		/// Serialize. m_level is read only after the target info.
		/// </summary>
		public TypeDefine.ActionTargetInfo m_targetInfo;
		public short m_level;

		public PKT_C_HS_USE_ACTION(ref TypeDefine.ObjectInfo objectInfo, ref TypeDefine.ACTION_CODE actionCode, ref TypeDefine.ITEM_CODE actionItem, ref TypeDefine.Vector3D pos, ref TypeDefine.Vector3D rot, ref TypeDefine.ActionTargetInfo targetInfo, ref short level)
		{
			m_objectInfo = objectInfo;
			m_actionCode = actionCode;
			m_actionItem = actionItem;
			m_pos = pos;
			m_rot = rot;
			m_targetInfo = targetInfo;
			m_level = level;
		}
		public PKT_C_HS_USE_ACTION(ref PKT_C_HS_USE_ACTION rv)
		{
			m_objectInfo = rv.m_objectInfo;
			m_actionCode = rv.m_actionCode;
			m_actionItem = rv.m_actionItem;
			m_pos = rv.m_pos;
			m_rot = rv.m_rot;
			m_targetInfo = rv.m_targetInfo;
			m_level = rv.m_level;
		}

		/// <summary>
		/// The read order is object info, code byte, item int, position, rotation, target info and
		/// then level. It must match Serialize field for field.
		/// </summary>
		public PKT_C_HS_USE_ACTION(ref TalnoLia.PacketReader reader)
			: this()
		{
			m_objectInfo.Deserialize(ref reader);
			byte ___enumval;
			reader.Read(out ___enumval);
			m_actionCode = (TypeDefine.ACTION_CODE)___enumval;
			int iitem;
			reader.Read(out iitem);
			m_actionItem = (TypeDefine.ITEM_CODE)iitem;
			m_pos.Deserialize(ref reader);
			m_rot.Deserialize(ref reader);
			m_targetInfo.Deserialize(ref reader);
			reader.Read(out m_level);
		}
		public PKT_C_HS_USE_ACTION(ref TalnoLia.ContentReader reader)
			: this()
		{
			m_objectInfo.Deserialize(ref reader);
			byte ___enumval;
			reader.Read(out ___enumval);
			m_actionCode = (TypeDefine.ACTION_CODE)___enumval;
			int iitem;
			reader.Read(out iitem);
			m_actionItem = (TypeDefine.ITEM_CODE)iitem;
			m_pos.Deserialize(ref reader);
			m_rot.Deserialize(ref reader);
			m_targetInfo.Deserialize(ref reader);
			reader.Read(out m_level);
		}

		public void Serialize(ref TalnoLia.PacketWriter writer)
		{
			m_objectInfo.Serialize(ref writer);
			byte ___enumval = (byte)(m_actionCode);
			writer.Write(___enumval);
			int iitem = (int)(m_actionItem);
			writer.Write(iitem);
			m_pos.Serialize(ref writer);
			m_rot.Serialize(ref writer);
			m_targetInfo.Serialize(ref writer);
			writer.Write(m_level);
		}
		public void Serialize(ref TalnoLia.ContentWriter writer)
		{
			m_objectInfo.Serialize(ref writer);
			byte ___enumval = (byte)(m_actionCode);
			writer.Write(___enumval);
			int iitem = (int)(m_actionItem);
			writer.Write(iitem);
			m_pos.Serialize(ref writer);
			m_rot.Serialize(ref writer);
			m_targetInfo.Serialize(ref writer);
			writer.Write(m_level);
		}
	}
	public struct PKT_C_HS_EXECUTE_COMMAND : TalnoLia.IPKT
	{
		/// <summary>
		/// 실행하려는 커멘드
		/// </summary>
		public TypeDefine.ObjectInfo m_objectInfo;
		/// <summary>
		/// Both ids are sent as ushorts: the action id right after the object info, and the command
		/// id right after the code byte.
		/// </summary>
		public ushort m_actionId;
		public TypeDefine.ACTION_CODE m_actionCode;
		public ushort m_commandId;
		public TypeDefine.Vector3D m_pos;
		public TypeDefine.Vector3D m_rot;
		/// <summary>
		/// This field is a CommandTargetInfo, a different type from the ActionTargetInfo in
		/// PKT_C_HS_USE_ACTION. The two bodies are not interchangeable, even though the fields
		/// around the target are similar.
		/// </summary>
		public TypeDefine.CommandTargetInfo m_targetInfo;
		public short m_level;

		public PKT_C_HS_EXECUTE_COMMAND(ref TypeDefine.ObjectInfo objectInfo, ref ushort actionId, ref TypeDefine.ACTION_CODE actionCode, ref ushort commandId, ref TypeDefine.Vector3D pos, ref TypeDefine.Vector3D rot, ref TypeDefine.CommandTargetInfo targetInfo, ref short level)
		{
			m_objectInfo = objectInfo;
			m_actionId = actionId;
			m_actionCode = actionCode;
			m_commandId = commandId;
			m_pos = pos;
			m_rot = rot;
			m_targetInfo = targetInfo;
			m_level = level;
		}
		public PKT_C_HS_EXECUTE_COMMAND(ref PKT_C_HS_EXECUTE_COMMAND rv)
		{
			m_objectInfo = rv.m_objectInfo;
			m_actionId = rv.m_actionId;
			m_actionCode = rv.m_actionCode;
			m_commandId = rv.m_commandId;
			m_pos = rv.m_pos;
			m_rot = rv.m_rot;
			m_targetInfo = rv.m_targetInfo;
			m_level = rv.m_level;
		}

		/// <summary>
		/// Reads eight values in Serialize order. Leaving out the m_commandId read would shift its
		/// two bytes into the start of the position.
		/// </summary>
		public PKT_C_HS_EXECUTE_COMMAND(ref TalnoLia.PacketReader reader)
			: this()
		{
			m_objectInfo.Deserialize(ref reader);
			reader.Read(out m_actionId);
			byte ___enumval;
			reader.Read(out ___enumval);
			m_actionCode = (TypeDefine.ACTION_CODE)___enumval;
			reader.Read(out m_commandId);
			m_pos.Deserialize(ref reader);
			m_rot.Deserialize(ref reader);
			m_targetInfo.Deserialize(ref reader);
			reader.Read(out m_level);
		}
		public PKT_C_HS_EXECUTE_COMMAND(ref TalnoLia.ContentReader reader)
			: this()
		{
			m_objectInfo.Deserialize(ref reader);
			reader.Read(out m_actionId);
			byte ___enumval;
			reader.Read(out ___enumval);
			m_actionCode = (TypeDefine.ACTION_CODE)___enumval;
			reader.Read(out m_commandId);
			m_pos.Deserialize(ref reader);
			m_rot.Deserialize(ref reader);
			m_targetInfo.Deserialize(ref reader);
			reader.Read(out m_level);
		}

		public void Serialize(ref TalnoLia.PacketWriter writer)
		{
			m_objectInfo.Serialize(ref writer);
			writer.Write(m_actionId);
			byte ___enumval = (byte)(m_actionCode);
			writer.Write(___enumval);
			writer.Write(m_commandId);
			m_pos.Serialize(ref writer);
			m_rot.Serialize(ref writer);
			m_targetInfo.Serialize(ref writer);
			writer.Write(m_level);
		}
		public void Serialize(ref TalnoLia.ContentWriter writer)
		{
			m_objectInfo.Serialize(ref writer);
			writer.Write(m_actionId);
			byte ___enumval = (byte)(m_actionCode);
			writer.Write(___enumval);
			writer.Write(m_commandId);
			m_pos.Serialize(ref writer);
			m_rot.Serialize(ref writer);
			m_targetInfo.Serialize(ref writer);
			writer.Write(m_level);
		}
	}
	/// <summary>
	/// Carries only the object info and the ushort action id, with no action code or level.
	/// </summary>
	public struct PKT_C_HS_FINISH_ACTION : TalnoLia.IPKT
	{
		public TypeDefine.ObjectInfo m_objectInfo;
		public ushort m_actionId;

		public PKT_C_HS_FINISH_ACTION(ref TypeDefine.ObjectInfo objectInfo, ref ushort actionId)
		{
			m_objectInfo = objectInfo;
			m_actionId = actionId;
		}
		public PKT_C_HS_FINISH_ACTION(ref PKT_C_HS_FINISH_ACTION rv)
		{
			m_objectInfo = rv.m_objectInfo;
			m_actionId = rv.m_actionId;
		}

		/// <summary>
		/// Reads the nested object info first and then the id, matching both Serialize overloads.
		/// </summary>
		public PKT_C_HS_FINISH_ACTION(ref TalnoLia.PacketReader reader)
			: this()
		{
			m_objectInfo.Deserialize(ref reader);
			reader.Read(out m_actionId);
		}
		public PKT_C_HS_FINISH_ACTION(ref TalnoLia.ContentReader reader)
			: this()
		{
			m_objectInfo.Deserialize(ref reader);
			reader.Read(out m_actionId);
		}

		public void Serialize(ref TalnoLia.PacketWriter writer)
		{
			m_objectInfo.Serialize(ref writer);
			writer.Write(m_actionId);
		}
		/// <summary>
		/// Matches the PacketWriter overload write for write, so both writer kinds emit the same
		/// field sequence.
		/// </summary>
		public void Serialize(ref TalnoLia.ContentWriter writer)
		{
			m_objectInfo.Serialize(ref writer);
			writer.Write(m_actionId);
		}
	}
}
