/*
 * Describes seasons by a short ID, a description, start and end times and a SEASON_REWARD code.
 * The XML carries the times as text in internal_START_TIME and internal_END_TIME. PostProcess
 * parses them into the non-serialized DateTime properties START_TIME and END_TIME, then keys Map
 * by ID. The DateTime values and Get are therefore usable only after PostProcess.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using TalnoLia;
using System;
namespace GameDesignData
{
    public class SEASONINFO_Table : XmlData
    {
        public SEASONINFO_Table() { }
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
                // The text must match yyyy-MM-dd HH:mm:ss exactly, with 24-hour hours and no zone.
                // AssumeUniversal reads it as UTC and AdjustToUniversal keeps it there, so Kind is
                // Utc. A mismatched or null string makes ParseExact throw, which stops the loop
                // and leaves Map with only the earlier rows.
                item.START_TIME = DateTime.ParseExact(item.internal_START_TIME, "yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.AssumeUniversal | System.Globalization.DateTimeStyles.AdjustToUniversal);
                item.END_TIME = DateTime.ParseExact(item.internal_END_TIME, "yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.AssumeUniversal | System.Globalization.DateTimeStyles.AdjustToUniversal);
                Map.Add(Utils.GetKey(((int)item.ID)), item);
            }
        }
        public Row Get(Int16 ID)
        {
            long key = Utils.GetKey((int)ID);

            return Map.ContainsKey(key) ? Map[key] : null;
        }
        public class Row
        {
            public Row() { }
            public Int16 ID
            {
                get;
                set;
            }
            public string DESC
            {
                get;
                set;
            }
            [XmlElement("START_TIME")]
            public string internal_START_TIME 
            {
                get;
                set;
            }

            [XmlIgnoreAttribute]
            public DateTime START_TIME
            {
                get;
                set;
            }
            [XmlElement("END_TIME")]
            public string internal_END_TIME
            {
                get;
                set;
            }
            
            [XmlIgnoreAttribute]
            public DateTime END_TIME
            {
                get;
                set;
            }
            // SEASON TIER 보상 형식
            public TypeDefine.REWARD_CODE SEASON_REWARD
            {
                get;
                set;
            }
        }
    }
} // end of namespace
