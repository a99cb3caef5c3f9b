/*
 * Buff rows come from XML into List, and PostProcess indexes them by buff code and level into Map.
 * Get only reads Map, so it depends on PostProcess having run; before that Map is null and Get
 * throws. Map is marked XmlIgnore, so it never round-trips through XML and has to be rebuilt after
 * every load.
 */
namespace GameDesignData
{
	public class BUFF_Table : TalnoLia.XmlData
	{
		[System.Xml.Serialization.XmlElementAttribute("Row")]
		public System.Collections.Generic.List<Row> List { get; set; }
		[System.Xml.Serialization.XmlIgnore] public System.Collections.Generic.Dictionary<long, Row> Map { get; set; } // Unique = CODE+LEVEL

        public override void PostProcess()
        {
            Map = new System.Collections.Generic.Dictionary<long, Row>();
            foreach(Row row in List)
            {
                // A repeated key makes Add throw ArgumentException, so the load fails instead of
                // keeping either duplicate row.
                Map.Add(TalnoLia.Utils.GetKey((int)row.CODE, (int)row.LEVEL), row); 
            }
        }


		public Row Get(TypeDefine.BUFF_CODE CODE, System.Int16 LEVEL) 
		{
			System.Int64 key = TalnoLia.Utils.GetKey((int)CODE, (int)LEVEL);
			// Returns null for an absent code and level pair instead of throwing.
			return Map.ContainsKey(key) ? Map[key] : null;
		}

        /// <summary>
        /// The XML serializer matches each property to a child element of the same name.
        /// EFFECT_BUFF and POST_BUFF hold BUFF_CODE values of the kind this table keys on, and
        /// POST_ACTION holds an ACTION_CODE of the kind ACTION_Table.Get takes.
        /// </summary>
        public class Row
        {
            public TypeDefine.BUFF_CODE CODE { get; set; }
            public System.Int16 LEVEL { get; set; }
            public TypeDefine.DEFINE_BUFF_TYPE TYPE { get; set; }
            public TypeDefine.BUFF_CLASS CLASS { get; set; }
            public TypeDefine.DEFINE_VALUE_TYPE VALUE_TYPE_01 { get; set; }
            public System.Int32 EFFECT_VALUE_01 { get; set; }
            public TypeDefine.DEFINE_VALUE_TYPE VALUE_TYPE_02 { get; set; }
            public System.Int32 EFFECT_VALUE_02 { get; set; }
            public TypeDefine.BUFF_CODE EFFECT_BUFF { get; set; }
            public System.Int32 HOLDING_TIME { get; set; }
            public System.Int16 EFFECT_CYCLE { get; set; }
            public TypeDefine.RESOURCE_CODE BUFF_FX { get; set; }
            public TypeDefine.RESOURCE_CODE BUFF_ICON { get; set; }
            public TypeDefine.RESOURCE_CODE BUFF_HUD { get; set; }
            public System.String BUFF_MATERIAL { get; set; }
            public TypeDefine.ACTION_CODE POST_ACTION { get; set; }
            public TypeDefine.BUFF_CODE POST_BUFF { get; set; }
            public System.Int32 POST_BUFF_TIME { get; set; }
            public System.Byte APPLY_TARGET { get; set; }
        }
    }
}
