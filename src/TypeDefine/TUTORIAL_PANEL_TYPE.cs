/*
 * Represents a tutorial panel kind as a named int whose numbers skip 2 and 3: NONE 0, MAIN 1, SUB
 * 4, CUT 5 and ENUM_MAX 6. The name array keeps null slots at the gaps, so lookups by number stay
 * direct indexes. Shared static tables serve ToString, TryParse, ReadXml and GetKeys, and
 * Initialize swaps all of them at runtime. Int conversions are implicit and unchecked, and
 * equality and hashing compare the number only.
 */
namespace TypeDefine
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml;
    using System.Xml.Serialization;
    using System.Xml.Schema;

    [System.Serializable]
    public struct TUTORIAL_PANEL_TYPE : IXmlSerializable
    {
        /// <summary>NONE</summary>
        public const int NONE = 0;
        /// <summary>MAIN</summary>
        public const int MAIN = 1;
        /// <summary>SUB</summary>
        public const int SUB = 4;
        /// <summary>CUT</summary>
        public const int CUT = 5;
        /// <summary>
        /// Must stay above ms_enumList, whose static initializer reads ENUM_MAX from this
        /// dictionary.
        /// </summary>
        private static Dictionary<string, int> ms_nameDictionary = new Dictionary<string, int>()
        {
            { "NONE", NONE },
            { "MAIN", MAIN },
            { "SUB", 4 },
            { "CUT", 5 },
            { "ENUM_MAX", 6 },
        };

        /// <summary>
        /// Lists only named values, so the gaps at 2 and 3 do not appear in GetValues.
        /// </summary>
        private static TUTORIAL_PANEL_TYPE[] ms_enumList = new TUTORIAL_PANEL_TYPE[]
        {
            NONE, MAIN, SUB, CUT, ENUM_MAX,
        };

        /// <summary>
        /// Seven slots for numbers 0 to 6; the null entries at 2 and 3 mark unnamed numbers.
        /// </summary>
        private static string[] ms_nameList = new string[7]
        {
            "NONE", "MAIN", null, null, "SUB", "CUT", "ENUM_MAX", 
        };

        public int m_value;

        private TUTORIAL_PANEL_TYPE(int value)
        {
            this.m_value = value;
        }

        public static int ENUM_MAX
        {
            get
            {
                // Throws KeyNotFoundException if Initialize was given a list without "ENUM_MAX".
                return ms_nameDictionary["ENUM_MAX"];
            }
        }

        /// <summary>
        /// Null entries keep their index unused, which is how gaps such as 2 and 3 arise; a
        /// duplicate name throws ArgumentException from Add before the tables change.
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
            ms_enumList = ms_nameDictionary.Select(x => (TUTORIAL_PANEL_TYPE)x.Value).ToArray();
        }

        /// <summary>
        /// With the default table this returns [0, 1, 4, 5, 6], skipping the null slots.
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

        public static TUTORIAL_PANEL_TYPE[] GetValues()
        {
            return ms_enumList;
        }

        /// <summary>
        /// "SUB" gives 4 and true; an unknown name gives NONE and false, and a null name throws
        /// ArgumentNullException.
        /// </summary>
        public static bool TryParse(string value, out TUTORIAL_PANEL_TYPE result)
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
        /// Unchecked, so a gap number such as 2 converts and later prints as "2".
        /// </summary>
        public static implicit operator TUTORIAL_PANEL_TYPE(int value)
        {
            return new TUTORIAL_PANEL_TYPE(value);
        }

        public static implicit operator int(TUTORIAL_PANEL_TYPE value)
        {
            return value.m_value;
        }

        public void FastSet(int value)
        {
            m_value = value;
        }

        public static bool operator ==(TUTORIAL_PANEL_TYPE obj1, TUTORIAL_PANEL_TYPE obj2)
        {
            return obj1.m_value == obj2.m_value;
        }

        public static bool operator !=(TUTORIAL_PANEL_TYPE obj1, TUTORIAL_PANEL_TYPE obj2)
        {
            return obj1.m_value != obj2.m_value;
        }

        public override bool Equals(object obj)
        {
            // Only another boxed TUTORIAL_PANEL_TYPE can be equal; a boxed int with the same
            // number is not.
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }
            var objValue = (TUTORIAL_PANEL_TYPE)obj;
            return this.m_value == objValue.m_value;
        }

        public override int GetHashCode()
        {
            return m_value;
        }

        public override string ToString()
        {
            // The null check matters here: value 3 is inside the array but has no name, so it
            // prints "3".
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
            // "CUT" reads as 5 by name, and "3" reads as 3 through Convert.ToInt32, even though 3
            // has no name; non-numeric, unknown text throws FormatException.
            var value = reader.ReadString();
            if (ms_nameDictionary.ContainsKey(value))
            {
                this.m_value = ms_nameDictionary[value];
            }
            else
            {
                this.m_value = System.Convert.ToInt32(value);
            }
            // Moves past the end tag where ReadString stops.
            reader.Read();
        }

        public XmlSchema GetSchema() { return null; }
    }
}
