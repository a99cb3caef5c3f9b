/*
 * Defines UI_CODE, an enum-like struct over an int with 73 named codes, and UI_CODE_DATA, which
 * holds one decimal for each code. Names and numbers live in three static tables that Initialize
 * replaces together: ms_nameList indexed by number, ms_nameDictionary keyed by name, and
 * ms_enumList of defined values. Conversions to and from int are implicit and unchecked. TryParse,
 * ToString, ENUM_MAX and the XML methods go through the tables, so they reflect whichever list was
 * loaded last.
 */
namespace TypeDefine
{
	public class UI_CODE_DATA : BASE_VARIABLE
	{
	  public UI_CODE_DATA()
	  {
		// With the built-in tables this gives 78 slots, indexes 0 to 77; the gap numbers 14, 17,
		// 27, 32 and 33 still get a slot.
		DATA = new decimal[UI_CODE.ENUM_MAX];
	  }
	}   

	/// <summary>
	/// The only instance field is m_value, so copying, equality and hashing all come down to that
	/// int.
	/// </summary>
	[System.Serializable]
	public struct UI_CODE : System.Xml.Serialization.IXmlSerializable
	{ 
		public const int NONE = 0;
		public const int GameLoading = 1;
		public const int MoveStick = 2;
		public const int RotateStick = 3;
		public const int Login = 4;
		public const int Lobby = 5;
		public const int Group = 6;
		public const int Inventory = 7;
		public const int IngameController = 8;
		public const int Card = 9;
		public const int Card_Skin = 10;
		public const int SkinPage = 11;
		public const int WaitingRoom = 12;
		public const int TopMyInfo = 13;
		/// <summary>
		/// Number 14 is skipped. The other gaps are 17, 27, 32 and 33, each with a null
		/// in ms_nameList.
		/// </summary>
		public const int Shop = 15;
		public const int Boxes = 16;
		public const int IngameCount = 18;
		public const int IngameResult = 19;
		public const int BattleInfo = 20;
		public const int OutgameResult = 21;
		public const int UI_GAMELOGO = 22;
		public const int UI_GAMEMENU = 23;
		public const int PlayerProfile = 24;
		public const int CardDetail = 25;
		public const int CardUpgrade = 26;
		public const int Option = 28;
		public const int SkinPage_lobby = 29;
		public const int Social = 30;
		public const int SocialClanInfo = 31;
		public const int BattleMatching = 34;
		public const int UserCardBox = 35;
		public const int SocialClanSetting = 36;
		public const int SelectBadge = 37;
		public const int BoxOpen = 38;
		public const int SeasonOpen = 39;
		public const int RatingUp = 40;
		public const int PopupExpUp = 41;
		public const int SelectRequest = 42;
		public const int PlayerReplay = 43;
		public const int PlayerReplayItem = 44;
		public const int SelectModeFree = 45;
		public const int SelectModeEvent = 46;
		public const int CARD_S_M = 47;
		public const int CARD_A_M = 48;
		public const int CARD_B_M = 49;
		public const int CARD_C_M = 50;
		public const int CARD_S_S = 51;
		public const int CARD_A_S = 52;
		public const int CARD_B_S = 53;
		public const int CARD_C_S = 54;
		public const int IngameController_Control = 55;
		public const int IngameController_TFM = 56;
		public const int IngameController_TDM = 57;
		public const int IngameController_AOS = 58;
		public const int IngameController_Trainning = 59;
		public const int IngamePresetChange = 60;
		public const int ResultRedBlue = 61;
		public const int CARD_NOT_HAVE = 62;
		public const int CARD_LOCK_M = 63;
		public const int CARD_LOCK_S = 64;
		public const int RESULT_INFO = 65;
		public const int UI_MATCHING_STAT_INLINE_INFO = 66;
		public const int TUTORIAL_POPUP = 67;
		public const int CARD_GOLD = 68;
		public const int CARD_GEM = 69;
		public const int HomeTitle = 70;
		public const int Rank = 71;
		public const int UI_UNLOCK = 72;
		public const int CARD_ALARM = 73;
		public const int Notice = 74;
		public const int SeasonReward = 75;
		public const int Clause = 76;
		/// <summary>
		/// To add a code, put it in ms_nameDictionary, in ms_enumList, and in ms_nameList at the
		/// index equal to its number, and move ENUM_MAX above it. Otherwise ToString, TryParse and
		/// GetValues disagree.
		/// </summary>
		public const int Fanpage = 77;

		/// <summary>
		/// Looked up by name on every call, so it changes after Initialize and throws
		/// KeyNotFoundException if the loaded list has no "ENUM_MAX".
		/// </summary>
		public static int ENUM_MAX { get { return ms_nameDictionary["ENUM_MAX"]; } }
		/// <summary>
		/// The name-to-number map behind TryParse, ReadXml and ENUM_MAX; it holds the 73 codes plus
		/// the sentinel and has no entries for the gap numbers.
		/// </summary>
		private static System.Collections.Generic.Dictionary<string, int> ms_nameDictionary = new System.Collections.Generic.Dictionary<string, int>()
		{
			{ "NONE", 0 },
			{ "GameLoading", 1 },
			{ "MoveStick", 2 },
			{ "RotateStick", 3 },
			{ "Login", 4 },
			{ "Lobby", 5 },
			{ "Group", 6 },
			{ "Inventory", 7 },
			{ "IngameController", 8 },
			{ "Card", 9 },
			{ "Card_Skin", 10 },
			{ "SkinPage", 11 },
			{ "WaitingRoom", 12 },
			{ "TopMyInfo", 13 },
			{ "Shop", 15 },
			{ "Boxes", 16 },
			{ "IngameCount", 18 },
			{ "IngameResult", 19 },
			{ "BattleInfo", 20 },
			{ "OutgameResult", 21 },
			{ "UI_GAMELOGO", 22 },
			{ "UI_GAMEMENU", 23 },
			{ "PlayerProfile", 24 },
			{ "CardDetail", 25 },
			{ "CardUpgrade", 26 },
			{ "Option", 28 },
			{ "SkinPage_lobby", 29 },
			{ "Social", 30 },
			{ "SocialClanInfo", 31 },
			{ "BattleMatching", 34 },
			{ "UserCardBox", 35 },
			{ "SocialClanSetting", 36 },
			{ "SelectBadge", 37 },
			{ "BoxOpen", 38 },
			{ "SeasonOpen", 39 },
			{ "RatingUp", 40 },
			{ "PopupExpUp", 41 },
			{ "SelectRequest", 42 },
			{ "PlayerReplay", 43 },
			{ "PlayerReplayItem", 44 },
			{ "SelectModeFree", 45 },
			{ "SelectModeEvent", 46 },
			{ "CARD_S_M", 47 },
			{ "CARD_A_M", 48 },
			{ "CARD_B_M", 49 },
			{ "CARD_C_M", 50 },
			{ "CARD_S_S", 51 },
			{ "CARD_A_S", 52 },
			{ "CARD_B_S", 53 },
			{ "CARD_C_S", 54 },
			{ "IngameController_Control", 55 },
			{ "IngameController_TFM", 56 },
			{ "IngameController_TDM", 57 },
			{ "IngameController_AOS", 58 },
			{ "IngameController_Trainning", 59 },
			{ "IngamePresetChange", 60 },
			{ "ResultRedBlue", 61 },
			{ "CARD_NOT_HAVE", 62 },
			{ "CARD_LOCK_M", 63 },
			{ "CARD_LOCK_S", 64 },
			{ "RESULT_INFO", 65 },
			{ "UI_MATCHING_STAT_INLINE_INFO", 66 },
			{ "TUTORIAL_POPUP", 67 },
			{ "CARD_GOLD", 68 },
			{ "CARD_GEM", 69 },
			{ "HomeTitle", 70 },
			{ "Rank", 71 },
			{ "UI_UNLOCK", 72 },
			{ "CARD_ALARM", 73 },
			{ "Notice", 74 },
			{ "SeasonReward", 75 },
			{ "Clause", 76 },
			{ "Fanpage", 77 },
			{ "ENUM_MAX", 78 },
		};
		/// <summary>
		/// Lists only named numbers plus the ENUM_MAX sentinel 78, so its length (74) is not
		/// ENUM_MAX.
		/// </summary>
		private static UI_CODE[] ms_enumList = new UI_CODE[] 
		{ 
			(UI_CODE)(0), (UI_CODE)(1), (UI_CODE)(2), (UI_CODE)(3), (UI_CODE)(4), (UI_CODE)(5), (UI_CODE)(6), (UI_CODE)(7), (UI_CODE)(8), (UI_CODE)(9), (UI_CODE)(10), (UI_CODE)(11), (UI_CODE)(12), (UI_CODE)(13), (UI_CODE)(15), (UI_CODE)(16), (UI_CODE)(18), (UI_CODE)(19), (UI_CODE)(20), (UI_CODE)(21), (UI_CODE)(22), (UI_CODE)(23), (UI_CODE)(24), (UI_CODE)(25), (UI_CODE)(26), (UI_CODE)(28), (UI_CODE)(29), (UI_CODE)(30), (UI_CODE)(31), (UI_CODE)(34), (UI_CODE)(35), (UI_CODE)(36), (UI_CODE)(37), (UI_CODE)(38), (UI_CODE)(39), (UI_CODE)(40), (UI_CODE)(41), (UI_CODE)(42), (UI_CODE)(43), (UI_CODE)(44), (UI_CODE)(45), (UI_CODE)(46), (UI_CODE)(47), (UI_CODE)(48), (UI_CODE)(49), (UI_CODE)(50), (UI_CODE)(51), (UI_CODE)(52), (UI_CODE)(53), (UI_CODE)(54), (UI_CODE)(55), (UI_CODE)(56), (UI_CODE)(57), (UI_CODE)(58), (UI_CODE)(59), (UI_CODE)(60), (UI_CODE)(61), (UI_CODE)(62), (UI_CODE)(63), (UI_CODE)(64), (UI_CODE)(65), (UI_CODE)(66), (UI_CODE)(67), (UI_CODE)(68), (UI_CODE)(69), (UI_CODE)(70), (UI_CODE)(71), (UI_CODE)(72), (UI_CODE)(73), (UI_CODE)(74), (UI_CODE)(75), (UI_CODE)(76), (UI_CODE)(77), (UI_CODE)(78) 
		};
		/// <summary>
		/// Indexed by number, so it has 79 entries for 0 to 78 with a null at each gap; ToString
		/// and GetKeys depend on that alignment.
		/// </summary>
		private static string[] ms_nameList = new string []
		{
			"NONE", "GameLoading", "MoveStick", "RotateStick", "Login", "Lobby", "Group", "Inventory", "IngameController", "Card", "Card_Skin", "SkinPage", "WaitingRoom", "TopMyInfo", null, "Shop", "Boxes", null, "IngameCount", "IngameResult", "BattleInfo", "OutgameResult", "UI_GAMELOGO", "UI_GAMEMENU", "PlayerProfile", "CardDetail", "CardUpgrade", null, "Option", "SkinPage_lobby", "Social", "SocialClanInfo", null, null, "BattleMatching", "UserCardBox", "SocialClanSetting", "SelectBadge", "BoxOpen", "SeasonOpen", "RatingUp", "PopupExpUp", "SelectRequest", "PlayerReplay", "PlayerReplayItem", "SelectModeFree", "SelectModeEvent", "CARD_S_M", "CARD_A_M", "CARD_B_M", "CARD_C_M", "CARD_S_S", "CARD_A_S", "CARD_B_S", "CARD_C_S", "IngameController_Control", "IngameController_TFM", "IngameController_TDM", "IngameController_AOS", "IngameController_Trainning", "IngamePresetChange", "ResultRedBlue", "CARD_NOT_HAVE", "CARD_LOCK_M", "CARD_LOCK_S", "RESULT_INFO", "UI_MATCHING_STAT_INLINE_INFO", "TUTORIAL_POPUP", "CARD_GOLD", "CARD_GEM", "HomeTitle", "Rank", "UI_UNLOCK", "CARD_ALARM", "Notice", "SeasonReward", "Clause", "Fanpage", "ENUM_MAX"
		};
		
		/// <summary>
		/// Private, so outside code gets values through the implicit int conversion, TryParse,
		/// FastSet or default, which is 0 (NONE).
		/// </summary>
		private UI_CODE(int value) { m_value = value; }
		/// <summary>
		/// Public and writable; nothing checks that it holds a named code.
		/// </summary>
		public int m_value;
		/// <summary>
		/// The index of each non-null name becomes its number: {"NONE", "Login", null, "ENUM_MAX"}
		/// gives Login=1 and ENUM_MAX=3, and 2 then prints as "2". A repeated name makes
		/// Dictionary.Add throw before any table is swapped, and a null array throws at
		/// nameList.Length.
		/// </summary>
		public static void Initialize(string[] nameList)
		{
			System.Collections.Generic.Dictionary<string, int> nameDictionary = new System.Collections.Generic.Dictionary<string, int>();
			for (int i = 0; i < nameList.Length; ++i)
			{
				if (nameList[i] != null)
				{
					nameDictionary.Add(nameList[i], i);
				}
			}
			ms_nameList = nameList;
			ms_nameDictionary = nameDictionary;
			// Rebuilt from the dictionary, so it takes the dictionary's enumeration order and
			// keeps the ENUM_MAX entry.
			ms_enumList = System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(ms_nameDictionary, x => (UI_CODE)x.Value));
		}
		/// <summary>
		/// Returns the indexes of non-null names; with the built-in list that is 74 numbers from 0
		/// to 78, leaving out the five gaps.
		/// </summary>
		public static int[] GetKeys()
		{
			System.Collections.Generic.List<int> keys = new System.Collections.Generic.List<int>();
			for (int i = 0; i < ms_nameList.Length; ++i)
			{
				if (ms_nameList[i] != null)
				{
					keys.Add((int)i);
				}
			}
			return keys.ToArray();
		}
		/// <summary>
		/// Each name comes from ToString, so a value with no entry in ms_nameList shows as its
		/// digits.
		/// </summary>
		public static string[] GetStringValues()
		{
			return System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(ms_enumList, x => x.ToString()));
		}
		/// <summary>
		/// Returns the stored array itself, not a copy, so writing into it changes later results.
		/// </summary>
		public static UI_CODE[] GetValues()
		{
			return ms_enumList;
		}
		/// <summary>
		/// Exact, case-sensitive name match: "Lobby" gives 5, while "lobby" or "5" returns false
		/// with a result of 0, and a null string throws ArgumentNullException.
		/// </summary>
		public static bool TryParse(string value, out UI_CODE result)
		{
			if (ms_nameDictionary.ContainsKey(value) == false)
			{
				result = default(UI_CODE);
				return false;
			}
			result = new UI_CODE(ms_nameDictionary[value]);
			return true;
		}
		/// <summary>
		/// Unchecked: 17, 500 or -1 all become UI_CODE values.
		/// </summary>
		public static implicit operator UI_CODE(int value)
		{
			return new UI_CODE(value);
		}
		public static implicit operator int(UI_CODE value)
		{
			return value.m_value;
		}
		/// <summary>
		/// Overwrites the value in place on a variable or field; called on a copy, it changes only
		/// that copy.
		/// </summary>
		public void FastSet(int value)
		{
			this.m_value = value;
		}
		public static bool operator == (UI_CODE obj1, UI_CODE obj2)
		{
			return obj1.m_value == obj2.m_value;
		}
		public static bool operator !=(UI_CODE obj1, UI_CODE obj2)
		{
			return obj1.m_value != obj2.m_value;
		}
		/// <summary>
		/// A boxed int with the same number is not equal, because the runtime types differ; only a
		/// boxed UI_CODE can match.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj == null || base.GetType() != obj.GetType())
			{
				return false;
			}
			UI_CODE c = (UI_CODE)obj;
			return this.m_value == c.m_value;
		}
		/// <summary>
		/// Uses the number itself, which stays consistent with Equals and ==.
		/// </summary>
		public override int GetHashCode()
		{
			return this.m_value;
		}
		public override string ToString()
		{
			// For example, 14 and 99 both come back as digits.
			if (m_value >= 0 && ms_nameList.Length > m_value && ms_nameList[m_value] != null)
			{
				return ms_nameList[m_value];
			}
			return m_value.ToString();
		}
		
		/// <summary>
		/// Writes digits only, so Lobby becomes "5"; ReadXml parses digits when no name matches, so
		/// reading the output back does not depend on the current names.
		/// </summary>
		public void WriteXml(System.Xml.XmlWriter writer)
		{
			writer.WriteString(m_value.ToString());
		}
		public void ReadXml(System.Xml.XmlReader reader)
		{
			// The element text is looked up as a name first and otherwise parsed by
			// Convert.ToInt32, which throws on text that is neither.
			string v = reader.ReadString();
			if (ms_nameDictionary.ContainsKey(v))
			{
				m_value = ms_nameDictionary[v];
			}
			else
			{
				m_value = System.Convert.ToInt32(v);
			}
			// Steps the reader past the node where ReadString stopped, so the caller continues
			// after this element.
			reader.Read();
		}
		/// <summary>
		/// Returning null is the usual IXmlSerializable answer, and no schema is provided.
		/// </summary>
		public System.Xml.Schema.XmlSchema GetSchema()
		{
			return null;
		}
	}
}
