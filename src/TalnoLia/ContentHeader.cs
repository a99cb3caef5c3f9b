using System;

namespace TalnoLia
{
    /// <summary>
    /// The 12 bytes after the NetHeader of a message's first frame, little-endian:
    /// bytes 0..1 protocol number, bytes 2..3 option bits (Definition.CONTENT_HEADER_OPTION_*:
    /// 1 transaction, 2 custom JSON, 4 direct handling), bytes 4..11 reserved, written as zero.
    /// Encrypted together with the body when the frame has a cipher.
    /// </summary>
    public class ContentHeader
    {
        public const int SIZE = 12;

        public UInt16 m_protocol;
        public UInt16 m_option;

        public ContentHeader() { }

        public ContentHeader(byte[] buffer, UInt16 offset)
        {
            m_protocol = (UInt16)(buffer[offset] | (buffer[offset + 1] << 8));
            m_option = (UInt16)(buffer[offset + 2] | (buffer[offset + 3] << 8));
        }

        public byte[] GetBytes()
        {
            byte[] bytes = new byte[SIZE];
            bytes[0] = (byte)m_protocol;
            bytes[1] = (byte)(m_protocol >> 8);
            bytes[2] = (byte)m_option;
            bytes[3] = (byte)(m_option >> 8);
            return bytes;
        }
    }
}
