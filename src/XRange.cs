/*
 * Feeds one animated range decal to shaders through global shader properties. Each enable takes a
 * slot number from a static counter that wraps, and builds that slot's property names from it.
 * LateUpdate then eases the drawn distance toward Radius with Blend and publishes position,
 * distance, color, toggle, alpha scale and texture under those names. Disabling or destroying
 * writes zero to the slot's distance. An optional outline object is scaled to the eased value.
 */
using System.Collections.Generic;
using UnityEngine;

public class XRange : MonoBehaviour
{
    public static bool radiusEffect = true;
    /// <summary>
    /// Shared by all instances: the last slot number handed out, so ranges enabled one after
    /// another get different slots until the counter wraps.
    /// </summary>
    public static int decal;
    [HideInInspector] public int nowDecal;
    public Texture2D rangeTexture;
    public bool rangeToggle = false;
    public GameObject outLineObject;

    private string _str1;
    private string _str2;
    private string _str3;
    private string _str4;
    private string _str5;
    private string _str6;
    private string _str7;

    private int MAX_DECAL = 10;
    public float speedPower = 3.0f;
    public float Radius = 5.0f;

    [HideInInspector] public float val = 0.10f;
    List<Material> mat = new List<Material>();

    public Color color = Color.blue;

    public bool notDual = true;
    public float rangeScale = 1;

    [Range(1, 20)] public int rangeAlphaScale = 6;

    Animator[] anims;

    [HideInInspector] public float yScale = 0.1f;

    void Awake()
    {
    }

    void OnEnable()
    {
        val = 0.0f;

        decal++;

        // With MAX_DECAL 10, increment-then-wrap gives 1, 2, … 8, 0, 1, …, so slot 9 is never
        // handed out.
        if (decal >= MAX_DECAL - 1)
        {
            decal = 0;
        }

        nowDecal = decal;

        // Names are rebuilt on every enable because the slot can differ each time.
        _str1 = string.Format("_DecalPos{0}", nowDecal);
        _str2 = string.Format("_Dist{0}", nowDecal);
        _str3 = string.Format("_DecalColor{0}", nowDecal);
        _str5 = string.Format("_toggle{0}", nowDecal);
        _str6 = string.Format("_alphaScale{0}", nowDecal);
        _str7 = string.Format("_HitTex{0}", nowDecal);


        if (anims != null)
        {
            for (int i = 0; i < anims.Length; i++)
            {
                anims[i].enabled = radiusEffect;
            }
        }
    }

    void OnDisable()
    {
        defaultMaterial();
        val = 0.0f;
    }

    void OnDestroy()
    {
        defaultMaterial();
    }

    public void SetPosition(Vector3 pos)
    {
        // Returns early only when the position is unchanged and mat holds entries; otherwise the
        // move also zeroes the slot's distance through CheckRenderer.
        if (this.transform.position == pos && mat.Count > 0)
        {
            return;
        }

        this.transform.position = pos;

        CheckRenderer();
    }

    void CheckRenderer()
    {
        defaultMaterial();
    }

    void LateUpdate()
    {
        if (XStage.Instance == null)
        {
            return;
        }

        // OnEnable sets val to 0, so the range grows from nothing toward Radius over the following
        // frames.
        val = Blend(val, Radius, speedPower);

        Shader.SetGlobalVector(_str1, this.transform.position);
        Shader.SetGlobalFloat(_str2, val);
        Shader.SetGlobalColor(_str3, color);
        // The toggle is inverted: rangeToggle true sends 0, false sends 1.
        Shader.SetGlobalFloat(_str5, rangeToggle ? 0 : 1);
        Shader.SetGlobalInt(_str6, rangeAlphaScale);
        Shader.SetGlobalTexture(_str7, rangeTexture);
        // _scale has no slot suffix, so all instances write the same global and the last one to
        // update wins.
        Shader.SetGlobalFloat("_scale", rangeScale);


        if (outLineObject != null)
        {
            // Read before the overwrite below, so yScale holds the previous frame's scale.
            yScale = outLineObject.transform.localScale.y;
            // Scale is val * 2, the diameter for a radius of val.
            outLineObject.transform.localScale = new Vector3(val * 2f, val * 2f, val * 2f);
        }
    }

    void defaultMaterial()
    {
        // Only the distance is zeroed; the slot's other globals keep their last values.
        Shader.SetGlobalFloat(_str2, 0);
        mat.Clear();
    }

    bool IsInSphere(Vector3 sphereCenter, float radius, Bounds box)
    {
        // Clamping the center into the box gives the box's closest point; comparing squared
        // distances avoids a square root, and a box exactly touching the sphere counts as outside.
        Vector3 pt = Vector3.Min(Vector3.Max(sphereCenter, box.min), box.max);
        return (pt - sphereCenter).sqrMagnitude < radius * radius;
    }

    void OnDrawGizmos()
    {
    }

    /// <summary>
    /// Eases fCurrent toward fNew by delta * deltaTime * fPow per call, snapping within 0.02 and
    /// never overshooting. E.g. current 0, target 5, fPow 3, deltaTime 0.02: add = 5 * 0.02 * 3 =
    /// 0.3, returning 0.3.
    /// </summary>
    public float Blend(float fCurrent, float fNew, float fPow)
    {
        float delta = fNew - fCurrent;

        if (delta > 0.0f)
        {
            if (delta < 0.02f)
            {
                fCurrent = fNew;
                return fCurrent;
            }

            float add = delta * Time.deltaTime * fPow;
            // If deltaTime * fPow exceeds 1 the step would pass the target, so it is clamped to
            // land exactly on it.
            if (add > delta)
            {
                add = delta;
            }

            fCurrent += add;
            return fCurrent;
        }

        // Here delta is zero or negative; a gap under 0.02, including zero, snaps to the target.
        if (delta > -0.02f)
        {
            fCurrent = fNew;
            return fCurrent;
        }

        float sub = delta * Time.deltaTime * fPow;
        // sub is negative, so the clamp uses less-than to stop at the target from above.
        if (sub < delta)
        {
            sub = delta;
        }

        fCurrent += sub;
        return fCurrent;
    }
}
