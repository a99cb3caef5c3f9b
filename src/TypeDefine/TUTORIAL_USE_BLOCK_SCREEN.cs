/*
 * Stores a three-way tutorial setting as a named int: NONE 0, ON 1, OFF 2, with ENUM_MAX 3. NONE
 * is a distinct value from OFF, so code that tests for OFF does not treat an unset 0 as OFF. The
 * names come from shared static tables that ToString, TryParse, ReadXml and GetKeys read, and
 * Initialize replaces them together. Conversions with int are implicit and unchecked, and equality
 * and hashing use the number alone.
 */
namespace TypeDefine
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml;
    using System.Xml.Serialization;
    using System.Xml.Schema;

    [System.Serializable]
    public struct TUTORIAL_USE_BLOCK_SCREEN : IXmlSerializable
    {
        /// <summary>NONE</summary>
        public const int NONE = 0;
        /// <summary>ON</summary>
        public const int ON = 1;
        /// <summary>OFF</summary>
        public const int OFF = 2;
        /// <summary>
        /// Static initializers run top to bottom, and ms_enumList reads ENUM_MAX from here, so this
        /// dictionary must be declared first.
        /// </summary>
        private static Dictionary<string, int> ms_nameDictionary = new Dictionary<string, int>()
        {
            { "NONE", NONE },
            { "ON", ON },
            { "OFF", OFF },
            { "ENUM_MAX", 3 },
        };

        /// <summary>
        /// Includes ENUM_MAX itself, so GetValues yields four entries by default.
        /// </summary>
        private static TUTORIAL_USE_BLOCK_SCREEN[] ms_enumList = new TUTORIAL_USE_BLOCK_SCREEN[]
        {
            NONE, ON, OFF, ENUM_MAX,
        };

        private static string[] ms_nameList = new string[4]
        {
            "NONE", "ON", "OFF", "ENUM_MAX",
        };

        public int m_value;

        private TUTORIAL_USE_BLOCK_SCREEN(int value)
        {
            this.m_value = value;
        }

        public static int ENUM_MAX
        {
            get
            {
                // Fetched on every access, so after Initialize this throws KeyNotFoundException
                // unless the new list contains "ENUM_MAX".
                return ms_nameDictionary["ENUM_MAX"];
            }
        }

        /// <summary>
        /// Numbers come from list positions; for example {"NONE", "OFF", "ON"} would make ON equal
        /// 2. A repeated name throws ArgumentException before any table is replaced.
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
            ms_enumList = ms_nameDictionary.Select(x => (TUTORIAL_USE_BLOCK_SCREEN)x.Value).ToArray();
        }

        /// <summary>
        /// Gives [0, 1, 2, 3] for the default table; null slots are skipped.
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

        /// <summary>
        /// Hands back the stored array, not a copy, so edits to its elements are shared.
        /// </summary>
        public static TUTORIAL_USE_BLOCK_SCREEN[] GetValues()
        {
            return ms_enumList;
        }

        /// <summary>
        /// "ON" gives 1 and true; unknown or differently-cased names give NONE and false, and null
        /// throws ArgumentNullException.
        /// </summary>
        public static bool TryParse(string value, out TUTORIAL_USE_BLOCK_SCREEN result)
        {
            if (!ms_nameDictionary.ContainsKey(value))
            {
                result = NONE;
                return false;
            }
            result = ms_nameDictionary[value];
            return true;
        }

        public static implicit operator TUTORIAL_USE_BLOCK_SCREEN(int value)
        {
            return new TUTORIAL_USE_BLOCK_SCREEN(value);
        }

        public static implicit operator int(TUTORIAL_USE_BLOCK_SCREEN value)
        {
            return value.m_value;
        }

        /// <summary>
        /// Assigns in place; on a copied struct only that copy changes.
        /// </summary>
        public void FastSet(int value)
        {
            m_value = value;
        }

        public static bool operator ==(TUTORIAL_USE_BLOCK_SCREEN obj1, TUTORIAL_USE_BLOCK_SCREEN obj2)
        {
            return obj1.m_value == obj2.m_value;
        }

        public static bool operator !=(TUTORIAL_USE_BLOCK_SCREEN obj1, TUTORIAL_USE_BLOCK_SCREEN obj2)
        {
            return obj1.m_value != obj2.m_value;
        }

        public override bool Equals(object obj)
        {
            // Returns false for a boxed int even if the numbers match, because the types differ.
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }
            var objValue = (TUTORIAL_USE_BLOCK_SCREEN)obj;
            return this.m_value == objValue.m_value;
        }

        public override int GetHashCode()
        {
            return m_value;
        }

        /// <summary>
        /// Negative, out-of-range or null-slot values fall back to the number.
        /// </summary>
        public override string ToString()
        {
            if (m_value < 0 || ms_nameList.Length <= m_value || ms_nameList[m_value] == null)
                return m_value.ToString();
            return ms_nameList[m_value];
        }

        public void WriteXml(XmlWriter writer)
        {
            // Writes digits, so ON is stored as "1".
            writer.WriteString(m_value.ToString());
        }

        public void ReadXml(XmlReader reader)
        {
            // Tries the text as a name first, then as an int, so "OFF" and "2" both give 2; other
            // text makes Convert.ToInt32 throw FormatException.
            var value = reader.ReadString();
            if (ms_nameDictionary.ContainsKey(value))
            {
                this.m_value = ms_nameDictionary[value];
            }
            else
            {
                this.m_value = System.Convert.ToInt32(value);
            }
            // Steps past the end tag that ReadString leaves the reader on.
            reader.Read();
        }

        public XmlSchema GetSchema() { return null; }
    }
}
