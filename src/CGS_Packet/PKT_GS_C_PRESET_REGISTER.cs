/*
 * Holds a task id, a result code, a preset slot number, one PresetSlotInfo and a swap-gear flag,
 * and converts them to and from packet or content streams. The fields go on the wire in this
 * order: task id as an int, result as an int, slot as an int, the preset info through its own
 * Serialize, then the bool. None of the fields is optional, so there are no presence bytes or
 * counts. The two reader constructors and two Serialize methods must keep this order exactly.
 */
using TalnoLia;

namespace CGS_Packet
{
    public struct PKT_GS_C_PRESET_REGISTER : IPKT
    {
        public int m_taskId;
        public TypeDefine.CGS_Result m_result;
        /// <summary>
        /// A plain int sent as a full int, unlike the byte-sized BOX_SLOT fields in the other
        /// packets.
        /// </summary>
        public int m_presetSlot;
        public TypeDefine.PresetSlotInfo m_presetInfo;
        public bool m_swapGear;

        public PKT_GS_C_PRESET_REGISTER(ref int taskId, ref TypeDefine.CGS_Result result
            , ref int presetSlot
            , ref TypeDefine.PresetSlotInfo presetInfo
            , ref bool swapGear)
        {
            this.m_taskId = taskId;
            this.m_result = result;
            this.m_presetSlot = presetSlot;
            this.m_presetInfo = presetInfo;
            this.m_swapGear = swapGear;
        }

        public PKT_GS_C_PRESET_REGISTER(ref PKT_GS_C_PRESET_REGISTER rv)
        {
            this.m_taskId = rv.m_taskId;
            this.m_result = rv.m_result;
            this.m_presetSlot = rv.m_presetSlot;
            this.m_presetInfo = rv.m_presetInfo;
            this.m_swapGear = rv.m_swapGear;
        }

        /// <summary>
        /// Zero-fills the struct, then reads the fields in order. The preset info sits between the
        /// slot and the bool, so its Deserialize must take exactly as many bytes as its Serialize
        /// wrote, or the bool is read from the wrong position.
        /// </summary>
        public PKT_GS_C_PRESET_REGISTER(ref PacketReader reader)
        {
            this = new PKT_GS_C_PRESET_REGISTER();
            reader.Read(out this.m_taskId);

            int result;
            reader.Read(out result);
            this.m_result = (TypeDefine.CGS_Result)result;

            reader.Read(out this.m_presetSlot);
            this.m_presetInfo.Deserialize(ref reader);
            reader.Read(out this.m_swapGear);
        }

        public PKT_GS_C_PRESET_REGISTER(ref ContentReader reader)
        {
            this = new PKT_GS_C_PRESET_REGISTER();
            reader.Read(out this.m_taskId);

            int result;
            reader.Read(out result);
            this.m_result = (TypeDefine.CGS_Result)result;

            reader.Read(out this.m_presetSlot);
            this.m_presetInfo.Deserialize(ref reader);
            reader.Read(out this.m_swapGear);
        }

        public void Serialize(ref PacketWriter writer)
        {
            writer.Write(this.m_taskId);

            int result = (int)m_result;
            writer.Write(result);

            writer.Write(m_presetSlot);
            
            // presetInfo
            {
                // TypeDefine.PresetSlotInfo
                this.m_presetInfo.Serialize(ref writer);
            }
            
            // The bool is written last, which matches its last position in both reader
            // constructors.
            writer.Write(m_swapGear);
        }

        /// <summary>
        /// ContentWriter form of the same layout, in the same order.
        /// </summary>
        public void Serialize(ref ContentWriter writer)
        {
            writer.Write(this.m_taskId);

            int result = (int)m_result;
            writer.Write(result);

            writer.Write(m_presetSlot);
            
            // presetInfo
            {
                // TypeDefine.PresetSlotInfo
                this.m_presetInfo.Serialize(ref writer);
            }
            
            writer.Write(m_swapGear);
        }
    }
}
