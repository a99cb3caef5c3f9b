/*
 * Message structs that each turn their public fields into a byte stream through a writer and
 * rebuild them from a reader. Every struct has a field-by-field constructor, a copy constructor,
 * two reading constructors and two Serialize methods. One reader/writer pair works over
 * PacketReader/PacketWriter and the other over ContentReader/ContentWriter, and both pairs walk
 * the fields in the same order, so whatever one side writes the other reads back. Enum fields
 * travel as a raw byte or int and are cast back on read. Every struct except PKT_C_GS_PING puts
 * m_taskId first on the wire, and no struct holds state beyond its fields.
 */
using TalnoLia;

namespace CGS_Packet
{
    // PKT_C_GS_PING
    public struct PKT_C_GS_PING : TalnoLia.IPKT
    {
        /// <summary>
        /// The whole ping body is this one long, carried unchanged through every constructor and
        /// Serialize call.
        /// </summary>
        public long m_value;

        /// <summary>
        /// The ref arguments here and in every other constructor in this file are only read, never
        /// assigned, so the caller's variables stay as they were.
        /// </summary>
        public PKT_C_GS_PING(ref long value)
        {
            m_value = value;
        }
        public PKT_C_GS_PING(ref PKT_C_GS_PING rv)
        {
            m_value = rv.m_value;
        }
        public PKT_C_GS_PING(ref TalnoLia.PacketReader reader)
        {
            // Resetting to the default first leaves every field assigned before the reads fill
            // them one by one through out arguments.
            this = new PKT_C_GS_PING();

            // Reading a single long mirrors the single writer.Write(m_value) in Serialize; if
            // either side changes, the other must change with it.
            reader.Read(out m_value);
        }
        /// <summary>
        /// Same layout as the PacketReader overload; the two reading constructors must stay
        /// identical or pings read through one path will misparse.
        /// </summary>
        public PKT_C_GS_PING(ref TalnoLia.ContentReader reader)
        {
            this = new PKT_C_GS_PING();

            reader.Read(out m_value);
        }

        /// <summary>
        /// Writes the body only; nothing here writes a protocol id or length.
        /// </summary>
        public void Serialize(ref TalnoLia.PacketWriter writer)
        {
            writer.Write(m_value);
        }
        public void Serialize(ref TalnoLia.ContentWriter writer)
        {
            writer.Write(m_value);
        }
    }

    // PKT_C_GS_DEVELOPMENT_START_MATCHING
    public struct PKT_C_GS_DEVELOPMENT_START_MATCHING : TalnoLia.IPKT
    {
        /// <summary>
        /// First on the wire, read before anything else in both reading constructors.
        /// </summary>
        public int m_taskId;
        /// <summary>
        /// This enum and the other two typed enums in this struct each travel as a single byte, not
        /// as their full underlying type.
        /// </summary>
        public TypeDefine.GAME_TYPE m_gameType;
        public TypeDefine.DEFINE_GAME_MODE m_gameMode;
        /// <summary>
        /// Carried as a full int, unlike the byte-sized enums on either side of it.
        /// </summary>
        public int m_maxPlayer;
        public TypeDefine.MAP_CODE m_mapCode;
        public PKT_C_GS_DEVELOPMENT_START_MATCHING(
            ref int taskId,
            ref TypeDefine.GAME_TYPE gameType,
            ref TypeDefine.DEFINE_GAME_MODE gameMode,
            ref int maxPlayer,
            ref TypeDefine.MAP_CODE mapCode)
        {
            m_taskId = taskId;
            m_gameType = gameType;
            m_gameMode = gameMode;
            m_maxPlayer = maxPlayer;
            m_mapCode = mapCode;
        }
        /// <summary>
        /// Field-for-field copy; a field added to the struct must also be added here, in the value
        /// constructor, in both readers and in both Serialize methods.
        /// </summary>
        public PKT_C_GS_DEVELOPMENT_START_MATCHING(ref PKT_C_GS_DEVELOPMENT_START_MATCHING rv)
        {
            m_taskId = rv.m_taskId;
            m_gameType = rv.m_gameType;
            m_gameMode = rv.m_gameMode;
            m_maxPlayer = rv.m_maxPlayer;
            m_mapCode = rv.m_mapCode;
        }
        public PKT_C_GS_DEVELOPMENT_START_MATCHING(ref TalnoLia.PacketReader reader)
        {
            this = new PKT_C_GS_DEVELOPMENT_START_MATCHING();

            // Wire order is taskId, gameType byte, gameMode byte, maxPlayer, mapCode byte, and the
            // reads that follow must keep exactly this order.
            reader.Read(out m_taskId);
            { byte value; reader.Read(out value); m_gameType = (TypeDefine.GAME_TYPE)value; }
            { byte value; reader.Read(out value); m_gameMode = (TypeDefine.DEFINE_GAME_MODE)value; }
            // The byte blocks cast the raw value to the enum without any range check, so an
            // unknown byte becomes an undefined enum value rather than an error.
            reader.Read(out m_maxPlayer);
            { byte value; reader.Read(out value); m_mapCode = (TypeDefine.MAP_CODE)value; }
        }
        public PKT_C_GS_DEVELOPMENT_START_MATCHING(ref TalnoLia.ContentReader reader)
        {
            this = new PKT_C_GS_DEVELOPMENT_START_MATCHING();

            // Identical sequence to the PacketReader overload; a change to one needs the same
            // change here.
            reader.Read(out m_taskId);
            { byte value; reader.Read(out value); m_gameType = (TypeDefine.GAME_TYPE)value; }
            { byte value; reader.Read(out value); m_gameMode = (TypeDefine.DEFINE_GAME_MODE)value; }
            reader.Read(out m_maxPlayer);
            { byte value; reader.Read(out value); m_mapCode = (TypeDefine.MAP_CODE)value; }
        }

        /// <summary>
        /// Each enum is narrowed to byte before writing; in an unchecked context a value above 255
        /// keeps only its low 8 bits, so 300 goes out as 44 and is read back as 44.
        /// </summary>
        public void Serialize(ref TalnoLia.PacketWriter writer)
        {
            writer.Write(m_taskId);
            { byte value = (byte)m_gameType; writer.Write(value); }
            { byte value = (byte)m_gameMode; writer.Write(value); }
            writer.Write(m_maxPlayer);
            { byte value = (byte)m_mapCode; writer.Write(value); }
        }
        /// <summary>
        /// Must write the same fields in the same order as the PacketWriter overload.
        /// </summary>
        public void Serialize(ref TalnoLia.ContentWriter writer)
        {
            writer.Write(m_taskId);
            { byte value = (byte)m_gameType; writer.Write(value); }
            { byte value = (byte)m_gameMode; writer.Write(value); }
            writer.Write(m_maxPlayer);
            { byte value = (byte)m_mapCode; writer.Write(value); }
        }
    }

    // PKT_C_GS_DEVELOPMENT_CHEAT_ADD_ITEM
    public struct PKT_C_GS_DEVELOPMENT_CHEAT_ADD_ITEM : TalnoLia.IPKT
    {
        public int m_taskId;
        /// <summary>
        /// The item code travels as an int, four times the width of the byte-sized enums in
        /// START_MATCHING, and is cast back without validation.
        /// </summary>
        public TypeDefine.ITEM_CODE m_code;
        /// <summary>
        /// A short, so counts run from -32768 to 32767; nothing in this struct rejects zero or
        /// negative values.
        /// </summary>
        public short m_count;
        /// <summary>
        /// A byte, limited to 0 through 255.
        /// </summary>
        public byte m_level;
        public int m_second;
        public PKT_C_GS_DEVELOPMENT_CHEAT_ADD_ITEM(
            ref int taskId,
            ref TypeDefine.ITEM_CODE code,
            ref short count,
            ref byte level,
            ref int second)
        {
            m_taskId = taskId;
            m_code = code;
            m_count = count;
            m_level = level;
            m_second = second;
        }
        public PKT_C_GS_DEVELOPMENT_CHEAT_ADD_ITEM(ref PKT_C_GS_DEVELOPMENT_CHEAT_ADD_ITEM rv)
        {
            m_taskId = rv.m_taskId;
            m_code = rv.m_code;
            m_count = rv.m_count;
            m_level = rv.m_level;
            m_second = rv.m_second;
        }
        public PKT_C_GS_DEVELOPMENT_CHEAT_ADD_ITEM(ref TalnoLia.PacketReader reader)
        {
            this = new PKT_C_GS_DEVELOPMENT_CHEAT_ADD_ITEM();

            // Wire order is taskId, code as int, count, level, second; the mixed widths mean one
            // misplaced read shifts every later field.
            reader.Read(out m_taskId);
            { int value; reader.Read(out value); m_code = (TypeDefine.ITEM_CODE)value; }
            reader.Read(out m_count);
            reader.Read(out m_level);
            reader.Read(out m_second);
        }
        public PKT_C_GS_DEVELOPMENT_CHEAT_ADD_ITEM(ref TalnoLia.ContentReader reader)
        {
            this = new PKT_C_GS_DEVELOPMENT_CHEAT_ADD_ITEM();

            reader.Read(out m_taskId);
            { int value; reader.Read(out value); m_code = (TypeDefine.ITEM_CODE)value; }
            reader.Read(out m_count);
            reader.Read(out m_level);
            reader.Read(out m_second);
        }

        /// <summary>
        /// The enum is cast to int before writing so it matches the int read in both constructors.
        /// </summary>
        public void Serialize(ref TalnoLia.PacketWriter writer)
        {
            writer.Write(m_taskId);
            { int value = (int)m_code; writer.Write(value); }
            writer.Write(m_count);
            writer.Write(m_level);
            writer.Write(m_second);
        }
        public void Serialize(ref TalnoLia.ContentWriter writer)
        {
            writer.Write(m_taskId);
            { int value = (int)m_code; writer.Write(value); }
            writer.Write(m_count);
            writer.Write(m_level);
            writer.Write(m_second);
        }
    }

    // PKT_C_GS_DEVELOPMENT_CHEAT_NEW_PRESET
    public struct PKT_C_GS_DEVELOPMENT_CHEAT_NEW_PRESET : TalnoLia.IPKT
    {
        /// <summary>
        /// The body is nothing but the task id; nothing in the bytes says which request this is.
        /// </summary>
        public int m_taskId;
        public PKT_C_GS_DEVELOPMENT_CHEAT_NEW_PRESET(
            ref int taskId)
        {
            m_taskId = taskId;
        }
        public PKT_C_GS_DEVELOPMENT_CHEAT_NEW_PRESET(ref PKT_C_GS_DEVELOPMENT_CHEAT_NEW_PRESET rv)
        {
            m_taskId = rv.m_taskId;
        }
        public PKT_C_GS_DEVELOPMENT_CHEAT_NEW_PRESET(ref TalnoLia.PacketReader reader)
        {
            this = new PKT_C_GS_DEVELOPMENT_CHEAT_NEW_PRESET();

            // Reads one int and nothing else, the same layout as the three GET_PLAYER structs
            // further down.
            reader.Read(out m_taskId);
        }
        public PKT_C_GS_DEVELOPMENT_CHEAT_NEW_PRESET(ref TalnoLia.ContentReader reader)
        {
            this = new PKT_C_GS_DEVELOPMENT_CHEAT_NEW_PRESET();

            reader.Read(out m_taskId);
        }

        public void Serialize(ref TalnoLia.PacketWriter writer)
        {
            writer.Write(m_taskId);
        }
        public void Serialize(ref TalnoLia.ContentWriter writer)
        {
            writer.Write(m_taskId);
        }
    }

    // PKT_C_GS_DEVELOPMENT_CHEAT_ADD_GOLD_GEM
    public struct PKT_C_GS_DEVELOPMENT_CHEAT_ADD_GOLD_GEM : TalnoLia.IPKT
    {
        public int m_taskId;
        /// <summary>
        /// Both amounts are signed ints, so a negative gold or gem value passes through unchanged.
        /// </summary>
        public int m_gold;
        public int m_gem;
        public PKT_C_GS_DEVELOPMENT_CHEAT_ADD_GOLD_GEM(
            ref int taskId,
            ref int gold,
            ref int gem)
        {
            m_taskId = taskId;
            m_gold = gold;
            m_gem = gem;
        }
        public PKT_C_GS_DEVELOPMENT_CHEAT_ADD_GOLD_GEM(ref PKT_C_GS_DEVELOPMENT_CHEAT_ADD_GOLD_GEM rv)
        {
            m_taskId = rv.m_taskId;
            m_gold = rv.m_gold;
            m_gem = rv.m_gem;
        }
        public PKT_C_GS_DEVELOPMENT_CHEAT_ADD_GOLD_GEM(ref TalnoLia.PacketReader reader)
        {
            this = new PKT_C_GS_DEVELOPMENT_CHEAT_ADD_GOLD_GEM();

            // Wire order is taskId, gold, gem; gold and gem share a type, so swapping these two
            // reads would still parse but exchange the amounts.
            reader.Read(out m_taskId);
            reader.Read(out m_gold);
            reader.Read(out m_gem);
        }
        public PKT_C_GS_DEVELOPMENT_CHEAT_ADD_GOLD_GEM(ref TalnoLia.ContentReader reader)
        {
            this = new PKT_C_GS_DEVELOPMENT_CHEAT_ADD_GOLD_GEM();

            reader.Read(out m_taskId);
            reader.Read(out m_gold);
            reader.Read(out m_gem);
        }

        public void Serialize(ref TalnoLia.PacketWriter writer)
        {
            writer.Write(m_taskId);
            writer.Write(m_gold);
            writer.Write(m_gem);
        }
        public void Serialize(ref TalnoLia.ContentWriter writer)
        {
            writer.Write(m_taskId);
            writer.Write(m_gold);
            writer.Write(m_gem);
        }
    }

    // PKT_C_GS_DEVELOPMENT_CHEAT_ADD_REWARD_BOX
    public struct PKT_C_GS_DEVELOPMENT_CHEAT_ADD_REWARD_BOX : TalnoLia.IPKT
    {
        public int m_taskId;
        /// <summary>
        /// The reward code travels as an int and is cast back to the enum without checking that it
        /// names a defined member.
        /// </summary>
        public TypeDefine.REWARD_CODE m_code;
        public PKT_C_GS_DEVELOPMENT_CHEAT_ADD_REWARD_BOX(
            ref int taskId,
            ref TypeDefine.REWARD_CODE code)
        {
            m_taskId = taskId;
            m_code = code;
        }
        public PKT_C_GS_DEVELOPMENT_CHEAT_ADD_REWARD_BOX(ref PKT_C_GS_DEVELOPMENT_CHEAT_ADD_REWARD_BOX rv)
        {
            m_taskId = rv.m_taskId;
            m_code = rv.m_code;
        }
        public PKT_C_GS_DEVELOPMENT_CHEAT_ADD_REWARD_BOX(ref TalnoLia.PacketReader reader)
        {
            this = new PKT_C_GS_DEVELOPMENT_CHEAT_ADD_REWARD_BOX();

            // Wire order is taskId, then the code as int.
            reader.Read(out m_taskId);
            { int value; reader.Read(out value); m_code = (TypeDefine.REWARD_CODE)value; }
        }
        public PKT_C_GS_DEVELOPMENT_CHEAT_ADD_REWARD_BOX(ref TalnoLia.ContentReader reader)
        {
            this = new PKT_C_GS_DEVELOPMENT_CHEAT_ADD_REWARD_BOX();

            reader.Read(out m_taskId);
            { int value; reader.Read(out value); m_code = (TypeDefine.REWARD_CODE)value; }
        }

        public void Serialize(ref TalnoLia.PacketWriter writer)
        {
            writer.Write(m_taskId);
            { int value = (int)m_code; writer.Write(value); }
        }
        public void Serialize(ref TalnoLia.ContentWriter writer)
        {
            writer.Write(m_taskId);
            { int value = (int)m_code; writer.Write(value); }
        }
    }

    // PKT_C_GS_DEVELOPMENT_CHEAT_LEVEL_UP
    public struct PKT_C_GS_DEVELOPMENT_CHEAT_LEVEL_UP : TalnoLia.IPKT
    {
        public int m_taskId;
        /// <summary>
        /// A ushort, so levels run from 0 to 65535.
        /// </summary>
        public ushort m_level;
        public PKT_C_GS_DEVELOPMENT_CHEAT_LEVEL_UP(
            ref int taskId,
            ref ushort level)
        {
            m_taskId = taskId;
            m_level = level;
        }
        public PKT_C_GS_DEVELOPMENT_CHEAT_LEVEL_UP(ref PKT_C_GS_DEVELOPMENT_CHEAT_LEVEL_UP rv)
        {
            m_taskId = rv.m_taskId;
            m_level = rv.m_level;
        }
        public PKT_C_GS_DEVELOPMENT_CHEAT_LEVEL_UP(ref TalnoLia.PacketReader reader)
        {
            this = new PKT_C_GS_DEVELOPMENT_CHEAT_LEVEL_UP();

            // Wire order is taskId, then level.
            reader.Read(out m_taskId);
            reader.Read(out m_level);
        }
        public PKT_C_GS_DEVELOPMENT_CHEAT_LEVEL_UP(ref TalnoLia.ContentReader reader)
        {
            this = new PKT_C_GS_DEVELOPMENT_CHEAT_LEVEL_UP();

            reader.Read(out m_taskId);
            reader.Read(out m_level);
        }

        public void Serialize(ref TalnoLia.PacketWriter writer)
        {
            writer.Write(m_taskId);
            writer.Write(m_level);
        }
        public void Serialize(ref TalnoLia.ContentWriter writer)
        {
            writer.Write(m_taskId);
            writer.Write(m_level);
        }
    }

    // PKT_C_GS_DEVELOPMENT_CHEAT_CHANGE_ELOSCORE
    public struct PKT_C_GS_DEVELOPMENT_CHEAT_CHANGE_ELOSCORE : TalnoLia.IPKT
    {
        public int m_taskId;
        /// <summary>
        /// A ushort, so scores run from 0 to 65535 and cannot be negative.
        /// </summary>
        public ushort m_score;
        public PKT_C_GS_DEVELOPMENT_CHEAT_CHANGE_ELOSCORE(
            ref int taskId,
            ref ushort score)
        {
            m_taskId = taskId;
            m_score = score;
        }
        public PKT_C_GS_DEVELOPMENT_CHEAT_CHANGE_ELOSCORE(ref PKT_C_GS_DEVELOPMENT_CHEAT_CHANGE_ELOSCORE rv)
        {
            m_taskId = rv.m_taskId;
            m_score = rv.m_score;
        }
        public PKT_C_GS_DEVELOPMENT_CHEAT_CHANGE_ELOSCORE(ref TalnoLia.PacketReader reader)
        {
            this = new PKT_C_GS_DEVELOPMENT_CHEAT_CHANGE_ELOSCORE();

            // Wire order is taskId, then score.
            reader.Read(out m_taskId);
            reader.Read(out m_score);
        }
        public PKT_C_GS_DEVELOPMENT_CHEAT_CHANGE_ELOSCORE(ref TalnoLia.ContentReader reader)
        {
            this = new PKT_C_GS_DEVELOPMENT_CHEAT_CHANGE_ELOSCORE();

            reader.Read(out m_taskId);
            reader.Read(out m_score);
        }

        public void Serialize(ref TalnoLia.PacketWriter writer)
        {
            writer.Write(m_taskId);
            writer.Write(m_score);
        }
        public void Serialize(ref TalnoLia.ContentWriter writer)
        {
            writer.Write(m_taskId);
            writer.Write(m_score);
        }
    }


    // PKT_C_GS_UPDATE_NICKNAME
    public struct PKT_C_GS_UPDATE_NICKNAME : TalnoLia.IPKT
    {
        public int m_taskId;
        /// <summary>
        /// The only variable-length field in this struct, placed between the two ints; how it is
        /// encoded on the wire is left to the reader and writer.
        /// </summary>
        public string m_nickname;
        /// <summary>
        /// The country code travels as an int and is cast back without validation.
        /// </summary>
        public TypeDefine.COUNTRYCODE_CODE m_countryCode;
        public PKT_C_GS_UPDATE_NICKNAME(
            ref int taskId,
            ref string nickname,
            ref TypeDefine.COUNTRYCODE_CODE countryCode)
        {
            m_taskId = taskId;
            m_nickname = nickname;
            m_countryCode = countryCode;
        }
        public PKT_C_GS_UPDATE_NICKNAME(ref PKT_C_GS_UPDATE_NICKNAME rv)
        {
            m_taskId = rv.m_taskId;
            m_nickname = rv.m_nickname;
            m_countryCode = rv.m_countryCode;
        }
        public PKT_C_GS_UPDATE_NICKNAME(ref TalnoLia.PacketReader reader)
        {
            this = new PKT_C_GS_UPDATE_NICKNAME();

            // Wire order is taskId, nickname, countryCode; the country code can only be found
            // after the whole string has been consumed.
            reader.Read(out m_taskId);
            reader.Read(out m_nickname);
            { int value; reader.Read(out value); m_countryCode = (TypeDefine.COUNTRYCODE_CODE)value; }
        }
        public PKT_C_GS_UPDATE_NICKNAME(ref TalnoLia.ContentReader reader)
        {
            this = new PKT_C_GS_UPDATE_NICKNAME();

            reader.Read(out m_taskId);
            reader.Read(out m_nickname);
            { int value; reader.Read(out value); m_countryCode = (TypeDefine.COUNTRYCODE_CODE)value; }
        }

        public void Serialize(ref TalnoLia.PacketWriter writer)
        {
            writer.Write(m_taskId);
            // The string is written before the country code, matching the read order.
            writer.Write(m_nickname);
            { int value = (int)m_countryCode; writer.Write(value); }
        }
        public void Serialize(ref TalnoLia.ContentWriter writer)
        {
            writer.Write(m_taskId);
            writer.Write(m_nickname);
            { int value = (int)m_countryCode; writer.Write(value); }
        }
    }

    // PKT_C_GS_SEARCH_PLAYER
    public struct PKT_C_GS_SEARCH_PLAYER : TalnoLia.IPKT
    {
        public int m_taskId;
        /// <summary>
        /// The search text is written after the task id, as the only other field.
        /// </summary>
        public string m_nickname;
        public PKT_C_GS_SEARCH_PLAYER(
            ref int taskId,
            ref string nickname)
        {
            m_taskId = taskId;
            m_nickname = nickname;
        }
        public PKT_C_GS_SEARCH_PLAYER(ref PKT_C_GS_SEARCH_PLAYER rv)
        {
            m_taskId = rv.m_taskId;
            m_nickname = rv.m_nickname;
        }
        public PKT_C_GS_SEARCH_PLAYER(ref TalnoLia.PacketReader reader)
        {
            this = new PKT_C_GS_SEARCH_PLAYER();

            reader.Read(out m_taskId);
            // Wire order is taskId, then nickname.
            reader.Read(out m_nickname);
        }
        public PKT_C_GS_SEARCH_PLAYER(ref TalnoLia.ContentReader reader)
        {
            this = new PKT_C_GS_SEARCH_PLAYER();

            reader.Read(out m_taskId);
            reader.Read(out m_nickname);
        }

        public void Serialize(ref TalnoLia.PacketWriter writer)
        {
            writer.Write(m_taskId);
            writer.Write(m_nickname);
        }
        public void Serialize(ref TalnoLia.ContentWriter writer)
        {
            writer.Write(m_taskId);
            writer.Write(m_nickname);
        }
    }

    // PKT_C_GS_GET_PLAYER_DATA
    public struct PKT_C_GS_GET_PLAYER_DATA : TalnoLia.IPKT
    {
        /// <summary>
        /// This struct, the two that follow and NEW_PRESET all have the identical one-int layout,
        /// so their bytes alone cannot tell them apart.
        /// </summary>
        public int m_taskId;
        public PKT_C_GS_GET_PLAYER_DATA(
            ref int taskId)
        {
            m_taskId = taskId;
        }
        public PKT_C_GS_GET_PLAYER_DATA(ref PKT_C_GS_GET_PLAYER_DATA rv)
        {
            m_taskId = rv.m_taskId;
        }
        public PKT_C_GS_GET_PLAYER_DATA(ref TalnoLia.PacketReader reader)
        {
            this = new PKT_C_GS_GET_PLAYER_DATA();

            reader.Read(out m_taskId);
        }
        public PKT_C_GS_GET_PLAYER_DATA(ref TalnoLia.ContentReader reader)
        {
            this = new PKT_C_GS_GET_PLAYER_DATA();

            reader.Read(out m_taskId);
        }

        public void Serialize(ref TalnoLia.PacketWriter writer)
        {
            writer.Write(m_taskId);
        }
        public void Serialize(ref TalnoLia.ContentWriter writer)
        {
            writer.Write(m_taskId);
        }
    }

    // PKT_C_GS_GET_PLAYER_ADDITIONAL_DATA
    public struct PKT_C_GS_GET_PLAYER_ADDITIONAL_DATA : TalnoLia.IPKT
    {
        /// <summary>
        /// Same single-int layout as PKT_C_GS_GET_PLAYER_DATA.
        /// </summary>
        public int m_taskId;
        public PKT_C_GS_GET_PLAYER_ADDITIONAL_DATA(
            ref int taskId)
        {
            m_taskId = taskId;
        }
        public PKT_C_GS_GET_PLAYER_ADDITIONAL_DATA(ref PKT_C_GS_GET_PLAYER_ADDITIONAL_DATA rv)
        {
            m_taskId = rv.m_taskId;
        }
        public PKT_C_GS_GET_PLAYER_ADDITIONAL_DATA(ref TalnoLia.PacketReader reader)
        {
            this = new PKT_C_GS_GET_PLAYER_ADDITIONAL_DATA();

            reader.Read(out m_taskId);
        }
        public PKT_C_GS_GET_PLAYER_ADDITIONAL_DATA(ref TalnoLia.ContentReader reader)
        {
            this = new PKT_C_GS_GET_PLAYER_ADDITIONAL_DATA();

            reader.Read(out m_taskId);
        }

        public void Serialize(ref TalnoLia.PacketWriter writer)
        {
            writer.Write(m_taskId);
        }
        public void Serialize(ref TalnoLia.ContentWriter writer)
        {
            writer.Write(m_taskId);
        }
    }

    // PKT_C_GS_GET_PLAYER_POST_DATA
    public struct PKT_C_GS_GET_PLAYER_POST_DATA : TalnoLia.IPKT
    {
        /// <summary>
        /// Same single-int layout as PKT_C_GS_GET_PLAYER_DATA.
        /// </summary>
        public int m_taskId;
        public PKT_C_GS_GET_PLAYER_POST_DATA(
            ref int taskId)
        {
            m_taskId = taskId;
        }
        public PKT_C_GS_GET_PLAYER_POST_DATA(ref PKT_C_GS_GET_PLAYER_POST_DATA rv)
        {
            m_taskId = rv.m_taskId;
        }
        public PKT_C_GS_GET_PLAYER_POST_DATA(ref TalnoLia.PacketReader reader)
        {
            this = new PKT_C_GS_GET_PLAYER_POST_DATA();

            reader.Read(out m_taskId);
        }
        public PKT_C_GS_GET_PLAYER_POST_DATA(ref TalnoLia.ContentReader reader)
        {
            this = new PKT_C_GS_GET_PLAYER_POST_DATA();

            reader.Read(out m_taskId);
        }

        public void Serialize(ref TalnoLia.PacketWriter writer)
        {
            writer.Write(m_taskId);
        }
        public void Serialize(ref TalnoLia.ContentWriter writer)
        {
            writer.Write(m_taskId);
        }
    }

    // PKT_C_GS_GET_PLAYER_POST_ITEM
    public struct PKT_C_GS_GET_PLAYER_POST_ITEM : TalnoLia.IPKT
    {
        public int m_taskId;
        /// <summary>
        /// A long, written after the int task id.
        /// </summary>
        public long m_postID;
        public PKT_C_GS_GET_PLAYER_POST_ITEM(
            ref int taskId,
            ref long postID)
        {
            m_taskId = taskId;
            m_postID = postID;
        }
        public PKT_C_GS_GET_PLAYER_POST_ITEM(ref PKT_C_GS_GET_PLAYER_POST_ITEM rv)
        {
            m_taskId = rv.m_taskId;
            m_postID = rv.m_postID;
        }
        public PKT_C_GS_GET_PLAYER_POST_ITEM(ref TalnoLia.PacketReader reader)
        {
            this = new PKT_C_GS_GET_PLAYER_POST_ITEM();

            // Wire order is taskId, then postID.
            reader.Read(out m_taskId);
            reader.Read(out m_postID);
        }
        public PKT_C_GS_GET_PLAYER_POST_ITEM(ref TalnoLia.ContentReader reader)
        {
            this = new PKT_C_GS_GET_PLAYER_POST_ITEM();

            reader.Read(out m_taskId);
            reader.Read(out m_postID);
        }

        public void Serialize(ref TalnoLia.PacketWriter writer)
        {
            writer.Write(m_taskId);
            writer.Write(m_postID);
        }
        public void Serialize(ref TalnoLia.ContentWriter writer)
        {
            writer.Write(m_taskId);
            writer.Write(m_postID);
        }
    }
}
