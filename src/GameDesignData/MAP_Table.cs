/*
 * Map rows are read from XML and indexed by map code alone once PostProcess runs. Get looks a row
 * up by code and throws if PostProcess has not yet built Map.
 */
namespace GameDesignData
{
	public class MAP_Table : TalnoLia.XmlData
	{
		[System.Xml.Serialization.XmlElementAttribute("Row")]
		public System.Collections.Generic.List<Row> List { get; set; }
		[System.Xml.Serialization.XmlIgnore] public System.Collections.Generic.Dictionary<long, Row> Map { get; set; } // Unique = CODE

        public override void PostProcess()
        {
            Map = new System.Collections.Generic.Dictionary<long, Row>();
            foreach(Row row in List)
            {
                // Add throws ArgumentException if two rows share a CODE, so each map code may
                // appear only once in the XML.
                Map.Add(TalnoLia.Utils.GetKey((int)row.CODE), row); 
            }
        }
        

		public Row Get(TypeDefine.MAP_CODE CODE) 
		{
			System.Int64 key = TalnoLia.Utils.GetKey((int)CODE);
			// Returns null for an unknown map code instead of throwing.
			return Map.ContainsKey(key) ? Map[key] : null;
		}

        public class Row
        {
            public TypeDefine.MAP_CODE CODE { get; set; }
            public TypeDefine.DEFINE_GAME_MODE MODE { get; set; }
            public TypeDefine.MAP_USE USE { get; set; }
            public TypeDefine.MAP_COMPETITION_USE COMPETITION_USE { get; set; }
            public TypeDefine.MAP_PRESET_USE PRESET_USE { get; set; }
            public System.Int16 MAX_PLAYER { get; set; }
            /// <summary>
            /// This is a plain string from the XML; nothing here checks that it names an existing
            /// file.
            /// </summary>
            public System.String MAP_FILE_NAME { get; set; }
            public string MAP_NAME { get; set; }
            public TypeDefine.RESOURCE_CODE MAP_ICON { get; set; }
        }
    }
}
