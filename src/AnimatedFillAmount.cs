using UnityEngine;
/// <summary>
/// Allows us to animate the fill amount of a texture in a UISprite.
/// </summary>

[ExecuteInEditMode]
public class AnimatedFillAmount : MonoBehaviour
{
    UIBasicSprite mWidget;
    [Range(0f, 1f)] public float fillAmount = 1f;

	void Awake() { mWidget = GetComponent<UIBasicSprite>(); }

	void Update()
	{
		// Copied every frame, also in edit mode, so animations reach the sprite.
		mWidget.fillAmount = fillAmount;
	}
}
