/*
 * Holds a task id, a result code, a box slot and a time, and converts them to and from two stream
 * formats: PacketReader/PacketWriter and ContentReader/ContentWriter. Both reader constructors and
 * both Serialize methods use one fixed field order: task id as an int, result as an int, slot as a
 * single byte, then the time. There are no presence flags or counts here, so every field is always
 * on the wire. A change to the order or width of any field must be made in all four methods at
 * once, or the two ends will read misaligned bytes.
 */
using TalnoLia;

namespace CGS_Packet
{
    public struct PKT_GS_C_ACTIVE_REWARD_BOX : IPKT
    {
        public int m_taskId;
        public TypeDefine.CGS_Result m_result;
        public TypeDefine.BOX_SLOT m_slotIndex;
        public System.DateTime m_activeTime;

        /// <summary>
        /// The ref parameters are only read, and each value is copied into its field; the caller's
        /// variables are not changed.
        /// </summary>
        public PKT_GS_C_ACTIVE_REWARD_BOX(ref int taskId, ref TypeDefine.CGS_Result result
            , ref TypeDefine.BOX_SLOT slotIndex
            , ref System.DateTime activeTime)
        {
            this.m_taskId = taskId;
            this.m_result = result;
            this.m_slotIndex = slotIndex;
            this.m_activeTime = activeTime;
        }

        public PKT_GS_C_ACTIVE_REWARD_BOX(ref PKT_GS_C_ACTIVE_REWARD_BOX rv)
        {
            this.m_taskId = rv.m_taskId;
            this.m_result = rv.m_result;
            this.m_slotIndex = rv.m_slotIndex;
            this.m_activeTime = rv.m_activeTime;
        }

        /// <summary>
        /// Assigning a fresh struct first sets every field to its default, so the struct is fully
        /// assigned before the reads fill it. The result arrives as an int and the slot as one
        /// byte, and each is cast back to its enum type.
        /// </summary>
        public PKT_GS_C_ACTIVE_REWARD_BOX(ref PacketReader reader)
        {
            this = new PKT_GS_C_ACTIVE_REWARD_BOX();
            reader.Read(out this.m_taskId);

            int result;
            reader.Read(out result);
            this.m_result = (TypeDefine.CGS_Result)result;

            byte slotIndex;
            reader.Read(out slotIndex);
            this.m_slotIndex = (TypeDefine.BOX_SLOT)slotIndex;
            // The time is read last, which matches the last Write in Serialize.
            reader.Read(out this.m_activeTime);
        }

        public PKT_GS_C_ACTIVE_REWARD_BOX(ref ContentReader reader)
        {
            this = new PKT_GS_C_ACTIVE_REWARD_BOX();
            reader.Read(out this.m_taskId);

            int result;
            reader.Read(out result);
            this.m_result = (TypeDefine.CGS_Result)result;

            byte slotIndex;
            reader.Read(out slotIndex);
            this.m_slotIndex = (TypeDefine.BOX_SLOT)slotIndex;
            reader.Read(out this.m_activeTime);
        }

        public void Serialize(ref PacketWriter writer)
        {
            writer.Write(this.m_taskId);

            int result = (int)m_result;
            writer.Write(result);


            // The cast keeps only the low 8 bits, so only BOX_SLOT values from 0 to 255 survive
            // the round trip through the byte read in the reader constructors.
            byte slotIndex = (byte)m_slotIndex;
            writer.Write(slotIndex);

            writer.Write(m_activeTime);
        }

        /// <summary>
        /// Same layout as the PacketWriter overload. A change to one must be made to the other.
        /// </summary>
        public void Serialize(ref ContentWriter writer)
        {
            writer.Write(this.m_taskId);

            int result = (int)m_result;
            writer.Write(result);


            byte slotIndex = (byte)m_slotIndex;
            writer.Write(slotIndex);

            writer.Write(m_activeTime);
        }

    }
}
