/*
 * Carries an actor ID, an action code and a signed 16-bit stack value, encoded as UInt16, one byte
 * and Int16 in that order. The Packet and Content variants of reading and writing follow the same
 * layout, so any change must be made in all four places.
 */
using System;


namespace RenleVex
{
    public struct PKT_HS_C_SYNC_ACTION_STACK_CHANGE : TalnoLia.IPKT
    {
        public UInt16 m_actorID;
        public TypeDefine.ACTION_CODE m_code;
        /// <summary>
        /// Signed 16-bit value, so its range is -32768 to 32767.
        /// </summary>
        public Int16 m_stack;

        public PKT_HS_C_SYNC_ACTION_STACK_CHANGE(ref UInt16 actorID,
            ref TypeDefine.ACTION_CODE code,
            ref Int16 stack
        ) {
            m_actorID = actorID;
            m_code = code;
            m_stack = stack;
        }

        public PKT_HS_C_SYNC_ACTION_STACK_CHANGE(ref PKT_HS_C_SYNC_ACTION_STACK_CHANGE rv)
        {
            m_actorID = rv.m_actorID;
            m_code = rv.m_code;
            m_stack = rv.m_stack;
        }

        public PKT_HS_C_SYNC_ACTION_STACK_CHANGE(ref TalnoLia.PacketReader reader)
        {
            this = new PKT_HS_C_SYNC_ACTION_STACK_CHANGE();

			reader.Read(out m_actorID);
			{
				// The code is read as a byte and cast back, and Serialize narrows it to a byte, so
				// only codes from 0 to 255 come back unchanged.
				Byte o;
				reader.Read(out o);
				m_code = (TypeDefine.ACTION_CODE)o;
			}
			reader.Read(out m_stack);
        }

        public PKT_HS_C_SYNC_ACTION_STACK_CHANGE(ref TalnoLia.ContentReader reader)
        {
            this = new PKT_HS_C_SYNC_ACTION_STACK_CHANGE();

			reader.Read(out m_actorID);
			{
				Byte o;
				reader.Read(out o);
				m_code = (TypeDefine.ACTION_CODE)o;
			}
			reader.Read(out m_stack);
        }

        public void Serialize(ref TalnoLia.PacketWriter writer)
        {
			writer.Write(m_actorID);
			{
				Byte o = (Byte)m_code;
				writer.Write(o);
			}
			writer.Write(m_stack);
        }

        public void Serialize(ref TalnoLia.ContentWriter writer)
        {
			writer.Write(m_actorID);
			{
				Byte o = (Byte)m_code;
				writer.Write(o);
			}
			writer.Write(m_stack);
        }
    }
}
