/*
 * Gear object for barriers that mirrors its hit and damage state onto a HUD shield effect when the
 * owner is the local viewer. SetParameter opens the HUD effect for the two shield item codes and
 * collects its animators. UpdateObject, Damaged and HitEnd then drive those animators with the
 * same damage and hit parameters as the object's own animators. DestroyGearObject hides the HUD
 * and drops those animators before the base teardown runs.
 */
using UnityEngine;
using System.Collections;

public class XBarrier : XGearObject
{
    #region enum type
    public enum eBarrierType
    {
        Shield,
        BulletShield,
    }
    #endregion

    #region member
    public eBarrierType barrierType = eBarrierType.BulletShield;
    #endregion

    #region cash
    /// <summary>
    /// Animators of the HUD shield effect. This is null whenever no HUD effect was shown for this
    /// spawn.
    /// </summary>
    Animator[] hudAnimators;
    #endregion
    /// <summary>
    /// Tag given to Shield-type barriers in SetParameter.
    /// </summary>
    public const string szBlockShield = "BlockShield";

    #region base method
    protected override void Awake()
    {
        base.Awake();

        type = eGearObjectType.Barrier;
    }
    protected override void Start()
    {
        base.Start();
    }
    protected override void Update()
    {
        base.Update();
    }
    protected override void UpdateObject()
    {
        base.UpdateObject();

        // 1 - nowHPRate grows as HP falls. For example, 30% HP gives 0.7.
        if (useDamageAnim && hudAnimators != null)
        {
            for (int ix = 0; ix < hudAnimators.Length; ++ix)
            {
                if (hudAnimators[ix].isInitialized)
                    hudAnimators[ix].SetFloat(XDefine.ANI_DAMAGE, 1.0f - status.nowHPRate);
            }
        }   
    }
    #endregion

    #region inherit method
    public override void SetParameter(ushort objID, XRootEntity _owner, TypeDefine.ITEM_CODE spawnItem, GameDesignData.ITEM_Table.Row tblItem, Vector3 pos, Vector3 rot, TypeDefine.TEAM team, System.Collections.Generic.List<TypeDefine.Vector3D> subPos, System.Collections.Generic.List<TypeDefine.Vector3D> subRot)
    {
        base.SetParameter(objID, _owner, spawnItem, tblItem, pos, rot, team, subPos, subRot);

        // Only the Shield type is tagged; BulletShield keeps its existing tag.
        if (barrierType == eBarrierType.Shield)
            gameObject.tag = szBlockShield;

        // Cleared before the lookup so a reused barrier never drives the HUD of an earlier spawn.
        hudAnimators = null;

        if (owner != null && owner.myViewer)
        {
            switch (tblItem.CODE)
            {
                case TypeDefine.ITEM_CODE.BULLET_SHIELD_OBJECT:	// shield
                case TypeDefine.ITEM_CODE.HEAL_SHIELD_OBJECT:
                    XHUDObject hud = XUIManager.Instance.ShowHUDEffect(TypeDefine.RESOURCE_CODE.EFF_HUD_SHIELD_HEAL, true);
                    if (hud != null && hud.loadedHUD != null)
                    {
                        // The timed deactivator is disabled so the HUD stays up until
                        // DestroyGearObject hides it.
                        DeactivebyTime dby = hud.loadedHUD.GetComponent<DeactivebyTime>();
                        if (dby != null) dby.enabled = false;
                        hudAnimators = hud.loadedHUD.GetComponentsInChildren<Animator>(true);
                    }
                    break;
            }
        }
    }
    public override void Damaged(XRootEntity _shooter, short currentHP, TypeDefine.DAMAGE_TYPE killType, TypeDefine.HIT_TYPE hitType, short currentExtHP, XRootEntity realShooter, TypeDefine.ITEM_CODE attackItem)
    {
        base.Damaged(_shooter, currentHP, killType, hitType, currentExtHP, realShooter, attackItem);
        
        // useHitAnim comes from the object's own animators, so the HUD hit flag is set only if
        // those animators have the hit parameter. base.Damaged has already started HitEnd, which
        // clears the flag again.
        if (useHitAnim && hudAnimators != null)
        {
            for (int ix = 0; ix < hudAnimators.Length; ++ix)
            {
                if (hudAnimators[ix].isInitialized)
                    hudAnimators[ix].SetBool(XDefine.ANI_HIT, true);
            }
        }            
    }
    /// <summary>
    /// Replaces the base reset so that, after hitDelay, the hit flag is cleared on both the
    /// object's and the HUD's animators.
    /// </summary>
    protected override IEnumerator HitEnd()
    {
        yield return hitDelay;

        if (animators != null)
        {
            for (int ix = 0; ix < animators.Length; ++ix)
            {
                if (animators[ix].isInitialized)
                    animators[ix].SetBool(XDefine.ANI_HIT, false);
            }
        }

        if (hudAnimators != null)
        {
            for (int ix = 0; ix < hudAnimators.Length; ++ix)
            {
                if (hudAnimators[ix].isInitialized)
                    hudAnimators[ix].SetBool(XDefine.ANI_HIT, false);
            }
        }

        yield return 0;
    }
    protected override void BreakGearObject()
    {
        base.BreakGearObject();
    }
    protected override void HideObject()
    {
        base.HideObject();
    }
    public override void DestroyGearObject()
    {
        // The animators are dropped and the HUD for the two shield codes is hidden before the base
        // teardown runs.
        hudAnimators = null;

        if (owner != null && owner.myViewer)
        {
            switch (table.CODE)
            {
                case TypeDefine.ITEM_CODE.BULLET_SHIELD_OBJECT:	// shield
                case TypeDefine.ITEM_CODE.HEAL_SHIELD_OBJECT:
                    XUIManager.Instance.HideHUD(TypeDefine.RESOURCE_CODE.EFF_HUD_SHIELD_HEAL);
                    break;
            }
        }

        base.DestroyGearObject();
    }
    #endregion
}
