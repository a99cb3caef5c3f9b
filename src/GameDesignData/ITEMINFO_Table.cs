using System.Collections.Generic;
using System.Xml.Serialization;
using TalnoLia;
namespace GameDesignData
{
    /// <summary>
    /// Item descriptions, keyed by item code and level, so each level of an item has its own row.
    /// </summary>
    public class ITEMINFO_Table : XmlData
    {
        public ITEMINFO_Table() { }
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
        /// A repeated CODE and LEVEL pair throws during load.
        /// </summary>
        public override void PostProcess()
        {
            Map = new Dictionary<long, Row>();
            foreach (var item in List)
            {
                Map.Add(Utils.GetKey(((int)item.CODE), ((int)item.LEVEL)), item);
            }
        }
        /// <summary>
        /// LEVEL is widened to int for the key. Returns null when that level is not defined.
        /// </summary>
        public Row Get(TypeDefine.ITEM_CODE CODE, short LEVEL)
        {
            long key = Utils.GetKey((int)CODE, (int)LEVEL);

            return Map.ContainsKey(key) ? Map[key] : null;
        }
        public class Row
        {
            public Row() { }
            // CODE
            public TypeDefine.ITEM_CODE CODE
            {
                get;
                set;
            }
            public short LEVEL
            {
                get;
                set;
            }
            // 표시될 정보 TEXT 파일의 코드.
            // 밑에 표시될 정보가 있는 것으로 표시될 정보 TEXT를 작성
            // ITEM_INFO_Field 코드를 item code와 함께 호출 시 ex). #ITEM_INFO_Field_1012;
            public string FIELD_NAME_1
            {
                get;
                set;
            }
            // 아이템 정보 수치
            // 해당 수치는 1%, 25m 등의 문자열을 포함해도 됨.
            // 치환 될 수 있는 인자는 [Value]
            // 퍼포먼스 TEXT에 표시될 항목의 수치가 스크립트 내부에 숨겨진 경우 텍스트의 #ITEM_PERFORM_Field_상수 호출 시 
            // ITEM_INFO_Field 코드를 Item_CODE와 함께 호출한 텍스트에 내부의 Value 값으로 치환됨.
            public string FIELD_VALUE_1
            {
                get;
                set;
            }
            // 상동
            public string FIELD_NAME_2
            {
                get;
                set;
            }
            public string FIELD_VALUE_2
            {
                get;
                set;
            }
            // 상동
            public string FIELD_NAME_3
            {
                get;
                set;
            }
            public string FIELD_VALUE_3
            {
                get;
                set;
            }
            // 상동
            public string FIELD_NAME_4
            {
                get;
                set;
            }
            public string FIELD_VALUE_4
            {
                get;
                set;
            }
            // 상동
            public string FIELD_NAME_5
            {
                get;
                set;
            }
            public string FIELD_VALUE_5
            {
                get;
                set;
            }
            // 상동
            public string FIELD_NAME_6
            {
                get;
                set;
            }
            public string FIELD_VALUE_6
            {
                get;
                set;
            }
            // 상동
            public string FIELD_NAME_7
            {
                get;
                set;
            }
            public string FIELD_VALUE_7
            {
                get;
                set;
            }
            // 상동
            public string FIELD_NAME_8
            {
                get;
                set;
            }
            public string FIELD_VALUE_8
            {
                get;
                set;
            }
        }
    }
} // end of namespace
