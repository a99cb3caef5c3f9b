/*
 * Base for pooled gear objects spawned for an owner. Awake caches components, UAV clones and
 * animator flags. SetParameter resets all per-spawn state and must run before use, because the
 * table, status and update value come from it. Server damage updates HP, which drives the HP-stage
 * objects, the damage animator value and the indicator. Teardown takes a break or a destroy path,
 * and both end with HideObject returning the object to the pool. IsWork, IsAttackable and
 * IsUseAction combine status flags into the gates that subclasses check.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using GameDesignData;
using TypeDefine;

/// <summary>
/// Pairs an object with an HP-rate threshold. UpdateObject shows it while hpRate &gt;= the current
/// rate: hpRate 0.5 shows it at 40% HP and hides it at 60%.
/// </summary>
[System.Serializable]
public class XActiveObject
{
    public float hpRate;
    public GameObject activeObject;
}

public class XGearObject : XRootEntity
{
    #region enum type
    [HideInInspector] public eGearObjectType type;
    #endregion

    #region member
    [HideInInspector] 
    public XRootEntity owner;
    /// <summary>
    /// Indicator shown on spawn in SetParameter, updated with HP in UpdateObject and hidden in
    /// HideObject.
    /// </summary>
    public GameObject indicatorObject;
    [Range(0.0f, 300.0f)] public float showRange = 10.0f;
    public bool showCaster = true;
    public bool showAlly = true;
    public bool showEnemy = false;
    public XActiveObject[] activeObjectList;
    /// <summary>
    /// Delay in seconds before HideObject runs after a break or destroy. In DestroyGearObject it
    /// also allows the deactivate animation only when it is above zero.
    /// </summary>
    public float deactiveAnimLength = 1.0f;
    public GameObject[] breakObjectList;
    public GameObject[] destroyObjectList;
    public GameObject[] breakEffects;
    public GameObject[] destroyEffects;
    #endregion

    #region cache
    protected bool useDeactiveAnim;
    /// <summary>
    /// Set in Awake when any animator exposes the matching parameter.
    /// </summary>
    protected bool useHitAnim;
    protected bool useDamageAnim;
    protected Animator[] animators;
    protected Vector3 oriPosition;
    protected Vector3 oriRotation;
    /// <summary>
    /// Countdown in seconds until UpdateSendMove sends the next position.
    /// </summary>
    protected float moveTerm;
    protected Collider m_Collider;
    /// <summary>
    /// Built in SetParameter and passed to spawned effects so they act on behalf of the caster.
    /// </summary>
    protected XValue m_updateValue;
    protected bool bUseDistort = false;
    /// <summary>
    /// Inactive clones of uavRenders that use the UAV shader. UAVShader shows them and BaseShader
    /// hides them.
    /// </summary>
    private List<GameObject> uavObject = new List<GameObject>();
    protected WaitForSeconds hitDelay = new WaitForSeconds(0.1f);
    #endregion
    public Renderer[] uavRenders;

    public TypeDefine.ITEM_CODE spawnItemCode { get; private set; }

    #region event
    /// <summary>
    /// Subclasses gate their behaviour on this. Any one flag, or the net client not allowing
    /// actions, stops the object.
    /// </summary>
    public virtual bool IsWork
    {
        get
        {
            return !(IsDead
                   || pulling
                   || stun
                   || knockback
                   || emp
                   || !BSM_NetClient.Instance.IsCanActState);
        }
    }
    public override bool IsAttackable
    {
        get
        {
            return !(IsDead
                    || isHoldAction
                    || stun
                    || knockback
                    || status.dash);
        }
    }
    /// <summary>
    /// The action row is ignored. actionBlockTime is counted down in Update.
    /// </summary>
    public override bool IsUseAction(GameDesignData.ACTION_Table.Row table)
    {
        return !(IsDead
                || actionBlockTime > 0.0f
                || stun
                || knockback
                || status.dash
                || emp);
    }
    public override bool IsMyObject
    {
        get
        {
            // Outside single mode, an object without an owner is never treated as local.
            return (BSM_NetClient.Instance.SingleMode || (owner != null && owner.IsMyObject));
        }
    }
    public XRootEntity selectTarget { get; set; }
    #endregion

    #region base method
    protected virtual void Awake()
    {
        entityType = TypeDefine.OBJECT_TYPE.OBJECT;

        // Includes inactive children, so animators under hidden parts are driven as well.
        animators = gameObject.GetComponentsInChildren<Animator>(true);


        m_Collider = gameObject.GetComponent<Collider>();
        
        
        // Shader assigned to every material of the UAV clones below.
        Shader shader = Shader.Find("RENBEVIO/UAV Gear");


        for (int i = 0; i < uavRenders.Length; i++)
        {

            if (uavRenders[i] == null)
                continue;

            // Each clone sits beside its source with the same local transform, starts inactive and
            // uses the Default layer.
            GameObject obj = Instantiate(uavRenders[i].gameObject);
            obj.SetActive(false);
            obj.layer = eLayer.Default.GetLayer();

            obj.transform.parent = uavRenders[i].gameObject.transform.parent;

            obj.transform.localPosition = uavRenders[i].gameObject.transform.localPosition;
            obj.transform.localRotation = uavRenders[i].gameObject.transform.localRotation;
            obj.transform.localScale = uavRenders[i].gameObject.transform.localScale;

            Renderer[] objRenders = obj.GetComponentsInChildren<Renderer>(true);

            for (int j = 0; j < objRenders.Length; j++)
            {
           
                for (int k = 0; k < objRenders[j].materials.Length; k++)
                {
                    // materials returns per-renderer instances, so changing the shader here leaves
                    // the shared material assets untouched.
                    objRenders[j].materials[k].shader = shader;
                    objRenders[j].allowOcclusionWhenDynamic = false;
                }
            }
            uavObject.Add(obj);
        }

        #region object
        // Break and destroy pieces stay hidden until the matching teardown path shows them.
        for (int ix = 0; ix < breakObjectList.Length; ++ix)
        {
            if (breakObjectList[ix] != null)
                breakObjectList[ix].SetActive(false);
        }
        for (int ix = 0; ix < destroyObjectList.Length; ++ix)
        {
            if (destroyObjectList[ix] != null)
                destroyObjectList[ix].SetActive(false);
        }
        #endregion

        #region effect pool
        for (int ix = 0; ix < breakEffects.Length; ++ix)
        {
            // Requests one pooled instance of each effect and releases it at once, so each effect
            // has been through the pool before a break or destroy asks for it.
            GameObject resObject = XActionManager.ActionData.GetMPObject(breakEffects[ix], true);
            
            GameDesignDataExtend.ReleaseMPObject(resObject);
        }
        for (int ix = 0; ix < destroyEffects.Length; ++ix)
        {
            GameObject resObject = XActionManager.ActionData.GetMPObject(destroyEffects[ix], true);

            GameDesignDataExtend.ReleaseMPObject(resObject);
        }
        #endregion

        #region animation
        for (int ix = 0; ix < animators.Length; ++ix)
        {
            if (animators[ix] == null)
                continue;
            
            for (int jx = 0; jx < animators[ix].parameters.Length; ++jx)
            {
                // Each flag turns on if any animator has the parameter and is never turned off
                // again.
                if (!useHitAnim && animators[ix].parameters[jx].name.Equals(XDefine.ANI_HIT))
                    useHitAnim = true;
				else if (!useDamageAnim && animators[ix].parameters[jx].name.Equals(XDefine.ANI_DAMAGE))
                    useDamageAnim = true;
            }
        }
        #endregion

        Renderer[] renders = gameObject.GetComponentsInChildren<Renderer>();
        for (int ix = 0; ix < renders.Length; ++ix)
        {
            if (renders[ix] == null)
                continue;

            for (int jx = 0; jx < renders[ix].sharedMaterials.Length; ++jx)
            {
                if (renders[ix].sharedMaterials[jx] == null)
                    continue;
                    
                // Any value of the distort tag other than the "Nothing" default marks the object.
                // Both loops stop at the first such material.
                if (!renders[ix].sharedMaterials[jx].GetTag(XDefine.MAT_DISTORT, true, "Nothing").Equals("Nothing"))
                {
                    bUseDistort = true;
                    break;
                }
            }
            
            if (bUseDistort)
                break;
        }
    }
    /// <summary>
    /// Awake runs before OnEnable, so the flag is already known here. The decrement in OnDisable
    /// keeps the shared distort count balanced across pool reuse.
    /// </summary>
    void OnEnable()
    {
        if (bUseDistort)
            NcEffect._distortCount++;
    }
    void OnDisable()
    {
        if (bUseDistort)
            NcEffect._distortCount--;
    }
    protected virtual void Start()
    {

    }
    protected virtual void Update()
    {
        // Counts down and may end slightly below zero. IsUseAction stays false while the value is
        // positive.
        if (actionBlockTime > 0.0f)
            actionBlockTime -= Time.deltaTime;
    }
   
    /// <summary>
    /// Hides every UAV clone. Called on spawn, on teardown and when the UAV buff ends.
    /// </summary>
    public void BaseShader()
    {
        if (uavRenders == null)
            return;

        for (int i = 0; i < uavObject.Count; i++)
        {
                uavObject[i].SetActive(false);
        }
    }
    public void UAVShader()
    {
        if (uavRenders == null)
            return;

           for (int i = 0; i < uavObject.Count; i++)
            {
                uavObject[i].SetActive(true);
            }
    }

    /// <summary>
    /// Called on spawn and after each damage update; XBarrier extends it.
    /// </summary>
    protected virtual void UpdateObject()
    {
        for (int ix = 0; ix < activeObjectList.Length; ++ix)
        {
            if(activeObjectList[ix].activeObject != null)
                 activeObjectList[ix].activeObject.SetActive(activeObjectList[ix].hpRate >= status.nowHPRate);
        }

        // The damage value is 1 minus the HP rate. For example, 0.25 HP left gives 0.75.
        if (useDamageAnim && animators != null)
        {
            for (int ix = 0; ix < animators.Length; ++ix)
            {
                if (animators[ix].isInitialized)
                    animators[ix].SetFloat(XDefine.ANI_DAMAGE, 1.0f - status.nowHPRate);
            }
        }

        XUIManager.Instance.IndicatorHP(indicatorObject, this.gameObject, status.nowHPRate);
    }

    public virtual void Fire() { }

    public virtual void AttackGearFx(ushort actionId, ushort m_syncIndex){}
    /// <summary>
    /// Resets a pooled object for a new spawn, so it relies on the caches built in Awake.
    /// </summary>
    public virtual void SetParameter(ushort objID, 
                                     XRootEntity _owner,
                                     TypeDefine.ITEM_CODE spawnItem, 
                                     ITEM_Table.Row tblItem, 
                                     Vector3 pos,
                                     Vector3 rot,
                                     TypeDefine.TEAM team,
                                     List<TypeDefine.Vector3D> subPos,
                                     List<TypeDefine.Vector3D> subRot)
    {
        IsDead = false;
        index = objID;
        owner = _owner;
        TeamType = team;
        selectTarget = null;
        
        spawnItemCode = spawnItem;

        #region table & status
        table = tblItem;

        oriPosition = pos;
        oriRotation = rot;

        // Status starts at full HP taken from the item table.
        status.InitStatus(table, null, table.HP, table.HP, 0);
        #endregion

        if (owner == null)
            _isAI = true;

        // Without an owner, the object itself is both caster and source for its effects.
        m_updateValue = XActionManager.MakeUpdateValue(owner != null ? owner : this, owner != null ? owner : this, objID, table.CODE, tblItem.ACTION, tblItem.LEVEL);
        // Components receive the update value before the start message, so it is already set when
        // they start.
        this.gameObject.SendMessage(XDefine.MSG_UpdateValue, m_updateValue, SendMessageOptions.DontRequireReceiver);
		this.gameObject.SendMessage(XDefine.MSG_NcStart, SendMessageOptions.DontRequireReceiver);
        
        if (indicatorObject != null)
        {
            // The caster's own hero or allies see the indicator according to the flags. Enemy
            // visibility is the separate check below.
            if ((showCaster && m_updateValue.casterEntity.myHero) || (showAlly && !m_updateValue.casterEntity.IsEnemy))
            {
                // SPAWN_DURATION is in milliseconds. For example, 5000 becomes 5 seconds.
                if (indicatorObject != null)
                    XUIManager.Instance.ShowIndicator(indicatorObject, this.gameObject, table.SPAWN_DURATION * 0.001f, showRange, eIndicatorType.SpawnObject, tblItem.LEVEL, IsEnemy);
            }

            if (showEnemy && m_updateValue.casterEntity.IsEnemy)
                if (indicatorObject != null)
                    XUIManager.Instance.ShowIndicator(indicatorObject, this.gameObject, table.SPAWN_DURATION * 0.001f, showRange, eIndicatorType.SpawnObject, tblItem.LEVEL, IsEnemy);
        }

        // Subclasses may replace this layer after the base call, as the area field does.
        gameObject.layer = IsEnemy ? eLayer.object_enemy.GetLayer() : eLayer.object_ally.GetLayer();

        if (m_Collider != null)
            m_Collider.enabled = true;

        // The clones start hidden and are tinted red for enemies or blue for allies, ready for a
        // UAV reveal.
        BaseShader();

        for (int i = 0; i < uavObject.Count; i++)
        {
            Renderer render = uavObject[i].GetComponent<Renderer>();
            for (int j = 0; j < render.materials.Length; j++)
                render.materials[j].SetColor("_DepthColor", IsEnemy ? Color.red : Color.blue);
        }
        // Applies the fresh HP state to the HP-stage objects, the animators and the indicator.
        UpdateObject();

        // Hidden again because a reused object may still show them from its last teardown.
        for (int ix = 0; ix < breakObjectList.Length; ++ix)
        {
            if (breakObjectList[ix] != null)
                breakObjectList[ix].SetActive(false);
        }
        for (int ix = 0; ix < destroyObjectList.Length; ++ix)
        {
            if (destroyObjectList[ix] != null)
                destroyObjectList[ix].SetActive(false);
        }
    }

    /// <summary>
    /// HP arrives from the server as absolute values, not as damage to subtract.
    /// </summary>
    public override void Damaged(XRootEntity _shooter, short currentHP, DAMAGE_TYPE killType, HIT_TYPE hitType, short currentExtHP, XRootEntity realShooter, ITEM_CODE attackItem)
    {
        status.HP = currentHP;
        status.ExtHP = currentExtHP;

        UpdateObject();

        if (useHitAnim && animators != null)
        {
            for (int ix = 0; ix < animators.Length; ++ix)
            {
                if (animators[ix].isInitialized)
                    animators[ix].SetBool(XDefine.ANI_HIT, true);
            }
            // HitEnd clears the hit flag after hitDelay (0.1 s).
            StartCoroutine(HitEnd());
        }
    }
    protected virtual IEnumerator HitEnd()
    {
        if (animators == null)
            yield break;

        yield return hitDelay;

        for (int ix = 0; ix < animators.Length; ++ix)
        {
            if (animators[ix].isInitialized)
                animators[ix].SetBool(XDefine.ANI_HIT, false);
        }
    }

    /// <summary>
    /// Only the owning client sends, once per SendMoveTerm seconds. For example, a term of 0.2
    /// sends the position about five times a second.
    /// </summary>
    protected virtual void UpdateSendMove()
    {
        if (XEntityController.Instance == null || !IsMyObject || IsDead)
            return;

        moveTerm -= Time.deltaTime;
        if (moveTerm <= 0.0f)
        {
            BSM_NetClient.Instance.Sender.Send_Move_Info(entityType, index, NextPosition, NextRotation);
            moveTerm = XEntityController.Instance.SendMoveTerm;
        }
    }

    public virtual void ExecuteObject(bool active, ushort delay) { }
    /// <summary>
    /// Break path used when HP has reached zero. It hides the HP-stage objects, shows the break
    /// pieces, plays the break effects and schedules HideObject.
    /// </summary>
    protected virtual void BreakGearObject()
    {
        #region hide object
        for (int ix = 0; ix < activeObjectList.Length; ++ix)
        {
            if (activeObjectList[ix].activeObject != null) 
                activeObjectList[ix].activeObject.SetActive(false);
        }
        for (int ix = 0; ix < breakObjectList.Length; ++ix)
        {
            if (breakObjectList[ix] != null) 
                breakObjectList[ix].SetActive(true);
        }
        #endregion
        
        #region show effect
        for (int ix = 0; ix < breakEffects.Length; ++ix)
        {
            GameObject resObject = XActionManager.ActionData.GetMPObject(breakEffects[ix], true);
            
            if (resObject != null)
            {
                resObject.transform.position = this.transform.position;
                resObject.transform.rotation = this.transform.rotation;
                // Effects get the update value before the start message, as in SetParameter.
                resObject.SendMessage(XDefine.MSG_UpdateValue, m_updateValue, SendMessageOptions.DontRequireReceiver);
                resObject.SendMessage(XDefine.MSG_NcStart, SendMessageOptions.DontRequireReceiver);
            }
        }
        #endregion

        IsDead = true;
        successiveKill = 0;

        // Hiding waits deactiveAnimLength, while the collider is turned off at once.
        Invoke("HideObject", deactiveAnimLength);
        if (m_Collider != null) m_Collider.enabled = false;
    }
    /// <summary>
    /// Last step of both teardown paths. It hides the indicator, returns the object to the pool and
    /// drops the owner.
    /// </summary>
    protected virtual void HideObject()
    {
        IsDead = true;
        successiveKill = 0;

        if (indicatorObject != null)
            XUIManager.Instance.HideIndicator(indicatorObject, this.gameObject);

        GameDesignDataExtend.ReleaseMPObject(this.gameObject);
        owner = null;

        BaseShader();
    }
    /// <summary>
    /// HP at or below zero takes the break path. Otherwise the object shows its destroy pieces and
    /// effects and plays the deactivate animation. Both paths end with HideObject after
    /// deactiveAnimLength.
    /// </summary>
    public virtual void DestroyGearObject()
    {
        IsDead = true;
        successiveKill = 0;

        BaseShader();

        if (status.HP <= 0)
        {
            BreakGearObject();
        }
        else
        {
            #region hide object
            for (int ix = 0; ix < activeObjectList.Length; ++ix)
            {
                if (activeObjectList[ix].activeObject != null) 
                    activeObjectList[ix].activeObject.SetActive(false);
            }
            for (int ix = 0; ix < destroyObjectList.Length; ++ix)
            {
                if (destroyObjectList[ix] != null) 
                    destroyObjectList[ix].SetActive(true);
            }
            #endregion

            #region show effect
            for (int ix = 0; ix < destroyEffects.Length; ++ix)
            {
                GameObject resObject = XActionManager.ActionData.GetMPObject(destroyEffects[ix], true);
                
                if (resObject != null)
                {
                    resObject.transform.position = this.transform.position;
                    resObject.transform.rotation = this.transform.rotation;
                    resObject.SendMessage(XDefine.MSG_UpdateValue, m_updateValue, SendMessageOptions.DontRequireReceiver);
		            resObject.SendMessage(XDefine.MSG_NcStart, SendMessageOptions.DontRequireReceiver);
                }
            }
            #endregion
            #region deactive animation
            // Skipped when the delay is zero, because HideObject would then follow with no delay.
            if (deactiveAnimLength > 0.0f && animators != null)
            {
                for (int ix = 0; ix < animators.Length; ++ix)
                {
                    if (animators[ix].isInitialized)
                        animators[ix].SetBool(XDefine.ANI_DEACTIVE, true);
                }
            }
            #endregion

            Invoke("HideObject", deactiveAnimLength);

            if (m_Collider != null) m_Collider.enabled = false;
        }
    }
    #endregion

    #region inherit method
    /// <summary>
    /// Only enemy objects react to the UAV buff: status.uav shows the clones, otherwise they are
    /// hidden.
    /// </summary>
    protected override void UpdateBuffInteraction(XBuffInterValue interVal)
    {
        base.UpdateBuffInteraction(interVal);

        switch (interVal.buffTable.TYPE)
        {
            case TypeDefine.DEFINE_BUFF_TYPE.UAV:
                {
                    if (IsEnemy)
                    {
                        if (status.uav)
                        {
                            UAVShader();
                        }
                        else
                        {
                            BaseShader();
                        }
                    }
                }
                break;
        }
    }

 
    #endregion
}
