/*
 * Holds an object type, three UInt16 values and a flag, and moves them to and from a byte stream
 * through either a PacketReader/PacketWriter or a ContentReader/ContentWriter pair. Each reader
 * constructor consumes the fields in exactly the order the matching Serialize writes them: type
 * byte, object ID, target ID, delay time, then the flag. Any change to that sequence has to be
 * made in all four stream methods, or reads will fall out of step with writes.
 */
using System;


namespace RenleVex
{
    public struct PKT_HS_C_ACTIVE_OBJECT : TalnoLia.IPKT
    {
        public TypeDefine.OBJECT_TYPE m_type;
        public UInt16 m_objectID;
        public UInt16 m_targetID;
        public UInt16 m_delayTime;
        public bool m_active;

        /// <summary>
        /// Values are copied into the fields, and ref only affects how they are passed, so callers
        /// must supply assignable variables rather than literals or expressions.
        /// </summary>
        public PKT_HS_C_ACTIVE_OBJECT(ref TypeDefine.OBJECT_TYPE type,
            ref UInt16 objectID,
            ref UInt16 targetID,
            ref UInt16 delayTime,
            ref bool active
        ) {
            m_type = type;
            m_objectID = objectID;
            m_targetID = targetID;
            m_delayTime = delayTime;
            m_active = active;
        }

        public PKT_HS_C_ACTIVE_OBJECT(ref PKT_HS_C_ACTIVE_OBJECT rv)
        {
            m_type = rv.m_type;
            m_objectID = rv.m_objectID;
            m_targetID = rv.m_targetID;
            m_delayTime = rv.m_delayTime;
            m_active = rv.m_active;
        }

        public PKT_HS_C_ACTIVE_OBJECT(ref TalnoLia.PacketReader reader)
        {
            // Resetting to default assigns every field first, which the struct constructor needs
            // before fields are passed as out arguments one by one.
            this = new PKT_HS_C_ACTIVE_OBJECT();

			{
				// The enum travels as a single byte, and Serialize narrows it the same way, so
				// only type values from 0 to 255 come back unchanged.
				Byte o;
				reader.Read(out o);
				m_type = (TypeDefine.OBJECT_TYPE)o;
			}
			reader.Read(out m_objectID);
			reader.Read(out m_targetID);
			reader.Read(out m_delayTime);
			reader.Read(out m_active);
        }

        public PKT_HS_C_ACTIVE_OBJECT(ref TalnoLia.ContentReader reader)
        {
            this = new PKT_HS_C_ACTIVE_OBJECT();

			{
				Byte o;
				reader.Read(out o);
				m_type = (TypeDefine.OBJECT_TYPE)o;
			}
			reader.Read(out m_objectID);
			reader.Read(out m_targetID);
			reader.Read(out m_delayTime);
			reader.Read(out m_active);
        }

        public void Serialize(ref TalnoLia.PacketWriter writer)
        {
			{
				Byte o = (Byte)m_type;
				writer.Write(o);
			}
			writer.Write(m_objectID);
			writer.Write(m_targetID);
			writer.Write(m_delayTime);
			writer.Write(m_active);
        }

        public void Serialize(ref TalnoLia.ContentWriter writer)
        {
			{
				Byte o = (Byte)m_type;
				writer.Write(o);
			}
			writer.Write(m_objectID);
			writer.Write(m_targetID);
			writer.Write(m_delayTime);
			writer.Write(m_active);
        }
    }
}
