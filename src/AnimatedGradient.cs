using UnityEngine;

/// <summary>
/// Attach this script to a label or sprite to animate their gradient.
/// </summary>

[ExecuteInEditMode, RequireComponent(typeof(UIWidget))]
public class AnimatedGradient : MonoBehaviour
{
	UILabel mLabel;
    UISprite mSprite;

    public Color gradientTop = Color.white;
	public Color gradientBottom = Color.white;

    /// <summary>
    /// Caches whichever widget is present and applies the colours at once, before the first
    /// LateUpdate.
    /// </summary>
    void OnEnable ()
	{
		mLabel = GetComponent<UILabel>();
        mSprite = GetComponent<UISprite>();
        LateUpdate();
	}

	/// <summary>
	/// Copies every frame so animated or inspector-edited colours reach the widget. A label and a
	/// sprite on the same object are both updated.
	/// </summary>
	void LateUpdate ()
	{
		if ( mLabel != null )
		{
			mLabel.gradientTop = gradientTop;
			mLabel.gradientBottom = gradientBottom;
		}

        if (mSprite != null)
        {
            mSprite.gradientTop = gradientTop;
            mSprite.gradientBottom = gradientBottom;
        }
    }
}
