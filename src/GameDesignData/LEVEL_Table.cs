/*
 * Player level rows are read from XML and indexed by level alone after PostProcess. Get needs that
 * index and throws while Map is still null.
 */
namespace GameDesignData
{
	public class LEVEL_Table : TalnoLia.XmlData
	{
		[System.Xml.Serialization.XmlElementAttribute("Row")]
		public System.Collections.Generic.List<Row> List { get; set; }
		[System.Xml.Serialization.XmlIgnore] public System.Collections.Generic.Dictionary<long, Row> Map { get; set; } // Unique = LEVEL

        public override void PostProcess()
        {
            Map = new System.Collections.Generic.Dictionary<long, Row>();
            foreach(Row row in List)
            {
                // Uses the one-argument GetKey with LEVEL widened to int, and Add throws
                // ArgumentException if two rows share a level.
                Map.Add(TalnoLia.Utils.GetKey((int)row.LEVEL), row); 
            }
        }
        

		public Row Get(System.Int16 LEVEL) 
		{
			System.Int64 key = TalnoLia.Utils.GetKey((int)LEVEL);
			// Returns null for a level with no row.
			return Map.ContainsKey(key) ? Map[key] : null;
		}

        public class Row
        {
            public System.Int16 LEVEL { get; set; }
            public System.Int32 EXP_MIN { get; set; }
            public System.Int32 EXP_MAX { get; set; }
            public System.Int16 MAX_GRADE_COUNT { get; set; }
        }
    }
}
