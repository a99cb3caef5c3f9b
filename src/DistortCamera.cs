// Stand-in for the DistortCamera component of the distortion image effect that DistortEffect drives:
// plain. On each Render its camera takes the main camera's view, draws only the distorting layers
// into a texture sized by the quality, and stays disabled so only these calls draw it.
using UnityEngine;

public class DistortCamera : MonoBehaviour
{
	public Camera targetCamera;

	void Awake()
	{
		if (targetCamera == null)
			targetCamera = GetComponent<Camera>();
	}

	public void Render(Camera mainCamera, LayerMask layers, DistortEffect.Quality quality)
	{
		if (targetCamera == null || mainCamera == null || quality == DistortEffect.Quality.Off)
			return;

		// High draws at full size, Medium at half, Low at a quarter.
		int div = quality == DistortEffect.Quality.High ? 1 : (quality == DistortEffect.Quality.Medium ? 2 : 4);
		RenderTexture texture = targetCamera.targetTexture;
		if (texture == null || texture.width != Screen.width / div || texture.height != Screen.height / div)
		{
			if (texture != null)
				texture.Release();
			targetCamera.targetTexture = new RenderTexture(Screen.width / div, Screen.height / div, 16, RenderTextureFormat.ARGB32);
		}

		targetCamera.transform.position = mainCamera.transform.position;
		targetCamera.transform.rotation = mainCamera.transform.rotation;
		targetCamera.fieldOfView = mainCamera.fieldOfView;
		targetCamera.nearClipPlane = mainCamera.nearClipPlane;
		targetCamera.farClipPlane = mainCamera.farClipPlane;
		targetCamera.cullingMask = layers;
		targetCamera.enabled = false;
		targetCamera.Render();
	}
}
