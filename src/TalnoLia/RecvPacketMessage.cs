using System;
using System.Collections.Generic;

namespace TalnoLia
{


	public class RecvPacketMessage
	{
		private List<PacketFragment> m_fragmentList = new List<PacketFragment>();
		
		public bool IsComplete { get; private set; }
		public int TotalSize { get; private set; }


		private PacketFragment m_currentFragment; 
		private int m_pos ;
		private int m_index;

		public ContentHeader ContentHeader { get; private set; }

		public RecvPacketMessage()
		{
			InitMember();
		}
		public RecvPacketMessage(NetBuffer buffer,int offset)
		{
			InitMember();
			PacketFragment fragment = new PacketFragment(buffer, offset);
			fragment.m_buffer.AddRef();
			m_fragmentList.Add(fragment);
			m_currentFragment = m_fragmentList[0];
			m_pos =((m_currentFragment.m_offset + 4 + 12));
			ContentHeader = new ContentHeader(buffer.BUFFER, (UInt16)(offset + 4));
			
		}

		void InitMember()
		{
			ContentHeader = new ContentHeader();
			IsComplete = false;
			TotalSize = 0;
			m_pos = 0;
			m_index = 0;

		}
		public void ResetPos()
		{
			m_currentFragment = m_fragmentList[0];
			m_pos = ((m_currentFragment.m_offset + 4 + 12));
			m_index = 0;
		}
		public bool AddFragment(NetHeader header, NetBuffer buffer, int offset)
		{
			PacketFragment fragment = new PacketFragment(buffer, offset);
			fragment.m_buffer.AddRef();
			m_fragmentList.Add(fragment);

			if (m_fragmentList.Count == 1)
			{
				m_currentFragment = fragment;
				m_pos = ((m_currentFragment.m_offset + 4 + 12));
				ContentHeader = new ContentHeader(buffer.BUFFER, (UInt16)(offset + 4));
			}
			
			TotalSize += header.m_length - 4;

			switch (header.m_type)
			{
				case 1:
					break;

				case 2:
					if (m_fragmentList.Count == 0)
						return false;//에러처리 혹은 버림처리
					IsComplete = true;
					break;

				default:
					//잘못된 패킷  에러처리 혹은 버림처리
					return false;
			}
			return true;
		}

		public bool CheckReadableAndUpdate(int size)
		{
			
			if( m_currentFragment.m_buffer.LENGTH < m_pos + size )
			{
				if( m_fragmentList.Count <= m_index + 1 )
				{
					return false;
				}
				++m_index;
				m_currentFragment = m_fragmentList[m_index];
				m_pos = m_currentFragment.m_offset + 4;
			}
			return true;
		}
		public byte[] GetCurrentBuffer()
		{
			return m_currentFragment.m_buffer.BUFFER;
		}
		public int GetCurrentOffset()
		{
			return m_pos;
		}
		public void Forward(int size)
		{
			m_pos += size;
		}
		public void Unsafe_Rewind(int size)
		{
			m_pos -= size;
		}

		public void AddRef()
		{
			foreach(PacketFragment fragment in m_fragmentList)
			{
				fragment.m_buffer.AddRef();
			}
		}
		public void RelRef()
		{
			foreach (PacketFragment fragment in m_fragmentList)
			{
				fragment.m_buffer.RelRef();
			}
		}

	}
}
