/*
 * Holds the shared state and rules for an in-game entity: health and combat status, movement and
 * control locks, per-slot gear action cooldowns, and the active buff list. Network or game code
 * calls Damaged, Heal and the buff methods (ResponseBuffInteraction adds, ExecuteBuffInteraction
 * applies values, RemoveBuffInteraction drops). Each buff change runs UpdateBuffInteraction, which
 * rebuilds the matching XEntityStatus field from every buff of that type still in the list. The
 * Is* properties read those status flags to decide whether the entity may move, jump, attack or
 * start an action, and CheckCancelMyAction cancels a cast that the new status no longer allows.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TypeDefine;
using GameDesignData;

/// <summary>
/// Entity 루트 객체에 적용되는 스크립트
/// </summary>
public class XRootEntity : MonoBehaviour
{
    #region 컴포넌트

    /// <summary>
    /// Backing field for lastAttackedEntity; assign through the property so that lastAttackedTime
    /// stays in step.
    /// </summary>
    protected XRootEntity _lastAttackedEntity;
    /// <summary>
    /// 자신을 마지막으로 공격한 엔티티
    /// </summary>
    public XRootEntity lastAttackedEntity
    {
        get { return _lastAttackedEntity; }
        // Every assignment, null included, stamps lastAttackedTime with Time.realtimeSinceStartup,
        // which ignores Time.timeScale. Clearing the attacker on death therefore also moves the
        // timestamp.
        set
        {
            lastAttackedTime = Time.realtimeSinceStartup;
            _lastAttackedEntity = value;
        }
    }
    /// <summary>
    /// Real-time seconds since startup at the most recent lastAttackedEntity assignment.
    /// </summary>
    public float lastAttackedTime;
    /// <summary>
    /// Entity index, It is multi use as Monster ID, Item index for word object
    /// </summary>
    public ushort index;
    public int templateIndex;
    [NonSerialized]
    public ITEM_Table.Row table;

    public OBJECT_TYPE entityType { get; set; }
    public ACTOR_TYPE actorType { get; set; }
	public string nickName { get; set; }
	public string dispNickName { get; set; }
    public XUnitInfo unitInfo { get; set; }

    protected Transform _transform;
    /// <summary>
    /// Hides Component.transform with a lazily cached lookup, so GetComponent runs only on the
    /// first access.
    /// </summary>
    public new Transform transform
    {
        get
        {
            if (_transform == null)
                _transform = GetComponent<Transform>();

            return _transform;
        }
    }

    /// <summary>
    /// Default collision size of 0.2; subclasses override radius and height.
    /// </summary>
    public virtual float radius
    {
        get { return 0.2f; }
    }

    public virtual float height
    {
        get { return 0.2f; }
    }

    /// <summary>
    /// IsJumpable and IsJumping read jump, jumpIng and jumpLanding, and SetDead clears avoid,
    /// gravity and airborne.
    /// </summary>
    [HideInInspector]
    public bool
        jump = false,
        jumpIng = false,
        jumpLanding = false,
        avoid = false,
        gravity = false,
        gravityloop = false,
        airborne = false;

    [HideInInspector]
    public float
        airbornePower = 0;

    [HideInInspector]
    public int
        stunType = 0;

    [NonSerialized]
    public int
        successiveKill = 0;
    /// <summary>
    /// stun, knockback, pulling and emp forward to status, so the buff code that sets those status
    /// flags drives these checks directly.
    /// </summary>
    public bool stun
    {
        get { return status.stun; }
    }
    public bool knockback
    {
        get { return status.knockback; }
    }
    public bool pulling
    {
        get { return status.pulling; }
    }

    /// <summary>
    /// Blocks only IsWalkable; jumping and attacking ignore it.
    /// </summary>
    public bool fixmove { get; set; } //UV1이동 제한

    public bool emp
    {
        get { return status.emp; }
    }
    /// <summary>
    /// Remaining cooldown for each gear slot, indexed 0 to GEAR_NUM-1. ResponseCooltimeDecrease
    /// changes only the entries above zero.
    /// </summary>
    [NonSerialized]
    public float[] actionCoolTime = new float[GEAR_NUM]; //등록된 스킬들
    /// <summary>
    /// Full cooldown per slot; ResponseCooltimeDecrease uses it as the base for percent reductions.
    /// </summary>
    [NonSerialized]
    public float[] actionTotalCoolTime = new float[GEAR_NUM]; //스킬들의 쿨타임
    /// <summary>
    /// IsUltimate reads index 2.
    /// </summary>
    [NonSerialized]
    public float[] blockCoolTimeDelay = new float[3]; //ACTION_BLOCK_GROUP에 따른 쿨타임
    [NonSerialized]
    public ACTION_Table.Row[] equipAction = new ACTION_Table.Row[GEAR_NUM];  //장착 액션
    [NonSerialized]
    public ITEM_Table.Row[] gearTables = new ITEM_Table.Row[GEAR_NUM];    //기어무기 테이블
    /// <summary>
    /// ActiveGearSlot sets the count, either from the action table's STACK_COUNT_USE or from an
    /// explicit value.
    /// </summary>
    [NonSerialized]
    public short[] actionStackCount = new short[GEAR_NUM];   //액션 남은 스텍
    /// <summary>
    /// Sizes every per-slot array above, so valid gear slots are 0, 1 and 2.
    /// </summary>
    public const int GEAR_NUM = 3;
    /// <summary>
    /// Active buffs on this entity, each one identified by buffID. The Response, Execute, Remove
    /// and Update buff methods all read and change this one list.
    /// </summary>
    protected List<XBuffInterValue> buffInterValueList = new List<XBuffInterValue>();
    [NonSerialized]
	public float actionBlockTime;	//다음 액션 가능까지의 시간
    [NonSerialized]
    public bool isHoldAction;
    /// <summary>
    /// While above zero it blocks both IsAttackable and IsUseAction; ClearGearAction sets it back
    /// to 0.
    /// </summary>
    [NonSerialized]
    public float clearActionDelay;
    [NonSerialized]
    public XCastAction castingAction;

    [HideInInspector]
    public List<XWeapon> weaponSocket = new List<XWeapon>(); //무기 소켓
    [HideInInspector]
    public List<XWeapon> gearSocket = new List<XWeapon>(); //기어무기 소켓

    [HideInInspector]
    public Vector3 desiredMove = Vector3.zero;
    [HideInInspector]
    public XHand handSocket;
    [HideInInspector]
    public bool _isAI = false;
    [HideInInspector]
    public XEntityProperty property;
    [HideInInspector]
    public XEntityRender render;
    [HideInInspector]
    public CharacterController controller;
    [NonSerialized]
    public bool myHero = false;	//싱글모드,싱글Owner AI

    public float skillAnimSpeed = 1f;
    /// <summary>
    /// Zero means no skill speed, and skillMoveSpeed then falls back to 1. It is zeroed again when
    /// pulling or knockback ends.
    /// </summary>
    protected float skillSpeed;

    public GameDesignData.ITEM_Table.Row m_WeaponTable { get; protected set; }

    public GameObject hitEffectObject;
    protected GameObject godmodeEffect;
    public AudioClip[] deadAudioClip;
    /// <summary>
    /// Resource code of the buff HUD currently on screen, or 0 when none is shown. UpdateBuffHUD
    /// uses it to skip showing the same HUD twice.
    /// </summary>
    protected int lastHUD;
    #endregion

    #region 프러퍼티

    /// <summary>
    /// Any team other than the local client's team counts as enemy.
    /// </summary>
    public bool IsEnemy { get { return TeamType != BSM_NetClient.Instance.myTeam; } }

    public bool myViewer { get { return XEntityController.ViewEntity == this; } }

    /// <summary>
    /// True in single mode, for myHero, or for an AI entity when this client is host. On other
    /// clients the entity is only mirrored.
    /// </summary>
    public virtual bool IsMyObject
    {
        get { return BSM_NetClient.Instance.SingleMode || myHero || (IsAI && BSM_NetClient.Instance.IsHost); }
    }

    /// <summary>
    /// In single mode every entity that is not myHero counts as AI, even when _isAI is false.
    /// </summary>
    public virtual bool IsAI
    {
        get { return _isAI == true || (myHero == false && BSM_NetClient.Instance.SingleMode); }
    }

    public bool IsDead { get; protected set; }

    public TEAM TeamType { get; protected set; }

    public virtual Transform cam_1st_cachedTrans
    {
        get
        {
            return property != null ? property.cam_1st_cachedTrans : null;
        }
    }

    /// <summary>
    /// Unlike IsWalkable, this still allows camera rotation during knockback and dash; only
    /// pulling, hold and stun block it.
    /// </summary>
    public virtual bool IsUseRotateCam
    {
        get { return !IsDead && !status.hold && !stun && !pulling; }
    }

    public virtual bool IsUseWalkBlend
    {
        get { return !IsDead && !status.hold && !stun; }
    }

    public virtual bool IsWalkable
    {
        get
        {
            return !IsDead
                    && !status.hold
                    && !stun
                    && !knockback
                    && !pulling
                    && !status.dash
                    && !fixmove;
        }
    }

    /// <summary>
    /// A missing CharacterController counts as grounded, so an entity without one may jump whenever
    /// the state flags allow it.
    /// </summary>
    public virtual bool IsJumpable {
        get {
           return
                !IsDead &&
                !status.hold &&
                !stun &&
                !knockback &&
                !pulling &&
                !jump &&
                !jumpIng &&
                !jumpLanding &&
                (controller == null || controller.isGrounded);
        }
    }

    public virtual bool IsJumping
    {
        // Without a controller only the three jump flags count; with one, any time off the ground
        // also counts.
        get {return (jump || jumpIng || jumpLanding || (controller != null && !controller.isGrounded));}
    }

    /// <summary>
    /// Guards normal attacks; unlike IsUseAction it ignores actionBlockTime and emp but checks
    /// isHoldAction.
    /// </summary>
    public virtual bool IsAttackable
    {
        get
        {
            return !IsDead && 
                !isHoldAction && 
                clearActionDelay <= 0f && 
                !stun &&
                !pulling &&
                !knockback &&
                !status.dash;
        }
    }

    /// <summary>
    /// Guards starting an action. While pulled, only an action whose CODE is EVASION passes, so an
    /// evasion can break a pull.
    /// </summary>
    public virtual bool IsUseAction(ACTION_Table.Row table)
    {
        return !IsDead && 
               clearActionDelay <= 0f &&
               actionBlockTime <= 0f &&
               !stun &&
               !knockback &&
               !status.dash &&
               !emp && 
               (!pulling || table.CODE == ACTION_CODE.EVASION);
    }

    public virtual bool IsGodMode
    {
        get { return status.godmode; }
    }

    /// <summary>
    /// True while block group 2 still has cooldown delay left.
    /// </summary>
    public virtual bool IsUltimate
    {
        get
        {
            return blockCoolTimeDelay[2] > 0;
        }
    }

    public virtual bool IsZoom
    {
        get
        {
            return property != null &&
                    IsAttackable &&
                    property.eUpperState == eANIMATION_UPPER.ZOOM;
        }
    }

    /// <summary>
    /// Needs firstStart to be false. ClearGearAction sets it to true for the viewed entity that had
    /// gear, and SwitchGearWeapon sets it back to false.
    /// </summary>
    public virtual bool IsCanZoom
    {
        get
        { 
            return property != null &&
                    IsAttackable &&
                    property.eUpperState == eANIMATION_UPPER.NULL &&
                    !property.firstStart;
        }
    }

    /// <summary>
    /// Inactive objects and entities with MAXHP of 0 are never targets. bAllowDead only drops the
    /// IsDead check.
    /// </summary>
    public virtual bool IsAptTarget(bool bAllowDead = false)
    {
        if(!bAllowDead)
            return !(IsDead || !gameObject.activeSelf || status.MAXHP == 0);
        
        return !(!gameObject.activeSelf || status.MAXHP == 0);
    }


    /// <summary>
    /// 장착되어 있는 기어 아이템들의 효과중 연산해야되는 효과 값이 적용된 값
    /// </summary>
    public List<XBuffInterValue> BuffInterValueList { get { return buffInterValueList; } }

    /// <summary>
    /// Dash, Knockbck Effective speed
    /// </summary>
    public float skillMoveSpeed
    {
        // Example: skillSpeed 0 (the value after pulling or knockback ends) gives 1, and
        // skillSpeed 2.5 gives 2.5.
        get { return skillSpeed > 0 ? skillSpeed : 1; }
    }

    /// <summary>
    /// Reads and writes go through property when it exists. Without it they act on the transform at
    /// once.
    /// </summary>
    public virtual Vector3 NextPosition
    {
        get { if(property != null) return property.nextPosition; return transform.position; }
        set { if (property != null) property.nextPosition = value; else transform.position = value; }
    }

    public virtual Vector3 NextRotation
    {
        get { if (property != null) return property.rotation; return transform.rotation.eulerAngles; }
        set { if (property != null) property.SetOtherRotation(value); else transform.rotation = Quaternion.Euler(value); }
    }

    /// <summary>
    /// Same rule as NextPosition: property handles the snap when present, otherwise the transform
    /// is set directly.
    /// </summary>
    public virtual void FixTransform(Vector3 position)
    {
        if (property != null)
            property.FixTransform(position);
        else
            transform.position = position;
    }

    public virtual void FixTransform(Vector3 position, Vector3 euler)
    {
        if (property != null)
            property.FixTransform(position, euler);
        else
        {
            transform.position = position;
            transform.rotation = Quaternion.Euler(euler);
        }
    }

    public XEntityStatus status = new XEntityStatus();

    /// <summary>
    /// Live combat stats. The flags are set and cleared by UpdateBuffInteraction, and the
    /// multipliers are rebuilt from the active buffs.
    /// </summary>
    public class XEntityStatus
    {
        public float hp;
        public float maxhp;
        public float hpRate;
        public float exthp;

        public float speedMv;
        public float speedCtl;

        public float speedLoad;
        public float zoomSpeedUp;

        public float fireSpeed;
        public float accuracyUp;

        public int ammoUp;

        public float cooltimeCtl;

        public bool godmode;
        public bool hold;
        public bool stun;
        public bool knockback;

        public bool pulling;
        public bool dash;
        public bool invincibility;
        public bool atkup;
        public bool flashbang;
        public bool uav;
        public bool emp;
        public bool immunity;
        public bool infinityammo;

        public float HP
        {
            get { return hp; }
            set
            {
                hp = value;
                // Keeps hpRate in step with every HP write; a maxhp of zero or less gives 0
                // instead of dividing by zero. Example: hp 50 with maxhp 200 gives 0.25.
                nowHPRate = maxhp <= 0 ? 0 : hp / maxhp;
            }
        }

        public float MAXHP
        {
            get { return maxhp; }
            set
            {
                maxhp = value;
                // Recomputes the rate with the current hp, so setting MAXHP then HP leaves the
                // rate right after the second write.
                nowHPRate = maxhp <= 0 ? 0 : hp / maxhp;
            }
        }

        public float nowHPRate
        {
            get { return hpRate; }
            set { hpRate = value; }
        }

        public float ExtHP
        {
            get { return exthp; }
            set { exthp = value; }
        }

        public float SpeedMv
        {
            get { return speedMv; }
            set { speedMv = value; }
        }

        public float SpeedCtl
        {
            get { return speedCtl; }
            set { speedCtl = value; }
        }

        public float SpeedLoad
        {
            get { return speedLoad; }
            set { speedLoad = value; }
        }

        public float ZoomSpeedUp
        {
            get { return zoomSpeedUp; }
            set { zoomSpeedUp = value; }
        }

        public float FireSpeed
        {
            get { return fireSpeed; }
            set { fireSpeed = value; }
        }

        public int AmmoUp
        {
            get { return ammoUp; }
            set { ammoUp = value; }
        }

        public float AccuracyUp
        {
            get { return accuracyUp; }
            set { accuracyUp = value; }
        }

        public float CooltimeCtl
        {
            get { return cooltimeCtl; }
            set { cooltimeCtl = value; }
        }

        /// <summary>
        /// Clears the control and buff flags on death, but leaves godmode and uav as they are, and
        /// does not touch HP or the multipliers.
        /// </summary>
        public void InitAtDie()
        {
            hold = false;
            stun = false;
            knockback = false;

            pulling = false;
            dash = false;
            invincibility = false;
            atkup = false;
            flashbang = false;

            emp = false;
            immunity = false;
            infinityammo = false;
        }

        /// <summary>
        /// Uses the table's HP as both max and current HP, with no weapon table.
        /// </summary>
        public void InitStatus(ITEM_Table.Row table)
        {
            InitStatus(table, null, table.HP, table.HP);
        }

        public void InitStatus(ITEM_Table.Row table, ITEM_Table.Row weaponTable, float _maxhp, float _hp, float _exthp = 0)
        {
            MAXHP = _maxhp;
            HP = _hp;
            ExtHP = _exthp;

            // Example: table SPEED 100 and weapon SPEED 90 give 1.0 × 0.9 = 0.9. Without a weapon
            // table it stays 1.0.
            SpeedMv = table.SPEED * 0.01f;
            if (weaponTable != null)
                SpeedMv *= weaponTable.SPEED * 0.01f;
            SpeedCtl = 1;

            SpeedLoad = 1;

            ZoomSpeedUp = 1;

            FireSpeed = 1;
            AccuracyUp = 1;
            AmmoUp = 0;

            CooltimeCtl = 1;

            hold = false;
            stun = false;
            knockback = false;

            pulling = false;
            dash = false;
            invincibility = false;
            atkup = false;
            flashbang = false;

            emp = false;
            immunity = false;
            infinityammo = false;
        }
    }
    #endregion

    void Awake()
    {
    }

    /// <summary>
    /// Rebuilds the entity after a reconnect. Status is reset from the tables, then the buff list
    /// and gear are cleared, then slot cooldowns are recomputed and the render effects are
    /// refreshed. ClearBuffInteraction resets no status flags itself, so InitStatus has to run
    /// first.
    /// </summary>
    public virtual void InitReconnect(int maxhp, int hp, int extrahp)
    {
        status.InitStatus(table, m_WeaponTable, maxhp, hp, extrahp);
        // Null-checked, as in the buff code.
        if (godmodeEffect != null)
            godmodeEffect.SetActive(false);

        ClearBuffInteraction();
        ClearGearAction();

        // Runs for every slot, including empty ones, and passes the slot's action row to
        // XActionManager.
        for (int i = 0; i < equipAction.Length; i++)
            XActionManager.ActionCooltime(this, equipAction[i], true);

        if (render != null)
            render.UpdateEffect();
    }

    public virtual void SetRenderer()
    {
    }
        
	public virtual void Damage( GameObject _target ){
	}

    /// <summary>damaged processing</summary>
    public virtual void Damaged(XRootEntity _shooter, short currentHP, DAMAGE_TYPE killType, HIT_TYPE hitType ,short currentExtHP, XRootEntity realShooter, ITEM_CODE attackItem)
    {
        // Records the shooter and stamps lastAttackedTime before HP changes.
        lastAttackedEntity = _shooter;

        status.HP = currentHP;
        status.ExtHP = currentExtHP;

        // At zero HP the attacker reference is dropped and death is handled before the hit
        // feedback and HP UI below.
        if (currentHP <= 0)
        {
            lastAttackedEntity = null;
            SetDead(_shooter, killType);
        }

        if (_shooter != null && _shooter.myViewer == true)
        {
            if (unitInfo != null)
                unitInfo.ShowInfo();
            // The target-hit marker is raised here only for knife and grenade kill types, and only
            // when the shooter is the entity being viewed.
            switch (killType)
            {
                case DAMAGE_TYPE.KNIFE_BODY:
                case DAMAGE_TYPE.KNIFE_HEAD:
                case DAMAGE_TYPE.GRENADE_FULL:
                case DAMAGE_TYPE.GRENADE_HALF:
                    XUIIngameController.bTargetHit = true;
                    break;
            }
        }

        UpdateHpUI();
    }

    public virtual void SetDead(XRootEntity _shooter = null, DAMAGE_TYPE killType = DAMAGE_TYPE.NONE, int itemCode = 0)
    {
        // Resets the successive kill count. When this is the viewed entity, it switches the camera
        // to the death view and remembers the killer.
        IsDead = true;
        successiveKill = 0;

        if (myViewer == true)
        {
            XEntityController.Instance.lastAttacker = _shooter;
            XEntityController.Instance.eCameraView = eCamera_View.eCAMERA_death;
        }

        avoid = false;
        gravity = false;
        airborne = false;

        if (property != null)
        {
            property.UpdateDeath(killType);
            // Passing true also collects colliders on inactive children, so a child enabled later
            // stays non-hittable.
            Collider[] colliders = property._3rd_Mesh.GetComponentsInChildren<Collider>(true);
            for (int i = 0; i < colliders.Length; i++)
            {
                colliders[i].enabled = false;
            }
        }

        if (deadAudioClip != null && 0 < deadAudioClip.Length)
        {
            // Random.Range with int bounds excludes the upper bound, so any index from 0 to
            // Length-1 may be picked.
            AudioClip clip = deadAudioClip[UnityEngine.Random.Range(0, deadAudioClip.Length)];
            if (clip != null)
            {
                XSoundManager.Instance.PlayFXSound(clip, myViewer, transform.position, eSoundLayer.ThirdPriority, 1f, 1f, 128);
            }
        }
    }

    protected virtual void SetShock(Vector3 dir, bool headshot = false)
    {
    }
        
    /// <summary>
    /// 힐
    /// </summary>
    public virtual void Heal(short currentHP)
    {
        // Sets HP absolutely to the server value instead of adding an amount, then refreshes the
        // HUD.
        status.HP = currentHP;
        UpdateHpUI();
    }

    public virtual IEnumerator Resurrect(Vector3 pos, Vector3 rot, float maxhp, float hp, float extrahp) { yield return null; }
    public virtual IEnumerator Respawn(byte respawnIndex) { yield return null; }
    public virtual void RespawnPosition(Vector3 position, Vector3 eulerAngles, float maxhp, float hp, float extrahp) { }
    public virtual IEnumerator Revive(Vector3 pos, Vector3 rot, float maxhp, float hp, float exthp) { yield return null; }
    #region execute and ResponseBuff

    public virtual void ResponseFixMove(Vector3 direction, AnimationCurve forceCurve, float totTime)
    {
    }
    protected virtual void ResponseDash(XBuffInterValue interVal)
    {
    }

    protected virtual void ResponseKnockBack(XBuffInterValue interVal)
    {
    }

    protected virtual void ResponsePulling(XBuffInterValue interVal)
    {
    }

    /// <summary>
    /// Load callback for the teleport start effect. The buff entry stored under "buffInterVal"
    /// gives its position and update value.
    /// </summary>
    protected void LoadWarpEffect(realData_t data)
    {
        if (data.asset == null)
            return;

        XBuffInterValue interVal = (XBuffInterValue)data.Get("buffInterVal");


        GameObject go = XActionManager.ActionData.GetMPObject(data.asset, true);
        go.transform.localPosition = interVal.targetPos;
        go.transform.localScale = Vector3.one;
        go.transform.localRotation = Quaternion.identity;
        go.SendMessage("UpdateValue", interVal.updateValue, SendMessageOptions.DontRequireReceiver);
        go.SendMessage("NcStart", SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// Queues the pooled pre-teleport effect. The key put here has to match the one LoadWarpEffect
    /// reads back.
    /// </summary>
    void ResponseBeginWarp(XBuffInterValue interVal)
    {
        RESOURCE_Table.Row resource = XTableManager.TableResource.Get(RESOURCE_CODE.EFF_TELEPORT_BEFORE);
        if (resource == null)
            return;


        load_t load = new load_t(gameObject, LoadWarpEffect, resource);
        load.Put("buffInterVal", interVal);
        XUpdateManager.Open(load);
    }

    protected virtual void ResponseWarp(XBuffInterValue interVal)
    {
    }

    protected virtual void ResponseBlink(XBuffInterValue interVal)
    {
    }

    protected virtual void ResponseJump(XBuffInterValue interVal, int buffValue)
    {
    }

    protected virtual void ResponseFlashBang(XBuffInterValue interVal, Vector3 effectPos, Vector3 effectRot)
    {
    }

    protected virtual void ResponseImmunity()
    {
        UpdateBuff();
    }

    /// <summary>
    /// 쿨타임 감소
    /// </summary>
    protected virtual void ResponseCooltimeDecrease(XBuffInterValue interVal)
    {
        // Changes remaining slot cooldowns by the buff amount, which is either a percent of the
        // slot's full cooldown or a flat value.
        if (interVal == null || interVal.buffTable == null)
            return;

        float tempCooltime = 0.0f;
        for (int i = 0; i < actionTotalCoolTime.Length; ++i)
        {
            if (actionCoolTime[i] <= 0)
                continue;

            tempCooltime = 0.0f;
            BuffValue(interVal.buffTable.VALUE_TYPE_01, interVal.buffVal01, actionTotalCoolTime[i], ref tempCooltime);
            // A DEBUFF-class buff lowers the remaining time and any other class raises it.
            // Example: total 10, PERCENT 20, remaining 1.5 under a debuff: 1.5 − 2 = −0.5, so the
            // slot goes negative.
            actionCoolTime[i] -= interVal.buffTable.CLASS == BUFF_CLASS.DEBUFF ? tempCooltime : -tempCooltime;

            //UPDATE TO VALUE
            if (actionCoolTime[i] < 0)
            {
                // A negative result makes the slot ready at once on the owning client. Mirrored
                // copies hold 0.1 so the owner decides readiness.
                if (IsMyObject)
                    ActiveGearSlot(i);
                else
                    actionCoolTime[i] = 0.1f;
            }
        }
    }

    /// <summary>
    /// 액션 슬롯 사용
    /// </summary>
    /// <param name="slot"> 0~2 AcitonSlot, -1 ActionStackCount</param>
    public void ActiveGearSlot(int slot, short stack = -1)
    {
        // Guards only the upper bound and a missing action; callers pass slots from 0 up.
        if (equipAction.Length <= slot || equipAction[slot] == null)
            return;
        actionCoolTime[slot] = 0f;
        // A stack of -1, the default, means the table's STACK_COUNT_USE.
        actionStackCount[slot] = stack == -1 ? equipAction[slot].STACK_COUNT_USE : stack;
    }

    protected void UpdateBuff()
    {
        // Rebuilds status for every buff entry (one pass per entry, so types shared by several
        // entries repeat), then checks whether the current cast is still allowed.
        for (int i = 0; i < BuffInterValueList.Count; ++i)
            UpdateBuffInteraction(BuffInterValueList[i]);

        CheckCancelMyAction();
    }

    /// <summary>
    /// Recomputes the status field for interVal's buff type from all list entries of that type.
    /// interVal may already be removed from the list, as in RemoveBuffInteraction, in which case
    /// only the remaining entries count.
    /// </summary>
    protected virtual void UpdateBuffInteraction(XBuffInterValue interVal)
    {
        if (interVal == null || interVal.buffTable == null)
            return;

        XBuffInterValue value;
        float prevVal = 0;
        float postVal = 0;

        // Flag types return on the first match, leaving the flag set while any buff of that type
        // remains. Value types keep running to collect the largest debuff into prevVal and the
        // largest other-class value into postVal.
        for (int i = BuffInterValueList.Count - 1; i >= 0; --i)
        {
            value = BuffInterValueList[i];
            if (value == null || value.buffTable == null || interVal.buffTable.TYPE != value.buffTable.TYPE)
                continue;

            switch (value.buffTable.TYPE)
            {
                // A flag case is reached only when an entry of this type still exists, so
                // returning here skips the clearing switch below.
                case DEFINE_BUFF_TYPE.ATK_UP:
                    status.atkup = true;
                    return;
                case DEFINE_BUFF_TYPE.SPEED_MOVE:
                    {
                        // Percent values are taken against GetNormalSpeed; the other value types
                        // use 1, except AMMO_UP, which uses the weapon's AMMO.
                        if (value.buffTable.CLASS == BUFF_CLASS.DEBUFF)
                            BuffValue(value.buffTable.VALUE_TYPE_01, value.buffVal01, GetNormalSpeed(), ref prevVal);
                        else
                            BuffValue(value.buffTable.VALUE_TYPE_01, value.buffVal01, GetNormalSpeed(), ref postVal);
                        break;
                    }
                case DEFINE_BUFF_TYPE.SPEED_CONTROL:
                    if (value.buffTable.CLASS == BUFF_CLASS.DEBUFF)
                        BuffValue(value.buffTable.VALUE_TYPE_01, value.buffVal01, 1f, ref prevVal);
                    else
                        BuffValue(value.buffTable.VALUE_TYPE_01, value.buffVal01, 1f, ref postVal);
                    break;

                case DEFINE_BUFF_TYPE.PULLING_EFFECT:
                    ResponsePulling(value);
                    return;
                case DEFINE_BUFF_TYPE.KNOCKBACK:
                    ResponseKnockBack(value);
                    return;

                case DEFINE_BUFF_TYPE.STUN:
                    status.stun = true;
                    stunType = value.buffTable.EFFECT_VALUE_01;
                    return;
                case DEFINE_BUFF_TYPE.FLASHBANG:
                    status.flashbang = true;
                    if (property != null)
                        property.eUpperOverride = eANIMATION_UPPER.FLASH_BANG;
                    return;
                case DEFINE_BUFF_TYPE.UAV:
                    status.uav = true;
                    return;
                case DEFINE_BUFF_TYPE.IMMUNITY:
                    status.immunity = true;
                    return;
                case DEFINE_BUFF_TYPE.EMP:
                    status.emp = true;
                    return;

                case DEFINE_BUFF_TYPE.RELOAD_UP:
                    if (value.buffTable.CLASS == BUFF_CLASS.DEBUFF)
                        BuffValue(value.buffTable.VALUE_TYPE_01, value.buffVal01, 1f, ref prevVal);
                    else
                        BuffValue(value.buffTable.VALUE_TYPE_01, value.buffVal01, 1f, ref postVal);
                    break;
                case DEFINE_BUFF_TYPE.ZOOM_SPD_UP:
                    if (value.buffTable.CLASS == BUFF_CLASS.DEBUFF)
                        BuffValue(value.buffTable.VALUE_TYPE_01, value.buffVal01, 1f, ref prevVal);
                    else
                        BuffValue(value.buffTable.VALUE_TYPE_01, value.buffVal01, 1f, ref postVal);
                    break;
                case DEFINE_BUFF_TYPE.AMMO_UP:
                    if (value.buffTable.CLASS == BUFF_CLASS.DEBUFF)
                        BuffValue(value.buffTable.VALUE_TYPE_01, value.buffVal01, m_WeaponTable.AMMO, ref prevVal);
                    else
                        BuffValue(value.buffTable.VALUE_TYPE_01, value.buffVal01, m_WeaponTable.AMMO, ref postVal);
                    break;
                case DEFINE_BUFF_TYPE.ACCURACY_UP:
                    if (value.buffTable.CLASS == BUFF_CLASS.DEBUFF)
                        BuffValue(value.buffTable.VALUE_TYPE_01, value.buffVal01, 1f, ref prevVal);
                    else
                        BuffValue(value.buffTable.VALUE_TYPE_01, value.buffVal01, 1f, ref postVal);
                    break;
                case DEFINE_BUFF_TYPE.INFINITY_AMMO:
                    status.infinityammo = true;
                    return;
                case DEFINE_BUFF_TYPE.COOLTIME_DECREASE:
                    if (value.buffTable.CLASS == BUFF_CLASS.DEBUFF)
                        BuffValue(value.buffTable.VALUE_TYPE_01, value.buffVal01, 1f, ref prevVal);
                    else
                        BuffValue(value.buffTable.VALUE_TYPE_01, value.buffVal01, 1f, ref postVal);
                    break;

                case DEFINE_BUFF_TYPE.INVINCIBLE:
                    status.godmode = true;
                    if (godmodeEffect != null)
                        godmodeEffect.SetActive(true);
                    if (myViewer)
                        XUIManager.Instance.ShowHUDEffect(144, true);
                    return;
            }
        }

        // Reached for a flag type only when no matching entry is left (so the flag is cleared),
        // and for a value type after both maxima are collected.
        switch (interVal.buffTable.TYPE)
        {
            case DEFINE_BUFF_TYPE.ATK_UP:
                status.atkup = false;
                break;
            case DEFINE_BUFF_TYPE.SPEED_MOVE:
                // Example: normal speed 0.9, no debuff, a buff worth 0.1 gives 0.9 + 0 − 0.1 =
                // 0.8.
                status.SpeedMv = GetNormalSpeed() + prevVal - postVal;
                break;
            case DEFINE_BUFF_TYPE.SPEED_CONTROL:
                // Example: one buff of PERCENT 20 on base 1 gives postVal 0.2 and SpeedCtl 0.8;
                // with no entries left it returns to 1.
                status.SpeedCtl = 1 + prevVal - postVal;
                break;

            case DEFINE_BUFF_TYPE.STUN:
                status.stun = false;
                break;
            case DEFINE_BUFF_TYPE.PULLING_EFFECT:
                status.pulling = false;
                skillSpeed = 0;
                break;
            case DEFINE_BUFF_TYPE.KNOCKBACK:
                status.knockback = false;
                skillSpeed = 0;
                return;
            case DEFINE_BUFF_TYPE.FLASHBANG:
                status.flashbang = false;
                if (property != null)
                    property.eUpperOverride = eANIMATION_UPPER.NULL;
                break;
            case DEFINE_BUFF_TYPE.UAV:
                status.uav = false;
                break;
            case DEFINE_BUFF_TYPE.IMMUNITY:
                status.immunity = false;
                // When immunity ends on the owning client, every AOE field object re-checks this
                // entity as a target.
                if (IsMyObject == true)
                {
                    for (int i = 0; i < XEntityManager.Instance._entityList.Count; ++i)
                    {
                        var entity = XEntityManager.Instance._entityList[i];
                        if (entity == null || entity.entityType != OBJECT_TYPE.OBJECT)
                            continue;

                        XAOEField aoe = entity as XAOEField;
                        if (aoe == null)
                            continue;

                        aoe.CheckTarget(this, true);
                    }
                }
                break;
            case DEFINE_BUFF_TYPE.EMP:
                status.emp = false;
                break;

            case DEFINE_BUFF_TYPE.RELOAD_UP:
                status.SpeedLoad = 1 + (prevVal - postVal);
                break;
            case DEFINE_BUFF_TYPE.ZOOM_SPD_UP:
                status.ZoomSpeedUp = 1 + (prevVal - postVal);
                break;
            case DEFINE_BUFF_TYPE.AMMO_UP:
                status.AmmoUp = (int)(prevVal - postVal);
                break;
            case DEFINE_BUFF_TYPE.ACCURACY_UP:
                status.AccuracyUp = 1 - (prevVal - postVal);
                break;
            case DEFINE_BUFF_TYPE.INFINITY_AMMO:
                status.infinityammo = false;
                break;
            case DEFINE_BUFF_TYPE.COOLTIME_DECREASE:
                // Clamped at 0 so the cooldown multiplier never goes negative.
                status.CooltimeCtl = Mathf.Max(0.0f, 1 + (prevVal - postVal));
                break;


            case DEFINE_BUFF_TYPE.INVINCIBLE:
                status.godmode = false;
                if (godmodeEffect != null)
                    godmodeEffect.SetActive(false);
                return;
        }
    }

    /// <summary>
    /// Base move speed from the entity and weapon tables, both in percent. It returns 0 when table
    /// is null, even if a weapon table is set.
    /// </summary>
    public float GetNormalSpeed()
    {
        float weaponPrimarySpeed = 0f;
        if(this.table != null)
        {
            weaponPrimarySpeed = table.SPEED * 0.01f;
        }
        if (m_WeaponTable != null)
            weaponPrimarySpeed *= m_WeaponTable.SPEED * 0.01f;
        return weaponPrimarySpeed;
    }
    /// <summary>
    /// Queues the command's hit effect when its HIT_FX resource exists; the value made here goes to
    /// the effect through LoadHitEffect.
    /// </summary>
    public virtual void ExecuteCommand(XRootEntity caster, ITEM_CODE itemCode, COMMAND_Table.Row cmdTable)
    {
        GameDesignData.RESOURCE_Table.Row resource = XTableManager.TableResource.Get(cmdTable.HIT_FX);
        if (resource != null)
        {
            load_t load = new load_t(gameObject, LoadHitEffect, resource);
            load.Put("value", XActionManager.MakeUpdateValue(this, caster, 0, itemCode, cmdTable.ACTION, cmdTable.LEVEL));
            XUpdateManager.Open(load);
        }
    }

    /// <summary>
    /// Adds a new buff to the list, starts its effect, and runs the responses that must happen on
    /// add.
    /// </summary>
    public virtual void ResponseBuffInteraction(BUFF_CODE buffCode, ITEM_CODE itemCode, ACTION_TYPE actionType, short level, XRootEntity caster, Vector3 effectPos, Vector3 effectRot, Vector3 targetPos, Vector3 targetRot, ushort buffId)
    {
        XBuffInterValue buffInterVal = null;
        for (int i = 0; i < BuffInterValueList.Count; i++)
        {
            buffInterVal = BuffInterValueList[i];
            // A buffId already in the list is ignored, so a repeated add does not stack.
            if (buffInterVal.buffID == buffId)
            {
                return;
            }
        }
        // A null result means the buff could not be built, and nothing is added.
        buffInterVal = XActionManager.MakeBuffInterVal(this, caster, buffId, buffCode, itemCode, actionType, level, targetPos, targetRot);
        if (buffInterVal == null) { return; }

        // 이펙트 로드
        LoadBuffEffect(buffInterVal);

        // The entry joins the list only here, after its effect load is queued;
        // ExecuteBuffInteraction later applies its values.
        BuffInterValueList.Add(buffInterVal);

        switch (buffInterVal.buffTable.TYPE)
        {
            case DEFINE_BUFF_TYPE.FLASHBANG:
                ResponseFlashBang(buffInterVal, effectPos, effectRot);
                break;
            case DEFINE_BUFF_TYPE.WARP:
                ResponseBeginWarp(buffInterVal);
                break;
            case DEFINE_BUFF_TYPE.BLINK:
                break;
        }
    }

    /// <summary>
    /// Keeps the larger of preVal and this buff's amount. PERCENT gives buffValue% of original, and
    /// any other type gives buffValue itself. Example: PERCENT 30 on 5 gives 1.5, which replaces a
    /// preVal of 1.0; a flat 0.8 would leave 1.0.
    /// </summary>
    protected void BuffValue(DEFINE_VALUE_TYPE buffType, float buffValue, float original, ref float preVal)
    {
        if (buffType == DEFINE_VALUE_TYPE.PERCENT)
        {
            original = buffValue * 0.01f * original;
            if (original > preVal)
                preVal = original;
        }
        else
        {
            original = buffValue;
            if (original > preVal)
                preVal = original;
        }
    }

    /// <summary>
    /// Applies the server's HP numbers for the HP buff types, then refreshes the HUD. Other types
    /// return without touching the UI.
    /// </summary>
    protected virtual void UpdateBuffStatus(DEFINE_BUFF_TYPE type, int buffValue1, int buffValue2)
    {
        switch (type)
        {
            case DEFINE_BUFF_TYPE.HEAL:
            case DEFINE_BUFF_TYPE.HOT:
                // Heal also refreshes the HUD, so these types update it twice.
                Heal((short)buffValue1);
                break;
            case DEFINE_BUFF_TYPE.OVER_HEAL:
                status.ExtHP = buffValue1;
                status.HP = buffValue2;
                break;
            // MAXHP is written before HP so the final hpRate uses the new maximum.
            case DEFINE_BUFF_TYPE.MAX_HP:
                status.MAXHP = buffValue1;
                status.HP = buffValue2;
                break;
            default:
                return;
        }
        
        UpdateHpUI();
    }

    /// <summary>
    /// Stores the server values on the matching entry, rebuilds its status, cancels a cast the
    /// status now blocks, then runs the type-specific response and HP update.
    /// </summary>
    public virtual void ExecuteBuffInteraction(ushort buffId, int buffValue1, int buffValue2)
    {
        XBuffInterValue value = null;
        for (int i = 0; i < BuffInterValueList.Count; i++)
        {
            if (BuffInterValueList[i] == null || BuffInterValueList[i].buffID != buffId)
                continue;

            value = BuffInterValueList[i];
            value.buffVal01 = buffValue1;
            value.buffVal02 = buffValue2;
			break;
        }

        // With no matching id, value is null and this call returns at once, as does the rest of
        // the method.
        UpdateBuffInteraction(value);
        CheckCancelMyAction();
        
        if (value == null || value.buffTable == null)
            return;

        switch (value.buffTable.TYPE)
        {
            case DEFINE_BUFF_TYPE.DASH:
                ResponseDash(value);
                break;
            case DEFINE_BUFF_TYPE.AIRBORNE:
                ResponseJump(value, buffValue1);
                break;
            case DEFINE_BUFF_TYPE.IMMUNITY:
                ResponseImmunity();
                break;
            case DEFINE_BUFF_TYPE.COOLTIME_CON:
                ResponseCooltimeDecrease(value);
                break;
        }

        // A UAV placed by the viewed entity on someone else raises the hit marker.
        if (value.caster != null && value.caster != this && value.caster.myViewer == true
            && value.buffTable.TYPE == DEFINE_BUFF_TYPE.UAV)
        {
            XUIIngameController.bTargetHit = true;
        }

        // Runs after the responses above, so HP buff types change HP last.
        UpdateBuffStatus(value.buffTable.TYPE, buffValue1, buffValue2);
    }

    /// <summary>
    /// Releases every pooled buff effect and render effect, then empties the list. Status flags and
    /// multipliers are left as they are.
    /// </summary>
    public virtual void ClearBuffInteraction()
    {
        XBuffInterValue interval = null;

        // 모든 버프fx를 삭제한다.
        for (int i = 0; i < BuffInterValueList.Count; i++)
        {
            interval = BuffInterValueList[i];
            if (interval == null)
                continue;

            if (interval.buffEffect != null)
            {
                GameDesignDataExtend.ReleaseMPObject(interval.buffEffect);
                interval.buffEffect = null;
            }

            // Entries without a table still have their effect released but skip the render call.
            if (interval.buffTable == null)
                continue;
            if (render != null)
                render.RemoveEffectType(interval.buffID, interval.buffTable.TYPE, (int)interval.buffTable.CLASS);
        }

        // 연산과 변수들은 초기화한다.
        BuffInterValueList.Clear();
    }

    /// <summary>
    /// Removes every entry with buffId, then rebuilds that buff type's status from the remaining
    /// entries.
    /// </summary>
    public virtual void RemoveBuffInteraction(ushort buffId, int buffValue1, int buffValue2)
    {
        XBuffInterValue value = null;
        // Goes backward so RemoveAt does not skip elements; if the id appears more than once,
        // value ends up as the lowest-index match.
        for (int i = BuffInterValueList.Count - 1; i >= 0; --i)
        {
            if (BuffInterValueList[i].buffID != buffId)
                continue;

            value = BuffInterValueList[i];
            BuffInterValueList.RemoveAt(i);
        }

        // Called after removal, so a flag stays set only when another buff of the same type
        // remains.
        UpdateBuffInteraction(value);

        if (value == null) { return; }

        if (value.buffEffect != null)
        {
            GameDesignDataExtend.ReleaseMPObject(value.buffEffect);
            value.buffEffect = null;
        }

        if (value.buffTable == null)
            return;
        if (render != null)
            render.RemoveEffectType(buffId, value.buffTable.TYPE, (int)value.buffTable.CLASS);

        // Lets the removal message carry final HP values for the HP buff types.
        UpdateBuffStatus(value.buffTable.TYPE, buffValue1, buffValue2);

        switch (value.buffTable.TYPE)
        {
            case DEFINE_BUFF_TYPE.WARP:
                ResponseWarp(value);
                break;

            case DEFINE_BUFF_TYPE.BLINK:
                ResponseBlink(value);
                break;

            case DEFINE_BUFF_TYPE.IMMUNITY:
                ResponseImmunity();
                break;
        }
    }

    /// <summary>
    /// Load callback that places the pooled hit effect at the entity's current position and starts
    /// it; SendMessage with DontRequireReceiver skips objects that lack the handler.
    /// </summary>
    protected void LoadHitEffect(realData_t data)
    {
        if (data.asset == null)
            return;

        XValue value = (XValue)data.Get("value");
        GameObject go = XActionManager.ActionData.GetMPObject(data.asset, true);
        go.transform.localPosition = transform.position;
        go.transform.localScale = Vector3.one;
        go.transform.localRotation = Quaternion.identity;
        go.SendMessage("UpdateValue", value, SendMessageOptions.DontRequireReceiver);
        go.SendMessage("NcStart", SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// Load callback that attaches the pooled buff effect as a child of this entity, at zero
    /// offset, and stores it on the entry so removal can release it.
    /// </summary>
    protected void LoadBuffEffect(realData_t data)
    {
        if (data.asset == null)
            return;

        XBuffInterValue buffInterVal = (XBuffInterValue)data.Get("buffInterVal");

        buffInterVal.buffEffect = XActionManager.ActionData.GetMPObject(data.asset, true);
        buffInterVal.buffEffect.transform.parent = transform;
        buffInterVal.buffEffect.transform.localPosition = Vector3.zero;
        buffInterVal.buffEffect.transform.localScale = Vector3.one;
        buffInterVal.buffEffect.transform.localRotation = Quaternion.identity;
        buffInterVal.buffEffect.SendMessage("UpdateValue", buffInterVal.updateValue, SendMessageOptions.DontRequireReceiver);
        buffInterVal.buffEffect.SendMessage("NcStart", SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// Buffs with a HOLDING_TIME of 0 or less get no render effect type and no effect object.
    /// </summary>
    protected void LoadBuffEffect(XBuffInterValue interVal)
    {
        // Passing this method to load_t selects the realData_t overload above as the callback.
        if (interVal == null || interVal.buffTable == null || interVal.buffTable.HOLDING_TIME <= 0)
            return;

        if (render != null)
            render.SetEffectType(interVal.buffID, (int)interVal.buffTable.CODE, interVal.buffTable.LEVEL);

        GameDesignData.RESOURCE_Table.Row resource = XTableManager.TableResource.Get(interVal.buffTable.BUFF_FX);
        if (resource != null)
        {
            load_t load = new load_t(gameObject, LoadBuffEffect, resource);
            load.Put("buffInterVal", interVal);
            XUpdateManager.Open(load);
        }
    }

    /// <summary>
    /// Shows the HUD of the first listed buff that has one, only for the viewed entity. It hides
    /// the HUD when no such buff is left and does nothing if the same HUD is already up.
    /// </summary>
    protected void UpdateBuffHUD()
    {
        if (myViewer == false)
            return;

        XBuffInterValue interVal = null;
        for (int i = 0; i < BuffInterValueList.Count; i++)
        {
            interVal = BuffInterValueList[i];
            if (interVal != null && interVal.buffTable != null && interVal.buffTable.BUFF_HUD != RESOURCE_CODE.NONE)
                break;

            interVal = null;
        }

        if (interVal == null)
        {
            if (lastHUD != 0)
                XUIManager.Instance.HideBuffHUD(0);

            lastHUD = 0;
            return;
        }

        // lastHUD stores the resource code as int, so the compare uses the same cast.
        if (lastHUD == (int)interVal.buffTable.BUFF_HUD)
            return;

        //기존 버프와 다를 때 표시
        XUIManager.Instance.ShowBuffHUD(interVal);
        lastHUD = (int)interVal.buffTable.BUFF_HUD;
    }

    /// <summary>
    /// Returns the newest non-passive buff of the given class by scanning from the end of the list,
    /// or null when there is none.
    /// </summary>
    public XBuffInterValue GetLastBuff(int buffClass = BUFF_CLASS.DEBUFF)
    {
        XBuffInterValue buffInterVal = null;
        for (int i = BuffInterValueList.Count - 1; i >= 0; --i)
        {
            buffInterVal = BuffInterValueList[i];
            if (buffInterVal == null || buffInterVal.buffTable == null || buffInterVal.isPassive || buffInterVal.buffTable.CLASS != (BUFF_CLASS)buffClass)
                continue;

            return buffInterVal;
        }

        return null;
    }
    #endregion

    public virtual void UpdateHpUI()
    {
        // HUD HP
        if (myViewer == true)
        {
            XUIIngameController uiHp = XUIManager.Instance.GetUIUnit(UI_CODE.IngameController) as XUIIngameController;
            if (uiHp != null)
            {
                //fix hp value
                float fixHP = status.HP * 0.1f;
                // HUD values are one tenth of the real values. Any HP above 0 and below 10 shows 1
                // so a living entity never reads 0. Example: HP 5 shows 1, HP 255 shows 25, and
                // MAXHP 1000 shows 100.
                if (0 < status.HP && status.HP < 10)
                    fixHP = 1;

                uiHp.UpdateHP((short)fixHP, (short)(status.MAXHP * 0.1f), (short)(status.ExtHP * 0.1f));
            }
        }
    }
    
    // 액션 사용 시작
    public virtual void SwitchGearWeapon(XCastAction castingAction)
    {
        // Runs only while a cast is active; it swaps the gear weapons without starting the action.
        if (castingAction.IsCasting == false)
            return;

        if (property != null)
            property.firstStart = false;

        // 무기만 바꿔준다.
        for (int i = 0; i < gearSocket.Count; i++)
        {
            if (gearSocket[i] == null)
                continue;
            // For the viewed entity, only gear meant for the first-person view stays visible;
            // every other entity shows all of its gear.
            if (myViewer == true && gearSocket[i].camView != eCamera_View.eCAMERA_1st)
                gearSocket[i].MeshVisible(false);
            else
                gearSocket[i].MeshVisible(true);

            XGearWeapon gearWeapon = gearSocket[i].gameObject.GetComponent<XGearWeapon>();
            if (gearWeapon == null)
                continue;
			gearWeapon.SetParameter( this, castingAction.itemCode, castingAction.actionTable, 0 );
        }
    }
    /// <summary>
    /// Gives each gear weapon the target info and action id and sets startAction. It applies the
    /// same visibility rule as SwitchGearWeapon.
    /// </summary>
    public virtual void StartGearAction(ref ActionTargetInfo targetInfo, ushort actionId)
    {
        for (int i = 0; i < gearSocket.Count; i++)
        {
            if (gearSocket[i] == null)
                continue;

            XGearWeapon gearWeapon = gearSocket[i].gameObject.GetComponent<XGearWeapon>();
                 
            if (gearWeapon != null)
            {
                if (myViewer == true && gearSocket[i].camView != eCamera_View.eCAMERA_1st)
                    gearSocket[i].MeshVisible(false);
                else
                    gearSocket[i].MeshVisible(true);

                gearWeapon.SetTargetInfo(ref targetInfo);
                gearWeapon.startAction = true;
                gearWeapon.SetActionID(actionId);
            }
        }
    }

    /// <summary>
    /// Returns the entity to its normal weapon after a gear action. It restores weapon animation
    /// and shooter modes, fixes first- or third-person visibility, destroys and releases the gear,
    /// then clears the cast and action locks.
    /// </summary>
    public virtual void ClearGearAction()
    {
        
        XWeapon weapon;

        #region 무기
        for (int i = 0; i < weaponSocket.Count; i++)
        {
            weapon = weaponSocket[i];
            if (weapon == null)
                continue;

            // First-person weapons send their weapon to property's SetAnimation1st.
            if (weapon.camView == eCamera_View.eCAMERA_1st)
            {
                object[] datas = new object[] { weapon };
                if (property != null)
                    property.SendMessage("SetAnimation1st", datas);
            }

            XShooter shooter = weapon.GetComponent<XShooter>();
            if (shooter != null)
            {
                shooter.ManualMode = false;
                shooter.UseManualShot = false;
            }
        }

        if (property != null)
        {
            // In first-person view the third-person body is hidden and the first-person weapon
            // mesh is shown. In any other case the reverse holds.
            if (myViewer == true && XEntityController.Instance.eCameraView == eCamera_View.eCAMERA_1st)
            {
                property._3rdEnable(false);

                if (property._1st_Weapon != null)
                {
                    weapon = property._1st_Weapon.GetComponent<XWeapon>();

                    if (weapon != null)
                    {
                        weapon.SkinnMeshVisible(true);
                    }
                }
            }
            else
            {
                property._3rdWeaponEnabled(true);

                if (property._1st_Weapon != null)
                {
                    weapon = property._1st_Weapon.GetComponent<XWeapon>();

                    if (weapon != null)
                    {
                        weapon.SkinnMeshVisible(false);
                    }
                }
            }

            // Checked before gearSocket.Clear below. It marks firstStart for the viewed entity
            // that had gear, which blocks IsCanZoom until SwitchGearWeapon clears it.
            if (gearSocket.Count > 0 && myViewer == true)
                property.firstStart = true;
        }
        #endregion

        #region 기어
        // Each gear socket object is torn down through its gear components and then returned to
        // the pool.
        for (int i = 0; i < gearSocket.Count; i++)
        {
            if (gearSocket[i] == null)
                continue;

            XGearObject gearObject = gearSocket[i].gameObject.GetComponent<XGearObject>();
            if (gearObject != null)
            {
                gearObject.DestroyGearObject();
            }

            XGearWeapon gearWeapon = gearSocket[i].gameObject.GetComponent<XGearWeapon>();
            if (gearWeapon != null)
            {
                gearWeapon.DestroyWeapon();
            }

            GameDesignDataExtend.ReleaseMPObject(gearSocket[i].gameObject);
        }
        #endregion
        // The socket list is emptied only after every object has been released.
        gearSocket.Clear();
        clearActionDelay = 0f;
        isHoldAction = false;
        castingAction.Clear();
        if (property != null)
        {
            property.eUpperState = eANIMATION_UPPER.NULL;
            property.skillShot = false;
        }

        // Resets the gear button touch tracking for the local hero.
        if (myHero)
            XInputManager.gearButtonTouchID = -1;
    }

    public XEntityHitBox upperBox { get; protected set; }
    /// <summary>
    /// 각 모델과 랙돌에 적용된 트리거 리턴
    /// </summary>
    /// <param name="hitType"> 몸통, 헤드, 랙돌, 리슨 서버컬라이더, </param>
    /// <returns>Trigger Collider</returns>
    public virtual XEntityHitBox GetHitBox(HIT_TYPE hitType) { return null; }
    /// <summary>
    /// Cancels the current cast on the owning client when IsUseAction no longer allows its action,
    /// for example after a stun or EMP buff lands.
    /// </summary>
    void CheckCancelMyAction()
    {
        if (IsMyObject == true && castingAction.IsCasting && IsUseAction(castingAction.actionTable) == false)
        {
            XActionManager.CancelAction(index, true);
        }
    }
}
