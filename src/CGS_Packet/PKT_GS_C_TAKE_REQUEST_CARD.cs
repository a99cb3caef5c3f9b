/*
 * Carries a request id, an optional list of ReceiveCardInfo and an InventoryItem, with one layout
 * shared by two reader/writer pairs. The order is the Int64 request id, a one-byte list flag, then
 * a count and elements only if the flag is 0, and finally the item's own encoding. Flag 0 means a
 * list follows and 1 means null, so an empty list and no list are encoded differently. The item
 * comes after the list, so a misread count would also throw off the item.
 */
using System;
using System.Collections.Generic;
using TalnoLia;
using TypeDefine;

namespace CGS_Packet
{
    public struct PKT_GS_C_TAKE_REQUEST_CARD : IPKT
    {
        public Int64 m_requestID;
        public List<ReceiveCardInfo> m_receiveList;
        public InventoryItem m_item;


        public PKT_GS_C_TAKE_REQUEST_CARD(
            ref Int64 requestID,
            List<ReceiveCardInfo> receiveList,
            ref InventoryItem item)
        {
            m_requestID = requestID;
            m_receiveList = receiveList;
            m_item = item;
        }

        public PKT_GS_C_TAKE_REQUEST_CARD(ref PKT_GS_C_TAKE_REQUEST_CARD rv)
        {
            m_requestID = rv.m_requestID;
            // Copies the list reference, so both structs share the same List.
            m_receiveList = rv.m_receiveList;
            m_item = rv.m_item;
        }

        public PKT_GS_C_TAKE_REQUEST_CARD(ref PacketReader reader)
        {
            this = new PKT_GS_C_TAKE_REQUEST_CARD();

            reader.Read(out m_requestID);
            
            Byte m_receiveListValid;
            reader.Read(out m_receiveListValid);
            // Any flag value other than 0 leaves the list null and skips the count.
            if (m_receiveListValid == 0)
            {
                m_receiveList = new List<ReceiveCardInfo>();

                int Count = 0;
                reader.Read(out Count);
                // With a count of 2 the loop reads two elements; a count of 0 or less yields an
                // empty list instead.
                for(int i=0; i < Count; i++)
                {                    
                    ReceiveCardInfo Element;                    
                    Element = new ReceiveCardInfo();                    Element.Deserialize(ref reader);
                    m_receiveList.Add(Element);
                }
            }
            else
            {
                m_receiveList = null;
            }
        
            // Read after the list in both branches, so the item starts right after the last
            // element, or right after the flag byte when the list is null.
            m_item.Deserialize(ref reader);
            
        }

        public PKT_GS_C_TAKE_REQUEST_CARD(ref ContentReader reader)
        {
            this = new PKT_GS_C_TAKE_REQUEST_CARD();

            reader.Read(out m_requestID);
            
            Byte m_receiveListValid;
            reader.Read(out m_receiveListValid);
            if (m_receiveListValid == 0)
            {
                m_receiveList = new List<ReceiveCardInfo>();

                int Count = 0;
                reader.Read(out Count);
                for(int i=0; i < Count; i++)
                {                    
                    ReceiveCardInfo Element;                    
                    Element = new ReceiveCardInfo();                    Element.Deserialize(ref reader);
                    m_receiveList.Add(Element);
                }
            }
            else
            {
                m_receiveList = null;
            }
        
            m_item.Deserialize(ref reader);
            
        }
        
        public void Serialize(ref PacketWriter writer)
        {
            writer.Write(m_requestID);
            if (m_receiveList != null)
            {
                byte m_receiveListValid = 0;
                writer.Write(m_receiveListValid);

                // Two received cards write flag 0, count 2, both elements, and then the item.
                int Count = m_receiveList.Count;
                writer.Write(Count);
                for(int i=0; i < Count; i++)
                {                    m_receiveList[i].Serialize(ref writer);
                }
            }
            else
            {
                // No count is written for a null list, matching the reader, which reads no count
                // after a nonzero flag.
                Byte m_receiveListValid = 1;
                writer.Write(m_receiveListValid);
            }
            m_item.Serialize(ref writer);
            
        }
        
        public void Serialize(ref ContentWriter writer)
        {
            writer.Write(m_requestID);
            if (m_receiveList != null)
            {
                byte m_receiveListValid = 0;
                writer.Write(m_receiveListValid);

                int Count = m_receiveList.Count;
                writer.Write(Count);
                for(int i=0; i < Count; i++)
                {                    m_receiveList[i].Serialize(ref writer);
                }
            }
            else
            {
                Byte m_receiveListValid = 1;
                writer.Write(m_receiveListValid);
            }
            m_item.Serialize(ref writer);
            
        }
    }
    
    
}
