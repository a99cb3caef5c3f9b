// Stand-in for NGUI's tweens (UITweener, TweenAlpha, TweenColor, TweenPosition, TweenScale,
// TweenWidth, TweenHeight), a Unity asset that can't be had here. A tween moves its value from
// `from` to `to` over `duration` seconds of frame time (after `delay`), sets it on its target each
// frame, and when a one-way run ends it stops and runs onFinished with UITweener.current set.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public static UITweener current;

	public enum Method { Linear, EaseIn, EaseOut, EaseInOut, BounceIn, BounceOut }
	public enum Style { Once, Loop, PingPong }

	public Method method = Method.Linear;
	public Style style = Style.Once;
	public float delay = 0f;
	public float duration = 1f;
	public List<EventDelegate> onFinished = new List<EventDelegate>();

	float mFactor = 0f;
	int mSign = 1;
	bool mStarted = false;
	float mDelayLeft = 0f;

	void Update()
	{
		float delta = Time.deltaTime;
		if (!mStarted)
		{
			mStarted = true;
			mDelayLeft = delay;
		}
		if (mDelayLeft > 0f)
		{
			mDelayLeft -= delta;
			if (mDelayLeft > 0f) return;
			delta = -mDelayLeft;
			mDelayLeft = 0f;
		}

		mFactor += (duration > 0f ? delta / duration : 1f) * mSign;

		if (style == Style.Loop)
		{
			if (mFactor > 1f) mFactor -= (float)System.Math.Floor(mFactor);
			else if (mFactor < 0f) mFactor += (float)System.Math.Ceiling(-mFactor);
		}
		else if (style == Style.PingPong)
		{
			if (mFactor > 1f) { mFactor = 1f - (mFactor - 1f); mSign = -1; }
			else if (mFactor < 0f) { mFactor = -mFactor; mSign = 1; }
			mFactor = Clamp01(mFactor);
		}
		else if (mFactor > 1f || mFactor < 0f)
		{
			mFactor = Clamp01(mFactor);
			Sample(mFactor, true);
			enabled = false;
			UITweener before = current;
			current = this;
			try { EventDelegate.Execute(onFinished); }
			finally { current = before; }
			return;
		}
		Sample(mFactor, false);
	}

	/// <summary>Sets the value for the given factor, shaped by the method.</summary>
	public void Sample(float factor, bool isFinished)
	{
		float val = Clamp01(factor);
		switch (method)
		{
			case Method.EaseIn: val = 1f - (float)System.Math.Sin(0.5 * System.Math.PI * (1f - val)); break;
			case Method.EaseOut: val = (float)System.Math.Sin(0.5 * System.Math.PI * val); break;
			case Method.EaseInOut: val = val - (float)(System.Math.Sin(2.0 * System.Math.PI * val) / (2.0 * System.Math.PI)); break;
			case Method.BounceIn: val = Bounce(val); break;
			case Method.BounceOut: val = 1f - Bounce(1f - val); break;
		}
		OnUpdate(val, isFinished);
	}

	static float Bounce(float val)
	{
		if (val < 0.363636f) return 7.5625f * val * val;
		if (val < 0.727272f) { val -= 0.545454f; return 7.5625f * val * val + 0.75f; }
		if (val < 0.90909f) { val -= 0.818181f; return 7.5625f * val * val + 0.9375f; }
		val -= 0.9545454f;
		return 7.5625f * val * val + 0.984375f;
	}

	static float Clamp01(float v) { return v < 0f ? 0f : (v > 1f ? 1f : v); }

	public void PlayForward() { Play(true); }
	public void PlayReverse() { Play(false); }

	/// <summary>Runs the tween towards `to` (forward) or `from` (reverse) from where it is.</summary>
	public void Play(bool forward)
	{
		mSign = forward ? 1 : -1;
		enabled = true;
	}

	/// <summary>Puts the tween back at its start for the current direction and sets that value.</summary>
	public void ResetToBeginning()
	{
		mStarted = false;
		mFactor = mSign < 0 ? 1f : 0f;
		Sample(mFactor, false);
	}

	protected abstract void OnUpdate(float factor, bool isFinished);

	public virtual void SetStartToCurrentValue() { }
	public virtual void SetEndToCurrentValue() { }
}

public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	float mAlpha = 1f;

	/// <summary>The alpha of the widget or panel on this object.</summary>
	public float value
	{
		get { UIRect rect = GetComponent<UIRect>(); return rect != null ? rect.alpha : mAlpha; }
		set { mAlpha = value; UIRect rect = GetComponent<UIRect>(); if (rect != null) rect.alpha = value; }
	}

	protected override void OnUpdate(float factor, bool isFinished) { value = from + (to - from) * factor; }
	public override void SetStartToCurrentValue() { from = value; }
	public override void SetEndToCurrentValue() { to = value; }
}

public class TweenColor : UITweener
{
	public Color from = Color.white;
	public Color to = Color.white;

	Color mColor = Color.white;

	/// <summary>The colour of the widget on this object.</summary>
	public Color value
	{
		get { UIWidget widget = GetComponent<UIWidget>(); return widget != null ? widget.color : mColor; }
		set { mColor = value; UIWidget widget = GetComponent<UIWidget>(); if (widget != null) widget.color = value; }
	}

	protected override void OnUpdate(float factor, bool isFinished)
	{
		value = new Color(from.r + (to.r - from.r) * factor, from.g + (to.g - from.g) * factor,
			from.b + (to.b - from.b) * factor, from.a + (to.a - from.a) * factor);
	}
	public override void SetStartToCurrentValue() { from = value; }
	public override void SetEndToCurrentValue() { to = value; }
}

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	/// <summary>The object's local position.</summary>
	public Vector3 value { get { return transform.localPosition; } set { transform.localPosition = value; } }

	protected override void OnUpdate(float factor, bool isFinished) { value = from * (1f - factor) + to * factor; }
	public override void SetStartToCurrentValue() { from = value; }
	public override void SetEndToCurrentValue() { to = value; }
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;

	/// <summary>The object's local scale.</summary>
	public Vector3 value { get { return transform.localScale; } set { transform.localScale = value; } }

	protected override void OnUpdate(float factor, bool isFinished) { value = from * (1f - factor) + to * factor; }
	public override void SetStartToCurrentValue() { from = value; }
	public override void SetEndToCurrentValue() { to = value; }
}

public class TweenWidth : UITweener
{
	public int from = 100;
	public int to = 100;

	/// <summary>The width of the widget on this object.</summary>
	public int value { get { return GetComponent<UIWidget>().width; } set { GetComponent<UIWidget>().width = value; } }

	protected override void OnUpdate(float factor, bool isFinished) { value = (int)System.Math.Round(from * (1f - factor) + to * factor); }
	public override void SetStartToCurrentValue() { from = value; }
	public override void SetEndToCurrentValue() { to = value; }
}

public class TweenHeight : UITweener
{
	public int from = 100;
	public int to = 100;

	/// <summary>The height of the widget on this object.</summary>
	public int value { get { return GetComponent<UIWidget>().height; } set { GetComponent<UIWidget>().height = value; } }

	protected override void OnUpdate(float factor, bool isFinished) { value = (int)System.Math.Round(from * (1f - factor) + to * factor); }
	public override void SetStartToCurrentValue() { from = value; }
	public override void SetEndToCurrentValue() { to = value; }
}
