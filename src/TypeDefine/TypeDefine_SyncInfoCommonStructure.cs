/*
 * Defines small value types used to synchronize objects: an object's type and id, an actor's kills
 * and score, an integer 3D vector, a movement record and a hit record. MoveInfo and PickObject
 * embed one ObjectInfo and two Vector3D values. Their Serialize and Deserialize methods call the
 * nested ones in field order, so the wire layout is the parts laid end to end. Every type offers
 * identical packet and content overloads, and reading must follow exactly the order and widths
 * used in writing.
 */
namespace TypeDefine
{
    [System.Serializable]
    public struct ObjectInfo
    {
        /// <summary>
        /// The type is sent as a single byte, so OBJECT_TYPE values must be below 256 to survive a
        /// round trip.
        /// </summary>
        public OBJECT_TYPE m_type;
        public ushort m_id;

        // 오브젝트 정보 생성자
        public ObjectInfo(OBJECT_TYPE type, ushort id)
        {
            m_type = type;
            m_id = id;
        }

        //=========================================================
        // 공통 함수
        //=========================================================
        // 패킷 직렬화
        public void Serialize(ref TalnoLia.PacketWriter writer)
        {
            byte type = (byte)m_type;
            writer.Write(type);

            writer.Write(m_id);
        }

        // 콘텐츠 직렬화
        public void Serialize(ref TalnoLia.ContentWriter writer)
        {
            byte type = (byte)m_type;
            writer.Write(type);

            writer.Write(m_id);
        }

        // 패킷 역직렬화
        public void Deserialize(ref TalnoLia.PacketReader reader)
        {
            byte type;
            reader.Read(out type);
            m_type = (OBJECT_TYPE)type;

            reader.Read(out m_id);
        }

        // 콘텐츠 역직렬화
        public void Deserialize(ref TalnoLia.ContentReader reader)
        {
            byte type;
            reader.Read(out type);
            m_type = (OBJECT_TYPE)type;

            reader.Read(out m_id);
        }
    }

    [System.Serializable]
    public struct ActorScoreInfo
    {
        /// <summary>
        /// All three counters are unsigned 16-bit and hold 0 to 65535.
        /// </summary>
        public ushort m_actorId;
        public ushort m_kill;
        public ushort m_score;

        // 액터 킬 수, 스코어 정보 생성자
        public ActorScoreInfo(ushort actorId, ushort kill, ushort score)
        {
            m_actorId = actorId;
            m_kill = kill;
            m_score = score;
        }

        //=========================================================
        // 공통 함수
        //=========================================================
        // 패킷 직렬화
        public void Serialize(ref TalnoLia.PacketWriter writer)
        {
            // The fields are written as id, kills, score, and Deserialize reads the same three in
            // the same order. All three share one type, so swapping any two would exchange their
            // values with no error.
            writer.Write(m_actorId);

            writer.Write(m_kill);

            writer.Write(m_score);
        }

        // 콘텐츠 직렬화
        public void Serialize(ref TalnoLia.ContentWriter writer)
        {
            writer.Write(m_actorId);

            writer.Write(m_kill);

            writer.Write(m_score);
        }

        // 패킷 역직렬화
        public void Deserialize(ref TalnoLia.PacketReader reader)
        {
            reader.Read(out m_actorId);

            reader.Read(out m_kill);

            reader.Read(out m_score);
        }

        // 콘텐츠 역직렬화
        public void Deserialize(ref TalnoLia.ContentReader reader)
        {
            reader.Read(out m_actorId);

            reader.Read(out m_kill);

            reader.Read(out m_score);
        }
    }

    [System.Serializable]
    public struct Vector3D
    {
        /// <summary>
        /// The components are whole integers, so any fractional coordinate must be scaled or
        /// rounded before it is stored here.
        /// </summary>
        public int m_x;
        public int m_y;
        public int m_z;

        // 3차원 좌표계 위치 정보 생성자
        public Vector3D(int x, int y, int z)
        {
            m_x = x;
            m_y = y;
            m_z = z;
        }

        //=========================================================
        // 공통 함수
        //=========================================================
        // 패킷 직렬화
        public void Serialize(ref TalnoLia.PacketWriter writer)
        {
            // The x, y, z order is the whole layout. Every type that embeds a Vector3D relies on
            // it taking the same three int writes wherever it appears.
            writer.Write(m_x);
            writer.Write(m_y);
            writer.Write(m_z);
        }

        // 콘텐츠 직렬화
        public void Serialize(ref TalnoLia.ContentWriter writer)
        {
            writer.Write(m_x);
            writer.Write(m_y);
            writer.Write(m_z);
        }

        // 패킷 역직렬화
        public void Deserialize(ref TalnoLia.PacketReader reader)
        {
            // Reading straight into the fields with out works because a struct method may pass its
            // own fields by reference.
            reader.Read(out m_x);
            reader.Read(out m_y);
            reader.Read(out m_z);
        }

        // 콘텐츠 역직렬화
        public void Deserialize(ref TalnoLia.ContentReader reader)
        {
            reader.Read(out m_x);
            reader.Read(out m_y);
            reader.Read(out m_z);
        }
    }

    [System.Serializable]
    public struct MoveInfo
    {
        public ObjectInfo m_objectInfo;
        public Vector3D m_pos;
        public Vector3D m_rot;

        // 이동한 오브젝트 정보 생성자
        public MoveInfo(ObjectInfo objectInfo, Vector3D pos, Vector3D rot)
        {
            m_objectInfo = objectInfo;
            m_pos = pos;
            m_rot = rot;
        }

        //=========================================================
        // 공통 함수
        //=========================================================
        // 패킷 직렬화
        public void Serialize(ref TalnoLia.PacketWriter writer)
        {
            // Object identity goes first, then position, then rotation. The Deserialize overloads
            // below read in that same order.
            m_objectInfo.Serialize(ref writer);

            m_pos.Serialize(ref writer);

            m_rot.Serialize(ref writer);
        }

        // 콘텐츠 직렬화
        public void Serialize(ref TalnoLia.ContentWriter writer)
        {
            m_objectInfo.Serialize(ref writer);

            m_pos.Serialize(ref writer);

            m_rot.Serialize(ref writer);
        }

        // 패킷 역직렬화
        public void Deserialize(ref TalnoLia.PacketReader reader)
        {
            // Each nested Deserialize is called on the field itself, so the struct fills in place.
            // Calling it on a copy would leave these fields unchanged.
            m_objectInfo.Deserialize(ref reader);

            m_pos.Deserialize(ref reader);

            m_rot.Deserialize(ref reader);
        }

        // 콘텐츠 역직렬화
        public void Deserialize(ref TalnoLia.ContentReader reader)
        {
            m_objectInfo.Deserialize(ref reader);

            m_pos.Deserialize(ref reader);

            m_rot.Deserialize(ref reader);
        }
    }

    [System.Serializable]
    public struct PickObject
    {
        /// <summary>
        /// Identifies the struck object. Its type byte and id are the first values written in this
        /// record.
        /// </summary>
        public ObjectInfo m_objectInfo;
        public DAMAGE_TYPE m_damageType;
        /// <summary>
        /// The hit count is a byte, 0 to 255.
        /// </summary>
        public byte m_hitCount;
        public Vector3D m_pos;
        public Vector3D m_rot;
        public HIT_TYPE m_hitType;

        // 타격을 받는 오브젝트 정보 생성자
        public PickObject(ObjectInfo objectInfo, DAMAGE_TYPE damageType, byte hitCount, Vector3D pos, Vector3D rot, HIT_TYPE hitType)
        {
            m_objectInfo = objectInfo;
            m_damageType = damageType;
            m_hitCount = hitCount;
            m_pos = pos;
            m_rot = rot;
            m_hitType = hitType;
        }

        //=========================================================
        // 공통 함수
        //=========================================================
        // 패킷 직렬화
        public void Serialize(ref TalnoLia.PacketWriter writer)
        {
            // Damage type is written between the object identity and the hit count, and hit type
            // comes last after the two vectors. The two enum casts each keep only the low 8 bits.
            m_objectInfo.Serialize(ref writer);

            byte damageType = (byte)m_damageType;
            writer.Write(damageType);

            writer.Write(m_hitCount);

            m_pos.Serialize(ref writer);

            m_rot.Serialize(ref writer);

            byte hitType = (byte)m_hitType;
            writer.Write(hitType);
        }

        // 콘텐츠 직렬화
        public void Serialize(ref TalnoLia.ContentWriter writer)
        {
            m_objectInfo.Serialize(ref writer);

            byte damageType = (byte)m_damageType;
            writer.Write(damageType);

            writer.Write(m_hitCount);

            m_pos.Serialize(ref writer);

            m_rot.Serialize(ref writer);

            byte hitType = (byte)m_hitType;
            writer.Write(hitType);
        }

        // 패킷 역직렬화
        public void Deserialize(ref TalnoLia.PacketReader reader)
        {
            m_objectInfo.Deserialize(ref reader);

            // Damage type is read into a byte local and then cast, mirroring the write. Reading it
            // at any other width would misread the hit count and both vectors after it.
            byte damageType;
            reader.Read(out damageType);
            m_damageType = (DAMAGE_TYPE)damageType;

            reader.Read(out m_hitCount);

            m_pos.Deserialize(ref reader);

            m_rot.Deserialize(ref reader);

            // Hit type is the last byte of the record, and Deserialize stops here.
            byte hitType;
            reader.Read(out hitType);
            m_hitType = (HIT_TYPE)hitType;
        }

        // 콘텐츠 역직렬화
        public void Deserialize(ref TalnoLia.ContentReader reader)
        {
            m_objectInfo.Deserialize(ref reader);

            byte damageType;
            reader.Read(out damageType);
            m_damageType = (DAMAGE_TYPE)damageType;

            reader.Read(out m_hitCount);

            m_pos.Deserialize(ref reader);

            m_rot.Deserialize(ref reader);

            byte hitType;
            reader.Read(out hitType);
            m_hitType = (HIT_TYPE)hitType;
        }
    }
}
