/*
 * Shows capture-the-flag progress from the viewer's side. Score flags and living-player markers
 * light as the first N objects of each row, and the flag labels show each flag's state.
 * UpdateFlagState starts a hold timer when the viewed entity carries a flag, and Update counts it
 * down each frame; the two share holdRemainTime and isFlagHold. Start_Extra switches the panel to
 * its overtime layout.
 */
using UnityEngine;
using GameDesignData;

/// <summary>
/// 미니맵 오른쪽에 스코어 표시되는 TFM 모드 파라미터 입니다.
/// </summary>
public class XUIIngameController_Mode_TFM : XUIIngameController_Mode_Base
{
	public UILabel label_time_TFM;

	public UILabel label_flagState_mine;
	public UILabel label_flagState_enemy;
	public GameObject object_ExtraTime_TFM;	// 연장전 연출 표시 오브젝트
	public GameObject object_MineHoldTime;	// 깃발획득 남은시간 표시 오브젝트
	public UISlider slider_holdTime;

	public GameObject[] objects_Off_On_Extra_TFM;	// 연장전시 꺼질 오브젝트들
	public GameObject[] BlueScoreFlags;
	public GameObject[] RedScoreFlags;

	public GameObject[] BlueLivecount;
	public GameObject[] RedLivecount;

	/// <summary>
	/// Seconds left on the carry timer; isFlagHold keeps Update counting between frames.
	/// </summary>
	private float holdRemainTime = 0;
	private bool isFlagHold = false;

	public override void Init()
	{
		base.Init();

		ui_controller.label_remainTime = label_time_TFM;
		object_ExtraTime_TFM.SetActive(false);
		object_MineHoldTime.SetActive(false);

		UpdateScore(0, 0, BSM_NetClient.Instance.myTeam);
	}

	public override void UpdateScore(ushort _red, ushort _blue, TypeDefine.TEAM myTeam)
	{
		// Swaps so that blue means the viewer's team; with a score of 2 and three flags, the first
		// two are on. RedScoreFlags is indexed by the blue array's length.
		int blue = (myTeam == TypeDefine.TEAM.BLUE ? _blue : _red);
		int red = (myTeam == TypeDefine.TEAM.BLUE ? _red : _blue);
		
		for (int i = 0; i < BlueScoreFlags.Length; i++)
		{
			BlueScoreFlags[i].SetActive(i < blue);
			RedScoreFlags[i].SetActive(i < red);
		}
	}

	public override void Start_Extra()
	{
		// For overtime, it refreshes live counts, resets score flags to 0 and switches off the
		// listed objects.
		object_ExtraTime_TFM.SetActive(true);
        UpdateExtraDeath_TFM();
        UpdateScore(0, 0, BSM_NetClient.Instance.myTeam);

        for (int i = 0; i < objects_Off_On_Extra_TFM.Length; i++)
			objects_Off_On_Extra_TFM[i].SetActive(false);
	}

	public void UpdateExtraDeath_TFM()
	{
		// Counts living actors per side by IsEnemy; the non-enemy count lights BlueLivecount.
		int blue = XEntityManager.Instance._entityList.FindAll(i => i.entityType == TypeDefine.OBJECT_TYPE.ACTOR && !i.IsEnemy && !i.IsDead).Count;
		int red = XEntityManager.Instance._entityList.FindAll(i => i.entityType == TypeDefine.OBJECT_TYPE.ACTOR && i.IsEnemy && !i.IsDead).Count;
		
		for (int i = 0; i < BlueLivecount.Length; i++)
		{
			BlueLivecount[i].SetActive(i < blue);
			RedLivecount[i].SetActive(i < red);
		}
	}

	public void UpdateFlagState()
	{
		bool isMine = false;
		for (int i = 0; i < XGroup.Instance.mapObjects.Length; i++)
		{
			if (XGroup.Instance.mapObjects[i].TYPE == TypeDefine.MAPOBJECT_TYPE.FLAG)
			{
				XAttrFlag flag = (XAttrFlag)XGroup.Instance.mapObjects[i];
				// The flag's owner team picks the label, so the viewer's own flag goes to the mine
				// label.
				UILabel label = (BSM_NetClient.Instance.myTeam == flag.OWNER_TEAM ? label_flagState_mine : label_flagState_enemy);

				switch (flag.nowState)
				{
					case TypeDefine.FLAG_STATE.INIT:
						label.text = null;
						break;
					case TypeDefine.FLAG_STATE.ENEMY:
						// ENEMY shows the carrier's nickname, INIT clears the text, and other
						// states show the enum name.
						label.text = flag.ownerEntity == null ? null : flag.ownerEntity.dispNickName;
						break;
					default:
						label.text = flag.nowState.ToString();
						break;
				}

				// The viewer is carrying when an ENEMY-state flag's owner entity is the viewed
				// entity.
				if (flag.nowState == TypeDefine.FLAG_STATE.ENEMY && flag.ownerEntity != null && flag.ownerEntity == XEntityController.ViewEntity)
					isMine = true;
			}
		}

		// When the viewer isn't carrying, zeroing the time makes the next Update hide the timer
		// and clear isFlagHold.
		if (isMine)
		{
			// Only the first detection starts the timer and message; repeated calls while carrying
			// don't restart it.
			if(!isFlagHold)
            {
				holdRemainTime = gameModeTable.FLAG_TIME_LIMIT;
				object_MineHoldTime.SetActive(true);
				isFlagHold = true;
				this.ui_controller.SetCenterMessage("You've Got a Flag", 3f);
			}
		}
		else
			holdRemainTime = 0;
	}

	public override void Update()
	{
		if (!isFlagHold)
			return;

		holdRemainTime -= Time.deltaTime;

		// The slider shows the remaining fraction, e.g. 15 s left of 30 gives 0.5; at zero the
		// timer object is hidden.
		if (holdRemainTime <= 0f)
		{
			isFlagHold = false;
			object_MineHoldTime.SetActive(false);
		}
		else
			slider_holdTime.value = holdRemainTime / gameModeTable.FLAG_TIME_LIMIT;
	}
}
