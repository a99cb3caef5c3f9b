/// ************************************************************
/// This File is auto generated. Don't edit this directly.
/// TYPEDEFINE_VALUE_TYPE.cs
/// ************************************************************

using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.Xml;
using System.Xml.Schema;

namespace TypeDefine {
	/// <summary>
	/// Defines the codes NONE, PERCENT and ABSOLUTE as a struct that wraps an int, with static name
	/// tables for conversion between names and codes, plus a data class whose inherited DATA array
	/// is sized by ENUM_MAX. ENUM_MAX is the "ENUM_MAX" entry of the name dictionary, 3 by default,
	/// so DATA holds one decimal for each code 0 to 2. Initialize replaces the tables with a
	/// runtime list in which each name's index is its code, which also changes the size of data
	/// objects created afterwards. XML writes the code as digits and reads back a name or digits.
	/// </summary>
	public class DEFINE_VALUE_TYPE_DATA : BASE_VARIABLE {
		public DEFINE_VALUE_TYPE_DATA() {
			DATA = new decimal[(int)DEFINE_VALUE_TYPE.ENUM_MAX];
		}
	}

    [System.Serializable]
	public struct DEFINE_VALUE_TYPE : IXmlSerializable {
		/// <summary>
		/// Each code must match its name's index in ms_nameList and its value in ms_nameDictionary.
		/// </summary>
		public const int NONE = 0;
		public const int PERCENT = 1;
		public const int ABSOLUTE = 2;
		
		public int m_value;
		
		private DEFINE_VALUE_TYPE(int value) {
			this.m_value = value;
		}
		
		public static int ENUM_MAX {
			get {
				return ms_nameDictionary["ENUM_MAX"];
			}
		}  
		
		/// <summary>
		/// A duplicate name throws before the tables are replaced, and null slots leave their codes
		/// unnamed.
		/// </summary>
		public static void Initialize(string[] nameList) {
			Dictionary<string, int> nameDictionary = new Dictionary<string, int>();
			
			for(int i = 0 ; i < nameList.Length ; ++i) {
				if(nameList[i] != null) {
					nameDictionary.Add( nameList[i] , i );
				}
			}
			
			ms_nameList = nameList;
			ms_nameDictionary = nameDictionary;
			
			ms_enumList = ms_nameDictionary.Select( x=> (DEFINE_VALUE_TYPE)x.Value ).ToArray();
		}

		/// <summary>
		/// The default table returns 0 to 3, including the slot of ENUM_MAX.
		/// </summary>
		public static int[] GetKeys() {
			List<int> keyList = new List<int>();

			for(int i = 0 ; i < ms_nameList.Length ; ++i) {
				if(ms_nameList[i] != null) {
					keyList.Add(i);
				}
			}

			return keyList.ToArray();
		}

		public static string[] GetStringValues() {
			return ms_enumList.Select(x => x.ToString()).ToArray();
		}

		/// <summary>
		/// Returns the stored static array, so any element a caller changes stays changed.
		/// </summary>
		public static DEFINE_VALUE_TYPE[] GetValues() {
			return ms_enumList;
		}

		/// <summary>
		/// Whole-name, case-sensitive lookup: "ABSOLUTE" gives 2, while "2" fails with result 0
		/// (NONE).
		/// </summary>
		public static bool TryParse(string value, out DEFINE_VALUE_TYPE result) {
			if(ms_nameDictionary.ContainsKey(value) == false) {
				result = 0;
				return false;
			}
			
			result = ms_nameDictionary[value];
			return true;
		}
		
		/// <summary>
		/// No range check, so 7 becomes a value that prints as "7".
		/// </summary>
		public static implicit operator DEFINE_VALUE_TYPE(int value) {
			return new DEFINE_VALUE_TYPE(value);
		}
		
		public static implicit operator int(DEFINE_VALUE_TYPE value) {
			return value.m_value;
		}

		public void FastSet(int value) {
			m_value = value;
		}
		
		public static bool operator == (DEFINE_VALUE_TYPE obj1, DEFINE_VALUE_TYPE obj2) {
			return obj1.m_value == obj2.m_value;
		}
		
		public static bool operator != (DEFINE_VALUE_TYPE obj1, DEFINE_VALUE_TYPE obj2) {
			return obj1.m_value != obj2.m_value;
		}
		
		/// <summary>
		/// A boxed int is never equal, even with the same code, because the runtime types differ.
		/// </summary>
		public override bool Equals(object obj) {
			if (obj == null || this.GetType() != obj.GetType()) return false;
			DEFINE_VALUE_TYPE p = (DEFINE_VALUE_TYPE)obj;
			
			return (m_value == p.m_value);
		}
		
		public override int GetHashCode() {
			return m_value;
		}
		
		public override string ToString() {
			// Unnamed codes print as numbers, for example 7 gives "7".
			if(m_value < 0 || ms_nameList.Length <= m_value || ms_nameList[m_value] == null) {
				return m_value.ToString();
			}
			
			return ms_nameList[m_value];
		}

		public void WriteXml( XmlWriter writer ) {
			writer.WriteString( m_value.ToString() );
		}

		/// <summary>
		/// Names are tried first; any other text goes to Convert.ToInt32, which throws
		/// FormatException if the text is not numeric.
		/// </summary>
		public void ReadXml( XmlReader reader ) {
			string str = reader.ReadString();

			if(ms_nameDictionary.ContainsKey(str) == true) {
				m_value = ms_nameDictionary[str];
			}
			else {
				m_value = System.Convert.ToInt32(str);
			}

			// Moves past the end tag where ReadString stopped.
			reader.Read();
		}

		public XmlSchema GetSchema()
		{
			return null;
		}    
		
		/// <summary>
		/// Must precede ms_enumList, which reads ENUM_MAX through this dictionary while static
		/// fields start up in text order.
		/// </summary>
		private static Dictionary<string, int> ms_nameDictionary = new Dictionary<string, int> {
			{ "NONE", NONE },
			{ "PERCENT", PERCENT },
			{ "ABSOLUTE", ABSOLUTE },
			{ "ENUM_MAX", 3 },

		};
		
		private static DEFINE_VALUE_TYPE[] ms_enumList = new DEFINE_VALUE_TYPE[]{
			NONE,
			PERCENT,
			ABSOLUTE,
			ENUM_MAX,

		};
		/// <summary>
		/// Indexed by code, so code 1 prints as "PERCENT".
		/// </summary>
		private static string[] ms_nameList = new string[] {
			"NONE",
			"PERCENT",
			"ABSOLUTE",
			"ENUM_MAX",

		};
	}
}
