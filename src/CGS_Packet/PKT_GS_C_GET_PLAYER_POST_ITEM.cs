/*
 * Holds a task id, a result code and one InventoryItem, and converts them to and from packet or
 * content streams. The item has no presence flag. It always follows the two ints and is written
 * through its own Serialize and read back through its own Deserialize. The two reader constructors
 * and two Serialize methods must keep the order task id, result, item.
 */
using TalnoLia;

namespace CGS_Packet
{
    public struct PKT_GS_C_GET_PLAYER_POST_ITEM : IPKT
    {
        public int m_taskId;
        public TypeDefine.CGS_Result m_result;
        public TypeDefine.InventoryItem m_getItem;

        public PKT_GS_C_GET_PLAYER_POST_ITEM(ref int taskId, ref TypeDefine.CGS_Result result
            , ref TypeDefine.InventoryItem getItem)
        {
            this.m_taskId = taskId;
            this.m_result = result;
            this.m_getItem = getItem;
        }

        public PKT_GS_C_GET_PLAYER_POST_ITEM(ref PKT_GS_C_GET_PLAYER_POST_ITEM rv)
        {
            this.m_taskId = rv.m_taskId;
            this.m_result = rv.m_result;
            this.m_getItem = rv.m_getItem;
        }

        /// <summary>
        /// Zero-fills the struct and reads the two ints. m_getItem then reads the rest of its bytes
        /// from the same reader position.
        /// </summary>
        public PKT_GS_C_GET_PLAYER_POST_ITEM(ref PacketReader reader)
        {
            this = new PKT_GS_C_GET_PLAYER_POST_ITEM();
            reader.Read(out this.m_taskId);

            int result;
            reader.Read(out result);
            // An int with no named CGS_Result member is still cast and stored as that raw value.
            this.m_result = (TypeDefine.CGS_Result)result;

            // TypeDefine.InventoryItem getItem
            {
                this.m_getItem.Deserialize(ref reader);
            }
            
        }

        public PKT_GS_C_GET_PLAYER_POST_ITEM(ref ContentReader reader)
        {
            this = new PKT_GS_C_GET_PLAYER_POST_ITEM();
            reader.Read(out this.m_taskId);

            int result;
            reader.Read(out result);
            this.m_result = (TypeDefine.CGS_Result)result;

            // TypeDefine.InventoryItem getItem
            {
                this.m_getItem.Deserialize(ref reader);
            }
            
        }

        /// <summary>
        /// Writes the task id, the result as an int, then the item's own bytes. This matches the
        /// reads in both reader constructors.
        /// </summary>
        public void Serialize(ref PacketWriter writer)
        {
            writer.Write(this.m_taskId);

            int result = (int)m_result;
            writer.Write(result);


            // getItem
            {
                // TypeDefine.InventoryItem
                this.m_getItem.Serialize(ref writer);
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


            // getItem
            {
                // TypeDefine.InventoryItem
                this.m_getItem.Serialize(ref writer);
            }
            
        }

    }
}
