/*
 * Carries the result of a player search: a result code, the player's summary, their clan summary,
 * a score and a profile icon. Instances come from values, a copy, or a PacketReader or
 * ContentReader, and they go out through the Serialize overload for the matching writer. The two
 * summaries read and write their own bytes in place on the shared stream, between the result code
 * and the score, so the four methods must keep that exact order.
 */
using System;
using TalnoLia;

namespace CGS_Packet
{
    public struct PKT_GS_C_SEARCH_PLAYER : IPKT
    {
        #region Members
        public Int32 m_taskId;
        public TypeDefine.CGS_Result m_result;
        public TypeDefine.PlayerSummary m_playerInfo;
        public TypeDefine.ClanSummary m_clanInfo;  // 가입된 클랜 정보
        public Int32 m_eloScore;  // 개인 경쟁전 점수
        public Int16 m_profileIcon;  // 대표 프로필 정보
        #endregion

        #region Private Method

        #endregion

        #region Constructor, Destructor
        public PKT_GS_C_SEARCH_PLAYER(ref Int32 taskId, ref TypeDefine.CGS_Result result, ref TypeDefine.PlayerSummary playerInfo, ref TypeDefine.ClanSummary clanInfo, ref Int32 eloScore, ref Int16 profileIcon)
        {
            m_taskId = taskId;
            m_result = result;
            m_playerInfo = playerInfo;
            m_clanInfo = clanInfo;
            m_eloScore = eloScore;
            m_profileIcon = profileIcon;
        }

        public PKT_GS_C_SEARCH_PLAYER(ref PKT_GS_C_SEARCH_PLAYER rv)
        {
            m_taskId = rv.m_taskId;
            m_result = rv.m_result;
            m_playerInfo = rv.m_playerInfo;
            m_clanInfo = rv.m_clanInfo;
            m_eloScore = rv.m_eloScore;
            m_profileIcon = rv.m_profileIcon;
        }

        public PKT_GS_C_SEARCH_PLAYER(ref PacketReader reader)
        {
            this = new PKT_GS_C_SEARCH_PLAYER();

            reader.Read(out m_taskId);
            { Int32 data; reader.Read(out data); m_result = (TypeDefine.CGS_Result)data; }
            // Each summary consumes its own bytes from the reader, so the score and icon are read
            // only after both summaries have finished.
            m_playerInfo.Deserialize(ref reader);
            m_clanInfo.Deserialize(ref reader);
            reader.Read(out m_eloScore);
            reader.Read(out m_profileIcon);
        }

        public PKT_GS_C_SEARCH_PLAYER(ref ContentReader reader)
        {
            this = new PKT_GS_C_SEARCH_PLAYER();

            reader.Read(out m_taskId);
            { Int32 data; reader.Read(out data); m_result = (TypeDefine.CGS_Result)data; }
            m_playerInfo.Deserialize(ref reader);
            m_clanInfo.Deserialize(ref reader);
            reader.Read(out m_eloScore);
            reader.Read(out m_profileIcon);
        }

        public void Serialize(ref PacketWriter writer)
        {
            // Writing mirrors the reader constructors step for step; changing the order here
            // without changing them would shift every later field.
            writer.Write(m_taskId);
            { Int32 data = (Int32)m_result; writer.Write(data); }
            m_playerInfo.Serialize(ref writer);
            m_clanInfo.Serialize(ref writer);
            writer.Write(m_eloScore);
            writer.Write(m_profileIcon);
        }

        public void Serialize(ref ContentWriter writer)
        {
            writer.Write(m_taskId);
            { Int32 data = (Int32)m_result; writer.Write(data); }
            m_playerInfo.Serialize(ref writer);
            m_clanInfo.Serialize(ref writer);
            writer.Write(m_eloScore);
            writer.Write(m_profileIcon);
        }

        #endregion

    }

}
