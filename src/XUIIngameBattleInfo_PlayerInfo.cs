/*
 * Shows one player row of the in-game scoreboard, extending the matching preset display.
 * Initialize records the preset shown and marks the row that belongs to the local player.
 * SetRecords writes kills, score and the display name. SetLastAttackCard highlights which card in
 * the first preset made the kill and colours the level backgrounds by item grade. SetPresetChange
 * rebuilds at once while active; otherwise it sets isNeedPresetUpdate, and OnEnable then performs
 * the rebuild.
 */
using System;
using System.Collections.Generic;
using GameDesignData;
using TypeDefine;
using UnityEngine;

public class XUIIngameBattleInfo_PlayerInfo : XUIMatching_PresetInfo
{
	[Serializable]
	public struct GRADE_COLOR
	{
		public ITEMGRADE_GRADE grade;

		public Color color;
	}

	[Serializable]
	public struct LEVEL_OBJECT
	{
		public UILabel label_level;

		public UISprite sprite_bg;
	}

	[HideInInspector]
	public int nowShowPreset;

	[HideInInspector]
	public ushort actorId;

	/// <summary>
	/// Set when a preset change arrives while the row is inactive; OnEnable then rebuilds.
	/// </summary>
	private bool isNeedPresetUpdate;

	public GameObject cardHangerLastAttackItem;

	public UITexture texture_Character;

	public GameObject objMySlot;

	public GRADE_COLOR[] gradeColors;

	public LEVEL_OBJECT[] levelObjects;

	public GameObject[] killItemObjects;

	public override void Initialize(ClientMatchingInfo _matchingInfo, List<byte> _presetIndexList = null)
	{
		base.Initialize(_matchingInfo, _presetIndexList);
		nowShowPreset = m_matchingInfo.m_selectPreset;
		isNeedPresetUpdate = false;
		bool isMySlot = false;
		RoomActorInfo roomActorInfo = XEntityManager.Instance.nowRoomActorInfo.Find((RoomActorInfo i) => i.m_actorId == BSM_NetClient.Instance.myActorID);
		if (roomActorInfo != null)
		{
			// The row is the local player's when its nickname matches the local room actor's
			// nickname.
			isMySlot = roomActorInfo.m_nickname.Equals(_matchingInfo.m_summaryInfo.m_nickname);
		}
		if (objMySlot != null)
		{
			objMySlot.SetActive(isMySlot);
		}
	}

	public void SetRecords(IngameRecord record)
	{
		if (label_kill != null)
		{
			label_kill.text = record.Kill.ToString();
		}
		if (label_gameScore != null)
		{
			label_gameScore.text = record.Score.ToString();
		}
		if (labelName != null)
		{
			// The live entity's display name is preferred; the matching nickname is used when no
			// entity is found.
			RoomActorInfo roomActorInfo = XEntityManager.Instance.nowRoomActorInfo.Find((RoomActorInfo i) => i.m_nickname.Equals(m_matchingInfo.m_summaryInfo.m_nickname));
			XRootEntity entity = ((roomActorInfo == null) ? null : XEntityManager.Instance.GetEntity(roomActorInfo.m_actorId));
			if (entity != null)
			{
				labelName.text = entity.dispNickName;
			}
			else
			{
				labelName.text = m_matchingInfo.m_summaryInfo.m_nickname;
			}
		}
	}

	public void SetLastAttackCard(ITEM_CODE killItem)
	{
		if (Presets == null || Presets.Length <= 0)
		{
			return;
		}
		ITEM_Table.Row itemTable = GameDesignDataExtend.GetItemTable(killItem, 1);
		if (itemTable == null)
		{
			return;
		}
		// The four highlights are character (its own code or its class action item), weapon, gear
		// 1 and gear 2, all from Presets[0]. They are updated only when at least four objects are
		// set.
		if (killItemObjects != null && 4 <= killItemObjects.Length)
		{
			killItemObjects[0].SetActive(Presets[0].cardCharacter.m_Table.CODE == killItem || IsGearObject(Presets[0].cardCharacter.m_Table.CLASS_ACTION_ITEM, killItem));
			killItemObjects[1].SetActive(Presets[0].cardWeapon.m_Table.CODE == killItem);
			killItemObjects[2].SetActive(IsGearObject(Presets[0].cardGear1.m_Table.CODE, killItem));
			killItemObjects[3].SetActive(IsGearObject(Presets[0].cardGear2.m_Table.CODE, killItem));
		}
		// Levels come from the preset slot equal to nowShowPreset. The loop indexes the item list
		// by the number of badges, so the list needs at least that many items.
		PresetSlotInfo presetSlotInfo = m_matchingInfo.m_presetInfo.Find((PresetSlotInfo i) => i.m_presetSlot == nowShowPreset);
		if (presetSlotInfo.m_itemList == null)
		{
			return;
		}
		for (int j = 0; j < levelObjects.Length; j++)
		{
			PresetSlotItem item = presetSlotInfo.m_itemList[j];
			levelObjects[j].label_level.text = item.m_level.ToLevelString();
			itemTable = GameDesignDataExtend.GetItemTable(item);
			if (itemTable == null)
			{
				continue;
			}
			// The first matching grade wins; an item whose grade is not listed keeps its previous
			// colour.
			for (int k = 0; k < gradeColors.Length; k++)
			{
				if (gradeColors[k].grade == itemTable.GRADE)
				{
					levelObjects[j].sprite_bg.color = gradeColors[k].color;
					break;
				}
			}
		}
	}

	/// <summary>
	/// Returns true when the codes are equal. Otherwise it returns true when a gear object owned by
	/// this row's actor has object_Item as its table code and was spawned from gear_Item, so a kill
	/// by a spawned object credits the gear that spawned it.
	/// </summary>
	private bool IsGearObject(ITEM_CODE gear_Item, ITEM_CODE object_Item)
	{
		if (gear_Item == object_Item)
		{
			return true;
		}
		for (int i = 0, count = XEntityManager.Instance._entityList.Count; i < count; i++)
		{
			if (XEntityManager.Instance._entityList[i].entityType == OBJECT_TYPE.OBJECT)
			{
				XGearObject xGearObject = XEntityManager.Instance._entityList[i] as XGearObject;
				if (xGearObject == null)
				{
					continue;
				}
				if (xGearObject.owner.index == actorId && xGearObject.table.CODE == object_Item && xGearObject.spawnItemCode == gear_Item)
				{
					return true;
				}
			}
		}
		return false;
	}

	public void SetPresetChange(int presetNum)
	{
		// Nothing to do when this preset is already shown and selected.
		if (presetNum == nowShowPreset && m_matchingInfo.m_selectPreset == presetNum)
		{
			return;
		}
		// A pending update for the preset already shown only records the selection and clears the
		// flag, without a rebuild.
		if (presetNum == nowShowPreset && isNeedPresetUpdate)
		{
			m_matchingInfo.m_selectPreset = presetNum;
			isNeedPresetUpdate = false;
			return;
		}
		m_matchingInfo.m_selectPreset = presetNum;
		// An active row rebuilds at once; an inactive row defers the rebuild to OnEnable.
		if (base.gameObject.activeInHierarchy)
		{
			Initialize(m_matchingInfo);
		}
		else
		{
			isNeedPresetUpdate = true;
		}
	}

	private void OnEnable()
	{
		if (isNeedPresetUpdate)
		{
			Initialize(m_matchingInfo);
		}
	}
}
