/*
 * Returns the outcome of a clan settings update: a task ID, a result code, the public flag, the
 * member limit, the required score and the mark index. These travel in that order as Int32, Int32,
 * Boolean and three Int16 values, written by either Serialize overload and read back by either
 * reader constructor.
 */
using System;
using TalnoLia;

namespace CGS_Packet
{
    public struct PKT_GS_C_UPDATE_CLAN_CONFIG : IPKT
    {
        public Int32									m_taskId;
        public TypeDefine.CGS_Result					m_result;
        public Boolean									m_publicState;
        /// <summary>
        /// Held as Int16, so the member limit, the required score and the mark index each lie
        /// between -32768 and 32767.
        /// </summary>
        public Int16									m_maxClanMember;
        public Int16									m_requireScore;
        public Int16									m_markIndex;

        public PKT_GS_C_UPDATE_CLAN_CONFIG(ref Int32 taskId, ref TypeDefine.CGS_Result result, ref Boolean publicState, ref Int16 maxClanMember, ref Int16 requireScore, ref Int16 markIndex)
        {
            m_taskId = taskId;
            m_result = result;
            m_publicState = publicState;
            m_maxClanMember = maxClanMember;
            m_requireScore = requireScore;
            m_markIndex = markIndex;
        }

		public PKT_GS_C_UPDATE_CLAN_CONFIG(ref PKT_GS_C_UPDATE_CLAN_CONFIG rv)
		{
			m_taskId = rv.m_taskId;
			m_result = rv.m_result;
			m_publicState = rv.m_publicState;
			m_maxClanMember = rv.m_maxClanMember;
			m_requireScore = rv.m_requireScore;
			m_markIndex = rv.m_markIndex;
		}
		
		public PKT_GS_C_UPDATE_CLAN_CONFIG(ref PacketReader reader)
		{
			this = new PKT_GS_C_UPDATE_CLAN_CONFIG();
			
			reader.Read(out m_taskId);
			// The result code is read into an Int32 and cast to CGS_Result, matching the Int32
			// cast in Serialize.
			Int32 _result; reader.Read(out _result); m_result = (TypeDefine.CGS_Result)_result;
			// The Boolean sits between the result code and the Int16 values, and moving it would
			// misalign the three reads after it.
			reader.Read(out m_publicState);
			reader.Read(out m_maxClanMember);
			reader.Read(out m_requireScore);
			reader.Read(out m_markIndex);
		}
		public PKT_GS_C_UPDATE_CLAN_CONFIG(ref ContentReader reader)
		{
			this = new PKT_GS_C_UPDATE_CLAN_CONFIG();
			
			reader.Read(out m_taskId);
			Int32 _result; reader.Read(out _result); m_result = (TypeDefine.CGS_Result)_result;
			reader.Read(out m_publicState);
			reader.Read(out m_maxClanMember);
			reader.Read(out m_requireScore);
			reader.Read(out m_markIndex);
		}

		public void Serialize(ref PacketWriter writer)
		{
			writer.Write(m_taskId);
			Int32 _result = (Int32)m_result; writer.Write(_result);
			writer.Write(m_publicState);
			writer.Write(m_maxClanMember);
			writer.Write(m_requireScore);
			writer.Write(m_markIndex);
		}
		public void Serialize(ref ContentWriter writer)
		{
			writer.Write(m_taskId);
			Int32 _result = (Int32)m_result; writer.Write(_result);
			writer.Write(m_publicState);
			writer.Write(m_maxClanMember);
			writer.Write(m_requireScore);
			writer.Write(m_markIndex);
		}
	}
}
