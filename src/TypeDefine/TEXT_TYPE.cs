/*
 * Models a text category as a named int with eight values from NONE (0) to TUTORIAL (7), plus
 * ENUM_MAX at 8. Three shared static tables map names to numbers and back. TryParse, ToString,
 * ReadXml and GetKeys all read them, and Initialize replaces them together at runtime. Numbers
 * convert implicitly in both directions without range checks. XML output is always the number,
 * while XML input takes a name or a number.
 */
namespace TypeDefine
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml;
    using System.Xml.Serialization;
    using System.Xml.Schema;

    [System.Serializable]
    public struct TEXT_TYPE : IXmlSerializable
    {
        /// <summary>NONE</summary>
        public const int NONE = 0;
        /// <summary>ITEM</summary>
        public const int ITEM = 1;
        /// <summary>MAP</summary>
        public const int MAP = 2;
        /// <summary>UI</summary>
        public const int UI = 3;
        /// <summary>GAMEMODE</summary>
        public const int GAMEMODE = 4;
        /// <summary>MESSAGE</summary>
        public const int MESSAGE = 5;
        /// <summary>SYSTEM</summary>
        public const int SYSTEM = 6;
        /// <summary>TUTORIAL</summary>
        public const int TUTORIAL = 7;
        /// <summary>
        /// Must be declared before ms_enumList, because static initializers run in order and
        /// ms_enumList reads ENUM_MAX from this dictionary.
        /// </summary>
        private static Dictionary<string, int> ms_nameDictionary = new Dictionary<string, int>()
        {
            { "NONE", NONE },
            { "ITEM", ITEM },
            { "MAP", MAP },
            { "UI", UI },
            { "GAMEMODE", GAMEMODE },
            { "MESSAGE", MESSAGE },
            { "SYSTEM", SYSTEM },
            { "TUTORIAL", TUTORIAL },
            { "ENUM_MAX", 8 },
        };

        /// <summary>
        /// Holds every named value, ENUM_MAX included, so GetValues and GetStringValues return nine
        /// entries by default.
        /// </summary>
        private static TEXT_TYPE[] ms_enumList = new TEXT_TYPE[]
        {
            NONE, ITEM, MAP, UI, GAMEMODE, MESSAGE, SYSTEM, TUTORIAL, ENUM_MAX,
        };

        private static string[] ms_nameList = new string[9]
        {
            "NONE", "ITEM", "MAP", "UI", "GAMEMODE", "MESSAGE", "SYSTEM", "TUTORIAL", "ENUM_MAX",
        };

        public int m_value;

        private TEXT_TYPE(int value)
        {
            this.m_value = value;
        }

        public static int ENUM_MAX
        {
            get
            {
                // Looked up on each call, so a replaced name list without "ENUM_MAX" makes this
                // throw KeyNotFoundException.
                return ms_nameDictionary["ENUM_MAX"];
            }
        }

        /// <summary>
        /// The name at index i gets number i; for example {"NONE", null, "UI"} maps "UI" to 2 and
        /// leaves 1 unnamed. Duplicate names throw ArgumentException from Add, and the old tables
        /// then stay in place.
        /// </summary>
        public static void Initialize(string[] nameList)
        {
            var nameDictionary = new Dictionary<string, int>();
            for(int indexCount = 0; indexCount < nameList.Length; ++indexCount)
            {
                if(nameList[indexCount] == null )
                {
                    continue;
                }
                nameDictionary.Add(nameList[indexCount], indexCount);
            }
            ms_nameList = nameList;
            ms_nameDictionary = nameDictionary;
            // The list is built from the new dictionary, so it follows that dictionary's
            // enumeration order.
            ms_enumList = ms_nameDictionary.Select(x => (TEXT_TYPE)x.Value).ToArray();
        }

        /// <summary>
        /// Returns the indexes of non-null name slots, here 0 to 8.
        /// </summary>
        public static int[] GetKeys()
        {
            var ret = new List<int>();
            for(int indexCount = 0; indexCount < ms_nameList.Length; ++indexCount)
            {
                if(ms_nameList[indexCount] == null)
                {
                    continue;
                }
                ret.Add(indexCount);
            }
            return ret.ToArray();
        }

        public static string[] GetStringValues()
        {
            return ms_enumList.Select(x => x.ToString()).ToArray();
        }

        public static TEXT_TYPE[] GetValues()
        {
            return ms_enumList;
        }

        /// <summary>
        /// For example, "MAP" gives 2 and true, while "map" gives NONE and false, because the
        /// lookup is case-sensitive. A null value throws ArgumentNullException.
        /// </summary>
        public static bool TryParse(string value, out TEXT_TYPE result)
        {
            if (!ms_nameDictionary.ContainsKey(value))
            {
                result = NONE;
                return false;
            }
            result = ms_nameDictionary[value];
            return true;
        }

        /// <summary>
        /// Any int converts, so a value such as 42 is allowed and prints as "42".
        /// </summary>
        public static implicit operator TEXT_TYPE(int value)
        {
            return new TEXT_TYPE(value);
        }

        public static implicit operator int(TEXT_TYPE value)
        {
            return value.m_value;
        }

        /// <summary>
        /// Changes only this struct instance, so a copy taken earlier keeps its old number.
        /// </summary>
        public void FastSet(int value)
        {
            m_value = value;
        }

        public static bool operator ==(TEXT_TYPE obj1, TEXT_TYPE obj2)
        {
            return obj1.m_value == obj2.m_value;
        }

        public static bool operator !=(TEXT_TYPE obj1, TEXT_TYPE obj2)
        {
            return obj1.m_value != obj2.m_value;
        }

        public override bool Equals(object obj)
        {
            // A boxed int is a different type, so Equals((object)3) is false even when m_value is
            // 3.
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }
            var objValue = (TEXT_TYPE)obj;
            return this.m_value == objValue.m_value;
        }

        public override int GetHashCode()
        {
            return m_value;
        }

        public override string ToString()
        {
            // For example, 3 prints "UI", while -1 and 9 print as their digits.
            if (m_value < 0 || ms_nameList.Length <= m_value || ms_nameList[m_value] == null)
                return m_value.ToString();
            return ms_nameList[m_value];
        }

        public void WriteXml(XmlWriter writer)
        {
            writer.WriteString(m_value.ToString());
        }

        public void ReadXml(XmlReader reader)
        {
            // "UI" and "3" both read as 3: names are tried first, then the text is parsed as an
            // int, which throws FormatException if it is not numeric.
            var value = reader.ReadString();
            if (ms_nameDictionary.ContainsKey(value))
            {
                this.m_value = ms_nameDictionary[value];
            }
            else
            {
                this.m_value = System.Convert.ToInt32(value);
            }
            // Advances past the end tag left by ReadString.
            reader.Read();
        }

        public XmlSchema GetSchema() { return null; }
    }
}
