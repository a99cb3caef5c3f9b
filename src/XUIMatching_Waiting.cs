/*
 * Runs the pre-match waiting room: a ready countdown with alarm cues, map and game-mode labels, a
 * ready/cancel toggle with a click delay, and the choice of which presets the local player brings
 * into the match. MyIngamePreset, held on the network client, lists a preset slot number for each
 * in-game index, normally two. Showing the panel rebuilds everything and sends the current choice
 * to the server; hiding or destroying it writes the choice to PlayerPrefs so the next entry can
 * restore it. Server events for ready state, profiles and preset changes arrive through the socket
 * methods and update either the local player or the matching teammate row.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using TypeDefine;
using UnityEngine;

public class XUIMatching_Waiting : XUIBase
{
	/// <summary>
	/// Minimum seconds between two ready or cancel clicks; both buttons share one timestamp.
	/// </summary>
	public float ReadyCancelTerm = 1f;

	public XUIMatching_PresetInfo myPresetInfo;
	public GameObject[] myTeamHangers;
	private List<XUIMatching_PresetInfo> myTeamPresetInfo = new List<XUIMatching_PresetInfo>();	

	[System.Serializable]
	public class ButtonPresetSet
	{
		public UIButton button_preset;
		public GameObject go_not_selected;
		public GameObject go_selected;
		public GameObject go_lock;

		public GameObject[] deck_selected;
		public TweenAlpha[] tweenAlpha;		
	}

	public ButtonPresetSet[] PresetButtons;

	public UILabel label_RemainTime_Min;
	public UILabel label_RemainTime_Sec;
	public UILabel label_RemainTime_MilSec;
	
	public UILabel label_MapName;
	public UILabel label_TypeName;
	public UILabel label_TypeDescript;

	public UITexture texture_MapBg;

	public GameObject readyObject;
	public GameObject cancelObject;

	public UIButton[] button_IngamePreset;
	
	/// <summary>
	/// Remaining seconds as of the previous Update; comparing it with the new value tells which
	/// alarm thresholds were crossed this frame.
	/// </summary>
	private float remainReadyTime = 30f;

	/// <summary>
	/// Maps each teammate's player ID to the preset list shown in that teammate's row; cleared and
	/// refilled on every initialization.
	/// </summary>
	public static Dictionary<long, List<byte>> dic_PresetList = new Dictionary<long, List<byte>>();
	

	public List<byte> MyIngamePreset
	{
		get { return BSM_NetClient.Instance.MyIngamePreset; }
		set { BSM_NetClient.Instance.MyIngamePreset = value; }
	}

	// 프리셋 저장시 키 이름
	public static readonly string PRESET_SAVE_KEY = "WAITING_PRESET_NUM";
	public static readonly int MAX_PRESET_HOLD_COUNT = 2;

	public static readonly float READY_TIME = 30f;
	private bool m_IsReady = false;

	private float startReadyTime;

	public GameObject remainTimeObject;
	public float[] AlramReaminTime;

	private GameObject InfoPrefab;
	private byte nowShowPreset = 0;
	private int nowIngamePresetIndex = 0;

	private AudioSource alramSource;

	private void Awake()
	{
		alramSource = remainTimeObject.GetComponentInChildren<AudioSource>(true);
	}
	public override void SetVisible(bool visible)
	{
		base.SetVisible(visible);
		if (visible)
		{
			m_IsReady = false;
			startReadyTime = Time.realtimeSinceStartup;
			// The countdown is measured on the real clock, so it does not depend on
			// Time.timeScale.
			remainReadyTime = READY_TIME;

			var map = XTableManager.TableMap.Get(XEntityManager.Instance.nowMapCode);
			if (map == null)
			{
				label_MapName.text = XEntityManager.Instance.nowMapCode.ToString();
			}
			else
			{
				label_MapName.text = map.MAP_NAME.GetLocalize();
				// When the map code has no table entry this flag keeps its previous value.
				isUsePresetChange = map.PRESET_USE != MAP_PRESET_USE.OFF;
				var resData = XTableManager.TableResource.Get(map.MAP_ICON);
				if (resData != null)
				{
					var load = new load_t(this.gameObject, XUpdateManager.SetTexture, resData);
					load.Put("texture", texture_MapBg);
					XUpdateManager.Open(load);
				}
			}

			var gameMode = XTableManager.TableGameMode.List.Find(i => i.MODE == BSM_NetClient.Instance.gameMode);
			if (gameMode == null)
			{
				label_TypeName.text = BSM_NetClient.Instance.gameMode.ToString();
				label_TypeDescript.text = string.Empty;
			}
			else
			{
				label_TypeName.text = gameMode.GAME_MODE_NAME.GetLocalize();
				label_TypeDescript.text = gameMode.GAME_MODE_DESCRIPTION.GetLocalize();
			}

			remainTimeObject.SetActive(false);
			ButtonEnable();
			InitMatchingMemeberInfo();
			XUIManager.Instance.uiChat.ChangeToMatchingChannel();
		}
		else
		{
			SaveIngamePresetList();
		}
	}

	public void SaveIngamePresetList()
	{
		for (int i = 0; i < MyIngamePreset.Count; i++)
		{
			// Keys are the constant plus the index, e.g. WAITING_PRESET_NUM0 and
			// WAITING_PRESET_NUM1.
			var sn = PRESET_SAVE_KEY + i.ToString();
			PlayerPrefs.SetInt(sn, MyIngamePreset[i]);
		}
	}

	private void OnDestroy()
	{
		if(BSM_NetClient.Instance != null)
		{
			if (MyIngamePreset != null)
			{
				SaveIngamePresetList();
			}
		}
	}

	private bool isUsePresetChange;

	public void InitMatchingMemeberInfo()
    {
		nowIngamePresetIndex = 0;
		nowShowPreset = 0;
		myTeamPresetInfo.Clear();

		var myInfo = XEntityManager.Instance.nowMatchingInfo.Find(i  => i.m_summaryInfo.m_playerID == XEntityManager.Instance.myInfo.m_accountData.m_summaryInfo.m_playerID);
		// Falls back to the account's own preset list when the matching entry carries none.
		if (myInfo.m_presetInfo == null)
        {
			myInfo.m_presetInfo = XEntityManager.Instance.myInfo.m_presetList;
        }

		// 최초 입장시 세팅
		if (MyIngamePreset == null || MyIngamePreset.Count < 2)
		{
			MyIngamePreset = new List<byte>();
			// 세팅에서 프리셋을 불러오기
			for (int i = 0; i < MAX_PRESET_HOLD_COUNT; i++)
			{
				var strName = PRESET_SAVE_KEY + i.ToString();
				if (PlayerPrefs.HasKey(strName))
				{
					var presetNum = (byte)PlayerPrefs.GetInt(strName);
					// 만약 지정한 프리셋이 없는 경우 처음 프리셋으로 지정
					var existPreset = myInfo.m_presetInfo.Find(preset => preset.m_presetSlot == presetNum);
					// A saved slot the player no longer has finds no preset, leaving a null item
					// list, and is replaced by slot 0.
					if(existPreset.m_itemList == null)
					{
						presetNum = 0;
					}
					MyIngamePreset.Add(presetNum);
				}
				else
				{
					MyIngamePreset.Add((byte)i);
				}
			}
		}

		// MyIngamePreset == null 이거나 슬롯이 default 값보다 적으면 기본 슬롯 적용
		if (MyIngamePreset == null || MyIngamePreset.Count < 2)
		{
			MyIngamePreset = new List<byte>() { 0, 1 };
		}

		// 마지막 선택 중인 프리셋 불러오기
		if (PlayerPrefs.HasKey("PRESET_SAVE_KEY")) {
			MyIngamePreset[0] = (byte)PlayerPrefs.GetInt("PRESET_SAVE_KEY");
		}
		nowShowPreset = MyIngamePreset[0];

		dic_PresetList.Clear();
		myPresetInfo.Initialize(myInfo, MyIngamePreset);

		for(int i = 0; i < PresetButtons.Length; i++)
        {
			// Copied into a local so each lambda captures its own button number rather than the
			// shared loop variable.
			byte index = (byte)i;
			PresetButtons[i].button_preset.onClick.Add(new EventDelegate(() => OnClickPresetButton(index)));
		}

		for (int i = 0; i < button_IngamePreset.Length; i++)
		{
			// In-game index buttons are shown only on maps that allow preset changes.
			button_IngamePreset[i].gameObject.SetActive(isUsePresetChange);
			if (isUsePresetChange)
            {
				int index = i;
				button_IngamePreset[i].onClick.Add(new EventDelegate(() => OnClickIngamePresetIndex(index)));
			}
		}

		RefreshPrsetButtons();

		var teammate = XEntityManager.Instance.nowMatchingInfo.FindAll(i =>
			i.m_team.Equals(myInfo.m_team) &&
			!i.m_summaryInfo.m_playerID.Equals(myInfo.m_summaryInfo.m_playerID));

		if (InfoPrefab == null)
		{
			InfoPrefab = XUIManager.Instance.GenerateUIUnit(TypeDefine.UI_CODE.UI_MATCHING_STAT_INLINE_INFO, transform).gameObject;
			InfoPrefab.SetActive(false);
		}

		for (int i = 0; i < myTeamHangers.Length; i++)
		{
			NGUITools.DestroyChildren(myTeamHangers[i].transform);
			if (i < teammate.Count)
			{
				var go = NGUITools.AddChild(myTeamHangers[i], InfoPrefab);
				var ui = go.GetComponent<XUIMatching_PresetInfo>();
				ui.SetVisible(true);
				// Every teammate row starts with slots {0, 1} until that teammate's preset change
				// arrives.
				dic_PresetList[teammate[i].m_summaryInfo.m_playerID] = new List<byte>() { 0, 1 };
				ui.Initialize(teammate[i], dic_PresetList[teammate[i].m_summaryInfo.m_playerID]);
				myTeamPresetInfo.Add(ui);
				// AI teammates are shown as ready immediately.
				if (teammate[i].m_actorType == ACTOR_TYPE.AI)
				{
					ui.SetReady(true);
				}
			}
		}

		XUIManager.Instance.RemoveUI(TypeDefine.UI_CODE.UI_MATCHING_STAT_INLINE_INFO);

		// Sends the resolved selection to the server once setup finishes.
		BSM_NetClient.Instance.Sender.Send_WaitRoomPresetChange(MyIngamePreset);

	}

	#region SOCKET    
    
	public void SetReady(long playerID, bool isReady)
	{
		if (XEntityManager.Instance.myInfo.m_accountData.m_summaryInfo.m_playerID == playerID)
		{
			// The local flag follows the server's answer, so the buttons and own row match it even
			// after OnClickReady already set it.
			m_IsReady = isReady;
			ButtonEnable();
			myPresetInfo.SetReady(isReady);
		}
		else
		{
			var ingameInfo = myTeamPresetInfo.Find(i => i.m_matchingInfo.m_summaryInfo.m_playerID == playerID);
			if(ingameInfo != null)
			{
				ingameInfo.SetReady(isReady);
			}
		}
	}
	public void SetProfile(CGS_Packet.PKT_GS_C_GET_PROFILE pkt)
	{
		XUIMatching_PresetInfo ingameInfo = myTeamPresetInfo.Find(i => i.m_matchingInfo.m_summaryInfo.m_playerID == pkt.m_targetPlayer);
		if (ingameInfo != null)
		{
			ingameInfo.SetProfile(pkt);
		}
	}

	public void OnReceiveChangePreset(long playerID, List<byte> selectedPreset)
    {
		if(playerID == XEntityManager.Instance.myInfo.m_accountData.m_summaryInfo.m_playerID)
        {
			// The server's list replaces the local one wholesale; for teammates only the first
			// slot, index 0, is shown in their row.
			MyIngamePreset = selectedPreset;
			RefreshPrsetButtons();
		}
        else
        {
			var member = myTeamPresetInfo.Find(i => i.m_matchingInfo.m_summaryInfo.m_playerID == playerID);
			if (member != null)
            {
				member.SetPresetInfo(selectedPreset[0]);
			}
        }

		ChangePresetInfo(playerID, (int)selectedPreset[0]);
    }

	private void ChangePresetInfo(long playerID, int selectedPreset)
	{
		var find = XEntityManager.Instance.nowMatchingInfo.FindIndex(i => i.m_summaryInfo.m_playerID == playerID);
		if(find < 0)
		{
			return;
		}

		var matchingInfo = XEntityManager.Instance.nowMatchingInfo[find];
		// Reads the entry, edits it and stores it back at the same index, so the change reaches
		// the list even when elements are copied on read.
		matchingInfo.m_selectPreset = selectedPreset;
		XEntityManager.Instance.nowMatchingInfo[find] = matchingInfo;
	}
	#endregion

	private void Update()
	{
		// Runs only while time remains; once it reaches zero the labels stay at "-" and no further
		// work is done per frame.
		if (0 < remainReadyTime)
		{
			var nowRemainTime = READY_TIME - (Time.realtimeSinceStartup - startReadyTime);
			if(AlramReaminTime != null && alramSource != null)
			{
				for (int i = 0; i < AlramReaminTime.Length; i++)
                {
					// An alarm fires on the frame the countdown passes a threshold: with
					// thresholds {10, 5}, going from 10.02 to 9.99 plays once, and break limits it
					// to one play per frame.
					if(nowRemainTime < AlramReaminTime[i] && AlramReaminTime[i] <= remainReadyTime)
                    {
						remainTimeObject.SetActive(true);
						alramSource.Play();
						break;
					}
                }
			}

			remainReadyTime = nowRemainTime;

			if (remainReadyTime <= 0)
			{
				label_RemainTime_Min.text = label_RemainTime_Sec.text = label_RemainTime_MilSec.text = "-";
			}
			else
			{
				// For 75.456 seconds this gives 01, 15 and 45, the last being hundredths from
				// 7545.6 % 100.
				label_RemainTime_Min.text = ((int)(remainReadyTime / 60)).ToString("00");
				label_RemainTime_Sec.text = ((int)(remainReadyTime % 60)).ToString("00");
				label_RemainTime_MilSec.text = ((int)(remainReadyTime * 100 % 100)).ToString("00");
			}
		}
	}

	private void ButtonEnable()
	{
		bool ready = true;
		// Only one of the ready and cancel objects is active at a time.
		readyObject.SetActive(!m_IsReady);
		cancelObject.SetActive(m_IsReady == ready);
	}

	private float lastCancleTime = 0f;
	public void OnClickReady()
	{
		if (m_IsReady)
		{
			return;
		}
		// Within ReadyCancelTerm of the last accepted click the request is dropped; the flag is
		// set before the server replies, so a second click cannot resend.
		if(Time.realtimeSinceStartup - lastCancleTime < ReadyCancelTerm)
        {
			return;
        }
		lastCancleTime = Time.realtimeSinceStartup;
		m_IsReady = true;

		BSM_NetClient.Instance.Sender.Send_WAITROOM_READY();
	}

	public void OnClickCancel()
	{
		if (!m_IsReady)
		{
			return;
		}
		if (Time.realtimeSinceStartup - lastCancleTime < ReadyCancelTerm)
		{
			return;
		}
		lastCancleTime = Time.realtimeSinceStartup;

		m_IsReady = false;
		BSM_NetClient.Instance.Sender.Send_WaitRoomCancelReady();
	}

	public void OnClickChat()
	{
		XUIManager.Instance.uiChat.OnClickSwitchVisible();
	}

	public void OnClickPreset1() { OnClickPresetButton(0); }
	public void OnClickPreset2() { OnClickPresetButton(1); }
	public void OnClickPreset3() { OnClickPresetButton(2); }
	public void OnClickPreset4() { OnClickPresetButton(3); }
	public void OnClickPreset5() { OnClickPresetButton(4); }
	
	public void OnClickIngamePresetIndex(int index)
	{
		nowIngamePresetIndex = index;
		// Ignored while ready or when this index already holds the shown preset.
		if (m_IsReady || MyIngamePreset[nowIngamePresetIndex] == nowShowPreset)
		{
			return;
		}

		// If the shown preset sits at another index, the two are swapped so slots stay distinct:
		// {2, 4} with shown preset 4 and index 0 becomes {4, 2}.
		for (int i = 0; i < MyIngamePreset.Count; i++)
        {
			if (i != nowIngamePresetIndex && MyIngamePreset[i] == nowShowPreset)
            {
				MyIngamePreset[i] = MyIngamePreset[nowIngamePresetIndex];
				break;
			}
        }
		MyIngamePreset[nowIngamePresetIndex] = nowShowPreset;

		BSM_NetClient.Instance.Sender.Send_WaitRoomPresetChange(MyIngamePreset);
	}

	public void OnClickPresetButton(byte presetNum)
	{
		if (nowShowPreset == presetNum)
		{
			return;
		}

		nowShowPreset = presetNum;
		myPresetInfo.SetPresetInfo(nowShowPreset);
		RefreshPrsetButtons();

		// Without preset changes only index 0 is used, so the shown preset is written there
		// directly and sent.
		if (!isUsePresetChange)
        {
			OnClickIngamePresetIndex(0);
        }
	}

	private void RefreshPrsetButtons()
    {
		var info = XEntityManager.Instance.nowMatchingInfo.Find(i => i.m_summaryInfo.m_playerID == XEntityManager.Instance.myInfo.m_accountData.m_summaryInfo.m_playerID);

		for (int i = 0; i < PresetButtons.Length; i++)
		{
			// Button i is disabled while it is the shown preset, and hidden and locked when i is
			// at or beyond the player's preset count.
			PresetButtons[i].go_selected.SetActive(i == nowShowPreset);
			PresetButtons[i].button_preset.isEnabled = i != nowShowPreset;
			PresetButtons[i].go_not_selected.SetActive(i != nowShowPreset);

			PresetButtons[i].button_preset.gameObject.SetActive(i < info.m_presetInfo.Count);
			if (PresetButtons[i].go_lock != null)
				PresetButtons[i].go_lock.SetActive(info.m_presetInfo.Count <= i);

			for (int j = 0; j < PresetButtons[i].deck_selected.Length; j++)
			{
				// deck_selected[j] marks that in-game index j uses preset i; tweenAlpha must be at
				// least as long as deck_selected.
				bool isSelect = j < MyIngamePreset.Count && MyIngamePreset[j] == (byte)i;
				if (isSelect)
				{
					// The marker only appears on maps that allow preset changes, though the alpha
					// is still set to 1.
					PresetButtons[i].deck_selected[j].SetActive(isUsePresetChange);
					PresetButtons[i].tweenAlpha[j].value = 1.0f;
					PresetButtons[i].tweenAlpha[j].enabled = false;
				}
				else
				{
					PresetButtons[i].tweenAlpha[j].value = 0.0f;
					PresetButtons[i].tweenAlpha[j].enabled = false;
					PresetButtons[i].deck_selected[j].SetActive(false);
				}
			}
		}
	}
}
