/*
 * Carries a CHAT_TYPE, a sender name and a message, encoded in that order for two reader/writer
 * pairs. The chat type travels as a single Byte rather than an Int32, so both sides cast through a
 * Byte temporary.
 */
using System;
using TalnoLia;
using TypeDefine;

namespace CGS_Packet
{
    public struct PKT_GS_C_SYNC_CHAT : IPKT
    {
        public TypeDefine.CHAT_TYPE m_type;
        public String m_senderName;
        public String m_chatMessage;


        public PKT_GS_C_SYNC_CHAT(
            ref TypeDefine.CHAT_TYPE type,
            ref String senderName,
            ref String chatMessage)
        {
            m_type = type;
            m_senderName = senderName;
            m_chatMessage = chatMessage;
        }

        public PKT_GS_C_SYNC_CHAT(ref PKT_GS_C_SYNC_CHAT rv)
        {
            m_type = rv.m_type;
            m_senderName = rv.m_senderName;
            m_chatMessage = rv.m_chatMessage;
        }

        public PKT_GS_C_SYNC_CHAT(ref PacketReader reader)
        {
            this = new PKT_GS_C_SYNC_CHAT();

            Byte m_typeTemp;
            
            // The byte is cast to CHAT_TYPE without a range check, so a byte that matches no named
            // member still produces a value.
            reader.Read(out m_typeTemp); m_type = (TypeDefine.CHAT_TYPE)m_typeTemp;            
            reader.Read(out m_senderName);
            reader.Read(out m_chatMessage);
        }

        public PKT_GS_C_SYNC_CHAT(ref ContentReader reader)
        {
            this = new PKT_GS_C_SYNC_CHAT();

            Byte m_typeTemp;
            
            reader.Read(out m_typeTemp); m_type = (TypeDefine.CHAT_TYPE)m_typeTemp;            
            reader.Read(out m_senderName);
            reader.Read(out m_chatMessage);
        }
        
        public void Serialize(ref PacketWriter writer)
        {
            // If CHAT_TYPE's underlying type is wider than Byte, an unchecked cast keeps only the
            // low 8 bits, so only values 0 to 255 survive a round trip unchanged; for example 258
            // would arrive as 2.
            Byte m_typeTemp = (byte)m_type;            
            writer.Write(m_typeTemp);
            writer.Write(m_senderName);
            writer.Write(m_chatMessage);
        }
        
        public void Serialize(ref ContentWriter writer)
        {
            Byte m_typeTemp = (byte)m_type;            
            writer.Write(m_typeTemp);
            writer.Write(m_senderName);
            writer.Write(m_chatMessage);
        }
    }
    
    
}
