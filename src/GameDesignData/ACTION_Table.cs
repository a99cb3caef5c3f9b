/*
 * Holds action rows read from XML and a dictionary built from them for lookup by action code and
 * level. The XML serializer fills List from Row elements and leaves Map untouched because it is
 * ignored. PostProcess must run before Get, since Get reads Map and throws on a null Map.
 */
namespace GameDesignData
{
	public class ACTION_Table : TalnoLia.XmlData
	{
		[System.Xml.Serialization.XmlElementAttribute("Row")]
		public System.Collections.Generic.List<Row> List { get; set; }
		[System.Xml.Serialization.XmlIgnore] public System.Collections.Generic.Dictionary<long, Row> Map { get; set; } // Unique = CODE+LEVEL

        public override void PostProcess()
        {
            Map = new System.Collections.Generic.Dictionary<long, Row>();
            foreach (Row row in List)
            {
                // Dictionary.Add throws ArgumentException when the key is already present, so one
                // repeated CODE and LEVEL pair aborts the whole build.
                Map.Add(TalnoLia.Utils.GetKey((int)row.CODE, (int)row.LEVEL), row);
            }
        }


		public Row Get(TypeDefine.ACTION_CODE CODE, System.Int16 LEVEL) 
		{
			System.Int64 key = TalnoLia.Utils.GetKey((int)CODE, (int)LEVEL);
			// A missing code and level pair gives null rather than an exception, so callers must
			// null-check the result.
			return Map.ContainsKey(key) ? Map[key] : null;
		}

        public class Row
        {
            public TypeDefine.ACTION_CODE CODE { get; set; }
            public System.Int16 LEVEL { get; set; }
            public TypeDefine.ACTION_TYPE TYPE { get; set; }
            public TypeDefine.DEFINE_GEAR_USE_TYPE GEAR_USE_TYPE { get; set; }
            public System.UInt32 TARGET { get; set; }
            public System.Int16 STACK_COUNT_USE { get; set; }
            public TypeDefine.DEFINE_CONDITION_TYPE CONDITION_TYPE { get; set; }
            public System.Int32 CONDITION_VALUE { get; set; }
            public System.Int32 COOLTIME { get; set; }
            public System.Int32 PRECOOLTIME { get; set; }
            public System.Int16 RANGE { get; set; }
            public System.Int32 DURATION { get; set; }
            public System.Int32 COOLTIME_STOP_DURATION { get; set; }
        }
    }
}
