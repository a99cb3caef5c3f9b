// Stands in for the game's servers (agent, game and host server on one loopback port): the game
// design tables the answers are computed from, read from the same files the client loads.
using System;
using System.IO;
using System.Xml.Serialization;
using GameDesignData;
using TalnoLia;
using TypeDefine;

namespace Server
{
    /// <summary>
    /// The design tables under Resources/Data/Table beside the program (copied there from
    /// src/Resources by the game's project), read with the table classes and XmlSerializer as the
    /// client's XTableManager reads them. Loaded once per process.
    /// </summary>
    public static class Tables
    {
        static readonly object ms_lock = new object();
        static bool ms_loaded;

        public static ITEM_Table Item { get; private set; }
        public static ITEMGRADE_Table ItemGrade { get; private set; }
        public static LEVEL_Table Level { get; private set; }
        public static SHOP_Table Shop { get; private set; }
        public static REWARD_Table Reward { get; private set; }
        public static SEASONINFO_Table SeasonInfo { get; private set; }
        public static GLOBALVARIABLE_Table GlobalVariable { get; private set; }
        public static MAP_Table Map { get; private set; }
        public static GAMEMODEVALUE_Table GameModeValue { get; private set; }
        public static SEASONGRADE_Table SeasonGrade { get; private set; }
        public static MAP_OBJECT_Table MapObject { get; private set; }
        public static COMMAND_Table Command { get; private set; }
        public static BUFF_Table Buff { get; private set; }

        public static void Load()
        {
            lock (ms_lock)
            {
                if (ms_loaded)
                {
                    return;
                }

                // The enum names the other tables use come first, as the client's StartTable does.
                using (StringReader reader = new StringReader(File.ReadAllText(PathOf("GameDesignDefine"))))
                {
                    DynamicEnumReader names = (DynamicEnumReader)new XmlSerializer(typeof(DynamicEnumReader)).Deserialize(reader);
                    DynamicEnumInitializer.Run(names);
                }

                Item = Read<ITEM_Table>("ITEM");
                ItemGrade = Read<ITEMGRADE_Table>("ITEMGRADE");
                Level = Read<LEVEL_Table>("LEVEL");
                Shop = Read<SHOP_Table>("SHOP");
                Reward = Read<REWARD_Table>("REWARD");
                SeasonInfo = Read<SEASONINFO_Table>("SEASONINFO");
                GlobalVariable = Read<GLOBALVARIABLE_Table>("GLOBALVARIABLE");
                Map = Read<MAP_Table>("MAP");
                GameModeValue = Read<GAMEMODEVALUE_Table>("GAMEMODEVALUE");
                SeasonGrade = Read<SEASONGRADE_Table>("SEASONGRADE");
                MapObject = Read<MAP_OBJECT_Table>("MAP_OBJECT");
                Command = Read<COMMAND_Table>("COMMAND");
                Buff = Read<BUFF_Table>("BUFF");
                ms_loaded = true;
            }
        }

        static string PathOf(string name)
        {
            return Path.Combine(AppContext.BaseDirectory, "Resources", "Data", "Table", name + ".xml");
        }

        static T Read<T>(string name) where T : XmlData
        {
            using (StringReader reader = new StringReader(File.ReadAllText(PathOf(name))))
            {
                T table = (T)new XmlSerializer(typeof(T)).Deserialize(reader);
                table.PostProcess();
                return table;
            }
        }

        /// <summary>
        /// The global variable's value, or the fallback when the table has no such row.
        /// </summary>
        public static int Global(GLOBALVARIABLE_CODE code, int fallback)
        {
            GLOBALVARIABLE_Table.Row row = GlobalVariable.Get(code);
            return row == null ? fallback : Convert.ToInt32(row.VALUE);
        }

        /// <summary>
        /// The season grade whose score range holds the elo score (the lowest grade below them all).
        /// </summary>
        public static SEASONGRADE_Table.Row GradeOf(int eloScore)
        {
            SEASONGRADE_Table.Row found = null;
            foreach (SEASONGRADE_Table.Row row in SeasonGrade.List)
            {
                if (row.MIN_SCORE <= eloScore && (found == null || row.MIN_SCORE > found.MIN_SCORE))
                    found = row;
            }
            return found ?? (SeasonGrade.List.Count > 0 ? SeasonGrade.List[0] : null);
        }

        /// <summary>
        /// The player level whose exp range holds the exp (the highest level once past the table).
        /// </summary>
        public static short LevelOf(int exp)
        {
            short level = 1;
            foreach (LEVEL_Table.Row row in Level.List)
            {
                if (row.EXP_MIN <= exp && row.LEVEL > level)
                {
                    level = row.LEVEL;
                }
            }
            return level;
        }
    }
}
