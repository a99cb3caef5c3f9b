/*
 * Holds a single 16-bit season id and reads or writes it as the whole payload for two
 * reader/writer pairs, with the same one-field layout in each direction.
 */
using System;
using TalnoLia;
using TypeDefine;

namespace CGS_Packet
{
    public struct PKT_GS_C_NEW_SEASON : IPKT
    {
        
        public Int16 m_seasonID;


        public PKT_GS_C_NEW_SEASON(
            ref Int16 seasonID)
        {
            m_seasonID = seasonID;
            
        }

        /// <summary>
        /// A field-by-field copy; with one value-type field it duplicates the struct fully.
        /// </summary>
        public PKT_GS_C_NEW_SEASON(ref PKT_GS_C_NEW_SEASON rv)
        {
            
            m_seasonID = rv.m_seasonID;
            
        }

        public PKT_GS_C_NEW_SEASON(ref PacketReader reader)
        {
            this = new PKT_GS_C_NEW_SEASON();
            
            
            reader.Read(out m_seasonID);
            
        }

        public PKT_GS_C_NEW_SEASON(ref ContentReader reader)
        {
            this = new PKT_GS_C_NEW_SEASON();
            
            
            reader.Read(out m_seasonID);
            
        }
        
        public void Serialize(ref PacketWriter writer)
        {
            
            // Written as an Int16, so the readers must read the same type at this position.
            writer.Write(m_seasonID);
            
        }
        
        public void Serialize(ref ContentWriter writer)
        {
            
            writer.Write(m_seasonID);
            
        }
    }
    
    
}
