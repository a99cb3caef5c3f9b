/*
 * Describes one stored inventory item: an item code, level, experience, a skin code and an expiry
 * time. Both enum codes travel as 32-bit ints and are cast back on read. Level, experience and
 * expiry go straight to the writer, in a fixed order that both readers repeat.
 */
using System;
using TalnoLia;

namespace TypeDefine
{
    /// <summary>
    /// Item Class에 대한 Database Persistence 데이터 모델
    /// </summary>
    [System.Serializable]
	public struct InventoryItem
	{
		public ITEM_CODE m_itemCode;
		public short m_level;
		public int m_exp;
        /// <summary>
        /// Uses the same ITEM_CODE enum as m_itemCode and is converted to and from int in the same
        /// way.
        /// </summary>
        public ITEM_CODE m_skinCode;
		public DateTime m_expriy;

		public InventoryItem(ITEM_CODE itemCode, short level, int exp, ITEM_CODE skinCode, DateTime expriy)
		{
			m_itemCode = itemCode;
			m_level = level;
			m_exp = exp;
            m_skinCode = skinCode;
			m_expriy = expriy;
		}

		#region ISerializable implementation

		public void Serialize(ref PacketWriter writer)
		{
			// The int cast hands the writer a plain integer. Any ITEM_CODE value that fits in an
			// int keeps its value when Deserialize casts it back.
			int itemCode = (int)m_itemCode;
			writer.Write(itemCode);
			writer.Write(m_level);
			writer.Write(m_exp);
            int skinCode = (int)m_skinCode;
            writer.Write(skinCode);
			writer.Write(m_expriy);
		}

		public void Serialize(ref ContentWriter writer)
		{
			int itemCode = (int)m_itemCode;
			writer.Write(itemCode);
			writer.Write(m_level);
			writer.Write(m_exp);
            int skinCode = (int)m_skinCode;
            writer.Write(skinCode);
			writer.Write(m_expriy);
		}

		public void Deserialize(ref PacketReader reader)
		{
			int itemCode;
			reader.Read(out itemCode);
			// The cast does not check that the number is a defined ITEM_CODE; an unknown code is
			// kept as its raw value.
			m_itemCode = (ITEM_CODE)itemCode;
			reader.Read(out m_level);
			reader.Read(out m_exp);
            int skinCode;
            reader.Read(out skinCode);
            m_skinCode = (ITEM_CODE)skinCode;
			reader.Read(out m_expriy);
		}

		public void Deserialize(ref ContentReader reader)
		{
			int itemCode;
			reader.Read(out itemCode);
			m_itemCode = (ITEM_CODE)itemCode;
			reader.Read(out m_level);
			reader.Read(out m_exp);
            int skinCode;
            reader.Read(out skinCode);
            m_skinCode = (ITEM_CODE)skinCode;
			reader.Read(out m_expriy);
		}

		#endregion
	}
}
