/*
 * Wraps an int in a struct that acts as an extensible enum, pairing each value with a name through
 * three static tables: a name-to-value dictionary, an index-ordered name list and a value list.
 * ToString, TryParse and the XML reader and writer convert between numbers and names through those
 * tables. Initialize can replace all three at runtime from a name list whose array indices become
 * the values. GLOBALVARIABLE_CODE_DATA sizes its decimal DATA array from ENUM_MAX, giving one slot
 * per index below it.
 */
namespace TypeDefine
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml;
    using System.Xml.Serialization;

    /// <summary>
    /// Value type holding a single int; the names live only in the static tables, so any int can be
    /// stored, whether or not it has a name.
    /// </summary>
    [Serializable]
    public struct GLOBALVARIABLE_CODE : IXmlSerializable
    {
        /// <summary>
        /// Each constant must equal its position in ms_nameList, because ToString finds a name by
        /// indexing that list with the value; here the values run 0 to 27 without gaps.
        /// </summary>
        public const int NONE = 0;
        public const int MAX_ANGLE = 1;
        public const int GUILD_REQUEST_CARD_TIME = 2;
        public const int GUILD_REQUEST_CARD_EXPIRED_TIME = 3;
        public const int SHOP_PRIVITE_REFRESH_TIME = 4;
        public const int INGAME_ESCAPE_PANELTY_TIME = 5;
        public const int INGAME_ESCAPE_PANELTY_ELO_SCORE = 6;
        public const int COMPETITION_AI_MATCHING_COUNT = 7;
        public const int WAITING_ROOM_LIMIT_TIME = 8;
        public const int GAME_INSERT_TIME = 9;
        public const int RANK_PLAYER_PLAY_NUMBER = 10;
        public const int RANK_CLAN_PLAY_NUMBER = 11;
        public const int RANK_CLAN_PLAYER_RATIO = 12;
        public const int RANK_CLAN_UPDATE_PERIOD = 13;
        public const int NO_USER_ROOM_WAITING = 14;
        public const int ESCAPE_PENALTY_COUNT = 15;
        public const int VICTORY_REWARD_BOX_MODE = 16;
        public const int NO_ESCAPE_TIME_FROM_GAMEOVER = 17;
        public const int SHOP_AVAILABLE = 18;
        public const int TUTORIAL_END = 19;
        public const int TUTORIAL_START_SCORE = 20;
        public const int TUTORIAL_START_TIME = 21;
        public const int TUTORIAL_PLAYER_LV = 22;
        public const int TUTORIAL_AI_LV = 23;
        public const int TUTORIAL_VICTORY = 24;
        public const int TUTORIAL_AUTO_SELECT_GOMBAK = 25;
        public const int NICKNAME_CHARACTER_MIN = 26;
        public const int NICKNAME_CHARACTER_MAX = 27;

        /// <summary>
        /// The raw code, public and unchecked, so it can hold numbers that no name matches, such as
        /// -1 or 500.
        /// </summary>
        public int m_value;

        /// <summary>
        /// Read from the dictionary rather than a constant, so after Initialize it follows the new
        /// list. It is 28 with the built-in tables, and it throws KeyNotFoundException if a list
        /// passed to Initialize lacks "ENUM_MAX".
        /// </summary>
        public static int ENUM_MAX
        {
            get
            {
                return ms_nameDictionary["ENUM_MAX"];
            }
        }

        /// <summary>
        /// Null entries are skipped but still use up an index, which leaves a gap in the values. A
        /// repeated name makes Dictionary.Add throw ArgumentException, and since that happens
        /// before any assignment, the previous tables stay in place.
        /// </summary>
        public static void Initialize(string[] nameList)
        {
            Dictionary<string, int> nameDictioanry = new Dictionary<string, int>();
            for (int i = 0; i < nameList.Length; ++i)
            {
                if (null == nameList[i])
                {
                    continue;
                }
                nameDictioanry.Add(nameList[i], i);
            }

            // The caller's array is kept, not copied, so later writes to it change what ToString
            // and GetKeys return.
            ms_nameList = nameList;
            ms_nameDictionary = nameDictioanry;
            // Rebuilt from the dictionary, so it holds one entry per non-null name, including
            // ENUM_MAX when the list has that name.
            ms_enumList = ms_nameDictionary.Select(x => (GLOBALVARIABLE_CODE)x.Value).ToArray();
        }

        /// <summary>
        /// Returns the index of every non-null name in ascending order; with the built-in list that
        /// is 0 through 28, with ENUM_MAX's 28 included.
        /// </summary>
        public static int[] GetKeys()
        {
            List<int> keyList = new List<int>();
            for (int i = 0; i < ms_nameList.Length; ++i)
            {
                if (null == ms_nameList[i])
                {
                    continue;
                }

                keyList.Add(i);
            }

            return keyList.ToArray();
        }

        /// <summary>
        /// With the built-in tables this yields 29 names ending in "ENUM_MAX", because 28 indexes
        /// that name in ms_nameList.
        /// </summary>
        public static string[] GetStringValues()
        {
            return ms_enumList.Select(x => x.ToString()).ToArray();
        }

        /// <summary>
        /// Returns the stored array itself, so a caller that writes into it changes what later
        /// calls to GetValues and GetStringValues see.
        /// </summary>
        public static GLOBALVARIABLE_CODE[] GetValues()
        {
            return ms_enumList;
        }

        /// <summary>
        /// Matches whole names with the dictionary's default comparer, so a digit string such as
        /// "5" fails here even though ReadXml accepts it; a null value makes ContainsKey throw.
        /// </summary>
        public static bool TryParse(string value, out GLOBALVARIABLE_CODE result)
        {
            if (false == ms_nameDictionary.ContainsKey(value))
            {
                // A failed parse leaves result at 0, the NONE value, through the implicit int
                // conversion.
                result = 0;
                return false;
            }

            result = ms_nameDictionary[value];
            return true;
        }

        /// <summary>
        /// Any int converts without a range check; this is how NONE and the literal 28 become
        /// entries of the value list.
        /// </summary>
        public static implicit operator GLOBALVARIABLE_CODE(int value) { return new GLOBALVARIABLE_CODE(value); }
        public static implicit operator int(GLOBALVARIABLE_CODE value) { return value.m_value; }

        /// <summary>
        /// Writes the field directly; on a struct this changes only the instance it is called on,
        /// not copies held elsewhere.
        /// </summary>
        public void FastSet(int value)
        {
            this.m_value = value;
        }

        public static bool operator ==(GLOBALVARIABLE_CODE obj1, GLOBALVARIABLE_CODE obj2)
        {
            return obj1.m_value == obj2.m_value;
        }
        public static bool operator !=(GLOBALVARIABLE_CODE obj1, GLOBALVARIABLE_CODE obj2)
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

            GLOBALVARIABLE_CODE other = (GLOBALVARIABLE_CODE)obj;
            return this.m_value == other.m_value;
        }
        /// <summary>
        /// The code is its own hash, so distinct codes never collide.
        /// </summary>
        public override int GetHashCode()
        {
            return m_value;
        }
        public override string ToString()
        {
            // Falls back to digits for negative values, values past the end of the list and null gaps.
            if (m_value < 0 || ms_nameList.Length <= m_value || null == ms_nameList[m_value])
            {
                return m_value.ToString();
            }

            return ms_nameList[m_value];
        }

        /// <summary>
        /// Always writes the number, never the name; TUTORIAL_END, for example, is written as 19.
        /// </summary>
        public void WriteXml(XmlWriter writer)
        {
            writer.WriteString(this.m_value.ToString());
        }

        /// <summary>
        /// Accepts either form: a known name goes through the dictionary and anything else is
        /// parsed as an integer, so "SHOP_AVAILABLE" and "18" both give 18. Text that is neither
        /// makes Convert.ToInt32 throw FormatException.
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
                this.m_value = Convert.ToInt32(valueText);
            }

            // Moves past the end tag where ReadString stops, so the serializer resumes after this
            // element.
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
        /// Serves TryParse, ReadXml and ENUM_MAX; the extra "ENUM_MAX" entry is 28, one past the
        /// last code.
        /// </summary>
        private static Dictionary<string, int> ms_nameDictionary = new Dictionary<string, int>
        {
            { "NONE", NONE },
            { "MAX_ANGLE", MAX_ANGLE },
            { "GUILD_REQUEST_CARD_TIME", GUILD_REQUEST_CARD_TIME },
            { "GUILD_REQUEST_CARD_EXPIRED_TIME", GUILD_REQUEST_CARD_EXPIRED_TIME },
            { "SHOP_PRIVITE_REFRESH_TIME", SHOP_PRIVITE_REFRESH_TIME },
            { "INGAME_ESCAPE_PANELTY_TIME", INGAME_ESCAPE_PANELTY_TIME },
            { "INGAME_ESCAPE_PANELTY_ELO_SCORE", INGAME_ESCAPE_PANELTY_ELO_SCORE },
            { "COMPETITION_AI_MATCHING_COUNT", COMPETITION_AI_MATCHING_COUNT },
            { "WAITING_ROOM_LIMIT_TIME", WAITING_ROOM_LIMIT_TIME },
            { "GAME_INSERT_TIME", GAME_INSERT_TIME },
            { "RANK_PLAYER_PLAY_NUMBER", RANK_PLAYER_PLAY_NUMBER },
            { "RANK_CLAN_PLAY_NUMBER", RANK_CLAN_PLAY_NUMBER },
            { "RANK_CLAN_PLAYER_RATIO", RANK_CLAN_PLAYER_RATIO },
            { "RANK_CLAN_UPDATE_PERIOD", RANK_CLAN_UPDATE_PERIOD },
            { "NO_USER_ROOM_WAITING", NO_USER_ROOM_WAITING },
            { "ESCAPE_PENALTY_COUNT", ESCAPE_PENALTY_COUNT },
            { "VICTORY_REWARD_BOX_MODE", VICTORY_REWARD_BOX_MODE },
            { "NO_ESCAPE_TIME_FROM_GAMEOVER", NO_ESCAPE_TIME_FROM_GAMEOVER },
            { "SHOP_AVAILABLE", SHOP_AVAILABLE },
            { "TUTORIAL_END", TUTORIAL_END },
            { "TUTORIAL_START_SCORE", TUTORIAL_START_SCORE },
            { "TUTORIAL_START_TIME", TUTORIAL_START_TIME },
            { "TUTORIAL_PLAYER_LV", TUTORIAL_PLAYER_LV },
            { "TUTORIAL_AI_LV", TUTORIAL_AI_LV },
            { "TUTORIAL_VICTORY", TUTORIAL_VICTORY },
            { "TUTORIAL_AUTO_SELECT_GOMBAK", TUTORIAL_AUTO_SELECT_GOMBAK },
            { "NICKNAME_CHARACTER_MIN", NICKNAME_CHARACTER_MIN },
            { "NICKNAME_CHARACTER_MAX", NICKNAME_CHARACTER_MAX },
            { "ENUM_MAX", 28 },
        };

        /// <summary>
        /// Ends with 28, so ENUM_MAX also appears among the values that GetValues returns.
        /// </summary>
        private static GLOBALVARIABLE_CODE[] ms_enumList = new GLOBALVARIABLE_CODE[]
        {
            NONE,
            MAX_ANGLE,
            GUILD_REQUEST_CARD_TIME,
            GUILD_REQUEST_CARD_EXPIRED_TIME,
            SHOP_PRIVITE_REFRESH_TIME,
            INGAME_ESCAPE_PANELTY_TIME,
            INGAME_ESCAPE_PANELTY_ELO_SCORE,
            COMPETITION_AI_MATCHING_COUNT,
            WAITING_ROOM_LIMIT_TIME,
            GAME_INSERT_TIME,
            RANK_PLAYER_PLAY_NUMBER,
            RANK_CLAN_PLAY_NUMBER,
            RANK_CLAN_PLAYER_RATIO,
            RANK_CLAN_UPDATE_PERIOD,
            NO_USER_ROOM_WAITING,
            ESCAPE_PENALTY_COUNT,
            VICTORY_REWARD_BOX_MODE,
            NO_ESCAPE_TIME_FROM_GAMEOVER,
            SHOP_AVAILABLE,
            TUTORIAL_END,
            TUTORIAL_START_SCORE,
            TUTORIAL_START_TIME,
            TUTORIAL_PLAYER_LV,
            TUTORIAL_AI_LV,
            TUTORIAL_VICTORY,
            TUTORIAL_AUTO_SELECT_GOMBAK,
            NICKNAME_CHARACTER_MIN,
            NICKNAME_CHARACTER_MAX,
            28,
        };

        /// <summary>
        /// Entry i must be the name of value i, so inserting a name here shifts every later name
        /// onto the wrong value.
        /// </summary>
        private static string[] ms_nameList = new string[]
        {
            "NONE",
            "MAX_ANGLE",
            "GUILD_REQUEST_CARD_TIME",
            "GUILD_REQUEST_CARD_EXPIRED_TIME",
            "SHOP_PRIVITE_REFRESH_TIME",
            "INGAME_ESCAPE_PANELTY_TIME",
            "INGAME_ESCAPE_PANELTY_ELO_SCORE",
            "COMPETITION_AI_MATCHING_COUNT",
            "WAITING_ROOM_LIMIT_TIME",
            "GAME_INSERT_TIME",
            "RANK_PLAYER_PLAY_NUMBER",
            "RANK_CLAN_PLAY_NUMBER",
            "RANK_CLAN_PLAYER_RATIO",
            "RANK_CLAN_UPDATE_PERIOD",
            "NO_USER_ROOM_WAITING",
            "ESCAPE_PENALTY_COUNT",
            "VICTORY_REWARD_BOX_MODE",
            "NO_ESCAPE_TIME_FROM_GAMEOVER",
            "SHOP_AVAILABLE",
            "TUTORIAL_END",
            "TUTORIAL_START_SCORE",
            "TUTORIAL_START_TIME",
            "TUTORIAL_PLAYER_LV",
            "TUTORIAL_AI_LV",
            "TUTORIAL_VICTORY",
            "TUTORIAL_AUTO_SELECT_GOMBAK",
            "NICKNAME_CHARACTER_MIN",
            "NICKNAME_CHARACTER_MAX",
            "ENUM_MAX",
        };

        /// <summary>
        /// Private, so outside code gets instances through the implicit int conversion, through
        /// default, or by calling FastSet on an existing one.
        /// </summary>
        private GLOBALVARIABLE_CODE(int value) { this.m_value = value; }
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
    /// Gives the inherited DATA array one decimal slot per code.
    /// </summary>
    public class GLOBALVARIABLE_CODE_DATA : BASE_VARIABLE
    {
        public GLOBALVARIABLE_CODE_DATA()
        {
            // ENUM_MAX is read each time an instance is built, so the array gets 28 slots, indices
            // 0 to 27, with the built-in tables, or whatever size an earlier Initialize call set.
            this.DATA = new decimal[GLOBALVARIABLE_CODE.ENUM_MAX];
        }
    }
}
