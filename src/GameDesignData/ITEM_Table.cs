/*
 * Item rows are read from XML into List, and PostProcess indexes them by item code and level. Get
 * looks rows up by that same pair and needs Map to be built first. Several Row fields hold codes
 * of the kinds other tables key on, which lets callers move from an item to its grade, action or
 * skin item.
 */
namespace GameDesignData
{
	public class ITEM_Table : TalnoLia.XmlData
	{
		[System.Xml.Serialization.XmlElementAttribute("Row")]
		public System.Collections.Generic.List<Row> List { get; set; }
		[System.Xml.Serialization.XmlIgnore] public System.Collections.Generic.Dictionary<long, Row> Map { get; set; } // Unique = CODE+LEVEL

        public override void PostProcess()
        {
            Map = new System.Collections.Generic.Dictionary<long, Row>();
            foreach(Row row in List)
            {
                // Dictionary.Add throws ArgumentException on a repeated CODE and LEVEL pair, so
                // one duplicate row stops the whole table from loading.
                Map.Add(TalnoLia.Utils.GetKey((int)row.CODE, (int)row.LEVEL), row); 
            }
        }
        

		public Row Get(TypeDefine.ITEM_CODE CODE, System.Int16 LEVEL) 
		{
			System.Int64 key = TalnoLia.Utils.GetKey((int)CODE, (int)LEVEL);
			// Returns null when the code and level pair is absent; before PostProcess, Map is null
			// and this line throws instead.
			return Map.ContainsKey(key) ? Map[key] : null;
		}

        /// <summary>
        /// Each property is read from a child element of the same name. When an element is missing,
        /// the property keeps its type's default: 0 for numbers, the zero value for enums, and null
        /// for the strings NAME and CONTENT.
        /// </summary>
        public class Row
        {
            public TypeDefine.ITEM_CODE CODE { get; set; }
            public System.Int16 LEVEL { get; set; }
            public TypeDefine.ITEM_TYPE TYPE { get; set; }
            public TypeDefine.ITEM_SUB_TYPE SUB_TYPE { get; set; }
            /// <summary>
            /// Holds the ITEMGRADE_GRADE value that ITEMGRADE_Table.Get takes together with a
            /// level.
            /// </summary>
            public TypeDefine.ITEMGRADE_GRADE GRADE { get; set; }
            public System.Int16 COST { get; set; }
            public TypeDefine.DEFINE_CLASS_TYPE CLASS { get; set; }
            /// <summary>
            /// Holds an ITEM_CODE, the same enum this table keys on, so it refers to another item
            /// row.
            /// </summary>
            public TypeDefine.ITEM_CODE SKIN_ITEM { get; set; }
            public System.Int16 ADD_GRADE { get; set; }
            public TypeDefine.ITEM_GENDER GENDER { get; set; }
            public System.Int16 SPEED { get; set; }
            public System.Int16 HP { get; set; }
            public TypeDefine.ITEM_DAMAGE_APPLY_TYPE DAMAGE_APPLY_TYPE { get; set; }
            public TypeDefine.DEFINE_VALUE_TYPE DAMAGE_VALUE_TYPE { get; set; }
            public System.Int16 DAMAGE { get; set; }
            public System.Int16 STRUCTURE_DAMAGE { get; set; }
            public System.Int16 HEADSHOT_DAMAGE { get; set; }
            public System.Int16 CHEST_DAMAGE { get; set; }
            public System.Int16 DAMAGE_MIN_RANGE { get; set; }
            public System.Int16 DAMAGE_MAX_RANGE { get; set; }
            public System.Int16 DAMAGE_RATE { get; set; }
            public TypeDefine.ITEM_FIRE_TYPE FIRE_TYPE { get; set; }
            public System.Int16 SHOT_INTERVAL { get; set; }
            public System.Int16 AMMO { get; set; }
            public System.Int16 CASE_SHOT { get; set; }
            public System.Int16 ZOOM_SPEED { get; set; }
            /// <summary>
            /// ACTION and CLASS_ACTION hold ACTION_CODE values of the kind ACTION_Table.Get takes
            /// together with a level.
            /// </summary>
            public TypeDefine.ACTION_CODE ACTION { get; set; }
            public TypeDefine.ACTION_CODE CLASS_ACTION { get; set; }
            public TypeDefine.ITEM_CODE CLASS_ACTION_ITEM { get; set; }
            public System.Int32 SPAWN_DURATION { get; set; }
            public TypeDefine.ITEM_BUTTON_TYPE BUTTON_TYPE { get; set; }
            public TypeDefine.RESOURCE_CODE ICON { get; set; }
            public TypeDefine.RESOURCE_CODE CARD { get; set; }
            public System.Int32 CARD_SHARE_GOLD { get; set; }
            public System.Int32 CARD_SHARE_EXP { get; set; }
            public TypeDefine.RESOURCE_CODE IN_GAME_CHAR_ICON { get; set; }
            public TypeDefine.RESOURCE_CODE KILL_INFO_CHAR { get; set; }
            public TypeDefine.RESOURCE_CODE RESOURCE_1 { get; set; }
            public TypeDefine.RESOURCE_CODE RESOURCE_2 { get; set; }
            public TypeDefine.RESOURCE_CODE MVP_CHAR_ICON { get; set; }
            public TypeDefine.RESOURCE_CODE RESOURCE_INVEN { get; set; }
            public string NAME { get; set; }
            public string CONTENT { get; set; }
            public TypeDefine.ITEM_DECK_SHOW DECK_SHOW { get; set; }
        }
    }
}
