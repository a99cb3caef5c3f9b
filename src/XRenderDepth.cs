/*
 * Drives a camera on the same object that draws only the map_middle and map_long layers through a
 * replacement shader into a quarter-resolution render texture, copying the main camera's field of
 * view and near plane. LateUpdate renders it by hand every frame once _mainCamera is assigned. The
 * camera is disabled each time before Render, so it draws only on those explicit calls.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

public class XRenderDepth : MonoBehaviour
{
    private Camera _camera;
    public Camera _mainCamera;
    public Shader shader;
    public float far = 50;
    private float delay;
    int layer;

    void Awake()
    {
        shader = Shader.Find("Render Depth");
        _camera = this.gameObject.GetComponent<Camera>();

        // Combined mask of both layers, applied as the culling mask on every Render.
        layer = 1 << LayerMask.NameToLayer("map_middle") | 1 << LayerMask.NameToLayer("map_long");
    }

    void OnEnable()
    {
        _camera = this.gameObject.GetComponent<Camera>();
        _camera.depthTextureMode = DepthTextureMode.Depth;
        // Replacement matches on the RenderType tag, so objects whose tag has no matching
        // subshader in the replacement shader are not drawn.
        _camera.SetReplacementShader(shader, "RenderType");
    }

    void OnDisable()
    {
        _camera = this.gameObject.GetComponent<Camera>();
        _camera.depthTextureMode = DepthTextureMode.None;
    }

    private void CreateTexture()
    {
        // div 4: at 1920x1080 the target is 480x270 with a 16-bit depth buffer.
        int div = 4;

        if (_camera.targetTexture == null)
        {
            _camera.targetTexture = new RenderTexture(Screen.width / div, Screen.height / div, 16, RenderTextureFormat.ARGB32);
            _camera.targetTexture.name = "Depth Texture";
        }

        RenderTexture renderTexture = _camera.targetTexture;
        // After a screen size change the texture is released and unassigned; that call renders
        // with no target texture, and the next call creates one at the new size.
        if (renderTexture.width != Screen.width / div || renderTexture.height != Screen.height / div)
        {
            renderTexture.Release();
            _camera.targetTexture = null;
        }
    }

    /// <summary>
    /// Waits until a main camera is assigned, then renders once per second.
    /// </summary>
    IEnumerator UpdateRender()
    {
        while (_mainCamera == null)
        {
            yield return null;
        }

        while (true)
        {
            Render(_mainCamera);
            yield return new WaitForSeconds(1.0f);
        }
    }

    void LateUpdate()
    {
        if (_mainCamera == null)
        {
            return;
        }

        Render(_mainCamera);
    }

    public void Render(Camera mainCamera)
    {
        CreateTexture();

        _camera.fieldOfView = mainCamera.fieldOfView;
        _camera.cullingMask = layer;
        _camera.clearFlags = CameraClearFlags.SolidColor;
        _camera.nearClipPlane = mainCamera.nearClipPlane;
        // The far plane is taken from the far field.
        _camera.farClipPlane = far;
        _camera.depth = -1;
        // Disabled so Unity does not also render it automatically; the explicit Render below still
        // draws it once.
        _camera.enabled = false;
        _camera.Render();
    }
}
