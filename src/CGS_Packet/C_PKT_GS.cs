/*
 * Defines one message struct per event, covering item upgrade, tutorial save, matching, group and
 * waiting-room results. Each struct can be built from values, copied from another instance, read
 * from a PacketReader or ContentReader, and written to a PacketWriter or ContentWriter. Every
 * reader constructor consumes fields in exactly the order the matching Serialize writes them, with
 * no tags or lengths between fields. Nested types write their own bytes through their own
 * Serialize and Deserialize. Nullable members are preceded by one flag byte, where 0 means the
 * value follows and 1 means it is null. CGS_Result is carried as an int, while map, game type and
 * game mode are carried as single bytes.
 */
using System;
using TalnoLia;
using System.Collections.Generic;
namespace CGS_Packet {
	/// <summary>
	/// Wire layout is task id, result as int, remaining gold, the item's own bytes, level as short,
	/// then experience.
	/// </summary>
	public struct PKT_GS_C_ITEM_UPGRADE : TalnoLia.IPKT {
		public int m_taskId;
		public TypeDefine.CGS_Result m_result;
		public int m_lastGold;
		public TypeDefine.InventoryItem m_itemData;
		public short m_level;
		public int m_exp;

		/// <summary>
		/// The ref parameters are only read, never written, so the caller's variables are left
		/// unchanged and each value is copied into the new struct.
		/// </summary>
		public PKT_GS_C_ITEM_UPGRADE(ref int taskId, ref TypeDefine.CGS_Result result, ref int lastGold, ref TypeDefine.InventoryItem itemData, ref short level, ref int exp) {
			m_taskId = taskId;
			m_result = result;
			m_lastGold = lastGold;
			m_itemData = itemData;
			m_level = level;
			m_exp = exp;
		}
		/// <summary>
		/// Field-by-field copy of another instance; m_itemData is assigned directly, so it is
		/// shared rather than duplicated if InventoryItem is a reference type.
		/// </summary>
		public PKT_GS_C_ITEM_UPGRADE(ref PKT_GS_C_ITEM_UPGRADE rv) {
			m_taskId = rv.m_taskId;
			m_result = rv.m_result;
			m_lastGold = rv.m_lastGold;
			m_itemData = rv.m_itemData;
			m_level = rv.m_level;
			m_exp = rv.m_exp;
		}

		public PKT_GS_C_ITEM_UPGRADE(ref PacketReader reader) {
			// Assigning a default instance first zeroes every field, so the struct counts as fully
			// assigned before fields are passed as out arguments and before m_itemData.Deserialize
			// is called on it.
			this = new PKT_GS_C_ITEM_UPGRADE();
			reader.Read(out m_taskId);
			int ienum_result;
			// The result is read as a plain int and cast; C# enum casts do not check the value, so
			// a number with no named CGS_Result member is kept as that number.
			reader.Read(out ienum_result);
			m_result = (TypeDefine.CGS_Result)ienum_result;
			reader.Read(out m_lastGold);
			// The item sits in the middle of the payload, so its Deserialize must consume exactly
			// the bytes its Serialize writes, or level and exp are read from the wrong position.
			m_itemData.Deserialize(ref reader);
			reader.Read(out m_level);
			reader.Read(out m_exp);
		}
		/// <summary>
		/// Same read sequence as the PacketReader overload; the two must be changed together.
		/// </summary>
		public PKT_GS_C_ITEM_UPGRADE(ref ContentReader reader) {
			this = new PKT_GS_C_ITEM_UPGRADE();
			reader.Read(out m_taskId);
			int ienum_result;
			reader.Read(out ienum_result);
			m_result = (TypeDefine.CGS_Result)ienum_result;
			reader.Read(out m_lastGold);
			m_itemData.Deserialize(ref reader);
			reader.Read(out m_level);
			reader.Read(out m_exp);
		}
		/// <summary>
		/// Write order must mirror the reader constructors exactly, since nothing in the stream
		/// marks where one field ends.
		/// </summary>
		public void Serialize(ref PacketWriter writer) {
			writer.Write(m_taskId);
			int ienum_result = (int)m_result;
			writer.Write(ienum_result);
			writer.Write(m_lastGold);
			m_itemData.Serialize(ref writer);
			// m_level is a short, so the short overload is chosen here, and the reader side must
			// read it back as a short.
			writer.Write(m_level);
			writer.Write(m_exp);
		}
		/// <summary>
		/// Same layout as the PacketWriter overload, so bytes written here decode with the
		/// ContentReader constructor.
		/// </summary>
		public void Serialize(ref ContentWriter writer) {
			writer.Write(m_taskId);
			int ienum_result = (int)m_result;
			writer.Write(ienum_result);
			writer.Write(m_lastGold);
			m_itemData.Serialize(ref writer);
			writer.Write(m_level);
			writer.Write(m_exp);
		}
	}
	/// <summary>
	/// Wire layout is task id, result as int, then the state as an unsigned 32-bit value.
	/// </summary>
	public struct PKT_GS_C_PLAYER_TUTORIAL_SAVE : TalnoLia.IPKT {
		public int m_taskId;
		public TypeDefine.CGS_Result m_result;
		public uint m_state;

		public PKT_GS_C_PLAYER_TUTORIAL_SAVE(ref int taskId, ref TypeDefine.CGS_Result result, ref uint state) {
			m_taskId = taskId;
			m_result = result;
			m_state = state;
		}
		public PKT_GS_C_PLAYER_TUTORIAL_SAVE(ref PKT_GS_C_PLAYER_TUTORIAL_SAVE rv) {
			m_taskId = rv.m_taskId;
			m_result = rv.m_result;
			m_state = rv.m_state;
		}

		public PKT_GS_C_PLAYER_TUTORIAL_SAVE(ref PacketReader reader) {
			// Zeroes all fields so the out reads below are allowed on a struct under construction.
			this = new PKT_GS_C_PLAYER_TUTORIAL_SAVE();
			reader.Read(out m_taskId);
			int ienum_result;
			reader.Read(out ienum_result);
			m_result = (TypeDefine.CGS_Result)ienum_result;
			// State is read into a uint, matching the uint overload used when writing.
			reader.Read(out m_state);
		}
		public PKT_GS_C_PLAYER_TUTORIAL_SAVE(ref ContentReader reader) {
			this = new PKT_GS_C_PLAYER_TUTORIAL_SAVE();
			reader.Read(out m_taskId);
			int ienum_result;
			reader.Read(out ienum_result);
			m_result = (TypeDefine.CGS_Result)ienum_result;
			reader.Read(out m_state);
		}
		/// <summary>
		/// Order is task id, result, state; it must stay in step with both reader constructors.
		/// </summary>
		public void Serialize(ref PacketWriter writer) {
			writer.Write(m_taskId);
			int ienum_result = (int)m_result;
			writer.Write(ienum_result);
			writer.Write(m_state);
		}
		public void Serialize(ref ContentWriter writer) {
			writer.Write(m_taskId);
			int ienum_result = (int)m_result;
			writer.Write(ienum_result);
			writer.Write(m_state);
		}
	}
	/// <summary>
	/// Wire layout is task id, result as int, then a DateTime whose encoding is left to the reader
	/// and writer DateTime overloads.
	/// </summary>
	public struct PKT_GS_C_START_MATCHING : TalnoLia.IPKT {
		public int m_taskId;
		public TypeDefine.CGS_Result m_result;
		public DateTime m_panelyTime;

		public PKT_GS_C_START_MATCHING(ref int taskId, ref TypeDefine.CGS_Result result, ref DateTime panelyTime) {
			m_taskId = taskId;
			m_result = result;
			m_panelyTime = panelyTime;
		}
		public PKT_GS_C_START_MATCHING(ref PKT_GS_C_START_MATCHING rv) {
			m_taskId = rv.m_taskId;
			m_result = rv.m_result;
			m_panelyTime = rv.m_panelyTime;
		}

		public PKT_GS_C_START_MATCHING(ref PacketReader reader) {
			// Zeroes every field before the out reads below.
			this = new PKT_GS_C_START_MATCHING();
			reader.Read(out m_taskId);
			int ienum_result;
			reader.Read(out ienum_result);
			m_result = (TypeDefine.CGS_Result)ienum_result;
			// Decoding the DateTime depends on the reader overload matching whatever the writer's
			// DateTime overload produced.
			reader.Read(out m_panelyTime);
		}
		public PKT_GS_C_START_MATCHING(ref ContentReader reader) {
			this = new PKT_GS_C_START_MATCHING();
			reader.Read(out m_taskId);
			int ienum_result;
			reader.Read(out ienum_result);
			m_result = (TypeDefine.CGS_Result)ienum_result;
			reader.Read(out m_panelyTime);
		}
		/// <summary>
		/// Same three-field order as the reader constructors: task id, result, time.
		/// </summary>
		public void Serialize(ref PacketWriter writer) {
			writer.Write(m_taskId);
			int ienum_result = (int)m_result;
			writer.Write(ienum_result);
			writer.Write(m_panelyTime);
		}
		public void Serialize(ref ContentWriter writer) {
			writer.Write(m_taskId);
			int ienum_result = (int)m_result;
			writer.Write(ienum_result);
			writer.Write(m_panelyTime);
		}
	}
	/// <summary>
	/// Payload is only the result as an int, with no task id in front of it.
	/// </summary>
	public struct PKT_GS_C_START_MATCHING_OTHER : TalnoLia.IPKT {
		public TypeDefine.CGS_Result m_result;

		public PKT_GS_C_START_MATCHING_OTHER(ref TypeDefine.CGS_Result result) {
			m_result = result;
		}
		public PKT_GS_C_START_MATCHING_OTHER(ref PKT_GS_C_START_MATCHING_OTHER rv) {
			m_result = rv.m_result;
		}

		public PKT_GS_C_START_MATCHING_OTHER(ref PacketReader reader) {
			// Zeroing first satisfies struct assignment rules before the local is cast into
			// m_result.
			this = new PKT_GS_C_START_MATCHING_OTHER();
			int ienum_result;
			reader.Read(out ienum_result);
			m_result = (TypeDefine.CGS_Result)ienum_result;
		}
		public PKT_GS_C_START_MATCHING_OTHER(ref ContentReader reader) {
			this = new PKT_GS_C_START_MATCHING_OTHER();
			int ienum_result;
			reader.Read(out ienum_result);
			m_result = (TypeDefine.CGS_Result)ienum_result;
		}
		/// <summary>
		/// Writes a single int; the readers expect nothing else.
		/// </summary>
		public void Serialize(ref PacketWriter writer) {
			int ienum_result = (int)m_result;
			writer.Write(ienum_result);
		}
		public void Serialize(ref ContentWriter writer) {
			int ienum_result = (int)m_result;
			writer.Write(ienum_result);
		}
	}
	/// <summary>
	/// Wire layout is task id followed by result as int.
	/// </summary>
	public struct PKT_GS_C_STOP_MATCHING : TalnoLia.IPKT {
		public int m_taskId;
		public TypeDefine.CGS_Result m_result;

		public PKT_GS_C_STOP_MATCHING(ref int taskId, ref TypeDefine.CGS_Result result) {
			m_taskId = taskId;
			m_result = result;
		}
		public PKT_GS_C_STOP_MATCHING(ref PKT_GS_C_STOP_MATCHING rv) {
			m_taskId = rv.m_taskId;
			m_result = rv.m_result;
		}

		public PKT_GS_C_STOP_MATCHING(ref PacketReader reader) {
			// Task id is read before the result, matching the order Serialize uses.
			this = new PKT_GS_C_STOP_MATCHING();
			reader.Read(out m_taskId);
			int ienum_result;
			reader.Read(out ienum_result);
			m_result = (TypeDefine.CGS_Result)ienum_result;
		}
		public PKT_GS_C_STOP_MATCHING(ref ContentReader reader) {
			this = new PKT_GS_C_STOP_MATCHING();
			reader.Read(out m_taskId);
			int ienum_result;
			reader.Read(out ienum_result);
			m_result = (TypeDefine.CGS_Result)ienum_result;
		}
		/// <summary>
		/// Task id first, then the result widened to int.
		/// </summary>
		public void Serialize(ref PacketWriter writer) {
			writer.Write(m_taskId);
			int ienum_result = (int)m_result;
			writer.Write(ienum_result);
		}
		public void Serialize(ref ContentWriter writer) {
			writer.Write(m_taskId);
			int ienum_result = (int)m_result;
			writer.Write(ienum_result);
		}
	}
	/// <summary>
	/// Payload is only the result as an int.
	/// </summary>
	public struct PKT_GS_C_STOP_MATCHING_OTHER : TalnoLia.IPKT {
		public TypeDefine.CGS_Result m_result;

		public PKT_GS_C_STOP_MATCHING_OTHER(ref TypeDefine.CGS_Result result) {
			m_result = result;
		}
		public PKT_GS_C_STOP_MATCHING_OTHER(ref PKT_GS_C_STOP_MATCHING_OTHER rv) {
			m_result = rv.m_result;
		}

		/// <summary>
		/// Reads one int and casts it; out-of-range values are kept as raw numbers.
		/// </summary>
		public PKT_GS_C_STOP_MATCHING_OTHER(ref PacketReader reader) {
			this = new PKT_GS_C_STOP_MATCHING_OTHER();
			int ienum_result;
			reader.Read(out ienum_result);
			m_result = (TypeDefine.CGS_Result)ienum_result;
		}
		public PKT_GS_C_STOP_MATCHING_OTHER(ref ContentReader reader) {
			this = new PKT_GS_C_STOP_MATCHING_OTHER();
			int ienum_result;
			reader.Read(out ienum_result);
			m_result = (TypeDefine.CGS_Result)ienum_result;
		}
		/// <summary>
		/// Single int write, matching the readers above.
		/// </summary>
		public void Serialize(ref PacketWriter writer) {
			int ienum_result = (int)m_result;
			writer.Write(ienum_result);
		}
		public void Serialize(ref ContentWriter writer) {
			int ienum_result = (int)m_result;
			writer.Write(ienum_result);
		}
	}
	/// <summary>
	/// Wire layout is result as int, the 64-bit matching id, a flagged and counted list of entries,
	/// both average scores, then map, game type and game mode as one byte each.
	/// </summary>
	public struct PKT_GS_C_COMPLETE_MATCHING : TalnoLia.IPKT {
		public TypeDefine.CGS_Result m_result;
		public UInt64 m_matchingID;
		/// <summary>
		/// May be null; null and an empty list are encoded differently and decode back to null and
		/// empty respectively.
		/// </summary>
		public List<TypeDefine.ClientMatchingInfo> m_matchingList;
		public Int32 m_avgRedTeamEloScroe;
		public Int32 m_avgBlueTeamEloScroe;
		public TypeDefine.MAP_CODE m_mapCode;
		public TypeDefine.GAME_TYPE m_gameType;
		public TypeDefine.DEFINE_GAME_MODE m_gameMode;

		/// <summary>
		/// The list is taken by reference, not copied, so changes the caller makes to it later are
		/// visible in this packet until it is serialized.
		/// </summary>
		public PKT_GS_C_COMPLETE_MATCHING(ref TypeDefine.CGS_Result result, ref UInt64 matchingID, List<TypeDefine.ClientMatchingInfo> matchingList, ref Int32 avgRedTeamEloScroe, ref Int32 avgBlueTeamEloScroe, ref TypeDefine.MAP_CODE mapCode, ref TypeDefine.GAME_TYPE gameType, ref TypeDefine.DEFINE_GAME_MODE gameMode) {
			m_result = result;
			m_matchingID = matchingID;
			m_matchingList = matchingList;
			m_avgRedTeamEloScroe = avgRedTeamEloScroe;
			m_avgBlueTeamEloScroe = avgBlueTeamEloScroe;
			m_mapCode = mapCode;
			m_gameType = gameType;
			m_gameMode = gameMode;
		}
		/// <summary>
		/// Copies the list reference, so both packets share one list instance.
		/// </summary>
		public PKT_GS_C_COMPLETE_MATCHING(ref PKT_GS_C_COMPLETE_MATCHING rv) {
			m_result = rv.m_result;
			m_matchingID = rv.m_matchingID;
			m_matchingList = rv.m_matchingList;
			m_avgRedTeamEloScroe = rv.m_avgRedTeamEloScroe;
			m_avgBlueTeamEloScroe = rv.m_avgBlueTeamEloScroe;
			m_mapCode = rv.m_mapCode;
			m_gameType = rv.m_gameType;
			m_gameMode = rv.m_gameMode;
		}

		public PKT_GS_C_COMPLETE_MATCHING(ref PacketReader reader) {
			this = new PKT_GS_C_COMPLETE_MATCHING();
			int ienum_result;
			reader.Read(out ienum_result);
			m_result = (TypeDefine.CGS_Result)ienum_result;
			reader.Read(out m_matchingID);
			// Flag byte: only 0 means a count and entries follow; any other value, not just 1,
			// yields a null list with nothing more read.
			byte nullable_matchingList;
			reader.Read(out nullable_matchingList);
			if(nullable_matchingList == 0) {
				m_matchingList = new List<TypeDefine.ClientMatchingInfo>();
				int countOfmatchingList = 0;
				// The count is an int; a count of 0 or a negative count runs no iterations and
				// leaves an empty, non-null list.
				reader.Read(out countOfmatchingList);
				for(int i = 0; i < countOfmatchingList; ++i) {
					TypeDefine.ClientMatchingInfo item;
					// A new entry is made for each iteration so each element holds its own
					// deserialized data.
					item = new TypeDefine.ClientMatchingInfo();
					item.Deserialize(ref reader);
					m_matchingList.Add(item);
				}
			} else {
				m_matchingList = null;
			}
			// The scores come after the list, so every entry must consume exactly its own bytes
			// for these reads to line up.
			reader.Read(out m_avgRedTeamEloScroe);
			reader.Read(out m_avgBlueTeamEloScroe);
			byte ienum_mapCode;
			// These three enums are read as single bytes, unlike the result, which is read as an
			// int.
			reader.Read(out ienum_mapCode);
			m_mapCode = (TypeDefine.MAP_CODE)ienum_mapCode;
			byte ienum_gameType;
			reader.Read(out ienum_gameType);
			m_gameType = (TypeDefine.GAME_TYPE)ienum_gameType;
			byte ienum_gameMode;
			reader.Read(out ienum_gameMode);
			m_gameMode = (TypeDefine.DEFINE_GAME_MODE)ienum_gameMode;
		}
		/// <summary>
		/// Same sequence as the PacketReader overload, including the flag convention and the
		/// byte-sized enums.
		/// </summary>
		public PKT_GS_C_COMPLETE_MATCHING(ref ContentReader reader) {
			this = new PKT_GS_C_COMPLETE_MATCHING();
			int ienum_result;
			reader.Read(out ienum_result);
			m_result = (TypeDefine.CGS_Result)ienum_result;
			reader.Read(out m_matchingID);
			byte nullable_matchingList;
			reader.Read(out nullable_matchingList);
			if(nullable_matchingList == 0) {
				m_matchingList = new List<TypeDefine.ClientMatchingInfo>();
				int countOfmatchingList = 0;
				reader.Read(out countOfmatchingList);
				for(int i = 0; i < countOfmatchingList; ++i) {
					TypeDefine.ClientMatchingInfo item;
					item = new TypeDefine.ClientMatchingInfo();
					item.Deserialize(ref reader);
					m_matchingList.Add(item);
				}
			} else {
				m_matchingList = null;
			}
			reader.Read(out m_avgRedTeamEloScroe);
			reader.Read(out m_avgBlueTeamEloScroe);
			byte ienum_mapCode;
			reader.Read(out ienum_mapCode);
			m_mapCode = (TypeDefine.MAP_CODE)ienum_mapCode;
			byte ienum_gameType;
			reader.Read(out ienum_gameType);
			m_gameType = (TypeDefine.GAME_TYPE)ienum_gameType;
			byte ienum_gameMode;
			reader.Read(out ienum_gameMode);
			m_gameMode = (TypeDefine.DEFINE_GAME_MODE)ienum_gameMode;
		}
		/// <summary>
		/// Bytes are written in the same order the reader constructors consume them.
		/// </summary>
		public void Serialize(ref PacketWriter writer) {
			int ienum_result = (int)m_result;
			writer.Write(ienum_result);
			writer.Write(m_matchingID);
			// Example: a list of two entries writes 0, then 2, then both entries in index order,
			// while a null list writes only 1 with no count.
			if(m_matchingList != null) {
				byte nullable_null_matchingList = 0;
				writer.Write(nullable_null_matchingList);
				// The count is taken once from the list before the loop; the list must not change
				// while it is being written.
				int countOfmatchingList = m_matchingList.Count;
				writer.Write(countOfmatchingList);
				for(int i = 0; i < countOfmatchingList; ++i) {
					m_matchingList[i].Serialize(ref writer);
				}
			} else {
				byte nullable_nonull_matchingList = 1;
				writer.Write(nullable_nonull_matchingList);
			}
			writer.Write(m_avgRedTeamEloScroe);
			writer.Write(m_avgBlueTeamEloScroe);
			// The cast keeps only the low 8 bits in an unchecked context, so an underlying value
			// of 300 would be written as 44 and not survive a round trip; values must stay in the
			// range 0 to 255.
			byte ienum_mapCode = (byte)m_mapCode;
			writer.Write(ienum_mapCode);
			byte ienum_gameType = (byte)m_gameType;
			writer.Write(ienum_gameType);
			byte ienum_gameMode = (byte)m_gameMode;
			writer.Write(ienum_gameMode);
		}
		/// <summary>
		/// Mirrors the PacketWriter overload byte for byte.
		/// </summary>
		public void Serialize(ref ContentWriter writer) {
			int ienum_result = (int)m_result;
			writer.Write(ienum_result);
			writer.Write(m_matchingID);
			if(m_matchingList != null) {
				byte nullable_null_matchingList = 0;
				writer.Write(nullable_null_matchingList);
				int countOfmatchingList = m_matchingList.Count;
				writer.Write(countOfmatchingList);
				for(int i = 0; i < countOfmatchingList; ++i) {
					m_matchingList[i].Serialize(ref writer);
				}
			} else {
				byte nullable_nonull_matchingList = 1;
				writer.Write(nullable_nonull_matchingList);
			}
			writer.Write(m_avgRedTeamEloScroe);
			writer.Write(m_avgBlueTeamEloScroe);
			byte ienum_mapCode = (byte)m_mapCode;
			writer.Write(ienum_mapCode);
			byte ienum_gameType = (byte)m_gameType;
			writer.Write(ienum_gameType);
			byte ienum_gameMode = (byte)m_gameMode;
			writer.Write(ienum_gameMode);
		}
	}
	/// <summary>
	/// Wire layout is task id followed by result as int.
	/// </summary>
	public struct PKT_GS_C_INVITE_GROUP : TalnoLia.IPKT {
		public int m_taskId;
		public TypeDefine.CGS_Result m_result;

		public PKT_GS_C_INVITE_GROUP(ref int taskId, ref TypeDefine.CGS_Result result) {
			m_taskId = taskId;
			m_result = result;
		}
		public PKT_GS_C_INVITE_GROUP(ref PKT_GS_C_INVITE_GROUP rv) {
			m_taskId = rv.m_taskId;
			m_result = rv.m_result;
		}

		public PKT_GS_C_INVITE_GROUP(ref PacketReader reader) {
			// Zeroes the struct before reading the task id and result.
			this = new PKT_GS_C_INVITE_GROUP();
			reader.Read(out m_taskId);
			int ienum_result;
			reader.Read(out ienum_result);
			m_result = (TypeDefine.CGS_Result)ienum_result;
		}
		public PKT_GS_C_INVITE_GROUP(ref ContentReader reader) {
			this = new PKT_GS_C_INVITE_GROUP();
			reader.Read(out m_taskId);
			int ienum_result;
			reader.Read(out ienum_result);
			m_result = (TypeDefine.CGS_Result)ienum_result;
		}
		/// <summary>
		/// Task id, then result as int.
		/// </summary>
		public void Serialize(ref PacketWriter writer) {
			writer.Write(m_taskId);
			int ienum_result = (int)m_result;
			writer.Write(ienum_result);
		}
		public void Serialize(ref ContentWriter writer) {
			writer.Write(m_taskId);
			int ienum_result = (int)m_result;
			writer.Write(ienum_result);
		}
	}
	/// <summary>
	/// The payload consists only of the player summary's own bytes, with no flag or count.
	/// </summary>
	public struct PKT_GS_C_INCOMING_BE_INVITED_GROUP : TalnoLia.IPKT {
		public TypeDefine.PlayerSummary m_invitePlayer;

		public PKT_GS_C_INCOMING_BE_INVITED_GROUP(ref TypeDefine.PlayerSummary invitePlayer) {
			m_invitePlayer = invitePlayer;
		}
		public PKT_GS_C_INCOMING_BE_INVITED_GROUP(ref PKT_GS_C_INCOMING_BE_INVITED_GROUP rv) {
			m_invitePlayer = rv.m_invitePlayer;
		}

		/// <summary>
		/// The summary is deserialized in place on the zeroed field, so PlayerSummary alone decides
		/// how many bytes are consumed.
		/// </summary>
		public PKT_GS_C_INCOMING_BE_INVITED_GROUP(ref PacketReader reader) {
			this = new PKT_GS_C_INCOMING_BE_INVITED_GROUP();
			m_invitePlayer.Deserialize(ref reader);
		}
		public PKT_GS_C_INCOMING_BE_INVITED_GROUP(ref ContentReader reader) {
			this = new PKT_GS_C_INCOMING_BE_INVITED_GROUP();
			m_invitePlayer.Deserialize(ref reader);
		}
		/// <summary>
		/// Delegates the whole body to the summary's Serialize.
		/// </summary>
		public void Serialize(ref PacketWriter writer) {
			m_invitePlayer.Serialize(ref writer);
		}
		public void Serialize(ref ContentWriter writer) {
			m_invitePlayer.Serialize(ref writer);
		}
	}
	/// <summary>
	/// Wire layout is result as int, the 64-bit master player id, then a flagged and counted member
	/// list.
	/// </summary>
	public struct PKT_GS_C_BE_INVITED_GROUP : TalnoLia.IPKT {
		public TypeDefine.CGS_Result m_result;
		public Int64 m_masterPlayerID;
		public List<TypeDefine.GroupMemberInfo> m_memberList;

		/// <summary>
		/// The member list reference is stored as given, not copied.
		/// </summary>
		public PKT_GS_C_BE_INVITED_GROUP(ref TypeDefine.CGS_Result result, ref Int64 masterPlayerID, List<TypeDefine.GroupMemberInfo> memberList) {
			m_result = result;
			m_masterPlayerID = masterPlayerID;
			m_memberList = memberList;
		}
		/// <summary>
		/// Shares the member list with the source packet.
		/// </summary>
		public PKT_GS_C_BE_INVITED_GROUP(ref PKT_GS_C_BE_INVITED_GROUP rv) {
			m_result = rv.m_result;
			m_masterPlayerID = rv.m_masterPlayerID;
			m_memberList = rv.m_memberList;
		}

		public PKT_GS_C_BE_INVITED_GROUP(ref PacketReader reader) {
			this = new PKT_GS_C_BE_INVITED_GROUP();
			int ienum_result;
			reader.Read(out ienum_result);
			m_result = (TypeDefine.CGS_Result)ienum_result;
			reader.Read(out m_masterPlayerID);
			byte nullable_memberList;
			reader.Read(out nullable_memberList);
			// Only 0 means members follow; any other flag value leaves the list null.
			if(nullable_memberList == 0) {
				m_memberList = new List<TypeDefine.GroupMemberInfo>();
				int countOfmemberList = 0;
				// A zero or negative count produces an empty list rather than null.
				reader.Read(out countOfmemberList);
				for(int i = 0; i < countOfmemberList; ++i) {
					TypeDefine.GroupMemberInfo item = new TypeDefine.GroupMemberInfo();
					item.Deserialize(ref reader);
					m_memberList.Add(item);
				}
			} else {
				m_memberList = null;
			}
		}
		/// <summary>
		/// Same decoding as the PacketReader overload.
		/// </summary>
		public PKT_GS_C_BE_INVITED_GROUP(ref ContentReader reader) {
			this = new PKT_GS_C_BE_INVITED_GROUP();
			int ienum_result;
			reader.Read(out ienum_result);
			m_result = (TypeDefine.CGS_Result)ienum_result;
			reader.Read(out m_masterPlayerID);
			byte nullable_memberList;
			reader.Read(out nullable_memberList);
			if(nullable_memberList == 0) {
				m_memberList = new List<TypeDefine.GroupMemberInfo>();
				int countOfmemberList = 0;
				reader.Read(out countOfmemberList);
				for(int i = 0; i < countOfmemberList; ++i) {
					TypeDefine.GroupMemberInfo item = new TypeDefine.GroupMemberInfo();
					item.Deserialize(ref reader);
					m_memberList.Add(item);
				}
			} else {
				m_memberList = null;
			}
		}
		/// <summary>
		/// Null list writes only the flag 1; otherwise it writes 0, the count, then each member in
		/// index order.
		/// </summary>
		public void Serialize(ref PacketWriter writer) {
			int ienum_result = (int)m_result;
			writer.Write(ienum_result);
			writer.Write(m_masterPlayerID);
			if(m_memberList != null) {
				byte nullable_null_memberList = 0;
				writer.Write(nullable_null_memberList);
				int countOfmemberList = m_memberList.Count;
				writer.Write(countOfmemberList);
				for(int i = 0; i < countOfmemberList; ++i) {
					m_memberList[i].Serialize(ref writer);
				}
			} else {
				byte nullable_nonull_memberList = 1;
				writer.Write(nullable_nonull_memberList);
			}
		}
		/// <summary>
		/// Same layout as the PacketWriter overload.
		/// </summary>
		public void Serialize(ref ContentWriter writer) {
			int ienum_result = (int)m_result;
			writer.Write(ienum_result);
			writer.Write(m_masterPlayerID);
			if(m_memberList != null) {
				byte nullable_null_memberList = 0;
				writer.Write(nullable_null_memberList);
				int countOfmemberList = m_memberList.Count;
				writer.Write(countOfmemberList);
				for(int i = 0; i < countOfmemberList; ++i) {
					m_memberList[i].Serialize(ref writer);
				}
			} else {
				byte nullable_nonull_memberList = 1;
				writer.Write(nullable_nonull_memberList);
			}
		}
	}
	/// <summary>
	/// Wire layout is task id followed by result as int.
	/// </summary>
	public struct PKT_GS_C_LEAVE_GROUP : TalnoLia.IPKT {
		public int m_taskId;
		public TypeDefine.CGS_Result m_result;

		public PKT_GS_C_LEAVE_GROUP(ref int taskId, ref TypeDefine.CGS_Result result) {
			m_taskId = taskId;
			m_result = result;
		}
		public PKT_GS_C_LEAVE_GROUP(ref PKT_GS_C_LEAVE_GROUP rv) {
			m_taskId = rv.m_taskId;
			m_result = rv.m_result;
		}

		public PKT_GS_C_LEAVE_GROUP(ref PacketReader reader) {
			// Zeroes all fields, then reads task id and result in write order.
			this = new PKT_GS_C_LEAVE_GROUP();
			reader.Read(out m_taskId);
			int ienum_result;
			reader.Read(out ienum_result);
			m_result = (TypeDefine.CGS_Result)ienum_result;
		}
		public PKT_GS_C_LEAVE_GROUP(ref ContentReader reader) {
			this = new PKT_GS_C_LEAVE_GROUP();
			reader.Read(out m_taskId);
			int ienum_result;
			reader.Read(out ienum_result);
			m_result = (TypeDefine.CGS_Result)ienum_result;
		}
		/// <summary>
		/// Task id first, then result.
		/// </summary>
		public void Serialize(ref PacketWriter writer) {
			writer.Write(m_taskId);
			int ienum_result = (int)m_result;
			writer.Write(ienum_result);
		}
		public void Serialize(ref ContentWriter writer) {
			writer.Write(m_taskId);
			int ienum_result = (int)m_result;
			writer.Write(ienum_result);
		}
	}
	/// <summary>
	/// Wire layout is task id followed by result as int.
	/// </summary>
	public struct PKT_GS_C_APPOINT_GROUP_MASTER : TalnoLia.IPKT {
		public int m_taskId;
		public TypeDefine.CGS_Result m_result;

		public PKT_GS_C_APPOINT_GROUP_MASTER(ref int taskId, ref TypeDefine.CGS_Result result) {
			m_taskId = taskId;
			m_result = result;
		}
		public PKT_GS_C_APPOINT_GROUP_MASTER(ref PKT_GS_C_APPOINT_GROUP_MASTER rv) {
			m_taskId = rv.m_taskId;
			m_result = rv.m_result;
		}

		public PKT_GS_C_APPOINT_GROUP_MASTER(ref PacketReader reader) {
			// Zeroes all fields, then reads task id and result.
			this = new PKT_GS_C_APPOINT_GROUP_MASTER();
			reader.Read(out m_taskId);
			int ienum_result;
			reader.Read(out ienum_result);
			m_result = (TypeDefine.CGS_Result)ienum_result;
		}
		public PKT_GS_C_APPOINT_GROUP_MASTER(ref ContentReader reader) {
			this = new PKT_GS_C_APPOINT_GROUP_MASTER();
			reader.Read(out m_taskId);
			int ienum_result;
			reader.Read(out ienum_result);
			m_result = (TypeDefine.CGS_Result)ienum_result;
		}
		/// <summary>
		/// Same two-field order the readers expect.
		/// </summary>
		public void Serialize(ref PacketWriter writer) {
			writer.Write(m_taskId);
			int ienum_result = (int)m_result;
			writer.Write(ienum_result);
		}
		public void Serialize(ref ContentWriter writer) {
			writer.Write(m_taskId);
			int ienum_result = (int)m_result;
			writer.Write(ienum_result);
		}
	}
	/// <summary>
	/// Payload is a single 64-bit player id.
	/// </summary>
	public struct PKT_GS_C_CHANGED_GROUP_MASTER : TalnoLia.IPKT {
		public Int64 m_newMasterPlayerID;

		public PKT_GS_C_CHANGED_GROUP_MASTER(ref Int64 newMasterPlayerID) {
			m_newMasterPlayerID = newMasterPlayerID;
		}
		public PKT_GS_C_CHANGED_GROUP_MASTER(ref PKT_GS_C_CHANGED_GROUP_MASTER rv) {
			m_newMasterPlayerID = rv.m_newMasterPlayerID;
		}

		/// <summary>
		/// Reads the one Int64 that Serialize writes.
		/// </summary>
		public PKT_GS_C_CHANGED_GROUP_MASTER(ref PacketReader reader) {
			this = new PKT_GS_C_CHANGED_GROUP_MASTER();
			reader.Read(out m_newMasterPlayerID);
		}
		public PKT_GS_C_CHANGED_GROUP_MASTER(ref ContentReader reader) {
			this = new PKT_GS_C_CHANGED_GROUP_MASTER();
			reader.Read(out m_newMasterPlayerID);
		}
		public void Serialize(ref PacketWriter writer) {
			writer.Write(m_newMasterPlayerID);
		}
		public void Serialize(ref ContentWriter writer) {
			writer.Write(m_newMasterPlayerID);
		}
	}
	/// <summary>
	/// Payload is one optional member, preceded by the same 0-present, 1-null flag byte used for
	/// lists.
	/// </summary>
	public struct PKT_GS_C_ENTER_GROUP_MEMBER : TalnoLia.IPKT {
		public TypeDefine.GroupMemberInfo m_enterMember;

		/// <summary>
		/// Unlike the other value constructors, this one takes its argument by value; the member
		/// reference is stored without copying it.
		/// </summary>
		public PKT_GS_C_ENTER_GROUP_MEMBER(TypeDefine.GroupMemberInfo enterMember) {
			m_enterMember = enterMember;
		}
		public PKT_GS_C_ENTER_GROUP_MEMBER(ref PKT_GS_C_ENTER_GROUP_MEMBER rv) {
			m_enterMember = rv.m_enterMember;
		}

		public PKT_GS_C_ENTER_GROUP_MEMBER(ref PacketReader reader) {
			this = new PKT_GS_C_ENTER_GROUP_MEMBER();
			byte nullable_enterMember;
			reader.Read(out nullable_enterMember);
			// Flag 0 creates a fresh member and deserializes into it; any other value leaves the
			// field null without reading further.
			if(nullable_enterMember == 0) {
				m_enterMember = new TypeDefine.GroupMemberInfo();
				m_enterMember.Deserialize(ref reader);
			} else {
				m_enterMember = null;
			}
		}
		public PKT_GS_C_ENTER_GROUP_MEMBER(ref ContentReader reader) {
			this = new PKT_GS_C_ENTER_GROUP_MEMBER();
			byte nullable_enterMember;
			reader.Read(out nullable_enterMember);
			if(nullable_enterMember == 0) {
				m_enterMember = new TypeDefine.GroupMemberInfo();
				m_enterMember.Deserialize(ref reader);
			} else {
				m_enterMember = null;
			}
		}
		public void Serialize(ref PacketWriter writer) {
			// Non-null writes 0 followed by the member's bytes; null writes only 1.
			if(m_enterMember != null) {
				byte nullable_null_enterMember = 0;
				writer.Write(nullable_null_enterMember);
				m_enterMember.Serialize(ref writer);
			} else {
				byte nullable_nonull_enterMember = 1;
				writer.Write(nullable_nonull_enterMember);
			}
		}
		/// <summary>
		/// Same flag convention as the PacketWriter overload.
		/// </summary>
		public void Serialize(ref ContentWriter writer) {
			if(m_enterMember != null) {
				byte nullable_null_enterMember = 0;
				writer.Write(nullable_null_enterMember);
				m_enterMember.Serialize(ref writer);
			} else {
				byte nullable_nonull_enterMember = 1;
				writer.Write(nullable_nonull_enterMember);
			}
		}
	}
	/// <summary>
	/// Payload is a single 64-bit id of the member that left.
	/// </summary>
	public struct PKT_GS_C_LEAVE_GROUP_MEMBER : TalnoLia.IPKT {
		public Int64 m_leaveMemberPlayerID;

		public PKT_GS_C_LEAVE_GROUP_MEMBER(ref Int64 leaveMemberPlayerID) {
			m_leaveMemberPlayerID = leaveMemberPlayerID;
		}
		public PKT_GS_C_LEAVE_GROUP_MEMBER(ref PKT_GS_C_LEAVE_GROUP_MEMBER rv) {
			m_leaveMemberPlayerID = rv.m_leaveMemberPlayerID;
		}

		/// <summary>
		/// Reads the one Int64 that Serialize writes.
		/// </summary>
		public PKT_GS_C_LEAVE_GROUP_MEMBER(ref PacketReader reader) {
			this = new PKT_GS_C_LEAVE_GROUP_MEMBER();
			reader.Read(out m_leaveMemberPlayerID);
		}
		public PKT_GS_C_LEAVE_GROUP_MEMBER(ref ContentReader reader) {
			this = new PKT_GS_C_LEAVE_GROUP_MEMBER();
			reader.Read(out m_leaveMemberPlayerID);
		}
		public void Serialize(ref PacketWriter writer) {
			writer.Write(m_leaveMemberPlayerID);
		}
		public void Serialize(ref ContentWriter writer) {
			writer.Write(m_leaveMemberPlayerID);
		}
	}
	/// <summary>
	/// Wire layout is the 64-bit player id followed by the item's own bytes, with no null flag for
	/// the item.
	/// </summary>
	public struct PKT_GS_C_WAITROOM_CHANGE_ITEM : TalnoLia.IPKT {
		public Int64 m_playerID;
		public TypeDefine.InventoryItem m_changedItem;

		public PKT_GS_C_WAITROOM_CHANGE_ITEM(ref Int64 playerID, ref TypeDefine.InventoryItem changedItem) {
			m_playerID = playerID;
			m_changedItem = changedItem;
		}
		public PKT_GS_C_WAITROOM_CHANGE_ITEM(ref PKT_GS_C_WAITROOM_CHANGE_ITEM rv) {
			m_playerID = rv.m_playerID;
			m_changedItem = rv.m_changedItem;
		}

		/// <summary>
		/// The id is read first, then the item deserializes in place on the zeroed field.
		/// </summary>
		public PKT_GS_C_WAITROOM_CHANGE_ITEM(ref PacketReader reader) {
			this = new PKT_GS_C_WAITROOM_CHANGE_ITEM();
			reader.Read(out m_playerID);
			m_changedItem.Deserialize(ref reader);
		}
		public PKT_GS_C_WAITROOM_CHANGE_ITEM(ref ContentReader reader) {
			this = new PKT_GS_C_WAITROOM_CHANGE_ITEM();
			reader.Read(out m_playerID);
			m_changedItem.Deserialize(ref reader);
		}
		/// <summary>
		/// Id, then the item, in the order the reader constructors expect.
		/// </summary>
		public void Serialize(ref PacketWriter writer) {
			writer.Write(m_playerID);
			m_changedItem.Serialize(ref writer);
		}
		public void Serialize(ref ContentWriter writer) {
			writer.Write(m_playerID);
			m_changedItem.Serialize(ref writer);
		}
	}
}
