/*
 * Holds a task id, a result code and an optional list of PostItem values, and converts them to and
 * from packet or content streams. The list is framed by a presence byte (0 for present, 1 for
 * null), then an int count, then that many items that each serialize themselves. Because of this
 * framing, a null list and an empty list come back as different values after a round trip. The two
 * reader constructors and two Serialize methods share one layout and must be changed together.
 */
using System.Collections.Generic;
using TalnoLia;

namespace CGS_Packet
{
    public struct PKT_GS_C_GET_PLAYER_POST_DATA : IPKT
    {
        public int m_taskId;
        public TypeDefine.CGS_Result m_result;
        public List<TypeDefine.PostItem> m_postList;

        /// <summary>
        /// The list argument is stored by reference, not copied.
        /// </summary>
        public PKT_GS_C_GET_PLAYER_POST_DATA(ref int taskId, ref TypeDefine.CGS_Result result
            , List<TypeDefine.PostItem> postList)
        {
            this.m_taskId = taskId;
            this.m_result = result;
            this.m_postList = postList;
        }

        /// <summary>
        /// Shares rv's list instead of copying its items, so a change through either packet is seen
        /// by both.
        /// </summary>
        public PKT_GS_C_GET_PLAYER_POST_DATA(ref PKT_GS_C_GET_PLAYER_POST_DATA rv)
        {
            this.m_taskId = rv.m_taskId;
            this.m_result = rv.m_result;
            this.m_postList = rv.m_postList;
        }

        /// <summary>
        /// Starts from an all-default struct, then reads the task id, the result and the framed
        /// list, in that order.
        /// </summary>
        public PKT_GS_C_GET_PLAYER_POST_DATA(ref PacketReader reader)
        {
            this = new PKT_GS_C_GET_PLAYER_POST_DATA();
            reader.Read(out this.m_taskId);

            int result;
            reader.Read(out result);
            this.m_result = (TypeDefine.CGS_Result)result;

            // List<TypeDefine.PostItem> postList
            byte existsFlag_postList;
            reader.Read(out existsFlag_postList);
            // Any nonzero flag produces a null list, and no count is read after it.
            if (existsFlag_postList == 0)
            {
                this.m_postList = new List<TypeDefine.PostItem>();
                int sizeOfList = 0;
                // For example, flag 0 followed by a count of 2 produces a list of two PostItems.
                // Flag 0 followed by a count of 0 produces an empty list.
                reader.Read(out sizeOfList);
                for (int i = 0; i < sizeOfList; ++i)
                {
                    TypeDefine.PostItem listItem;
                    // A new PostItem is created for each entry and filled by its own Deserialize
                    // before it is added.
                    listItem = new TypeDefine.PostItem();
                    listItem.Deserialize(ref reader);
                    this.m_postList.Add(listItem);
                }
            }
            else
            {
                this.m_postList = null;
            }
            
        }

        /// <summary>
        /// Mirrors the PacketReader constructor byte for byte. A change to one must be made to the
        /// other.
        /// </summary>
        public PKT_GS_C_GET_PLAYER_POST_DATA(ref ContentReader reader)
        {
            this = new PKT_GS_C_GET_PLAYER_POST_DATA();
            reader.Read(out this.m_taskId);

            int result;
            reader.Read(out result);
            this.m_result = (TypeDefine.CGS_Result)result;

            // List<TypeDefine.PostItem> postList
            byte existsFlag_postList;
            reader.Read(out existsFlag_postList);
            if (existsFlag_postList == 0)
            {
                this.m_postList = new List<TypeDefine.PostItem>();
                int sizeOfList = 0;
                reader.Read(out sizeOfList);
                for (int i = 0; i < sizeOfList; ++i)
                {
                    TypeDefine.PostItem listItem;
                    listItem = new TypeDefine.PostItem();
                    listItem.Deserialize(ref reader);
                    this.m_postList.Add(listItem);
                }
            }
            else
            {
                this.m_postList = null;
            }
            
        }

        public void Serialize(ref PacketWriter writer)
        {
            writer.Write(this.m_taskId);

            int result = (int)m_result;
            writer.Write(result);


            // postList
            if (this.m_postList != null)
            {
                byte exists_postList = 0;
                writer.Write(exists_postList);
                int countList = this.m_postList.Count;
                writer.Write(countList);
                for (int i = 0; i < countList; ++i)
                {
                    this.m_postList[i].Serialize(ref writer);
                }
            }
            else
            {
                byte existsFlag_postList = 1;
                writer.Write(existsFlag_postList);
            }

        }

        /// <summary>
        /// ContentWriter form of the same layout, in the same order.
        /// </summary>
        public void Serialize(ref ContentWriter writer)
        {
            writer.Write(this.m_taskId);

            int result = (int)m_result;
            writer.Write(result);


            // postList
            if (this.m_postList != null)
            {
                byte exists_postList = 0;
                writer.Write(exists_postList);
                int countList = this.m_postList.Count;
                writer.Write(countList);
                for (int i = 0; i < countList; ++i)
                {
                    this.m_postList[i].Serialize(ref writer);
                }
            }
            else
            {
                byte existsFlag_postList = 1;
                writer.Write(existsFlag_postList);
            }

        }

    }
}
