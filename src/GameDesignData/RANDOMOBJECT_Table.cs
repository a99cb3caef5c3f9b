/*
 * Random object rows are read from XML and indexed by random object code and item code. LEVEL, MAP
 * and RATE are not part of the key, so two rows that differ only in those fields collide.
 */
namespace GameDesignData
{
	public class RANDOMOBJECT_Table : TalnoLia.XmlData
	{
		[System.Xml.Serialization.XmlElementAttribute("Row")]
		public System.Collections.Generic.List<Row> List { get; set; }
		[System.Xml.Serialization.XmlIgnore] public System.Collections.Generic.Dictionary<long, Row> Map { get; set; } // Unique = CODE+ITEM

        public override void PostProcess()
        {
            Map = new System.Collections.Generic.Dictionary<long, Row>();
            foreach(Row row in List)
            {
                // Add throws ArgumentException when a CODE and ITEM pair repeats, even if the two
                // rows differ in MAP or LEVEL.
                Map.Add(TalnoLia.Utils.GetKey((int)row.CODE, (int)row.ITEM), row); 
            }
        }
        

		public Row Get(TypeDefine.RANDOMOBJECT_CODE CODE, TypeDefine.ITEM_CODE ITEM) 
		{
			System.Int64 key = TalnoLia.Utils.GetKey((int)CODE, (int)ITEM);
			// Returns null when no row pairs this code with this item.
			return Map.ContainsKey(key) ? Map[key] : null;
		}

        public class Row
        {
            public TypeDefine.RANDOMOBJECT_CODE CODE { get; set; }
            public TypeDefine.RANDOMOBJECT_MAP MAP { get; set; }
            public TypeDefine.ITEM_CODE ITEM { get; set; }
            public System.Int16 LEVEL { get; set; }
            public System.Int16 RATE { get; set; }
        }
    }
}
