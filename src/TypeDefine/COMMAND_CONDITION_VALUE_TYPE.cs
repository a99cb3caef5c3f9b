/*
 * Defines an int-backed, enum-like struct with NONE 0, PERCENT 1 and ABSOLUTE 2, plus an ENUM_MAX
 * entry of 3. Names and values are kept in three static tables that Initialize can rebuild from
 * one name array. ToString and TryParse translate between the two forms through those tables, and
 * XML is written as the number but read from either a name or a number.
 * COMMAND_CONDITION_VALUE_TYPE_DATA sizes an inherited decimal array from ENUM_MAX.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;

namespace TypeDefine
{
	////////////////////////////////////////////////////////////////
	/// Enum Type : COMMAND_CONDITION_VALUE_TYPE
	[Serializable]
	public struct COMMAND_CONDITION_VALUE_TYPE : IXmlSerializable
	{
		//////////////////////////////////////////////////////////
		/// Constant Values of Enumeration
		public const int NONE = 0;  
		public const int PERCENT = 1;  
		public const int ABSOLUTE = 2;  

		/// <summary>
		/// This field can hold any int, because the implicit conversion and FastSet accept numbers
		/// that have no name.
		/// </summary>
		public int m_value;

		//////////////////////////////////////////////////////////
		/// Max value of enumeration
		public static int ENUM_MAX { get { return ms_nameDictionary["ENUM_MAX"]; } }

		//////////////////////////////////////////////////////////
		/// Initializes enumeration
		public static void Initialize(string[] nameList)
		{
			// Index i becomes the value of the name at i, and null entries are skipped. A
			// duplicate name throws ArgumentException before the three fields are reassigned.
			Dictionary<string, int> nameDictionary = new Dictionary<string, int>();
			for (int i = 0; i < nameList.Length; ++i)
				if (nameList[i] != null)
					nameDictionary.Add(nameList[i], i);

			ms_nameList = nameList;
			ms_nameDictionary = nameDictionary;
			// The rebuilt value list follows the dictionary's order. ENUM_MAX will throw
			// KeyNotFoundException unless "ENUM_MAX" is in the new list.
			ms_enumList = nameDictionary.Select(x => (COMMAND_CONDITION_VALUE_TYPE)x.Value).ToArray();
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

		public static TypeDefine.COMMAND_CONDITION_VALUE_TYPE[] GetValues()
		{
			return ms_enumList;
		}

		public static bool TryParse(string value, out COMMAND_CONDITION_VALUE_TYPE result)
		{
			// Only exact, case-sensitive names match: "PERCENT" gives 1 and true, while unknown
			// text gives NONE and false.
			if (!ms_nameDictionary.ContainsKey(value))
			{
				result = COMMAND_CONDITION_VALUE_TYPE.NONE;
				return false;
			}

			result = (COMMAND_CONDITION_VALUE_TYPE)ms_nameDictionary[value];
			return true;
		}


		//////////////////////////////////////////////////////////
		/// Handling untyped number to enum type for convenience.
		public static implicit operator TypeDefine.COMMAND_CONDITION_VALUE_TYPE(int value) { return new COMMAND_CONDITION_VALUE_TYPE(value); }


		//////////////////////////////////////////////////////////
		/// Get original value
		public static implicit operator int(TypeDefine.COMMAND_CONDITION_VALUE_TYPE value) { return value.m_value; }


		//////////////////////////////////////////////////////////
		/// Constructor
		private COMMAND_CONDITION_VALUE_TYPE(int value) { m_value = value; }

		public void FastSet(int value) { m_value = value; }

		public static bool operator == (TypeDefine.COMMAND_CONDITION_VALUE_TYPE obj1, TypeDefine.COMMAND_CONDITION_VALUE_TYPE obj2) { return obj1.m_value == obj2.m_value; }
		public static bool operator != (TypeDefine.COMMAND_CONDITION_VALUE_TYPE obj1, TypeDefine.COMMAND_CONDITION_VALUE_TYPE obj2) { return obj1.m_value != obj2.m_value; }
		/// <summary>
		/// Only a boxed COMMAND_CONDITION_VALUE_TYPE can be equal here; a boxed int with the same
		/// number is not.
		/// </summary>
		public override bool Equals(System.Object obj)
		{
			if (obj == null || GetType() != obj.GetType())
				return false;

			TypeDefine.COMMAND_CONDITION_VALUE_TYPE emu = (TypeDefine.COMMAND_CONDITION_VALUE_TYPE)obj;
			return m_value == emu.m_value;
		}

		public override int GetHashCode() { return m_value; }

		//////////////////////////////////////////////////////////
		/// Get name of value
		public override string ToString()
		{
			// Out-of-range or unnamed numbers return their digits, so 7 gives "7" instead of
			// throwing.
			if (m_value < 0 || ms_nameList.Length <= m_value || ms_nameList[m_value] == null)
				return m_value.ToString();

			return ms_nameList[m_value];
		}


		//////////////////////////////////////////////////////////
		/// Dictionary of value and name of enumeration
		private static Dictionary<string, int> ms_nameDictionary = new Dictionary<string, int>()	{ 
																								{ "NONE", 0 },
																								{ "PERCENT", 1 },
																								{ "ABSOLUTE", 2 },
																								{ "ENUM_MAX", 3 },
																								};

		/// <summary>
		/// Values 0 to 3 in order, ENUM_MAX included; GetValues hands out this array directly.
		/// </summary>
		private static TypeDefine.COMMAND_CONDITION_VALUE_TYPE[] ms_enumList =	{ 
																(COMMAND_CONDITION_VALUE_TYPE)0,
																(COMMAND_CONDITION_VALUE_TYPE)1,
																(COMMAND_CONDITION_VALUE_TYPE)2,
																(COMMAND_CONDITION_VALUE_TYPE)3, 
																};

		private static string[] ms_nameList =	{ "NONE",
												"PERCENT",
												"ABSOLUTE",
												"ENUM_MAX",
											};


		//////////////////////////////////////////////////////////
		/// Xml Serialization/Desirialization functions
		public void WriteXml(System.Xml.XmlWriter writer)
		{
			// ABSOLUTE is written as "2", not as its name.
			writer.WriteString(m_value.ToString());
		}

		public void ReadXml(XmlReader reader)
		{
			string name = reader.ReadString();

			// "ABSOLUTE" and "2" both load as 2. Text that is neither a known name nor an integer
			// makes Convert.ToInt32 throw FormatException.
			if (ms_nameDictionary.ContainsKey(name))
				m_value = ms_nameDictionary[name];
			else
				m_value = Convert.ToInt32(name);

			// Steps past the node where ReadString stopped, so the outer serializer resumes after
			// this element.
			reader.Read();
		}

		public System.Xml.Schema.XmlSchema GetSchema() { return null; }
	}
	/// <summary>
	/// Gives the inherited DATA field one decimal slot per value of this enum.
	/// </summary>
	public class COMMAND_CONDITION_VALUE_TYPE_DATA : BASE_VARIABLE
	{
		public COMMAND_CONDITION_VALUE_TYPE_DATA()
		{
			// ENUM_MAX is 3 here, so slots 0 to 2 match NONE, PERCENT and ABSOLUTE. The size is
			// fixed when each object is constructed.
			DATA = new decimal[COMMAND_CONDITION_VALUE_TYPE.ENUM_MAX];
		}
	}
}
