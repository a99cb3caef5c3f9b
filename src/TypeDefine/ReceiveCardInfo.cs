/*
 * Carries a player id, an item code and a count. Both serializers write the id, the item code as a
 * 32-bit int and the count; both deserializers read them back in that order and cast the int back
 * to ITEM_CODE.
 */
using System;
using TalnoLia;

namespace TypeDefine
{
    [System.Serializable]
    public struct ReceiveCardInfo
    {
        public long m_playerID;
        public ITEM_CODE m_itemCode;
        /// <summary>
        /// Sent as a plain int; nothing here rejects zero or negative counts.
        /// </summary>
        public int m_count;

        public ReceiveCardInfo(long playerID, ITEM_CODE itemCode, int count)
        {
            m_playerID = playerID;
            m_itemCode = itemCode;
            m_count = count;
        }

        #region ISerializable implementation

        public void Serialize(ref PacketWriter writer)
        {
            writer.Write(m_playerID);
            // Sent as an int. The cast back on read does not check that the value is a defined
            // ITEM_CODE.
            int code = (int)m_itemCode;
            writer.Write(code);
            writer.Write(m_count);
        }

        public void Serialize(ref ContentWriter writer)
        {
            writer.Write(m_playerID);
            int code = (int)m_itemCode;
            writer.Write(code);
            writer.Write(m_count);
        }

        public void Deserialize(ref PacketReader reader)
        {
            reader.Read(out m_playerID);
            int itemCode;
            reader.Read(out itemCode);
            m_itemCode = (ITEM_CODE)itemCode;
            reader.Read(out m_count);
        }

        public void Deserialize(ref ContentReader reader)
        {
            reader.Read(out m_playerID);
            int itemCode;
            reader.Read(out itemCode);
            m_itemCode = (ITEM_CODE)itemCode;
            reader.Read(out m_count);
        }

        #endregion
    }
}
