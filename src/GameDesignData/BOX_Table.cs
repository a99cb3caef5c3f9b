/*
 * Loads box content rows, each with a BOX_CODE, an ITEM_CODE, an item level, a RATE and an
 * AMOUNT_MIN/AMOUNT_MAX range. PostProcess indexes them in Map by a key built from the CODE and
 * ITEM_CODE pair. Get builds the same key from its two arguments and returns null for an unknown
 * pair, so it depends on PostProcess having run first.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using TalnoLia;
namespace GameDesignData
{
    public class BOX_Table : XmlData
    {
        public BOX_Table() { }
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
                // The pair must be unique across rows: two rows with the same CODE and ITEM_CODE
                // make Dictionary.Add throw ArgumentException, even if their ITEM_LEVEL values
                // differ.
                Map.Add(Utils.GetKey(((int)item.CODE), ((int)item.ITEM_CODE)), item);
            }
        }
        public Row Get(TypeDefine.BOX_CODE CODE, TypeDefine.ITEM_CODE ITEM_CODE)
        {
            long key = Utils.GetKey((int)CODE, (int)ITEM_CODE);

            return Map.ContainsKey(key) ? Map[key] : null;
        }
        public class Row
        {
            public Row() { }
            // CODE
            public TypeDefine.BOX_CODE CODE
            {
                get;
                set;
            }
            // ITEM_CODE
            public TypeDefine.ITEM_CODE ITEM_CODE
            {
                get;
                set;
            }
            public short ITEM_LEVEL
            {
                get;
                set;
            }
            public float RATE
            {
                get;
                set;
            }
            public short AMOUNT_MIN
            {
                get;
                set;
            }
            public short AMOUNT_MAX
            {
                get;
                set;
            }
        }
    }
} // end of namespace
