/*
 * Runs the pre-round countdown. Setting isCounting true resets the timer to CountSeconds and
 * restarts the count effect; Update ticks it down each frame, and at zero it clears the number and
 * shows the start effect. The counting flag is static so IsCounting can be read without an
 * instance, and OnDestroy clears it. SetVisible fills in the mode tip, game type and map key.
 */
using System;
using GameDesignData;
using UnityEngine;

/// <summary>
/// 인게임 시작 시 카운트 모드를 처리하는 클래스 입니다.
/// </summary>
public class XUIIngameCount : XUIBase
{
	public UILabel label_ModeTip;
	public UILabel label_TimeCount;
	public UILabel label_GameType;
	public UILabel label_MapCode;

	public GameObject object_StartEffect;
	public GameObject object_CountEffect;

	public float CountSeconds = 3;

	private float m_RemainTime = 3;

	private static bool _isCounting = false;

	public static bool IsCounting
	{
		get { return _isCounting; }
	}

	public void Start()
    {

	}

	private void OnDestroy()
	{
		// Without this, the static flag would keep its value after this object is gone.
		_isCounting = false;
	}

	public override void SetVisible(bool visible)
	{
		base.SetVisible(visible);

		if (visible)
		{
			GAMEMODEVALUE_Table.Row gameModeRow = XTableManager.TableGameMode.Get(BSM_NetClient.Instance.roomInfo.m_gameMode);
			if(label_ModeTip) 
            	label_ModeTip.text = (gameModeRow == null ? string.Empty : gameModeRow.GAMESTART_TIP.GetLocalize());

            if (label_GameType != null)
                label_GameType.text = BSM_NetClient.Instance.roomInfo.m_gameType.ToString();

            if (label_MapCode != null)
            {
				label_MapCode.text = XMain.Instance.mapKey.ToString();
            }
		}
	}

	public bool isCounting
	{
		get
		{
			return _isCounting;
		}
		set
		{
			_isCounting = value;
			if (_isCounting)
			{
				label_TimeCount.text = String.Empty;
				m_RemainTime = CountSeconds;
				// Turning it off and then on restarts the effect even if it is already active.
				object_CountEffect.SetActive(false);
				object_CountEffect.SetActive(true);
			}
			if (object_StartEffect != null)
				object_StartEffect.SetActive(false);
		}
	}

	public void Update()
	{
		if (!_isCounting)
			return;

		m_RemainTime -= Time.deltaTime;
		// Shows the whole second rounded up: 2.4 shows 3 and 0.3 shows 1.
		label_TimeCount.text = ((int)m_RemainTime + 1).ToString();

		if (m_RemainTime <= 0)
		{
			label_TimeCount.text = String.Empty;
			_isCounting = false;

			if (object_StartEffect != null)
			{
				object_StartEffect.SetActive(true);
			}
		}
	}
}
