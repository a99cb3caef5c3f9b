/*
 * Holds a task id, a result code and one PlayerAdditionalData value, and converts them to and from
 * packet or content streams. The additional data has no presence flag or length prefix. It always
 * follows the two ints, and it is read and written by its own Deserialize and Serialize methods,
 * so that type decides how many bytes it takes. The two reader constructors and two Serialize
 * methods must keep the same order: task id, result, additional data.
 */
using TalnoLia;

namespace CGS_Packet
{
    public struct PKT_GS_C_GET_PLAYER_ADDITIONAL_DATA : IPKT
    {
        public int m_taskId;
        public TypeDefine.CGS_Result m_result;
        public TypeDefine.PlayerAdditionalData m_additionalData;

        public PKT_GS_C_GET_PLAYER_ADDITIONAL_DATA(ref int taskId, ref TypeDefine.CGS_Result result
            , ref TypeDefine.PlayerAdditionalData additionalData)
        {
            this.m_taskId = taskId;
            this.m_result = result;
            this.m_additionalData = additionalData;
        }

        public PKT_GS_C_GET_PLAYER_ADDITIONAL_DATA(ref PKT_GS_C_GET_PLAYER_ADDITIONAL_DATA rv)
        {
            this.m_taskId = rv.m_taskId;
            this.m_result = rv.m_result;
            this.m_additionalData = rv.m_additionalData;
        }

        /// <summary>
        /// Zero-fills the struct, reads the two ints, then hands the same reader to
        /// m_additionalData, which goes on from the reader's current position.
        /// </summary>
        public PKT_GS_C_GET_PLAYER_ADDITIONAL_DATA(ref PacketReader reader)
        {
            this = new PKT_GS_C_GET_PLAYER_ADDITIONAL_DATA();
            reader.Read(out this.m_taskId);

            int result;
            reader.Read(out result);
            // Casting an int to an enum keeps any number, so a result code that has no named
            // CGS_Result member is stored as that raw value.
            this.m_result = (TypeDefine.CGS_Result)result;

            // TypeDefine.PlayerAdditionalData additionalData
            {
                this.m_additionalData.Deserialize(ref reader);
            }
            
        }

        public PKT_GS_C_GET_PLAYER_ADDITIONAL_DATA(ref ContentReader reader)
        {
            this = new PKT_GS_C_GET_PLAYER_ADDITIONAL_DATA();
            reader.Read(out this.m_taskId);

            int result;
            reader.Read(out result);
            this.m_result = (TypeDefine.CGS_Result)result;

            // TypeDefine.PlayerAdditionalData additionalData
            {
                this.m_additionalData.Deserialize(ref reader);
            }
            
        }

        /// <summary>
        /// Writes the task id, then the result widened to an int, then lets the additional data
        /// append its own bytes to the same writer.
        /// </summary>
        public void Serialize(ref PacketWriter writer)
        {
            writer.Write(this.m_taskId);

            int result = (int)m_result;
            writer.Write(result);


            // additionalData
            {
                // TypeDefine.PlayerAdditionalData
                this.m_additionalData.Serialize(ref writer);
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


            // additionalData
            {
                // TypeDefine.PlayerAdditionalData
                this.m_additionalData.Serialize(ref writer);
            }
            
        }

    }
}
