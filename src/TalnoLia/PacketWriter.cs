/*
 * Serializes values into a chain of pooled frames that make up one SendPacketMessage. Each frame
 * starts with a 4-byte net header, and the first also reserves 12 bytes for the content header.
 * Writes append to the current frame; when a value does not fit, that frame is closed as a
 * fragment and a new one is started, so the value moves whole to the new frame. PostBuild must
 * follow the last write: it optionally compresses the body, closes the last frame and copies the
 * content header into the first frame.
 */
using System;
using System.IO;
using Ionic.Zlib;

namespace TalnoLia
{
	/// <summary>
	/// One frame under construction: m_index is the next write offset and also the count of bytes
	/// used, header included.
	/// </summary>
	public class PacketWriterBuffer
	{
		public NetBuffer m_buffer;
		public int m_index;
		public NetHeader m_netHeader;
		public PacketWriterBuffer()
		{
			m_buffer = BufferPool.Instance.Allocate();
			m_index = 0;
			m_netHeader = new NetHeader();
		}

		/// <summary>
		/// Reserves the 4 header bytes using the current header contents; PostBuild overwrites them
		/// once the frame's length is known.
		/// </summary>
		public void PreBuild()
		{
			Buffer.BlockCopy(m_netHeader.GetBytes(), 0, m_buffer.BUFFER, 0, 4);
			m_index += 4;
			m_buffer.LENGTH = m_index;
		}
		public void PostBuild(byte cipher, NetHeaderType type )
		{
			// The length counts the 4 header bytes, so a frame holding 10 bytes after its header
			// records 14.
			m_netHeader.m_length = (UInt16)m_index;
			m_netHeader.m_cipher = cipher;
			m_netHeader.m_type = (byte)type;

		    m_buffer.Cipher = cipher;

            m_netHeader.m_length = (UInt16)m_index;
			Buffer.BlockCopy(m_netHeader.GetBytes(), 0, m_buffer.BUFFER, 0, 4);

		}
		/// <summary>
		/// True when length more bytes fit: with SIZE 100 and m_index 96, a length of 4 fits and 5
		/// does not.
		/// </summary>
		public bool IsWritable(int length)
		{
			if (m_buffer.SIZE >= length + m_index)
				return true;
			return false;
		}
		public void Write(ref byte[] src, int length)
		{
			Buffer.BlockCopy(src, 0, m_buffer.BUFFER, m_index, length);
			m_index += length;
			m_buffer.LENGTH = m_index;
		}

	}
	public class PacketWriter
	{
		private byte m_cipher;
		public ContentHeader ContentHeader { get; private set; }
		
		private PacketWriterBuffer m_current;

		private SendPacketMessage m_packetMessage = new SendPacketMessage();

		public PacketWriter(byte cipher = 0)
		{
			m_cipher = cipher;
			ContentHeader = new ContentHeader();
			
			AddBuffer();
		}
		/// <summary>
		/// Closes the current frame as a fragment, if there is one, and opens a fresh frame at
		/// offset 4.
		/// </summary>
		private void AddBuffer()
		{
			if (null != m_current)
			{
				m_current.PostBuild(m_cipher, NetHeaderType.FRAGMENT);
				m_packetMessage.Add(m_current.m_buffer);
			}

			PacketWriterBuffer idleBuffer = new PacketWriterBuffer();
			idleBuffer.PreBuild();

			m_current = idleBuffer;
			// Only the message's first frame reserves the 12 content-header bytes, which puts its
			// first body byte at offset 16; the check runs after the closed frame was added, so
			// later frames skip it.
			if (m_packetMessage.Count == 0)
			{
				m_current.m_index += 12;
				m_current.m_buffer.LENGTH = (UInt16)m_current.m_index;
			}
		}
		public SendPacketMessage GetPacketMessage()
		{
			return m_packetMessage;
		}

		public void PostBuild()
		{
			// The compress option must be set on ContentHeader before PostBuild, because
			// compression rebuilds the frames written so far.
			if ((ContentHeader.m_option & Definition.CONTENT_HEADER_OPTION_COMPRESS) != 0)
			{
				Compress();
			}

			// A message that never spilled over is a single NORMAL frame; otherwise its last frame
			// ends the fragment run.
			if (m_packetMessage.Empty)
			{
				m_current.PostBuild(m_cipher, NetHeaderType.NORMAL);
			} else
			{
				m_current.PostBuild(m_cipher, NetHeaderType.FRAGMENT_END);
			}
			m_packetMessage.Add(m_current.m_buffer);
			// The content header fills the reserved bytes 4 to 15 of the first frame; it is copied
			// after compression, so it stays plain.
			Buffer.BlockCopy(ContentHeader.GetBytes(), 0,  (m_packetMessage.BufferList[0]).BUFFER, 4 , 12);
		}
				 
		/// <summary>
		/// Replaces the body written so far with its zlib form, filling each frame to the end. The
		/// content header and the body's first 4 bytes stay plain (a session writes its sequence
		/// number there when sending, see Session.InitializePacket); a shorter body is padded with
		/// zeros to 4. RecvPacketMessage.Inflate reverses it.
		/// </summary>
		private void Compress()
		{
			MemoryStream body = new MemoryStream();
			for (int i = 0; i < m_packetMessage.Count; ++i)
			{
				NetBuffer buffer = m_packetMessage.BufferList[i];
				int start = (i == 0) ? 16 : 4;
				body.Write(buffer.BUFFER, start, buffer.LENGTH - start);
			}
			int currentStart = m_packetMessage.Empty ? 16 : 4;
			body.Write(m_current.m_buffer.BUFFER, currentStart, m_current.m_index - currentStart);

			byte[] plain = body.ToArray();
			if (plain.Length < 4)
			{
				Array.Resize(ref plain, 4);
			}
			byte[] rest = new byte[plain.Length - 4];
			Buffer.BlockCopy(plain, 4, rest, 0, rest.Length);
			byte[] compressed = ZlibStream.CompressBuffer(rest);
			byte[] packed = new byte[4 + compressed.Length];
			Buffer.BlockCopy(plain, 0, packed, 0, 4);
			Buffer.BlockCopy(compressed, 0, packed, 4, compressed.Length);

			// The plain frames are released and the message is rebuilt; AddBuffer, with m_current
			// null and an empty message, starts a first frame that again reserves the content
			// header.
			m_packetMessage.RelRef();
			m_packetMessage = new SendPacketMessage();
			m_current.m_buffer.RelRef();
			m_current = null;
			AddBuffer();

			int offset = 0;
			while (offset < packed.Length)
			{
				int length = Math.Min(m_current.m_buffer.SIZE - m_current.m_index, packed.Length - offset);
				// Zero means the current frame is full, so it is closed and the same remaining
				// bytes are retried in the next frame.
				if (length == 0)
				{
					AddBuffer();
					continue;
				}
				byte[] piece = new byte[length];
				Buffer.BlockCopy(packed, offset, piece, 0, length);
				m_current.Write(ref piece, length);
				offset += length;
			}
		}

		public void Write(ref byte[] src, int length)
		{
			// A zero-length write throws instead of doing nothing.
			if (length == 0)
			{
				throw (new Exception("Write Packet: Zero Byte To Write"));
			}
		
			// A value that does not fit in the rest of the frame moves to a new frame, which
			// PacketReader depends on when it skips to the next fragment.
			if( !m_current.IsWritable(length))
			{
				AddBuffer();
			}

			m_current.Write(ref src, length);
		}
		public void Write(bool param)
		{
			bool val = param;
			byte[] bytes = NetBitConverter.GetBytes(val);
			Write(ref bytes, 1);
		}
		public void Write(char param)
		{
			char val = param;
			byte[] bytes = NetBitConverter.GetBytes(val);
			Write(ref bytes, 2);
		}
		public void Write(byte param)
		{
			// Widened to short for the conversion; only the first converted byte is sent, matching
			// the 1-byte Read.
			short val = param;
			byte[] bytes = NetBitConverter.GetBytes(val);
			Write(ref bytes, 1);
		}
		public void Write(sbyte param)
		{
			short val = param;
			byte[] bytes = NetBitConverter.GetBytes(val);
			Write(ref bytes, 1);
		}
		public void Write(Int16 param)
		{
			short val = param;
			byte[] bytes = NetBitConverter.GetBytes(val);
			Write(ref bytes, 2);
		}
		public void Write(UInt16 param)
		{
			ushort val = param;
			byte[] bytes = NetBitConverter.GetBytes(val);
			Write(ref bytes, 2);
		}
		public void Write(Int32 param)
		{
			int val = param;
			byte[] bytes = NetBitConverter.GetBytes(val);
			Write(ref bytes, 4);
		}
		public void Write(UInt32 param)
		{
			uint val = param;
			byte[] bytes = NetBitConverter.GetBytes(val);
			Write(ref bytes, 4);
		}
 		public void Write(Int64 param)
		{
			long val = param;
			byte[] bytes = NetBitConverter.GetBytes(val);
			Write(ref bytes, 8);
		}
		public void Write(UInt64 param)
		{
			ulong val = param;
			byte[] bytes = NetBitConverter.GetBytes(val);
			Write(ref bytes, 8);
		}
		public void Write(float param)
		{
			float val = param;
			byte[] bytes = NetBitConverter.GetBytes(val);
			Write(ref bytes, 4);
		}
		public void Write(double param)
		{
			double val = param;
			byte[] bytes = NetBitConverter.GetBytes(val);
			Write(ref bytes, 8);
		}
		public void Write(DateTime param)
		{
			Int64 val = param.Ticks;
			byte[] bytes = NetBitConverter.GetBytes(val);
			Write(ref bytes, 8);
		}
		public void Write(string param)
		{
			// Null is sent as an empty string, that is a count of 0 and no characters.
			if (param == null)
			{
				param = string.Empty;
			}
			char[] vals = param.ToCharArray();
			int length = (Int32)vals.Length;
			// The characters follow their count one by one, each able to start a new frame, in the
			// layout Read(out string) expects.
			Write(length);
			for (int i = 0; i < length; i++)
			{
				Write(vals[i]);
			}
		}
	}

}
