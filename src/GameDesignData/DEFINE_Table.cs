/*
 * Deserializes rows of enum values from XML into List only. There is no Map, PostProcess override
 * or Get, so callers read List directly.
 */
namespace GameDesignData
{
	public class DEFINE_Table : TalnoLia.XmlData
	{
		[System.Xml.Serialization.XmlElementAttribute("Row")]
		public System.Collections.Generic.List<Row> List { get; set; }


		/// <summary>
		/// All eleven properties are enums, so element text that names no member of its enum makes
		/// XML deserialization throw.
		/// </summary>
		public class Row
		{
			public TypeDefine.DEFINE_GAME_MODE GAME_MODE { get; set; }
			public TypeDefine.DEFINE_SHOP_TYPE SHOP_TYPE { get; set; }
			public TypeDefine.DEFINE_GEAR_USE_TYPE GEAR_USE_TYPE { get; set; }
			public TypeDefine.DEFINE_AOE_TYPE AOE_TYPE { get; set; }
			public TypeDefine.DEFINE_COMMAND_TYPE COMMAND_TYPE { get; set; }
			public TypeDefine.DEFINE_CONDITION_TYPE CONDITION_TYPE { get; set; }
			public TypeDefine.DEFINE_BUFF_TYPE BUFF_TYPE { get; set; }
			public TypeDefine.DEFINE_VALUE_TYPE VALUE_TYPE { get; set; }
			public TypeDefine.DEFINE_CLASS_TYPE CLASS_TYPE { get; set; }
			public TypeDefine.DEFINE_PROB_TYPE PROB_TYPE { get; set; }
			public TypeDefine.DEFINE_GAME_SCORE_TYPE GAME_SCORE_TYPE { get; set; }
		}
	}
}
