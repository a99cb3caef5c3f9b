/*
 * Holds a task id, a result code, an account record and two lists (inventory items and preset
 * slots), and converts them to and from packet or content streams. Each of the three reference
 * fields is preceded by a presence byte: 0 means the value follows, and 1 means it is null. Each
 * list then carries an int count, and each element serializes itself. Null and empty lists are
 * kept apart on the wire: null sends only the flag byte 1, while an empty list sends flag 0 and a
 * count of 0. The reader constructors and Serialize methods must keep the same order: task id,
 * result, account, inventory, presets.
 */
using System.Collections.Generic;
using TalnoLia;

namespace CGS_Packet
{
    public struct PKT_GS_C_GET_PLAYER_DATA : IPKT
    {
        public int m_taskId;
        public TypeDefine.CGS_Result m_result;
        /// <summary>
        /// May be null. Null is sent as a lone presence byte of 1 and read back as null.
        /// </summary>
        public TypeDefine.PlayerAccount m_accountData;
        public List<TypeDefine.InventoryItem> m_inventory;
        public List<TypeDefine.PresetSlotInfo> m_presetList;

        /// <summary>
        /// The list arguments are stored by reference, so if the caller later changes those lists,
        /// the changes appear in what Serialize writes.
        /// </summary>
        public PKT_GS_C_GET_PLAYER_DATA(ref int taskId, ref TypeDefine.CGS_Result result
            , TypeDefine.PlayerAccount accountData
            , List<TypeDefine.InventoryItem> inventory
            , List<TypeDefine.PresetSlotInfo> presetList)
        {
            this.m_taskId = taskId;
            this.m_result = result;
            this.m_accountData = accountData;
            this.m_inventory = inventory;
            this.m_presetList = presetList;
        }

        /// <summary>
        /// A field-by-field copy. The account and both lists are reference copies, so the new
        /// packet shares them with rv instead of holding its own items.
        /// </summary>
        public PKT_GS_C_GET_PLAYER_DATA(ref PKT_GS_C_GET_PLAYER_DATA rv)
        {
            this.m_taskId = rv.m_taskId;
            this.m_result = rv.m_result;
            this.m_accountData = rv.m_accountData;
            this.m_inventory = rv.m_inventory;
            this.m_presetList = rv.m_presetList;
        }

        /// <summary>
        /// After zero-filling, reads the task id and result, then each optional field as a flag
        /// byte followed, when present, by its payload.
        /// </summary>
        public PKT_GS_C_GET_PLAYER_DATA(ref PacketReader reader)
        {
            this = new PKT_GS_C_GET_PLAYER_DATA();
            reader.Read(out this.m_taskId);

            int result;
            reader.Read(out result);
            this.m_result = (TypeDefine.CGS_Result)result;

            // TypeDefine.PlayerAccount accountData
            byte existsFlag_accountData;
            reader.Read(out existsFlag_accountData);
            // Only an exact 0 counts as present. Any other flag value leaves the field null and
            // reads no payload bytes for it.
            if (existsFlag_accountData == 0)
            {
                this.m_accountData = new TypeDefine.PlayerAccount();
                this.m_accountData.Deserialize(ref reader);           
            }
            else
            {
                this.m_accountData = null;
            }
            
            // List<TypeDefine.InventoryItem> inventory
            byte existsFlag_inventory;
            reader.Read(out existsFlag_inventory);
            if (existsFlag_inventory == 0)
            {
                // A new list is created only when the flag says present, so a present but empty
                // inventory becomes an empty list rather than null.
                this.m_inventory = new List<TypeDefine.InventoryItem>();
                int sizeOfList = 0;
                // A count of 0 or less skips the loop and leaves an empty list. For example, a
                // count of 2 reads two InventoryItem values back to back, each taking its own
                // bytes through Deserialize.
                reader.Read(out sizeOfList);
                for (int i = 0; i < sizeOfList; ++i)
                {
                    TypeDefine.InventoryItem listItem;
                    listItem = new TypeDefine.InventoryItem();
                    listItem.Deserialize(ref reader);
                    this.m_inventory.Add(listItem);
                }
            }
            else
            {
                this.m_inventory = null;
            }
            
            // List<TypeDefine.PresetSlotInfo> presetList
            byte existsFlag_presetList;
            reader.Read(out existsFlag_presetList);
            // The same flag rule as the inventory. This list is read only after the whole
            // inventory has been read, because the layout is strictly sequential.
            if (existsFlag_presetList == 0)
            {
                this.m_presetList = new List<TypeDefine.PresetSlotInfo>();
                int sizeOfList = 0;
                reader.Read(out sizeOfList);
                for (int i = 0; i < sizeOfList; ++i)
                {
                    TypeDefine.PresetSlotInfo listItem;
                    listItem = new TypeDefine.PresetSlotInfo();
                    listItem.Deserialize(ref reader);
                    this.m_presetList.Add(listItem);
                }
            }
            else
            {
                this.m_presetList = null;
            }
            
        }

        /// <summary>
        /// Mirrors the PacketReader constructor byte for byte. A change to one must be made to the
        /// other.
        /// </summary>
        public PKT_GS_C_GET_PLAYER_DATA(ref ContentReader reader)
        {
            this = new PKT_GS_C_GET_PLAYER_DATA();
            reader.Read(out this.m_taskId);

            int result;
            reader.Read(out result);
            this.m_result = (TypeDefine.CGS_Result)result;

            // TypeDefine.PlayerAccount accountData
            byte existsFlag_accountData;
            reader.Read(out existsFlag_accountData);
            if (existsFlag_accountData == 0)
            {
                this.m_accountData = new TypeDefine.PlayerAccount();
                this.m_accountData.Deserialize(ref reader);           
            }
            else
            {
                this.m_accountData = null;
            }
            
            // List<TypeDefine.InventoryItem> inventory
            byte existsFlag_inventory;
            reader.Read(out existsFlag_inventory);
            if (existsFlag_inventory == 0)
            {
                this.m_inventory = new List<TypeDefine.InventoryItem>();
                int sizeOfList = 0;
                reader.Read(out sizeOfList);
                for (int i = 0; i < sizeOfList; ++i)
                {
                    TypeDefine.InventoryItem listItem;
                    listItem = new TypeDefine.InventoryItem();
                    listItem.Deserialize(ref reader);
                    this.m_inventory.Add(listItem);
                }
            }
            else
            {
                this.m_inventory = null;
            }
            
            // List<TypeDefine.PresetSlotInfo> presetList
            byte existsFlag_presetList;
            reader.Read(out existsFlag_presetList);
            if (existsFlag_presetList == 0)
            {
                this.m_presetList = new List<TypeDefine.PresetSlotInfo>();
                int sizeOfList = 0;
                reader.Read(out sizeOfList);
                for (int i = 0; i < sizeOfList; ++i)
                {
                    TypeDefine.PresetSlotInfo listItem;
                    listItem = new TypeDefine.PresetSlotInfo();
                    listItem.Deserialize(ref reader);
                    this.m_presetList.Add(listItem);
                }
            }
            else
            {
                this.m_presetList = null;
            }
            
        }

        public void Serialize(ref PacketWriter writer)
        {
            writer.Write(this.m_taskId);

            int result = (int)m_result;
            writer.Write(result);


            // accountData
            if (this.m_accountData != null)
            {
                byte exists_accountData = 0;
                writer.Write(exists_accountData);
                this.m_accountData.Serialize(ref writer);
            }
            else
            {
                byte existsFlag_accountData = 1;
                writer.Write(existsFlag_accountData);
            }

            // inventory
            if (this.m_inventory != null)
            {
                byte exists_inventory = 0;
                writer.Write(exists_inventory);
                // For example, an inventory of three items writes byte 0, int 3, then three
                // serialized items. A null inventory writes only byte 1 and no count.
                int countList = this.m_inventory.Count;
                writer.Write(countList);
                // The count is taken once before the loop, so the number of items written equals
                // the count already sent, as long as the list is not changed while it is being
                // written.
                for (int i = 0; i < countList; ++i)
                {
                    this.m_inventory[i].Serialize(ref writer);
                }
            }
            else
            {
                byte existsFlag_inventory = 1;
                writer.Write(existsFlag_inventory);
            }

            // presetList
            if (this.m_presetList != null)
            {
                byte exists_presetList = 0;
                writer.Write(exists_presetList);
                int countList = this.m_presetList.Count;
                writer.Write(countList);
                for (int i = 0; i < countList; ++i)
                {
                    this.m_presetList[i].Serialize(ref writer);
                }
            }
            else
            {
                byte existsFlag_presetList = 1;
                writer.Write(existsFlag_presetList);
            }

        }

        /// <summary>
        /// ContentWriter form of the same layout, in the same field order.
        /// </summary>
        public void Serialize(ref ContentWriter writer)
        {
            writer.Write(this.m_taskId);

            int result = (int)m_result;
            writer.Write(result);


            // accountData
            if (this.m_accountData != null)
            {
                byte exists_accountData = 0;
                writer.Write(exists_accountData);
                this.m_accountData.Serialize(ref writer);
            }
            else
            {
                byte existsFlag_accountData = 1;
                writer.Write(existsFlag_accountData);
            }

            // inventory
            if (this.m_inventory != null)
            {
                byte exists_inventory = 0;
                writer.Write(exists_inventory);
                int countList = this.m_inventory.Count;
                writer.Write(countList);
                for (int i = 0; i < countList; ++i)
                {
                    this.m_inventory[i].Serialize(ref writer);
                }
            }
            else
            {
                byte existsFlag_inventory = 1;
                writer.Write(existsFlag_inventory);
            }

            // presetList
            if (this.m_presetList != null)
            {
                byte exists_presetList = 0;
                writer.Write(exists_presetList);
                int countList = this.m_presetList.Count;
                writer.Write(countList);
                for (int i = 0; i < countList; ++i)
                {
                    this.m_presetList[i].Serialize(ref writer);
                }
            }
            else
            {
                byte existsFlag_presetList = 1;
                writer.Write(existsFlag_presetList);
            }

        }

    }
}
