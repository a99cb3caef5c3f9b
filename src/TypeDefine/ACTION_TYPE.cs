/*
 * Defines an int-backed, enum-like struct with NONE 0, ACTIVE 1 and PASSIVE 2, plus an ENUM_MAX
 * entry of 3. It uses the same three static tables, int conversions, parsing and XML handling as
 * ACTION_CODE. ACTION_TYPE_DATA then sizes an inherited decimal array from ENUM_MAX, giving one
 * slot per value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;

namespace TypeDefine
{
	////////////////////////////////////////////////////////////////
	/// Enum Type : ACTION_TYPE
	[Serializable]
	public struct ACTION_TYPE : IXmlSerializable
	{
		//////////////////////////////////////////////////////////
		/// Constant Values of Enumeration
		public const int NONE = 0;  
		public const int ACTIVE = 1;  
		public const int PASSIVE = 2;  

		public int m_value;

		//////////////////////////////////////////////////////////
		/// Max value of enumeration
		public static int ENUM_MAX { get { return ms_nameDictionary["ENUM_MAX"]; } }

		//////////////////////////////////////////////////////////
		/// Initializes enumeration
		public static void Initialize(string[] nameList)
		{
			// The name array's index becomes each value, and null entries leave that number
			// unnamed. A repeated name throws before any of the three tables is replaced.
			Dictionary<string, int> nameDictionary = new Dictionary<string, int>();
			for (int i = 0; i < nameList.Length; ++i)
				if (nameList[i] != null)
					nameDictionary.Add(nameList[i], i);

			ms_nameList = nameList;
			ms_nameDictionary = nameDictionary;
			ms_enumList = nameDictionary.Select(x => (ACTION_TYPE)x.Value).ToArray();
		}

		public static int[] GetKeys()
		{
			var list = new List<int>();
			for (int i = 0; i < ms_nameList.Length; ++i)
			if (ms_nameList[i] != null)
				list.Add(i);

			return list.ToArray();
		}

		public static string[] GetStringValues()
		{
			return ms_enumList.Select(x => x.ToString()).ToArray();
		}

		public static TypeDefine.ACTION_TYPE[] GetValues()
		{
			return ms_enumList;
		}

		public static bool TryParse(string value, out ACTION_TYPE result)
		{
			// The match is exact and case-sensitive: "ACTIVE" gives 1 and true, while "active"
			// gives NONE and false.
			if (!ms_nameDictionary.ContainsKey(value))
			{
				result = ACTION_TYPE.NONE;
				return false;
			}

			result = (ACTION_TYPE)ms_nameDictionary[value];
			return true;
		}


		//////////////////////////////////////////////////////////
		/// Handling untyped number to enum type for convenience.
		public static implicit operator TypeDefine.ACTION_TYPE(int value) { return new ACTION_TYPE(value); }


		//////////////////////////////////////////////////////////
		/// Get original value
		public static implicit operator int(TypeDefine.ACTION_TYPE value) { return value.m_value; }


		//////////////////////////////////////////////////////////
		/// Constructor
		private ACTION_TYPE(int value) { m_value = value; }

		public void FastSet(int value) { m_value = value; }

		public static bool operator == (TypeDefine.ACTION_TYPE obj1, TypeDefine.ACTION_TYPE obj2) { return obj1.m_value == obj2.m_value; }
		public static bool operator != (TypeDefine.ACTION_TYPE obj1, TypeDefine.ACTION_TYPE obj2) { return obj1.m_value != obj2.m_value; }
		public override bool Equals(System.Object obj)
		{
			if (obj == null || GetType() != obj.GetType())
				return false;

			TypeDefine.ACTION_TYPE emu = (TypeDefine.ACTION_TYPE)obj;
			return m_value == emu.m_value;
		}

		public override int GetHashCode() { return m_value; }

		//////////////////////////////////////////////////////////
		/// Get name of value
		public override string ToString()
		{
			// Numbers outside 0 to 3, or slots holding null after Initialize, fall back to their
			// digits. For example, 5 gives "5".
			if (m_value < 0 || ms_nameList.Length <= m_value || ms_nameList[m_value] == null)
				return m_value.ToString();

			return ms_nameList[m_value];
		}


		//////////////////////////////////////////////////////////
		/// Dictionary of value and name of enumeration
		private static Dictionary<string, int> ms_nameDictionary = new Dictionary<string, int>()	{ 
																								{ "NONE", 0 },
																								{ "ACTIVE", 1 },
																								{ "PASSIVE", 2 },
																								{ "ENUM_MAX", 3 },
																								};

		/// <summary>
		/// Holds 0 to 3 in order, ENUM_MAX included, and GetValues returns this array itself.
		/// </summary>
		private static TypeDefine.ACTION_TYPE[] ms_enumList =	{ 
																(ACTION_TYPE)0,
																(ACTION_TYPE)1,
																(ACTION_TYPE)2,
																(ACTION_TYPE)3, 
																};

		private static string[] ms_nameList =	{ "NONE",
												"ACTIVE",
												"PASSIVE",
												"ENUM_MAX",
											};


		//////////////////////////////////////////////////////////
		/// Xml Serialization/Desirialization functions
		public void WriteXml(System.Xml.XmlWriter writer)
		{
			// Stores the number, so PASSIVE is written as "2".
			writer.WriteString(m_value.ToString());
		}

		public void ReadXml(XmlReader reader)
		{
			string name = reader.ReadString();

			// The name "PASSIVE" and the text "2" both read back as 2. Other text must parse as an
			// integer, or Convert.ToInt32 throws FormatException.
			if (ms_nameDictionary.ContainsKey(name))
				m_value = ms_nameDictionary[name];
			else
				m_value = Convert.ToInt32(name);

			reader.Read();
		}

		public System.Xml.Schema.XmlSchema GetSchema() { return null; }
	}
	/// <summary>
	/// Gives the inherited DATA field one decimal slot per ACTION_TYPE value.
	/// </summary>
	public class ACTION_TYPE_DATA : BASE_VARIABLE
	{
		public ACTION_TYPE_DATA()
		{
			// With the built-in table ENUM_MAX is 3, so indices 0, 1 and 2 line up with NONE,
			// ACTIVE and PASSIVE. The length is read when each object is built, so a later
			// Initialize affects only objects created after it.
			DATA = new decimal[ACTION_TYPE.ENUM_MAX];
		}
	}
}
