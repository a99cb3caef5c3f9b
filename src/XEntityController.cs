/*
 * Runs the local player's side of play: it turns input into movement, look rotation, fire, reload
 * and jump on the controlled entity, and drives the first-person, third-person and death cameras
 * of the viewed entity. Everything goes through the static Instance that Awake sets, and through
 * its two entity slots: Entity, which takes input and reports its position to the server, and
 * ViewEntity, whose cameras and zoom are driven. Each frame Update refreshes the camera view,
 * sends position when the send interval runs out, advances the sniper FOV animation and applies
 * auto-forward movement. Look-sensitivity settings round-trip through PlayerPrefs by way of a
 * one-time snapshot of the starting values.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.SceneManagement;

public class XEntityController : MonoBehaviour
{
    /// <summary>
    /// Singleton reached by every static accessor below. The getters of Entity and ViewEntity
    /// return null when no instance exists, but their setters dereference Instance, so Awake must
    /// have run before either is assigned.
    /// </summary>
    public static XEntityController Instance { get; set; }

    /// <summary>
    /// Action slots of an entity (actionCoolTime, equipAction): the two gear slots, then the slot of
    /// the character's class action.
    /// </summary>
    public enum eACTION_ID
    {
        GEAR_01,
        GEAR_02,
        CLASS_ACTION,
    }

    /// <summary>
    /// The most recent component to wake becomes Instance.
    /// </summary>
    void Awake()
    {
        Instance = this;
    }

    void OnEnable()
    {
    }

    [HideInInspector]
    public XRootEntity entity;
    /// <summary>
    /// The entity that takes movement, rotation, fire and jump input and whose position is sent to
    /// the server.
    /// </summary>
    public static XRootEntity Entity
    {
        get { return Instance == null ? null : Instance.entity; }
        set { Instance.entity = value; }
    }

    [HideInInspector]
    public XRootEntity viewEntity;
    /// <summary>
    /// The entity whose cameras and zoom this controller drives. It can differ from Entity.
    /// </summary>
    public static XRootEntity ViewEntity
    {
        get { return Instance == null ? null : Instance.viewEntity; }
        set
        {
            // Changing the viewed entity clears lastAttacker, so the death camera never turns
            // toward an attacker of the previous target.
            Instance.viewEntity = value;
            Instance.lastAttacker = null;
        }
    }

    /// <summary>
    /// Dirty flag for UpdateCameraView. It starts true so the first frame where ViewEntity has a
    /// property applies the view.
    /// </summary>
    private bool updateCameraView = true;

    private eCamera_View _eCameraView;
    public eCamera_View eCameraView
    {
        // In observer mode the observer's view wins, except when this controller is in death view.
        get
        {
            if (XObserver.ObserverMode && _eCameraView != eCamera_View.eCAMERA_death)
                return XObserver.eCameraView;
            else
                return _eCameraView;
        }
        set
        {
            _eCameraView = value;
            // Setting any view, even the current one, makes the next UpdateCameraView re-apply it.
            updateCameraView = true;
        }
    }

    public Move_Value moveValue;
    /// <summary>
    /// Snapshot of the starting look settings, made once by LoadMoveValues or ResetMoveValues and
    /// used as their fallback and reset source.
    /// </summary>
    public Move_Value originValue { get; private set; }

    public float lerpRotVal = 8f;

    private bool _sniperZoom = false;
    /// <summary>
    /// Entering zoom restarts the zoom clock. Leaving zoom sets a pause before the FOV starts
    /// widening, in proportion to how far the zoom got: with fov_Time 0.33 and zoomOutDelay 0.1,
    /// leaving at nowZoomTime 0.165 gives 0.05 s, and leaving fully zoomed gives the full 0.1 s.
    /// The first-person model is hidden while zoomed. ViewEntity must be set for this setter to
    /// run.
    /// </summary>
    private bool sniperZoom
    {
        get { return _sniperZoom; }
        set
        {
            _sniperZoom = value;
            _zoomMoveSpeed = _sniperZoom ? zoomInMove : 1f;

            if (_sniperZoom)
            {
                nowZoomTime = 0;
            }
            else
            {
                m_remainZoomOutDelay = (nowZoomTime / fov_Time) * zoomOutDelay;
            }

            ViewEntity.property._1stActive(!_sniperZoom);
        }
    }
    /// <summary>
    /// Keeps the scope UI up during the zoom-out pause when the shooter type is Sniper.
    /// </summary>
    public bool sniperZoomUI { get { return _sniperZoom || (XShooter.shooterType == eShooterType.Sniper && 0 < m_remainZoomOutDelay); } }

    private float _zoomMoveSpeed = 1f;
    public float zoomMoveSpeed { get { return _zoomMoveSpeed; } }

    /// <summary>
    /// FOV animation settings. The defaults below are replaced when SetSniperZoom is called.
    /// </summary>
    public float fov_Normal = 48f;
    private float fov_Zoom = 25f;
    private float fov_Time = 0.33f;
    private float zoomInMove = 0.5f;
    /// <summary>
    /// Both default curves fall from 1 at t=0 to 0 at t=1. UpdateSniperZoom maps 1 to fov_Normal
    /// and 0 to fov_Zoom.
    /// </summary>
    private AnimationCurve fov_InCurve = AnimationCurve.Linear(0f, 1f, 1f, 0f);
    private AnimationCurve fov_OutCurve = AnimationCurve.Linear(0f, 1f, 1f, 0f);
    private bool needZoomUpdate;
    /// <summary>
    /// The large negative start is clamped to 0 on the first UpdateSniperZoom pass.
    /// </summary>
    private float nowZoomTime = float.MinValue;
    private float zoomHudReadyDelay;
    private float zoomOutDelay = 0.1f;

    /// <summary>
    /// Countdown to the next position send. It refills to SendMoveTerm, so 0.1 gives about ten
    /// sends per second.
    /// </summary>
    private float m_RemainMoveTerm;
    public float SendMoveTerm = 0.1f;
    public float ShockMinRange = 0.5f;
    public Vector3[] ShockDirection = new Vector3[]
{
        new Vector3(0, 0, 0),
        new Vector3(0, 0, 1),
        new Vector3(1, 0, 0),
        new Vector3(-1, 0, 0),
        new Vector3(0, 0, -1),
        new Vector3(0, 0, 0),
};
    /// <summary>
    /// Turning fix-move off calls MoveInput with zero, which clears the speed ramp and the desired
    /// move at once. While it is on, UpdateFixMove feeds input every frame.
    /// </summary>
    public bool IsFixMove
    {
        get
        {
            return _isFixMove;
        }
        set
        {
            _isFixMove = value;
            if (!_isFixMove)
            {
                MoveInput(Vector2.zero);
            }
        }
    }
    /// <summary>
    /// MoveInput maps x,y to world x,z, so up here means straight forward.
    /// </summary>
    private Vector2 autoKeyInput = Vector2.up;

    /// <summary>
    /// Ramp factor from 0 to 1 that scales key input. See MoveInput.
    /// </summary>
    private float moveSpeedPerc = 0;
    private float m_remainZoomOutDelay;
    public int uav = 0;
    private bool _isFixMove = false;
    /// <summary>
    /// Death camera tuning: starting turn speed, its acceleration per second, the length of the
    /// turn in lerp-time units, the steady follow rate after the turn, and the attacker distance
    /// within which the FOV stops animating.
    /// </summary>
    public float deathCamLerpSpeed = 0.1f;
    public float deathCamLerpAccel = 0.2f;
    public float deathCamLerpTotalTime = 1f;
    public float deathCamLerpCommonSpeed = 5f;
    public float deathCamFovMinDist = 2f;
    private XRootEntity _lastAttacker;
    /// <summary>
    /// The setter refreshes render effects on both the old and the new attacker, so any highlight
    /// moves with the value.
    /// </summary>
    public XRootEntity lastAttacker
    {
        get { return _lastAttacker; }
        set
        {
            XRootEntity oldEntity = _lastAttacker;
            _lastAttacker = value;
            if (oldEntity != null && oldEntity.render != null) oldEntity.render.UpdateEffect();
            if (_lastAttacker != null && _lastAttacker.render != null) _lastAttacker.render.UpdateEffect();
        }
    }
    private float deathCamLerpNowSpeed = 0f;
    private float deathCamLerpTime = 0f;
    public AnimationCurve deathCamFovCurve;
    bool bUpdateDeathFov = true;

    private Dictionary<ushort, Vector3> firstPosDic = new Dictionary<ushort, Vector3>();

    private float enemyDegree;
    private float nowDelay;

    /// <summary>
    /// The camera view is applied first, so the zoom step later in the same frame works against the
    /// view that is now active.
    /// </summary>
    void Update()
    {
        UpdateCameraView();
        UpdateSendMove();
        UpdateSniperZoom();
        UpdateUAV();

        UpdateFixMove();
    }

    /// <summary>
    /// Polls once per frame until the entity's property and its 1st-person mesh, weapon and
    /// 3rd-person mesh all exist. It then forces first-person view. Setting eCameraView also sets
    /// the dirty flag, so UpdateCameraView applies the view again on the next frame.
    /// </summary>
    IEnumerator Begin(XEntity _entity)
    {
        Entity = _entity;
        ViewEntity = _entity;

        while (Entity.property == null)
            yield return null;

        while (Entity.property._1st_Mesh == null)
            yield return null;

        while (Entity.property._1st_Weapon == null)
            yield return null;

        while (Entity.property._3rd_Mesh == null)
            yield return null;


        eCameraView = eCamera_View.eCAMERA_1st;
        FirstPersonCamera();

        yield return null;
    }

    /// <summary>
    /// Observers need no mesh wait. The audio listener is turned off through the UI manager.
    /// </summary>
    public void BeginObserver(XObserver _observer)
    {
        Entity = _observer;
        ViewEntity = _observer;
        XUIManager.AudioListenerEnable(false);
    }

    /// <summary>
    /// The death-camera follow runs every frame whether or not the view is dirty. The dirty flag is
    /// cleared only once ViewEntity has a property, so a view change asked for before then is
    /// applied later. Unknown views fall back to first person.
    /// </summary>
    public void UpdateCameraView()
    {
        UpdateDeathPersonCamera();

        if (!updateCameraView)
            return;

        if (ViewEntity == null || ViewEntity.property == null)
            return;

        updateCameraView = false;

        switch (eCameraView)
        {
            case eCamera_View.eCAMERA_1st: FirstPersonCamera(); break;
            case eCamera_View.eCAMERA_3rd: ThirdPersonCamera(); break;
            case eCamera_View.eCAMERA_death: DeathPersonCamera(); break;
            default: FirstPersonCamera(); break;
        }
    }

    /// <summary>
    /// Shows the first-person rig and hides the third-person one. cam_Death and cam_3rd are left as
    /// they are.
    /// </summary>
    void FirstPersonCamera()
    {
        if (ViewEntity == null || ViewEntity.property == null)
            return;

        ViewEntity.property._3rdEnable(false);
        ViewEntity.property._1stActive(true);

        if (ViewEntity.property._1stRoot != null) ViewEntity.property._1stRoot.SetActive(true);
        if (ViewEntity.property.cam_1st != null) ViewEntity.property.cam_1st.SetActive(true);
    }

    void ThirdPersonCamera()
    {
        if (ViewEntity == null || ViewEntity.property == null)
            return;

        ViewEntity.property._3rdEnable(true);
        ViewEntity.property._1stActive(false);

        if (ViewEntity.property.cam_Death != null) ViewEntity.property.cam_Death.SetActive(false);
        if (ViewEntity.property.cam_1st != null) ViewEntity.property.cam_1st.SetActive(false);
    }

    /// <summary>
    /// Puts cam_Death 2.5 units behind and 1 unit above the entity in its own frame. A ray cast
    /// from chest height toward that point on the wall layer pulls the camera in to the hit point,
    /// plus 0.1 along the entity's forward. Example: an entity at the origin facing +z gives camPos
    /// (0,1,-2.5); a wall at z=-1 moves it to (0,1,-0.9). cam_Death must exist when this runs.
    /// </summary>
    void DeathPersonCamera()
    {
        if (ViewEntity == null || ViewEntity.property == null)
            return;

        if (ViewEntity.property._1stRoot != null) ViewEntity.property._1stRoot.SetActive(false);
        if (ViewEntity.property._3rdRoot != null) ViewEntity.property._3rdRoot.SetActive(true);
        ViewEntity.property._3rdEnable(true);

        if (ViewEntity.property.cam_3rd != null) ViewEntity.property.cam_3rd.SetActive(false);
        if (ViewEntity.property.cam_Death != null) ViewEntity.property.cam_Death.SetActive(true);
        var camPos = ViewEntity.transform.position + ViewEntity.transform.rotation * new Vector3(0,1,-2.5f);
        var camDir = camPos - ViewEntity.transform.position - new Vector3(0, 1, 0);
        RaycastHit hit;
        if (Physics.Raycast(ViewEntity.transform.position + new Vector3(0, 1, 0), camDir.normalized, out hit, camDir.magnitude, GameDesignDataExtend.GetLayerMask(eLayer.wall)))
            camPos = hit.point + ViewEntity.transform.forward * 0.1f;

        ViewEntity.property.cam_Death.transform.position = camPos;
        ViewEntity.property.cam_Death.transform.rotation = ViewEntity.property.transform.rotation;
        // Restarts the turn toward the attacker and re-enables the FOV curve for
        // UpdateDeathPersonCamera.
        deathCamLerpTime = 0f;
        deathCamLerpNowSpeed = deathCamLerpSpeed;
        bUpdateDeathFov = true;
    }

    /// <summary>
    /// Runs only while cam_Death is active and an attacker is known. During the first phase the
    /// turn speed grows over time. With the defaults (speed 0.1, accel 0.2, total 1), lerp time is
    /// about 0.1t+0.1t², so the turn phase lasts about 2.7 s. After that the camera keeps following
    /// the attacker at a steady per-frame rate.
    /// </summary>
    void UpdateDeathPersonCamera()
    {
        if (ViewEntity == null || ViewEntity.property == null)
            return;

        if (ViewEntity.property.cam_Death == null || !ViewEntity.property.cam_Death.activeSelf || lastAttacker == null)
            return;

        if (deathCamLerpTime < deathCamLerpTotalTime)
        {
            deathCamLerpTime += Time.deltaTime * deathCamLerpNowSpeed;
            deathCamLerpNowSpeed += Time.deltaTime * deathCamLerpAccel;
            float tick = deathCamLerpTime/deathCamLerpTotalTime;
            // The camera aims 1 unit above the attacker's origin. Slerp starts from the current
            // rotation, already partly turned, so each frame's step compounds and the camera
            // reaches the target before tick reaches 1.
            var camRot = Quaternion.LookRotation(lastAttacker.transform.position + new Vector3(0, 1, 0) - ViewEntity.property.cam_Death.transform.position);
            ViewEntity.property.cam_Death.transform.rotation = Quaternion.Slerp(ViewEntity.property.cam_Death.transform.rotation, camRot, tick);

            // Squared distances are compared to avoid a square root. Once the attacker comes
            // within deathCamFovMinDist, the FOV freezes for the rest of this death view, because
            // only DeathPersonCamera sets the flag back.
            if (Vector3.SqrMagnitude(lastAttacker.transform.position + new Vector3(0, 1, 0) - ViewEntity.property.cam_Death.transform.position)
                < deathCamFovMinDist * deathCamFovMinDist)
            {
                bUpdateDeathFov = false;
            }

            if (bUpdateDeathFov)
            {
                var cam = ViewEntity.property.cam_Death.GetComponent<Camera>();
                cam.fieldOfView = deathCamFovCurve.Evaluate(tick);
            }
        }
        else
        {
            var camRot = Quaternion.LookRotation(lastAttacker.transform.position + new Vector3(0, 1, 0) - ViewEntity.property.cam_Death.transform.position);
            // The blend is a per-frame fraction: 5 at 60 fps moves about 8% of the remaining angle
            // each frame.
            ViewEntity.property.cam_Death.transform.rotation = Quaternion.Slerp(ViewEntity.property.cam_Death.transform.rotation, camRot, Time.deltaTime * deathCamLerpCommonSpeed);
        }
    }

    /// <summary>
    /// Scales the look delta by the zoomed or normal sensitivity, then by the entity's SpeedCtl.
    /// The code pairs rot.x with the Y power and rot.y with the X power. Example: rot (2,0) with
    /// both powers at 1 and SpeedCtl 0.5 gives (1,0). An observer gets an absolute euler angle
    /// built from its camera's current angles. Other entities get the delta through
    /// property.SetRotation.
    /// </summary>
    public void RotateView(Vector2 rot)
    {
        if (Entity == null || !Entity.IsUseRotateCam)
            return;

        Vector2 moveValue;

        if (!_sniperZoom)
            moveValue = new Vector2(rot.x * this.moveValue.sensitivePowY * this.moveValue.sensitiveTotalPow, rot.y * this.moveValue.sensitivePowX * this.moveValue.sensitiveTotalPow);
        else
            moveValue = new Vector2(rot.x * this.moveValue.sensitivePowZoomY * this.moveValue.sensitiveTotalPow, rot.y * this.moveValue.sensitivePowZoomX * this.moveValue.sensitiveTotalPow);

        var rotSpeed = moveValue * Entity.status.SpeedCtl;

        if (Entity is XObserver)
            Entity.NextRotation = new Vector3((Entity.cam_1st_cachedTrans.eulerAngles.x + rotSpeed.x) % 360, (Entity.cam_1st_cachedTrans.eulerAngles.y + rotSpeed.y) % 360, 0);
        else if (Entity.property != null)
            Entity.property.SetRotation(rotSpeed);
    }

    public void StopRotation()
    {
        if (Entity == null || Entity.property == null)
            return;

        Entity.property.StopRotation();
    }

    /// <summary>
    /// Marks every actor as the viewed one or not by matching index. For the match, it re-inits the
    /// first sniper shooter found on its sockets. Zoom is then reset so the new view starts
    /// unzoomed.
    /// </summary>
    public void ChangeViewEntity(ushort index)
    {
        for (int i = 0; i < XEntityManager.Instance.entityList.Count; ++i)
        {
            if (XEntityManager.Instance._entityList[i].entityType != TypeDefine.OBJECT_TYPE.ACTOR)
                continue;

            XEntity entity = XEntityManager.Instance._entityList[i] as XEntity;
            if (entity != null)
            {
                if (entity.index == index && entity.weaponSocket != null)
                {
                    for (int k = 0; k < entity.weaponSocket.Count; ++k)
                    {
                        var shooter = entity.weaponSocket[k].GetComponent<XSniperShooter>();
                        if (shooter != null)
                        {
                            shooter.InitSniperValue();
                            break;
                        }
                    }
                }
                entity.SetViewerActor(entity.index == index);
            }
        }

        ResetZoom();
    }

    /// <summary>
    /// Ramps speed from 0 to full over moveMaxSecond while input is held. Example: with
    /// moveMaxSecond 0.5 and a 0.016 s frame, each frame adds 0.032, so full speed takes about 31
    /// frames. A zero input drops speed to 0 at once. Replay, a missing entity, jumping and death
    /// skip the call and leave the ramp where it was.
    /// </summary>
    public void MoveInput(Vector2 keyInput)
    {
        if (BSM_NetClient.Instance.IsReplayMode) return;
        if (Entity == null)
            return;

        if (Entity.jumpIng || Entity.IsDead)
            return;

        if (keyInput == Vector2.zero)
            moveSpeedPerc = 0;
        else
            moveSpeedPerc = Mathf.Clamp(moveSpeedPerc + Time.deltaTime / moveValue.moveMaxSecond, 0, 1);

        Entity.desiredMove = keyInput * moveSpeedPerc;

        movePos = new Vector3(Entity.desiredMove.x, 0, Entity.desiredMove.y);
    }

    /// <summary>
    /// Last desired move on the XZ plane, shared statically for readers elsewhere.
    /// </summary>
    public static Vector3 movePos;

    /// <summary>
    /// Entity must be set. The local jump flag is raised, and a jump-up motion is sent for the
    /// entity.
    /// </summary>
    public void Jump()
    {
        if (!Entity.IsJumpable)
            return;

        Entity.jump = true;
        BSM_NetClient.Instance.Sender.Send_Motion(Entity.index, Entity.entityType, eANIMATION_JUMP.JUMP_UP, eANIMATION_UPPER.NULL);
    }

    /// <summary>
    /// Only first-person weapon sockets get the message. DontRequireReceiver lets sockets without a
    /// SetReload handler pass without an error.
    /// </summary>
    public void Reload()
    {
        if (Entity == null || Entity.property == null)
            return;

        for (int i = 0; i < Entity.weaponSocket.Count; ++i)
        {
            if (Entity.weaponSocket[i].camView == eCamera_View.eCAMERA_1st)
                Entity.weaponSocket[i].SendMessage("SetReload", SendMessageOptions.DontRequireReceiver);
        }
    }

    /// <summary>
    /// Unlike Reload, the message uses Unity's default option, which logs an error when a socket
    /// has no SetFire receiver.
    /// </summary>
    public void Fire()
    {
        if (Entity == null || Entity.property == null)
            return;

        if (!Entity.IsAttackable)
            return;

        for (int i = 0; i < Entity.weaponSocket.Count; ++i)
        {
            if (Entity.weaponSocket[i].camView == eCamera_View.eCAMERA_1st)
                Entity.weaponSocket[i].SendMessage("SetFire");
        }
    }

    /// <summary>
    /// Moves fCurrent toward fNew by the gap times deltaTime times fPow, never past it, and snaps
    /// when the gap is under 0.02. Example: 0 toward 1 with dt 0.02 and fPow 10 gives 0.2. When
    /// dt×fPow is 1 or more it lands on fNew. An equal pair falls to the second branch and snaps.
    /// </summary>
    public static float Blend(float fCurrent, float fNew, float fPow)
    {
        float fDif = fNew - fCurrent;

        if (fDif > 0)
        {
            if (fDif < 0.02f)
            {
                fCurrent = fNew;
                return fCurrent;
            }

            float fMov = fDif * Time.deltaTime * fPow;
            if (fMov > fDif) fMov = fDif;

            fCurrent = fCurrent + fMov;

            return fCurrent;
        }
        else
        {
            if (fDif > -0.02f)
            {
                fCurrent = fNew;
                return fCurrent;
            }

            float fMov = fDif * Time.deltaTime * fPow;
            if (fMov < fDif) fMov = fDif;
            fCurrent = fCurrent + fMov;
            return fCurrent;
        }
    }

    /// <summary>
    /// Active only after SetSniperZoom and only in first-person view. It follows ViewEntity.IsZoom.
    /// ZoomSpeedUp scales both zoom-in and zoom-out time. Zooming out waits for the pause to run
    /// out before the clock runs back. fov_Time must be above zero. With the default linear curves,
    /// nowZoomTime 0.165 of 0.33 gives 0.5 and FOV 36.5, halfway from 25 to 48. The out curve is
    /// read at the same normalized time, so the zoom-out plays it from its end back to its start.
    /// </summary>
    public void UpdateSniperZoom()
    {
        if (!needZoomUpdate)
            return;

        if (eCameraView != eCamera_View.eCAMERA_1st)
            return;

        if (sniperZoom != ViewEntity.IsZoom)
            sniperZoom = ViewEntity.IsZoom;

        if (sniperZoom)
            nowZoomTime += Time.deltaTime * Entity.status.ZoomSpeedUp;
        else
        {
            m_remainZoomOutDelay -= Time.deltaTime * Entity.status.ZoomSpeedUp;

            if (m_remainZoomOutDelay <= 0)
                nowZoomTime -= Time.deltaTime * Entity.status.ZoomSpeedUp;
        }

        nowZoomTime = Mathf.Clamp(nowZoomTime, 0, fov_Time);
        var zoomCurve = sniperZoom ? fov_InCurve : fov_OutCurve;
        var _value = zoomCurve.Evaluate(nowZoomTime / fov_Time);

        fov = Mathf.Lerp(fov_Zoom, fov_Normal, _value);

        Zoom(fov);
        // The HUD zoom animation is allowed once zoom time plus the HUD ready delay reaches
        // fov_Time.
        XUIIngameController.startZoomAnim = nowZoomTime + zoomHudReadyDelay >= fov_Time;
    }

    /// <summary>
    /// While fix-move is on, the entity walks forward on its own. It stops during a hold action or
    /// sniper zoom.
    /// </summary>
    public void UpdateFixMove()
    {
        if (Entity == null)
            return;

        if (IsFixMove)
        {
            if (Entity.isHoldAction || sniperZoom)
            {
                MoveInput(Vector2.zero);
            }
            else
            {
                MoveInput(autoKeyInput);
            }
        }
    }

    /// <summary>
    /// Stops per-frame zoom updates until the next SetSniperZoom call, and snaps back to normal
    /// FOV.
    /// </summary>
    public void DisableZoom()
    {
        needZoomUpdate = false;
        ResetZoom();
    }

    /// <summary>
    /// Needs ViewEntity to be set, because the sniperZoom setter reaches into its property.
    /// </summary>
    public void ResetZoom()
    {
        sniperZoom = false;
        fov = fov_Normal;
        m_remainZoomOutDelay = 0f;
        Zoom(fov_Normal);
    }

    /// <summary>
    /// Starting value only. UpdateSniperZoom and ResetZoom replace it.
    /// </summary>
    float fov = 20f;
    /// <summary>
    /// Writes the FOV on the viewed entity's first-person camera. Nothing is written while the net
    /// client reports that acting is not allowed. cam_1st must carry a Camera.
    /// </summary>
    public void Zoom(float _fov)
    {
        if (viewEntity == null || viewEntity.property == null)
            return;

        if (!BSM_NetClient.Instance.IsCanActState)
            return;

        Camera cam = viewEntity.property.cam_1st.GetComponent<Camera>();
        cam.fieldOfView = _fov;
    }

    /// <summary>
    /// The next change of sniperZoom overwrites this value.
    /// </summary>
    public void SetZoomMoveSpeed(float _moveSpeed)
    {
        _zoomMoveSpeed = _moveSpeed;
    }

    /// <summary>
    /// Loads one weapon's zoom profile and turns on per-frame zoom updates. Both timers restart
    /// from 0.
    /// </summary>
    public void SetSniperZoom(float _zoomNormal, float _zoomFov, float _zoomTime, float _zoomInMove, AnimationCurve _zoomInCurve, AnimationCurve _zoomOutCurve, float _zoomHudReadyDelay, float _zoomOutDelay)
    {
        needZoomUpdate = true;
        fov_Normal = _zoomNormal;
        fov_Zoom = _zoomFov;
        fov_Time = _zoomTime;
        zoomInMove = _zoomInMove;
        fov_InCurve = _zoomInCurve;
        fov_OutCurve = _zoomOutCurve;
        zoomHudReadyDelay = _zoomHudReadyDelay;
        zoomOutDelay = _zoomOutDelay;
        nowZoomTime = 0f;
        m_remainZoomOutDelay = 0f;
    }

    /// <summary>
    /// The send carries the transform position and NextRotation, not the desired move. The
    /// countdown refills without carrying over the overshoot, so at 60 fps a 0.1 s term sends every
    /// 6 to 7 frames.
    /// </summary>
    public void UpdateSendMove()
    {
        if (Entity == null || Entity.IsDead)
            return;

        if (BSM_NetClient.Instance.IsReplayMode)
            return;

        if (BSM_NetClient.Instance.gameMode == TypeDefine.DEFINE_GAME_MODE.TUTORIAL)
            return;

        m_RemainMoveTerm -= Time.deltaTime;

        if (m_RemainMoveTerm <= 0)
        {
            var _pos = Entity.transform.position;

            BSM_NetClient.Instance.Sender.Send_Move_Info(Entity.entityType, 
                                                         Entity.index,
                                                         _pos,
                                                         Entity.NextRotation);
            m_RemainMoveTerm = SendMoveTerm;
        }
    }

    /// <summary>
    /// Stops at once and reports the position right away. The countdown restarts, so the next
    /// periodic send is a full term later. Entity must be set.
    /// </summary>
    public void ResetMove()
    {
        moveSpeedPerc = 0;
        Entity.desiredMove = Vector3.zero;

        var _pos = Entity.transform.position;

        BSM_NetClient.Instance.Sender.Send_Move_Info(
            Entity.entityType,
            Entity.index,
            _pos,
            Entity.NextRotation);

        m_RemainMoveTerm = SendMoveTerm;
    }


    /// <summary>
    /// Flips on each fake damage packet so head and body shots alternate.
    /// </summary>
    bool bShotType = false;
    /// <summary>
    /// Keyboard shortcuts that feed made-up respawn and damage packets straight into the net
    /// client's handlers, switch heroes or views, leave to login, and trigger gear actions. F1 and
    /// F2 work only while the entity is alive.
    /// </summary>
    void DebugInput()
    {
        if (Entity == null)
            return;

        if (Input.GetKeyDown(KeyCode.F))
        {
            if (Entity.IsDead)
            {
                RenleVex.PKT_HS_C_RESPAWN packet = new RenleVex.PKT_HS_C_RESPAWN();
                // Random.Range with int bounds excludes the top, so one of spawn points 0 to 3 is
                // used.
                var spawn = XGroup.Instance.GetBlue(UnityEngine.Random.Range(0, 4));
                packet.m_respawnInfo = new TypeDefine.RespawnInfo(Entity.index,
                                                                  GameDesignDataExtend.ToVector3D(spawn.position),
                                                                  GameDesignDataExtend.ToVector3D(spawn.eulerAngles),
                                                                  Entity.table.HP,
                                                                  Entity.table.HP,
                                                                  0,
                                                                  0);

                BSM_NetClient.Instance.Handle_HS_C_RESPAWN(packet);
            }
            else
            {
                RenleVex.PKT_HS_C_DAMAGE packet = new RenleVex.PKT_HS_C_DAMAGE();
                packet.m_currentHp = 0;
                packet.m_damage = 999;
                packet.m_damageType = (bShotType = !bShotType) ? TypeDefine.DAMAGE_TYPE.SHOT_HEAD : TypeDefine.DAMAGE_TYPE.SHOT_BODY;
                packet.m_target = new TypeDefine.ObjectInfo(TypeDefine.OBJECT_TYPE.ACTOR, Entity.index);
                packet.m_shooter = new TypeDefine.ObjectInfo(TypeDefine.OBJECT_TYPE.ACTOR, 101);

                BSM_NetClient.Instance.Handle_HS_C_DAMAGE(packet);
            }
        }

        if (Input.GetKeyDown(KeyCode.G))
        {
            // Sets a flag on the offline sender before the fake damage and respawn packets are
            // handled.
            BSM_Net_Sender_OffLine.bUseDead = true;

            // Local heroes are skipped. Living entities get lethal damage credited to Entity, and
            // dead ones respawn.
            foreach (var it in XEntityManager.Instance.entityList.Values)
            {
                var entity = it as XEntity;

                if (entity == null)
                    continue;

                if (it.myHero)
                    continue;

                if (entity.IsDead)
                {
                    RenleVex.PKT_HS_C_RESPAWN packet = new RenleVex.PKT_HS_C_RESPAWN();
                    var spawn = XGroup.Instance.GetBlue(UnityEngine.Random.Range(0, 4));
                    packet.m_respawnInfo = new TypeDefine.RespawnInfo(entity.index,
                                                                      GameDesignDataExtend.ToVector3D(spawn.position),
                                                                      GameDesignDataExtend.ToVector3D(spawn.eulerAngles),
                                                                      entity.table.HP,
                                                                      entity.table.HP,
                                                                      0,
                                                                      0);

                    BSM_NetClient.Instance.Handle_HS_C_RESPAWN(packet);
                }
                else
                {
                    RenleVex.PKT_HS_C_DAMAGE packet = new RenleVex.PKT_HS_C_DAMAGE();
                    packet.m_currentHp = 0;
                    packet.m_damage = 999;
                    packet.m_damageType = (bShotType = !bShotType) ? TypeDefine.DAMAGE_TYPE.SHOT_HEAD : TypeDefine.DAMAGE_TYPE.SHOT_BODY;
                    packet.m_target = new TypeDefine.ObjectInfo(TypeDefine.OBJECT_TYPE.ACTOR, entity.index);
                    packet.m_shooter = new TypeDefine.ObjectInfo(TypeDefine.OBJECT_TYPE.ACTOR, Entity.index);

                    BSM_NetClient.Instance.Handle_HS_C_DAMAGE(packet);
                }
            }
        }

        if (Input.GetKeyDown(KeyCode.Tab))
        {
            if (BSM_NetClient.Instance.SingleMode)
            {
                ushort mainEntity = Entity.index;
                List<XRootEntity> entityList = new List<XRootEntity>(XEntityManager.Instance.entityList.Values).FindAll(i => i.entityType == TypeDefine.OBJECT_TYPE.ACTOR);

                // Cycles to the next actor with wraparound. Example: with 3 actors and the current
                // one at 2, (2+1)%3 gives 0. If Entity isn't in the list, -1+1 gives 0.
                int nextHero = (entityList.FindIndex(i => i == Entity) + 1) % entityList.Count;

                for (int i = 0; i < entityList.Count; ++i)
                {
                    XEntity entity = entityList[i] as XEntity;

                    if (entity == null)
                        continue;

                    entity.SetHero(i == nextHero);

                    if (entity.index == mainEntity
                        && entity.property != null)
                    {
                        entity.property.SetAnimation3rd(entity.property._3rd_Weapon.GetComponent<XWeapon>());
                    }
                }

                XUIBase uiBase = XUIManager.Instance.GetUIUnit(TypeDefine.UI_CODE.IngameController);

                if (uiBase != null)
                {
                    uiBase.SendMessage("InitGearPopup");
                }
            }
            else
            {
                ushort mainEntity = Entity.index;
                List<XRootEntity> entityList = new List<XRootEntity>(XEntityManager.Instance.entityList.Values).FindAll(i => i.entityType == TypeDefine.OBJECT_TYPE.ACTOR);

                // When viewing self, a random living other actor is picked. Otherwise mainEntity
                // stays Entity.index, so the view returns to self.
                if (Entity.index == viewEntity.index)
                {
                    var aliveEntites = entityList.FindAll(i => i.index != Entity.index && !i.IsDead);

                    if (0 < aliveEntites.Count)
                        mainEntity = aliveEntites[UnityEngine.Random.Range(0, aliveEntites.Count)].index;
                }

                ChangeViewEntity(mainEntity);
            }
        }

        if (Input.GetKeyDown(KeyCode.X) && BSM_NetClient.Instance.SingleMode)
        {
            // Entities are cleared before the scene change, and the audio listener turned off for
            // observing is turned back on.
            XEntityManager.Instance.ClearAll();
            SceneManager.LoadScene("dummy");
            XUIManager.AudioListenerEnable(true);

            XSceneManager.Instance.LoadScene(eSceneType.Login, true);
        }

        // Manual fire mode lasts only while the key is held. The key-up block below undoes it.
        if (Input.GetKeyDown(KeyCode.KeypadEnter))
        {
            if (Entity.property != null)
            {
                var shooter = Entity.property._1st_Weapon.GetComponent<XShooter>();
                if (shooter != null)
                {
                    shooter.ManualMode = true;
                    shooter.UseManualShot = true;
                }
            }
        }

        if (Input.GetKeyUp(KeyCode.KeypadEnter))
        {
            if (Entity.property != null)
            {
                var shooter = Entity.property._1st_Weapon.GetComponent<XShooter>();
                if (shooter != null)
                {
                    shooter.ManualMode = false;
                    shooter.UseManualShot = false;
                }
            }
        }

        if (!Entity.IsDead)
        {
            if (Input.GetKeyDown(KeyCode.F1))
            {
                XUIIngameController _ingameController = XUIManager.Instance.GetUIUnit(TypeDefine.UI_CODE.IngameController) as XUIIngameController;

                if (!BSM_NetClient.Instance.SingleMode || XObserver.Instance == null)
                {
                    if (_ingameController != null)
                    {
                        // 1인칭으로 보기
                        _ingameController.OnClick1ST();
                    }
                }
                else
                {
                    XObserver.Instance.ChangeViewPoint();
                }
            }

            if (Input.GetKeyDown(KeyCode.F2))
            {
                if (!BSM_NetClient.Instance.SingleMode)
                {
                    XUIIngameController _ingameController = XUIManager.Instance.GetUIUnit(TypeDefine.UI_CODE.IngameController) as XUIIngameController;
                    if (_ingameController != null)
                    {
                        // 3인칭으로 보기 
                        _ingameController.OnClick3RD();
                    }

                }
                else
                {
                    if (XObserver.Instance == null)
                    {
                        XObserver.observerTargetID = 1;
                        XObserver.observerActorID = 100;
                        XEntityManager.Instance.SendMessage("CreateObserver");
                    }
                    else
                        XObserver.Instance.ChangeViewPoint();
                }
            }
        }

        if (Input.GetKeyDown(KeyCode.Alpha1) && BSM_NetClient.Instance.SingleMode)
        {
            // Both slots act on the first entity that isn't a local hero. Key 1 presses gear 0 and
            // uses it. Key 2 presses gear 1 and uses its casting action state.
            var entity = XEntityManager.Instance._entityList.Find(i => !i.myHero && i is XEntity) as XEntity;
            if (entity != null)
            {
                XActionManager.PressAction(entity.index, entity.gearTables[0], entity.equipAction[0]);
                XActionManager.UseAction(entity.index);
            }
        }

        if (Input.GetKeyDown(KeyCode.Alpha2) && BSM_NetClient.Instance.SingleMode)
        {
            var entity = XEntityManager.Instance._entityList.Find(i => !i.myHero && i is XEntity) as XEntity;
            if (entity != null)
            {
                XActionManager.PressAction(entity.index, entity.gearTables[1], entity.equipAction[1]);
                XActionManager.UseActionState(entity.index, entity.castingAction);
            }
        }
    }

    void UpdateUAV()
    {
    }
    
    /// <summary>
    /// Writes every MoveValueType under its own PlayerPrefs key.
    /// </summary>
    public void SaveMoveValues()
    {
        Array enumArray = Enum.GetValues(typeof(Move_Value.MoveValueType));

        foreach (Move_Value.MoveValueType value in enumArray)
        {
            string keyName = Move_Value.GetSaveKeyMoveValue(value);
            PlayerPrefs.SetFloat(keyName, moveValue.GetValue(value));
        }
    }

    /// <summary>
    /// The first call snapshots the current values into originValue. Each value then comes from
    /// PlayerPrefs if its key exists, and otherwise from the snapshot. The snapshot is taken only
    /// once, so later calls fall back to the values seen at the first call.
    /// </summary>
    public void LoadMoveValues()
    {
        if (originValue == null)
        {
            originValue = new Move_Value();
            Move_Value.DeepCopy(moveValue, originValue);
        }

        Array enumArray = Enum.GetValues(typeof(Move_Value.MoveValueType));

        foreach (Move_Value.MoveValueType value in enumArray)
        {
            float _value = originValue.GetValue(value);
            string keyName = Move_Value.GetSaveKeyMoveValue(value);
            if (PlayerPrefs.HasKey(keyName))
            {
                _value = PlayerPrefs.GetFloat(keyName);
            }

            moveValue.SetValue(value, _value);
        }
    }

    /// <summary>
    /// With no snapshot yet, this only takes one and changes nothing. Otherwise it restores the
    /// snapshot and saves it, which overwrites any stored preferences.
    /// </summary>
    public void ResetMoveValues()
    {
        if (originValue == null)
        {
            originValue = new Move_Value();
            Move_Value.DeepCopy(moveValue, originValue);
        }
        else
        {
            Move_Value.DeepCopy(originValue, moveValue);
            SaveMoveValues();
        }
    }
}
