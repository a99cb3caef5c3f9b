/*
 * Shows range indicators around an action's caster. NcStart takes pooled ally and enemy indicator
 * objects, places them just above this transform and sets their radius from the action table.
 * Update moves them when this transform moves, and DestroyEffect returns them to the pool on
 * disable, reset or restart.
 */
using UnityEngine;

[AddComponentMenu("XXX/Effect/Range")]
public class NcRange : NcEffectBehaviour
{
	//
	// 인스펙터 변수
	//

	public GameObject	allyRangeObject;
	public GameObject	enemyRangeObject;
	public bool		showCaster = false;
	public bool		showAlly = false;
	public bool		showEnemy = true;

	// private 변수
	GameObject		allyRange;
	GameObject		enemyRange;
	XRange			allyRangeScript;
	XRange			enemyRangeScript;
	Vector3			prevPos = Vector3.zero;
	//
	// protected : Monobehaviour method
	//
	void Awake()
	{
	}

	public override void Start()
	{
		base.Start();
		NcStart();
	}

	void OnDisable()
	{
		DestroyEffect();
	}

	//
	// public : override method
	//
	public override void NcStart()
	{
		// Releases indicators from an earlier start first, so a restart holds at most one of each.
		DestroyEffect();

		if(m_updateValue == null || m_updateValue.actionTable == null || m_updateValue.casterEntity == null)
		{
			return;
		}

		base.NcStart();

		prevPos = transform.position;
		
		// The table's RANGE is scaled by 0.01, so a RANGE of 500 gives a radius of 5.
		float range = m_updateValue.actionTable.RANGE * 0.01f;
		

		if ((showCaster && m_updateValue.casterEntity.myHero ) ||
			(showAlly && !m_updateValue.casterEntity.IsEnemy ))
		{
			if (allyRangeObject != null)
			{
				allyRange = XActionManager.ActionData.GetMPObject(allyRangeObject, true);
				// Parented to this transform's parent rather than to this transform, so Update has
				// to move it by hand.
				allyRange.transform.parent = transform.parent;
				allyRangeScript = allyRange.GetComponentInChildren<XRange>();
				if (allyRangeScript != null)
				{
					allyRangeScript.SetPosition(transform.position + new Vector3(0,0.1f,0));
					allyRangeScript.Radius = range;
				}
			}
		}
		
		if (showEnemy && m_updateValue.casterEntity.IsEnemy)
		{
			if( enemyRangeObject != null)
			{
				enemyRange = XActionManager.ActionData.GetMPObject(enemyRangeObject, true);
				enemyRange.transform.parent = transform.parent;
				XRange r = enemyRangeScript = enemyRange.GetComponentInChildren<XRange>();
				if (r != null)
				{
					r.SetPosition(transform.position + new Vector3(0, 0.1f, 0));
					r.Radius = range;
				}
			}
		}
	}

	void Update()
	{
		if(bStart == false)
		{
			return;
		}

		// Repositions only when this transform has moved since the last check, keeping the 0.1
		// lift above it.
		if (prevPos != transform.position)
		{
			if (allyRangeScript != null)
			{
				allyRangeScript.SetPosition(transform.position + new Vector3(0, 0.1f, 0));
			}
			if (enemyRangeScript != null)
			{
				enemyRangeScript.SetPosition(transform.position + new Vector3(0, 0.1f, 0));
			}
			prevPos = transform.position;
		}
	}

	protected override void ResetObject()
	{
		base.ResetObject();
		DestroyEffect();
	}

	public void DestroyEffect()
	{
		allyRangeScript = null;
		enemyRangeScript = null;

		// Each indicator goes back through ReleaseMPObject rather than being destroyed.
		if (allyRange!= null)
		{
			GameDesignDataExtend.ReleaseMPObject(allyRange);
			allyRange = null;
		}

		if (enemyRange!= null)
		{
			GameDesignDataExtend.ReleaseMPObject(enemyRange);
			enemyRange = null;
		}
	}


}
