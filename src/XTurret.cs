/*
 * Drives a placed turret. The owning client, in single mode or as host, counts down the fire and
 * action timers, picks a target by turret type, and sends shot, action and target messages. Every
 * copy aims its yaw and pitch transforms, draws a laser sight, and plays the shot animation and
 * muzzle flashes. Update always runs UpdateLaser, and runs UpdateControl and UpdateTransform only
 * while IsWork; LateUpdate pushes eUpperState to the animators. SetParameter fills range, shot
 * delay, the action row, the aim cone and the layer, so it must run before the turret works. Shot
 * is the shared visual step, reached from local firing, from Fire on remote copies and from gear
 * interception.
 */
using UnityEngine;
using TypeDefine;
using System.Collections.Generic;

public class XTurret : XGearObject
{
	public eTurretType turretType;

	public XTurretController control;

	public GameObject objMuzzleFlash;

	protected List<GameObject> cachedMuzzleFlash = new List<GameObject>();

	/// <summary>
	/// Seconds the laser sight stays hidden after a shot. Shot resets it and UpdateLaser counts it
	/// down.
	/// </summary>
	protected float hideDelay;

	public GameObject[] objLaser;

	protected List<LineRenderer> cachedLaser = new List<LineRenderer>();

	public float laserRangeRate = 0.3f;

	public float laserHideDelay = 0.5f;

	/// <summary>
	/// Cosine of half the aim cone, set in SetParameter. A value of -1 disables the cone check in
	/// CheckTarget.
	/// </summary>
	protected float dot = -1f;

    private GameDesignData.ACTION_Table.Row action;

    /// <summary>
    /// Seconds until the owner may fire again. It starts at firstShotMotionDelay and SetFire resets
    /// it to control.shotDelay.
    /// </summary>
    protected float fireDelay;
    /// <summary>
    /// Seconds until the turret's action may be used. UpdateControl also uses it to gate SetFire.
    /// </summary>
    protected float actionDelay;
    
	public float firstShotMotionDelay = 1.5f;
	public float shotMotionDelay = 0.6f;

	/// <summary>
	/// Animation state written to the Upper State parameter of every initialized animator in
	/// LateUpdate.
	/// </summary>
	private eTurretAnimation eUpperState;
    
    /// <summary>
    /// Euler angles that UpdateTransform turns toward while there is no target.
    /// </summary>
    private Vector3 rotation;

    protected LayerMask enemyLayer;
    protected LayerMask allyLayer;
    protected LayerMask laserLayer;

	/// <summary>
	/// Reused list holding the single pick result sent with each shot. It is cleared before every
	/// shot.
	/// </summary>
	protected List<PickObject> pickObjectList = new List<PickObject>();

	/// <summary>
	/// Laser origin. The raycast runs from it along its negative up axis.
	/// </summary>
	protected Transform transLaser;
    protected Quaternion oriYaw;
    protected Quaternion oriPitch;
    protected float idleDelay;

    public override bool IsMyObject
    {
        // The turret's logic is owned by the single-mode client or the host. Other clients only
        // mirror it.
        get { return BSM_NetClient.Instance.SingleMode || BSM_NetClient.Instance.IsHost; }
    }

    public override Vector3 NextRotation { get { return rotation; } set { rotation = value; } }

    private Vector3 oriForward = Vector3.forward;

    protected override void Awake()
    {
        base.Awake();

        type = eGearObjectType.Turret;

        if (objMuzzleFlash != null)
        {
            // Creates one flash instance for each non-null muzzle transform. Each is parented with
            // a zeroed local transform and stays inactive until Shot. control must already be
            // assigned here.
            for (int i = 0; i < control.transMuzzleFlash.Length; ++i)
            {                
                if (control.transMuzzleFlash[i] == null)
                    continue;

                GameObject obj = (GameObject)GameObject.Instantiate(objMuzzleFlash);
                obj.transform.parent = control.transMuzzleFlash[i];
                obj.transform.localPosition = Vector3.zero;
                obj.transform.localRotation = Quaternion.identity;
                obj.transform.localScale = Vector3.one;
                obj.SetActive(false);
                
                cachedMuzzleFlash.Add(obj);
            }
        }

        // Each of these loops leaves its field holding the value from the last array entry.
        for( int i = 0; i < control.transPitch.Length; ++i )
            oriPitch = control.transPitch[i].transform.rotation;
            
        for( int i = 0; i < control.transYaw.Length; ++i )
            oriYaw = control.transYaw[i].transform.rotation;

        for( int i = 0; i < control.transLaser.Length; ++i )
            transLaser = control.transLaser[i].transform;

        // Lasers are built only when every laser transform has a matching prefab entry. Instances
        // without a LineRenderer stay attached but are not cached.
        if (objLaser.Length >= control.transLaser.Length)
        {
            for (int i = 0; i < control.transLaser.Length; ++i)
            {
                if (control.transLaser[i] == null || objLaser[i] == null)
                    continue;

                GameObject obj = (GameObject)GameObject.Instantiate(objLaser[i]);
                obj.transform.parent = control.transLaser[i];
                obj.transform.localPosition = Vector3.zero;
                obj.transform.localRotation = Quaternion.identity;
                obj.transform.localScale = Vector3.one;

                LineRenderer li = obj.GetComponent<LineRenderer>();

                if (li == null)
                    continue;

                cachedLaser.Add(li);
            }
        }
    }

    protected override void Start()
    {
        base.Start();

        // Turrets on the local team raycast shots against enemyLayer and others against allyLayer.
        // Both masks include walls, so cover stops a shot. The laser mask includes both sides.
        enemyLayer = GameDesignDataExtend.GetLayerMask(eLayer.wall) | GameDesignDataExtend.GetLayerMask(eLayer.object_enemy) | GameDesignDataExtend.GetLayerMask(eLayer.enemy);
        allyLayer = GameDesignDataExtend.GetLayerMask(eLayer.wall) | GameDesignDataExtend.GetLayerMask(eLayer.object_ally) | GameDesignDataExtend.GetLayerMask(eLayer.ally);
        laserLayer = GameDesignDataExtend.GetLayerMask(eLayer.wall) | GameDesignDataExtend.GetLayerMask(eLayer.object_enemy) | GameDesignDataExtend.GetLayerMask(eLayer.enemy) |
            GameDesignDataExtend.GetLayerMask(eLayer.object_ally) | GameDesignDataExtend.GetLayerMask(eLayer.ally);
    }
	protected override void Update()
	{
		base.Update();

        UpdateLaser();

        // The laser is refreshed even when IsWork is false, so a dead turret still hides its beam.
        if (!IsWork)
            return;

        UpdateControl();

        UpdateTransform();
	}

    void LateUpdate()
    {        
        UpdateAnimator();
    }

    /// <summary>
    /// A dot of -1 means no angle limit. Otherwise targets whose direction dot falls below the cached
    /// value are rejected.
    /// </summary>
    protected bool CheckTarget(XRootEntity target)
    {
        if(target == null || !target.IsAptTarget(false) || !XActionManager.CheckTargetType(this, target, control.targetType))
            return false;

        if (dot != -1)
        {
            // The direction is flattened to the XZ plane, so height does not affect the cone. For
            // example, a 90 degree cone gives a dot of about 0.707, so a target 60 degrees off
            // forward (dot 0.5) is rejected.
            if (Vector3.Dot(transform.forward, Vector3.Normalize(new Vector3(target.transform.position.x - transform.position.x, 0f, target.transform.position.z - transform.position.z))) < dot)
                return false;
        }

        return true;
    }

    /// <summary>
    /// Visual step only. It sets the shot animation for shotMotionDelay, restarts the flashes and
    /// hides the laser for laserHideDelay.
    /// </summary>
    protected virtual void Shot()
    {        
        eUpperState = eTurretAnimation.Shot;
        idleDelay = shotMotionDelay;

		for (int i = 0; i < cachedMuzzleFlash.Count; ++i)
		{
			// Disabling before enabling re-triggers a flash that is still active from an earlier
			// shot.
			if (cachedMuzzleFlash[i].activeInHierarchy)
				cachedMuzzleFlash[i].SetActive(false);
			
			cachedMuzzleFlash[i].SetActive(true);
		}

        hideDelay = laserHideDelay;
    }

    public override void Fire()
    {
        // The owner already plays Shot from SetFire, so only non-owning copies play it here.
        if (IsMyObject)
            return;
            
        Shot();
    }
    
    public override void AttackGearFx(ushort actionId, ushort m_syncIndex)
    {
        // Removes the intercepted gear effect, identified by action and sync index, then plays the
        // shot visuals.
        XActionManager.DestroyGearFx(actionId, m_syncIndex);
        
        Shot();
    }

    protected virtual void SetFire()
    {
        // Firing needs the turret to be attackable, fireDelay to have run out, a valid target, and
        // a clear path as judged by CheckPierceWall.
        if (!IsAttackable)
            return;
        
        if (fireDelay > 0f || selectTarget == null || !selectTarget.IsAptTarget(false))
            return;

        if (!XActionManager.CheckPierceWall(transform.position, selectTarget))
            return;

        // The timer reset and shot visuals happen before the type check. Heal and Gear turrets
        // therefore animate on the same cadence but send no shot info.
        fireDelay = control.shotDelay;

        Shot();

        // 히트 데이터 만들어서 공격 발생
        Vector3 pos = transform.position;
        // The shot origin is the last active muzzle transform. If none is active, it stays at the
        // turret's position; only an empty muzzle array lifts it by 0.1.
        if (control.transMuzzleFlash.Length > 0)
        {
            for (int i = 0; i < control.transMuzzleFlash.Length; ++i)
            {
                if (control.transMuzzleFlash[i] != null && control.transMuzzleFlash[i].gameObject.activeInHierarchy)
                    pos = control.transMuzzleFlash[i].position;
            }
        }
        else
        {
            pos = transform.position;
            pos.y += 0.1f;
        }
        
        if (turretType != eTurretType.Shot)
            return;

        // Aims one unit above the target's pivot.
        Vector3 target = selectTarget.transform.position;
        target.y += 1.0f;
        pickObjectList.Clear();
        
        PickObject data = new PickObject();

        Vector3 diff = target - pos;
        RaycastHit hit = new RaycastHit();
        Ray ray = new Ray(pos, Vector3.Normalize(diff));

        // The ray length equals the distance to the aim point, so a miss means nothing in the mask
        // lies between. In that case the selected target is credited directly, with an UPPER1 hit
        // type and body damage.
        if (Physics.Raycast(ray, out hit, Vector3.Magnitude(diff), TeamType == BSM_NetClient.Instance.myTeam ? enemyLayer : allyLayer))
        {
            // Character hitboxes map head to head damage, upper body, arms and hands to upper body
            // damage, and everything else to body damage. Same-team or dead entities leave only
            // the hit point filled.
            if (hit.collider.gameObject.layer == (GameDesignDataExtend.GetLayer(eLayer.enemy)) || hit.collider.gameObject.layer == (GameDesignDataExtend.GetLayer(eLayer.ally)))
            {
                XEntityHitBox hitBox = hit.collider.GetComponent<XEntityHitBox>();
                XEntity ent = hitBox.Player;

                if (ent != null && TeamType != ent.TeamType && !ent.IsDead)
                {
                    data.m_objectInfo.m_type = ent.entityType;
                    data.m_objectInfo.m_id = ent.index;
                    data.m_hitCount = 1;
                    data.m_hitType = hitBox.hitType;
                    if (hitBox.hitType == HIT_TYPE.HEAD)
                    {
                        data.m_damageType = DAMAGE_TYPE.SHOT_HEAD;
                    }
                    else if (hitBox.hitType == HIT_TYPE.UPPER1 || hitBox.hitType == HIT_TYPE.LEFTUPARM || hitBox.hitType == HIT_TYPE.LEFTDOWNARM ||
                        hitBox.hitType == HIT_TYPE.LEFTHAND || hitBox.hitType == HIT_TYPE.RIGHTUPARM || hitBox.hitType == HIT_TYPE.RIGHTDOWNARM || hitBox.hitType == HIT_TYPE.RIGHTHAND)
                    {
                        data.m_damageType = DAMAGE_TYPE.SHOT_UPPER_BODY;
                    }
                    else
                    {
                        data.m_damageType = DAMAGE_TYPE.SHOT_BODY;
                    }
                }
            }
            else if (hit.collider.gameObject.layer == (GameDesignDataExtend.GetLayer(eLayer.object_enemy)) || hit.collider.gameObject.layer == GameDesignDataExtend.GetLayer(eLayer.object_ally))
            {
                XGearObject gearObj = hit.collider.GetComponent<XGearObject>();

                if (gearObj != null)
                {
                    data.m_damageType = DAMAGE_TYPE.SHOT_BODY;
                    data.m_objectInfo.m_id = gearObj.index;
                    data.m_objectInfo.m_type = gearObj.entityType;
                }
                else
                {
                    data.m_objectInfo.m_type = OBJECT_TYPE.OBJECT;
                }
            }
            else
            {
                data.m_objectInfo.m_type = OBJECT_TYPE.OBJECT;
            }
            
            data.m_pos = hit.point.ToVector3D();
        }
        else
        {
            data.m_objectInfo.m_type = selectTarget.entityType;
            data.m_objectInfo.m_id = selectTarget.index;
            data.m_hitCount = 1;
            data.m_damageType = DAMAGE_TYPE.SHOT_BODY;
            data.m_hitType = HIT_TYPE.UPPER1;
        }

        pickObjectList.Add(data);

        // Sends one shot message per fire, carrying the pick list and the turret's item code,
        // level and pose.
        BSM_NetClient.Instance.Sender.Send_Shot_Info(entityType, index, table.CODE, (byte)table.LEVEL, pickObjectList, transform.position, transform.rotation.eulerAngles);
    }

    private void UseAction()
    {
        // Using the action needs an action row that IsUseAction allows, an elapsed cooldown and,
        // for controlled turrets, a selected target.
        if (action == null || !IsUseAction(action))
            return;
        
        if (actionDelay > 0f)
            return;

        if (control.useControl && null == selectTarget)
            return;

        // COOLTIME is in milliseconds, so 2500 becomes 2.5 seconds.
        actionDelay = action.COOLTIME * 0.001f;

        ActionTargetInfo info = new ActionTargetInfo();
        info.m_installPos = transform.position.ToVector3D();
        info.m_installRot = transform.rotation.eulerAngles.ToVector3D();
        info.m_targetInfo = new ObjectInfo();

        // Target info stays default when there is no valid target, so an uncontrolled turret can
        // use its action with no target.
        if (selectTarget != null && selectTarget.IsAptTarget(false))
        {
            info.m_targetInfo.m_type = selectTarget.entityType;
            info.m_targetInfo.m_id = selectTarget.index;
        }
        
        BSM_NetClient.Instance.Sender.Send_Use_Action(this, action.CODE, table.CODE, transform.position.ToVector3D(), transform.rotation.eulerAngles.ToVector3D(), ref info, action.LEVEL);
    }

    protected virtual void FindShotTarget()
    {
        if (!control.useControl)
            return;

        // The current target is kept while it passes CheckTarget and stays in range, so the turret
        // does not switch every frame.
        if (selectTarget != null && CheckTarget(selectTarget) && XActionManager.CheckInBoundary(transform.position, selectTarget, control.range))
            return;

        XRootEntity newTarget = null;

        var aoeTarget = XActionManager.FindAOETarget(transform, DEFINE_COMMAND_TYPE.DMG, DEFINE_AOE_TYPE.CIRCLE_1, control.range, control.range, control.range, control.pierceWall);
        XRootEntity ent = null;

        // Takes the first candidate in the AOE list that passes CheckTarget, so list order decides
        // priority.
        for (int i = 0; i < aoeTarget.Count; ++i)
        {
            ent = aoeTarget[i].target;

            if (!CheckTarget(ent))
                continue;

            newTarget = ent;

            break;
        }

        // The target is sent only when it changes, with index 0 meaning no target.
        if (selectTarget != newTarget)
            BSM_NetClient.Instance.Sender.Send_Object_Target(index, newTarget != null ? newTarget.index : (ushort)0);

        selectTarget = newTarget;
    }

    private void FindHealTarget()
    {
        if (!control.useControl)
            return;

        // Same flow as shot targeting, but a target whose HP rate reaches 1 is dropped, and
        // full-HP candidates are skipped below.
        if (selectTarget != null && CheckTarget(selectTarget) && XActionManager.CheckInBoundary(transform.position, selectTarget, control.range) && selectTarget.status.nowHPRate < 1f)
            return;

        XRootEntity newTarget = null;

        var aoeTarget = XActionManager.FindAOETarget(transform, DEFINE_COMMAND_TYPE.BUFF, DEFINE_AOE_TYPE.CIRCLE_1, control.range, control.range, control.range, control.pierceWall);

        XRootEntity ent = null;

        for (int i = 0; i < aoeTarget.Count; ++i)
        {
            ent = aoeTarget[i].target;

            if (!CheckTarget(ent))
                continue;

			if (ent.status.nowHPRate >= 1f)
                continue;

            newTarget = ent;

            break;
        }

        if (selectTarget != newTarget)
            BSM_NetClient.Instance.Sender.Send_Object_Target(index, newTarget != null ? newTarget.index : (ushort)0);

        selectTarget = newTarget;
    }

    private void FindGearTarget()
    {
        if (!control.useControl)
            return;

        NcTrackingPath cachedVFX = null;
        // Walks the shared effect list backwards so RemoveAt does not skip entries. Entries with a
        // missing effect, update value or caster are pruned.
        for (int i = NcTrackingPath.effectList.Count - 1; i >= 0; --i)
        {
            cachedVFX = NcTrackingPath.effectList[i];
            if (null == cachedVFX || cachedVFX.m_updateValue == null || cachedVFX.m_updateValue.casterEntity == null)
            {
                NcTrackingPath.effectList.RemoveAt(i);
                continue;
            }

            if (!cachedVFX.enabled || !cachedVFX.gameObject.activeSelf)
                continue;

            // Only effects from enemy casters are intercepted. Every one in range is synced and
            // destroyed in the same frame, with no limit per frame.
            if (!cachedVFX.m_updateValue.casterEntity.IsEnemy)
                continue;

            float sqrDist = (cachedVFX.transform.position - transform.position).sqrMagnitude;

            if (XActionManager.CheckInBoundary(sqrDist, control.range))
            {                
                BSM_NetClient.Instance.Sender.Send_Sync_Gear(this, cachedVFX.m_updateValue.actionID, cachedVFX.m_updateValue.fxID, (byte)0);
                AttackGearFx(cachedVFX.m_updateValue.actionID, cachedVFX.m_updateValue.fxID);
            }
        }
    }

    protected virtual void UpdateControl()
    {
		// Timers and targeting run only on the owner. Other copies receive their target over the
		// network and only aim.
		if (IsMyObject)
		{
			fireDelay -= Time.deltaTime;
			actionDelay -= Time.deltaTime;

            switch (turretType)
            {
                case eTurretType.Shot:
                    FindShotTarget();
                    break;
                case eTurretType.Heal:
                    FindHealTarget();
                    break;
                case eTurretType.Gear:
                    FindGearTarget();
                    break;
            }

            // Both the shot and the action wait on actionDelay. A turret with a PRECOOLTIME
            // therefore does not fire until it runs out, even once fireDelay is done.
            if (actionDelay <= 0f)
            {
                SetFire();
                UseAction();
            }
        }

        if (selectTarget == null || !control.useControl)
            return;

        // Yaw follows the flattened direction and pitch follows the full direction. Each target
        // rotation combines the look rotation with the stored base rotation, and yaw also adds a
        // -90 degree Z turn.
        Vector3 targetPos = (selectTarget.transform.position - transform.position).normalized;

        Vector3 target2 = targetPos;
        target2.y = 0f;

        // The Slerp fraction is rotateSpeed in radians per frame and is not scaled by time. A
        // rotateSpeed of 10 covers about 17.5 percent of the remaining turn each frame.
        for (int i = 0; i < control.transYaw.Length; ++i)
            control.transYaw[i].rotation = Quaternion.Slerp (control.transYaw[i].rotation, Quaternion.LookRotation(target2, Vector3.up) * oriYaw * Quaternion.Euler(0, 0, -90.0f), control.rotateSpeed * Mathf.Deg2Rad);

        for (int i = 0; i < control.transPitch.Length; ++i)
			control.transPitch[i].rotation = Quaternion.Slerp (control.transPitch[i].rotation, Quaternion.LookRotation(targetPos, Vector3.up) * oriPitch * Quaternion.Euler(0, 0, 0.0f), control.rotateSpeed * Mathf.Deg2Rad);
      }      

    protected void UpdateLaser()
    {
        // With no cached lasers, or when the turret is dead, every cached laser is hidden.
        if (cachedLaser.Count <= 0 || IsDead)
        {
            for (int i = 0; i < cachedLaser.Count; ++i)
                cachedLaser[i].gameObject.SetActive(false);

            return;
        }

        Vector3 point = Vector3.zero;
		Vector3 dir = -transLaser.up;

        RaycastHit hit;

        // The beam ends at the first hit within control.range. Otherwise it is drawn shorter:
        // range 20 with laserRangeRate 0.3 gives 6 units.
        if (Physics.Raycast(transLaser.position, dir, out hit, control.range, laserLayer))
            point = hit.point;
        else
            point = transLaser.position + (dir * control.range * laserRangeRate);

        hideDelay -= Time.deltaTime;

		for (int i = 0; i < cachedLaser.Count; ++i)
		{
			// The beam stays hidden until hideDelay, which Shot resets, counts down to zero.
			cachedLaser[i].gameObject.SetActive(hideDelay <= 0f);
			cachedLaser[i].SetPosition(0, transLaser.position);
			cachedLaser[i].SetPosition(1, point);
		}
    }

    protected void UpdateAnimator()
    {
        for (int i = 0; i < animators.Length; ++i)
        {
            // Only initialized animators receive the parameter.
            if (animators[i].isInitialized)
                animators[i].SetInteger("Upper State", (int)eUpperState);
        }

        // After a shot, the state returns to Idle once idleDelay runs out. Death and Hide set
        // idleDelay to 0, so this block never reverts them.
        if (idleDelay > 0f)
		{            
			idleDelay -= Time.deltaTime;
			
			if (idleDelay <= 0f)
			{
				idleDelay = 0f;
				eUpperState = eTurretAnimation.Idle;
			}
		}
    }

    protected void UpdateTransform()
    {
        // Runs only without a target. It swings toward NextRotation using the same yaw and pitch
        // composition and rate as target aiming.
        if (selectTarget != null)
            return;

        var forward = Quaternion.Euler(NextRotation) * Vector3.forward;

        Vector3 f2 = forward; 
        f2.y = 0f;

        for (int i = 0; i < control.transYaw.Length; ++i)
            control.transYaw[i].rotation = Quaternion.Slerp(control.transYaw[i].rotation, Quaternion.LookRotation(f2, Vector3.up) * oriYaw * Quaternion.Euler(0, 0, -90.0f), control.rotateSpeed * Mathf.Deg2Rad);

        for (int i = 0; i < control.transPitch.Length; ++i)
            control.transPitch[i].rotation = Quaternion.Slerp(control.transPitch[i].rotation, Quaternion.LookRotation(forward, Vector3.up) * oriPitch * Quaternion.Euler(0, 0, 0), control.rotateSpeed * Mathf.Deg2Rad);
    }

    public override void SetParameter(ushort objID, XRootEntity _owner, ITEM_CODE spawnItem, GameDesignData.ITEM_Table.Row tblItem, Vector3 pos, Vector3 rot, TEAM team, List<Vector3D> subPos, List<Vector3D> subRot)
    {
        base.SetParameter(objID, _owner, spawnItem, tblItem, pos, rot, team, subPos, subRot);
        // HP is reset to the table's full value on each setup.
        status.HP = status.MAXHP = table.HP;
        
        idleDelay = 0f;
        eUpperState = eTurretAnimation.Idle;
        // SHOT_INTERVAL is in milliseconds, so 500 gives 0.5 seconds between shots, and zero or
        // less falls back to 1 second. The first shot waits firstShotMotionDelay.
        control.shotDelay = table.SHOT_INTERVAL > 0 ? table.SHOT_INTERVAL * 0.001f : 1f;
		fireDelay = firstShotMotionDelay;

        action = XTableManager.TableAction.Get(table.ACTION, table.LEVEL);

        if (action != null)
        {
            // Targeting rules and the initial cooldown come from the action row. Without a row
            // they keep their previous values.
            control.targetType = action.TARGET;
            actionDelay = action.PRECOOLTIME * 0.001f;
        }

        switch (turretType)
        {
            case eTurretType.Shot:
                // Table ranges are scaled by 0.01, so 1500 gives 15. Gear turrets keep whatever
                // range the controller already holds.
                control.range = tblItem.DAMAGE_MIN_RANGE * 0.01f;
                break;
            case eTurretType.Heal:
                // 액션 테이블로 변경
				if (action != null)
                    control.range = action.RANGE * 0.01f;
                break;
            case eTurretType.Gear:
                break;
        }

        NextRotation = oriRotation;

        oriForward = Quaternion.Euler(oriRotation) * Vector3.forward;
        oriForward.y = 0f;
        oriForward.Normalize();

        // The cone is the cosine of half of control.angle: 120 gives cos 60, which is 0.5. An
        // angle of 360 or more keeps -1, meaning no limit.
        dot = -1f;

        // 최적 회전 값 계산
        if (control.angle < 360f)
        {
            Vector3 oriDir = Quaternion.Euler(0f, control.angle * 0.5f, 0f) * transform.forward;
            dot = Vector3.Dot(transform.forward, oriDir);
        }

        // The layer is set by side, so opposing turrets' shot raycasts find this turret on
        // object_enemy or object_ally.
        gameObject.layer = IsEnemy ? GameDesignDataExtend.GetLayer(eLayer.object_enemy) : GameDesignDataExtend.GetLayer(eLayer.object_ally);

        // The laser origin moves to the last active cached laser's transform.
        for (int i = 0; i < cachedLaser.Count; ++i)
        {
            if (cachedLaser[i].gameObject.activeInHierarchy)
                transLaser = cachedLaser[i].transform;
        }
    }

	public override void Damaged(XRootEntity _shooter, short currentHP, DAMAGE_TYPE killType, HIT_TYPE hitType, short currentExtHP, XRootEntity realShooter, ITEM_CODE attackItem)
	{
		status.HP = currentHP;
        status.ExtHP = currentExtHP;

        // HP is always applied, but only the owner may retarget. Random.Range(0, 100) returns 0 to
        // 99, so the test passes on 31 of 100 hits.
        if (!IsMyObject || UnityEngine.Random.Range(0, 100) > 30)
		    return;

        // Switches only to a new shooter that passes CheckTarget and is in range, then announces
        // the change.
        if (selectTarget == _shooter || !CheckTarget(_shooter) || !XActionManager.CheckInBoundary(transform.position, _shooter, control.range))
		    return;

        BSM_NetClient.Instance.Sender.Send_Object_Target(index, _shooter != null ? _shooter.index : (ushort)0);
        selectTarget = _shooter;
	}

    protected override void BreakGearObject()
    {
        // Death is set with idleDelay 0, so UpdateAnimator never returns it to Idle.
        eUpperState = eTurretAnimation.Death;
        idleDelay = 0f;
        
        base.BreakGearObject();
    }

    public override void DestroyGearObject()
    {
        base.DestroyGearObject();

        // Clears the target on this turret's UI unit info, if one exists.
        XUnitInfo tmpUnit = XUIManager.Instance.GetExistUnitInfo(this.index);

        if (tmpUnit != null)
        {
            tmpUnit.target = null;
        }

        // Hide is set only when the state is not already Death, so a broken turret keeps its death
        // animation.
        if (eUpperState != eTurretAnimation.Death)
        {
            eUpperState = eTurretAnimation.Hide;
            idleDelay = 0f;
        }
    }
}
