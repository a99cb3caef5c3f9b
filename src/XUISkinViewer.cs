/*
 * Shows a 3D preview of a character and its weapons that the user can turn by dragging, with a
 * camera pose chosen per equipment slot. Init sends resource load requests that name the Create3rd
 * and WeaponCreate coroutines; those parent the loaded assets under CharacterParent or onto a
 * socket bone. SetCameraPositionTap picks a camera position and character rotation from the male
 * or female table and starts a tween. Each Update then runs drag input, idle animation variation
 * and the camera tween, in that order. A static instance points at the first viewer to wake.
 */
using UnityEngine;
using System;
using System.Collections;

using System.Collections.Generic;

public class XUISkinViewer : MonoBehaviour
{
    private static XUISkinViewer instance = null;
    public static XUISkinViewer Instance
    {
        get { return instance; }
    }

    public Transform ViewCamera = null;
    public Transform CharacterParent = null;

    /// <summary>
    /// 줌 인게 가능한 Z포지션
    /// </summary>
    public float CAMERA_MAX_Z_POSITION = 2f;
    public Vector2 MinZoomCameraPos = new Vector2(-0.5f, -0.5f);
    public Vector2 MaxZoomCameraPos = new Vector2(0.5f, 0.5f);

    /// <summary>
    /// 카메라 이동 속력
    /// </summary>
    public float cameraMoveSpeed = 5f;
    /// <summary>
    /// 마우스 줌 배율
    /// </summary>
    public float mouseZoomSpeed = 20f;
    /// <summary>
    /// 캐릭터 회전 파워
    /// </summary>
    public float RotatePower = 300f;

    /// <summary>
    /// idle 포즈를 바꾸는 데까지 걸리는 시간
    /// </summary>
    public float AnimChangeTime = 5f;

    public bool IsEnalbeMove = true;
    public bool IsEnableUpdateAnim = true;

    /// <summary>
    /// 카메라 이동 시간
    /// </summary>
    public float TweenTime = 1f;
    /// <summary>
    /// 카메라 Tween에 사용할 커브
    /// </summary>
    public AnimationCurve TweenCurve = AnimationCurve.Linear(0f, 0f, 1f, 1f);
    public UIViewport viewPort = null;
    /// <summary>
    /// 이 안에서만 카메라 컨트롤 가능
    /// </summary>
    public Transform touchAbleInUI_TopLeft = null;
    /// <summary>
    /// 이 안에서만 카메라 컨트롤 가능
    /// </summary>
    public Transform touchAbleInUI_BottomRight = null;

    [Serializable]
    public class CHARACTER_POSTION
    {
        public TypeDefine.ITEM_SLOT Slot;
        public Vector3 CameraPosition;
        public Vector3 CharacterRotation;
        public bool StopAnim;
    }
    public CHARACTER_POSTION[] character_pos_male = null;
    public CHARACTER_POSTION[] character_pos_female = null;

    /// <summary>
    /// Time left in the camera tween. A negative value means no tween is running, and input is
    /// ignored while it is above zero.
    /// </summary>
    private float remainTweenTime = -1f;

    private Vector3 tweenStartPos = new Vector3();
    private Vector3 tweenStartRot = new Vector3();

    /// <summary>
    /// MAX acts as "no slot applied yet", so the first SetCameraPositionTap is never skipped.
    /// Create3rd sets it back to MAX to force the pose to be applied again.
    /// </summary>
    private TypeDefine.ITEM_SLOT beforeType = TypeDefine.ITEM_SLOT.MAX;
    private TypeDefine.ITEM_GENDER beforeGender = TypeDefine.ITEM_GENDER.NONE;

    private bool stopAnim = false;

    private enum TouchAction
    {
        None = 0,
        CharaRotate,
        ZoomInOut,
        EndWait
    }
    /// <summary>
    /// Drag state: None becomes CharaRotate when one touch starts inside the allowed area. It
    /// becomes EndWait when that touch ends or disappears, and returns to None once no touches
    /// remain.
    /// </summary>
    private TouchAction m_Action = TouchAction.None;
    private int touchID_1 = -1;

    private Vector3 zoomPos = Vector3.zero;
    private Vector3 ZoomCenter = Vector3.zero;
    private float zoomDelay = 0f;
    private float zoomPerc = 0f;

    private Vector3 targetRot = Vector3.zero;
    private float rotateDelay = 0f;

    private GameObject m_CharacterObject = null;
    public bool IsCharacterExist { get { return m_CharacterObject != null; } }
    private List<GameObject> m_WeaponObjects = new List<GameObject>();
    private Vector3 CHARACTER_ORIGIN_ROTATION;
    private Vector3 CAMERA_ORIGIN_LOCALPOSITION = new Vector3(0f, 0f, 0f);

    private Camera view3dCamera = null;

    private Vector3 mousePrevPos;
    private bool IsMoveByMouse;

    private TypeDefine.PresetSlotItem characterItem;
    private Animator m_animator;
    private float m_remainAnimChangeTime = 5f;
    private int m_nowIdleNum = 0;
    private readonly string IDLE_NORMAL = "inven_idle_00";

    /// <summary>
    /// Stores the scene's camera position and character rotation as the starting rest pose. It then
    /// hides the viewer when XMain.Instance exists, so the viewer stays hidden until Init activates
    /// it.
    /// </summary>
    public void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }

        CAMERA_ORIGIN_LOCALPOSITION = ViewCamera.localPosition;
        CHARACTER_ORIGIN_ROTATION = CharacterParent.localEulerAngles;

        view3dCamera = ViewCamera.GetComponent<Camera>();

        if (XMain.Instance != null)
            gameObject.SetActive(false);
    }

    private void OnEnable()
    {
        XDevice.ApplyGraphicOption();
    }

    public void OnDestroy()
    {
        if (instance == this)
        {
            instance = null;
        }
    }

    public TypeDefine.RESOURCE_CODE charaCode { get; private set; }
    public TypeDefine.RESOURCE_CODE[] weaponCode { get; private set; }

    /// <summary>
    /// _characterItem의 RESOURCE_INVEN 개체를 그려냄
    /// </summary>
    public void Init(TypeDefine.PresetSlotItem _characterItem, TypeDefine.PresetSlotItem _weaponItem)
    {       
        characterItem = _characterItem;
        int iCharacterResourceInven = 0, iWeaponResourceInven = 0;

        var crow = GameDesignDataExtend.GetItemTable(characterItem);
        if (crow != null)
            iCharacterResourceInven = (int)crow.RESOURCE_INVEN;
        
        var wrow = GameDesignDataExtend.GetItemTable(_weaponItem);
        if (wrow != null)        
            iWeaponResourceInven = (int)wrow.RESOURCE_INVEN;

        Init((TypeDefine.RESOURCE_CODE)iCharacterResourceInven, new TypeDefine.RESOURCE_CODE[] { (TypeDefine.RESOURCE_CODE)iWeaponResourceInven });
    }

    /// <summary>
    /// _characterResourceCode의 리소스를 그려냄
    /// </summary>
    public void Init(TypeDefine.RESOURCE_CODE characterResource, TypeDefine.RESOURCE_CODE[] weaponResource)
    {
        // True only when the same character is requested and its object still exists; in that case
        // only the weapons are reloaded. Close(false) keeps the character so it can be reused this
        // way.
        bool charaExist = (charaCode == characterResource && m_CharacterObject != null);
        
        charaCode = characterResource;
        weaponCode = weaponResource;

        gameObject.SetActive(true);

        var chara_row = XTableManager.TableResource.Get(characterResource);
        // charaCode, weaponCode and activation are already applied before this early return.
        if (chara_row == null)
            return;

        // Old weapons are destroyed on every call that gets past the table check, because each
        // call requests a fresh set.
        for (int i = 0; i < m_WeaponObjects.Count; i++)
            DestroyImmediate(m_WeaponObjects[i]);
        m_WeaponObjects.Clear();

        if (!charaExist)
        {
            m_CharacterObject = null;
            // The load request carries this object and the name of the coroutine that receives the
            // loaded asset as a realData_t.
            load_t Data = new load_t(gameObject, "Create3rd"
                , chara_row.FOLDER, chara_row.FOLDER_SUB, chara_row.BUNDLE, chara_row.RESOURCE);
            XUpdateManager.Open(Data);
        }        

        // Stops any WeaponCreate coroutines that were started by name on this component.
        StopCoroutine("WeaponCreate");

        for (int i = 0; i < weaponResource.Length; i++)
        {
            var resource = XTableManager.TableResource.Get(weaponResource[i]);
            if (resource != null)
            {
                load_t weaponData = new load_t(gameObject, "WeaponCreate"
                    , resource.FOLDER, resource.FOLDER_SUB, resource.BUNDLE, resource.RESOURCE);
                XUpdateManager.Open(weaponData);
            }
        }
    }

    /// <summary>
    /// SLOT에 따른 카메라 시점 조정
    /// </summary>
    public void SetCameraPositionTap(TypeDefine.ITEM_SLOT type, TypeDefine.ITEM_GENDER gender, bool isImmediate = false)
    {
        // A repeated slot is ignored even if the gender differs.
        if (type == beforeType)
            return;

        Vector3 cameraPos = CAMERA_ORIGIN_LOCALPOSITION;
        Vector3 characterRot = CHARACTER_ORIGIN_ROTATION;
        bool stop = false;

        // Only MALE selects the male table; FEMALE, NONE and any other gender use the female
        // table. If no entry matches the slot, the current rest pose is kept.
        var Array = gender == TypeDefine.ITEM_GENDER.MALE ? character_pos_male : character_pos_female;

        for (int i = 0; i < Array.Length; i++)
        {
            if (Array[i].Slot == type)
            {
                cameraPos = Array[i].CameraPosition;
                characterRot = Array[i].CharacterRotation;
                stop = Array[i].StopAnim;
                break;
            }
        }

        // Overwrites the rest pose, so the tween's end point and Close both use the slot's pose
        // from now on.
        CAMERA_ORIGIN_LOCALPOSITION = cameraPos;
        CHARACTER_ORIGIN_ROTATION = characterRot;
        
        tweenStartPos = ViewCamera.localPosition;
        tweenStartRot = CharacterParent.localEulerAngles;

        // With 0, the next UpdateCameraPos subtracts one frame's time, goes negative and snaps
        // straight to the target pose.
        remainTweenTime = isImmediate ? 0f : TweenTime;

		beforeType = type;
		beforeGender = gender;

        stopAnim = stop;

        // A slot marked StopAnim forces the plain idle immediately, instead of waiting for
        // UpdateAnimation to bring it back.
        if (stopAnim && m_animator != null && m_animator.isInitialized)
        {
            m_nowIdleNum = 0;
            m_animator.SetInteger("idle_variation", m_nowIdleNum);
            m_animator.Play(IDLE_NORMAL);
        }
    }

    /// <summary>
    /// Replaces any previous character with the loaded asset and resets its local transform. It
    /// then reapplies the current slot pose at once, using the item table's gender when
    /// characterItem has a row and the last gender otherwise.
    /// </summary>
    private IEnumerator Create3rd(realData_t _data)
    {
        NGUITools.DestroyChildren(CharacterParent);
        
        m_CharacterObject = Instantiate(_data.asset) as GameObject;
        m_CharacterObject.transform.parent = CharacterParent;
        m_CharacterObject.transform.localPosition = Vector3.zero;
        m_CharacterObject.transform.localRotation = Quaternion.identity;
        m_CharacterObject.transform.localScale = Vector3.one;

        m_animator = m_CharacterObject.GetComponentInChildren<Animator>();
        m_remainAnimChangeTime = AnimChangeTime;

        var temp = beforeType;
        beforeType = TypeDefine.ITEM_SLOT.MAX;
        var gender = beforeGender;
        if (GameDesignDataExtend.GetItemTable(characterItem) != null)
            gender = GameDesignDataExtend.GetItemTable(characterItem).GENDER;
        SetCameraPositionTap(temp, gender, true);

        yield break;
    }

    /// <summary>
    /// Hand offset for the current weapon and gender. nowHandPos is the value actually sent to the
    /// animator during non-idle states.
    /// </summary>
    private float HandPos = 0f;
    private float nowHandPos = 0f;
    /// <summary>
    /// Ignores a null asset and waits frame by frame until a character exists, because the
    /// character and weapon loads can finish in either order.
    /// </summary>
    private IEnumerator WeaponCreate(realData_t _data)
    {
        if(_data.asset == null)
            yield break;
        
        while (m_CharacterObject == null)
            yield return null;

        GameObject m_WeaponObject = Instantiate(_data.asset) as GameObject;

        XWeapon weapon = m_WeaponObject.GetComponent<XWeapon>();
        if (weapon != null)
        {
            TypeDefine.ITEM_GENDER gender = beforeGender;
            var row = GameDesignDataExtend.GetItemTable(characterItem); 
            if (row != null)
                gender = row.GENDER;
            HandPos = (gender == TypeDefine.ITEM_GENDER.MALE) ? weapon.handPos_Male : weapon.handPos_Female; 
        }
        // The weapon is attached to the first child transform whose name matches its socket bone.
        // Without an XWeapon or a socket name, it is parented to the viewer itself.
        if (weapon != null && !string.IsNullOrEmpty(weapon.socketBone))
        {
            Transform[] transforms = m_CharacterObject.GetComponentsInChildren<Transform>();
            for (int i = 0; i < transforms.Length; i++)
            {
                if (transforms[i].name.Equals(weapon.socketBone))
                {
                    m_WeaponObject.transform.parent = transforms[i];
                    m_WeaponObject.transform.localRotation = Quaternion.identity;
                    m_WeaponObject.transform.localPosition = Vector3.zero;
                    m_WeaponObject.transform.localScale = Vector3.one;
                    break;
                }
            }
        }
        else
        {
            m_WeaponObject.transform.parent = transform;
            m_WeaponObject.transform.localRotation = Quaternion.identity;
            m_WeaponObject.transform.localPosition = Vector3.zero;
            m_WeaponObject.transform.localScale = Vector3.one;
        }

        // Tracked here so the next Init can destroy it.
        m_WeaponObjects.Add(m_WeaponObject);

        if (weapon != null)
            weapon.SkinnMeshVisible(true);
    }

    /// <summary>
    /// Puts the camera and character back at the current slot's rest pose before hiding the viewer.
    /// </summary>
    public void Close(bool DestroyCharacter = true)
    {
        if (DestroyCharacter)
        {
            NGUITools.DestroyChildren(CharacterParent);
            m_CharacterObject = null;
        }

        ViewCamera.localPosition = CAMERA_ORIGIN_LOCALPOSITION;
        CharacterParent.localEulerAngles = CHARACTER_ORIGIN_ROTATION;
        
        gameObject.SetActive(false);
    }

    void Update()
    {
        if (IsEnalbeMove)
            UpdateControl();

        if (IsEnableUpdateAnim)
            UpdateAnimation();

        UpdateCameraPos();
    }
    /// <summary>
    /// idle_variation 0 means the plain idle. After AnimChangeTime seconds in the plain idle, a
    /// random variation from 1 to 3 is chosen; Space cuts the wait short.
    /// </summary>
    private void UpdateAnimation()
    {
        if (m_animator == null || m_animator.isInitialized == false)
            return;

        if (stopAnim)
        {
            m_nowIdleNum = 0;
            m_animator.SetInteger("idle_variation", m_nowIdleNum);
            return;
        }

        if (m_animator.GetCurrentAnimatorStateInfo(0).IsName(IDLE_NORMAL))
        {
            if (Input.GetKeyDown(KeyCode.Space))
                m_remainAnimChangeTime = -1f;

            if(m_nowIdleNum == 0)
                m_remainAnimChangeTime -= Time.deltaTime;
            
            nowHandPos = 0f;
        }
        else
        {
            // During a variation, the hand offset eases from HandPos to 0 over the clip. For
            // example, HandPos 0.2 at normalized time 0.25 gives 0.15.
            float normalizedTime = Mathf.Clamp01(m_animator.GetCurrentAnimatorStateInfo(0).normalizedTime);

            nowHandPos = (1f - normalizedTime) * HandPos; 

            // Resets the request to 0 so the animator returns to the plain idle after the
            // variation.
            m_nowIdleNum = 0;
        }

        if (m_remainAnimChangeTime < 0f && m_nowIdleNum == 0)
        {
            // The int overload excludes the upper bound, so this yields 1, 2 or 3.
            int rand = UnityEngine.Random.Range(1, 4);	// 애니메이션이 3개
            m_nowIdleNum = rand;

            m_remainAnimChangeTime = AnimChangeTime;
        }

        m_animator.SetInteger("idle_variation", m_nowIdleNum);
        // hand_position is sent only when the last applied gender is female.
        if(beforeGender == TypeDefine.ITEM_GENDER.FEMALE)
            m_animator.SetFloat("hand_position",nowHandPos);
    }

    private void UpdateControl()
    {
        // Input is ignored while a slot tween is running, so dragging does not fight the tween.
        if (0f < remainTweenTime)
            return;

        if (m_Action == TouchAction.None)
        {
            if (Input.touchCount == 1)
            {
                IsMoveByMouse = false;

                Touch t1 = Input.GetTouch(0);

                if (t1.phase == TouchPhase.Began || t1.phase == TouchPhase.Moved)
                {
                    if (IsCanInput(t1.position))
                    {
                        m_Action = TouchAction.CharaRotate;
                        touchID_1 = t1.fingerId;
                        RotateActionByTouch();
                    }
                }
                else if(t1.phase == TouchPhase.Ended)
                {
                    m_Action = TouchAction.None;
                }
            }
        }
        else if (m_Action == TouchAction.CharaRotate)
        {
            if (IsMoveByMouse)
                RotateActionByMouse();
            else
                RotateActionByTouch();
        }
        else if (m_Action == TouchAction.EndWait)
        {
            // Waits until every finger is lifted before a new drag can start. It also zeroes both
            // smoothing delays, which stops any easing in progress.
            if (Input.touchCount <= 0)
            {
                touchID_1 = -1;
                m_Action = TouchAction.None;
                zoomDelay = 0f;
                rotateDelay = 0f;
            }
        }

        // zoomDelay starts at 1 and falls by 6 per second. Lerp clamps its factor, so once
        // zoomDelay drops below 0 the camera sits exactly on zoomPos.
        if (0 < zoomDelay)
        {
            zoomDelay -= Time.deltaTime * 6f;
            ViewCamera.localPosition = Vector3.Lerp(zoomPos, ViewCamera.localPosition, zoomDelay);
        }

        if (0 < rotateDelay && CharacterParent != null)
        {
            rotateDelay -= Time.deltaTime * 6f;

            if(rotateDelay <= 0f)
            {
                rotateDelay = 0f;
            }

            // At 60 fps rotateDelay falls to about 0.9 after one frame, so the character moves
            // about 10% toward targetRot. It reaches the target after about 10 frames.
            CharacterParent.localEulerAngles = Vector3.Lerp(targetRot, CharacterParent.localEulerAngles, rotateDelay);
        }
    }

    private void RotateActionByTouch()
    {
        for (int i = 0; i < Input.touches.Length; ++i)
        {
            var Touch = Input.touches[i];
            if (Touch.fingerId == touchID_1)
            {
                RotateAction(Touch.deltaPosition.x, Touch.phase);
                return;
            }
        }
    
        // The tracked finger is gone, so the drag ends without a final rotation.
        m_Action = TouchAction.EndWait;
    }

    private void RotateActionByMouse()
    {
        TouchPhase phase = TouchPhase.Moved;

        if (!Input.GetMouseButton(0))
            phase = TouchPhase.Ended;

        float deltaX = (Input.mousePosition - mousePrevPos).x;
        mousePrevPos = Input.mousePosition;

        RotateAction(deltaX, phase);
    }

    /// <summary>
    /// Dragging right turns the character the negative way around Y. For example, 10 pixels at dt
    /// 0.0167 with RotatePower 300 aims about 50 degrees away.
    /// </summary>
    private void RotateAction(float deltaPosition, TouchPhase phase)
    {
        if (CharacterParent == null)
            return;

        targetRot = CharacterParent.localEulerAngles + Vector3.up * -deltaPosition * Time.deltaTime * RotatePower;
 
        rotateDelay = 1f;

        if (phase == TouchPhase.Ended)
            m_Action = TouchAction.EndWait;
    }

    /// <summary>
    /// The zoom amount is the change in distance between the two fingers since the last frame.
    /// Panning is counted on an axis only when both fingers move the same way on it, and it uses
    /// their average.
    /// </summary>
    private void ZoomInOutByTouch()
    {
        if (Input.touchCount < 2)
        {
            m_Action = TouchAction.EndWait;
            return;
        }

        Touch t1 = Input.GetTouch(0);
        Touch t2 = Input.GetTouch(1);

        Vector2 before1 = t1.position - t1.deltaPosition;
        Vector2 before2 = t2.position - t2.deltaPosition;

        float delta = (t1.position - t2.position).magnitude - (before1 - before2).magnitude;

        Vector2 _move = Vector2.zero;

        if (t1.deltaPosition.x * t2.deltaPosition.x > 0)
            _move.x = (t1.deltaPosition.x + t2.deltaPosition.x) * 0.5f;
        if (t1.deltaPosition.y * t2.deltaPosition.y > 0)
            _move.y = (t1.deltaPosition.y + t2.deltaPosition.y) * 0.5f;

        ZoomInOutAction(delta, _move);
    }

    /// <summary>
    /// The scroll wheel zooms and a left-button drag pans. With neither active, the zoom action
    /// ends.
    /// </summary>
    private void ZoomInOutByMouse()
    {
        float delta = Input.GetAxis("Mouse ScrollWheel") * mouseZoomSpeed;

        Vector2 _move = Vector2.zero;
        if (Input.GetMouseButton(0))
        {
            _move = Input.mousePosition - mousePrevPos;
            mousePrevPos = Input.mousePosition;
        }

        if (delta == 0 && !Input.GetMouseButton(0))
        {
            m_Action = TouchAction.EndWait;
        }

        ZoomInOutAction(delta, _move);
    }

    /// <summary>
    /// zoomPerc builds up without limits here, but Lerp clamps it to 0–1. The center pans against
    /// the input movement and is kept inside the allowed XY box.
    /// </summary>
    private void ZoomInOutAction(float delta, Vector2 move)
    {
        zoomPerc += delta * Time.deltaTime * 0.5f;

        ZoomCenter.x -= move.x * Time.deltaTime * cameraMoveSpeed;
        ZoomCenter.y -= move.y * Time.deltaTime * cameraMoveSpeed;
        ZoomCenter = ClampCameraCenter(ZoomCenter);

        //줌 계산
        zoomPos = Vector3.Lerp(CAMERA_ORIGIN_LOCALPOSITION, ZoomCenter, zoomPerc);

        zoomDelay = 1f;
    }

    private void SetZoomCenter(Vector3 inputCenter)
    {
        m_Action = TouchAction.ZoomInOut;

        // Derives the zoom fraction from the camera's depth. For example, rest z 0, max z 2 and
        // camera z 1 give 0.5.
        zoomPerc = (ViewCamera.localPosition.z - CAMERA_ORIGIN_LOCALPOSITION.z) / (CAMERA_MAX_Z_POSITION - CAMERA_ORIGIN_LOCALPOSITION.z);

        Vector3 inputPos = inputCenter;
        //사용된 줌 중심점 동적 변경
        inputPos.z = ViewCamera.parent.TransformPoint(Vector3.forward * CAMERA_MAX_Z_POSITION).z - ViewCamera.position.z;

        inputPos = view3dCamera.ScreenToWorldPoint(inputPos);

        ZoomCenter = ClampCameraCenter(ViewCamera.localPosition + ViewCamera.InverseTransformPoint(inputPos));
    }

    private void UpdateCameraPos()
    {
        if(remainTweenTime < 0f)
        {
            return;
        }

        remainTweenTime -= Time.deltaTime;
        if (remainTweenTime < 0f)
        {
            ViewCamera.localPosition = CAMERA_ORIGIN_LOCALPOSITION;
            CharacterParent.localEulerAngles = CHARACTER_ORIGIN_ROTATION;
        }
        else
        {
            // The curve is sampled at elapsed/TweenTime. For example, TweenTime 1 with 0.25
            // remaining samples the curve at 0.75.
            float setValue = TweenCurve.Evaluate(1f - (remainTweenTime / TweenTime));
            ViewCamera.localPosition = Vector3.Lerp(tweenStartPos, CAMERA_ORIGIN_LOCALPOSITION, setValue);
            CharacterParent.localEulerAngles = Vector3.Lerp(tweenStartRot, CHARACTER_ORIGIN_ROTATION, setValue);
        }
    }

    /// <summary>
    /// Only X and Y are limited; Z passes through unchanged.
    /// </summary>
    private Vector3 ClampCameraCenter(Vector3 centerPos)
    {
        Vector3 clampedPos = centerPos;
        clampedPos.x = Mathf.Clamp(centerPos.x, MinZoomCameraPos.x, MaxZoomCameraPos.x);
        clampedPos.y = Mathf.Clamp(centerPos.y, MinZoomCameraPos.y, MaxZoomCameraPos.y);
        return clampedPos;
    }

    /// <summary>
    /// If both corners are set, the point must lie inside the screen rectangle they span; screen Y
    /// grows upward, so the top-left corner has the larger Y. A UI collider hit then blocks input
    /// unless it is tagged EnableInput, and no hit allows input.
    /// </summary>
    private bool IsCanInput(Vector2 screenPoint)
    {
        if (touchAbleInUI_TopLeft != null && touchAbleInUI_BottomRight != null)
        {
            Vector3 CornerTopLeft = UICamera.currentCamera.WorldToScreenPoint(touchAbleInUI_TopLeft.position);
            Vector3 CornerBottomRight = UICamera.currentCamera.WorldToScreenPoint(touchAbleInUI_BottomRight.position);

            if (screenPoint.x < CornerTopLeft.x || CornerBottomRight.x < screenPoint.x ||
                screenPoint.y < CornerBottomRight.y || CornerTopLeft.y < screenPoint.y)
            {
                return false;
            }
        }

        int layer = GameDesignDataExtend.GetLayerMask(eLayer.UI);
        Ray ray = UICamera.currentCamera.ScreenPointToRay(screenPoint);
        RaycastHit hit;
        
        if (Physics.Raycast(ray, out hit, 999f, layer))
        {
            return hit.collider.tag.Equals("EnableInput");
        }
        return true;
    }
}
