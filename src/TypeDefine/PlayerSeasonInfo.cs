/*
 * Holds one player's season record (id, grade, promotion progress, score, reward flag and finish
 * date) and writes or reads it in a fixed sequence through either a packet or a content stream.
 * The grade goes out as an int but the progress as a byte, so the readers must mirror those widths
 * exactly. The packet and content overloads are line-for-line twins, so a change to one pair must
 * be matched in the other for both streams to stay readable.
 */
namespace TypeDefine
{
    [System.Serializable]
    public struct PlayerSeasonInfo
    {
        public ushort m_seasonId;                       // 시즌 번호
        public SEASONGRADE_CODE m_seasonGrade;          // 시즌 등급
        public SEASON_PROGRESS m_seasonProgress;        // 승급전 진행도
        public ushort m_seasonScore;                    // 시즌 점수
        public bool m_hasReward;                        // 시즌 보상 수령 여부
        public long m_finishDate;                       // 시즌 종료 날짜

        public PlayerSeasonInfo(ushort seasonId, SEASONGRADE_CODE seasonGrade, SEASON_PROGRESS seasonProgress, ushort seasonScore, bool hasReward, long finishDate)
        {
            m_seasonId = seasonId;
            m_seasonGrade = seasonGrade;
            m_seasonProgress = seasonProgress;
            m_seasonScore = seasonScore;
            m_hasReward = hasReward;
            m_finishDate = finishDate;
        }

        //=========================================================
        // 공통 함수
        //=========================================================
        // 패킷 직렬화
        public void Serialize(ref TalnoLia.PacketWriter writer)
        {
            writer.Write(m_seasonId);

            // The grade is widened to a full int, unlike the byte-sized enums elsewhere.
            // Deserialize reads it back with an int Read, so shrinking only one side would
            // misalign everything after it.
            int seasonGrade = (int)m_seasonGrade;
            writer.Write(seasonGrade);

            // Progress fits in one byte. The cast keeps only the low 8 bits, so enum values must
            // stay below 256 to come back unchanged.
            byte seasonProgress = (byte)m_seasonProgress;
            writer.Write(seasonProgress);

            writer.Write(m_seasonScore);

            writer.Write(m_hasReward);

            writer.Write(m_finishDate);
        }

        // 콘텐츠 직렬화
        public void Serialize(ref TalnoLia.ContentWriter writer)
        {
            writer.Write(m_seasonId);

            int seasonGrade = (int)m_seasonGrade;
            writer.Write(seasonGrade);

            byte seasonProgress = (byte)m_seasonProgress;
            writer.Write(seasonProgress);

            writer.Write(m_seasonScore);

            writer.Write(m_hasReward);

            writer.Write(m_finishDate);
        }

        // 패킷 역직렬화
        public void Deserialize(ref TalnoLia.PacketReader reader)
        {
            reader.Read(out m_seasonId);

            // The grade is read into a local int first because an out argument must match the
            // parameter type exactly and cannot target the enum field directly.
            int seasonGrade;
            reader.Read(out seasonGrade);
            m_seasonGrade = (SEASONGRADE_CODE)seasonGrade;

            byte seasonProgress;
            reader.Read(out seasonProgress);
            m_seasonProgress = (SEASON_PROGRESS)seasonProgress;

            reader.Read(out m_seasonScore);

            reader.Read(out m_hasReward);

            reader.Read(out m_finishDate);
        }

        // 콘텐츠 역직렬화
        public void Deserialize(ref TalnoLia.ContentReader reader)
        {
            reader.Read(out m_seasonId);

            int seasonGrade;
            reader.Read(out seasonGrade);
            m_seasonGrade = (SEASONGRADE_CODE)seasonGrade;

            byte seasonProgress;
            reader.Read(out seasonProgress);
            m_seasonProgress = (SEASON_PROGRESS)seasonProgress;

            reader.Read(out m_seasonScore);

            reader.Read(out m_hasReward);

            reader.Read(out m_finishDate);
        }
    }
}
