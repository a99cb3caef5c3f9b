using UnityEngine;

namespace UnityStandardAssets.ImageEffects;

/// <summary>
/// Camera effect of the screenCapture post effect (NcPostEffect): while enabled, the camera keeps
/// showing the frame it took when the effect began. A buff's screen overlay (XEntity) turns it on
/// for disableTime seconds, counted down in tempTime, after which it turns itself off.
/// </summary>
public class ScreenShot : MonoBehaviour
{
    public float disableTime;
    public float tempTime;
    public GameObject uiObject;

    private RenderTexture captured;

    private void Update()
    {
        tempTime -= Time.deltaTime;
        if (tempTime <= 0f)
            enabled = false;
    }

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
