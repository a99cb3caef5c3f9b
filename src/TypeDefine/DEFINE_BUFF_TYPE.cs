/// ************************************************************
/// This File is auto generated. Don't edit this directly.
/// TYPEDEFINE_BUFF_TYPE.cs
/// ************************************************************

using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.Xml;
using System.Xml.Schema;

namespace TypeDefine {
    /// <summary>
    /// Gives buff kinds a struct that wraps an int code and carries the names, the name-to-code
    /// lookup and the value list in three static tables. Callers convert freely between the struct
    /// and int, compare by code, and turn codes into names through ToString or names into codes
    /// through TryParse. Initialize can swap all three tables for a runtime name list, after which
    /// every lookup, including ENUM_MAX, reads the new tables. XML output writes the code as
    /// digits, while XML input accepts either a name or digits.
    /// </summary>
    [System.Serializable]
	public struct DEFINE_BUFF_TYPE : IXmlSerializable {
		/// <summary>
		/// Codes run from 0 without gaps and each must equal its name's index in ms_nameList and
		/// its value in ms_nameDictionary, so a new code needs an entry at the same position in all
		/// three tables.
		/// </summary>
		public const int NONE = 0;
		public const int UAV = 1;
		public const int ATK_UP = 2;
		public const int DASH = 3;
		public const int HEAL = 4;
		public const int PULLING_EFFECT = 5;
		public const int KNOCKBACK = 6;
		public const int WARP = 7;
		public const int SPEED_MOVE = 8;
		public const int HOT = 9;
		public const int STUN = 10;
		public const int OVER_HEAL = 11;
		public const int SPEED_CONTROL = 12;
		public const int FLASHBANG = 13;
		public const int IMMUNITY = 14;
		public const int EMP = 15;
		public const int AED = 16;
		public const int AIRBORNE = 17;
		public const int DEF_UP = 18;
		public const int AMMO_UP = 19;
		public const int ACCURACY_UP = 20;
		public const int ZOOM_SPD_UP = 21;
		public const int VAMPIRE = 22;
		public const int RELOAD_UP = 23;
		public const int RESPAWN_TIME = 24;
		public const int INFINITY_AMMO = 25;
		public const int HEAL_UP = 26;
		public const int COOLTIME_CON = 27;
		public const int MAX_HP = 28;
		public const int BUFF_TIME = 29;
		public const int DEATH_ACTION = 30;
		public const int INVINCIBLE = 31;
		public const int DEBUFF_TIME = 32;
		public const int INVINCIBLE_EXTEND = 33;
		public const int COOLTIME_DECREASE = 34;
		public const int DAMAGE = 35;
		public const int HEALPACK_UP = 36;
		public const int BLINK = 37;
		public const int HEAD_SHOT_DAMAGE_UP = 38;
		
		/// <summary>
		/// Holds any int, named or not, because neither the conversion nor FastSet checks the
		/// range.
		/// </summary>
		public int m_value;
		
		private DEFINE_BUFF_TYPE(int value) {
			this.m_value = value;
		}
		
		/// <summary>
		/// Read from the "ENUM_MAX" entry, 39 by default, one past the highest named code; if a
		/// list passed to Initialize has no "ENUM_MAX" name, this throws KeyNotFoundException.
		/// </summary>
		public static int ENUM_MAX {
			get {
				return ms_nameDictionary["ENUM_MAX"];
			}
		}  
		
		/// <summary>
		/// Each name's code becomes its index, and null slots leave gaps, so {"NONE", null, "X"}
		/// gives NONE=0 and X=2; a repeated name makes Dictionary.Add throw before any static table
		/// is replaced.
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
			
			// Built from the dictionary, so gaps are absent and the order is the dictionary's
			// enumeration order.
			ms_enumList = ms_nameDictionary.Select( x=> (DEFINE_BUFF_TYPE)x.Value ).ToArray();
		}

		/// <summary>
		/// Returns every index with a non-null name; the default table gives 0 through 39, which
		/// includes the slot of ENUM_MAX.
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

		/// <summary>
		/// Names come through ToString, so the default table yields "ENUM_MAX" as its last entry.
		/// </summary>
		public static string[] GetStringValues() {
			return ms_enumList.Select(x => x.ToString()).ToArray();
		}

		/// <summary>
		/// Returns the stored static array rather than a copy, so any element a caller writes shows
		/// up in later calls.
		/// </summary>
		public static DEFINE_BUFF_TYPE[] GetValues() {
			return ms_enumList;
		}

		/// <summary>
		/// Matches whole names by case-sensitive lookup; "DASH" gives 3, while "dash" or "3" fails
		/// with result 0 (NONE), and a null value makes ContainsKey throw.
		/// </summary>
		public static bool TryParse(string value, out DEFINE_BUFF_TYPE result) {
			if(ms_nameDictionary.ContainsKey(value) == false) {
				result = 0;
				return false;
			}
			
			result = ms_nameDictionary[value];
			return true;
		}
		
		/// <summary>
		/// No range check, so 99 becomes a value that ToString prints as "99".
		/// </summary>
		public static implicit operator DEFINE_BUFF_TYPE(int value) {
			return new DEFINE_BUFF_TYPE(value);
		}
		
		public static implicit operator int(DEFINE_BUFF_TYPE value) {
			return value.m_value;
		}

		/// <summary>
		/// Since this is a struct, the change reaches only this variable, not copies taken earlier.
		/// </summary>
		public void FastSet(int value) {
			m_value = value;
		}
		
		public static bool operator == (DEFINE_BUFF_TYPE obj1, DEFINE_BUFF_TYPE obj2) {
			return obj1.m_value == obj2.m_value;
		}
		
		public static bool operator != (DEFINE_BUFF_TYPE obj1, DEFINE_BUFF_TYPE obj2) {
			return obj1.m_value != obj2.m_value;
		}
		
		/// <summary>
		/// The runtime type check makes a boxed int unequal even with the same code:
		/// Equals((object)3) is false when m_value is 3.
		/// </summary>
		public override bool Equals(object obj) {
			if (obj == null || this.GetType() != obj.GetType()) return false;
			DEFINE_BUFF_TYPE p = (DEFINE_BUFF_TYPE)obj;
			
			return (m_value == p.m_value);
		}
		
		/// <summary>
		/// Equal codes give equal hashes, consistent with Equals and ==.
		/// </summary>
		public override int GetHashCode() {
			return m_value;
		}
		
		public override string ToString() {
			// Codes with no name, such as negative ones, beyond the table or in a null slot, print
			// as their number; for example 99 gives "99".
			if(m_value < 0 || ms_nameList.Length <= m_value || ms_nameList[m_value] == null) {
				return m_value.ToString();
			}
			
			return ms_nameList[m_value];
		}

		/// <summary>
		/// Writes digits rather than the name, so output does not change when names are replaced by
		/// Initialize.
		/// </summary>
		public void WriteXml( XmlWriter writer ) {
			writer.WriteString( m_value.ToString() );
		}

		/// <summary>
		/// Text that matches a name maps to that name's code; any other text goes through
		/// Convert.ToInt32, which throws FormatException when the text is not an integer.
		/// </summary>
		public void ReadXml( XmlReader reader ) {
			string str = reader.ReadString();

			if(ms_nameDictionary.ContainsKey(str) == true) {
				m_value = ms_nameDictionary[str];
			}
			else {
				m_value = System.Convert.ToInt32(str);
			}

			// ReadString stops at the element's end tag, and this Read steps past it so the next
			// value starts cleanly.
			reader.Read();
		}

		/// <summary>
		/// Null is the usual IXmlSerializable return when no schema is supplied.
		/// </summary>
		public XmlSchema GetSchema()
		{
			return null;
		}    
		
		/// <summary>
		/// Must stay above ms_enumList: static initializers run in text order, and ms_enumList
		/// reads ENUM_MAX through this dictionary while it is built.
		/// </summary>
		private static Dictionary<string, int> ms_nameDictionary = new Dictionary<string, int> {
			{ "NONE", NONE },
			{ "UAV", UAV },
			{ "ATK_UP", ATK_UP },
			{ "DASH", DASH },
			{ "HEAL", HEAL },
			{ "PULLING_EFFECT", PULLING_EFFECT },
			{ "KNOCKBACK", KNOCKBACK },
			{ "WARP", WARP },
			{ "SPEED_MOVE", SPEED_MOVE },
			{ "HOT", HOT },
			{ "STUN", STUN },
			{ "OVER_HEAL", OVER_HEAL },
			{ "SPEED_CONTROL", SPEED_CONTROL },
			{ "FLASHBANG", FLASHBANG },
			{ "IMMUNITY", IMMUNITY },
			{ "EMP", EMP },
			{ "AED", AED },
			{ "AIRBORNE", AIRBORNE },
			{ "DEF_UP", DEF_UP },
			{ "AMMO_UP", AMMO_UP },
			{ "ACCURACY_UP", ACCURACY_UP },
			{ "ZOOM_SPD_UP", ZOOM_SPD_UP },
			{ "VAMPIRE", VAMPIRE },
			{ "RELOAD_UP", RELOAD_UP },
			{ "RESPAWN_TIME", RESPAWN_TIME },
			{ "INFINITY_AMMO", INFINITY_AMMO },
			{ "HEAL_UP", HEAL_UP },
			{ "COOLTIME_CON", COOLTIME_CON },
			{ "MAX_HP", MAX_HP },
			{ "BUFF_TIME", BUFF_TIME },
			{ "DEATH_ACTION", DEATH_ACTION },
			{ "INVINCIBLE", INVINCIBLE },
			{ "DEBUFF_TIME", DEBUFF_TIME },
			{ "INVINCIBLE_EXTEND", INVINCIBLE_EXTEND },
			{ "COOLTIME_DECREASE", COOLTIME_DECREASE },
			{ "DAMAGE", DAMAGE },
			{ "HEALPACK_UP", HEALPACK_UP },
			{ "BLINK", BLINK },
			{ "HEAD_SHOT_DAMAGE_UP", HEAD_SHOT_DAMAGE_UP },
			{ "ENUM_MAX", 39 },

		};
		
		/// <summary>
		/// Its last element is ENUM_MAX, 39, turned into a value through the implicit int
		/// conversion.
		/// </summary>
		private static DEFINE_BUFF_TYPE[] ms_enumList = new DEFINE_BUFF_TYPE[]{
			NONE,
			UAV,
			ATK_UP,
			DASH,
			HEAL,
			PULLING_EFFECT,
			KNOCKBACK,
			WARP,
			SPEED_MOVE,
			HOT,
			STUN,
			OVER_HEAL,
			SPEED_CONTROL,
			FLASHBANG,
			IMMUNITY,
			EMP,
			AED,
			AIRBORNE,
			DEF_UP,
			AMMO_UP,
			ACCURACY_UP,
			ZOOM_SPD_UP,
			VAMPIRE,
			RELOAD_UP,
			RESPAWN_TIME,
			INFINITY_AMMO,
			HEAL_UP,
			COOLTIME_CON,
			MAX_HP,
			BUFF_TIME,
			DEATH_ACTION,
			INVINCIBLE,
			DEBUFF_TIME,
			INVINCIBLE_EXTEND,
			COOLTIME_DECREASE,
			DAMAGE,
			HEALPACK_UP,
			BLINK,
			HEAD_SHOT_DAMAGE_UP,
			ENUM_MAX,

		};

		/// <summary>
		/// Indexed by code, so ToString can map code 10 straight to "STUN".
		/// </summary>
		private static string[] ms_nameList = new string[] {
			"NONE",
			"UAV",
			"ATK_UP",
			"DASH",
			"HEAL",
			"PULLING_EFFECT",
			"KNOCKBACK",
			"WARP",
			"SPEED_MOVE",
			"HOT",
			"STUN",
			"OVER_HEAL",
			"SPEED_CONTROL",
			"FLASHBANG",
			"IMMUNITY",
			"EMP",
			"AED",
			"AIRBORNE",
			"DEF_UP",
			"AMMO_UP",
			"ACCURACY_UP",
			"ZOOM_SPD_UP",
			"VAMPIRE",
			"RELOAD_UP",
			"RESPAWN_TIME",
			"INFINITY_AMMO",
			"HEAL_UP",
			"COOLTIME_CON",
			"MAX_HP",
			"BUFF_TIME",
			"DEATH_ACTION",
			"INVINCIBLE",
			"DEBUFF_TIME",
			"INVINCIBLE_EXTEND",
			"COOLTIME_DECREASE",
			"DAMAGE",
			"HEALPACK_UP",
			"BLINK",
			"HEAD_SHOT_DAMAGE_UP",
			"ENUM_MAX",

		};
	}
}
