/*
 * Carries a task id, a CGS_Result and a 16-bit profile icon value, and converts them to and from
 * two reader/writer pairs. Each reader constructor reads the fields in the order the matching
 * Serialize writes them: task id, result, icon. The result enum travels as an Int32, so reading
 * and writing both cast through a temporary.
 */
using System;
using TalnoLia;

namespace CGS_Packet
{
    public struct PKT_GS_C_CHANGE_PROFILE_ICON : IPKT
    {
        public Int32 m_taskId;
        public TypeDefine.CGS_Result m_result;
        public System.Int16 m_profileIcon;


        /// <summary>
        /// The ref parameters are only read and copied into fields; the caller's variables are not
        /// changed.
        /// </summary>
        public PKT_GS_C_CHANGE_PROFILE_ICON(
            ref Int32 taskId,
            ref TypeDefine.CGS_Result result,
            ref System.Int16 profileIcon)
        {
            m_taskId = taskId;
            m_result = result;
            m_profileIcon = profileIcon;
        }

        public PKT_GS_C_CHANGE_PROFILE_ICON(ref PKT_GS_C_CHANGE_PROFILE_ICON rv)
        {
            m_taskId = rv.m_taskId;
            m_result = rv.m_result;
            m_profileIcon = rv.m_profileIcon;
        }

        public PKT_GS_C_CHANGE_PROFILE_ICON(ref PacketReader reader)
        {
            this = new PKT_GS_C_CHANGE_PROFILE_ICON();

            reader.Read(out m_taskId);
            Int32 m_resultTemp;
            // The Int32 is cast to CGS_Result without a range check, so a number that matches no
            // named result still becomes a value.
            reader.Read(out m_resultTemp); m_result = (TypeDefine.CGS_Result)m_resultTemp;            
            reader.Read(out m_profileIcon);
        }

        public PKT_GS_C_CHANGE_PROFILE_ICON(ref ContentReader reader)
        {
            this = new PKT_GS_C_CHANGE_PROFILE_ICON();

            reader.Read(out m_taskId);
            Int32 m_resultTemp;
            reader.Read(out m_resultTemp); m_result = (TypeDefine.CGS_Result)m_resultTemp;            
            reader.Read(out m_profileIcon);
        }
        
        public void Serialize(ref PacketWriter writer)
        {
            writer.Write(m_taskId);
            Int32 m_resultTemp = (Int32)m_result;            
            writer.Write(m_resultTemp);
            writer.Write(m_profileIcon);
        }
        
        public void Serialize(ref ContentWriter writer)
        {
            writer.Write(m_taskId);
            Int32 m_resultTemp = (Int32)m_result;            
            writer.Write(m_resultTemp);
            writer.Write(m_profileIcon);
        }
    }
    
    
}
