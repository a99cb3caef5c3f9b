/*
 * Gives area-of-effect shapes a value type that wraps an int and converts implicitly to and from
 * it. Three static tables map between names and numbers: a name-to-value dictionary, a value list
 * and a name list indexed by value. TryParse, ToString, ReadXml and ENUM_MAX read these tables,
 * and Initialize replaces all three together, so later lookups follow the new names. XML output
 * writes the number, while input accepts either a name or a number. DEFINE_AOE_TYPE_DATA reads
 * ENUM_MAX when it is constructed, so instances made before Initialize keep the old length.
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
    public struct DEFINE_AOE_TYPE : IXmlSerializable
    {
        public const int NONE = 0 ;
		public const int CIRCLE_2 = 1 ;
		public const int CIRCLE_1 = 2 ;
		public const int RECTANGLE = 3 ;
		public const int SQUARE = 4 ;
		public const int COLLIDER = 5 ;
		public const int POSITION = 6 ;
		public const int CROSSHAIR = 7 ;
        public int m_value;

        private DEFINE_AOE_TYPE(int value) { m_value = value; }
        /// <summary>
        /// Reads the ENUM_MAX entry rather than a constant, so after Initialize it follows the new
        /// list and throws KeyNotFoundException if that list has no ENUM_MAX name.
        /// </summary>
        public static int ENUM_MAX { get { return ms_nameDictionary["ENUM_MAX"]; } }
        /// <summary>
        /// Each name's array position becomes its value: for { "NONE", null, "SQUARE" }, NONE is 0,
        /// SQUARE is 2 and 1 has no name. A repeated name makes Dictionary.Add throw before any
        /// table is replaced.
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
            // Holds one entry for each non-null name, ENUM_MAX included.
            ms_enumList = ms_nameDictionary.Select(x=>(DEFINE_AOE_TYPE)x.Value).ToArray();
        }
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
        /// Returns the stored array, not a copy, so writing into it changes what later callers get.
        /// </summary>
        public static DEFINE_AOE_TYPE[] GetValues() { return ms_enumList; }
        /// <summary>
        /// Matching is exact and case-sensitive. On a miss, result is 0, the NONE value. A null
        /// name makes ContainsKey throw.
        /// </summary>
        public static bool TryParse(string value, out DEFINE_AOE_TYPE result)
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
        /// There is no range check: 42 converts to a value whose ToString gives "42".
        /// </summary>
        public static implicit operator DEFINE_AOE_TYPE(int value)
        {
            return new DEFINE_AOE_TYPE(value);
        }
        public static implicit operator int(DEFINE_AOE_TYPE value)
        {
            return value.m_value;
        }
        public void FastSet(int value)
        {
            m_value = value;
        }
        public static bool operator ==(DEFINE_AOE_TYPE obj1, DEFINE_AOE_TYPE obj2) { return obj1.m_value == obj2.m_value; }
        public static bool operator !=(DEFINE_AOE_TYPE obj1, DEFINE_AOE_TYPE obj2) { return !(obj1.m_value == obj2.m_value); }
        /// <summary>
        /// A boxed int is a different type, so Equals(3) is false even where == 3 holds through the
        /// implicit conversion.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || GetType() != obj.GetType()) return false;
            var o = (DEFINE_AOE_TYPE)obj; return (m_value == o.m_value);
        }
        public override int GetHashCode()
        {
            return m_value;
        }
        /// <summary>
        /// For example, 3 gives "RECTANGLE", and 9 lies past the nine names and gives "9".
        /// </summary>
        public override string ToString()
        {
            if (m_value < 0 || ms_nameList.Length <= m_value || ms_nameList[m_value] == null)
                return m_value.ToString();
            return ms_nameList[m_value];
        }
        public void WriteXml(XmlWriter writer)
        {            
            writer.WriteString(m_value.ToString());
        }
        /// <summary>
        /// "SQUARE" and "4" both read as 4. Text that is neither a name nor an integer makes
        /// Convert.ToInt32 throw.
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
            // Steps past the element's end tag so reading resumes at the next node.
            reader.Read();
        }
        public XmlSchema GetSchema()
        {
            return null;
        }

        /// <summary>
        /// Each value here must equal that name's position in ms_nameList, because ToString reads
        /// one table and TryParse reads the other.
        /// </summary>
        private static Dictionary<string, int> ms_nameDictionary=    new Dictionary<string, int>()
        {
            { "NONE", 0} ,
			{ "CIRCLE_2", 1} ,
			{ "CIRCLE_1", 2} ,
			{ "RECTANGLE", 3} ,
			{ "SQUARE", 4} ,
			{ "COLLIDER", 5} ,
			{ "POSITION", 6} ,
			{ "CROSSHAIR", 7} ,
            { "ENUM_MAX", 8},
        };
        private static DEFINE_AOE_TYPE[] ms_enumList = new DEFINE_AOE_TYPE[]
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
        };
        private static string[] ms_nameList =            new string[] 
        {
            "NONE",
			"CIRCLE_2",
			"CIRCLE_1",
			"RECTANGLE",
			"SQUARE",
			"COLLIDER",
			"POSITION",
			"CROSSHAIR",
            "ENUM_MAX",
        };
    }
    public class DEFINE_AOE_TYPE_DATA : BASE_VARIABLE
    {
        /// <summary>
        /// Makes one decimal slot per value below ENUM_MAX, so values 0 to 7 index 8 slots.
        /// </summary>
        public DEFINE_AOE_TYPE_DATA() { DATA = new decimal[DEFINE_AOE_TYPE.ENUM_MAX]; }
    }

}
