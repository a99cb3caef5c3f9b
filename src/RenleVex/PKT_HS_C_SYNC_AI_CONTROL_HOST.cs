/*
 * Wraps a single UInt16 actor ID and reads or writes it as the whole payload through either the
 * Packet or the Content reader and writer types.
 */
using System;


namespace RenleVex
{
    public struct PKT_HS_C_SYNC_AI_CONTROL_HOST : TalnoLia.IPKT
    {
        public UInt16 m_actorID;

        /// <summary>
        /// Copies the value; ref only requires the caller to pass a variable.
        /// </summary>
        public PKT_HS_C_SYNC_AI_CONTROL_HOST(ref UInt16 actorID) {
            m_actorID = actorID;
        }

        public PKT_HS_C_SYNC_AI_CONTROL_HOST(ref PKT_HS_C_SYNC_AI_CONTROL_HOST rv)
        {
            m_actorID = rv.m_actorID;
        }

        public PKT_HS_C_SYNC_AI_CONTROL_HOST(ref TalnoLia.PacketReader reader)
        {
            // Defaulting the struct first lets the field be filled through the out read below.
            this = new PKT_HS_C_SYNC_AI_CONTROL_HOST();

			reader.Read(out m_actorID);
        }

        public PKT_HS_C_SYNC_AI_CONTROL_HOST(ref TalnoLia.ContentReader reader)
        {
            this = new PKT_HS_C_SYNC_AI_CONTROL_HOST();

			reader.Read(out m_actorID);
        }

        public void Serialize(ref TalnoLia.PacketWriter writer)
        {
			writer.Write(m_actorID);
        }

        public void Serialize(ref TalnoLia.ContentWriter writer)
        {
			writer.Write(m_actorID);
        }
    }
}
