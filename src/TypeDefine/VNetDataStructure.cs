/*
 * Defines binary records that each write themselves to, and rebuild themselves from, two stream
 * kinds: packet and content. Both kinds use the same layout. Every Serialize writes fields in
 * declaration order, and the matching Deserialize reads them back in that same order, so the two
 * must change together. Nested records recurse into their own Serialize or Deserialize. All list
 * fields share one encoding: a presence byte, then, for a present list, an int count followed by
 * each element. Enums travel as narrowed integers cast back on read, and the two profile
 * subclasses append their own fields after the base record's.
 */
using System.Collections.Generic;
using System;

namespace TypeDefine
{
#region Struct for Contents Buffer

 /// <summary>
 /// Carries an effect position and rotation plus an optional list of command targets. The list is
 /// the only field that can be absent on the wire, and a null list and an empty list encode
 /// differently.
 /// </summary>
 [Serializable]
 public struct CommandTargetInfo 
 {

	public Vector3D m_effectPos;
	public Vector3D m_effectRot;
	/// <summary>
	/// May be null. A null list is sent as a single marker byte and comes back null rather than
	/// empty.
	/// </summary>
	public List<CommandTarget> m_targetList;

	 public CommandTargetInfo(							Vector3D effectPos, Vector3D effectRot, List<CommandTarget> targetList)
	{
		 m_effectPos = effectPos;
		 m_effectRot = effectRot;
		 m_targetList = targetList;
	}
	/// <summary>
	/// Writes both vectors first, then the target list. The ContentWriter overload below produces
	/// the same byte layout, so a change here must be mirrored there and in both Deserialize
	/// methods.
	/// </summary>
	public void Serialize(ref TalnoLia.PacketWriter writer)        {
	m_effectPos.Serialize(ref writer);
	m_effectRot.Serialize(ref writer);

	// The presence marker is 0 when a count and elements follow, and 1 for null. Example: two
	// targets give byte 0, int 2, target, target; an empty list gives byte 0, int 0; null gives a
	// lone byte 1.
	if (m_targetList != null)
	{
	byte _valueCheck_0 = 0; 
	writer.Write(_valueCheck_0);
	int _value_0 = m_targetList.Count; 
	writer.Write(_value_0);

	// The loop bound is the count just written, so the number of elements emitted matches the
	// prefix the reader depends on.
	for (int i = 0; i < _value_0; ++i)
	{
	m_targetList[i].Serialize(ref writer);
	}
	}
	else
	{
	byte _nullcheck_0 = 1; 
	writer.Write(_nullcheck_0);
	}

	}

	public void Serialize(ref TalnoLia.ContentWriter writer)        {
	m_effectPos.Serialize(ref writer);
	m_effectRot.Serialize(ref writer);

	if (m_targetList != null)
	{
	byte _valueCheck_0 = 0; 
	writer.Write(_valueCheck_0);
	int _value_0 = m_targetList.Count; 
	writer.Write(_value_0);

	for (int i = 0; i < _value_0; ++i)
	{
	m_targetList[i].Serialize(ref writer);
	}
	}
	else
	{
	byte _nullcheck_0 = 1; 
	writer.Write(_nullcheck_0);
	}

	}

	/// <summary>
	/// Reads back in the order Serialize wrote. The two vector fields are filled in place through
	/// their own Deserialize.
	/// </summary>
	public void Deserialize(ref TalnoLia.PacketReader reader)	{
	m_effectPos.Deserialize(ref reader);
	m_effectRot.Deserialize(ref reader);

	byte _nullcheck_0; 
	reader.Read(out _nullcheck_0);
	// Only a marker of exactly 0 rebuilds a list. Any other byte value, not just 1, yields null
	// and reads no count.
	if (_nullcheck_0 == 0)
	{
	// A fresh list replaces whatever the field held, so deserializing into a reused value does not
	// append to old targets.
	m_targetList = new List<CommandTarget>();

	int _value_0 = 0; 
	reader.Read(out _value_0);
	// The count comes straight from the stream. Zero or a negative value leaves the list empty and
	// reads nothing more for it.
	for (int i = 0; i < _value_0; ++i)
	{
	CommandTarget _data_0 = new CommandTarget();
	_data_0.Deserialize(ref reader);
	m_targetList.Add(_data_0);
	}
	}
	else
	{
	m_targetList = null;
	}

	}

	public void Deserialize(ref TalnoLia.ContentReader reader)	{
	m_effectPos.Deserialize(ref reader);
	m_effectRot.Deserialize(ref reader);

	byte _nullcheck_0; 
	reader.Read(out _nullcheck_0);
	if (_nullcheck_0 == 0)
	{
	m_targetList = new List<CommandTarget>();

	int _value_0 = 0; 
	reader.Read(out _value_0);
	for (int i = 0; i < _value_0; ++i)
	{
	CommandTarget _data_0 = new CommandTarget();
	_data_0.Deserialize(ref reader);
	m_targetList.Add(_data_0);
	}
	}
	else
	{
	m_targetList = null;
	}

	}
 };


 /// <summary>
 /// Has no list and no presence marker. Its layout is the ushort buff id, then the nested target
 /// record, then position and rotation vectors.
 /// </summary>
 [Serializable]
 public struct BuffTarget 
 {

	public ushort m_buffId;
	public ObjectInfo m_target;
	public Vector3D m_targetPos;
	public Vector3D m_targetRot;

	 public BuffTarget(							ushort buffId, ObjectInfo target, Vector3D targetPos, Vector3D targetRot)
	{
		 m_buffId = buffId;
		 m_target = target;
		 m_targetPos = targetPos;
		 m_targetRot = targetRot;
	}
	public void Serialize(ref TalnoLia.PacketWriter writer)        {
	writer.Write(m_buffId);
	m_target.Serialize(ref writer);
	m_targetPos.Serialize(ref writer);
	m_targetRot.Serialize(ref writer);

	}

	public void Serialize(ref TalnoLia.ContentWriter writer)        {
	writer.Write(m_buffId);
	m_target.Serialize(ref writer);
	m_targetPos.Serialize(ref writer);
	m_targetRot.Serialize(ref writer);

	}

	/// <summary>
	/// Reads the id into the same ushort type it was written from. A width mismatch here would
	/// shift every later field.
	/// </summary>
	public void Deserialize(ref TalnoLia.PacketReader reader)	{
	reader.Read(out m_buffId);
	m_target.Deserialize(ref reader);
	m_targetPos.Deserialize(ref reader);
	m_targetRot.Deserialize(ref reader);

	}

	public void Deserialize(ref TalnoLia.ContentReader reader)	{
	reader.Read(out m_buffId);
	m_target.Deserialize(ref reader);
	m_targetPos.Deserialize(ref reader);
	m_targetRot.Deserialize(ref reader);

	}
 };


 /// <summary>
 /// Holds a shop code, a purchase count and an expiry time, with no optional parts.
 /// </summary>
 [Serializable]
 public struct ShopProductInfo 
 {

	public SHOP_CODE m_code;
	/// <summary>
	/// Kept and sent as a byte, so counts are limited to 0 through 255.
	/// </summary>
	public byte m_buyCount;
	public System.DateTime m_expireTime;

	 public ShopProductInfo(							SHOP_CODE code, byte buyCount, System.DateTime expireTime)
	{
		 m_code = code;
		 m_buyCount = buyCount;
		 m_expireTime = expireTime;
	}
	public void Serialize(ref TalnoLia.PacketWriter writer)        {
	// The code travels as an int and is cast back to SHOP_CODE on read, so both sides must agree
	// on the int width.
	int	_cast_0 = (int)m_code; 
	writer.Write(_cast_0);
	writer.Write(m_buyCount);
	writer.Write(m_expireTime);

	}

	public void Serialize(ref TalnoLia.ContentWriter writer)        {
	int	_cast_0 = (int)m_code; 
	writer.Write(_cast_0);
	writer.Write(m_buyCount);
	writer.Write(m_expireTime);

	}

	public void Deserialize(ref TalnoLia.PacketReader reader)	{
	int	_cast_0; 
	reader.Read(out _cast_0);
	m_code = (SHOP_CODE)	_cast_0;
	reader.Read(out m_buyCount);
	reader.Read(out m_expireTime);

	}

	public void Deserialize(ref TalnoLia.ContentReader reader)	{
	int	_cast_0; 
	reader.Read(out _cast_0);
	m_code = (SHOP_CODE)	_cast_0;
	reader.Read(out m_buyCount);
	reader.Read(out m_expireTime);

	}
 };


 /// <summary>
 /// A reference type, unlike most records here, so copies of a variable share one instance. It
 /// carries an item code sent as an int, a short level and an int count.
 /// </summary>
 [Serializable]
 public class ItemRewardInfo 
 {

	public ITEM_CODE m_code;
	public short m_level;
	public int m_count;
	 /// <summary>
	 /// Leaves all fields at their defaults, so an instance can be created first and then filled by
	 /// Deserialize.
	 /// </summary>
	 public ItemRewardInfo()
	{
	}


	 public ItemRewardInfo(							ITEM_CODE code, short level, int count)
	{
		 m_code = code;
		 m_level = level;
		 m_count = count;
	}
	public void Serialize(ref TalnoLia.PacketWriter writer)        {
	int	_cast_0 = (int)m_code; 
	writer.Write(_cast_0);
	writer.Write(m_level);
	writer.Write(m_count);

	}

	public void Serialize(ref TalnoLia.ContentWriter writer)        {
	int	_cast_0 = (int)m_code; 
	writer.Write(_cast_0);
	writer.Write(m_level);
	writer.Write(m_count);

	}

	public void Deserialize(ref TalnoLia.PacketReader reader)	{
	int	_cast_0; 
	reader.Read(out _cast_0);
	m_code = (ITEM_CODE)	_cast_0;
	reader.Read(out m_level);
	reader.Read(out m_count);

	}

	public void Deserialize(ref TalnoLia.ContentReader reader)	{
	int	_cast_0; 
	reader.Read(out _cast_0);
	m_code = (ITEM_CODE)	_cast_0;
	reader.Read(out m_level);
	reader.Read(out m_count);

	}
 };


 /// <summary>
 /// Four numeric fields written in order: a long rank and three float rates.
 /// ProfileModeNetworkSummary and ProfileBaseModeInfo nest it and call its methods on their own
 /// field.
 /// </summary>
 [Serializable]
 public struct RankInfo 
 {

	public long m_EloRank;
	public float m_winTopRate;
	public float m_avgKillTopRate;
	public float m_avgScoreTopRate;

	 public RankInfo(							long EloRank, float winTopRate, float avgKillTopRate, float avgScoreTopRate)
	{
		 m_EloRank = EloRank;
		 m_winTopRate = winTopRate;
		 m_avgKillTopRate = avgKillTopRate;
		 m_avgScoreTopRate = avgScoreTopRate;
	}
	public void Serialize(ref TalnoLia.PacketWriter writer)        {
	writer.Write(m_EloRank);
	writer.Write(m_winTopRate);
	writer.Write(m_avgKillTopRate);
	writer.Write(m_avgScoreTopRate);

	}

	public void Serialize(ref TalnoLia.ContentWriter writer)        {
	writer.Write(m_EloRank);
	writer.Write(m_winTopRate);
	writer.Write(m_avgKillTopRate);
	writer.Write(m_avgScoreTopRate);

	}

	public void Deserialize(ref TalnoLia.PacketReader reader)	{
	reader.Read(out m_EloRank);
	reader.Read(out m_winTopRate);
	reader.Read(out m_avgKillTopRate);
	reader.Read(out m_avgScoreTopRate);

	}

	public void Deserialize(ref TalnoLia.ContentReader reader)	{
	reader.Read(out m_EloRank);
	reader.Read(out m_winTopRate);
	reader.Read(out m_avgKillTopRate);
	reader.Read(out m_avgScoreTopRate);

	}
 };


 /// <summary>
 /// A flat record of fourteen fields, two of them strings. Long, short, double and float fields
 /// alternate, so each Read must use exactly the type of its matching Write or every following
 /// value is misaligned.
 /// </summary>
 [Serializable]
 public struct TopRankInfo 
 {

	public long m_playerID;
	public string m_name;
	public short m_profileIcon;
	public long m_clanID;
	public string m_clanName;
	public short m_clanMark;
	public long m_EloRank;
	public double m_EloScore;
	public float m_winTopRate;
	public double m_winRate;
	public float m_avgKillTopRate;
	public double m_avgKill;
	public float m_avgScoreTopRate;
	public double m_avgScore;

	 public TopRankInfo(							long playerID, string name, short profileIcon, long clanID, string clanName, short clanMark, long EloRank, double EloScore, float winTopRate, double winRate, float avgKillTopRate, double avgKill, float avgScoreTopRate, double avgScore)
	{
		 m_playerID = playerID;
		 m_name = name;
		 m_profileIcon = profileIcon;
		 m_clanID = clanID;
		 m_clanName = clanName;
		 m_clanMark = clanMark;
		 m_EloRank = EloRank;
		 m_EloScore = EloScore;
		 m_winTopRate = winTopRate;
		 m_winRate = winRate;
		 m_avgKillTopRate = avgKillTopRate;
		 m_avgKill = avgKill;
		 m_avgScoreTopRate = avgScoreTopRate;
		 m_avgScore = avgScore;
	}
	public void Serialize(ref TalnoLia.PacketWriter writer)        {
	writer.Write(m_playerID);
	writer.Write(m_name);
	writer.Write(m_profileIcon);
	writer.Write(m_clanID);
	writer.Write(m_clanName);
	writer.Write(m_clanMark);
	writer.Write(m_EloRank);
	writer.Write(m_EloScore);
	writer.Write(m_winTopRate);
	writer.Write(m_winRate);
	writer.Write(m_avgKillTopRate);
	writer.Write(m_avgKill);
	writer.Write(m_avgScoreTopRate);
	writer.Write(m_avgScore);

	}

	public void Serialize(ref TalnoLia.ContentWriter writer)        {
	writer.Write(m_playerID);
	writer.Write(m_name);
	writer.Write(m_profileIcon);
	writer.Write(m_clanID);
	writer.Write(m_clanName);
	writer.Write(m_clanMark);
	writer.Write(m_EloRank);
	writer.Write(m_EloScore);
	writer.Write(m_winTopRate);
	writer.Write(m_winRate);
	writer.Write(m_avgKillTopRate);
	writer.Write(m_avgKill);
	writer.Write(m_avgScoreTopRate);
	writer.Write(m_avgScore);

	}

	public void Deserialize(ref TalnoLia.PacketReader reader)	{
	reader.Read(out m_playerID);
	reader.Read(out m_name);
	reader.Read(out m_profileIcon);
	reader.Read(out m_clanID);
	reader.Read(out m_clanName);
	reader.Read(out m_clanMark);
	reader.Read(out m_EloRank);
	reader.Read(out m_EloScore);
	reader.Read(out m_winTopRate);
	reader.Read(out m_winRate);
	reader.Read(out m_avgKillTopRate);
	reader.Read(out m_avgKill);
	reader.Read(out m_avgScoreTopRate);
	reader.Read(out m_avgScore);

	}

	public void Deserialize(ref TalnoLia.ContentReader reader)	{
	reader.Read(out m_playerID);
	reader.Read(out m_name);
	reader.Read(out m_profileIcon);
	reader.Read(out m_clanID);
	reader.Read(out m_clanName);
	reader.Read(out m_clanMark);
	reader.Read(out m_EloRank);
	reader.Read(out m_EloScore);
	reader.Read(out m_winTopRate);
	reader.Read(out m_winRate);
	reader.Read(out m_avgKillTopRate);
	reader.Read(out m_avgKill);
	reader.Read(out m_avgScoreTopRate);
	reader.Read(out m_avgScore);

	}
 };


 /// <summary>
 /// Seven fields written in declaration order with no presence markers. m_clanScore is an int,
 /// while the ids and the rank are longs.
 /// </summary>
 [Serializable]
 public struct ClanRankInfo 
 {

	public long m_clanID;
	public long m_Rank;
	public int m_clanScore;
	public string m_clanName;
	public short m_clanMark;
	public long m_masterID;
	public string m_masterName;

	 public ClanRankInfo(							long clanID, long Rank, int clanScore, string clanName, short clanMark, long masterID, string masterName)
	{
		 m_clanID = clanID;
		 m_Rank = Rank;
		 m_clanScore = clanScore;
		 m_clanName = clanName;
		 m_clanMark = clanMark;
		 m_masterID = masterID;
		 m_masterName = masterName;
	}
	public void Serialize(ref TalnoLia.PacketWriter writer)        {
	writer.Write(m_clanID);
	writer.Write(m_Rank);
	writer.Write(m_clanScore);
	writer.Write(m_clanName);
	writer.Write(m_clanMark);
	writer.Write(m_masterID);
	writer.Write(m_masterName);

	}

	public void Serialize(ref TalnoLia.ContentWriter writer)        {
	writer.Write(m_clanID);
	writer.Write(m_Rank);
	writer.Write(m_clanScore);
	writer.Write(m_clanName);
	writer.Write(m_clanMark);
	writer.Write(m_masterID);
	writer.Write(m_masterName);

	}

	public void Deserialize(ref TalnoLia.PacketReader reader)	{
	reader.Read(out m_clanID);
	reader.Read(out m_Rank);
	reader.Read(out m_clanScore);
	reader.Read(out m_clanName);
	reader.Read(out m_clanMark);
	reader.Read(out m_masterID);
	reader.Read(out m_masterName);

	}

	public void Deserialize(ref TalnoLia.ContentReader reader)	{
	reader.Read(out m_clanID);
	reader.Read(out m_Rank);
	reader.Read(out m_clanScore);
	reader.Read(out m_clanName);
	reader.Read(out m_clanMark);
	reader.Read(out m_masterID);
	reader.Read(out m_masterName);

	}
 };


 /// <summary>
 /// A game type, season id and score, followed by an optional list of per-mode summaries. The list
 /// uses the same presence-byte encoding as CommandTargetInfo.
 /// </summary>
 [Serializable]
 public struct ProfileInfo 
 {

	public GAME_TYPE m_type;
	public short m_seasonID;
	public int m_eloScore;
	public List<ProfileModeNetworkSummary> m_modeList;

	 public ProfileInfo(							GAME_TYPE type, short seasonID, int eloScore, List<ProfileModeNetworkSummary> modeList)
	{
		 m_type = type;
		 m_seasonID = seasonID;
		 m_eloScore = eloScore;
		 m_modeList = modeList;
	}
	public void Serialize(ref TalnoLia.PacketWriter writer)        {
	// GAME_TYPE is narrowed to a byte, so only underlying values 0 to 255 round-trip. A larger
	// value would be truncated by the cast and read back as a different type.
	byte	_cast_0 = (byte)m_type; 
	writer.Write(_cast_0);
	writer.Write(m_seasonID);
	writer.Write(m_eloScore);

	// 0 then count and elements, or 1 alone for a null list. Example: one summary gives byte 0,
	// int 1, then that summary's mode byte, string and rank fields.
	if (m_modeList != null)
	{
	byte _valueCheck_0 = 0; 
	writer.Write(_valueCheck_0);
	int _value_0 = m_modeList.Count; 
	writer.Write(_value_0);

	for (int i = 0; i < _value_0; ++i)
	{
	m_modeList[i].Serialize(ref writer);
	}
	}
	else
	{
	byte _nullcheck_0 = 1; 
	writer.Write(_nullcheck_0);
	}

	}

	public void Serialize(ref TalnoLia.ContentWriter writer)        {
	byte	_cast_0 = (byte)m_type; 
	writer.Write(_cast_0);
	writer.Write(m_seasonID);
	writer.Write(m_eloScore);

	if (m_modeList != null)
	{
	byte _valueCheck_0 = 0; 
	writer.Write(_valueCheck_0);
	int _value_0 = m_modeList.Count; 
	writer.Write(_value_0);

	for (int i = 0; i < _value_0; ++i)
	{
	m_modeList[i].Serialize(ref writer);
	}
	}
	else
	{
	byte _nullcheck_0 = 1; 
	writer.Write(_nullcheck_0);
	}

	}

	public void Deserialize(ref TalnoLia.PacketReader reader)	{
	byte	_cast_0; 
	reader.Read(out _cast_0);
	m_type = (GAME_TYPE)	_cast_0;
	reader.Read(out m_seasonID);
	reader.Read(out m_eloScore);

	byte _nullcheck_0; 
	reader.Read(out _nullcheck_0);
	// A nonzero marker leaves m_modeList null and reads no count.
	if (_nullcheck_0 == 0)
	{
	m_modeList = new List<ProfileModeNetworkSummary>();

	int _value_0 = 0; 
	reader.Read(out _value_0);
	for (int i = 0; i < _value_0; ++i)
	{
	ProfileModeNetworkSummary _data_0 = new ProfileModeNetworkSummary();
	_data_0.Deserialize(ref reader);
	m_modeList.Add(_data_0);
	}
	}
	else
	{
	m_modeList = null;
	}

	}

	public void Deserialize(ref TalnoLia.ContentReader reader)	{
	byte	_cast_0; 
	reader.Read(out _cast_0);
	m_type = (GAME_TYPE)	_cast_0;
	reader.Read(out m_seasonID);
	reader.Read(out m_eloScore);

	byte _nullcheck_0; 
	reader.Read(out _nullcheck_0);
	if (_nullcheck_0 == 0)
	{
	m_modeList = new List<ProfileModeNetworkSummary>();

	int _value_0 = 0; 
	reader.Read(out _value_0);
	for (int i = 0; i < _value_0; ++i)
	{
	ProfileModeNetworkSummary _data_0 = new ProfileModeNetworkSummary();
	_data_0.Deserialize(ref reader);
	m_modeList.Add(_data_0);
	}
	}
	else
	{
	m_modeList = null;
	}

	}
 };


 /// <summary>
 /// Pairs a mode with a JSON text value and a nested RankInfo. The mode goes out as a single byte.
 /// </summary>
 [Serializable]
 public struct ProfileModeNetworkSummary 
 {

	public DEFINE_GAME_MODE m_mode;
	public string m_jsonValue;
	public RankInfo m_rankInfo;

	 public ProfileModeNetworkSummary(							DEFINE_GAME_MODE mode, string jsonValue, RankInfo rankInfo)
	{
		 m_mode = mode;
		 m_jsonValue = jsonValue;
		 m_rankInfo = rankInfo;
	}
	public void Serialize(ref TalnoLia.PacketWriter writer)        {
	// Cast through int then byte, so mode values must lie in 0 to 255 to come back unchanged. The
	// reader applies the casts in reverse.
	byte	_cast_0 = (byte)	(int)m_mode; 
	writer.Write(_cast_0);
	writer.Write(m_jsonValue);
	m_rankInfo.Serialize(ref writer);

	}

	public void Serialize(ref TalnoLia.ContentWriter writer)        {
	byte	_cast_0 = (byte)	(int)m_mode; 
	writer.Write(_cast_0);
	writer.Write(m_jsonValue);
	m_rankInfo.Serialize(ref writer);

	}

	public void Deserialize(ref TalnoLia.PacketReader reader)	{
	byte	_cast_0; 
	reader.Read(out _cast_0);
	m_mode = (DEFINE_GAME_MODE)	(int)	 _cast_0;
	reader.Read(out m_jsonValue);
	m_rankInfo.Deserialize(ref reader);

	}

	public void Deserialize(ref TalnoLia.ContentReader reader)	{
	byte	_cast_0; 
	reader.Read(out _cast_0);
	m_mode = (DEFINE_GAME_MODE)	(int)	 _cast_0;
	reader.Read(out m_jsonValue);
	m_rankInfo.Deserialize(ref reader);

	}
 };


 /// <summary>
 /// Per-mode statistics, as a class that the two subclasses below extend. Its layout is the mode
 /// byte, five int counters, three float averages, the nested RankInfo, and an optional item-use
 /// list at the end.
 /// </summary>
 [Serializable]
 public class ProfileBaseModeInfo 
 {

	public DEFINE_GAME_MODE m_mode;
	public int m_escapeCount;
	public int m_winCount;
	public int m_loseCount;
	public int m_consecutiveVictory;
	public int m_consecutiveDefeat;
	public float m_winRate;
	public float m_avgKill;
	public float m_avgScore;
	public RankInfo m_rankInfo;
	/// <summary>
	/// May be null. It is written last in the base layout, so subclass fields follow immediately
	/// after its elements or its null marker.
	/// </summary>
	public List<ItemUseStatisticInfo> m_itemUseList;
	 public ProfileBaseModeInfo()
	{
	}


	 public ProfileBaseModeInfo(							DEFINE_GAME_MODE mode, int escapeCount, int winCount, int loseCount, int consecutiveVictory, int consecutiveDefeat, float winRate, float avgKill, float avgScore, RankInfo rankInfo, List<ItemUseStatisticInfo> itemUseList)
	{
		 m_mode = mode;
		 m_escapeCount = escapeCount;
		 m_winCount = winCount;
		 m_loseCount = loseCount;
		 m_consecutiveVictory = consecutiveVictory;
		 m_consecutiveDefeat = consecutiveDefeat;
		 m_winRate = winRate;
		 m_avgKill = avgKill;
		 m_avgScore = avgScore;
		 m_rankInfo = rankInfo;
		 m_itemUseList = itemUseList;
	}
	/// <summary>
	/// The list is written after the nested rank record. Subclasses rely on this record ending
	/// exactly where its list encoding ends.
	/// </summary>
	public void Serialize(ref TalnoLia.PacketWriter writer)        {
	byte	_cast_0 = (byte)	(int)m_mode; 
	writer.Write(_cast_0);
	writer.Write(m_escapeCount);
	writer.Write(m_winCount);
	writer.Write(m_loseCount);
	writer.Write(m_consecutiveVictory);
	writer.Write(m_consecutiveDefeat);
	writer.Write(m_winRate);
	writer.Write(m_avgKill);
	writer.Write(m_avgScore);
	// m_rankInfo is a struct field, so the call acts on the stored value rather than a copy.
	m_rankInfo.Serialize(ref writer);

	if (m_itemUseList != null)
	{
	byte _valueCheck_0 = 0; 
	writer.Write(_valueCheck_0);
	int _value_0 = m_itemUseList.Count; 
	writer.Write(_value_0);

	for (int i = 0; i < _value_0; ++i)
	{
	m_itemUseList[i].Serialize(ref writer);
	}
	}
	else
	{
	byte _nullcheck_0 = 1; 
	writer.Write(_nullcheck_0);
	}

	}

	public void Serialize(ref TalnoLia.ContentWriter writer)        {
	byte	_cast_0 = (byte)	(int)m_mode; 
	writer.Write(_cast_0);
	writer.Write(m_escapeCount);
	writer.Write(m_winCount);
	writer.Write(m_loseCount);
	writer.Write(m_consecutiveVictory);
	writer.Write(m_consecutiveDefeat);
	writer.Write(m_winRate);
	writer.Write(m_avgKill);
	writer.Write(m_avgScore);
	m_rankInfo.Serialize(ref writer);

	if (m_itemUseList != null)
	{
	byte _valueCheck_0 = 0; 
	writer.Write(_valueCheck_0);
	int _value_0 = m_itemUseList.Count; 
	writer.Write(_value_0);

	for (int i = 0; i < _value_0; ++i)
	{
	m_itemUseList[i].Serialize(ref writer);
	}
	}
	else
	{
	byte _nullcheck_0 = 1; 
	writer.Write(_nullcheck_0);
	}

	}

	public void Deserialize(ref TalnoLia.PacketReader reader)	{
	byte	_cast_0; 
	reader.Read(out _cast_0);
	m_mode = (DEFINE_GAME_MODE)	(int)	 _cast_0;
	reader.Read(out m_escapeCount);
	reader.Read(out m_winCount);
	reader.Read(out m_loseCount);
	reader.Read(out m_consecutiveVictory);
	reader.Read(out m_consecutiveDefeat);
	reader.Read(out m_winRate);
	reader.Read(out m_avgKill);
	reader.Read(out m_avgScore);
	// Calling Deserialize directly on the struct field fills it in place. Reading into a local
	// copy first would leave the field unchanged.
	m_rankInfo.Deserialize(ref reader);

	byte _nullcheck_0; 
	reader.Read(out _nullcheck_0);
	// Any nonzero marker leaves m_itemUseList null and skips the count entirely.
	if (_nullcheck_0 == 0)
	{
	m_itemUseList = new List<ItemUseStatisticInfo>();

	int _value_0 = 0; 
	reader.Read(out _value_0);
	for (int i = 0; i < _value_0; ++i)
	{
	ItemUseStatisticInfo _data_0 = new ItemUseStatisticInfo();
	_data_0.Deserialize(ref reader);
	m_itemUseList.Add(_data_0);
	}
	}
	else
	{
	m_itemUseList = null;
	}

	}

	public void Deserialize(ref TalnoLia.ContentReader reader)	{
	byte	_cast_0; 
	reader.Read(out _cast_0);
	m_mode = (DEFINE_GAME_MODE)	(int)	 _cast_0;
	reader.Read(out m_escapeCount);
	reader.Read(out m_winCount);
	reader.Read(out m_loseCount);
	reader.Read(out m_consecutiveVictory);
	reader.Read(out m_consecutiveDefeat);
	reader.Read(out m_winRate);
	reader.Read(out m_avgKill);
	reader.Read(out m_avgScore);
	m_rankInfo.Deserialize(ref reader);

	byte _nullcheck_0; 
	reader.Read(out _nullcheck_0);
	if (_nullcheck_0 == 0)
	{
	m_itemUseList = new List<ItemUseStatisticInfo>();

	int _value_0 = 0; 
	reader.Read(out _value_0);
	for (int i = 0; i < _value_0; ++i)
	{
	ItemUseStatisticInfo _data_0 = new ItemUseStatisticInfo();
	_data_0.Deserialize(ref reader);
	m_itemUseList.Add(_data_0);
	}
	}
	else
	{
	m_itemUseList = null;
	}

	}
 };


 /// <summary>
 /// Adds two int counters after the base record. Its Serialize and Deserialize hide, rather than
 /// override, the base methods. They run only when called on a ProfileTDMModeInfo-typed reference;
 /// through a ProfileBaseModeInfo reference, only the base fields are written or read.
 /// </summary>
 [Serializable]
 public class ProfileTDMModeInfo:ProfileBaseModeInfo 
 {

	public int m_pickRandomBox;
	public int m_useGeerCount;
	 public ProfileTDMModeInfo()
	{
	}


	 /// <summary>
	 /// Sets only the two new counters. Inherited fields keep their defaults, including a null
	 /// item-use list that serializes as the single null marker.
	 /// </summary>
	 public ProfileTDMModeInfo(							int pickRandomBox, int useGeerCount)
	{
		 m_pickRandomBox = pickRandomBox;
		 m_useGeerCount = useGeerCount;
	}
	/// <summary>
	/// Base fields go first, then the two counters, giving the base layout plus int, int. A reader
	/// must call the subclass Deserialize to consume those trailing ints.
	/// </summary>
	public void Serialize(ref TalnoLia.PacketWriter writer)        {
	base.Serialize(ref writer);
	writer.Write(m_pickRandomBox);
	writer.Write(m_useGeerCount);

	}

	public void Serialize(ref TalnoLia.ContentWriter writer)        {
	base.Serialize(ref writer);
	writer.Write(m_pickRandomBox);
	writer.Write(m_useGeerCount);

	}

	/// <summary>
	/// The base read must come first so the stream position reaches the two ints appended after the
	/// base record.
	/// </summary>
	public void Deserialize(ref TalnoLia.PacketReader reader)	{
	base.Deserialize(ref reader);
	reader.Read(out m_pickRandomBox);
	reader.Read(out m_useGeerCount);

	}

	public void Deserialize(ref TalnoLia.ContentReader reader)	{
	base.Deserialize(ref reader);
	reader.Read(out m_pickRandomBox);
	reader.Read(out m_useGeerCount);

	}
 };


 /// <summary>
 /// Appends five int flag counters after the base record. The base methods are hidden in the same
 /// way as in the TDM subclass, so the reference type at the call site decides which fields are
 /// handled.
 /// </summary>
 [Serializable]
 public class ProfileTFMModeInfo:ProfileBaseModeInfo 
 {

	public int m_takeFlag;
	public int m_dropFlag;
	public int m_touchDownFlag;
	public int m_recoverTeamFlag;
	public int m_carryingEnemyKill;
	 public ProfileTFMModeInfo()
	{
	}


	 /// <summary>
	 /// Like the TDM constructor, it leaves every inherited field at its default.
	 /// </summary>
	 public ProfileTFMModeInfo(							int takeFlag, int dropFlag, int touchDownFlag, int recoverTeamFlag, int carryingEnemyKill)
	{
		 m_takeFlag = takeFlag;
		 m_dropFlag = dropFlag;
		 m_touchDownFlag = touchDownFlag;
		 m_recoverTeamFlag = recoverTeamFlag;
		 m_carryingEnemyKill = carryingEnemyKill;
	}
	public void Serialize(ref TalnoLia.PacketWriter writer)        {
	base.Serialize(ref writer);
	writer.Write(m_takeFlag);
	writer.Write(m_dropFlag);
	writer.Write(m_touchDownFlag);
	writer.Write(m_recoverTeamFlag);
	writer.Write(m_carryingEnemyKill);

	}

	public void Serialize(ref TalnoLia.ContentWriter writer)        {
	base.Serialize(ref writer);
	writer.Write(m_takeFlag);
	writer.Write(m_dropFlag);
	writer.Write(m_touchDownFlag);
	writer.Write(m_recoverTeamFlag);
	writer.Write(m_carryingEnemyKill);

	}

	/// <summary>
	/// Base fields are consumed first, so the stream position lines up with the five ints that
	/// Serialize appended after them.
	/// </summary>
	public void Deserialize(ref TalnoLia.PacketReader reader)	{
	base.Deserialize(ref reader);
	reader.Read(out m_takeFlag);
	reader.Read(out m_dropFlag);
	reader.Read(out m_touchDownFlag);
	reader.Read(out m_recoverTeamFlag);
	reader.Read(out m_carryingEnemyKill);

	}

	public void Deserialize(ref TalnoLia.ContentReader reader)	{
	base.Deserialize(ref reader);
	reader.Read(out m_takeFlag);
	reader.Read(out m_dropFlag);
	reader.Read(out m_touchDownFlag);
	reader.Read(out m_recoverTeamFlag);
	reader.Read(out m_carryingEnemyKill);

	}
 };


 /// <summary>
 /// A two-field record: a long player id followed by an int score, read back in that order.
 /// </summary>
 [Serializable]
 public struct PlayerEloScoreSync 
 {

	public long m_playerID;
	public int m_eloScore;

	 public PlayerEloScoreSync(							long playerID, int eloScore)
	{
		 m_playerID = playerID;
		 m_eloScore = eloScore;
	}
	public void Serialize(ref TalnoLia.PacketWriter writer)        {
	writer.Write(m_playerID);
	writer.Write(m_eloScore);

	}

	public void Serialize(ref TalnoLia.ContentWriter writer)        {
	writer.Write(m_playerID);
	writer.Write(m_eloScore);

	}

	public void Deserialize(ref TalnoLia.PacketReader reader)	{
	reader.Read(out m_playerID);
	reader.Read(out m_eloScore);

	}

	public void Deserialize(ref TalnoLia.ContentReader reader)	{
	reader.Read(out m_playerID);
	reader.Read(out m_eloScore);

	}
 };


 /// <summary>
 /// A per-participant matching entry. Its optional preset list sits in the middle of the layout, so
 /// the fields after it can only be reached once the list has been fully read or its null marker
 /// consumed.
 /// </summary>
 [Serializable]
 public struct ClientMatchingInfo 
 {

	public ACTOR_TYPE m_actorType;
	public TEAM m_team;
	public ulong m_groupID;
	public PlayerSummary m_summaryInfo;
	public List<PresetSlotInfo> m_presetInfo;
	public int m_selectPreset;
	public int m_eloScore;
	public long m_clanID;
	public string m_clanName;
	public int m_clanMark;
	public int m_profileIcon;
	public byte m_aiGrade;

	 public ClientMatchingInfo(							ACTOR_TYPE actorType, TEAM team, ulong groupID, PlayerSummary summaryInfo, List<PresetSlotInfo> presetInfo, int selectPreset, int eloScore, long clanID, string clanName, int clanMark, int profileIcon, byte aiGrade)
	{
		 m_actorType = actorType;
		 m_team = team;
		 m_groupID = groupID;
		 m_summaryInfo = summaryInfo;
		 m_presetInfo = presetInfo;
		 m_selectPreset = selectPreset;
		 m_eloScore = eloScore;
		 m_clanID = clanID;
		 m_clanName = clanName;
		 m_clanMark = clanMark;
		 m_profileIcon = profileIcon;
		 m_aiGrade = aiGrade;
	}
	public void Serialize(ref TalnoLia.PacketWriter writer)        {
	// Actor type and team are each narrowed to one byte, so values outside 0 to 255 would not
	// round-trip.
	byte	_cast_0 = (byte)	 m_actorType; 
	writer.Write(_cast_0);
	byte	_cast_1 = (byte)	 m_team; 
	writer.Write(_cast_1);
	writer.Write(m_groupID);
	m_summaryInfo.Serialize(ref writer);

	// A presence byte for the preset list, then count and slots when present. The remaining fields
	// resume right after either form.
	if (m_presetInfo != null)
	{
	byte _valueCheck_0 = 0; 
	writer.Write(_valueCheck_0);
	int _value_0 = m_presetInfo.Count; 
	writer.Write(_value_0);

	for (int i = 0; i < _value_0; ++i)
	{
	m_presetInfo[i].Serialize(ref writer);
	}
	}
	else
	{
	byte _nullcheck_0 = 1; 
	writer.Write(_nullcheck_0);
	}

	// m_clanMark and m_profileIcon are ints here, unlike the short fields of the same names in
	// TopRankInfo and ClanRankInfo, so those encodings are not interchangeable.
	writer.Write(m_selectPreset);
	writer.Write(m_eloScore);
	writer.Write(m_clanID);
	writer.Write(m_clanName);
	writer.Write(m_clanMark);
	writer.Write(m_profileIcon);
	writer.Write(m_aiGrade);

	}

	public void Serialize(ref TalnoLia.ContentWriter writer)        {
	byte	_cast_0 = (byte)	 m_actorType; 
	writer.Write(_cast_0);
	byte	_cast_1 = (byte)	 m_team; 
	writer.Write(_cast_1);
	writer.Write(m_groupID);
	m_summaryInfo.Serialize(ref writer);

	if (m_presetInfo != null)
	{
	byte _valueCheck_0 = 0; 
	writer.Write(_valueCheck_0);
	int _value_0 = m_presetInfo.Count; 
	writer.Write(_value_0);

	for (int i = 0; i < _value_0; ++i)
	{
	m_presetInfo[i].Serialize(ref writer);
	}
	}
	else
	{
	byte _nullcheck_0 = 1; 
	writer.Write(_nullcheck_0);
	}

	writer.Write(m_selectPreset);
	writer.Write(m_eloScore);
	writer.Write(m_clanID);
	writer.Write(m_clanName);
	writer.Write(m_clanMark);
	writer.Write(m_profileIcon);
	writer.Write(m_aiGrade);

	}

	public void Deserialize(ref TalnoLia.PacketReader reader)	{
	byte	_cast_0; 
	reader.Read(out _cast_0);
	m_actorType = (ACTOR_TYPE)	 _cast_0;
	byte	_cast_1; 
	reader.Read(out _cast_1);
	m_team = (TEAM)	 _cast_1;
	reader.Read(out m_groupID);
	m_summaryInfo.Deserialize(ref reader);

	byte _nullcheck_0; 
	reader.Read(out _nullcheck_0);
	// Only a 0 marker reads a count and slots. Any other value sets the list to null and moves
	// straight to m_selectPreset.
	if (_nullcheck_0 == 0)
	{
	m_presetInfo = new List<PresetSlotInfo>();

	int _value_0 = 0; 
	reader.Read(out _value_0);
	for (int i = 0; i < _value_0; ++i)
	{
	PresetSlotInfo _data_0 = new PresetSlotInfo();
	_data_0.Deserialize(ref reader);
	m_presetInfo.Add(_data_0);
	}
	}
	else
	{
	m_presetInfo = null;
	}

	// These reads must keep the order and types of the writes that follow the list in Serialize,
	// ending with the single aiGrade byte.
	reader.Read(out m_selectPreset);
	reader.Read(out m_eloScore);
	reader.Read(out m_clanID);
	reader.Read(out m_clanName);
	reader.Read(out m_clanMark);
	reader.Read(out m_profileIcon);
	reader.Read(out m_aiGrade);

	}

	public void Deserialize(ref TalnoLia.ContentReader reader)	{
	byte	_cast_0; 
	reader.Read(out _cast_0);
	m_actorType = (ACTOR_TYPE)	 _cast_0;
	byte	_cast_1; 
	reader.Read(out _cast_1);
	m_team = (TEAM)	 _cast_1;
	reader.Read(out m_groupID);
	m_summaryInfo.Deserialize(ref reader);

	byte _nullcheck_0; 
	reader.Read(out _nullcheck_0);
	if (_nullcheck_0 == 0)
	{
	m_presetInfo = new List<PresetSlotInfo>();

	int _value_0 = 0; 
	reader.Read(out _value_0);
	for (int i = 0; i < _value_0; ++i)
	{
	PresetSlotInfo _data_0 = new PresetSlotInfo();
	_data_0.Deserialize(ref reader);
	m_presetInfo.Add(_data_0);
	}
	}
	else
	{
	m_presetInfo = null;
	}

	reader.Read(out m_selectPreset);
	reader.Read(out m_eloScore);
	reader.Read(out m_clanID);
	reader.Read(out m_clanName);
	reader.Read(out m_clanMark);
	reader.Read(out m_profileIcon);
	reader.Read(out m_aiGrade);

	}
 };







#endregion
}//End of namespace
