/*
 * Text rows are read from XML and indexed by their string code. Unlike the other tables, the key
 * is the code string itself rather than a numeric key from GetKey.
 */
namespace GameDesignData
{
	public class TEXT_Table : TalnoLia.XmlData
	{
		[System.Xml.Serialization.XmlElementAttribute("Row")]
		public System.Collections.Generic.List<Row> List { get; set; }
		[System.Xml.Serialization.XmlIgnore] public System.Collections.Generic.Dictionary<string, Row> Map { get; set; } // Unique = CODE

        public override void PostProcess()
        {
            Map = new System.Collections.Generic.Dictionary<string, Row>();
            foreach(Row row in List)
            {
                // The default string comparer is ordinal and case-sensitive. A null CODE makes Add
                // throw ArgumentNullException, and a repeated CODE makes it throw
                // ArgumentException.
                Map.Add(row.CODE, row); 
            }
        }
        

		public Row Get(string CODE) 
		{
			System.String key = CODE;
			// Passing null throws ArgumentNullException from ContainsKey. Any other code with no
			// row returns null.
			return Map.ContainsKey(key) ? Map[key] : null;
		}

        public class Row
        {
            public string CODE { get; set; }
            public TypeDefine.TEXT_TYPE TYPE { get; set; }
            public string TEXT_ENG { get; set; }
        }
    }
}
