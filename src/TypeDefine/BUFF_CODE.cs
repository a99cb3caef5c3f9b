using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using TypeDefine;

namespace TypeDefine
{
/// <summary>
/// Value wrapper for buff codes. The number is the identity, and the name tables below map it to
/// text. Codes are sparse: 18, 20, 23, 26, 52, 58 to 70, 72 to 83, 108 and 110 have no name.
/// </summary>
[System.Serializable]
public struct BUFF_CODE : IXmlSerializable
{ 
	/// <summary>
	/// 無し
	/// </summary>
	public const int NONE = 0;
	/// <summary>
	/// UAV_01
	/// UAV
	/// </summary>
	public const int UAV_01 = 1;
	/// <summary>
	/// 攻撃力アップ１
	/// ATK_UP_01
	/// </summary>
	public const int ATK_UP_01 = 2;
	/// <summary>
	/// ダッシュ移動
	/// DASH_01
	/// </summary>
	public const int DASH_01 = 3;
	/// <summary>
	/// 自動回復
	/// HEAL_01
	/// </summary>
	public const int HEAL_01 = 4;
	/// <summary>
	/// PULLING_EFFECT_01
	/// 
	/// </summary>
	public const int PULLING_EFFECT_01 = 5;
	/// <summary>
	/// KNOCKBACK_01
	/// 
	/// </summary>
	public const int KNOCKBACK_01 = 6;
	/// <summary>
	/// ワールドバーンワープ
	/// WARP_01
	/// </summary>
	public const int WARP_01 = 7;
	/// <summary>
	/// 移動速度上昇
	/// SPEED_MOVE_01
	/// </summary>
	public const int SPEED_MOVE_01 = 8;
	/// <summary>
	/// HOT１
	/// HOT_01
	/// </summary>
	public const int HOT_01 = 9;
	/// <summary>
	/// HOT２
	/// HEAL_02
	/// </summary>
	public const int HEAL_02 = 10;
	/// <summary>
	/// HOT３
	/// HEAL_03
	/// </summary>
	public const int HEAL_03 = 11;
	/// <summary>
	/// HOT４
	/// HEAL_04
	/// </summary>
	public const int HEAL_04 = 12;
	/// <summary>
	/// スタン
	/// STUN_01
	/// </summary>
	public const int STUN_01 = 13;
	/// <summary>
	/// SPEED_CONTROL_01
	/// 
	/// </summary>
	public const int SPEED_CONTROL_01 = 14;
	/// <summary>
	/// フラッシュバン
	/// FLASHBANG_01
	/// </summary>
	public const int FLASHBANG_01 = 15;
	/// <summary>
	/// SPEED_CONTROL_02
	/// スローダウン
	/// </summary>
	public const int SPEED_CONTROL_02 = 16;
	/// <summary>
	/// 移動速度上昇２
	/// SPEED_MOVE_02
	/// </summary>
	public const int SPEED_MOVE_02 = 17;
	/// <summary>
	/// 無効フィールド
	/// IMMUNITY_FIELD_01
	/// </summary>
	public const int IMMUNITY_FIELD_01 = 19;
	/// <summary>
	/// 自動体外電気ショック器
	/// AED_01
	/// </summary>
	public const int AED_01 = 21;
	/// <summary>
	/// スタン２
	/// STUN_02
	/// </summary>
	public const int STUN_02 = 22;
	/// <summary>
	/// エアボーン
	/// AIRBORNE_01
	/// </summary>
	public const int AIRBORNE_01 = 24;
	/// <summary>
	/// 緊急医療装置
	/// TURRET_HEAL_01
	/// </summary>
	public const int TURRET_HEAL_01 = 25;
	/// <summary>
	/// プレイヤー用EMP
	/// EMP_PLAYER
	/// </summary>
	public const int EMP_PLAYER = 27;
	/// <summary>
	/// オブジェクト用EMP
	/// EMP_OBJECT
	/// </summary>
	public const int EMP_OBJECT = 28;
	/// <summary>
	/// 生体回復
	/// HEAL_BIO
	/// </summary>
	public const int HEAL_BIO = 29;
	/// <summary>
	/// 防御力アップ
	/// DEF_UP_01
	/// </summary>
	public const int DEF_UP_01 = 30;
	/// <summary>
	/// ファーストエイド
	/// </summary>
	public const int FIRST_AID = 31;
	/// <summary>
	/// マルチモード向けポイントマン１
	/// POINT_MAN_01
	/// </summary>
	public const int POINT_MAN_01 = 32;
	/// <summary>
	/// マルチモード向けポイントマン２
	/// POINT_MAN_02
	/// </summary>
	public const int POINT_MAN_02 = 33;
	/// <summary>
	/// スピードローダー
	/// </summary>
	public const int SPEED_LOADER = 34;
	/// <summary>
	/// 耐久
	/// </summary>
	public const int DEFENDER = 35;
	/// <summary>
	/// サブマシンガン基本向上
	/// </summary>
	public const int SMG_EXPERT_01 = 36;
	/// <summary>
	/// サブマシンガンエキスパート
	/// </summary>
	public const int SMG_EXPERT_02 = 37;
	/// <summary>
	/// アサルトライフルギーキスパート
	/// </summary>
	public const int RIFLE_EXPERT = 38;
	/// <summary>
	/// スナイパーライフル基本向上
	/// </summary>
	public const int SNIPER_EXPERT_01 = 39;
	/// <summary>
	/// スナイパーライフルエキスパート
	/// </summary>
	public const int SNIPER_EXPERT_02 = 40;
	/// <summary>
	/// ショットガンエキスパート
	/// </summary>
	public const int SHOTGUN_EXPERT_01 = 41;
	/// <summary>
	/// ショットガン基本向上
	/// </summary>
	public const int SHOTGUN_EXPERT_02 = 42;
	/// <summary>
	/// 立ち上がり専用（クライアント用）
	/// </summary>
	public const int STAND_UP = 43;
	/// <summary>
	/// 戻ってこい専用（クライアント用）
	/// </summary>
	public const int COME_BACK = 44;
	/// <summary>
	/// 拾い上げ専用（クライアント用）
	/// </summary>
	public const int PICK_UP = 45;
	/// <summary>
	/// ホローポイント
	/// </summary>
	public const int HOLLOW_POINT = 46;
	/// <summary>
	/// 攻徹力
	/// </summary>
	public const int VAMPIRE = 47;
	/// <summary>
	/// 味方識別
	/// </summary>
	public const int DETECTION_EXPERT = 48;
	/// <summary>
	/// 背面ダメージ
	/// </summary>
	public const int BACK_ATTACK = 49;
	/// <summary>
	/// 遠距離射撃
	/// </summary>
	public const int LONG_RANGE_SHOT = 50;
	/// <summary>
	/// TSB
	/// TSU
	/// </summary>
	public const int TSU = 51;
	/// <summary>
	/// 無限弾丸（残弾無制限）
	/// INFINITY_AMMO
	/// </summary>
	public const int INFINITY_AMMO = 53;
	/// <summary>
	/// 防護スーツ（軽装）
	/// EXTRA_ARMOUR_01
	/// </summary>
	public const int EXTRA_ARMOUR_01 = 54;
	/// <summary>
	/// 防護スーツ（重装）
	/// EXTRA_ARMOUR_02
	/// </summary>
	public const int EXTRA_ARMOUR_02 = 55;
	/// <summary>
	/// M_UAV
	/// M_UAV
	/// </summary>
	public const int M_UAV = 56;
	/// <summary>
	/// TRAP
	/// TRAP
	/// </summary>
	public const int TRAP = 57;
	/// <summary>
	/// PORTAL_01
	/// 
	/// </summary>
	public const int PORTAL_01 = 71;
	/// <summary>
	/// PORTAL_TRIGGER_01
	/// 
	/// </summary>
	public const int PORTAL_TRIGGER_01 = 84;
	/// <summary>
	/// DASH_TRIGGER_01
	/// DASH_TRIGGER_01
	/// </summary>
	public const int DASH_TRIGGER_01 = 85;
	/// <summary>
	/// MEDIC_COMMAND
	/// MEDIC_COMMAND
	/// </summary>
	public const int MEDIC_COMMAND = 86;
	/// <summary>
	/// DEFENDER_PASSIVE_01
	/// 
	/// </summary>
	public const int DEFENDER_PASSIVE_01 = 87;
	/// <summary>
	/// DEFENDER_PASSIVE_02
	/// 
	/// </summary>
	public const int DEFENDER_PASSIVE_02 = 88;
	/// <summary>
	/// ATTACKER_PASSIVE_01
	/// 
	/// </summary>
	public const int ATTACKER_PASSIVE_01 = 89;
	/// <summary>
	/// ATTACKER_PASSIVE_02
	/// 
	/// </summary>
	public const int ATTACKER_PASSIVE_02 = 90;
	/// <summary>
	/// SUPPORTER_PASSIVE_01
	/// 
	/// </summary>
	public const int SUPPORTER_PASSIVE_01 = 91;
	/// <summary>
	/// SUPPORTER_PASSIVE_02
	/// 
	/// </summary>
	public const int SUPPORTER_PASSIVE_02 = 92;
	/// <summary>
	/// COMBAT_MEDIC
	/// COMBAT_MEDIC
	/// </summary>
	public const int COMBAT_MEDIC = 93;
	/// <summary>
	/// REVENGE_CHANCE
	/// REVENGE_CHANCE
	/// </summary>
	public const int REVENGE_CHANCE = 94;
	/// <summary>
	/// SELF_DESTRUCT
	/// SELF_DESTRUCT
	/// </summary>
	public const int SELF_DESTRUCT = 95;
	/// <summary>
	/// HOME_GUARD
	/// HOME_GUARD
	/// </summary>
	public const int HOME_GUARD = 96;
	/// <summary>
	/// IRON_VOLITION
	/// IRON_VOLITION
	/// </summary>
	public const int IRON_VOLITION = 97;
	/// <summary>
	/// GOD
	/// GOD
	/// </summary>
	public const int GOD = 98;
	/// <summary>
	/// BATTLE_EXPERT
	/// BATTLE_EXPERT
	/// </summary>
	public const int BATTLE_EXPERT = 99;
	/// <summary>
	/// MEDIC_KIT
	/// MEDIC_KIT
	/// </summary>
	public const int MEDIC_KIT = 100;
	/// <summary>
	/// DOT_DAMAGE
	/// DOT_DAMAGE
	/// </summary>
	public const int DOT_DAMAGE = 101;
	/// <summary>
	/// DOUBLE_ATTACK
	/// DOUBLE_ATTACK
	/// </summary>
	public const int DOUBLE_ATTACK = 102;
	/// <summary>
	/// CRITICAL
	/// CRITICAL
	/// </summary>
	public const int CRITICAL = 103;
	/// <summary>
	/// INSIDER
	/// INSIDER
	/// </summary>
	public const int INSIDER = 104;
	/// <summary>
	/// HEAL_EXPERT
	/// HEAL_EXPERT
	/// </summary>
	public const int HEAL_EXPERT = 105;
	/// <summary>
	/// STABILITY_DRAW
	/// STABILITY_DRAW
	/// </summary>
	public const int STABILITY_DRAW = 106;
	/// <summary>
	/// SPEEDKIT
	/// SPEEDKIT
	/// </summary>
	public const int SPEEDKIT = 107;
	/// <summary>
	/// FIRE_POWER
	/// FIRE_POWER
	/// </summary>
	public const int FIRE_POWER = 109;
	/// <summary>
	/// BLINK_02
	/// BLINK_02
	/// </summary>
	public const int BLINK_02 = 111;
	/// <summary>
	/// PREPARE
	/// PREPARE
	/// </summary>
	public const int PREPARE = 112;
	/// <summary>
	/// HP_BOOSTER
	/// HP_BOOSTER
	/// </summary>
	public const int HP_BOOSTER = 113;
	/// <summary>
	/// EXPEND_MAG
	/// EXPEND_MAG
	/// </summary>
	public const int EXPEND_MAG = 114;
	/// <summary>
	/// バイオウェア（回復）01
	/// BIOTIC_HEAL_01
	/// </summary>
	public const int BIOTIC_HEAL_01 = 115;

	/// <summary>
	/// 総要素数
	/// </summary>
	public static int ENUM_MAX { 
		// The count is read from the name table, not from a constant, so a table loaded through
		// Initialize changes it. The default table gives 116.
		get {
			// Throws KeyNotFoundException if a table passed to Initialize has no "ENUM_MAX" entry.
			return ms_nameDictionary["ENUM_MAX"];
		}
	}

	/// <summary>
	/// Public and mutable, so any holder can set a code outside the named set. ToString then falls
	/// back to the number.
	/// </summary>
	public int m_value;

	private BUFF_CODE(int value)
	{
		m_value = value;
	}

	/// <summary>
	/// 名前リストと自動でできた名前辞書と要素リストで上書き
	/// </summary>
	public static void Initialize(string[] nameList)
	{
		// Builds the new lookup in a local first. If a duplicate name makes Add throw, the old
		// tables stay untouched.
		var dic = new Dictionary<string, int>();
		// The array index is the code. Example: "STUN_01" at index 13 becomes code 13.
		for(int i = 0; i < nameList.Length; ++i)
		{
			// A null entry is an unused code. It gets no name and no lookup entry, but it still
			// takes up its index.
			if(nameList[i] == null)
			{
				continue;
			}
			// Throws ArgumentException on a duplicate name, because one name cannot map to two
			// codes.
			dic.Add(nameList[i],  i);
		}
		// Keeps the caller's array itself. Later changes the caller makes to it show through
		// ToString and GetKeys.
		ms_nameList = nameList;
		// Any "ENUM_MAX" entry in the new list becomes the new ENUM_MAX. Arrays already sized from
		// the old value are not resized.
		ms_nameDictionary = dic;
		// The value list follows the dictionary's enumeration, so it includes the ENUM_MAX entry
		// and skips the gaps.
		ms_enumList = ms_nameDictionary.Select(x=>(BUFF_CODE)x.Value).ToArray();
	}

	/// <summary>
	/// 有効な要素のキー取得
	/// </summary>
	public static int[] GetKeys()
	{
		// Unlike GetValues, this walks the name array by index, so the keys come out in ascending
		// order.
		var keys = new List<int>();
		for(int i = 0; i < ms_nameList.Length; ++i)
		{
			if(ms_nameList[i] == null)
			{
				continue;
			}
			// With the default table this includes 116, the ENUM_MAX entry, because it is a named
			// slot.
			keys.Add(i);
		}

		return keys.ToArray();
	}

	/// <summary>
	/// 要素の名前リスト取得
	/// </summary>
	public static string[] GetStringValues()
	{
		// Gives each value's name, or its number where the name list has no entry for it.
		return ms_enumList.Select(x=>x.ToString()).ToArray();
	}

	/// <summary>
	/// 要素リスト取得
	/// </summary>
	public static BUFF_CODE[] GetValues()
	{
		// Returns the shared internal array. Writing to it changes what every later caller sees.
		return ms_enumList;
	}

	/// <summary>
	/// 文字列から変換
	/// </summary>
	public static bool TryParse(string value, out BUFF_CODE result)
	{
		// A null string throws ArgumentNullException here. Matching is exact and case-sensitive.
		if(!ms_nameDictionary.ContainsKey(value))
		{
			// On failure the result is NONE (0). Callers must check the return value to tell this
			// apart from a real "NONE".
			result = 0;
			return false;
		}
		result = ms_nameDictionary[value];
		return true;
	}

	/// <summary>
	/// No range check, so any int converts, including codes with no name.
	/// </summary>
	public static implicit operator BUFF_CODE(int value)
	{
		return new BUFF_CODE(value);
	}

	public static implicit operator int(BUFF_CODE value)
	{
		return value.m_value;
	}

	/// <summary>
	/// Sets the value in place without building a new struct.
	/// </summary>
	public void FastSet(int value)
	{
		m_value = value;
	}
	public static bool operator ==(BUFF_CODE obj1, BUFF_CODE obj2)
	{
		return obj1.m_value == obj2.m_value;
	}
	public static bool operator !=(BUFF_CODE obj1, BUFF_CODE obj2)
	{
		return obj1.m_value != obj2.m_value;
	}

	/// <summary>
	/// Only another boxed BUFF_CODE can be equal. A boxed int with the same number is not.
	/// </summary>
	public override bool Equals(object obj)
	{
		//The obj is null or objects are not of the same type
		if(obj == null || GetType() != obj.GetType())
		{
			return false;
		}
		var o = (BUFF_CODE)obj;
		return (m_value == o.m_value);
	}
	/// <summary>
	/// Equal codes always hash equal, so codes work as dictionary keys.
	/// </summary>
	public override int GetHashCode()
	{
		return m_value;
	}

	/// <summary>
	/// Falls back to the number for codes past the end of the list or in a gap. Example: 18 gives
	/// "18", and 200 gives "200".
	/// </summary>
	public override string ToString()
	{
		if(m_value < 0 || ms_nameList.Length <= m_value)
		{
			return m_value.ToString();
		}
		if(ms_nameList[m_value] == null)
		{
			return m_value.ToString();
		}
		return ms_nameList[m_value];
	}

	/// <summary>
	/// 保存時
	/// </summary>
	public void WriteXml(System.Xml.XmlWriter writer)
	{
		// Saves the number, not the name. Saved data therefore stays valid only while the numeric
		// codes stay fixed.
		writer.WriteString(m_value.ToString());
	}

	/// <summary>
	/// ロード時
	/// </summary>
	public void ReadXml(System.Xml.XmlReader reader)
	{
		// Accepts either a name or a number, so files with names typed in still load.
		var value = reader.ReadString();
		if(ms_nameDictionary.ContainsKey(value))
		{
			m_value = ms_nameDictionary[value];
		}
		else
		{
			// Text that is neither a known name nor an integer throws FormatException from
			// Convert.
			m_value = Convert.ToInt32(value);
		}
		// Steps past the element's end tag. Without this the serializer would read the same
		// element again.
		reader.Read();
	}

	public System.Xml.Schema.XmlSchema GetSchema()
	{
		return null;
	}

	/// <summary>
	/// This table must be declared before ms_enumList. Static initializers run in text order, and
	/// the ENUM_MAX getter used there reads this dictionary.
	/// </summary>
	static Dictionary<string, int> ms_nameDictionary = new Dictionary<string, int>()
	{
		{ "NONE", 0 },
		{ "UAV_01", 1 },
		{ "ATK_UP_01", 2 },
		{ "DASH_01", 3 },
		{ "HEAL_01", 4 },
		{ "PULLING_EFFECT_01", 5 },
		{ "KNOCKBACK_01", 6 },
		{ "WARP_01", 7 },
		{ "SPEED_MOVE_01", 8 },
		{ "HOT_01", 9 },
		{ "HEAL_02", 10 },
		{ "HEAL_03", 11 },
		{ "HEAL_04", 12 },
		{ "STUN_01", 13 },
		{ "SPEED_CONTROL_01", 14 },
		{ "FLASHBANG_01", 15 },
		{ "SPEED_CONTROL_02", 16 },
		{ "SPEED_MOVE_02", 17 },
		{ "IMMUNITY_FIELD_01", 19 },
		{ "AED_01", 21 },
		{ "STUN_02", 22 },
		{ "AIRBORNE_01", 24 },
		{ "TURRET_HEAL_01", 25 },
		{ "EMP_PLAYER", 27 },
		{ "EMP_OBJECT", 28 },
		{ "HEAL_BIO", 29 },
		{ "DEF_UP_01", 30 },
		{ "FIRST_AID", 31 },
		{ "POINT_MAN_01", 32 },
		{ "POINT_MAN_02", 33 },
		{ "SPEED_LOADER", 34 },
		{ "DEFENDER", 35 },
		{ "SMG_EXPERT_01", 36 },
		{ "SMG_EXPERT_02", 37 },
		{ "RIFLE_EXPERT", 38 },
		{ "SNIPER_EXPERT_01", 39 },
		{ "SNIPER_EXPERT_02", 40 },
		{ "SHOTGUN_EXPERT_01", 41 },
		{ "SHOTGUN_EXPERT_02", 42 },
		{ "STAND_UP", 43 },
		{ "COME_BACK", 44 },
		{ "PICK_UP", 45 },
		{ "HOLLOW_POINT", 46 },
		{ "VAMPIRE", 47 },
		{ "DETECTION_EXPERT", 48 },
		{ "BACK_ATTACK", 49 },
		{ "LONG_RANGE_SHOT", 50 },
		{ "TSU", 51 },
		{ "INFINITY_AMMO", 53 },
		{ "EXTRA_ARMOUR_01", 54 },
		{ "EXTRA_ARMOUR_02", 55 },
		{ "M_UAV", 56 },
		{ "TRAP", 57 },
		{ "PORTAL_01", 71 },
		{ "PORTAL_TRIGGER_01", 84 },
		{ "DASH_TRIGGER_01", 85 },
		{ "MEDIC_COMMAND", 86 },
		{ "DEFENDER_PASSIVE_01", 87 },
		{ "DEFENDER_PASSIVE_02", 88 },
		{ "ATTACKER_PASSIVE_01", 89 },
		{ "ATTACKER_PASSIVE_02", 90 },
		{ "SUPPORTER_PASSIVE_01", 91 },
		{ "SUPPORTER_PASSIVE_02", 92 },
		{ "COMBAT_MEDIC", 93 },
		{ "REVENGE_CHANCE", 94 },
		{ "SELF_DESTRUCT", 95 },
		{ "HOME_GUARD", 96 },
		{ "IRON_VOLITION", 97 },
		{ "GOD", 98 },
		{ "BATTLE_EXPERT", 99 },
		{ "MEDIC_KIT", 100 },
		{ "DOT_DAMAGE", 101 },
		{ "DOUBLE_ATTACK", 102 },
		{ "CRITICAL", 103 },
		{ "INSIDER", 104 },
		{ "HEAL_EXPERT", 105 },
		{ "STABILITY_DRAW", 106 },
		{ "SPEEDKIT", 107 },
		{ "FIRE_POWER", 109 },
		{ "BLINK_02", 111 },
		{ "PREPARE", 112 },
		{ "HP_BOOSTER", 113 },
		{ "EXPEND_MAG", 114 },
		{ "BIOTIC_HEAL_01", 115 },
		{ "ENUM_MAX", 116 },
	};
	/// <summary>
	/// Holds only named codes, ending with ENUM_MAX (116). The position in this array is not the
	/// code.
	/// </summary>
	static BUFF_CODE[] ms_enumList =
	{
		NONE,
		UAV_01,
		ATK_UP_01,
		DASH_01,
		HEAL_01,
		PULLING_EFFECT_01,
		KNOCKBACK_01,
		WARP_01,
		SPEED_MOVE_01,
		HOT_01,
		HEAL_02,
		HEAL_03,
		HEAL_04,
		STUN_01,
		SPEED_CONTROL_01,
		FLASHBANG_01,
		SPEED_CONTROL_02,
		SPEED_MOVE_02,
		IMMUNITY_FIELD_01,
		AED_01,
		STUN_02,
		AIRBORNE_01,
		TURRET_HEAL_01,
		EMP_PLAYER,
		EMP_OBJECT,
		HEAL_BIO,
		DEF_UP_01,
		FIRST_AID,
		POINT_MAN_01,
		POINT_MAN_02,
		SPEED_LOADER,
		DEFENDER,
		SMG_EXPERT_01,
		SMG_EXPERT_02,
		RIFLE_EXPERT,
		SNIPER_EXPERT_01,
		SNIPER_EXPERT_02,
		SHOTGUN_EXPERT_01,
		SHOTGUN_EXPERT_02,
		STAND_UP,
		COME_BACK,
		PICK_UP,
		HOLLOW_POINT,
		VAMPIRE,
		DETECTION_EXPERT,
		BACK_ATTACK,
		LONG_RANGE_SHOT,
		TSU,
		INFINITY_AMMO,
		EXTRA_ARMOUR_01,
		EXTRA_ARMOUR_02,
		M_UAV,
		TRAP,
		PORTAL_01,
		PORTAL_TRIGGER_01,
		DASH_TRIGGER_01,
		MEDIC_COMMAND,
		DEFENDER_PASSIVE_01,
		DEFENDER_PASSIVE_02,
		ATTACKER_PASSIVE_01,
		ATTACKER_PASSIVE_02,
		SUPPORTER_PASSIVE_01,
		SUPPORTER_PASSIVE_02,
		COMBAT_MEDIC,
		REVENGE_CHANCE,
		SELF_DESTRUCT,
		HOME_GUARD,
		IRON_VOLITION,
		GOD,
		BATTLE_EXPERT,
		MEDIC_KIT,
		DOT_DAMAGE,
		DOUBLE_ATTACK,
		CRITICAL,
		INSIDER,
		HEAL_EXPERT,
		STABILITY_DRAW,
		SPEEDKIT,
		FIRE_POWER,
		BLINK_02,
		PREPARE,
		HP_BOOSTER,
		EXPEND_MAG,
		BIOTIC_HEAL_01,
		ENUM_MAX,
	};
	/// <summary>
	/// Indexed by code, with null filling every gap. It has 117 entries, indices 0 to 116, one per
	/// index up to ENUM_MAX.
	/// </summary>
	static string[] ms_nameList =
	{
		"NONE",
		"UAV_01",
		"ATK_UP_01",
		"DASH_01",
		"HEAL_01",
		"PULLING_EFFECT_01",
		"KNOCKBACK_01",
		"WARP_01",
		"SPEED_MOVE_01",
		"HOT_01",
		"HEAL_02",
		"HEAL_03",
		"HEAL_04",
		"STUN_01",
		"SPEED_CONTROL_01",
		"FLASHBANG_01",
		"SPEED_CONTROL_02",
		"SPEED_MOVE_02",
		null,
		"IMMUNITY_FIELD_01",
		null,
		"AED_01",
		"STUN_02",
		null,
		"AIRBORNE_01",
		"TURRET_HEAL_01",
		null,
		"EMP_PLAYER",
		"EMP_OBJECT",
		"HEAL_BIO",
		"DEF_UP_01",
		"FIRST_AID",
		"POINT_MAN_01",
		"POINT_MAN_02",
		"SPEED_LOADER",
		"DEFENDER",
		"SMG_EXPERT_01",
		"SMG_EXPERT_02",
		"RIFLE_EXPERT",
		"SNIPER_EXPERT_01",
		"SNIPER_EXPERT_02",
		"SHOTGUN_EXPERT_01",
		"SHOTGUN_EXPERT_02",
		"STAND_UP",
		"COME_BACK",
		"PICK_UP",
		"HOLLOW_POINT",
		"VAMPIRE",
		"DETECTION_EXPERT",
		"BACK_ATTACK",
		"LONG_RANGE_SHOT",
		"TSU",
		null,
		"INFINITY_AMMO",
		"EXTRA_ARMOUR_01",
		"EXTRA_ARMOUR_02",
		"M_UAV",
		"TRAP",
		null,
		null,
		null,
		null,
		null,
		null,
		null,
		null,
		null,
		null,
		null,
		null,
		null,
		"PORTAL_01",
		null,
		null,
		null,
		null,
		null,
		null,
		null,
		null,
		null,
		null,
		null,
		null,
		"PORTAL_TRIGGER_01",
		"DASH_TRIGGER_01",
		"MEDIC_COMMAND",
		"DEFENDER_PASSIVE_01",
		"DEFENDER_PASSIVE_02",
		"ATTACKER_PASSIVE_01",
		"ATTACKER_PASSIVE_02",
		"SUPPORTER_PASSIVE_01",
		"SUPPORTER_PASSIVE_02",
		"COMBAT_MEDIC",
		"REVENGE_CHANCE",
		"SELF_DESTRUCT",
		"HOME_GUARD",
		"IRON_VOLITION",
		"GOD",
		"BATTLE_EXPERT",
		"MEDIC_KIT",
		"DOT_DAMAGE",
		"DOUBLE_ATTACK",
		"CRITICAL",
		"INSIDER",
		"HEAL_EXPERT",
		"STABILITY_DRAW",
		"SPEEDKIT",
		null,
		"FIRE_POWER",
		null,
		"BLINK_02",
		"PREPARE",
		"HP_BOOSTER",
		"EXPEND_MAG",
		"BIOTIC_HEAL_01",
		"ENUM_MAX",
	};
}

}
