/*
 * Carries a task id, a CGS_Result, a 64-bit clan id and an optional list of ClanMemberInfo for two
 * reader/writer pairs with one shared layout. Fields go in the order task id, result as Int32,
 * clan id, a one-byte flag, then a count and the elements only when the flag is 0. The flag uses 0
 * for a present list and 1 for null, which keeps an empty list apart from a missing one. Each
 * reader constructor mirrors its Serialize step for step, since values are recovered only by
 * position.
 */
using System;
using System.Collections.Generic;
using TalnoLia;
using TypeDefine;

namespace CGS_Packet
{
    public struct PKT_GS_C_GET_TARGET_CLAN_MEMBER : IPKT
    {
        public Int32 m_taskId;
        public TypeDefine.CGS_Result m_result;
        public Int64 m_clanID;
        /// <summary>
        /// Null is allowed and is sent as flag 1 with no count.
        /// </summary>
        public List<ClanMemberInfo> m_memberList;

        
        public PKT_GS_C_GET_TARGET_CLAN_MEMBER(
            ref Int32 taskId,
            ref TypeDefine.CGS_Result result,
            ref Int64 clanID,
            List<ClanMemberInfo> memberList)
        {
            m_taskId = taskId;
            m_result = result;
            m_clanID = clanID;
            m_memberList = memberList;
        }

        public PKT_GS_C_GET_TARGET_CLAN_MEMBER(ref PKT_GS_C_GET_TARGET_CLAN_MEMBER rv)
        {
            m_taskId = rv.m_taskId;
            m_result = rv.m_result;
            m_clanID = rv.m_clanID;
            // Shares the source's List object rather than copying its elements.
            m_memberList = rv.m_memberList;
        }

        public PKT_GS_C_GET_TARGET_CLAN_MEMBER(ref PacketReader reader)
        {
            this = new PKT_GS_C_GET_TARGET_CLAN_MEMBER();

            reader.Read(out m_taskId);
            Int32 m_resultTemp;
            reader.Read(out m_resultTemp); m_result = (TypeDefine.CGS_Result)m_resultTemp;
            
            // The clan id sits between the result and the list flag; moving it on one side only
            // would misalign every later value.
            reader.Read(out m_clanID);            
            Byte m_memberListValid;
            reader.Read(out m_memberListValid);
            // Only 0 means a list follows; any other byte gives null.
            if (m_memberListValid == 0)
            {
                m_memberList = new List<ClanMemberInfo>();

                int Count = 0;
                reader.Read(out Count);
                // The count comes straight from the input; a value of 0 or below produces an empty
                // list, since the loop body never runs.
                for(int i=0; i < Count; i++)
                {                    
                    ClanMemberInfo Element;                    
                    // Each element reads its own fields from the same reader, advancing it to
                    // where the next element begins.
                    Element = new ClanMemberInfo();                    Element.Deserialize(ref reader);
                    m_memberList.Add(Element);
                }
            }
            else
            {
                m_memberList = null;
            }
        
        }

        public PKT_GS_C_GET_TARGET_CLAN_MEMBER(ref ContentReader reader)
        {
            this = new PKT_GS_C_GET_TARGET_CLAN_MEMBER();

            reader.Read(out m_taskId);
            Int32 m_resultTemp;
            reader.Read(out m_resultTemp); m_result = (TypeDefine.CGS_Result)m_resultTemp;
            
            reader.Read(out m_clanID);            
            Byte m_memberListValid;
            reader.Read(out m_memberListValid);
            if (m_memberListValid == 0)
            {
                m_memberList = new List<ClanMemberInfo>();

                int Count = 0;
                reader.Read(out Count);
                for(int i=0; i < Count; i++)
                {                    
                    ClanMemberInfo Element;                    
                    Element = new ClanMemberInfo();                    Element.Deserialize(ref reader);
                    m_memberList.Add(Element);
                }
            }
            else
            {
                m_memberList = null;
            }
        
        }

        
        public void Serialize(ref PacketWriter writer)
        {
            writer.Write(m_taskId);
            Int32 m_resultTemp = (Int32)m_result;            
            writer.Write(m_resultTemp);
            // The null check shares a line with the clan id write, but the clan id is written
            // whether or not the list exists.
            writer.Write(m_clanID);            if (m_memberList != null)
            {
                byte m_memberListValid = 0;
                writer.Write(m_memberListValid);

                // The count is taken once before the loop; for 4 members the output is flag 0,
                // count 4, then four element encodings.
                int Count = m_memberList.Count;
                writer.Write(Count);
                for(int i=0; i < Count; i++)
                {                    m_memberList[i].Serialize(ref writer);
                }
            }
            else
            {
                Byte m_memberListValid = 1;
                writer.Write(m_memberListValid);
            }
        }
        
        public void Serialize(ref ContentWriter writer)
        {
            writer.Write(m_taskId);
            Int32 m_resultTemp = (Int32)m_result;            
            writer.Write(m_resultTemp);
            writer.Write(m_clanID);            if (m_memberList != null)
            {
                byte m_memberListValid = 0;
                writer.Write(m_memberListValid);

                int Count = m_memberList.Count;
                writer.Write(Count);
                for(int i=0; i < Count; i++)
                {                    m_memberList[i].Serialize(ref writer);
                }
            }
            else
            {
                Byte m_memberListValid = 1;
                writer.Write(m_memberListValid);
            }
        }
    }

}
