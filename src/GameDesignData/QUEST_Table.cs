/*
 * Loads quest rows from XML, then PostProcess turns each row's raw text columns into UTC dates and
 * two LogicalExpression objects and indexes the row in Map by a key derived from its ID. Get looks
 * rows up through Map, so it needs PostProcess to have run first.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Globalization;
using System;
using TypeDefine;
using TalnoLia;

namespace GameDesignData
{
	public class QUEST_Table : XmlData 
	{
		[XmlElement("Row")]
		public List<Row> List { get; set; }
		[XmlIgnore]
		public Dictionary<long, Row> Map { get; set; }
		
		override public void PostProcess()
		{
			Map = new Dictionary<long, Row>();
			
			foreach(Row row in this.List)
			{
				// The text must match the pattern exactly and is read and kept as UTC; any other
				// format makes ParseExact throw, which stops processing of the whole table.
				row.START_DATE = DateTime.ParseExact(row.internal_START_DATE, "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal);
				row.END_DATE = DateTime.ParseExact(row.internal_END_DATE, "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal);
				
				{
					// The raw text has three backtick-separated parts: the statement, names joined
					// by '!' and indices joined by '!'. For example X`a!b`3!5 yields statement X,
					// names a and b, and indices 3 and 5. Fewer than three parts throw
					// IndexOutOfRangeException.
					string[] temp = row.internal_CONDITIONS.Split('`');
					string[] split = temp[1].Split('!');
					string[] variableStr = temp[2].Split('!');

					List<int> variable = new List<int>();
					for(int i=0; i< variableStr.Length; ++i)
					{
						// Empty entries are skipped, so an empty third part yields no indices at
						// all.
						if(variableStr[i] != string.Empty)
						{
							variable.Add(System.Convert.ToInt32(variableStr[i]));
						}
						
						// The expression is rebuilt on each pass, so the row keeps the one from
						// the last pass, which holds every parsed index.
						row.CONDITIONS = new LogicalExpression<CONDITIONS_TYPE_DATA>(
							statement: temp[0]
							,variableName: split
							,variable: variable.ToArray()
						);
					}
				}
				{
					string[] temp = row.internal_OBJECTIVES.Split('`');
					string[] split = temp[1].Split('!');
					string[] variableStr = temp[2].Split('!');

					List<int> variable = new List<int>();
					for(int i=0; i< variableStr.Length; ++i)
					{
						if(variableStr[i] != string.Empty)
						{
							variable.Add(System.Convert.ToInt32(variableStr[i]));
						}
						
						row.OBJECTIVES = new LogicalExpression<OBJECTIVES_TYPE_DATA>(
							statement: temp[0]
							,variableName: split
							,variable: variable.ToArray()
						);
					}
				}
				
				// Dictionary.Add throws when two rows yield the same key.
				Map.Add(Utils.GetKey((int)row.ID), row);
			}
		}
		
		public Row Get(TypeDefine.QUEST_ID ID)
		{
			// A missing ID returns null instead of throwing.
			long key = Utils.GetKey((int)ID);
			return Map.ContainsKey(key) ? Map[key] : null;
		}
		
		public class Row
		{
			public TypeDefine.QUEST_ID ID { get; set; }
			public TypeDefine.QUEST_TYPE TYPE { get; set; }
			public TypeDefine.QUEST_SUB_TYPE SUB_TYPE { get; set; }
			public byte AUTO_ACCEPT { get; set; }
			/// <summary>
			/// Each raw string property below carries the XML element, and its XmlIgnore twin is
			/// set only by PostProcess.
			/// </summary>
			[XmlElement("START_DATE")]
			public string internal_START_DATE { get; set; }
			[XmlIgnore]
			public System.DateTime START_DATE { get; set; }
			[XmlElement("END_DATE")]
			public string internal_END_DATE { get; set; }
			[XmlIgnore]
			public System.DateTime END_DATE { get; set; }
			[XmlElement("CONDITIONS")]
			public string internal_CONDITIONS { get; set; }
			[XmlIgnore]
			public LogicalExpression<CONDITIONS_TYPE_DATA> CONDITIONS { get; set; }
			[XmlElement("OBJECTIVES")]
			public string internal_OBJECTIVES { get; set; }
			[XmlIgnore]
			public LogicalExpression<OBJECTIVES_TYPE_DATA> OBJECTIVES { get; set; }
			[XmlElement("REWARD_TYPE_1")]
			public TypeDefine.REWARDS_TYPE REWARD_TYPE_1 { get; set; }
			[XmlElement("REWARD_COUNT_1")]
			public int REWARD_COUNT_1 { get; set; }
			[XmlElement("REWARD_TYPE_2")]
			public TypeDefine.REWARDS_TYPE REWARD_TYPE_2 { get; set; }
			[XmlElement("REWARD_COUNT_2")]
			public int REWARD_COUNT_2 { get; set; }
		}
	}
}
