/*
 * Shop rows are read from XML and indexed by shop code and region, so the same code can carry a
 * different row for each region. PostProcess builds that index, and Get needs it. A code missing
 * for one region gives null even if other regions have it.
 */
namespace GameDesignData
{
	public class SHOP_Table : TalnoLia.XmlData
	{
		[System.Xml.Serialization.XmlElementAttribute("Row")]
		public System.Collections.Generic.List<Row> List { get; set; }
		[System.Xml.Serialization.XmlIgnore] public System.Collections.Generic.Dictionary<long, Row> Map { get; set; } // Unique = CODE+REGION

        public override void PostProcess()
        {
            Map = new System.Collections.Generic.Dictionary<long, Row>();
            foreach(Row row in List)
            {
                // Add throws ArgumentException when a CODE and REGION pair repeats, which fails
                // the load.
                Map.Add(TalnoLia.Utils.GetKey((int)row.CODE, (int)row.REGION), row); 
            }
        }
        

		public Row Get(TypeDefine.SHOP_CODE CODE, TypeDefine.COUNTRYCODE_REGIONAL_CODE REGION) 
		{
			System.Int64 key = TalnoLia.Utils.GetKey((int)CODE, (int)REGION);
			// Lookup requires an exact code and region match; there is no fallback to another
			// region, so a miss returns null.
			return Map.ContainsKey(key) ? Map[key] : null;
		}

        /// <summary>
        /// ITEM_CODE holds a code of the kind ITEM_Table keys on, and GRADE holds the enum
        /// ITEMGRADE_Table keys on. IOS_SHOP_ID and ANDROID_SHOP_ID are plain strings that stay
        /// null when their elements are absent.
        /// </summary>
        public class Row
        {
            public TypeDefine.SHOP_CODE CODE { get; set; }
            public TypeDefine.COUNTRYCODE_REGIONAL_CODE REGION { get; set; }
            public TypeDefine.DEFINE_SHOP_TYPE TYPE { get; set; }
            public TypeDefine.SHOP_SALE_TYPE SALE_TYPE { get; set; }
            public System.Int32 PRICE { get; set; }
            public TypeDefine.ITEM_CODE ITEM_CODE { get; set; }
            public System.Int16 ITEM_ENABLE { get; set; }
            public System.Int16 ITEM_LEVEL { get; set; }
            public TypeDefine.REWARD_CODE REWARD_CODE { get; set; }
            public System.Int32 AMCOUNT { get; set; }
            public System.Int16 EXP { get; set; }
            public System.Int16 BUY_LIMIT { get; set; }
            public TypeDefine.ITEMGRADE_GRADE GRADE { get; set; }
            public TypeDefine.SEASONGRADE_CODE LIMIT_CONTROL_GRADE { get; set; }
            public System.Single RATE { get; set; }
            public System.Int16 DISCOUNT_RATE { get; set; }
            public System.Int32 EXTEND_PRICE { get; set; }
            public System.Int32 PERIOD { get; set; }
            public System.Int32 EXTEND_PERIOD { get; set; }
            public TypeDefine.RESOURCE_CODE SHOP_IMAGE { get; set; }
            public System.String IOS_SHOP_ID { get; set; }
            public System.String ANDROID_SHOP_ID { get; set; }
        }
    }
}
