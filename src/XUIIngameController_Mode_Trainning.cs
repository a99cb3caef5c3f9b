/*
 * Drives the training room's test menu. The dummy enemy level is chosen either automatically from
 * the player's weapon table LEVEL or by hand on a slider covering levels 1 to 13. Accept is
 * enabled only when the mode or level differs from what was last applied. Accept stores the new
 * level and asks ui_controller to switch to the free preset. Init adds a free preset copied from
 * the first preset, and OnDestroy removes it from the player's preset list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class XUIIngameController_Mode_Trainning : XUIIngameController_Mode_Base
{
	public UIButton button_level_auto;
	public UIButton button_level_default;
	public UISlider slider_DummyLevel;
	public UILabel label_DummyLevel;
	public GameObject object_testSetting;
	public GameObject object_dummylevel_auto;
	public GameObject object_dummylevel_manual;
	public UIButton button_openButton;
	public UISprite sprite_openArrow;
	public UIButton button_level_accept;

	/// <summary>
	/// Level last applied; RefreshAcceptButton and OnClickAccept compare against it.
	/// </summary>
	[HideInInspector]
	public ushort nowEnemyLevel = 1;

	/// <summary>
	/// Auto/manual mode last applied; auto is the selected mode whenever button_level_auto is
	/// disabled.
	/// </summary>
	private bool before_auto = true;

	public override void Init()
	{
		base.Init();

		ui_controller.object_chat.SetActive(false);
		object_testSetting.SetActive(false);
		// The menu starts closed, so the default sprite and the 90° arrow are used;
		// OnClickTestMenuOpen keeps them in step with later toggles.
		button_openButton.normalSprite = object_testSetting.activeSelf ? "btn_blue" : "btn_default";
		sprite_openArrow.cachedTransform.localEulerAngles = object_testSetting.activeSelf ? new Vector3(0f, 0f, -90f) : new Vector3(0f, 0f, 90f);
		
		if (XEntityController.Entity != null && XEntityController.Entity.m_WeaponTable != null)
			nowEnemyLevel = (ushort)XEntityController.Entity.m_WeaponTable.LEVEL;

		XPresetChangeArea.IsMyEntityOnArea = true;

		slider_DummyLevel.onChange.Add(new EventDelegate(OnChangeLevelSlider));
		// The slider maps levels 1–13 onto 0–1 in twelfths, so level 7 gives 0.5.
		slider_DummyLevel.value = (nowEnemyLevel - 1) / 12f;

		// With before_auto true and auto selected, Accept starts disabled when nowEnemyLevel came
		// from the weapon table.
		before_auto = true;
		OnClickLevelAuto();

		InitFreePreset();
	}

	/// <summary>
	/// Copies the first preset's item list into a new preset at FREE_PRESET_NUM and adds it to both
	/// the matching info and the player's preset list; it returns early if there are no presets.
	/// </summary>
	void InitFreePreset()
	{
		TypeDefine.ClientMatchingInfo info = XEntityManager.Instance.nowMatchingInfo.Find(i => i.m_summaryInfo.m_playerID == XEntityManager.Instance.myInfo.m_accountData.m_summaryInfo.m_playerID);
		if (info.m_presetInfo == null || info.m_presetInfo.Count <= 0)
			return;

		List<TypeDefine.PresetSlotItem> presetItem = info.m_presetInfo[0].m_itemList;

		TypeDefine.PresetSlotInfo preset = new TypeDefine.PresetSlotInfo();
		preset.m_presetSlot = XUIIngameController.FREE_PRESET_NUM;
		preset.m_itemList = new List<TypeDefine.PresetSlotItem>();
		for (int i = 0, iMax = presetItem.Count; i < iMax; i++)
			preset.m_itemList.Add(presetItem[i]);

		info.m_presetInfo.Add(preset);
		XEntityManager.Instance.myInfo.m_presetList.Add(preset);
	}

	public void OnReceiveLevelChange()
	{
		// Marks the mode now shown as the applied one.
		before_auto = !button_level_auto.isEnabled;
		RefreshAcceptButton();
	}

	void RefreshAcceptButton()
	{
		// A changed mode alone is enough to enable Accept.
		if (before_auto != !button_level_auto.isEnabled)
		{
			button_level_accept.isEnabled = true;
			return;
		}

		ushort nowLevel = nowEnemyLevel;
		if (!button_level_auto.isEnabled)
		{
			nowLevel = (ushort)XEntityController.Entity.m_WeaponTable.LEVEL;
		}
		else
		{
			// The manual level truncates, so a slider value of 0.5 gives 7.
			float level = slider_DummyLevel.value * 12 + 1;
			nowLevel = (ushort)level;
		}

		button_level_accept.isEnabled = !(nowLevel == nowEnemyLevel);
	}

	public void OnClickLevelAuto()
	{
		button_level_auto.isEnabled = false;
		button_level_default.isEnabled = true;
		object_dummylevel_auto.SetActive(true);
		object_dummylevel_manual.SetActive(false);

		RefreshAcceptButton();
	}

	public void OnClickLevelManual()
	{
		button_level_auto.isEnabled = true;
		button_level_default.isEnabled = false;
		object_dummylevel_auto.SetActive(false);
		object_dummylevel_manual.SetActive(true);

		slider_DummyLevel.value = (nowEnemyLevel - 1) / 12f;
		RefreshAcceptButton();
	}

	public void OnChangeLevelSlider()
	{
		float level = slider_DummyLevel.value * 12 + 1;
		label_DummyLevel.text = ((int)level).ToString();

		RefreshAcceptButton();
	}

	public void OnClickLevelPlus()
	{
		// Moves one level step; the slider's onChange, registered in Init, then updates the label
		// and Accept.
		slider_DummyLevel.value += 1f / 12f;
	}

	public void OnClickLevelMinus()
	{
		slider_DummyLevel.value -= 1f / 12f;
	}

	public void OnClickAccept()
	{
		ushort nowLevel = nowEnemyLevel;
		if (!button_level_auto.isEnabled)
		{
			nowLevel = (ushort)XEntityController.Entity.m_WeaponTable.LEVEL;
		}
		else
		{
			float level = slider_DummyLevel.value * 12 + 1;
			nowLevel = (ushort)level;
		}

		// When the level is unchanged, only the mode is recorded, which disables Accept.
		if (nowLevel == nowEnemyLevel)
		{
			OnReceiveLevelChange();
			return;
		}

		nowEnemyLevel = nowLevel;

		// 프리셋 강제 변경
		TypeDefine.RoomActorInfo roomInfo = XEntityManager.Instance.nowRoomActorInfo.Find(i => i.m_actorId == XEntityController.Entity.index);
		if (roomInfo != null)
		{
			// Selects the index of the room's current preset in MyIngamePreset (-1 if absent)
			// before sending the switch request.
			ui_controller.nowSelectedPreset = ui_controller.MyIngamePreset.FindIndex(i => i == roomInfo.m_currentPreset);
		}
		OnClickSendSwitchFreePreset();
	}

	public void OnClickTestMenuOpen()
	{
		object_testSetting.SetActive(!object_testSetting.activeSelf);
		button_openButton.normalSprite = object_testSetting.activeSelf ? "btn_blue" : "btn_default";
		sprite_openArrow.cachedTransform.localEulerAngles = object_testSetting.activeSelf ? new Vector3(0f, 0f, -90f) : new Vector3(0f, 0f, 90f);
	}

	public void OnClickEditFreePreset()
	{
	}

	public void OnClickSendSwitchFreePreset()
	{
		ui_controller.OnClickSendSwitchFreePreset();
	}

	public void OnClickReset()
	{
		BSM_NetClient.Instance.Sender.Send_Host_TrainingReset();
	}

	public void OnClickExitGame()
	{
		ui_controller.OnClickExitGame();
	}

	public void OnDestroy()
	{
		// Drops the free preset added by InitFreePreset so it doesn't stay in the player's list.
		if(XEntityManager.Instance != null && XEntityManager.Instance.myInfo.m_presetList != null)
		{
			int freeIndex = XEntityManager.Instance.myInfo.m_presetList.FindIndex(i => i.m_presetSlot == XUIIngameController.FREE_PRESET_NUM);
			if(0 <= freeIndex)
			{
				XEntityManager.Instance.myInfo.m_presetList.RemoveAt(freeIndex);
			}
		}
	}


}
