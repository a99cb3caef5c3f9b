/*
 * Tutorial step rows are read from XML and indexed by step index after PostProcess. Get fetches a
 * step by that index. RESTART_INDEX and NEXT_INDEX hold further indexes of the same kind that Get
 * takes.
 */
namespace GameDesignData
{
	public class TUTORIAL_Table : TalnoLia.XmlData
	{
		[System.Xml.Serialization.XmlElementAttribute("Row")]
		public System.Collections.Generic.List<Row> List { get; set; }
		[System.Xml.Serialization.XmlIgnore] public System.Collections.Generic.Dictionary<long, Row> Map { get; set; } // Unique = INDEX

        public override void PostProcess()
        {
            Map = new System.Collections.Generic.Dictionary<long, Row>();
            foreach(Row row in List)
            {
                // INDEX is a UInt32 cast to int, so in an unchecked context values above
                // 2147483647 wrap to negative. Get applies the same cast, so lookups stay
                // consistent. Add throws ArgumentException on a repeated index.
                Map.Add(TalnoLia.Utils.GetKey((int)row.INDEX), row); 
            }
        }
        

		public Row Get(System.UInt32 INDEX) 
		{
			System.Int64 key = TalnoLia.Utils.GetKey((int)INDEX);
			// Returns null for an index with no step.
			return Map.ContainsKey(key) ? Map[key] : null;
		}

        public class Row
        {
            public System.UInt32 INDEX { get; set; }
            public System.UInt32 RESTART_INDEX { get; set; }
            public TypeDefine.TUTORIAL_USE_TAB_BUTTON USE_TAB_BUTTON { get; set; }
            public TypeDefine.TUTORIAL_USE_BLOCK_SCREEN USE_BLOCK_SCREEN { get; set; }
            public TypeDefine.RESOURCE_CODE GUIDE_IMG { get; set; }
            public TypeDefine.TUTORIAL_PANEL_TYPE PANEL_TYPE { get; set; }
            public string CONTENT { get; set; }
            /// <summary>
            /// Holds an index of the same kind Get takes, so following NEXT_INDEX means calling Get
            /// again with this value.
            /// </summary>
            public System.UInt32 NEXT_INDEX { get; set; }
            public TypeDefine.TUTORIAL_SIKP_INSERT_INDEX SIKP_INSERT_INDEX { get; set; }
        }
    }
}
