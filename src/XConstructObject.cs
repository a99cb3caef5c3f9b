/*
 * Places an object at a point aimed along the caster's first-person camera. While the weapon is
 * idle, each frame projects a target point and moves a guide marker there for the local player. On
 * activation it spawns the construct object at an install pose taken from the target info. Update
 * drives the cycle: UpdateGuide runs until startAction is set, then StartAction runs once, and the
 * base class's startEnd flag stops all later frames. The guide instance is held in objGuide and is
 * released through DestroyGuide on reset, on activation, on weapon destruction and in OnDestroy.
 */
using UnityEngine;
using TypeDefine;
[AddComponentMenu("XXX/Action/W_ConstructObject")]
public class XConstructObject : XGearWeapon
{
    public eConstructType constructType;
    [Space(10)]
    public float buildRange;
    public GameObject constructObject;
    public GameObject guideObject;

    /// <summary>
    /// Last computed target point. It stays Vector3.zero until UpdateGuide has run with a local
    /// caster, and StartAction passes it on as TargetPosition.
    /// </summary>
    private Vector3 destPosition = Vector3.zero;
    private GameObject objGuide;

    private void Awake()
    {
        type = eGearWeaponType.ConstructObject;
        // PreLoadObject fetches and immediately releases one instance of each prefab, ahead of the
        // first guide draw or spawn.
        PreLoadObject(constructObject);
        PreLoadObject(guideObject);
    }

    private void Start()
    {
    }

    public override void ResetObject()
    {
        base.ResetObject();
        destPosition = Vector3.zero;
        DestroyGuide();
    }

    private void Update()
    {
        // Base StartAction sets startEnd, so after activation neither the guide nor the activation
        // runs again until ResetObject clears it.
        if (startEnd)
            return;
        UpdateGuide();
        if (startAction)
            StartAction();
    }

    private void OnDestroy()
    {
        DestroyGuide();
    }

    void UpdateGuide()
    {
        // Only a caster that IsMyObject and has a camera transform gets a guide; in every other
        // case destPosition keeps its last value.
        if (startAction || null == m_updateValue || null == m_updateValue.casterEntity || !m_updateValue.casterEntity.IsMyObject || null == m_updateValue.casterEntity.cam_1st_cachedTrans)
            return;
        int layerMask = GameDesignDataExtend.GetLayerMask(eLayer.wall);
        RaycastHit rayHit;
        if (Physics.Raycast(m_updateValue.casterEntity.cam_1st_cachedTrans.position, m_updateValue.casterEntity.cam_1st_cachedTrans.forward, out rayHit, buildRange, layerMask))
        {
            // For GROUND, the wall hit is snapped down by a ray starting 1 unit above it and
            // searching 10 units down; with no floor the caster's height is used, so a hit at (3,
            // 2, 5) above empty space with the caster at y=0 gives (3, 0, 5).
            if (constructType == eConstructType.GROUND)
            {
                if (Physics.Raycast(rayHit.point + Vector3.up, Vector3.down, out rayHit, 10.0f, layerMask))
                    destPosition = rayHit.point;
                else
                    destPosition = new Vector3(rayHit.point.x, m_updateValue.casterEntity.transform.position.y, rayHit.point.z);
            }
            else
                destPosition = rayHit.point;
        }
        else
        {
            // With no hit, the point lies buildRange along GetForward, which has its pitch
            // removed, so it stays at camera height: a camera at (0, 1.7, 0) facing +z with
            // buildRange 5 gives (0, 1.7, 5) before the ground snap.
            Vector3 point = m_updateValue.casterEntity.cam_1st_cachedTrans.position + GetForward() * buildRange;
            if (constructType == eConstructType.GROUND)
            {
                if (Physics.Raycast(point + Vector3.up, Vector3.down, out rayHit, 10.0f, layerMask))
                    destPosition = rayHit.point;
                else
                    destPosition = new Vector3(point.x, m_updateValue.casterEntity.transform.position.y, point.z);
            }
            else
                destPosition = point;
        }

        // Hides the weapon's own active renderers on every aiming frame; base ResetObject turns
        // them back on.
        var renderers = gameObject.GetComponentsInChildren<Renderer>();
        for (int i = 0; i < renderers.Length; ++i)
            renderers[i].enabled = false;
        DrawGuide();
    }

    void DrawGuide()
    {
        if (null == guideObject)
            return;
        // The guide is fetched once and sent the update value and start message; later frames only
        // turn and move it.
        if (null == objGuide)
        {
            objGuide = XActionManager.ActionData.GetMPObject(guideObject);
            objGuide.SendMessage("UpdateValue", m_updateValue, SendMessageOptions.DontRequireReceiver);
            objGuide.SendMessage("NcStart", SendMessageOptions.DontRequireReceiver);
        }
        objGuide.transform.forward = GetForward();
        objGuide.transform.position = destPosition;
    }

    void DestroyGuide()
    {
        if (null != objGuide)
        {
            // Clearing the reference makes the next DrawGuide fetch a fresh instance from the
            // pool.
            objGuide.ReleaseMPObject();
            objGuide = null;
        }
    }

    Vector3 GetForward()
    {
        // Converts the yaw-only rotation from GetRotation into a level heading; without a caster
        // it falls back to world forward.
        if (null != m_updateValue && null != m_updateValue.casterEntity)
            return Quaternion.Euler(GetRotation()) * Vector3.forward;
        return Vector3.forward;
    }


    public Vector3 GetRotation()
    {
        if (null != m_updateValue && null != m_updateValue.casterEntity && null != m_updateValue.casterEntity.cam_1st_cachedTrans)
        {
            // Keeps only the camera's yaw by zeroing pitch and roll. Returns Vector3.zero when
            // there is no caster or camera.
            var euler = m_updateValue.casterEntity.cam_1st_cachedTrans.rotation.eulerAngles;
            euler.x = 0.0f;
            euler.z = 0.0f;
            return euler;
        }
        return Vector3.zero;
    }

    public Vector3 GetPosition()
    {
        return destPosition;
    }

    public override void StartAction()
    {
        if (null == m_updateValue)
            return;
        if (startEnd)
            return;
        base.StartAction();
        gameObject.SetActive(true);
        if (null != constructObject)
        {
            var gob = XActionManager.ActionData.GetMPObject(constructObject);
            if (null != m_updateValue.casterEntity)
            {
                // The install pose comes from targetInfo rather than destPosition, so placement
                // follows whatever SetTargetInfo supplied; destPosition only becomes
                // TargetPosition.
                gob.transform.rotation = Quaternion.Euler(m_updateValue.targetInfo.m_installRot.ToVector3());
                gob.transform.position = m_updateValue.targetInfo.m_installPos.ToVector3();
            }
            else
            {
                gob.transform.position = transform.position;
                gob.transform.rotation = transform.rotation;
            }
            // Without a caster, the origin falls back to this object's own transform.
            m_updateValue.OriPosition = null != m_updateValue.casterEntity ? m_updateValue.casterEntity.transform.position : transform.position;
            m_updateValue.OriRotation = null != m_updateValue.casterEntity ? m_updateValue.casterEntity.transform.rotation : transform.rotation;
            m_updateValue.TargetPosition = destPosition;
            gob.SendMessage("UpdateValue", m_updateValue, SendMessageOptions.DontRequireReceiver);
            gob.SendMessage("NcStart", SendMessageOptions.DontRequireReceiver);
        }
        // The preview marker is no longer needed once the object has been spawned.
        DestroyGuide();
    }

    public override void SetParameter(XRootEntity entity, ITEM_CODE itemCode, GameDesignData.ACTION_Table.Row actionTable, ushort actionId = 0)
    {
        base.SetParameter(entity, itemCode, actionTable, actionId);
        // Computes the guide right away, so it appears on the frame the parameters are set rather
        // than on the next Update.
        UpdateGuide();
    }

    public override void DestroyWeapon()
    {
        // The guide is released before the base class returns this weapon object itself to the
        // pool.
        DestroyGuide();
        base.DestroyWeapon();
    }
}
