/*
 * Defines SEASONGRADE_CODE, an enum-like struct over an int, and SEASONGRADE_CODE_DATA, which
 * holds one decimal for each code. Three static tables have to agree with each other. ms_nameList
 * maps a number to its name by index, ms_nameDictionary maps a name back to its number, and
 * ms_enumList lists the defined values. Initialize rebuilds all three from one name array, so
 * ENUM_MAX, parsing, ToString and XML reading all follow whichever list was loaded last.
 */
namespace TypeDefine
{
	public class SEASONGRADE_CODE_DATA : BASE_VARIABLE
	{
	  public SEASONGRADE_CODE_DATA()
	  {
		// With the built-in tables ENUM_MAX is 24, so indexes 0 to 23 cover every grade, including
		// the unnamed 11 to 13.
		DATA = new decimal[SEASONGRADE_CODE.ENUM_MAX];
	  }
	}   

	[System.Serializable]
	public struct SEASONGRADE_CODE : System.Xml.Serialization.IXmlSerializable
	{ 
		public const int NONE = 0;
		public const int BRONZE = 1;
		public const int SILVER_1 = 2;
		public const int SILVER_2 = 3;
		public const int SILVER_3 = 4;
		public const int GOLD_1 = 5;
		public const int GOLD_2 = 6;
		public const int GOLD_3 = 7;
		public const int PLATINUM_1 = 8;
		public const int PLATINUM_2 = 9;
		public const int PLATINUM_3 = 10;
		/// <summary>
		/// Numbers 11, 12 and 13 have no name: they are null in ms_nameList, TryParse rejects them,
		/// and ToString prints them as digits.
		/// </summary>
		public const int THE_BLACK = 14;
		public const int DIAMOND_1 = 15;
		public const int DIAMOND_2 = 16;
		public const int DIAMOND_3 = 17;
		public const int MASTER_1 = 18;
		public const int MASTER_2 = 19;
		public const int MASTER_3 = 20;
		public const int GRAND_MASTER_1 = 21;
		public const int GRAND_MASTER_2 = 22;
		public const int GRAND_MASTER_3 = 23;

		/// <summary>
		/// Read from the dictionary rather than a constant, so after Initialize it follows the new
		/// list; a list with no "ENUM_MAX" entry makes this throw KeyNotFoundException.
		/// </summary>
		public static int ENUM_MAX { get { return ms_nameDictionary["ENUM_MAX"]; } }
		private static System.Collections.Generic.Dictionary<string, int> ms_nameDictionary = new System.Collections.Generic.Dictionary<string, int>()
		{
			{ "NONE", 0 },
			{ "BRONZE", 1 },
			{ "SILVER_1", 2 },
			{ "SILVER_2", 3 },
			{ "SILVER_3", 4 },
			{ "GOLD_1", 5 },
			{ "GOLD_2", 6 },
			{ "GOLD_3", 7 },
			{ "PLATINUM_1", 8 },
			{ "PLATINUM_2", 9 },
			{ "PLATINUM_3", 10 },
			{ "THE_BLACK", 14 },
			{ "DIAMOND_1", 15 },
			{ "DIAMOND_2", 16 },
			{ "DIAMOND_3", 17 },
			{ "MASTER_1", 18 },
			{ "MASTER_2", 19 },
			{ "MASTER_3", 20 },
			{ "GRAND_MASTER_1", 21 },
			{ "GRAND_MASTER_2", 22 },
			{ "GRAND_MASTER_3", 23 },
			{ "ENUM_MAX", 24 },
		};
		private static SEASONGRADE_CODE[] ms_enumList = new SEASONGRADE_CODE[] 
		{ 
			(SEASONGRADE_CODE)(0), (SEASONGRADE_CODE)(1), (SEASONGRADE_CODE)(2), (SEASONGRADE_CODE)(3), (SEASONGRADE_CODE)(4), (SEASONGRADE_CODE)(5), (SEASONGRADE_CODE)(6), (SEASONGRADE_CODE)(7), (SEASONGRADE_CODE)(8), (SEASONGRADE_CODE)(9), (SEASONGRADE_CODE)(10), (SEASONGRADE_CODE)(14), (SEASONGRADE_CODE)(15), (SEASONGRADE_CODE)(16), (SEASONGRADE_CODE)(17), (SEASONGRADE_CODE)(18), (SEASONGRADE_CODE)(19), (SEASONGRADE_CODE)(20), (SEASONGRADE_CODE)(21), (SEASONGRADE_CODE)(22), (SEASONGRADE_CODE)(23), (SEASONGRADE_CODE)(24) 
		};
		private static string[] ms_nameList = new string []
		{
			"NONE", "BRONZE", "SILVER_1", "SILVER_2", "SILVER_3", "GOLD_1", "GOLD_2", "GOLD_3", "PLATINUM_1", "PLATINUM_2", "PLATINUM_3", null, null, null, "THE_BLACK", "DIAMOND_1", "DIAMOND_2", "DIAMOND_3", "MASTER_1", "MASTER_2", "MASTER_3", "GRAND_MASTER_1", "GRAND_MASTER_2", "GRAND_MASTER_3", "ENUM_MAX"
		};
		
		private SEASONGRADE_CODE(int value) { m_value = value; }
		public int m_value;
		/// <summary>
		/// The index of each non-null entry becomes its number, so {"NONE", null, "GOLD"} gives
		/// NONE=0 and GOLD=2. A duplicate name throws from Dictionary.Add before any static table
		/// is replaced, and ms_enumList then follows the dictionary's enumeration order.
		/// </summary>
		public static void Initialize(string[] nameList)
		{
			System.Collections.Generic.Dictionary<string, int> nameDictionary = new System.Collections.Generic.Dictionary<string, int>();
			for (int i = 0; i < nameList.Length; ++i)
			{
				if (nameList[i] != null)
				{
					nameDictionary.Add(nameList[i], i);
				}
			}
			ms_nameList = nameList;
			ms_nameDictionary = nameDictionary;
			ms_enumList = System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(ms_nameDictionary, x => (SEASONGRADE_CODE)x.Value));
		}
		/// <summary>
		/// Walks ms_nameList, not the dictionary, so the built-in list yields the 22 indexes 0-10
		/// and 14-24, sentinel included.
		/// </summary>
		public static int[] GetKeys()
		{
			System.Collections.Generic.List<int> keys = new System.Collections.Generic.List<int>();
			for (int i = 0; i < ms_nameList.Length; ++i)
			{
				if (ms_nameList[i] != null)
				{
					keys.Add((int)i);
				}
			}
			return keys.ToArray();
		}
		public static string[] GetStringValues()
		{
			return System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(ms_enumList, x => x.ToString()));
		}
		/// <summary>
		/// Returns the shared static array itself, so a caller that writes into it changes what
		/// later calls see.
		/// </summary>
		public static SEASONGRADE_CODE[] GetValues()
		{
			return ms_enumList;
		}
		/// <summary>
		/// Matches whole names with the dictionary's case-sensitive comparer; digits such as "5"
		/// are rejected, and a null value throws ArgumentNullException.
		/// </summary>
		public static bool TryParse(string value, out SEASONGRADE_CODE result)
		{
			if (ms_nameDictionary.ContainsKey(value) == false)
			{
				result = default(SEASONGRADE_CODE);
				return false;
			}
			result = new SEASONGRADE_CODE(ms_nameDictionary[value]);
			return true;
		}
		/// <summary>
		/// No range check: any int converts, including unnamed ones such as 12.
		/// </summary>
		public static implicit operator SEASONGRADE_CODE(int value)
		{
			return new SEASONGRADE_CODE(value);
		}
		public static implicit operator int(SEASONGRADE_CODE value)
		{
			return value.m_value;
		}
		public void FastSet(int value)
		{
			this.m_value = value;
		}
		public static bool operator == (SEASONGRADE_CODE obj1, SEASONGRADE_CODE obj2)
		{
			return obj1.m_value == obj2.m_value;
		}
		public static bool operator !=(SEASONGRADE_CODE obj1, SEASONGRADE_CODE obj2)
		{
			return obj1.m_value != obj2.m_value;
		}
		public override bool Equals(object obj)
		{
			if (obj == null || base.GetType() != obj.GetType())
			{
				return false;
			}
			SEASONGRADE_CODE c = (SEASONGRADE_CODE)obj;
			return this.m_value == c.m_value;
		}
		public override int GetHashCode()
		{
			return this.m_value;
		}
		public override string ToString()
		{
			if (m_value >= 0 && ms_nameList.Length > m_value && ms_nameList[m_value] != null)
			{
				return ms_nameList[m_value];
			}
			return m_value.ToString();
		}
		
		/// <summary>
		/// Writes the number, not the name; ReadXml accepts either form.
		/// </summary>
		public void WriteXml(System.Xml.XmlWriter writer)
		{
			writer.WriteString(m_value.ToString());
		}
		public void ReadXml(System.Xml.XmlReader reader)
		{
			// The text is tried as a name first and then parsed as an int, so "GOLD_1" and "5"
			// both give 5, and any other text throws from Convert.ToInt32.
			string v = reader.ReadString();
			if (ms_nameDictionary.ContainsKey(v))
			{
				m_value = ms_nameDictionary[v];
			}
			else
			{
				m_value = System.Convert.ToInt32(v);
			}
			reader.Read();
		}
		public System.Xml.Schema.XmlSchema GetSchema()
		{
			return null;
		}
	}
}
