/*
 * A map pickup that alternates between an idle state, in which touching it can request a pick, and
 * a cooldown state that counts down to Respawn. Start spawns copies of the idle and cooldown
 * prefabs as children and forwards trigger events from the idle copy's colliders back here.
 * TriggerCheck sends a pick request for the local player's live entity and then blocks resends
 * until PackUsed, PackUseCanceled, Respawn or SetRemainTime clear the flag. PackUsed starts the
 * cooldown locally, while SetRemainTime sets the state from a remaining time.
 */
using UnityEngine;

public class XMapAttribute : MonoBehaviour {
	public ushort Index;
	public GameObject idleObject;
	public float respawnTime = 3f;
	public short value = 50;
	public GameObject coolDownObject;
	public float cooldownAnimLength = 8f;
	public TypeDefine.TEAM OWNER_TEAM = TypeDefine.TEAM.BLUE;

	protected GameObject idleActiveObject;
	protected GameObject cooldownActiveObject;
	protected float nowRemainRespawnTime;

	protected Animator cooldownAnimator;
	protected bool IsAlreadySended = false;
	protected bool IsIdle = false;

	virtual public TypeDefine.MAPOBJECT_TYPE TYPE { get { return TypeDefine.MAPOBJECT_TYPE.NONE; } }

	protected Collider[] cols;

	virtual public void Start()
	{
		IsAlreadySended = false;
		if (idleObject != null)
		{
			idleActiveObject = Instantiate(idleObject) as GameObject;
			idleActiveObject.transform.parent = transform;
			idleActiveObject.transform.localPosition = idleObject.transform.localPosition;
			idleActiveObject.transform.localRotation = idleObject.transform.localRotation;
			idleActiveObject.transform.localScale= idleObject.transform.localScale;
			// Each collider on the idle copy gets a forwarder, so contacts with child colliders
			// still reach OnTriggerEnter and OnTriggerStay here.
			cols = idleActiveObject.GetComponentsInChildren<Collider>();
			for (int i = 0; i < cols.Length; ++i)
			{
				XChildColliderEventSender sender = cols[i].gameObject.AddComponent<XChildColliderEventSender>();
				sender.eventTriggerEnter += OnTriggerEnter;
				sender.eventTriggerStay += OnTriggerStay;
			}
		}
		if (coolDownObject != null)
		{
			cooldownActiveObject = Instantiate(coolDownObject) as GameObject;
			cooldownActiveObject.transform.parent = transform;
			cooldownActiveObject.transform.localPosition = coolDownObject.transform.localPosition;
			cooldownActiveObject.transform.localRotation = coolDownObject.transform.localRotation;
			cooldownActiveObject.transform.localScale= coolDownObject.transform.localScale;

			cooldownAnimator = cooldownActiveObject.GetComponentInChildren<Animator>();
			if (cooldownAnimator != null)
			{
				// Scales playback so the cooldown clip fits the respawn time: with defaults 8 / 3
				// ≈ 2.67, an 8-second clip finishes in 3 seconds.
				cooldownAnimator.speed = cooldownAnimLength / respawnTime;
			}
			cooldownActiveObject.SetActive(false);
		}

		nowRemainRespawnTime = 0f;
		IsIdle = true;
	}

	virtual public void Update()
	{
		// Only the cooldown state counts down; idle objects keep their timer.
		if (IsIdle)
			return;

		nowRemainRespawnTime -= Time.deltaTime;
		if (nowRemainRespawnTime <= 0)
		{
			Respawn();
		}
	}

	public void Respawn()
	{
		// A large negative value keeps the 0 < nowRemainRespawnTime test in TriggerCheck false, so
		// picks are allowed again.
		nowRemainRespawnTime = float.MinValue;

		if ( idleActiveObject != null )
		{
			idleActiveObject.SetActive(true);
		}
		IsIdle = true;

		if ( cooldownActiveObject != null )
		{
			cooldownActiveObject.SetActive(false);
		}

		IsAlreadySended = false;
	}

	public void PackUsed(XRootEntity usedEntity)
	{
		if (idleActiveObject != null)
		{
			idleActiveObject.SetActive(false);
		}
		IsIdle = false;

		// With the default respawnTime of 3, the cooldown lasts 3.5 seconds before Update calls
		// Respawn.
		nowRemainRespawnTime = respawnTime + 0.5f; //coolDownEft duration
		if (cooldownActiveObject != null)
		{
			cooldownActiveObject.SetActive(true);

			NcEffectBehaviour[] scripts = cooldownActiveObject.GetComponentsInChildren<NcEffectBehaviour>();
			for (int i = 0; i < scripts.Length; ++i)
			{
				if (scripts[i].m_updateValue == null)
					scripts[i].m_updateValue = new XValue();

				// Effect scripts on the cooldown object are told which entity used the pickup.
				scripts[i].m_updateValue.casterEntity = usedEntity;
			}
		}

		if (cooldownAnimator != null)
		{
			// Rebind followed by Update(0) restarts the cooldown animation from its first frame.
			cooldownAnimator.Rebind();
			cooldownAnimator.Update(0);
		}

		IsAlreadySended = false;
	}

	public void PackUseCanceled()
	{
		// Clearing the flag lets the next trigger contact send a new pick request.
		IsAlreadySended = false;
	}

	public virtual void OnTriggerEnter(Collider col)
	{
		TriggerCheck(col);
	}

	public virtual void OnTriggerStay(Collider col)
	{
		TriggerCheck(col);
	}

	public virtual void TriggerCheck(Collider col)
	{
		// Nothing is sent while a cooldown is still running or a request is already pending;
		// OnTriggerStay calls this on every physics step.
		if (0 < nowRemainRespawnTime || IsAlreadySended)
		{
			return;
		}

		XEntity entity = null;

		// Only colliders on the player layer yield an entity; anything else leaves it null, and
		// IsCanPickAttribute rejects it.
		if (col.gameObject.layer == GameDesignDataExtend.GetLayer(eLayer.player))
			entity = col.GetComponent<XEntity>();

		if (IsCanPickAttribute(entity))
		{
			TypeDefine.ObjectInfo target;
			target = new TypeDefine.ObjectInfo();
			target.m_id = entity.index;
			target.m_type = entity.entityType;

			BSM_NetClient.Instance.Sender.Send_Pick_MapObject(target, Index, value);

			// Blocks repeat sends from OnTriggerStay until one of the clearing calls resets it.
			IsAlreadySended = true;
		}
	}

	public virtual bool IsCanPickAttribute(XRootEntity entity)
	{
		// Accepts only a non-null entity that belongs to the local player and is not dead.
		if (entity != null && entity.IsMyObject && !entity.IsDead)
			return true;
		return false;
	}

	void OnDestroy()
	{
		idleObject = null;
		idleActiveObject = null;
		cooldownActiveObject = null;
		coolDownObject = null;
	}

	public void SetRemainTime(short time)
	{
		// time is in seconds; a value of 0 or below marks the object idle, without changing which
		// child objects are shown.
		nowRemainRespawnTime = time;
		if (time > 0)
		{
			if (idleActiveObject != null)
			{
				idleActiveObject.SetActive(false);
			}

			if (cooldownActiveObject != null)
			{
				// The true flag includes inactive scripts, since the cooldown object may still be
				// hidden here.
				NcEffectBehaviour[] scripts = cooldownActiveObject.GetComponentsInChildren<NcEffectBehaviour>(true);
				for (int i = 0; i < scripts.Length; ++i)
				{
					if (scripts[i].m_updateValue == null)
						scripts[i].m_updateValue = new XValue();

					// A remaining time carries no user, so the effect scripts get no caster and
					// ENUM_MAX as the action code.
					scripts[i].m_updateValue.casterEntity = null;
					scripts[i].m_updateValue.actionCode = TypeDefine.ACTION_CODE.ENUM_MAX;
				}
				cooldownActiveObject.SetActive(true);
			}

			if (cooldownAnimator != null)
			{
				cooldownAnimator.Rebind();
				cooldownAnimator.Update(0);
			}
		}

		// E.g. time 5 makes IsIdle false, so Update calls Respawn after about 5 seconds.
		IsIdle = (time <= 0);
		IsAlreadySended = false;
	}
}
