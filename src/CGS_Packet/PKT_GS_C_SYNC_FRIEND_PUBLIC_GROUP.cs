/*
 * Encodes a SYNC_PUBLIC_GROUP value, a 64-bit master id and a one-byte member count for two
 * reader/writer pairs, with the same field order in every reader constructor and Serialize method.
 * Its layout matches the clan public group packet field for field: Byte type, Int64 master id,
 * Byte count.
 */
using System;
using TalnoLia;

namespace CGS_Packet
{
    public struct PKT_GS_C_SYNC_FRIEND_PUBLIC_GROUP : IPKT
    {
        public TypeDefine.SYNC_PUBLIC_GROUP m_type;
        public long m_masterID;
        public Byte m_groupMemberCount;


        public PKT_GS_C_SYNC_FRIEND_PUBLIC_GROUP(
            ref TypeDefine.SYNC_PUBLIC_GROUP type,
            ref long masterID,
            ref Byte groupMemberCount)
        {
            m_type = type;
            m_masterID = masterID;
            m_groupMemberCount = groupMemberCount;
        }

        public PKT_GS_C_SYNC_FRIEND_PUBLIC_GROUP(ref PKT_GS_C_SYNC_FRIEND_PUBLIC_GROUP rv)
        {
            m_type = rv.m_type;
            m_masterID = rv.m_masterID;
            // A plain field copy; all three fields are value types, so the copy is independent of
            // the source.
            m_groupMemberCount = rv.m_groupMemberCount;
        }

        public PKT_GS_C_SYNC_FRIEND_PUBLIC_GROUP(ref PacketReader reader)
        {
            this = new PKT_GS_C_SYNC_FRIEND_PUBLIC_GROUP();

            Byte m_typeTemp;
            
            // The type is one Byte and must be read before the master id to stay aligned with
            // Serialize.
            reader.Read(out m_typeTemp); m_type = (TypeDefine.SYNC_PUBLIC_GROUP)m_typeTemp;            
            reader.Read(out m_masterID);
            reader.Read(out m_groupMemberCount);
        }

        public PKT_GS_C_SYNC_FRIEND_PUBLIC_GROUP(ref ContentReader reader)
        {
            this = new PKT_GS_C_SYNC_FRIEND_PUBLIC_GROUP();

            Byte m_typeTemp;
            
            reader.Read(out m_typeTemp); m_type = (TypeDefine.SYNC_PUBLIC_GROUP)m_typeTemp;            
            reader.Read(out m_masterID);
            reader.Read(out m_groupMemberCount);
        }
        
        public void Serialize(ref PacketWriter writer)
        {
            // Narrowing to Byte matches the readers' one-byte read for this field.
            Byte m_typeTemp = (byte)m_type;            
            writer.Write(m_typeTemp);
            writer.Write(m_masterID);
            writer.Write(m_groupMemberCount);
        }
        
        public void Serialize(ref ContentWriter writer)
        {
            Byte m_typeTemp = (byte)m_type;            
            writer.Write(m_typeTemp);
            writer.Write(m_masterID);
            writer.Write(m_groupMemberCount);
        }
    }
    
    
}
