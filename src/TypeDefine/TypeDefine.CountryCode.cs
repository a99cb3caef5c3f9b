/*
 * Defines enum-like value types, each wrapping a single int that converts implicitly to and from
 * int, plus a *_DATA class per enum that allocates one decimal slot per value up to ENUM_MAX. Each
 * struct keeps three static tables that must agree: a name-to-value dictionary, a value list, and
 * a name list indexed by value. Initialize replaces all three from a name array whose positions
 * become the values; ENUM_MAX, ToString, TryParse and XML reading then use the new names. XML
 * output is always the number, while XML input accepts a name or a number. The *_DATA constructors
 * read ENUM_MAX when they run, so objects built before and after Initialize can hold arrays of
 * different lengths.
 */
using TypeDefine;
using System;
using System.Linq;
using System.Xml;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace TypeDefine
{
    // --- TypeDefine.COUNTRYCODE_REGIONAL_CODE ---

    /// <summary>
    /// <para>COUNTRYCODE_REGIONAL_CODE enum data template</para>
    /// </summary>
    public class COUNTRYCODE_REGIONAL_CODE_DATA : BASE_VARIABLE
    {
        /// <summary>
        /// Sizing happens once, at construction. With the built-in table ENUM_MAX is 9, so the
        /// inherited DATA gets nine decimal slots, 0 (NONE) through 8 (ETC), one per value. A later
        /// Initialize does not resize arrays that already exist.
        /// </summary>
        public COUNTRYCODE_REGIONAL_CODE_DATA()
        {
            DATA = new decimal[COUNTRYCODE_REGIONAL_CODE.ENUM_MAX];
        }
    }

    /// <summary>
    /// <para>COUNTRYCODE_REGIONAL_CODE enum type</para>
    /// <para>Example: COUNTRYCODE_REGIONAL_CODE enumVariable = COUNTRYCODE_REGIONAL_CODE.NONE;</para>
    /// </summary>
    [System.Serializable]
    public struct COUNTRYCODE_REGIONAL_CODE : IXmlSerializable
    {
        /// <summary>
        /// These are plain int constants rather than struct instances, so each can be used wherever
        /// an int is needed. Assigning one to a COUNTRYCODE_REGIONAL_CODE goes through the implicit
        /// int conversion below.
        /// </summary>
        public const int NONE = 0;
        public const int ASIA = 1;
        public const int MIDEAST = 2;
        public const int EURO = 3;
        public const int NORTH_AMERICA = 4;
        public const int LATIN_AMERICAN = 5;
        public const int AFRICA = 6;
        public const int OCEANIA = 7;
        public const int ETC = 8;

        /// <summary>
        /// This must be declared first because static initializers run in textual order. The
        /// ms_enumList initializer below reads ENUM_MAX, which looks up this dictionary, and would
        /// hit a null field if this one came later. The ENUM_MAX entry is a count (9), one past
        /// ETC, not a real member.
        /// </summary>
        private static Dictionary<string, int> ms_nameDictionary = new Dictionary<string, int>
        {
            { "NONE", 0 },
            { "ASIA", 1 },
            { "MIDEAST", 2 },
            { "EURO", 3 },
            { "NORTH_AMERICA", 4 },
            { "LATIN_AMERICAN", 5 },
            { "AFRICA", 6 },
            { "OCEANIA", 7 },
            { "ETC", 8 },
            { "ENUM_MAX", 9 },
        };
        /// <summary>
        /// Holds every member plus the ENUM_MAX count itself, each converted implicitly from int.
        /// GetValues hands out this array and GetStringValues names each element, so both results
        /// include ENUM_MAX.
        /// </summary>
        private static COUNTRYCODE_REGIONAL_CODE[] ms_enumList = new COUNTRYCODE_REGIONAL_CODE[]
        {
            NONE,
            ASIA,
            MIDEAST,
            EURO,
            NORTH_AMERICA,
            LATIN_AMERICAN,
            AFRICA,
            OCEANIA,
            ETC,
            ENUM_MAX,
        };
        /// <summary>
        /// Indexed by value, so ms_nameList[3] is EURO. ToString and GetKeys rely on position
        /// equalling value, so the entries must stay in the same order as the constants.
        /// </summary>
        private static string[] ms_nameList = new string[]
        {
            "NONE",
            "ASIA",
            "MIDEAST",
            "EURO",
            "NORTH_AMERICA",
            "LATIN_AMERICAN",
            "AFRICA",
            "OCEANIA",
            "ETC",
            "ENUM_MAX",
        };

        /// <summary>
        /// The only instance state. It is public and never checked against the tables, so any int
        /// can be stored, including negatives or numbers past ENUM_MAX; such values print as plain
        /// numbers.
        /// </summary>
        public int m_value;
        /// <summary>
        /// Instances come only from the implicit int conversion or from default, which holds 0, the
        /// same as NONE.
        /// </summary>
        private COUNTRYCODE_REGIONAL_CODE(int value) { m_value = value; }

        /// <summary>
        /// Looked up on every read rather than cached, so after Initialize it reports the new
        /// position of ENUM_MAX. A name list without an ENUM_MAX entry makes this getter throw
        /// KeyNotFoundException, and that also breaks the *_DATA constructor.
        /// </summary>
        public static int ENUM_MAX { get { return ms_nameDictionary["ENUM_MAX"]; } }

        /// <summary>
        /// Each non-null entry's position becomes its value, so null entries leave gaps. For {
        /// "NONE", null, "ASIA", "ENUM_MAX" }, ASIA becomes 2 and ENUM_MAX 3, while value 1 has no
        /// name. A null array throws at nameList.Length before anything changes.
        /// </summary>
        public static void Initialize(string[] nameList)
        {
            var nameDictionary = new Dictionary<string, int>();

            for (int i = 0; i < nameList.Length; i++)
            {
                if (nameList[i] == null)
                    continue;

                // A repeated name makes Dictionary.Add throw here, before any static field is
                // replaced, so a failed call leaves the old tables in place.
                nameDictionary.Add(nameList[i], i);
            }

            // The caller's array itself becomes the name table, not a copy, so later writes into
            // it show up in ToString and GetKeys.
            ms_nameList = nameList;
            ms_nameDictionary = nameDictionary;

            // Rebuilt from the dictionary, so the value list holds only named values and skips the
            // gaps left by null entries.
            ms_enumList = ms_nameDictionary.Select(x => (COUNTRYCODE_REGIONAL_CODE)x.Value).ToArray();
        }

        /// <summary>
        /// Scans ms_nameList rather than the dictionary and returns the position of each non-null
        /// name. With the built-in tables this is 0 through 9, ENUM_MAX included.
        /// </summary>
        public static int[] GetKeys()
        {
            var keys = new List<int>();

            for (int i = 0; i < ms_nameList.Length; i++)
            {
                if (ms_nameList[i] == null)
                    continue;

                keys.Add(i);
            }

            return keys.ToArray();
        }

        /// <summary>
        /// Converts through ToString, so each value maps back to its current name. A value with no
        /// name would come out as digits.
        /// </summary>
        public static string[] GetStringValues()
        {
            return ms_enumList.Select(x => x.ToString()).ToArray();
        }

        /// <summary>
        /// Returns the shared static array itself. A caller that writes into it changes what every
        /// later GetValues and GetStringValues call sees.
        /// </summary>
        public static COUNTRYCODE_REGIONAL_CODE[] GetValues()
        {
            return ms_enumList;
        }

        /// <summary>
        /// Matches whole names exactly and case-sensitively through the dictionary's default
        /// comparer, so "EURO" yields 3 and "euro" fails. On failure the result is NONE, so only
        /// the return value tells a miss from a real NONE. ENUM_MAX parses as a valid name, and a
        /// null string makes ContainsKey throw.
        /// </summary>
        public static bool TryParse(string value, out COUNTRYCODE_REGIONAL_CODE result)
        {
            if (ms_nameDictionary.ContainsKey(value) == false)
            {
                result = NONE;
                return false;
            }
            else
            {
                result = (COUNTRYCODE_REGIONAL_CODE)ms_nameDictionary[value];
                return true;
            }
        }

        /// <summary>
        /// There is no range check: any int becomes an instance, so 42 converts without error and
        /// later prints as "42".
        /// </summary>
        public static implicit operator COUNTRYCODE_REGIONAL_CODE(int value)
        {
            return new COUNTRYCODE_REGIONAL_CODE(value);
        }

        /// <summary>
        /// Lets an instance index an array sized by ENUM_MAX, or take part in int arithmetic,
        /// without an explicit cast.
        /// </summary>
        public static implicit operator int(COUNTRYCODE_REGIONAL_CODE value)
        {
            return value.m_value;
        }

        /// <summary>
        /// Overwrites the value in place. Because this is a struct, calling it on a copy, such as a
        /// value returned from a property or an indexer, leaves the stored original unchanged.
        /// </summary>
        public void FastSet(int value)
        {
            m_value = value;
        }

        /// <summary>
        /// Compares only the wrapped ints, so two instances holding 4 are equal whichever way they
        /// were created.
        /// </summary>
        public static bool operator ==(COUNTRYCODE_REGIONAL_CODE obj1, COUNTRYCODE_REGIONAL_CODE obj2)
        {
            return obj1.m_value == obj2.m_value;
        }

        public static bool operator !=(COUNTRYCODE_REGIONAL_CODE obj1, COUNTRYCODE_REGIONAL_CODE obj2)
        {
            return !(obj1.m_value == obj2.m_value);
        }

        /// <summary>
        /// Requires the exact same runtime type, so a boxed int holding the same number is not
        /// equal. GetHashCode below uses the same int, keeping hash lookups consistent with this.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || GetType() != obj.GetType())
                return false;

            COUNTRYCODE_REGIONAL_CODE p = (COUNTRYCODE_REGIONAL_CODE)obj;
            return m_value == p.m_value;
        }

        /// <summary>
        /// Returning the value keeps equal instances on equal hashes and gives distinct members
        /// distinct hashes.
        /// </summary>
        public override int GetHashCode()
        {
            return m_value;
        }

        /// <summary>
        /// Falls back to digits when the value is negative, past the end of the name table, or on a
        /// null gap. With the built-in table, 3 gives "EURO", 9 gives "ENUM_MAX" and 12 gives "12".
        /// </summary>
        public override string ToString()
        {
            if (m_value < 0 || ms_nameList.Length <= m_value || ms_nameList[m_value] == null)
            {
                return m_value.ToString();
            }
            return ms_nameList[m_value];
        }

        /// <summary>
        /// Writes the number, never the name, so ASIA is stored as 1. A saved value reads back by
        /// position even if Initialize later changes the names.
        /// </summary>
        public void WriteXml(XmlWriter writer)
        {
            writer.WriteString(m_value.ToString());
        }

        /// <summary>
        /// Tries the text as a name first and then as a decimal number, so both "ASIA" and "1" read
        /// as 1. Text that is neither makes Convert.ToInt32 throw FormatException, and a number
        /// beyond int range throws OverflowException. Numbers are stored without any range check.
        /// </summary>
        public void ReadXml(XmlReader reader)
        {
            var value = reader.ReadString();
            if (ms_nameDictionary.ContainsKey(value))
            {
                m_value = ms_nameDictionary[value];
            }
            else
            {
                m_value = Convert.ToInt32(value);
            }
            // ReadString leaves the reader on the element's end tag. This Read consumes that tag
            // so the calling serializer continues at the next node.
            reader.Read();
        }

        /// <summary>
        /// No schema is supplied; null is what IXmlSerializable expects when a type provides none.
        /// </summary>
        public XmlSchema GetSchema()
        {
            return null;
        }
    }

    // --- TypeDefine.QUEST_ID ---

    /// <summary>
    /// <para>QUEST_ID enum data template</para>
    /// </summary>
    public class QUEST_ID_DATA : BASE_VARIABLE
    {
        /// <summary>
        /// With the built-in names ENUM_MAX is 3, so DATA holds three slots: NONE at 0, NORMAL_1 at
        /// 1 and CLAN_1 at 2.
        /// </summary>
        public QUEST_ID_DATA()
        {
            DATA = new decimal[QUEST_ID.ENUM_MAX];
        }
    }

    /// <summary>
    /// <para>QUEST_ID enum type</para>
    /// <para>Example: QUEST_ID enumVariable = QUEST_ID.NONE;</para>
    /// </summary>
    [System.Serializable]
    public struct QUEST_ID : IXmlSerializable
    {
        /// <summary>
        /// Values are positions in the name tables below. A new member needs matching entries in
        /// all three tables, with ENUM_MAX raised by one.
        /// </summary>
        public const int NONE = 0;
        public const int NORMAL_1 = 1;
        public const int CLAN_1 = 2;

        /// <summary>
        /// Must stay above ms_enumList, whose initializer reads ENUM_MAX from this dictionary
        /// during static initialization.
        /// </summary>
        private static Dictionary<string, int> ms_nameDictionary = new Dictionary<string, int>
        {
            { "NONE", 0 },
            { "NORMAL_1", 1 },
            { "CLAN_1", 2 },
            { "ENUM_MAX", 3 },
        };
        private static QUEST_ID[] ms_enumList = new QUEST_ID[]
        {
            NONE,
            NORMAL_1,
            CLAN_1,
            ENUM_MAX,
        };
        private static string[] ms_nameList = new string[]
        {
            "NONE",
            "NORMAL_1",
            "CLAN_1",
            "ENUM_MAX",
        };

        public int m_value;
        private QUEST_ID(int value) { m_value = value; }

        /// <summary>
        /// Reads 3 from the built-in dictionary. After Initialize it is the position of ENUM_MAX in
        /// the supplied names.
        /// </summary>
        public static int ENUM_MAX { get { return ms_nameDictionary["ENUM_MAX"]; } }

        /// <summary>
        /// Performs the same rebuild as the region type: each name's index becomes its value, null
        /// entries are skipped, and a duplicate name throws before the tables change.
        /// </summary>
        public static void Initialize(string[] nameList)
        {
            var nameDictionary = new Dictionary<string, int>();

            for (int i = 0; i < nameList.Length; i++)
            {
                if (nameList[i] == null)
                    continue;

                nameDictionary.Add(nameList[i], i);
            }

            ms_nameList = nameList;
            ms_nameDictionary = nameDictionary;

            ms_enumList = ms_nameDictionary.Select(x => (QUEST_ID)x.Value).ToArray();
        }

        public static int[] GetKeys()
        {
            var keys = new List<int>();

            for (int i = 0; i < ms_nameList.Length; i++)
            {
                if (ms_nameList[i] == null)
                    continue;

                keys.Add(i);
            }

            return keys.ToArray();
        }

        public static string[] GetStringValues()
        {
            return ms_enumList.Select(x => x.ToString()).ToArray();
        }

        public static QUEST_ID[] GetValues()
        {
            return ms_enumList;
        }

        /// <summary>
        /// Returns true with 1 for "NORMAL_1". "NORMAL" returns false, since that name belongs to
        /// QUEST_TYPE, not here.
        /// </summary>
        public static bool TryParse(string value, out QUEST_ID result)
        {
            if (ms_nameDictionary.ContainsKey(value) == false)
            {
                result = NONE;
                return false;
            }
            else
            {
                result = (QUEST_ID)ms_nameDictionary[value];
                return true;
            }
        }

        public static implicit operator QUEST_ID(int value)
        {
            return new QUEST_ID(value);
        }

        public static implicit operator int(QUEST_ID value)
        {
            return value.m_value;
        }

        public void FastSet(int value)
        {
            m_value = value;
        }

        public static bool operator ==(QUEST_ID obj1, QUEST_ID obj2)
        {
            return obj1.m_value == obj2.m_value;
        }

        public static bool operator !=(QUEST_ID obj1, QUEST_ID obj2)
        {
            return !(obj1.m_value == obj2.m_value);
        }

        public override bool Equals(object obj)
        {
            if (obj == null || GetType() != obj.GetType())
                return false;

            QUEST_ID p = (QUEST_ID)obj;
            return m_value == p.m_value;
        }

        public override int GetHashCode()
        {
            return m_value;
        }

        /// <summary>
        /// For example, 2 prints "CLAN_1", while 5 is past the four-entry table and prints "5".
        /// </summary>
        public override string ToString()
        {
            if (m_value < 0 || ms_nameList.Length <= m_value || ms_nameList[m_value] == null)
            {
                return m_value.ToString();
            }
            return ms_nameList[m_value];
        }

        public void WriteXml(XmlWriter writer)
        {
            writer.WriteString(m_value.ToString());
        }

        /// <summary>
        /// Accepts "CLAN_1" or "2" alike, and both give 2. Unknown non-numeric text throws instead
        /// of falling back to NONE.
        /// </summary>
        public void ReadXml(XmlReader reader)
        {
            var value = reader.ReadString();
            if (ms_nameDictionary.ContainsKey(value))
            {
                m_value = ms_nameDictionary[value];
            }
            else
            {
                m_value = Convert.ToInt32(value);
            }
            reader.Read();
        }

        public XmlSchema GetSchema()
        {
            return null;
        }
    }

    // --- TypeDefine.QUEST_TYPE ---

    /// <summary>
    /// <para>QUEST_TYPE enum data template</para>
    /// </summary>
    public class QUEST_TYPE_DATA : BASE_VARIABLE
    {
        /// <summary>
        /// With the built-in names this gives three decimal slots, indexed NONE, NORMAL, CLAN.
        /// </summary>
        public QUEST_TYPE_DATA()
        {
            DATA = new decimal[QUEST_TYPE.ENUM_MAX];
        }
    }

    /// <summary>
    /// <para>QUEST_TYPE enum type</para>
    /// <para>Example: QUEST_TYPE enumVariable = QUEST_TYPE.NONE;</para>
    /// </summary>
    [System.Serializable]
    public struct QUEST_TYPE : IXmlSerializable
    {
        /// <summary>
        /// The numbers 1 and 2 match QUEST_ID's NORMAL_1 and CLAN_1, but the types stay distinct.
        /// Equals between a boxed QUEST_ID and a QUEST_TYPE returns false even for the same number.
        /// </summary>
        public const int NONE = 0;
        public const int NORMAL = 1;
        public const int CLAN = 2;

        private static Dictionary<string, int> ms_nameDictionary = new Dictionary<string, int>
        {
            { "NONE", 0 },
            { "NORMAL", 1 },
            { "CLAN", 2 },
            { "ENUM_MAX", 3 },
        };
        private static QUEST_TYPE[] ms_enumList = new QUEST_TYPE[]
        {
            NONE,
            NORMAL,
            CLAN,
            ENUM_MAX,
        };
        private static string[] ms_nameList = new string[]
        {
            "NONE",
            "NORMAL",
            "CLAN",
            "ENUM_MAX",
        };

        public int m_value;
        private QUEST_TYPE(int value) { m_value = value; }

        /// <summary>
        /// Gives 3 until Initialize supplies a list where ENUM_MAX sits elsewhere.
        /// </summary>
        public static int ENUM_MAX { get { return ms_nameDictionary["ENUM_MAX"]; } }

        public static void Initialize(string[] nameList)
        {
            var nameDictionary = new Dictionary<string, int>();

            for (int i = 0; i < nameList.Length; i++)
            {
                if (nameList[i] == null)
                    continue;

                nameDictionary.Add(nameList[i], i);
            }

            ms_nameList = nameList;
            ms_nameDictionary = nameDictionary;

            ms_enumList = ms_nameDictionary.Select(x => (QUEST_TYPE)x.Value).ToArray();
        }

        public static int[] GetKeys()
        {
            var keys = new List<int>();

            for (int i = 0; i < ms_nameList.Length; i++)
            {
                if (ms_nameList[i] == null)
                    continue;

                keys.Add(i);
            }

            return keys.ToArray();
        }

        public static string[] GetStringValues()
        {
            return ms_enumList.Select(x => x.ToString()).ToArray();
        }

        public static QUEST_TYPE[] GetValues()
        {
            return ms_enumList;
        }

        /// <summary>
        /// TryParse("CLAN") gives 2. TryParse("ENUM_MAX") also succeeds, with 3, because the count
        /// is stored as a name.
        /// </summary>
        public static bool TryParse(string value, out QUEST_TYPE result)
        {
            if (ms_nameDictionary.ContainsKey(value) == false)
            {
                result = NONE;
                return false;
            }
            else
            {
                result = (QUEST_TYPE)ms_nameDictionary[value];
                return true;
            }
        }

        public static implicit operator QUEST_TYPE(int value)
        {
            return new QUEST_TYPE(value);
        }

        public static implicit operator int(QUEST_TYPE value)
        {
            return value.m_value;
        }

        public void FastSet(int value)
        {
            m_value = value;
        }

        public static bool operator ==(QUEST_TYPE obj1, QUEST_TYPE obj2)
        {
            return obj1.m_value == obj2.m_value;
        }

        public static bool operator !=(QUEST_TYPE obj1, QUEST_TYPE obj2)
        {
            return !(obj1.m_value == obj2.m_value);
        }

        public override bool Equals(object obj)
        {
            if (obj == null || GetType() != obj.GetType())
                return false;

            QUEST_TYPE p = (QUEST_TYPE)obj;
            return m_value == p.m_value;
        }

        public override int GetHashCode()
        {
            return m_value;
        }

        /// <summary>
        /// A value of 3 prints "ENUM_MAX" because the count has its own entry in the name list.
        /// </summary>
        public override string ToString()
        {
            if (m_value < 0 || ms_nameList.Length <= m_value || ms_nameList[m_value] == null)
            {
                return m_value.ToString();
            }
            return ms_nameList[m_value];
        }

        public void WriteXml(XmlWriter writer)
        {
            writer.WriteString(m_value.ToString());
        }

        public void ReadXml(XmlReader reader)
        {
            var value = reader.ReadString();
            if (ms_nameDictionary.ContainsKey(value))
            {
                m_value = ms_nameDictionary[value];
            }
            else
            {
                // Numeric text such as "-1" is accepted and stored as -1, which ToString later
                // prints as "-1".
                m_value = Convert.ToInt32(value);
            }
            reader.Read();
        }

        public XmlSchema GetSchema()
        {
            return null;
        }
    }

    // --- TypeDefine.QUEST_SUB_TYPE ---

    /// <summary>
    /// <para>QUEST_SUB_TYPE enum data template</para>
    /// </summary>
    public class QUEST_SUB_TYPE_DATA : BASE_VARIABLE
    {
        /// <summary>
        /// Slots follow value order, so DAILY's entry is DATA[1] and NORMAL's is DATA[2].
        /// </summary>
        public QUEST_SUB_TYPE_DATA()
        {
            DATA = new decimal[QUEST_SUB_TYPE.ENUM_MAX];
        }
    }

    /// <summary>
    /// <para>QUEST_SUB_TYPE enum type</para>
    /// <para>Example: QUEST_SUB_TYPE enumVariable = QUEST_SUB_TYPE.NONE;</para>
    /// </summary>
    [System.Serializable]
    public struct QUEST_SUB_TYPE : IXmlSerializable
    {
        public const int NONE = 0;
        public const int DAILY = 1;
        /// <summary>
        /// NORMAL is 2 here but 1 in QUEST_TYPE, so the same name yields a different number
        /// depending on which type parses it.
        /// </summary>
        public const int NORMAL = 2;

        private static Dictionary<string, int> ms_nameDictionary = new Dictionary<string, int>
        {
            { "NONE", 0 },
            { "DAILY", 1 },
            { "NORMAL", 2 },
            { "ENUM_MAX", 3 },
        };
        private static QUEST_SUB_TYPE[] ms_enumList = new QUEST_SUB_TYPE[]
        {
            NONE,
            DAILY,
            NORMAL,
            ENUM_MAX,
        };
        private static string[] ms_nameList = new string[]
        {
            "NONE",
            "DAILY",
            "NORMAL",
            "ENUM_MAX",
        };

        public int m_value;
        private QUEST_SUB_TYPE(int value) { m_value = value; }

        public static int ENUM_MAX { get { return ms_nameDictionary["ENUM_MAX"]; } }

        /// <summary>
        /// ms_enumList is replaced by a new array, so an array obtained from GetValues before this
        /// call keeps the old values.
        /// </summary>
        public static void Initialize(string[] nameList)
        {
            var nameDictionary = new Dictionary<string, int>();

            for (int i = 0; i < nameList.Length; i++)
            {
                if (nameList[i] == null)
                    continue;

                nameDictionary.Add(nameList[i], i);
            }

            ms_nameList = nameList;
            ms_nameDictionary = nameDictionary;

            ms_enumList = ms_nameDictionary.Select(x => (QUEST_SUB_TYPE)x.Value).ToArray();
        }

        /// <summary>
        /// For the built-in names this returns { 0, 1, 2, 3 }.
        /// </summary>
        public static int[] GetKeys()
        {
            var keys = new List<int>();

            for (int i = 0; i < ms_nameList.Length; i++)
            {
                if (ms_nameList[i] == null)
                    continue;

                keys.Add(i);
            }

            return keys.ToArray();
        }

        public static string[] GetStringValues()
        {
            return ms_enumList.Select(x => x.ToString()).ToArray();
        }

        public static QUEST_SUB_TYPE[] GetValues()
        {
            return ms_enumList;
        }

        public static bool TryParse(string value, out QUEST_SUB_TYPE result)
        {
            if (ms_nameDictionary.ContainsKey(value) == false)
            {
                result = NONE;
                return false;
            }
            else
            {
                result = (QUEST_SUB_TYPE)ms_nameDictionary[value];
                return true;
            }
        }

        public static implicit operator QUEST_SUB_TYPE(int value)
        {
            return new QUEST_SUB_TYPE(value);
        }

        public static implicit operator int(QUEST_SUB_TYPE value)
        {
            return value.m_value;
        }

        public void FastSet(int value)
        {
            m_value = value;
        }

        public static bool operator ==(QUEST_SUB_TYPE obj1, QUEST_SUB_TYPE obj2)
        {
            return obj1.m_value == obj2.m_value;
        }

        public static bool operator !=(QUEST_SUB_TYPE obj1, QUEST_SUB_TYPE obj2)
        {
            return !(obj1.m_value == obj2.m_value);
        }

        public override bool Equals(object obj)
        {
            if (obj == null || GetType() != obj.GetType())
                return false;

            QUEST_SUB_TYPE p = (QUEST_SUB_TYPE)obj;
            return m_value == p.m_value;
        }

        public override int GetHashCode()
        {
            return m_value;
        }

        public override string ToString()
        {
            if (m_value < 0 || ms_nameList.Length <= m_value || ms_nameList[m_value] == null)
            {
                return m_value.ToString();
            }
            return ms_nameList[m_value];
        }

        /// <summary>
        /// A DAILY value is written as the text "1".
        /// </summary>
        public void WriteXml(XmlWriter writer)
        {
            writer.WriteString(m_value.ToString());
        }

        public void ReadXml(XmlReader reader)
        {
            var value = reader.ReadString();
            if (ms_nameDictionary.ContainsKey(value))
            {
                m_value = ms_nameDictionary[value];
            }
            else
            {
                m_value = Convert.ToInt32(value);
            }
            reader.Read();
        }

        public XmlSchema GetSchema()
        {
            return null;
        }
    }

    // --- TypeDefine.CONDITIONS_TYPE ---

    /// <summary>
    /// <para>CONDITIONS_TYPE enum data template</para>
    /// </summary>
    public class CONDITIONS_TYPE_DATA : BASE_VARIABLE
    {
        /// <summary>
        /// With the built-in names this gives two slots: NONE and PLAYER_LEVEL.
        /// </summary>
        public CONDITIONS_TYPE_DATA()
        {
            DATA = new decimal[CONDITIONS_TYPE.ENUM_MAX];
        }
    }

    /// <summary>
    /// <para>CONDITIONS_TYPE enum type</para>
    /// <para>Example: CONDITIONS_TYPE enumVariable = CONDITIONS_TYPE.NONE;</para>
    /// </summary>
    [System.Serializable]
    public struct CONDITIONS_TYPE : IXmlSerializable
    {
        public const int NONE = 0;
        /// <summary>
        /// The only real member besides NONE; ENUM_MAX sits at 2.
        /// </summary>
        public const int PLAYER_LEVEL = 1;

        private static Dictionary<string, int> ms_nameDictionary = new Dictionary<string, int>
        {
            { "NONE", 0 },
            { "PLAYER_LEVEL", 1 },
            { "ENUM_MAX", 2 },
        };
        private static CONDITIONS_TYPE[] ms_enumList = new CONDITIONS_TYPE[]
        {
            NONE,
            PLAYER_LEVEL,
            ENUM_MAX,
        };
        private static string[] ms_nameList = new string[]
        {
            "NONE",
            "PLAYER_LEVEL",
            "ENUM_MAX",
        };

        public int m_value;
        private CONDITIONS_TYPE(int value) { m_value = value; }

        public static int ENUM_MAX { get { return ms_nameDictionary["ENUM_MAX"]; } }

        /// <summary>
        /// With { "NONE", "PLAYER_LEVEL", null, "ENUM_MAX" }, ENUM_MAX becomes 3 and value 2 has no
        /// name, so ToString of 2 prints "2" and GetKeys returns { 0, 1, 3 }.
        /// </summary>
        public static void Initialize(string[] nameList)
        {
            var nameDictionary = new Dictionary<string, int>();

            for (int i = 0; i < nameList.Length; i++)
            {
                if (nameList[i] == null)
                    continue;

                nameDictionary.Add(nameList[i], i);
            }

            ms_nameList = nameList;
            ms_nameDictionary = nameDictionary;

            ms_enumList = ms_nameDictionary.Select(x => (CONDITIONS_TYPE)x.Value).ToArray();
        }

        public static int[] GetKeys()
        {
            var keys = new List<int>();

            for (int i = 0; i < ms_nameList.Length; i++)
            {
                if (ms_nameList[i] == null)
                    continue;

                keys.Add(i);
            }

            return keys.ToArray();
        }

        public static string[] GetStringValues()
        {
            return ms_enumList.Select(x => x.ToString()).ToArray();
        }

        public static CONDITIONS_TYPE[] GetValues()
        {
            return ms_enumList;
        }

        /// <summary>
        /// Returns false for any text not in the current dictionary, including numeric text such as
        /// "1". Only ReadXml falls back to parsing numbers.
        /// </summary>
        public static bool TryParse(string value, out CONDITIONS_TYPE result)
        {
            if (ms_nameDictionary.ContainsKey(value) == false)
            {
                result = NONE;
                return false;
            }
            else
            {
                result = (CONDITIONS_TYPE)ms_nameDictionary[value];
                return true;
            }
        }

        public static implicit operator CONDITIONS_TYPE(int value)
        {
            return new CONDITIONS_TYPE(value);
        }

        public static implicit operator int(CONDITIONS_TYPE value)
        {
            return value.m_value;
        }

        public void FastSet(int value)
        {
            m_value = value;
        }

        public static bool operator ==(CONDITIONS_TYPE obj1, CONDITIONS_TYPE obj2)
        {
            return obj1.m_value == obj2.m_value;
        }

        public static bool operator !=(CONDITIONS_TYPE obj1, CONDITIONS_TYPE obj2)
        {
            return !(obj1.m_value == obj2.m_value);
        }

        public override bool Equals(object obj)
        {
            if (obj == null || GetType() != obj.GetType())
                return false;

            CONDITIONS_TYPE p = (CONDITIONS_TYPE)obj;
            return m_value == p.m_value;
        }

        public override int GetHashCode()
        {
            return m_value;
        }

        /// <summary>
        /// Value 1 prints "PLAYER_LEVEL", and 2 prints "ENUM_MAX".
        /// </summary>
        public override string ToString()
        {
            if (m_value < 0 || ms_nameList.Length <= m_value || ms_nameList[m_value] == null)
            {
                return m_value.ToString();
            }
            return ms_nameList[m_value];
        }

        public void WriteXml(XmlWriter writer)
        {
            writer.WriteString(m_value.ToString());
        }

        public void ReadXml(XmlReader reader)
        {
            var value = reader.ReadString();
            if (ms_nameDictionary.ContainsKey(value))
            {
                m_value = ms_nameDictionary[value];
            }
            else
            {
                // Convert.ToInt32 parses with the current culture, so the numeric fallback depends
                // on the reader's locale settings.
                m_value = Convert.ToInt32(value);
            }
            reader.Read();
        }

        public XmlSchema GetSchema()
        {
            return null;
        }
    }

    // --- TypeDefine.OBJECTIVES_TYPE ---

    /// <summary>
    /// <para>OBJECTIVES_TYPE enum data template</para>
    /// </summary>
    public class OBJECTIVES_TYPE_DATA : BASE_VARIABLE
    {
        /// <summary>
        /// Sized from OBJECTIVES_TYPE.ENUM_MAX at construction, like the other data classes, so it
        /// follows whatever names that type holds at that moment.
        /// </summary>
        public OBJECTIVES_TYPE_DATA()
        {
            DATA = new decimal[OBJECTIVES_TYPE.ENUM_MAX];
        }
    }
}
