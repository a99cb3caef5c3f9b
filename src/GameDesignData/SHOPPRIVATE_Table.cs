/*
 * Loads rows of four Int32 grade values and a float rate per code from XML into List only. There
 * is no Map or Get, so callers search List directly, and repeated CODE values are all kept.
 */
namespace GameDesignData
{
	public class SHOPPRIVATE_Table : TalnoLia.XmlData
	{
		[System.Xml.Serialization.XmlElementAttribute("Row")]
		public System.Collections.Generic.List<Row> List { get; set; }

        public class Row
        {
            public TypeDefine.SHOPPRIVATE_CODE CODE { get; set; }
            public TypeDefine.SEASONGRADE_CODE CONTROL_GRADE { get; set; }
            public System.Int32 GRADE_1 { get; set; }
            public System.Int32 GRADE_2 { get; set; }
            public System.Int32 GRADE_3 { get; set; }
            public System.Int32 GRADE_4 { get; set; }
            public System.Single RATE { get; set; }
        }
    }
}
