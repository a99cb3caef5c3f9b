/*
 * Chooses AI resource codes per map and AI grade: each row pairs a MAP_CODE and a byte AI_GRADE
 * with a standard and a sniper RESOURCE_CODE. PostProcess keys Map by the map and grade pair, and
 * Get returns the row for one pair, or null.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using TalnoLia;
namespace GameDesignData
{
    public class MAPAIRESOURCE_Table : XmlData
    {
        public MAPAIRESOURCE_Table() { }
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
                Map.Add(Utils.GetKey(((int)item.CODE), ((int)item.AI_GRADE)), item);
            }
        }
        public Row Get(TypeDefine.MAP_CODE CODE, byte AI_GRADE)
        {
            // AI_GRADE is a byte, so it widens to an int from 0 to 255 before keying.
            // SEASONGRADE_Table rows also carry a byte AI_GRADE that can be passed here as is.
            long key = Utils.GetKey((int)CODE, (int)AI_GRADE);

            return Map.ContainsKey(key) ? Map[key] : null;
        }
        public class Row
        {
            public Row() { }
            // CODE
            // 맵 정보
            public TypeDefine.MAP_CODE CODE
            {
                get;
                set;
            }
            // 옵션
            public byte AI_GRADE
            {
                get;
                set;
            }
            // 맵 설정 시 정보를 받아옴
            public TypeDefine.RESOURCE_CODE AI_RESOURCE
            {
                get;
                set;
            }
            public TypeDefine.RESOURCE_CODE AI_RESOURCE_SNIPER
            {
                get;
                set;
            }
        }
    }
} // end of namespace
