using System.Collections.Generic;
using System.Xml.Serialization;
using TalnoLia;
namespace GameDesignData
{
    /// <summary>
    /// AI opponent loadouts. There is no Map or Get here, so rows are reached only through List,
    /// and repeated grades are allowed.
    /// </summary>
    public class MATCHINGAIITEM_Table : XmlData
    {
        public MATCHINGAIITEM_Table() { }
        [XmlElement("Row")]
        public List<Row> List 
        {
            get;
            set;
        }
        
        public class Row
        {
            public Row() { }
            // 시즌 등급 (AI 등급 결정)
            public TypeDefine.SEASONGRADE_CODE CODE
            {
                get;
                set;
            }
            public TypeDefine.ITEM_CODE CHARACTER
            {
                get;
                set;
            }
            // 캐릭터 레벨 최솟값
            public short CHARACTER_LEVEL_MIN
            {
                get;
                set;
            }
            // 캐릭터 레벨 최댓값
            public short CHARACTER_LEVEL_MAX
            {
                get;
                set;
            }
            public TypeDefine.ITEM_CODE WEAPON
            {
                get;
                set;
            }
            // 무기 레벨 최솟값
            public short WEAPON_LEVEL_MIN
            {
                get;
                set;
            }
            // 무기 레벨 최댓값
            public short WEAPON_LEVEL_MAX
            {
                get;
                set;
            }
            // 특수기어 1
            public TypeDefine.ITEM_CODE GEAR1
            {
                get;
                set;
            }
            // 특수기어 레벨 최솟값
            public short GEAR1_LEVEL_MIN
            {
                get;
                set;
            }
            // 특수기어 레벨 최댓값
            public short GEAR1_LEVEL_MAX
            {
                get;
                set;
            }
            // 특수기어 2
            public TypeDefine.ITEM_CODE GEAR2
            {
                get;
                set;
            }
            // 특수기어 레벨 최솟값
            public short GEAR2_LEVEL_MIN
            {
                get;
                set;
            }
            // 특수기어 레벨 최댓값
            public short GEAR2_LEVEL_MAX
            {
                get;
                set;
            }
            // 프로필 이름
            public string NAME
            {
                get;
                set;
            }
            // 프로필 메달 이미지
            public TypeDefine.ICON_CODE PROFILE_ICON
            {
                get;
                set;
            }
            // 클랜네임 (데이터가 없으면 표시 X)
            public string CLAN_NAME
            {
                get;
                set;
            }
            // 클랜 마크 이미지 (데이터가 없으면 표시 X)
            public TypeDefine.ICON_CODE CLAN_MARK
            {
                get;
                set;
            }
        }
    }
} // end of namespace
