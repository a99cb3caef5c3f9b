/*
 * Loads rows that pair a short ORDER with a REWARD_CODE in BOX_TYPE, and PostProcess indexes them
 * in Map by a key built from ORDER. Get reads only Map, so PostProcess must first run on a filled
 * List; until then Map is null and Get throws.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using TalnoLia;
using System;
namespace GameDesignData
{
    public class BOXROTATION_Table : XmlData
    {
        public BOXROTATION_Table() { }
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
                // ORDER is widened to int here just as Get widens its argument, so both produce
                // the same key. A repeated ORDER makes Dictionary.Add throw ArgumentException.
                Map.Add(Utils.GetKey(((int)item.ORDER)), item);
            }
        }
        public Row Get(short ORDER)
        {
            long key = Utils.GetKey((int)ORDER);

            return Map.ContainsKey(key) ? Map[key] : null;
        }
        public class Row
        {
            public Row() { }
            // ORDER
            public Int16 ORDER
            {
                get;
                set;
            }
            // BOX_TYPE
            public TypeDefine.REWARD_CODE BOX_TYPE
            {
                get;
                set;
            }
        }
    }
} // end of namespace
