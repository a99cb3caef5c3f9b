/*
 * Makes an int-backed struct act as an extensible enum whose 102 named codes, plus an ENUM_MAX
 * marker, are kept in three static tables: a name-to-value dictionary, an index-ordered name list
 * and a value list. Unlike a plain run of values, the numbering has a hole: 2 has no name, so the
 * name list holds null at index 2 and the first numbered CLAN code is 3. ToString, TryParse and
 * the XML methods convert through those tables, and Initialize can replace all three from a name
 * list whose indices become values. ICON_CODE_DATA sizes its decimal DATA array from ENUM_MAX.
 */
namespace TypeDefine
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml;
    using System.Xml.Serialization;

    /// <summary>
    /// Value type wrapping one int; since the names live in the static tables, values without a
    /// name, such as 2, can still be held and compared.
    /// </summary>
    [Serializable]
    public struct ICON_CODE : IXmlSerializable
    {
        /// <summary>
        /// NONE and CLAN_DEFAULT take 0 and 1, then the numbering jumps to 3; no constant uses 2.
        /// </summary>
        public const int NONE = 0;
        public const int CLAN_DEFAULT = 1;
        /// <summary>
        /// From here each CLAN_nn equals nn + 2, so CLAN_01 is 3 and CLAN_50 is 52; this offset
        /// must match the null placed at index 2 of ms_nameList.
        /// </summary>
        public const int CLAN_01 = 3;
        public const int CLAN_02 = 4;
        public const int CLAN_03 = 5;
        public const int CLAN_04 = 6;
        public const int CLAN_05 = 7;
        public const int CLAN_06 = 8;
        public const int CLAN_07 = 9;
        public const int CLAN_08 = 10;
        public const int CLAN_09 = 11;
        public const int CLAN_10 = 12;
        public const int CLAN_11 = 13;
        public const int CLAN_12 = 14;
        public const int CLAN_13 = 15;
        public const int CLAN_14 = 16;
        public const int CLAN_15 = 17;
        public const int CLAN_16 = 18;
        public const int CLAN_17 = 19;
        public const int CLAN_18 = 20;
        public const int CLAN_19 = 21;
        public const int CLAN_20 = 22;
        public const int CLAN_21 = 23;
        public const int CLAN_22 = 24;
        public const int CLAN_23 = 25;
        public const int CLAN_24 = 26;
        public const int CLAN_25 = 27;
        public const int CLAN_26 = 28;
        public const int CLAN_27 = 29;
        public const int CLAN_28 = 30;
        public const int CLAN_29 = 31;
        public const int CLAN_30 = 32;
        public const int CLAN_31 = 33;
        public const int CLAN_32 = 34;
        public const int CLAN_33 = 35;
        public const int CLAN_34 = 36;
        public const int CLAN_35 = 37;
        public const int CLAN_36 = 38;
        public const int CLAN_37 = 39;
        public const int CLAN_38 = 40;
        public const int CLAN_39 = 41;
        public const int CLAN_40 = 42;
        public const int CLAN_41 = 43;
        public const int CLAN_42 = 44;
        public const int CLAN_43 = 45;
        public const int CLAN_44 = 46;
        public const int CLAN_45 = 47;
        public const int CLAN_46 = 48;
        public const int CLAN_47 = 49;
        public const int CLAN_48 = 50;
        public const int CLAN_49 = 51;
        public const int CLAN_50 = 52;
        /// <summary>
        /// PROFILE_nn equals nn + 52, carrying on directly after CLAN_50, so PROFILE_01 is 53 and
        /// PROFILE_50 is 102.
        /// </summary>
        public const int PROFILE_01 = 53;
        public const int PROFILE_02 = 54;
        public const int PROFILE_03 = 55;
        public const int PROFILE_04 = 56;
        public const int PROFILE_05 = 57;
        public const int PROFILE_06 = 58;
        public const int PROFILE_07 = 59;
        public const int PROFILE_08 = 60;
        public const int PROFILE_09 = 61;
        public const int PROFILE_10 = 62;
        public const int PROFILE_11 = 63;
        public const int PROFILE_12 = 64;
        public const int PROFILE_13 = 65;
        public const int PROFILE_14 = 66;
        public const int PROFILE_15 = 67;
        public const int PROFILE_16 = 68;
        public const int PROFILE_17 = 69;
        public const int PROFILE_18 = 70;
        public const int PROFILE_19 = 71;
        public const int PROFILE_20 = 72;
        public const int PROFILE_21 = 73;
        public const int PROFILE_22 = 74;
        public const int PROFILE_23 = 75;
        public const int PROFILE_24 = 76;
        public const int PROFILE_25 = 77;
        public const int PROFILE_26 = 78;
        public const int PROFILE_27 = 79;
        public const int PROFILE_28 = 80;
        public const int PROFILE_29 = 81;
        public const int PROFILE_30 = 82;
        public const int PROFILE_31 = 83;
        public const int PROFILE_32 = 84;
        public const int PROFILE_33 = 85;
        public const int PROFILE_34 = 86;
        public const int PROFILE_35 = 87;
        public const int PROFILE_36 = 88;
        public const int PROFILE_37 = 89;
        public const int PROFILE_38 = 90;
        public const int PROFILE_39 = 91;
        public const int PROFILE_40 = 92;
        public const int PROFILE_41 = 93;
        public const int PROFILE_42 = 94;
        public const int PROFILE_43 = 95;
        public const int PROFILE_44 = 96;
        public const int PROFILE_45 = 97;
        public const int PROFILE_46 = 98;
        public const int PROFILE_47 = 99;
        public const int PROFILE_48 = 100;
        public const int PROFILE_49 = 101;
        public const int PROFILE_50 = 102;

        /// <summary>
        /// Public and unchecked, so FastSet, the implicit conversion or a direct write can store 2,
        /// negatives or values past ENUM_MAX.
        /// </summary>
        public int m_value;

        /// <summary>
        /// 103 with the built-in tables: one past PROFILE_50, which also counts the unnamed 2. It
        /// comes from the dictionary, so after Initialize it follows the new list, and it throws
        /// KeyNotFoundException if that list has no "ENUM_MAX".
        /// </summary>
        public static int ENUM_MAX
        {
            get
            {
                return ms_nameDictionary["ENUM_MAX"];
            }
        }

        /// <summary>
        /// A name's array index becomes its value, so to keep the built-in numbering a caller must
        /// leave a null at index 2. For example, ["NONE", "CLAN_DEFAULT", null, "CLAN_01"] gives
        /// CLAN_01 the value 3, matching the constant.
        /// </summary>
        public static void Initialize(string[] nameList)
        {
            Dictionary<string, int> nameDictioanry = new Dictionary<string, int>();
            for (int i = 0; i < nameList.Length; ++i)
            {
                // Skipping the null while the loop index still advances is what preserves the gap,
                // so the next name takes 3, not 2.
                if (null == nameList[i])
                {
                    continue;
                }
                // A name that appears twice makes Add throw ArgumentException before the tables
                // are assigned, so the old tables stay in use.
                nameDictioanry.Add(nameList[i], i);
            }

            // The caller's array is stored, not copied; later writes to it change what ToString
            // and GetKeys report.
            ms_nameList = nameList;
            ms_nameDictionary = nameDictioanry;
            // Built from the dictionary's values, so a gap index never appears, and ENUM_MAX does
            // whenever the list names it.
            ms_enumList = ms_nameDictionary.Select(x => (ICON_CODE)x.Value).ToArray();
        }

        /// <summary>
        /// With the built-in list this returns 103 keys: 0, 1, then 3 through 103, with ENUM_MAX's
        /// 103 among them.
        /// </summary>
        public static int[] GetKeys()
        {
            List<int> keyList = new List<int>();
            for (int i = 0; i < ms_nameList.Length; ++i)
            {
                // Without this check the gap at 2 would be reported as a key with no name.
                if (null == ms_nameList[i])
                {
                    continue;
                }

                keyList.Add(i);
            }

            return keyList.ToArray();
        }

        /// <summary>
        /// Every built-in value has a name, so this gives 103 names and no digit strings, ending
        /// with "ENUM_MAX". After an Initialize that changes the list, each value is still named by
        /// indexing the new list.
        /// </summary>
        public static string[] GetStringValues()
        {
            return ms_enumList.Select(x => x.ToString()).ToArray();
        }

        /// <summary>
        /// Returns the stored array, not a copy, so a caller writing into it alters the shared
        /// table used by GetStringValues.
        /// </summary>
        public static ICON_CODE[] GetValues()
        {
            return ms_enumList;
        }

        /// <summary>
        /// Matches whole names with the dictionary's default comparer, so "clan_01" and the digit
        /// string "3" both fail even though ReadXml accepts digits; a null value makes ContainsKey
        /// throw.
        /// </summary>
        public static bool TryParse(string value, out ICON_CODE result)
        {
            if (false == ms_nameDictionary.ContainsKey(value))
            {
                // On failure result is 0, which equals NONE, so a caller must check the return
                // value to tell a miss from a real NONE.
                result = 0;
                return false;
            }

            // The dictionary's int becomes the struct through the implicit conversion below.
            result = ms_nameDictionary[value];
            return true;
        }

        /// <summary>
        /// Neither direction checks the range: (ICON_CODE)2 is accepted and prints as "2", and
        /// reading an ICON_CODE as an int just returns m_value.
        /// </summary>
        public static implicit operator ICON_CODE(int value) { return new ICON_CODE(value); }
        public static implicit operator int(ICON_CODE value) { return value.m_value; }

        /// <summary>
        /// Assigns without building a new value; because this is a struct, only the instance it is
        /// called on changes, not copies held elsewhere.
        /// </summary>
        public void FastSet(int value)
        {
            this.m_value = value;
        }

        /// <summary>
        /// Compares only m_value, so two values are equal exactly when their numbers match, named
        /// or not.
        /// </summary>
        public static bool operator ==(ICON_CODE obj1, ICON_CODE obj2)
        {
            return obj1.m_value == obj2.m_value;
        }
        public static bool operator !=(ICON_CODE obj1, ICON_CODE obj2)
        {
            return !(obj1.m_value == obj2.m_value);
        }

        /// <summary>
        /// The exact type check means a boxed int holding the same number compares unequal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (null == obj || this.GetType() != obj.GetType())
            {
                return false;
            }

            ICON_CODE other = (ICON_CODE)obj;
            return this.m_value == other.m_value;
        }
        /// <summary>
        /// Using the code itself as the hash keeps distinct codes from colliding.
        /// </summary>
        public override int GetHashCode()
        {
            return m_value;
        }
        /// <summary>
        /// Worked cases: 53 gives "PROFILE_01", 103 gives "ENUM_MAX", and 104 or -1 give "104" or
        /// "-1", because the built-in list has 104 entries.
        /// </summary>
        public override string ToString()
        {
            // The null check covers the gap at 2, which prints as "2".
            if (m_value < 0 || ms_nameList.Length <= m_value || null == ms_nameList[m_value])
            {
                return m_value.ToString();
            }

            return ms_nameList[m_value];
        }

        /// <summary>
        /// Writes the number, never the name, so PROFILE_01 is written as "53" and the unnamed 2 as
        /// "2".
        /// </summary>
        public void WriteXml(XmlWriter writer)
        {
            writer.WriteString(this.m_value.ToString());
        }

        /// <summary>
        /// A known name is looked up first and anything else is parsed as a number, so "CLAN_02"
        /// gives 4, "4" gives 4, and "2" gives the unnamed 2.
        /// </summary>
        public void ReadXml(XmlReader reader)
        {
            string valueText = reader.ReadString();
            if (true == ms_nameDictionary.ContainsKey(valueText))
            {
                this.m_value = ms_nameDictionary[valueText];
            }
            else
            {
                // Text that is neither a known name nor an integer makes Convert.ToInt32 throw
                // FormatException, and a number outside the int range throws OverflowException.
                this.m_value = Convert.ToInt32(valueText);
            }

            // Moves past the end tag where ReadString stops, so the serializer continues after
            // this element.
            reader.Read();
        }

        /// <summary>
        /// No schema is supplied, which IXmlSerializable callers treat as none.
        /// </summary>
        public System.Xml.Schema.XmlSchema GetSchema()
        {
            return null;
        }

        /// <summary>
        /// 103 entries with no key for 2, so TryParse can never produce 2, and ReadXml produces it
        /// only from the digit text.
        /// </summary>
        private static Dictionary<string, int> ms_nameDictionary = new Dictionary<string, int>
        {
            { "NONE", NONE },
            { "CLAN_DEFAULT", CLAN_DEFAULT },
            { "CLAN_01", CLAN_01 },
            { "CLAN_02", CLAN_02 },
            { "CLAN_03", CLAN_03 },
            { "CLAN_04", CLAN_04 },
            { "CLAN_05", CLAN_05 },
            { "CLAN_06", CLAN_06 },
            { "CLAN_07", CLAN_07 },
            { "CLAN_08", CLAN_08 },
            { "CLAN_09", CLAN_09 },
            { "CLAN_10", CLAN_10 },
            { "CLAN_11", CLAN_11 },
            { "CLAN_12", CLAN_12 },
            { "CLAN_13", CLAN_13 },
            { "CLAN_14", CLAN_14 },
            { "CLAN_15", CLAN_15 },
            { "CLAN_16", CLAN_16 },
            { "CLAN_17", CLAN_17 },
            { "CLAN_18", CLAN_18 },
            { "CLAN_19", CLAN_19 },
            { "CLAN_20", CLAN_20 },
            { "CLAN_21", CLAN_21 },
            { "CLAN_22", CLAN_22 },
            { "CLAN_23", CLAN_23 },
            { "CLAN_24", CLAN_24 },
            { "CLAN_25", CLAN_25 },
            { "CLAN_26", CLAN_26 },
            { "CLAN_27", CLAN_27 },
            { "CLAN_28", CLAN_28 },
            { "CLAN_29", CLAN_29 },
            { "CLAN_30", CLAN_30 },
            { "CLAN_31", CLAN_31 },
            { "CLAN_32", CLAN_32 },
            { "CLAN_33", CLAN_33 },
            { "CLAN_34", CLAN_34 },
            { "CLAN_35", CLAN_35 },
            { "CLAN_36", CLAN_36 },
            { "CLAN_37", CLAN_37 },
            { "CLAN_38", CLAN_38 },
            { "CLAN_39", CLAN_39 },
            { "CLAN_40", CLAN_40 },
            { "CLAN_41", CLAN_41 },
            { "CLAN_42", CLAN_42 },
            { "CLAN_43", CLAN_43 },
            { "CLAN_44", CLAN_44 },
            { "CLAN_45", CLAN_45 },
            { "CLAN_46", CLAN_46 },
            { "CLAN_47", CLAN_47 },
            { "CLAN_48", CLAN_48 },
            { "CLAN_49", CLAN_49 },
            { "CLAN_50", CLAN_50 },
            { "PROFILE_01", PROFILE_01 },
            { "PROFILE_02", PROFILE_02 },
            { "PROFILE_03", PROFILE_03 },
            { "PROFILE_04", PROFILE_04 },
            { "PROFILE_05", PROFILE_05 },
            { "PROFILE_06", PROFILE_06 },
            { "PROFILE_07", PROFILE_07 },
            { "PROFILE_08", PROFILE_08 },
            { "PROFILE_09", PROFILE_09 },
            { "PROFILE_10", PROFILE_10 },
            { "PROFILE_11", PROFILE_11 },
            { "PROFILE_12", PROFILE_12 },
            { "PROFILE_13", PROFILE_13 },
            { "PROFILE_14", PROFILE_14 },
            { "PROFILE_15", PROFILE_15 },
            { "PROFILE_16", PROFILE_16 },
            { "PROFILE_17", PROFILE_17 },
            { "PROFILE_18", PROFILE_18 },
            { "PROFILE_19", PROFILE_19 },
            { "PROFILE_20", PROFILE_20 },
            { "PROFILE_21", PROFILE_21 },
            { "PROFILE_22", PROFILE_22 },
            { "PROFILE_23", PROFILE_23 },
            { "PROFILE_24", PROFILE_24 },
            { "PROFILE_25", PROFILE_25 },
            { "PROFILE_26", PROFILE_26 },
            { "PROFILE_27", PROFILE_27 },
            { "PROFILE_28", PROFILE_28 },
            { "PROFILE_29", PROFILE_29 },
            { "PROFILE_30", PROFILE_30 },
            { "PROFILE_31", PROFILE_31 },
            { "PROFILE_32", PROFILE_32 },
            { "PROFILE_33", PROFILE_33 },
            { "PROFILE_34", PROFILE_34 },
            { "PROFILE_35", PROFILE_35 },
            { "PROFILE_36", PROFILE_36 },
            { "PROFILE_37", PROFILE_37 },
            { "PROFILE_38", PROFILE_38 },
            { "PROFILE_39", PROFILE_39 },
            { "PROFILE_40", PROFILE_40 },
            { "PROFILE_41", PROFILE_41 },
            { "PROFILE_42", PROFILE_42 },
            { "PROFILE_43", PROFILE_43 },
            { "PROFILE_44", PROFILE_44 },
            { "PROFILE_45", PROFILE_45 },
            { "PROFILE_46", PROFILE_46 },
            { "PROFILE_47", PROFILE_47 },
            { "PROFILE_48", PROFILE_48 },
            { "PROFILE_49", PROFILE_49 },
            { "PROFILE_50", PROFILE_50 },
            { "ENUM_MAX", 103 },
        };

        /// <summary>
        /// 103 entries with 2 absent, ending in 103 so that GetValues also lists ENUM_MAX.
        /// </summary>
        private static ICON_CODE[] ms_enumList = new ICON_CODE[]
        {
            NONE,
            CLAN_DEFAULT,
            CLAN_01,
            CLAN_02,
            CLAN_03,
            CLAN_04,
            CLAN_05,
            CLAN_06,
            CLAN_07,
            CLAN_08,
            CLAN_09,
            CLAN_10,
            CLAN_11,
            CLAN_12,
            CLAN_13,
            CLAN_14,
            CLAN_15,
            CLAN_16,
            CLAN_17,
            CLAN_18,
            CLAN_19,
            CLAN_20,
            CLAN_21,
            CLAN_22,
            CLAN_23,
            CLAN_24,
            CLAN_25,
            CLAN_26,
            CLAN_27,
            CLAN_28,
            CLAN_29,
            CLAN_30,
            CLAN_31,
            CLAN_32,
            CLAN_33,
            CLAN_34,
            CLAN_35,
            CLAN_36,
            CLAN_37,
            CLAN_38,
            CLAN_39,
            CLAN_40,
            CLAN_41,
            CLAN_42,
            CLAN_43,
            CLAN_44,
            CLAN_45,
            CLAN_46,
            CLAN_47,
            CLAN_48,
            CLAN_49,
            CLAN_50,
            PROFILE_01,
            PROFILE_02,
            PROFILE_03,
            PROFILE_04,
            PROFILE_05,
            PROFILE_06,
            PROFILE_07,
            PROFILE_08,
            PROFILE_09,
            PROFILE_10,
            PROFILE_11,
            PROFILE_12,
            PROFILE_13,
            PROFILE_14,
            PROFILE_15,
            PROFILE_16,
            PROFILE_17,
            PROFILE_18,
            PROFILE_19,
            PROFILE_20,
            PROFILE_21,
            PROFILE_22,
            PROFILE_23,
            PROFILE_24,
            PROFILE_25,
            PROFILE_26,
            PROFILE_27,
            PROFILE_28,
            PROFILE_29,
            PROFILE_30,
            PROFILE_31,
            PROFILE_32,
            PROFILE_33,
            PROFILE_34,
            PROFILE_35,
            PROFILE_36,
            PROFILE_37,
            PROFILE_38,
            PROFILE_39,
            PROFILE_40,
            PROFILE_41,
            PROFILE_42,
            PROFILE_43,
            PROFILE_44,
            PROFILE_45,
            PROFILE_46,
            PROFILE_47,
            PROFILE_48,
            PROFILE_49,
            PROFILE_50,
            103,
        };

        /// <summary>
        /// 104 entries; the null at index 2 keeps every later name at the index equal to its value,
        /// so removing it would shift each CLAN and PROFILE name down by one.
        /// </summary>
        private static string[] ms_nameList = new string[]
        {
            "NONE",
            "CLAN_DEFAULT",
            null,
            "CLAN_01",
            "CLAN_02",
            "CLAN_03",
            "CLAN_04",
            "CLAN_05",
            "CLAN_06",
            "CLAN_07",
            "CLAN_08",
            "CLAN_09",
            "CLAN_10",
            "CLAN_11",
            "CLAN_12",
            "CLAN_13",
            "CLAN_14",
            "CLAN_15",
            "CLAN_16",
            "CLAN_17",
            "CLAN_18",
            "CLAN_19",
            "CLAN_20",
            "CLAN_21",
            "CLAN_22",
            "CLAN_23",
            "CLAN_24",
            "CLAN_25",
            "CLAN_26",
            "CLAN_27",
            "CLAN_28",
            "CLAN_29",
            "CLAN_30",
            "CLAN_31",
            "CLAN_32",
            "CLAN_33",
            "CLAN_34",
            "CLAN_35",
            "CLAN_36",
            "CLAN_37",
            "CLAN_38",
            "CLAN_39",
            "CLAN_40",
            "CLAN_41",
            "CLAN_42",
            "CLAN_43",
            "CLAN_44",
            "CLAN_45",
            "CLAN_46",
            "CLAN_47",
            "CLAN_48",
            "CLAN_49",
            "CLAN_50",
            "PROFILE_01",
            "PROFILE_02",
            "PROFILE_03",
            "PROFILE_04",
            "PROFILE_05",
            "PROFILE_06",
            "PROFILE_07",
            "PROFILE_08",
            "PROFILE_09",
            "PROFILE_10",
            "PROFILE_11",
            "PROFILE_12",
            "PROFILE_13",
            "PROFILE_14",
            "PROFILE_15",
            "PROFILE_16",
            "PROFILE_17",
            "PROFILE_18",
            "PROFILE_19",
            "PROFILE_20",
            "PROFILE_21",
            "PROFILE_22",
            "PROFILE_23",
            "PROFILE_24",
            "PROFILE_25",
            "PROFILE_26",
            "PROFILE_27",
            "PROFILE_28",
            "PROFILE_29",
            "PROFILE_30",
            "PROFILE_31",
            "PROFILE_32",
            "PROFILE_33",
            "PROFILE_34",
            "PROFILE_35",
            "PROFILE_36",
            "PROFILE_37",
            "PROFILE_38",
            "PROFILE_39",
            "PROFILE_40",
            "PROFILE_41",
            "PROFILE_42",
            "PROFILE_43",
            "PROFILE_44",
            "PROFILE_45",
            "PROFILE_46",
            "PROFILE_47",
            "PROFILE_48",
            "PROFILE_49",
            "PROFILE_50",
            "ENUM_MAX",
        };

        /// <summary>
        /// Private, so other code gets instances through the implicit int conversion or default, or
        /// changes one in place with FastSet.
        /// </summary>
        private ICON_CODE(int value) { this.m_value = value; }
    }
}
namespace TypeDefine
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml;
    using System.Xml.Serialization;

    /// <summary>
    /// Holds one decimal per ICON_CODE index through the inherited DATA array.
    /// </summary>
    public class ICON_CODE_DATA : BASE_VARIABLE
    {
        public ICON_CODE_DATA()
        {
            // With the built-in tables this allocates 103 slots, indices 0 to 102: slot 2 has no
            // named code, and 103 (ENUM_MAX itself) falls outside the array. ENUM_MAX is read at
            // construction, so an earlier Initialize changes the size.
            this.DATA = new decimal[ICON_CODE.ENUM_MAX];
        }
    }
}
