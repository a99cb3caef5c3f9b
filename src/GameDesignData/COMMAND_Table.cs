/*
 * Command rows are read from XML into List, and PostProcess indexes them by a three-part key of
 * action code, ID and level. Get rebuilds the same key from its arguments, so the casts in both
 * places must stay identical or lookups stop matching. Get works only after PostProcess, because
 * Map stays null until then.
 */
namespace GameDesignData
{
	public class COMMAND_Table : TalnoLia.XmlData
	{
		[System.Xml.Serialization.XmlElementAttribute("Row")]
		public System.Collections.Generic.List<Row> List { get; set; }
		[System.Xml.Serialization.XmlIgnore] public System.Collections.Generic.Dictionary<long, Row> Map { get; set; } // Unique = ACTION+ID+LEVEL

        public override void PostProcess()
        {
            Map = new System.Collections.Generic.Dictionary<long, Row>();
            foreach(Row row in List)
            {
                // ID is a UInt16 cast to short before keying, so IDs above 32767 wrap to negative;
                // for example 40000 becomes -25536. Add throws ArgumentException if two rows share
                // action, ID and level.
                Map.Add(TalnoLia.Utils.GetKey((int)row.ACTION, (short)row.ID, row.LEVEL), row); 
            }
        }
        

		public Row Get(TypeDefine.ACTION_CODE ACTION, System.UInt16 ID, System.Int16 LEVEL) 
		{
			// Applies the same short cast to ID as PostProcess, so an ID of 40000 is looked up as
			// -25536 and still finds its row. Returns null when no row matches.
			System.Int64 key = TalnoLia.Utils.GetKey((int)ACTION, (short)ID, LEVEL);
			return Map.ContainsKey(key) ? Map[key] : null;
		}

        /// <summary>
        /// BUFF_ID_1 to BUFF_ID_3 hold BUFF_CODE values of the kind BUFF_Table.Get takes, and
        /// SPAWNOBJECT_CODE holds an ITEM_CODE of the kind ITEM_Table.Get takes.
        /// </summary>
        public class Row
        {
            public TypeDefine.ACTION_CODE ACTION { get; set; }
            public System.UInt16 ID { get; set; }
            public System.Int16 LEVEL { get; set; }
            public TypeDefine.DEFINE_COMMAND_TYPE TYPE { get; set; }
            public TypeDefine.DEFINE_AOE_TYPE AOE_TYPE { get; set; }
            public System.Int16 AOE_1 { get; set; }
            public System.Int16 AOE_2 { get; set; }
            public System.Int16 AOE_3 { get; set; }
            public System.UInt32 TARGET { get; set; }
            public System.Byte PIERCING { get; set; }
            public TypeDefine.DEFINE_CONDITION_TYPE CONDITION_TYPE { get; set; }
            public TypeDefine.COMMAND_CONDITION_VALUE_TYPE CONDITION_VALUE_TYPE { get; set; }
            public System.Int32 CONDITION_VALUE { get; set; }
            public System.Byte RESET_TARGET { get; set; }
            public System.Int16 CHECK_CYCLE_PRETIME { get; set; }
            public System.Int16 CHECK_CYCLE { get; set; }
            public System.Int32 DURATION { get; set; }
            public System.Int16 CHECK_NUM { get; set; }
            public System.Int16 CHECK_ANGLE { get; set; }
            public System.Int16 TARGET_NUM { get; set; }
            public System.Byte OVERLAP_TARGET { get; set; }
            public TypeDefine.DEFINE_VALUE_TYPE VALUE_TYPE { get; set; }
            public System.Int32 EFFECT_VALUE { get; set; }
            public TypeDefine.ITEM_CODE SPAWNOBJECT_CODE { get; set; }
            public TypeDefine.RESOURCE_CODE HIT_FX { get; set; }
            public TypeDefine.BUFF_CODE BUFF_ID_1 { get; set; }
            public TypeDefine.BUFF_CODE BUFF_ID_2 { get; set; }
            public TypeDefine.BUFF_CODE BUFF_ID_3 { get; set; }
        }
    }
}
