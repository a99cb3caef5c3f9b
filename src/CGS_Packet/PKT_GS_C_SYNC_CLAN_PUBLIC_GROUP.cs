/*
 * Carries a SYNC_PUBLIC_GROUP value, a 64-bit master id and a member count, encoded in that order
 * for two reader/writer pairs. The enum goes out as one Byte and the count is itself a Byte, so
 * the count is limited to 0 through 255.
 */
using System;
using TalnoLia;

namespace CGS_Packet
{
    public struct PKT_GS_C_SYNC_CLAN_PUBLIC_GROUP : IPKT
    {
        public TypeDefine.SYNC_PUBLIC_GROUP m_type;
        public long m_masterID;
        /// <summary>
        /// A Byte, so a caller holding a larger count must narrow it before building this packet.
        /// </summary>
        public Byte m_groupMemberCount;


        public PKT_GS_C_SYNC_CLAN_PUBLIC_GROUP(
            ref TypeDefine.SYNC_PUBLIC_GROUP type,
            ref long masterID,
            ref Byte groupMemberCount)
        {
            m_type = type;
            m_masterID = masterID;
            m_groupMemberCount = groupMemberCount;
        }

        public PKT_GS_C_SYNC_CLAN_PUBLIC_GROUP(ref PKT_GS_C_SYNC_CLAN_PUBLIC_GROUP rv)
        {
            m_type = rv.m_type;
            m_masterID = rv.m_masterID;
            m_groupMemberCount = rv.m_groupMemberCount;
        }

        public PKT_GS_C_SYNC_CLAN_PUBLIC_GROUP(ref PacketReader reader)
        {
            this = new PKT_GS_C_SYNC_CLAN_PUBLIC_GROUP();

            Byte m_typeTemp;
            
            // The byte is cast straight to SYNC_PUBLIC_GROUP without a range check.
            reader.Read(out m_typeTemp); m_type = (TypeDefine.SYNC_PUBLIC_GROUP)m_typeTemp;            
            reader.Read(out m_masterID);
            reader.Read(out m_groupMemberCount);
        }

        public PKT_GS_C_SYNC_CLAN_PUBLIC_GROUP(ref ContentReader reader)
        {
            this = new PKT_GS_C_SYNC_CLAN_PUBLIC_GROUP();

            Byte m_typeTemp;
            
            reader.Read(out m_typeTemp); m_type = (TypeDefine.SYNC_PUBLIC_GROUP)m_typeTemp;            
            reader.Read(out m_masterID);
            reader.Read(out m_groupMemberCount);
        }
        
        public void Serialize(ref PacketWriter writer)
        {
            // In an unchecked context this keeps only the low 8 bits; if the enum is wider than
            // Byte, values above 255 would not read back the same.
            Byte m_typeTemp = (Byte)m_type;            
            writer.Write(m_typeTemp);
            writer.Write(m_masterID);
            writer.Write(m_groupMemberCount);
        }
        
        public void Serialize(ref ContentWriter writer)
        {
            Byte m_typeTemp = (Byte)m_type;            
            writer.Write(m_typeTemp);
            writer.Write(m_masterID);
            writer.Write(m_groupMemberCount);
        }
    }
    
    
}
