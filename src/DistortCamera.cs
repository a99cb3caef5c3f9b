using UnityEngine;

/// <summary>
/// Renders the distorting effects (the layers DistortEffect passes) from the main camera's view
/// into a texture that DistortEffect's material reads; the texture shrinks as quality drops.
/// </summary>
public class DistortCamera : MonoBehaviour
{
    public Camera targetCamera;

    void Awake()
    {
        if (targetCamera == null)
            targetCamera = this.gameObject.GetComponent<Camera>();
    }

    private void CreateTexture(int div)
    {
        RenderTexture renderTexture = targetCamera.targetTexture;
        // A texture of another size (resolution or quality changed) is released and made again.
        if (renderTexture != null && (renderTexture.width != Screen.width / div || renderTexture.height != Screen.height / div))
        {
            renderTexture.Release();
            targetCamera.targetTexture = null;
        }

        if (targetCamera.targetTexture == null)
        {
            targetCamera.targetTexture = new RenderTexture(Screen.width / div, Screen.height / div, 16, RenderTextureFormat.ARGB32);
            targetCamera.targetTexture.name = "Distort Texture";
        }
    }

    public void Render(Camera mainCamera, LayerMask layers, DistortEffect.Quality quality)
    {
        if (quality == DistortEffect.Quality.Off)
            return;

        CreateTexture(quality == DistortEffect.Quality.High ? 1 : (quality == DistortEffect.Quality.Medium ? 2 : 4));

        transform.position = mainCamera.transform.position;
        transform.rotation = mainCamera.transform.rotation;
        targetCamera.fieldOfView = mainCamera.fieldOfView;
        targetCamera.nearClipPlane = mainCamera.nearClipPlane;
        targetCamera.farClipPlane = mainCamera.farClipPlane;
        targetCamera.cullingMask = layers;
        targetCamera.clearFlags = CameraClearFlags.SolidColor;
        targetCamera.backgroundColor = Color.clear;
        // Drawn only by this call, not by Unity's own camera pass.
        targetCamera.enabled = false;
        targetCamera.Render();
    }
}
