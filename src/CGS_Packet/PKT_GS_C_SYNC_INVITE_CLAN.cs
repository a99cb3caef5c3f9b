/*
 * Wraps a single ClanInviteInfo and hands both reading and writing to that value's own Deserialize
 * and Serialize, so for each of the two reader/writer pairs the packet's layout is exactly the
 * info's layout.
 */
using TalnoLia;
using TypeDefine;

namespace CGS_Packet
{
    public struct PKT_GS_C_SYNC_INVITE_CLAN : IPKT
    {
        public ClanInviteInfo m_info;


        public PKT_GS_C_SYNC_INVITE_CLAN(
            ref ClanInviteInfo info)
        {
            m_info = info;
            
        }

        public PKT_GS_C_SYNC_INVITE_CLAN(ref PKT_GS_C_SYNC_INVITE_CLAN rv)
        {
            
            m_info = rv.m_info;
            
        }

        public PKT_GS_C_SYNC_INVITE_CLAN(ref PacketReader reader)
        {
            // The reset gives m_info its default value before Deserialize is called on it.
            this = new PKT_GS_C_SYNC_INVITE_CLAN();
            
            
            m_info.Deserialize(ref reader);
            
        }

        public PKT_GS_C_SYNC_INVITE_CLAN(ref ContentReader reader)
        {
            this = new PKT_GS_C_SYNC_INVITE_CLAN();
            
            
            m_info.Deserialize(ref reader);
            
        }
        
        public void Serialize(ref PacketWriter writer)
        {
            
            m_info.Serialize(ref writer);
            
        }
        
        public void Serialize(ref ContentWriter writer)
        {
            
            m_info.Serialize(ref writer);
            
        }
    }
    
    
}
