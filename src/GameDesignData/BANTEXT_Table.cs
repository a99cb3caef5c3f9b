/*
 * Holds a list of BAN_TEXT strings read from repeated Row XML elements; unlike the keyed tables,
 * it builds no map and has no Get, so callers scan List.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using TalnoLia;
namespace GameDesignData
{
    public class BANTEXT_Table : XmlData
    {
        public BANTEXT_Table() { }
        [XmlElement("Row")]
        public List<Row> List 
        {
            get;
            set;
        }
        
        public class Row
        {
            public Row() { }
            public string BAN_TEXT
            {
                get;
                set;
            }
        }
    }
} // end of namespace
