/*
 * Shows a pooled range guide that follows the caster's position and facing until the action
 * starts, then activates the object and releases the guide. DrawGuide takes the guide from the
 * pool the first time it runs, either from SetParameter or from Update. DestroyRange returns it to
 * the pool on action start, reset, weapon destroy or OnDestroy.
 */
using UnityEngine;
using TypeDefine;

[AddComponentMenu("XXX/Action/W_CastingObject")]
public class XCastingObject : XGearWeapon
{
	public GameObject rangeObject;

	private GameObject objGuide;

	void Awake()
	{
		type = eGearWeaponType.CastingObject;

		PreLoadObject(rangeObject);
	}

	// Use this for initialization
	void Start () {
	}

    public override void ResetObject()
    {
        base.ResetObject();

        DestroyRange();
    }

	// Update is called once per frame
	void Update ()
	{
		// Once startEnd is set, the guide is no longer moved and the action is not restarted.
		if( startEnd == true )
            return;
        
		DrawGuide();

        if (startAction)
        {
            StartAction();
        }     
	}

	
	void OnDestroy()
	{
		DestroyRange();
	}

	// 가이드를 그린다
	void DrawGuide()
	{
		if( rangeObject == null )
			return;
		
		if( objGuide == null ) 
		{
			// The guide is sent the update value before NcStart, so it receives the caster data
			// when it starts. Later frames only move it.
			objGuide = XActionManager.ActionData.GetMPObject(rangeObject, true);
			objGuide.SendMessage("UpdateValue", m_updateValue, SendMessageOptions.DontRequireReceiver);
			objGuide.SendMessage("NcStart", SendMessageOptions.DontRequireReceiver);
		}
		
		objGuide.transform.forward = m_updateValue.casterEntity.transform.forward;
		objGuide.transform.position = m_updateValue.casterEntity.transform.position;
	}
	
	
	void DestroyRange()
	{
		if( objGuide != null )
		{
			GameDesignDataExtend.ReleaseMPObject(objGuide);
			objGuide = null;
		}
	}
	
	public override void StartAction()
	{
		if( m_updateValue == null )
			return;
		
		if( startEnd == true )
			return;

		base.StartAction();

		this.gameObject.SetActive(true);
		// The guide is released as soon as the action begins.
		DestroyRange();
	}

	public override void SetParameter(XRootEntity entity, ITEM_CODE itemCode, GameDesignData.ACTION_Table.Row actionTable, ushort actionId = 0)
	{
		base.SetParameter(entity, itemCode, actionTable, actionId);
		DrawGuide();
	}

    public override void DestroyWeapon()
	{
		DestroyRange();

		base.DestroyWeapon();
	}
}
