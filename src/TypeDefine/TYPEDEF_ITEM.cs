/*
 * Defines int-backed value types that act like enums whose names can be replaced at run time, plus
 * `BASE_VARIABLE` subclasses that size a decimal array from one of those types. Each struct keeps
 * three static tables: a name-to-value dictionary, a name list indexed by value, and a list of
 * values. `Initialize` replaces all three together. `TryParse`, `ReadXml` and `ENUM_MAX` read the
 * dictionary, `ToString` and `GetKeys` read the name list, and `GetValues` and `GetStringValues`
 * read the value list. The `_DATA` constructors read `ENUM_MAX` when they run, so any `Initialize`
 * call must come before them to affect array length.
 */
namespace TypeDefine
{
	using System;
	using System.Xml.Serialization;
	using System.Collections.Generic;
	using System.Linq;
	/// <summary>
	/// Grade wrapper whose values run 0 to 4 with no gaps, plus `ENUM_MAX` at 5, so its default
	/// name list has no null slots.
	/// </summary>
	[System.Serializable]
	public struct ITEMGRADE_GRADE : IXmlSerializable
	{
		/// <summary>
		/// 값 : 0
		/// </summary>
		public const int NONE = (int)0;

		/// <summary>
		/// 값 : 1
		/// </summary>
		public const int STAR_1 = (int)1;

		/// <summary>
		/// 값 : 2
		/// </summary>
		public const int STAR_2 = (int)2;

		/// <summary>
		/// 값 : 3
		/// </summary>
		public const int STAR_3 = (int)3;

		/// <summary>
		/// 값 : 4
		/// </summary>
		public const int STAR_4 = (int)4;

		/// <summary>
		/// Looked up in the dictionary on every read rather than stored as a constant. It gives 5
		/// by default, and after `Initialize` it gives the index of "ENUM_MAX" in the new list. If
		/// that list lacks the name, the dictionary indexer throws `KeyNotFoundException`.
		/// </summary>
		public static int ENUM_MAX {get { return ms_nameDictionary["ENUM_MAX"];}}
		/// <summary>
		/// Name-to-value map used by `TryParse`, `ReadXml` and `ENUM_MAX`. It uses the default
		/// string comparer, so matching is case-sensitive.
		/// </summary>
		private static Dictionary<string, int> ms_nameDictionary = new Dictionary<string, int>
				{{ "NONE", 0},{ "STAR_1", 1},{ "STAR_2", 2},{ "STAR_3", 3},{ "STAR_4", 4},{ "ENUM_MAX", 5}};
		/// <summary>
		/// Each name's position in `nameList` becomes its value, and null entries leave gaps. The
		/// `const` fields above are compiled in and are not changed by this call, so they can stop
		/// matching the names if the new list is ordered differently.
		/// </summary>
		public static void Initialize(string[] nameList)
		{
			Dictionary<string, int> newNameDictionary = new Dictionary<string, int>() ;
			for(int i=0; i<nameList.Length; ++i)
			{
				if (nameList[i] != null)
				{
					// `Dictionary.Add` throws `ArgumentException` on a duplicate name. Because the
					// static fields are only assigned after the loop, a throw leaves the old
					// tables in place.
					newNameDictionary.Add(nameList[i], (int)i);
				}
			}
			// Stores the caller's array reference, not a copy. Later edits to that array change
			// `ToString` and `GetKeys` output but not the dictionary.
			ms_nameList = nameList;
			ms_nameDictionary = newNameDictionary;
			// The value list is rebuilt from the dictionary entries, so it holds one value per
			// non-null name, `ENUM_MAX` included.
			ms_enumList = ms_nameDictionary.Select(x=>(ITEMGRADE_GRADE)x.Value).ToArray();
		}

		/// <summary>
		/// Scans the name list, not the dictionary, and collects each index that has a name. With
		/// the defaults this returns 0 through 5, including the `ENUM_MAX` slot.
		/// </summary>
		public static int[] GetKeys()
		{
			List<int> list = new List<int>();
			for (int i=0;i<ms_nameList.Length; ++i)
			{
				if (ms_nameList[i] != null)
				{
					list.Add(i);
				}
			}
			return list.ToArray();
		}

		/// <summary>
		/// Each value is printed through `ToString`, so the strings come from the current name list
		/// and include "ENUM_MAX".
		/// </summary>
		public static string[] GetStringValues()
		{
			return ms_enumList.Select(x => x.ToString()).ToArray();
		}
		/// <summary>
		/// Returns the stored array itself, so writing into it changes what later calls to
		/// `GetValues` and `GetStringValues` see.
		/// </summary>
		public static ITEMGRADE_GRADE[] GetValues()
		{
			return ms_enumList;
		}
		/// <summary>
		/// Only exact names match. "STAR_2" gives 2, but "2" fails because digits are not keys,
		/// unlike in `ReadXml`. On failure `result` is 0, the same as `NONE`, so the return value
		/// must be checked. A null `value` throws `ArgumentNullException` from `ContainsKey`.
		/// </summary>
		public static bool TryParse(string value, out ITEMGRADE_GRADE result)
		{
			if (!ms_nameDictionary.ContainsKey(value))
			{
				result = (ITEMGRADE_GRADE)0;
				return false;
			}
			result = (ITEMGRADE_GRADE)ms_nameDictionary[value];
			return true;
		}
		private static ITEMGRADE_GRADE[] ms_enumList = new ITEMGRADE_GRADE[]
				{(ITEMGRADE_GRADE)0,(ITEMGRADE_GRADE)1,(ITEMGRADE_GRADE)2,(ITEMGRADE_GRADE)3,(ITEMGRADE_GRADE)4,(ITEMGRADE_GRADE)5};
		private static string[] ms_nameList = new string[]
				{"NONE","STAR_1","STAR_2","STAR_3","STAR_4","ENUM_MAX"};
		/// <summary>
		/// Public and unchecked, so it can hold any int, including values with no name.
		/// </summary>
		public int m_value;
		private ITEMGRADE_GRADE(int value)
		{
			m_value = value;
		}
		/// <summary>
		/// No range check is done: `ITEMGRADE_GRADE g = 9;` compiles and runs, and `g` prints as
		/// "9".
		/// </summary>
		public static implicit operator ITEMGRADE_GRADE(int value)
		{
			return new ITEMGRADE_GRADE(value);
		}

		/// <summary>
		/// Lets a value be used wherever an int is expected, such as an array index or arithmetic.
		/// </summary>
		public static implicit operator int(ITEMGRADE_GRADE value)
		{
			return value.m_value;
		}

		/// <summary>
		/// Changes the struct in place. Called on a copy, such as a value returned by a property,
		/// it changes only that copy.
		/// </summary>
		public void FastSet(int value)
		{
			this.m_value = value;
		}

		/// <summary>
		/// Compares the stored ints only; names play no part.
		/// </summary>
		public static bool operator == (ITEMGRADE_GRADE obj1, ITEMGRADE_GRADE obj2)
		{ 
			return obj1.m_value == obj2.m_value;
		}
    
		public static bool operator != (ITEMGRADE_GRADE obj1, ITEMGRADE_GRADE obj2)
		{ 
			return !(obj1.m_value == obj2.m_value);
		}

		/// <summary>
		/// Requires the exact runtime type, so a boxed int with the same number is not equal:
		/// `((ITEMGRADE_GRADE)3).Equals((object)3)` is false.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj == null || (this.GetType() != obj.GetType()))
			{
				return false;
			}
 
			ITEMGRADE_GRADE item = (ITEMGRADE_GRADE)obj;
			return (this.m_value == item.m_value);
		}

		/// <summary>
		/// The hash is the stored int itself, which keeps it consistent with `Equals`.
		/// </summary>
		public override int GetHashCode()
		{
			return this.m_value;
		}
  
		/// <summary>
		/// For example, 3 prints "STAR_3", 7 prints "7" and -1 prints "-1".
		/// </summary>
		public override string ToString()
		{
			if (this.m_value < 0 || ms_nameList.Length <= this.m_value ||null == ms_nameList[this.m_value])
				return this.m_value.ToString();
			else
				return ms_nameList[this.m_value];
		}
		/// <summary>
		/// Always writes digits, never the name. `STAR_4` is written as "4", so the output does not
		/// depend on the current name list.
		/// </summary>
		public void WriteXml(System.Xml.XmlWriter writer)
		{
			writer.WriteString(this.m_value.ToString());
		}
		/// <summary>
		/// Accepts either a name or digits. "STAR_1" maps to 1 through the dictionary. "4" is not a
		/// key, so `Convert.ToInt32` turns it into 4. Text that is neither throws
		/// `FormatException`, and digits beyond the int range throw `OverflowException`.
		/// </summary>
		public void ReadXml(System.Xml.XmlReader reader)
		{
			var value = reader.ReadString();
			if (ms_nameDictionary.ContainsKey(value))
			{
				this.m_value = ms_nameDictionary[value];
			}
			else
			{
				this.m_value = System.Convert.ToInt32(value);
			}
			// Moves the reader on past the element's end tag, where `ReadString` stops, so the
			// caller's next read starts at the following node.
			reader.Read();
		}
		/// <summary>
		/// Returning null is the usual `IXmlSerializable` implementation; the schema is not used.
		/// </summary>
		public System.Xml.Schema.XmlSchema GetSchema()
		{
			return null;
		}
	}

/// <summary>
/// Holds one decimal slot per `ITEM_CODE` value from 0 to `ENUM_MAX` - 1. That is 100 slots by
/// default, with slots for the gap values too.
/// </summary>
public class ITEM_CODE_DATA : BASE_VARIABLE
{

	public ITEM_CODE_DATA()
	{
		// `ENUM_MAX` is read when each instance is built. Calling `Initialize` first changes the
		// length of new arrays, but arrays already made keep their length.
		base.DATA = new decimal[ITEM_CODE.ENUM_MAX];
	}
}

	/// <summary>
	/// Item code wrapper whose values have gaps. The name list holds null at every unused value so
	/// that a name's index always equals its value.
	/// </summary>
	[System.Serializable]
	public struct ITEM_CODE : IXmlSerializable
	{
		/// <summary>
		/// 값 : 0
		/// </summary>
		public const int NONE = (int)0;

		/// <summary>
		/// 값 : 1
		/// </summary>
		public const int ADAM = (int)1;

		/// <summary>
		/// 값 : 3
		/// </summary>
		public const int KRISS_VECTOR = (int)3;

		/// <summary>
		/// 값 : 4
		/// </summary>
		public const int M4A1 = (int)4;

		/// <summary>
		/// 값 : 5
		/// </summary>
		public const int AK47 = (int)5;

		/// <summary>
		/// 값 : 6
		/// </summary>
		public const int AWP = (int)6;

		/// <summary>
		/// 값 : 7
		/// </summary>
		public const int DOUBLE_BARREL = (int)7;

		/// <summary>
		/// 값 : 10
		/// </summary>
		public const int TURRET = (int)10;

		/// <summary>
		/// 값 : 11
		/// </summary>
		public const int SMART_THUMB = (int)11;

		/// <summary>
		/// 값 : 12
		/// </summary>
		public const int FRAG_GRENADE = (int)12;

		/// <summary>
		/// 값 : 13
		/// </summary>
		public const int UAV = (int)13;

		/// <summary>
		/// 값 : 14
		/// </summary>
		public const int DEVASTATOR = (int)14;

		/// <summary>
		/// 값 : 15
		/// </summary>
		public const int BULLET_SHIELD = (int)15;

		/// <summary>
		/// 값 : 16
		/// </summary>
		public const int EVASION = (int)16;

		/// <summary>
		/// 값 : 17
		/// </summary>
		public const int GRAVITY_GRENADE = (int)17;

		/// <summary>
		/// 값 : 19
		/// </summary>
		public const int SLOW_GRENADE = (int)19;

		/// <summary>
		/// 값 : 21
		/// </summary>
		public const int HEAL_SHIELD = (int)21;

		/// <summary>
		/// 값 : 22
		/// </summary>
		public const int BIOTIC_WAVE = (int)22;

		/// <summary>
		/// 값 : 23
		/// </summary>
		public const int ADAM_SKIN = (int)23;

		/// <summary>
		/// 값 : 24
		/// </summary>
		public const int GOLD = (int)24;

		/// <summary>
		/// 값 : 25
		/// </summary>
		public const int GEM = (int)25;

		/// <summary>
		/// 값 : 26
		/// </summary>
		public const int TEST_ADAM_SKIN_GRADE2 = (int)26;

		/// <summary>
		/// 값 : 27
		/// </summary>
		public const int TEST_ADAM_SKIN_GRADE3 = (int)27;

		/// <summary>
		/// 값 : 28
		/// </summary>
		public const int TEST_ADAM_SKIN_GRADE4 = (int)28;

		/// <summary>
		/// 값 : 29
		/// </summary>
		public const int KSG15 = (int)29;

		/// <summary>
		/// 값 : 30
		/// </summary>
		public const int STUN_GRENADE = (int)30;

		/// <summary>
		/// 값 : 31
		/// </summary>
		public const int KELTEC_RFB = (int)31;

		/// <summary>
		/// 값 : 32
		/// </summary>
		public const int SAR21 = (int)32;

		/// <summary>
		/// 값 : 33
		/// </summary>
		public const int HEAL_SHIELD_OBJECT = (int)33;

		/// <summary>
		/// 값 : 34
		/// </summary>
		public const int BULLET_SHIELD_OBJECT = (int)34;

		/// <summary>
		/// 값 : 35
		/// </summary>
		public const int TURRET_OBJECT = (int)35;

		/// <summary>
		/// 값 : 36
		/// </summary>
		public const int TELEPORT_GRENADE = (int)36;

		/// <summary>
		/// 값 : 37
		/// </summary>
		public const int CZ805 = (int)37;

		/// <summary>
		/// 값 : 38
		/// </summary>
		public const int FLASHBANG = (int)38;

		/// <summary>
		/// 값 : 39
		/// </summary>
		public const int KNOCKBACK = (int)39;

		/// <summary>
		/// 값 : 40
		/// </summary>
		public const int HEAL_TURRET_OBJECT = (int)40;

		/// <summary>
		/// 값 : 41
		/// </summary>
		public const int GEAR_TURRET_OBJECT = (int)41;

		/// <summary>
		/// 값 : 42
		/// </summary>
		public const int HEAL_TURRET = (int)42;

		/// <summary>
		/// 값 : 43
		/// </summary>
		public const int GEAR_TURRET = (int)43;

		/// <summary>
		/// 값 : 44
		/// </summary>
		public const int IMMUNITY_FIELD = (int)44;

		/// <summary>
		/// 값 : 45
		/// </summary>
		public const int EMP = (int)45;

		/// <summary>
		/// 값 : 46
		/// </summary>
		public const int AED = (int)46;

		/// <summary>
		/// 값 : 47
		/// </summary>
		public const int SLOW_OBJECT = (int)47;

		/// <summary>
		/// 값 : 48
		/// </summary>
		public const int GRAVITY_OBJECT = (int)48;

		/// <summary>
		/// 값 : 49
		/// </summary>
		public const int IMMUNITY_FIELD_OBJECT = (int)49;

		/// <summary>
		/// 값 : 50
		/// </summary>
		public const int NEXUS = (int)50;

		/// <summary>
		/// 값 : 51
		/// </summary>
		public const int TEAM_SPEEDUP = (int)51;

		/// <summary>
		/// 값 : 53
		/// </summary>
		public const int TRAP = (int)53;

		/// <summary>
		/// 값 : 55
		/// </summary>
		public const int PISTOL = (int)55;

		/// <summary>
		/// 값 : 56
		/// </summary>
		public const int INFINITY_AMMO = (int)56;

		/// <summary>
		/// 값 : 57
		/// </summary>
		public const int EXTRA_ARMOUR = (int)57;

		/// <summary>
		/// 값 : 58
		/// </summary>
		public const int M_UAV = (int)58;

		/// <summary>
		/// 값 : 59
		/// </summary>
		public const int TRAP_OBJECT = (int)59;

		/// <summary>
		/// 값 : 61
		/// </summary>
		public const int PORTAL = (int)61;

		/// <summary>
		/// 값 : 62
		/// </summary>
		public const int PORTAL_OBJECT = (int)62;

		/// <summary>
		/// 값 : 63
		/// </summary>
		public const int PORTAL_TRIGGER = (int)63;

		/// <summary>
		/// 값 : 64
		/// </summary>
		public const int TURRET_TRIGGER = (int)64;

		/// <summary>
		/// 값 : 65
		/// </summary>
		public const int DASH_TRIGGER = (int)65;

		/// <summary>
		/// 값 : 68
		/// </summary>
		public const int P90 = (int)68;

		/// <summary>
		/// 값 : 69
		/// </summary>
		public const int HK416 = (int)69;

		/// <summary>
		/// 값 : 70
		/// </summary>
		public const int MSR = (int)70;

		/// <summary>
		/// 값 : 71
		/// </summary>
		public const int DSR = (int)71;

		/// <summary>
		/// 값 : 76
		/// </summary>
		public const int IRENE = (int)76;

		/// <summary>
		/// 값 : 78
		/// </summary>
		public const int MEDIC_KIT = (int)78;

		/// <summary>
		/// 값 : 79
		/// </summary>
		public const int MEDIC_KIT_OBJECT = (int)79;

		/// <summary>
		/// 값 : 80
		/// </summary>
		public const int SAM = (int)80;

		/// <summary>
		/// 값 : 82
		/// </summary>
		public const int FLARE_STORM = (int)82;

		/// <summary>
		/// 값 : 84
		/// </summary>
		public const int FW14 = (int)84;

		/// <summary>
		/// 값 : 94
		/// </summary>
		public const int KNIFE = (int)94;

		/// <summary>
		/// 값 : 95
		/// </summary>
		public const int SPEEDKIT = (int)95;

		/// <summary>
		/// 값 : 97
		/// </summary>
		public const int FIRE_POWER = (int)97;

		/// <summary>
		/// 값 : 98
		/// </summary>
		public const int EXTRA_ARMOUR_SHIELD = (int)98;

		/// <summary>
		/// 값 : 99
		/// </summary>
		public const int TRAVIS = (int)99;

		/// <summary>
		/// 100 by default, one past the highest named value, `TRAVIS` at 99.
		/// </summary>
		public static int ENUM_MAX {get { return ms_nameDictionary["ENUM_MAX"];}}
		private static Dictionary<string, int> ms_nameDictionary = new Dictionary<string, int>
				{{ "NONE", 0},{ "ADAM", 1},{ "KRISS_VECTOR", 3},{ "M4A1", 4},{ "AK47", 5},{ "AWP", 6},{ "DOUBLE_BARREL", 7},{ "TURRET", 10},{ "SMART_THUMB", 11},{ "FRAG_GRENADE", 12},{ "UAV", 13},{ "DEVASTATOR", 14},{ "BULLET_SHIELD", 15},{ "EVASION", 16},{ "GRAVITY_GRENADE", 17},{ "SLOW_GRENADE", 19},{ "HEAL_SHIELD", 21},{ "BIOTIC_WAVE", 22},{ "ADAM_SKIN", 23},{ "GOLD", 24},{ "GEM", 25},{ "TEST_ADAM_SKIN_GRADE2", 26},{ "TEST_ADAM_SKIN_GRADE3", 27},{ "TEST_ADAM_SKIN_GRADE4", 28},{ "KSG15", 29},{ "STUN_GRENADE", 30},{ "KELTEC_RFB", 31},{ "SAR21", 32},{ "HEAL_SHIELD_OBJECT", 33},{ "BULLET_SHIELD_OBJECT", 34},{ "TURRET_OBJECT", 35},{ "TELEPORT_GRENADE", 36},{ "CZ805", 37},{ "FLASHBANG", 38},{ "KNOCKBACK", 39},{ "HEAL_TURRET_OBJECT", 40},{ "GEAR_TURRET_OBJECT", 41},{ "HEAL_TURRET", 42},{ "GEAR_TURRET", 43},{ "IMMUNITY_FIELD", 44},{ "EMP", 45},{ "AED", 46},{ "SLOW_OBJECT", 47},{ "GRAVITY_OBJECT", 48},{ "IMMUNITY_FIELD_OBJECT", 49},{ "NEXUS", 50},{ "TEAM_SPEEDUP", 51},{ "TRAP", 53},{ "PISTOL", 55},{ "INFINITY_AMMO", 56},{ "EXTRA_ARMOUR", 57},{ "M_UAV", 58},{ "TRAP_OBJECT", 59},{ "PORTAL", 61},{ "PORTAL_OBJECT", 62},{ "PORTAL_TRIGGER", 63},{ "TURRET_TRIGGER", 64},{ "DASH_TRIGGER", 65},{ "P90", 68},{ "HK416", 69},{ "MSR", 70},{ "DSR", 71},{ "IRENE", 76},{ "MEDIC_KIT", 78},{ "MEDIC_KIT_OBJECT", 79},{ "SAM", 80},{ "FLARE_STORM", 82},{ "FW14", 84},{ "KNIFE", 94},{ "SPEEDKIT", 95},{ "FIRE_POWER", 97},{ "EXTRA_ARMOUR_SHIELD", 98},{ "TRAVIS", 99},{ "ENUM_MAX", 100}};
		/// <summary>
		/// To keep the gaps, the caller must put null at each unused index. A list without nulls
		/// numbers its names 0, 1, 2 in order, which moves every code after the first gap.
		/// </summary>
		public static void Initialize(string[] nameList)
		{
			Dictionary<string, int> newNameDictionary = new Dictionary<string, int>() ;
			for(int i=0; i<nameList.Length; ++i)
			{
				if (nameList[i] != null)
				{
					newNameDictionary.Add(nameList[i], (int)i);
				}
			}
			ms_nameList = nameList;
			ms_nameDictionary = newNameDictionary;
			ms_enumList = ms_nameDictionary.Select(x=>(ITEM_CODE)x.Value).ToArray();
		}

		/// <summary>
		/// With the defaults the result starts 0, 1, 3, 4 and skips 2, 8 and 9, because those slots
		/// are null.
		/// </summary>
		public static int[] GetKeys()
		{
			List<int> list = new List<int>();
			for (int i=0;i<ms_nameList.Length; ++i)
			{
				if (ms_nameList[i] != null)
				{
					list.Add(i);
				}
			}
			return list.ToArray();
		}

		public static string[] GetStringValues()
		{
			return ms_enumList.Select(x => x.ToString()).ToArray();
		}
		public static ITEM_CODE[] GetValues()
		{
			return ms_enumList;
		}
		/// <summary>
		/// "GOLD" gives 24, while "gold" or "24" fails and leaves `result` at 0.
		/// </summary>
		public static bool TryParse(string value, out ITEM_CODE result)
		{
			if (!ms_nameDictionary.ContainsKey(value))
			{
				result = (ITEM_CODE)0;
				return false;
			}
			result = (ITEM_CODE)ms_nameDictionary[value];
			return true;
		}
		/// <summary>
		/// Default values in ascending order, skipping the gaps and ending with 100 for `ENUM_MAX`.
		/// </summary>
		private static ITEM_CODE[] ms_enumList = new ITEM_CODE[]
				{(ITEM_CODE)0,(ITEM_CODE)1,(ITEM_CODE)3,(ITEM_CODE)4,(ITEM_CODE)5,(ITEM_CODE)6,(ITEM_CODE)7,(ITEM_CODE)10,(ITEM_CODE)11,(ITEM_CODE)12,(ITEM_CODE)13,(ITEM_CODE)14,(ITEM_CODE)15,(ITEM_CODE)16,(ITEM_CODE)17,(ITEM_CODE)19,(ITEM_CODE)21,(ITEM_CODE)22,(ITEM_CODE)23,(ITEM_CODE)24,(ITEM_CODE)25,(ITEM_CODE)26,(ITEM_CODE)27,(ITEM_CODE)28,(ITEM_CODE)29,(ITEM_CODE)30,(ITEM_CODE)31,(ITEM_CODE)32,(ITEM_CODE)33,(ITEM_CODE)34,(ITEM_CODE)35,(ITEM_CODE)36,(ITEM_CODE)37,(ITEM_CODE)38,(ITEM_CODE)39,(ITEM_CODE)40,(ITEM_CODE)41,(ITEM_CODE)42,(ITEM_CODE)43,(ITEM_CODE)44,(ITEM_CODE)45,(ITEM_CODE)46,(ITEM_CODE)47,(ITEM_CODE)48,(ITEM_CODE)49,(ITEM_CODE)50,(ITEM_CODE)51,(ITEM_CODE)53,(ITEM_CODE)55,(ITEM_CODE)56,(ITEM_CODE)57,(ITEM_CODE)58,(ITEM_CODE)59,(ITEM_CODE)61,(ITEM_CODE)62,(ITEM_CODE)63,(ITEM_CODE)64,(ITEM_CODE)65,(ITEM_CODE)68,(ITEM_CODE)69,(ITEM_CODE)70,(ITEM_CODE)71,(ITEM_CODE)76,(ITEM_CODE)78,(ITEM_CODE)79,(ITEM_CODE)80,(ITEM_CODE)82,(ITEM_CODE)84,(ITEM_CODE)94,(ITEM_CODE)95,(ITEM_CODE)97,(ITEM_CODE)98,(ITEM_CODE)99,(ITEM_CODE)100};
		/// <summary>
		/// Indexed by value, with null at each unused code such as 2, 8, 9, 18 and 20. Its length
		/// is 101, covering indexes 0 to 100.
		/// </summary>
		private static string[] ms_nameList = new string[]
				{"NONE","ADAM",null,"KRISS_VECTOR","M4A1","AK47","AWP","DOUBLE_BARREL",null,null,"TURRET","SMART_THUMB","FRAG_GRENADE","UAV","DEVASTATOR","BULLET_SHIELD","EVASION","GRAVITY_GRENADE",null,"SLOW_GRENADE",null,"HEAL_SHIELD","BIOTIC_WAVE","ADAM_SKIN","GOLD","GEM","TEST_ADAM_SKIN_GRADE2","TEST_ADAM_SKIN_GRADE3","TEST_ADAM_SKIN_GRADE4","KSG15","STUN_GRENADE","KELTEC_RFB","SAR21","HEAL_SHIELD_OBJECT","BULLET_SHIELD_OBJECT","TURRET_OBJECT","TELEPORT_GRENADE","CZ805","FLASHBANG","KNOCKBACK","HEAL_TURRET_OBJECT","GEAR_TURRET_OBJECT","HEAL_TURRET","GEAR_TURRET","IMMUNITY_FIELD","EMP","AED","SLOW_OBJECT","GRAVITY_OBJECT","IMMUNITY_FIELD_OBJECT","NEXUS","TEAM_SPEEDUP",null,"TRAP",null,"PISTOL","INFINITY_AMMO","EXTRA_ARMOUR","M_UAV","TRAP_OBJECT",null,"PORTAL","PORTAL_OBJECT","PORTAL_TRIGGER","TURRET_TRIGGER","DASH_TRIGGER",null,null,"P90","HK416","MSR","DSR",null,null,null,null,"IRENE",null,"MEDIC_KIT","MEDIC_KIT_OBJECT","SAM",null,"FLARE_STORM",null,"FW14",null,null,null,null,null,null,null,null,null,"KNIFE","SPEEDKIT",null,"FIRE_POWER","EXTRA_ARMOUR_SHIELD","TRAVIS","ENUM_MAX"};
		public int m_value;
		private ITEM_CODE(int value)
		{
			m_value = value;
		}
		/// <summary>
		/// Unnamed codes are allowed: `ITEM_CODE c = 2;` holds 2, and `ToString` prints "2".
		/// </summary>
		public static implicit operator ITEM_CODE(int value)
		{
			return new ITEM_CODE(value);
		}

		public static implicit operator int(ITEM_CODE value)
		{
			return value.m_value;
		}

		public void FastSet(int value)
		{
			this.m_value = value;
		}

		public static bool operator == (ITEM_CODE obj1, ITEM_CODE obj2)
		{ 
			return obj1.m_value == obj2.m_value;
		}
    
		public static bool operator != (ITEM_CODE obj1, ITEM_CODE obj2)
		{ 
			return !(obj1.m_value == obj2.m_value);
		}

		public override bool Equals(object obj)
		{
			if (obj == null || (this.GetType() != obj.GetType()))
			{
				return false;
			}
 
			ITEM_CODE item = (ITEM_CODE)obj;
			return (this.m_value == item.m_value);
		}

		public override int GetHashCode()
		{
			return this.m_value;
		}
  
		/// <summary>
		/// A negative value, or one past the end of the list or at a null slot, prints as its
		/// digits instead of failing.
		/// </summary>
		public override string ToString()
		{
			if (this.m_value < 0 || ms_nameList.Length <= this.m_value ||null == ms_nameList[this.m_value])
				return this.m_value.ToString();
			else
				return ms_nameList[this.m_value];
		}
		/// <summary>
		/// `GOLD` is written as "24"; reading it back finds no key "24" and parses the digits to
		/// 24.
		/// </summary>
		public void WriteXml(System.Xml.XmlWriter writer)
		{
			writer.WriteString(this.m_value.ToString());
		}
		/// <summary>
		/// "GOLD" becomes 24 through the dictionary. "2" becomes 2 through `Convert` even though no
		/// name exists for it.
		/// </summary>
		public void ReadXml(System.Xml.XmlReader reader)
		{
			var value = reader.ReadString();
			if (ms_nameDictionary.ContainsKey(value))
			{
				this.m_value = ms_nameDictionary[value];
			}
			else
			{
				this.m_value = System.Convert.ToInt32(value);
			}
			reader.Read();
		}
		public System.Xml.Schema.XmlSchema GetSchema()
		{
			return null;
		}
	}

/// <summary>
/// Holds one decimal slot per `ITEM_TYPE` value, 10 slots by default, covering 0 to 9 including the
/// unused 7 and 8.
/// </summary>
public class ITEM_TYPE_DATA : BASE_VARIABLE
{

	public ITEM_TYPE_DATA()
	{
		base.DATA = new decimal[ITEM_TYPE.ENUM_MAX];
	}
}

	/// <summary>
	/// Item type wrapper with unused values 7 and 8; `STRUCTURE` sits at 9 and `ENUM_MAX` at 10.
	/// </summary>
	[System.Serializable]
	public struct ITEM_TYPE : IXmlSerializable
	{
		/// <summary>
		/// 값 : 0
		/// </summary>
		public const int NONE = (int)0;

		/// <summary>
		/// 값 : 1
		/// </summary>
		public const int CHARACTER = (int)1;

		/// <summary>
		/// 값 : 2
		/// </summary>
		public const int WEAPON = (int)2;

		/// <summary>
		/// 값 : 3
		/// </summary>
		public const int GEAR = (int)3;

		/// <summary>
		/// 값 : 4
		/// </summary>
		public const int SKIN = (int)4;

		/// <summary>
		/// 값 : 5
		/// </summary>
		public const int GOLD = (int)5;

		/// <summary>
		/// 값 : 6
		/// </summary>
		public const int GEM = (int)6;

		/// <summary>
		/// 값 : 9
		/// </summary>
		public const int STRUCTURE = (int)9;

		/// <summary>
		/// 10 by default, which is also the length of the `ITEM_TYPE_DATA` arrays built from it.
		/// </summary>
		public static int ENUM_MAX {get { return ms_nameDictionary["ENUM_MAX"];}}
		private static Dictionary<string, int> ms_nameDictionary = new Dictionary<string, int>
				{{ "NONE", 0},{ "CHARACTER", 1},{ "WEAPON", 2},{ "GEAR", 3},{ "SKIN", 4},{ "GOLD", 5},{ "GEM", 6},{ "STRUCTURE", 9},{ "ENUM_MAX", 10}};
		public static void Initialize(string[] nameList)
		{
			Dictionary<string, int> newNameDictionary = new Dictionary<string, int>() ;
			for(int i=0; i<nameList.Length; ++i)
			{
				if (nameList[i] != null)
				{
					newNameDictionary.Add(nameList[i], (int)i);
				}
			}
			ms_nameList = nameList;
			ms_nameDictionary = newNameDictionary;
			ms_enumList = ms_nameDictionary.Select(x=>(ITEM_TYPE)x.Value).ToArray();
		}

		/// <summary>
		/// With the defaults this returns 0 to 6, then 9 and 10, skipping the null slots at 7 and
		/// 8.
		/// </summary>
		public static int[] GetKeys()
		{
			List<int> list = new List<int>();
			for (int i=0;i<ms_nameList.Length; ++i)
			{
				if (ms_nameList[i] != null)
				{
					list.Add(i);
				}
			}
			return list.ToArray();
		}

		public static string[] GetStringValues()
		{
			return ms_enumList.Select(x => x.ToString()).ToArray();
		}
		public static ITEM_TYPE[] GetValues()
		{
			return ms_enumList;
		}
		/// <summary>
		/// "STRUCTURE" gives 9. "7" fails because 7 has no name and digits are never keys here.
		/// </summary>
		public static bool TryParse(string value, out ITEM_TYPE result)
		{
			if (!ms_nameDictionary.ContainsKey(value))
			{
				result = (ITEM_TYPE)0;
				return false;
			}
			result = (ITEM_TYPE)ms_nameDictionary[value];
			return true;
		}
		private static ITEM_TYPE[] ms_enumList = new ITEM_TYPE[]
				{(ITEM_TYPE)0,(ITEM_TYPE)1,(ITEM_TYPE)2,(ITEM_TYPE)3,(ITEM_TYPE)4,(ITEM_TYPE)5,(ITEM_TYPE)6,(ITEM_TYPE)9,(ITEM_TYPE)10};
		/// <summary>
		/// The two nulls keep "STRUCTURE" at index 9 so that the index matches its value.
		/// </summary>
		private static string[] ms_nameList = new string[]
				{"NONE","CHARACTER","WEAPON","GEAR","SKIN","GOLD","GEM",null,null,"STRUCTURE","ENUM_MAX"};
		public int m_value;
		private ITEM_TYPE(int value)
		{
			m_value = value;
		}
		/// <summary>
		/// Accepts 7 or 8 even though the name list has null there; such values print as digits.
		/// </summary>
		public static implicit operator ITEM_TYPE(int value)
		{
			return new ITEM_TYPE(value);
		}

		public static implicit operator int(ITEM_TYPE value)
		{
			return value.m_value;
		}

		public void FastSet(int value)
		{
			this.m_value = value;
		}

		public static bool operator == (ITEM_TYPE obj1, ITEM_TYPE obj2)
		{ 
			return obj1.m_value == obj2.m_value;
		}
    
		public static bool operator != (ITEM_TYPE obj1, ITEM_TYPE obj2)
		{ 
			return !(obj1.m_value == obj2.m_value);
		}

		public override bool Equals(object obj)
		{
			if (obj == null || (this.GetType() != obj.GetType()))
			{
				return false;
			}
 
			ITEM_TYPE item = (ITEM_TYPE)obj;
			return (this.m_value == item.m_value);
		}

		public override int GetHashCode()
		{
			return this.m_value;
		}
  
		/// <summary>
		/// For example, 9 prints "STRUCTURE", while 7 hits a null slot and prints "7".
		/// </summary>
		public override string ToString()
		{
			if (this.m_value < 0 || ms_nameList.Length <= this.m_value ||null == ms_nameList[this.m_value])
				return this.m_value.ToString();
			else
				return ms_nameList[this.m_value];
		}
		public void WriteXml(System.Xml.XmlWriter writer)
		{
			writer.WriteString(this.m_value.ToString());
		}
		/// <summary>
		/// "WEAPON" becomes 2 through the dictionary, and "9" becomes 9 through `Convert`.
		/// </summary>
		public void ReadXml(System.Xml.XmlReader reader)
		{
			var value = reader.ReadString();
			if (ms_nameDictionary.ContainsKey(value))
			{
				this.m_value = ms_nameDictionary[value];
			}
			else
			{
				this.m_value = System.Convert.ToInt32(value);
			}
			reader.Read();
		}
		public System.Xml.Schema.XmlSchema GetSchema()
		{
			return null;
		}
	}

/// <summary>
/// Holds one decimal slot per `ITEM_SUB_TYPE` value, 8 slots by default for values 0 to 7.
/// </summary>
public class ITEM_SUB_TYPE_DATA : BASE_VARIABLE
{

	public ITEM_SUB_TYPE_DATA()
	{
		base.DATA = new decimal[ITEM_SUB_TYPE.ENUM_MAX];
	}
}

	/// <summary>
	/// Sub-type wrapper with consecutive values 0 to 7 and `ENUM_MAX` at 8, so none of its default
	/// name slots are null.
	/// </summary>
	[System.Serializable]
	public struct ITEM_SUB_TYPE : IXmlSerializable
	{
		/// <summary>
		/// 값 : 0
		/// </summary>
		public const int NONE = (int)0;

		/// <summary>
		/// 값 : 1
		/// </summary>
		public const int SMG = (int)1;

		/// <summary>
		/// 값 : 2
		/// </summary>
		public const int RIFLE = (int)2;

		/// <summary>
		/// 값 : 3
		/// </summary>
		public const int SNIPER = (int)3;

		/// <summary>
		/// 값 : 4
		/// </summary>
		public const int SHOTGUN = (int)4;

		/// <summary>
		/// 값 : 5
		/// </summary>
		public const int SPAWNOBJECT = (int)5;

		/// <summary>
		/// 값 : 6
		/// </summary>
		public const int AOEOBJECT = (int)6;

		/// <summary>
		/// 값 : 7
		/// </summary>
		public const int MAPTRIGGER = (int)7;

		/// <summary>
		/// 8 by default; after `Initialize` it is the index of "ENUM_MAX" in the new list.
		/// </summary>
		public static int ENUM_MAX {get { return ms_nameDictionary["ENUM_MAX"];}}
		private static Dictionary<string, int> ms_nameDictionary = new Dictionary<string, int>
				{{ "NONE", 0},{ "SMG", 1},{ "RIFLE", 2},{ "SNIPER", 3},{ "SHOTGUN", 4},{ "SPAWNOBJECT", 5},{ "AOEOBJECT", 6},{ "MAPTRIGGER", 7},{ "ENUM_MAX", 8}};
		public static void Initialize(string[] nameList)
		{
			Dictionary<string, int> newNameDictionary = new Dictionary<string, int>() ;
			for(int i=0; i<nameList.Length; ++i)
			{
				if (nameList[i] != null)
				{
					newNameDictionary.Add(nameList[i], (int)i);
				}
			}
			ms_nameList = nameList;
			ms_nameDictionary = newNameDictionary;
			ms_enumList = ms_nameDictionary.Select(x=>(ITEM_SUB_TYPE)x.Value).ToArray();
		}

		public static int[] GetKeys()
		{
			List<int> list = new List<int>();
			for (int i=0;i<ms_nameList.Length; ++i)
			{
				if (ms_nameList[i] != null)
				{
					list.Add(i);
				}
			}
			return list.ToArray();
		}

		public static string[] GetStringValues()
		{
			return ms_enumList.Select(x => x.ToString()).ToArray();
		}
		public static ITEM_SUB_TYPE[] GetValues()
		{
			// Returns the shared array, so a change made through one caller is visible to every
			// later caller.
			return ms_enumList;
		}
		public static bool TryParse(string value, out ITEM_SUB_TYPE result)
		{
			if (!ms_nameDictionary.ContainsKey(value))
			{
				result = (ITEM_SUB_TYPE)0;
				return false;
			}
			result = (ITEM_SUB_TYPE)ms_nameDictionary[value];
			return true;
		}
		private static ITEM_SUB_TYPE[] ms_enumList = new ITEM_SUB_TYPE[]
				{(ITEM_SUB_TYPE)0,(ITEM_SUB_TYPE)1,(ITEM_SUB_TYPE)2,(ITEM_SUB_TYPE)3,(ITEM_SUB_TYPE)4,(ITEM_SUB_TYPE)5,(ITEM_SUB_TYPE)6,(ITEM_SUB_TYPE)7,(ITEM_SUB_TYPE)8};
		private static string[] ms_nameList = new string[]
				{"NONE","SMG","RIFLE","SNIPER","SHOTGUN","SPAWNOBJECT","AOEOBJECT","MAPTRIGGER","ENUM_MAX"};
		public int m_value;
		private ITEM_SUB_TYPE(int value)
		{
			m_value = value;
		}
		public static implicit operator ITEM_SUB_TYPE(int value)
		{
			return new ITEM_SUB_TYPE(value);
		}

		public static implicit operator int(ITEM_SUB_TYPE value)
		{
			return value.m_value;
		}

		public void FastSet(int value)
		{
			this.m_value = value;
		}

		public static bool operator == (ITEM_SUB_TYPE obj1, ITEM_SUB_TYPE obj2)
		{ 
			return obj1.m_value == obj2.m_value;
		}
    
		public static bool operator != (ITEM_SUB_TYPE obj1, ITEM_SUB_TYPE obj2)
		{ 
			return !(obj1.m_value == obj2.m_value);
		}

		public override bool Equals(object obj)
		{
			if (obj == null || (this.GetType() != obj.GetType()))
			{
				return false;
			}
 
			ITEM_SUB_TYPE item = (ITEM_SUB_TYPE)obj;
			return (this.m_value == item.m_value);
		}

		public override int GetHashCode()
		{
			return this.m_value;
		}
  
		/// <summary>
		/// `SNIPER` (3) prints "SNIPER", 8 prints "ENUM_MAX" and 12 prints "12".
		/// </summary>
		public override string ToString()
		{
			if (this.m_value < 0 || ms_nameList.Length <= this.m_value ||null == ms_nameList[this.m_value])
				return this.m_value.ToString();
			else
				return ms_nameList[this.m_value];
		}
		public void WriteXml(System.Xml.XmlWriter writer)
		{
			writer.WriteString(this.m_value.ToString());
		}
		/// <summary>
		/// "SHOTGUN" becomes 4 through the dictionary. Unknown text that is not digits throws from
		/// `Convert.ToInt32`.
		/// </summary>
		public void ReadXml(System.Xml.XmlReader reader)
		{
			var value = reader.ReadString();
			if (ms_nameDictionary.ContainsKey(value))
			{
				this.m_value = ms_nameDictionary[value];
			}
			else
			{
				this.m_value = System.Convert.ToInt32(value);
			}
			reader.Read();
		}
		public System.Xml.Schema.XmlSchema GetSchema()
		{
			return null;
		}
	}

/// <summary>
/// Its array length comes from `ITEM_GENDER.ENUM_MAX`, read when each instance is constructed.
/// </summary>
public class ITEM_GENDER_DATA : BASE_VARIABLE
{

	public ITEM_GENDER_DATA()
	{
		base.DATA = new decimal[ITEM_GENDER.ENUM_MAX];
	}
}
}
