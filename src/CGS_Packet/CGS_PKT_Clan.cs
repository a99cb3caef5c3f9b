/*
 * Defines the data carried for clan operations as structs that each hold a task ID and a result
 * code, some with extra clan data, and that read and write themselves as a byte stream. Each
 * struct has two read constructors and two Serialize overloads: one pair for PacketReader and
 * PacketWriter, one for ContentReader and ContentWriter. Both pairs use the same field order. A
 * reference-typed part is preceded by a one-byte flag, 0 for present and 1 for null, and a list
 * then adds an int count followed by its elements. Each reader consumes fields in exactly the
 * order its matching Serialize writes them, so adding, removing or moving a field means changing
 * all four methods together.
 */
using System;
using System.Collections.Generic;

namespace CGS_Packet {

	/// <summary>
	/// Wire layout: int task ID, int result, a flagged optional ClanInfo, then one ClanMemberInfo
	/// written with no flag. Despite its name, m_memberList holds a single ClanMemberInfo, not a
	/// list.
	/// </summary>
	public struct PKT_GS_C_CREATE_CLAN : TalnoLia.IPKT {
		public int m_taskId;
		public TypeDefine.CGS_Result m_result;
		public TypeDefine.ClanInfo m_clanInfo;
		public TypeDefine.ClanMemberInfo m_memberList;
		
		/// <summary>
		/// The ref parameters are only read. The struct stores copies of the value-typed ones and
		/// keeps the very same clanInfo reference the caller passed in.
		/// </summary>
		public PKT_GS_C_CREATE_CLAN(ref int taskId, ref TypeDefine.CGS_Result result, TypeDefine.ClanInfo clanInfo, ref TypeDefine.ClanMemberInfo memberList)
		{
			this.m_taskId = taskId;
			this.m_result = result;
			this.m_clanInfo = clanInfo;
			this.m_memberList = memberList;
		}
		
		/// <summary>
		/// A shallow copy: the new struct and rv point at the same ClanInfo object, so changing
		/// that object through one copy is visible through the other.
		/// </summary>
		public PKT_GS_C_CREATE_CLAN(ref PKT_GS_C_CREATE_CLAN rv)
		{
			this.m_taskId = rv.m_taskId;
			this.m_result = rv.m_result;
			this.m_clanInfo = rv.m_clanInfo;
			this.m_memberList = rv.m_memberList;
		}

		public PKT_GS_C_CREATE_CLAN(ref TalnoLia.PacketReader reader)
		{
			// Resetting to defaults first assigns every field, which a struct constructor needs
			// before it can pass its own fields as out arguments to reader.Read.
			this = new PKT_GS_C_CREATE_CLAN(); 
			reader.Read(out this.m_taskId);
			int m_resultType;
			// The result travels as an int and is cast with no range check, so a number with no
			// named enum member arrives unchanged as that raw value.
			reader.Read(out m_resultType);
			this.m_result = (TypeDefine.CGS_Result)m_resultType;
			byte m_clanInfoIsNull;
			reader.Read(out m_clanInfoIsNull);
			// Only a flag of exactly 0 reads a ClanInfo body. Any other byte, not just 1, gives
			// null and consumes nothing more for this field.
			if (m_clanInfoIsNull == 0)
			{
				this.m_clanInfo = new TypeDefine.ClanInfo();
				this.m_clanInfo.Deserialize(ref reader);
			}
			else
			{
				this.m_clanInfo = null;
			}
			// Read unconditionally because both Serialize overloads always write this member with
			// no flag in front of it.
			this.m_memberList.Deserialize(ref reader);
		}
		/// <summary>
		/// Same field order as the PacketReader constructor above. Both readers must stay in step
		/// with both Serialize overloads.
		/// </summary>
		public PKT_GS_C_CREATE_CLAN(ref TalnoLia.ContentReader reader)
		{
			this = new PKT_GS_C_CREATE_CLAN(); 
			reader.Read(out this.m_taskId);
			int m_resultType;
			reader.Read(out m_resultType);
			this.m_result = (TypeDefine.CGS_Result)m_resultType;
			byte m_clanInfoIsNull;
			reader.Read(out m_clanInfoIsNull);
			if (m_clanInfoIsNull == 0)
			{
				this.m_clanInfo = new TypeDefine.ClanInfo();
				this.m_clanInfo.Deserialize(ref reader);
			}
			else
			{
				this.m_clanInfo = null;
			}
			this.m_memberList.Deserialize(ref reader);
		}

		public void Serialize(ref TalnoLia.PacketWriter writer)
		{
			// The order of these writes defines the layout that both reader constructors expect:
			// task ID, result, ClanInfo flag and body, member info.
			writer.Write(this.m_taskId);
			int m_resultType = (int)this.m_result;
			writer.Write(m_resultType);
			// A null ClanInfo writes only the flag byte 1 and no body, so the reader skips
			// straight to the member info.
			if (this.m_clanInfo != null)
			{
				byte m_clanInfoIsNull = (byte)0;
				writer.Write(m_clanInfoIsNull);
				this.m_clanInfo.Serialize(ref writer);
			}
			else
			{
				byte m_clanInfoIsNull = (byte)1;
				writer.Write(m_clanInfoIsNull);
			}
			this.m_memberList.Serialize(ref writer);
		}

		/// <summary>
		/// Mirrors the PacketWriter overload field for field; any change must be made in both.
		/// </summary>
		public void Serialize(ref TalnoLia.ContentWriter writer)
		{
			writer.Write(this.m_taskId);
			int m_resultType = (int)this.m_result;
			writer.Write(m_resultType);
			if (this.m_clanInfo != null)
			{
				byte m_clanInfoIsNull = (byte)0;
				writer.Write(m_clanInfoIsNull);
				this.m_clanInfo.Serialize(ref writer);
			}
			else
			{
				byte m_clanInfoIsNull = (byte)1;
				writer.Write(m_clanInfoIsNull);
			}
			this.m_memberList.Serialize(ref writer);
		}
	};
	
	/// <summary>
	/// Layout: task ID, result, a list flag, then an int count and that many ClanInfo bodies in
	/// list order.
	/// </summary>
	public struct PKT_GS_C_SEARCH_CLAN : TalnoLia.IPKT {
		public int m_taskId;
		public TypeDefine.CGS_Result m_result;
		public List<TypeDefine.ClanInfo> m_clanList;
		
		public PKT_GS_C_SEARCH_CLAN(ref int taskId, ref TypeDefine.CGS_Result result, List<TypeDefine.ClanInfo> clanList)
		{
			this.m_taskId = taskId;
			this.m_result = result;
			this.m_clanList = clanList;
		}
		
		/// <summary>
		/// Copies the list reference, not its items, so both structs share one List and one set of
		/// ClanInfo objects.
		/// </summary>
		public PKT_GS_C_SEARCH_CLAN(ref PKT_GS_C_SEARCH_CLAN rv)
		{
			this.m_taskId = rv.m_taskId;
			this.m_result = rv.m_result;
			this.m_clanList = rv.m_clanList;
		}

		public PKT_GS_C_SEARCH_CLAN(ref TalnoLia.PacketReader reader)
		{
			this = new PKT_GS_C_SEARCH_CLAN(); 
			reader.Read(out this.m_taskId);
			int m_resultType;
			reader.Read(out m_resultType);
			this.m_result = (TypeDefine.CGS_Result)m_resultType;
			byte m_clanListIsNull;
			reader.Read(out m_clanListIsNull);
			// A flag of 0 means a count and elements follow. Any other value gives null and ends
			// the read, since nothing is written after the list.
			if (m_clanListIsNull == 0)
			{
				this.m_clanList = new List<TypeDefine.ClanInfo>();
				int m_clanListSize = 0;
				// The count comes from the stream. A count of 0 or below runs no loop passes and
				// leaves an empty but non-null list, which is not the same as the flag-signalled
				// null.
				reader.Read(out m_clanListSize);
				for(int i = 0; i < m_clanListSize; ++i)
				{
					// A fresh ClanInfo for each element, so every list entry is its own object
					// filled by its own Deserialize call.
					TypeDefine.ClanInfo data_m_clanList = new TypeDefine.ClanInfo();
					data_m_clanList.Deserialize(ref reader);
					this.m_clanList.Add(data_m_clanList);
				}
			}
			else
			{
				this.m_clanList = null;
			}

		}
		/// <summary>
		/// Mirrors the PacketReader constructor; the order must match both Serialize overloads.
		/// </summary>
		public PKT_GS_C_SEARCH_CLAN(ref TalnoLia.ContentReader reader)
		{
			this = new PKT_GS_C_SEARCH_CLAN(); 
			reader.Read(out this.m_taskId);
			int m_resultType;
			reader.Read(out m_resultType);
			this.m_result = (TypeDefine.CGS_Result)m_resultType;
			byte m_clanListIsNull;
			reader.Read(out m_clanListIsNull);
			if (m_clanListIsNull == 0)
			{
				this.m_clanList = new List<TypeDefine.ClanInfo>();
				int m_clanListSize = 0;
				reader.Read(out m_clanListSize);
				for(int i = 0; i < m_clanListSize; ++i)
				{
					TypeDefine.ClanInfo data_m_clanList = new TypeDefine.ClanInfo();
					data_m_clanList.Deserialize(ref reader);
					this.m_clanList.Add(data_m_clanList);
				}
			}
			else
			{
				this.m_clanList = null;
			}

		}

		public void Serialize(ref TalnoLia.PacketWriter writer)
		{
			writer.Write(this.m_taskId);
			int m_resultType = (int)this.m_result;
			writer.Write(m_resultType);
			if (this.m_clanList != null)
			{
				byte m_clanListIsNull = (byte)0;
				writer.Write(m_clanListIsNull);
				// The count is taken once before the loop. For example, three clans are written as
				// flag 0, int 3, then three ClanInfo bodies.
				int m_clanListSize = this.m_clanList.Count;
				writer.Write(m_clanListSize);
				for (int i = 0; i < m_clanListSize; ++i)
				{
					this.m_clanList[i].Serialize(ref writer);
				}
			}
			else
			{
				byte m_clanListIsNull = (byte)1;
				writer.Write(m_clanListIsNull);
			}

		}

		public void Serialize(ref TalnoLia.ContentWriter writer)
		{
			writer.Write(this.m_taskId);
			int m_resultType = (int)this.m_result;
			writer.Write(m_resultType);
			// Same layout as the PacketWriter overload: flag, count, then each element's own
			// serialized form.
			if (this.m_clanList != null)
			{
				byte m_clanListIsNull = (byte)0;
				writer.Write(m_clanListIsNull);
				int m_clanListSize = this.m_clanList.Count;
				writer.Write(m_clanListSize);
				for (int i = 0; i < m_clanListSize; ++i)
				{
					this.m_clanList[i].Serialize(ref writer);
				}
			}
			else
			{
				byte m_clanListIsNull = (byte)1;
				writer.Write(m_clanListIsNull);
			}
		}
	};
	
	/// <summary>
	/// After the task ID and result come three parts, each with its own flag: a ClanInfo, a
	/// ClanMemberInfo list and a ClanApplicant list. Each can be null independently of the others.
	/// </summary>
	public struct PKT_GS_C_GET_CLAN_INFO : TalnoLia.IPKT {
		public int m_taskId;
		public TypeDefine.CGS_Result m_result;
		public TypeDefine.ClanInfo m_clanInfo;
		public List<TypeDefine.ClanMemberInfo> m_memberList;
		public List<TypeDefine.ClanApplicant> m_applicantList;
		
		public PKT_GS_C_GET_CLAN_INFO(ref int taskId, ref TypeDefine.CGS_Result result, TypeDefine.ClanInfo clanInfo, List<TypeDefine.ClanMemberInfo> memberList, List<TypeDefine.ClanApplicant> applicantList)
		{
			this.m_taskId = taskId;
			this.m_result = result;
			this.m_clanInfo = clanInfo;
			this.m_memberList = memberList;
			this.m_applicantList = applicantList;
		}
		
		/// <summary>
		/// Shallow copy: ClanInfo and both lists are shared with rv, not duplicated.
		/// </summary>
		public PKT_GS_C_GET_CLAN_INFO(ref PKT_GS_C_GET_CLAN_INFO rv)
		{
			this.m_taskId = rv.m_taskId;
			this.m_result = rv.m_result;
			this.m_clanInfo = rv.m_clanInfo;
			this.m_memberList = rv.m_memberList;
			this.m_applicantList = rv.m_applicantList;
		}

		public PKT_GS_C_GET_CLAN_INFO(ref TalnoLia.PacketReader reader)
		{
			this = new PKT_GS_C_GET_CLAN_INFO(); 
			reader.Read(out this.m_taskId);
			int m_resultType;
			reader.Read(out m_resultType);
			this.m_result = (TypeDefine.CGS_Result)m_resultType;
			byte m_clanInfoIsNull;
			reader.Read(out m_clanInfoIsNull);
			if (m_clanInfoIsNull == 0)
			{
				this.m_clanInfo = new TypeDefine.ClanInfo();
				this.m_clanInfo.Deserialize(ref reader);
			}
			else
			{
				this.m_clanInfo = null;
			}
			// The member-list flag sits right after the ClanInfo body, or right after the ClanInfo
			// flag when that was null. The ClanInfo must therefore be read fully before this flag.
			byte m_memberListIsNull;
			reader.Read(out m_memberListIsNull);
			if (m_memberListIsNull == 0)
			{
				this.m_memberList = new List<TypeDefine.ClanMemberInfo>();
				int m_memberListSize = 0;
				// A count of 0 or below yields an empty, non-null member list.
				reader.Read(out m_memberListSize);
				for(int i = 0; i < m_memberListSize; ++i)
				{
					TypeDefine.ClanMemberInfo data_m_memberList;
					data_m_memberList = new TypeDefine.ClanMemberInfo();
					data_m_memberList.Deserialize(ref reader);
					this.m_memberList.Add(data_m_memberList);
				}
			}
			else
			{
				this.m_memberList = null;
			}
			// The applicant list is read last, matching its position in Serialize.
			byte m_applicantListIsNull;
			reader.Read(out m_applicantListIsNull);
			if (m_applicantListIsNull == 0)
			{
				this.m_applicantList = new List<TypeDefine.ClanApplicant>();
				int m_applicantListSize = 0;
				reader.Read(out m_applicantListSize);
				for(int i = 0; i < m_applicantListSize; ++i)
				{
					TypeDefine.ClanApplicant data_m_applicantList;
					data_m_applicantList = new TypeDefine.ClanApplicant();
					data_m_applicantList.Deserialize(ref reader);
					this.m_applicantList.Add(data_m_applicantList);
				}
			}
			else
			{
				this.m_applicantList = null;
			}
		}
		/// <summary>
		/// Mirrors the PacketReader constructor in the same three-part order.
		/// </summary>
		public PKT_GS_C_GET_CLAN_INFO(ref TalnoLia.ContentReader reader)
		{
			this = new PKT_GS_C_GET_CLAN_INFO(); 
			reader.Read(out this.m_taskId);
			int m_resultType;
			reader.Read(out m_resultType);
			this.m_result = (TypeDefine.CGS_Result)m_resultType;
			byte m_clanInfoIsNull;
			reader.Read(out m_clanInfoIsNull);
			if (m_clanInfoIsNull == 0)
			{
				this.m_clanInfo = new TypeDefine.ClanInfo();
				this.m_clanInfo.Deserialize(ref reader);
			}
			else
			{
				this.m_clanInfo = null;
			}
			byte m_memberListIsNull;
			reader.Read(out m_memberListIsNull);
			if (m_memberListIsNull == 0)
			{
				this.m_memberList = new List<TypeDefine.ClanMemberInfo>();
				int m_memberListSize = 0;
				reader.Read(out m_memberListSize);
				for(int i = 0; i < m_memberListSize; ++i)
				{
					TypeDefine.ClanMemberInfo data_m_memberList;
					data_m_memberList = new TypeDefine.ClanMemberInfo();
					data_m_memberList.Deserialize(ref reader);
					this.m_memberList.Add(data_m_memberList);
				}
			}
			else
			{
				this.m_memberList = null;
			}
			byte m_applicantListIsNull;
			reader.Read(out m_applicantListIsNull);
			if (m_applicantListIsNull == 0)
			{
				this.m_applicantList = new List<TypeDefine.ClanApplicant>();
				int m_applicantListSize = 0;
				reader.Read(out m_applicantListSize);
				for(int i = 0; i < m_applicantListSize; ++i)
				{
					TypeDefine.ClanApplicant data_m_applicantList;
					data_m_applicantList = new TypeDefine.ClanApplicant();
					data_m_applicantList.Deserialize(ref reader);
					this.m_applicantList.Add(data_m_applicantList);
				}
			}
			else
			{
				this.m_applicantList = null;
			}
		}

		public void Serialize(ref TalnoLia.PacketWriter writer)
		{
			writer.Write(this.m_taskId);
			int m_resultType = (int)this.m_result;
			writer.Write(m_resultType);
			if (this.m_clanInfo != null)
			{
				byte m_clanInfoIsNull = (byte)0;
				writer.Write(m_clanInfoIsNull);
				this.m_clanInfo.Serialize(ref writer);
			}
			else
			{
				byte m_clanInfoIsNull = (byte)1;
				writer.Write(m_clanInfoIsNull);
			}
			// Worked layout: with ClanInfo null, two members and applicants null, the stream is
			// task ID, result, byte 1, byte 0, int 2, two member bodies, byte 1.
			if (this.m_memberList != null)
			{
				byte m_memberListIsNull = (byte)0;
				writer.Write(m_memberListIsNull);
				int m_memberListSize = this.m_memberList.Count;
				writer.Write(m_memberListSize);
				for (int i = 0; i < m_memberListSize; ++i)
				{
					this.m_memberList[i].Serialize(ref writer);
				}
			}
			else
			{
				byte m_memberListIsNull = (byte)1;
				writer.Write(m_memberListIsNull);
			}
			// An empty applicant list writes flag 0 and count 0. A null one writes only flag 1, so
			// the reader rebuilds each case as it was.
			if (this.m_applicantList != null)
			{
				byte m_applicantListIsNull = (byte)0;
				writer.Write(m_applicantListIsNull);
				int m_applicantListSize = this.m_applicantList.Count;
				writer.Write(m_applicantListSize);
				for (int i = 0; i < m_applicantListSize; ++i)
				{
					this.m_applicantList[i].Serialize(ref writer);
				}
			}
			else
			{
				byte m_applicantListIsNull = (byte)1;
				writer.Write(m_applicantListIsNull);
			}
		}

		/// <summary>
		/// Writes the same three flagged parts in the same order as the PacketWriter overload.
		/// </summary>
		public void Serialize(ref TalnoLia.ContentWriter writer)
		{
			writer.Write(this.m_taskId);
			int m_resultType = (int)this.m_result;
			writer.Write(m_resultType);
			if (this.m_clanInfo != null)
			{
				byte m_clanInfoIsNull = (byte)0;
				writer.Write(m_clanInfoIsNull);
				this.m_clanInfo.Serialize(ref writer);
			}
			else
			{
				byte m_clanInfoIsNull = (byte)1;
				writer.Write(m_clanInfoIsNull);
			}
			if (this.m_memberList != null)
			{
				byte m_memberListIsNull = (byte)0;
				writer.Write(m_memberListIsNull);
				int m_memberListSize = this.m_memberList.Count;
				writer.Write(m_memberListSize);
				for (int i = 0; i < m_memberListSize; ++i)
				{
					this.m_memberList[i].Serialize(ref writer);
				}
			}
			else
			{
				byte m_memberListIsNull = (byte)1;
				writer.Write(m_memberListIsNull);
			}
			if (this.m_applicantList != null)
			{
				byte m_applicantListIsNull = (byte)0;
				writer.Write(m_applicantListIsNull);
				int m_applicantListSize = this.m_applicantList.Count;
				writer.Write(m_applicantListSize);
				for (int i = 0; i < m_applicantListSize; ++i)
				{
					this.m_applicantList[i].Serialize(ref writer);
				}
			}
			else
			{
				byte m_applicantListIsNull = (byte)1;
				writer.Write(m_applicantListIsNull);
			}
		}
	};
	
	/// <summary>
	/// Holds a possibly null list of ClanSyncMessage entries, laid out as task ID, result, flag,
	/// count, then each entry.
	/// </summary>
	public struct PKT_GS_C_GET_CLAN_CHAT_LOG : TalnoLia.IPKT {
		public int m_taskId;
		public TypeDefine.CGS_Result m_result;
		public List<TypeDefine.ClanSyncMessage> m_syncLogList;
		
		public PKT_GS_C_GET_CLAN_CHAT_LOG(ref int taskId, ref TypeDefine.CGS_Result result, List<TypeDefine.ClanSyncMessage> syncLogList)
		{
			this.m_taskId = taskId;
			this.m_result = result;
			this.m_syncLogList = syncLogList;
		}
		
		/// <summary>
		/// The copy shares the same List instance with rv.
		/// </summary>
		public PKT_GS_C_GET_CLAN_CHAT_LOG(ref PKT_GS_C_GET_CLAN_CHAT_LOG rv)
		{
			this.m_taskId = rv.m_taskId;
			this.m_result = rv.m_result;
			this.m_syncLogList = rv.m_syncLogList;
		}

		public PKT_GS_C_GET_CLAN_CHAT_LOG(ref TalnoLia.PacketReader reader)
		{
			this = new PKT_GS_C_GET_CLAN_CHAT_LOG(); 
			reader.Read(out this.m_taskId);
			int m_resultType;
			reader.Read(out m_resultType);
			this.m_result = (TypeDefine.CGS_Result)m_resultType;
			byte m_syncLogListIsNull;
			reader.Read(out m_syncLogListIsNull);
			if (m_syncLogListIsNull == 0)
			{
				this.m_syncLogList = new List<TypeDefine.ClanSyncMessage>();
				int m_syncLogListSize = 0;
				// Count is read only when the flag was 0. With a count of 0 or below, no
				// ClanSyncMessage is read.
				reader.Read(out m_syncLogListSize);
				for(int i = 0; i < m_syncLogListSize; ++i)
				{
					TypeDefine.ClanSyncMessage data_m_syncLogList;
					data_m_syncLogList = new TypeDefine.ClanSyncMessage();
					data_m_syncLogList.Deserialize(ref reader);
					this.m_syncLogList.Add(data_m_syncLogList);
				}
			}
			else
			{
				this.m_syncLogList = null;
			}
		}
		/// <summary>
		/// Mirrors the PacketReader constructor.
		/// </summary>
		public PKT_GS_C_GET_CLAN_CHAT_LOG(ref TalnoLia.ContentReader reader)
		{
			this = new PKT_GS_C_GET_CLAN_CHAT_LOG(); 
			reader.Read(out this.m_taskId);
			int m_resultType;
			reader.Read(out m_resultType);
			this.m_result = (TypeDefine.CGS_Result)m_resultType;
			byte m_syncLogListIsNull;
			reader.Read(out m_syncLogListIsNull);
			if (m_syncLogListIsNull == 0)
			{
				this.m_syncLogList = new List<TypeDefine.ClanSyncMessage>();
				int m_syncLogListSize = 0;
				reader.Read(out m_syncLogListSize);
				for(int i = 0; i < m_syncLogListSize; ++i)
				{
					TypeDefine.ClanSyncMessage data_m_syncLogList;
					data_m_syncLogList = new TypeDefine.ClanSyncMessage();
					data_m_syncLogList.Deserialize(ref reader);
					this.m_syncLogList.Add(data_m_syncLogList);
				}
			}
			else
			{
				this.m_syncLogList = null;
			}
		}

		public void Serialize(ref TalnoLia.PacketWriter writer)
		{
			writer.Write(this.m_taskId);
			int m_resultType = (int)this.m_result;
			writer.Write(m_resultType);
			// An empty list writes flag 0 followed by count 0, while null writes only flag 1, so
			// the reader can tell the two apart.
			if (this.m_syncLogList != null)
			{
				byte m_syncLogListIsNull = (byte)0;
				writer.Write(m_syncLogListIsNull);
				int m_syncLogListSize = this.m_syncLogList.Count;
				writer.Write(m_syncLogListSize);
				for (int i = 0; i < m_syncLogListSize; ++i)
				{
					this.m_syncLogList[i].Serialize(ref writer);
				}
			}
			else
			{
				byte m_syncLogListIsNull = (byte)1;
				writer.Write(m_syncLogListIsNull);
			}
		}

		/// <summary>
		/// Same layout as the PacketWriter overload.
		/// </summary>
		public void Serialize(ref TalnoLia.ContentWriter writer)
		{
			writer.Write(this.m_taskId);
			int m_resultType = (int)this.m_result;
			writer.Write(m_resultType);
			if (this.m_syncLogList != null)
			{
				byte m_syncLogListIsNull = (byte)0;
				writer.Write(m_syncLogListIsNull);
				int m_syncLogListSize = this.m_syncLogList.Count;
				writer.Write(m_syncLogListSize);
				for (int i = 0; i < m_syncLogListSize; ++i)
				{
					this.m_syncLogList[i].Serialize(ref writer);
				}
			}
			else
			{
				byte m_syncLogListIsNull = (byte)1;
				writer.Write(m_syncLogListIsNull);
			}
		}
	};
	
	/// <summary>
	/// Same shape as the clan-info struct minus the applicant list: task ID, result, flagged
	/// ClanInfo, then a flagged ClanMemberInfo list.
	/// </summary>
	public struct PKT_GS_C_APPLY_CLAN : TalnoLia.IPKT {
		public int m_taskId;
		public TypeDefine.CGS_Result m_result;
		public TypeDefine.ClanInfo m_clanInfo;
		public List<TypeDefine.ClanMemberInfo> m_memberList;
		
		public PKT_GS_C_APPLY_CLAN(ref int taskId, ref TypeDefine.CGS_Result result, TypeDefine.ClanInfo clanInfo, List<TypeDefine.ClanMemberInfo> memberList)
		{
			this.m_taskId = taskId;
			this.m_result = result;
			this.m_clanInfo = clanInfo;
			this.m_memberList = memberList;
		}
		
		/// <summary>
		/// Shallow copy: ClanInfo and the member list are shared with rv.
		/// </summary>
		public PKT_GS_C_APPLY_CLAN(ref PKT_GS_C_APPLY_CLAN rv)
		{
			this.m_taskId = rv.m_taskId;
			this.m_result = rv.m_result;
			this.m_clanInfo = rv.m_clanInfo;
			this.m_memberList = rv.m_memberList;
		}

		public PKT_GS_C_APPLY_CLAN(ref TalnoLia.PacketReader reader)
		{
			this = new PKT_GS_C_APPLY_CLAN(); 
			reader.Read(out this.m_taskId);
			int m_resultType;
			reader.Read(out m_resultType);
			this.m_result = (TypeDefine.CGS_Result)m_resultType;
			byte m_clanInfoIsNull;
			reader.Read(out m_clanInfoIsNull);
			if (m_clanInfoIsNull == 0)
			{
				this.m_clanInfo = new TypeDefine.ClanInfo();
				this.m_clanInfo.Deserialize(ref reader);
			}
			else
			{
				this.m_clanInfo = null;
			}
			byte m_memberListIsNull;
			reader.Read(out m_memberListIsNull);
			// The member-list flag comes right after the ClanInfo part, whether that part was a
			// full body or just the null flag.
			if (m_memberListIsNull == 0)
			{
				this.m_memberList = new List<TypeDefine.ClanMemberInfo>();
				int m_memberListSize = 0;
				reader.Read(out m_memberListSize);
				for(int i = 0; i < m_memberListSize; ++i)
				{
					TypeDefine.ClanMemberInfo data_m_memberList;
					data_m_memberList = new TypeDefine.ClanMemberInfo();
					data_m_memberList.Deserialize(ref reader);
					this.m_memberList.Add(data_m_memberList);
				}
			}
			else
			{
				this.m_memberList = null;
			}
		}
		/// <summary>
		/// Mirrors the PacketReader constructor.
		/// </summary>
		public PKT_GS_C_APPLY_CLAN(ref TalnoLia.ContentReader reader)
		{
			this = new PKT_GS_C_APPLY_CLAN(); 
			reader.Read(out this.m_taskId);
			int m_resultType;
			reader.Read(out m_resultType);
			this.m_result = (TypeDefine.CGS_Result)m_resultType;
			byte m_clanInfoIsNull;
			reader.Read(out m_clanInfoIsNull);
			if (m_clanInfoIsNull == 0)
			{
				this.m_clanInfo = new TypeDefine.ClanInfo();
				this.m_clanInfo.Deserialize(ref reader);
			}
			else
			{
				this.m_clanInfo = null;
			}
			byte m_memberListIsNull;
			reader.Read(out m_memberListIsNull);
			if (m_memberListIsNull == 0)
			{
				this.m_memberList = new List<TypeDefine.ClanMemberInfo>();
				int m_memberListSize = 0;
				reader.Read(out m_memberListSize);
				for(int i = 0; i < m_memberListSize; ++i)
				{
					TypeDefine.ClanMemberInfo data_m_memberList;
					data_m_memberList = new TypeDefine.ClanMemberInfo();
					data_m_memberList.Deserialize(ref reader);
					this.m_memberList.Add(data_m_memberList);
				}
			}
			else
			{
				this.m_memberList = null;
			}
		}

		public void Serialize(ref TalnoLia.PacketWriter writer)
		{
			writer.Write(this.m_taskId);
			int m_resultType = (int)this.m_result;
			writer.Write(m_resultType);
			if (this.m_clanInfo != null)
			{
				byte m_clanInfoIsNull = (byte)0;
				writer.Write(m_clanInfoIsNull);
				this.m_clanInfo.Serialize(ref writer);
			}
			else
			{
				byte m_clanInfoIsNull = (byte)1;
				writer.Write(m_clanInfoIsNull);
			}
			// For example, one member gives flag 0, int 1, then one ClanMemberInfo body.
			if (this.m_memberList != null)
			{
				byte m_memberListIsNull = (byte)0;
				writer.Write(m_memberListIsNull);
				int m_memberListSize = this.m_memberList.Count;
				writer.Write(m_memberListSize);
				for (int i = 0; i < m_memberListSize; ++i)
				{
					this.m_memberList[i].Serialize(ref writer);
				}
			}
			else
			{
				byte m_memberListIsNull = (byte)1;
				writer.Write(m_memberListIsNull);
			}
		}

		/// <summary>
		/// Same order as the PacketWriter overload.
		/// </summary>
		public void Serialize(ref TalnoLia.ContentWriter writer)
		{
			writer.Write(this.m_taskId);
			int m_resultType = (int)this.m_result;
			writer.Write(m_resultType);
			if (this.m_clanInfo != null)
			{
				byte m_clanInfoIsNull = (byte)0;
				writer.Write(m_clanInfoIsNull);
				this.m_clanInfo.Serialize(ref writer);
			}
			else
			{
				byte m_clanInfoIsNull = (byte)1;
				writer.Write(m_clanInfoIsNull);
			}
			if (this.m_memberList != null)
			{
				byte m_memberListIsNull = (byte)0;
				writer.Write(m_memberListIsNull);
				int m_memberListSize = this.m_memberList.Count;
				writer.Write(m_memberListSize);
				for (int i = 0; i < m_memberListSize; ++i)
				{
					this.m_memberList[i].Serialize(ref writer);
				}
			}
			else
			{
				byte m_memberListIsNull = (byte)1;
				writer.Write(m_memberListIsNull);
			}
		}
	};
	
	/// <summary>
	/// Carries only a task ID and a result, so each reader consumes exactly two ints.
	/// </summary>
	public struct PKT_GS_C_CANCEL_CLAN_APPLICATION : TalnoLia.IPKT {
		public int m_taskId;
		public TypeDefine.CGS_Result m_result;
		
		public PKT_GS_C_CANCEL_CLAN_APPLICATION(ref int taskId, ref TypeDefine.CGS_Result result)
		{
			this.m_taskId = taskId;
			this.m_result = result;
		}
		
		public PKT_GS_C_CANCEL_CLAN_APPLICATION(ref PKT_GS_C_CANCEL_CLAN_APPLICATION rv)
		{
			this.m_taskId = rv.m_taskId;
			this.m_result = rv.m_result;
		}

		public PKT_GS_C_CANCEL_CLAN_APPLICATION(ref TalnoLia.PacketReader reader)
		{
			this = new PKT_GS_C_CANCEL_CLAN_APPLICATION(); 
			reader.Read(out this.m_taskId);
			int m_resultType;
			reader.Read(out m_resultType);
			this.m_result = (TypeDefine.CGS_Result)m_resultType;
		}
		public PKT_GS_C_CANCEL_CLAN_APPLICATION(ref TalnoLia.ContentReader reader)
		{
			this = new PKT_GS_C_CANCEL_CLAN_APPLICATION(); 
			reader.Read(out this.m_taskId);
			int m_resultType;
			reader.Read(out m_resultType);
			this.m_result = (TypeDefine.CGS_Result)m_resultType;
		}

		public void Serialize(ref TalnoLia.PacketWriter writer)
		{
			writer.Write(this.m_taskId);
			int m_resultType = (int)this.m_result;
			writer.Write(m_resultType);
		}

		public void Serialize(ref TalnoLia.ContentWriter writer)
		{
			writer.Write(this.m_taskId);
			int m_resultType = (int)this.m_result;
			writer.Write(m_resultType);
		}
	};
	
	/// <summary>
	/// Adds an Int64 target player ID after the task ID and result.
	/// </summary>
	public struct PKT_GS_C_PROCESS_CLAN_APPLICATION : TalnoLia.IPKT {
		public int m_taskId;
		public TypeDefine.CGS_Result m_result;
		public Int64 m_targetPlayerID;
		
		public PKT_GS_C_PROCESS_CLAN_APPLICATION(ref int taskId, ref TypeDefine.CGS_Result result, ref long targetPlayerID)
		{
			this.m_taskId = taskId;
			this.m_result = result;
			this.m_targetPlayerID = targetPlayerID;
		}
		
		public PKT_GS_C_PROCESS_CLAN_APPLICATION(ref PKT_GS_C_PROCESS_CLAN_APPLICATION rv)
		{
			this.m_taskId = rv.m_taskId;
			this.m_result = rv.m_result;
			this.m_targetPlayerID = rv.m_targetPlayerID;
		}

		public PKT_GS_C_PROCESS_CLAN_APPLICATION(ref TalnoLia.PacketReader reader)
		{
			this = new PKT_GS_C_PROCESS_CLAN_APPLICATION(); 
			reader.Read(out this.m_taskId);
			int m_resultType;
			reader.Read(out m_resultType);
			this.m_result = (TypeDefine.CGS_Result)m_resultType;
			// Read third because both Serialize overloads write it after the result.
			reader.Read(out this.m_targetPlayerID);
		}
		public PKT_GS_C_PROCESS_CLAN_APPLICATION(ref TalnoLia.ContentReader reader)
		{
			this = new PKT_GS_C_PROCESS_CLAN_APPLICATION(); 
			reader.Read(out this.m_taskId);
			int m_resultType;
			reader.Read(out m_resultType);
			this.m_result = (TypeDefine.CGS_Result)m_resultType;
			reader.Read(out this.m_targetPlayerID);
		}

		public void Serialize(ref TalnoLia.PacketWriter writer)
		{
			writer.Write(this.m_taskId);
			int m_resultType = (int)this.m_result;
			writer.Write(m_resultType);
			writer.Write(this.m_targetPlayerID);
		}

		public void Serialize(ref TalnoLia.ContentWriter writer)
		{
			writer.Write(this.m_taskId);
			int m_resultType = (int)this.m_result;
			writer.Write(m_resultType);
			writer.Write(this.m_targetPlayerID);
		}
	};
	
	/// <summary>
	/// Its layout is the same two ints as the cancel-application struct, so the bytes alone do not
	/// show which of the two was written.
	/// </summary>
	public struct PKT_GS_C_LEAVE_CLAN : TalnoLia.IPKT {
		public int m_taskId;
		public TypeDefine.CGS_Result m_result;
		
		public PKT_GS_C_LEAVE_CLAN(ref int taskId, ref TypeDefine.CGS_Result result)
		{
			this.m_taskId = taskId;
			this.m_result = result;
		}
		
		public PKT_GS_C_LEAVE_CLAN(ref PKT_GS_C_LEAVE_CLAN rv)
		{
			this.m_taskId = rv.m_taskId;
			this.m_result = rv.m_result;
		}

		public PKT_GS_C_LEAVE_CLAN(ref TalnoLia.PacketReader reader)
		{
			this = new PKT_GS_C_LEAVE_CLAN(); 
			reader.Read(out this.m_taskId);
			int m_resultType;
			reader.Read(out m_resultType);
			this.m_result = (TypeDefine.CGS_Result)m_resultType;
		}
		public PKT_GS_C_LEAVE_CLAN(ref TalnoLia.ContentReader reader)
		{
			this = new PKT_GS_C_LEAVE_CLAN(); 
			reader.Read(out this.m_taskId);
			int m_resultType;
			reader.Read(out m_resultType);
			this.m_result = (TypeDefine.CGS_Result)m_resultType;
		}

		public void Serialize(ref TalnoLia.PacketWriter writer)
		{
			writer.Write(this.m_taskId);
			int m_resultType = (int)this.m_result;
			writer.Write(m_resultType);
		}

		public void Serialize(ref TalnoLia.ContentWriter writer)
		{
			writer.Write(this.m_taskId);
			int m_resultType = (int)this.m_result;
			writer.Write(m_resultType);
		}
	};
}; // namespace CGS_Packet
