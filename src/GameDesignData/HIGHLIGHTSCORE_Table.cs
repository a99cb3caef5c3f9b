/*
 * Gives a SCORE for each combination of HIGHLIGHTSCORE_CODE and CHECK_VALUE, so one action code
 * can carry several scores that differ by the compared value. PostProcess indexes List by that
 * pair in Map, and Get returns the row for an exact pair, or null.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using TalnoLia;
namespace GameDesignData
{
    public class HIGHLIGHTSCORE_Table : XmlData
    {
        public HIGHLIGHTSCORE_Table() { }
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
        public override void PostProcess()
        {
            Map = new Dictionary<long, Row>();
            foreach (var item in List)
            {
                Map.Add(Utils.GetKey(((int)item.CODE), ((int)item.CHECK_VALUE)), item);
            }
        }
        public Row Get(TypeDefine.HIGHLIGHTSCORE_CODE CODE, short CHECK_VALUE)
        {
            // There is no range search: a CHECK_VALUE that falls between two stored values finds
            // nothing and returns null, so callers must pass a value that appears in the table.
            long key = Utils.GetKey((int)CODE, (int)CHECK_VALUE);

            return Map.ContainsKey(key) ? Map[key] : null;
        }
        public class Row
        {
            public Row() { }
            // CODE
            // 액션 코드
            public TypeDefine.HIGHLIGHTSCORE_CODE CODE
            {
                get;
                set;
            }
            public float SCORE
            {
                get;
                set;
            }
            // 비교 값 (근접 킬)
            public short CHECK_VALUE
            {
                get;
                set;
            }
        }
    }
} // end of namespace
