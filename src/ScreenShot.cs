using UnityEngine;

/// <summary>
/// Camera effect of the screenCapture post effect (NcPostEffect): while enabled, the camera keeps
/// showing the frame it took when the effect began.
/// </summary>
public class ScreenShot : MonoBehaviour
{
    private RenderTexture captured;

    private void OnDisable()
    {
        if (captured != null)
        {
            captured.Release();
            captured = null;
        }
    }

    private void OnRenderImage(RenderTexture source, RenderTexture destination)
    {
        // The first frame after enabling is stored; every later frame shows the stored one.
        if (captured == null)
        {
            captured = new RenderTexture(source.width, source.height, 0, RenderTextureFormat.ARGB32);
            captured.name = "Screen Shot";
            Graphics.Blit(source, captured);
        }

        Graphics.Blit(captured, destination);
    }
}
