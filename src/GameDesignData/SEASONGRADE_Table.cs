using System.Collections.Generic;
using System.Xml.Serialization;
using TalnoLia;
namespace GameDesignData
{
    /// <summary>
    /// Season grade rows, one for each SEASONGRADE_CODE, holding score bounds, tier rules and
    /// matchmaking windows.
    /// </summary>
    public class SEASONGRADE_Table : XmlData
    {
        public SEASONGRADE_Table() { }
        [XmlElement("Row")]
        public List<Row> List 
        {
            get;
            set;
        }
        
        [XmlIgnoreAttribute]
        public Dictionary<long, Row> Map
        {
            get;
            set;
        }
        /// <summary>
        /// Each CODE must be unique, since Dictionary.Add throws on a repeated key.
        /// </summary>
        public override void PostProcess()
        {
            Map = new Dictionary<long, Row>();
            foreach (var item in List)
            {
                Map.Add(Utils.GetKey(((int)item.CODE)), item);
            }
        }
        /// <summary>
        /// Returns null for a grade that has no row.
        /// </summary>
        public Row Get(TypeDefine.SEASONGRADE_CODE CODE)
        {
            long key = Utils.GetKey((int)CODE);

            return Map.ContainsKey(key) ? Map[key] : null;
        }
        public class Row
        {
            public Row() { }
            // CODE
            public TypeDefine.SEASONGRADE_CODE CODE
            {
                get;
                set;
            }
            /// <summary>
            /// MIN_SCORE and MAX_SCORE are kept as stored; nothing here checks that grade ranges do
            /// not overlap or leave gaps.
            /// </summary>
            public int MIN_SCORE
            {
                get;
                set;
            }
            public int MAX_SCORE
            {
                get;
                set;
            }
            public short ESCAPE_PENALTY
            {
                get;
                set;
            }
            public short DAILY_GOLD_REWARD_LIMIT
            {
                get;
                set;
            }
            public short GOLD_REWARD
            {
                get;
                set;
            }
            public short NEXT_SEASON_START_SCORE
            {
                get;
                set;
            }
            // 전장 점수 S 등급
            public int GRADE_S
            {
                get;
                set;
            }
            // 전장 점수 A 등급
            public int GRADE_A
            {
                get;
                set;
            }
            // 전장 점수 B 등급
            public int GRADE_B
            {
                get;
                set;
            }
            // 전장 점수 C 등급
            public int GRADE_C
            {
                get;
                set;
            }
            // 전장 점수 S 등급 시 PLAYGROUND_Table 레벨
            public int GRADE_S_LEVEL
            {
                get;
                set;
            }
            // 전장 점수 A 등급 시 PLAYGROUND_Table 레벨
            public int GRADE_A_LEVEL
            {
                get;
                set;
            }
            // 전장 점수 B 등급 시 PLAYGROUND_Table 레벨
            public int GRADE_B_LEVEL
            {
                get;
                set;
            }
            // 전장 점수 C 등급 시 PLAYGROUND_Table 레벨
            public int GRADE_C_LEVEL
            {
                get;
                set;
            }
            // GRADE_FLAG_ICON
            public TypeDefine.RESOURCE_CODE GRADE_FLAG_ICON
            {
                get;
                set;
            }
            // GRADE_ICON
            public TypeDefine.RESOURCE_CODE GRADE_ICON
            {
                get;
                set;
            }
            // GRADE_ICON_S
            public TypeDefine.RESOURCE_CODE GRADE_ICON_S
            {
                get;
                set;
            }
            public string GRADE_TEXT
            {
                get;
                set;
            }
            public byte AI_GRADE
            {
                get;
                set;
            }
            public byte GRADE_TIER_PROTECT
            {
                get;
                set;
            }
            public byte GRADE_TIER_AI
            {
                get;
                set;
            }
            // MVP_REWARD
            public TypeDefine.REWARD_CODE MVP_REWARD 
            {
                get;
                set;
            }
            // 해당 티어에 오르면 언락되는 아이템1
            public TypeDefine.ITEM_CODE UNLOCK_1
            {
                get;
                set;
            }
            // 해당 티어에 오르면 언락되는 아이템2
            public TypeDefine.ITEM_CODE UNLOCK_2
            {
                get;
                set;
            }
            // 해당 티어에 오르면 언락되는 아이템3
            public TypeDefine.ITEM_CODE UNLOCK_3
            {
                get;
                set;
            }
            // 해당 티어에 오르면 언락되는 아이템4
            public TypeDefine.ITEM_CODE UNLOCK_4
            {
                get;
                set;
            }
            // 해당 티어에 오르면 언락되는 아이템5
            public TypeDefine.ITEM_CODE UNLOCK_5
            {
                get;
                set;
            }
            // 해당 티어에 오르면 언락되는 아이템6
            public TypeDefine.ITEM_CODE UNLOCK_6
            {
                get;
                set;
            }
            // 해당 티어에 오르면 언락되는 아이템7
            public TypeDefine.ITEM_CODE UNLOCK_7
            {
                get;
                set;
            }
            // 해당 티어에 오르면 언락되는 아이템8
            public TypeDefine.ITEM_CODE UNLOCK_8
            {
                get;
                set;
            }
            // 매칭 그룹 1차
            public int GROUP_PRIMARY_MATCHING
            {
                get;
                set;
            }
            // 매칭 그룹 2차
            public int GROUP_SECONDARY_MATCHING
            {
                get;
                set;
            }
            // 매칭 대기 시간 1차
            public int MATCHING_WAIT_TIME_1
            {
                get;
                set;
            }
            // 매칭 허용 등급 (하한) 1차
            public TypeDefine.SEASONGRADE_CODE MATCHING_GRADE_MIN_1
            {
                get;
                set;
            }
            // 매칭 허용 등급 (상한) 1차
            public TypeDefine.SEASONGRADE_CODE MATCHING_GRADE_MAX_1
            {
                get;
                set;
            }
            // 매칭 대기 시간 2차
            public int MATCHING_WAIT_TIME_2
            {
                get;
                set;
            }
            // 매칭 허용 등급 (하한) 2차
            public TypeDefine.SEASONGRADE_CODE MATCHING_GRADE_MIN_2
            {
                get;
                set;
            }
            // 매칭 허용 등급 (상한) 2차
            public TypeDefine.SEASONGRADE_CODE MATCHING_GRADE_MAX_2
            {
                get;
                set;
            }
            // 매칭 대기 시간 3차
            public int MATCHING_WAIT_TIME_3
            {
                get;
                set;
            }
            // 매칭 허용 등급 (하한) 3차
            public TypeDefine.SEASONGRADE_CODE MATCHING_GRADE_MIN_3
            {
                get;
                set;
            }
            // 매칭 허용 등급 (상한) 3차
            public TypeDefine.SEASONGRADE_CODE MATCHING_GRADE_MAX_3
            {
                get;
                set;
            }
            // AI 매치 대기 시간
            public int AI_MATCHING_WAIT_TIME
            {
                get;
                set;
            }
            // AI 매치 대기 시간 (테스트용)
            public int AI_MATCHING_WAIT_TIME_DEBUG
            {
                get;
                set;
            }
            // AI 모드 (일반/준정규)
            public TypeDefine.GAME_TYPE NOT_ENOUGH_MATCHING_MEMBER_AI_TYPE
            {
                get;
                set;
            }
            // 티어 사용 여부
            public byte TIER_USE
            {
                get;
                set;
            }
            // 이기면 상승하는 트로피
            public short TIER_FORMULA_WIN_TROPHY
            {
                get;
                set;
            }
            // 지면 떨어지는 트로피
            public short TIER_FORMULA_LOSE_TROPHY
            {
                get;
                set;
            }
            // 구간을 나누는 기준
            public short TIER_FORMULA_DIVIDE
            {
                get;
                set;
            }
        }
    }
} // end of namespace
