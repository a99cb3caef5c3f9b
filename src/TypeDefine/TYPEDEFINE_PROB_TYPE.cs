/// ************************************************************
/// This File is auto generated. Don't edit this directly.
/// TYPEDEFINE_PROB_TYPE.cs
/// ************************************************************

using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.Xml;
using System.Xml.Schema;

namespace TypeDefine {
	/// <summary>
	/// Defines the codes NONE, FIX and PROB as a struct that wraps an int, with static tables that
	/// turn codes into names and names into codes, plus a data class whose inherited DATA array is
	/// sized by ENUM_MAX. ENUM_MAX reads the "ENUM_MAX" entry of the name dictionary, 3 by default,
	/// so DATA holds one decimal for each code 0 to 2. Initialize swaps in a runtime name list in
	/// which each name's index is its code, and it also changes the ENUM_MAX seen by data objects
	/// built later. XML writes digits and reads back a name or digits.
	/// </summary>
	public class DEFINE_PROB_TYPE_DATA : BASE_VARIABLE {
		public DEFINE_PROB_TYPE_DATA() {
			DATA = new decimal[(int)DEFINE_PROB_TYPE.ENUM_MAX];
		}
	}

    [System.Serializable]
	public struct DEFINE_PROB_TYPE : IXmlSerializable {
		/// <summary>
		/// Codes must match their name's index in ms_nameList and their value in ms_nameDictionary.
		/// </summary>
		public const int NONE = 0;
		public const int FIX = 1;
		public const int PROB = 2;
		
		public int m_value;
		
		private DEFINE_PROB_TYPE(int value) {
			this.m_value = value;
		}
		
		public static int ENUM_MAX {
			get {
				return ms_nameDictionary["ENUM_MAX"];
			}
		}  
		
		/// <summary>
		/// Null slots stay unnamed, and a duplicate name throws from Dictionary.Add before any
		/// table is replaced.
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
			
			ms_enumList = ms_nameDictionary.Select( x=> (DEFINE_PROB_TYPE)x.Value ).ToArray();
		}

		/// <summary>
		/// The default table returns 0 to 3, which includes the slot of ENUM_MAX.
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
		/// Callers receive the static array itself, not a copy.
		/// </summary>
		public static DEFINE_PROB_TYPE[] GetValues() {
			return ms_enumList;
		}

		/// <summary>
		/// Case-sensitive name lookup: "PROB" gives 2, while "prob" fails and sets result to 0
		/// (NONE).
		/// </summary>
		public static bool TryParse(string value, out DEFINE_PROB_TYPE result) {
			if(ms_nameDictionary.ContainsKey(value) == false) {
				result = 0;
				return false;
			}
			
			result = ms_nameDictionary[value];
			return true;
		}
		
		public static implicit operator DEFINE_PROB_TYPE(int value) {
			return new DEFINE_PROB_TYPE(value);
		}
		
		public static implicit operator int(DEFINE_PROB_TYPE value) {
			return value.m_value;
		}

		/// <summary>
		/// The change affects only this struct variable.
		/// </summary>
		public void FastSet(int value) {
			m_value = value;
		}
		
		public static bool operator == (DEFINE_PROB_TYPE obj1, DEFINE_PROB_TYPE obj2) {
			return obj1.m_value == obj2.m_value;
		}
		
		public static bool operator != (DEFINE_PROB_TYPE obj1, DEFINE_PROB_TYPE obj2) {
			return obj1.m_value != obj2.m_value;
		}
		
		/// <summary>
		/// Returns false for a boxed int with the same code, because the runtime types differ.
		/// </summary>
		public override bool Equals(object obj) {
			if (obj == null || this.GetType() != obj.GetType()) return false;
			DEFINE_PROB_TYPE p = (DEFINE_PROB_TYPE)obj;
			
			return (m_value == p.m_value);
		}
		
		public override int GetHashCode() {
			return m_value;
		}
		
		public override string ToString() {
			// Unnamed codes print as digits, for example 5 gives "5".
			if(m_value < 0 || ms_nameList.Length <= m_value || ms_nameList[m_value] == null) {
				return m_value.ToString();
			}
			
			return ms_nameList[m_value];
		}

		public void WriteXml( XmlWriter writer ) {
			writer.WriteString( m_value.ToString() );
		}

		/// <summary>
		/// A known name maps to its code; other text must parse as an integer, or else
		/// Convert.ToInt32 throws FormatException.
		/// </summary>
		public void ReadXml( XmlReader reader ) {
			string str = reader.ReadString();

			if(ms_nameDictionary.ContainsKey(str) == true) {
				m_value = ms_nameDictionary[str];
			}
			else {
				m_value = System.Convert.ToInt32(str);
			}

			// Steps past the end tag left by ReadString.
			reader.Read();
		}

		public XmlSchema GetSchema()
		{
			return null;
		}    
		
		/// <summary>
		/// Declared before ms_enumList because that array reads ENUM_MAX through this dictionary
		/// during static setup.
		/// </summary>
		private static Dictionary<string, int> ms_nameDictionary = new Dictionary<string, int> {
			{ "NONE", NONE },
			{ "FIX", FIX },
			{ "PROB", PROB },
			{ "ENUM_MAX", 3 },

		};
		
		private static DEFINE_PROB_TYPE[] ms_enumList = new DEFINE_PROB_TYPE[]{
			NONE,
			FIX,
			PROB,
			ENUM_MAX,

		};
		/// <summary>
		/// Index equals code, so code 1 prints as "FIX".
		/// </summary>
		private static string[] ms_nameList = new string[] {
			"NONE",
			"FIX",
			"PROB",
			"ENUM_MAX",

		};
	}
}
