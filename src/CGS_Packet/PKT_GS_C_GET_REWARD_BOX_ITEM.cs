/*
 * Holds a task id, a result code, a box slot, two times, gold and bonus gem totals, and three
 * optional lists of inventory items, reward box infos and item reward infos. It converts them to
 * and from packet or content streams. The fixed part is laid out as int, int, byte, time, time,
 * int, int. Each list then follows with a presence byte (0 for present, 1 for null), an int count,
 * and its items serialized one by one. The reader constructors and Serialize methods must keep
 * exactly this order, and the packet and content variants must be changed together.
 */
using System.Collections.Generic;
using TalnoLia;

namespace CGS_Packet
{
    public struct PKT_GS_C_GET_REWARD_BOX_ITEM : IPKT
    {
        public int m_taskId;
        public TypeDefine.CGS_Result m_result;
        /// <summary>
        /// Sent as a single byte, so only BOX_SLOT values from 0 to 255 round-trip unchanged.
        /// </summary>
        public TypeDefine.BOX_SLOT m_slotIndex;
        public System.DateTime m_freeRewardTime;
        public System.DateTime m_medalRewardTime;
        /// <summary>
        /// The two totals are plain ints written after both times, so they sit at a fixed position
        /// in the fixed part of the layout.
        /// </summary>
        public int m_totalGold;
        public int m_totalBonusGem;
        public List<TypeDefine.InventoryItem> m_resultItemList;
        public List<TypeDefine.RewardBoxInfo> m_rewardBoxList;
        public List<TypeDefine.ItemRewardInfo> m_getItemList;

        /// <summary>
        /// The scalar ref arguments are copied into the fields. The three lists are stored by
        /// reference and are not copied.
        /// </summary>
        public PKT_GS_C_GET_REWARD_BOX_ITEM(ref int taskId, ref TypeDefine.CGS_Result result
            , ref TypeDefine.BOX_SLOT slotIndex
            , ref System.DateTime freeRewardTime
            , ref System.DateTime medalRewardTime
            , ref int totalGold
            , ref int totalBonusGem
            , List<TypeDefine.InventoryItem> resultItemList
            , List<TypeDefine.RewardBoxInfo> rewardBoxList
            , List<TypeDefine.ItemRewardInfo> getItemList)
        {
            this.m_taskId = taskId;
            this.m_result = result;
            this.m_slotIndex = slotIndex;
            this.m_freeRewardTime = freeRewardTime;
            this.m_medalRewardTime = medalRewardTime;
            this.m_totalGold = totalGold;
            this.m_totalBonusGem = totalBonusGem;
            this.m_resultItemList = resultItemList;
            this.m_rewardBoxList = rewardBoxList;
            this.m_getItemList = getItemList;
        }

        /// <summary>
        /// A shallow copy. All three lists are shared with rv, so a change through either packet is
        /// seen by both.
        /// </summary>
        public PKT_GS_C_GET_REWARD_BOX_ITEM(ref PKT_GS_C_GET_REWARD_BOX_ITEM rv)
        {
            this.m_taskId = rv.m_taskId;
            this.m_result = rv.m_result;
            this.m_slotIndex = rv.m_slotIndex;
            this.m_freeRewardTime = rv.m_freeRewardTime;
            this.m_medalRewardTime = rv.m_medalRewardTime;
            this.m_totalGold = rv.m_totalGold;
            this.m_totalBonusGem = rv.m_totalBonusGem;
            this.m_resultItemList = rv.m_resultItemList;
            this.m_rewardBoxList = rv.m_rewardBoxList;
            this.m_getItemList = rv.m_getItemList;
        }

        /// <summary>
        /// Zero-fills the struct, reads the seven fixed fields in order, then reads the three
        /// framed lists: result items, reward boxes, then item rewards.
        /// </summary>
        public PKT_GS_C_GET_REWARD_BOX_ITEM(ref PacketReader reader)
        {
            this = new PKT_GS_C_GET_REWARD_BOX_ITEM();
            reader.Read(out this.m_taskId);

            int result;
            reader.Read(out result);
            this.m_result = (TypeDefine.CGS_Result)result;

            // The slot is read as one byte and cast back, which matches the byte cast in
            // Serialize.
            byte slotIndex;
            reader.Read(out slotIndex);
            this.m_slotIndex = (TypeDefine.BOX_SLOT)slotIndex;
            reader.Read(out this.m_freeRewardTime);
            reader.Read(out this.m_medalRewardTime);
            // The totals are read after both times, in the order gold then bonus gem, which is the
            // same order Serialize writes them.
            reader.Read(out this.m_totalGold);
            reader.Read(out this.m_totalBonusGem);
            // List<TypeDefine.InventoryItem> resultItemList
            byte existsFlag_resultItemList;
            reader.Read(out existsFlag_resultItemList);
            // Only 0 means present. Any other flag leaves m_resultItemList null and skips straight
            // to the next list's flag.
            if (existsFlag_resultItemList == 0)
            {
                this.m_resultItemList = new List<TypeDefine.InventoryItem>();
                int sizeOfList = 0;
                // A count of 0 or less gives an empty list. For example, a count of 2 reads two
                // InventoryItem payloads, one after the other.
                reader.Read(out sizeOfList);
                for (int i = 0; i < sizeOfList; ++i)
                {
                    TypeDefine.InventoryItem listItem;
                    listItem = new TypeDefine.InventoryItem();
                    listItem.Deserialize(ref reader);
                    this.m_resultItemList.Add(listItem);
                }
            }
            else
            {
                this.m_resultItemList = null;
            }
            
            // List<TypeDefine.RewardBoxInfo> rewardBoxList
            byte existsFlag_rewardBoxList;
            reader.Read(out existsFlag_rewardBoxList);
            // The same flag rule for the reward boxes. They are read only after every result item
            // has been read.
            if (existsFlag_rewardBoxList == 0)
            {
                this.m_rewardBoxList = new List<TypeDefine.RewardBoxInfo>();
                int sizeOfList = 0;
                reader.Read(out sizeOfList);
                for (int i = 0; i < sizeOfList; ++i)
                {
                    TypeDefine.RewardBoxInfo listItem;
                    listItem = new TypeDefine.RewardBoxInfo();
                    listItem.Deserialize(ref reader);
                    this.m_rewardBoxList.Add(listItem);
                }
            }
            else
            {
                this.m_rewardBoxList = null;
            }
            
            // List<TypeDefine.ItemRewardInfo> getItemList
            byte existsFlag_getItemList;
            reader.Read(out existsFlag_getItemList);
            // The last list: item rewards, framed in the same way.
            if (existsFlag_getItemList == 0)
            {
                this.m_getItemList = new List<TypeDefine.ItemRewardInfo>();
                int sizeOfList = 0;
                reader.Read(out sizeOfList);
                for (int i = 0; i < sizeOfList; ++i)
                {
                    // Declaring and creating the item in one statement does the same as the
                    // two-step form used in the other loops.
                    TypeDefine.ItemRewardInfo listItem = new TypeDefine.ItemRewardInfo();
                    listItem.Deserialize(ref reader);
                    this.m_getItemList.Add(listItem);
                }
            }
            else
            {
                this.m_getItemList = null;
            }
            
        }

        /// <summary>
        /// Mirrors the PacketReader constructor byte for byte. A change to one must be made to the
        /// other.
        /// </summary>
        public PKT_GS_C_GET_REWARD_BOX_ITEM(ref ContentReader reader)
        {
            this = new PKT_GS_C_GET_REWARD_BOX_ITEM();
            reader.Read(out this.m_taskId);

            int result;
            reader.Read(out result);
            this.m_result = (TypeDefine.CGS_Result)result;

            byte slotIndex;
            reader.Read(out slotIndex);
            this.m_slotIndex = (TypeDefine.BOX_SLOT)slotIndex;
            reader.Read(out this.m_freeRewardTime);
            reader.Read(out this.m_medalRewardTime);
            reader.Read(out this.m_totalGold);
            reader.Read(out this.m_totalBonusGem);
            // List<TypeDefine.InventoryItem> resultItemList
            byte existsFlag_resultItemList;
            reader.Read(out existsFlag_resultItemList);
            if (existsFlag_resultItemList == 0)
            {
                this.m_resultItemList = new List<TypeDefine.InventoryItem>();
                int sizeOfList = 0;
                reader.Read(out sizeOfList);
                for (int i = 0; i < sizeOfList; ++i)
                {
                    TypeDefine.InventoryItem listItem;
                    listItem = new TypeDefine.InventoryItem();
                    listItem.Deserialize(ref reader);
                    this.m_resultItemList.Add(listItem);
                }
            }
            else
            {
                this.m_resultItemList = null;
            }
            
            // List<TypeDefine.RewardBoxInfo> rewardBoxList
            byte existsFlag_rewardBoxList;
            reader.Read(out existsFlag_rewardBoxList);
            if (existsFlag_rewardBoxList == 0)
            {
                this.m_rewardBoxList = new List<TypeDefine.RewardBoxInfo>();
                int sizeOfList = 0;
                reader.Read(out sizeOfList);
                for (int i = 0; i < sizeOfList; ++i)
                {
                    TypeDefine.RewardBoxInfo listItem;
                    listItem = new TypeDefine.RewardBoxInfo();
                    listItem.Deserialize(ref reader);
                    this.m_rewardBoxList.Add(listItem);
                }
            }
            else
            {
                this.m_rewardBoxList = null;
            }
            
            // List<TypeDefine.ItemRewardInfo> getItemList
            byte existsFlag_getItemList;
            reader.Read(out existsFlag_getItemList);
            if (existsFlag_getItemList == 0)
            {
                this.m_getItemList = new List<TypeDefine.ItemRewardInfo>();
                int sizeOfList = 0;
                reader.Read(out sizeOfList);
                for (int i = 0; i < sizeOfList; ++i)
                {
                    TypeDefine.ItemRewardInfo listItem = new TypeDefine.ItemRewardInfo();
                    listItem.Deserialize(ref reader);
                    this.m_getItemList.Add(listItem);
                }
            }
            else
            {
                this.m_getItemList = null;
            }
            
        }

        /// <summary>
        /// Writes the fixed part, then the three lists in the order the reader constructors expect
        /// them.
        /// </summary>
        public void Serialize(ref PacketWriter writer)
        {
            writer.Write(this.m_taskId);

            int result = (int)m_result;
            writer.Write(result);


            // The cast keeps only the low 8 bits of the slot value.
            byte slotIndex = (byte)m_slotIndex;
            writer.Write(slotIndex);

            writer.Write(m_freeRewardTime);

            writer.Write(m_medalRewardTime);

            writer.Write(m_totalGold);

            writer.Write(m_totalBonusGem);

            // resultItemList
            if (this.m_resultItemList != null)
            {
                byte exists_resultItemList = 0;
                writer.Write(exists_resultItemList);
                // The count is taken once. The loop writes exactly that many items, so the list
                // must not change while it is being written.
                int countList = this.m_resultItemList.Count;
                writer.Write(countList);
                for (int i = 0; i < countList; ++i)
                {
                    this.m_resultItemList[i].Serialize(ref writer);
                }
            }
            else
            {
                byte existsFlag_resultItemList = 1;
                writer.Write(existsFlag_resultItemList);
            }

            // rewardBoxList
            if (this.m_rewardBoxList != null)
            {
                byte exists_rewardBoxList = 0;
                writer.Write(exists_rewardBoxList);
                int countList = this.m_rewardBoxList.Count;
                writer.Write(countList);
                for (int i = 0; i < countList; ++i)
                {
                    this.m_rewardBoxList[i].Serialize(ref writer);
                }
            }
            else
            {
                byte existsFlag_rewardBoxList = 1;
                writer.Write(existsFlag_rewardBoxList);
            }

            // getItemList
            if (this.m_getItemList != null)
            {
                byte exists_getItemList = 0;
                writer.Write(exists_getItemList);
                int countList = this.m_getItemList.Count;
                writer.Write(countList);
                for (int i = 0; i < countList; ++i)
                {
                    this.m_getItemList[i].Serialize(ref writer);
                }
            }
            else
            {
                byte existsFlag_getItemList = 1;
                writer.Write(existsFlag_getItemList);
            }

        }

        /// <summary>
        /// ContentWriter form of the same layout. It must stay in step with the ContentReader
        /// constructor.
        /// </summary>
        public void Serialize(ref ContentWriter writer)
        {
            writer.Write(this.m_taskId);

            int result = (int)m_result;
            writer.Write(result);


            byte slotIndex = (byte)m_slotIndex;
            writer.Write(slotIndex);

            writer.Write(m_freeRewardTime);

            writer.Write(m_medalRewardTime);

            writer.Write(m_totalGold);

            writer.Write(m_totalBonusGem);

            // resultItemList
            if (this.m_resultItemList != null)
            {
                byte exists_resultItemList = 0;
                writer.Write(exists_resultItemList);
                int countList = this.m_resultItemList.Count;
                writer.Write(countList);
                for (int i = 0; i < countList; ++i)
                {
                    this.m_resultItemList[i].Serialize(ref writer);
                }
            }
            else
            {
                byte existsFlag_resultItemList = 1;
                writer.Write(existsFlag_resultItemList);
            }

            // rewardBoxList
            if (this.m_rewardBoxList != null)
            {
                byte exists_rewardBoxList = 0;
                writer.Write(exists_rewardBoxList);
                int countList = this.m_rewardBoxList.Count;
                writer.Write(countList);
                for (int i = 0; i < countList; ++i)
                {
                    this.m_rewardBoxList[i].Serialize(ref writer);
                }
            }
            else
            {
                byte existsFlag_rewardBoxList = 1;
                writer.Write(existsFlag_rewardBoxList);
            }

            // getItemList
            if (this.m_getItemList != null)
            {
                byte exists_getItemList = 0;
                writer.Write(exists_getItemList);
                int countList = this.m_getItemList.Count;
                writer.Write(countList);
                for (int i = 0; i < countList; ++i)
                {
                    this.m_getItemList[i].Serialize(ref writer);
                }
            }
            else
            {
                byte existsFlag_getItemList = 1;
                writer.Write(existsFlag_getItemList);
            }

        }

    }
}
