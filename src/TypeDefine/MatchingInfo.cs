using System.Collections.Generic;

namespace TypeDefine
{
    /// <summary>
    /// Wire record for one matched actor. The packet and content paths must write and read fields
    /// in the same order, so a field added to one method must be added at the same spot in all
    /// four.
    /// </summary>
    [System.Serializable]
    public struct MatchingInfo
    {
        public ACTOR_TYPE m_actorType;              // 액터 타입
        public TEAM m_team;                         // 팀
        public ulong m_groupID;                     // 매칭된 방장 계정 번호
        public SEASONGRADE_CODE m_seasonGrade;      // 매칭 시즌 등급
        public PlayerSummary m_summaryInfo;         // 액터 요약정보
        public List<PresetSlotInfo> m_presetInfo;   // 액터 프리셋
        public List<HostInventoryItem> m_itemList;  // 아이템 리스트

        // 매칭 상태 정보 생성자
        public MatchingInfo(ACTOR_TYPE actorType, TEAM team, ulong groupID, SEASONGRADE_CODE seasonGrade, PlayerSummary summaryInfo, List<PresetSlotInfo> presetInfo, List<HostInventoryItem> itemList)
        {
            m_actorType = actorType;
            m_team = team;
            m_groupID = groupID;
            m_seasonGrade = seasonGrade;
            m_summaryInfo = summaryInfo;
            m_presetInfo = presetInfo;
            m_itemList = itemList;
        }

        //=========================================================
        // 공통 함수
        //=========================================================
        // 패킷 직렬화
        public void Serialize(ref TalnoLia.PacketWriter writer)
        {
            // byte 형으로 변환해서 직렬화
            byte actorType = (byte)m_actorType;
            // The enum is narrowed to one byte on the wire, so ACTOR_TYPE values above 255 would
            // wrap and come back as a different value.
            writer.Write(actorType);

            // byte 형으로 변환해서 직렬화
            byte team = (byte)m_team;
            writer.Write(team);

            writer.Write(m_groupID);

            // int 형으로 변환해서 직렬화
            int seasonGrade = (int)m_seasonGrade;
            // The season grade goes out as a four-byte int, not a byte, and the readers must read
            // an int here to stay aligned.
            writer.Write(seasonGrade);

            // Nested records are written inline with no length prefix, so the reader depends on
            // PlayerSummary reading back exactly what it wrote.
            m_summaryInfo.Serialize(ref writer);

            // m_presetInfo가 null이 아니라면
            if (m_presetInfo != null)
            {
                // m_presetInfo가 null이 아니라는 것과,
                // null이 아닌 상태의 배열로 변환해서 배열의 개수 데이터를 전송
                byte nonNull = 0;
                // The flag is inverted: 0 means the list is present and 1 means null. This lets an
                // empty list and a null list survive the round trip as different values.
                writer.Write(nonNull);

                // 전송하기 위해 배열의 개수만큼 돌려가며 데이터로 변환
                int byteArrayCount = m_presetInfo.Count;
                // The count is written before the elements so the reader knows how many to read.
                // For example, three presets are sent as flag 0, count 3, then three
                // PresetSlotInfo records.
                writer.Write(byteArrayCount);
                for (int i = 0; i < byteArrayCount; i++)
                {
                    m_presetInfo[i].Serialize(ref writer);
                }
            }
            // m_presetInfo가 null이라면
            else
            {
                // m_presetInfo가 null이라는 것을 전송
                byte nonNull = 1;
                // Only the flag byte is sent for null, with no count, so the reader must skip
                // reading a count when it sees 1.
                writer.Write(nonNull);
            }

            // m_itemList가 null이 아니라면
            if (m_itemList != null)
            {
                // m_itemList가 null이 아니라는 것과,
                // null이 아닌 상태의 배열로 변환해서 배열의 개수 데이터를 전송
                byte nonNull = 0;
                writer.Write(nonNull);

                // 전송하기 위해 배열의 개수만큼 돌려가며 데이터로 변환
                int byteArrayCount = m_itemList.Count;
                writer.Write(byteArrayCount);
                for (int i = 0; i < byteArrayCount; i++)
                {
                    m_itemList[i].Serialize(ref writer);
                }
            }
            // m_itemList가 null이라면
            else
            {
                // m_itemList가 null이라는 것을 전송
                byte nonNull = 1;
                writer.Write(nonNull);
            }
        }

        // 콘텐츠 직렬화
        public void Serialize(ref TalnoLia.ContentWriter writer)
        {
            // byte 형으로 변환해서 직렬화
            byte actorType = (byte)m_actorType;
            // Byte-for-byte mirror of the packet path, so content buffers and packets share one
            // layout.
            writer.Write(actorType);

            // byte 형으로 변환해서 직렬화
            byte team = (byte)m_team;
            writer.Write(team);

            writer.Write(m_groupID);

            // int 형으로 변환해서 직렬화
            int seasonGrade = (int)m_seasonGrade;
            writer.Write(seasonGrade);

            m_summaryInfo.Serialize(ref writer);

            // m_presetInfo가 null이 아니라면
            if (m_presetInfo != null)
            {
                // m_presetInfo가 null이 아니라는 것과,
                // null이 아닌 상태의 배열로 변환해서 배열의 개수 데이터를 전송
                byte nonNull = 0;
                writer.Write(nonNull);

                // 전송하기 위해 배열의 개수만큼 돌려가며 데이터로 변환
                int byteArrayCount = m_presetInfo.Count;
                writer.Write(byteArrayCount);
                for (int i = 0; i < byteArrayCount; i++)
                {
                    m_presetInfo[i].Serialize(ref writer);
                }
            }
            // m_presetInfo가 null이라면
            else
            {
                // m_presetInfo가 null이라는 것을 전송
                byte nonNull = 1;
                writer.Write(nonNull);
            }

            // m_itemList가 null이 아니라면
            if (m_itemList != null)
            {
                // m_itemList가 null이 아니라는 것과,
                // null이 아닌 상태의 배열로 변환해서 배열의 개수 데이터를 전송
                byte nonNull = 0;
                writer.Write(nonNull);

                // 전송하기 위해 배열의 개수만큼 돌려가며 데이터로 변환
                int byteArrayCount = m_itemList.Count;
                writer.Write(byteArrayCount);
                for (int i = 0; i < byteArrayCount; i++)
                {
                    m_itemList[i].Serialize(ref writer);
                }
            }
            // m_itemList가 null이라면
            else
            {
                // m_itemList가 null이라는 것을 전송
                byte nonNull = 1;
                writer.Write(nonNull);
            }
        }

        // 패킷 역직렬화
        public void Deserialize(ref TalnoLia.PacketReader reader)
        {
            byte actorType;
            reader.Read(out actorType);
            // A value from the wire is cast without a range check, so a byte that no ACTOR_TYPE
            // member uses still becomes an enum value.
            m_actorType = (ACTOR_TYPE)actorType;

            byte team;
            reader.Read(out team);
            m_team = (TEAM)team;

            reader.Read(out m_groupID);

            int seasonGrade;
            reader.Read(out seasonGrade);
            m_seasonGrade = (SEASONGRADE_CODE)seasonGrade;

            m_summaryInfo.Deserialize(ref reader);

            byte presetInfoNonNull;
            reader.Read(out presetInfoNonNull);
            // null이 아닌 상태라면
            if (presetInfoNonNull == 0)
            {
                // m_presetInfo를 null에서 null이 아닌 상태로 변경
                m_presetInfo = new List<PresetSlotInfo>();

                int byteArrayCount = 0;
                // A count of zero or less skips the loop and leaves the list empty.
                reader.Read(out byteArrayCount);
                for (int i = 0; i < byteArrayCount; i++)
                {
                    PresetSlotInfo presetInfo;
                    presetInfo = new PresetSlotInfo();

                    presetInfo.Deserialize(ref reader);

                    // presetInfo를 m_presetInfo 배열에 추가
                    m_presetInfo.Add(presetInfo);
                }
            }
            else
            {
                // m_presetInfo를 null로 변경
                m_presetInfo = null;
            }

            // This read must come after the preset list, because the writer emits the item list
            // second.
            byte itemListNonNull;
            reader.Read(out itemListNonNull);
            // null이 아닌 상태라면
            if (itemListNonNull == 0)
            {
                // m_itemList를 null에서 null이 아닌 상태로 변경
                m_itemList = new List<HostInventoryItem>();

                int byteArrayCount = 0;
                reader.Read(out byteArrayCount);
                for (int i = 0; i < byteArrayCount; i++)
                {
                    HostInventoryItem itemInfo;
                    itemInfo = new HostInventoryItem();

                    itemInfo.Deserialize(ref reader);

                    // itemInfo를 m_itemList 배열에 추가
                    m_itemList.Add(itemInfo);
                }
            }
            else
            {
                // m_itemList를 null로 변경
                m_itemList = null;
            }
        }

        // 콘텐츠 역직렬화
        public void Deserialize(ref TalnoLia.ContentReader reader)
        {
            byte actorType;
            reader.Read(out actorType);
            m_actorType = (ACTOR_TYPE)actorType;

            byte team;
            reader.Read(out team);
            m_team = (TEAM)team;

            reader.Read(out m_groupID);

            int seasonGrade;
            reader.Read(out seasonGrade);
            m_seasonGrade = (SEASONGRADE_CODE)seasonGrade;

            m_summaryInfo.Deserialize(ref reader);

            byte presetInfoNonNull;
            reader.Read(out presetInfoNonNull);
            // null이 아닌 상태라면
            if (presetInfoNonNull == 0)
            {
                // m_presetInfo를 null에서 null이 아닌 상태로 변경
                m_presetInfo = new List<PresetSlotInfo>();

                int byteArrayCount = 0;
                reader.Read(out byteArrayCount);
                for (int i = 0; i < byteArrayCount; i++)
                {
                    PresetSlotInfo presetInfo;
                    presetInfo = new PresetSlotInfo();

                    presetInfo.Deserialize(ref reader);

                    // presetInfo를 m_presetInfo 배열에 추가
                    m_presetInfo.Add(presetInfo);
                }
            }
            else
            {
                // m_presetInfo를 null로 변경
                m_presetInfo = null;
            }

            byte itemListNonNull;
            reader.Read(out itemListNonNull);
            // null이 아닌 상태라면
            if (itemListNonNull == 0)
            {
                // m_itemList를 null에서 null이 아닌 상태로 변경
                m_itemList = new List<HostInventoryItem>();

                int byteArrayCount = 0;
                reader.Read(out byteArrayCount);
                for (int i = 0; i < byteArrayCount; i++)
                {
                    HostInventoryItem itemInfo;
                    itemInfo = new HostInventoryItem();

                    itemInfo.Deserialize(ref reader);

                    // itemInfo를 m_itemList 배열에 추가
                    m_itemList.Add(itemInfo);
                }
            }
            else
            {
                // m_itemList를 null로 변경
                m_itemList = null;
            }
        }
    }
}
