/*
 * Collects the frames of one received message and serves reads across them. AddFragment keeps a
 * reference to each frame's buffer and parses the content header from the first frame; a frame of
 * type 2 marks the message complete. The read position is a fragment index plus an offset into
 * that fragment's buffer, or, after Inflate, an offset into one joined body. RelRef releases the
 * buffers it holds.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Ionic.Zlib;

namespace TalnoLia
{


	public class RecvPacketMessage
	{
		private List<PacketFragment> m_fragmentList = new List<PacketFragment>();
		
		public bool IsComplete { get; private set; }
		public int TotalSize { get; private set; }


		private PacketFragment m_currentFragment; 
		/// <summary>
		/// Offset into the current fragment's buffer, or into m_body once the message is inflated.
		/// </summary>
		private int m_pos ;
		/// <summary>
		/// Index in m_fragmentList of the fragment being read.
		/// </summary>
		private int m_index;
		/// <summary>
		/// The inflated body of a compressed message, read in place of the fragments; null otherwise.
		/// </summary>
		private byte[] m_body;

		public ContentHeader ContentHeader { get; private set; }

		public RecvPacketMessage()
		{
			InitMember();
		}
		public RecvPacketMessage(NetBuffer buffer,int offset)
		{
			InitMember();
			PacketFragment fragment = new PacketFragment(buffer, offset);
			// The message takes its own reference on the buffer; RelRef releases it.
			fragment.m_buffer.AddRef();
			m_fragmentList.Add(fragment);
			m_currentFragment = m_fragmentList[0];
			// Reading starts past the 4-byte net header and the 12-byte content header of the
			// first frame.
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
			if (m_body != null)
			{
				m_pos = 0;
				return;
			}
			// Requires at least one fragment; the fragment index returns to 0 and the position to
			// the byte after both headers.
			m_currentFragment = m_fragmentList[0];
			m_pos = ((m_currentFragment.m_offset + 4 + 12));
			m_index = 0;
		}
		public bool AddFragment(NetHeader header, NetBuffer buffer, int offset)
		{
			PacketFragment fragment = new PacketFragment(buffer, offset);
			fragment.m_buffer.AddRef();
			m_fragmentList.Add(fragment);

			// Only the first fragment sets the starting read position and the content header.
			if (m_fragmentList.Count == 1)
			{
				m_currentFragment = fragment;
				m_pos = ((m_currentFragment.m_offset + 4 + 12));
				ContentHeader = new ContentHeader(buffer.BUFFER, (UInt16)(offset + 4));
			}
			
			// Adds the frame's length minus its net header, so the first frame's 12 content-header
			// bytes are counted.
			TotalSize += header.m_length - 4;

			// Type 1 keeps the message open, type 2 completes it, and any other type returns false
			// after the fragment has already been added.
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
			// Once inflated, the fit check is a plain bound against the body's length.
			if (m_body != null)
			{
				return m_pos + size <= m_body.Length;
			}
			
			// A value that would pass the fragment's LENGTH moves reading to the next fragment,
			// just after its 4-byte net header; with no next fragment the read fails.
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
			if (m_body != null)
			{
				return m_body;
			}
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

		/// <summary>
		/// For a message whose content header has the compress option: joins the bodies of its
		/// frames (after the 16-byte headers of the first, the 4-byte header of the others), keeps
		/// the first 4 bytes and inflates the rest with zlib (see PacketWriter.Compress); reads
		/// then start at the body's first byte.
		/// </summary>
		public void Inflate()
		{
			MemoryStream packed = new MemoryStream();
			for (int i = 0; i < m_fragmentList.Count; ++i)
			{
				PacketFragment fragment = m_fragmentList[i];
				NetHeader header = new NetHeader(fragment.m_buffer.BUFFER, fragment.m_offset);
				int start = (i == 0) ? 16 : 4;
				// Each frame contributes its recorded length minus its headers, so any bytes past
				// that length are left out.
				packed.Write(fragment.m_buffer.BUFFER, fragment.m_offset + start, header.m_length - start);
			}
			byte[] joined = packed.ToArray();
			byte[] compressed = new byte[joined.Length - 4];
			Buffer.BlockCopy(joined, 4, compressed, 0, compressed.Length);
			byte[] inflated = ZlibStream.UncompressBuffer(compressed);
			m_body = new byte[4 + inflated.Length];
			Buffer.BlockCopy(joined, 0, m_body, 0, 4);
			Buffer.BlockCopy(inflated, 0, m_body, 4, inflated.Length);
			m_pos = 0;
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
