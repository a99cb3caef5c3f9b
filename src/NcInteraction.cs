/*
 * Runs a skill effect's command rows for the caster that belongs to the local client. NcStart
 * looks up each XCMDValue in the command table, fires CROSSHAIR rows at once from the caster's
 * camera, and keeps the other rows as NcInterValue entries. While isProcess is set, Update takes
 * each entry through its start delay, lifetime, check cycle and check count. Targets come from the
 * fixed target, a swept ray or an AOE search, and SendInteraction reports them through the net
 * client. CheckTargetPos predicts where movement buffs leave each target, and LateUpdate ends the
 * effect once endTime runs out.
 */
using System.Collections.Generic;
using UnityEngine;
[AddComponentMenu("XXX/Effect/Interaction")]
public class NcInteraction : NcEffectBehaviour
{
	[HideInInspector]
	public XCMDValue [] commandList;

	/// <summary>
	/// Pending command entries. Entries are removed as they finish, and an empty list makes
	/// UpdateCheck call DestroyEffect.
	/// </summary>
	List<NcInterValue> interValueList = new List<NcInterValue>();
	/// <summary>
	/// Set only when the caster is the local object, so the per-frame checks in Update run only on
	/// that client.
	/// </summary>
	bool isProcess = false;
	public bool destroyAtSuccess = false;
	public bool destroyObjectAtEnd = false;
	Vector3 prevPos;
	float endTime;
	/// <summary>
	/// Set by a sent interaction or a swept-ray hit. With destroyAtSuccess, the effect ends after
	/// the current frame's entry loop.
	/// </summary>
	bool occurInteraction = false;
	/// <summary>
	/// Scratch list that is cleared before each entry, so targets never carry over between entries.
	/// </summary>
	List<XAOEEntity> applyTarget = new List<XAOEEntity>();
	/// <summary>
	/// Reused result buffers for the NonAlloc queries in FindTarget. A query fills at most 64 ray
	/// hits or 20 overlapping colliders.
	/// </summary>
	RaycastHit[] hits = new RaycastHit[64];
	Collider[] findColliders = new Collider[20];

	public override void Start()
	{
		base.Start();
	}

	public override void NcStart()
	{
		base.NcStart();
		if (m_updateValue == null || m_updateValue.casterEntity == null)
			return;

		interValueList.Clear();
		for(int i = 0; i < commandList.Length; i++)
		{
			XCMDValue xcmdVal = commandList[i];
			GameDesignData.COMMAND_Table.Row cmdData
				= XTableManager.TableCommand.Get(m_updateValue.actionCode, xcmdVal.commandID, m_updateValue.actionLevel);
			if (cmdData == null)
				continue;

			// DURATION is in milliseconds plus a 0.1 s margin, so 2000 gives 2.1 s. Each row found
			// overwrites the value, so the last valid row sets the lifetime.
			endTime = cmdData.DURATION * 0.001f + 0.1f;
			// Remote casters still set endTime above, so the effect times out for them, but they
			// build no entries.
			if (!m_updateValue.casterEntity.IsMyObject)
				continue;

			// The dot value is the cosine of half the check angle. For example, CHECK_ANGLE 90
			// rotates forward by 45° and gives about 0.707. An angle of 360 or more keeps -1,
			// which accepts every direction.
			float dot = -1f;
			if (cmdData.CHECK_ANGLE < 360)
			{
				Vector3 beggining = Quaternion.Euler(0, cmdData.CHECK_ANGLE * 0.5f, 0) * transform.forward;
				dot = Vector3.Dot(transform.forward, beggining);
			}
			interValueList.Add(new NcInterValue(cmdData, dot));
		}

		if (!m_updateValue.casterEntity.IsMyObject)
			return;

		// The first sweep in CheckAOECollider starts from the spawn point.
		isProcess = true;
		prevPos = transform.position;

		// The loop walks backwards so that RemoveAt does not shift entries that have not been
		// visited yet.
		for (int i = interValueList.Count - 1; i >= 0; i--)
		{
			NcInterValue interVal = interValueList[i];
			if(interVal == null)
			{
				interValueList.RemoveAt(i);
				continue;
			}
			// CROSSHAIR rows fire once at start and are dropped, so they get no periodic checks.
			if (interVal.cmdTable.AOE_TYPE == TypeDefine.DEFINE_AOE_TYPE.CROSSHAIR)
			{
				SetFire(m_updateValue.casterEntity, interVal);
				interValueList.RemoveAt(i);
			}
		}
	}


	protected override void ResetObject()
	{
		base.ResetObject();

		interValueList.Clear();
		isProcess = false;
		occurInteraction = false;
	}
	
	void Update ()
	{
		if (!bStart)
			return;

		if (!isProcess)
			return;

		if (commandList.Length > 0)
		{
			UpdateCheck();
		}

		// This is recorded after UpdateCheck so the next frame's sweep covers exactly the movement
		// between frames.
		prevPos = transform.position;
	}

	void LateUpdate ()
	{
		// The countdown is not gated by bStart or isProcess, so remote copies also end on time.
		endTime -= Time.deltaTime;

		if (endTime <= 0f)
		{
			DestroyEffect();
		}
	}

	bool CheckCondition(NcInterValue interVal)
	{
		return XActionManager.CheckCondition(m_updateValue.casterEntity
			, interVal.cmdTable.CONDITION_TYPE, interVal.cmdTable.CONDITION_VALUE);
	}

	/// <summary>
	/// Only COLLIDER rows sweep a ray along the path moved since last frame. Other rows return
	/// false with null targets, which tells the caller to use an AOE search instead.
	/// </summary>
	bool CheckAOECollider(NcInterValue interValue, out List<XAOEEntity> targets)
	{
		if (interValue.cmdTable.AOE_TYPE != TypeDefine.DEFINE_AOE_TYPE.COLLIDER)
		{
			targets = null;
			return false;
		}

		targets = new List<XAOEEntity>();
		Vector3 dir = transform.position - prevPos;
		float magnitude = Vector3.Magnitude(dir);
		dir = dir.normalized;

		RaycastHit raycastHit;
		int layerMask;
		// With PIERCING 0, walls are added to the mask, so a wall between frames stops the sweep.
		if (interValue.cmdTable.PIERCING == 0)
		{
			layerMask = GameDesignDataExtend.GetLayerMask(eLayer.wall) | interValue.collisionLayer;
		}
		else
		{
			layerMask = interValue.collisionLayer;
		}
		if (Physics.Raycast(prevPos, dir, out raycastHit, magnitude, layerMask))
		{
			// Any hit returns true, a wall included. Only an enemy-layer hitbox whose player is on
			// another team is added, with body or head knife damage chosen by the Hit_Body tag.
			if (raycastHit.collider.gameObject.layer == GameDesignDataExtend.GetLayer(eLayer.enemy))
			{
				XEntityHitBox xehb = raycastHit.collider.GetComponent<XEntityHitBox>();
				XEntity player = xehb.Player;
				if (player != null && m_updateValue.casterEntity.TeamType != player.TeamType)
					targets.Add(new XAOEEntity(player, raycastHit.collider.CompareTag("Hit_Body") ? TypeDefine.DAMAGE_TYPE.KNIFE_BODY : TypeDefine.DAMAGE_TYPE.KNIFE_HEAD));
			}
			return true;
		}
		else
		{
			return false;
		}
	}

	void UpdateCheck ()
	{
		// An empty entry list or a missing caster ends the effect immediately.
		if (interValueList.Count <= 0 || m_updateValue == null || m_updateValue.casterEntity == null)
		{
			DestroyEffect();
			return;
		}

		for (int i = 0; i < interValueList.Count; i++)
		{
			applyTarget.Clear();
			NcInterValue interVal = interValueList[i];
			if(interVal == null)
			{
				// Stepping i back revisits the index that RemoveAt just filled.
				interValueList.RemoveAt(i);
				i--;
				continue;
			}
			
			// Entries wait out their own startDelay before their lifetime or checks begin.
			interVal.startDelay -= Time.deltaTime;
			if (interVal.startDelay > 0f)
				continue;

			// When the lifetime reaches zero, checkDelay is forced to 0 so one final check runs
			// this frame. Once destroyTime is below zero, the entry is removed on a later frame.
			if (interVal.destroyTime >= 0f)
			{
				interVal.destroyTime -= Time.deltaTime;
				if (interVal.destroyTime <= 0f)
					interVal.checkDelay = 0;
			}
			else
            {
				interValueList.RemoveAt(i);
				i--;
				continue;
			}

			interVal.checkDelay -= Time.deltaTime;
			if (interVal.checkDelay > 0)
				continue;

			// The overshoot carries into the next cycle. With CHECK_CYCLE 500 and checkDelay at
			// -0.02, the next delay is 0.48 s.
			interVal.checkDelay = interVal.cmdTable.CHECK_CYCLE * 0.001f + interVal.checkDelay;
			// The post-decrement compares the old value. A checkCount of 3 allows checks at 3, 2
			// and 1, and the entry is removed at 0.
			if (interVal.checkCount-- <= 0)
			{
				interValueList.RemoveAt(i);
				i--;
				continue;
			}

			// A failed caster condition still uses up one count and one cycle.
			if (!CheckCondition(interVal))
				continue;

			if (interVal.cmdTable.AOE_TYPE == TypeDefine.DEFINE_AOE_TYPE.CROSSHAIR)
			{
				SetFire(m_updateValue.casterEntity, interVal);
			}
			else if (interVal.cmdTable.RESET_TARGET == 0)
			{
				// RESET_TARGET 0 hits only the preset target entity with SHOT_BODY. It is skipped
				// when that target is absent, not apt, or of the wrong target type.
				if (m_updateValue.targetEntity == null
				|| !m_updateValue.targetEntity.IsAptTarget(interVal.cmdTable.ACTION == TypeDefine.ACTION_CODE.AED)
				|| !XActionManager.CheckTargetType(m_updateValue.casterEntity, m_updateValue.targetEntity, interVal.cmdTable.TARGET))
					continue;

				XAOEEntity target = new XAOEEntity();
				target.target = m_updateValue.targetEntity;
				target.dmgType = TypeDefine.DAMAGE_TYPE.SHOT_BODY;
				applyTarget.Add(target);
				SendInteraction(applyTarget, interVal);
			}
			else
			{
				int overlapTargetCount = 0;
				XAOEEntity target;
				List<XAOEEntity> list;
				// A COLLIDER row that misses still returns an empty non-null list, so only
				// non-COLLIDER rows reach FindAOETarget with the precomputed dot.
				if (CheckAOECollider(interVal, out list))
				{
					occurInteraction = true;
				}
				else if (list == null)
				{
					list = XActionManager.FindAOETarget(transform, interVal.cmdTable, interVal.dot);
				}
				for (int j = 0; j < list.Count; j++)
				{
					target = list[j];
					if (target == null || target.target == null
						|| !target.target.IsAptTarget(interVal.cmdTable.ACTION == TypeDefine.ACTION_CODE.AED)
						|| !XActionManager.CheckTargetType(m_updateValue.casterEntity, target.target, interVal.cmdTable.TARGET))
						continue;
					// With OVERLAP_TARGET 0, entities already in realTimeTarget are skipped.
					if (interVal.cmdTable.OVERLAP_TARGET == 0 && interVal.realTimeTarget.Contains(target.target))
						continue;
					// Only targets that pass the earlier filters are counted. With TARGET_NUM 2,
					// the third such target onward is ignored; 0 means no limit.
					if (interVal.cmdTable.TARGET_NUM > 0 && ++overlapTargetCount > interVal.cmdTable.TARGET_NUM)
						continue;

					applyTarget.Add(target);
				}
				// The send is gated on the raw list, so it can go out with no filtered targets.
				if (list.Count > 0)
				{
					SendInteraction(applyTarget, interVal);
				}
			}
		}

		if (destroyAtSuccess && occurInteraction)
		{
			DestroyEffect();
			return;
		}
	}

	void SendInteraction(List<XAOEEntity> targets, NcInterValue interVal)
	{
		// The flag is set before the guard below, so it counts even when nothing is sent.
		occurInteraction = true;

		if (m_updateValue == null || m_updateValue.casterEntity == null || interVal.cmdTable == null)
			return;

		TypeDefine.CommandTargetInfo commandTargetInfo = new TypeDefine.CommandTargetInfo();
		commandTargetInfo.m_effectPos = GameDesignDataExtend.ToVector3D(transform.position);
		commandTargetInfo.m_effectRot = GameDesignDataExtend.ToVector3D(transform.rotation.eulerAngles);
		commandTargetInfo.m_targetList = new List<TypeDefine.CommandTarget>();
		for (int i = 0; i < targets.Count; i++)
		{
			XAOEEntity target = targets[i];
			// Null entries are skipped, so the sent list may be shorter than targets and the index
			// i still counts them.
			if (target == null || target.target == null)
				continue;
			TypeDefine.CommandTarget commandTarget = new TypeDefine.CommandTarget();
			commandTarget.m_target.m_type = target.target.entityType;
			commandTarget.m_target.m_id = target.target.index;
			switch (interVal.cmdTable.TYPE)
			{
			case TypeDefine.DEFINE_COMMAND_TYPE.DMG_GRENADE:
				// CIRCLE_1 grenades give full damage inside AOE_2 scaled by 0.01 (150 becomes 1.5)
				// and half damage beyond it.
				if (interVal.cmdTable.AOE_TYPE == TypeDefine.DEFINE_AOE_TYPE.CIRCLE_1)
				{

					if (XActionManager.CheckInBoundary(transform.position, target.target, interVal.cmdTable.AOE_2 * 0.01f))
						commandTarget.m_damageType = TypeDefine.DAMAGE_TYPE.GRENADE_FULL;
					else
						commandTarget.m_damageType = TypeDefine.DAMAGE_TYPE.GRENADE_HALF;
				}
				else
				{
					commandTarget.m_damageType = TypeDefine.DAMAGE_TYPE.GRENADE_FULL;
				}
				break;
			case TypeDefine.DEFINE_COMMAND_TYPE.DMG_KNIFE:
				// Only COLLIDER knives keep the body or head type found by the sweep.
				if (interVal.cmdTable.AOE_TYPE == TypeDefine.DEFINE_AOE_TYPE.COLLIDER)
					commandTarget.m_damageType = target.dmgType;
				else
					commandTarget.m_damageType = TypeDefine.DAMAGE_TYPE.KNIFE_BODY;
				break;
			default:
				commandTarget.m_damageType = TypeDefine.DAMAGE_TYPE.SHOT_BODY;
				break;
			}

			// The three buff slots are applied in order. A later buff of a handled type overwrites
			// the position and rotation set by an earlier one, and a missing buff row leaves them
			// unchanged. The target's index i selects the WARP slot.
			CheckTargetPos((int)interVal.cmdTable.BUFF_ID_1, interVal.cmdTable.LEVEL, transform, target.target, m_updateValue
				, ref commandTarget.m_targetPos, ref commandTarget.m_targetRot, i);

			CheckTargetPos((int)interVal.cmdTable.BUFF_ID_2, interVal.cmdTable.LEVEL, transform, target.target, m_updateValue
				, ref commandTarget.m_targetPos, ref commandTarget.m_targetRot, i);

			CheckTargetPos((int)interVal.cmdTable.BUFF_ID_3, interVal.cmdTable.LEVEL, transform, target.target, m_updateValue
				, ref commandTarget.m_targetPos, ref commandTarget.m_targetRot, i);

			commandTargetInfo.m_targetList.Add(commandTarget);
		}
		BSM_NetClient.Instance.Sender.Send_Execute_Command(m_updateValue.casterEntity, m_updateValue.actionID
			, interVal.cmdTable.ACTION, interVal.cmdTable.ID, GameDesignDataExtend.ToVector3D(m_updateValue.casterEntity.transform.position)
			, GameDesignDataExtend.ToVector3D(m_updateValue.casterEntity.transform.rotation.eulerAngles)
			, ref commandTargetInfo, interVal.cmdTable.LEVEL, m_updateValue.itemCode);
	}

    /// <summary>
    /// Predicts where one buff leaves the target and writes it to pos and rot. Buff types not
    /// listed here, and unknown buff rows, leave both untouched.
    /// </summary>
    public static void CheckTargetPos(int buffCode, short level, Transform effectTras, XRootEntity target, XValue value
	, ref TypeDefine.Vector3D pos, ref TypeDefine.Vector3D rot, int num)
    {
		GameDesignData.BUFF_Table.Row buffTable = XTableManager.TableBuff.Get((TypeDefine.BUFF_CODE)buffCode, level);
		if (buffTable == null)
			return;

		switch (buffTable.TYPE)
		{
			case TypeDefine.DEFINE_BUFF_TYPE.DASH:
				// EFFECT_VALUE_01 indexes the dash curve and HOLDING_TIME is in milliseconds.
				int curveIdx = buffTable.EFFECT_VALUE_01;
				float cumTime = 0f, dtCurve;
				float totTime = buffTable.HOLDING_TIME * 0.001f;
				Vector3 dir;
				// MOVE_DIR uses the current move input rotated by the effect's rotation, falling
				// back to the target's forward when there is no input.
				if (buffTable.EFFECT_VALUE_02 == (int)TypeDefine.MOVE_REF_TYPE.MOVE_DIR)
				{
					if(XEntityController.movePos != Vector3.zero)
						dir = effectTras.rotation * XEntityController.movePos;
					else
						dir = target.transform.forward;
				}
				else
				{
					dir = effectTras.forward;
				}
				Vector3 cumPos = target.transform.position;
				// The loop steps in 0.1 s slices and tests after stepping, so at least one step
				// always runs.
				while (true)
				{
					cumTime += 0.1f;
					AnimationCurve curve = XActionManager.ActionData.dashMoveCurve[curveIdx];
					dtCurve = curve.Evaluate(cumTime / totTime);
					// Each step adds the curve value at the elapsed fraction, scaled by the
					// elapsed time. For example, curve value 1 over two steps adds dir*0.1 and
					// then dir*0.2.
					cumPos += dir * dtCurve * cumTime;

					RaycastHit raycastHit;
					// When a wall-layer collider lies below the point, the point is placed on it.
					if (Physics.Raycast(cumPos, Vector3.down, out raycastHit, Mathf.Infinity
						, GameDesignDataExtend.GetLayerMask(eLayer.wall)))
					{
						cumPos = raycastHit.point;
					}

					if (cumTime >= totTime)
						break;
				}
				pos = GameDesignDataExtend.ToVector3D(cumPos);
				rot = GameDesignDataExtend.ToVector3D(target.transform.rotation.eulerAngles);
				break;
			// Pushes the target horizontally away from the effect with the knockback curve,
			// without snapping to ground, and faces it along the effect.
			case TypeDefine.DEFINE_BUFF_TYPE.KNOCKBACK:
				int knockBackCurveIdx = buffTable.EFFECT_VALUE_01;
				float knockBackCumTime = 0f, knockBackDtCurve;
				float knockBackTotTime = buffTable.HOLDING_TIME * 0.001f;
				Vector3 knockBackPos = target.transform.position - effectTras.position;
				knockBackPos.y = 0;
				knockBackPos = knockBackPos.normalized;
				Vector3 knockBackTargetPos = target.transform.position;
				while (true)
				{
					knockBackCumTime += 0.1f;
					AnimationCurve curve = XActionManager.ActionData.knockbackCurve[knockBackCurveIdx];
					knockBackDtCurve = curve.Evaluate(knockBackCumTime / knockBackTotTime);
					knockBackTargetPos += knockBackPos * knockBackDtCurve * knockBackCumTime;

					if (knockBackCumTime >= knockBackTotTime)
						break;
				}
				pos = GameDesignDataExtend.ToVector3D(knockBackTargetPos);
				rot = GameDesignDataExtend.ToVector3D(effectTras.rotation.eulerAngles);
				break;
		// Pulls the target horizontally toward the effect, reusing the knockback curve table.
		case TypeDefine.DEFINE_BUFF_TYPE.PULLING_EFFECT:
			int reactionCurveIdx = buffTable.EFFECT_VALUE_01;
			float reactionCumTime = 0f, reactionDtCurve;
			float reactionTotTime = buffTable.HOLDING_TIME * 0.001f;
			Vector3 reactionPos = effectTras.position - target.transform.position;
			reactionPos.y = 0;
			reactionPos = reactionPos.normalized;
			Vector3 reactionTargetPos = target.transform.position;
			// The stop point lies EFFECT_VALUE_02 × 0.01 short of the effect along the pull. For
			// example, 200 stops 2 units before the effect.
			Vector3 orgPos = effectTras.position - reactionPos * buffTable.EFFECT_VALUE_02 * 0.01f;
			while (true)
			{
				reactionCumTime += 0.1f;
				AnimationCurve curve = XActionManager.ActionData.knockbackCurve[reactionCurveIdx];
				reactionDtCurve = curve.Evaluate(reactionCumTime / reactionTotTime);
				reactionTargetPos += reactionPos * reactionDtCurve * reactionCumTime;

				if (reactionCumTime >= reactionTotTime)
					break;
			}
			// Whichever end point is nearer the target wins. For a target 10 units away with the
			// stop point 8 away and curve travel of 12, the stop point is used, so the target does
			// not pass it.
			if (Vector3.SqrMagnitude(target.transform.position - orgPos) < Vector3.SqrMagnitude(target.transform.position - reactionTargetPos))
				pos = GameDesignDataExtend.ToVector3D(orgPos);
			else
				pos = GameDesignDataExtend.ToVector3D(reactionTargetPos);
			rot = GameDesignDataExtend.ToVector3D(target.transform.rotation.eulerAngles);
			break;
		// Places targets around the stored origin by slot relative to its rotation: 0 is 2 ahead,
		// 1 is 3 ahead, 2 is 2 ahead and 1 left, and any other slot is 2 ahead and 1 right.
		case TypeDefine.DEFINE_BUFF_TYPE.WARP:
				Vector3 droppedPosition;
				if (num == 0)
					droppedPosition = value.OriPosition + value.OriRotation * new Vector3(0, 0, 2.0f);
				else if (num == 1)
					droppedPosition = value.OriPosition + value.OriRotation * new Vector3(0, 0, 3.0f);
				else if (num == 2)
					droppedPosition = value.OriPosition + value.OriRotation * new Vector3(-1, 0, 2.0f);
				else
					droppedPosition = value.OriPosition + value.OriRotation * new Vector3(1, 0, 2.0f);

				RaycastHit raycastHitDrop;
				int mask = GameDesignDataExtend.GetLayerMask(eLayer.wall);
				// If a wall lies between the origin (raised one unit) and the slot, the target
				// lands on ground within 2 units below the hit. Without that ground it stays at
				// the origin.
				if(Physics.Raycast(value.OriPosition + Vector3.up, (droppedPosition - value.OriPosition).normalized, out raycastHitDrop
					, Vector3.Magnitude(droppedPosition - value.OriPosition), mask))
				{
					if (Physics.Raycast(raycastHitDrop.point, Vector3.down, out raycastHitDrop, 2.0f, mask))
					{
						droppedPosition = raycastHitDrop.point;
					}
					else
					{
						droppedPosition = value.OriPosition;
					}
				}
				pos = GameDesignDataExtend.ToVector3D(droppedPosition);
				rot = GameDesignDataExtend.ToVector3D(value.OriRotation.eulerAngles);

				break;
			// Moves the target EFFECT_VALUE_01 × 0.01 along the chosen direction, so 500 is 5
			// units.
			case TypeDefine.DEFINE_BUFF_TYPE.BLINK:
				Vector3 backHitPos;
				if (buffTable.EFFECT_VALUE_02 == (int)TypeDefine.MOVE_REF_TYPE.MOVE_DIR)
				{
					if (XEntityController.movePos != Vector3.zero)
						backHitPos = effectTras.rotation * XEntityController.movePos;
					else
						backHitPos = target.transform.forward;
				}
				else
				{
					backHitPos = effectTras.forward;
				}
				Vector3 backHitCumPos = target.transform.position + backHitPos * buffTable.EFFECT_VALUE_01 * 0.01f;
				RaycastHit backHitRayCast;
				float backHitPush = target.radius;
				int mask2 = GameDesignDataExtend.GetLayerMask(eLayer.wall);
				// A wall on the way with ground under the hit moves the landing spot to that hit
				// and flips the push, so the target is set back from the wall by its radius.
				if (Physics.Raycast(target.transform.position + Vector3.up, backHitPos, out backHitRayCast
					, buffTable.EFFECT_VALUE_01 * 0.01f, mask2))
				{
					if (Physics.Raycast(backHitRayCast.point, Vector3.down, out backHitRayCast, 2.0f, mask2))
					{
						backHitCumPos = backHitRayCast.point;
						backHitPush = -target.radius;
					}
				}
				// Lifts the result by the target's radius and applies the push along the
				// direction.
				backHitCumPos += Vector3.up * target.radius + backHitPos * backHitPush;
				pos = GameDesignDataExtend.ToVector3D(backHitCumPos);
				rot = GameDesignDataExtend.ToVector3D(target.transform.rotation.eulerAngles);
				break;
		}
	}


	/// <summary>
	/// Gathers CROSSHAIR targets from the caster's camera. Enemies and allies resolve through their
	/// hitbox's player, and object layers through their own entity. The caster's own hero and
	/// entities failing aptness, target type or condition are excluded. Returns null without a
	/// camera transform.
	/// </summary>
	List<XFireTarget> FindTarget(NcInterValue interVal)
	{
		XRootEntity caster = m_updateValue.casterEntity;
		if (caster == null || caster.cam_1st_cachedTrans == null)
			return null;

		XRootEntity rootEntity = null;
		XEntityHitBox entityHitBox = null;
		
		float sqrDist = 0f;
		List<XFireTarget> results = new List<XFireTarget>();
		// AOE_2 > 0 selects a capsule from the camera forward AOE_1 × 0.01 long with radius AOE_2
		// × 0.01. Otherwise a ray of length AOE_1 × 0.01 is cast.
		if (interVal.cmdTable.AOE_2 > 0)
		{
			int num = Physics.OverlapCapsuleNonAlloc(caster.cam_1st_cachedTrans.position, caster.cam_1st_cachedTrans.position + caster.cam_1st_cachedTrans.forward * interVal.cmdTable.AOE_1 * 0.01f, interVal.cmdTable.AOE_2 * 0.01f, findColliders, interVal.collisionLayer);
			for (int i = 0; i < num && i < findColliders.Length; i++)
			{
				entityHitBox = null;
				if (findColliders[i].gameObject.layer == GameDesignDataExtend.GetLayer(eLayer.enemy)
					|| findColliders[i].gameObject.layer == GameDesignDataExtend.GetLayer(eLayer.ally))
				{
					entityHitBox = findColliders[i].GetComponent<XEntityHitBox>();
					if (entityHitBox != null)
					{
						rootEntity = entityHitBox.Player;
					}
				}
				else if (findColliders[i].gameObject.layer == GameDesignDataExtend.GetLayer(eLayer.object_enemy)
					|| findColliders[i].gameObject.layer == GameDesignDataExtend.GetLayer(eLayer.object_ally))
				{
					rootEntity = findColliders[i].GetComponent<XRootEntity>();
				}
				if (rootEntity == null || rootEntity.myHero)
					continue;
				// Several colliders of one entity can overlap the capsule, so each entity is kept
				// once.
				if (results.Find((XFireTarget x) => x.target == rootEntity) != null)
					continue;

				if (!rootEntity.IsAptTarget(interVal.cmdTable.ACTION == TypeDefine.ACTION_CODE.AED)
					|| !XActionManager.CheckTargetType(caster, rootEntity, interVal.cmdTable.TARGET))
					continue;

				if (!XActionManager.CheckCondition(rootEntity, interVal.cmdTable.CONDITION_TYPE, interVal.cmdTable.CONDITION_VALUE))
					continue;

				// The distance is measured to the collider's transform and kept squared for
				// sorting.
				sqrDist = Vector3.SqrMagnitude(caster.cam_1st_cachedTrans.position - findColliders[i].transform.position);
				results.Add(new XFireTarget(rootEntity, sqrDist, entityHitBox));
			}
		}
		else
		{
			Ray ray = new Ray(caster.cam_1st_cachedTrans.position, caster.cam_1st_cachedTrans.forward);
			int num = Physics.RaycastNonAlloc(ray, hits, interVal.cmdTable.AOE_1 * 0.01f, interVal.collisionLayer);
			for (int i = 0; i < num && i < hits.Length; i++)
			{
				if (hits[i].collider == null)
					continue;
				if (hits[i].collider.gameObject.layer == GameDesignDataExtend.GetLayer(eLayer.enemy)
					|| hits[i].collider.gameObject.layer == GameDesignDataExtend.GetLayer(eLayer.ally))
				{
					entityHitBox = hits[i].collider.GetComponent<XEntityHitBox>();
					if (entityHitBox != null)
					{
						rootEntity = entityHitBox.Player;
					}
				}
				else if (hits[i].collider.gameObject.layer == GameDesignDataExtend.GetLayer(eLayer.object_enemy)
					|| hits[i].collider.gameObject.layer == GameDesignDataExtend.GetLayer(eLayer.object_ally))
				{
					rootEntity = hits[i].collider.GetComponent<XRootEntity>();
				}
				if (rootEntity == null || rootEntity.myHero)
					continue;

				if (!rootEntity.IsAptTarget(interVal.cmdTable.ACTION == TypeDefine.ACTION_CODE.AED)
					|| !XActionManager.CheckTargetType(caster, rootEntity, interVal.cmdTable.TARGET))
					continue;

				if (!XActionManager.CheckCondition(rootEntity, interVal.cmdTable.CONDITION_TYPE, interVal.cmdTable.CONDITION_VALUE))
					continue;

				// Ray hits store their squared distance and no hitbox.
				results.Add(new XFireTarget(rootEntity, hits[i].distance * hits[i].distance, null));
			}
		}

		// Sorting nearest first makes the trim below keep the closest targets.
		results.Sort((XFireTarget x, XFireTarget y) => x.sqrDist.CompareTo(y.sqrDist));

		// With TARGET_NUM 3 and 5 results, the last two are removed.
		if (interVal.cmdTable.TARGET_NUM > 0 && results.Count > interVal.cmdTable.TARGET_NUM)
		{
			results.RemoveRange(interVal.cmdTable.TARGET_NUM, results.Count - interVal.cmdTable.TARGET_NUM);
		}

		return results;
	}

	/// <summary>
	/// Sends one CROSSHAIR command for the targets FindTarget returns. Nothing is sent when the
	/// caster is dead or no target is found.
	/// </summary>
	void SetFire(XRootEntity caster, NcInterValue interVal)
	{
		if (caster == null || caster.IsDead)
			return;

		GameDesignData.COMMAND_Table.Row cmdTable = interVal.cmdTable;
		List<XFireTarget> targetList = FindTarget(interVal);
		if (targetList == null || targetList.Count <= 0)
			return;
		TypeDefine.CommandTargetInfo commandTargetInfo = new TypeDefine.CommandTargetInfo();
		commandTargetInfo.m_effectPos = GameDesignDataExtend.ToVector3D(transform.position);
		commandTargetInfo.m_effectRot = GameDesignDataExtend.ToVector3D(transform.rotation.eulerAngles);
		commandTargetInfo.m_targetList = new List<TypeDefine.CommandTarget>();
		for (int i = 0; i < targetList.Count; i++)
		{
			TypeDefine.CommandTarget commandTarget = new TypeDefine.CommandTarget();
			commandTarget.m_target.m_type = targetList[i].target.entityType;
			commandTarget.m_target.m_id = targetList[i].target.index;
			commandTarget.m_damageType = targetList[i].damageType;
			// Every target uses slot 0, so WARP places each one at the 2-unit-ahead point.
			CheckTargetPos((int)cmdTable.BUFF_ID_1, cmdTable.LEVEL, transform, targetList[i].target, m_updateValue
				, ref commandTarget.m_targetPos, ref commandTarget.m_targetRot, 0);

			CheckTargetPos((int)cmdTable.BUFF_ID_2, cmdTable.LEVEL, transform, targetList[i].target, m_updateValue
				, ref commandTarget.m_targetPos, ref commandTarget.m_targetRot, 0);

			CheckTargetPos((int)cmdTable.BUFF_ID_3, cmdTable.LEVEL, transform, targetList[i].target, m_updateValue
				, ref commandTarget.m_targetPos, ref commandTarget.m_targetRot, 0);

			commandTargetInfo.m_targetList.Add(commandTarget);
		}
		BSM_NetClient.Instance.Sender.Send_Execute_Command(caster, m_updateValue.actionID, cmdTable.ACTION
			, cmdTable.ID, GameDesignDataExtend.ToVector3D(caster.transform.position)
			, GameDesignDataExtend.ToVector3D(caster.transform.rotation.eulerAngles)
			, ref commandTargetInfo, cmdTable.LEVEL,m_updateValue.itemCode);
	}

	public void DestroyEffect()
	{
		// Clearing the entries first stops UpdateCheck from sending anything more even if Update
		// runs again.
		interValueList.Clear();

		// 스킬유지 시간이 지난 후에 이펙트를 초기화하고 비활성화 시켜 놓는다
		if (!destroyObjectAtEnd)
		{
			this.enabled = false;
			this.bStart = false;
		}
		else
		{
			GameDesignDataExtend.ReleaseMPObject(gameObject);
		}
	}
}
