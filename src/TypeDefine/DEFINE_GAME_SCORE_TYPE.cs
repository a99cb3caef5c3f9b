/*
 * Wraps an int as an enum-like value whose names live in three shared static tables: a
 * name-to-number dictionary, a name array indexed by number, and a value list. Parsing, ToString,
 * GetKeys and XML reading all look up these tables, so Initialize, which swaps all three, changes
 * how every instance prints and parses. Conversions to and from int are implicit and unchecked,
 * and equality and hashing use the number alone. Only NONE is named, with ENUM_MAX one past it.
 */
namespace TypeDefine
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml;
    using System.Xml.Schema;
    using System.Xml.Serialization;

    [System.Serializable]
    public struct DEFINE_GAME_SCORE_TYPE : IXmlSerializable
    {
        /// <summary>NONE</summary>
        public const int NONE = 0;
        /// <summary>
        /// Static initializers run in textual order, so this dictionary must stay above
        /// ms_enumList, whose initializer reads ENUM_MAX from it.
        /// </summary>
        private static Dictionary<string, int> ms_nameDictionary = new Dictionary<string, int>()
        {
            { "NONE", NONE },
            { "ENUM_MAX", 1 },
        };

        private static DEFINE_GAME_SCORE_TYPE[] ms_enumList = new DEFINE_GAME_SCORE_TYPE[]
        {
            NONE, ENUM_MAX,
        };

        /// <summary>
        /// Indexed by number; ToString and GetKeys treat a null slot as an unnamed value.
        /// </summary>
        private static string[] ms_nameList = new string[2]
        {
            "NONE", "ENUM_MAX",
        };

        public int m_value;

        private DEFINE_GAME_SCORE_TYPE(int value)
        {
            this.m_value = value;
        }

        /// <summary>
        /// Read from the dictionary on each access, so after Initialize it follows the new list,
        /// and it throws KeyNotFoundException if that list has no "ENUM_MAX" entry.
        /// </summary>
        public static int ENUM_MAX
        {
            get
            {
                return ms_nameDictionary["ENUM_MAX"];
            }
        }

        /// <summary>
        /// Each name's number is its index in nameList, and null entries leave gaps; a repeated
        /// name makes Dictionary.Add throw ArgumentException before any table is replaced.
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
            ms_enumList = ms_nameDictionary.Select(x => (DEFINE_GAME_SCORE_TYPE)x.Value).ToArray();
        }

        /// <summary>
        /// Collects the index of every non-null name slot; with the default table that is 0 and 1.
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

        public static DEFINE_GAME_SCORE_TYPE[] GetValues()
        {
            // Returns the stored array itself, so a caller that changes an element changes what
            // later callers see.
            return ms_enumList;
        }

        /// <summary>
        /// A null value makes ContainsKey throw ArgumentNullException; an unknown name gives NONE
        /// and false.
        /// </summary>
        public static bool TryParse(string value, out DEFINE_GAME_SCORE_TYPE result)
        {
            if (!ms_nameDictionary.ContainsKey(value))
            {
                result = NONE;
                return false;
            }
            result = ms_nameDictionary[value];
            return true;
        }

        public static implicit operator DEFINE_GAME_SCORE_TYPE(int value)
        {
            return new DEFINE_GAME_SCORE_TYPE(value);
        }

        public static implicit operator int(DEFINE_GAME_SCORE_TYPE value)
        {
            return value.m_value;
        }

        public void FastSet(int value)
        {
            m_value = value;
        }

        public static bool operator ==(DEFINE_GAME_SCORE_TYPE obj1, DEFINE_GAME_SCORE_TYPE obj2)
        {
            return obj1.m_value == obj2.m_value;
        }

        public static bool operator !=(DEFINE_GAME_SCORE_TYPE obj1, DEFINE_GAME_SCORE_TYPE obj2)
        {
            return obj1.m_value != obj2.m_value;
        }

        public override bool Equals(object obj)
        {
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }
            var objValue = (DEFINE_GAME_SCORE_TYPE)obj;
            return this.m_value == objValue.m_value;
        }

        public override int GetHashCode()
        {
            return m_value;
        }

        /// <summary>
        /// Values with no name, negative, out of range or at a null slot, print as their number.
        /// </summary>
        public override string ToString()
        {
            if (m_value < 0 || ms_nameList.Length <= m_value || ms_nameList[m_value] == null)
                return m_value.ToString();
            return ms_nameList[m_value];
        }

        public void WriteXml(XmlWriter writer)
        {
            // Writes the number, not the name, even when a name exists.
            writer.WriteString(m_value.ToString());
        }

        public void ReadXml(XmlReader reader)
        {
            // Accepts either a name such as "NONE" or digits such as "1"; text that is neither
            // makes Convert.ToInt32 throw FormatException.
            var value = reader.ReadString();
            if (ms_nameDictionary.ContainsKey(value))
            {
                this.m_value = ms_nameDictionary[value];
            }
            else
            {
                this.m_value = System.Convert.ToInt32(value);
            }
            // Steps past the end tag that ReadString stops on, so the caller's reader continues at
            // the next node.
            reader.Read();
        }

        public XmlSchema GetSchema() { return null; }
    }
}
