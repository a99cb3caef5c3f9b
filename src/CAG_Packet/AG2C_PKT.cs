/*
 * Defines the payload structs for the version check, keep-alive, session kick, the login replies
 * and account linking. Each struct can be built from values, copied, read back from a
 * TalnoLia.PacketReader or ContentReader, and written to the matching writer. Reading and writing
 * walk the fields in one fixed order, so a reader constructor must consume exactly what the
 * matching Serialize produced. The Packet and Content variants of each struct share the same
 * layout. Enum fields travel as int, and the host-login struct adds nested room data and three
 * lists, each preceded by a byte that tells whether it is null.
 */
namespace CAG_Packet
{
	// control message
	public struct PKT_AG_C_CHECK_VERSION : TalnoLia.IPKT
	{
		/// <summary>
		/// Echoes the caller-chosen task id, so a reply can be matched to the request that carried
		/// the same id.
		/// </summary>
		public int m_taskId;
		public TypeDefine.CAG_Result m_result;
		public string m_cipherKey;

		/// <summary>
		/// Arguments are taken by ref but only read; the caller's variables are never written, and
		/// each value is stored as given.
		/// </summary>
		public PKT_AG_C_CHECK_VERSION(ref int taskId, ref TypeDefine.CAG_Result result, ref string cipherKey)
		{
			m_taskId	= taskId;
			m_result	= result;
			m_cipherKey	= cipherKey;
		}
		/// <summary>
		/// Copies every field; the string keeps the same reference, which is harmless because
		/// strings are immutable.
		/// </summary>
		public PKT_AG_C_CHECK_VERSION(ref PKT_AG_C_CHECK_VERSION rv)
		{
			m_taskId	= rv.m_taskId;
			m_result	= rv.m_result;
			m_cipherKey	= rv.m_cipherKey;
		}
		public PKT_AG_C_CHECK_VERSION(ref TalnoLia.PacketReader reader)
		{
			// Assigning a default instance first gives every field a definite value, which a
			// struct constructor needs before its fields are passed as out arguments.
			this = new PKT_AG_C_CHECK_VERSION();

			reader.Read(out m_taskId);
			// The result is read as a plain int and then cast; the cast does no checking, so a
			// number with no named enum member is kept as is.
			int __result = 0;
			reader.Read(out __result);
			m_result = (TypeDefine.CAG_Result)__result;
			// The cipher key is read last because Serialize writes it last; the two orders must
			// stay identical.
			reader.Read(out m_cipherKey);

		}
		public PKT_AG_C_CHECK_VERSION(ref TalnoLia.ContentReader reader)
		{
			this = new PKT_AG_C_CHECK_VERSION();

			reader.Read(out m_taskId);
			int __result = 0;
			reader.Read(out __result);
			m_result = (TypeDefine.CAG_Result)__result;
			reader.Read(out m_cipherKey);

		}

		/// <summary>
		/// Writes task id, result as int, then cipher key. Reordering this without changing both
		/// reader constructors shifts every later field on decode.
		/// </summary>
		public void Serialize(ref TalnoLia.PacketWriter writer)
		{
			writer.Write(m_taskId);
			// The enum is widened to int so that it pairs with the int read in the reader
			// constructors.
			int __result = (int)m_result;
			writer.Write(__result);
			writer.Write(m_cipherKey);

		}
		public void Serialize(ref TalnoLia.ContentWriter writer)
		{
			writer.Write(m_taskId);
			int __result = (int)m_result;
			writer.Write(__result);
			writer.Write(m_cipherKey);

		}
	}
	/// <summary>
	/// This struct has no fields: its reader constructors consume nothing and Serialize writes
	/// nothing, so its payload is empty.
	/// </summary>
	public struct PKT_AG_C_KEEP_ALIVE : TalnoLia.IPKT
	{
		public PKT_AG_C_KEEP_ALIVE(ref TalnoLia.PacketReader reader)
		{
		}
		public PKT_AG_C_KEEP_ALIVE(ref TalnoLia.ContentReader reader)
		{
		}

		public void Serialize(ref TalnoLia.PacketWriter writer)
		{
		}
		public void Serialize(ref TalnoLia.ContentWriter writer)
		{
		}
	}
	// from other session
	public struct PKT_AG_C_SESSION_KICKED : TalnoLia.IPKT
	{
		/// <summary>
		/// The kick reason reuses the result enum and is sent as an int, the same way m_result is
		/// sent elsewhere in this file.
		/// </summary>
		public TypeDefine.CAG_Result m_kickCode;
		public string m_customMessage;

		public PKT_AG_C_SESSION_KICKED(ref TypeDefine.CAG_Result kickCode, ref string customMessage)
		{
			m_kickCode		= kickCode;
			m_customMessage	= customMessage;
		}
		public PKT_AG_C_SESSION_KICKED(ref PKT_AG_C_SESSION_KICKED rv)
		{
			m_kickCode		= rv.m_kickCode;
			m_customMessage	= rv.m_customMessage;
		}
		public PKT_AG_C_SESSION_KICKED(ref TalnoLia.PacketReader reader)
		{
			// Zeroes all fields before the reads below fill them.
			this = new PKT_AG_C_SESSION_KICKED();

			// The kick code must be read before the message, matching the order used in Serialize.
			int __kickCode = 0;
			reader.Read(out __kickCode);
			m_kickCode = (TypeDefine.CAG_Result)__kickCode;
			reader.Read(out m_customMessage);

		}
		public PKT_AG_C_SESSION_KICKED(ref TalnoLia.ContentReader reader)
		{
			this = new PKT_AG_C_SESSION_KICKED();

			int __kickCode = 0;
			reader.Read(out __kickCode);
			m_kickCode = (TypeDefine.CAG_Result)__kickCode;
			reader.Read(out m_customMessage);
		}

		public void Serialize(ref TalnoLia.PacketWriter writer)
		{
			// The kick code goes first as an int, then the free-text message.
			int __kickCode = (int)m_kickCode;
			writer.Write(__kickCode);
			writer.Write(m_customMessage);

		}
		public void Serialize(ref TalnoLia.ContentWriter writer)
		{
			int __kickCode = (int)m_kickCode;
			writer.Write(__kickCode);
			writer.Write(m_customMessage);

		}
	}
	/// <summary>
	/// Same wire layout as the version-check reply (task id, result as int, one string), only here
	/// the string is a game token.
	/// </summary>
	public struct PKT_AG_C_NICKNAME_LOGIN : TalnoLia.IPKT
	{
		public int m_taskId;
		public TypeDefine.CAG_Result m_result;
		public string m_gameToken;

		public PKT_AG_C_NICKNAME_LOGIN(ref int taskId, ref TypeDefine.CAG_Result result, ref string gameToken)
		{
			m_taskId	= taskId;
			m_result	= result;
			m_gameToken	= gameToken;
		}
		public PKT_AG_C_NICKNAME_LOGIN(ref PKT_AG_C_NICKNAME_LOGIN rv)
		{
			m_taskId	= rv.m_taskId;
			m_result	= rv.m_result;
			// Copies each field; the token string is shared by reference, which is safe since
			// strings are immutable.
			m_gameToken = rv.m_gameToken;
		}
		public PKT_AG_C_NICKNAME_LOGIN(ref TalnoLia.PacketReader reader)
		{
			this = new PKT_AG_C_NICKNAME_LOGIN();

			reader.Read(out m_taskId);
			int __result = 0;
			reader.Read(out __result);
			m_result = (TypeDefine.CAG_Result)__result;
			reader.Read(out m_gameToken);

		}
		public PKT_AG_C_NICKNAME_LOGIN(ref TalnoLia.ContentReader reader)
		{
			this = new PKT_AG_C_NICKNAME_LOGIN();

			reader.Read(out m_taskId);
			int __result = 0;
			reader.Read(out __result);
			m_result = (TypeDefine.CAG_Result)__result;
			reader.Read(out m_gameToken);

		}

		public void Serialize(ref TalnoLia.PacketWriter writer)
		{
			writer.Write(m_taskId);
			int __result = (int)m_result;
			writer.Write(__result);
			writer.Write(m_gameToken);

		}
		public void Serialize(ref TalnoLia.ContentWriter writer)
		{
			writer.Write(m_taskId);
			int __result = (int)m_result;
			writer.Write(__result);
			writer.Write(m_gameToken);

		}
	}
	// Control or Server Authorize
	public struct PKT_AG_C_FIREBASE_LOGIN : TalnoLia.IPKT
	{
		public int m_taskId;
		public TypeDefine.CAG_Result m_result;
		public string m_gameToken;
		/// <summary>
		/// Start and end are passed straight to the reader and writer DateTime overloads, so their
		/// encoding is whatever those overloads use.
		/// </summary>
		public System.DateTime m_start;
		public System.DateTime m_end;
		public string m_message;

		public PKT_AG_C_FIREBASE_LOGIN(ref int taskId, ref TypeDefine.CAG_Result result, ref string gameToken, ref System.DateTime start, ref System.DateTime end, ref string message)
		{
			m_taskId	= taskId;
			m_result	= result;
			m_gameToken	= gameToken;
			m_start		= start;
			m_end		= end;
			m_message	= message;
		}
		public PKT_AG_C_FIREBASE_LOGIN(ref PKT_AG_C_FIREBASE_LOGIN rv)
		{
			m_taskId	= rv.m_taskId;
			m_result	= rv.m_result;
			m_gameToken = rv.m_gameToken;
			m_start		= rv.m_start;
			m_end		= rv.m_end;
			m_message	= rv.m_message;
		}
		/// <summary>
		/// Read order is task id, result, token, start, end, message, the exact order both
		/// Serialize methods write.
		/// </summary>
		public PKT_AG_C_FIREBASE_LOGIN(ref TalnoLia.PacketReader reader)
		{
			this = new PKT_AG_C_FIREBASE_LOGIN();

			reader.Read(out m_taskId);
			int __result = 0;
			reader.Read(out __result);
			m_result = (TypeDefine.CAG_Result)__result;
			reader.Read(out m_gameToken);
			reader.Read(out m_start);
			reader.Read(out m_end);
			reader.Read(out m_message);
		}
		public PKT_AG_C_FIREBASE_LOGIN(ref TalnoLia.ContentReader reader)
		{
			this = new PKT_AG_C_FIREBASE_LOGIN();

			reader.Read(out m_taskId);
			int __result = 0;
			reader.Read(out __result);
			m_result = (TypeDefine.CAG_Result)__result;
			reader.Read(out m_gameToken);
			reader.Read(out m_start);
			reader.Read(out m_end);
			reader.Read(out m_message);
		}

		/// <summary>
		/// Any new field must be appended in the same position here, in the ContentWriter overload
		/// and in both reader constructors.
		/// </summary>
		public void Serialize(ref TalnoLia.PacketWriter writer)
		{
			writer.Write(m_taskId);
			int __result = (int)m_result;
			writer.Write(__result);
			writer.Write(m_gameToken);
			writer.Write(m_start);
			writer.Write(m_end);
			writer.Write(m_message);

		}
		public void Serialize(ref TalnoLia.ContentWriter writer)
		{
			writer.Write(m_taskId);
			int __result = (int)m_result;
			writer.Write(__result);
			writer.Write(m_gameToken);
			writer.Write(m_start);
			writer.Write(m_end);
			writer.Write(m_message);

		}
	}
    /// <summary>
    /// Carries only the task id and result, so the outcome code is the whole reply.
    /// </summary>
    public struct PKT_AG_C_LINK_FIREBASE_ACCOUNT : TalnoLia.IPKT
    {
        public int m_taskId;
        public TypeDefine.CAG_Result m_result;

        public PKT_AG_C_LINK_FIREBASE_ACCOUNT(ref int taskId, ref TypeDefine.CAG_Result result)
        {
            m_taskId = taskId;
            m_result = result;
        }
        public PKT_AG_C_LINK_FIREBASE_ACCOUNT(ref PKT_AG_C_LINK_FIREBASE_ACCOUNT rv)
        {
            m_taskId = rv.m_taskId;
            m_result = rv.m_result;
        }
        public PKT_AG_C_LINK_FIREBASE_ACCOUNT(ref TalnoLia.PacketReader reader)
        {
            this = new PKT_AG_C_LINK_FIREBASE_ACCOUNT();

            reader.Read(out m_taskId);
            int __result = 0;
            reader.Read(out __result);
            m_result = (TypeDefine.CAG_Result)__result;

        }
        public PKT_AG_C_LINK_FIREBASE_ACCOUNT(ref TalnoLia.ContentReader reader)
        {
            this = new PKT_AG_C_LINK_FIREBASE_ACCOUNT();

            reader.Read(out m_taskId);
            int __result = 0;
            reader.Read(out __result);
            m_result = (TypeDefine.CAG_Result)__result;

        }

        public void Serialize(ref TalnoLia.PacketWriter writer)
        {
            writer.Write(m_taskId);
            int __result = (int)m_result;
            writer.Write(__result);

        }
        public void Serialize(ref TalnoLia.ContentWriter writer)
        {
            writer.Write(m_taskId);
            int __result = (int)m_result;
            writer.Write(__result);

        }
    }
    // Authenticate Server
    public struct PKT_AG_C_GAME_LOGIN : TalnoLia.IPKT
	{
		public int m_taskId;
		public TypeDefine.CAG_Result m_result;
		/// <summary>
		/// A single bool written after the result; its meaning is left to the code that reads
		/// m_result.
		/// </summary>
		public bool m_additionalData;

		public PKT_AG_C_GAME_LOGIN(ref int taskId, ref TypeDefine.CAG_Result result, ref bool additionalData)
		{
			m_taskId			= taskId;
			m_result			= result;
			m_additionalData	= additionalData;
		}
		public PKT_AG_C_GAME_LOGIN(ref PKT_AG_C_GAME_LOGIN rv)
		{
			m_taskId			= rv.m_taskId;
			m_result			= rv.m_result;
			m_additionalData	= rv.m_additionalData;
		}
		public PKT_AG_C_GAME_LOGIN(ref TalnoLia.PacketReader reader)
		{
			this = new PKT_AG_C_GAME_LOGIN();

			reader.Read(out m_taskId);
			int __result = 0;
			reader.Read(out __result);
			m_result = (TypeDefine.CAG_Result)__result;
			reader.Read(out m_additionalData);

		}
		public PKT_AG_C_GAME_LOGIN(ref TalnoLia.ContentReader reader)
		{
			this = new PKT_AG_C_GAME_LOGIN();

			reader.Read(out m_taskId);
			int __result = 0;
			reader.Read(out __result);
			m_result = (TypeDefine.CAG_Result)__result;
			reader.Read(out m_additionalData);

		}

		public void Serialize(ref TalnoLia.PacketWriter writer)
		{
			writer.Write(m_taskId);
			int __result = (int)m_result;
			writer.Write(__result);
			writer.Write(m_additionalData);

		}
		public void Serialize(ref TalnoLia.ContentWriter writer)
		{
			writer.Write(m_taskId);
			int __result = (int)m_result;
			writer.Write(__result);
			writer.Write(m_additionalData);

		}
	}
	/// <summary>
	/// The largest payload here. After the task id, result, actor id and room info come three
	/// optional lists and then two viewer fields, all in fixed order.
	/// </summary>
	public struct PKT_AG_C_HOST_LOGIN : TalnoLia.IPKT
	{
		public int m_taskId;
		public TypeDefine.CAG_Result m_result;
		public ushort m_actorId;
		/// <summary>
		/// Nested room data that serializes itself; its bytes sit between the actor id and the
		/// first list flag.
		/// </summary>
		public TypeDefine.RoomInfo m_roomInfo;
		/// <summary>
		/// This list and the two below may be null. On the wire, null and empty differ: null is one
		/// flag byte, while empty is a flag byte plus a count of zero.
		/// </summary>
		public System.Collections.Generic.List<TypeDefine.RoomActorInfo> m_actorInfo;
		public System.Collections.Generic.List<TypeDefine.RoomActorInfo> m_pendingActorInfo;
		public System.Collections.Generic.List<TypeDefine.SpawnActorInfo> m_structureInfo;
		public bool m_viewer;
		public long m_viewTargetPlayerID;

		/// <summary>
		/// The lists are stored as references, not copied, so later changes the caller makes to
		/// those lists show through this packet.
		/// </summary>
		public PKT_AG_C_HOST_LOGIN(ref int taskId, ref TypeDefine.CAG_Result result, ref ushort actorId, ref TypeDefine.RoomInfo roomInfo, System.Collections.Generic.List<TypeDefine.RoomActorInfo> actorInfo, System.Collections.Generic.List<TypeDefine.RoomActorInfo> pendingActorInfo, System.Collections.Generic.List<TypeDefine.SpawnActorInfo> structureInfo, ref bool viewer, ref long viewTargetPlayerID)
		{
			m_taskId		= taskId;
			m_result		= result;
			m_actorId		= actorId;
			m_roomInfo		= roomInfo;
			m_actorInfo		= actorInfo;
			m_pendingActorInfo = pendingActorInfo;
            m_structureInfo	= structureInfo;
			m_viewer		= viewer;
			m_viewTargetPlayerID	= viewTargetPlayerID;
		}
		/// <summary>
		/// The copy shares the same List instances with rv, so adding to or removing from a list
		/// through either struct affects both.
		/// </summary>
		public PKT_AG_C_HOST_LOGIN(ref PKT_AG_C_HOST_LOGIN rv)
		{
			m_taskId		= rv.m_taskId;
			m_result		= rv.m_result;
			m_actorId		= rv.m_actorId;
			m_roomInfo		= rv.m_roomInfo;
			m_actorInfo		= rv.m_actorInfo;
			m_pendingActorInfo = rv.m_pendingActorInfo;
			m_structureInfo	= rv.m_structureInfo;
			m_viewer		= rv.m_viewer;
			m_viewTargetPlayerID = rv.m_viewTargetPlayerID;
		}
		public PKT_AG_C_HOST_LOGIN(ref TalnoLia.PacketReader reader)
		{
			this = new PKT_AG_C_HOST_LOGIN();

			reader.Read(out m_taskId);
			int __result = 0;
			reader.Read(out __result);
			m_result = (TypeDefine.CAG_Result)__result;
			reader.Read(out m_actorId);
			// Room info reads itself from the same reader at this point, so its layout must match
			// what RoomInfo.Serialize writes.
			m_roomInfo.Deserialize(ref reader);
			// Flag byte: any nonzero value yields a null list, while Serialize writes exactly 1
			// for null and 0 for present.
			byte define = 0;
			reader.Read(out define);
			if (define != 0)
			{
				m_actorInfo = null;
			}
			else
			{
				m_actorInfo = new System.Collections.Generic.List<TypeDefine.RoomActorInfo>();
				int count = 0;
				// The count follows a zero flag. For example, count 2 reads two elements; count 0
				// gives an empty non-null list; a negative count skips the loop and also gives an
				// empty list.
				reader.Read(out count);
				for(int i=0; i< count; ++i)
				{
					// A new element is created before it deserializes itself from the reader and
					// is appended.
					TypeDefine.RoomActorInfo elem = new TypeDefine.RoomActorInfo();
					elem.Deserialize(ref reader);
					m_actorInfo.Add(elem);
				}
			}
			// The same flag variable is reused for the pending-actor list, which follows the actor
			// list directly.
			reader.Read(out define);
			if (define != 0)
			{
				m_pendingActorInfo = null;
			}
			else
			{
				m_pendingActorInfo = new System.Collections.Generic.List<TypeDefine.RoomActorInfo>();
				int count = 0;
				reader.Read(out count);
				for (int i = 0; i < count; ++i)
				{
					TypeDefine.RoomActorInfo elem = new TypeDefine.RoomActorInfo();
					elem.Deserialize(ref reader);
					m_pendingActorInfo.Add(elem);
				}
			}
			// Third flag, for the structure list of SpawnActorInfo entries.
			reader.Read(out define);
			if (define != 0)
			{
				m_structureInfo = null;
			}
			else
			{
				m_structureInfo = new System.Collections.Generic.List<TypeDefine.SpawnActorInfo>();
				int count = 0;
				reader.Read(out count);
				for (int i = 0; i < count; ++i)
				{
					TypeDefine.SpawnActorInfo elem = new TypeDefine.SpawnActorInfo();
					elem.Deserialize(ref reader);
					m_structureInfo.Add(elem);
				}
			}
			// The viewer flag and target player id come after all three lists, so any list read
			// that goes wrong shifts these as well.
			reader.Read(out m_viewer);
			reader.Read(out m_viewTargetPlayerID);

		}
		/// <summary>
		/// Repeats the PacketReader logic step for step; a change to either reader must be mirrored
		/// in the other and in both Serialize methods.
		/// </summary>
		public PKT_AG_C_HOST_LOGIN(ref TalnoLia.ContentReader reader)
		{
			this = new PKT_AG_C_HOST_LOGIN();

			reader.Read(out m_taskId);
			int __result = 0;
			reader.Read(out __result);
			m_result = (TypeDefine.CAG_Result)__result;
			reader.Read(out m_actorId);
			m_roomInfo.Deserialize(ref reader);
			byte define = 0;
			reader.Read(out define);
			if (define != 0)
			{
				m_actorInfo = null;
			}
			else
			{
				m_actorInfo = new System.Collections.Generic.List<TypeDefine.RoomActorInfo>();
				int count = 0;
				reader.Read(out count);
				for (int i = 0; i < count; ++i)
				{
					TypeDefine.RoomActorInfo elem = new TypeDefine.RoomActorInfo();
					elem.Deserialize(ref reader);
					m_actorInfo.Add(elem);
				}
			}
			reader.Read(out define);
			if (define != 0)
			{
				m_pendingActorInfo = null;
			}
			else
			{
				m_pendingActorInfo = new System.Collections.Generic.List<TypeDefine.RoomActorInfo>();
				int count = 0;
				reader.Read(out count);
				for (int i = 0; i < count; ++i)
				{
					TypeDefine.RoomActorInfo elem = new TypeDefine.RoomActorInfo();
					elem.Deserialize(ref reader);
					m_pendingActorInfo.Add(elem);
				}
			}
			reader.Read(out define);
			if (define != 0)
			{
				m_structureInfo = null;
			}
			else
			{
				m_structureInfo = new System.Collections.Generic.List<TypeDefine.SpawnActorInfo>();
				int count = 0;
				reader.Read(out count);
				for (int i = 0; i < count; ++i)
				{
					TypeDefine.SpawnActorInfo elem = new TypeDefine.SpawnActorInfo();
					elem.Deserialize(ref reader);
					m_structureInfo.Add(elem);
				}
			}
			reader.Read(out m_viewer);
			reader.Read(out m_viewTargetPlayerID);

		}

		public void Serialize(ref TalnoLia.PacketWriter writer)
		{
			writer.Write(m_taskId);
			int __result = (int)m_result;
			writer.Write(__result);
			writer.Write(m_actorId);
			// Room info is written before the list flags, matching the read order.
			m_roomInfo.Serialize(ref writer);
			// A present list is written as byte 0, int count, then each element. For example,
			// three actors write 0, 3 and three RoomActorInfo records, while a null list writes
			// the single byte 1 and no count.
			if (m_actorInfo != null)
			{
				byte define = 0;
				writer.Write(define);
				// The count is taken once and used for both the header and the loop, so the
				// written count always equals the number of elements written.
				int count = m_actorInfo.Count;
				writer.Write(count);
				for (int i = 0; i < count; ++i)
				{
					m_actorInfo[i].Serialize(ref writer);
				}
			}
			else
			{
				// Marks a null list; no count follows, which is why the reader skips straight to
				// the next flag.
				byte define = 1;
				writer.Write(define);
			}
			if (m_pendingActorInfo != null)
			{
				byte define = 0;
				writer.Write(define);
				int count = m_pendingActorInfo.Count;
				writer.Write(count);
				for (int i = 0; i < count; ++i)
				{
					m_pendingActorInfo[i].Serialize(ref writer);
				}
			}
			else
			{
				byte define = 1;
				writer.Write(define);
			}
			if (m_structureInfo != null)
			{
				byte define = 0;
				writer.Write(define);
				int count = m_structureInfo.Count;
				writer.Write(count);
				for (int i = 0; i < count; ++i)
				{
					m_structureInfo[i].Serialize(ref writer);
				}
			}
			else
			{
				byte define = 1;
				writer.Write(define);
			}
			// The viewer fields are written last, after the third list block.
			writer.Write(m_viewer);
			writer.Write(m_viewTargetPlayerID);

		}
		/// <summary>
		/// Same layout as the PacketWriter overload above, field for field.
		/// </summary>
		public void Serialize(ref TalnoLia.ContentWriter writer)
		{
			writer.Write(m_taskId);
			int __result = (int)m_result;
			writer.Write(__result);
			writer.Write(m_actorId);
			m_roomInfo.Serialize(ref writer);
			if (m_actorInfo != null)
			{
				byte define = 0;
				writer.Write(define);
				int count = m_actorInfo.Count;
				writer.Write(count);
				for (int i = 0; i < count; ++i)
				{
					m_actorInfo[i].Serialize(ref writer);
				}
			}
			else
			{
				byte define = 1;
				writer.Write(define);
			}
			if (m_pendingActorInfo != null)
			{
				byte define = 0;
				writer.Write(define);
				int count = m_pendingActorInfo.Count;
				writer.Write(count);
				for (int i = 0; i < count; ++i)
				{
					m_pendingActorInfo[i].Serialize(ref writer);
				}
			}
			else
			{
				byte define = 1;
				writer.Write(define);
			}
			if (m_structureInfo != null)
			{
				byte define = 0;
				writer.Write(define);
				int count = m_structureInfo.Count;
				writer.Write(count);
				for (int i = 0; i < count; ++i)
				{
					m_structureInfo[i].Serialize(ref writer);
				}
			}
			else
			{
				byte define = 1;
				writer.Write(define);
			}
			writer.Write(m_viewer);
			writer.Write(m_viewTargetPlayerID);

		}
	}
}
