/// ************************************************************
/// This File is auto generated. Don't edit this directly.
/// TYPEDEFINE_CLASS_TYPE.cs
/// ************************************************************

using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.Xml;
using System.Xml.Schema;

namespace TypeDefine {
	/// <summary>
	/// Defines the character class codes NONE through COMMON as a struct that wraps an int, with
	/// static name tables for conversion between names and codes, plus a data class whose
	/// constructor sizes its inherited DATA array by ENUM_MAX. ENUM_MAX comes from the "ENUM_MAX"
	/// entry of the name dictionary, 5 by default, so DATA gets one decimal slot for each code 0 to
	/// 4. Initialize replaces the tables with a runtime name list, each name taking its index as
	/// its code, and data objects built afterwards are sized from the new ENUM_MAX. XML writes the
	/// code as digits and reads back either a name or digits.
	/// </summary>
	public class DEFINE_CLASS_TYPE_DATA : BASE_VARIABLE {
		public DEFINE_CLASS_TYPE_DATA() {
			DATA = new decimal[(int)DEFINE_CLASS_TYPE.ENUM_MAX];
		}
	}

    [System.Serializable]
	public struct DEFINE_CLASS_TYPE : IXmlSerializable {
		/// <summary>
		/// Each code must equal its name's index in ms_nameList and its value in ms_nameDictionary.
		/// </summary>
		public const int NONE = 0;
		public const int ATTACKER = 1;
		public const int DEFENDER = 2;
		public const int SUPPORTER = 3;
		public const int COMMON = 4;
		
		public int m_value;
		
		private DEFINE_CLASS_TYPE(int value) {
			this.m_value = value;
		}
		
		public static int ENUM_MAX {
			get {
				return ms_nameDictionary["ENUM_MAX"];
			}
		}  
		
		/// <summary>
		/// A repeated name makes Dictionary.Add throw before the tables change, and null slots
		/// leave unnamed codes.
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
			
			ms_enumList = ms_nameDictionary.Select( x=> (DEFINE_CLASS_TYPE)x.Value ).ToArray();
		}

		/// <summary>
		/// The default table yields 0 to 5, including the slot of ENUM_MAX.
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
		/// The returned array is the static one itself, so writes by a caller reach later calls.
		/// </summary>
		public static DEFINE_CLASS_TYPE[] GetValues() {
			return ms_enumList;
		}

		/// <summary>
		/// Case-sensitive whole-name lookup; "DEFENDER" gives 2, and "2" fails with result 0
		/// (NONE).
		/// </summary>
		public static bool TryParse(string value, out DEFINE_CLASS_TYPE result) {
			if(ms_nameDictionary.ContainsKey(value) == false) {
				result = 0;
				return false;
			}
			
			result = ms_nameDictionary[value];
			return true;
		}
		
		/// <summary>
		/// Accepts any int with no range check.
		/// </summary>
		public static implicit operator DEFINE_CLASS_TYPE(int value) {
			return new DEFINE_CLASS_TYPE(value);
		}
		
		public static implicit operator int(DEFINE_CLASS_TYPE value) {
			return value.m_value;
		}

		public void FastSet(int value) {
			m_value = value;
		}
		
		public static bool operator == (DEFINE_CLASS_TYPE obj1, DEFINE_CLASS_TYPE obj2) {
			return obj1.m_value == obj2.m_value;
		}
		
		public static bool operator != (DEFINE_CLASS_TYPE obj1, DEFINE_CLASS_TYPE obj2) {
			return obj1.m_value != obj2.m_value;
		}
		
		/// <summary>
		/// A boxed int never equals this struct, even with the same code, because the runtime types
		/// differ.
		/// </summary>
		public override bool Equals(object obj) {
			if (obj == null || this.GetType() != obj.GetType()) return false;
			DEFINE_CLASS_TYPE p = (DEFINE_CLASS_TYPE)obj;
			
			return (m_value == p.m_value);
		}
		
		public override int GetHashCode() {
			return m_value;
		}
		
		public override string ToString() {
			// A code with no name prints as digits, for example 9 gives "9".
			if(m_value < 0 || ms_nameList.Length <= m_value || ms_nameList[m_value] == null) {
				return m_value.ToString();
			}
			
			return ms_nameList[m_value];
		}

		public void WriteXml( XmlWriter writer ) {
			writer.WriteString( m_value.ToString() );
		}

		/// <summary>
		/// Names win over digits; text that is neither makes Convert.ToInt32 throw FormatException.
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
		/// Must stay above ms_enumList, whose ENUM_MAX element reads this dictionary while static
		/// fields start up in text order.
		/// </summary>
		private static Dictionary<string, int> ms_nameDictionary = new Dictionary<string, int> {
			{ "NONE", NONE },
			{ "ATTACKER", ATTACKER },
			{ "DEFENDER", DEFENDER },
			{ "SUPPORTER", SUPPORTER },
			{ "COMMON", COMMON },
			{ "ENUM_MAX", 5 },

		};
		
		private static DEFINE_CLASS_TYPE[] ms_enumList = new DEFINE_CLASS_TYPE[]{
			NONE,
			ATTACKER,
			DEFENDER,
			SUPPORTER,
			COMMON,
			ENUM_MAX,

		};
		/// <summary>
		/// Indexed by code, so code 3 prints as "SUPPORTER".
		/// </summary>
		private static string[] ms_nameList = new string[] {
			"NONE",
			"ATTACKER",
			"DEFENDER",
			"SUPPORTER",
			"COMMON",
			"ENUM_MAX",

		};
	}
}
