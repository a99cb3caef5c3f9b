/*
 * Maps each COUNTRYCODE_CODE to a country name and a regional code. PostProcess copies the
 * deserialized List into Map, keyed by the code. Get looks a row up by the same code and returns
 * null when it is absent.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using TalnoLia;
namespace GameDesignData
{
    public class COUNTRYCODE_Table : XmlData
    {
        public COUNTRYCODE_Table() { }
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
                // A code repeated in the XML makes Dictionary.Add throw ArgumentException, and Map
                // then holds only the rows before it.
                Map.Add(Utils.GetKey(((int)item.CODE)), item);
            }
        }
        public Row Get(TypeDefine.COUNTRYCODE_CODE CODE)
        {
            long key = Utils.GetKey((int)CODE);

            return Map.ContainsKey(key) ? Map[key] : null;
        }
        public class Row
        {
            public Row() { }
            // CODE
            public TypeDefine.COUNTRYCODE_CODE CODE
            {
                get;
                set;
            }
            public string COUNTRY
            {
                get;
                set;
            }
            // COUNTRY_CODE_REGIONAL_CODE
            public TypeDefine.COUNTRYCODE_REGIONAL_CODE REGIONAL_CODE
            {
                get;
                set;
            }
        }
    }
} // end of namespace
