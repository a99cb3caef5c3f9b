/*
 * Carries a task id, a CGS_Result and an optional list of ClanInviteInfo, and encodes them with
 * the same layout for two reader/writer pairs. The layout is task id, result as Int32, a one-byte
 * flag, then, only when the flag is 0, an element count followed by each element's own encoding. A
 * flag of 0 means the list is present and 1 means null, so an empty list and a null list stay
 * distinct. Readers and writers must keep this exact order, since values are recovered purely by
 * position.
 */
using System;
using System.Collections.Generic;
using TalnoLia;
using TypeDefine;

namespace CGS_Packet
{
    public struct PKT_GS_C_GET_INVITE_CLAN_LIST : IPKT
    {
        public Int32 m_taskId;
        public TypeDefine.CGS_Result m_result;
        /// <summary>
        /// May be null; null is encoded by the flag, not by a zero count.
        /// </summary>
        public List<ClanInviteInfo> m_inviteList;

        
        public PKT_GS_C_GET_INVITE_CLAN_LIST(
            ref Int32 taskId,
            ref TypeDefine.CGS_Result result,
            List<ClanInviteInfo> inviteList)
        {
            m_taskId = taskId;
            m_result = result;
            m_inviteList = inviteList;
        }

        public PKT_GS_C_GET_INVITE_CLAN_LIST(ref PKT_GS_C_GET_INVITE_CLAN_LIST rv)
        {
            m_taskId = rv.m_taskId;
            m_result = rv.m_result;
            // Copies the list reference, so the copy and the source share one List and changes
            // through either are seen by both.
            m_inviteList = rv.m_inviteList;
        }

        public PKT_GS_C_GET_INVITE_CLAN_LIST(ref PacketReader reader)
        {
            this = new PKT_GS_C_GET_INVITE_CLAN_LIST();

            reader.Read(out m_taskId);
            Int32 m_resultTemp;
            reader.Read(out m_resultTemp); m_result = (TypeDefine.CGS_Result)m_resultTemp;
            
            Byte m_inviteListValid;
            reader.Read(out m_inviteListValid);
            // Any nonzero flag, not just 1, yields a null list.
            if (m_inviteListValid == 0)
            {
                m_inviteList = new List<ClanInviteInfo>();

                int Count = 0;
                reader.Read(out Count);
                // A count of 0 or a negative count runs no iterations and leaves an empty list; a
                // count of 2 reads two elements back to back.
                for(int i=0; i < Count; i++)
                {                    
                    ClanInviteInfo Element;                    
                    // Each element reads itself from the same reader, so the reader's position
                    // after one element is where the next element's data must begin.
                    Element = new ClanInviteInfo();                    Element.Deserialize(ref reader);
                    m_inviteList.Add(Element);
                }
            }
            else
            {
                m_inviteList = null;
            }
        
        }

        public PKT_GS_C_GET_INVITE_CLAN_LIST(ref ContentReader reader)
        {
            this = new PKT_GS_C_GET_INVITE_CLAN_LIST();

            reader.Read(out m_taskId);
            Int32 m_resultTemp;
            reader.Read(out m_resultTemp); m_result = (TypeDefine.CGS_Result)m_resultTemp;
            
            Byte m_inviteListValid;
            reader.Read(out m_inviteListValid);
            if (m_inviteListValid == 0)
            {
                m_inviteList = new List<ClanInviteInfo>();

                int Count = 0;
                reader.Read(out Count);
                for(int i=0; i < Count; i++)
                {                    
                    ClanInviteInfo Element;                    
                    Element = new ClanInviteInfo();                    Element.Deserialize(ref reader);
                    m_inviteList.Add(Element);
                }
            }
            else
            {
                m_inviteList = null;
            }
        
        }

        
        public void Serialize(ref PacketWriter writer)
        {
            writer.Write(m_taskId);
            Int32 m_resultTemp = (Int32)m_result;            
            writer.Write(m_resultTemp);
            if (m_inviteList != null)
            {
                // A list of 3 invites writes flag 0, count 3, then the three elements; an empty
                // list writes flag 0 and count 0.
                byte m_inviteListValid = 0;
                writer.Write(m_inviteListValid);

                int Count = m_inviteList.Count;
                writer.Write(Count);
                for(int i=0; i < Count; i++)
                {                    m_inviteList[i].Serialize(ref writer);
                }
            }
            else
            {
                // No count follows a flag of 1, matching the reader, which skips the count in that
                // branch.
                Byte m_inviteListValid = 1;
                writer.Write(m_inviteListValid);
            }
        }
        
        public void Serialize(ref ContentWriter writer)
        {
            writer.Write(m_taskId);
            Int32 m_resultTemp = (Int32)m_result;            
            writer.Write(m_resultTemp);
            if (m_inviteList != null)
            {
                byte m_inviteListValid = 0;
                writer.Write(m_inviteListValid);

                int Count = m_inviteList.Count;
                writer.Write(Count);
                for(int i=0; i < Count; i++)
                {                    m_inviteList[i].Serialize(ref writer);
                }
            }
            else
            {
                Byte m_inviteListValid = 1;
                writer.Write(m_inviteListValid);
            }
        }
    }

}
