/*
 * Reads primitive values back out of a message byte array in order, using a cursor that only moves
 * forward. Each Read overload checks that enough bytes remain for its type, converts them with
 * BitConverter in the machine's byte order, then advances the cursor by the type's size. If too
 * few bytes remain, it throws and leaves the cursor where it was. Strings are an int character
 * count followed by two bytes per char, and a DateTime is its ticks as a long, which is the layout
 * ContentWriter produces. Calls must follow the same order and types the writer used.
 */
using System;
using System.Collections.Generic;

namespace TalnoLia
{
    public class ContentReader
    {
        /// <summary>
        /// Private copy of the message, so later changes to the caller's list do not reach the
        /// reader.
        /// </summary>
        byte[] m_message;
        /// <summary>
        /// Next byte to read. It grows by each value's size and is never rewound.
        /// </summary>
        int m_pos;

        public ContentReader(List<byte> message)
        {
            m_pos = 0;
            // ToArray copies the list, so the reader owns its bytes.
            m_message = message.ToArray();
        }

        public void Read(out bool param)
        {
            if (m_message.Length >= m_pos + 1) // bool type은 1바이트.
            {
                // BitConverter.ToBoolean treats any nonzero byte as true.
                param = BitConverter.ToBoolean(m_message, m_pos);
                ++m_pos;
            }
            else
            {
                throw new Exception("Read Packet: Out Of Bounds (bool)");
            }
        }

        public void Read(out char param)
        {
            if (m_message.Length >= m_pos + 2)
            {
                // A char is one UTF-16 code unit, two bytes.
                param = BitConverter.ToChar(m_message, m_pos);
                m_pos += 2;
            }
            else
            {
                throw new Exception("Read Packet: Out Of Bounds (char)");
            }
        }

        public void Read(out byte param)
        {
            if (m_message.Length >= m_pos + 1)
            {
                param = m_message[m_pos];
                ++m_pos;
            }
            else
            {
                throw new Exception("Read Packet: Out Of Bounds (byte)");
            }
        }

        public void Read(out sbyte param)
        {
            if (m_message.Length >= m_pos + 1)
            {
                // The cast keeps the bit pattern, so byte 255 reads as -1.
                param = (sbyte)m_message[m_pos];
                ++m_pos;
            }
            else
            {
                throw new Exception("Read Packet: Out Of Bounds (sbyte)");
            }
        }

        public void Read(out short param)
        {
            if (m_message.Length >= m_pos + 2)
            {
                param = BitConverter.ToInt16(m_message, m_pos);
                m_pos += 2;
            }
            else
            {
                throw new Exception("Read Packet: Out Of Bounds (short)");
            }
        }

        public void Read(out ushort param)
        {
            if (m_message.Length >= m_pos + 2)
            {
                param = BitConverter.ToUInt16(m_message, m_pos);
                m_pos += 2;
            }
            else
            {
                throw new Exception("Read Packet: Out Of Bounds (ushort)");
            }
        }

        public void Read(out int param)
        {
            // With a 10-byte message, m_pos 6 passes (10 >= 10) and m_pos 7 throws, since an int
            // needs 4 bytes.
            if (m_message.Length >= m_pos + 4)
            {
                param = BitConverter.ToInt32(m_message, m_pos);
                m_pos += 4;
            }
            else
            {
                throw new Exception("Read Packet: Out Of Bounds (int)");
            }
        }

        public void Read(out uint param)
        {
            if (m_message.Length >= m_pos + 4)
            {
                param = BitConverter.ToUInt32(m_message, m_pos);
                m_pos += 4;
            }
            else
            {
                throw new Exception("Read Packet: Out Of Bounds (uint)");
            }
        }

        public void Read(out long param)
        {
            if (m_message.Length >= m_pos + 8)
            {
                param = BitConverter.ToInt64(m_message, m_pos);
                m_pos += 8;
            }
            else
            {
                throw new Exception("Read Packet: Out Of Bounds (long)");
            }
        }

        public void Read(out ulong param)
        {
            if (m_message.Length >= m_pos + 8)
            {
                param = BitConverter.ToUInt64(m_message, m_pos);
                m_pos += 8;
            }
            else
            {
                throw new Exception("Read Packet: Out Of Bounds (ulong)");
            }
        }

        public void Read(out float param)
        {
            if (m_message.Length >= m_pos + 4)
            {
                param = BitConverter.ToSingle(m_message, m_pos);
                m_pos += 4;
            }
            else
            {
                throw new Exception("Read Packet: Out Of Bounds (float)");
            }
        }

        public void Read(out double param)
        {
            if (m_message.Length >= m_pos + 8)
            {
                param = BitConverter.ToDouble(m_message, m_pos);
                m_pos += 8;
            }
            else
            {
                throw new Exception("Read Packet: Out Of Bounds (double)");
            }
        }

        /// <summary>
        /// Pairs with ContentWriter.Write(DateTime): the Ticks as 8 bytes, Kind not stored.
        /// </summary>
        public void Read(out DateTime param)
        {
            long ticks;
            Read(out ticks);
            // The result's DateTimeKind is Unspecified, whatever it was when written.
            param = new DateTime(ticks);
        }

        public void Read(out string param)
        {
            int length = 0;
            // The int prefix is consumed first, so if the character check below throws, the cursor
            // already sits past these 4 bytes.
            Read(out length);

            // A count of zero or a negative count both yield an empty string without reading
            // further.
            if (0 < length)
            {
                // Widened to long so a huge count cannot overflow: a count of 5 needs 10 bytes
                // left, and a count near int.MaxValue is compared as about 4.3 billion rather than
                // wrapping.
                if ((long)length * 2 > m_message.Length - m_pos)
                {
                    throw new Exception("Read Packet: Out Of Bounds (string)");
                }

                char[] value = new char[length];
                for (int i = 0; i < length; ++i)
                {
                    // Each char read rechecks its room and advances by 2, and the check above
                    // ensures none of these reads throws.
                    Read(out value[i]);
                }

                param = new string(value);
            }
            else
            {
                param = string.Empty;
            }
        }
    }
}
