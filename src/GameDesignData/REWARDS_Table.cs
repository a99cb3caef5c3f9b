/*
 * XML-loaded list of rows that each carry only a reward type, kept in file order without any
 * index.
 */
using System.Xml.Serialization;
using System.Collections.Generic;
using TalnoLia;
using TypeDefine;


namespace GameDesignData
{
    public class REWARDS_Table : XmlData
    {
		[XmlElement("Row")]
		public List<Row> List { get; set; }
		
		public class Row 
		{
			public TypeDefine.REWARDS_TYPE TYPE { get; set; }
		}
    }
}
