/*
 * Carries only a task id and a CGS_Result, read and written in that order for two reader/writer
 * pairs, with the result enum passed through an Int32 temporary in both directions.
 */
using System;
using TalnoLia;

namespace CGS_Packet
{
    public struct PKT_GS_C_INVITE_CLAN : IPKT
    {
        public Int32 m_taskId;
        public TypeDefine.CGS_Result m_result;


        public PKT_GS_C_INVITE_CLAN(
            ref Int32 taskId,
            ref TypeDefine.CGS_Result result)
        {
            m_taskId = taskId;
            m_result = result;
        }

        public PKT_GS_C_INVITE_CLAN(ref PKT_GS_C_INVITE_CLAN rv)
        {
            m_taskId = rv.m_taskId;
            m_result = rv.m_result;
        }

        public PKT_GS_C_INVITE_CLAN(ref PacketReader reader)
        {
            // Resetting to the default gives every field a value first, which a struct constructor
            // needs before its fields are used.
            this = new PKT_GS_C_INVITE_CLAN();

            reader.Read(out m_taskId);
            Int32 m_resultTemp;
            reader.Read(out m_resultTemp); m_result = (TypeDefine.CGS_Result)m_resultTemp;            
        }

        public PKT_GS_C_INVITE_CLAN(ref ContentReader reader)
        {
            this = new PKT_GS_C_INVITE_CLAN();

            reader.Read(out m_taskId);
            Int32 m_resultTemp;
            reader.Read(out m_resultTemp); m_result = (TypeDefine.CGS_Result)m_resultTemp;            
        }
        
        public void Serialize(ref PacketWriter writer)
        {
            writer.Write(m_taskId);
            // The cast to Int32 selects the Int32 overload of Write, matching the Int32 that the
            // readers cast back to CGS_Result.
            Int32 m_resultTemp = (Int32)m_result;            
            writer.Write(m_resultTemp);
        }
        
        public void Serialize(ref ContentWriter writer)
        {
            writer.Write(m_taskId);
            Int32 m_resultTemp = (Int32)m_result;            
            writer.Write(m_resultTemp);
        }
    }
    
    
}
