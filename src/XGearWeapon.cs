/*
 * Base class for gear weapons. SetParameter builds the shared XValue from the caster and the
 * action table, and SetActionID and SetTargetInfo amend it. StartAction marks the action as fired
 * by setting startEnd. ResetObject clears this state and shows all renderers so the object can be
 * reused, and DestroyWeapon releases the object through ReleaseMPObject.
 */
using UnityEngine;
using TypeDefine;

public class XGearWeapon : MonoBehaviour
{
    [System.NonSerialized]
    public eGearWeaponType type;

    [System.NonSerialized]
    public bool startAction = false;

    /// <summary>
    /// Set by StartAction and cleared only by ResetObject; the subclasses skip their per-frame work
    /// while it is true.
    /// </summary>
    protected bool startEnd = false;
    protected XValue m_updateValue = null;
    public bool startActionHideWeapon = true;

    void Start()
    {

    }

    public virtual void ResetObject()
    {
        startAction = false;
        startEnd = false;
        m_updateValue = null;

        // Passing true includes inactive children, so renderers hidden while aiming are all
        // restored.
        var renderers = gameObject.GetComponentsInChildren<Renderer>(true);
        for (int i = 0; i < renderers.Length; ++i)
            renderers[i].enabled = true;
    }


    void Update()
    {

    }

    public virtual void StartAction()
    {
        startEnd = true;
    }

    public virtual void SetParameter(XRootEntity entity, ITEM_CODE itemCode, GameDesignData.ACTION_Table.Row actionTable, ushort actionId = 0)
    {
        // A fresh XValue is built on each call. Every position starts at the caster's position,
        // and the target position stays there until a subclass overwrites it.
        XValue _cValue = new XValue();
        _cValue.fxID = 0x3E8;
        _cValue.actionID = actionId;
        _cValue.itemCode = itemCode;
        _cValue.actionCode = actionTable.CODE;
        _cValue.actionLevel = actionTable.LEVEL;
        _cValue.actionTable = actionTable;
        _cValue.casterEntity = entity;
        _cValue.StartPosition = entity.transform.position;
        _cValue.OriPosition = entity.transform.position;
        _cValue.OriRotation = entity.transform.rotation;
        _cValue.targetEntity = null;
        _cValue.TargetPosition = entity.transform.position;

        m_updateValue = _cValue;
    }

    public virtual void SetActionID(ushort actionId)
    {
        // Both setters dereference m_updateValue, so SetParameter must run first; after
        // ResetObject the value is null again.
        m_updateValue.actionID = actionId;
    }

    public virtual void SetTargetInfo(ref ActionTargetInfo targetInfo)
    {
        m_updateValue.targetInfo = targetInfo;
    }

    public virtual void DestroyWeapon()
    {
        gameObject.ReleaseMPObject();
    }

    public void PreLoadObject(GameObject obj)
    {
        // A null prefab is ignored; otherwise one instance is fetched and released straight back.
        if (null == obj)
            return;
        var gob = XActionManager.ActionData.GetMPObject(obj);
        gob.ReleaseMPObject();
    }
}
