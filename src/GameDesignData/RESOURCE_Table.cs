/*
 * Resolves a RESOURCE_CODE to where an asset lives, given as FOLDER, FOLDER_SUB, BUNDLE and
 * RESOURCE strings. Several other tables store RESOURCE_CODE values, and this table's Get turns
 * them into rows. Get reads Map, which PostProcess builds from List, and returns null for an
 * unknown code.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using TalnoLia;
namespace GameDesignData
{
    public class RESOURCE_Table : XmlData
    {
        public RESOURCE_Table() { }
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
                // Each code may appear only once; a duplicate stops PostProcess with an
                // ArgumentException from Dictionary.Add.
                Map.Add(Utils.GetKey(((int)item.CODE)), item);
            }
        }
        public Row Get(TypeDefine.RESOURCE_CODE CODE)
        {
            long key = Utils.GetKey((int)CODE);

            return Map.ContainsKey(key) ? Map[key] : null;
        }
        public class Row
        {
            public Row() { }
            // CODE
            public TypeDefine.RESOURCE_CODE CODE
            {
                get;
                set;
            }
            public string FOLDER
            {
                get;
                set;
            }
            public string FOLDER_SUB
            {
                get;
                set;
            }
            public string BUNDLE
            {
                get;
                set;
            }
            public string RESOURCE
            {
                get;
                set;
            }
        }
    }
} // end of namespace
