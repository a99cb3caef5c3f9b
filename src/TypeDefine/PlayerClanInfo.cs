/*
 * Carries a player's clan sequence, mark, name and authority, and copies them to and from either a
 * packet stream or a content stream. All four methods use the same field order and the same widths
 * (long, uint, string, then one byte). A value written by one Serialize overload therefore reads
 * back field for field through the matching Deserialize overload.
 */
namespace TypeDefine
{
    [System.Serializable]
    public struct PlayerClanInfo
    {
        public long m_clanSeq;              // 클랜 시퀀스
        public uint m_clanMark;             // 클랜 마크
        public string m_clanName;           // 클랜 이름
        public CLAN_AUTHORITY m_authority;  // 권한

        // 클랜 정보 생성자
        public PlayerClanInfo(long clanSeq, uint clanMark, string clanName, CLAN_AUTHORITY authority)
        {
            m_clanSeq = clanSeq;
            m_clanMark = clanMark;
            m_clanName = clanName;
            m_authority = authority;
        }

        //=========================================================
        // 공통 함수
        //=========================================================
        // 패킷 직렬화
        public void Serialize(ref TalnoLia.PacketWriter writer)
        {
            writer.Write(m_clanSeq);
            
            writer.Write(m_clanMark);

            writer.Write(m_clanName);

            // Authority travels as a single byte. In the default unchecked context the cast keeps
            // only the low 8 bits, so any enum value above 255 would not survive the round trip.
            byte authority = (byte)m_authority;
            writer.Write(authority);
        }

        // 콘텐츠 직렬화
        public void Serialize(ref TalnoLia.ContentWriter writer)
        {
            writer.Write(m_clanSeq);

            writer.Write(m_clanMark);

            writer.Write(m_clanName);

            byte authority = (byte)m_authority;
            writer.Write(authority);
        }

        // 패킷 역직렬화
        public void Deserialize(ref TalnoLia.PacketReader reader)
        {
            // Reads in the exact order Serialize wrote: sequence, mark, name, then the authority
            // byte. Reordering either side would shift every later field.
            reader.Read(out m_clanSeq);

            reader.Read(out m_clanMark);

            reader.Read(out m_clanName);

            byte authority;
            reader.Read(out authority);
            m_authority = (CLAN_AUTHORITY)authority;
        }

        // 콘텐츠 역직렬화
        public void Deserialize(ref TalnoLia.ContentReader reader)
        {
            reader.Read(out m_clanSeq);

            reader.Read(out m_clanMark);

            reader.Read(out m_clanName);

            byte authority;
            reader.Read(out authority);
            m_authority = (CLAN_AUTHORITY)authority;
        }
    }
}
