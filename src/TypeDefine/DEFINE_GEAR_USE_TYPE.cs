/*
 * Gives gear-use kinds a value type backed by an int, with implicit conversions to and from int.
 * Conversion between names and numbers uses three static tables kept in step: a name-to-value
 * dictionary, an array of values, and a name array indexed by value. Initialize swaps in new
 * tables built from one name list, and every later lookup reads the replacements. XML stores the
 * number but reads either the name or the number.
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
    public struct DEFINE_GEAR_USE_TYPE : IXmlSerializable
    {
        public const int NONE = 0 ;
		public const int THROW = 1 ;
		public const int INSTANCE = 2 ;
		public const int TRIGGER = 3 ;
		public const int TARGET = 4 ;
		public const int CASTING = 5 ;
        public int m_value;

        private DEFINE_GEAR_USE_TYPE(int value) { m_value = value; }
        /// <summary>
        /// Read from the dictionary, so it is 6 here. It throws if a name list given to Initialize
        /// leaves out "ENUM_MAX".
        /// </summary>
        public static int ENUM_MAX { get { return ms_nameDictionary["ENUM_MAX"]; } }
        /// <summary>
        /// The position of a name becomes its value, and null entries are gaps with no name.
        /// Dictionary.Add throws on a repeated name, which leaves the previous tables untouched.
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
            // Contains one value for each non-null name, and ENUM_MAX is one of them.
            ms_enumList = ms_nameDictionary.Select(x=>(DEFINE_GEAR_USE_TYPE)x.Value).ToArray();
        }
        /// <summary>
        /// Returns the index of every named slot, 0 to 6 with the built-in list.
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
        /// Gives out the stored array itself, so edits to it are shared.
        /// </summary>
        public static DEFINE_GEAR_USE_TYPE[] GetValues() { return ms_enumList; }
        /// <summary>
        /// Matching is exact and case-sensitive. A miss sets result to 0, NONE, and returns false.
        /// A null name throws from ContainsKey.
        /// </summary>
        public static bool TryParse(string value, out DEFINE_GEAR_USE_TYPE result)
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
        /// Performs no range check, so any int, including negatives, becomes a value.
        /// </summary>
        public static implicit operator DEFINE_GEAR_USE_TYPE(int value)
        {
            return new DEFINE_GEAR_USE_TYPE(value);
        }
        public static implicit operator int(DEFINE_GEAR_USE_TYPE value)
        {
            return value.m_value;
        }
        /// <summary>
        /// Updates only this struct copy in place.
        /// </summary>
        public void FastSet(int value)
        {
            m_value = value;
        }
        public static bool operator ==(DEFINE_GEAR_USE_TYPE obj1, DEFINE_GEAR_USE_TYPE obj2) { return obj1.m_value == obj2.m_value; }
        public static bool operator !=(DEFINE_GEAR_USE_TYPE obj1, DEFINE_GEAR_USE_TYPE obj2) { return !(obj1.m_value == obj2.m_value); }
        /// <summary>
        /// A boxed int never matches, because the types differ, even when the numbers are equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || GetType() != obj.GetType()) return false;
            var o = (DEFINE_GEAR_USE_TYPE)obj; return (m_value == o.m_value);
        }
        public override int GetHashCode()
        {
            return m_value;
        }
        /// <summary>
        /// Negative values, values past the end of the list and null gaps print as their number,
        /// so ToString never throws.
        /// </summary>
        public override string ToString()
        {
            if (m_value < 0 || ms_nameList.Length <= m_value || ms_nameList[m_value] == null)
                return m_value.ToString();
            return ms_nameList[m_value];
        }
        /// <summary>
        /// Writes digits only, so CASTING appears as 5.
        /// </summary>
        public void WriteXml(XmlWriter writer)
        {            
            writer.WriteString(m_value.ToString());
        }
        /// <summary>
        /// "TRIGGER" and "3" both read as 3. Text that is neither a name nor an integer throws from
        /// Convert.ToInt32.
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
            // Advances past the end tag that ReadString stops on.
            reader.Read();
        }
        public XmlSchema GetSchema()
        {
            return null;
        }

        /// <summary>
        /// Each value here must equal that name's index in ms_nameList, because parsing and
        /// printing use different tables.
        /// </summary>
        private static Dictionary<string, int> ms_nameDictionary=    new Dictionary<string, int>()
        {
            { "NONE", 0} ,
			{ "THROW", 1} ,
			{ "INSTANCE", 2} ,
			{ "TRIGGER", 3} ,
			{ "TARGET", 4} ,
			{ "CASTING", 5} ,
            { "ENUM_MAX", 6},
        };
        private static DEFINE_GEAR_USE_TYPE[] ms_enumList = new DEFINE_GEAR_USE_TYPE[]
        {
            0,
			1,
			2,
			3,
			4,
			5,
			6,
        };
        private static string[] ms_nameList =            new string[] 
        {
            "NONE",
			"THROW",
			"INSTANCE",
			"TRIGGER",
			"TARGET",
			"CASTING",
            "ENUM_MAX",
        };
    }

}
