/*
 * One kill-feed row whose position, scale and alpha are animated by tweens it adds to itself on
 * first use. The manager snaps it with a zero duration and then tweens it. A zero or negative
 * duration sets the value at once and pins the tween's from and to there, so a replay can't move
 * it.
 */
using UnityEngine;

/// <summary>
/// 인게임 킬메시지에 사용하는 객체 프리팹의 스크립트입니다.
/// </summary>
public class XUIIngameKillInfo : XUIBase
{
	public UILabel label_shooter;
	public UILabel label_target;
	public TweenScale tweenScale;

	[HideInInspector]
	public TweenAlpha tweenAlpha;

	private TweenPosition tweenPosition;
	private UIWidget alphaParent;
	private Transform cachedTransform;

	private void Awake()
	{
		cachedTransform = transform;

		// A UIWidget holds the alpha for the whole row, and rows start invisible.
		alphaParent = GetComponent<UIWidget>();
		if (alphaParent == null)
			alphaParent = gameObject.AddComponent<UIWidget>();
		
		alphaParent.alpha = 0;
	}

	public void MovePosition(Vector3 pos, float duration, bool useTweenScale = false)
	{
		if (tweenPosition == null)
		{
			tweenPosition = gameObject.AddComponent<TweenPosition>();
			tweenPosition.method = UITweener.Method.EaseInOut;
		}

		if (duration <= 0)
		{
			cachedTransform.localPosition = pos;
			tweenPosition.SetStartToCurrentValue();
			tweenPosition.SetEndToCurrentValue();
			return;
		}

		if (useTweenScale)
		{
			tweenScale.ResetToBeginning();
			tweenScale.PlayForward();
		}

		// Tweens from wherever the row is now, so a move can start mid-tween.
		tweenPosition.SetStartToCurrentValue();
		tweenPosition.to = pos;
		tweenPosition.duration = duration;
		tweenPosition.ResetToBeginning();
		tweenPosition.PlayForward();
	}

	public void AlphaChange(float to, float duration, float delay = 0)
	{
		if (tweenAlpha == null)
		{
			tweenAlpha = gameObject.AddComponent<TweenAlpha>();
			tweenAlpha.method = UITweener.Method.Linear;
		}

		if (duration <= 0)
		{
			alphaParent.alpha = to;
			tweenAlpha.SetStartToCurrentValue();
			tweenAlpha.SetEndToCurrentValue();
			return;
		}

		// The fade starts from the current alpha and waits delay seconds.
		tweenAlpha.from = alphaParent.alpha;
		tweenAlpha.to = to;
		tweenAlpha.duration = duration;
		tweenAlpha.delay = delay;
		tweenAlpha.ResetToBeginning();
		tweenAlpha.PlayForward();
	}
}
