/*
 * Pairs device names with a QUALITY string, keyed directly by DEVICE_NAME rather than through
 * Utils.GetKey. PostProcess fills Map from List, and Get returns the row for a name, or null.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using TalnoLia;
namespace GameDesignData
{
    public class DEVICEQUALITY_Table : XmlData
    {
        public DEVICEQUALITY_Table() { }
        [XmlElement("Row")]
        public List<Row> List 
        {
            get;
            set;
        }
        
        [XmlIgnore]
        public Dictionary<string, Row> Map
        {
            get;
            set;
        }
        public override void PostProcess()
        {
            Map = new Dictionary<string, Row>();
            foreach (var item in List)
            {
                // The default comparer is ordinal and case-sensitive, so a name that differs only
                // in case misses. A duplicate name throws ArgumentException, and a null name
                // throws ArgumentNullException.
                Map.Add(item.DEVICE_NAME, item);
            }
        }
        public Row Get(string DEVICE_NAME)
        {
            string key = DEVICE_NAME;

            return Map.ContainsKey(key) ? Map[key] : null;
        }
        public class Row
        {
            public Row() { }
            // DEVICE_NAME
            public string DEVICE_NAME
            {
                get;
                set;
            }
            public string QUALITY
            {
                get;
                set;
            }
        }
    }
} // end of namespace
