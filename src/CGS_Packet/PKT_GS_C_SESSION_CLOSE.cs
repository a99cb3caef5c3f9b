/*
 * Carries a single result code, which is written as an Int32 and cast back to CGS_Result on read.
 * Value, copy and reader constructors build it, and a Serialize overload for each writer type
 * writes that one value, so no other data travels in this packet.
 */
using System;
using TalnoLia;

namespace CGS_Packet
{
    public struct PKT_GS_C_SESSION_CLOSE : IPKT
    {
        #region Members
        public TypeDefine.CGS_Result m_result;
        #endregion

        #region Private Method

        #endregion

        #region Constructor, Destructor
        public PKT_GS_C_SESSION_CLOSE(ref TypeDefine.CGS_Result result)
        {
            m_result = result;
        }

        public PKT_GS_C_SESSION_CLOSE(ref PKT_GS_C_SESSION_CLOSE rv)
        {
            m_result = rv.m_result;
        }

        public PKT_GS_C_SESSION_CLOSE(ref PacketReader reader)
        {
            // Resets the struct first so its only field is assigned before the read below replaces
            // it.
            this = new PKT_GS_C_SESSION_CLOSE();

            { Int32 data; reader.Read(out data); m_result = (TypeDefine.CGS_Result)data; }
        }

        public PKT_GS_C_SESSION_CLOSE(ref ContentReader reader)
        {
            this = new PKT_GS_C_SESSION_CLOSE();

            { Int32 data; reader.Read(out data); m_result = (TypeDefine.CGS_Result)data; }
        }

        public void Serialize(ref PacketWriter writer)
        {
            { Int32 data = (Int32)m_result; writer.Write(data); }
        }

        public void Serialize(ref ContentWriter writer)
        {
            { Int32 data = (Int32)m_result; writer.Write(data); }
        }

        #endregion

    }

}
