// Stand-in for NGUI's widgets (UIRect, UIWidget, UIBasicSprite, UISprite, UITexture, UILabel), a
// Unity asset that can't be had here. Widgets keep what is set on them so a screen can be read;
// nothing is drawn.
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
	public GameObject cachedGameObject { get { return gameObject; } }
	public Transform cachedTransform { get { return transform; } }

	public abstract float alpha { get; set; }
}

public class UIWidget : UIRect
{
	[SerializeField] protected Color mColor = Color.white;
	[SerializeField] protected int mWidth = 100;
	[SerializeField] protected int mHeight = 100;
	[SerializeField] protected int mDepth = 0;

	/// <summary>The transform the widget is anchored to (kept, not followed).</summary>
	public Transform anchorTarget;

	public Color color { get { return mColor; } set { mColor = value; } }

	public override float alpha
	{
		get { return mColor.a; }
		set { Color c = mColor; c.a = value; mColor = c; }
	}

	public int width { get { return mWidth; } set { mWidth = value; } }
	public int height { get { return mHeight; } set { mHeight = value; } }
	public int depth { get { return mDepth; } set { mDepth = value; } }

	/// <summary>Corners in local space of a widget centred on its transform: bottom-left, top-left,
	/// top-right, bottom-right.</summary>
	public Vector3[] localCorners
	{
		get
		{
			float x = mWidth * 0.5f, y = mHeight * 0.5f;
			return new Vector3[] { new Vector3(-x, -y, 0f), new Vector3(-x, y, 0f), new Vector3(x, y, 0f), new Vector3(x, -y, 0f) };
		}
	}

	public void SetAnchor(Transform t) { anchorTarget = t; }
}

public class UIBasicSprite : UIWidget
{
	[SerializeField] protected float mFillAmount = 1f;

	public float fillAmount
	{
		get { return mFillAmount; }
		set { mFillAmount = value < 0f ? 0f : (value > 1f ? 1f : value); }
	}

	public Color gradientTop = Color.white;
	public Color gradientBottom = Color.white;
}

public class UISprite : UIBasicSprite
{
	[SerializeField] string mSpriteName;

	public string spriteName { get { return mSpriteName; } set { mSpriteName = value; } }
}

public class UITexture : UIBasicSprite
{
	[SerializeField] Texture mTexture;

	public Texture mainTexture { get { return mTexture; } set { mTexture = value; } }
}

public class UI2DSprite : UIBasicSprite
{
}

public class UILabel : UIWidget
{
	[SerializeField] string mText = "";

	/// <summary>The label's text; null is kept as an empty text.</summary>
	public string text { get { return mText; } set { mText = value ?? ""; } }

	public Color gradientTop = Color.white;
	public Color gradientBottom = Color.white;
}
