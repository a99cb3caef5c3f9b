/*
 * Runs the lobby screen. Making it visible fills the player's profile, level and season labels,
 * closes chat, loads the main character picture and lays out the reward box slots. Update then
 * refreshes box timers and alarm icons every frame, and sends a reward box request whenever a
 * timer runs out or a new box is flagged. Static fields hold the box timers, data timestamps and
 * the replay return screen across screens. Click handlers either show a screen at once when their
 * cached data is recent, or raise the block screen and send a network request.
 */
using System;
using System.Collections.Generic;
using TypeDefine;
using UnityEngine;

/// <summary>
/// Free box widgets; UpdateBox shows objNoBox, objOneBox or objFullBox when 0, 1 or 2 free boxes
/// are held.
/// </summary>
[Serializable]
public class XUIBoxFreeBox
{
	public GameObject objNoBox = null;

	public GameObject objOneBox = null;

	public GameObject objFullBox = null;

	public UISprite gaugeTimer = null;

	public UILabel[] txtTimer = null;
}

/// <summary>
/// Medal slot widgets: UpdateBox switches between the no-box and full-box objects and sets the
/// timer, while UpdateBoxPage fills the count, the gauge and objBoxIng (index 0 while collecting, 1
/// once the goal is met).
/// </summary>
[Serializable]
public class XUIBoxVictoryPack
{
	public GameObject objNoBox = null;

	public GameObject objFullBox = null;

	public GameObject[] objBoxIng = null;

	public UITexture iconBox = null;

	public UILabel txtTimer = null;

	public UILabel txtNum = null;

	public UISprite gaugeNum = null;
}

public class XUILobby : XUIBase
{
	/// <summary>
	/// Holds resource code names as strings that SetLobbyCharacter parses with Enum.TryParse; a
	/// name that fails to parse yields RESOURCE_CODE's default value.
	/// </summary>
	[Serializable]
	public struct LobbyViewCharacter
	{
		public string charaCode;

		public string[] weaponCode;
	}

	/// <summary>
	/// Created on the first click of the matching battle button and reused afterwards.
	/// </summary>
	[NonSerialized]
	public XUIPopupGamemode PopupGameMode_Free = null;

	[NonSerialized]
	public XUIPopupGamemode PopupGameMode_Event = null;

	public UITexture iconProfile = null;

	public GameObject objTierParent = null;

	public UILabel labelName = null;

	public UILabel labelSeasonText = null;

	public UILabel txtSeasonRemainTime = null;

	public UILabel labelLevel = null;

	public UILabel labelExp = null;

	public UILabel labelMaxExp = null;

	public UISprite spriteExp = null;

	public UILabel labelMaxCost = null;

	public Camera backCamera = null;

	public Transform viewPort_bottomRight = null;

	public Transform viewPort_topLeft = null;

	public LobbyViewCharacter[] LobbyCharacterList;

	public GameObject[] RandomObjects = null;

	public UITexture imgMainChar = null;

	public GameObject[] objNew = null;

	public GameObject[] objAlarmParent = null;

	public UIButton btnShop = null;

	public XUIBoxFreeBox freeBoxSlot;

	public XUIBoxVictoryPack victorySlot;

	public XUIBoxSlot[] boxSlot;

	/// <summary>
	/// Shared by every lobby instance; the property makes an empty list on first read, so readers
	/// never get null, even after null is assigned.
	/// </summary>
	private static List<RewardBoxInfo> _rewardBoxList = null;

	public float PopupFadeTime = 0.5f;

	public static bool ReplayOpenOnLobby = false;

	/// <summary>
	/// Screen that the replay handoff in SetVisible opens under the replay player; OnClickSocial
	/// sets it to Social and OnClickProfile resets it.
	/// </summary>
	public static TypeDefine.UI_CODE replayReturnUI = TypeDefine.UI_CODE.NONE;

	private static int RandomIndex = -1;

	/// <summary>
	/// Arrival time of the next free box; DateTime.MinValue means no countdown, and UpdateBox sets
	/// it back to MinValue once it expires.
	/// </summary>
	public static DateTime freeCardTime = DateTime.MinValue;

	public static DateTime victoryPackTime = DateTime.MinValue;

	public static string seasonName = string.Empty;

	public static bool bClickShop = false;

	/// <summary>
	/// Compared with DateTime.Now by the click handlers: clan data counts as fresh for 10 minutes,
	/// rewards for 20 s, profile for 100 s and ranking for 30 s.
	/// </summary>
	public static DateTime lastClanData = DateTime.MinValue;

	public static DateTime lastRewardTime = DateTime.MinValue;

	public static DateTime lastProfileData = DateTime.MinValue;

	public static DateTime lastRankData = DateTime.MinValue;

	/// <summary>
	/// Filled by InitBox from the BRONZE grade; UpdateBox takes tblFreeBox.TIME as the full
	/// countdown length for the free box gauge.
	/// </summary>
	private static GameDesignData.REWARD_Table.Row tblFreeBox = null;

	private static GameDesignData.REWARD_Table.Row tblVictoryBox = null;

	/// <summary>
	/// Built on the first UpdateNewIcon call; the shop and ranking alarms are copies of the deck
	/// alarm's object.
	/// </summary>
	private XUICard_Alarm alarm_Deck = null;

	private XUICard_Alarm alarm_Shop = null;

	private XUICard_Alarm alarm_Ranking = null;

	public static List<RewardBoxInfo> rewardBoxList
	{
		get
		{
			if (_rewardBoxList == null)
			{
				_rewardBoxList = new List<RewardBoxInfo>();
			}
			return _rewardBoxList;
		}
		set
		{
			_rewardBoxList = value;
		}
	}

	public override void SetVisible(bool visible)
	{
		base.SetVisible(visible);
		if (visible)
		{
			if (btnShop != null)
			{
				// The shop button is enabled only when the global value is exactly 1.
				btnShop.isEnabled = GameDesignDataExtend.GetGV(TypeDefine.GLOBALVARIABLE_CODE.SHOP_AVAILABLE) == 1f;
			}
			XUIOption.beforeUi = this;
			SetUserInfo();
			XUIManager.Instance.uiChat.SetChatVisible(false);
			XUIManager.Instance.uiChat.OnClickDisconnectChannel();
			XUIManager.Instance.uiChat.ClearChatText();
			XUIManager.BackGroundEnable = true;
			InitLobbyCharacter();
			InitBox();
		}
		XUIManager.Instance.SetVisible(TypeDefine.UI_CODE.TopMyInfo, visible);
		// Replay handoff: opens the return screen and the replay player, clears both flags so the
		// next showing of the lobby is normal, then hides the lobby.
		if (visible && ReplayOpenOnLobby)
		{
			if (replayReturnUI != 0)
			{
				XUIManager.Instance.SetVisible(replayReturnUI, true);
			}
			XUIManager.Instance.SetVisible(TypeDefine.UI_CODE.PlayerReplay, true);
			((XUIPlayerReplay)XUIManager.Instance.GetUIUnit(TypeDefine.UI_CODE.PlayerReplay)).Open();
			ReplayOpenOnLobby = false;
			replayReturnUI = TypeDefine.UI_CODE.NONE;
			SetVisible(false);
		}
	}

	public override void UpdateParam()
	{
		base.UpdateParam();
		SetUserInfo();
	}

	private void Update()
	{
		// Box and icon updates run every frame, so timers and gauges count down live while the
		// lobby is active.
		UpdateBox();
		UpdateNewIcon();
		if (!XUIManager.IsBlockButton && Input.GetKeyUp(KeyCode.Escape))
		{
			XUIManager.ShowMessagePopup(eMessagePopupType.EXIT_GAME);
		}
		if (XEntityManager.Instance.HasNewBox)
		{
			// The flag is cleared before the request so only one request goes out, not one per
			// frame.
			XEntityManager.Instance.HasNewBox = false;
			XUIManager.ShowBlockScreen = true;
			BSM_NetClient.Instance.Sender.Send_Get_Player_Reward_Box();
		}
	}

	private void UpdateNewIcon()
	{
		// One flag per objNew entry; indexes 0 (new), 1 (upgrade), 3 (ranking) and 8 (shop) are
		// used, so objNew and objAlarmParent need at least nine entries.
		bool[] array = new bool[objNew.Length];
		if (alarm_Deck == null)
		{
			XUIBase uIUnit = XUIManager.Instance.GetUIUnit(TypeDefine.UI_CODE.CARD_ALARM);
			// A newly generated CARD_ALARM unit is hidden, so only the copies placed under the
			// alarm parents are seen.
			if (uIUnit == null)
			{
				uIUnit = XUIManager.Instance.GenerateUIUnit(TypeDefine.UI_CODE.CARD_ALARM);
				uIUnit.SetVisible(false);
			}
			alarm_Deck = NGUITools.AddChild(objAlarmParent[0], uIUnit.gameObject).GetComponent<XUICard_Alarm>();
			alarm_Deck.SetVisible(true);
			alarm_Deck.SetNewEnable(false);
			alarm_Deck.SetUpgradeEnable(false);
			objNew[0] = alarm_Deck.object_new;
			objNew[1] = alarm_Deck.object_Upgrade;
		}
		if (alarm_Shop == null)
		{
			// NGUITools.AddChild instantiates a copy of the deck alarm under the shop parent.
			alarm_Shop = NGUITools.AddChild(objAlarmParent[8], alarm_Deck.gameObject).GetComponent<XUICard_Alarm>();
			objNew[8] = alarm_Shop.object_new;
		}
		if (alarm_Ranking == null)
		{
			alarm_Ranking = NGUITools.AddChild(objAlarmParent[3], alarm_Deck.gameObject).GetComponent<XUICard_Alarm>();
			objNew[3] = alarm_Ranking.object_new;
		}
		// Upgrade wins over new: when any inventory item can be upgraded, the new icon stays off
		// even if HasNewItem is set.
		for (int i = 0; i < XEntityManager.Instance.myInfo.m_inventory.Count; i++)
		{
			if (GameDesignDataExtend.IsUpgradable(XEntityManager.Instance.myInfo.m_inventory[i]))
			{
				array[1] = true;
				break;
			}
		}
		if (!array[1] && XEntityManager.Instance.HasNewItem)
		{
			array[0] = true;
		}
		// Same test that makes OnClickShop request a fresh list: no refresh time yet, or it has
		// passed.
		if (GameDesignDataExtend.IsMinValue(XUIShop.refreshTime) || GameDesignDataExtend.ToRemainTime(XUIShop.refreshTime) <= 0f)
		{
			array[8] = true;
		}
		for (int j = 0; j < array.Length; j++)
		{
			if (objNew[j] != null)
			{
				objNew[j].SetActive(array[j]);
			}
		}
	}

	private void SetUserInfo()
	{
		XUpdateManager.SetBadgeTexture(ICON_TYPE.PROFILE, XEntityManager.Instance.myInfo.m_accountData.m_profileIcon, iconProfile);
		labelName.text = XEntityManager.Instance.myInfo.m_accountData.m_summaryInfo.m_nickname;
		ProfileInfo lastProfile = XEntityManager.Instance.GetLastProfile;
		GameDesignData.SEASONGRADE_Table.Row seasonTable = GameDesignDataExtend.GetSeasonTable((short)lastProfile.m_eloScore);
		labelSeasonText.text = seasonName;
		if (objTierParent != null)
		{
			XUpdateManager.SetTierFlag(lastProfile.m_eloScore, objTierParent, eTierFlagSize.Small);
		}
		GameDesignData.SEASONINFO_Table.Row row = XTableManager.TableSeasonInfo.Get(XEntityManager.Instance.myInfo.m_accountData.m_seasonID);
		// With no season row, TimeSpan.MinValue fails every check below and the label reads
		// "SEASON ENDED". With 1 day 3 hours left, TotalDays is 1.125, giving "1 DAYS 3 HOURS";
		// with 45 minutes left, TotalHours 0.75 truncates to 0 and the minutes branch is used.
		TimeSpan timeSpan = ((row != null) ? (row.END_TIME - DateTime.UtcNow) : TimeSpan.MinValue);
		if ((int)timeSpan.TotalDays > 0)
		{
			txtSeasonRemainTime.text = $"SEASON END\n{timeSpan.Days} DAYS {timeSpan.Hours} HOURS";
		}
		else if ((int)timeSpan.TotalHours > 0)
		{
			txtSeasonRemainTime.text = $"SEASON END\n{timeSpan.Hours} HOURS {timeSpan.Minutes} MINUTE";
		}
		else if (timeSpan.TotalSeconds > 0.0)
		{
			txtSeasonRemainTime.text = $"SEASON END\n{timeSpan.Minutes} MINUTES";
		}
		else
		{
			txtSeasonRemainTime.text = "SEASON ENDED";
		}
		labelLevel.text = GameDesignDataExtend.ToLevelString(XEntityManager.Instance.Level);
		GameDesignData.LEVEL_Table.Row row2 = XTableManager.TableLevel.Get(XEntityManager.Instance.Level);
		if (row2 == null)
		{
			labelExp.text = "-";
			labelMaxExp.text = "-";
			spriteExp.fillAmount = 1f;
		}
		else
		{
			int exp = XEntityManager.Instance.Exp;
			// Exp is shown relative to the level's range: with EXP_MIN 100, EXP_MAX 300 and exp
			// 150, the labels read 50 and 200 and the bar fills to 0.25.
			labelExp.text = (exp - row2.EXP_MIN).ToString();
			labelMaxExp.text = (row2.EXP_MAX - row2.EXP_MIN).ToString();
			spriteExp.fillAmount = (float)(exp - row2.EXP_MIN) / (float)(row2.EXP_MAX - row2.EXP_MIN);
		}
		labelMaxCost.text = XEntityManager.Instance.MaxCost.ToString();
	}

	private void SetLobbyCharacter(bool isVisible)
	{
		if (XUISkinViewer.Instance == null)
		{
			return;
		}
		if (isVisible)
		{
			if (backCamera != null)
			{
				// Random.Range with int arguments excludes the maximum, so any entry can be
				// picked; an empty LobbyCharacterList would throw here.
				LobbyViewCharacter lobbyViewCharacter = LobbyCharacterList[UnityEngine.Random.Range(0, LobbyCharacterList.Length)];
				RESOURCE_CODE result = RESOURCE_CODE.NONE;
				Enum.TryParse<RESOURCE_CODE>(lobbyViewCharacter.charaCode, out result);
				RESOURCE_CODE[] array = new RESOURCE_CODE[lobbyViewCharacter.weaponCode.Length];
				for (int i = 0; i < array.Length; i++)
				{
					Enum.TryParse<RESOURCE_CODE>(lobbyViewCharacter.weaponCode[i], out array[i]);
				}
				// The viewer is rebuilt only when it has no character or the character or weapons
				// differ; otherwise the existing one is just reactivated.
				if (!XUISkinViewer.Instance.IsCharacterExist || XUISkinViewer.Instance.charaCode != result || !IsEqualWeaponArray(XUISkinViewer.Instance.weaponCode, array))
				{
					XUISkinViewer.Instance.Init(result, array);
				}
				else
				{
					XUISkinViewer.Instance.gameObject.SetActive(value: true);
				}
				XUISkinViewer.Instance.viewPort.bottomRight = viewPort_bottomRight;
				XUISkinViewer.Instance.viewPort.topLeft = viewPort_topLeft;
				XUISkinViewer.Instance.viewPort.sourceCamera = backCamera;
			}
			else
			{
				XUISkinViewer.Instance.Close();
			}
		}
		else
		{
			XUISkinViewer.Instance.Close();
		}
	}

	/// <summary>
	/// Compares in order, element by element; the same reference or both null count as equal, and
	/// one null does not.
	/// </summary>
	private bool IsEqualWeaponArray(RESOURCE_CODE[] a, RESOURCE_CODE[] b)
	{
		if (a == b)
		{
			return true;
		}
		if (a == null || b == null)
		{
			return false;
		}
		if (a.Length != b.Length)
		{
			return false;
		}
		for (int i = 0; i < a.Length; i++)
		{
			if (a[i] != b[i])
			{
				return false;
			}
		}
		return true;
	}

	private void InitLobbyCharacter()
	{
		byte presetNum = 0;
		if (PlayerPrefs.HasKey("PRESET_SAVE_KEY"))
		{
			// Narrowed to a byte: a stored 300 becomes 44. Any index not below the preset count
			// then falls back to 0.
			presetNum = (byte)PlayerPrefs.GetInt("PRESET_SAVE_KEY");
		}
		if (XEntityManager.Instance.myInfo.m_presetList.Count <= presetNum)
		{
			presetNum = 0;
		}
		PresetSlotInfo presetSlotInfo = XEntityManager.Instance.myInfo.m_presetList.Find((PresetSlotInfo i) => i.m_presetSlot == presetNum);
		// Stops when the preset found has no item list, leaving the previous image.
		if (presetSlotInfo.m_itemList == null)
		{
			return;
		}
		// The first item of the preset decides the image: its MVP_CHAR_ICON resource is loaded
		// through XUpdateManager into imgMainChar under the key "texture".
		PresetSlotItem itemCode = presetSlotInfo.m_itemList[0];
		GameDesignData.ITEM_Table.Row itemTable = GameDesignDataExtend.GetItemTable(itemCode);
		if (itemTable != null)
		{
			GameDesignData.RESOURCE_Table.Row resource = XTableManager.TableResource.Get(itemTable.MVP_CHAR_ICON);
			load_t load_t = new load_t(base.gameObject, XUpdateManager.SetTexture, resource);
			load_t.Put("texture", imgMainChar);
			XUpdateManager.Open(load_t);
		}
	}

	public void InitBox()
	{
		tblFreeBox = XTableManager.TableReward.Get(REWARD_CODE.FREE_REWARD, SEASONGRADE_CODE.BRONZE);
		tblVictoryBox = XTableManager.TableReward.Get(REWARD_CODE.MEDAL_REWARD, SEASONGRADE_CODE.BRONZE);
		// Runs after both rows are loaded, since the page layout and UpdateBox's gauge depend on
		// them.
		UpdateBoxPage();
	}

	private void UpdateBox()
	{
		int freeBoxCount = 0;
		// Entries in either free slot are counted; the three free box objects cover counts of 0, 1
		// and 2.
		for (int i = 0; i < rewardBoxList.Count; i++)
		{
			if (rewardBoxList[i].m_slotIndex == BOX_SLOT.FREE_SLOT_1 || rewardBoxList[i].m_slotIndex == BOX_SLOT.FREE_SLOT_2)
			{
				freeBoxCount++;
			}
		}
		freeBoxSlot.objNoBox.SetActive(freeBoxCount == 0);
		freeBoxSlot.objOneBox.SetActive(freeBoxCount == 1);
		freeBoxSlot.objFullBox.SetActive(freeBoxCount == 2);
		if (freeBoxCount < 2)
		{
			float freeBoxRemain = GameDesignDataExtend.ToRemainTime(freeCardTime);
			if (freeBoxRemain <= 0f)
			{
				freeBoxRemain = 0f;
				// On expiry one box request is sent, and the time is set back to MinValue so later
				// frames don't repeat it.
				if (!GameDesignDataExtend.IsMinValue(freeCardTime))
				{
					XUIManager.ShowBlockScreen = true;
					BSM_NetClient.Instance.Sender.Send_Get_Player_Reward_Box();
				}
				freeCardTime = DateTime.MinValue;
			}
			for (int j = 0; j < freeBoxSlot.txtTimer.Length; j++)
			{
				freeBoxSlot.txtTimer[j].text = XUIManager.GetTimeString(freeBoxRemain, eTimeType.HHMMSS);
				// The gauge fills as the countdown shrinks: with TIME 3600 and 900 s remaining it
				// shows 0.75.
				freeBoxSlot.gaugeTimer.fillAmount = 1f - freeBoxRemain / tblFreeBox.TIME;
			}
		}
		else
		{
			freeBoxSlot.gaugeTimer.fillAmount = 1f;
		}
		bool hasVictoryBox = false;
		for (int k = 0; k < rewardBoxList.Count; k++)
		{
			if (rewardBoxList[k].m_slotIndex == BOX_SLOT.MEDAL_SLOT)
			{
				hasVictoryBox = true;
				break;
			}
		}
		victorySlot.objNoBox.gameObject.SetActive(!hasVictoryBox);
		victorySlot.objFullBox.gameObject.SetActive(hasVictoryBox);
		if (!hasVictoryBox)
		{
			float victoryPackRemain = GameDesignDataExtend.ToRemainTime(victoryPackTime);
			if (victoryPackRemain <= 0f)
			{
				victoryPackRemain = 0f;
				if (!GameDesignDataExtend.IsMinValue(victoryPackTime))
				{
					XUIManager.ShowBlockScreen = true;
					BSM_NetClient.Instance.Sender.Send_Get_Player_Reward_Box();
				}
				victoryPackTime = DateTime.MinValue;
			}
			victorySlot.txtTimer.text = XUIManager.GetTimeString(victoryPackRemain, eTimeType.HHMMSS);
			victorySlot.gaugeNum.gameObject.SetActive(value: false);
		}
		// Every box is handed to its slot each frame, after the free and medal parts.
		for (int l = 0; l < rewardBoxList.Count; l++)
		{
			UpdateBoxRewardSlot(rewardBoxList[l]);
		}
	}

	private void ClearBoxSlot()
	{
		for (int i = 0; i < boxSlot.Length; i++)
		{
			boxSlot[i].ClearSlot();
		}
	}

	private void UpdateBoxPage()
	{
		// Slots are cleared first so boxes that are gone don't linger in their old slot.
		ClearBoxSlot();
		for (int i = 0; i < rewardBoxList.Count; i++)
		{
			GameDesignData.REWARD_Table.Row row = XTableManager.TableReward.Get(rewardBoxList[i].m_code, rewardBoxList[i].m_grade);
			// Free boxes are shown by UpdateBox, and boxes without a reward row are skipped.
			if (row == null || rewardBoxList[i].m_slotIndex == BOX_SLOT.FREE_SLOT_1 || rewardBoxList[i].m_slotIndex == BOX_SLOT.FREE_SLOT_2)
			{
				continue;
			}
			if (rewardBoxList[i].m_slotIndex == BOX_SLOT.MEDAL_SLOT)
			{
				victorySlot.txtTimer.gameObject.SetActive(value: false);
				victorySlot.gaugeNum.gameObject.SetActive(value: true);
				victorySlot.txtNum.text = rewardBoxList[i].m_collectCount + "/" + row.COLLECT_CONDITION;
				// With 3 collected of a condition of 5, the label reads "3/5", both gauge and icon
				// fill to 0.6, and objBoxIng[0] stays active.
				victorySlot.gaugeNum.fillAmount = (float)rewardBoxList[i].m_collectCount / (float)row.COLLECT_CONDITION;
				victorySlot.iconBox.fillAmount = victorySlot.gaugeNum.fillAmount;
				victorySlot.objBoxIng[0].SetActive(rewardBoxList[i].m_collectCount < row.COLLECT_CONDITION);
				victorySlot.objBoxIng[1].SetActive(rewardBoxList[i].m_collectCount >= row.COLLECT_CONDITION);
			}
			else
			{
				UpdateBoxRewardSlot(rewardBoxList[i]);
			}
		}
	}

	private void UpdateBoxRewardSlot(RewardBoxInfo boxInfo)
	{
		// Maps SLOT1 to SLOT4 onto boxSlot[0] to boxSlot[3]; other slot values are ignored, so
		// boxSlot needs four entries.
		switch (boxInfo.m_slotIndex)
		{
		case BOX_SLOT.SLOT1:
			boxSlot[0].SetBoxInfo(boxInfo);
			break;
		case BOX_SLOT.SLOT2:
			boxSlot[1].SetBoxInfo(boxInfo);
			break;
		case BOX_SLOT.SLOT3:
			boxSlot[2].SetBoxInfo(boxInfo);
			break;
		case BOX_SLOT.SLOT4:
			boxSlot[3].SetBoxInfo(boxInfo);
			break;
		}
	}

	public void OnClickFreeCardPack()
	{
		// Skipped during multi-touch; a touch count of zero still passes, as with mouse input.
		if (Input.touchCount <= 1)
		{
			for (int i = 0; i < rewardBoxList.Count; i++)
			{
				if (rewardBoxList[i].m_slotIndex == BOX_SLOT.FREE_SLOT_1 || rewardBoxList[i].m_slotIndex == BOX_SLOT.FREE_SLOT_2)
				{
					XUIManager.ShowBlockScreen = true;
					BSM_NetClient.Instance.Sender.Send_Get_Reward_Box_Item(rewardBoxList[i].m_slotIndex, 0);
					XSoundManager.Instance.PlayFXSound(RESOURCE_CODE.BUY_ITEM, bMine: true);
					// Stops after the first free box so a click opens one box.
					break;
				}
			}
		}
	}

	public void OnClickVictoryPack()
	{
		if (Input.touchCount <= 1)
		{
			for (int i = 0; i < rewardBoxList.Count; i++)
			{
				if (rewardBoxList[i].m_slotIndex != BOX_SLOT.MEDAL_SLOT)
				{
					continue;
				}
				GameDesignData.REWARD_Table.Row row = XTableManager.TableReward.Get(rewardBoxList[i].m_code, rewardBoxList[i].m_grade);
				if (row == null)
				{
					continue;
				}
				// A request is sent only once the collect goal is reached; the loop ends at the
				// first medal box with a reward row either way.
				if (rewardBoxList[i].m_collectCount >= row.COLLECT_CONDITION)
				{
					XUIManager.ShowBlockScreen = true;
					BSM_NetClient.Instance.Sender.Send_Get_Reward_Box_Item(rewardBoxList[i].m_slotIndex, 0);
					XSoundManager.Instance.PlayFXSound(RESOURCE_CODE.BUY_ITEM, bMine: true);
				}
				break;
			}
		}
	}

	public static bool HasOpenningBox()
	{
		for (int i = 0; i < rewardBoxList.Count; i++)
		{
			RewardBoxInfo rewardBoxInfo = rewardBoxList[i];
			// A box counts as opening until two seconds after its activation time.
			DateTime dateTime = rewardBoxInfo.m_activeTime.AddSeconds(2.0);
			if (!GameDesignDataExtend.IsMinValue(dateTime) && GameDesignDataExtend.ToRemainTime(dateTime) > 0f)
			{
				return true;
			}
		}
		return false;
	}

	public void OnClickCompetitiveBattle()
	{
		XUIMatching_Group.gameMode = DEFINE_GAME_MODE.CONTROL;
		XUIMatching_Group.gameType = GAME_TYPE.COMPETITION;
		// Mode, type and maximum player count are set before the matching scene loads.
		XEntityManager.Instance.matchMaxNum = 8;
		XSceneManager.Instance.LoadScene(eSceneType.Matching, bLoading: true);
	}

	public void OnClickFreeBattle()
	{
		if (PopupGameMode_Free == null)
		{
			PopupGameMode_Free = XUIManager.Instance.GenerateUIUnit(TypeDefine.UI_CODE.SelectModeFree) as XUIPopupGamemode;
		}
		// Hides the lobby before showing the popup, which then fades in over PopupFadeTime.
		SetVisible(false);
		PopupGameMode_Free.SetVisible(true);
		PopupGameMode_Free.StartCoroutine(PopupGameMode_Free.FadeIn(PopupFadeTime));
	}

	public void OnClickEventBattle()
	{
		if (PopupGameMode_Event == null)
		{
			PopupGameMode_Event = XUIManager.Instance.GenerateUIUnit(TypeDefine.UI_CODE.SelectModeEvent) as XUIPopupGamemode;
		}
		SetVisible(false);
		PopupGameMode_Event.SetVisible(true);
		PopupGameMode_Event.StartCoroutine(PopupGameMode_Event.FadeIn(PopupFadeTime));
	}

	public void OnClickShop()
	{
		if (GameDesignDataExtend.GetGV(TypeDefine.GLOBALVARIABLE_CODE.SHOP_AVAILABLE) == 0f)
		{
			return;
		}
		// A shop list with a refresh time still ahead is reused without a request.
		if (!GameDesignDataExtend.IsMinValue(XUIShop.refreshTime) && GameDesignDataExtend.ToRemainTime(XUIShop.refreshTime) > 0f)
		{
			XUIManager.Instance.SetVisible(TypeDefine.UI_CODE.Shop, true);
			return;
		}
		// Flags that the shop list was asked for by this click before the request goes out.
		bClickShop = true;
		XUIManager.ShowBlockScreen = true;
		BSM_NetClient.Instance.Sender.Send_Person_Shop_List();
	}

	public void OnClickInventory()
	{
		SetVisible(false);
		XUIInventory xUIInventory = (XUIInventory)XUIManager.Instance.GenerateUIUnit(TypeDefine.UI_CODE.Inventory);
		if (xUIInventory != null)
		{
			xUIInventory.SetVisible(true);
			xUIInventory.Init();
			xUIInventory.StartCoroutine(xUIInventory.FadeIn(PopupFadeTime));
		}
	}

	public void OnClickSocial()
	{
		replayReturnUI = TypeDefine.UI_CODE.Social;
		// Without a clan, only a clan list request is sent and the lobby stays visible.
		if (XEntityManager.Instance.myInfo.m_accountData.m_clanID == 0L)
		{
			XUIManager.ShowBlockScreen = true;
			BSM_NetClient.Instance.Sender.Send_GetClanList();
			return;
		}
		// Clan info older than 10 minutes is refreshed, but the Social screen opens at once
		// without waiting for the reply.
		if ((DateTime.Now - lastClanData).TotalMinutes > 10.0)
		{
			BSM_NetClient.Instance.Sender.Send_GetClanInfo(XEntityManager.Instance.myInfo.m_accountData.m_clanID);
		}
		SetVisible(false);
		XUIManager.Instance.SetVisible(TypeDefine.UI_CODE.Social, true);
	}

	public void OnClickReward()
	{
		if (Input.touchCount > 1)
		{
			return;
		}
		// Box data under 20 seconds old is shown directly; UI_CODE.NONE is passed with false
		// before Boxes is shown.
		if ((DateTime.Now - lastRewardTime).TotalSeconds < 20.0)
		{
			XUIManager.Instance.SetVisible(TypeDefine.UI_CODE.NONE, visible: false);
			XUIManager.Instance.SetVisible(TypeDefine.UI_CODE.Boxes, true);
		}
		else
		{
			XUIManager.ShowBlockScreen = true;
			BSM_NetClient.Instance.Sender.Send_Get_Player_Reward_Box();
		}
	}

	public void OnClickProfile()
	{
		// Sends a profile request when the data is older than 100 seconds, yet the screen opens at
		// once with the current myGetProfile.
		if ((DateTime.Now - lastProfileData).TotalSeconds > 100.0)
		{
			BSM_NetClient.Instance.Sender.Send_Get_Profile(XEntityManager.Instance.myInfo.m_accountData.m_summaryInfo.m_playerID);
		}
		SetVisible(false);
		XUIManager.Instance.SetVisible(TypeDefine.UI_CODE.PlayerProfile, true);
		XUIPlayerProfile xUIPlayerProfile = XUIManager.Instance.GetUIUnit(TypeDefine.UI_CODE.PlayerProfile) as XUIPlayerProfile;
		if ((bool)xUIPlayerProfile)
		{
			xUIPlayerProfile.UpdateProfile(XEntityManager.Instance.myGetProfile, -1);
		}
		replayReturnUI = TypeDefine.UI_CODE.NONE;
	}

	public void OnClickOption()
	{
	}

	public void OnClickRanking()
	{
		if ((DateTime.Now - lastRankData).TotalSeconds < 30.0)
		{
			XUIManager.Instance.SetVisible(TypeDefine.UI_CODE.NONE, visible: false);
			XUIManager.Instance.SetVisible(TypeDefine.UI_CODE.Rank, true);
		}
		else
		{
			XUIManager.ShowBlockScreen = true;
			// Asks for the competition/control ranking of the player's last profile season,
			// passing 1 and 100 and no country filter.
			BSM_NetClient.Instance.Sender.Send_GetRankList(1, 100, GAME_TYPE.COMPETITION, DEFINE_GAME_MODE.CONTROL, XEntityManager.Instance.GetLastProfile.m_seasonID, COUNTRYCODE_CODE.NONE, XEntityManager.Instance.myInfo.m_accountData.m_summaryInfo.m_playerID);
		}
	}

	public void OnClickQuest()
	{
	}

	public void OnClickNotice()
	{
	}

	public void OnClickRecord()
	{
	}

	public void OnClickFanPage()
	{
		XUIManager.Instance.SetVisible(TypeDefine.UI_CODE.Fanpage, true);
	}

	public void OnClickHelp()
	{
	}

	public void OnClickTierCard()
	{
		SetVisible(false);
		XUIManager.Instance.SetVisible(TypeDefine.UI_CODE.UI_UNLOCK, true);
	}

	private void OnDrawGizmos()
	{
		if (!(viewPort_topLeft == null) && !(viewPort_bottomRight == null))
		{
			Gizmos.color = Color.green;
			// Editor-only wire box centred between the two viewport corners, sized by their signed
			// difference along each axis.
			Vector3 from = (viewPort_topLeft.transform.position + viewPort_bottomRight.transform.position) * 0.5f;
			Vector3 size = new Vector3(viewPort_topLeft.position.x - viewPort_bottomRight.transform.position.x, viewPort_topLeft.position.y - viewPort_bottomRight.transform.position.y, viewPort_topLeft.position.z - viewPort_bottomRight.transform.position.z);
			Gizmos.DrawWireCube(from, size);
		}
	}
}
