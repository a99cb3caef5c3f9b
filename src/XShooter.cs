/*
 * Drives a hitscan gun for one entity: it tracks magazine and reserve ammo, casts spread rays when
 * firing, and reports what each ray struck to the network sender before the weapon plays its fire
 * effects. Start finds the XWeapon and calls ResetObject, which builds the hostile layer mask, one
 * fire ray per pellet, animation speeds and ammo counts, and subscribes to the entity property's
 * shot-end and reload-end events. Each Update adjusts capacity for ammo buffs, tracks the auto-aim
 * target, eases recoil and crosshair back, and starts a reload when the magazine is empty. SetFire
 * calls AddRebound, which raises recoil, inaccuracy and crosshair values that the per-frame
 * updates then decay, and OnReloadEnd refills the magazine from reserve.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class XShooter : MonoBehaviour {

	#region MEMBER VARIABLES (PROPERTIES)
	[HideInInspector]
	public XWeapon weapon;
	public XWeaponValue m_value;

    /// <summary>
    /// Static, so every shooter shares one value; ResetObject writes it only for the local hero's
    /// weapon.
    /// </summary>
    public static eShooterType shooterType = eShooterType.None;

    /// <summary>
    /// Rounds in the magazine; SetFire refuses to shoot when this is zero or less.
    /// </summary>
    protected int m_nowBullet;
    /// <summary>
    /// Reserve rounds that OnReloadEnd moves into the magazine; ignored when bullet_Out is
    /// negative, which the code treats as an unlimited reserve.
    /// </summary>
    protected int m_outBullet;
	/// <summary>
	/// Magazine capacity, bullet_In plus the entity's AmmoUp bonus once UpdateBulletCountChange has
	/// run.
	/// </summary>
	protected int m_nowMaxBullet;

	/// <summary>
	/// Camera push along local z, added per shot in AddRebound and decayed toward zero in
	/// UpdateRebound.
	/// </summary>
	protected float m_zRebound;
	/// <summary>
	/// Backing value for inaccuracy; UpdateRebound resets it to range_First once recoil has mostly
	/// settled.
	/// </summary>
	protected float _inaccuracy;
	/// <summary>
	/// Camera roll in degrees, written as the z Euler angle in UpdateRebound.
	/// </summary>
	protected float m_zTwistAngle;

	protected bool m_ManualMode = false;
	/// <summary>
	/// Seconds the same target has stayed under the aim rays; UpdateTarget resets it to zero
	/// whenever the target changes.
	/// </summary>
	protected float AutoAimedTime;

	protected bool m_UseManualShot = false;

	/// <summary>
	/// Walls plus the opposing side's entity and object layers, so a wall in front blocks a shot at
	/// anything behind it.
	/// </summary>
	protected LayerMask enemyLayer;
	protected int wallLayer;

	protected XUIIngameController uiIngame;

	protected bool IsDestroy;
	/// <summary>
	/// The property the event handlers were added to, kept so OnDestroy removes them from that same
	/// object.
	/// </summary>
	private XEntityProperty m_handlerProperty;



	#endregion

	#region PUBLIC AND PROTECTED MEMBER VARIABLES

	[HideInInspector]
	public List<fireray_t>			firerays = new List<fireray_t>();
	[Range(0,0.1f)]
	public float hitSensitive = 0.01f;

	#endregion

	#region PRIVATE MEMBER VARIABLES

	private Vector3[] endLine = new Vector3[3];

	/// <summary>
	/// Fixed buffer for RaycastNonAlloc in IsThereEnemy; hits beyond 64 per ray are not reported.
	/// </summary>
	private RaycastHit[] hits = new RaycastHit[64];
	/// <summary>
	/// Scratch hit shared by SetFire and IsThereEnemy; each overwrites it before reading.
	/// </summary>
	private RaycastHit nearHit = default(RaycastHit);

	#endregion

	#region GET, SET

	/// <summary>
	/// Virtual so a subclass can add its own term; every spread calculation here reads this rather
	/// than the field.
	/// </summary>
	protected virtual float inaccuracy
	{
		get { return _inaccuracy; }
		set { _inaccuracy = value; }
	}

	/// <summary>
	/// True once a target has been held for autoFireWaitTime seconds.
	/// </summary>
	protected bool isEnoughAimTime
	{
		get{ return m_value.autoFireWaitTime <= AutoAimedTime; }
	}

	public virtual eShooterType m_ShooterType { get { return eShooterType.None; } }

	public bool ManualMode { get { return this.m_ManualMode; } set { this.m_ManualMode = value; } }

	public bool UseManualShot { get { return m_UseManualShot; } set { m_UseManualShot = value; } }

	#endregion

	#region MonoBehaviour FUNCTION

	/// <summary>
	/// The weapon must be found before the crosshair size and ResetObject can use its type.
	/// </summary>
	public virtual void Start()
	{
		wallLayer = GameDesignDataExtend.GetLayerMask(eLayer.wall);
		weapon = gameObject.GetComponent<XWeapon>();
		m_crossHairSize = GetCrossHairMaxSize(weapon.m_weaponType);
		ResetObject();
	}

	/// <summary>
	/// Waits one frame at a time until the first-person mesh carries an XHand, then gives it the
	/// same shot and reload speeds as the property and weapon.
	/// </summary>
	private IEnumerator InitHandAnimator(float[] animSpeed)
	{
		XHand hand = weapon.parentEntity.property._1st_Mesh.GetComponent<XHand>();
		while (hand == null)
		{
			yield return null;
			hand = weapon.parentEntity.property._1st_Mesh.GetComponent<XHand>();
		}

		hand.SetUpperSpeed(animSpeed);
	}

	/// <summary>
	/// Polls the UI manager each frame until the in-game controller exists, then pushes the ammo
	/// count and this weapon's crosshair style to it.
	/// </summary>
	private IEnumerator InitIngameUI()
	{
		while (uiIngame == null)
		{
			uiIngame = (XUIIngameController)XUIManager.Instance.GetUIUnit(TypeDefine.UI_CODE.IngameController);
			yield return null;
		}

		UpdateBulletCountText();
		uiIngame.SetCrosshairUI(weapon.m_weaponType);
	}

	/// <summary>
	/// The last argument is the pellet count: CASE_SHOT for a shotgun, one for everything else,
	/// matching the size of firerays.
	/// </summary>
	private void Begin()
	{
		weapon.Begin(m_value.range_First, m_value.weaponRange, m_value.bulletForce,  weapon.m_weaponType == TypeDefine.ITEM_SUB_TYPE.SHOTGUN ? weapon.parentEntity.m_WeaponTable.CASE_SHOT : 1);
	}

	/// <summary>
	/// Returns early without a weapon, owner or owner property, leaving ammo counts and rays as
	/// they were.
	/// </summary>
	protected virtual void ResetObject()
	{
		if (weapon == null)
			weapon = GetComponent<XWeapon>();

		if (weapon == null || weapon.parentEntity == null || weapon.parentEntity.property == null)
			return;

		if (weapon.parentEntity.myHero)
			shooterType = m_ShooterType;


        // The owner's side picks which team's layers count as hittable.
        if (weapon.parentEntity.IsEnemy)
        {
            enemyLayer = wallLayer | GameDesignDataExtend.GetLayerMask(eLayer.object_ally) | GameDesignDataExtend.GetLayerMask(eLayer.ally);
        }
        else
        {
            enemyLayer = wallLayer | GameDesignDataExtend.GetLayerMask(eLayer.object_enemy) | GameDesignDataExtend.GetLayerMask(eLayer.enemy);
        }


        int fireRayCount = weapon.m_weaponType == TypeDefine.ITEM_SUB_TYPE.SHOTGUN ? weapon.parentEntity.m_WeaponTable.CASE_SHOT :  1;

        firerays.Clear();
        for (int i = 0; i < fireRayCount; i++)
        {
            firerays.Add(new fireray_t());
        }


        XEntityProperty property = weapon.parentEntity.property;
        if (property != null)
        {

            // Removed first, so calling ResetObject more than once still adds the handlers once;
            // OnDestroy removes them from this property.
            property.OnShotEnd -= OnShotEnd;
            property.OnReloadEnd -= OnReloadEnd;
            property.OnShotEnd += OnShotEnd;
            property.OnReloadEnd += OnReloadEnd;
            m_handlerProperty = property;

            // Animation speed is clip length over the time it must fit in, e.g. shotAnimLength 0.5
            // and m_interval 0.25 give speed 2; weapon types other than shotgun and rifle keep
            // speed 1 for shots.
            float shotAnimSpeed = 1;
            if( weapon.m_weaponType == TypeDefine.ITEM_SUB_TYPE.SHOTGUN ||
                weapon.m_weaponType == TypeDefine.ITEM_SUB_TYPE.RIFLE )
            {
                shotAnimSpeed = m_value.shotAnimLength / m_value.m_interval;
            }
            float reloadAnimSpeed = m_value.reloadAnimLength / m_value.reloadSpeed;

            // Index 0 is the shot speed and index 1 the reload speed; property, weapon and hand
            // all receive this same array.
            float[] animSpeed = new float[] { shotAnimSpeed, reloadAnimSpeed };

            property.SetUpperSpeed(animSpeed);
            weapon.SetUpperSpeed(animSpeed);

            // Coroutines can only be started on an active object.
            if (gameObject.activeInHierarchy)
            {
                StartCoroutine(InitHandAnimator(animSpeed));
            }
            else
            {
                InitHandAnimator(animSpeed);
            }
        }

        Begin();

        // Starts with a full magazine at the table value; the AmmoUp bonus is added to both count
        // and capacity by the next UpdateBulletCountChange.
        m_nowBullet = m_value.bullet_In;
        m_outBullet = m_value.bullet_Out;
        m_nowMaxBullet = m_value.bullet_In;
        // Resting crosshair size grows with base spread, e.g. range_First 2 gives 0.2 + 0.1 = 0.3.
        m_crosshairBase = 0.2f + (m_value.range_First * 0.05f);

        if (weapon.parentEntity.myHero)
        {
            if (gameObject.activeInHierarchy)
            {
                StartCoroutine(InitIngameUI());
            }
            else
            {
                InitIngameUI();
            }
        }
	}

	public virtual void Update()
	{
		// Runs first so capacity changes are applied before the reload check later in the same
		// frame.
		UpdateBulletCountChange();

		UpdateTarget();
		UpdateRebound();
		UpdateCrossHair();
		UpdateReload();
	}

	#endregion

	#region FUNCTION

	public virtual void SetFire()
	{
		// null 이면 return
		if (weapon == null)
			return;

		// No shooting while the client cannot act or a countdown is showing.
		if (!BSM_NetClient.Instance.IsCanActState || XUIIngameCount.IsCounting)
			return;

		if (XEntityController.Entity == null || XEntityController.Entity.property == null)
			return;

		if (!weapon.parentEntity.IsMyObject)
			return;

        // A held action blocks firing, as does casting any action other than the pistol action.
        if (weapon.parentEntity.isHoldAction || ( weapon.parentEntity.castingAction.IsCasting && weapon.parentEntity.castingAction.actionTable.CODE != TypeDefine.ACTION_CODE.PISTOL ))
            return;

		// Unless the table allows cancelling, a shot cannot start while the shot animation is
		// still playing, which paces the fire rate.
		if (!m_value.shotAnimCancel)
		{
			if (weapon.parentEntity.property.eUpperState == eANIMATION_UPPER.UPPER_SHOT)
				return;
		}

		// An empty magazine never fires; it requests a reload instead when reserve remains or is
		// unlimited, except while firstStart is set.
		if (m_nowBullet <= 0)
		{
			if (!weapon.parentEntity.property.firstStart)
			{
                if (m_value.bullet_Out < 0 || 0 < m_outBullet)
                {
					SetReload ();	
				}
			}
			return;
		}


        XEntity entity = weapon.parentEntity;

		if (entity.myHero)
		{
            XUIIngameController.bShotWeapon = true;
		}

        // One pick entry is added per ray, so the sent list lines up with firerays.
        pickObjectList.Clear();
        for (int i = 0; i < firerays.Count; i++)
        {
            fireray_t fr = firerays[i];

            fr.caster = entity.gameObject;

            // The origin is always the first-person camera position; only the direction axes
            // switch to the third-person camera in that view.
            fr.position = entity.cam_1st_cachedTrans.position;
            if (XEntityController.Instance.eCameraView == eCamera_View.eCAMERA_1st)
            {
                fr.forward = entity.cam_1st_cachedTrans.forward;
                fr.up = entity.cam_1st_cachedTrans.up;
                fr.right = entity.cam_1st_cachedTrans.right;
            }
            else
            {
                fr.forward = entity.property.cam_3rd.transform.forward;
                fr.up = entity.property.cam_3rd.transform.up;
                fr.right = entity.property.cam_3rd.transform.right;

                // In third person the first-person hand and first-person weapon meshes are hidden.
                entity.handSocket.SkinnMeshVisible(false);

                for (int j = 0; j < entity.weaponSocket.Count; j++)
                {
                    if (entity.weaponSocket[j].camView == eCamera_View.eCAMERA_1st)
                    {
                        entity.weaponSocket[j].SkinnMeshVisible(false);
                    }
                }
            }

            Vector3 forwardOriginal = fr.forward;
            Vector3 up = fr.up;
            Vector3 right = fr.right;

            Vector3 forward = forwardOriginal;
            // Spread offset, applied as random amounts along the camera's up and right axes.
            float s = inaccuracy * hitSensitive * entity.status.AccuracyUp;
            forward += Random.Range(-s, s) * up + Random.Range(-s, s) * right;
            Ray ray = new Ray(fr.position, forward);

            // The spread direction is stored back on the ray so weapon.Fire and the sent rotation
            // use the same direction as the hit test.
            fr.forward = forward;

            TypeDefine.PickObject pickinfo = new TypeDefine.PickObject();

            // Only the nearest collider on enemyLayer within weaponRange is tested, so one ray
            // hits at most one target.
            if (Physics.Raycast(ray, out nearHit, m_value.weaponRange, enemyLayer))
            {

                // An entity hitbox counts only if its player is alive and on another team;
                // otherwise the pick entry keeps its default values.
                if( nearHit.collider.gameObject.layer == GameDesignDataExtend.GetLayer(eLayer.enemy) ||
                    nearHit.collider.gameObject.layer == GameDesignDataExtend.GetLayer(eLayer.ally) )
                {
                    XEntityHitBox hitBox = nearHit.collider.GetComponent<XEntityHitBox>();
                    XEntity hitEntity = hitBox.Player;
                    if (hitEntity != null && entity.TeamType != hitEntity.TeamType && !hitEntity.IsDead)
                    {
                        pickinfo.m_objectInfo.m_type = hitEntity.entityType;
                        pickinfo.m_objectInfo.m_id = hitEntity.index;
                        pickinfo.m_hitCount = 1;
                        pickinfo.m_hitType = hitBox.hitType;

                        // Head hits use head damage, the chest-level box and any arm or hand box
                        // use upper-body damage, and every other box uses body damage.
                        if( hitBox.hitType == TypeDefine.HIT_TYPE.HEAD )
                        {
                            pickinfo.m_damageType = TypeDefine.DAMAGE_TYPE.SHOT_HEAD;
                        }
                        else if (
                            hitBox.hitType == TypeDefine.HIT_TYPE.UPPER1 ||
                            hitBox.hitType == TypeDefine.HIT_TYPE.LEFTUPARM ||
                            hitBox.hitType == TypeDefine.HIT_TYPE.LEFTDOWNARM ||
                            hitBox.hitType == TypeDefine.HIT_TYPE.LEFTHAND ||
                            hitBox.hitType == TypeDefine.HIT_TYPE.RIGHTUPARM ||
                            hitBox.hitType == TypeDefine.HIT_TYPE.RIGHTDOWNARM ||
                            hitBox.hitType == TypeDefine.HIT_TYPE.RIGHTHAND )
                        {
                            pickinfo.m_damageType = TypeDefine.DAMAGE_TYPE.SHOT_UPPER_BODY;
                        }
                        else
                        {
                            pickinfo.m_damageType = TypeDefine.DAMAGE_TYPE.SHOT_BODY;
                        }

                        if (weapon != null && weapon.parentEntity != null )
                        {
                            // The hit marker flag is raised only for the entity being viewed.
                            if( weapon.parentEntity.myViewer )
                            {
                                XUIIngameController.bTargetHit = true;
                            }
                        }
                    }
                    
                }
                else if(    nearHit.collider.gameObject.layer == GameDesignDataExtend.GetLayer(eLayer.object_enemy) ||
                            nearHit.collider.gameObject.layer == GameDesignDataExtend.GetLayer(eLayer.object_ally) )
                {

                    XGearObject hitGearObject = nearHit.collider.GetComponent<XGearObject>();
                    
                    // Objects on object layers without an XGearObject are sent as plain OBJECT
                    // hits with no id.
                    if (hitGearObject != null )
                    {
                        pickinfo.m_damageType = TypeDefine.DAMAGE_TYPE.SHOT_BODY;

                        pickinfo.m_objectInfo.m_id = hitGearObject.index;
                        pickinfo.m_objectInfo.m_type = hitGearObject.entityType;

                        if (weapon != null && weapon.parentEntity != null)
                        {
                            if (weapon.parentEntity.myViewer)
                            {
                                XUIIngameController.bTargetHit = true;
                            }
                        }

                    }
                    else
                    {
                        pickinfo.m_objectInfo.m_type = TypeDefine.OBJECT_TYPE.OBJECT;
                    }
                   
                }
                else
                {
                    // Walls and anything else on the mask are sent as OBJECT with the hit point.
                    pickinfo.m_objectInfo.m_type = TypeDefine.OBJECT_TYPE.OBJECT;
                }

                pickinfo.m_pos = nearHit.point.ToVector3D();
            }
            else
            {
                // A miss sends NONE and no position.
                pickinfo.m_objectInfo.m_type = TypeDefine.OBJECT_TYPE.NONE;
            }

            pickinfo.m_rot = fr.forward.ToVector3D();

            pickObjectList.Add(pickinfo);
        }

        // All pellets go to the server in one message before local effects and ammo change.
        BSM_NetClient.Instance.Sender.Send_Shot_Info(weapon.parentEntity.entityType, 
                                                    weapon.parentEntity.index,
                                                    weapon.parentEntity.m_WeaponTable.CODE,
                                                    (byte)weapon.parentEntity.m_WeaponTable.LEVEL,
                                                    pickObjectList,
                                                    weapon.parentEntity.transform.position,
                                                    weapon.parentEntity.NextRotation );

		weapon.Fire(firerays);
		AddRebound ();
		
		// With infinite ammo the count and UI stay unchanged.
		if (!entity.status.infinityammo)
			m_nowBullet--;

		UpdateBulletCountText ();
	}
    

	/// <summary>
	/// Only starts the reload animation and tells the server; the magazine is refilled later in
	/// OnReloadEnd.
	/// </summary>
	public virtual void SetReload()
	{
		if (IsDestroy)
			return;

        if (!weapon.parentEntity.IsMyObject || weapon.parentEntity.IsDead)
            return;

        // Skips when already reloading, when the magazine is full, or while firstStart is set.
        if (weapon.parentEntity.property.eUpperState == eANIMATION_UPPER.UPPER_RELOAD || m_nowMaxBullet <= m_nowBullet || weapon.parentEntity.property.firstStart)
			return;

        BSM_NetClient.Instance.Sender.Send_Motion(weapon.parentEntity.index, weapon.parentEntity.entityType, weapon.parentEntity.property.eJumpSate, eANIMATION_UPPER.UPPER_RELOAD);

        weapon.Reload ();


	}

	public void SetManualShot(bool _enabled)
	{
		m_ManualMode = _enabled;
	}

    /// <summary>
    /// Raised by the property when a shot finishes; reloads right after the last round's animation.
    /// </summary>
    public virtual void OnShotEnd()
    {
        if (m_nowBullet <= 0)
        {
            SetReload();
        }
    }

    /// <summary>
    /// Negative bullet_Out refills fully; otherwise fill = min(missing, reserve), e.g. capacity 30,
    /// 5 left and 10 in reserve gives 15 loaded and 0 reserve.
    /// </summary>
    public virtual void OnReloadEnd()
    {	
        if (m_value.bullet_Out < 0)
        {
            m_nowBullet = m_nowMaxBullet;
        }
        else
        {
            int fillBullet = m_nowMaxBullet - m_nowBullet;
            if (m_outBullet < fillBullet)
                fillBullet = m_outBullet;

            m_nowBullet += fillBullet;
            m_outBullet -= fillBullet;
        }

        UpdateBulletCountText();
    }


	/// <summary>
	/// Keeps capacity at bullet_In + AmmoUp and shifts the current count by the same difference,
	/// e.g. AmmoUp rising from 0 to 5 on a 30-round magazine adds 5 to both; losing the bonus
	/// subtracts it again.
	/// </summary>
	protected void UpdateBulletCountChange()
	{
        int maxBullet = m_value.bullet_In + weapon.parentEntity.status.AmmoUp;

        if (m_nowMaxBullet != maxBullet)
        {
            m_nowBullet += maxBullet - m_nowMaxBullet;
            m_nowMaxBullet = maxBullet;

            UpdateBulletCountText();
		}
	}

    protected void UpdateBulletCountText()
    {
		if (uiIngame == null)
			return;

		// The third argument is true when bullet_Out is zero or negative.
		uiIngame.UpdateBulletCount (m_nowBullet, m_nowMaxBullet, m_value.bullet_Out <= 0);
	}
    

	// 시점의 회전(반동)
	protected virtual void AddRebound()
	{
		// 시점의 x회전
		if (m_rebound_New.y > m_value.rebound_X_Start_Dist)
		{
			// Horizontal kick starts only after vertical recoil passes rebound_X_Start_Dist; its
			// side is a coin flip and its size is rebound_X_Add minus a random amount within
			// ±rebound_X_Extra.
			if (UnityEngine.Random.Range(0, 2) == 0)
                m_rebound_New.x += m_value.rebound_X_Add - UnityEngine.Random.Range(-m_value.rebound_X_Extra, m_value.rebound_X_Extra);
			else
                m_rebound_New.x -= m_value.rebound_X_Add - UnityEngine.Random.Range(-m_value.rebound_X_Extra, m_value.rebound_X_Extra);
		}

		// 시점의 y회전
        m_rebound_New.y += m_value.rebound_Y_Add + UnityEngine.Random.Range(0, m_value.rebound_Y_Extra);
        // Vertical recoil never exceeds rebound_Y_Max.
        if(m_rebound_New.y > m_value.rebound_Y_Max)
            m_rebound_New.y = m_value.rebound_Y_Max;
		
		// 시점의 최대 x회전값 고정
        m_rebound_New.x = Mathf.Clamp(m_rebound_New.x, -m_value.rebound_X_Max, m_value.rebound_X_Max);

		// 부정확도
        inaccuracy = Mathf.Clamp (inaccuracy + m_value.range_Add, m_value.range_First, m_value.range_Max);

		// Each shot widens the crosshair by 0.15 + range_Add, kept between 0.1 and the weapon's
		// crosshair size.
		m_crosshairNow = Mathf.Clamp (m_crosshairNow + 0.15f + m_value.range_Add, 0.1f, m_crossHairSize);

		m_zRebound += m_value.z_ReboundAdd;
        // This sets m_zRebound to z_ReboundMaxAdd whenever it is above that value, so it acts as an
        // upper bound.
        if(m_zRebound > m_value.z_ReboundMaxAdd)
			m_zRebound = m_value.z_ReboundMaxAdd;

        // Runs before SetFire decrements the count, so with twistBulletCount 3 and 30 rounds the
        // shots at 30, 27, 24 and so on add a random roll and the rest zero it.
        if (m_nowBullet % m_value.twistBulletCount == 0) {
            m_zTwistAngle += UnityEngine.Random.Range(-m_value.z_AngleAdd, m_value.z_AngleAdd);
            m_zTwistAngle = Mathf.Clamp(m_zTwistAngle, -m_value.z_AngleAddMax, m_value.z_AngleAddMax);
		} else {
			m_zTwistAngle = 0.0f;
		}
	}
	/// <summary>
	/// FindTarget is static and shared; the aim timer restarts on any change of target and only
	/// grows while the same non-null target stays found.
	/// </summary>
	protected void UpdateTarget()
	{
        GameObject target = IsThereEnemy();
        if (target != XUIIngameController.FindTarget)
        {
			XUIIngameController.FindTarget = target;
            AutoAimedTime = 0;
        }
        else if (null != target)
        {
			AutoAimedTime += Time.deltaTime;
        }        
	}

	/// <summary>
	/// Center aim direction plus one direction on each side, offset along the camera's right axis.
	/// </summary>
	protected Vector3[] forwards = new Vector3[3];
	/// <summary>
	/// Editor-only lines showing the center aim and horizontal spread edges out to weaponRange.
	/// </summary>
	private void OnDrawGizmos()
	{
		if (weapon == null || weapon.parentEntity == null || weapon.parentEntity.cam_1st_cachedTrans == null)
			return;

		Gizmos.color = Color.blue;
		XEntity entity = weapon.parentEntity;

		Vector3 right = entity.cam_1st_cachedTrans.right  ;	
		float s =inaccuracy * hitSensitive * entity.status.AccuracyUp;

		endLine[0] = entity.cam_1st_cachedTrans.forward;
		endLine[1] = endLine[0] - s * right;
		endLine[2] = endLine[0] + s * right;

        for (int i = 0; i < forwards.Length; i++)
		{
            Gizmos.DrawLine(weapon.parentEntity.cam_1st_cachedTrans.position, weapon.parentEntity.cam_1st_cachedTrans.position + endLine[i] * m_value.weaponRange);
        }
	}

	/// <summary>
	/// While positive, IsThereEnemy reports no target; it counts down by frame time on each call.
	/// </summary>
	[System.NonSerialized]
	public float firePause = -1.0f;
	
	/// <summary>
	/// Casts the three aim rays in order and returns the first whose nearest hit is a living
	/// XRootEntity; a wall as nearest hit blocks that ray.
	/// </summary>
	protected GameObject IsThereEnemy()
	{
        firePause -= Time.deltaTime;
		
		if (firePause > 0)
		{
   			return null;
		}
		
		XEntity entity = weapon.parentEntity;
        Vector3 right = entity.cam_1st_cachedTrans.right;
		
		// autoFireAimValue widens or narrows the auto-aim cone relative to the firing spread.
		float s = inaccuracy * hitSensitive * entity.status.AccuracyUp * m_value.autoFireAimValue;
        forwards[0] = entity.cam_1st_cachedTrans.forward;
		forwards[1] = forwards[0] - s * right;
		forwards[2] = forwards[0] + s * right;
		
		Ray forward = new Ray(entity.cam_1st_cachedTrans.position, forwards[0]);
        for (int i = 0; i < forwards.Length; i++)
		{
			forward.direction = forwards[i];
		    // Reset per ray so each direction picks its own closest hit.
		    float nearestDist = float.MaxValue;

		    int hitCount = Physics.RaycastNonAlloc(forward, hits, m_value.weaponRange, (int)enemyLayer);
		    if (hitCount > 0)
		    {
				for (int n = 0; n < hitCount && n < hits.Length; n++) {
					if(hits[n].collider == null){
						continue;
					} else if(hits[n].distance < nearestDist){
						nearHit = hits[n];
						nearestDist = nearHit.distance;
					}
				}
				
				if(nearHit.collider == null) {
					continue;
				}
				
				if (nearHit.collider.gameObject.layer == GameDesignDataExtend.GetLayer(eLayer.wall))
				{
					continue;
				}
				
				GameObject o = nearHit.transform.gameObject;
				XRootEntity hitEntity = o.GetComponent<XRootEntity>();
				if (hitEntity == null || hitEntity.IsDead)
					continue;
				return o;
			}			
		}
		return null;
	}

	

    /// <summary>
    /// m_rebound_New is the recoil target that shots push and that decays to zero; m_rebound is the
    /// applied value that chases it.
    /// </summary>
    protected Vector2 m_rebound_New = Vector2.zero;
    protected Vector2 m_rebound = Vector2.zero;
	
	protected float m_crosshairBase = 0.1f;
	protected float m_crosshairNow = 0.1f;
	/// <summary>
	/// 8 for a shotgun and 1 otherwise; it caps the crosshair and divides it into a UI fraction.
	/// </summary>
	private float m_crossHairSize = 1f;
	
	protected List<TypeDefine.PickObject> pickObjectList = new List<TypeDefine.PickObject>();

    /// <summary>
    /// Decays the recoil target, moves the applied recoil toward it and writes the result into the
    /// first-person camera's local rotation and position.
    /// </summary>
    public void UpdateRebound()
	{
        if (weapon == null)
            return;

		//Recoil Clear
        // 매 프레임마다 시점 회전을 원래 자리로 옮겨주는 것
		m_rebound_New += (Vector2.zero - m_rebound_New) * Time.deltaTime * m_value.rebound_back;

        // 반동 체크
		if (float.Epsilon < m_zRebound)
		{
			// Lerp from zero equals m_zRebound times t, so each frame scales it by deltaTime *
			// z_returnSpeed (at most 1), e.g. 0.016 * 10 keeps 16%; once it reaches epsilon the
			// camera position is no longer written.
			m_zRebound = Mathf.Lerp(0.0f, m_zRebound, Time.deltaTime * m_value.z_returnSpeed);

			// z_ReboundFoward decides whether the camera pushes forward or back.
			Vector3 zRebound = new Vector3(0, 0, m_value.z_ReboundFoward ? m_zRebound : -m_zRebound);

            weapon.parentEntity.cam_1st_cachedTrans.localPosition = zRebound;
		}


		// 반동 계산식
        Vector2 sensCurveValue = m_rebound_New - m_rebound;
		// The blended step is used unless it is longer than the remaining gap, in which case the
		// applied recoil snaps onto the target.
		float diff = sensCurveValue.sqrMagnitude;
        Vector2 sensSpeedValue = sensCurveValue * Time.deltaTime * m_value.rebound_blend;
		float diff2 = sensSpeedValue.sqrMagnitude;
		if (diff2 > diff)
            m_rebound += sensCurveValue;
		else
			m_rebound += sensSpeedValue;

		// 부정확도(탄퍼짐)변경
		if (m_rebound.sqrMagnitude < m_value.initDist * m_value.initDist)
			inaccuracy = m_value.range_First;

		// Z회전
        m_zTwistAngle = Mathf.LerpAngle(m_zTwistAngle, 0, Time.deltaTime * m_value.z_AngleReturnSpeed);

		// 시점 회전 적용
		weapon.parentEntity.cam_1st_cachedTrans.localEulerAngles = new Vector3(-m_rebound.y, m_rebound.x, m_zTwistAngle);
	}
    /// <summary>
    /// The displayed value is the larger of the resting size (plus 0.05 while moving or jumping)
    /// and the shot-widened size, divided by the crosshair size.
    /// </summary>
    protected void UpdateCrossHair()
    {
		if (weapon == null || uiIngame == null)
            return;

        float movingValue = m_crosshairBase;
		
		if (weapon.parentEntity.desiredMove != Vector3.zero || weapon.parentEntity.jumpIng) {
			movingValue += 0.05f;
		}

        if (m_crosshairBase < m_crosshairNow)
            m_crosshairNow -= (Time.deltaTime * 2f) * m_crossHairSize;

		uiIngame.SetCrossHair(Mathf.Max (movingValue, m_crosshairNow) / m_crossHairSize);
	}

	/// <summary>
	/// Fallback that reloads an empty weapon only when no upper-body animation is playing.
	/// </summary>
	protected void UpdateReload(){
		if (m_nowBullet <= 0 && !weapon.parentEntity.property.firstStart) {
			if( m_value.bullet_Out < 0 || 0 < m_outBullet )
			{
				if (weapon.parentEntity.property.eUpperState == eANIMATION_UPPER.NULL)
				{
					SetReload ();	
				}
			}
		}
	}

	/// <summary>
	/// Refills to the current capacity, including any AmmoUp bonus, and restores the table reserve.
	/// </summary>
	public virtual void Respawn()
	{
		m_nowBullet = m_nowMaxBullet;
		m_outBullet = m_value.bullet_Out;
		UpdateBulletCountText();
	}

	/// <summary>
	/// IsDestroy makes any later SetReload call return at once.
	/// </summary>
	public virtual void OnDestroy()
	{
		IsDestroy = true;
		if (m_handlerProperty != null)
		{
			m_handlerProperty.OnShotEnd -= OnShotEnd;
			m_handlerProperty.OnReloadEnd -= OnReloadEnd;
		}
	}

	public float GetCrossHairMaxSize(TypeDefine.ITEM_SUB_TYPE type){
		switch(type){
			case TypeDefine.ITEM_SUB_TYPE.SHOTGUN :
			return 8f;
			
			default :
			return 1f;
		}
	}

	/// <summary>
	/// Refills exactly as a finished reload would, with no animation or server message.
	/// </summary>
	protected void bullet_fill()
	{
		OnReloadEnd();
	}


	#endregion
}
