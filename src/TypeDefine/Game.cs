/*
 * Carries match results, rewards, season scores, inbox posts, loadout presets, reward boxes, and
 * action or command targets in binary form. Each struct pairs a field-by-field constructor with
 * Serialize and Deserialize methods for two stream kinds, PacketWriter/PacketReader and
 * ContentWriter/ContentReader, whose bodies handle the same fields in the same order. Larger
 * records nest smaller ones by calling their methods on the same writer or reader, so GameResult
 * flattens BattleResult, GameReward with its RewardBoxInfo, and CompetitionResult into one
 * sequence. Lists share one layout: a presence byte, an int count, then the elements. Enums travel
 * as a byte or an int.
 */
using System.Collections.Generic;
using System;
using TalnoLia;

namespace TypeDefine
{
    /// <summary>
    /// Holds the reward for one game. Its layout is six scalars followed inline by the box's own
    /// fields, and Deserialize reads them back strictly in that order. A field change therefore has
    /// to be made identically in both Serialize and both Deserialize bodies.
    /// </summary>
    [Serializable]
    public struct GameReward
    {
        public ushort m_level;
        public int m_exp;
        public uint m_gold;
        /// <summary>
        /// m_getGold and m_getMeal are signed shorts while m_gold is unsigned, so only these two
        /// can hold negative values.
        /// </summary>
        public short m_getGold;
        public short m_getMeal;
        /// <summary>
        /// Signed int, so it can be negative.
        /// </summary>
        public int m_applyEloScore;
        public RewardBoxInfo m_getBox;

        public GameReward(ushort level, int exp, uint gold, short getGold, short getMeal, int applyEloScore, RewardBoxInfo getBox)
        {
            this.m_level = level;
            this.m_exp = exp;
            this.m_gold = gold;
            this.m_getGold = getGold;
            this.m_getMeal = getMeal;
            this.m_applyEloScore = applyEloScore;
            this.m_getBox = getBox;
        }
        /// <summary>
        /// Writes the fields in declaration order. m_getBox goes last through its own Serialize on
        /// the same writer, so its fields follow m_applyEloScore directly. The ref parameter makes
        /// the nested call advance the caller's writer, not a copy, when the writer is a value
        /// type.
        /// </summary>
        public void Serialize(ref PacketWriter writer)
        {
            writer.Write(m_level);
            writer.Write(m_exp);
            writer.Write(m_gold);
            writer.Write(m_getGold);
            writer.Write(m_getMeal);
            writer.Write(m_applyEloScore);
            m_getBox.Serialize(ref writer);
        }
        /// <summary>
        /// Mirrors the PacketWriter overload field for field. A change to one overload needs the
        /// same change here to keep the two layouts alike.
        /// </summary>
        public void Serialize(ref ContentWriter writer)
        {
            writer.Write(m_level);
            writer.Write(m_exp);
            writer.Write(m_gold);
            writer.Write(m_getGold);
            writer.Write(m_getMeal);
            writer.Write(m_applyEloScore);
            m_getBox.Serialize(ref writer);
        }
        /// <summary>
        /// Reads fields back in exactly the order Serialize wrote them and overwrites every field,
        /// so a default-constructed value is a valid starting point. m_getBox is filled in place,
        /// because calling a method on a struct field inside a struct method mutates that field
        /// rather than a copy.
        /// </summary>
        public void Deserialize(ref PacketReader reader)
        {
            reader.Read(out m_level);
            reader.Read(out m_exp);
            reader.Read(out m_gold);
            reader.Read(out m_getGold);
            reader.Read(out m_getMeal);
            reader.Read(out m_applyEloScore);
            m_getBox.Deserialize(ref reader);
        }
        public void Deserialize(ref ContentReader reader)
        {
            reader.Read(out m_level);
            reader.Read(out m_exp);
            reader.Read(out m_gold);
            reader.Read(out m_getGold);
            reader.Read(out m_getMeal);
            reader.Read(out m_applyEloScore);
            m_getBox.Deserialize(ref reader);
        }
    }

    /// <summary>
    /// Per-player score line with a kill count and total. All four fields are scalars, so its
    /// layout has no presence byte or count.
    /// </summary>
    [Serializable]
    public struct playerScoreResult
    {
        public long m_playerID;
        public ushort m_actorId;
        public ushort m_kill;
        public ushort m_totalScore;

        public playerScoreResult(long playerID, ushort actorId, ushort kill, ushort totalScore)
        {
            this.m_playerID = playerID;
            this.m_actorId = actorId;
            this.m_kill = kill;
            this.m_totalScore = totalScore;
        }
        /// <summary>
        /// Writes player ID, actor ID, kills and total score in that order. Both Deserialize
        /// overloads read them back in the same order.
        /// </summary>
        public void Serialize(ref PacketWriter writer)
        {
            writer.Write(m_playerID);
            writer.Write(m_actorId);
            writer.Write(m_kill);
            writer.Write(m_totalScore);
        }
        public void Serialize(ref ContentWriter writer)
        {
            writer.Write(m_playerID);
            writer.Write(m_actorId);
            writer.Write(m_kill);
            writer.Write(m_totalScore);
        }
        public void Deserialize(ref PacketReader reader)
        {
            reader.Read(out m_playerID);
            reader.Read(out m_actorId);
            reader.Read(out m_kill);
            reader.Read(out m_totalScore);
        }
        public void Deserialize(ref ContentReader reader)
        {
            reader.Read(out m_playerID);
            reader.Read(out m_actorId);
            reader.Read(out m_kill);
            reader.Read(out m_totalScore);
        }
    }
    /// <summary>
    /// Per-player result with a nullable score list. The result enum is narrowed to one byte on the
    /// wire, so only values that fit in a byte come back unchanged.
    /// </summary>
    [Serializable]
    public struct IngameResult
    {
        public long m_playerID;
        public ushort m_actorId;
        public GAME_RESULT m_result;
        public List<ushort> m_gameScore;

        public IngameResult(long playerID, ushort actorId, GAME_RESULT result, List<ushort> gameScore)
        {
            this.m_playerID = playerID;
            this.m_actorId = actorId;
            this.m_result = result;
            this.m_gameScore = gameScore;
        }
        /// <summary>
        /// Layout is player ID, actor ID, result byte, then the list block. The block starts with a
        /// marker byte where 0, not 1, means a list follows and 1 means null. A present list then
        /// carries its int count and each ushort. Example: m_gameScore = [5, 7] writes marker 0,
        /// count 2, 5, 7; a null list writes marker 1 and nothing more.
        /// </summary>
        public void Serialize(ref PacketWriter writer)
        {
            writer.Write(m_playerID);
            writer.Write(m_actorId);
            byte _result = (byte)(m_result);
            writer.Write(_result);
            if (m_gameScore != null)
            {
                byte bNotNull = (byte)(0);
                writer.Write(bNotNull);
                // The count is taken once before the loop. An empty list still writes marker 0 and
                // count 0, so it comes back as an empty list rather than null.
                int cnt = m_gameScore.Count;
                writer.Write(cnt);
                for (int i = 0; i < cnt; i++)
                {
                    writer.Write(m_gameScore[i]);
                }
            }
            else
            {
                byte bNotNull = (byte)(1);
                writer.Write(bNotNull);
            }
        }
        /// <summary>
        /// Same layout as the PacketWriter overload, including marker 0 for a present list and 1
        /// for null.
        /// </summary>
        public void Serialize(ref ContentWriter writer)
        {
            writer.Write(m_playerID);
            writer.Write(m_actorId);
            byte _result = (byte)(m_result);
            writer.Write(_result);
            if (m_gameScore != null)
            {
                byte bNotNull = (byte)(0);
                writer.Write(bNotNull);
                int cnt = m_gameScore.Count;
                writer.Write(cnt);
                for (int i = 0; i < cnt; i++)
                {
                    writer.Write(m_gameScore[i]);
                }
            }
            else
            {
                byte bNotNull = (byte)(1);
                writer.Write(bNotNull);
            }
        }
        /// <summary>
        /// Any marker other than 0 yields null, not only 1. With marker 0 a fresh list is built and
        /// the count drives the loop, so a count of 0 or below leaves it empty. The list is always
        /// replaced, never appended to, so a reused struct keeps no earlier scores.
        /// </summary>
        public void Deserialize(ref PacketReader reader)
        {
            reader.Read(out m_playerID);
            reader.Read(out m_actorId);
            byte _result;
            reader.Read(out _result);
            m_result = (GAME_RESULT)(_result);
            byte bNotNull;
            reader.Read(out bNotNull);
            if (bNotNull == 0)
            {
                m_gameScore = new List<ushort>();
                int cnt = 0;
                reader.Read(out cnt);
                for (int i = 0; i < cnt; i++)
                {
                    ushort element;
                    reader.Read(out element);
                    m_gameScore.Add(element);
                }
            }
            else
            {
                m_gameScore = null;
            }
        }
        /// <summary>
        /// Same steps as the PacketReader overload: a fresh list for marker 0, null for any other
        /// marker.
        /// </summary>
        public void Deserialize(ref ContentReader reader)
        {
            reader.Read(out m_playerID);
            reader.Read(out m_actorId);
            byte _result;
            reader.Read(out _result);
            m_result = (GAME_RESULT)(_result);
            byte bNotNull;
            reader.Read(out bNotNull);
            if (bNotNull == 0)
            {
                m_gameScore = new List<ushort>();
                int cnt = 0;
                reader.Read(out cnt);
                for (int i = 0; i < cnt; i++)
                {
                    ushort element;
                    reader.Read(out element);
                    m_gameScore.Add(element);
                }
            }
            else
            {
                m_gameScore = null;
            }
        }
    }

    /// <summary>
    /// Pairs a mode-specific data kind with a ushort value. The kind travels as one byte ahead of
    /// the value.
    /// </summary>
    [Serializable]
    public struct ModeData
    {
        public MODE_DATA_TYPE m_type;
        public ushort m_value;

        public ModeData(MODE_DATA_TYPE type, ushort value)
        {
            this.m_type = type;
            this.m_value = value;
        }
        /// <summary>
        /// Writes the type byte first, then the value. BattleResult calls this for each element of
        /// its mode list, so this element layout is also part of that record's layout.
        /// </summary>
        public void Serialize(ref PacketWriter writer)
        {
            byte _type = (byte)(m_type);
            writer.Write(_type);
            writer.Write(m_value);
        }
        public void Serialize(ref ContentWriter writer)
        {
            byte _type = (byte)(m_type);
            writer.Write(_type);
            writer.Write(m_value);
        }
        /// <summary>
        /// The cast back to the enum accepts any byte, so a value with no named member comes
        /// through as that raw number.
        /// </summary>
        public void Deserialize(ref PacketReader reader)
        {
            byte _type;
            reader.Read(out _type);
            m_type = (MODE_DATA_TYPE)(_type);
            reader.Read(out m_value);
        }
        public void Deserialize(ref ContentReader reader)
        {
            byte _type;
            reader.Read(out _type);
            m_type = (MODE_DATA_TYPE)(_type);
            reader.Read(out m_value);
        }
    }
    // 전투 보상(인게임 점수, 경험치, 골드, 모드별 데이터).
    [Serializable]
    public struct BattleResult
    {
        /// <summary>
        /// Fields are written in declaration order. Every enum goes out as a byte and m_modeData as
        /// a marker-and-count block. Reordering a field changes the layout that both Deserialize
        /// overloads depend on.
        /// </summary>
        public long m_playerID;
        public bool m_escaped;
        public TEAM m_team;
        public GAME_RESULT m_result;
        public ushort m_kill;
        public ushort m_damageScore;
        public ushort m_useAbility;
        public ushort m_teamContribution;
        public ushort m_total;
        public ushort m_addedExp;
        public ushort m_addedGold;
        /// <summary>
        /// The three medal ranks are each narrowed to a single byte on the wire, like m_team and
        /// m_result.
        /// </summary>
        public MEDAL_RANK m_killMedal;
        public MEDAL_RANK m_damgaeMedal;
        public MEDAL_RANK m_supportMedal;
        /// <summary>
        /// May be null. Serialize encodes null and empty differently (marker 1 versus marker 0 with
        /// count 0), and Deserialize restores that distinction.
        /// </summary>
        public List<ModeData> m_modeData;
        public ushort m_mvpActorId;
        public bool m_mvpState;
        public int m_playTime;   //서버 용 정산 플레이타임 (초).

        /// <summary>
        /// Takes every field in declaration order and stores it as given. Values such as m_total
        /// are not recomputed from the component scores.
        /// </summary>
        public BattleResult(long playerID, bool escaped, TEAM team, GAME_RESULT result, ushort kill, ushort damageScore
                            , ushort useAbility, ushort teamContribution, ushort total, ushort addedExp, ushort addedGold
                            , MEDAL_RANK killMedal, MEDAL_RANK damgaeMedal, MEDAL_RANK supportMedal, List<ModeData> modeData, ushort mvpActorId, bool mvpState, int playTime)
        {
            this.m_playerID = playerID;
            this.m_escaped = escaped;
            this.m_team = team;
            this.m_result = result;
            this.m_kill = kill;
            this.m_damageScore = damageScore;
            this.m_useAbility = useAbility;
            this.m_teamContribution = teamContribution;
            this.m_total = total;
            this.m_addedExp = addedExp;
            this.m_addedGold = addedGold;
            this.m_killMedal = killMedal;
            this.m_damgaeMedal = damgaeMedal;
            this.m_supportMedal = supportMedal;
            this.m_modeData = modeData;
            this.m_mvpActorId = mvpActorId;
            this.m_mvpState = mvpState;
            this.m_playTime = playTime;
        }
        /// <summary>
        /// Writes the fixed part, then the mode-data block, then m_mvpActorId, m_mvpState and
        /// m_playTime. The block's length depends on the list, so these last three have no fixed
        /// position and are reached only by reading the block first. Example: two ModeData entries
        /// give marker 0, count 2, a type byte and value for each, then the three trailing fields.
        /// </summary>
        public void Serialize(ref PacketWriter writer)
        {
            writer.Write(m_playerID);
            writer.Write(m_escaped);
            byte _team = (byte)(m_team);
            writer.Write(_team);
            byte _result = (byte)(m_result);
            writer.Write(_result);
            writer.Write(m_kill);
            writer.Write(m_damageScore);
            writer.Write(m_useAbility);
            writer.Write(m_teamContribution);
            writer.Write(m_total);
            writer.Write(m_addedExp);
            writer.Write(m_addedGold);
            byte _killMedal = (byte)(m_killMedal);
            writer.Write(_killMedal);
            byte _damgaeMedal = (byte)(m_damgaeMedal);
            writer.Write(_damgaeMedal);
            byte _supportMedal = (byte)(m_supportMedal);
            writer.Write(_supportMedal);
            if (m_modeData != null)
            {
                byte bNotNull = (byte)(0);
                writer.Write(bNotNull);
                int cnt = m_modeData.Count;
                writer.Write(cnt);
                for (int i = 0; i < cnt; i++)
                {
                    // Indexing a list of structs returns a copy. That is fine here because
                    // Serialize only reads fields.
                    m_modeData[i].Serialize(ref writer);
                }
            }
            else
            {
                byte bNotNull = (byte)(1);
                writer.Write(bNotNull);
            }
            writer.Write(m_mvpActorId);
            writer.Write(m_mvpState);
            writer.Write(m_playTime);
        }
        /// <summary>
        /// Mirrors the PacketWriter overload step for step, including placing the mode block
        /// between the medals and the trailing fields.
        /// </summary>
        public void Serialize(ref ContentWriter writer)
        {
            writer.Write(m_playerID);
            writer.Write(m_escaped);
            byte _team = (byte)(m_team);
            writer.Write(_team);
            byte _result = (byte)(m_result);
            writer.Write(_result);
            writer.Write(m_kill);
            writer.Write(m_damageScore);
            writer.Write(m_useAbility);
            writer.Write(m_teamContribution);
            writer.Write(m_total);
            writer.Write(m_addedExp);
            writer.Write(m_addedGold);
            byte _killMedal = (byte)(m_killMedal);
            writer.Write(_killMedal);
            byte _damgaeMedal = (byte)(m_damgaeMedal);
            writer.Write(_damgaeMedal);
            byte _supportMedal = (byte)(m_supportMedal);
            writer.Write(_supportMedal);
            if (m_modeData != null)
            {
                byte bNotNull = (byte)(0);
                writer.Write(bNotNull);
                int cnt = m_modeData.Count;
                writer.Write(cnt);
                for (int i = 0; i < cnt; i++)
                {
                    m_modeData[i].Serialize(ref writer);
                }
            }
            else
            {
                byte bNotNull = (byte)(1);
                writer.Write(bNotNull);
            }
            writer.Write(m_mvpActorId);
            writer.Write(m_mvpState);
            writer.Write(m_playTime);
        }
        /// <summary>
        /// Reads in the write order and casts enum bytes straight back without range checks. The
        /// three trailing fields are read after the mode block, so a count that differs from what
        /// was written shifts those reads.
        /// </summary>
        public void Deserialize(ref PacketReader reader)
        {
            reader.Read(out m_playerID);
            reader.Read(out m_escaped);
            byte _team;
            reader.Read(out _team);
            m_team = (TEAM)(_team);
            byte _result;
            reader.Read(out _result);
            m_result = (GAME_RESULT)(_result);
            reader.Read(out m_kill);
            reader.Read(out m_damageScore);
            reader.Read(out m_useAbility);
            reader.Read(out m_teamContribution);
            reader.Read(out m_total);
            reader.Read(out m_addedExp);
            reader.Read(out m_addedGold);
            byte _killMedal;
            reader.Read(out _killMedal);
            m_killMedal = (MEDAL_RANK)(_killMedal);
            byte _damgaeMedal;
            reader.Read(out _damgaeMedal);
            m_damgaeMedal = (MEDAL_RANK)(_damgaeMedal);
            byte _supportMedal;
            reader.Read(out _supportMedal);
            m_supportMedal = (MEDAL_RANK)(_supportMedal);
            byte bNotNull;
            reader.Read(out bNotNull);
            if (bNotNull == 0)
            {
                m_modeData = new List<ModeData>();
                int cnt = 0;
                reader.Read(out cnt);
                for (int i = 0; i < cnt; i++)
                {
                    // Each element starts as a default ModeData that its own Deserialize fills;
                    // Add then stores a copy of it in the list.
                    var element = new ModeData();
                    element.Deserialize(ref reader);
                    m_modeData.Add(element);
                }
            }
            else
            {
                m_modeData = null;
            }
            reader.Read(out m_mvpActorId);
            reader.Read(out m_mvpState);
            reader.Read(out m_playTime);
        }
        /// <summary>
        /// Same order as the PacketReader overload. Both must stay aligned with the Serialize
        /// overloads.
        /// </summary>
        public void Deserialize(ref ContentReader reader)
        {
            reader.Read(out m_playerID);
            reader.Read(out m_escaped);
            byte _team;
            reader.Read(out _team);
            m_team = (TEAM)(_team);
            byte _result;
            reader.Read(out _result);
            m_result = (GAME_RESULT)(_result);
            reader.Read(out m_kill);
            reader.Read(out m_damageScore);
            reader.Read(out m_useAbility);
            reader.Read(out m_teamContribution);
            reader.Read(out m_total);
            reader.Read(out m_addedExp);
            reader.Read(out m_addedGold);
            byte _killMedal;
            reader.Read(out _killMedal);
            m_killMedal = (MEDAL_RANK)(_killMedal);
            byte _damgaeMedal;
            reader.Read(out _damgaeMedal);
            m_damgaeMedal = (MEDAL_RANK)(_damgaeMedal);
            byte _supportMedal;
            reader.Read(out _supportMedal);
            m_supportMedal = (MEDAL_RANK)(_supportMedal);
            byte bNotNull;
            reader.Read(out bNotNull);
            if (bNotNull == 0)
            {
                m_modeData = new List<ModeData>();
                int cnt = 0;
                reader.Read(out cnt);
                for (int i = 0; i < cnt; i++)
                {
                    var element = new ModeData();
                    element.Deserialize(ref reader);
                    m_modeData.Add(element);
                }
            }
            else
            {
                m_modeData = null;
            }
            reader.Read(out m_mvpActorId);
            reader.Read(out m_mvpState);
            reader.Read(out m_playTime);
        }
    }

    // 경쟁전(시즌전) 결과.
    [Serializable]
    public struct CompetitionResult
    {
        /// <summary>
        /// Progress is narrowed to a byte but m_grade is widened to an int, so the two enums take
        /// different writer overloads.
        /// </summary>
        public SEASON_PROGRESS m_progress;
        public SEASONGRADE_CODE m_grade;
        /// <summary>
        /// m_addedScore is signed and m_seasonScore unsigned, so only the added score can go below
        /// zero.
        /// </summary>
        public short m_addedScore;
        public ushort m_seasonScore;

        public CompetitionResult(SEASON_PROGRESS progress, SEASONGRADE_CODE grade, short addedScore, ushort seasonScore)
        {
            this.m_progress = progress;
            this.m_grade = grade;
            this.m_addedScore = addedScore;
            this.m_seasonScore = seasonScore;
        }

        /// <summary>
        /// Order is progress byte, grade int, added score, season score.
        /// </summary>
        public void Serialize(ref PacketWriter writer)
        {
            byte _progress = (byte)(m_progress);
            writer.Write(_progress);
            int _grade = (int)(m_grade);
            writer.Write(_grade);
            writer.Write(m_addedScore);
            writer.Write(m_seasonScore);
        }
        public void Serialize(ref ContentWriter writer)
        {
            byte _progress = (byte)(m_progress);
            writer.Write(_progress);
            int _grade = (int)(m_grade);
            writer.Write(_grade);
            writer.Write(m_addedScore);
            writer.Write(m_seasonScore);
        }
        /// <summary>
        /// Each enum is read into a local of the type it was written as, then cast. Reading m_grade
        /// as a byte here would misalign every field after it.
        /// </summary>
        public void Deserialize(ref PacketReader reader)
        {
            byte _progress;
            reader.Read(out _progress);
            m_progress = (SEASON_PROGRESS)(_progress);
            int _grade;
            reader.Read(out _grade);
            m_grade = (SEASONGRADE_CODE)(_grade);
            reader.Read(out m_addedScore);
            reader.Read(out m_seasonScore);
        }
        public void Deserialize(ref ContentReader reader)
        {
            byte _progress;
            reader.Read(out _progress);
            m_progress = (SEASON_PROGRESS)(_progress);
            int _grade;
            reader.Read(out _grade);
            m_grade = (SEASONGRADE_CODE)(_grade);
            reader.Read(out m_addedScore);
            reader.Read(out m_seasonScore);
        }
    }

    // 게임결과.
    [Serializable]
    public struct GameResult
    {
        /// <summary>
        /// Layout is game type byte, game mode byte, then the three nested records written inline
        /// by their own Serialize methods. Nothing marks their lengths, so a change in any nested
        /// layout moves where the following record starts.
        /// </summary>
        public GAME_TYPE m_gameType;
        public DEFINE_GAME_MODE m_gameMode;
        public BattleResult m_battleResult;
        public GameReward m_gameReward;
        public CompetitionResult m_competitionResult;

        public GameResult(GAME_TYPE gameType, DEFINE_GAME_MODE gameMode
                            , BattleResult battleResult, GameReward gameReward, CompetitionResult competitionResult)
        {
            this.m_gameType = gameType;
            this.m_gameMode = gameMode;
            this.m_battleResult = battleResult;
            this.m_gameReward = gameReward;
            this.m_competitionResult = competitionResult;
        }
        /// <summary>
        /// Full order: type, mode, the BattleResult fields with its mode block and trailing fields,
        /// the GameReward scalars followed by its RewardBoxInfo, then CompetitionResult. All nested
        /// calls share the one writer passed by ref.
        /// </summary>
        public void Serialize(ref PacketWriter writer)
        {
            byte _gameType = (byte)(m_gameType);
            writer.Write(_gameType);
            byte _gameMode = (byte)(m_gameMode);
            writer.Write(_gameMode);
            m_battleResult.Serialize(ref writer);
            m_gameReward.Serialize(ref writer);
            m_competitionResult.Serialize(ref writer);
        }
        public void Serialize(ref ContentWriter writer)
        {
            byte _gameType = (byte)(m_gameType);
            writer.Write(_gameType);
            byte _gameMode = (byte)(m_gameMode);
            writer.Write(_gameMode);
            m_battleResult.Serialize(ref writer);
            m_gameReward.Serialize(ref writer);
            m_competitionResult.Serialize(ref writer);
        }
        /// <summary>
        /// Reads the two enum bytes, then fills each nested field in place. The nested Deserialize
        /// calls must run in the order Serialize used: BattleResult, then GameReward, then
        /// CompetitionResult.
        /// </summary>
        public void Deserialize(ref PacketReader reader)
        {
            byte _gameType;
            reader.Read(out _gameType);
            m_gameType = (GAME_TYPE)(_gameType);
            byte _gameMode;
            reader.Read(out _gameMode);
            m_gameMode = (DEFINE_GAME_MODE)(_gameMode);
            m_battleResult.Deserialize(ref reader);
            m_gameReward.Deserialize(ref reader);
            m_competitionResult.Deserialize(ref reader);
        }
        public void Deserialize(ref ContentReader reader)
        {
            byte _gameType;
            reader.Read(out _gameType);
            m_gameType = (GAME_TYPE)(_gameType);
            byte _gameMode;
            reader.Read(out _gameMode);
            m_gameMode = (DEFINE_GAME_MODE)(_gameMode);
            m_battleResult.Deserialize(ref reader);
            m_gameReward.Deserialize(ref reader);
            m_competitionResult.Deserialize(ref reader);
        }
    }
    //inbox 구조.
    [Serializable]
    public struct PostItem
    {
        public long m_postID;          //Post ID
        public long m_playerID;        //Player ID
        public DateTime m_expireTime;      //Expire time
        public string m_postMessage;       //내용
        public string m_senderName;        //발송자 닉네임
        public ITEM_CODE m_itemCode;       //아이템 code
        public int m_itemCount;        //수량(서버에서 일단 int로 저장함)

        /// <summary>
        /// Stores the arguments as given. The strings are not checked for null before they reach
        /// the writer.
        /// </summary>
        public PostItem(long postID, long playerID, DateTime expireTime, string postMessage, string senderName, ITEM_CODE itemCode, int itemCount)
        {
            this.m_postID = postID;
            this.m_playerID = playerID;
            this.m_expireTime = expireTime;
            this.m_postMessage = postMessage;
            this.m_senderName = senderName;
            this.m_itemCode = itemCode;
            this.m_itemCount = itemCount;
        }
        /// <summary>
        /// Order is post ID, player ID, expiry time, message, sender name, item code as int, count.
        /// The DateTime and string values go through the writer's own overloads, so their encoding
        /// is whatever those overloads produce.
        /// </summary>
        public void Serialize(ref PacketWriter writer)
        {
            writer.Write(m_postID);
            writer.Write(m_playerID);
            writer.Write(m_expireTime);
            writer.Write(m_postMessage);
            writer.Write(m_senderName);
            int _itemCode = (int)(m_itemCode);
            writer.Write(_itemCode);
            writer.Write(m_itemCount);
        }
        public void Serialize(ref ContentWriter writer)
        {
            writer.Write(m_postID);
            writer.Write(m_playerID);
            writer.Write(m_expireTime);
            writer.Write(m_postMessage);
            writer.Write(m_senderName);
            int _itemCode = (int)(m_itemCode);
            writer.Write(_itemCode);
            writer.Write(m_itemCount);
        }
        /// <summary>
        /// Reads in the same order. The item code is read as an int and cast back, matching the int
        /// it was written as.
        /// </summary>
        public void Deserialize(ref PacketReader reader)
        {
            reader.Read(out m_postID);
            reader.Read(out m_playerID);
            reader.Read(out m_expireTime);
            reader.Read(out m_postMessage);
            reader.Read(out m_senderName);
            int _itemCode;
            reader.Read(out _itemCode);
            m_itemCode = (ITEM_CODE)(_itemCode);
            reader.Read(out m_itemCount);
        }
        public void Deserialize(ref ContentReader reader)
        {
            reader.Read(out m_postID);
            reader.Read(out m_playerID);
            reader.Read(out m_expireTime);
            reader.Read(out m_postMessage);
            reader.Read(out m_senderName);
            int _itemCode;
            reader.Read(out _itemCode);
            m_itemCode = (ITEM_CODE)(_itemCode);
            reader.Read(out m_itemCount);
        }
    }
    /// <summary>
    /// One preset slot entry: an item code, a skin code of the same enum type, and a short level.
    /// Both codes go out as ints.
    /// </summary>
    [Serializable]
    public struct PresetSlotItem
    {
        public ITEM_CODE m_itemCode;
        public ITEM_CODE m_skinCode;
        public short m_level;
        public PresetSlotItem(ITEM_CODE itemCode, ITEM_CODE skinCode, short level)
        {
            this.m_itemCode = itemCode;
            this.m_skinCode = skinCode;
            this.m_level = level;
        }
        /// <summary>
        /// Writes item code, skin code, then level. PresetSlotInfo calls this for each list
        /// element, so this layout repeats inside that record.
        /// </summary>
        public void Serialize(ref PacketWriter writer)
        {
            int _itemCode = (int)(m_itemCode);
            writer.Write(_itemCode);
            int _skinCode = (int)(m_skinCode);
            writer.Write(_skinCode);
            writer.Write(m_level);
        }
        public void Serialize(ref ContentWriter writer)
        {
            int _itemCode = (int)(m_itemCode);
            writer.Write(_itemCode);
            int _skinCode = (int)(m_skinCode);
            writer.Write(_skinCode);
            writer.Write(m_level);
        }
        public void Deserialize(ref PacketReader reader)
        {
            int _itemCode;
            reader.Read(out _itemCode);
            m_itemCode = (ITEM_CODE)(_itemCode);
            int _skinCode;
            reader.Read(out _skinCode);
            m_skinCode = (ITEM_CODE)(_skinCode);
            reader.Read(out m_level);
        }
        public void Deserialize(ref ContentReader reader)
        {
            int _itemCode;
            reader.Read(out _itemCode);
            m_itemCode = (ITEM_CODE)(_itemCode);
            int _skinCode;
            reader.Read(out _skinCode);
            m_skinCode = (ITEM_CODE)(_skinCode);
            reader.Read(out m_level);
        }
    }
    /// <summary>
    /// A slot number with an optional entry list. It uses the same marker byte, count and elements
    /// layout as the other lists in this file.
    /// </summary>
    [Serializable]
    public struct PresetSlotInfo
    {
        public byte m_presetSlot;
        public List<PresetSlotItem> m_itemList;
        public PresetSlotInfo(byte presetSlot, List<PresetSlotItem> itemList)
        {
            this.m_presetSlot = presetSlot;
            this.m_itemList = itemList;
        }
        /// <summary>
        /// Writes the slot byte first, then the marker. With three entries the output is slot, 0,
        /// 3, then three item-code, skin-code, level triples.
        /// </summary>
        public void Serialize(ref PacketWriter writer)
        {
            writer.Write(m_presetSlot);
            if (m_itemList != null)
            {
                byte bNotNull = (byte)(0);
                writer.Write(bNotNull);
                int cnt = m_itemList.Count;
                writer.Write(cnt);
                for (int i = 0; i < cnt; i++)
                {
                    m_itemList[i].Serialize(ref writer);
                }
            }
            else
            {
                byte bNotNull = (byte)(1);
                writer.Write(bNotNull);
            }
        }
        public void Serialize(ref ContentWriter writer)
        {
            writer.Write(m_presetSlot);
            if (m_itemList != null)
            {
                byte bNotNull = (byte)(0);
                writer.Write(bNotNull);
                int cnt = m_itemList.Count;
                writer.Write(cnt);
                for (int i = 0; i < cnt; i++)
                {
                    m_itemList[i].Serialize(ref writer);
                }
            }
            else
            {
                byte bNotNull = (byte)(1);
                writer.Write(bNotNull);
            }
        }
        /// <summary>
        /// A marker other than 0 leaves m_itemList null. Otherwise a new list is built, so a list
        /// this struct held earlier is never reused or appended to.
        /// </summary>
        public void Deserialize(ref PacketReader reader)
        {
            reader.Read(out m_presetSlot);
            byte bNotNull;
            reader.Read(out bNotNull);
            if (bNotNull == 0)
            {
                m_itemList = new List<PresetSlotItem>();
                int cnt = 0;
                reader.Read(out cnt);
                for (int i = 0; i < cnt; i++)
                {
                    // Each element starts from default and is filled by its own Deserialize before
                    // a copy is added.
                    var element = new PresetSlotItem();
                    element.Deserialize(ref reader);
                    m_itemList.Add(element);
                }
            }
            else
            {
                m_itemList = null;
            }
        }
        public void Deserialize(ref ContentReader reader)
        {
            reader.Read(out m_presetSlot);
            byte bNotNull;
            reader.Read(out bNotNull);
            if (bNotNull == 0)
            {
                m_itemList = new List<PresetSlotItem>();
                int cnt = 0;
                reader.Read(out cnt);
                for (int i = 0; i < cnt; i++)
                {
                    var element = new PresetSlotItem();
                    element.Deserialize(ref reader);
                    m_itemList.Add(element);
                }
            }
            else
            {
                m_itemList = null;
            }
        }
    }
    /// <summary>
    /// Reward box record, also embedded at the end of GameReward. Code and grade go out as ints and
    /// the slot index as a byte.
    /// </summary>
    [Serializable]
    public struct RewardBoxInfo
    {
        public REWARD_CODE m_code;
        public SEASONGRADE_CODE m_grade;
        public int m_collectCount;
        public BOX_SLOT m_slotIndex;
        public DateTime m_activeTime;

        public RewardBoxInfo(REWARD_CODE code, SEASONGRADE_CODE grade, int collectCount, BOX_SLOT slotIndex, DateTime activeTime)
        {
            this.m_code = code;
            this.m_grade = grade;
            this.m_collectCount = collectCount;
            this.m_slotIndex = slotIndex;
            this.m_activeTime = activeTime;
        }
        /// <summary>
        /// Order is code int, grade int, collect count, slot byte, activation time. GameReward
        /// writes this last, so anything added here lands at the very end of that record and,
        /// inside GameResult, just before the competition result.
        /// </summary>
        public void Serialize(ref PacketWriter writer)
        {
            int _code = (int)(m_code);
            writer.Write(_code);
            int _grade = (int)(m_grade);
            writer.Write(_grade);
            writer.Write(m_collectCount);
            byte _slotIndex = (byte)(m_slotIndex);
            writer.Write(_slotIndex);
            writer.Write(m_activeTime);
        }
        public void Serialize(ref ContentWriter writer)
        {
            int _code = (int)(m_code);
            writer.Write(_code);
            int _grade = (int)(m_grade);
            writer.Write(_grade);
            writer.Write(m_collectCount);
            byte _slotIndex = (byte)(m_slotIndex);
            writer.Write(_slotIndex);
            writer.Write(m_activeTime);
        }
        /// <summary>
        /// Mirrors that order. m_grade shares the SEASONGRADE_CODE type with CompetitionResult and
        /// is read the same way, as an int.
        /// </summary>
        public void Deserialize(ref PacketReader reader)
        {
            int _code;
            reader.Read(out _code);
            m_code = (REWARD_CODE)(_code);
            int _grade;
            reader.Read(out _grade);
            m_grade = (SEASONGRADE_CODE)(_grade);
            reader.Read(out m_collectCount);
            byte _slotIndex;
            reader.Read(out _slotIndex);
            m_slotIndex = (BOX_SLOT)(_slotIndex);
            reader.Read(out m_activeTime);
        }
        public void Deserialize(ref ContentReader reader)
        {
            int _code;
            reader.Read(out _code);
            m_code = (REWARD_CODE)(_code);
            int _grade;
            reader.Read(out _grade);
            m_grade = (SEASONGRADE_CODE)(_grade);
            reader.Read(out m_collectCount);
            byte _slotIndex;
            reader.Read(out _slotIndex);
            m_slotIndex = (BOX_SLOT)(_slotIndex);
            reader.Read(out m_activeTime);
        }
    }
    /// <summary>
    /// Holds an object, an install position and rotation, and an optional list of points. The
    /// object and vectors are written and read by their own Serialize and Deserialize methods.
    /// </summary>
    [Serializable]
    public struct ActionTargetInfo
    {
        public ObjectInfo m_targetInfo;
        public Vector3D m_installPos;
        public Vector3D m_installRot;
        public List<Vector3D> m_trajectoryList;
        public ActionTargetInfo(ObjectInfo targetInfo, Vector3D installPos, Vector3D installRot, List<Vector3D> trajectoryList)
        {
            this.m_targetInfo = targetInfo;
            this.m_installPos = installPos;
            this.m_installRot = installRot;
            this.m_trajectoryList = trajectoryList;
        }
        /// <summary>
        /// The three nested values come first, then the trajectory block. Example: a two-point
        /// trajectory writes marker 0, count 2, then each point through its own Serialize; a null
        /// trajectory writes marker 1 only.
        /// </summary>
        public void Serialize(ref PacketWriter writer)
        {
            m_targetInfo.Serialize(ref writer);
            m_installPos.Serialize(ref writer);
            m_installRot.Serialize(ref writer);
            if (m_trajectoryList != null)
            {
                byte bNotNull = (byte)(0);
                writer.Write(bNotNull);
                int cnt = m_trajectoryList.Count;
                writer.Write(cnt);
                for (int i = 0; i < cnt; i++)
                {
                    m_trajectoryList[i].Serialize(ref writer);
                }
            }
            else
            {
                byte bNotNull = (byte)(1);
                writer.Write(bNotNull);
            }
        }
        public void Serialize(ref ContentWriter writer)
        {
            m_targetInfo.Serialize(ref writer);
            m_installPos.Serialize(ref writer);
            m_installRot.Serialize(ref writer);
            if (m_trajectoryList != null)
            {
                byte bNotNull = (byte)(0);
                writer.Write(bNotNull);
                int cnt = m_trajectoryList.Count;
                writer.Write(cnt);
                for (int i = 0; i < cnt; i++)
                {
                    m_trajectoryList[i].Serialize(ref writer);
                }
            }
            else
            {
                byte bNotNull = (byte)(1);
                writer.Write(bNotNull);
            }
        }
        /// <summary>
        /// Nested values are filled in place in the order they were written. The trajectory list is
        /// rebuilt from the count for marker 0, and set to null for any other marker.
        /// </summary>
        public void Deserialize(ref PacketReader reader)
        {
            m_targetInfo.Deserialize(ref reader);
            m_installPos.Deserialize(ref reader);
            m_installRot.Deserialize(ref reader);
            byte bNotNull;
            reader.Read(out bNotNull);
            if (bNotNull == 0)
            {
                m_trajectoryList = new List<Vector3D>();
                int cnt = 0;
                reader.Read(out cnt);
                for (int i = 0; i < cnt; i++)
                {
                    var element = new Vector3D();
                    element.Deserialize(ref reader);
                    m_trajectoryList.Add(element);
                }
            }
            else
            {
                m_trajectoryList = null;
            }
        }
        public void Deserialize(ref ContentReader reader)
        {
            m_targetInfo.Deserialize(ref reader);
            m_installPos.Deserialize(ref reader);
            m_installRot.Deserialize(ref reader);
            byte bNotNull;
            reader.Read(out bNotNull);
            if (bNotNull == 0)
            {
                m_trajectoryList = new List<Vector3D>();
                int cnt = 0;
                reader.Read(out cnt);
                for (int i = 0; i < cnt; i++)
                {
                    var element = new Vector3D();
                    element.Deserialize(ref reader);
                    m_trajectoryList.Add(element);
                }
            }
            else
            {
                m_trajectoryList = null;
            }
        }
    }
    /// <summary>
    /// Holds a damage type as a byte, then a target object, position and rotation through their own
    /// Serialize methods, then a short. It has no list, so the layout has no marker byte.
    /// </summary>
    [Serializable]
    public struct CommandTarget
    {
        public DAMAGE_TYPE m_damageType;
        public ObjectInfo m_target;
        public Vector3D m_targetPos;
        public Vector3D m_targetRot;
        /// <summary>
        /// Stored as a raw short, not an enum, and carried through unchanged.
        /// </summary>
        public short m_aoeType;
        public CommandTarget(DAMAGE_TYPE damageType, ObjectInfo target, Vector3D targetPos, Vector3D targetRot, short aoeType)
        {
            this.m_damageType = damageType;
            this.m_target = target;
            this.m_targetPos = targetPos;
            this.m_targetRot = targetRot;
            this.m_aoeType = aoeType;
        }
        /// <summary>
        /// The damage type byte comes first, ahead of the nested target, so a reader must consume
        /// it before the nested object.
        /// </summary>
        public void Serialize(ref PacketWriter writer)
        {
            byte _damageType = (byte)(m_damageType);
            writer.Write(_damageType);
            m_target.Serialize(ref writer);
            m_targetPos.Serialize(ref writer);
            m_targetRot.Serialize(ref writer);
            writer.Write(m_aoeType);
        }
        public void Serialize(ref ContentWriter writer)
        {
            byte _damageType = (byte)(m_damageType);
            writer.Write(_damageType);
            m_target.Serialize(ref writer);
            m_targetPos.Serialize(ref writer);
            m_targetRot.Serialize(ref writer);
            writer.Write(m_aoeType);
        }
        /// <summary>
        /// Reads in the write order. The damage type byte is cast back without a range check, and
        /// the target, position and rotation are filled in place.
        /// </summary>
        public void Deserialize(ref PacketReader reader)
        {
            byte _damageType;
            reader.Read(out _damageType);
            m_damageType = (DAMAGE_TYPE)(_damageType);
            m_target.Deserialize(ref reader);
            m_targetPos.Deserialize(ref reader);
            m_targetRot.Deserialize(ref reader);
            reader.Read(out m_aoeType);
        }
        public void Deserialize(ref ContentReader reader)
        {
            byte _damageType;
            reader.Read(out _damageType);
            m_damageType = (DAMAGE_TYPE)(_damageType);
            m_target.Deserialize(ref reader);
            m_targetPos.Deserialize(ref reader);
            m_targetRot.Deserialize(ref reader);
            reader.Read(out m_aoeType);
        }
    }
}
