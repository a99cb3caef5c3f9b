/*
 * Decodes values from a received message in the order PacketWriter encodes them. Each Read asks
 * the message whether the value fits, which may move reading to the next fragment, then takes the
 * current buffer and offset, decodes the value and advances past it; a read that does not fit
 * throws. The reader is a struct holding only a reference to the message, so the read position
 * lives in the message and every copy of a reader shares it.
 */
using System;
using System.Text;
using TalnoLia;

namespace TalnoLia
{

	public struct PacketReader
	{
		/// <summary>
		/// The message that owns the read position and the fragments or inflated body being read.
		/// </summary>
		private RecvPacketMessage m_packetMessage;
		public PacketReader( RecvPacketMessage packetMessage )
		{
			m_packetMessage = packetMessage;
		}

		/// <summary>
		/// Adds size to the position without the fit check, so the caller must know those bytes are
		/// present in the current fragment or body.
		/// </summary>
		public void Forward( int size )
		{
			m_packetMessage.Forward(size);
		}
		/// <summary>
		/// Subtracts size from the position in the current fragment or body; it never steps back to
		/// an earlier fragment and has no bounds check, so size must not exceed what was read since
		/// the current fragment began.
		/// </summary>
		public void Unsafe_Rewind(int size)
		{
			m_packetMessage.Unsafe_Rewind(size);
		}
		public void Read( out bool param)
		{
			// Any nonzero byte reads as true.
			if (m_packetMessage.CheckReadableAndUpdate(1))
			{
				byte[] buf = m_packetMessage.GetCurrentBuffer();
				int pos = m_packetMessage.GetCurrentOffset();
				param = ((buf[pos]) > 0 ? true : false);
				m_packetMessage.Forward(1);
			}
			else
			{
				throw (new Exception("Read Packet: Out Of Bounds (bool)"));
			}
		}
		public void Read( out char param)
		{
			if (m_packetMessage.CheckReadableAndUpdate(2))
			{
				byte[] buf = m_packetMessage.GetCurrentBuffer();
				int pos = m_packetMessage.GetCurrentOffset();

				param = '\0';
				// Little-endian: the second byte is the high half, so bytes 0x41 0x00 give 'A'.
				param |= (char)((buf[pos + 1] & 0xff) << 8);
				param |= (char)(buf[pos] & 0xff);
				m_packetMessage.Forward(2);
			}
			else
			{
				throw (new Exception("Read Packet: Out Of Bounds (char)"));
			}
		}
	
		public void Read( out byte param)
		{
			if (m_packetMessage.CheckReadableAndUpdate(1))
			{
				byte[] buf = m_packetMessage.GetCurrentBuffer();
				int pos = m_packetMessage.GetCurrentOffset();
				param =  (buf[pos]);
				m_packetMessage.Forward(1);
			}
			else
			{
				throw (new Exception("Read Packet: Out Of Bounds (byte)"));
			}
		}
		public void Read( out sbyte param)
		{
			if ( m_packetMessage.CheckReadableAndUpdate(1) )
			{
				byte[] buf = m_packetMessage.GetCurrentBuffer();
				int pos = m_packetMessage.GetCurrentOffset();
				param = (sbyte)(buf[pos]);
				m_packetMessage.Forward(1);
			}
			else
			{
				throw (new Exception("Read Packet: Out Of Bounds (sbyte)"));
			}
		}
		public void Read( out short param)
		{
			if (m_packetMessage.CheckReadableAndUpdate(2))
			{
				byte[] buf = m_packetMessage.GetCurrentBuffer();
				int pos = m_packetMessage.GetCurrentOffset();

				param = 0;
				// Same little-endian order as char; bytes 0xFE 0xFF give -2 once the bits land in
				// the 16-bit short.
				param |= (short)((buf[pos + 1] &0xff)<< 8);
				param |= (short)(buf[pos] & 0xff);
				m_packetMessage.Forward(2);
			}
			else
			{
				throw (new Exception("Read Packet: Out Of Bounds (short)"));
			}
		}
		public void Read( out ushort param)
		{
			if (m_packetMessage.CheckReadableAndUpdate(2))
			{
				byte[] buf = m_packetMessage.GetCurrentBuffer();
				int pos = m_packetMessage.GetCurrentOffset();

				param = 0;
				param |= (ushort)((buf[pos + 1] & 0xff) << 8);
				param |= (ushort)(buf[pos] & 0xff);
				m_packetMessage.Forward(2);
			}
			else
			{
				throw (new Exception("Read Packet: Out Of Bounds (ushrot)"));
			}
		}
		public void Read( out int param)
		{
			if (m_packetMessage.CheckReadableAndUpdate(4))
			{
				byte[] buf = m_packetMessage.GetCurrentBuffer();
				int pos = m_packetMessage.GetCurrentOffset();

				param = 0;
				// Assembled little-endian from four bytes: 01 00 00 00 reads as 1, and 00 00 00 80
				// as int.MinValue.
				param |= ((buf[pos + 3] & 0xff) << 24);
				param |= ((buf[pos + 2] & 0xff) << 16);
				param |= ((buf[pos + 1] & 0xff) << 8);
				param |= (buf[pos] & 0xff);

				m_packetMessage.Forward(4);
			} else
			{
				throw (new Exception("Read Packet: Out Of Bounds (int)"));
			}
		}
		public void Read( out uint param)
		{
			if (m_packetMessage.CheckReadableAndUpdate(4))
			{
				byte[] buf = m_packetMessage.GetCurrentBuffer();
				int pos = m_packetMessage.GetCurrentOffset();

				param = 0;
			
				param |= ((buf[pos + 3] & 0xffu) << 24);
				param |= ((buf[pos + 2] & 0xffu) << 16);
				param |= ((buf[pos + 1] & 0xffu) << 8);
				param |= (buf[pos] & 0xffu);

				m_packetMessage.Forward(4);
			}
			else
			{
				throw (new Exception("Read Packet: Out Of Bounds (uint)"));
			}

		}
		public void Read( out long param)
		{
			if (m_packetMessage.CheckReadableAndUpdate(8))
			{
				byte[] buf = m_packetMessage.GetCurrentBuffer();
				int pos = m_packetMessage.GetCurrentOffset();
				// BitConverter uses the machine's byte order here and for ulong, float and double,
				// unlike the explicit byte assembly of the narrower integers.
				param = BitConverter.ToInt64(buf, pos);
				m_packetMessage.Forward(8);
			}
			else
			{
				throw (new Exception("Read Packet: Out Of Bounds (long)"));
			}
		}
		public void Read( out ulong param)
		{
			if (m_packetMessage.CheckReadableAndUpdate(8))
			{
				byte[] buf = m_packetMessage.GetCurrentBuffer();
				int pos = m_packetMessage.GetCurrentOffset();
				param = BitConverter.ToUInt64(buf, pos);
				m_packetMessage.Forward(8);
			}
			else
			{
				throw (new Exception("Read Packet: Out Of Bounds (ulong)"));
			}
		}

		public void Read( out float param)
		{
			if (m_packetMessage.CheckReadableAndUpdate(4))
			{
				byte[] buf = m_packetMessage.GetCurrentBuffer();
				int pos = m_packetMessage.GetCurrentOffset();
				param = BitConverter.ToSingle(buf, pos);
				m_packetMessage.Forward(4);
			}
			else
			{
				throw (new Exception("Read Packet: Out Of Bounds (float)"));
			}
		}
		public void Read( out double param)
		{
			if (m_packetMessage.CheckReadableAndUpdate(8))
			{
				byte[] buf = m_packetMessage.GetCurrentBuffer();
				int pos = m_packetMessage.GetCurrentOffset();
				param = BitConverter.ToDouble(buf, pos);
				m_packetMessage.Forward(8);
			}
			else
			{
				throw (new Exception("Read Packet: Out Of Bounds (double)"));
			}
		}
		/// <summary>
		/// PacketWriter.Write(DateTime) sends the Ticks as an Int64; the Kind is not sent.
		/// </summary>
		public void Read( out DateTime param)
		{
			long ticks;
			Read(out ticks);
			param = new DateTime(ticks);
		}
		public void Read( out string param)
		{
			// The layout is a 4-byte character count followed by each character as 2 bytes, so
			// "hi" takes 4 + 2 × 2 = 8 bytes.
			Int32 length = 0;

			Read(out length);

			// A negative count yields an empty string after consuming only the 4 count bytes; a
			// count of zero also yields an empty string.
			if (0 <= length)
			{
				StringBuilder vals = new StringBuilder();
				for (int i = 0; i < length; i++)
				{
					char val;
					// Each character passes its own fit check, so a string may continue in the
					// next fragment between two characters.
					Read(out val);
					vals.Append(val);
				}
				param = vals.ToString();
			} else
			{
				param = string.Empty;
			}
		}
	}
}
