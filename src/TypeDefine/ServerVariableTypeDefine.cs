// Warnning!!
//// This Script is Auto-Generated.

using System;
using System.Collections.Generic;
using System.Linq;
#region Game Variable Classes
namespace TypeDefine
{
	//GameVariable_SHOP_SALE_TYPE_start
	[Serializable]
	public struct SHOP_SALE_TYPE : System.Xml.Serialization.IXmlSerializable
	{
		static Dictionary<string, int> ms_nameDictionary = new Dictionary<string, int>
		{
			{"NONE", 0},
			{"GEM", 1},
			{"GOLD", 2},
			{"CASH", 3},
			{"ENUM_MAX", 4},
		};

		static SHOP_SALE_TYPE[] ms_enumList = new SHOP_SALE_TYPE[]
		{
			0,
			1,
			2,
			3,
			4,
		};

		static string[] ms_nameList = new string[]
		{
			"NONE", 
			"GEM", 
			"GOLD", 
			"CASH", 
			"ENUM_MAX", 
		};

		public const int NONE = 0;		
		public const int GEM = 1;		
		public const int GOLD = 2;		
		public const int CASH = 3;		
		public static int ENUM_MAX { get { return ms_nameDictionary["ENUM_MAX"]; } }

		/// <summary>
		/// Replaces all three lookup tables from one list. A name's position in the list is its
		/// code, and a null entry marks an unused code. A repeated name makes Dictionary.Add throw
		/// before any table is assigned, so the old tables stay in place. The const fields are
		/// compile-time values and Initialize does not change them.
		/// </summary>
		public static void Initialize(string[] nameList)
		{
			var dic = new Dictionary<string, int>();
			for (int i = 0; i < nameList.Length; ++i)
			{
				if (nameList[i] != null)
				{
					dic.Add(nameList[i], i);
				}
			}

			ms_nameList = nameList;
			ms_nameDictionary = dic;
			// The value list is rebuilt from the dictionary's enumeration order, not by scanning
			// indices. For example, names ["NONE", null, "GEM"] give NONE→0 and GEM→2, so the
			// values are 0 and 2 and code 1 is skipped.
			ms_enumList = ms_nameDictionary.Select(x => (SHOP_SALE_TYPE)x.Value).ToArray();
		}

		/// <summary>
		/// Scans the name list on every call and returns a new array of the indices that hold a
		/// name. Null gaps are left out.
		/// </summary>
		public static int[] GetKeys()
		{
			List<int> keyList = new List<int>();
			for (int i = 0; i < ms_nameList.Length; ++i)
			{
				if (ms_nameList[i] != null)
				{
					keyList.Add(i);
				}
			}

			return keyList.ToArray();
		}

		public static string[] GetStringValues()
		{
			// Each name comes from ToString, so a value with no name is returned as its digits.
			return ms_enumList.Select(x => x.ToString()).ToArray();
		}

		public static SHOP_SALE_TYPE[] GetValues()
		{
			return ms_enumList;
		}

		/// <summary>
		/// Matches whole names only, so digits such as "2" fail. A null value throws
		/// ArgumentNullException from ContainsKey. On failure, result is set to code 0.
		/// </summary>
		public static bool TryParse(string value, out SHOP_SALE_TYPE result)
		{
			if (!ms_nameDictionary.ContainsKey(value))
			{
				result = 0;
				return false;
			}
			result = ms_nameDictionary[value];
			return true;
		}

		/// <summary>
		/// This is the only instance state. Equality, hashing, text and XML output all come from
		/// this one public, writable number.
		/// </summary>
		public int m_value;

		SHOP_SALE_TYPE(int value)
		{
			m_value = value;
		}

		/// <summary>
		/// Accepts any int without checking its range. This is what lets the int constants and
		/// stored numbers be assigned straight to the struct.
		/// </summary>
		public static implicit operator SHOP_SALE_TYPE(int value)
		{
			return new SHOP_SALE_TYPE(value);
		}

		public static implicit operator int(SHOP_SALE_TYPE value)
		{
			return value.m_value;
		}

		/// <summary>
		/// Changes the value in place. Called on a copy of the struct, it changes only that copy.
		/// </summary>
		public void FastSet(int value)
		{
			m_value = value;
		}

		public static bool operator ==(SHOP_SALE_TYPE obj1, SHOP_SALE_TYPE obj2)
		{
			return (obj1.m_value == obj2.m_value);
		}

		public static bool operator !=(SHOP_SALE_TYPE obj1, SHOP_SALE_TYPE obj2)
		{
			return (obj1.m_value != obj2.m_value);
		}

		/// <summary>
		/// Compares runtime types as well as values, so a boxed int with the same number is not
		/// equal to this struct.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj == null || this.GetType() != obj.GetType())
			{
				return false;
			}

			var otherData = (SHOP_SALE_TYPE)obj;

			return (m_value == otherData.m_value);
		}

		public override int GetHashCode()
		{
			// The code itself is the hash, so equal values always hash alike.
			return m_value;
		}

		public override string ToString()
		{
			// Negative codes, codes at or past the end of the name list, and null entries all fall
			// back to the plain number.
			if (m_value < 0 || ms_nameList.Length <= m_value || ms_nameList[m_value] == null)
			{
				return m_value.ToString();
			}

			return ms_nameList[m_value];
		}

		public void WriteXml(System.Xml.XmlWriter writer)
		{
			// Writes the number, never the name, so output does not depend on the name table.
			writer.WriteString(m_value.ToString());
		}

		/// <summary>
		/// Accepts either a name found in the dictionary or a decimal number. Text that is neither
		/// makes Convert.ToInt32 throw FormatException, and a number outside the int range throws
		/// OverflowException.
		/// </summary>
		public void ReadXml(System.Xml.XmlReader reader)
		{
			string stringValue = reader.ReadString();
			if (ms_nameDictionary.ContainsKey(stringValue))
				m_value = ms_nameDictionary[stringValue];
			else
				m_value = System.Convert.ToInt32(stringValue);
			// ReadString stops at the element's end tag. This Read moves past that tag so the
			// serializer goes on with the next node.
			reader.Read();
		}

		public System.Xml.Schema.XmlSchema GetSchema()
		{
			// Returning null tells XmlSerializer that this type supplies no schema of its own.
			return null;
		}
	}
	//GameVariable_SHOP_SALE_TYPE_end
	//GameVariable_SHOPPRIVATE_CODE_DATA_start
	public class SHOPPRIVATE_CODE_DATA : BASE_VARIABLE
	{
		public SHOPPRIVATE_CODE_DATA()
		{
			// Allocates one decimal slot per code in the inherited DATA, so slot i belongs to code
			// i. The size comes from ENUM_MAX when the object is built, which is 4 with the
			// default names. An object built before Initialize keeps its old length.
			DATA = new decimal[SHOPPRIVATE_CODE.ENUM_MAX];
		}

			}
	//GameVariable_SHOPPRIVATE_CODE_DATA_end
	//GameVariable_SHOPPRIVATE_CODE_start
	[Serializable]
	public struct SHOPPRIVATE_CODE : System.Xml.Serialization.IXmlSerializable
	{
		/// <summary>
		/// Codes 0 to 3 are contiguous and ENUM_MAX is 4. A name list passed to Initialize must
		/// keep "ENUM_MAX", or the ENUM_MAX property and the data class constructor will throw.
		/// </summary>
		static Dictionary<string, int> ms_nameDictionary = new Dictionary<string, int>
		{
			{"NONE", 0},
			{"BRONZE_TYPE1", 1},
			{"BRONZE_TYPE2", 2},
			{"BRONZE_TYPE3", 3},
			{"ENUM_MAX", 4},
		};

		static SHOPPRIVATE_CODE[] ms_enumList = new SHOPPRIVATE_CODE[]
		{
			0,
			1,
			2,
			3,
			4,
		};

		/// <summary>
		/// Kept parallel to the dictionary: the entry at index i is the name of code i.
		/// </summary>
		static string[] ms_nameList = new string[]
		{
			"NONE", 
			"BRONZE_TYPE1", 
			"BRONZE_TYPE2", 
			"BRONZE_TYPE3", 
			"ENUM_MAX", 
		};

		public const int NONE = 0;		
		public const int BRONZE_TYPE1 = 1;		
		public const int BRONZE_TYPE2 = 2;		
		public const int BRONZE_TYPE3 = 3;		
		/// <summary>
		/// Gives 4 with these names, so SHOPPRIVATE_CODE_DATA has slots 0 to 3 and BRONZE_TYPE3 is
		/// the last one.
		/// </summary>
		public static int ENUM_MAX { get { return ms_nameDictionary["ENUM_MAX"]; } }

		/// <summary>
		/// Assigns the name list, then the dictionary, then the value list, one after another. A
		/// reader running between these steps could see the new names alongside the old dictionary.
		/// </summary>
		public static void Initialize(string[] nameList)
		{
			var dic = new Dictionary<string, int>();
			for (int i = 0; i < nameList.Length; ++i)
			{
				if (nameList[i] != null)
				{
					dic.Add(nameList[i], i);
				}
			}

			ms_nameList = nameList;
			ms_nameDictionary = dic;
			ms_enumList = ms_nameDictionary.Select(x => (SHOPPRIVATE_CODE)x.Value).ToArray();
		}

		public static int[] GetKeys()
		{
			List<int> keyList = new List<int>();
			for (int i = 0; i < ms_nameList.Length; ++i)
			{
				if (ms_nameList[i] != null)
				{
					keyList.Add(i);
				}
			}

			return keyList.ToArray();
		}

		public static string[] GetStringValues()
		{
			return ms_enumList.Select(x => x.ToString()).ToArray();
		}

		public static SHOPPRIVATE_CODE[] GetValues()
		{
			return ms_enumList;
		}

		/// <summary>
		/// The out value is the code from the dictionary, so "BRONZE_TYPE2" gives 2, while
		/// "bronze_type2" fails because the dictionary uses the default case-sensitive comparer.
		/// </summary>
		public static bool TryParse(string value, out SHOPPRIVATE_CODE result)
		{
			if (!ms_nameDictionary.ContainsKey(value))
			{
				result = 0;
				return false;
			}
			result = ms_nameDictionary[value];
			return true;
		}

		public int m_value;

		SHOPPRIVATE_CODE(int value)
		{
			m_value = value;
		}

		public static implicit operator SHOPPRIVATE_CODE(int value)
		{
			return new SHOPPRIVATE_CODE(value);
		}

		public static implicit operator int(SHOPPRIVATE_CODE value)
		{
			return value.m_value;
		}

		public void FastSet(int value)
		{
			m_value = value;
		}

		public static bool operator ==(SHOPPRIVATE_CODE obj1, SHOPPRIVATE_CODE obj2)
		{
			return (obj1.m_value == obj2.m_value);
		}

		public static bool operator !=(SHOPPRIVATE_CODE obj1, SHOPPRIVATE_CODE obj2)
		{
			return (obj1.m_value != obj2.m_value);
		}

		public override bool Equals(object obj)
		{
			if (obj == null || this.GetType() != obj.GetType())
			{
				return false;
			}

			var otherData = (SHOPPRIVATE_CODE)obj;

			return (m_value == otherData.m_value);
		}

		public override int GetHashCode()
		{
			return m_value;
		}

		public override string ToString()
		{
			if (m_value < 0 || ms_nameList.Length <= m_value || ms_nameList[m_value] == null)
			{
				return m_value.ToString();
			}

			return ms_nameList[m_value];
		}

		public void WriteXml(System.Xml.XmlWriter writer)
		{
			writer.WriteString(m_value.ToString());
		}

		public void ReadXml(System.Xml.XmlReader reader)
		{
			// Names are tried first, so "BRONZE_TYPE1" and "1" both read as code 1.
			string stringValue = reader.ReadString();
			if (ms_nameDictionary.ContainsKey(stringValue))
				m_value = ms_nameDictionary[stringValue];
			else
				m_value = System.Convert.ToInt32(stringValue);
			reader.Read();
		}

		public System.Xml.Schema.XmlSchema GetSchema()
		{
			return null;
		}
	}
	//GameVariable_SHOPPRIVATE_CODE_end
	//GameVariable_SHOPSPECIAL_CONDITION_TYPE_DATA_start
	public class SHOPSPECIAL_CONDITION_TYPE_DATA : BASE_VARIABLE
	{
		public SHOPSPECIAL_CONDITION_TYPE_DATA()
		{
			// Sized from SHOPSPECIAL_CONDITION_TYPE.ENUM_MAX, which is 4 here, giving slots for
			// NONE through ALL.
			DATA = new decimal[SHOPSPECIAL_CONDITION_TYPE.ENUM_MAX];
		}

			}
	//GameVariable_SHOPSPECIAL_CONDITION_TYPE_DATA_end
	//GameVariable_SHOPSPECIAL_CONDITION_TYPE_start
	[Serializable]
	public struct SHOPSPECIAL_CONDITION_TYPE : System.Xml.Serialization.IXmlSerializable
	{
		static Dictionary<string, int> ms_nameDictionary = new Dictionary<string, int>
		{
			{"NONE", 0},
			{"LEVEL_AND_GRADE", 1},
			{"LEVEL_OR_GRADE", 2},
			{"ALL", 3},
			{"ENUM_MAX", 4},
		};

		/// <summary>
		/// This is the array GetValues hands out, so a caller that writes into it changes the list
		/// for every later caller.
		/// </summary>
		static SHOPSPECIAL_CONDITION_TYPE[] ms_enumList = new SHOPSPECIAL_CONDITION_TYPE[]
		{
			0,
			1,
			2,
			3,
			4,
		};

		static string[] ms_nameList = new string[]
		{
			"NONE", 
			"LEVEL_AND_GRADE", 
			"LEVEL_OR_GRADE", 
			"ALL", 
			"ENUM_MAX", 
		};

		public const int NONE = 0;		
		public const int LEVEL_AND_GRADE = 1;		
		public const int LEVEL_OR_GRADE = 2;		
		public const int ALL = 3;		
		/// <summary>
		/// Read from the dictionary on each access rather than stored in a constant, so it tracks
		/// whatever Initialize last loaded.
		/// </summary>
		public static int ENUM_MAX { get { return ms_nameDictionary["ENUM_MAX"]; } }

		public static void Initialize(string[] nameList)
		{
			var dic = new Dictionary<string, int>();
			for (int i = 0; i < nameList.Length; ++i)
			{
				if (nameList[i] != null)
				{
					dic.Add(nameList[i], i);
				}
			}

			ms_nameList = nameList;
			ms_nameDictionary = dic;
			ms_enumList = ms_nameDictionary.Select(x => (SHOPSPECIAL_CONDITION_TYPE)x.Value).ToArray();
		}

		public static int[] GetKeys()
		{
			List<int> keyList = new List<int>();
			for (int i = 0; i < ms_nameList.Length; ++i)
			{
				if (ms_nameList[i] != null)
				{
					keyList.Add(i);
				}
			}

			return keyList.ToArray();
		}

		public static string[] GetStringValues()
		{
			// Builds a new string array on each call, mapping every value through ToString.
			return ms_enumList.Select(x => x.ToString()).ToArray();
		}

		public static SHOPSPECIAL_CONDITION_TYPE[] GetValues()
		{
			return ms_enumList;
		}

		public static bool TryParse(string value, out SHOPSPECIAL_CONDITION_TYPE result)
		{
			if (!ms_nameDictionary.ContainsKey(value))
			{
				result = 0;
				return false;
			}
			result = ms_nameDictionary[value];
			return true;
		}

		public int m_value;

		SHOPSPECIAL_CONDITION_TYPE(int value)
		{
			m_value = value;
		}

		public static implicit operator SHOPSPECIAL_CONDITION_TYPE(int value)
		{
			return new SHOPSPECIAL_CONDITION_TYPE(value);
		}

		public static implicit operator int(SHOPSPECIAL_CONDITION_TYPE value)
		{
			return value.m_value;
		}

		public void FastSet(int value)
		{
			m_value = value;
		}

		public static bool operator ==(SHOPSPECIAL_CONDITION_TYPE obj1, SHOPSPECIAL_CONDITION_TYPE obj2)
		{
			return (obj1.m_value == obj2.m_value);
		}

		public static bool operator !=(SHOPSPECIAL_CONDITION_TYPE obj1, SHOPSPECIAL_CONDITION_TYPE obj2)
		{
			return (obj1.m_value != obj2.m_value);
		}

		public override bool Equals(object obj)
		{
			// A null or boxed value of another type returns false before the unboxing cast, so
			// that cast cannot throw.
			if (obj == null || this.GetType() != obj.GetType())
			{
				return false;
			}

			var otherData = (SHOPSPECIAL_CONDITION_TYPE)obj;

			return (m_value == otherData.m_value);
		}

		public override int GetHashCode()
		{
			return m_value;
		}

		public override string ToString()
		{
			if (m_value < 0 || ms_nameList.Length <= m_value || ms_nameList[m_value] == null)
			{
				return m_value.ToString();
			}

			return ms_nameList[m_value];
		}

		public void WriteXml(System.Xml.XmlWriter writer)
		{
			writer.WriteString(m_value.ToString());
		}

		public void ReadXml(System.Xml.XmlReader reader)
		{
			string stringValue = reader.ReadString();
			if (ms_nameDictionary.ContainsKey(stringValue))
				m_value = ms_nameDictionary[stringValue];
			else
				m_value = System.Convert.ToInt32(stringValue);
			reader.Read();
		}

		public System.Xml.Schema.XmlSchema GetSchema()
		{
			return null;
		}
	}
	//GameVariable_SHOPSPECIAL_CONDITION_TYPE_end
	//GameVariable_REWARD_CODE_DATA_start
	public class REWARD_CODE_DATA : BASE_VARIABLE
	{
		public REWARD_CODE_DATA()
		{
			// ENUM_MAX is 34, so there are 34 slots, 0 to 33, with TUTORIAL_REWARD in the last.
			// Slots for the unnamed codes 5 and 11 to 30 are still allocated.
			DATA = new decimal[REWARD_CODE.ENUM_MAX];
		}

			}
	//GameVariable_REWARD_CODE_DATA_end
	//GameVariable_REWARD_CODE_start
	[Serializable]
	public struct REWARD_CODE : System.Xml.Serialization.IXmlSerializable
	{
		/// <summary>
		/// The codes have gaps: 5 and 11 to 30 have no name. Any index-based table must allow for
		/// them, as the padded name list below does.
		/// </summary>
		static Dictionary<string, int> ms_nameDictionary = new Dictionary<string, int>
		{
			{"NONE", 0},
			{"FREE_REWARD", 1},
			{"MEDAL_REWARD", 2},
			{"SILVER_REWARD", 3},
			{"GIANT_REWARD", 4},
			{"MAGIC_REWARD", 6},
			{"START_REWARD", 7},
			{"GOLD_REWARD", 8},
			{"SUPER_MAGIC_REWARD", 9},
			{"MVP_REWARD", 10},
			{"SEASON_REWARD", 31},
			{"TEST_FULL_REWARD", 32},
			{"TUTORIAL_REWARD", 33},
			{"ENUM_MAX", 34},
		};

		/// <summary>
		/// Fourteen entries that follow the named codes, so 5 and 11 to 30 never appear in
		/// GetValues. ENUM_MAX, 34, is included.
		/// </summary>
		static REWARD_CODE[] ms_enumList = new REWARD_CODE[]
		{
			0,
			1,
			2,
			3,
			4,
			6,
			7,
			8,
			9,
			10,
			31,
			32,
			33,
			34,
		};

		/// <summary>
		/// Thirty-five entries, padded with nulls at 5 and 11 to 30 so that each name sits at the
		/// index equal to its code. For example, "SEASON_REWARD" is at 31.
		/// </summary>
		static string[] ms_nameList = new string[]
		{
			"NONE", 
			"FREE_REWARD", 
			"MEDAL_REWARD", 
			"SILVER_REWARD", 
			"GIANT_REWARD", 
			null, 
			"MAGIC_REWARD", 
			"START_REWARD", 
			"GOLD_REWARD", 
			"SUPER_MAGIC_REWARD", 
			"MVP_REWARD", 
			null, 
			null, 
			null, 
			null, 
			null, 
			null, 
			null, 
			null, 
			null, 
			null, 
			null, 
			null, 
			null, 
			null, 
			null, 
			null, 
			null, 
			null, 
			null, 
			null, 
			"SEASON_REWARD", 
			"TEST_FULL_REWARD", 
			"TUTORIAL_REWARD", 
			"ENUM_MAX", 
		};

		public const int NONE = 0;		
		public const int FREE_REWARD = 1;		
		public const int MEDAL_REWARD = 2;		
		public const int SILVER_REWARD = 3;		
		public const int GIANT_REWARD = 4;		
		public const int MAGIC_REWARD = 6;		
		public const int START_REWARD = 7;		
		public const int GOLD_REWARD = 8;		
		public const int SUPER_MAGIC_REWARD = 9;		
		public const int MVP_REWARD = 10;		
		public const int SEASON_REWARD = 31;		
		public const int TEST_FULL_REWARD = 32;		
		public const int TUTORIAL_REWARD = 33;
		/// <summary>
		/// Gives 34, one past TUTORIAL_REWARD, because the codes stop at 33.
		/// </summary>
		public static int ENUM_MAX { get { return ms_nameDictionary["ENUM_MAX"]; } }

		public static void Initialize(string[] nameList)
		{
			var dic = new Dictionary<string, int>();
			for (int i = 0; i < nameList.Length; ++i)
			{
				if (nameList[i] != null)
				{
					dic.Add(nameList[i], i);
				}
			}

			ms_nameList = nameList;
			ms_nameDictionary = dic;
			ms_enumList = ms_nameDictionary.Select(x => (REWARD_CODE)x.Value).ToArray();
		}

		/// <summary>
		/// With the default names this returns 0 to 4, 6 to 10, and 31 to 34. The null gaps are
		/// skipped.
		/// </summary>
		public static int[] GetKeys()
		{
			List<int> keyList = new List<int>();
			for (int i = 0; i < ms_nameList.Length; ++i)
			{
				if (ms_nameList[i] != null)
				{
					keyList.Add(i);
				}
			}

			return keyList.ToArray();
		}

		public static string[] GetStringValues()
		{
			return ms_enumList.Select(x => x.ToString()).ToArray();
		}

		public static REWARD_CODE[] GetValues()
		{
			return ms_enumList;
		}

		public static bool TryParse(string value, out REWARD_CODE result)
		{
			if (!ms_nameDictionary.ContainsKey(value))
			{
				result = 0;
				return false;
			}
			result = ms_nameDictionary[value];
			return true;
		}

		public int m_value;

		REWARD_CODE(int value)
		{
			m_value = value;
		}

		/// <summary>
		/// Unnamed codes are accepted too. Assigning 5 gives a value whose ToString is "5".
		/// </summary>
		public static implicit operator REWARD_CODE(int value)
		{
			return new REWARD_CODE(value);
		}

		public static implicit operator int(REWARD_CODE value)
		{
			return value.m_value;
		}

		public void FastSet(int value)
		{
			m_value = value;
		}

		public static bool operator ==(REWARD_CODE obj1, REWARD_CODE obj2)
		{
			return (obj1.m_value == obj2.m_value);
		}

		public static bool operator !=(REWARD_CODE obj1, REWARD_CODE obj2)
		{
			return (obj1.m_value != obj2.m_value);
		}

		public override bool Equals(object obj)
		{
			if (obj == null || this.GetType() != obj.GetType())
			{
				return false;
			}

			var otherData = (REWARD_CODE)obj;

			return (m_value == otherData.m_value);
		}

		public override int GetHashCode()
		{
			return m_value;
		}

		public override string ToString()
		{
			// Falls back to the number for negative codes and codes past the table or in a null
			// gap, e.g. 5 gives "5".
			if (m_value < 0 || ms_nameList.Length <= m_value || ms_nameList[m_value] == null)
			{
				return m_value.ToString();
			}

			return ms_nameList[m_value];
		}

		public void WriteXml(System.Xml.XmlWriter writer)
		{
			writer.WriteString(m_value.ToString());
		}

		public void ReadXml(System.Xml.XmlReader reader)
		{
			string stringValue = reader.ReadString();
			// "MVP_REWARD" and "10" both read as 10. "5" reads as 5 even though no name exists for
			// it.
			if (ms_nameDictionary.ContainsKey(stringValue))
				m_value = ms_nameDictionary[stringValue];
			else
				m_value = System.Convert.ToInt32(stringValue);
			reader.Read();
		}

		public System.Xml.Schema.XmlSchema GetSchema()
		{
			return null;
		}
	}
	//GameVariable_REWARD_CODE_end
	//GameVariable_REWARD_MODE_DATA_start
	public class REWARD_MODE_DATA : BASE_VARIABLE
	{
		public REWARD_MODE_DATA()
		{
			// ENUM_MAX is 1, so DATA gets a single slot, used by NONE.
			DATA = new decimal[REWARD_MODE.ENUM_MAX];
		}

			}
	//GameVariable_REWARD_MODE_DATA_end
	//GameVariable_REWARD_MODE_start
	[Serializable]
	public struct REWARD_MODE : System.Xml.Serialization.IXmlSerializable
	{
		/// <summary>
		/// Holds only NONE and the ENUM_MAX entry, so NONE is the only real mode.
		/// </summary>
		static Dictionary<string, int> ms_nameDictionary = new Dictionary<string, int>
		{
			{"NONE", 0},
			{"ENUM_MAX", 1},
		};

		static REWARD_MODE[] ms_enumList = new REWARD_MODE[]
		{
			0,
			1,
		};

		static string[] ms_nameList = new string[]
		{
			"NONE", 
			"ENUM_MAX", 
		};

		public const int NONE = 0;
		/// <summary>
		/// Gives 1 here, the code just past NONE.
		/// </summary>
		public static int ENUM_MAX { get { return ms_nameDictionary["ENUM_MAX"]; } }

		/// <summary>
		/// A new list here can add modes. The new names become readable through TryParse, ToString
		/// and ReadXml, but no constant exists for them.
		/// </summary>
		public static void Initialize(string[] nameList)
		{
			var dic = new Dictionary<string, int>();
			for (int i = 0; i < nameList.Length; ++i)
			{
				if (nameList[i] != null)
				{
					dic.Add(nameList[i], i);
				}
			}

			ms_nameList = nameList;
			ms_nameDictionary = dic;
			ms_enumList = ms_nameDictionary.Select(x => (REWARD_MODE)x.Value).ToArray();
		}

		public static int[] GetKeys()
		{
			List<int> keyList = new List<int>();
			for (int i = 0; i < ms_nameList.Length; ++i)
			{
				if (ms_nameList[i] != null)
				{
					keyList.Add(i);
				}
			}

			return keyList.ToArray();
		}

		public static string[] GetStringValues()
		{
			return ms_enumList.Select(x => x.ToString()).ToArray();
		}

		public static REWARD_MODE[] GetValues()
		{
			return ms_enumList;
		}

		/// <summary>
		/// With the default table, only "NONE" and "ENUM_MAX" succeed. Any other name sets result
		/// to 0, which is NONE.
		/// </summary>
		public static bool TryParse(string value, out REWARD_MODE result)
		{
			if (!ms_nameDictionary.ContainsKey(value))
			{
				result = 0;
				return false;
			}
			result = ms_nameDictionary[value];
			return true;
		}

		public int m_value;

		REWARD_MODE(int value)
		{
			m_value = value;
		}

		public static implicit operator REWARD_MODE(int value)
		{
			return new REWARD_MODE(value);
		}

		public static implicit operator int(REWARD_MODE value)
		{
			return value.m_value;
		}

		public void FastSet(int value)
		{
			m_value = value;
		}

		public static bool operator ==(REWARD_MODE obj1, REWARD_MODE obj2)
		{
			return (obj1.m_value == obj2.m_value);
		}

		public static bool operator !=(REWARD_MODE obj1, REWARD_MODE obj2)
		{
			return (obj1.m_value != obj2.m_value);
		}

		public override bool Equals(object obj)
		{
			if (obj == null || this.GetType() != obj.GetType())
			{
				return false;
			}

			var otherData = (REWARD_MODE)obj;

			return (m_value == otherData.m_value);
		}

		public override int GetHashCode()
		{
			return m_value;
		}

		public override string ToString()
		{
			// With the default table, only 0 and 1 have names, so any other value prints as its
			// digits.
			if (m_value < 0 || ms_nameList.Length <= m_value || ms_nameList[m_value] == null)
			{
				return m_value.ToString();
			}

			return ms_nameList[m_value];
		}

		public void WriteXml(System.Xml.XmlWriter writer)
		{
			writer.WriteString(m_value.ToString());
		}

		public void ReadXml(System.Xml.XmlReader reader)
		{
			string stringValue = reader.ReadString();
			// A value written by WriteXml reads back unchanged, since WriteXml writes the number
			// and the fallback parses it.
			if (ms_nameDictionary.ContainsKey(stringValue))
				m_value = ms_nameDictionary[stringValue];
			else
				m_value = System.Convert.ToInt32(stringValue);
			reader.Read();
		}

		public System.Xml.Schema.XmlSchema GetSchema()
		{
			return null;
		}
	}
	//GameVariable_REWARD_MODE_end
	//GameVariable_BOX_CODE_DATA_start
	public class BOX_CODE_DATA : BASE_VARIABLE
	{
		public BOX_CODE_DATA()
		{
			// Sized from BOX_CODE.ENUM_MAX at construction, one decimal slot per code, in the same
			// way as the other data classes.
			DATA = new decimal[BOX_CODE.ENUM_MAX];
		}

			}
	//GameVariable_BOX_CODE_DATA_end
}
#endregion
