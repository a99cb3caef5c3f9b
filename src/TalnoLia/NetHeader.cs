using System;

namespace TalnoLia
{
    /// <summary>
    /// The 4 plain bytes that open every frame, little-endian:
    /// bytes 0..1 length of the whole frame including these 4 bytes (at most 2048),
    /// byte 2 cipher of bytes 4.. (0 none, 1 ARC4), byte 3 NetHeaderType (0 whole message,
    /// 1 fragment, 2 last fragment).
    ///
    /// A message is one frame, or several frames 1,1,..,2 when its body passes 2048 bytes:
    ///   first frame  [NetHeader 4][ContentHeader 12][body ...]
    ///   other frames [NetHeader 4][body continued ...]
    /// PacketWriter never splits a value across frames; PacketReader moves to the next frame when
    /// the value does not fit in the rest of the current one. Values are little-endian, strings an
    /// Int32 count then UTF-16 chars, DateTime its Ticks as Int64.
    /// With a cipher, bytes 4.. of each frame (content header included) go through the session's
    /// ARC4 stream, one stream per direction, in frame order. With ContentHeader option 8 the body
    /// after its first 4 bytes is zlib (see PacketWriter.Compress).
    /// A client session (CAG_Session) starts each body it sends with an Int32 sequence number
    /// before the packet's fields; a transaction reply (option 1) starts with the task id.
    /// </summary>
    public class NetHeader
    {
        public const int SIZE = 4;

        public UInt16 m_length;
        public byte m_cipher;
        public byte m_type;

        public NetHeader() { }

        public NetHeader(byte[] buffer, int offset)
        {
            m_length = (UInt16)(buffer[offset] | (buffer[offset + 1] << 8));
            m_cipher = buffer[offset + 2];
            m_type = buffer[offset + 3];
        }

        public byte[] GetBytes()
        {
            byte[] bytes = new byte[SIZE];
            bytes[0] = (byte)m_length;
            bytes[1] = (byte)(m_length >> 8);
            bytes[2] = m_cipher;
            bytes[3] = m_type;
            return bytes;
        }
    }
}
