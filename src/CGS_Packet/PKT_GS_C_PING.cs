/*
 * Carries a single 64-bit value, with value, copy and reader constructors and a Serialize overload
 * for each writer type. The value is the packet's only content, so each read or write moves
 * exactly that one Int64 and nothing else.
 */
using System;
using TalnoLia;

namespace CGS_Packet
{
    public struct PKT_GS_C_PING : IPKT
    {
        #region Members
        public Int64 m_value;
        #endregion

        #region Private Method

        #endregion

        #region Constructor, Destructor
        public PKT_GS_C_PING(ref Int64 value)
        {
            m_value = value;
        }

        public PKT_GS_C_PING(ref PKT_GS_C_PING rv)
        {
            m_value = rv.m_value;
        }

        public PKT_GS_C_PING(ref PacketReader reader)
        {
            this = new PKT_GS_C_PING();

            reader.Read(out m_value);
        }

        public PKT_GS_C_PING(ref ContentReader reader)
        {
            this = new PKT_GS_C_PING();

            reader.Read(out m_value);
        }

        public void Serialize(ref PacketWriter writer)
        {
            writer.Write(m_value);
        }

        public void Serialize(ref ContentWriter writer)
        {
            writer.Write(m_value);
        }

        #endregion

    }

}
