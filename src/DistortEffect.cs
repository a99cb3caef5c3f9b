/*
 * Adds a distortion post-effect to a camera. Enabling the component switches on its helper depth
 * and distort cameras. Each frame the distort camera renders objects on the "effect" layer. The
 * camera image is then blitted through a shader material that reads that render texture. A
 * coroutine rebinds the texture every five seconds, so a replaced target texture is picked up
 * within that time.
 */
using System.Collections;
using UnityEngine;

[ExecuteInEditMode]
public class DistortEffect : MonoBehaviour
{
    public enum Quality
    {
        High,
        Medium,
        Low,
        Off
    }

    private const string k_ShaderNameOnPassEffect = "Distort Fx/Image Effect";
    private Camera _camera;
    private LayerMask _distortLayers = -1;
    private Material _distortMaterial;
    private Material _blurMaterial;

    [SerializeField]
    private DistortCamera _distortCamera;

    [SerializeField]
    private XRenderDepth _depthCamera;

    private Quality _distortQuality;

    private Shader shader;

    private void Awake()
    {
        _camera = GetComponent<Camera>();
        shader = Shader.Find(DistortEffect.k_ShaderNameOnPassEffect);        
        if (shader != null)
        {            
            _distortMaterial = new Material(shader);
        }

        // Limits the distortion pass to the single layer named "effect"; every other layer is left
        // out of the mask.
        _distortLayers = (LayerMask)(1 << LayerMask.NameToLayer("effect"));
    }

    private void OnEnable()
    {
        // Without the shader no material is created, so the component disables itself before it
        // starts the helper cameras or the coroutine.
        if (shader == null || !shader.isSupported)
        {
            this.enabled = false;
            return;
        }

        if (_camera != null && _depthCamera != null)
        {
            _depthCamera.gameObject.SetActive(true);
        }

        if (_distortCamera != null)
        {
            _distortCamera.gameObject.SetActive(true);
            _distortCamera.enabled = true;
        }

        StartCoroutine("UpdateRender");
    }

    private void OnDisable()
    {
        if (_camera != null && _depthCamera != null)
        {
            _depthCamera.gameObject.SetActive(false);
        }

        if (_distortCamera != null)
        {
            _distortCamera.gameObject.SetActive(false);
            _distortCamera.enabled = false;
        }

        StopCoroutine("UpdateRender");
    }

    private IEnumerator UpdateRender()
    {
        // Both waits poll once per frame, so the texture is bound only after the camera and the
        // distort camera are both assigned.
        while (_camera == null)
        {
            yield return null;
        }

        while (_distortCamera == null)
        {
            yield return null;
        }

        while (true)
        {
            _distortMaterial.SetTexture("_DistortTex", _distortCamera.targetCamera.targetTexture);
            yield return new WaitForSeconds(5f);
        }
    }    

    // Render Depth
    private void LateUpdate()
    {
        _depthCamera._mainCamera = _camera;

        // The depth camera is given the main camera before the distort pass renders, always with
        // the layer mask and Low quality.
        _distortCamera.Render(_camera, _distortLayers, Quality.Low);
    }

    private void OnRenderImage(RenderTexture source, RenderTexture destination)
    {
        Graphics.Blit(source, destination, _distortMaterial);
    }
}
