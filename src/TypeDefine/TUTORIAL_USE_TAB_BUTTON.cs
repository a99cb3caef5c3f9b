/*
 * Holds a tutorial tab-button setting as a named int: NONE 0, ON 1, OFF 2, and ENUM_MAX 3. Every
 * name lookup goes through three shared static tables. ToString and GetKeys use the name array,
 * while TryParse and ReadXml use the dictionary, and Initialize swaps the tables as a set. Ints
 * convert implicitly both ways with no range check, and two values are equal whenever their
 * numbers match.
 */
namespace TypeDefine
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml;
    using System.Xml.Serialization;
    using System.Xml.Schema;

    [System.Serializable]
    public struct TUTORIAL_USE_TAB_BUTTON : IXmlSerializable
    {
        /// <summary>NONE</summary>
        public const int NONE = 0;
        /// <summary>ON</summary>
        public const int ON = 1;
        /// <summary>OFF</summary>
        public const int OFF = 2;
        /// <summary>
        /// ms_enumList's initializer reads ENUM_MAX from this dictionary, so it has to be
        /// initialized earlier, which textual order guarantees.
        /// </summary>
        private static Dictionary<string, int> ms_nameDictionary = new Dictionary<string, int>()
        {
            { "NONE", NONE },
            { "ON", ON },
            { "OFF", OFF },
            { "ENUM_MAX", 3 },
        };

        private static TUTORIAL_USE_TAB_BUTTON[] ms_enumList = new TUTORIAL_USE_TAB_BUTTON[]
        {
            NONE, ON, OFF, ENUM_MAX,
        };

        /// <summary>
        /// The array index is the number; ToString reads the name at m_value directly.
        /// </summary>
        private static string[] ms_nameList = new string[4]
        {
            "NONE", "ON", "OFF", "ENUM_MAX",
        };

        public int m_value;

        private TUTORIAL_USE_TAB_BUTTON(int value)
        {
            this.m_value = value;
        }

        public static int ENUM_MAX
        {
            get
            {
                // Reads the current dictionary, so it throws KeyNotFoundException once Initialize
                // installs a list lacking "ENUM_MAX".
                return ms_nameDictionary["ENUM_MAX"];
            }
        }

        /// <summary>
        /// Builds the new dictionary completely before assigning anything, so a duplicate name,
        /// which makes Add throw ArgumentException, leaves the previous tables in use.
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
            // Ordered as the new dictionary enumerates its entries.
            ms_enumList = ms_nameDictionary.Select(x => (TUTORIAL_USE_TAB_BUTTON)x.Value).ToArray();
        }

        /// <summary>
        /// Default result is [0, 1, 2, 3]; nulls in a replaced list drop those indexes.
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

        public static TUTORIAL_USE_TAB_BUTTON[] GetValues()
        {
            return ms_enumList;
        }

        /// <summary>
        /// "OFF" gives 2 and true, "Off" gives NONE and false, and a null string throws
        /// ArgumentNullException.
        /// </summary>
        public static bool TryParse(string value, out TUTORIAL_USE_TAB_BUTTON result)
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
        /// Accepts any int, so for example 7 converts and then prints as "7".
        /// </summary>
        public static implicit operator TUTORIAL_USE_TAB_BUTTON(int value)
        {
            return new TUTORIAL_USE_TAB_BUTTON(value);
        }

        public static implicit operator int(TUTORIAL_USE_TAB_BUTTON value)
        {
            return value.m_value;
        }

        public void FastSet(int value)
        {
            m_value = value;
        }

        public static bool operator ==(TUTORIAL_USE_TAB_BUTTON obj1, TUTORIAL_USE_TAB_BUTTON obj2)
        {
            return obj1.m_value == obj2.m_value;
        }

        public static bool operator !=(TUTORIAL_USE_TAB_BUTTON obj1, TUTORIAL_USE_TAB_BUTTON obj2)
        {
            return obj1.m_value != obj2.m_value;
        }

        public override bool Equals(object obj)
        {
            // Equal only to a boxed TUTORIAL_USE_TAB_BUTTON with the same number; a boxed int 1 is
            // not equal to ON.
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }
            var objValue = (TUTORIAL_USE_TAB_BUTTON)obj;
            return this.m_value == objValue.m_value;
        }

        public override int GetHashCode()
        {
            return m_value;
        }

        /// <summary>
        /// Unnamed, negative or out-of-range values print as numbers.
        /// </summary>
        public override string ToString()
        {
            if (m_value < 0 || ms_nameList.Length <= m_value || ms_nameList[m_value] == null)
                return m_value.ToString();
            return ms_nameList[m_value];
        }

        public void WriteXml(XmlWriter writer)
        {
            // Always the numeric form, for example "2" for OFF.
            writer.WriteString(m_value.ToString());
        }

        public void ReadXml(XmlReader reader)
        {
            // "ON" reads as 1 by name and "1" as 1 by parsing; text that is neither a name nor an
            // int throws FormatException.
            var value = reader.ReadString();
            if (ms_nameDictionary.ContainsKey(value))
            {
                this.m_value = ms_nameDictionary[value];
            }
            else
            {
                this.m_value = System.Convert.ToInt32(value);
            }
            // Moves the reader past the end tag after ReadString.
            reader.Read();
        }

        public XmlSchema GetSchema() { return null; }
    }
}
