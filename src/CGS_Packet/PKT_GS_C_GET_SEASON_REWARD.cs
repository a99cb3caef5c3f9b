/*
 * Carries a task id, a result code, a season id, two Int32 totals and two optional lists, one of
 * inventory items and one of reward records. The wire layout is fixed: task id, result as Int32,
 * season id as Int16, the two totals, then the inventory list block and the reward list block.
 * Each block is a null flag, an Int32 count and the elements. The read constructors rebuild the
 * struct in exactly that order, so the two list blocks cannot be reordered without changing all
 * four methods together.
 */
using System;
using TalnoLia;

namespace CGS_Packet
{
	public struct PKT_GS_C_GET_SEASON_REWARD : IPKT
	{
		public System.Int32 m_taskId;
		public TypeDefine.CGS_Result m_result;
		/// <summary>
		/// The season id is an Int16, so only values from -32768 to 32767 fit.
		/// </summary>
		public System.Int16 m_seasonID;
		public System.Int32 m_lastGold;
		public System.Int32 m_lastBonusGem;
		public System.Collections.Generic.List<TypeDefine.InventoryItem> m_itemList; // Set null to represent list is null.
		public System.Collections.Generic.List<TypeDefine.ItemRewardInfo> m_getItemList; // Set null to represent list is null.

		public PKT_GS_C_GET_SEASON_REWARD(ref System.Int32 taskId, ref TypeDefine.CGS_Result result, ref System.Int16 seasonID, ref System.Int32 lastGold, ref System.Int32 lastBonusGem, System.Collections.Generic.List<TypeDefine.InventoryItem> itemList, System.Collections.Generic.List<TypeDefine.ItemRewardInfo> getItemList)
		{
			m_taskId = taskId;
			m_result = result;
			m_seasonID = seasonID;
			m_lastGold = lastGold;
			m_lastBonusGem = lastBonusGem;
			m_itemList = itemList;
			m_getItemList = getItemList;
		}
		/// <summary>
		/// Both lists are copied by reference, so the copy and the original share them.
		/// </summary>
		public PKT_GS_C_GET_SEASON_REWARD(ref PKT_GS_C_GET_SEASON_REWARD rv)
		{
			m_taskId = rv.m_taskId;
			m_result = rv.m_result;
			m_seasonID = rv.m_seasonID;
			m_lastGold = rv.m_lastGold;
			m_lastBonusGem = rv.m_lastBonusGem;
			m_itemList = rv.m_itemList;
			m_getItemList = rv.m_getItemList;
		}
		public PKT_GS_C_GET_SEASON_REWARD(ref PacketReader reader)
		{
			// Resets every field, including both lists to null, before reading.
			this = new PKT_GS_C_GET_SEASON_REWARD();
			reader.Read(out m_taskId);
			System.Int32 tmpScopedIntvalue_m_result;
			reader.Read(out tmpScopedIntvalue_m_result);
			m_result = (TypeDefine.CGS_Result)tmpScopedIntvalue_m_result;
			reader.Read(out m_seasonID);
			// The two totals are read right after the season id and before any list data; they are
			// plain Int32 values with no null marker.
			reader.Read(out m_lastGold);
			reader.Read(out m_lastBonusGem);
			//------------------------------------ m_itemList ------------------------------------
			{
				System.Byte tmp;
				reader.Read(out tmp);
				// The inventory block is read in full before the reward block begins, so the
				// reward block's flag is the byte that follows the last InventoryItem.
				if (tmp == 0)	// if m_itemList != null
				{
					m_itemList = new System.Collections.Generic.List<TypeDefine.InventoryItem>();
					System.Int32 count = 0;
					reader.Read(out count);
					// A count of zero or below yields an empty list. Otherwise each element is a
					// new InventoryItem filled from the reader by its own Deserialize.
					for (System.Int32 i = 0; i < count; i++)
					{
						TypeDefine.InventoryItem element;
						element = new TypeDefine.InventoryItem();
						element.Deserialize(ref reader);
						m_itemList.Add(element);
					}
				}
				else
				{
					m_itemList = null;
				}
			}
			//------------------------------------- m_itemList -------------------------------------
			//------------------------------------ m_getItemList ------------------------------------
			{
				System.Byte tmp;
				reader.Read(out tmp);
				// Uses the same scheme as the inventory block: 0 means a count and entries follow,
				// and any other value means null with nothing more read.
				if (tmp == 0)	// if m_getItemList != null
				{
					m_getItemList = new System.Collections.Generic.List<TypeDefine.ItemRewardInfo>();
					System.Int32 count = 0;
					reader.Read(out count);
					for (System.Int32 i = 0; i < count; i++)
					{
						TypeDefine.ItemRewardInfo element;
						element = new TypeDefine.ItemRewardInfo();
						element.Deserialize(ref reader);
						m_getItemList.Add(element);
					}
				}
				else
				{
					m_getItemList = null;
				}
			}
			//------------------------------------- m_getItemList -------------------------------------
		}
		public PKT_GS_C_GET_SEASON_REWARD(ref ContentReader reader)
		{
			this = new PKT_GS_C_GET_SEASON_REWARD();
			reader.Read(out m_taskId);
			System.Int32 tmpScopedIntvalue_m_result;
			reader.Read(out tmpScopedIntvalue_m_result);
			m_result = (TypeDefine.CGS_Result)tmpScopedIntvalue_m_result;
			reader.Read(out m_seasonID);
			reader.Read(out m_lastGold);
			reader.Read(out m_lastBonusGem);
			//------------------------------------ m_itemList ------------------------------------
			{
				System.Byte tmp;
				reader.Read(out tmp);
				if (tmp == 0)	// if m_itemList != null
				{
					m_itemList = new System.Collections.Generic.List<TypeDefine.InventoryItem>();
					System.Int32 count = 0;
					reader.Read(out count);
					for (System.Int32 i = 0; i < count; i++)
					{
						TypeDefine.InventoryItem element;
						element = new TypeDefine.InventoryItem();
						element.Deserialize(ref reader);
						m_itemList.Add(element);
					}
				}
				else
				{
					m_itemList = null;
				}
			}
			//------------------------------------- m_itemList -------------------------------------
			//------------------------------------ m_getItemList ------------------------------------
			{
				System.Byte tmp;
				reader.Read(out tmp);
				if (tmp == 0)	// if m_getItemList != null
				{
					m_getItemList = new System.Collections.Generic.List<TypeDefine.ItemRewardInfo>();
					System.Int32 count = 0;
					reader.Read(out count);
					for (System.Int32 i = 0; i < count; i++)
					{
						TypeDefine.ItemRewardInfo element;
						element = new TypeDefine.ItemRewardInfo();
						element.Deserialize(ref reader);
						m_getItemList.Add(element);
					}
				}
				else
				{
					m_getItemList = null;
				}
			}
			//------------------------------------- m_getItemList -------------------------------------
		}

		public void Serialize(ref PacketWriter writer)
		{
			writer.Write(m_taskId);
			System.Int32 tmpScopedIntvalue_m_result = ((System.Int32)m_result);
			writer.Write(tmpScopedIntvalue_m_result);
			writer.Write(m_seasonID);
			writer.Write(m_lastGold);
			writer.Write(m_lastBonusGem);
			//------------------------------------ m_itemList ------------------------------------
			if (m_itemList == null)	// if m_itemList == null
			{
				System.Byte nullFlag = 1;
				writer.Write(nullFlag);
			}
			else
			{
				System.Byte nullFlag = 0;
				writer.Write(nullFlag);
				// The count and the loop bound are the same snapshot, so the number of elements
				// written matches the count the reader will loop over.
				System.Int32 count = m_itemList.Count;
				writer.Write(count);
				for (System.Int32 i = 0; i < count; i++)
				{
					m_itemList[i].Serialize(ref writer);
				}
			}
			//------------------------------------- m_itemList -------------------------------------
			//------------------------------------ m_getItemList ------------------------------------
			if (m_getItemList == null)	// if m_getItemList == null
			{
				System.Byte nullFlag = 1;
				writer.Write(nullFlag);
			}
			else
			{
				System.Byte nullFlag = 0;
				writer.Write(nullFlag);
				System.Int32 count = m_getItemList.Count;
				writer.Write(count);
				for (System.Int32 i = 0; i < count; i++)
				{
					m_getItemList[i].Serialize(ref writer);
				}
			}
			//------------------------------------- m_getItemList -------------------------------------
		}
		/// <summary>
		/// Must emit the same layout as the PacketWriter overload above, because the ContentReader
		/// constructor expects it.
		/// </summary>
		public void Serialize(ref ContentWriter writer)
		{
			writer.Write(m_taskId);
			System.Int32 tmpScopedIntvalue_m_result = ((System.Int32)m_result);
			writer.Write(tmpScopedIntvalue_m_result);
			writer.Write(m_seasonID);
			writer.Write(m_lastGold);
			writer.Write(m_lastBonusGem);
			//------------------------------------ m_itemList ------------------------------------
			if (m_itemList == null)	// if m_itemList == null
			{
				System.Byte nullFlag = 1;
				writer.Write(nullFlag);
			}
			else
			{
				System.Byte nullFlag = 0;
				writer.Write(nullFlag);
				System.Int32 count = m_itemList.Count;
				writer.Write(count);
				for (System.Int32 i = 0; i < count; i++)
				{
					m_itemList[i].Serialize(ref writer);
				}
			}
			//------------------------------------- m_itemList -------------------------------------
			//------------------------------------ m_getItemList ------------------------------------
			if (m_getItemList == null)	// if m_getItemList == null
			{
				System.Byte nullFlag = 1;
				writer.Write(nullFlag);
			}
			else
			{
				System.Byte nullFlag = 0;
				writer.Write(nullFlag);
				System.Int32 count = m_getItemList.Count;
				writer.Write(count);
				for (System.Int32 i = 0; i < count; i++)
				{
					m_getItemList[i].Serialize(ref writer);
				}
			}
			//------------------------------------- m_getItemList -------------------------------------
		}
	} // PKT_GS_C_GET_SEASON_REWARD
} // CGS_Packet
