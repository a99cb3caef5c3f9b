/*
 * Carries the result of a development cheat that adds reward boxes, holding the result code, two
 * reward timestamps and the full list of reward boxes held. Like the other packets, it can be
 * built from values, copied, or read and written through either the Packet or the Content reader
 * and writer pair. The list is encoded as a one-byte null flag, followed, when present, by an
 * Int32 count and then each RewardBoxInfo serializing itself. Readers and writers must therefore
 * agree on that flag convention as well as on the field order.
 */
using System;
using System.Collections.Generic;
using TalnoLia;

namespace CGS_Packet
{
    public struct PKT_GS_C_DEVELOPMENT_CHEAT_ADD_REWARD_BOX : IPKT
    {
        #region Members
        public Int32 m_taskId;
        public TypeDefine.CGS_Result m_result;
        public DateTime m_freeRewardTime;  // 마지막 무료 리워드 받은 시간
        public DateTime m_medalRewardTime;  // 마지막 훈장 리워드 받은 시간
        public List<TypeDefine.RewardBoxInfo> m_rewardBoxList;  // 보유중인 리워드 박스 리스트
        #endregion

        #region Private Method

        #endregion

        #region Constructor, Destructor
        /// <summary>
        /// The list is stored by reference, not copied, so later changes to the caller's list show
        /// up in this packet.
        /// </summary>
        public PKT_GS_C_DEVELOPMENT_CHEAT_ADD_REWARD_BOX(ref Int32 taskId, ref TypeDefine.CGS_Result result, ref DateTime freeRewardTime, ref DateTime medalRewardTime, List<TypeDefine.RewardBoxInfo> rewardBoxList)
        {
            m_taskId = taskId;
            m_result = result;
            m_freeRewardTime = freeRewardTime;
            m_medalRewardTime = medalRewardTime;
            m_rewardBoxList = rewardBoxList;
        }

        /// <summary>
        /// The copy shares rv's list object; only the scalar and DateTime fields are independent
        /// copies.
        /// </summary>
        public PKT_GS_C_DEVELOPMENT_CHEAT_ADD_REWARD_BOX(ref PKT_GS_C_DEVELOPMENT_CHEAT_ADD_REWARD_BOX rv)
        {
            m_taskId = rv.m_taskId;
            m_result = rv.m_result;
            m_freeRewardTime = rv.m_freeRewardTime;
            m_medalRewardTime = rv.m_medalRewardTime;
            m_rewardBoxList = rv.m_rewardBoxList;
        }

        public PKT_GS_C_DEVELOPMENT_CHEAT_ADD_REWARD_BOX(ref PacketReader reader)
        {
            // Starting from defaults leaves the list null until the null flag read below says
            // otherwise.
            this = new PKT_GS_C_DEVELOPMENT_CHEAT_ADD_REWARD_BOX();

            reader.Read(out m_taskId);
            { Int32 data; reader.Read(out data); m_result = (TypeDefine.CGS_Result)data; }
            reader.Read(out m_freeRewardTime);
            reader.Read(out m_medalRewardTime);
            { byte isNull; reader.Read(out isNull); if(isNull == 0) {
            // A flag of 0 means a list follows; any other value, not only 1, is taken as null, and
            // nothing more is read for the list.
            m_rewardBoxList = new List<TypeDefine.RewardBoxInfo>();
            { Int32 size = 0; reader.Read(out size); for(int i_rewardBoxList = 0; i_rewardBoxList < size; i_rewardBoxList++) {TypeDefine.RewardBoxInfo elem;
            // Elements are read one at a time with their own Deserialize, in the order they were
            // written; a count of 0 or below gives an empty, non-null list.
            elem = new TypeDefine.RewardBoxInfo(); elem.Deserialize(ref reader);
            m_rewardBoxList.Add(elem); }}} else { m_rewardBoxList = null; }
            }
        }

        public PKT_GS_C_DEVELOPMENT_CHEAT_ADD_REWARD_BOX(ref ContentReader reader)
        {
            this = new PKT_GS_C_DEVELOPMENT_CHEAT_ADD_REWARD_BOX();

            reader.Read(out m_taskId);
            { Int32 data; reader.Read(out data); m_result = (TypeDefine.CGS_Result)data; }
            reader.Read(out m_freeRewardTime);
            reader.Read(out m_medalRewardTime);
            { byte isNull; reader.Read(out isNull); if(isNull == 0) {
            m_rewardBoxList = new List<TypeDefine.RewardBoxInfo>();
            { Int32 size = 0; reader.Read(out size); for(int i_rewardBoxList = 0; i_rewardBoxList < size; i_rewardBoxList++) {TypeDefine.RewardBoxInfo elem;
            elem = new TypeDefine.RewardBoxInfo(); elem.Deserialize(ref reader);
            m_rewardBoxList.Add(elem); }}} else { m_rewardBoxList = null; }
            }
        }

        public void Serialize(ref PacketWriter writer)
        {
            writer.Write(m_taskId);
            { Int32 data = (Int32)m_result; writer.Write(data); }
            writer.Write(m_freeRewardTime);
            writer.Write(m_medalRewardTime);
            { if(m_rewardBoxList != null) { {byte isNull = (byte)(0); writer.Write(isNull); }
            { Int32 size = m_rewardBoxList.Count; writer.Write(size); for(int i_rewardBoxList = 0; i_rewardBoxList < size; i_rewardBoxList++) {  {TypeDefine.RewardBoxInfo elem = m_rewardBoxList[i_rewardBoxList];
            // Example: a list of two boxes is written as flag 0, count 2, then both boxes; an
            // empty list as flag 0 and count 0; a null list as the single byte 1.
            elem.Serialize(ref writer); }}}} else { {byte isNull = (byte)(1); writer.Write(isNull); }}
            }
        }

        public void Serialize(ref ContentWriter writer)
        {
            writer.Write(m_taskId);
            { Int32 data = (Int32)m_result; writer.Write(data); }
            writer.Write(m_freeRewardTime);
            writer.Write(m_medalRewardTime);
            { if(m_rewardBoxList != null) { {byte isNull = (byte)(0); writer.Write(isNull); }
            { Int32 size = m_rewardBoxList.Count; writer.Write(size); for(int i_rewardBoxList = 0; i_rewardBoxList < size; i_rewardBoxList++) {  {TypeDefine.RewardBoxInfo elem = m_rewardBoxList[i_rewardBoxList];
            elem.Serialize(ref writer); }}}} else { {byte isNull = (byte)(1); writer.Write(isNull); }}
            }
        }

        #endregion

    }

}
