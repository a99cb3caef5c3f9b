/*
 * Extension helpers that turn table rows, network structures and enum codes into prices,
 * positions, localized text, layers, UI card units and validation results. Most lookups read
 * shared tables through XTableManager and return null, 0 or a fallback when a row is missing.
 * Several depend on live client state: the server clock, the player's inventory, the shop product
 * list, PlayerPrefs and the UI manager. The nickname check keeps static state, rereading its
 * length limits on every call but caching its pattern on the first call.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

using UnityEngine;

using TalnoLia;

using GameDesignData;
using TypeDefine;


/// <summary>
/// 서버용 데이터 확장메서드
/// </summary>
public static class GameDesignDataExtend
{
	/// <summary>
	/// Built on the first IsUsableNameString call and reused afterwards, so it keeps the length
	/// limits that were read at that time.
	/// </summary>
	static string m_nameRegex = null;
	/// <summary>
	/// These defaults hold until the global-variable table supplies values, and GetNamePopupType
	/// reads whatever the current values are.
	/// </summary>
	static int NAME_MIN_LENGTH = 2;
	static int NAME_MAX_LENGTH = 8;
	/// <summary>
	/// Escaped for a regex character class, where the text is inserted verbatim beside letters and
	/// decimal digits.
	/// </summary>
	const string availableSpecialCharacter = @"_\[\]()&@!#%";
	
	/// <summary>
	/// 할인이 적용된 샵 아이템 최종 가격
	/// </summary>
	public static int FINAL_PRICE(this SHOP_Table.Row table)
    {
		// Starts from PRICE and switches to EXTEND_PRICE when an ITEM-type product's item code is
		// already in the player's inventory. DISCOUNT_RATE applies only while the matching shop
		// product still has enough remaining time.
		if(table == null) return 0;

	 	short DISCOUNT = 0;
	 	int price = table.PRICE;
	 
		 if(table.TYPE == DEFINE_SHOP_TYPE.ITEM && 0 <= XEntityManager.Instance.myInfo.m_inventory.FindIndex(i=> i.m_itemCode == table.ITEM_CODE))
		 {
		 	price = table.EXTEND_PRICE;
		 }
		
		int productIndex = XUIShop.productList.FindIndex(i=> i.m_code == table.CODE);
		if(0 <= productIndex)
		{
			if(BSM_NetClient.Instance.IsEnoughRemainTime(XUIShop.productList[productIndex].m_expireTime))
		    {
		        DISCOUNT = table.DISCOUNT_RATE;
		    }
		}

	    // Integer math truncates. Price 999 with discount 10 gives 999 * 90 / 100 = 899, and price
	    // 1000 with discount 15 gives 850.
	    return (price) * (100 - DISCOUNT) / 100;
    }
    
	//GENDER Index 전용
	public static int ToArrayIndex(this int gender) { return gender - 1; }
	/// <summary>
	/// Both overloads shift a one-based gender value to a zero-based array index, so gender 1 maps
	/// to 0 and gender 0 maps to -1.
	/// </summary>
	public static int ToArrayIndex(this ITEM_GENDER gender) { return (int)gender - 1; }

	/// <summary>
	/// Vector3D holds integer hundredths of a unit, so a component of 150 becomes 1.5.
	/// </summary>
	public static Vector3 ToVector3(this Vector3D vec) { return new Vector3(vec.m_x, vec.m_y, vec.m_z) * 0.01f; }
	/// <summary>
	/// Rounds to the nearest hundredth, so 1.234 becomes 123, and precision below 0.01 is lost on a
	/// round trip.
	/// </summary>
	public static Vector3D ToVector3D(this Vector3 vec) 
	{
		return new Vector3D(
			Mathf.RoundToInt(vec.x * 100),
			Mathf.RoundToInt(vec.y * 100),
			Mathf.RoundToInt(vec.z * 100)
			);
	}

	/// <summary>
	/// t is clamped to 0..1 and each component is cast to int, which truncates toward zero. From 0
	/// to 5 at t 0.5 gives 2, and from 0 to -5 gives -2.
	/// </summary>
	public static Vector3D Lerp(this Vector3D a, Vector3D b, float t)
	{
		float magnification = Mathf.Clamp01(t);

		return new Vector3D(
			(int)(a.m_x + (b.m_x - a.m_x) * magnification),
			(int)(a.m_y + (b.m_y - a.m_y) * magnification),
			(int)(a.m_z + (b.m_z - a.m_z) * magnification)
			);
	}
	
	/// <summary>
	/// Components go from hundredths to degrees for Mathf.LerpAngle, which takes the shorter way
	/// round 360. The result is not wrapped: from 35000 to 1000 at t 0.5 gives 36000.
	/// </summary>
	public static Vector3D LerpAngle(this Vector3D a, Vector3D b, float t)
	{
		return new Vector3D(
			(int)(Mathf.LerpAngle(a.m_x * 0.01f, b.m_x * 0.01f, t) * 100),
			(int)(Mathf.LerpAngle(a.m_y * 0.01f, b.m_y * 0.01f, t) * 100),
			(int)(Mathf.LerpAngle(a.m_z * 0.01f, b.m_z * 0.01f, t) * 100)
			);
	}

	/// <summary>
	/// 1970~2100년으로 구해지는 시간체크용
	/// </summary>
	public static bool IsMinValue(this DateTime date)
	{
	    // True when the date lies more than 100000 days before server time, which catches
	    // DateTime.MinValue. A date after server time gives a negative span and returns false.
	    return (BSM_NetClient.Instance.ServerTime - date).TotalDays > 100000;
	}

    /// <summary>
    /// 시간 만료 체크
    /// </summary>
    public static float ToRemainTime(this DateTime date)
	{
	    if(date <= BSM_NetClient.Instance.ServerTime) return 0;
	    return (float)(date - BSM_NetClient.Instance.ServerTime).TotalSeconds;
	}

	public static T Parse<T>(this string value)
	{
		// Enum.IsDefined needs the exact, case-sensitive name, so a value that differs only in
		// case returns default(T) even though Parse ignores case.
		if (!Enum.IsDefined(typeof(T), value))
		{
			return default(T);
		}
		return (T)Enum.Parse(typeof(T), value, true);
	}
	
	public static string GetLocalize(this string value)
	{
		// Returns the key itself when it is empty, when the text table is not loaded, or when no
		// row matches.
		if(string.IsNullOrEmpty(value) || XTableManager.TableText == null) return value;
		TEXT_Table.Row target = XTableManager.TableText.Get(value);
		return target == null ? value : target.TEXT_ENG;
	}
	
	/// <summary>
	/// Localizes the grade row's GRADE_TEXT for the given level, and falls back to localizing the
	/// enum name when no row exists.
	/// </summary>
	public static string GetLocalize(this ITEMGRADE_GRADE grade, short level = 1)
	{
		ITEMGRADE_Table.Row target = XTableManager.TableItemGrade.Get(grade, level);
		if(target != null) return target.GRADE_TEXT.GetLocalize();
		
		return grade.ToString().GetLocalize();
	}

	public static string GetLocalize(this SEASONGRADE_CODE season)
	{
		SEASONGRADE_Table.Row target = XTableManager.TableSeason.Get(season);
		if(target != null) return target.GRADE_TEXT.GetLocalize();

		return season.ToString().GetLocalize();
	}
	
	public static void ReleaseMPObject(this GameObject obj)
	{
		if(XActionManager.ActionData == null)
		{
			obj.SetActive(false);
			return;
		}
		XActionManager.ActionData.ReleaseMPObject(obj);	
	}
	
	/// <summary>
	/// eLayer.Max and a missing XMain instance both yield layer 0 instead of indexing Layers.
	/// </summary>
	public static int GetLayer(this eLayer layer)
	{
		if(layer == eLayer.Max || XMain.Instance == null) return 0;
		return XMain.Layers[(int)layer];
	}
	
	/// <summary>
	/// -1 has every bit set, so a mask that is not ready yet matches all layers.
	/// </summary>
	public static int GetLayerMask(this eLayer layer)
	{
		if(XMain.LayerMasks == null || layer == eLayer.Max) return -1;
		return XMain.LayerMasks[(int)layer];
	}

	/// <summary>
	/// Returns the first row whose inclusive MIN_SCORE..MAX_SCORE range holds the score, so list
	/// order decides overlaps; returns null when no row does.
	/// </summary>
	public static SEASONGRADE_Table.Row GetSeasonTable(this short score)
	{
		for(int i=0, max= XTableManager.TableSeason.List.Count; i<max ;++i)
		{
			if(XTableManager.TableSeason.List[i].MIN_SCORE <= score && score <= XTableManager.TableSeason.List[i].MAX_SCORE)
			{
				return XTableManager.TableSeason.List[i];
			}
		}
		return null;
	}
	
	public static short GetSeasonScore(this SEASONGRADE_CODE code)
	{
		SEASONGRADE_Table.Row table = XTableManager.TableSeason.Get(code);
		return table == null ? (short)0 : (short)table.MIN_SCORE;
	}

	public static short GetSeasonScore(this string season)
	{
		SEASONGRADE_CODE code = new SEASONGRADE_CODE();
		SEASONGRADE_CODE.TryParse(season, out code);
		return code.GetSeasonScore();
	}

	public static bool IsCanUse(this Animator animator)
	{
		bool useAnimatorInit = true;
		return (animator != null && animator.runtimeAnimatorController != null && animator.isInitialized == useAnimatorInit);
	}

	/// <summary>
	/// Every GetItemTable overload funnels into XTableManager.GetItemTable with an item code and
	/// level, and the ITEM_CODE overload defaults the level to 1.
	/// </summary>
	public static ITEM_Table.Row GetItemTable(this InventoryItem item)
	{
		return GetItemTable(item.m_itemCode, item.m_level);
	}
	public static ITEM_Table.Row GetItemTable(this PresetSlotItem item)
	{
		return GetItemTable(item.m_itemCode, item.m_level);
	}
	public static ITEM_Table.Row GetItemTable(this ITEM_CODE item, short level = 1)
	{
		return GetItemTable((int)item, level);
	}
	public static ITEM_Table.Row GetItemTable(this int item, short level)
	{
		return XTableManager.GetItemTable((ITEM_CODE)item, level);
	}

	/// <summary>
	/// Scans season rows in list order and returns the first row that lists the item in any of its
	/// eight unlock slots.
	/// </summary>
	public static SEASONGRADE_Table.Row GetUnlockGrade(this ITEM_CODE item)
    {
        for (int i = 0; i < XTableManager.TableSeason.List.Count; i++)
        {
			SEASONGRADE_Table.Row seasonTable = XTableManager.TableSeason.List[i];
			
			// A row whose first slot is NONE is skipped whole, even if its later slots hold codes.
			if(seasonTable.UNLOCK_1 == ITEM_CODE.NONE) continue;
			if(seasonTable.UNLOCK_1 == item) return XTableManager.TableSeason.List[i];
			if(seasonTable.UNLOCK_2 == item) return XTableManager.TableSeason.List[i];
			if(seasonTable.UNLOCK_3 == item) return XTableManager.TableSeason.List[i];
			if(seasonTable.UNLOCK_4 == item) return XTableManager.TableSeason.List[i];
			if(seasonTable.UNLOCK_5 == item) return XTableManager.TableSeason.List[i];
			if(seasonTable.UNLOCK_6 == item) return XTableManager.TableSeason.List[i];
			if(seasonTable.UNLOCK_7 == item) return XTableManager.TableSeason.List[i];
			if(seasonTable.UNLOCK_8 == item) return XTableManager.TableSeason.List[i];
        }
        return null;
    }
	
	public static bool IsUpgradable(this InventoryItem item)
	{
		return IsUpgradable(GetItemTable(item), item.m_exp);
	}

	/// <summary>
	/// Needs a grade row for the item's GRADE and LEVEL, and returns true once exp reaches
	/// NEED_CARD: NEED_CARD 10 with exp 10 passes.
	/// </summary>
	public static bool IsUpgradable(this ITEM_Table.Row itemTable, int exp)
	{
		if(itemTable == null) return false;
		ITEMGRADE_Table.Row gradeTable = XTableManager.TableItemGrade.Get(itemTable.GRADE, itemTable.LEVEL);
		if(gradeTable == null) return false;
		return gradeTable.NEED_CARD <= exp;
	}

	
	public static bool IsNew(this InventoryItem item)
	{
		return IsNew((int)item.m_itemCode);
	}
	public static bool IsNew(this ITEM_Table.Row itemTable)
	{
		if(itemTable == null) return false;
		return IsNew((int)itemTable.CODE);
	}
	/// <summary>
	/// Only the key's presence matters. Code 1001 checks NewItem1001, and the stored value is
	/// ignored.
	/// </summary>
	public static bool IsNew(this int code)
	{
		return PlayerPrefs.HasKey(string.Format(txtNewItem, code));
	}
	
	static string txtNewItem = "NewItem{0}";


	/// <summary>
	/// Grows the area's x/z rectangle by actorRadius on every side and tests inclusively, ignoring
	/// y. BOTTOMLEFT x 0 and TOPRIGHT x 100 with radius 29 accept x from -29 to 129.
	/// </summary>
	public static bool IsInControlArea(Vector3D actorPos, MAP_OBJECT_Table.ControlAreaInfo areaInfo, int actorRadius = 29)
	{
		Vector3D topRight = new Vector3D(areaInfo.TOPRIGHT.m_x + actorRadius, 0, areaInfo.TOPRIGHT.m_z + actorRadius);
		Vector3D bottomLeft = new Vector3D(areaInfo.BOTTOMLEFT.m_x - actorRadius, 0, areaInfo.BOTTOMLEFT.m_z - actorRadius);
	 
		if(actorPos.m_x <= topRight.m_x && bottomLeft.m_x <= actorPos.m_x)
		{
			if(actorPos.m_z <= topRight.m_z && bottomLeft.m_z <= actorPos.m_z)
			{
				return true;
			}
		}
	 
		return false;
	}

	/// <summary>
	/// A non-null row always yields eight entries in field order, so slot positions stay stable. A
	/// field named NULL gives a default pair with null key and value, and a value of NULL becomes
	/// null.
	/// </summary>
	public static List<KeyValuePair<string, string>> ToKeyValuePairList(this ITEMINFO_Table.Row itemInfoTable)
	{
		List<KeyValuePair<string, string>> list = new List<KeyValuePair<string, string>>();

		if(itemInfoTable == null) return list;
		
		string NULL = "NULL";
		
		if(!string.Equals(NULL,  itemInfoTable.FIELD_NAME_1))
		{ list.Add(new KeyValuePair<string, string>(itemInfoTable.FIELD_NAME_1,  NullValueParse(NULL, itemInfoTable.FIELD_VALUE_1))); }
		else { list.Add(default(KeyValuePair<string, string>)); }
		if(!string.Equals(NULL,  itemInfoTable.FIELD_NAME_2))
		{ list.Add(new KeyValuePair<string, string>(itemInfoTable.FIELD_NAME_2,  NullValueParse(NULL, itemInfoTable.FIELD_VALUE_2))); }
		else { list.Add(default(KeyValuePair<string, string>)); }
		if(!string.Equals(NULL,  itemInfoTable.FIELD_NAME_3))
		{ list.Add(new KeyValuePair<string, string>(itemInfoTable.FIELD_NAME_3,  NullValueParse(NULL, itemInfoTable.FIELD_VALUE_3))); }
		else { list.Add(default(KeyValuePair<string, string>)); }
		if(!string.Equals(NULL,  itemInfoTable.FIELD_NAME_4))
		{ list.Add(new KeyValuePair<string, string>(itemInfoTable.FIELD_NAME_4,  NullValueParse(NULL, itemInfoTable.FIELD_VALUE_4))); }
		else { list.Add(default(KeyValuePair<string, string>)); }
		if(!string.Equals(NULL,  itemInfoTable.FIELD_NAME_5))
		{ list.Add(new KeyValuePair<string, string>(itemInfoTable.FIELD_NAME_5,  NullValueParse(NULL, itemInfoTable.FIELD_VALUE_5))); }
		else { list.Add(default(KeyValuePair<string, string>)); }
		if(!string.Equals(NULL,  itemInfoTable.FIELD_NAME_6))
		{ list.Add(new KeyValuePair<string, string>(itemInfoTable.FIELD_NAME_6,  NullValueParse(NULL, itemInfoTable.FIELD_VALUE_6))); }
		else { list.Add(default(KeyValuePair<string, string>)); }
		if(!string.Equals(NULL,  itemInfoTable.FIELD_NAME_7))
		{ list.Add(new KeyValuePair<string, string>(itemInfoTable.FIELD_NAME_7,  NullValueParse(NULL, itemInfoTable.FIELD_VALUE_7))); }
		else { list.Add(default(KeyValuePair<string, string>)); }
		if(!string.Equals(NULL,  itemInfoTable.FIELD_NAME_8))
		{ list.Add(new KeyValuePair<string, string>(itemInfoTable.FIELD_NAME_8,  NullValueParse(NULL, itemInfoTable.FIELD_VALUE_8))); }
		else { list.Add(default(KeyValuePair<string, string>)); }

		return list;
	}	

	static string NullValueParse(string nullString, string value)
	{
		return string.Equals(nullString, value) ? null : value;
	}

	/// <summary>
	/// Takes the first entry whose mode matches, deserializes its JSON into T and copies the
	/// entry's rank info onto it. Returns null when the list is missing or no entry matches.
	/// </summary>
	public static T GetModeData<T>(this ProfileInfo profile, DEFINE_GAME_MODE mode) where T : ProfileBaseModeInfo
	{
		if(profile.m_modeList == null) return null;
		
		for(int i=0; i<profile.m_modeList.Count; ++i)
		{
			if(profile.m_modeList[i].m_mode != mode) continue;
			T def =  JsonUtility.FromJson<T>(profile.m_modeList[i].m_jsonValue);
			def.m_rankInfo = profile.m_modeList[i].m_rankInfo;
			return def;
		}
		return null;
	}
	

	/// <summary>
	/// Casts the grade's underlying value directly, so both enums must share numeric values.
	/// </summary>
	public static eCard_UI_GRADE GetUIGrade(this ITEMGRADE_GRADE grade)
	{
		return (eCard_UI_GRADE)grade.m_value;
	}

	/// <summary>
	/// STAR_2, STAR_3 and STAR_4 map to the B, A and S cards, and any other grade gets the C card;
	/// GetCardCodeSmall uses the same mapping.
	/// </summary>
	public static UI_CODE GetCardCodeMiddle(this ITEMGRADE_GRADE grade)
	{
		switch(grade.m_value)
		{
			case ITEMGRADE_GRADE.STAR_2:
				return UI_CODE.CARD_B_M;
			case ITEMGRADE_GRADE.STAR_4:
				return UI_CODE.CARD_S_M;
			case ITEMGRADE_GRADE.STAR_3:
				return UI_CODE.CARD_A_M;
			default:
				return UI_CODE.CARD_C_M;
		}
	}
	public static UI_CODE GetCardCodeSmall(this ITEMGRADE_GRADE grade)
	{
		switch(grade.m_value)
		{
			case ITEMGRADE_GRADE.STAR_2:
				return UI_CODE.CARD_B_S;
			case ITEMGRADE_GRADE.STAR_4:
				return UI_CODE.CARD_S_S;
			case ITEMGRADE_GRADE.STAR_3:
				return UI_CODE.CARD_A_S;
			default:
				return UI_CODE.CARD_C_S;
		}
	}
	
	/// <summary>
	/// Reuses an existing UI unit for the card, or else generates one and hides it before
	/// returning. The small and lock variants follow the same pattern, and the lock variants ignore
	/// the grade.
	/// </summary>
	public static XUIBase GetCardPrefabMiddle(this ITEMGRADE_GRADE grade)
	{
		if(XUIManager.Instance == null) return null; 

		XUIBase prefab = XUIManager.Instance.GetUIUnit(grade.GetCardCodeMiddle());
		if(prefab == null)
		{
			prefab = XUIManager.Instance.GenerateUIUnit(grade.GetCardCodeMiddle());
			prefab.SetVisible(false);
		}
		return prefab;
	}

	public static XUIBase GetCardPrefabSmall(this ITEMGRADE_GRADE grade)
	{
		if(XUIManager.Instance == null) return null;

		XUIBase prefab = XUIManager.Instance.GetUIUnit(grade.GetCardCodeSmall());
		if(prefab == null)
		{		
			prefab = XUIManager.Instance.GenerateUIUnit(grade.GetCardCodeSmall());
			prefab.SetVisible(false);
		}
		return prefab;
	}

	public static XUIBase GetCardPrefabMiddle_Lock(this ITEMGRADE_GRADE grade)
	{
		if(XUIManager.Instance == null) return null;

		XUIBase prefab = XUIManager.Instance.GetUIUnit(UI_CODE.CARD_LOCK_M);
		if(prefab == null)
		{
			prefab = XUIManager.Instance.GenerateUIUnit(UI_CODE.CARD_LOCK_M);
			prefab.SetVisible(false);
		}
		return prefab;
	}

	public static XUIBase GetCardPrefabSmall_Lock(this ITEMGRADE_GRADE grade)
	{
		if(XUIManager.Instance == null) return null;

		XUIBase prefab = XUIManager.Instance.GetUIUnit(UI_CODE.CARD_LOCK_S);
		if(prefab == null)
		{
			prefab = XUIManager.Instance.GenerateUIUnit(UI_CODE.CARD_LOCK_S);
			prefab.SetVisible(false);
		}
		return prefab;
	}
	
	/// <summary>
	/// Items of type NONE get the C middle card, and all others follow their grade.
	/// </summary>
	public static XUIBase GetCardPrefab(this GameDesignData.ITEM_Table.Row table)
	{
		if(XUIManager.Instance == null) return null;
			
		if(table.TYPE == ITEM_TYPE.NONE)
		{
			XUIBase prefab = XUIManager.Instance.GetUIUnit(UI_CODE.CARD_C_M);
			if(prefab == null)
			{
				prefab = XUIManager.Instance.GenerateUIUnit(UI_CODE.CARD_C_M);
				prefab.SetVisible(false);
			}
			return prefab;
		}
		if(table.TYPE == ITEM_TYPE.NONE)
		{
			XUIBase prefab = XUIManager.Instance.GetUIUnit(UI_CODE.CARD_C_M);
			if(prefab == null)
			{
				prefab = XUIManager.Instance.GenerateUIUnit(UI_CODE.CARD_C_M);
				prefab.SetVisible(false);
			}
			return prefab;
		}
		
		return table.GRADE.GetCardPrefabMiddle();
	}
	
	public static string GetClassIconName(this DEFINE_CLASS_TYPE classType)
	{
		switch(classType.m_value)
		{
			case DEFINE_CLASS_TYPE.ATTACKER:		return "icon_attacker";
			case DEFINE_CLASS_TYPE.DEFENDER:		return "icon_defender";
			case DEFINE_CLASS_TYPE.SUPPORTER:		return "icon_supporter";
			case DEFINE_CLASS_TYPE.NONE:		return "icon_non_class";
			default:									return null;
		}
	}

	public static string GetClassIconName(this List<PresetSlotItem> presetList)
	{
		return presetList.GetClassEffect().GetClassIconName();
	}

	/// <summary>
	/// Takes the first item's class, and every later item must share it or be COMMON, otherwise the
	/// result is NONE. A null list, an empty list or an item without a table row also give NONE.
	/// For example ATTACKER, COMMON, ATTACKER gives ATTACKER.
	/// </summary>
	public static DEFINE_CLASS_TYPE GetClassEffect(this List<PresetSlotItem> presetList)
	{
		if(presetList == null) return DEFINE_CLASS_TYPE.NONE;

		DEFINE_CLASS_TYPE classType = DEFINE_CLASS_TYPE.NONE;
		
		for(int i=0; i<presetList.Count; ++i)
		{
			ITEM_Table.Row item = presetList[i].GetItemTable();
			if(item == null) return DEFINE_CLASS_TYPE.NONE;
			if(i == 0) classType = item.CLASS;
			else
			{
				if(classType != item.CLASS && item.CLASS != DEFINE_CLASS_TYPE.COMMON)
				{
					return DEFINE_CLASS_TYPE.NONE;
				}
			}
		}
		
		return classType;
	}

    public static void SetExpUI(this CGS_Packet.PKT_GS_C_GET_PROFILE profile, UILabel labelExp, UISprite spriteGuage)
    {
        profile.m_playerLevel.SetExpUI( profile.m_exp, labelExp, spriteGuage);
    }
	public static void SetExpUI(this PlayerAccount account, UILabel labelExp, UISprite spriteGuage)
    {
        account.m_level.SetExpUI(account.m_exp, labelExp, spriteGuage);
    }
	/// <summary>
	/// Shows progress within the current level: EXP_MIN 100, EXP_MAX 300 and nowExp 150 give the
	/// label 50/200 and a fill of 0.25. A missing level row clears the label and fills the gauge.
	/// </summary>
	public static void SetExpUI(this short level, int nowExp, UILabel labelExp, UISprite spriteGuage)
    {
        LEVEL_Table.Row levelTable = XTableManager.TableLevel.Get(level);
        if(levelTable == null)
        {
            labelExp.text = null;
            spriteGuage.fillAmount = 1.0f;
            return;
        }

        labelExp.text = string.Format("{0}/{1}", nowExp - levelTable.EXP_MIN, levelTable.EXP_MAX - levelTable.EXP_MIN);
        spriteGuage.fillAmount = (float)(nowExp - levelTable.EXP_MIN) / (levelTable.EXP_MAX - levelTable.EXP_MIN);
    }

	/// <summary>
	/// The child count is read once and index 0 is destroyed each time, because DestroyImmediate
	/// removes the child at once and the rest shift down.
	/// </summary>
	public static void DestroyChildrenSafe(this Transform t)
	{
		for(int i=0, max=t.childCount; i<max; ++i)
		{
			UnityEngine.Object.DestroyImmediate(t.GetChild(0).gameObject);
		}
	}

	public static string ToLevelString(this short level)
	{
		return string.Format("Lv.{0}", level);
	}
	public static string ToBotName(this string name)
	{
		return string.Format("(BOT){0}", name);
	}
	
    /// <summary>
    /// Checks the pattern first, then the ban list. messageType is assigned on every path and holds
    /// UNUSABLE_NICKNAME when the name is usable.
    /// </summary>
    public static bool IsUsableNameString(this string text, out eMessagePopupType messageType)
	{
		GLOBALVARIABLE_Table.Row global = XTableManager.TableGV.Get(GLOBALVARIABLE_CODE.NICKNAME_CHARACTER_MIN);
		if(global != null) NAME_MIN_LENGTH = (int)global.VALUE;
		
		global = XTableManager.TableGV.Get(GLOBALVARIABLE_CODE.NICKNAME_CHARACTER_MAX);
		if(global != null) NAME_MAX_LENGTH = (int)global.VALUE;
		
		if(m_nameRegex == null)
		{
			// Doubled braces escape string.Format, so with limits 2 and 8 the pattern requires 2
			// to 8 characters, each a letter, a decimal digit or one of the allowed specials.
			m_nameRegex = string.Format(@"^[\p{{L}}\p{{Nd}}{0}]{{{1},{2}}}$", availableSpecialCharacter, NAME_MIN_LENGTH, NAME_MAX_LENGTH);	
		}

		Regex regex = new Regex(m_nameRegex);
		bool isUsable = regex.IsMatch(text);
		
		messageType = eMessagePopupType.UNUSABLE_NICKNAME;
		
		if(isUsable == false) { messageType = GetNamePopupType(text); }
		else
		{
			// A ban applies only when the whole name matches exactly, case-sensitively, and not to
			// a word inside it.
			BANTEXT_Table.Row ban = XTableManager.TableBan.List.Find(i=> i.BAN_TEXT.Equals(text));
			if(ban != null)
			{
				isUsable = false;
				messageType = eMessagePopupType.NAME_CONTAIN_BANNED_WORD;
			}
		}
		return isUsable;
	}
	
	/// <summary>
	/// Picks a reason for a failed pattern in this order: empty, then an ordinary or full-width
	/// space, then a length outside the current limits, and otherwise NAME_NOT_AVAILABLE.
	/// </summary>
	static eMessagePopupType GetNamePopupType(string text)
	{
		if(string.IsNullOrEmpty(text)) return eMessagePopupType.UNUSABLE_NICKNAME;
		
		if(text.Contains(" ") == true || text.Contains("　") == true) return eMessagePopupType.NAME_CONTAIN_SPACE;

		if(text.Length < NAME_MIN_LENGTH || NAME_MAX_LENGTH < text.Length) return eMessagePopupType.NAME_NOT_ENOUGH_LENGTH;

		return eMessagePopupType.NAME_NOT_AVAILABLE;
	}

	public static float GetGV(this int code)
	{
		GLOBALVARIABLE_Table.Row target = XTableManager.TableGV.Get((GLOBALVARIABLE_CODE)code);
		return target == null ? 0 : target.VALUE;
	}
}
