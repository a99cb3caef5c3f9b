/*
 * Positions an effect object on a named bone or the root of the caster or target entity, or at a
 * target position, and hides its renderers depending on whose entity it is and on the camera view.
 * ResetObject re-enables every cached renderer, leaves only this component enabled among its
 * sibling NcEffectBehaviours and clears the cached transforms. NcStart then caches the transform
 * and calls ActiveObject, which places the object and re-enables all siblings. While isAttach is
 * set and a bone was found, Update copies the bone's pose each frame. ActiveObject only does work
 * when the view entity is null or differs from prevEntity.
 */
using System;
using UnityEngine;

[AddComponentMenu("XXX/Effect/Attach By Name")]
public class NcAttachByName : NcEffectBehaviour
{
	public eTargetType targetType;

	[Tooltip("Input ObjectName")]
	public string objectName;

	public Vector3 offset;

	[Tooltip("Moving after Created")]
	public bool isAttach;

	public bool hideAt1st;

	public bool hideAt3rd;

	private Transform boneTrans;

	private Transform cachedTrans;

	private NcEffectBehaviour[] effecters;

	private Renderer[] render;

	private XRootEntity prevEntity;

	private void Awake()
	{
		render = base.gameObject.GetComponentsInChildren<Renderer>(true);
	}

	protected override void ResetObject()
	{
		base.ResetObject();
		for (int i = 0; i < render.Length; i++)
		{
			render[i].enabled = true;
		}
		effecters = GetComponents<NcEffectBehaviour>();
		if (effecters != null)
		{
			for (int j = 0; j < effecters.Length; j++)
			{
				// Siblings stay off until ActiveObject runs, so they do not play before the object
				// is placed.
				effecters[j].enabled = (effecters[j] == this);
			}
		}
		boneTrans = null;
		cachedTrans = null;
		// Clearing prevEntity makes the next ActiveObject call do its full placement.
		prevEntity = null;
	}

	public override void NcStart()
	{
		base.NcStart();
		cachedTrans = base.transform;
		prevEntity = null;
		ActiveObject();
	}

	private void Update()
	{
		if (bStart && !(boneTrans == null) && isAttach)
		{
			cachedTrans.rotation = boneTrans.rotation;
			// The offset is in bone space: an offset of (0,1,0) on a bone turned 90 degrees about
			// Z gives a world offset of (-1,0,0).
			cachedTrans.position = boneTrans.position + boneTrans.rotation * offset;
			ActiveObject();
		}
	}

	private void ActiveObject()
	{
		// Runs when there is no view entity or it has changed since the last pass, so per-frame
		// calls from Update usually return at once.
		if (!(XEntityController.ViewEntity != null) || !(prevEntity == XEntityController.ViewEntity))
		{
			prevEntity = XEntityController.ViewEntity;
			if (targetType == eTargetType.TargetPosition)
			{
				cachedTrans.rotation = Quaternion.identity;
				cachedTrans.position = m_updateValue.TargetPosition;
				if (effecters != null)
				{
					for (int i = 0; i < effecters.Length; i++)
					{
						effecters[i].enabled = true;
					}
				}
			}
			else
			{
				XRootEntity xRootEntity = (targetType == eTargetType.Caster) ? m_updateValue.casterEntity : m_updateValue.targetEntity;
				if (xRootEntity != null)
				{
					if (!string.IsNullOrEmpty(objectName))
					{
						Transform[] componentsInChildren = xRootEntity.GetComponentsInChildren<Transform>();
						// Takes the first transform in hierarchy order whose name matches exactly;
						// no match gives null, and the root is used below.
						boneTrans = Array.Find(componentsInChildren, (Transform i) => string.Equals(objectName, i.name));
					}
					if (boneTrans == null)
					{
						boneTrans = xRootEntity.transform;
					}
					// The entity's own viewer in first-person view hides with hideAt1st; any other
					// entity hides with hideAt3rd.
					if (xRootEntity.myViewer && XEntityController.Instance.eCameraView == eCamera_View.eCAMERA_1st && hideAt1st)
					{
						for (int j = 0; j < render.Length; j++)
						{
							render[j].enabled = false;
						}
					}
					else if (!xRootEntity.myViewer && hideAt3rd)
					{
						for (int k = 0; k < render.Length; k++)
						{
							render[k].enabled = false;
						}
					}
					else
					{
						for (int l = 0; l < render.Length; l++)
						{
							render[l].enabled = true;
						}
					}
				}
				if (boneTrans != null)
				{
					cachedTrans.rotation = boneTrans.rotation;
					cachedTrans.position = boneTrans.position + boneTrans.rotation * offset;
				}
				if (effecters != null)
				{
					for (int m = 0; m < effecters.Length; m++)
					{
						effecters[m].enabled = true;
					}
				}
			}
		}
	}
}
