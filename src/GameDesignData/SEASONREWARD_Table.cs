/*
 * Maps each SEASONREWARD_CODE to a REWARD_CODE held in REWARD_TYPE. PostProcess builds Map keyed
 * by the season reward code, and Get returns that row, or null.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using TalnoLia;
namespace GameDesignData
{
    public class SEASONREWARD_Table : XmlData
    {
        public SEASONREWARD_Table() { }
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
                Map.Add(Utils.GetKey(((int)item.CODE)), item);
            }
        }
        public Row Get(TypeDefine.SEASONREWARD_CODE CODE)
        {
            long key = Utils.GetKey((int)CODE);

            // REWARD_TYPE alone does not select one REWARD_Table row, because REWARD_Table.Get
            // also needs a SEASONGRADE_CODE.
            return Map.ContainsKey(key) ? Map[key] : null;
        }
        public class Row
        {
            public Row() { }
            // CODE
            public TypeDefine.SEASONREWARD_CODE CODE
            {
                get;
                set;
            }
            // 리워드 타입
            public TypeDefine.REWARD_CODE REWARD_TYPE
            {
                get;
                set;
            }
        }
    }
} // end of namespace
