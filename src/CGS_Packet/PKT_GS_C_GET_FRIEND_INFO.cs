/*
 * Carries a task ID, a result code and two lists of FriendInfo, one of friends and one of invites,
 * and moves them to and from a byte stream. Each list is sent as a one-byte null marker and then,
 * only when the list is present, an Int32 count followed by that many FriendInfo bodies, written
 * by FriendInfo.Serialize and read back by FriendInfo.Deserialize. The two reader constructors and
 * the two Serialize overloads repeat the same layout for the Packet and Content pairs, so a change
 * to the layout has to be made in all four.
 */
using System;
using System.Collections.Generic;
using TalnoLia;

namespace CGS_Packet
{
    public struct PKT_GS_C_GET_FRIEND_INFO : IPKT
    {
        public Int32									m_taskId;
        public TypeDefine.CGS_Result					m_result;
        public List<TypeDefine.FriendInfo> 				m_friendList;
		public List<TypeDefine.FriendInfo> 				m_inviteList;

		/// <summary>
		/// Stores the list references as given, so the caller and the struct share the same List
		/// objects.
		/// </summary>
		public PKT_GS_C_GET_FRIEND_INFO(ref Int32 taskId, ref TypeDefine.CGS_Result result, List<TypeDefine.FriendInfo> friendList, List<TypeDefine.FriendInfo> inviteList)
        {
            m_taskId = taskId;
            m_result = result;
            m_friendList = friendList;
			m_inviteList = inviteList;
        }

		/// <summary>
		/// Copies the list references rather than the lists, so adding to a list through the copy
		/// also changes the list seen by rv.
		/// </summary>
		public PKT_GS_C_GET_FRIEND_INFO(ref PKT_GS_C_GET_FRIEND_INFO rv)
		{
			m_taskId = rv.m_taskId;
			m_result = rv.m_result;
			m_friendList = rv.m_friendList;
			m_inviteList = rv.m_inviteList;
		}
		
		public PKT_GS_C_GET_FRIEND_INFO(ref PacketReader reader)
		{
			this = new PKT_GS_C_GET_FRIEND_INFO();
			
			reader.Read(out m_taskId);
			Int32 _result; reader.Read(out _result); m_result = (TypeDefine.CGS_Result)_result;
			// A marker of 0 means the list follows; any other value gives a null list, and no
			// count is read.
			byte m_friendListIsNull; reader.Read(out m_friendListIsNull);
			if (m_friendListIsNull == 0)
			{
				m_friendList = new List<TypeDefine.FriendInfo>();
				Int32 m_friendList_Count = 0;
				// The count sets how many FriendInfo bodies are read. With a count of zero or
				// below the loop does not run, and the list stays empty, which is distinct from
				// null.
				reader.Read(out m_friendList_Count);
				for (int m_friendList_Index = 0; m_friendList_Index < m_friendList_Count; ++m_friendList_Index)
				{
					// Creating a new FriendInfo for each entry keeps every list element a separate
					// object, filled by its own Deserialize call.
					TypeDefine.FriendInfo m_friendList_Value = new TypeDefine.FriendInfo();
					m_friendList_Value.Deserialize(ref reader);
					m_friendList.Add(m_friendList_Value);
				}
			}
			else
			{
				m_friendList = null;
			}
			
			
			// The invite list begins right after the last friend entry, so it can only be located
			// once every friend body has been read.
			byte m_inviteListIsNull; reader.Read(out m_inviteListIsNull);
			if (m_inviteListIsNull == 0)
			{
				m_inviteList = new List<TypeDefine.FriendInfo>();
				Int32 m_inviteList_Count = 0;
				reader.Read(out m_inviteList_Count);
				for (int m_inviteList_Index = 0; m_inviteList_Index < m_inviteList_Count; ++m_inviteList_Index)
				{
					TypeDefine.FriendInfo m_inviteList_Value = new TypeDefine.FriendInfo();
					m_inviteList_Value.Deserialize(ref reader);
					m_inviteList.Add(m_inviteList_Value);
				}
			}
			else
			{
				m_inviteList = null;
			}
		}
		public PKT_GS_C_GET_FRIEND_INFO(ref ContentReader reader)
		{
			this = new PKT_GS_C_GET_FRIEND_INFO();
			
			reader.Read(out m_taskId);
			Int32 _result; reader.Read(out _result); m_result = (TypeDefine.CGS_Result)_result;
			byte m_friendListIsNull; reader.Read(out m_friendListIsNull);
			if (m_friendListIsNull == 0)
			{
				m_friendList = new List<TypeDefine.FriendInfo>();
				Int32 m_friendList_Count = 0;
				reader.Read(out m_friendList_Count);
				for (int m_friendList_Index = 0; m_friendList_Index < m_friendList_Count; ++m_friendList_Index)
				{
					TypeDefine.FriendInfo m_friendList_Value = new TypeDefine.FriendInfo();
					m_friendList_Value.Deserialize(ref reader);
					m_friendList.Add(m_friendList_Value);
				}
			}
			else
			{
				m_friendList = null;
			}
			
			
			byte m_inviteListIsNull; reader.Read(out m_inviteListIsNull);
			if (m_inviteListIsNull == 0)
			{
				m_inviteList = new List<TypeDefine.FriendInfo>();
				Int32 m_inviteList_Count = 0;
				reader.Read(out m_inviteList_Count);
				for (int m_inviteList_Index = 0; m_inviteList_Index < m_inviteList_Count; ++m_inviteList_Index)
				{
					TypeDefine.FriendInfo m_inviteList_Value = new TypeDefine.FriendInfo();
					m_inviteList_Value.Deserialize(ref reader);
					m_inviteList.Add(m_inviteList_Value);
				}
			}
			else
			{
				m_inviteList = null;
			}
		}

		public void Serialize(ref PacketWriter writer)
		{
			writer.Write(m_taskId);
			Int32 _result = (Int32)m_result; writer.Write(_result);
			// A null list is written as the single byte 1, while an empty list is written as 0
			// followed by a count of 0, so the reader can tell the two apart. For example, two
			// friends and a null invite list produce 0, 2, two FriendInfo bodies, then 1.
			if (null != m_friendList)
			{
				byte m_friendListIsNull = 0; writer.Write(m_friendListIsNull);
				Int32 m_friendList_Count = m_friendList.Count; writer.Write(m_friendList_Count);
				for (int m_friendList_Index = 0; m_friendList_Index < m_friendList_Count; ++m_friendList_Index)
				{
					m_friendList[m_friendList_Index].Serialize(ref writer);
				}
			}
			else
			{
				byte m_friendListIsNull = 1; writer.Write(m_friendListIsNull);
			}
			
			if (null != m_inviteList)
			{
				byte m_inviteListIsNull = 0; writer.Write(m_inviteListIsNull);
				Int32 m_inviteList_Count = m_inviteList.Count; writer.Write(m_inviteList_Count);
				for (int m_inviteList_Index = 0; m_inviteList_Index < m_inviteList_Count; ++m_inviteList_Index)
				{
					m_inviteList[m_inviteList_Index].Serialize(ref writer);
				}
			}
			else
			{
				byte m_inviteListIsNull = 1; writer.Write(m_inviteListIsNull);
			}
		}
		public void Serialize(ref ContentWriter writer)
		{
			writer.Write(m_taskId);
			Int32 _result = (Int32)m_result; writer.Write(_result);
			if (null != m_friendList)
			{
				byte m_friendListIsNull = 0; writer.Write(m_friendListIsNull);
				Int32 m_friendList_Count = m_friendList.Count; writer.Write(m_friendList_Count);
				for (int m_friendList_Index = 0; m_friendList_Index < m_friendList_Count; ++m_friendList_Index)
				{
					m_friendList[m_friendList_Index].Serialize(ref writer);
				}
			}
			else
			{
				byte m_friendListIsNull = 1; writer.Write(m_friendListIsNull);
			}
			
			if (null != m_inviteList)
			{
				byte m_inviteListIsNull = 0; writer.Write(m_inviteListIsNull);
				Int32 m_inviteList_Count = m_inviteList.Count; writer.Write(m_inviteList_Count);
				for (int m_inviteList_Index = 0; m_inviteList_Index < m_inviteList_Count; ++m_inviteList_Index)
				{
					m_inviteList[m_inviteList_Index].Serialize(ref writer);
				}
			}
			else
			{
				byte m_inviteListIsNull = 1; writer.Write(m_inviteListIsNull);
			}
		}
	}
}
