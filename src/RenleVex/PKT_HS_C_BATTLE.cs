/*
 * Defines the battle packets a sender and receiver exchange. Each struct here can be built four
 * ways: from its field values, as a copy of another instance, or by reading from a PacketReader or
 * a ContentReader. Each has a matching Serialize for PacketWriter and for ContentWriter. A reader
 * constructor must consume fields in exactly the order Serialize writes them, or every later field
 * is misread. Lists are prefixed with a flag byte (0 = present, then an int count and the
 * elements; 1 = null). Copy constructors copy list references, so a copy and its source share one
 * List.
 */
using System.Collections.Generic;
using TalnoLia;

namespace RenleVex
{
	/// <summary>
	/// Room state plus one ushort value. On the wire the state is a single byte, followed by the
	/// ushort.
	/// </summary>
	public struct PKT_HS_C_ROOMSTATE : IPKT
	{
		public TypeDefine.ROOM_STATE m_roomState;
		public ushort m_value;
		/// <summary>
		/// The ref parameters are only read; their values are copied into the fields and never
		/// written back.
		/// </summary>
		public PKT_HS_C_ROOMSTATE(ref TypeDefine.ROOM_STATE roomState, ref ushort value)
		{
			m_roomState = roomState;
			m_value = value;
		}

		/// <summary>
		/// Field-by-field copy; both fields are value types, so the copy is independent of its
		/// source.
		/// </summary>
		public PKT_HS_C_ROOMSTATE(ref PKT_HS_C_ROOMSTATE rv)
		{
			m_roomState = rv.m_roomState;
			m_value = rv.m_value;
		}

		public PKT_HS_C_ROOMSTATE(ref PacketReader reader)
		{
			// Zeroing the whole struct first satisfies the struct's definite-assignment rule, so
			// fields can then be passed as out arguments. Any field not read afterwards keeps its
			// default.
			this = new PKT_HS_C_ROOMSTATE();

			byte roomstate;
			reader.Read(out roomstate);
			// The cast does no range check. A byte with no named ROOM_STATE member is still stored
			// as that numeric value.
			m_roomState = (TypeDefine.ROOM_STATE)roomstate;

			// Read after the state byte, matching the write order in Serialize.
			reader.Read(out m_value);
		}

		public PKT_HS_C_ROOMSTATE(ref ContentReader reader)
		{
			this = new PKT_HS_C_ROOMSTATE();

			byte roomstate;
			reader.Read(out roomstate);
			m_roomState = (TypeDefine.ROOM_STATE)roomstate;

			reader.Read(out m_value);
		}

		/// <summary>
		/// Mirrors the PacketReader constructor: the state byte first, then the ushort.
		/// </summary>
		public void Serialize(ref PacketWriter writer)
		{
			// The state must fit in a byte to survive the round trip. In an unchecked context a
			// larger value keeps only its low 8 bits, e.g. 257 is sent as 1.
			byte roomstate = (byte)m_roomState;
			writer.Write(roomstate);

			writer.Write(m_value);
		}

		/// <summary>
		/// Same layout as the PacketWriter overload, so bytes written with either writer read back
		/// with either constructor.
		/// </summary>
		public void Serialize(ref ContentWriter writer)
		{
			byte roomstate = (byte)m_roomState;
			writer.Write(roomstate);

			writer.Write(m_value);
		}
	}

	/// <summary>
	/// A nullable list of respawn entries, sent as a flag byte, then the count and each entry's own
	/// encoding.
	/// </summary>
	public struct PKT_HS_C_RESPAWN_LIST : IPKT
	{
		/// <summary>
		/// May be null. A null list and an empty list encode differently (flag 1 versus flag 0 with
		/// count 0) and decode back to null and empty respectively.
		/// </summary>
		public List<TypeDefine.RespawnInfo> m_respawnInfo;

		/// <summary>
		/// Stores the caller's List reference, so later changes the caller makes to that list show
		/// up in this packet and in what it serializes.
		/// </summary>
		public PKT_HS_C_RESPAWN_LIST(List<TypeDefine.RespawnInfo> respawnInfo)
		{
			m_respawnInfo = respawnInfo;
		}

		/// <summary>
		/// Copies only the reference, so both packets share and can modify the same List.
		/// </summary>
		public PKT_HS_C_RESPAWN_LIST(ref PKT_HS_C_RESPAWN_LIST rv)
		{
			m_respawnInfo = rv.m_respawnInfo;
		}

		public PKT_HS_C_RESPAWN_LIST(ref PacketReader reader)
		{
			this = new PKT_HS_C_RESPAWN_LIST();

            byte classInitialized;
            reader.Read(out classInitialized);
            // Only 0 means a list follows. Any other flag value, not just the 1 that Serialize
            // writes, yields null, and no further bytes are read.
            if (0 == classInitialized)
            {
                m_respawnInfo = new List<TypeDefine.RespawnInfo>();
                int length = 0;
                // Count is read as an int. A count of 0 or a negative count leaves an empty list,
                // since the loop body never runs.
                reader.Read(out length);
                for (int i = 0; i < length; ++i)
                {
                    // A fresh entry is filled by its own Deserialize, which consumes that entry's
                    // bytes from the same reader. The next iteration then starts right after them.
                    TypeDefine.RespawnInfo instance = new TypeDefine.RespawnInfo();
                    instance.Deserialize(ref reader);
                    m_respawnInfo.Add(instance);
                }
            }
            else
            {
                // Null case: the flag byte was the whole encoding of this field.
                m_respawnInfo = null;
            }

        }

		/// <summary>
		/// Same decoding as the PacketReader constructor, using the ContentReader's Read and the
		/// entries' ContentReader overload.
		/// </summary>
		public PKT_HS_C_RESPAWN_LIST(ref ContentReader reader)
		{
			this = new PKT_HS_C_RESPAWN_LIST();

            byte classInitialized;
            reader.Read(out classInitialized);
            if (0 == classInitialized)
            {
                m_respawnInfo = new List<TypeDefine.RespawnInfo>();
                int length = 0;
                reader.Read(out length);
                for (int i = 0; i < length; ++i)
                {
                    TypeDefine.RespawnInfo instance = new TypeDefine.RespawnInfo();
                    instance.Deserialize(ref reader);
                    m_respawnInfo.Add(instance);
                }
            }
            else
            {
                m_respawnInfo = null;
            }

		}

		/// <summary>
		/// Example: a two-entry list writes flag 0, count 2, then entry 0's bytes and entry 1's
		/// bytes. A null list writes just the byte 1.
		/// </summary>
		public void Serialize(ref PacketWriter writer)
		{
            if (null != m_respawnInfo)
            {
                byte writeclassInitialized = 0;
                writer.Write(writeclassInitialized);

                // The count is taken once up front. Adding or removing entries while writing would
                // make the written count disagree with the entries that follow.
                int length = m_respawnInfo.Count;
                writer.Write(length);

                for (int i = 0; i < length; ++i)
                {
                    m_respawnInfo[i].Serialize(ref writer);
                }
            }
            else
            {
                // The null case writes only the flag, so the reader stops here too.
                byte writeclassInitialized = 1;
                writer.Write(writeclassInitialized);
            }

		}

		/// <summary>
		/// Same encoding as the PacketWriter overload, delegating each entry to its ContentWriter
		/// serializer.
		/// </summary>
		public void Serialize(ref ContentWriter writer)
		{
            if (null != m_respawnInfo)
            {
                byte writeclassInitialized = 0;
                writer.Write(writeclassInitialized);

                int length = m_respawnInfo.Count;
                writer.Write(length);

                for (int i = 0; i < length; ++i)
                {
                    m_respawnInfo[i].Serialize(ref writer);
                }
            }
            else
            {
                byte writeclassInitialized = 1;
                writer.Write(writeclassInitialized);
            }

		}
	}

	/// <summary>
	/// A single respawn entry with no flag or count. The wire bytes are exactly the entry's own
	/// encoding.
	/// </summary>
	public struct PKT_HS_C_RESPAWN : IPKT
	{
		public TypeDefine.RespawnInfo m_respawnInfo;

		public PKT_HS_C_RESPAWN(ref TypeDefine.RespawnInfo respawnInfo)
		{
			m_respawnInfo = respawnInfo;
		}

		public PKT_HS_C_RESPAWN(ref PKT_HS_C_RESPAWN rv)
		{
			m_respawnInfo = rv.m_respawnInfo;
		}

        public PKT_HS_C_RESPAWN(ref PacketReader reader)
        {
            this = new PKT_HS_C_RESPAWN();

            // Deserialize is called on the field itself after zeroing, so the field is filled
            // directly from the reader.
            m_respawnInfo.Deserialize(ref reader);
        }

        public PKT_HS_C_RESPAWN(ref ContentReader reader)
        {
            this = new PKT_HS_C_RESPAWN();

            m_respawnInfo.Deserialize(ref reader);
        }

		/// <summary>
		/// Delegates the whole layout to the entry, the inverse of the reader constructor.
		/// </summary>
		public void Serialize(ref PacketWriter writer)
		{
			m_respawnInfo.Serialize(ref writer);

		}

		public void Serialize(ref ContentWriter writer)
		{
			m_respawnInfo.Serialize(ref writer);

		}
	}

	/// <summary>
	/// Battle-start data. Wire order: two uints, two enum bytes, the nullable score list, then the
	/// hide-time byte.
	/// </summary>
	public struct PKT_HS_C_START_BATTLE : IPKT
	{
		/// <summary>
		/// Read and written as a uint, first in the packet.
		/// </summary>
		public uint m_gameLeftTimeInSec;
        public uint m_gameLeftExtraTimeInSec;
        public TypeDefine.OCCUPYING_STATE m_occupyState;
        public TypeDefine.OCCUPYING_EXTRATIME_STATE m_extraTimeState;
		/// <summary>
		/// Nullable ushort list with the same flag-byte encoding as the other lists here. It is
		/// written after both enum bytes.
		/// </summary>
		public List<ushort> m_score;
		/// <summary>
		/// Last field. It is read only after the whole score list (or just its null flag) has been
		/// consumed.
		/// </summary>
		public byte m_HideTime;

		/// <summary>
		/// Value fields are copied. The score list is stored by reference, so it stays shared with
		/// the caller.
		/// </summary>
		public PKT_HS_C_START_BATTLE(ref uint gameLeftTimeInSec, ref uint gameLeftExtraTimeInSec, ref TypeDefine.OCCUPYING_STATE occupyState, ref TypeDefine.OCCUPYING_EXTRATIME_STATE extraTimeState, List<ushort> score, ref byte HideTime)
		{
			m_gameLeftTimeInSec = gameLeftTimeInSec;
			m_gameLeftExtraTimeInSec = gameLeftExtraTimeInSec;
			m_occupyState = occupyState;
			m_extraTimeState = extraTimeState;
			m_score = score;
			m_HideTime = HideTime;
		}

		public PKT_HS_C_START_BATTLE(ref PKT_HS_C_START_BATTLE rv)
		{
			m_gameLeftTimeInSec = rv.m_gameLeftTimeInSec;
			m_gameLeftExtraTimeInSec = rv.m_gameLeftExtraTimeInSec;
			m_occupyState = rv.m_occupyState;
			m_extraTimeState = rv.m_extraTimeState;
			m_score = rv.m_score;
			m_HideTime = rv.m_HideTime;
		}

		public PKT_HS_C_START_BATTLE(ref PacketReader reader)
		{
			this = new PKT_HS_C_START_BATTLE();

			// Both time values come before the state bytes. Reordering either here or in Serialize
			// shifts every later field.
			reader.Read(out m_gameLeftTimeInSec);
			reader.Read(out m_gameLeftExtraTimeInSec);

			byte occupystate;
			reader.Read(out occupystate);
			// Occupy state is one byte on the wire and is cast without a range check.
			m_occupyState = (TypeDefine.OCCUPYING_STATE)occupystate;

			byte extratime;
			reader.Read(out extratime);
            m_extraTimeState = (TypeDefine.OCCUPYING_EXTRATIME_STATE)extratime;

            byte classInitialized;
            reader.Read(out classInitialized);
            // Flag 0 means a count and that many ushorts follow. Any other value means null.
            if (0 == classInitialized)
            {
                m_score = new List<ushort>();
                int length = 0;
                reader.Read(out length);
                for (int i = 0; i < length; ++i)
                {
                    ushort instance;
                    // Each score is read as a bare ushort, so no per-element flag or nested
                    // Deserialize is involved.
                    reader.Read(out instance);
                    m_score.Add(instance);
                }
            }
            else
            {
                m_score = null;
            }

			// When the list is null, this byte directly follows the flag byte.
			reader.Read(out m_HideTime);
		}

		/// <summary>
		/// Same sequence as the PacketReader constructor, field for field.
		/// </summary>
		public PKT_HS_C_START_BATTLE(ref ContentReader reader)
		{
			this = new PKT_HS_C_START_BATTLE();

			reader.Read(out m_gameLeftTimeInSec);
			reader.Read(out m_gameLeftExtraTimeInSec);

			byte occupystate;
			reader.Read(out occupystate);
			m_occupyState = (TypeDefine.OCCUPYING_STATE)occupystate;

			byte extratime;
			reader.Read(out extratime);
			m_extraTimeState = (TypeDefine.OCCUPYING_EXTRATIME_STATE)extratime;

            byte classInitialized;
            reader.Read(out classInitialized);
            if (0 == classInitialized)
            {
                m_score = new List<ushort>();
                int length = 0;
                reader.Read(out length);
                for (int i = 0; i < length; ++i)
                {
                    ushort instance;
                    reader.Read(out instance);
                    m_score.Add(instance);
                }
            }
            else
            {
                m_score = null;
            }

			reader.Read(out m_HideTime);
		}

		/// <summary>
		/// Example: scores {3, 5} write the two uints, the two state bytes, flag 0, count 2, 3, 5,
		/// then the hide-time byte.
		/// </summary>
		public void Serialize(ref PacketWriter writer)
		{
			writer.Write(m_gameLeftTimeInSec);
			writer.Write(m_gameLeftExtraTimeInSec);

			// Both enum states must fit in a byte. Larger values are truncated by the cast in an
			// unchecked context.
			byte occupystate = (byte)m_occupyState;
			writer.Write(occupystate);

			byte extratime = (byte)m_extraTimeState;
			writer.Write(extratime);

            if (null != m_score)
            {
                byte writeclassInitialized = 0;
                writer.Write(writeclassInitialized);

                int length = m_score.Count;
                writer.Write(length);

                for (int i = 0; i < length; ++i)
                {
                    writer.Write(m_score[i]);
                }
            }
            else
            {
                byte writeclassInitialized = 1;
                writer.Write(writeclassInitialized);
            }

			// Written after the list, keeping the order the reader constructors expect.
			writer.Write(m_HideTime);
		}

		/// <summary>
		/// Identical layout to the PacketWriter overload.
		/// </summary>
		public void Serialize(ref ContentWriter writer)
		{
			writer.Write(m_gameLeftTimeInSec);
			writer.Write(m_gameLeftExtraTimeInSec);

			byte occupystate = (byte)m_occupyState;
			writer.Write(occupystate);

			byte extratime = (byte)m_extraTimeState;
			writer.Write(extratime);

            if (null != m_score)
            {
                byte writeclassInitialized = 0;
                writer.Write(writeclassInitialized);

                int length = m_score.Count;
                writer.Write(length);

                for (int i = 0; i < length; ++i)
                {
                    writer.Write(m_score[i]);
                }
            }
            else
            {
                byte writeclassInitialized = 1;
                writer.Write(writeclassInitialized);
            }

			writer.Write(m_HideTime);
		}
	}

	/// <summary>
	/// A nullable list of movement entries, encoded like the respawn list: flag byte, int count,
	/// then each entry.
	/// </summary>
	public struct PKT_HS_C_MOVE_LIST : IPKT
	{
		public List<TypeDefine.MoveInfo> m_moveInfo;

		/// <summary>
		/// Keeps the caller's List reference rather than a copy.
		/// </summary>
		public PKT_HS_C_MOVE_LIST(List<TypeDefine.MoveInfo> moveInfo)
		{
			m_moveInfo = moveInfo;
		}

		/// <summary>
		/// Shares the source's List instance.
		/// </summary>
		public PKT_HS_C_MOVE_LIST(ref PKT_HS_C_MOVE_LIST rv)
		{
			m_moveInfo = rv.m_moveInfo;
		}

		public PKT_HS_C_MOVE_LIST(ref PacketReader reader)
		{
			this = new PKT_HS_C_MOVE_LIST();

            byte classInitialized;
            reader.Read(out classInitialized);
            // Only flag 0 produces a list. Any other value leaves the field null with nothing more
            // read.
            if (0 == classInitialized)
            {
                m_moveInfo = new List<TypeDefine.MoveInfo>();
                int length = 0;
                // A non-positive count produces an empty, non-null list.
                reader.Read(out length);
                for (int i = 0; i < length; ++i)
                {
                    // Each entry consumes its own bytes from the shared reader before the next one
                    // starts.
                    TypeDefine.MoveInfo instance = new TypeDefine.MoveInfo();
                    instance.Deserialize(ref reader);
                    m_moveInfo.Add(instance);
                }
            }
            else
            {
                m_moveInfo = null;
            }

		}

		/// <summary>
		/// ContentReader counterpart with the same layout.
		/// </summary>
		public PKT_HS_C_MOVE_LIST(ref ContentReader reader)
		{
			this = new PKT_HS_C_MOVE_LIST();

            byte classInitialized;
            reader.Read(out classInitialized);
            if (0 == classInitialized)
            {
                m_moveInfo = new List<TypeDefine.MoveInfo>();
                int length = 0;
                reader.Read(out length);
                for (int i = 0; i < length; ++i)
                {
                    TypeDefine.MoveInfo instance = new TypeDefine.MoveInfo();
                    instance.Deserialize(ref reader);
                    m_moveInfo.Add(instance);
                }
            }
            else
            {
                m_moveInfo = null;
            }

		}

		/// <summary>
		/// Flag 0, count, entries in index order. A null list writes just 1.
		/// </summary>
		public void Serialize(ref PacketWriter writer)
		{
            if (null != m_moveInfo)
            {
                byte writeclassInitialized = 0;
                writer.Write(writeclassInitialized);

                int length = m_moveInfo.Count;
                writer.Write(length);

                for (int i = 0; i < length; ++i)
                {
                    m_moveInfo[i].Serialize(ref writer);
                }
            }
            else
            {
                byte writeclassInitialized = 1;
                writer.Write(writeclassInitialized);
            }

		}

		/// <summary>
		/// Same layout for the ContentWriter.
		/// </summary>
		public void Serialize(ref ContentWriter writer)
		{
            if (null != m_moveInfo)
            {
                byte writeclassInitialized = 0;
                writer.Write(writeclassInitialized);

                int length = m_moveInfo.Count;
                writer.Write(length);

                for (int i = 0; i < length; ++i)
                {
                    m_moveInfo[i].Serialize(ref writer);
                }
            }
            else
            {
                byte writeclassInitialized = 1;
                writer.Write(writeclassInitialized);
            }

		}
	}

	/// <summary>
	/// A single movement entry, encoded solely by that entry.
	/// </summary>
	public struct PKT_HS_C_MOVE : IPKT
	{
		public TypeDefine.MoveInfo m_moveInfo;

		public PKT_HS_C_MOVE(ref TypeDefine.MoveInfo moveInfo)
		{
			m_moveInfo = moveInfo;
		}

		public PKT_HS_C_MOVE(ref PKT_HS_C_MOVE rv)
		{
			m_moveInfo = rv.m_moveInfo;
		}

        public PKT_HS_C_MOVE(ref PacketReader reader)
        {
            this = new PKT_HS_C_MOVE();

            // Fills the zeroed field directly from the reader.
            m_moveInfo.Deserialize(ref reader);
        }

        public PKT_HS_C_MOVE(ref ContentReader reader)
        {
            this = new PKT_HS_C_MOVE();

            m_moveInfo.Deserialize(ref reader);
        }

		public void Serialize(ref PacketWriter writer)
		{
			m_moveInfo.Serialize(ref writer);

		}

		public void Serialize(ref ContentWriter writer)
		{
			m_moveInfo.Serialize(ref writer);

		}
	}

    /// <summary>
    /// Its wire layout is byte-for-byte the same as PKT_HS_C_MOVE. The bytes alone cannot tell the
    /// two apart, so the receiver must know which type to construct.
    /// </summary>
    public struct PKT_HS_C_FIX_MOVE : IPKT
    {
        public TypeDefine.MoveInfo m_moveInfo;

        public PKT_HS_C_FIX_MOVE(ref TypeDefine.MoveInfo moveInfo)
        {
            m_moveInfo = moveInfo;
        }

        public PKT_HS_C_FIX_MOVE(ref PKT_HS_C_FIX_MOVE rv)
        {
            m_moveInfo = rv.m_moveInfo;
        }

        public PKT_HS_C_FIX_MOVE(ref PacketReader reader)
        {
            this = new PKT_HS_C_FIX_MOVE();

            // Same decoding as PKT_HS_C_MOVE: the entry's Deserialize is the whole packet.
            m_moveInfo.Deserialize(ref reader);
        }

        public PKT_HS_C_FIX_MOVE(ref ContentReader reader)
        {
            this = new PKT_HS_C_FIX_MOVE();

            m_moveInfo.Deserialize(ref reader);
        }

        /// <summary>
        /// Delegates entirely to the entry's serializer.
        /// </summary>
        public void Serialize(ref PacketWriter writer)
        {
            m_moveInfo.Serialize(ref writer);
        }

        public void Serialize(ref ContentWriter writer)
        {
            m_moveInfo.Serialize(ref writer);
        }
    }

    /// <summary>
    /// Actor motion. Wire order: ushort actor id, then a move-motion byte and an upper-body-motion
    /// byte.
    /// </summary>
    public struct PKT_HS_C_MOTION : IPKT
    {
        public ushort m_actorId;
        public TypeDefine.MOTIONSTATE_MOVE m_motion;
        public TypeDefine.MOTIONSTATE_UPPER m_upperMotion;

        /// <summary>
        /// All three arguments are value types copied into the fields.
        /// </summary>
        public PKT_HS_C_MOTION (ref ushort actorId, ref TypeDefine.MOTIONSTATE_MOVE motion, ref TypeDefine.MOTIONSTATE_UPPER upperMotion)
        {
            m_actorId = actorId;
            m_motion = motion;
            m_upperMotion = upperMotion;
        }

        public PKT_HS_C_MOTION(ref PKT_HS_C_MOTION rv)
        {
            m_actorId = rv.m_actorId;
            m_motion = rv.m_motion;
            m_upperMotion = rv.m_upperMotion;
        }

        public PKT_HS_C_MOTION(ref PacketReader reader)
        {
            this = new PKT_HS_C_MOTION();

            // The actor id comes first. The two motion bytes follow in the same order Serialize
            // writes them.
            reader.Read(out m_actorId);
            
            byte motion;
            reader.Read(out motion);
            // No range check on the cast. An unknown byte is kept as its numeric enum value.
            m_motion = (TypeDefine.MOTIONSTATE_MOVE)motion;

            byte upperMotion;
            reader.Read(out upperMotion);
            m_upperMotion = (TypeDefine.MOTIONSTATE_UPPER)upperMotion;
        }

        /// <summary>
        /// ContentReader counterpart with the same three-field order.
        /// </summary>
        public PKT_HS_C_MOTION(ref ContentReader reader)
        {
            this = new PKT_HS_C_MOTION();

            reader.Read(out m_actorId);

            byte motion;
            reader.Read(out motion);
            m_motion = (TypeDefine.MOTIONSTATE_MOVE)motion;

            byte upperMotion;
            reader.Read(out upperMotion);
            m_upperMotion = (TypeDefine.MOTIONSTATE_UPPER)upperMotion;
        }

        /// <summary>
        /// Mirrors the reader: the id, then the move byte, then the upper byte.
        /// </summary>
        public void Serialize(ref PacketWriter writer)
        {
            writer.Write(m_actorId);

            // Both motion enums must fit in a byte to round-trip unchanged.
            byte motion = (byte)m_motion;
            writer.Write(motion);

            byte upperMotion = (byte)m_upperMotion;
            writer.Write(upperMotion);
        }

        /// <summary>
        /// Same layout via the ContentWriter.
        /// </summary>
        public void Serialize(ref ContentWriter writer)
        {
            writer.Write(m_actorId);

            byte motion = (byte)m_motion;
            writer.Write(motion);

            byte upperMotion = (byte)m_upperMotion;
            writer.Write(upperMotion);
        }
    }
    /// <summary>
    /// A shot report: shooter info, the item code as an int, the item level byte, position and
    /// rotation vectors, then a nullable list of picked objects.
    /// </summary>
    public struct PKT_HS_C_SHOT : IPKT
    {
        public TypeDefine.ObjectInfo m_shooter;
        public TypeDefine.ITEM_CODE m_itemCode;
        public byte m_itemLevel;
        public TypeDefine.Vector3D m_shooterPos;
        public TypeDefine.Vector3D m_shooterRot;
        /// <summary>
        /// Nullable. It is encoded last with the same flag, count and entries scheme as the other
        /// lists.
        /// </summary>
        public List<TypeDefine.PickObject> m_pickObjList;

        /// <summary>
        /// Value fields are copied. The pick list is stored by reference.
        /// </summary>
        public PKT_HS_C_SHOT(ref TypeDefine.ObjectInfo shooter, ref TypeDefine.ITEM_CODE itemCode, ref byte itemLevel, ref TypeDefine.Vector3D shooterPos, ref TypeDefine.Vector3D shooterRot, List<TypeDefine.PickObject> pickObjList)
        {
            m_shooter = shooter;
            m_itemCode = itemCode;
            m_itemLevel = itemLevel;
            m_shooterPos = shooterPos;
            m_shooterRot = shooterRot;
            m_pickObjList = pickObjList;
        }

        public PKT_HS_C_SHOT(ref PKT_HS_C_SHOT rv)
        {
            m_shooter = rv.m_shooter;
            m_itemCode = rv.m_itemCode;
            m_itemLevel = rv.m_itemLevel;
            m_shooterPos = rv.m_shooterPos;
            m_shooterRot = rv.m_shooterRot;
            m_pickObjList = rv.m_pickObjList;
        }

        public PKT_HS_C_SHOT(ref PacketReader reader)
        {
            this = new PKT_HS_C_SHOT();

            // The shooter's own encoding comes first, so its size decides where the item code
            // starts.
            m_shooter.Deserialize(ref reader);

            int itemCode;
            reader.Read(out itemCode);
            // The item code travels as an int rather than a byte, so its full int range
            // round-trips.
            m_itemCode = (TypeDefine.ITEM_CODE)itemCode;

            reader.Read(out m_itemLevel);
            // Position is read before rotation. Both use the vector type's own Deserialize, and
            // swapping them here or in Serialize would swap the two values.
            m_shooterPos.Deserialize(ref reader);
            m_shooterRot.Deserialize(ref reader);

            byte classInitialized;
            reader.Read(out classInitialized);
            // Flag 0 means a count and that many pick entries follow. Any other value means null.
            if (0 == classInitialized)
            {
                m_pickObjList = new List<TypeDefine.PickObject>();
                int length = 0;
                // A count of 0 or below leaves an empty list.
                reader.Read(out length);
                for (int i = 0; i < length; ++i)
                {
                    // Each pick entry reads its own bytes in sequence from the shared reader.
                    TypeDefine.PickObject instance = new TypeDefine.PickObject();
                    instance.Deserialize(ref reader);
                    m_pickObjList.Add(instance);
                }
            }
            else
            {
                m_pickObjList = null;
            }
        }

        /// <summary>
        /// ContentReader counterpart, same field order.
        /// </summary>
        public PKT_HS_C_SHOT(ref ContentReader reader)
        {
            this = new PKT_HS_C_SHOT();

            m_shooter.Deserialize(ref reader);

            int itemCode;
            reader.Read(out itemCode);
            m_itemCode = (TypeDefine.ITEM_CODE)itemCode;

            reader.Read(out m_itemLevel);
            m_shooterPos.Deserialize(ref reader);
            m_shooterRot.Deserialize(ref reader);

            byte classInitialized;
            reader.Read(out classInitialized);
            if (0 == classInitialized)
            {
                m_pickObjList = new List<TypeDefine.PickObject>();
                int length = 0;
                reader.Read(out length);
                for (int i = 0; i < length; ++i)
                {
                    TypeDefine.PickObject instance = new TypeDefine.PickObject();
                    instance.Deserialize(ref reader);
                    m_pickObjList.Add(instance);
                }
            }
            else
            {
                m_pickObjList = null;
            }
        }

        /// <summary>
        /// Write order: shooter, item code int, level byte, position, rotation, then the flagged
        /// list.
        /// </summary>
        public void Serialize(ref PacketWriter writer)
        {
            m_shooter.Serialize(ref writer);

            // Widened back to int, the width the reader constructors expect.
            int itemCode = (int)m_itemCode;
            writer.Write(itemCode);

            writer.Write(m_itemLevel);
            m_shooterPos.Serialize(ref writer);
            m_shooterRot.Serialize(ref writer);

            // Non-null: flag 0, count, then each entry. Null: only the byte 1.
            if (null != m_pickObjList)
            {
                byte writeclassInitialized = 0;
                writer.Write(writeclassInitialized);

                int length = m_pickObjList.Count;
                writer.Write(length);

                for (int i = 0; i < length; ++i)
                {
                    m_pickObjList[i].Serialize(ref writer);
                }
            }
            else
            {
                byte writeclassInitialized = 1;
                writer.Write(writeclassInitialized);
            }


        }

        /// <summary>
        /// Same layout written to a ContentWriter.
        /// </summary>
        public void Serialize(ref ContentWriter writer)
        {
            m_shooter.Serialize(ref writer);

            int itemCode = (int)m_itemCode;
            writer.Write(itemCode);

            writer.Write(m_itemLevel);
            m_shooterPos.Serialize(ref writer);
            m_shooterRot.Serialize(ref writer);

            if (null != m_pickObjList)
            {
                byte writeclassInitialized = 0;
                writer.Write(writeclassInitialized);

                int length = m_pickObjList.Count;
                writer.Write(length);

                for (int i = 0; i < length; ++i)
                {
                    m_pickObjList[i].Serialize(ref writer);
                }
            }
            else
            {
                byte writeclassInitialized = 1;
                writer.Write(writeclassInitialized);
            }

        }
    }

    /// <summary>
    /// A damage event. Wire order: damage-type byte, item-code int, shooter, target, three shorts,
    /// then a hit-type byte.
    /// </summary>
    public struct PKT_HS_C_DAMAGE : IPKT
    {
        public TypeDefine.DAMAGE_TYPE m_damageType;
        public TypeDefine.ITEM_CODE m_itemCode;
        public TypeDefine.ObjectInfo m_shooter;
        public TypeDefine.ObjectInfo m_target;
        /// <summary>
        /// Signed 16-bit values, so each stays within -32768..32767.
        /// </summary>
        public short m_damage;
        public short m_currentHp;
        public short m_currentExtraHp;
        public TypeDefine.HIT_TYPE m_hitType;

        /// <summary>
        /// Every argument is a value or struct copied into its field. No reference to the caller's
        /// data is kept.
        /// </summary>
        public PKT_HS_C_DAMAGE(ref TypeDefine.DAMAGE_TYPE damageType, ref TypeDefine.ITEM_CODE itemCode, ref TypeDefine.ObjectInfo shooter, ref TypeDefine.ObjectInfo target, ref short damage, ref short currentHp, ref short currentExtraHp, ref TypeDefine.HIT_TYPE hitType)
        {
            m_damageType = damageType;
            m_itemCode = itemCode;
            m_shooter = shooter;
            m_target = target;
            m_damage = damage;
            m_currentHp = currentHp;
            m_currentExtraHp = currentExtraHp;
            m_hitType = hitType;
        }

        public PKT_HS_C_DAMAGE(ref PKT_HS_C_DAMAGE rv)
        {
            m_damageType = rv.m_damageType;
            m_itemCode = rv.m_itemCode;
            m_shooter = rv.m_shooter;
            m_target = rv.m_target;
            m_damage = rv.m_damage;
            m_currentHp = rv.m_currentHp;
            m_currentExtraHp = rv.m_currentExtraHp;
            m_hitType = rv.m_hitType;
        }

        public PKT_HS_C_DAMAGE(ref PacketReader reader)
        {
            this = new PKT_HS_C_DAMAGE();

            // Damage type is one byte, cast to the enum without a range check.
            byte damageType;
            reader.Read(out damageType);
            m_damageType = (TypeDefine.DAMAGE_TYPE)damageType;

            // The item code is read as an int, matching the width used in PKT_HS_C_SHOT.
            int itemCode;
            reader.Read(out itemCode);
            m_itemCode = (TypeDefine.ITEM_CODE)itemCode;

            // Shooter is decoded before target. Reversing the order in either the readers or
            // Serialize would swap the two roles.
            m_shooter.Deserialize(ref reader);
            m_target.Deserialize(ref reader);
            // Damage, current HP and extra HP follow in that fixed order, each as a short.
            reader.Read(out m_damage);
            reader.Read(out m_currentHp);
            reader.Read(out m_currentExtraHp);

            byte hitType;
            reader.Read(out hitType);
            // The hit type is the final byte of the packet.
            m_hitType = (TypeDefine.HIT_TYPE)hitType;

        }

        /// <summary>
        /// ContentReader counterpart, same order.
        /// </summary>
        public PKT_HS_C_DAMAGE(ref ContentReader reader)
        {
            this = new PKT_HS_C_DAMAGE();

            byte damageType;
            reader.Read(out damageType);
            m_damageType = (TypeDefine.DAMAGE_TYPE)damageType;

            int itemCode;
            reader.Read(out itemCode);
            m_itemCode = (TypeDefine.ITEM_CODE)itemCode;

            m_shooter.Deserialize(ref reader);
            m_target.Deserialize(ref reader);
            reader.Read(out m_damage);
            reader.Read(out m_currentHp);
            reader.Read(out m_currentExtraHp);

            byte hitType;
            reader.Read(out hitType);
            m_hitType = (TypeDefine.HIT_TYPE)hitType;

        }

        /// <summary>
        /// Mirrors the readers exactly. Enum fields are narrowed to byte, except the item code,
        /// which stays an int.
        /// </summary>
        public void Serialize(ref PacketWriter writer)
        {
            byte damageType = (byte)m_damageType;
            writer.Write(damageType);

            int itemCode = (int)m_itemCode;
            writer.Write(itemCode);

            m_shooter.Serialize(ref writer);
            m_target.Serialize(ref writer);
            writer.Write(m_damage);
            writer.Write(m_currentHp);
            writer.Write(m_currentExtraHp);

            byte hitType = (byte)m_hitType;
            writer.Write(hitType);

        }

        /// <summary>
        /// Identical layout via the ContentWriter.
        /// </summary>
        public void Serialize(ref ContentWriter writer)
        {
            byte damageType = (byte)m_damageType;
            writer.Write(damageType);

            int itemCode = (int)m_itemCode;
            writer.Write(itemCode);

            m_shooter.Serialize(ref writer);
            m_target.Serialize(ref writer);
            writer.Write(m_damage);
            writer.Write(m_currentHp);
            writer.Write(m_currentExtraHp);

            byte hitType = (byte)m_hitType;
            writer.Write(hitType);

        }
    }

    /// <summary>
    /// Team scores as two ushorts: red first, then blue. Swapping the order on one side would swap
    /// the teams.
    /// </summary>
    public struct PKT_HS_C_GAME_SCORE : IPKT
    {
        public ushort m_redTeamScore;
        public ushort m_blueTeamScore;

        /// <summary>
        /// Copies both scores. The ref parameters are not modified.
        /// </summary>
        public PKT_HS_C_GAME_SCORE(ref ushort redTeamScore, ref ushort blueTeamScore)
        {
            m_redTeamScore = redTeamScore;
            m_blueTeamScore = blueTeamScore;
        }

        public PKT_HS_C_GAME_SCORE(ref PKT_HS_C_GAME_SCORE rv)
        {
            m_redTeamScore = rv.m_redTeamScore;
            m_blueTeamScore = rv.m_blueTeamScore;
        }

        public PKT_HS_C_GAME_SCORE(ref PacketReader reader)
        {
            this = new PKT_HS_C_GAME_SCORE();


            // The red score is read first, matching the write order in Serialize.
            reader.Read(out m_redTeamScore);
            reader.Read(out m_blueTeamScore);
        }

        public PKT_HS_C_GAME_SCORE(ref ContentReader reader)
        {
            this = new PKT_HS_C_GAME_SCORE();


            reader.Read(out m_redTeamScore);
            reader.Read(out m_blueTeamScore);
        }

        /// <summary>
        /// Writes red, then blue.
        /// </summary>
        public void Serialize(ref PacketWriter writer)
        {

            writer.Write(m_redTeamScore);
            writer.Write(m_blueTeamScore);
        }

        public void Serialize(ref ContentWriter writer)
        {

            writer.Write(m_redTeamScore);
            writer.Write(m_blueTeamScore);
        }
    }

    /// <summary>
    /// Carries the same two enums that PKT_HS_C_START_BATTLE sends, each as one byte, in the same
    /// relative order.
    /// </summary>
    public struct PKT_HS_C_OCCUPYING_STATE : IPKT
    {
        public TypeDefine.OCCUPYING_STATE m_occupyingState;
        public TypeDefine.OCCUPYING_EXTRATIME_STATE m_occupyingExtraTimeState;
        public PKT_HS_C_OCCUPYING_STATE(ref TypeDefine.OCCUPYING_STATE occupyingState, ref TypeDefine.OCCUPYING_EXTRATIME_STATE occupyingExtraTimeState)
        {
            m_occupyingState = occupyingState;
            m_occupyingExtraTimeState = occupyingExtraTimeState;
        }

        public PKT_HS_C_OCCUPYING_STATE(ref PKT_HS_C_OCCUPYING_STATE rv)
        {
            m_occupyingState = rv.m_occupyingState;
            m_occupyingExtraTimeState = rv.m_occupyingExtraTimeState;
        }

        public PKT_HS_C_OCCUPYING_STATE(ref PacketReader reader)
        {
            this = new PKT_HS_C_OCCUPYING_STATE();

            byte occupyingState;
            reader.Read(out occupyingState);
            // The byte is cast without a range check, so unknown values keep their number.
            m_occupyingState = (TypeDefine.OCCUPYING_STATE)occupyingState;

            byte occupyingExtraTimeState;
            reader.Read(out occupyingExtraTimeState);
            m_occupyingExtraTimeState = (TypeDefine.OCCUPYING_EXTRATIME_STATE)occupyingExtraTimeState;

        }

        /// <summary>
        /// ContentReader counterpart, same two bytes in the same order.
        /// </summary>
        public PKT_HS_C_OCCUPYING_STATE(ref ContentReader reader)
        {
            this = new PKT_HS_C_OCCUPYING_STATE();

            byte occupyingState;
            reader.Read(out occupyingState);
            m_occupyingState = (TypeDefine.OCCUPYING_STATE)occupyingState;

            byte occupyingExtraTimeState;
            reader.Read(out occupyingExtraTimeState);
            m_occupyingExtraTimeState = (TypeDefine.OCCUPYING_EXTRATIME_STATE)occupyingExtraTimeState;

        }

        /// <summary>
        /// Both enums must fit in a byte to round-trip unchanged.
        /// </summary>
        public void Serialize(ref PacketWriter writer)
        {
            byte occupyingState = (byte)m_occupyingState;
            writer.Write(occupyingState);

            byte occupyingExtraTimeState = (byte)m_occupyingExtraTimeState;
            writer.Write(occupyingExtraTimeState);

        }

        public void Serialize(ref ContentWriter writer)
        {
            byte occupyingState = (byte)m_occupyingState;
            writer.Write(occupyingState);

            byte occupyingExtraTimeState = (byte)m_occupyingExtraTimeState;
            writer.Write(occupyingExtraTimeState);

        }
    }

    /// <summary>
    /// End-of-game result: the result's own encoding, followed by a nullable list of per-player
    /// score entries.
    /// </summary>
    public struct PKT_HS_C_INGAME_RESULT : IPKT
    {
        public TypeDefine.IngameResult m_result;
        public List<TypeDefine.playerScoreResult> m_playScoreList;

        /// <summary>
        /// The result is copied. The player list is stored by reference.
        /// </summary>
        public PKT_HS_C_INGAME_RESULT(ref TypeDefine.IngameResult result, List<TypeDefine.playerScoreResult> playScoreList)
        {
            m_result = result;
            m_playScoreList = playScoreList;
        }

        public PKT_HS_C_INGAME_RESULT(ref PKT_HS_C_INGAME_RESULT rv)
        {
            m_result = rv.m_result;
            m_playScoreList = rv.m_playScoreList;
        }

        public PKT_HS_C_INGAME_RESULT(ref PacketReader reader)
        {
            this = new PKT_HS_C_INGAME_RESULT();

            // The result is decoded before the list flag. The flag byte is only correct to read
            // once the result has consumed all its bytes.
            m_result.Deserialize(ref reader);
            byte classInitialized;
            reader.Read(out classInitialized);
            // Flag 0 means a count and that many player entries follow. Any other value leaves the
            // list null.
            if (0 == classInitialized)
            {
                m_playScoreList = new List<TypeDefine.playerScoreResult>();
                int length = 0;
                reader.Read(out length);
                for (int i = 0; i < length; ++i)
                {
                    // Each entry reads its own bytes in sequence from the shared reader.
                    TypeDefine.playerScoreResult instance = new TypeDefine.playerScoreResult();
                    instance.Deserialize(ref reader);
                    m_playScoreList.Add(instance);
                }
            }
            else
            {
                m_playScoreList = null;
            }

        }

        /// <summary>
        /// ContentReader counterpart with the same layout.
        /// </summary>
        public PKT_HS_C_INGAME_RESULT(ref ContentReader reader)
        {
            this = new PKT_HS_C_INGAME_RESULT();

            m_result.Deserialize(ref reader);
            byte classInitialized;
            reader.Read(out classInitialized);
            if (0 == classInitialized)
            {
                m_playScoreList = new List<TypeDefine.playerScoreResult>();
                int length = 0;
                reader.Read(out length);
                for (int i = 0; i < length; ++i)
                {
                    TypeDefine.playerScoreResult instance = new TypeDefine.playerScoreResult();
                    instance.Deserialize(ref reader);
                    m_playScoreList.Add(instance);
                }
            }
            else
            {
                m_playScoreList = null;
            }

        }

        /// <summary>
        /// Result first, then flag 0, count and entries; a null list writes just 1.
        /// </summary>
        public void Serialize(ref PacketWriter writer)
        {
            m_result.Serialize(ref writer);
            if (null != m_playScoreList)
            {
                byte writeclassInitialized = 0;
                writer.Write(writeclassInitialized);

                int length = m_playScoreList.Count;
                writer.Write(length);

                for (int i = 0; i < length; ++i)
                {
                    m_playScoreList[i].Serialize(ref writer);
                }
            }
            else
            {
                byte writeclassInitialized = 1;
                writer.Write(writeclassInitialized);
            }

        }

        /// <summary>
        /// Same layout written to a ContentWriter.
        /// </summary>
        public void Serialize(ref ContentWriter writer)
        {
            m_result.Serialize(ref writer);
            if (null != m_playScoreList)
            {
                byte writeclassInitialized = 0;
                writer.Write(writeclassInitialized);

                int length = m_playScoreList.Count;
                writer.Write(length);

                for (int i = 0; i < length; ++i)
                {
                    m_playScoreList[i].Serialize(ref writer);
                }
            }
            else
            {
                byte writeclassInitialized = 1;
                writer.Write(writeclassInitialized);
            }

        }
    }

}
