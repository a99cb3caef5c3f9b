/*
 * A packet struct with no fields: both reader constructors only reset it to its default, and both
 * Serialize overloads write nothing, so its encoded form is empty in either reader/writer pair.
 */
using TalnoLia;
using TypeDefine;

namespace CGS_Packet
{
    public struct PKT_GS_C_BE_DEPORTED_CLAN : IPKT
    {
        
        


        public PKT_GS_C_BE_DEPORTED_CLAN(ref PacketReader reader)
        {
            this = new PKT_GS_C_BE_DEPORTED_CLAN();
            
            
        }

        public PKT_GS_C_BE_DEPORTED_CLAN(ref ContentReader reader)
        {
            this = new PKT_GS_C_BE_DEPORTED_CLAN();
            
            
        }
        
        public void Serialize(ref PacketWriter writer)
        {
            
            
        }
        
        public void Serialize(ref ContentWriter writer)
        {
            
            
        }
    }
    
    
}
