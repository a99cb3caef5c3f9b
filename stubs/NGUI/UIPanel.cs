// Stand-in for NGUI's panels and scrolling (UIPanel, UIDrawCall, UIRoot, UIViewport, UIScrollView,
// SpringPanel), a Unity asset that can't be had here. Panels keep their settings; nothing is drawn.
using UnityEngine;

public class UIDrawCall : MonoBehaviour
{
	public enum Clipping { None, TextureMask, SoftClip, ConstrainButDontClip }

	/// <summary>Frees draw calls no panel uses; there are none to free here.</summary>
	public static void ReleaseInactive() { }
}

public class UIPanel : UIRect
{
	[SerializeField] float mAlpha = 1f;

	public int depth = 0;
	public bool useSortingOrder = false;
	public int sortingOrder = 0;
	public UIDrawCall.Clipping clipping = UIDrawCall.Clipping.None;
	/// <summary>Width and height of the clip region.</summary>
	public Vector2 clipSize = new Vector2(300f, 200f);
	public Vector2 clipOffset;

	public override float alpha
	{
		get { return mAlpha; }
		set { mAlpha = value < 0f ? 0f : (value > 1f ? 1f : value); }
	}

	/// <summary>Size of the area the panel shows.</summary>
	public Vector2 GetViewSize() { return clipSize; }
}

public class UIRoot : MonoBehaviour
{
}

/// <summary>Fits a camera's view to the screen area between two corner transforms; the settings are
/// kept, nothing is drawn here.</summary>
public class UIViewport : MonoBehaviour
{
	public Camera sourceCamera;
	public Transform topLeft;
	public Transform bottomRight;
}

public class UIScrollView : MonoBehaviour
{
	public enum Movement { Horizontal, Vertical, Unrestricted, Custom }

	public Movement movement = Movement.Horizontal;
	public Vector2 customMovement = new Vector2(1f, 0f);

	Vector2 mDragAmount;
	bool mDragging;

	public bool canMoveHorizontally { get { return movement == Movement.Horizontal || movement == Movement.Unrestricted || (movement == Movement.Custom && customMovement.x != 0f); } }
	public bool canMoveVertically { get { return movement == Movement.Vertical || movement == Movement.Unrestricted || (movement == Movement.Custom && customMovement.y != 0f); } }

	public bool isDragging { get { return mDragging; } }

	/// <summary>Where the content is scrolled to: 0 is the start, 1 the end of each axis.</summary>
	public Vector2 dragAmount { get { return mDragAmount; } }

	public void SetDragAmount(float x, float y, bool updateScrollbars)
	{
		mDragAmount = new Vector2(x < 0f ? 0f : (x > 1f ? 1f : x), y < 0f ? 0f : (y > 1f ? 1f : y));
	}

	/// <summary>Scrolls back to the start.</summary>
	public void ResetPosition() { SetDragAmount(0f, 0f, false); }
}

/// <summary>Moves a panel's transform to a target position, easing in over a few frames, and keeps
/// the panel's clip offset on the same content.</summary>
public class SpringPanel : MonoBehaviour
{
	public Vector3 target = Vector3.zero;
	public float strength = 10f;

	public delegate void OnFinished();
	public OnFinished onFinished;

	void Update()
	{
		Vector3 before = transform.localPosition;
		float step = 1f - (float)System.Math.Exp(-strength * Time.deltaTime);
		Vector3 after = before + (target - before) * step;
		if ((target - after).sqrMagnitude < 0.0001f) after = target;
		transform.localPosition = after;

		UIPanel panel = GetComponent<UIPanel>();
		if (panel != null)
		{
			Vector3 moved = after - before;
			panel.clipOffset = new Vector2(panel.clipOffset.x - moved.x, panel.clipOffset.y - moved.y);
		}

		if (after == target)
		{
			enabled = false;
			if (onFinished != null) onFinished();
		}
	}

	public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
	{
		SpringPanel sp = go.GetComponent<SpringPanel>();
		if (sp == null) sp = go.AddComponent<SpringPanel>();
		sp.target = pos;
		sp.strength = strength;
		sp.onFinished = null;
		sp.enabled = true;
		return sp;
	}
}
