/*
 * Defines command kinds as an int-backed value type with implicit conversions both ways. Name
 * lookups go through three static tables that must agree: a dictionary from name to value, an
 * array of values and an array of names whose index is the value. Initialize rebuilds all three
 * from one name list. ToString, TryParse, ReadXml and ENUM_MAX then reflect those names.
 * DEFINE_COMMAND_TYPE_DATA allocates its decimal array from ENUM_MAX at construction time.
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
    public struct DEFINE_COMMAND_TYPE : IXmlSerializable
    {
        public const int NONE = 0 ;
		public const int DMG_GRENADE = 1 ;
		public const int SPAWNOBJECT = 2 ;
		public const int DMG_KNIFE = 3 ;
		public const int BUFF = 4 ;
		public const int DMG = 5 ;
		public const int CANCEL_GEAR = 6 ;
        public int m_value;

        private DEFINE_COMMAND_TYPE(int value) { m_value = value; }
        /// <summary>
        /// Comes from the dictionary, here 7, so a name list passed to Initialize without
        /// "ENUM_MAX" makes this property throw.
        /// </summary>
        public static int ENUM_MAX { get { return ms_nameDictionary["ENUM_MAX"]; } }
        /// <summary>
        /// The index of each non-null name is its value, and null entries leave gaps. Duplicate
        /// names throw from Dictionary.Add while the old tables are still in place.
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
            ms_enumList = ms_nameDictionary.Select(x=>(DEFINE_COMMAND_TYPE)x.Value).ToArray();
        }
        /// <summary>
        /// Lists every index with a name, which here is 0 through 7, ENUM_MAX included.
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
        /// Hands out the shared array itself, so changes to it are seen by every caller.
        /// </summary>
        public static DEFINE_COMMAND_TYPE[] GetValues() { return ms_enumList; }
        /// <summary>
        /// A name that is absent or differs in case fails and leaves result at 0, which is NONE.
        /// </summary>
        public static bool TryParse(string value, out DEFINE_COMMAND_TYPE result)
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
        /// Any int is accepted, so values outside the named range can exist and compare by number.
        /// </summary>
        public static implicit operator DEFINE_COMMAND_TYPE(int value)
        {
            return new DEFINE_COMMAND_TYPE(value);
        }
        public static implicit operator int(DEFINE_COMMAND_TYPE value)
        {
            return value.m_value;
        }
        /// <summary>
        /// Changes only this copy: a struct held in a list or field elsewhere keeps its old value.
        /// </summary>
        public void FastSet(int value)
        {
            m_value = value;
        }
        public static bool operator ==(DEFINE_COMMAND_TYPE obj1, DEFINE_COMMAND_TYPE obj2) { return obj1.m_value == obj2.m_value; }
        public static bool operator !=(DEFINE_COMMAND_TYPE obj1, DEFINE_COMMAND_TYPE obj2) { return !(obj1.m_value == obj2.m_value); }
        /// <summary>
        /// Only another DEFINE_COMMAND_TYPE can match. Comparing with a boxed int returns false.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || GetType() != obj.GetType()) return false;
            var o = (DEFINE_COMMAND_TYPE)obj; return (m_value == o.m_value);
        }
        public override int GetHashCode()
        {
            return m_value;
        }
        /// <summary>
        /// For example, 5 gives "DMG", 7 gives "ENUM_MAX", and -1 gives "-1".
        /// </summary>
        public override string ToString()
        {
            if (m_value < 0 || ms_nameList.Length <= m_value || ms_nameList[m_value] == null)
                return m_value.ToString();
            return ms_nameList[m_value];
        }
        /// <summary>
        /// Writes the number, so "BUFF" is stored as 4 and read back through the numeric branch.
        /// </summary>
        public void WriteXml(XmlWriter writer)
        {            
            writer.WriteString(m_value.ToString());
        }
        /// <summary>
        /// Tries the name first, then the number: "DMG_KNIFE" and "3" both yield 3. Any other text
        /// throws from Convert.ToInt32.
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
            // Consumes the end tag that ReadString stops at.
            reader.Read();
        }
        public XmlSchema GetSchema()
        {
            return null;
        }

        /// <summary>
        /// Name-to-value map used for parsing. Its values must match the positions in ms_nameList.
        /// </summary>
        private static Dictionary<string, int> ms_nameDictionary=    new Dictionary<string, int>()
        {
            { "NONE", 0} ,
			{ "DMG_GRENADE", 1} ,
			{ "SPAWNOBJECT", 2} ,
			{ "DMG_KNIFE", 3} ,
			{ "BUFF", 4} ,
			{ "DMG", 5} ,
			{ "CANCEL_GEAR", 6} ,
            { "ENUM_MAX", 7},
        };
        private static DEFINE_COMMAND_TYPE[] ms_enumList = new DEFINE_COMMAND_TYPE[]
        {
            0,
			1,
			2,
			3,
			4,
			5,
			6,
			7,
        };
        private static string[] ms_nameList =            new string[] 
        {
            "NONE",
			"DMG_GRENADE",
			"SPAWNOBJECT",
			"DMG_KNIFE",
			"BUFF",
			"DMG",
			"CANCEL_GEAR",
            "ENUM_MAX",
        };
    }
    public class DEFINE_COMMAND_TYPE_DATA : BASE_VARIABLE
    {
        /// <summary>
        /// With ENUM_MAX at 7, this allocates slots 0 to 6, indexed by command value.
        /// </summary>
        public DEFINE_COMMAND_TYPE_DATA() { DATA = new decimal[DEFINE_COMMAND_TYPE.ENUM_MAX]; }
    }

}
