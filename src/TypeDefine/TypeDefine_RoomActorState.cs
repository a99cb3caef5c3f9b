using System.Collections.Generic;

namespace TypeDefine
{

    /// <summary>
    /// State of one actor or object in a room. It is a class, not a struct, so SpawnActorInfo can
    /// extend it and add its lists after these fields.
    /// </summary>
    [System.Serializable]
    public class RoomActorInfo
    {
        public OBJECT_TYPE m_objectType;       // 오브젝트 타입
        public ACTOR_TYPE m_actorType;         // 액터의 타입(유인원, 고릴라)
        public ushort m_actorId;               // 액터의 아이디
        public string m_nickname;              // 액터의 닉네임
        public TEAM m_team;                    // 액터의 팀
        public ushort m_actorLevel;            // 액터의 레벨

        /// <summary>
        /// Sent as a byte between the level and the spawn number, so the reader takes it from the
        /// same position.
        /// </summary>
        public ACTOR_ROOM_STATE m_actorRoomState;  // 액터의 룸 상태

        public byte m_spawnPos;                // 액터의 스폰 번호

        /// <summary>
        /// The four hit point values are signed shorts, so each must stay within -32768 to 32767.
        /// </summary>
        public short m_maxHp;                  // 액터의 최대 체력
        public short m_currentHp;              // 현재 체력
        public short m_extraHp;                // 여분 체력
        public short m_extendHp;               // 연장전 체력

        /// <summary>
        /// Position and rotation are integer vectors written inline as three ints each, twelve
        /// bytes apiece.
        /// </summary>
        public Vector3D m_pos;            // 액터의 현재 위치
        public Vector3D m_rot;            // 액터의 현재 회전값

        public byte m_currentPreset;           // 현재 프리셋
        public List<byte> m_presetList;        // 프리셋 리스트

        public ushort m_ownerID;                // 오너 아이디
        public ITEM_CODE m_actionItemID;        // 액션 아이템 아이디

        // 생성자
        public RoomActorInfo() { }

        // 생성자
        public RoomActorInfo(OBJECT_TYPE objectType, ACTOR_TYPE actorType, ushort actorId, string nickname, 
            TEAM team, ushort actorLevel, ACTOR_ROOM_STATE actorRoomState, byte spawnPos, short maxHp, short currentHp, 
            short extraHp, short extendHp, Vector3D pos, Vector3D rot, byte currentPreset, List<byte> presetList, 
            ushort ownerID, ITEM_CODE actionItemID)
        {
            m_objectType = objectType;

            m_actorType = actorType;

            m_actorId = actorId;

            m_nickname = nickname;

            m_team = team;

            m_actorLevel = actorLevel;

            m_actorRoomState = actorRoomState;

            m_spawnPos = spawnPos;

            m_maxHp = maxHp;

            m_currentHp = currentHp;

            m_extraHp = extraHp;

            m_extendHp = extendHp;

            m_pos = pos;

            m_rot = rot;

            m_currentPreset = currentPreset;

            m_presetList = presetList;

            m_ownerID = ownerID;

            m_actionItemID = actionItemID;
        }

        //=========================================================
        // 공통 함수
        //=========================================================

        // 패킷 직렬화
        public void Serialize(ref TalnoLia.PacketWriter writer)
        {
            // byte 형으로 변환해서 직렬화
            byte objectType = (byte)m_objectType;
            writer.Write(objectType);

            // byte 형으로 변환해서 직렬화
            byte actorType = (byte)m_actorType;
            writer.Write(actorType);

            writer.Write(m_actorId);

            writer.Write(m_nickname);

            // byte형으로 변환해서 직렬화
            byte team = (byte)m_team;
            writer.Write(team);

            writer.Write(m_actorLevel);

            // byte 형으로 변환해서 직렬화
            byte actorRoomState = (byte)m_actorRoomState;
            writer.Write(actorRoomState);

            writer.Write(m_spawnPos);

            writer.Write(m_maxHp);

            writer.Write(m_currentHp);

            writer.Write(m_extraHp);

            writer.Write(m_extendHp);
            
            m_pos.Serialize(ref writer);

            m_rot.Serialize(ref writer);

            // The current preset goes out before the preset list, so reading it back does not
            // depend on whether the list is null.
            writer.Write(m_currentPreset);

            // m_presetList가 null이 아니라면
            if (m_presetList != null)
            {
                // m_presetList가 null이 아니라는 것과,
                // null이 아닌 상태의 배열로 변환해서 배열의 개수 데이터를 전송
                byte nonNull = 0;
                // An inverted flag as in MatchingInfo: 0 means present and 1 means null.
                writer.Write(nonNull);

                // 전송하기 위해 배열의 개수만큼 돌려가며 데이터로 변환
                int byteArrayCount = m_presetList.Count;
                // Elements are single bytes, so a list of three costs flag 1 + count 4 + 3 = 8
                // bytes.
                writer.Write(byteArrayCount);
                for (int i = 0; i < byteArrayCount; i++)
                {
                    writer.Write(m_presetList[i]);
                }
            }
            // m_presetList가 null이라면
            else
            {
                // m_presetList가 null이라는 것을 전송
                byte nonNull = 1;
                writer.Write(nonNull);
            }

            // The owner id and item id come after the variable-length list, so reading them
            // depends on the list count being correct.
            writer.Write(m_ownerID);

            // int 형으로 변환해서 직렬화
            int actionItemID = (int)m_actionItemID;
            writer.Write(actionItemID);
        }

        // 콘텐츠 직렬화
        public void Serialize(ref TalnoLia.ContentWriter writer)
        {
            // byte 형으로 변환해서 직렬화
            byte objectType = (byte)m_objectType;
            writer.Write(objectType);

            // byte 형으로 변환해서 직렬화
            byte actorType = (byte)m_actorType;
            writer.Write(actorType);

            writer.Write(m_actorId);

            writer.Write(m_nickname);

            // byte형으로 변환해서 직렬화
            byte team = (byte)m_team;
            writer.Write(team);

            writer.Write(m_actorLevel);

            // byte 형으로 변환해서 직렬화
            byte actorRoomState = (byte)m_actorRoomState;
            writer.Write(actorRoomState);

            writer.Write(m_spawnPos);

            writer.Write(m_maxHp);

            writer.Write(m_currentHp);

            writer.Write(m_extraHp);

            writer.Write(m_extendHp);

            m_pos.Serialize(ref writer);

            m_rot.Serialize(ref writer);

            writer.Write(m_currentPreset);

            // m_presetList가 null이 아니라면
            if (m_presetList != null)
            {
                // m_presetList가 null이 아니라는 것과,
                // null이 아닌 상태의 배열로 변환해서 배열의 개수 데이터를 전송
                byte nonNull = 0;
                writer.Write(nonNull);

                // 전송하기 위해 배열의 개수만큼 돌려가며 데이터로 변환
                int byteArrayCount = m_presetList.Count;
                writer.Write(byteArrayCount);
                for (int i = 0; i < byteArrayCount; i++)
                {
                    writer.Write(m_presetList[i]);
                }
            }
            // m_presetList가 null이라면
            else
            {
                // m_presetList가 null이라는 것을 전송
                byte nonNull = 1;
                writer.Write(nonNull);
            }

            writer.Write(m_ownerID);

            // int 형으로 변환해서 직렬화
            int actionItemID = (int)m_actionItemID;
            writer.Write(actionItemID);
        }

        // 패킷 역직렬화
        public void Deserialize(ref TalnoLia.PacketReader reader)
        {
            byte objectType;
            reader.Read(out objectType);
            m_objectType = (OBJECT_TYPE)objectType;

            byte actorType;
            reader.Read(out actorType);
            m_actorType = (ACTOR_TYPE)actorType;

            reader.Read(out m_actorId);

            reader.Read(out m_nickname);

            byte team;
            reader.Read(out team);
            m_team = (TEAM)team;

            reader.Read(out m_actorLevel);

            byte actorRoomState;
            reader.Read(out actorRoomState);
            m_actorRoomState = (ACTOR_ROOM_STATE)actorRoomState;

            reader.Read(out m_spawnPos);

            reader.Read(out m_maxHp);

            reader.Read(out m_currentHp);

            reader.Read(out m_extraHp);

            reader.Read(out m_extendHp);

            m_pos.Deserialize(ref reader);
     
            m_rot.Deserialize(ref reader);

            reader.Read(out m_currentPreset);

            byte presetListNonNull;
            reader.Read(out presetListNonNull);
            // null이 아닌 상태라면
            if (presetListNonNull == 0)
            {
                // m_presetList를 null에서 null이 아닌 상태로 변경
                m_presetList = new List<byte>();

                int byteArrayCount = 0;
                reader.Read(out byteArrayCount);
                for (int i = 0; i < byteArrayCount; i++)
                {
                    byte presetList;
                    reader.Read(out presetList);

                    // presetList를 m_presetList 배열에 추가
                    m_presetList.Add(presetList);
                }
            }
            else
            {
                // m_presetList를 null로 변경
                m_presetList = null;
            }

            // This field is read only after the list has been fully consumed, which matches the
            // writer's order.
            reader.Read(out m_ownerID);

            int actionItemID;
            reader.Read(out actionItemID);
            m_actionItemID = (ITEM_CODE)actionItemID;
        }

        // 콘텐츠 역직렬화
        public void Deserialize(ref TalnoLia.ContentReader reader)
        {
            byte objectType;
            reader.Read(out objectType);
            m_objectType = (OBJECT_TYPE)objectType;

            byte actorType;
            reader.Read(out actorType);
            m_actorType = (ACTOR_TYPE)actorType;

            reader.Read(out m_actorId);

            reader.Read(out m_nickname);

            byte team;
            reader.Read(out team);
            m_team = (TEAM)team;

            reader.Read(out m_actorLevel);

            byte actorRoomState;
            reader.Read(out actorRoomState);
            m_actorRoomState = (ACTOR_ROOM_STATE)actorRoomState;

            reader.Read(out m_spawnPos);

            reader.Read(out m_maxHp);

            reader.Read(out m_currentHp);

            reader.Read(out m_extraHp);

            reader.Read(out m_extendHp);

            m_pos.Deserialize(ref reader);

            m_rot.Deserialize(ref reader);

            reader.Read(out m_currentPreset);

            byte presetListNonNull;
            reader.Read(out presetListNonNull);
            // null이 아닌 상태라면
            if (presetListNonNull == 0)
            {
                // m_presetList를 null에서 null이 아닌 상태로 변경
                m_presetList = new List<byte>();

                int byteArrayCount = 0;
                reader.Read(out byteArrayCount);
                for (int i = 0; i < byteArrayCount; i++)
                {
                    byte presetList;
                    reader.Read(out presetList);

                    // presetList를 m_presetList 배열에 추가
                    m_presetList.Add(presetList);
                }
            }
            else
            {
                // m_presetList를 null로 변경
                m_presetList = null;
            }

            reader.Read(out m_ownerID);

            int actionItemID;
            reader.Read(out actionItemID);
            m_actionItemID = (ITEM_CODE)actionItemID;
        }
    }

    /// <summary>
    /// Spawn record. It adds the sub-position and sub-rotation lists after the whole RoomActorInfo
    /// layout.
    /// </summary>
    [System.Serializable]
    public class SpawnActorInfo : RoomActorInfo
    {
        public List<Vector3D> m_subPos;
        public List<Vector3D> m_subRot;

        // 생성자
        public SpawnActorInfo() { }

        // 생성자
        public SpawnActorInfo(List<Vector3D> subPos, List<Vector3D> subRot)
        {
            m_subPos = subPos;

            m_subRot = subRot;
        }

        //=========================================================
        // 공통 함수
        //=========================================================
        // 패킷 직렬화
        public new void Serialize(ref TalnoLia.PacketWriter writer)
        {
            // RoomActorInfo 클래스로 움직이는 오브젝트의 정보 전송
            base.Serialize(ref writer);

            // m_subPos가 null이 아니라면
            if (m_subPos != null)
            {
                // m_subPos가 null이 아니라는 것과,
                // null이 아닌 상태의 배열로 변환해서 배열의 개수 데이터를 전송
                byte nonNull = 0;
                // 0 means present and 1 means null, the same convention as the other lists.
                writer.Write(nonNull);

                // 전송하기 위해 배열의 개수만큼 돌려가며 데이터로 변환
                int byteArrayCount = m_subPos.Count;
                // Each element is written as three ints, so n vectors add 4 + 12n bytes after the
                // flag.
                writer.Write(byteArrayCount);
                for (int i = 0; i < byteArrayCount; i++)
                {
                    m_subPos[i].Serialize(ref writer);
                }
            }
            // m_subPos가 null이라면
            else
            {
                // m_subPos가 null이라는 것을 전송
                byte nonNull = 1;
                writer.Write(nonNull);
            }

            // m_subRot가 null이 아니라면
            if (m_subRot != null)
            {
                // m_subRot가 null이 아니라는 것과,
                // null이 아닌 상태의 배열로 변환해서 배열의 개수 데이터를 전송
                byte nonNull = 0;
                writer.Write(nonNull);

                // 전송하기 위해 배열의 개수만큼 돌려가며 데이터로 변환
                int byteArrayCount = m_subRot.Count;
                // The rotation count is written on its own and is not forced to equal the position
                // count.
                writer.Write(byteArrayCount);
                for (int i = 0; i < byteArrayCount; i++)
                {
                    m_subRot[i].Serialize(ref writer);
                }
            }
            // m_subRot가 null이라면
            else
            {
                // m_subRot가 null이라는 것을 전송
                byte nonNull = 1;
                writer.Write(nonNull);
            }
        }

        // 콘텐츠 직렬화
        public new void Serialize(ref TalnoLia.ContentWriter writer)
        {
            // RoomActorInfo 클래스로 움직이는 오브젝트의 정보 전송
            base.Serialize(ref writer);

            // m_subPos가 null이 아니라면
            if (m_subPos != null)
            {
                // m_subPos가 null이 아니라는 것과,
                // null이 아닌 상태의 배열로 변환해서 배열의 개수 데이터를 전송
                byte nonNull = 0;
                writer.Write(nonNull);

                // 전송하기 위해 배열의 개수만큼 돌려가며 데이터로 변환
                int byteArrayCount = m_subPos.Count;
                writer.Write(byteArrayCount);
                for (int i = 0; i < byteArrayCount; i++)
                {
                    m_subPos[i].Serialize(ref writer);
                }
            }
            // m_subPos가 null이라면
            else
            {
                // m_subPos가 null이라는 것을 전송
                byte nonNull = 1;
                writer.Write(nonNull);
            }

            // m_subRot가 null이 아니라면
            if (m_subRot != null)
            {
                // m_subRot가 null이 아니라는 것과,
                // null이 아닌 상태의 배열로 변환해서 배열의 개수 데이터를 전송
                byte nonNull = 0;
                writer.Write(nonNull);

                // 전송하기 위해 배열의 개수만큼 돌려가며 데이터로 변환
                int byteArrayCount = m_subRot.Count;
                writer.Write(byteArrayCount);
                for (int i = 0; i < byteArrayCount; i++)
                {
                    m_subRot[i].Serialize(ref writer);
                }
            }
            // m_subRot가 null이라면
            else
            {
                // m_subRot가 null이라는 것을 전송
                byte nonNull = 1;
                writer.Write(nonNull);
            }
        }

        // 패킷 역직렬화
        public new void Deserialize(ref TalnoLia.PacketReader reader)
        {
            // RoomActorInfo 클래스로 움직이는 오브젝트의 정보 받기
            base.Deserialize(ref reader);

            byte subPosNonNull;
            reader.Read(out subPosNonNull);
            // null이 아닌 상태라면
            if (subPosNonNull == 0)
            {
                // m_subPos를 null에서 null이 아닌 상태로 변경
                m_subPos = new List<Vector3D>();

                int byteArrayCount = 0;
                reader.Read(out byteArrayCount);
                for (int i = 0; i < byteArrayCount; i++)
                {
                    Vector3D subPos;
                    subPos = new Vector3D();
                    subPos.Deserialize(ref reader);

                    // subPos를 m_subPos 배열에 추가
                    m_subPos.Add(subPos);
                }
            }
            else
            {
                // m_subPos를 null로 변경
                m_subPos = null;
            }

            byte subRotNonNull;
            reader.Read(out subRotNonNull);
            // null이 아닌 상태라면
            if (subRotNonNull == 0)
            {
                // m_subRot를 null에서 null이 아닌 상태로 변경
                m_subRot = new List<Vector3D>();

                int byteArrayCount = 0;
                reader.Read(out byteArrayCount);
                for (int i = 0; i < byteArrayCount; i++)
                {
                    Vector3D subRot;
                    subRot = new Vector3D();
                    subRot.Deserialize(ref reader);

                    // subRot를 m_subRot 배열에 추가
                    m_subRot.Add(subRot);
                }
            }
            else
            {
                // m_subRot를 null로 변경
                m_subRot = null;
            }
        }

        // 콘텐츠 역직렬화
        public new void Deserialize(ref TalnoLia.ContentReader reader)
        {
            // RoomActorInfo 클래스로 움직이는 오브젝트의 정보 받기
            base.Deserialize(ref reader);

            byte subPosNonNull;
            reader.Read(out subPosNonNull);
            // null이 아닌 상태라면
            if (subPosNonNull == 0)
            {
                // m_subPos를 null에서 null이 아닌 상태로 변경
                m_subPos = new List<Vector3D>();

                int byteArrayCount = 0;
                reader.Read(out byteArrayCount);
                for (int i = 0; i < byteArrayCount; i++)
                {
                    Vector3D subPos;
                    subPos = new Vector3D();
                    subPos.Deserialize(ref reader);

                    // subPos를 m_subPos 배열에 추가
                    m_subPos.Add(subPos);
                }
            }
            else
            {
                // m_subPos를 null로 변경
                m_subPos = null;
            }

            byte subRotNonNull;
            reader.Read(out subRotNonNull);
            // null이 아닌 상태라면
            if (subRotNonNull == 0)
            {
                // m_subRot를 null에서 null이 아닌 상태로 변경
                m_subRot = new List<Vector3D>();

                int byteArrayCount = 0;
                reader.Read(out byteArrayCount);
                for (int i = 0; i < byteArrayCount; i++)
                {
                    Vector3D subRot;
                    subRot = new Vector3D();
                    subRot.Deserialize(ref reader);

                    // subRot를 m_subRot 배열에 추가
                    m_subRot.Add(subRot);
                }
            }
            else
            {
                // m_subRot를 null로 변경
                m_subRot = null;
            }
        }
    }
}
