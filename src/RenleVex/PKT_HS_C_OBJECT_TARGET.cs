/*
 * Pairs an object ID with a target object ID and moves both UInt16 values through a stream, object
 * ID first, via the Packet or Content reader and writer types. The four stream methods must keep
 * that order in step.
 */
using System;


namespace RenleVex
{
    public struct PKT_HS_C_OBJECT_TARGET : TalnoLia.IPKT
    {
        public UInt16 m_objectId;
        public UInt16 m_targetObjectID;

        /// <summary>
        /// The arguments are passed by ref but only copied, so callers need assignable variables.
        /// </summary>
        public PKT_HS_C_OBJECT_TARGET(ref UInt16 objectId,
            ref UInt16 targetObjectID
        ) {
            m_objectId = objectId;
            m_targetObjectID = targetObjectID;
        }

        public PKT_HS_C_OBJECT_TARGET(ref PKT_HS_C_OBJECT_TARGET rv)
        {
            m_objectId = rv.m_objectId;
            m_targetObjectID = rv.m_targetObjectID;
        }

        public PKT_HS_C_OBJECT_TARGET(ref TalnoLia.PacketReader reader)
        {
            // Resetting first satisfies the struct rule that every field is assigned before the
            // out reads fill them.
            this = new PKT_HS_C_OBJECT_TARGET();

			reader.Read(out m_objectId);
			reader.Read(out m_targetObjectID);
        }

        public PKT_HS_C_OBJECT_TARGET(ref TalnoLia.ContentReader reader)
        {
            this = new PKT_HS_C_OBJECT_TARGET();

			reader.Read(out m_objectId);
			reader.Read(out m_targetObjectID);
        }

        public void Serialize(ref TalnoLia.PacketWriter writer)
        {
			writer.Write(m_objectId);
			writer.Write(m_targetObjectID);
        }

        public void Serialize(ref TalnoLia.ContentWriter writer)
        {
			writer.Write(m_objectId);
			writer.Write(m_targetObjectID);
        }
    }
}
