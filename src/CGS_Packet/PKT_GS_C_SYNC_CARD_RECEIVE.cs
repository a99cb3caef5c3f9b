/*
 * Carries a request id, a player id, a donating player's id and name, an ITEM_CODE, a donation
 * count and a close flag, and encodes them the same way for two reader/writer pairs. The order is
 * the three Int64 ids, the name string, the item code as Int32, the count, then the Boolean, and
 * each reader constructor reads exactly that sequence. The item code is an enum and is converted
 * through an Int32 temporary on both sides.
 */
using System;
using TalnoLia;
using TypeDefine;

namespace CGS_Packet
{
    public struct PKT_GS_C_SYNC_CARD_RECEIVE : IPKT
    {
        public Int64 m_requestID;
        public Int64 m_playerID;
        public Int64 m_donationPlayerID;
        public String m_donationPlayerName;
        public TypeDefine.ITEM_CODE m_itemID;
        public Int32 m_donationCount;
        public Boolean m_close;


        public PKT_GS_C_SYNC_CARD_RECEIVE(
            ref Int64 requestID,
            ref Int64 playerID,
            ref Int64 donationPlayerID,
            ref String donationPlayerName,
            ref TypeDefine.ITEM_CODE itemID,
            ref Int32 donationCount,
            ref Boolean close)
        {
            m_requestID = requestID;
            m_playerID = playerID;
            m_donationPlayerID = donationPlayerID;
            m_donationPlayerName = donationPlayerName;
            m_itemID = itemID;
            m_donationCount = donationCount;
            m_close = close;
        }

        public PKT_GS_C_SYNC_CARD_RECEIVE(ref PKT_GS_C_SYNC_CARD_RECEIVE rv)
        {
            m_requestID = rv.m_requestID;
            m_playerID = rv.m_playerID;
            m_donationPlayerID = rv.m_donationPlayerID;
            // Strings are immutable, so the shared name reference cannot be changed through either
            // copy.
            m_donationPlayerName = rv.m_donationPlayerName;
            m_itemID = rv.m_itemID;
            m_donationCount = rv.m_donationCount;
            m_close = rv.m_close;
        }

        public PKT_GS_C_SYNC_CARD_RECEIVE(ref PacketReader reader)
        {
            this = new PKT_GS_C_SYNC_CARD_RECEIVE();

            reader.Read(out m_requestID);
            reader.Read(out m_playerID);
            reader.Read(out m_donationPlayerID);
            // The name sits between the three ids and the item code, so any change to its position
            // must be made in both Serialize methods as well.
            reader.Read(out m_donationPlayerName);
            Int32 m_itemIDTemp;
            // The Int32 is cast to ITEM_CODE with no range check, so unknown codes pass through as
            // unnamed enum values.
            reader.Read(out m_itemIDTemp); m_itemID = (TypeDefine.ITEM_CODE)m_itemIDTemp;            
            reader.Read(out m_donationCount);
            reader.Read(out m_close);
        }

        public PKT_GS_C_SYNC_CARD_RECEIVE(ref ContentReader reader)
        {
            this = new PKT_GS_C_SYNC_CARD_RECEIVE();

            reader.Read(out m_requestID);
            reader.Read(out m_playerID);
            reader.Read(out m_donationPlayerID);
            reader.Read(out m_donationPlayerName);
            Int32 m_itemIDTemp;
            reader.Read(out m_itemIDTemp); m_itemID = (TypeDefine.ITEM_CODE)m_itemIDTemp;            
            reader.Read(out m_donationCount);
            reader.Read(out m_close);
        }
        
        public void Serialize(ref PacketWriter writer)
        {
            writer.Write(m_requestID);
            writer.Write(m_playerID);
            writer.Write(m_donationPlayerID);
            writer.Write(m_donationPlayerName);
            // Casting to Int32 picks the Int32 Write overload, matching the readers' Int32 read
            // for this field.
            Int32 m_itemIDTemp = (Int32)m_itemID;            
            writer.Write(m_itemIDTemp);
            writer.Write(m_donationCount);
            // The Boolean comes last; readers take it right after the count.
            writer.Write(m_close);
        }
        
        public void Serialize(ref ContentWriter writer)
        {
            writer.Write(m_requestID);
            writer.Write(m_playerID);
            writer.Write(m_donationPlayerID);
            writer.Write(m_donationPlayerName);
            Int32 m_itemIDTemp = (Int32)m_itemID;            
            writer.Write(m_itemIDTemp);
            writer.Write(m_donationCount);
            writer.Write(m_close);
        }
    }
    
    
}
