using System.Collections.Generic;
using System.Xml.Serialization;
using TalnoLia;
namespace GameDesignData
{
    /// <summary>
    /// Settings for each game mode, one row for each DEFINE_GAME_MODE value.
    /// </summary>
    public class GAMEMODEVALUE_Table : XmlData
    {
        public GAMEMODEVALUE_Table() { }
        [XmlElement("Row")]
        public List<Row> List 
        {
            get;
            set;
        }
        
        [XmlIgnore]
        public Dictionary<long, Row> Map
        {
            get;
            set;
        }
        /// <summary>
        /// A repeated MODE throws during load.
        /// </summary>
        public override void PostProcess()
        {
            Map = new Dictionary<long, Row>();
            foreach (var item in List)
            {
                Map.Add(Utils.GetKey(((int)item.MODE)), item);
            }
        }
        /// <summary>
        /// Returns null for a mode that has no row.
        /// </summary>
        public Row Get(TypeDefine.DEFINE_GAME_MODE MODE)
        {
            long key = Utils.GetKey((int)MODE);

            return Map.ContainsKey(key) ? Map[key] : null;
        }
        public class Row
        {
            public Row() { }
            // MODE
            public TypeDefine.DEFINE_GAME_MODE MODE
            {
                get;
                set;
            }
            /// <summary>
            /// The EXTRA_* values are separate columns that sit beside the base values; they are
            /// not combined with them here.
            /// </summary>
            public int MAX_POINT
            {
                get;
                set;
            }
            public int TIME_LIMIT
            {
                get;
                set;
            }
            public int RESPAWN_TIME
            {
                get;
                set;
            }
            public int EXTRA_POINT
            {
                get;
                set;
            }
            public int EXTRA_TIME
            {
                get;
                set;
            }
            public int EXTRA_RESPAWN_TIME
            {
                get;
                set;
            }
            public int FLAG_TIME_LIMIT
            {
                get;
                set;
            }
            public int EXTRA_RETIME
            {
                get;
                set;
            }
            // AI 전용 매치 대기 시간
            // Game_Manger 로비 대기 시간이 이 시간을 넘어갈 경우 AI 전용 매치
            public int AI_MATCHING_WAIT_TIME
            {
                get;
                set;
            }
            // AI 전용 대기 시간 (테스트용)
            public int AI_MATCHING_WAIT_TIME_DEBUG
            {
                get;
                set;
            }
            // 기어 사용 시 쿨타임 적용 여부
            public byte USE_GEAR_COOLTIME
            {
                get;
                set;
            }
            public byte EXCOOLTIME_BOOSTER_KILL
            {
                get;
                set;
            }
            public byte EXCOOLTIME_BOOSTER_DEATH
            {
                get;
                set;
            }
            public byte EXCOOLTIME_BOOSTER_GEAR
            {
                get;
                set;
            }
            public string GAME_MODE_NAME
            {
                get;
                set;
            }
            public string GAME_MODE_DESCRIPTION
            {
                get;
                set;
            }
            public TypeDefine.GAME_TYPE ESCAPE_PLAYER_AI_CHANGE_TYPE
            {
                get;
                set;
            }
            public TypeDefine.GAME_TYPE NOT_ENOUGH_MATCHING_MEMBER_AI_TYPE
            {
                get;
                set;
            }
            // 특수목표를 만족시킬 시 어빌리티가 차는 게임모드 정의 값 (초 단위)
            public byte ABILITY_CHARGE_TIME
            {
                get;
                set;
            }
            // 로딩 할 때 나오는 tip 1
            public string LOADING_TIP_1
            {
                get;
                set;
            }
            // 로딩 tip 2
            public string LOADING_TIP_2
            {
                get;
                set;
            }
            // 로딩 tip 3
            public string LOADING_TIP_3
            {
                get;
                set;
            }
            // profile, gear 액션 시 캐릭터가 멈췄다가 다시 생성되면 true -> 멈추지 않도록
            public byte PROFILE_FREE_SHOW
            {
                get;
                set;
            }
            // 게임 모드 시작 시 보여줄 tip
            public string GAMESTART_TIP
            {
                get;
                set;
            }
            // 하는 일 : 어빌리티 게이지 차는 시간을 정의 함
            // 정의 방식 : 어빌리티 게이지 차는 시간을 정의
            public short GAUGE_CHARGE_TIME
            {
                get;
                set;
            }
        }
    }
} // end of namespace
