/*
 * Holds a task id, a result code, two times and an optional list of RewardBoxInfo, and converts
 * them to and from packet or content streams. The fixed fields come first: task id, result as an
 * int, free reward time, then medal reward time. The list follows with a presence byte (0 for
 * present, 1 for null), an int count, and each box serialized by itself. Null and empty lists are
 * distinct on the wire. The two reader constructors and two Serialize methods must agree field by
 * field.
 */
using System.Collections.Generic;
using TalnoLia;

namespace CGS_Packet
{
    public struct PKT_GS_C_GET_PLAYER_REWARD_BOX : IPKT
    {
        public int m_taskId;
        public TypeDefine.CGS_Result m_result;
        public System.DateTime m_freeRewardTime;
        public System.DateTime m_medalRewardTime;
        public List<TypeDefine.RewardBoxInfo> m_rewardBoxList;

        /// <summary>
        /// The time arguments are value types and are copied. The list is kept by reference, so
        /// later changes by the caller are seen at serialization.
        /// </summary>
        public PKT_GS_C_GET_PLAYER_REWARD_BOX(ref int taskId, ref TypeDefine.CGS_Result result
            , ref System.DateTime freeRewardTime
            , ref System.DateTime medalRewardTime
            , List<TypeDefine.RewardBoxInfo> rewardBoxList)
        {
            this.m_taskId = taskId;
            this.m_result = result;
            this.m_freeRewardTime = freeRewardTime;
            this.m_medalRewardTime = medalRewardTime;
            this.m_rewardBoxList = rewardBoxList;
        }

        /// <summary>
        /// Shares rv's list rather than copying its items.
        /// </summary>
        public PKT_GS_C_GET_PLAYER_REWARD_BOX(ref PKT_GS_C_GET_PLAYER_REWARD_BOX rv)
        {
            this.m_taskId = rv.m_taskId;
            this.m_result = rv.m_result;
            this.m_freeRewardTime = rv.m_freeRewardTime;
            this.m_medalRewardTime = rv.m_medalRewardTime;
            this.m_rewardBoxList = rv.m_rewardBoxList;
        }

        /// <summary>
        /// Starts from defaults, then reads the fields in wire order, ending with the framed list.
        /// </summary>
        public PKT_GS_C_GET_PLAYER_REWARD_BOX(ref PacketReader reader)
        {
            this = new PKT_GS_C_GET_PLAYER_REWARD_BOX();
            reader.Read(out this.m_taskId);

            int result;
            reader.Read(out result);
            this.m_result = (TypeDefine.CGS_Result)result;

            // The two times are read in the order free, then medal. Swapping them here or in
            // Serialize would silently exchange their values.
            reader.Read(out this.m_freeRewardTime);
            reader.Read(out this.m_medalRewardTime);
            // List<TypeDefine.RewardBoxInfo> rewardBoxList
            byte existsFlag_rewardBoxList;
            reader.Read(out existsFlag_rewardBoxList);
            // Only a flag of 0 means a list follows. Otherwise m_rewardBoxList stays null and no
            // count is read.
            if (existsFlag_rewardBoxList == 0)
            {
                this.m_rewardBoxList = new List<TypeDefine.RewardBoxInfo>();
                int sizeOfList = 0;
                // For example, a count of 3 creates three RewardBoxInfo values. Each is filled by
                // Deserialize before it is added. A count of 0 or less leaves an empty list.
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
            
        }

        /// <summary>
        /// Mirrors the PacketReader constructor byte for byte. A change to one must be made to the
        /// other.
        /// </summary>
        public PKT_GS_C_GET_PLAYER_REWARD_BOX(ref ContentReader reader)
        {
            this = new PKT_GS_C_GET_PLAYER_REWARD_BOX();
            reader.Read(out this.m_taskId);

            int result;
            reader.Read(out result);
            this.m_result = (TypeDefine.CGS_Result)result;

            reader.Read(out this.m_freeRewardTime);
            reader.Read(out this.m_medalRewardTime);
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
            
        }

        public void Serialize(ref PacketWriter writer)
        {
            writer.Write(this.m_taskId);

            int result = (int)m_result;
            writer.Write(result);

            // The times are written in the same order they are read: free reward time, then medal
            // reward time.
            writer.Write(m_freeRewardTime);

            writer.Write(m_medalRewardTime);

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

        }

        /// <summary>
        /// ContentWriter form of the same layout, kept in the same order.
        /// </summary>
        public void Serialize(ref ContentWriter writer)
        {
            writer.Write(this.m_taskId);

            int result = (int)m_result;
            writer.Write(result);

            writer.Write(m_freeRewardTime);

            writer.Write(m_medalRewardTime);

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

        }

    }
}
