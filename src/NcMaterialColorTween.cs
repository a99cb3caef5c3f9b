using UnityEngine;

public class NcMaterialColorTween : MonoBehaviour
{
	public Renderer TargetRenderer;
	public Color StartColor;
	public Color EndColor;
	public float Duration;
	public string PropertyName;

	float elaspedTime;

	Material targetMaterial;

	/// <summary>
	/// Awake turns the object off; enabling it again resets the timer and takes the renderer's material.
	/// </summary>
	void Awake()
	{
		gameObject.SetActive(false);
	}

	void OnEnable()
	{
		elaspedTime = 0f;
		if (TargetRenderer != null)
			targetMaterial = TargetRenderer.material;
	}

	void Update()
	{
		if (targetMaterial == null)
			return;

		// Once Duration is reached the timer resets and the colour stays at the last value set.
		if (Duration <= elaspedTime)
		{
			elaspedTime = 0f;
			return;
		}
		
		elaspedTime += Time.deltaTime;

		targetMaterial.SetColor(PropertyName, Color.Lerp(StartColor, EndColor, elaspedTime / Duration));

	}
}
