/*
 * Builds a message by appending each value's bytes to a growing list, in the layout ContentReader
 * reads back. Numbers use BitConverter.GetBytes in the machine's byte order, and a byte or sbyte
 * is one raw byte. A DateTime is its ticks, and a string is an int count followed by each char as
 * two bytes.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace TalnoLia
{
    public class ContentWriter
    {
        public ContentWriter() { }
        /// <summary>
        /// Only ever appended to; nothing here removes bytes.
        /// </summary>
        List<byte> m_message = new List<byte>();

        /// <summary>
        /// Returns the live list rather than a copy, so later writes still change what the caller
        /// holds.
        /// </summary>
        public List<byte> GetMessage() { return m_message; }

        public void Write(bool param)
        {
            byte[] temp = BitConverter.GetBytes(param);
            m_message.AddRange(temp);
        }

        public void Write(char param)
        {
            byte[] temp = BitConverter.GetBytes(param);
            m_message.AddRange(temp);
        }

        public void Write(byte param)
        {
            m_message.Add(param);
        }

        public void Write(sbyte param)
        {
            // Keeps the bit pattern, so -1 becomes 255.
            m_message.Add((byte)param);
        }

        public void Write(short param)
        {
            byte[] temp = BitConverter.GetBytes(param);
            m_message.AddRange(temp);
        }

        public void Write(ushort param)
        {
            byte[] temp = BitConverter.GetBytes(param);
            m_message.AddRange(temp);
        }

        public void Write(int param)
        {
            byte[] temp = BitConverter.GetBytes(param);
            m_message.AddRange(temp);
        }

        public void Write(uint param)
        {
            byte[] temp = BitConverter.GetBytes(param);
            m_message.AddRange(temp);
        }

        public void Write(long param)
        {
            byte[] temp = BitConverter.GetBytes(param);
            m_message.AddRange(temp);
        }

        public void Write(ulong param)
        {
            byte[] temp = BitConverter.GetBytes(param);
            m_message.AddRange(temp);
        }

        public void Write(float param)
        {
            byte[] temp = BitConverter.GetBytes(param);
            m_message.AddRange(temp);
        }

        public void Write(double param)
        {
            byte[] temp = BitConverter.GetBytes(param);
            m_message.AddRange(temp);
        }

        public void Write(DateTime param)
        {
            // Only Ticks is written, so the Kind is lost on the round trip.
            byte[] temp = BitConverter.GetBytes(param.Ticks);
            m_message.AddRange(temp);
        }

        public void Write(string param)
        {
            if (param == null)
            {
                // A null string is sent as count 0, so the reader returns an empty string rather
                // than null.
                param = string.Empty;
            }

            char[] temp = param.ToCharArray();
            int Length = temp.Length;

            // The count is the number of chars, not bytes: "abc" writes 3 followed by 6 bytes.
            Write(Length);
            for (int i = 0; i < Length; ++i)
            {
                Write(temp[i]);
            }
        }
    }
}
