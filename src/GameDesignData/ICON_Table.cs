/*
 * Maps each ICON_CODE to an ICON_TYPE and two RESOURCE_CODE values. PostProcess builds Map keyed
 * by the icon code, and Get returns the matching row, or null.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using TalnoLia;
namespace GameDesignData
{
    public class ICON_Table : XmlData
    {
        public ICON_Table() { }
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
        public override void PostProcess()
        {
            Map = new Dictionary<long, Row>();
            foreach (var item in List)
            {
                // A repeated ICON_CODE makes Dictionary.Add throw ArgumentException.
                Map.Add(Utils.GetKey(((int)item.CODE)), item);
            }
        }
        public Row Get(TypeDefine.ICON_CODE CODE)
        {
            long key = Utils.GetKey((int)CODE);

            return Map.ContainsKey(key) ? Map[key] : null;
        }
        public class Row
        {
            public Row() { }
            // CODE
            public TypeDefine.ICON_CODE CODE
            {
                get;
                set;
            }
            // TYPE 분류
            // TYPE 109 : 게임 결과 화면에서 사용하는 기어 하이라이트 기준 코드
            public TypeDefine.ICON_TYPE TYPE
            {
                get;
                set;
            }
            // 리소스
            public TypeDefine.RESOURCE_CODE RESOURCE
            {
                get;
                set;
            }
            /// <summary>
            /// RESOURCE and RESOURCE_S hold codes, not assets; RESOURCE_Table.Get takes this same
            /// RESOURCE_CODE type and returns the folder, bundle and resource strings.
            /// </summary>
            public TypeDefine.RESOURCE_CODE RESOURCE_S
            {
                get;
                set;
            }
        }
    }
} // end of namespace
