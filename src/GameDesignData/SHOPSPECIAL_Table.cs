/*
 * Special shop rows are read from XML and indexed by shop code after PostProcess. Get depends on
 * that index. The condition fields are stored as read, and nothing in this class evaluates them.
 */
namespace GameDesignData
{
	public class SHOPSPECIAL_Table : TalnoLia.XmlData
	{
		[System.Xml.Serialization.XmlElementAttribute("Row")]
		public System.Collections.Generic.List<Row> List { get; set; }
		[System.Xml.Serialization.XmlIgnore] public System.Collections.Generic.Dictionary<long, Row> Map { get; set; } // Unique = CODE

        public override void PostProcess()
        {
            Map = new System.Collections.Generic.Dictionary<long, Row>();
            foreach(Row row in List)
            {
                // Add throws ArgumentException if two rows share a CODE.
                Map.Add(TalnoLia.Utils.GetKey((int)row.CODE), row); 
            }
        }
        

		public Row Get(TypeDefine.SHOP_CODE CODE) 
		{
			System.Int64 key = TalnoLia.Utils.GetKey((int)CODE);
			// Returns null for a shop code with no row.
			return Map.ContainsKey(key) ? Map[key] : null;
		}

        public class Row
        {
            public TypeDefine.SHOP_CODE CODE { get; set; }
            public string TEXT { get; set; }
            public TypeDefine.BOX_CODE BOX_GROUP { get; set; }
            public System.Int32 PERIOD { get; set; }
            public TypeDefine.SHOPSPECIAL_CONDITION_TYPE CONDITION_TYPE { get; set; }
            public System.Int16 CONDITION_LEVEL { get; set; }
            public TypeDefine.SEASONGRADE_CODE CONDITION_CONTROL_GRADE { get; set; }
            /// <summary>
            /// Start and end dates stay raw strings here; any parsing or comparison happens
            /// elsewhere.
            /// </summary>
            public System.String CONDITION_DATE_START { get; set; }
            public System.String CONDITION_DATE_END { get; set; }
            public System.Int32 NOT_BUY_INTERVAL { get; set; }
        }
    }
}
