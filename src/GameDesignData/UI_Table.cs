/*
 * Maps each UI_CODE to a prefab FOLDER and RESOURCE name. PostProcess builds Map from List keyed
 * by the code, and Get returns the row, or null.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using TalnoLia;
using System;
namespace GameDesignData
{
    public class UI_Table : XmlData
    {
        public UI_Table() { }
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
                // A repeated UI_CODE makes Dictionary.Add throw ArgumentException.
                Map.Add(Utils.GetKey(((int)item.CODE)), item);
            }
        }
        public Row Get(TypeDefine.UI_CODE CODE)
        {
            long key = Utils.GetKey((int)CODE);

            // A null result means the code has no row in the XML. If PostProcess has not run, Map
            // is still null and this line throws NullReferenceException instead.
            return Map.ContainsKey(key) ? Map[key] : null;
        }
        public class Row
        {
            public Row() { }
            // CODE
            // Type: UI_CODE
            public TypeDefine.UI_CODE CODE
            {
                get;
                set;
            }
            // 프리팹이 들어있는 폴더
            public string FOLDER
            {
                get;
                set;
            }
            // 프리팹 이름
            public string RESOURCE
            {
                get;
                set;
            }
        }
    }
} // end of namespace
