/*
 * Places a short-lived hit marker near an entity's upperBox, randomly offset in camera space, and
 * restarts its child UITweeners each time it is enabled. The marker hides itself and calls
 * ReleaseMPObject once hideTime has elapsed or when it has no parent entity.
 */
using UnityEngine;
using TypeDefine;
using GameDesignData;

public class HitEffect : MonoBehaviour
{
    private XRootEntity Parent { get; set; }

    protected Transform _transform;
    private float delay;
    public float hideTime = 2f;
    private UITweener[] tween;

    public void SetEntity(XRootEntity entity, HIT_TYPE hitType)
    {
        // The deactivate-then-activate pair makes OnEnable run again and restart the tweens even
        // if the marker was already showing. If the entity or its upperBox is null, the marker
        // stays hidden.
        gameObject.SetActive(false);
        if (entity == null) return;
        if (entity.upperBox == null) return;
        Parent = entity;
        delay = hideTime;
        // Rotating the offset by the camera spreads it ±0.3 across the view, while z of -0.1 to
        // -0.4 pulls it toward the camera.
        transform.position = entity.upperBox.transform.position + (Camera.main != null ? Camera.main.transform.rotation : Quaternion.identity) * (new Vector3(Random.Range(-0.300f, 0.300f), Random.Range(-0.300f, 0.300f), Random.Range(-0.100f, -0.400f)));
        gameObject.SetActive(true);
	}

    public Transform transform
    {
        get
        {
            if (_transform == null)
                _transform = GetComponent<Transform>();
            return _transform;
        }
    }

    void OnEnable()
    {
        // Tweeners are gathered once, so only children active at the first enable are ever
        // replayed.
        if (tween == null)      //cache
            tween = gameObject.GetComponentsInChildren<UITweener>();
        for (int i = 0; i < tween.Length; i++)
        {
            tween[i].ResetToBeginning();
            tween[i].PlayForward();
        }
    }

    void Update()
    {
        // If enabled without SetEntity, Parent is null and the marker hides on its first Update.
        delay -= Time.deltaTime;
        if (Parent == null || delay <= 0)
        {
            HideEffect();
            return;
        }
    }

    void HideEffect()
    {
        Parent = null;
        gameObject.SetActive(false);
        gameObject.ReleaseMPObject();
    }
}
