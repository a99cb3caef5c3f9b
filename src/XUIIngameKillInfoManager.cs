/*
 * Runs the kill feed as a ring of reusable rows. Each new kill or damage entry takes the slot at
 * infoIndex, which holds the oldest row, snaps it to the input position at full alpha, tweens it
 * to originPosition and fades it out after a delay. Older rows move one row height further from
 * originPosition per step of age. Both add methods lock the same object and restart the background
 * fade.
 */
using System;
using UnityEngine;

/// <summary>
/// 인게임 킬 메시지 출력/운용 관리하는 클래스 입니다.
/// </summary>
public class XUIIngameKillInfoManager : XUIBase
{
	public enum eLogPivot
	{
		UpToDown,
		DownToUp,
	}

	public eLogPivot PivotType;
	public XUIIngameKillInfo[] killInfos;
	public UISprite sprite_BG;
	public Transform bottomPosition;
	public Transform inputPosition;
	public float killInfoHeight = 24;
	public float posTweenTime = 1;
	public float alphaTweenDelay = 1;
	public float alphaTweenTime = 1;

	public Color myNameColor = Color.white;
	public Color allyNameColor = Color.cyan;
	public Color enemyNameColor = Color.red;

	/// <summary>
	/// Slot for the next entry; it wraps to 0 after the last row.
	/// </summary>
	int infoIndex = 0;

	private TweenAlpha bgTweenAlpha;

	private Vector3 originPosition;
	private Vector3 inputOriginPosition;
	private object AddLocker = new object();

	private void Awake()
	{
		if (sprite_BG != null)
			sprite_BG.alpha = 0f;

		// Single mode grows the feed to 12 rows by cloning the first row under the same parent,
		// and forces DownToUp.
		if (BSM_NetClient.Instance.SingleMode)
		{
			XUIIngameKillInfo[] infos = new XUIIngameKillInfo[12];

			for (int i = 0; i < infos.Length; i++)
			{
				if (i < killInfos.Length)
					infos[i] = killInfos[i];
				else
				{
					infos[i] = NGUITools.AddChild(killInfos[0].transform.parent.gameObject, killInfos[0].gameObject).GetComponent<XUIIngameKillInfo>();
				}
			}

			killInfos = infos;
			PivotType = eLogPivot.DownToUp;
		}

		switch (PivotType)
		{
			case eLogPivot.UpToDown:
				// In UpToDown the newest row sits at the top: with a height of 24 and 5 rows, it
				// is 96 above bottomPosition.
				originPosition = bottomPosition.localPosition + Vector3.up * killInfoHeight * (killInfos.Length - 1);
				inputOriginPosition = inputPosition.localPosition + Vector3.up * killInfoHeight * (killInfos.Length - 1);
				break;
			case eLogPivot.DownToUp:
				originPosition = bottomPosition.localPosition;
				inputOriginPosition = inputPosition.localPosition;
				break;
		}
	}

	public void AddKillInfo(XRootEntity shooter, XRootEntity target)
	{
		lock (AddLocker)
		{
			ResetBgTween();

			XUIIngameKillInfo info = killInfos[infoIndex];

			info.label_shooter.text = shooter.dispNickName;
			info.label_shooter.color = GetNameColor(shooter);

			info.label_target.text = target.dispNickName;
			info.label_target.color = GetNameColor(target);

			info.MovePosition(inputOriginPosition, 0);
			info.MovePosition(originPosition, posTweenTime, true);
			info.AlphaChange(1, 0);
			info.AlphaChange(0, alphaTweenTime, alphaTweenDelay);

			for (int i = 1; i < killInfos.Length; i++)
			{
				// Steps back through the ring: with infoIndex 1 and 5 rows, ages 1 to 4 map to
				// slots 0, 4, 3 and 2.
				int idx = infoIndex - i;
				if (idx < 0)
					idx += killInfos.Length;

				info = killInfos[idx];
				// Rows never shown have no alpha tween and stay where they are.
				if (info.tweenAlpha != null && info.tweenAlpha.value >= 0)
				{
					switch (PivotType)
					{
						case eLogPivot.UpToDown:
							info.MovePosition(originPosition + Vector3.down * (killInfoHeight * i), posTweenTime);
							break;
						case eLogPivot.DownToUp:
						default:
							info.MovePosition(originPosition + Vector3.up * (killInfoHeight * i), posTweenTime);
							break;
					}
				}
			}

			infoIndex++;
			if (infoIndex >= killInfos.Length)
				infoIndex = 0;
		}
	}

	public void AddDamageInfo(XRootEntity shooter, XRootEntity target, short damage, float distance)
	{
		lock (AddLocker)
		{
			ResetBgTween();

			XUIIngameKillInfo info = killInfos[infoIndex];

			info.label_shooter.text = shooter.dispNickName;
			info.label_shooter.color = GetNameColor(shooter);
			// The target label carries the damage text below, not a name.
			info.label_target.color = GetNameColor(target);

			info.MovePosition(inputOriginPosition, 0);
			info.MovePosition(originPosition, posTweenTime, true);
			info.AlphaChange(1, 0);
			info.AlphaChange(0, alphaTweenTime, alphaTweenDelay);
			// Damage is scaled by 0.1: 125 at 12.3 m shows "Damage 12.5 / 12.30m", or just 12.5
			// when the distance isn't positive.
			if (distance <= 0)
				info.label_target.text = (damage * 0.1).ToString();
			else
				info.label_target.text = String.Format("Damage {0} / {1:0.00}m", damage * 0.1, distance);

			for (int i = 1; i < killInfos.Length; i++)
			{
				int idx = infoIndex - i;
				if (idx < 0)
					idx += killInfos.Length;

				info = killInfos[idx];
				if (info.tweenAlpha != null && info.tweenAlpha.value >= 0)
				{
					switch (PivotType)
					{
						case eLogPivot.UpToDown:
							info.MovePosition(originPosition + Vector3.down * (killInfoHeight * i), posTweenTime);
							break;
						case eLogPivot.DownToUp:
						default:
							info.MovePosition(originPosition + Vector3.up * (killInfoHeight * i), posTweenTime);
							break;
					}
				}
			}

			infoIndex++;
			if (infoIndex >= killInfos.Length)
				infoIndex = 0;
		}
	}

	private Color GetNameColor(XRootEntity entity)
	{
		// The viewed entity gets myNameColor, any other XEntity is coloured by IsEnemy, and any
		// other entity type is shown as an enemy.
		if (XEntityController.ViewEntity != null && entity.index == XEntityController.ViewEntity.index)
			return myNameColor;

		if(entity is XEntity)
        {
			return entity.IsEnemy ? enemyNameColor : allyNameColor;
		}
		else
        {
			return enemyNameColor;
        }
		
	}

	/// <summary>
	/// The background fades with the rows' delay and duration; restarting it on each entry keeps it
	/// shown while entries keep arriving.
	/// </summary>
	private void ResetBgTween()
	{
		if (sprite_BG == null)
			return;

		if (bgTweenAlpha == null)
		{
			bgTweenAlpha = sprite_BG.cachedGameObject.AddComponent<TweenAlpha>();
			bgTweenAlpha.from = 1;
			bgTweenAlpha.to = 0;
			bgTweenAlpha.delay = alphaTweenDelay;
			bgTweenAlpha.duration = alphaTweenTime;
		}
		bgTweenAlpha.ResetToBeginning();
		bgTweenAlpha.PlayForward();
	}
}
