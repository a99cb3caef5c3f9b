/*
 * Shows one reward-box slot in one of four states. With no table row the slot is empty. With no
 * active time it shows the box duration. With time remaining it shows a countdown and gem cost.
 * Once the time has passed it shows the open state. Every check adds 2 seconds to the active time
 * for timed boxes, then uses IsMinValue to mean not started and ToRemainTime for the seconds left.
 * SetBoxInfo must run first, because every other member reads selectBoxInfo and selectTable.
 */
using System;
using GameDesignData;
using TypeDefine;
using UnityEngine;

[Serializable]
public class XUIBoxSlotDetailParam
{
	public GameObject   objParent;
	public UILabel      txtParam;
	public UILabel      txtValue;
}

[Serializable]
public class XUIBoxSlotEquip
{
	public GameObject objParent;
	public UILabel    txtTime;
	public XUIBoxSlotDetailParam[] detailParam;
}

[Serializable]
public class XUIBoxSlotProcess
{
	public GameObject objParent;
	public UILabel    txtTime;
	public UILabel    txtGem;
	public XUIBoxSlotDetailParam[] detailParam;
}

public class XUIBoxSlot : XUIBase
{
	public UITexture[] iconCard;

	public XUIBoxSlotEquip equip;
	public XUIBoxSlotProcess process;
	public GameObject open;
	public GameObject empty;

	[NonSerialized]
	public RewardBoxInfo selectBoxInfo;
	[NonSerialized]
	public GameDesignData.REWARD_Table.Row selectTable;

	// Update is called once per frame
	void Update()
	{

	}


	public void ClearSlot()
	{
		empty.SetActive(true);
		open.SetActive(false);
		process.objParent.SetActive(false);
		equip.objParent.SetActive(false);
	}

	public void SetBoxInfo(RewardBoxInfo info)
	{
		selectBoxInfo = info;

		UpdateRewardSlot();
	}

	/// <summary>
	/// Runs when the icon load finishes. Alpha 0 hides the icons when no asset was loaded.
	/// </summary>
	void SetTexture(realData_t data)
	{
		for (int i = 0; i < iconCard.Length; ++i)
		{
			iconCard[i].mainTexture = data.asset as Texture;
			iconCard[i].alpha = (data.asset != null) ? 1 : 0;
		}
	}

	/// <summary>
	/// Looks up the reward row from the box code and grade, starts loading the icon, then switches
	/// on exactly one of the four state objects.
	/// </summary>
	void UpdateRewardSlot()
	{
		selectTable = XTableManager.TableReward.Get(selectBoxInfo.m_code, selectBoxInfo.m_grade);
		if (selectTable == null)
		{
			ClearSlot();
			return;
		}

		GameDesignData.RESOURCE_Table.Row row = XTableManager.TableResource.Get(selectTable.REWARD_BOX_ICON);
		if (row != null)
		{
			// The icon loads asynchronously; SetTexture applies it when it arrives.
			load_t param = new load_t(gameObject, SetTexture, row);
			XUpdateManager.Open(param);
		}

		DateTime dateTime = selectBoxInfo.m_activeTime;
		if (selectTable.TIME > 0)
		{
			// 서버 오차, 상자 오픈 중일 때 남은 시간 보정
			dateTime = dateTime.AddSeconds(2);
		}

		if (dateTime.IsMinValue())
		{
			empty.SetActive(false);
			open.SetActive(false);
			process.objParent.SetActive(false);
			equip.objParent.SetActive(true);

			// Integer division drops the remainder: 7200 s gives "2 HOURS", 5400 s gives "1
			// HOURS", and 1800 s gives "30 MINS".
			if (selectTable.TIME >= 3600)
			{
				equip.txtTime.text = string.Format("{0} HOURS", selectTable.TIME / 3600);
			}
			else
			{
				equip.txtTime.text = string.Format("{0} MINS", selectTable.TIME / 60);
			}
		}
		else
		{
			float remain = dateTime.ToRemainTime();
			if (remain > 0)
			{
				empty.SetActive(false);
				open.SetActive(false);
				process.objParent.SetActive(true);
				equip.objParent.SetActive(false);

				process.txtTime.text = XUIManager.GetTimeString(remain);
				process.txtGem.text = GetOpenGemCost().ToString();
			}
			else
			{
				empty.SetActive(false);
				open.SetActive(true);
				process.objParent.SetActive(false);
				equip.objParent.SetActive(false);
			}
		}
	}

	/// <summary>
	/// True only when the box has been started and time still remains.
	/// </summary>
	bool IsOpenningBox()
	{
		DateTime dateTime = selectBoxInfo.m_activeTime;
		if (selectTable.TIME > 0)
		{
			// 서버오차, 상자 오픈 중일 때 남은 시간 보정
			dateTime = dateTime.AddSeconds(2);
		}

		if (dateTime.IsMinValue() == false && dateTime.ToRemainTime() > 0)
		{
			return true;
		}

		return false;
	}

	/// <summary>
	/// True only when the box has been started and its time has run out.
	/// </summary>
	public bool IsOpenable()
	{
		DateTime dateTime = selectBoxInfo.m_activeTime;
		if (selectTable.TIME > 0)
		{
			// 서버오차, 상자 오픈 중일 때 남은 시간 보정
			dateTime = dateTime.AddSeconds(2);
		}

		if (!dateTime.IsMinValue() && dateTime.ToRemainTime() <= 0)
		{
			return true;
		}

		return false;
	}
	//==============================================
	// Button
	public void OnClickStart()
	{
		DateTime dateTime = selectBoxInfo.m_activeTime;
		if (selectTable.TIME > 0)
		{
			// 서버오차, 상자 오픈 중일 때 남은 시간 보정
			dateTime = dateTime.AddSeconds(2);
		}

		// Acts only on a box that has not been started. The lobby check allows only one box to be
		// opening at a time.
		if (dateTime.IsMinValue() && !IsOpenningBox())
		{
			// Sound
			XSoundManager.Instance.PlayFXSound((RESOURCE_CODE)675); // (00_Common_opening reward box)

			if (XUILobby.HasOpenningBox())
			{
				// 이미 보상 상자를 열고 있으면~
				XUIManager.ShowMessagePopup(eMessagePopupType.REWARD_BOX_INSTANCE_OPEN, this);
			}
			else
			{
				// 상자 오픈 패킷 전송
				// 상자 Pos는 1~4
				BSM_NetClient.Instance.Sender.Send_Active_Reward_Box(selectBoxInfo.m_slotIndex);
			}
		}
		else
		{
			UpdateRewardSlot();
		}
	}

	public void OnClickOpenNow()
	{
		DateTime dateTime = selectBoxInfo.m_activeTime;
		if (selectTable.TIME > 0)
		{
			// 서버오차, 상자 오픈 중일 때 남은 시간 보정
			dateTime = dateTime.AddSeconds(2);
		}

		// The remaining time is read again here. If the countdown has just ended, the box opens by
		// time; otherwise the gem confirmation popup is shown.
		if (IsOpenningBox())
		{
			// Sound
			XSoundManager.Instance.PlayFXSound((RESOURCE_CODE)675); // (00_Common_opening reward box)

			float remain = dateTime.ToRemainTime();
			// 보석 소모
			if (remain <= 0)
			{
				XUIManager.ShowBlockScreen = true;
				// 상자 개봉 패킷 (pos가 0이면 시간으로 오픈)
				BSM_NetClient.Instance.Sender.Send_Get_Reward_Box_Item(selectBoxInfo.m_slotIndex, 0);
			}
			else
			{
				XUIManager.ShowMessagePopup(eMessagePopupType.REWARD_BOX_USE_GEM, this);
			}
		}
	}

	public void OnClickOpen()
	{
		// Multi-touch presses are ignored.
		if (Input.touchCount > 1)
		{
			return;
		}

		DateTime dateTime = selectBoxInfo.m_activeTime;
		if (selectTable.TIME > 0)
		{
			// 서버오차, 상자 오픈 중일 때 남은 시간 보정
			dateTime = dateTime.AddSeconds(2);
		}

		if (dateTime.IsMinValue() == false && dateTime.ToRemainTime() <= 0)
		{
			// Sound
			XSoundManager.Instance.PlayFXSound((RESOURCE_CODE)675); // (00_Common_opening reward box)

			XUIManager.ShowBlockScreen = true;
			// 상자 개봉 패킷 (pos가 0이면 시간으로 오픈)
			BSM_NetClient.Instance.Sender.Send_Get_Reward_Box_Item(selectBoxInfo.m_slotIndex, 0);
		}
		else
		{
			UpdateRewardSlot();
		}
	}

	//==============================================
	// Get
	public int GetOpenGemCost()
	{
		if (selectTable.OPEN_COST <= 0)
		{
			return 0;
		}

		DateTime dateTime = selectBoxInfo.m_activeTime;
		if (selectTable.TIME > 0)
		{
			// 서버오차, 상자 오픈 중일 때 남은 시간 보정
			dateTime = dateTime.AddSeconds(2);
		}

		int remain = (int)dateTime.ToRemainTime();
		if (remain <= 0)
		{
			return selectTable.OPEN_COST;
		}

		int opened = selectTable.TIME - remain;

		return (selectTable.OPEN_COST - (int)(((float)opened / (float)selectTable.TIME) * selectTable.OPEN_COST));
	}
}
