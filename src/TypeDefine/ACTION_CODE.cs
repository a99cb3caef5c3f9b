/*
 * Wraps an integer action code in a struct that acts like an enum, but keeps its names in three
 * static tables that can be replaced at run time. ms_nameList maps a value to its name by index.
 * ms_nameDictionary maps a name back to its value. ms_enumList holds the named values themselves.
 * ToString, TryParse, GetKeys, GetValues, GetStringValues, ENUM_MAX and ReadXml all read these
 * tables, and Initialize rebuilds all three from one name array. Implicit conversions to and from
 * int let the public int constants be used directly wherever an ACTION_CODE is expected. XML
 * output is the bare number, while XML input accepts either a name or a number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;

namespace TypeDefine
{
	////////////////////////////////////////////////////////////////
	/// Enum Type : ACTION_CODE
	[Serializable]
	public struct ACTION_CODE : IXmlSerializable
	{
		//////////////////////////////////////////////////////////
		/// Constant Values of Enumeration
		public const int NONE = 0;  
		public const int SMART_THUMB = 1;  
		public const int FRAG_GRENADE = 2;  
		public const int UAV = 3;  
		public const int DEVASTATOR = 4;  
		public const int BULLET_SHIELD = 5;  
		public const int EVASION = 6;  
		public const int GRAVITY_GRENADE = 7;  
		/// <summary>
		/// The values are not contiguous: 8 and 10 are skipped here, and more gaps follow below.
		/// Each gap has a null slot at the same index in ms_nameList, which is why ToString and
		/// GetKeys check for null.
		/// </summary>
		public const int SLOW_GRENADE = 9;  
		public const int HEAL_SHIELD = 11;  
		public const int TEST01 = 12;  
		public const int TEST02 = 13;  
		public const int TEST03 = 14;  
		public const int TEST04 = 15;  
		public const int BIOTIC_WAVE = 16;  
		public const int STUN_GRENADE = 17;  
		public const int TELEPORT_GRENADE = 18;  
		public const int FLASHBANG = 19;  
		public const int KNOCKBACK = 20;  
		public const int HEAL_TURRET = 21;  
		public const int GEAR_TURRET = 22;  
		public const int TURRET = 23;  
		public const int IMMUNITY_FIELD = 24;  
		public const int EMP = 25;  
		public const int AED = 26;  
		public const int TURRET_HEAL = 28;  
		public const int TURRET_GEAR = 29;  
		public const int SLOW_OBJECT = 30;  
		public const int GRAVITY_OBJECT = 31;  
		public const int FIRST_AID = 33;  
		public const int POINT_MAN = 34;  
		public const int SPEED_LOADER = 35;  
		public const int DEFENDER = 36;  
		public const int SMG_EXPERT = 37;  
		public const int RIFLE_EXPERT = 38;  
		public const int SNIPER_EXPERT = 39;  
		public const int SHOTGUN_EXPERT = 40;  
		public const int STAND_UP = 41;  
		public const int COME_BACK = 42;  
		public const int PICK_UP = 43;  
		public const int HOLLOW_POINT = 44;  
		public const int VAMPIRE = 45;  
		public const int DETECTION_EXPERT = 46;  
		public const int BACK_ATTACK = 47;  
		public const int LONG_RANGE_SHOT = 48;  
		public const int IMMUNITY = 49;  
		public const int TEAM_SPEEDUP = 50;  
		public const int TRAP = 52;  
		public const int PISTOL = 54;  
		public const int INFINITY_AMMO = 55;  
		public const int EXTRA_ARMOUR = 56;  
		public const int M_UAV = 58;  
		public const int TRAP_OBJECT = 59;  
		public const int PORTAL = 61;  
		public const int PORTAL_OBJECT = 62;  
		public const int PORTAL_TRIGGER = 63;  
		public const int DASH_TRIGGER = 64;  
		public const int MEDIC_COMMAND = 65;  
		public const int DEFENDER_PASSIVE = 66;  
		public const int ATTACKER_PASSIVE = 67;  
		public const int SUPPORTER_PASSIVE = 68;  
		public const int COMBAT_MEDIC = 69;  
		public const int REVENGE_CHANCE = 70;  
		public const int SELF_DESTRUCT = 71;  
		public const int BATTLE_EXPERT = 72;  
		public const int MEDIC_KIT = 73;  
		public const int DOUBLE_ATTACK = 74;  
		public const int CRITICAL = 75;  
		public const int INSIDER = 76;  
		public const int INSIDER_POST_ACTION = 77;  
		public const int HEAL_EXPERT = 78;  
		public const int STABILITY_DRAW = 79;  
		public const int FLARE_STORM = 81;  
		public const int KNIFE = 83;  
		public const int SPEEDKIT = 84;  
		public const int FIRE_POWER = 86;  
		public const int PREPARE = 87;  
		public const int HP_BOOSTER = 88;  
		public const int EXPEND_MAG = 89;  

		/// <summary>
		/// This is the only instance state. It can hold any int, including a number with no name,
		/// because neither the int conversion nor FastSet checks the range.
		/// </summary>
		public int m_value;

		//////////////////////////////////////////////////////////
		/// Max value of enumeration
		public static int ENUM_MAX { get { return ms_nameDictionary["ENUM_MAX"]; } }

		//////////////////////////////////////////////////////////
		/// Initializes enumeration
		public static void Initialize(string[] nameList)
		{
			// Each array index becomes the value and each non-null entry becomes its name. For
			// example, {"NONE", null, "X"} gives NONE = 0 and X = 2, and leaves 1 unnamed. A
			// repeated name makes Dictionary.Add throw ArgumentException.
			Dictionary<string, int> nameDictionary = new Dictionary<string, int>();
			for (int i = 0; i < nameList.Length; ++i)
				if (nameList[i] != null)
					nameDictionary.Add(nameList[i], i);

			// The three fields are assigned only after the dictionary is complete, so a duplicate
			// name throws before any table is replaced. The public int constants are compile-time
			// values and do not follow a new list.
			ms_nameList = nameList;
			ms_nameDictionary = nameDictionary;
			// The new ms_enumList follows the dictionary's enumeration order. After this call,
			// ENUM_MAX throws KeyNotFoundException unless the new list contains an "ENUM_MAX"
			// entry.
			ms_enumList = nameDictionary.Select(x => (ACTION_CODE)x.Value).ToArray();
		}

		/// <summary>
		/// Returns every index whose name slot is non-null, in ascending order. With the built-in
		/// table that is 0 to 7, then 9, 11 and so on up to 90, so the ENUM_MAX slot itself is
		/// included.
		/// </summary>
		public static int[] GetKeys()
		{
			var list = new List<int>();
			for (int i = 0; i < ms_nameList.Length; ++i)
			if (ms_nameList[i] != null)
				list.Add(i);

			return list.ToArray();
		}

		/// <summary>
		/// Runs each value through ToString, so the names come back in ms_enumList order and
		/// include "ENUM_MAX". A value that has no name slot would appear as its digits.
		/// </summary>
		public static string[] GetStringValues()
		{
			return ms_enumList.Select(x => x.ToString()).ToArray();
		}

		/// <summary>
		/// Returns the static array itself, not a copy, so a caller that writes into it changes
		/// what later calls to GetValues and GetStringValues return.
		/// </summary>
		public static TypeDefine.ACTION_CODE[] GetValues()
		{
			return ms_enumList;
		}

		/// <summary>
		/// The lookup needs the exact, case-sensitive name. "UAV" gives 3 and true, "ENUM_MAX"
		/// gives 90 and true, and "uav" or any unknown text gives NONE (0) and false. A null value
		/// makes ContainsKey throw ArgumentNullException.
		/// </summary>
		public static bool TryParse(string value, out ACTION_CODE result)
		{
			if (!ms_nameDictionary.ContainsKey(value))
			{
				result = ACTION_CODE.NONE;
				return false;
			}

			result = (ACTION_CODE)ms_nameDictionary[value];
			return true;
		}


		//////////////////////////////////////////////////////////
		/// Handling untyped number to enum type for convenience.
		public static implicit operator TypeDefine.ACTION_CODE(int value) { return new ACTION_CODE(value); }


		//////////////////////////////////////////////////////////
		/// Get original value
		public static implicit operator int(TypeDefine.ACTION_CODE value) { return value.m_value; }


		//////////////////////////////////////////////////////////
		/// Constructor
		private ACTION_CODE(int value) { m_value = value; }

		/// <summary>
		/// Overwrites the value in place with no range check. Because ACTION_CODE is a struct,
		/// calling this on a copy held in another variable changes only that copy.
		/// </summary>
		public void FastSet(int value) { m_value = value; }

		/// <summary>
		/// Both operators compare only m_value, so two instances with the same number are equal
		/// whether or not that number has a name.
		/// </summary>
		public static bool operator == (TypeDefine.ACTION_CODE obj1, TypeDefine.ACTION_CODE obj2) { return obj1.m_value == obj2.m_value; }
		public static bool operator != (TypeDefine.ACTION_CODE obj1, TypeDefine.ACTION_CODE obj2) { return obj1.m_value != obj2.m_value; }
		/// <summary>
		/// Equals accepts only a boxed ACTION_CODE, so a boxed int 3 compares unequal to UAV even
		/// though the numbers match.
		/// </summary>
		public override bool Equals(System.Object obj)
		{
			if (obj == null || GetType() != obj.GetType())
				return false;

			TypeDefine.ACTION_CODE emu = (TypeDefine.ACTION_CODE)obj;
			return m_value == emu.m_value;
		}

		/// <summary>
		/// The hash is the number itself, which agrees with Equals: equal codes always give equal
		/// hashes.
		/// </summary>
		public override int GetHashCode() { return m_value; }

		//////////////////////////////////////////////////////////
		/// Get name of value
		public override string ToString()
		{
			// The bound checks avoid an index error for negative codes and codes beyond the table.
			if (m_value < 0 || ms_nameList.Length <= m_value || ms_nameList[m_value] == null)
				return m_value.ToString();

			// A named value returns its name, so 3 gives "UAV". A gap such as 8 holds null and has
			// already returned "8" above.
			return ms_nameList[m_value];
		}


		//////////////////////////////////////////////////////////
		/// Dictionary of value and name of enumeration
		private static Dictionary<string, int> ms_nameDictionary = new Dictionary<string, int>()	{ 
																								{ "NONE", 0 },
																								{ "SMART_THUMB", 1 },
																								{ "FRAG_GRENADE", 2 },
																								{ "UAV", 3 },
																								{ "DEVASTATOR", 4 },
																								{ "BULLET_SHIELD", 5 },
																								{ "EVASION", 6 },
																								{ "GRAVITY_GRENADE", 7 },
																								{ "SLOW_GRENADE", 9 },
																								{ "HEAL_SHIELD", 11 },
																								{ "TEST01", 12 },
																								{ "TEST02", 13 },
																								{ "TEST03", 14 },
																								{ "TEST04", 15 },
																								{ "BIOTIC_WAVE", 16 },
																								{ "STUN_GRENADE", 17 },
																								{ "TELEPORT_GRENADE", 18 },
																								{ "FLASHBANG", 19 },
																								{ "KNOCKBACK", 20 },
																								{ "HEAL_TURRET", 21 },
																								{ "GEAR_TURRET", 22 },
																								{ "TURRET", 23 },
																								{ "IMMUNITY_FIELD", 24 },
																								{ "EMP", 25 },
																								{ "AED", 26 },
																								{ "TURRET_HEAL", 28 },
																								{ "TURRET_GEAR", 29 },
																								{ "SLOW_OBJECT", 30 },
																								{ "GRAVITY_OBJECT", 31 },
																								{ "FIRST_AID", 33 },
																								{ "POINT_MAN", 34 },
																								{ "SPEED_LOADER", 35 },
																								{ "DEFENDER", 36 },
																								{ "SMG_EXPERT", 37 },
																								{ "RIFLE_EXPERT", 38 },
																								{ "SNIPER_EXPERT", 39 },
																								{ "SHOTGUN_EXPERT", 40 },
																								{ "STAND_UP", 41 },
																								{ "COME_BACK", 42 },
																								{ "PICK_UP", 43 },
																								{ "HOLLOW_POINT", 44 },
																								{ "VAMPIRE", 45 },
																								{ "DETECTION_EXPERT", 46 },
																								{ "BACK_ATTACK", 47 },
																								{ "LONG_RANGE_SHOT", 48 },
																								{ "IMMUNITY", 49 },
																								{ "TEAM_SPEEDUP", 50 },
																								{ "TRAP", 52 },
																								{ "PISTOL", 54 },
																								{ "INFINITY_AMMO", 55 },
																								{ "EXTRA_ARMOUR", 56 },
																								{ "M_UAV", 58 },
																								{ "TRAP_OBJECT", 59 },
																								{ "PORTAL", 61 },
																								{ "PORTAL_OBJECT", 62 },
																								{ "PORTAL_TRIGGER", 63 },
																								{ "DASH_TRIGGER", 64 },
																								{ "MEDIC_COMMAND", 65 },
																								{ "DEFENDER_PASSIVE", 66 },
																								{ "ATTACKER_PASSIVE", 67 },
																								{ "SUPPORTER_PASSIVE", 68 },
																								{ "COMBAT_MEDIC", 69 },
																								{ "REVENGE_CHANCE", 70 },
																								{ "SELF_DESTRUCT", 71 },
																								{ "BATTLE_EXPERT", 72 },
																								{ "MEDIC_KIT", 73 },
																								{ "DOUBLE_ATTACK", 74 },
																								{ "CRITICAL", 75 },
																								{ "INSIDER", 76 },
																								{ "INSIDER_POST_ACTION", 77 },
																								{ "HEAL_EXPERT", 78 },
																								{ "STABILITY_DRAW", 79 },
																								{ "FLARE_STORM", 81 },
																								{ "KNIFE", 83 },
																								{ "SPEEDKIT", 84 },
																								{ "FIRE_POWER", 86 },
																								{ "PREPARE", 87 },
																								{ "HP_BOOSTER", 88 },
																								{ "EXPEND_MAG", 89 },
																								{ "ENUM_MAX", 90 },
																								};

		/// <summary>
		/// Lists each named value in ascending order, with 90 for ENUM_MAX included. GetValues
		/// returns this array, and GetStringValues turns it into names through ToString.
		/// </summary>
		private static TypeDefine.ACTION_CODE[] ms_enumList =	{ 
																(ACTION_CODE)0,
																(ACTION_CODE)1,
																(ACTION_CODE)2,
																(ACTION_CODE)3,
																(ACTION_CODE)4,
																(ACTION_CODE)5,
																(ACTION_CODE)6,
																(ACTION_CODE)7,
																(ACTION_CODE)9,
																(ACTION_CODE)11,
																(ACTION_CODE)12,
																(ACTION_CODE)13,
																(ACTION_CODE)14,
																(ACTION_CODE)15,
																(ACTION_CODE)16,
																(ACTION_CODE)17,
																(ACTION_CODE)18,
																(ACTION_CODE)19,
																(ACTION_CODE)20,
																(ACTION_CODE)21,
																(ACTION_CODE)22,
																(ACTION_CODE)23,
																(ACTION_CODE)24,
																(ACTION_CODE)25,
																(ACTION_CODE)26,
																(ACTION_CODE)28,
																(ACTION_CODE)29,
																(ACTION_CODE)30,
																(ACTION_CODE)31,
																(ACTION_CODE)33,
																(ACTION_CODE)34,
																(ACTION_CODE)35,
																(ACTION_CODE)36,
																(ACTION_CODE)37,
																(ACTION_CODE)38,
																(ACTION_CODE)39,
																(ACTION_CODE)40,
																(ACTION_CODE)41,
																(ACTION_CODE)42,
																(ACTION_CODE)43,
																(ACTION_CODE)44,
																(ACTION_CODE)45,
																(ACTION_CODE)46,
																(ACTION_CODE)47,
																(ACTION_CODE)48,
																(ACTION_CODE)49,
																(ACTION_CODE)50,
																(ACTION_CODE)52,
																(ACTION_CODE)54,
																(ACTION_CODE)55,
																(ACTION_CODE)56,
																(ACTION_CODE)58,
																(ACTION_CODE)59,
																(ACTION_CODE)61,
																(ACTION_CODE)62,
																(ACTION_CODE)63,
																(ACTION_CODE)64,
																(ACTION_CODE)65,
																(ACTION_CODE)66,
																(ACTION_CODE)67,
																(ACTION_CODE)68,
																(ACTION_CODE)69,
																(ACTION_CODE)70,
																(ACTION_CODE)71,
																(ACTION_CODE)72,
																(ACTION_CODE)73,
																(ACTION_CODE)74,
																(ACTION_CODE)75,
																(ACTION_CODE)76,
																(ACTION_CODE)77,
																(ACTION_CODE)78,
																(ACTION_CODE)79,
																(ACTION_CODE)81,
																(ACTION_CODE)83,
																(ACTION_CODE)84,
																(ACTION_CODE)86,
																(ACTION_CODE)87,
																(ACTION_CODE)88,
																(ACTION_CODE)89,
																(ACTION_CODE)90, 
																};

		/// <summary>
		/// Indexed by value: position 3 holds "UAV", and null marks an unused number such as 8.
		/// This array, the dictionary above and the constants must stay aligned, or ToString and
		/// TryParse will disagree about the same code.
		/// </summary>
		private static string[] ms_nameList =	{ "NONE",
												"SMART_THUMB",
												"FRAG_GRENADE",
												"UAV",
												"DEVASTATOR",
												"BULLET_SHIELD",
												"EVASION",
												"GRAVITY_GRENADE",
												null,
												"SLOW_GRENADE",
												null,
												"HEAL_SHIELD",
												"TEST01",
												"TEST02",
												"TEST03",
												"TEST04",
												"BIOTIC_WAVE",
												"STUN_GRENADE",
												"TELEPORT_GRENADE",
												"FLASHBANG",
												"KNOCKBACK",
												"HEAL_TURRET",
												"GEAR_TURRET",
												"TURRET",
												"IMMUNITY_FIELD",
												"EMP",
												"AED",
												null,
												"TURRET_HEAL",
												"TURRET_GEAR",
												"SLOW_OBJECT",
												"GRAVITY_OBJECT",
												null,
												"FIRST_AID",
												"POINT_MAN",
												"SPEED_LOADER",
												"DEFENDER",
												"SMG_EXPERT",
												"RIFLE_EXPERT",
												"SNIPER_EXPERT",
												"SHOTGUN_EXPERT",
												"STAND_UP",
												"COME_BACK",
												"PICK_UP",
												"HOLLOW_POINT",
												"VAMPIRE",
												"DETECTION_EXPERT",
												"BACK_ATTACK",
												"LONG_RANGE_SHOT",
												"IMMUNITY",
												"TEAM_SPEEDUP",
												null,
												"TRAP",
												null,
												"PISTOL",
												"INFINITY_AMMO",
												"EXTRA_ARMOUR",
												null,
												"M_UAV",
												"TRAP_OBJECT",
												null,
												"PORTAL",
												"PORTAL_OBJECT",
												"PORTAL_TRIGGER",
												"DASH_TRIGGER",
												"MEDIC_COMMAND",
												"DEFENDER_PASSIVE",
												"ATTACKER_PASSIVE",
												"SUPPORTER_PASSIVE",
												"COMBAT_MEDIC",
												"REVENGE_CHANCE",
												"SELF_DESTRUCT",
												"BATTLE_EXPERT",
												"MEDIC_KIT",
												"DOUBLE_ATTACK",
												"CRITICAL",
												"INSIDER",
												"INSIDER_POST_ACTION",
												"HEAL_EXPERT",
												"STABILITY_DRAW",
												null,
												"FLARE_STORM",
												null,
												"KNIFE",
												"SPEEDKIT",
												null,
												"FIRE_POWER",
												"PREPARE",
												"HP_BOOSTER",
												"EXPEND_MAG",
												"ENUM_MAX",
											};


		//////////////////////////////////////////////////////////
		/// Xml Serialization/Desirialization functions
		public void WriteXml(System.Xml.XmlWriter writer)
		{
			// Writes the number, not the name, so UAV is stored as "3". ReadXml accepts this form
			// as well as the name.
			writer.WriteString(m_value.ToString());
		}

		public void ReadXml(XmlReader reader)
		{
			// ReadString returns the element's text content, which can be either a name or a
			// number.
			string name = reader.ReadString();

			// A known name such as "UAV" maps to 3 through the dictionary. Any other text must
			// parse as an integer, so "3" also gives 3, while an unknown word makes
			// Convert.ToInt32 throw FormatException.
			if (ms_nameDictionary.ContainsKey(name))
				m_value = ms_nameDictionary[name];
			else
				m_value = Convert.ToInt32(name);

			// Moves the reader past the node where ReadString stopped, so the enclosing serializer
			// continues after this element.
			reader.Read();
		}

		/// <summary>
		/// No schema is supplied, and null is the value IXmlSerializable implementations are
		/// expected to return here.
		/// </summary>
		public System.Xml.Schema.XmlSchema GetSchema() { return null; }
	}
}
