/*
 * Predicts a thrown object's flight for the local caster and launches it along a trajectory
 * supplied in the target info. Until activation, each frame UpdateTrajectory integrates a velocity
 * under gravity step by step and ends the arc at the first wall-layer hit. DrawLine and DrawRange
 * then show the resulting points with pooled markers. StartAction, called once from Update when
 * startAction is set, swaps in the received path, spawns the throw object, passes the path and its
 * duration to each NcTrackingPath in the spawned object, and releases the markers.
 */
using System.Collections.Generic;
using UnityEngine;
using TypeDefine;
using GameDesignData;

[AddComponentMenu("XXX/Action/W_ThrowObject")]
public class XThrowObject : XGearWeapon
{
    public GameObject trajectoryObject;
    public GameObject rangeObject;
    [Space(10)]
    public GameObject throwObject;

    /// <summary>
    /// Throw origin relative to the caster, rotated into world space by the caster's rotation.
    /// </summary>
    public Vector3 throwPosition = Vector3.zero;
    /// <summary>
    /// Degrees of extra aim: x about the camera's right axis, y about its up axis.
    /// </summary>
    public Vector2 throwAngle = Vector2.zero;
    [Range(0.0f, 30.0f)]
    public float timeToFly = 0.0f;
    [Range(0.0f, 50.0f)]
    public float throwForce = 1.0f;
    /// <summary>
    /// Time per simulated step, also used to derive the tracking duration at launch.
    /// </summary>
    public float segmentTimeScale = 0.1f;

    private float segmentTotTime;
    private GameObject lineObj;
    private XLine line;
    private GameObject rangeObj;
    private XRange range;

    private List<Vector3> _segments = new List<Vector3>();
    public List<Vector3> segments
    {
        get
        {
            return _segments;
        }
    }

    private void Awake()
    {
        type = eGearWeaponType.ThrowObject;
        PreLoadObject(trajectoryObject);
        // Besides the markers, the tracking path's range, indicator and destroy prefabs are
        // pre-fetched through one temporary throw-object instance.
        PreLoadObject(rangeObject);
        if(null != throwObject)
        {
            var gob = XActionManager.ActionData.GetMPObject(throwObject);
            NcTrackingPath track = gob.GetComponent<NcTrackingPath>();
            if (null != track)
            {
                PreLoadObject(track.allyRangeObject);
                PreLoadObject(track.enemyRangeObject);
                PreLoadObject(track.indicatorObject);
                PreLoadObject(track.destroyObject);
            }
            gob.ReleaseMPObject();
        }
    }

    void Start()
    {

    }

    public override void ResetObject()
    {
        base.ResetObject();
        _segments = new List<Vector3>();
        segmentTotTime = 0.0f;
        if (timeToFly <= 0.0f)
            timeToFly = 30.0f;
        DestroyLine();
        DestroyRange();
    }

    void Update()
    {
        // Once the action has fired, no more previews or launches happen until ResetObject clears
        // startEnd.
        if (startEnd)
            return;
        UpdateTrajectory();
        if (startAction)
            StartAction();
    }

    void UpdateTrajectory()
    {
        // Remote casters and already triggered weapons get no preview; segments keep their
        // previous contents.
        if (startAction || null == m_updateValue || null == m_updateValue.casterEntity || !m_updateValue.casterEntity.IsMyObject)
            return;
        Vector3 result = GetForward() * throwForce;
        segments.Clear();


        Vector3 start = m_updateValue.casterEntity.transform.position + m_updateValue.casterEntity.transform.rotation * throwPosition;
        Vector3 origin = transform.position;
        Vector3 direction = start - origin;
        RaycastHit rayHit;
        int wallLayer = GameDesignDataExtend.GetLayerMask(eLayer.wall);
        // A wall between this weapon and the start point pulls the start back to 0.2 in front of
        // the wall.
        if (Physics.Raycast(origin, direction.normalized, out rayHit, direction.magnitude + 0.1f, wallLayer))
            start = origin + direction.normalized * (rayHit.distance - 0.2f);
        segments.Add(start);

        segmentTotTime = 0.0f;
        while (true)
        {
            float delta = segmentTimeScale;
            // The step distance uses the speed before gravity is added; the ray then follows the
            // updated velocity from 0.1 behind the last point.
            float range = result.magnitude * segmentTimeScale;
            result += Physics.gravity * segmentTimeScale;
            direction = result.normalized;

            var node = segments[segments.Count - 1];
            Vector3 forward = result;
            if (Physics.Raycast(node - direction * 0.1f, forward, out rayHit, range + 0.2f, wallLayer))
            {
                // The hit point is kept 0.1 short of the surface, and delta is shortened to the
                // time taken to reach it, with the excess gravity removed.
                float distance = rayHit.distance - 0.1f;
                Vector3 hit = node + direction * distance;
                delta = distance / result.magnitude;
                segmentTotTime += delta;
                result -= Physics.gravity * (segmentTimeScale - delta);
                if (result.sqrMagnitude > 4.0f)
                    result = Vector3.Reflect(result, rayHit.normal);
                segments.Add(hit);
                // Unlike a bouncing arc, this one ends at its first wall hit of any orientation.
                break;
            }
            else
            {
                var point = segments[segments.Count - 1] + result * delta;
                segments.Add(point);
                segmentTotTime += delta;
            }

            // Otherwise the loop stops at timeToFly or at 50 points; with a step of 0.1, 50 points
            // span at most 4.9 s of unobstructed flight.
            if (segmentTotTime >= timeToFly)
                break;
            if (segments.Count >= 50)
                break;
        }
        DrawLine();
    }

    void DrawLine()
    {
        if (null == trajectoryObject)
            return;
        if (null == line)
        {
            // The line marker is pooled once, parented under XGroup, and its nodes are rebuilt
            // from segments on every call.
            lineObj = XActionManager.ActionData.GetMPObject(trajectoryObject);
            lineObj.transform.parent = XGroup.Instance.transform;
            line = lineObj.GetComponentInChildren<XLine>();
        }
        line.ClearNode();
        for (int i = 0; i < segments.Count; ++i)
            line.CreateNode(segments[i]);
        DrawRange();
    }

    void DrawRange()
    {
        if (null == rangeObject)
            return;
        if (null == range)
        {
            rangeObj = XActionManager.ActionData.GetMPObject(rangeObject);
            rangeObj.transform.parent = XGroup.Instance.transform;
            range = rangeObj.GetComponentInChildren<XRange>();
            // The action table's RANGE is scaled by 0.01 when the marker is first fetched, so 300
            // gives a radius of 3.
            range.Radius = m_updateValue.actionTable.RANGE * 0.01f;
        }
        // Placed 0.1 above the arc's end point.
        range.SetPosition(segments[segments.Count - 1] + new Vector3(0.0f, 0.1f, 0.0f));
    }

    void DestroyLine()
    {
        if (null != lineObj)
        {
            // Nulling both references makes the next DrawLine fetch a new marker.
            lineObj.ReleaseMPObject();
            lineObj = null;
            line = null;
        }
    }

    void DestroyRange()
    {
        if (null != rangeObj)
        {
            rangeObj.ReleaseMPObject();
            rangeObj = null;
            range = null;
        }
    }

    Vector3 GetForward()
    {
        // Without a first-person camera the throw direction defaults to world forward.
        if (null != m_updateValue && null != m_updateValue.casterEntity && null != m_updateValue.casterEntity.cam_1st_cachedTrans)
            return Quaternion.AngleAxis(throwAngle.x, m_updateValue.casterEntity.cam_1st_cachedTrans.right) *
                Quaternion.AngleAxis(throwAngle.y, m_updateValue.casterEntity.cam_1st_cachedTrans.up) *
                m_updateValue.casterEntity.cam_1st_cachedTrans.forward;
        return Vector3.forward;
    }

    public override void StartAction()
    {
        // An empty or missing trajectory list leaves startEnd false, so the call repeats on every
        // Update while startAction is set.
        if (null == m_updateValue || null == m_updateValue.targetInfo.m_trajectoryList || m_updateValue.targetInfo.m_trajectoryList.Count <= 0)
            return;
        if (startEnd)
            return;
        base.StartAction();
        gameObject.SetActive(true);

        segments.Clear();
        for (int i = 0; i < m_updateValue.targetInfo.m_trajectoryList.Count; ++i)
        {
            Vector3 v3 = m_updateValue.targetInfo.m_trajectoryList[i].ToVector3();
            segments.Add(v3);
        }
        // Point 0 becomes the caster's current throw origin, and the last point is repeated, so a
        // list of 20 received points yields 21 segments.
        segments[0] = m_updateValue.casterEntity.transform.position + m_updateValue.casterEntity.transform.rotation * throwPosition;
        segments.Add(segments[segments.Count - 1]);

        if (null != throwObject)
        {
            var gob = XActionManager.ActionData.GetMPObject(throwObject);
            if (null != m_updateValue.casterEntity)
            {
                gob.transform.forward = GetForward();
                gob.transform.position = m_updateValue.casterEntity.transform.position + m_updateValue.casterEntity.transform.rotation * throwPosition;
            }
            else
            {
                gob.transform.position = transform.position;
                gob.transform.rotation = transform.rotation;
            }
            m_updateValue.OriPosition = m_updateValue.casterEntity.transform.position;
            m_updateValue.OriRotation = m_updateValue.casterEntity.transform.rotation;
            m_updateValue.TargetPosition = segments[segments.Count - 1];
            gob.SendMessage("UpdateValue", m_updateValue, SendMessageOptions.DontRequireReceiver);
            gob.SendMessage("NcStart", SendMessageOptions.DontRequireReceiver);

            NcTrackingPath[] tracks = gob.GetComponentsInChildren<NcTrackingPath>();
            for (int i = 0; i < tracks.Length; ++i)
                tracks[i].SetValue(segments, segments.Count * segmentTimeScale);
        }

        // isMe is true only for the local viewer's caster in first-person view; renderers show
        // only when that is false and startActionHideWeapon is off.
        bool isMe = m_updateValue.casterEntity.myViewer && XEntityController.Instance.eCameraView == eCamera_View.eCAMERA_1st;
        var renderers = gameObject.GetComponentsInChildren<Renderer>();
        for (int i = 0; i < renderers.Length; ++i)
            renderers[i].enabled = !isMe && !startActionHideWeapon;

        DestroyLine();
        DestroyRange();
    }

    Vector3 Interp(List<Vector3> pts, float t)
    {
        // Each unit of t spans ten sections: t = 0.37 slerps 70% of the way from point 3 to point
        // 4. If t reaches the last section it returns the final point, and with fewer than two
        // points it returns zero.
        int numSections = (int)(t * 10);
        if (pts.Count <= 1)
            return Vector3.zero;
        if (numSections >= pts.Count - 1)
            return pts[pts.Count - 1];
        float currPt = t * 10.0f;
        currPt = currPt - (int)currPt;
        return Vector3.Slerp(pts[numSections], pts[numSections + 1], currPt);
    }

    public override void SetParameter(XRootEntity entity, ITEM_CODE itemCode, GameDesignData.ACTION_Table.Row actionTable, ushort actionId = 0)
    {
        base.SetParameter(entity, itemCode, actionTable, actionId);
        // Builds the preview on the same frame the parameters arrive.
        UpdateTrajectory();
    }

    public override void DestroyWeapon()
    {
        // The line and range markers are released before the weapon's own object.
        DestroyLine();
        DestroyRange();
        base.DestroyWeapon();
    }

    void OnDrawGizmos()
    {
        if (null == segments || segments.Count <= 1)
            return;
        Color c = Color.yellow;
        Gizmos.color = c;
        Gizmos.DrawSphere(segments[0], 0.1f);
        for (int i = 1; i < segments.Count; ++i)
        {
            // Sphere colour shifts from yellow to blue with each point's index, and the connecting
            // lines alternate red and green so adjacent steps can be told apart.
            c = Color.Lerp(Color.yellow, Color.blue, (float)i / (float)segments.Count);
            Gizmos.color = c;
            Gizmos.DrawSphere(segments[i], 0.1f);

            Gizmos.color = i % 2 == 0 ? Color.red : Color.green;
            Gizmos.DrawLine(new Vector3(segments[i - 1].x, segments[i - 1].y, segments[i - 1].z), new Vector3(segments[i].x, segments[i].y, segments[i].z));
        }
    }
}
