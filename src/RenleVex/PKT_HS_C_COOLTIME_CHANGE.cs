/*
 * Carries an object ID, an action code, a rate and a remaining time, and reads or writes them in
 * one fixed order: UInt16 ID, one byte of action code, UInt16 rate, then UInt32 time. The two
 * reader constructors and the two Serialize methods repeat that order for the Packet and Content
 * stream types, so a change to one must be copied to all four.
 */
using System;


namespace RenleVex
{
    public struct PKT_HS_C_COOLTIME_CHANGE : TalnoLia.IPKT
    {
        public UInt16 m_objectID;
        public TypeDefine.ACTION_CODE m_actionCode;
        public UInt16 m_rate;
        public UInt32 m_leftTime;

        public PKT_HS_C_COOLTIME_CHANGE(ref UInt16 objectID,
            ref TypeDefine.ACTION_CODE actionCode,
            ref UInt16 rate,
            ref UInt32 leftTime
        ) {
            m_objectID = objectID;
            m_actionCode = actionCode;
            m_rate = rate;
            m_leftTime = leftTime;
        }

        public PKT_HS_C_COOLTIME_CHANGE(ref PKT_HS_C_COOLTIME_CHANGE rv)
        {
            m_objectID = rv.m_objectID;
            m_actionCode = rv.m_actionCode;
            m_rate = rv.m_rate;
            m_leftTime = rv.m_leftTime;
        }

        public PKT_HS_C_COOLTIME_CHANGE(ref TalnoLia.PacketReader reader)
        {
            // Starts from all-default fields, so each one can then be filled through an out
            // argument inside the struct constructor.
            this = new PKT_HS_C_COOLTIME_CHANGE();

			reader.Read(out m_objectID);
			{
				// The action code is narrowed to one byte here and in Serialize, so codes above
				// 255 cannot round-trip.
				Byte o;
				reader.Read(out o);
				m_actionCode = (TypeDefine.ACTION_CODE)o;
			}
			reader.Read(out m_rate);
			reader.Read(out m_leftTime);
        }

        public PKT_HS_C_COOLTIME_CHANGE(ref TalnoLia.ContentReader reader)
        {
            this = new PKT_HS_C_COOLTIME_CHANGE();

			reader.Read(out m_objectID);
			{
				Byte o;
				reader.Read(out o);
				m_actionCode = (TypeDefine.ACTION_CODE)o;
			}
			reader.Read(out m_rate);
			reader.Read(out m_leftTime);
        }

        public void Serialize(ref TalnoLia.PacketWriter writer)
        {
			writer.Write(m_objectID);
			{
				Byte o = (Byte)m_actionCode;
				writer.Write(o);
			}
			writer.Write(m_rate);
			writer.Write(m_leftTime);
        }

        public void Serialize(ref TalnoLia.ContentWriter writer)
        {
			writer.Write(m_objectID);
			{
				Byte o = (Byte)m_actionCode;
				writer.Write(o);
			}
			writer.Write(m_rate);
			writer.Write(m_leftTime);
        }
    }
}
