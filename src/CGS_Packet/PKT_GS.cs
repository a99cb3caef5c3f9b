/*
 * Defines message structs implementing TalnoLia.IPKT that carry rank lists, a clan score change,
 * clan rank lists and two development-cheat results. Every struct has the same shape: a field-wise
 * constructor, a copy constructor, constructors that read the fields from a TalnoLia.PacketReader
 * or ContentReader, and matching Serialize methods for PacketWriter and ContentWriter. In each
 * struct those four methods walk the fields in declaration order with the same widths, so the
 * bytes Serialize writes are exactly what the reading constructor consumes. A change to a field's
 * order, type or cast must be made in all four methods together, or every later field will be
 * misread.
 */
namespace CGS_Packet{

	/// <summary>
	/// Rank-list message holding a task id, a result code, two UInt16 bounds, a mode, a type, a
	/// season, a country code, an optional list of TopRankInfo entries and one RankInfo. On the
	/// wire m_result and m_coutryCode are sent as Int32, while m_mode and m_type are narrowed to a
	/// single byte each.
	/// </summary>
	public struct PKT_GS_C_GET_RANK_LIST : TalnoLia.IPKT
	{
		public System.Int32 m_taskId;
		public TypeDefine.CGS_Result m_result;
		public System.UInt16 m_min;
		public System.UInt16 m_max;
		public TypeDefine.DEFINE_GAME_MODE m_mode;
		public TypeDefine.GAME_TYPE m_type;
		public System.Int16 m_seasonID;
		public TypeDefine.COUNTRYCODE_CODE m_coutryCode;
		/// <summary>
		/// May be null. Null and empty lists are encoded differently, so the receiver can tell them
		/// apart.
		/// </summary>
		public System.Collections.Generic.List<TypeDefine.TopRankInfo> m_rankerList;
		public TypeDefine.RankInfo m_myRankInfo;

		/// <summary>
		/// The ref arguments are only read and never written back. The list is stored by reference,
		/// so later changes to the caller's list also appear in this packet.
		/// </summary>
		public PKT_GS_C_GET_RANK_LIST ( ref System.Int32 taskId,  ref TypeDefine.CGS_Result result,  ref System.UInt16 min,  ref System.UInt16 max,  ref TypeDefine.DEFINE_GAME_MODE mode,  ref TypeDefine.GAME_TYPE type,  ref System.Int16 seasonID,  ref TypeDefine.COUNTRYCODE_CODE coutryCode,  System.Collections.Generic.List<TypeDefine.TopRankInfo> rankerList,  ref TypeDefine.RankInfo myRankInfo)
		{
			m_taskId = taskId;
			m_result = result;
			m_min = min;
			m_max = max;
			m_mode = mode;
			m_type = type;
			m_seasonID = seasonID;
			m_coutryCode = coutryCode;
			m_rankerList = rankerList;
			m_myRankInfo = myRankInfo;
		}

		/// <summary>
		/// Copies field by field, but m_rankerList is a reference type, so this copy and rv share
		/// the same list object.
		/// </summary>
		public PKT_GS_C_GET_RANK_LIST ( ref PKT_GS_C_GET_RANK_LIST rv )
		{
			m_taskId = rv.m_taskId;
			m_result = rv.m_result;
			m_min = rv.m_min;
			m_max = rv.m_max;
			m_mode = rv.m_mode;
			m_type = rv.m_type;
			m_seasonID = rv.m_seasonID;
			m_coutryCode = rv.m_coutryCode;
			m_rankerList = rv.m_rankerList;
			m_myRankInfo = rv.m_myRankInfo;
		}

		public PKT_GS_C_GET_RANK_LIST (ref TalnoLia.PacketReader reader)
		{
			// Resets every field to its default first. This satisfies the rule that a struct
			// constructor must assign all fields, and it gives m_myRankInfo a defined value before
			// Deserialize is called on it in place.
			this = new PKT_GS_C_GET_RANK_LIST();

			// The read order must mirror Serialize: Int32 task id, Int32 result, UInt16 min,
			// UInt16 max, byte mode, byte type, Int16 season, then Int32 country code.
			reader.Read (out m_taskId);
			{ System.Int32 v; reader.Read (out v); m_result = (TypeDefine.CGS_Result)v; }
			reader.Read (out m_min);
			reader.Read (out m_max);
			{ System.Byte v; reader.Read (out v); m_mode = (TypeDefine.DEFINE_GAME_MODE)v; }
			{ System.Byte v; reader.Read (out v); m_type = (TypeDefine.GAME_TYPE)v; }
			reader.Read (out m_seasonID);
			{ System.Int32 v; reader.Read (out v); m_coutryCode = (TypeDefine.COUNTRYCODE_CODE)v; }
			{
				// This is the presence flag. A value of 0 means a count and entries follow.
				// Serialize writes 1 for null, but this check turns any nonzero byte into null.
				System.Byte __flag_value; reader.Read (out __flag_value);
				if (__flag_value == 0) {
					m_rankerList = new System.Collections.Generic.List<TypeDefine.TopRankInfo>();
					{
						// This is the count prefix. A count of 0 gives an empty, non-null list,
						// and a negative count skips the loop and also gives an empty list. For
						// example, flag 0 followed by count 2 reads two TopRankInfo bodies back to
						// back.
						System.Int32 __cnt_value = 0; reader.Read (out __cnt_value);
						for (int i=0;i<__cnt_value;++i){
							TypeDefine.TopRankInfo __tr_value;
							__tr_value = new TypeDefine.TopRankInfo();
							__tr_value.Deserialize (ref reader);
							m_rankerList.Add(__tr_value);
						}
					}
				} else {
						// No count follows a nonzero flag, so the next bytes read belong to
						// m_myRankInfo.
						m_rankerList = null;
				}
			}
			// Read last in every case, matching Serialize, which writes it after the list whether
			// or not the list is null.
			m_myRankInfo.Deserialize(ref reader);
		}
		/// <summary>
		/// Same layout and steps as the PacketReader constructor, with only the reader type
		/// changed. Both constructors must be edited together.
		/// </summary>
		public PKT_GS_C_GET_RANK_LIST (ref TalnoLia.ContentReader reader)
		{
			this = new PKT_GS_C_GET_RANK_LIST();

			reader.Read (out m_taskId);
			{ System.Int32 v; reader.Read (out v); m_result = (TypeDefine.CGS_Result)v; }
			reader.Read (out m_min);
			reader.Read (out m_max);
			{ System.Byte v; reader.Read (out v); m_mode = (TypeDefine.DEFINE_GAME_MODE)v; }
			{ System.Byte v; reader.Read (out v); m_type = (TypeDefine.GAME_TYPE)v; }
			reader.Read (out m_seasonID);
			{ System.Int32 v; reader.Read (out v); m_coutryCode = (TypeDefine.COUNTRYCODE_CODE)v; }
			{
				System.Byte __flag_value; reader.Read (out __flag_value);
				if (__flag_value == 0) {
					m_rankerList = new System.Collections.Generic.List<TypeDefine.TopRankInfo>();
					{
						System.Int32 __cnt_value = 0; reader.Read (out __cnt_value);
						for (int i=0;i<__cnt_value;++i){
							TypeDefine.TopRankInfo __tr_value;
							__tr_value = new TypeDefine.TopRankInfo();
							__tr_value.Deserialize (ref reader);
							m_rankerList.Add(__tr_value);
						}
					}
				} else {
						m_rankerList = null;
				}
			}
			m_myRankInfo.Deserialize(ref reader);
		}

		/// <summary>
		/// Writes in the exact order the reading constructors expect, casting each enum to the same
		/// width used when reading.
		/// </summary>
		public  void Serialize (ref TalnoLia.PacketWriter writer)
		{
			writer.Write (m_taskId);
			{ System.Int32 v = (System.Int32)m_result; writer.Write (v); }
			writer.Write (m_min);
			writer.Write (m_max);
			{ System.Byte v = (System.Byte)m_mode; writer.Write (v); }
			{ System.Byte v = (System.Byte)m_type; writer.Write (v); }
			writer.Write (m_seasonID);
			{ System.Int32 v = (System.Int32)m_coutryCode; writer.Write (v); }
			{ if (m_rankerList!=null) { System.Byte __flag_value=0; writer.Write (__flag_value);
				{	System.Int32 __cnt_value = m_rankerList.Count; writer.Write (__cnt_value);
					// The count is taken once from m_rankerList.Count and written before the
					// elements, so the reader knows how many bodies to consume. For example, a
					// 3-entry list becomes byte 0, Int32 3 and three TopRankInfo bodies, while
					// null becomes the single byte 1.
					for (int i=0;i<__cnt_value;++i){
						m_rankerList[i].Serialize (ref writer);
					}
				}
			}
			else{	System.Byte __flag_value = 1; writer.Write(__flag_value);
			} }
			m_myRankInfo.Serialize(ref writer);
		}
		/// <summary>
		/// Mirror of the PacketWriter overload, producing the same layout through a ContentWriter.
		/// </summary>
		public  void Serialize (ref TalnoLia.ContentWriter writer)
		{
			writer.Write (m_taskId);
			{ System.Int32 v = (System.Int32)m_result; writer.Write (v); }
			writer.Write (m_min);
			writer.Write (m_max);
			{ System.Byte v = (System.Byte)m_mode; writer.Write (v); }
			{ System.Byte v = (System.Byte)m_type; writer.Write (v); }
			writer.Write (m_seasonID);
			{ System.Int32 v = (System.Int32)m_coutryCode; writer.Write (v); }
			{ if (m_rankerList!=null) { System.Byte __flag_value=0; writer.Write (__flag_value);
				{	System.Int32 __cnt_value = m_rankerList.Count; writer.Write (__cnt_value);
					for (int i=0;i<__cnt_value;++i){
						m_rankerList[i].Serialize (ref writer);
					}
				}
			}
			else{	System.Byte __flag_value = 1; writer.Write(__flag_value);
			} }
			m_myRankInfo.Serialize(ref writer);
		}
	
	}

	/// <summary>
	/// Clan score message whose entire wire form is one Int32.
	/// </summary>
	public struct PKT_GS_C_SYNC_CLAN_SCORE_CHANGE : TalnoLia.IPKT
	{
		/// <summary>
		/// This is a signed 32-bit value, unlike the UInt16 m_score in the ELO cheat packet, so the
		/// two layouts are not interchangeable.
		/// </summary>
		public System.Int32 m_score;

		public PKT_GS_C_SYNC_CLAN_SCORE_CHANGE ( ref System.Int32 score)
		{
			m_score = score;
		}

		public PKT_GS_C_SYNC_CLAN_SCORE_CHANGE ( ref PKT_GS_C_SYNC_CLAN_SCORE_CHANGE rv )
		{
			m_score = rv.m_score;
		}

		public PKT_GS_C_SYNC_CLAN_SCORE_CHANGE (ref TalnoLia.PacketReader reader)
		{
			// Default-initialises the struct before the single read.
			this = new PKT_GS_C_SYNC_CLAN_SCORE_CHANGE();

			reader.Read (out m_score);
		}
		public PKT_GS_C_SYNC_CLAN_SCORE_CHANGE (ref TalnoLia.ContentReader reader)
		{
			this = new PKT_GS_C_SYNC_CLAN_SCORE_CHANGE();

			reader.Read (out m_score);
		}

		public  void Serialize (ref TalnoLia.PacketWriter writer)
		{
			writer.Write (m_score);
		}
		public  void Serialize (ref TalnoLia.ContentWriter writer)
		{
			writer.Write (m_score);
		}
	
	}

	/// <summary>
	/// Clan rank-list message laid out like PKT_GS_C_GET_RANK_LIST but with no mode or type bytes,
	/// so the season follows m_max directly. Both the list entries and the requester's own entry
	/// are ClanRankInfo.
	/// </summary>
	public struct PKT_GS_C_GET_CLAN_RANK_LIST : TalnoLia.IPKT
	{
		public System.Int32 m_taskId;
		public TypeDefine.CGS_Result m_result;
		public System.UInt16 m_min;
		public System.UInt16 m_max;
		public System.Int16 m_seasonID;
		public TypeDefine.COUNTRYCODE_CODE m_coutryCode;
		/// <summary>
		/// Nullable list using the same flag and count encoding: flag 0 plus a count and entries,
		/// or flag 1 alone for null.
		/// </summary>
		public System.Collections.Generic.List<TypeDefine.ClanRankInfo> m_clanRankList;
		public TypeDefine.ClanRankInfo m_myClanRank;

		/// <summary>
		/// The list is kept by reference, and the remaining arguments are copied into fields.
		/// </summary>
		public PKT_GS_C_GET_CLAN_RANK_LIST ( ref System.Int32 taskId,  ref TypeDefine.CGS_Result result,  ref System.UInt16 min,  ref System.UInt16 max,  ref System.Int16 seasonID,  ref TypeDefine.COUNTRYCODE_CODE coutryCode,  System.Collections.Generic.List<TypeDefine.ClanRankInfo> clanRankList,  ref TypeDefine.ClanRankInfo myClanRank)
		{
			m_taskId = taskId;
			m_result = result;
			m_min = min;
			m_max = max;
			m_seasonID = seasonID;
			m_coutryCode = coutryCode;
			m_clanRankList = clanRankList;
			m_myClanRank = myClanRank;
		}

		/// <summary>
		/// The copy and rv end up sharing one m_clanRankList object.
		/// </summary>
		public PKT_GS_C_GET_CLAN_RANK_LIST ( ref PKT_GS_C_GET_CLAN_RANK_LIST rv )
		{
			m_taskId = rv.m_taskId;
			m_result = rv.m_result;
			m_min = rv.m_min;
			m_max = rv.m_max;
			m_seasonID = rv.m_seasonID;
			m_coutryCode = rv.m_coutryCode;
			m_clanRankList = rv.m_clanRankList;
			m_myClanRank = rv.m_myClanRank;
		}

		public PKT_GS_C_GET_CLAN_RANK_LIST (ref TalnoLia.PacketReader reader)
		{
			// Zeroes the struct so m_myClanRank exists before Deserialize runs on it.
			this = new PKT_GS_C_GET_CLAN_RANK_LIST();

			reader.Read (out m_taskId);
			{ System.Int32 v; reader.Read (out v); m_result = (TypeDefine.CGS_Result)v; }
			reader.Read (out m_min);
			reader.Read (out m_max);
			// There are no mode or type bytes before this field. Reading them as the player rank
			// packet does would shift every later field.
			reader.Read (out m_seasonID);
			{ System.Int32 v; reader.Read (out v); m_coutryCode = (TypeDefine.COUNTRYCODE_CODE)v; }
			{
				System.Byte __flag_value; reader.Read (out __flag_value);
				// A flag of 0 starts the count-prefixed list, and any other value yields null.
				if (__flag_value == 0) {
					m_clanRankList = new System.Collections.Generic.List<TypeDefine.ClanRankInfo>();
					{
						// A zero or negative count leaves the new list empty.
						System.Int32 __cnt_value = 0; reader.Read (out __cnt_value);
						for (int i=0;i<__cnt_value;++i){
							TypeDefine.ClanRankInfo __tr_value;
							__tr_value = new TypeDefine.ClanRankInfo();
							__tr_value.Deserialize (ref reader);
							m_clanRankList.Add(__tr_value);
						}
					}
				} else {
						m_clanRankList = null;
				}
			}
			// Always present at the end, whether or not the list was null.
			m_myClanRank.Deserialize(ref reader);
		}
		/// <summary>
		/// Same steps as the PacketReader constructor, keeping the two in step.
		/// </summary>
		public PKT_GS_C_GET_CLAN_RANK_LIST (ref TalnoLia.ContentReader reader)
		{
			this = new PKT_GS_C_GET_CLAN_RANK_LIST();

			reader.Read (out m_taskId);
			{ System.Int32 v; reader.Read (out v); m_result = (TypeDefine.CGS_Result)v; }
			reader.Read (out m_min);
			reader.Read (out m_max);
			reader.Read (out m_seasonID);
			{ System.Int32 v; reader.Read (out v); m_coutryCode = (TypeDefine.COUNTRYCODE_CODE)v; }
			{
				System.Byte __flag_value; reader.Read (out __flag_value);
				if (__flag_value == 0) {
					m_clanRankList = new System.Collections.Generic.List<TypeDefine.ClanRankInfo>();
					{
						System.Int32 __cnt_value = 0; reader.Read (out __cnt_value);
						for (int i=0;i<__cnt_value;++i){
							TypeDefine.ClanRankInfo __tr_value;
							__tr_value = new TypeDefine.ClanRankInfo();
							__tr_value.Deserialize (ref reader);
							m_clanRankList.Add(__tr_value);
						}
					}
				} else {
						m_clanRankList = null;
				}
			}
			m_myClanRank.Deserialize(ref reader);
		}

		/// <summary>
		/// Field order and enum widths here must match both reading constructors.
		/// </summary>
		public  void Serialize (ref TalnoLia.PacketWriter writer)
		{
			writer.Write (m_taskId);
			{ System.Int32 v = (System.Int32)m_result; writer.Write (v); }
			writer.Write (m_min);
			writer.Write (m_max);
			writer.Write (m_seasonID);
			{ System.Int32 v = (System.Int32)m_coutryCode; writer.Write (v); }
			{ if (m_clanRankList!=null) { System.Byte __flag_value=0; writer.Write (__flag_value);
				{	System.Int32 __cnt_value = m_clanRankList.Count; writer.Write (__cnt_value);
					// Writes the count captured above and then each element. ClanRankInfo's
					// Serialize must emit exactly the bytes its Deserialize reads.
					for (int i=0;i<__cnt_value;++i){
						m_clanRankList[i].Serialize (ref writer);
					}
				}
			}
			else{	System.Byte __flag_value = 1; writer.Write(__flag_value);
			} }
			// Written last to match the read order.
			m_myClanRank.Serialize(ref writer);
		}
		/// <summary>
		/// ContentWriter twin of the overload above, with the same byte layout.
		/// </summary>
		public  void Serialize (ref TalnoLia.ContentWriter writer)
		{
			writer.Write (m_taskId);
			{ System.Int32 v = (System.Int32)m_result; writer.Write (v); }
			writer.Write (m_min);
			writer.Write (m_max);
			writer.Write (m_seasonID);
			{ System.Int32 v = (System.Int32)m_coutryCode; writer.Write (v); }
			{ if (m_clanRankList!=null) { System.Byte __flag_value=0; writer.Write (__flag_value);
				{	System.Int32 __cnt_value = m_clanRankList.Count; writer.Write (__cnt_value);
					for (int i=0;i<__cnt_value;++i){
						m_clanRankList[i].Serialize (ref writer);
					}
				}
			}
			else{	System.Byte __flag_value = 1; writer.Write(__flag_value);
			} }
			m_myClanRank.Serialize(ref writer);
		}
	
	}

	/// <summary>
	/// Development level-up result carrying a task id, an Int32-encoded result, a UInt16 level and
	/// an Int32 exp, in that order on the wire. The level type limits values to 0–65535.
	/// </summary>
	public struct PKT_GS_C_DEVELOPMENT_CHEAT_LEVEL_UP : TalnoLia.IPKT
	{
		public System.Int32 m_taskId;
		public TypeDefine.CGS_Result m_result;
		public System.UInt16 m_level;
		public System.Int32 m_exp;

		/// <summary>
		/// The ref arguments are copied into fields and left unchanged.
		/// </summary>
		public PKT_GS_C_DEVELOPMENT_CHEAT_LEVEL_UP ( ref System.Int32 taskId,  ref TypeDefine.CGS_Result result,  ref System.UInt16 level,  ref System.Int32 exp)
		{
			m_taskId = taskId;
			m_result = result;
			m_level = level;
			m_exp = exp;
		}

		public PKT_GS_C_DEVELOPMENT_CHEAT_LEVEL_UP ( ref PKT_GS_C_DEVELOPMENT_CHEAT_LEVEL_UP rv )
		{
			m_taskId = rv.m_taskId;
			m_result = rv.m_result;
			m_level = rv.m_level;
			m_exp = rv.m_exp;
		}

		public PKT_GS_C_DEVELOPMENT_CHEAT_LEVEL_UP (ref TalnoLia.PacketReader reader)
		{
			// Default-initialises before reading so every field is assigned.
			this = new PKT_GS_C_DEVELOPMENT_CHEAT_LEVEL_UP();

			reader.Read (out m_taskId);
			{ System.Int32 v; reader.Read (out v); m_result = (TypeDefine.CGS_Result)v; }
			// The level is read as UInt16 and exp as Int32, matching the widths Serialize writes.
			reader.Read (out m_level);
			reader.Read (out m_exp);
		}
		/// <summary>
		/// Same read sequence through a ContentReader.
		/// </summary>
		public PKT_GS_C_DEVELOPMENT_CHEAT_LEVEL_UP (ref TalnoLia.ContentReader reader)
		{
			this = new PKT_GS_C_DEVELOPMENT_CHEAT_LEVEL_UP();

			reader.Read (out m_taskId);
			{ System.Int32 v; reader.Read (out v); m_result = (TypeDefine.CGS_Result)v; }
			reader.Read (out m_level);
			reader.Read (out m_exp);
		}

		/// <summary>
		/// Writes fields in the order the reading constructors expect.
		/// </summary>
		public  void Serialize (ref TalnoLia.PacketWriter writer)
		{
			writer.Write (m_taskId);
			{ System.Int32 v = (System.Int32)m_result; writer.Write (v); }
			writer.Write (m_level);
			writer.Write (m_exp);
		}
		public  void Serialize (ref TalnoLia.ContentWriter writer)
		{
			writer.Write (m_taskId);
			{ System.Int32 v = (System.Int32)m_result; writer.Write (v); }
			writer.Write (m_level);
			writer.Write (m_exp);
		}
	
	}

	/// <summary>
	/// Development ELO change result carrying a task id, an Int32 result and a UInt16 score, so
	/// only scores from 0 to 65535 can be carried.
	/// </summary>
	public struct PKT_GS_C_DEVELOPMENT_CHEAT_CHANGE_ELOSCORE : TalnoLia.IPKT
	{
		public System.Int32 m_taskId;
		public TypeDefine.CGS_Result m_result;
		public System.UInt16 m_score;

		public PKT_GS_C_DEVELOPMENT_CHEAT_CHANGE_ELOSCORE ( ref System.Int32 taskId,  ref TypeDefine.CGS_Result result,  ref System.UInt16 score)
		{
			m_taskId = taskId;
			m_result = result;
			m_score = score;
		}

		public PKT_GS_C_DEVELOPMENT_CHEAT_CHANGE_ELOSCORE ( ref PKT_GS_C_DEVELOPMENT_CHEAT_CHANGE_ELOSCORE rv )
		{
			m_taskId = rv.m_taskId;
			m_result = rv.m_result;
			m_score = rv.m_score;
		}

		public PKT_GS_C_DEVELOPMENT_CHEAT_CHANGE_ELOSCORE (ref TalnoLia.PacketReader reader)
		{
			// Resets fields to defaults before reading.
			this = new PKT_GS_C_DEVELOPMENT_CHEAT_CHANGE_ELOSCORE();

			reader.Read (out m_taskId);
			{ System.Int32 v; reader.Read (out v); m_result = (TypeDefine.CGS_Result)v; }
			// The score is read as two-byte unsigned, matching the UInt16 write below.
			reader.Read (out m_score);
		}
		public PKT_GS_C_DEVELOPMENT_CHEAT_CHANGE_ELOSCORE (ref TalnoLia.ContentReader reader)
		{
			this = new PKT_GS_C_DEVELOPMENT_CHEAT_CHANGE_ELOSCORE();

			reader.Read (out m_taskId);
			{ System.Int32 v; reader.Read (out v); m_result = (TypeDefine.CGS_Result)v; }
			reader.Read (out m_score);
		}

		/// <summary>
		/// Same three fields in the same order as the readers.
		/// </summary>
		public  void Serialize (ref TalnoLia.PacketWriter writer)
		{
			writer.Write (m_taskId);
			{ System.Int32 v = (System.Int32)m_result; writer.Write (v); }
			writer.Write (m_score);
		}
		/// <summary>
		/// ContentWriter twin with an identical layout.
		/// </summary>
		public  void Serialize (ref TalnoLia.ContentWriter writer)
		{
			writer.Write (m_taskId);
			{ System.Int32 v = (System.Int32)m_result; writer.Write (v); }
			writer.Write (m_score);
		}
	
	}

}
