/*
 * Tracks one card request: its own id, the requesting player, the card's item code, a received
 * count, a requested count and an expiry time. Both serializers write the two ids, the item code
 * as an int, the two counts and the expiry, in that order. Both deserializers read them back the
 * same way, casting the int back to ITEM_CODE.
 */
using System;
using TalnoLia;

namespace TypeDefine
{
    /// <summary>
    /// 수집하는 카드에 대한 정보
    /// </summary>
    [System.Serializable]
    public struct RequestingCardInfo
    {
        /// <summary>
        /// The request id and player id are both longs written back to back. Swapping their order
        /// in only one method would not fail but would exchange the values.
        /// </summary>
        public long m_requestID;
        public long m_playerID;
        public ITEM_CODE m_itemCode;
        /// <summary>
        /// This count and m_requestCount are both ints written in sequence, so the same swap risk
        /// applies. Nothing here keeps m_receivedCount at or below m_requestCount.
        /// </summary>
        public int m_receivedCount;
        public int m_requestCount;
        public DateTime m_expireTime;

        public RequestingCardInfo(long requestID, long playerID, ITEM_CODE itemCode, int receivedCount, int requestCount, DateTime expireTime)
        {
            m_requestID = requestID;
            m_playerID = playerID;
            m_itemCode = itemCode;
            m_receivedCount = receivedCount;
            m_requestCount = requestCount;
            m_expireTime = expireTime;
        }

        #region ISerializable implementation

        public void Serialize(ref PacketWriter writer)
        {
            writer.Write(m_requestID);
            writer.Write(m_playerID);
            // The item code travels as a 32-bit int between the player id and the counts.
            int itemCode = (int)m_itemCode;
            writer.Write(itemCode);
            writer.Write(m_receivedCount);
            writer.Write(m_requestCount);
            writer.Write(m_expireTime);
        }

        public void Serialize(ref ContentWriter writer)
        {
            writer.Write(m_requestID);
            writer.Write(m_playerID);
            int itemCode = (int)m_itemCode;
            writer.Write(itemCode);
            writer.Write(m_receivedCount);
            writer.Write(m_requestCount);
            writer.Write(m_expireTime);
        }

        public void Deserialize(ref PacketReader reader)
        {
            reader.Read(out m_requestID);
            reader.Read(out m_playerID);
            int itemCode;
            reader.Read(out itemCode);
            // The cast does not check that the number is a defined ITEM_CODE; an unknown code is
            // kept as its raw value.
            m_itemCode = (ITEM_CODE)itemCode;
            reader.Read(out m_receivedCount);
            reader.Read(out m_requestCount);
            reader.Read(out m_expireTime);
        }

        public void Deserialize(ref ContentReader reader)
        {
            reader.Read(out m_requestID);
            reader.Read(out m_playerID);
            int itemCode;
            reader.Read(out itemCode);
            m_itemCode = (ITEM_CODE)itemCode;
            reader.Read(out m_receivedCount);
            reader.Read(out m_requestCount);
            reader.Read(out m_expireTime);
        }

        #endregion
    }
}
