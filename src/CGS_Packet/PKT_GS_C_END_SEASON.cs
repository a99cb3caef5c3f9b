/*
 * Holds one 16-bit season id and moves it through two reader/writer pairs; the whole payload is
 * that single Int16, written and read at the same position by each Serialize and reader
 * constructor.
 */
using System;
using TalnoLia;
using TypeDefine;

namespace CGS_Packet
{
    public struct PKT_GS_C_END_SEASON : IPKT
    {
        
        public Int16 m_seasonID;


        public PKT_GS_C_END_SEASON(
            ref Int16 seasonID)
        {
            m_seasonID = seasonID;
            
        }

        public PKT_GS_C_END_SEASON(ref PKT_GS_C_END_SEASON rv)
        {
            
            m_seasonID = rv.m_seasonID;
            
        }

        public PKT_GS_C_END_SEASON(ref PacketReader reader)
        {
            // Assigning a default instance gives every field a value before any field is passed to
            // Read, as struct constructor rules require.
            this = new PKT_GS_C_END_SEASON();
            
            
            reader.Read(out m_seasonID);
            
        }

        public PKT_GS_C_END_SEASON(ref ContentReader reader)
        {
            this = new PKT_GS_C_END_SEASON();
            
            
            reader.Read(out m_seasonID);
            
        }
        
        public void Serialize(ref PacketWriter writer)
        {
            
            writer.Write(m_seasonID);
            
        }
        
        public void Serialize(ref ContentWriter writer)
        {
            
            writer.Write(m_seasonID);
            
        }
    }
    
    
}
