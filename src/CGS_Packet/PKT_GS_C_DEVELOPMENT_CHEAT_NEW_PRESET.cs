/*
 * Carries the result of a development cheat that creates a preset, pairing the result code with
 * the new PresetSlotInfo. It can be built from values, copied, or read from a PacketReader or
 * ContentReader, and it is written back through the matching Serialize overload. The task ID and
 * an Int32 result code come first. The preset then reads or writes its own bytes on the same
 * stream.
 */
using System;
using TalnoLia;

namespace CGS_Packet
{
    public struct PKT_GS_C_DEVELOPMENT_CHEAT_NEW_PRESET : IPKT
    {
        #region Members
        public Int32 m_taskId;  // 사용자가 부여하는 ID값입니다
        public TypeDefine.CGS_Result m_result;
        public TypeDefine.PresetSlotInfo m_newPreset;  // 생성된 프리셋 슬롯 정보
        #endregion

        #region Private Method

        #endregion

        #region Constructor, Destructor
        public PKT_GS_C_DEVELOPMENT_CHEAT_NEW_PRESET(ref Int32 taskId, ref TypeDefine.CGS_Result result, ref TypeDefine.PresetSlotInfo newPreset)
        {
            m_taskId = taskId;
            m_result = result;
            m_newPreset = newPreset;
        }

        public PKT_GS_C_DEVELOPMENT_CHEAT_NEW_PRESET(ref PKT_GS_C_DEVELOPMENT_CHEAT_NEW_PRESET rv)
        {
            m_taskId = rv.m_taskId;
            m_result = rv.m_result;
            m_newPreset = rv.m_newPreset;
        }

        public PKT_GS_C_DEVELOPMENT_CHEAT_NEW_PRESET(ref PacketReader reader)
        {
            this = new PKT_GS_C_DEVELOPMENT_CHEAT_NEW_PRESET();

            reader.Read(out m_taskId);
            { Int32 data; reader.Read(out data); m_result = (TypeDefine.CGS_Result)data; }
            // The preset deserializes in place from the shared reader, so its layout is defined by
            // PresetSlotInfo and must match what its Serialize writes.
            m_newPreset.Deserialize(ref reader);
        }

        public PKT_GS_C_DEVELOPMENT_CHEAT_NEW_PRESET(ref ContentReader reader)
        {
            this = new PKT_GS_C_DEVELOPMENT_CHEAT_NEW_PRESET();

            reader.Read(out m_taskId);
            { Int32 data; reader.Read(out data); m_result = (TypeDefine.CGS_Result)data; }
            m_newPreset.Deserialize(ref reader);
        }

        public void Serialize(ref PacketWriter writer)
        {
            writer.Write(m_taskId);
            { Int32 data = (Int32)m_result; writer.Write(data); }
            m_newPreset.Serialize(ref writer);
        }

        public void Serialize(ref ContentWriter writer)
        {
            writer.Write(m_taskId);
            { Int32 data = (Int32)m_result; writer.Write(data); }
            m_newPreset.Serialize(ref writer);
        }

        #endregion

    }

}
