using System;
using UnityEngine;
using TypeDefine;

/// <summary>
/// 캐릭터 데이터 오브젝트.
/// Holds the view parts of an entity (first and third person roots, meshes, weapons, cameras) and
/// moves it: the own objects by the move input, jump and gravity, the others toward the position
/// and rotation last received. Also keeps the motion states the animators and packets read.
/// </summary>
public class XEntityProperty : MonoBehaviour
{
	const float GRAVITY = 20f;
	const float REMOTE_LERP_SPEED = 10f;

	public GameObject _1stRoot;
	public GameObject _3rdRoot;
	public GameObject cam_1st;
	public GameObject cam_3rd;
	public GameObject cam_Death;
	public GameObject cam_Hand;

	[HideInInspector] public GameObject _1st_Mesh;
	[HideInInspector] public GameObject _3rd_Mesh;
	[HideInInspector] public GameObject _1st_Weapon;
	[HideInInspector] public GameObject _3rd_Weapon;
	/// <summary>
	/// The third person body's animator, there as soon as the body is (before its weapon).
	/// </summary>
	public Animator animator { get { return _3rd_Mesh != null ? _3rd_Mesh.GetComponent<Animator>() : null; } }
	[HideInInspector] public XEntity parentEntity;
	[HideInInspector] public Vector3 _1stRootOriPosition;

	[HideInInspector] public Vector3 nextPosition;
	[HideInInspector] public Vector3 moveDir;
	[HideInInspector] public bool firstStart;
	[HideInInspector] public bool skillShot;

	[HideInInspector] public eANIMATION_UPPER eUpperState = eANIMATION_UPPER.NULL;
	[HideInInspector] public eANIMATION_UPPER eUpperBefore = eANIMATION_UPPER.NULL;
	[HideInInspector] public eANIMATION_UPPER eUpperOverride = eANIMATION_UPPER.NULL;
	[HideInInspector] public eANIMATION_JUMP eJumpSate = eANIMATION_JUMP.NULL;
	[HideInInspector] public eANIMATION_SHOCK eShockState = eANIMATION_SHOCK.NULL;

	public Action OnShotEnd;
	public Action OnReloadEnd;
	public Action OnReloadBegin;

	Vector3 _rotation;
	Vector3 moveInput;
	Transform _cam1stTrans;
	float verticalSpeed;
	bool delayFire;
	eANIMATION_UPPER lastUpperState = eANIMATION_UPPER.NULL;
	float[] upperSpeed = { 1f, 1f };
	int moveBlendState;
	bool started;

	/// <summary>
	/// x is the look pitch, y the body yaw, in degrees.
	/// </summary>
	public Vector3 rotation { get { return _rotation; } }

	public Transform cam_1st_cachedTrans
	{
		get
		{
			if (_cam1stTrans == null && cam_1st != null)
				_cam1stTrans = cam_1st.transform;
			return _cam1stTrans;
		}
	}

	void Awake()
	{
		moveBlendState = Animator.StringToHash("move blend tree");
		if (_1stRoot != null)
			_1stRootOriPosition = _1stRoot.transform.localPosition;
	}

	void Update()
	{
		if (parentEntity == null)
			return;

		// The entity hands itself over in its own Start, so the targets start from where it stands
		// on the first update after that.
		if (!started)
		{
			started = true;
			nextPosition = parentEntity.transform.position;
			_rotation = new Vector3(0f, parentEntity.transform.eulerAngles.y, 0f);
		}

		if (parentEntity.IsMyObject)
			UpdateMyMove();
		else
			UpdateOtherMove();

		UpdateUpper();
		UpdateAnimation();
	}

	#region Move
	/// <summary>
	/// Walking goes by the move input (x sideways, y forward) at the speeds of the move values; skill
	/// moves (dash, knockback, pulling, fix move) head for nextPosition at the skill speed.
	/// </summary>
	void UpdateMyMove()
	{
		CharacterController controller = parentEntity.controller;
		if (controller == null || !controller.enabled)
			return;

		Move_Value value = XEntityController.Instance != null ? XEntityController.Instance.moveValue : new Move_Value();
		Vector3 move = Vector3.zero;
		Vector3 toNext = nextPosition - parentEntity.transform.position;
		toNext.y = 0f;

		if (parentEntity.IsWalkable)
		{
			if (moveInput.sqrMagnitude > 0f)
			{
				float forward = moveInput.y * (moveInput.y >= 0 ? value.speed_F : value.speed_B);
				float side = moveInput.x * value.speed_LR;
				move = (parentEntity.transform.forward * forward + parentEntity.transform.right * side) * parentEntity.status.SpeedMv;
			}
			else if (toNext.sqrMagnitude > 0.0001f)
			{
				// An entity steered by its next position (the AI) walks there, not past it.
				float speed = Mathf.Min(value.speed_F * parentEntity.status.SpeedMv, toNext.magnitude / Mathf.Max(Time.deltaTime, 0.0001f));
				move = toNext.normalized * speed;
			}
		}
		else if (!parentEntity.IsDead && (parentEntity.status.dash || parentEntity.knockback || parentEntity.pulling || parentEntity.fixmove))
		{
			move = toNext.normalized * value.speed_F * parentEntity.skillMoveSpeed;
		}

		if (parentEntity.jump)
		{
			parentEntity.jump = false;
			if (controller.isGrounded)
			{
				verticalSpeed = value.jumpPower;
				parentEntity.jumpIng = true;
				eJumpSate = eANIMATION_JUMP.JUMP_UP;
			}
		}
		if (parentEntity.airborne)
		{
			parentEntity.airborne = false;
			verticalSpeed = value.jumpPower * parentEntity.airbornePower;
		}

		moveDir = move;
		verticalSpeed -= GRAVITY * value.jumpDecrease * 0.5f * Time.deltaTime;
		move.y = verticalSpeed;
		controller.Move(move * Time.deltaTime);

		if (controller.isGrounded && verticalSpeed < 0f)
		{
			verticalSpeed = -1f;
			if (parentEntity.jumpIng)
			{
				parentEntity.jumpIng = false;
				parentEntity.jumpLanding = true;
				eJumpSate = eANIMATION_JUMP.JUMP_LANDING;
			}
			else if (parentEntity.jumpLanding)
			{
				parentEntity.jumpLanding = false;
				eJumpSate = eANIMATION_JUMP.NULL;
			}
		}

		if (!parentEntity.status.dash && !parentEntity.knockback && !parentEntity.pulling && !parentEntity.fixmove)
			nextPosition = parentEntity.transform.position;
	}

	void UpdateOtherMove()
	{
		parentEntity.jump = false;
		float t = Mathf.Clamp01(Time.deltaTime * REMOTE_LERP_SPEED);
		Vector3 before = parentEntity.transform.position;
		parentEntity.transform.position = Vector3.Lerp(before, nextPosition, t);
		moveDir = Time.deltaTime > 0f ? (parentEntity.transform.position - before) / Time.deltaTime : Vector3.zero;
		moveDir.y = 0f;

		Quaternion body = Quaternion.Euler(0f, _rotation.y, 0f);
		parentEntity.transform.rotation = Quaternion.Slerp(parentEntity.transform.rotation, body, t);
		if (cam_1st_cachedTrans != null)
			cam_1st_cachedTrans.localRotation = Quaternion.Slerp(cam_1st_cachedTrans.localRotation, Quaternion.Euler(_rotation.x, 0f, 0f), t);
	}

	/// <summary>
	/// The move input of the own entity: x sideways, y forward, each -1 to 1. moveDir then holds
	/// the horizontal speed it gives.
	/// </summary>
	public void SetMove(Vector3 desiredMove)
	{
		moveInput = desiredMove;
	}

	public void FixTransform(Vector3 position)
	{
		started = true;
		verticalSpeed = 0f;
		nextPosition = position;
		parentEntity.transform.position = position;
	}

	public void FixTransform(Vector3 position, Vector3 euler)
	{
		FixTransform(position);
		SetOtherRotation(euler);
		ApplyRotation();
	}
	#endregion

	#region Rotation
	/// <summary>
	/// Turns the own entity by the given change: x the pitch (held within the move values' angle),
	/// y the yaw.
	/// </summary>
	public void SetRotation(Vector2 rotSpeed)
	{
		float yAngleMax = XEntityController.Instance != null ? XEntityController.Instance.moveValue.yAngleMax : 90f;
		float pitch = Mathf.DeltaAngle(0f, _rotation.x + rotSpeed.x);
		_rotation = new Vector3(Mathf.Clamp(pitch, -yAngleMax, yAngleMax), Mathf.Repeat(_rotation.y + rotSpeed.y, 360f), 0f);
		ApplyRotation();
	}

	/// <summary>
	/// Ends a turn: the target rotation becomes the rotation shown now.
	/// </summary>
	public void StopRotation()
	{
		float pitch = cam_1st_cachedTrans != null ? cam_1st_cachedTrans.localEulerAngles.x : _rotation.x;
		_rotation = new Vector3(Mathf.DeltaAngle(0f, pitch), parentEntity.transform.eulerAngles.y, 0f);
	}

	public void SetOtherRotation(Vector3 euler)
	{
		_rotation = new Vector3(Mathf.DeltaAngle(0f, euler.x), euler.y, 0f);
	}

	void ApplyRotation()
	{
		parentEntity.transform.rotation = Quaternion.Euler(0f, _rotation.y, 0f);
		if (cam_1st_cachedTrans != null)
			cam_1st_cachedTrans.localRotation = Quaternion.Euler(_rotation.x, 0f, 0f);
	}
	#endregion

	#region Animation
	/// <summary>
	/// A fire restarts the shot motion on the next frame, so the animator sees it begin again.
	/// </summary>
	public void DelayFireMotion()
	{
		if (eUpperState == eANIMATION_UPPER.UPPER_SHOT)
			eUpperState = eANIMATION_UPPER.NULL;
		delayFire = true;
	}

	/// <summary>
	/// Raises OnReloadEnd once the reload motion is over, whichever animator ended it.
	/// </summary>
	void UpdateUpper()
	{
		if (delayFire && eUpperState != eANIMATION_UPPER.UPPER_RELOAD)
		{
			delayFire = false;
			eUpperState = eANIMATION_UPPER.UPPER_SHOT;
		}

		if (lastUpperState == eANIMATION_UPPER.UPPER_RELOAD && eUpperState != eANIMATION_UPPER.UPPER_RELOAD
			&& eUpperState != eANIMATION_UPPER.UPPER_RELOAD_PUMP_ACTION_OUT && !parentEntity.IsDead)
		{
			if (OnReloadEnd != null)
				OnReloadEnd();
		}
		lastUpperState = eUpperState;
		eUpperBefore = eUpperState;
	}

	void UpdateAnimation()
	{
		if (!GameDesignDataExtend.IsCanUse(animator))
			return;

		// The first person hand and weapon end the shot and the reload (X1st) only while their root
		// is shown; for the others (AI, other players) the body ends them at the same points.
		if (_1stRoot != null && !_1stRoot.activeInHierarchy)
		{
			AnimatorStateInfo info = animator.GetCurrentAnimatorStateInfo(0);
			if (eUpperState == eANIMATION_UPPER.UPPER_RELOAD && info.IsName("reload") && info.normalizedTime >= 0.95f)
				eUpperState = eANIMATION_UPPER.NULL;
			if (eUpperState == eANIMATION_UPPER.UPPER_SHOT && info.IsName("shot") && info.normalizedTime >= 0.9f)
			{
				eUpperState = eANIMATION_UPPER.NULL;
				if (OnShotEnd != null)
					OnShotEnd();
			}
		}

		animator.SetFloat("Speed Blend", new Vector2(moveDir.x, moveDir.z).magnitude);
		animator.SetInteger("Move State", (int)eJumpSate);
		animator.SetInteger("Shock State", (int)eShockState);
		eANIMATION_UPPER upper = eUpperOverride != eANIMATION_UPPER.NULL ? eUpperOverride : eUpperState;
		animator.SetInteger("Upper State", (int)upper);
		animator.SetBool("Shot", skillShot);

		switch (upper)
		{
			case eANIMATION_UPPER.UPPER_RELOAD:
			case eANIMATION_UPPER.UPPER_RELOAD_PUMP_ACTION_OUT:
				animator.speed = upperSpeed[1] * parentEntity.status.SpeedLoad * parentEntity.skillAnimSpeed;
				break;
			case eANIMATION_UPPER.UPPER_SHOT:
				animator.speed = upperSpeed[0] * parentEntity.status.FireSpeed * parentEntity.skillAnimSpeed;
				break;
			default:
				animator.speed = parentEntity.skillAnimSpeed;
				break;
		}
	}

	/// <summary>
	/// [0] is the shot speed, [1] the reload speed, as for the first person animators.
	/// </summary>
	public void SetUpperSpeed(float[] speeds)
	{
		upperSpeed = speeds;
	}

	/// <summary>
	/// The third person body takes the weapon's animator controller for the entity's gender.
	/// </summary>
	public void SetAnimation3rd(XWeapon weapon)
	{
		if (weapon == null)
			return;

		_3rd_Weapon = weapon.gameObject;
		RuntimeAnimatorController controller = GetController(weapon);
		if (animator != null && controller != null)
			animator.runtimeAnimatorController = controller;
	}

	/// <summary>
	/// Sent by name with the weapon as the only data: the first person hand takes the weapon's
	/// animator controller for the entity's gender.
	/// </summary>
	public void SetAnimation1st(object[] datas)
	{
		XWeapon weapon = datas != null && datas.Length > 0 ? datas[0] as XWeapon : null;
		if (weapon == null)
			return;

		_1st_Weapon = weapon.gameObject;
		XHand hand = parentEntity != null ? parentEntity.handSocket : null;
		RuntimeAnimatorController controller = GetController(weapon);
		if (hand != null && hand.animator != null && controller != null)
			hand.animator.runtimeAnimatorController = controller;
	}

	RuntimeAnimatorController GetController(XWeapon weapon)
	{
		if (weapon.controller == null || weapon.controller.Length == 0 || parentEntity == null || parentEntity.table == null)
			return null;
		int index = Mathf.Clamp(parentEntity.table.GENDER.ToArrayIndex(), 0, weapon.controller.Length - 1);
		return weapon.controller[index];
	}

	public void ResetAllAnimator()
	{
		if (parentEntity != null && parentEntity.handSocket != null)
			parentEntity.handSocket.ResetAnimator();
		if (_1st_Weapon != null)
		{
			XWeapon weapon = _1st_Weapon.GetComponent<XWeapon>();
			if (weapon != null)
				weapon.ResetAnimator();
		}
		if (GameDesignDataExtend.IsCanUse(animator) && animator.HasState(0, moveBlendState))
			animator.Play(moveBlendState, 0, 0);
	}

	public void UpdateDeath(DAMAGE_TYPE killType)
	{
		eJumpSate = eANIMATION_JUMP.DEAD;
		eUpperState = eANIMATION_UPPER.NULL;
		eUpperOverride = eANIMATION_UPPER.NULL;
		moveDir = Vector3.zero;
		moveInput = Vector3.zero;
		verticalSpeed = 0f;
		delayFire = false;
		if (GameDesignDataExtend.IsCanUse(animator))
			animator.SetInteger("Death Type", (int)killType);
	}

	public void UpdateRespawn()
	{
		eJumpSate = eANIMATION_JUMP.NULL;
		eUpperState = eANIMATION_UPPER.NULL;
		eUpperBefore = eANIMATION_UPPER.NULL;
		eShockState = eANIMATION_SHOCK.NULL;
		lastUpperState = eANIMATION_UPPER.NULL;
		skillShot = false;
		ResetAllAnimator();
		// The weapon comes back full: the shooter refills its magazine and spares.
		XShooter shooter = _1st_Weapon != null ? _1st_Weapon.GetComponent<XShooter>() : null;
		if (shooter != null)
			shooter.Respawn();
	}
	#endregion

	#region View
	/// <summary>
	/// Shows or hides the first person hand and weapon meshes.
	/// </summary>
	public void _1stActive(bool active)
	{
		if (parentEntity != null && parentEntity.handSocket != null)
			parentEntity.handSocket.SkinnMeshVisible(active);
		if (_1st_Weapon != null)
		{
			XWeapon weapon = _1st_Weapon.GetComponent<XWeapon>();
			if (weapon != null)
				weapon.SkinnMeshVisible(active);
		}
	}

	/// <summary>
	/// Shows or hides the third person body with its weapon.
	/// </summary>
	public void _3rdEnable(bool enable)
	{
		if (_3rd_Mesh != null)
		{
			Renderer[] renderers = _3rd_Mesh.GetComponentsInChildren<Renderer>(true);
			for (int i = 0; i < renderers.Length; i++)
				renderers[i].enabled = enable;
		}
		_3rdWeaponEnabled(enable);
	}

	public void _3rdWeaponEnabled(bool enable)
	{
		if (_3rd_Weapon == null)
			return;
		Renderer[] renderers = _3rd_Weapon.GetComponentsInChildren<Renderer>(true);
		for (int i = 0; i < renderers.Length; i++)
			renderers[i].enabled = enable;
	}
	#endregion
}
