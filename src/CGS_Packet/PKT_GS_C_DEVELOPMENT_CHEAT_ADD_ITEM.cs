/*
 * Carries the result of a development cheat that adds an item, reporting the result code and the
 * item's code, count, level and expiry time. Instances are created from values, copied, or read
 * from a PacketReader or ContentReader, and written with the Serialize overload for the matching
 * writer. Both enum fields travel as Int32 values, while count is a 16-bit integer and level a
 * single byte. The six fields keep one fixed order across all four read and write methods.
 */
using System;
using TalnoLia;

namespace CGS_Packet
{
    public struct PKT_GS_C_DEVELOPMENT_CHEAT_ADD_ITEM : IPKT
    {
        #region Members
        public Int32 m_taskId;
        public TypeDefine.CGS_Result m_result;
        public TypeDefine.ITEM_CODE m_code;
        public Int16 m_count;
        public byte m_level;
        public DateTime m_expireTime;
        #endregion

        #region Private Method

        #endregion

        #region Constructor, Destructor
        /// <summary>
        /// Each ref parameter is read once and copied into its field; the caller's variables are
        /// not modified.
        /// </summary>
        public PKT_GS_C_DEVELOPMENT_CHEAT_ADD_ITEM(ref Int32 taskId, ref TypeDefine.CGS_Result result, ref TypeDefine.ITEM_CODE code, ref Int16 count, ref byte level, ref DateTime expireTime)
        {
            m_taskId = taskId;
            m_result = result;
            m_code = code;
            m_count = count;
            m_level = level;
            m_expireTime = expireTime;
        }

        public PKT_GS_C_DEVELOPMENT_CHEAT_ADD_ITEM(ref PKT_GS_C_DEVELOPMENT_CHEAT_ADD_ITEM rv)
        {
            m_taskId = rv.m_taskId;
            m_result = rv.m_result;
            m_code = rv.m_code;
            m_count = rv.m_count;
            m_level = rv.m_level;
            m_expireTime = rv.m_expireTime;
        }

        public PKT_GS_C_DEVELOPMENT_CHEAT_ADD_ITEM(ref PacketReader reader)
        {
            // Zeroes all fields first so the struct is fully assigned before the out reads below.
            this = new PKT_GS_C_DEVELOPMENT_CHEAT_ADD_ITEM();

            reader.Read(out m_taskId);
            { Int32 data; reader.Read(out data); m_result = (TypeDefine.CGS_Result)data; }
            { Int32 data; reader.Read(out data); m_code = (TypeDefine.ITEM_CODE)data; }
            reader.Read(out m_count);
            reader.Read(out m_level);
            reader.Read(out m_expireTime);
        }

        public PKT_GS_C_DEVELOPMENT_CHEAT_ADD_ITEM(ref ContentReader reader)
        {
            this = new PKT_GS_C_DEVELOPMENT_CHEAT_ADD_ITEM();

            reader.Read(out m_taskId);
            { Int32 data; reader.Read(out data); m_result = (TypeDefine.CGS_Result)data; }
            { Int32 data; reader.Read(out data); m_code = (TypeDefine.ITEM_CODE)data; }
            reader.Read(out m_count);
            reader.Read(out m_level);
            reader.Read(out m_expireTime);
        }

        public void Serialize(ref PacketWriter writer)
        {
            writer.Write(m_taskId);
            { Int32 data = (Int32)m_result; writer.Write(data); }
            { Int32 data = (Int32)m_code; writer.Write(data); }
            // Count and level keep their narrow types on the wire, so this packet cannot carry a
            // count above 32767 or a level above 255.
            writer.Write(m_count);
            writer.Write(m_level);
            writer.Write(m_expireTime);
        }

        public void Serialize(ref ContentWriter writer)
        {
            writer.Write(m_taskId);
            { Int32 data = (Int32)m_result; writer.Write(data); }
            { Int32 data = (Int32)m_code; writer.Write(data); }
            writer.Write(m_count);
            writer.Write(m_level);
            writer.Write(m_expireTime);
        }

        #endregion

    }

}
