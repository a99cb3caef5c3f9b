/*
 * Carries an object ID, a spawn flag and a signed 32-bit remaining time, read and written in that
 * order through either the Packet or the Content reader and writer types. Each constructor that
 * takes a reader must consume the fields in the same order its matching Serialize emits them.
 */
using System;


namespace RenleVex
{
    public struct PKT_HS_C_MAP_OBJECT_STATE_CHANGE : TalnoLia.IPKT
    {
        public UInt16 m_objectID;
        public bool m_isSpawn;
        public Int32 m_leftTime;

        public PKT_HS_C_MAP_OBJECT_STATE_CHANGE(ref UInt16 objectID,
            ref bool isSpawn,
            ref Int32 leftTime
        ) {
            m_objectID = objectID;
            m_isSpawn = isSpawn;
            m_leftTime = leftTime;
        }

        public PKT_HS_C_MAP_OBJECT_STATE_CHANGE(ref PKT_HS_C_MAP_OBJECT_STATE_CHANGE rv)
        {
            m_objectID = rv.m_objectID;
            m_isSpawn = rv.m_isSpawn;
            m_leftTime = rv.m_leftTime;
        }

        public PKT_HS_C_MAP_OBJECT_STATE_CHANGE(ref TalnoLia.PacketReader reader)
        {
            // Defaulting all fields first lets the out reads below assign them one at a time
            // inside the struct constructor.
            this = new PKT_HS_C_MAP_OBJECT_STATE_CHANGE();

			reader.Read(out m_objectID);
			reader.Read(out m_isSpawn);
			reader.Read(out m_leftTime);
        }

        public PKT_HS_C_MAP_OBJECT_STATE_CHANGE(ref TalnoLia.ContentReader reader)
        {
            this = new PKT_HS_C_MAP_OBJECT_STATE_CHANGE();

			reader.Read(out m_objectID);
			reader.Read(out m_isSpawn);
			reader.Read(out m_leftTime);
        }

        public void Serialize(ref TalnoLia.PacketWriter writer)
        {
			writer.Write(m_objectID);
			writer.Write(m_isSpawn);
			writer.Write(m_leftTime);
        }

        public void Serialize(ref TalnoLia.ContentWriter writer)
        {
			writer.Write(m_objectID);
			writer.Write(m_isSpawn);
			writer.Write(m_leftTime);
        }
    }
}
