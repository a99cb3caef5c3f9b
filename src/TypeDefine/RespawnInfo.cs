/*
 * Bundles what an actor needs when it respawns: its id, position and rotation vectors, and four
 * health values. Each Serialize overload writes the id, position, rotation, then max, current,
 * extra and extend health in that order. Each Deserialize overload reads the same sequence and
 * hands the two vectors to Vector3D's own methods.
 */
namespace TypeDefine
{
    [System.Serializable]
    public struct RespawnInfo
    {
        public ushort m_actorId;                // 액터 별 아이디
        public Vector3D m_respawnPos;           // 리스폰 시 엑터의 위치
        public Vector3D m_respawnRot;           // 리스폰 시 엑터의 회전값
        public short m_maxHP;                   // 리스폰 시 액터의 최대 체력
        public short m_currentHP;               // 리스폰 시 액터의 현재 체력
        public short m_extraHP;                 // 리스폰 시 액터의 추가 체력
        public short m_extendHp;                // 리스폰 시 액터의 연장 체력

        // 리스폰 정보 생성자
        public RespawnInfo(ushort actorId, Vector3D respawnPos, Vector3D respawnRot, short maxHP, short currentHP, short extraHP, short extendHp) : this()
        {
            // The : this() call zero-initializes every field before these assignments run.
            m_actorId = actorId;

            m_respawnPos = respawnPos;

            m_respawnRot = respawnRot;

            m_maxHP = maxHP;

            m_currentHP = currentHP;

            m_extraHP = extraHP;

            m_extendHp = extendHp;
        }

        //=========================================================
        // 공통 함수
        //=========================================================
        // 패킷 직렬화
        public void Serialize(ref TalnoLia.PacketWriter writer)
        {
            writer.Write(m_actorId);

            // Position and rotation are nested struct calls, so their values land inline between
            // the id and the health values.
            m_respawnPos.Serialize(ref writer);

            m_respawnRot.Serialize(ref writer);

            // The health values are shorts, so each must lie between -32768 and 32767.
            writer.Write(m_maxHP);

            writer.Write(m_currentHP);

            writer.Write(m_extraHP);

            writer.Write(m_extendHp);
        }

        // 콘텐츠 직렬화
        public void Serialize(ref TalnoLia.ContentWriter writer)
        {
            writer.Write(m_actorId);

            m_respawnPos.Serialize(ref writer);

            m_respawnRot.Serialize(ref writer);

            writer.Write(m_maxHP);

            writer.Write(m_currentHP);

            writer.Write(m_extraHP);

            writer.Write(m_extendHp);
        }

        // 패킷 역직렬화
        public void Deserialize(ref TalnoLia.PacketReader reader)
        {
            reader.Read(out m_actorId);

            // Deserialize is called on the field itself, not on a copy. Inside a struct method a
            // struct field is a variable, so the nested struct fills m_respawnPos in place.
            m_respawnPos.Deserialize(ref reader);

            m_respawnRot.Deserialize(ref reader);

            reader.Read(out m_maxHP);

            reader.Read(out m_currentHP);

            reader.Read(out m_extraHP);

            reader.Read(out m_extendHp);
        }

        // 콘텐츠 역직렬화
        public void Deserialize(ref TalnoLia.ContentReader reader)
        {
            reader.Read(out m_actorId);

            m_respawnPos.Deserialize(ref reader);

            m_respawnRot.Deserialize(ref reader);

            reader.Read(out m_maxHP);

            reader.Read(out m_currentHP);

            reader.Read(out m_extraHP);

            reader.Read(out m_extendHp);
        }
    }
}
