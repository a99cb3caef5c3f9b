/*
 * Provides an enum-like value type for reward kinds, an int wrapper with name tables, implicit int
 * conversions and value equality. It also defines a container whose DATA array has one decimal per
 * reward value. Initialize can swap in a new name list that defines the values and ENUM_MAX. XML
 * reading takes a name or a number, and writing emits the number.
 */
using System.Collections.Generic;
using System;
using System.Xml.Serialization;
using System.Linq;
using System.Xml;

namespace TypeDefine
{
	/// <summary>
	/// Its length is read at construction, so instances built before and after Initialize can
	/// differ in size.
	/// </summary>
	public class REWARDS_TYPE_DATA : BASE_VARIABLE
	{
		public REWARDS_TYPE_DATA()
		{
			// With the default tables ENUM_MAX is 3, giving slots for NONE, GOLD and DIAMOND.
			this.DATA = new decimal[REWARDS_TYPE.ENUM_MAX];
		}
	}

	[Serializable]
	public struct REWARDS_TYPE : IXmlSerializable
	{
		public const int NONE = 0; // enum REWARDS_TYPE
		public const int GOLD = 1; // enum REWARDS_TYPE
		public const int DIAMOND = 2; // enum REWARDS_TYPE
		
		/// <summary>
		/// ENUM_MAX is stored as an ordinary name, so TryParse("ENUM_MAX") succeeds with 3.
		/// </summary>
		private static Dictionary<string, int> ms_nameDictionary = new Dictionary<string, int> // enum REWARDS_TYPE
		{
			{"NONE", 0},
			{"GOLD", 1},
			{"DIAMOND", 2},
			{"ENUM_MAX", 3},
		};
		
		private static REWARDS_TYPE[] ms_enumList = new REWARDS_TYPE[] // enum REWARDS_TYPE
		{
			REWARDS_TYPE.NONE/*(REWARDS_TYPE)0*/,
			REWARDS_TYPE.GOLD/*(REWARDS_TYPE)1*/,
			REWARDS_TYPE.DIAMOND/*(REWARDS_TYPE)2*/,
			REWARDS_TYPE.ENUM_MAX/*(REWARDS_TYPE)3*/,
		};
		
		private static string[] ms_nameList = new string[] // enum REWARDS_TYPE
		{
			"NONE",
			"GOLD",
			"DIAMOND",
			"ENUM_MAX",
		};
		
		/// <summary>
		/// Looked up by name, so it throws KeyNotFoundException once Initialize has installed a
		/// list without "ENUM_MAX".
		/// </summary>
		public static int ENUM_MAX // enum REWARDS_TYPE
		{
			get
			{
				return ms_nameDictionary["ENUM_MAX"];
			}
		}
		
		/// <summary>
		/// Each non-null entry's index becomes its value; a duplicate name throws before any static
		/// table changes.
		/// </summary>
		public static void Initialize(string[] nameList) // enum REWARDS_TYPE
		{
			Dictionary<string, int> nameDictionary = new Dictionary<string, int>();
			for (int i = 0; i < nameList.Length; ++i)
			{
				if (nameList[i] != null)
				{
					nameDictionary.Add(nameList[i], i);
				}
			}

			// Keeps a reference to the caller's array rather than a copy.
			ms_nameList = nameList;
			ms_nameDictionary = nameDictionary;
			ms_enumList = ms_nameDictionary.Select(x => ((REWARDS_TYPE)x.Value)).ToArray();
		}
		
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
		/// Unnamed values come out as plain digits through ToString.
		/// </summary>
		public static string[] GetStringValues()
		{
			return ms_enumList.Select(x => x.ToString()).ToArray();
		}

		/// <summary>
		/// Hands out the internal array, so callers share it with this type.
		/// </summary>
		public static REWARDS_TYPE[] GetValues()
		{
			return ms_enumList;
		}
		
		/// <summary>
		/// On an unknown or differently cased name, result is 0 (NONE) and the method returns
		/// false.
		/// </summary>
		public static bool TryParse(string value, out REWARDS_TYPE result)
		{
			if (!ms_nameDictionary.ContainsKey(value))
			{
				result = (REWARDS_TYPE)0;
				return false;
			}
			result = (REWARDS_TYPE)ms_nameDictionary[value];
			return true;
		}

		public int m_value; // enum REWARDS_TYPE

		private REWARDS_TYPE(int value) // enum REWARDS_TYPE
		{
			m_value = value;
		}
		
		public static implicit operator REWARDS_TYPE(int value) // enum REWARDS_TYPE
		{
			return new REWARDS_TYPE(value);
		}

		public static implicit operator int(REWARDS_TYPE value) // enum REWARDS_TYPE
		{
			// Together with the conversion from int, this lets any int, named or not, pass as a
			// REWARDS_TYPE.
			return value.m_value;
		}

		/// <summary>
		/// Changes only the copy it is called on, as with any struct field.
		/// </summary>
		public void FastSet(int value) // enum REWARDS_TYPE
		{
			m_value = value;
		}
		
		public static bool operator == (REWARDS_TYPE obj1, REWARDS_TYPE obj2) // enum REWARDS_TYPE
		{
			return (obj1.m_value == obj2.m_value);
		}
		
		public static bool operator != (REWARDS_TYPE obj1, REWARDS_TYPE obj2) // enum REWARDS_TYPE
		{
			return (obj1.m_value != obj2.m_value);
		}
		
		/// <summary>
		/// A boxed int never matches, even when its number equals m_value.
		/// </summary>
		public override bool Equals(object obj) // enum REWARDS_TYPE
		{
			if (object.ReferenceEquals(obj, null) || GetType() != obj.GetType())
			{
				return false;
			}
			REWARDS_TYPE other = (REWARDS_TYPE)obj;
			return (m_value == other.m_value);
		}
		
		public override int GetHashCode() // enum REWARDS_TYPE
		{
			return m_value;
		}
		
		public override string ToString() // enum REWARDS_TYPE
		{
			// For 1 this gives "GOLD"; negative or out-of-range values fall back to their digits.
			return (m_value >= 0 && ms_nameList.Length > m_value && ms_nameList[m_value] != null) ? ms_nameList[m_value] : m_value.ToString();
		}
		
		public void WriteXml(XmlWriter writer) // enum REWARDS_TYPE
		{
			// Always writes the number, never the name.
			writer.WriteString(m_value.ToString());
		}

		public void ReadXml(XmlReader reader) // enum REWARDS_TYPE
		{
			// Reads the element's text; a non-numeric unknown name makes Convert.ToInt32 throw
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
			reader.Read();
		}

		public System.Xml.Schema.XmlSchema GetSchema()
		{
			return null;
		}
	}
}
