using System;

namespace TalnoLia
{
    /// <summary>
    /// The 4 plain bytes that open every frame, little-endian:
    /// bytes 0..1 length of the whole frame including these 4 bytes (at most 2048),
    /// byte 2 cipher of bytes 4.. (0 none, 1 ARC4), byte 3 NetHeaderType (0 whole message,
    /// 1 fragment, 2 last fragment).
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
