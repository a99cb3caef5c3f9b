/*
 * Stores one float VALUE per GLOBALVARIABLE_CODE. PostProcess builds Map from List keyed by the
 * code, and Get returns the row for a code, or null if the XML had none.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using TalnoLia;
namespace GameDesignData
{
    public class GLOBALVARIABLE_Table : XmlData
    {
        public GLOBALVARIABLE_Table() { }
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
                Map.Add(Utils.GetKey(((int)item.CODE)), item);
            }
        }
        public Row Get(TypeDefine.GLOBALVARIABLE_CODE CODE)
        {
            long key = Utils.GetKey((int)CODE);

            // Callers get the whole Row, not the float, so a missing code yields null and reading
            // VALUE from it throws NullReferenceException.
            return Map.ContainsKey(key) ? Map[key] : null;
        }
        public class Row
        {
            public Row() { }
            // 코드
            public TypeDefine.GLOBALVARIABLE_CODE CODE
            {
                get;
                set;
            }
            // 값
            public float VALUE
            {
                get;
                set;
            }
        }
    }
} // end of namespace
