/*
 * Reports a change in friends' connection state with a sync type, a player ID and an optional list
 * of player IDs. The sync type is sent as one byte and the player ID as an Int64, followed by the
 * list as a null-marker byte, an Int32 count and one Int64 per entry. Both reader constructors
 * mirror both Serialize overloads field for field.
 */
using System;
using System.Collections.Generic;
using TalnoLia;

namespace CGS_Packet
{
    public struct PKT_GS_C_SYNC_CONNECT_STATE_FRIEND : IPKT
    {
        public TypeDefine.SYNC_FRIEND_TYPE				m_syncType;
        public long										m_playerID;
		public List<Int64>								m_playerList;

		public PKT_GS_C_SYNC_CONNECT_STATE_FRIEND(ref TypeDefine.SYNC_FRIEND_TYPE syncType, ref long playerID, List<Int64> playerList)
        {
            m_syncType = syncType;
            m_playerID = playerID;
			// The list reference is stored rather than copied, so the caller and the packet share
			// one List.
			m_playerList = playerList;
        }

		public PKT_GS_C_SYNC_CONNECT_STATE_FRIEND(ref PKT_GS_C_SYNC_CONNECT_STATE_FRIEND rv)
		{
			m_syncType = rv.m_syncType;
			m_playerID = rv.m_playerID;
			m_playerList = rv.m_playerList;
		}
		
		public PKT_GS_C_SYNC_CONNECT_STATE_FRIEND(ref PacketReader reader)
		{
			this = new PKT_GS_C_SYNC_CONNECT_STATE_FRIEND();
			
			byte _syncType; reader.Read(out _syncType); m_syncType = (TypeDefine.SYNC_FRIEND_TYPE)_syncType;
			reader.Read(out m_playerID);
			// A marker of 0 means the list is present; any other value sets m_playerList to null
			// without reading a count.
			byte m_playerListIsNull; reader.Read(out m_playerListIsNull);
			if (m_playerListIsNull == 0)
			{
				m_playerList = new List<Int64>();
				Int32 m_playerList_Count = 0;
				reader.Read(out m_playerList_Count);
				// Each of the count entries is read as a plain Int64 with no marker of its own,
				// and a count of 0 or less leaves an empty list that is not null.
				for (int m_playerList_Index = 0; m_playerList_Index < m_playerList_Count; ++m_playerList_Index)
				{
					Int64 m_playerList_Value; reader.Read(out m_playerList_Value);
					m_playerList.Add(m_playerList_Value);
				}
			}
			else
			{
				m_playerList = null;
			}
		}
		public PKT_GS_C_SYNC_CONNECT_STATE_FRIEND(ref ContentReader reader)
		{
			this = new PKT_GS_C_SYNC_CONNECT_STATE_FRIEND();
			
			byte _syncType; reader.Read(out _syncType); m_syncType = (TypeDefine.SYNC_FRIEND_TYPE)_syncType;
			reader.Read(out m_playerID);
			byte m_playerListIsNull; reader.Read(out m_playerListIsNull);
			if (m_playerListIsNull == 0)
			{
				m_playerList = new List<Int64>();
				Int32 m_playerList_Count = 0;
				reader.Read(out m_playerList_Count);
				for (int m_playerList_Index = 0; m_playerList_Index < m_playerList_Count; ++m_playerList_Index)
				{
					Int64 m_playerList_Value; reader.Read(out m_playerList_Value);
					m_playerList.Add(m_playerList_Value);
				}
			}
			else
			{
				m_playerList = null;
			}
		}

		public void Serialize(ref PacketWriter writer)
		{
			byte _syncType = (byte)m_syncType; writer.Write(_syncType);
			writer.Write(m_playerID);
			// For example, IDs 10 and 20 are written as 0, 2, 10, 20, while a null list is written
			// as just 1. An empty list writes 0 and then 0, and reads back as empty rather than
			// null.
			if (null != m_playerList)
			{
				byte m_playerListIsNull = 0; writer.Write(m_playerListIsNull);
				Int32 m_playerList_Count = m_playerList.Count; writer.Write(m_playerList_Count);
				for (int m_playerList_Index = 0; m_playerList_Index < m_playerList_Count; ++m_playerList_Index)
				{
					writer.Write(m_playerList[m_playerList_Index]);
				}
			}
			else
			{
				byte m_playerListIsNull = 1; writer.Write(m_playerListIsNull);
			}
		}
		public void Serialize(ref ContentWriter writer)
		{
			byte _syncType = (byte)m_syncType; writer.Write(_syncType);
			writer.Write(m_playerID);
			if (null != m_playerList)
			{
				byte m_playerListIsNull = 0; writer.Write(m_playerListIsNull);
				Int32 m_playerList_Count = m_playerList.Count; writer.Write(m_playerList_Count);
				for (int m_playerList_Index = 0; m_playerList_Index < m_playerList_Count; ++m_playerList_Index)
				{
					writer.Write(m_playerList[m_playerList_Index]);
				}
			}
			else
			{
				byte m_playerListIsNull = 1; writer.Write(m_playerListIsNull);
			}
		}
	}
}
