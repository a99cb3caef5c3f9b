/*
 * Defines the message bodies a client sends to the game server for clan membership and
 * administration, clan chat, card requests and donations, skin changes, shop and in-app purchases,
 * and a few lookups. Every struct has the same shape. One constructor fills the fields from
 * values, one copies another instance, and two rebuild the struct from a PacketReader or a
 * ContentReader. Two Serialize overloads write the same fields to a PacketWriter or a
 * ContentWriter. Each reader constructor consumes fields in exactly the order Serialize writes
 * them. Enum fields cross the wire as plain integers, ITEM_CODE and SHOP_CODE as int and
 * CLAN_AUTHORITY as byte, and are cast back on read.
 */
namespace CGS_Packet
{
		using TalnoLia;
	using ITEM_CODE = TypeDefine.ITEM_CODE;
	using ROOM_STATE = TypeDefine.ROOM_STATE;
	using CLAN_AUTHORITY = TypeDefine.CLAN_AUTHORITY;
	using SHOP_CODE = TypeDefine.SHOP_CODE;

	// Struct PKT_C_GS_APPLY_CLAN
	public struct PKT_C_GS_APPLY_CLAN : IPKT {
		// Fields
		public int m_taskId;
		/// <summary>
		/// 64-bit id, written and read with the long overloads. Changing its type changes the body
		/// layout, and every reader and writer below has to change with it.
		/// </summary>
		public long m_clanID;
		// Methods
		public PKT_C_GS_APPLY_CLAN(ref int taskId, ref long clanID) {
			// The ref parameters are only read, so the caller's variables are left unchanged.
			// Because they are ref, each argument must be an assignable variable rather than a
			// literal or property.
			this.m_taskId = taskId;
			this.m_clanID = clanID;
		}
		/// <summary>
		/// Copies each field from rv. Any field added to the struct has to be added here, in both
		/// reader constructors and in both Serialize overloads, or copies and decoded packets will
		/// silently leave it at its default.
		/// </summary>
		public PKT_C_GS_APPLY_CLAN(ref PKT_C_GS_APPLY_CLAN rv) {
			this.m_taskId = rv.m_taskId;
			this.m_clanID = rv.m_clanID;
		}
		public PKT_C_GS_APPLY_CLAN(ref PacketReader reader) {
			// Resets every field to its default before anything is read. This satisfies the struct
			// definite-assignment rule so the following lines can pass fields as out arguments,
			// and any field a reader skipped would stay zero.
			this = new PKT_C_GS_APPLY_CLAN();
			// Reads are positional and nothing names the field, so this order (task id, then clan
			// id) must match the order Serialize writes.
			reader.Read(out this.m_taskId);
			reader.Read(out this.m_clanID);
		}
		/// <summary>
		/// Mirrors the PacketReader constructor field for field, so both sources produce the same
		/// struct. Change the two together.
		/// </summary>
		public PKT_C_GS_APPLY_CLAN(ref ContentReader reader) {
			this = new PKT_C_GS_APPLY_CLAN();
			reader.Read(out this.m_taskId);
			reader.Read(out this.m_clanID);
		}
		/// <summary>
		/// Writes task id then clan id. For example, task 7 and clan 42 go out as int 7 then long
		/// 42, and the reader constructors take them back in that order. Swapping these two writes
		/// would make a reader fill m_taskId from the start of the long.
		/// </summary>
		public void Serialize(ref PacketWriter writer) {
			writer.Write(this.m_taskId);
			writer.Write(this.m_clanID);
		}
		/// <summary>
		/// Same field order as the PacketWriter overload, so a body written here can be decoded by
		/// the ContentReader constructor.
		/// </summary>
		public void Serialize(ref ContentWriter writer) {
			writer.Write(this.m_taskId);
			writer.Write(this.m_clanID);
		}
	}

	// Struct PKT_C_GS_CANCEL_CLAN_APPLICATION
	public struct PKT_C_GS_CANCEL_CLAN_APPLICATION : IPKT {
		// Fields
		public int m_taskId;
		/// <summary>
		/// Body layout matches PKT_C_GS_APPLY_CLAN, int then long, so the two are told apart only
		/// by whatever identifies the packet outside this struct.
		/// </summary>
		public long m_clanID;
		// Methods
		public PKT_C_GS_CANCEL_CLAN_APPLICATION(ref int taskId, ref long clanID) {
			this.m_taskId = taskId;
			this.m_clanID = clanID;
		}
		public PKT_C_GS_CANCEL_CLAN_APPLICATION(ref PKT_C_GS_CANCEL_CLAN_APPLICATION rv) {
			this.m_taskId = rv.m_taskId;
			this.m_clanID = rv.m_clanID;
		}
		public PKT_C_GS_CANCEL_CLAN_APPLICATION(ref PacketReader reader) {
			this = new PKT_C_GS_CANCEL_CLAN_APPLICATION();
			reader.Read(out this.m_taskId);
			reader.Read(out this.m_clanID);
		}
		public PKT_C_GS_CANCEL_CLAN_APPLICATION(ref ContentReader reader) {
			this = new PKT_C_GS_CANCEL_CLAN_APPLICATION();
			reader.Read(out this.m_taskId);
			reader.Read(out this.m_clanID);
		}
		public void Serialize(ref PacketWriter writer) {
			writer.Write(this.m_taskId);
			writer.Write(this.m_clanID);
		}
		public void Serialize(ref ContentWriter writer) {
			writer.Write(this.m_taskId);
			writer.Write(this.m_clanID);
		}
	}

	// Struct PKT_C_GS_PROCESS_CLAN_APPLICATION
	public struct PKT_C_GS_PROCESS_CLAN_APPLICATION : IPKT {
		// Fields
		public int m_taskId;
		public long m_targetPlayerID;
		/// <summary>
		/// Boolean written with the bool overload as the last field of the body.
		/// </summary>
		public bool m_isAccept;
		// Methods
		public PKT_C_GS_PROCESS_CLAN_APPLICATION(ref int taskId, ref long targetPlayerID, ref bool isAccept) {
			this.m_taskId = taskId;
			this.m_targetPlayerID = targetPlayerID;
			this.m_isAccept = isAccept;
		}
		public PKT_C_GS_PROCESS_CLAN_APPLICATION(ref PKT_C_GS_PROCESS_CLAN_APPLICATION rv) {
			this.m_taskId = rv.m_taskId;
			this.m_targetPlayerID = rv.m_targetPlayerID;
			this.m_isAccept = rv.m_isAccept;
		}
		public PKT_C_GS_PROCESS_CLAN_APPLICATION(ref PacketReader reader) {
			this = new PKT_C_GS_PROCESS_CLAN_APPLICATION();
			reader.Read(out this.m_taskId);
			reader.Read(out this.m_targetPlayerID);
			// Read last, after the long player id, matching the write order in both Serialize
			// overloads.
			reader.Read(out this.m_isAccept);
		}
		public PKT_C_GS_PROCESS_CLAN_APPLICATION(ref ContentReader reader) {
			this = new PKT_C_GS_PROCESS_CLAN_APPLICATION();
			reader.Read(out this.m_taskId);
			reader.Read(out this.m_targetPlayerID);
			reader.Read(out this.m_isAccept);
		}
		public void Serialize(ref PacketWriter writer) {
			writer.Write(this.m_taskId);
			writer.Write(this.m_targetPlayerID);
			writer.Write(this.m_isAccept);
		}
		public void Serialize(ref ContentWriter writer) {
			writer.Write(this.m_taskId);
			writer.Write(this.m_targetPlayerID);
			writer.Write(this.m_isAccept);
		}
	}

	// Struct PKT_C_GS_LEAVE_CLAN
	public struct PKT_C_GS_LEAVE_CLAN : IPKT {
		// Fields
		public int m_taskId;
		// Methods
		public PKT_C_GS_LEAVE_CLAN(ref int taskId) {
			// The body is only the task id, a single int.
			this.m_taskId = taskId;
		}
		public PKT_C_GS_LEAVE_CLAN(ref PKT_C_GS_LEAVE_CLAN rv) {
			this.m_taskId = rv.m_taskId;
		}
		public PKT_C_GS_LEAVE_CLAN(ref PacketReader reader) {
			this = new PKT_C_GS_LEAVE_CLAN();
			reader.Read(out this.m_taskId);
		}
		public PKT_C_GS_LEAVE_CLAN(ref ContentReader reader) {
			this = new PKT_C_GS_LEAVE_CLAN();
			reader.Read(out this.m_taskId);
		}
		public void Serialize(ref PacketWriter writer) {
			writer.Write(this.m_taskId);
		}
		public void Serialize(ref ContentWriter writer) {
			writer.Write(this.m_taskId);
		}
	}

	// Struct PKT_C_GS_WITHDRAW_CLAN
	public struct PKT_C_GS_WITHDRAW_CLAN : IPKT {
		// Fields
		public int m_taskId;
		/// <summary>
		/// Int task id followed by a long player id, in that order in every reader and writer.
		/// </summary>
		public long m_targetPlayerID;
		// Methods
		public PKT_C_GS_WITHDRAW_CLAN(ref int taskId, ref long targetPlayerID) {
			this.m_taskId = taskId;
			this.m_targetPlayerID = targetPlayerID;
		}
		public PKT_C_GS_WITHDRAW_CLAN(ref PKT_C_GS_WITHDRAW_CLAN rv) {
			this.m_taskId = rv.m_taskId;
			this.m_targetPlayerID = rv.m_targetPlayerID;
		}
		public PKT_C_GS_WITHDRAW_CLAN(ref PacketReader reader) {
			this = new PKT_C_GS_WITHDRAW_CLAN();
			reader.Read(out this.m_taskId);
			reader.Read(out this.m_targetPlayerID);
		}
		public PKT_C_GS_WITHDRAW_CLAN(ref ContentReader reader) {
			this = new PKT_C_GS_WITHDRAW_CLAN();
			reader.Read(out this.m_taskId);
			reader.Read(out this.m_targetPlayerID);
		}
		public void Serialize(ref PacketWriter writer) {
			writer.Write(this.m_taskId);
			writer.Write(this.m_targetPlayerID);
		}
		public void Serialize(ref ContentWriter writer) {
			writer.Write(this.m_taskId);
			writer.Write(this.m_targetPlayerID);
		}
	}

	// Struct PKT_C_GS_CHANGE_CLAN_AUTHORITY
	public struct PKT_C_GS_CHANGE_CLAN_AUTHORITY : IPKT {
		// Fields
		public int m_taskId;
		public long m_targetPlayerID;
		public bool m_upAuthority;
		/// <summary>
		/// Held as the enum in memory but carried on the wire as a single byte, unlike the
		/// int-encoded ITEM_CODE and SHOP_CODE fields elsewhere in this file.
		/// </summary>
		public CLAN_AUTHORITY m_changedAuthority;
		// Methods
		public PKT_C_GS_CHANGE_CLAN_AUTHORITY(ref int taskId, ref long targetPlayerID, ref bool upAuthority, ref CLAN_AUTHORITY changedAuthority) {
			this.m_taskId = taskId;
			this.m_targetPlayerID = targetPlayerID;
			this.m_upAuthority = upAuthority;
			this.m_changedAuthority = changedAuthority;
		}
		public PKT_C_GS_CHANGE_CLAN_AUTHORITY(ref PKT_C_GS_CHANGE_CLAN_AUTHORITY rv) {
			this.m_taskId = rv.m_taskId;
			this.m_targetPlayerID = rv.m_targetPlayerID;
			this.m_upAuthority = rv.m_upAuthority;
			this.m_changedAuthority = rv.m_changedAuthority;
		}
		public PKT_C_GS_CHANGE_CLAN_AUTHORITY(ref PacketReader reader) {
			this = new PKT_C_GS_CHANGE_CLAN_AUTHORITY();
			reader.Read(out this.m_taskId);
			reader.Read(out this.m_targetPlayerID);
			reader.Read(out this.m_upAuthority);
			// Reads the byte into a local because the enum field cannot be the out target of the
			// byte overload.
			byte __E_changedAuthority;
			reader.Read(out __E_changedAuthority);
			// A cast to an enum never checks that the value names a defined member, so any byte
			// from 0 to 255 decodes without error. For example, byte 3 becomes (CLAN_AUTHORITY)3
			// whether or not that member exists.
			this.m_changedAuthority = (CLAN_AUTHORITY) __E_changedAuthority;
		}
		public PKT_C_GS_CHANGE_CLAN_AUTHORITY(ref ContentReader reader) {
			this = new PKT_C_GS_CHANGE_CLAN_AUTHORITY();
			reader.Read(out this.m_taskId);
			reader.Read(out this.m_targetPlayerID);
			reader.Read(out this.m_upAuthority);
			byte __E_changedAuthority;
			reader.Read(out __E_changedAuthority);
			// Same byte-then-cast decoding as the PacketReader constructor.
			this.m_changedAuthority = (CLAN_AUTHORITY) __E_changedAuthority;
		}
		public void Serialize(ref PacketWriter writer) {
			writer.Write(this.m_taskId);
			writer.Write(this.m_targetPlayerID);
			writer.Write(this.m_upAuthority);
			// An explicit cast to byte keeps only the low 8 bits in the default unchecked context,
			// so an authority value must lie in 0..255 to survive the round trip.
			byte __E_changedAuthority = (byte) this.m_changedAuthority;
			writer.Write(__E_changedAuthority);
		}
		public void Serialize(ref ContentWriter writer) {
			writer.Write(this.m_taskId);
			writer.Write(this.m_targetPlayerID);
			writer.Write(this.m_upAuthority);
			// Same one-byte encoding as the PacketWriter overload, so both writers produce bodies
			// the byte-reading constructors accept.
			byte __E_changedAuthority = (byte) this.m_changedAuthority;
			writer.Write(__E_changedAuthority);
		}
	}

	// Struct PKT_C_GS_UPDATE_CLAN_NOTICE
	public struct PKT_C_GS_UPDATE_CLAN_NOTICE : IPKT {
		// Fields
		public int m_taskId;
		/// <summary>
		/// Free text written with the writer's string overload. Its length encoding is decided by
		/// PacketWriter and ContentWriter, not here.
		/// </summary>
		public string m_notice;
		// Methods
		public PKT_C_GS_UPDATE_CLAN_NOTICE(ref int taskId, ref string notice) {
			this.m_taskId = taskId;
			this.m_notice = notice;
		}
		public PKT_C_GS_UPDATE_CLAN_NOTICE(ref PKT_C_GS_UPDATE_CLAN_NOTICE rv) {
			this.m_taskId = rv.m_taskId;
			// Copies the reference, so the copy and rv share the same string instance. .NET
			// strings are immutable, so neither can change it under the other.
			this.m_notice = rv.m_notice;
		}
		public PKT_C_GS_UPDATE_CLAN_NOTICE(ref PacketReader reader) {
			this = new PKT_C_GS_UPDATE_CLAN_NOTICE();
			reader.Read(out this.m_taskId);
			reader.Read(out this.m_notice);
		}
		public PKT_C_GS_UPDATE_CLAN_NOTICE(ref ContentReader reader) {
			this = new PKT_C_GS_UPDATE_CLAN_NOTICE();
			reader.Read(out this.m_taskId);
			reader.Read(out this.m_notice);
		}
		public void Serialize(ref PacketWriter writer) {
			writer.Write(this.m_taskId);
			writer.Write(this.m_notice);
		}
		public void Serialize(ref ContentWriter writer) {
			writer.Write(this.m_taskId);
			writer.Write(this.m_notice);
		}
	}

	// Struct PKT_C_GS_ADD_CLAN_SCORE
	public struct PKT_C_GS_ADD_CLAN_SCORE : IPKT {
		// Fields
		public int m_taskId;
		/// <summary>
		/// Signed 16-bit value with a range of -32768 to 32767. A caller holding an int has to
		/// narrow it before calling the constructor.
		/// </summary>
		public short m_score;
		// Methods
		public PKT_C_GS_ADD_CLAN_SCORE(ref int taskId, ref short score) {
			this.m_taskId = taskId;
			this.m_score = score;
		}
		public PKT_C_GS_ADD_CLAN_SCORE(ref PKT_C_GS_ADD_CLAN_SCORE rv) {
			this.m_taskId = rv.m_taskId;
			this.m_score = rv.m_score;
		}
		public PKT_C_GS_ADD_CLAN_SCORE(ref PacketReader reader) {
			this = new PKT_C_GS_ADD_CLAN_SCORE();
			reader.Read(out this.m_taskId);
			// Must use the short overload to match the short write. Reading an int here would
			// consume part of whatever follows.
			reader.Read(out this.m_score);
		}
		public PKT_C_GS_ADD_CLAN_SCORE(ref ContentReader reader) {
			this = new PKT_C_GS_ADD_CLAN_SCORE();
			reader.Read(out this.m_taskId);
			reader.Read(out this.m_score);
		}
		public void Serialize(ref PacketWriter writer) {
			writer.Write(this.m_taskId);
			writer.Write(this.m_score);
		}
		public void Serialize(ref ContentWriter writer) {
			writer.Write(this.m_taskId);
			writer.Write(this.m_score);
		}
	}

	// Struct PKT_C_GS_CLAN_CHAT_MESSAGE
	public struct PKT_C_GS_CLAN_CHAT_MESSAGE : IPKT {
		// Fields
		public string m_message;
		// Methods
		public PKT_C_GS_CLAN_CHAT_MESSAGE(ref string message) {
			// The only struct here besides PKT_C_GS_TAKE_REQUEST_CARD with no task id. The body is
			// the message string alone.
			this.m_message = message;
		}
		public PKT_C_GS_CLAN_CHAT_MESSAGE(ref PKT_C_GS_CLAN_CHAT_MESSAGE rv) {
			this.m_message = rv.m_message;
		}
		public PKT_C_GS_CLAN_CHAT_MESSAGE(ref PacketReader reader) {
			this = new PKT_C_GS_CLAN_CHAT_MESSAGE();
			reader.Read(out this.m_message);
		}
		public PKT_C_GS_CLAN_CHAT_MESSAGE(ref ContentReader reader) {
			this = new PKT_C_GS_CLAN_CHAT_MESSAGE();
			reader.Read(out this.m_message);
		}
		public void Serialize(ref PacketWriter writer) {
			writer.Write(this.m_message);
		}
		public void Serialize(ref ContentWriter writer) {
			writer.Write(this.m_message);
		}
	}

	// Struct PKT_C_GS_GET_REQUESTING_CARDS_LIST
	public struct PKT_C_GS_GET_REQUESTING_CARDS_LIST : IPKT {
		// Fields
		public int m_taskId;
		// Methods
		public PKT_C_GS_GET_REQUESTING_CARDS_LIST(ref int taskId) {
			// Body is the task id only.
			this.m_taskId = taskId;
		}
		public PKT_C_GS_GET_REQUESTING_CARDS_LIST(ref PKT_C_GS_GET_REQUESTING_CARDS_LIST rv) {
			this.m_taskId = rv.m_taskId;
		}
		public PKT_C_GS_GET_REQUESTING_CARDS_LIST(ref PacketReader reader) {
			this = new PKT_C_GS_GET_REQUESTING_CARDS_LIST();
			reader.Read(out this.m_taskId);
		}
		public PKT_C_GS_GET_REQUESTING_CARDS_LIST(ref ContentReader reader) {
			this = new PKT_C_GS_GET_REQUESTING_CARDS_LIST();
			reader.Read(out this.m_taskId);
		}
		public void Serialize(ref PacketWriter writer) {
			writer.Write(this.m_taskId);
		}
		public void Serialize(ref ContentWriter writer) {
			writer.Write(this.m_taskId);
		}
	}

	// Struct PKT_C_GS_DONATE_CARD
	public struct PKT_C_GS_DONATE_CARD : IPKT {
		// Fields
		public int m_taskId;
		public long m_requestID;
		/// <summary>
		/// Written as its int value and cast back on read. Any int decodes, defined member or not.
		/// </summary>
		public ITEM_CODE m_itemID;
		public int m_donationCount;
		// Methods
		public PKT_C_GS_DONATE_CARD(ref int taskId, ref long requestID, ref ITEM_CODE itemID, ref int donationCount) {
			this.m_taskId = taskId;
			this.m_requestID = requestID;
			this.m_itemID = itemID;
			this.m_donationCount = donationCount;
		}
		public PKT_C_GS_DONATE_CARD(ref PKT_C_GS_DONATE_CARD rv) {
			this.m_taskId = rv.m_taskId;
			this.m_requestID = rv.m_requestID;
			this.m_itemID = rv.m_itemID;
			this.m_donationCount = rv.m_donationCount;
		}
		public PKT_C_GS_DONATE_CARD(ref PacketReader reader) {
			this = new PKT_C_GS_DONATE_CARD();
			reader.Read(out this.m_taskId);
			reader.Read(out this.m_requestID);
			// Field order on the wire is task id, request id, item code, then donation count. The
			// item code sits between the long and the final int.
			int __E_itemID;
			reader.Read(out __E_itemID);
			this.m_itemID = (ITEM_CODE) __E_itemID;
			// Read after the item code. Swapping it with the item code would go undetected because
			// both are ints.
			reader.Read(out this.m_donationCount);
		}
		public PKT_C_GS_DONATE_CARD(ref ContentReader reader) {
			this = new PKT_C_GS_DONATE_CARD();
			reader.Read(out this.m_taskId);
			reader.Read(out this.m_requestID);
			int __E_itemID;
			reader.Read(out __E_itemID);
			this.m_itemID = (ITEM_CODE) __E_itemID;
			reader.Read(out this.m_donationCount);
		}
		public void Serialize(ref PacketWriter writer) {
			writer.Write(this.m_taskId);
			writer.Write(this.m_requestID);
			// The enum is converted to int before writing, so its underlying value has to fit in
			// an int.
			int __E_itemID = (int) this.m_itemID;
			writer.Write(__E_itemID);
			writer.Write(this.m_donationCount);
		}
		public void Serialize(ref ContentWriter writer) {
			writer.Write(this.m_taskId);
			writer.Write(this.m_requestID);
			int __E_itemID = (int) this.m_itemID;
			writer.Write(__E_itemID);
			writer.Write(this.m_donationCount);
		}
	}

	// Struct PKT_C_GS_REQUESTING_CARD
	public struct PKT_C_GS_REQUESTING_CARD : IPKT {
		// Fields
		public int m_taskId;
		public ITEM_CODE m_itemCode;
		// Methods
		public PKT_C_GS_REQUESTING_CARD(ref int taskId, ref ITEM_CODE itemCode) {
			this.m_taskId = taskId;
			this.m_itemCode = itemCode;
		}
		public PKT_C_GS_REQUESTING_CARD(ref PKT_C_GS_REQUESTING_CARD rv) {
			this.m_taskId = rv.m_taskId;
			this.m_itemCode = rv.m_itemCode;
		}
		public PKT_C_GS_REQUESTING_CARD(ref PacketReader reader) {
			this = new PKT_C_GS_REQUESTING_CARD();
			reader.Read(out this.m_taskId);
			// Same int-then-cast decoding as the item field of PKT_C_GS_DONATE_CARD.
			int __E_itemCode;
			reader.Read(out __E_itemCode);
			this.m_itemCode = (ITEM_CODE) __E_itemCode;
		}
		public PKT_C_GS_REQUESTING_CARD(ref ContentReader reader) {
			this = new PKT_C_GS_REQUESTING_CARD();
			reader.Read(out this.m_taskId);
			int __E_itemCode;
			reader.Read(out __E_itemCode);
			this.m_itemCode = (ITEM_CODE) __E_itemCode;
		}
		public void Serialize(ref PacketWriter writer) {
			writer.Write(this.m_taskId);
			int __E_itemCode = (int) this.m_itemCode;
			writer.Write(__E_itemCode);
		}
		public void Serialize(ref ContentWriter writer) {
			writer.Write(this.m_taskId);
			int __E_itemCode = (int) this.m_itemCode;
			writer.Write(__E_itemCode);
		}
	}

	// Struct PKT_C_GS_TAKE_REQUEST_CARD
	public struct PKT_C_GS_TAKE_REQUEST_CARD : IPKT {
		// Methods
		public PKT_C_GS_TAKE_REQUEST_CARD(ref PacketReader reader) {
		}
		/// <summary>
		/// Has no fields, so both readers consume nothing and both Serialize overloads write
		/// nothing. With no fields there is nothing to set or copy, so only the reader constructors
		/// and default construction apply.
		/// </summary>
		public PKT_C_GS_TAKE_REQUEST_CARD(ref ContentReader reader) {
		}
		public void Serialize(ref PacketWriter writer) {
		}
		public void Serialize(ref ContentWriter writer) {
		}
	}

	// Struct PKT_C_GS_CHANGE_SKIN
	public struct PKT_C_GS_CHANGE_SKIN : IPKT {
		// Fields
		public int m_taskId;
		/// <summary>
		/// The item being changed. On the wire it comes before m_skin.
		/// </summary>
		public ITEM_CODE m_code;
		/// <summary>
		/// Also an ITEM_CODE sent as int. Because both fields have the same encoding, exchanging
		/// their order in only the readers or only the writers would swap the values silently.
		/// </summary>
		public ITEM_CODE m_skin;
		// Methods
		public PKT_C_GS_CHANGE_SKIN(ref int taskId, ref ITEM_CODE code, ref ITEM_CODE skin) {
			this.m_taskId = taskId;
			this.m_code = code;
			this.m_skin = skin;
		}
		public PKT_C_GS_CHANGE_SKIN(ref PKT_C_GS_CHANGE_SKIN rv) {
			this.m_taskId = rv.m_taskId;
			this.m_code = rv.m_code;
			this.m_skin = rv.m_skin;
		}
		public PKT_C_GS_CHANGE_SKIN(ref PacketReader reader) {
			this = new PKT_C_GS_CHANGE_SKIN();
			reader.Read(out this.m_taskId);
			int __E_code;
			reader.Read(out __E_code);
			this.m_code = (ITEM_CODE) __E_code;
			int __E_skin;
			reader.Read(out __E_skin);
			// Second int read, after the code, matching the write order.
			this.m_skin = (ITEM_CODE) __E_skin;
		}
		public PKT_C_GS_CHANGE_SKIN(ref ContentReader reader) {
			this = new PKT_C_GS_CHANGE_SKIN();
			reader.Read(out this.m_taskId);
			int __E_code;
			reader.Read(out __E_code);
			this.m_code = (ITEM_CODE) __E_code;
			int __E_skin;
			reader.Read(out __E_skin);
			this.m_skin = (ITEM_CODE) __E_skin;
		}
		public void Serialize(ref PacketWriter writer) {
			writer.Write(this.m_taskId);
			int __E_code = (int) this.m_code;
			writer.Write(__E_code);
			int __E_skin = (int) this.m_skin;
			// Written after the code, as the second int of the body after the task id.
			writer.Write(__E_skin);
		}
		public void Serialize(ref ContentWriter writer) {
			writer.Write(this.m_taskId);
			int __E_code = (int) this.m_code;
			writer.Write(__E_code);
			int __E_skin = (int) this.m_skin;
			writer.Write(__E_skin);
		}
	}

	// Struct PKT_C_GS_GET_PERSON_SHOP_LIST
	public struct PKT_C_GS_GET_PERSON_SHOP_LIST : IPKT {
		// Fields
		public int m_taskId;
		// Methods
		public PKT_C_GS_GET_PERSON_SHOP_LIST(ref int taskId) {
			// Body is the task id only.
			this.m_taskId = taskId;
		}
		public PKT_C_GS_GET_PERSON_SHOP_LIST(ref PKT_C_GS_GET_PERSON_SHOP_LIST rv) {
			this.m_taskId = rv.m_taskId;
		}
		public PKT_C_GS_GET_PERSON_SHOP_LIST(ref PacketReader reader) {
			this = new PKT_C_GS_GET_PERSON_SHOP_LIST();
			reader.Read(out this.m_taskId);
		}
		public PKT_C_GS_GET_PERSON_SHOP_LIST(ref ContentReader reader) {
			this = new PKT_C_GS_GET_PERSON_SHOP_LIST();
			reader.Read(out this.m_taskId);
		}
		public void Serialize(ref PacketWriter writer) {
			writer.Write(this.m_taskId);
		}
		public void Serialize(ref ContentWriter writer) {
			writer.Write(this.m_taskId);
		}
	}

	// Struct PKT_C_GS_BUY_SHOP
	public struct PKT_C_GS_BUY_SHOP : IPKT {
		// Fields
		public int m_taskId;
		/// <summary>
		/// Shop entry carried as its int value and cast back on read without a range check.
		/// </summary>
		public SHOP_CODE m_code;
		// Methods
		public PKT_C_GS_BUY_SHOP(ref int taskId, ref SHOP_CODE code) {
			this.m_taskId = taskId;
			this.m_code = code;
		}
		public PKT_C_GS_BUY_SHOP(ref PKT_C_GS_BUY_SHOP rv) {
			this.m_taskId = rv.m_taskId;
			this.m_code = rv.m_code;
		}
		public PKT_C_GS_BUY_SHOP(ref PacketReader reader) {
			this = new PKT_C_GS_BUY_SHOP();
			reader.Read(out this.m_taskId);
			int __E_code;
			reader.Read(out __E_code);
			// Any int read here becomes a SHOP_CODE, including values no member defines.
			this.m_code = (SHOP_CODE) __E_code;
		}
		public PKT_C_GS_BUY_SHOP(ref ContentReader reader) {
			this = new PKT_C_GS_BUY_SHOP();
			reader.Read(out this.m_taskId);
			int __E_code;
			reader.Read(out __E_code);
			this.m_code = (SHOP_CODE) __E_code;
		}
		public void Serialize(ref PacketWriter writer) {
			writer.Write(this.m_taskId);
			int __E_code = (int) this.m_code;
			writer.Write(__E_code);
		}
		public void Serialize(ref ContentWriter writer) {
			writer.Write(this.m_taskId);
			int __E_code = (int) this.m_code;
			writer.Write(__E_code);
		}
	}

	// Struct PKT_C_GS_GOOGLE_INAPP_PURCHASE
	public struct PKT_C_GS_GOOGLE_INAPP_PURCHASE : IPKT {
		// Fields
		public int m_taskId;
		/// <summary>
		/// The body has the same layout as PKT_C_GS_BUY_SHOP, an int task id then an int code, so
		/// the two bodies cannot be told apart by content alone.
		/// </summary>
		public SHOP_CODE m_code;
		// Methods
		public PKT_C_GS_GOOGLE_INAPP_PURCHASE(ref int taskId, ref SHOP_CODE code) {
			this.m_taskId = taskId;
			this.m_code = code;
		}
		public PKT_C_GS_GOOGLE_INAPP_PURCHASE(ref PKT_C_GS_GOOGLE_INAPP_PURCHASE rv) {
			this.m_taskId = rv.m_taskId;
			this.m_code = rv.m_code;
		}
		public PKT_C_GS_GOOGLE_INAPP_PURCHASE(ref PacketReader reader) {
			this = new PKT_C_GS_GOOGLE_INAPP_PURCHASE();
			reader.Read(out this.m_taskId);
			int __E_code;
			reader.Read(out __E_code);
			// Same int-then-cast decoding of SHOP_CODE as PKT_C_GS_BUY_SHOP.
			this.m_code = (SHOP_CODE) __E_code;
		}
		public PKT_C_GS_GOOGLE_INAPP_PURCHASE(ref ContentReader reader) {
			this = new PKT_C_GS_GOOGLE_INAPP_PURCHASE();
			reader.Read(out this.m_taskId);
			int __E_code;
			reader.Read(out __E_code);
			this.m_code = (SHOP_CODE) __E_code;
		}
		public void Serialize(ref PacketWriter writer) {
			writer.Write(this.m_taskId);
			int __E_code = (int) this.m_code;
			writer.Write(__E_code);
		}
		public void Serialize(ref ContentWriter writer) {
			writer.Write(this.m_taskId);
			int __E_code = (int) this.m_code;
			writer.Write(__E_code);
		}
	}

	// Struct PKT_C_GS_VERIFY_GOOGLE_BILLING
	public struct PKT_C_GS_VERIFY_GOOGLE_BILLING : IPKT {
		// Fields
		public int m_taskId;
		/// <summary>
		/// First of two strings. It is written before m_signature and must be read before it.
		/// </summary>
		public string m_purchaseData;
		/// <summary>
		/// Second string of the body. Both strings use the same overload, so swapping their order
		/// would exchange them without any error.
		/// </summary>
		public string m_signature;
		// Methods
		public PKT_C_GS_VERIFY_GOOGLE_BILLING(ref int taskId, ref string purchaseData, ref string signature) {
			this.m_taskId = taskId;
			this.m_purchaseData = purchaseData;
			this.m_signature = signature;
		}
		public PKT_C_GS_VERIFY_GOOGLE_BILLING(ref PKT_C_GS_VERIFY_GOOGLE_BILLING rv) {
			this.m_taskId = rv.m_taskId;
			this.m_purchaseData = rv.m_purchaseData;
			this.m_signature = rv.m_signature;
		}
		public PKT_C_GS_VERIFY_GOOGLE_BILLING(ref PacketReader reader) {
			this = new PKT_C_GS_VERIFY_GOOGLE_BILLING();
			reader.Read(out this.m_taskId);
			// Purchase data is read before the signature, matching the write order in both
			// Serialize overloads.
			reader.Read(out this.m_purchaseData);
			reader.Read(out this.m_signature);
		}
		public PKT_C_GS_VERIFY_GOOGLE_BILLING(ref ContentReader reader) {
			this = new PKT_C_GS_VERIFY_GOOGLE_BILLING();
			reader.Read(out this.m_taskId);
			reader.Read(out this.m_purchaseData);
			reader.Read(out this.m_signature);
		}
		public void Serialize(ref PacketWriter writer) {
			writer.Write(this.m_taskId);
			writer.Write(this.m_purchaseData);
			writer.Write(this.m_signature);
		}
		public void Serialize(ref ContentWriter writer) {
			writer.Write(this.m_taskId);
			writer.Write(this.m_purchaseData);
			writer.Write(this.m_signature);
		}
	}
	
	// Struct PKT_C_GS_GET_SERVER_TIME
	public struct PKT_C_GS_GET_SERVER_TIME : IPKT {
		// Fields
		public int m_taskId;
		// Methods
		public PKT_C_GS_GET_SERVER_TIME(ref int taskId) {
			// Body is the task id only.
			this.m_taskId = taskId;
		}
		public PKT_C_GS_GET_SERVER_TIME(ref PKT_C_GS_GET_SERVER_TIME rv) {
			this.m_taskId = rv.m_taskId;
		}
		public PKT_C_GS_GET_SERVER_TIME(ref PacketReader reader) {
			this = new PKT_C_GS_GET_SERVER_TIME();
			reader.Read(out this.m_taskId);
		}
		public PKT_C_GS_GET_SERVER_TIME(ref ContentReader reader) {
			this = new PKT_C_GS_GET_SERVER_TIME();
			reader.Read(out this.m_taskId);
		}
		public void Serialize(ref PacketWriter writer) {
			writer.Write(this.m_taskId);
		}
		public void Serialize(ref ContentWriter writer) {
			writer.Write(this.m_taskId);
		}
	}
	
	// Struct PKT_C_GS_GET_CLAN_LIST
	public struct PKT_C_GS_GET_CLAN_LIST : IPKT {
		// Fields
		public int m_taskId;
		/// <summary>
		/// Passed through as given. Nothing here checks its range, so zero or negative values are
		/// written and read unchanged.
		/// </summary>
		public int m_page;
		// Methods
		public PKT_C_GS_GET_CLAN_LIST(ref int taskId, ref int page)
		{
			this.m_taskId = taskId;
			this.m_page = page;
		}

		public PKT_C_GS_GET_CLAN_LIST(ref PKT_C_GS_GET_CLAN_LIST rv)
		{
			this.m_taskId = rv.m_taskId;
			this.m_page = rv.m_page;
		}
		
		public PKT_C_GS_GET_CLAN_LIST(ref PacketReader reader) {
			this = new PKT_C_GS_GET_CLAN_LIST();
			reader.Read(out this.m_taskId);
			// Read as the second int, after the task id.
			reader.Read(out this.m_page);
		}
		public PKT_C_GS_GET_CLAN_LIST(ref ContentReader reader) {
			this = new PKT_C_GS_GET_CLAN_LIST();
			reader.Read(out this.m_taskId);
			reader.Read(out this.m_page);
		}
		public void Serialize(ref PacketWriter writer) {
			writer.Write(this.m_taskId);
			writer.Write(this.m_page);
		}
		public void Serialize(ref ContentWriter writer) {
			writer.Write(this.m_taskId);
			writer.Write(this.m_page);
		}
	}

	// Struct PKT_C_GS_GET_CLAN_APPLICATION_LIST
	public struct PKT_C_GS_GET_CLAN_APPLICATION_LIST : IPKT
	{
		// Fields
		public int m_taskId;
		// Methods
		public PKT_C_GS_GET_CLAN_APPLICATION_LIST(ref int taskId)
		{
			// Body is the task id only, like PKT_C_GS_GET_CLAN_LIST minus the page number.
			this.m_taskId = taskId;
		}
		public PKT_C_GS_GET_CLAN_APPLICATION_LIST(ref PKT_C_GS_GET_CLAN_APPLICATION_LIST rv)
		{
			this.m_taskId = rv.m_taskId;
		}
		public PKT_C_GS_GET_CLAN_APPLICATION_LIST(ref PacketReader reader)
		{
			this = new PKT_C_GS_GET_CLAN_APPLICATION_LIST();
			reader.Read(out this.m_taskId);
		}
		public PKT_C_GS_GET_CLAN_APPLICATION_LIST(ref ContentReader reader)
		{
			this = new PKT_C_GS_GET_CLAN_APPLICATION_LIST();
			reader.Read(out this.m_taskId);
		}
		public void Serialize(ref PacketWriter writer)
		{
			writer.Write(this.m_taskId);
		}
		public void Serialize(ref ContentWriter writer)
		{
			writer.Write(this.m_taskId);
		}
	}
	
	// Struct PKT_C_GS_CHECK_SEASON
	public struct PKT_C_GS_CHECK_SEASON : IPKT
	{
		// Fields
		public int m_taskId;
		// Methods
		public PKT_C_GS_CHECK_SEASON(ref int taskId)
		{
			// Body is the task id only.
			this.m_taskId = taskId;
		}
		public PKT_C_GS_CHECK_SEASON(ref PKT_C_GS_CHECK_SEASON rv)
		{
			this.m_taskId = rv.m_taskId;
		}
		public PKT_C_GS_CHECK_SEASON(ref PacketReader reader)
		{
			this = new PKT_C_GS_CHECK_SEASON();
			reader.Read(out this.m_taskId);
		}
		public PKT_C_GS_CHECK_SEASON(ref ContentReader reader)
		{
			this = new PKT_C_GS_CHECK_SEASON();
			reader.Read(out this.m_taskId);
		}
		public void Serialize(ref PacketWriter writer)
		{
			writer.Write(this.m_taskId);
		}
		public void Serialize(ref ContentWriter writer)
		{
			writer.Write(this.m_taskId);
		}
	}

	// Struct PKT_C_GS_GET_PROFILE
	public struct PKT_C_GS_GET_PROFILE : IPKT
	{
		// Fields
		public int m_taskId;
		/// <summary>
		/// 64-bit player id, written after the task id with the long overload.
		/// </summary>
		public long m_targetPlayer;
		// Methods
		public PKT_C_GS_GET_PROFILE(ref int taskId, ref long targetPlayer)
		{
			this.m_taskId = taskId;
			this.m_targetPlayer = targetPlayer;
		}
		public PKT_C_GS_GET_PROFILE(ref PKT_C_GS_GET_PROFILE rv)
		{
			this.m_taskId = rv.m_taskId;
			this.m_targetPlayer = rv.m_targetPlayer;
		}
		public PKT_C_GS_GET_PROFILE(ref PacketReader reader)
		{
			this = new PKT_C_GS_GET_PROFILE();
			reader.Read(out this.m_taskId);
			// The long overload has to be used here to match the long written by Serialize.
			reader.Read(out this.m_targetPlayer);
		}
		public PKT_C_GS_GET_PROFILE(ref ContentReader reader)
		{
			this = new PKT_C_GS_GET_PROFILE();
			reader.Read(out this.m_taskId);
			reader.Read(out this.m_targetPlayer);
		}
		public void Serialize(ref PacketWriter writer)
		{
			writer.Write(this.m_taskId);
			writer.Write(this.m_targetPlayer);
		}
		public void Serialize(ref ContentWriter writer)
		{
			// Same task id then player id order as the PacketWriter overload.
			writer.Write(this.m_taskId);
			writer.Write(this.m_targetPlayer);
		}
	}
}	// namespace CGS_Packet
