/*
 * Provides an enum-like value type for objective kinds: an int wrapper with named constants,
 * implicit conversion to and from int, and value equality. Three static tables map names and
 * values in both directions, and Initialize replaces all three from a name array whose indexes
 * become the values. XML reading accepts either a known name or a number, while writing always
 * emits the number.
 */
using System.Collections.Generic;
using System;
using System.Xml.Serialization;
using System.Linq;
using System.Xml;

namespace TypeDefine
{
	[Serializable]
	public struct OBJECTIVES_TYPE : IXmlSerializable
	{
		public const int NONE = 0; // enum OBJECTIVES_TYPE
		public const int KILL = 1; // enum OBJECTIVES_TYPE
		public const int CONSECUTIVE_KILL = 2; // enum OBJECTIVES_TYPE
		public const int DAMAGE = 3; // enum OBJECTIVES_TYPE
		public const int WIN = 4; // enum OBJECTIVES_TYPE
		
		/// <summary>
		/// Includes ENUM_MAX, so TryParse and ReadXml accept that name as well.
		/// </summary>
		private static Dictionary<string, int> ms_nameDictionary = new Dictionary<string, int> // enum OBJECTIVES_TYPE
		{
			{"NONE", 0},
			{"KILL", 1},
			{"CONSECUTIVE_KILL", 2},
			{"DAMAGE", 3},
			{"WIN", 4},
			{"ENUM_MAX", 5},
		};
		
		private static OBJECTIVES_TYPE[] ms_enumList = new OBJECTIVES_TYPE[] // enum OBJECTIVES_TYPE
		{
			OBJECTIVES_TYPE.NONE/*(OBJECTIVES_TYPE)0*/,
			OBJECTIVES_TYPE.KILL/*(OBJECTIVES_TYPE)1*/,
			OBJECTIVES_TYPE.CONSECUTIVE_KILL/*(OBJECTIVES_TYPE)2*/,
			OBJECTIVES_TYPE.DAMAGE/*(OBJECTIVES_TYPE)3*/,
			OBJECTIVES_TYPE.WIN/*(OBJECTIVES_TYPE)4*/,
			OBJECTIVES_TYPE.ENUM_MAX/*(OBJECTIVES_TYPE)5*/,
		};
		
		private static string[] ms_nameList = new string[] // enum OBJECTIVES_TYPE
		{
			"NONE",
			"KILL",
			"CONSECUTIVE_KILL",
			"DAMAGE",
			"WIN",
			"ENUM_MAX",
		};
		
		/// <summary>
		/// Read from the dictionary, so after Initialize it throws KeyNotFoundException unless the
		/// new list contains "ENUM_MAX".
		/// </summary>
		public static int ENUM_MAX // enum OBJECTIVES_TYPE
		{
			get
			{
				return ms_nameDictionary["ENUM_MAX"];
			}
		}
		
		/// <summary>
		/// Null entries leave gaps: for {"A", null, "B"}, A is 0, B is 2, and value 1 prints as
		/// "1". A repeated name makes Add throw before any table is replaced.
		/// </summary>
		public static void Initialize(string[] nameList) // enum OBJECTIVES_TYPE
		{
			Dictionary<string, int> nameDictionary = new Dictionary<string, int>();
			for (int i = 0; i < nameList.Length; ++i)
			{
				if (nameList[i] != null)
				{
					nameDictionary.Add(nameList[i], i);
				}
			}

			// The caller's array is stored as is, so later edits to it change ToString and
			// GetKeys.
			ms_nameList = nameList;
			ms_nameDictionary = nameDictionary;
			ms_enumList = ms_nameDictionary.Select(x => ((OBJECTIVES_TYPE)x.Value)).ToArray();
		}
		
		/// <summary>
		/// Yields the indexes that have non-null names, which are the named values.
		/// </summary>
		public static int[] GetKeys()
		{
			List<int> list = new List<int>();
			for (int i = 0; i < ms_nameList.Length; ++i)
			{
				if (ms_nameList[i] != null)
				{
					list.Add(i);
				}
			}
			return list.ToArray();
		}

		/// <summary>
		/// Goes through ToString, so a value without a name appears as its digits.
		/// </summary>
		public static string[] GetStringValues()
		{
			return ms_enumList.Select(x => x.ToString()).ToArray();
		}

		/// <summary>
		/// Returns the stored array itself, so writing into it alters later results.
		/// </summary>
		public static OBJECTIVES_TYPE[] GetValues()
		{
			return ms_enumList;
		}
		
		/// <summary>
		/// Lookup is exact and case-sensitive; a miss yields 0 and false.
		/// </summary>
		public static bool TryParse(string value, out OBJECTIVES_TYPE result)
		{
			if (!ms_nameDictionary.ContainsKey(value))
			{
				result = (OBJECTIVES_TYPE)0;
				return false;
			}
			result = (OBJECTIVES_TYPE)ms_nameDictionary[value];
			return true;
		}

		public int m_value; // enum OBJECTIVES_TYPE

		private OBJECTIVES_TYPE(int value) // enum OBJECTIVES_TYPE
		{
			m_value = value;
		}
		
		public static implicit operator OBJECTIVES_TYPE(int value) // enum OBJECTIVES_TYPE
		{
			return new OBJECTIVES_TYPE(value);
		}

		public static implicit operator int(OBJECTIVES_TYPE value) // enum OBJECTIVES_TYPE
		{
			return value.m_value;
		}

		public void FastSet(int value) // enum OBJECTIVES_TYPE
		{
			m_value = value;
		}
		
		public static bool operator == (OBJECTIVES_TYPE obj1, OBJECTIVES_TYPE obj2) // enum OBJECTIVES_TYPE
		{
			return (obj1.m_value == obj2.m_value);
		}
		
		public static bool operator != (OBJECTIVES_TYPE obj1, OBJECTIVES_TYPE obj2) // enum OBJECTIVES_TYPE
		{
			return (obj1.m_value != obj2.m_value);
		}
		
		/// <summary>
		/// A boxed int with the same number compares unequal, because the types differ.
		/// </summary>
		public override bool Equals(object obj) // enum OBJECTIVES_TYPE
		{
			if (object.ReferenceEquals(obj, null) || GetType() != obj.GetType())
			{
				return false;
			}
			OBJECTIVES_TYPE other = (OBJECTIVES_TYPE)obj;
			return (m_value == other.m_value);
		}
		
		public override int GetHashCode() // enum OBJECTIVES_TYPE
		{
			return m_value;
		}
		
		public override string ToString() // enum OBJECTIVES_TYPE
		{
			// Value 2 gives "CONSECUTIVE_KILL"; for -1 or 9 the bounds checks fail and the digits
			// are returned.
			return (m_value >= 0 && ms_nameList.Length > m_value && ms_nameList[m_value] != null) ? ms_nameList[m_value] : m_value.ToString();
		}
		
		public void WriteXml(XmlWriter writer) // enum OBJECTIVES_TYPE
		{
			// Writes digits, for example "3" for DAMAGE, which ReadXml reads back through its
			// numeric fallback.
			writer.WriteString(m_value.ToString());
		}

		public void ReadXml(XmlReader reader) // enum OBJECTIVES_TYPE
		{
			// Text that is neither a known name nor an integer makes Convert.ToInt32 throw
			// FormatException.
			string name = reader.ReadString();
			if (ms_nameDictionary.ContainsKey(name))
			{
				m_value = ms_nameDictionary[name];
			}
			else
			{
				m_value = Convert.ToInt32(name);
			}
			// Moves past the element's end so the serializer resumes at the following node.
			reader.Read();
		}

		public System.Xml.Schema.XmlSchema GetSchema()
		{
			return null;
		}
	}
}
