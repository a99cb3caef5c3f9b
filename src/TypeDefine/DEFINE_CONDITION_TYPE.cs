/*
 * Gives game condition kinds an int-backed value type with implicit conversions in both
 * directions. Names and numbers are linked through three static tables: a dictionary from name to
 * number, an array of values, and a name array whose index is the number. Initialize builds
 * replacement tables from a single name list and installs all three. Every later ToString,
 * TryParse, XML read and ENUM_MAX lookup uses them. XML is written as the number and read back as
 * either a name or a number. DEFINE_CONDITION_TYPE_DATA sizes a decimal array from ENUM_MAX each
 * time one is constructed.
 */
using System;
using System.Xml.Serialization;
using System.Xml;
using System.Xml.Schema;
using System.Collections.Generic;
using System.Linq;
namespace TypeDefine
{
    [Serializable()]
    public struct DEFINE_CONDITION_TYPE : IXmlSerializable
    {
        public const int NONE = 0 ;
		public const int PLAYER_DEAD = 1 ;
		public const int PLAYER_HP = 2 ;
		public const int RELOAD = 3 ;
		public const int CONQUEST_ZONE = 4 ;
		public const int EQUIP_SMG = 5 ;
		public const int EQUIP_RIFLE = 6 ;
		public const int EQUIP_SNIPER = 7 ;
		public const int EQUIP_SHOTGUN = 8 ;
		public const int GET_HEALPACK = 9 ;
		public const int HIT_WEAPON = 10 ;
		public const int BACK_ATTACK = 11 ;
		public const int SHOT_RANGE = 12 ;
		public const int ENEMY_KILL = 13 ;
		public const int RESPAWN = 14 ;
		public const int USE_GEAR = 15 ;
        public int m_value;

        private DEFINE_CONDITION_TYPE(int value) { m_value = value; }
        /// <summary>
        /// Looks up "ENUM_MAX" in the dictionary, giving 16 with the built-in tables. After
        /// Initialize with a list that lacks that name, this throws KeyNotFoundException.
        /// </summary>
        public static int ENUM_MAX { get { return ms_nameDictionary["ENUM_MAX"]; } }
        /// <summary>
        /// Value equals array index: passing { "NONE", "RELOAD" } makes RELOAD 1 rather than 3.
        /// Null slots are skipped. A duplicate name throws before any static field is assigned.
        /// </summary>
        public static void Initialize(string[] nameList)
        {
            Dictionary<string, int> nDictionary = new Dictionary<string, int>();
            for(int i = 0 ; i < nameList.Length ; ++i)
            {
                if(nameList[i] == null)
                    continue;
                nDictionary.Add(nameList[i], i);
            }
            ms_nameList = nameList;
            ms_nameDictionary = nDictionary;
            // Contains one value for each non-null name, including the ENUM_MAX entry.
            ms_enumList = ms_nameDictionary.Select(x=>(DEFINE_CONDITION_TYPE)x.Value).ToArray();
        }
        /// <summary>
        /// Walks the name list rather than the dictionary, returning the indexes of non-null names,
        /// 0 to 16 with the built-in list.
        /// </summary>
        public static int[] GetKeys()
        {
            var ret = new List<int>();
            for(int i = 0 ; i < ms_nameList.Length ; ++i)
            {
                if(ms_nameList[i] == null)
                    continue;
                ret.Add(i);
            }
            return ret.ToArray();
        }
        public static string[] GetStringValues() { return ms_enumList.Select(x=>x.ToString()).ToArray(); }
        /// <summary>
        /// The returned array is the stored one, so a caller that writes into it alters it for
        /// everyone.
        /// </summary>
        public static DEFINE_CONDITION_TYPE[] GetValues() { return ms_enumList; }
        /// <summary>
        /// Lookup is exact and case-sensitive. "reload" fails, and a failed lookup sets result to
        /// 0, NONE. Passing null throws from ContainsKey.
        /// </summary>
        public static bool TryParse(string value, out DEFINE_CONDITION_TYPE result)
        {
            if(ms_nameDictionary.ContainsKey(value) == false)
            {
                result = 0;
                return false;
            }
            result = ms_nameDictionary[value];
            return true;
        }
        /// <summary>
        /// Performs no range check, so 99 becomes a valid-looking value that prints as "99".
        /// </summary>
        public static implicit operator DEFINE_CONDITION_TYPE(int value)
        {
            return new DEFINE_CONDITION_TYPE(value);
        }
        public static implicit operator int(DEFINE_CONDITION_TYPE value)
        {
            return value.m_value;
        }
        /// <summary>
        /// Sets the field on this copy only, which matters because the type is a struct.
        /// </summary>
        public void FastSet(int value)
        {
            m_value = value;
        }
        public static bool operator ==(DEFINE_CONDITION_TYPE obj1, DEFINE_CONDITION_TYPE obj2) { return obj1.m_value == obj2.m_value; }
        public static bool operator !=(DEFINE_CONDITION_TYPE obj1, DEFINE_CONDITION_TYPE obj2) { return !(obj1.m_value == obj2.m_value); }
        /// <summary>
        /// Equality requires the exact same type, so a boxed int with the same number is not equal
        /// even though == accepts it by conversion.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || GetType() != obj.GetType()) return false;
            var o = (DEFINE_CONDITION_TYPE)obj; return (m_value == o.m_value);
        }
        public override int GetHashCode()
        {
            // Returns the number itself, which keeps hashing consistent with ==.
            return m_value;
        }
        /// <summary>
        /// Out-of-range values, negative ones included, and null gaps print as numbers.
        /// </summary>
        public override string ToString()
        {
            if (m_value < 0 || ms_nameList.Length <= m_value || ms_nameList[m_value] == null)
                return m_value.ToString();
            return ms_nameList[m_value];
        }
        /// <summary>
        /// Always writes digits, so SHOT_RANGE is written as 12.
        /// </summary>
        public void WriteXml(XmlWriter writer)
        {            
            writer.WriteString(m_value.ToString());
        }
        /// <summary>
        /// Text matching a name maps through the dictionary, and other text must parse as an int:
        /// "GET_HEALPACK" and "9" both give 9, while unmatched words throw.
        /// </summary>
        public void ReadXml(XmlReader reader)
        {
            var text = reader.ReadString();
            if (ms_nameDictionary.ContainsKey(text))
            {
                m_value = ms_nameDictionary[text];
            }
            else
            {
                m_value = Convert.ToInt32(text);
            }
            // Moves past the end tag that ReadString leaves the reader on.
            reader.Read();
        }
        public XmlSchema GetSchema()
        {
            return null;
        }

        /// <summary>
        /// Values must equal positions in ms_nameList, or TryParse and ToString would disagree on
        /// the same name.
        /// </summary>
        private static Dictionary<string, int> ms_nameDictionary=    new Dictionary<string, int>()
        {
            { "NONE", 0} ,
			{ "PLAYER_DEAD", 1} ,
			{ "PLAYER_HP", 2} ,
			{ "RELOAD", 3} ,
			{ "CONQUEST_ZONE", 4} ,
			{ "EQUIP_SMG", 5} ,
			{ "EQUIP_RIFLE", 6} ,
			{ "EQUIP_SNIPER", 7} ,
			{ "EQUIP_SHOTGUN", 8} ,
			{ "GET_HEALPACK", 9} ,
			{ "HIT_WEAPON", 10} ,
			{ "BACK_ATTACK", 11} ,
			{ "SHOT_RANGE", 12} ,
			{ "ENEMY_KILL", 13} ,
			{ "RESPAWN", 14} ,
			{ "USE_GEAR", 15} ,
            { "ENUM_MAX", 16},
        };
        private static DEFINE_CONDITION_TYPE[] ms_enumList = new DEFINE_CONDITION_TYPE[]
        {
            0,
			1,
			2,
			3,
			4,
			5,
			6,
			7,
			8,
			9,
			10,
			11,
			12,
			13,
			14,
			15,
			16,
        };
        private static string[] ms_nameList =            new string[] 
        {
            "NONE",
			"PLAYER_DEAD",
			"PLAYER_HP",
			"RELOAD",
			"CONQUEST_ZONE",
			"EQUIP_SMG",
			"EQUIP_RIFLE",
			"EQUIP_SNIPER",
			"EQUIP_SHOTGUN",
			"GET_HEALPACK",
			"HIT_WEAPON",
			"BACK_ATTACK",
			"SHOT_RANGE",
			"ENEMY_KILL",
			"RESPAWN",
			"USE_GEAR",
            "ENUM_MAX",
        };
    }
    public class DEFINE_CONDITION_TYPE_DATA : BASE_VARIABLE
    {
        /// <summary>
        /// One decimal per value from 0 to ENUM_MAX minus 1, so 16 slots with the built-in names.
        /// </summary>
        public DEFINE_CONDITION_TYPE_DATA() { DATA = new decimal[DEFINE_CONDITION_TYPE.ENUM_MAX]; }
    }

}
