/*
 * Item grade rows are read from XML and indexed by grade and level once PostProcess runs. Get
 * depends on that index and throws while Map is still null.
 */
namespace GameDesignData
{
	public class ITEMGRADE_Table : TalnoLia.XmlData
	{
		[System.Xml.Serialization.XmlElementAttribute("Row")]
		public System.Collections.Generic.List<Row> List { get; set; }
		[System.Xml.Serialization.XmlIgnore] public System.Collections.Generic.Dictionary<long, Row> Map { get; set; } // Unique = GRADE+LEVEL

        public override void PostProcess()
        {
            Map = new System.Collections.Generic.Dictionary<long, Row>();
            foreach(Row row in List)
            {
                // Add throws ArgumentException on a repeated GRADE and LEVEL pair, which fails the
                // load.
                Map.Add(TalnoLia.Utils.GetKey((int)row.GRADE, (int)row.LEVEL), row); 
            }
        }
        

		public Row Get(TypeDefine.ITEMGRADE_GRADE GRADE, System.Int16 LEVEL) 
		{
			System.Int64 key = TalnoLia.Utils.GetKey((int)GRADE, (int)LEVEL);
			// A grade and level pair with no row yields null, not an exception.
			return Map.ContainsKey(key) ? Map[key] : null;
		}

        public class Row
        {
            public TypeDefine.ITEMGRADE_GRADE GRADE { get; set; }
            public System.Int16 LEVEL { get; set; }
            public System.Int32 NEED_CARD { get; set; }
            public System.Int32 NEED_GOLD { get; set; }
            public System.Int32 GAIN_EXP { get; set; }
            public System.String GRADE_TEXT { get; set; }
        }
    }
}
