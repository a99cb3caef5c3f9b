/*
 * Drives a spectator camera that either follows a chosen actor from a third-person offset, hands
 * the view to that actor's own first-person camera, or flies freely under WASD input when no actor
 * is chosen. ChangeEntity picks the watched actor, tells the entity controller about it and
 * rebuilds the camera state through ResetValues and SetInterPts. LateUpdate then moves the camera
 * along a spline around the target, with zoom hold, yaw-driven swing and wall avoidance. The
 * watched actor, its id and the view mode are static, so the rest of the game can read them
 * through ObserverMode.
 */
using UnityEngine;
using System.Collections;

public class XObserver : XRootEntity
{
	#region Singleton
	/// <summary>
	/// Set in Awake; OnDestroy clears it only when the destroyed object is the current one.
	/// </summary>
	static XObserver _instance;
	public static XObserver Instance
	{
		get { return _instance; }
		set { _instance = value; }
	}
	#endregion
	/// <summary>
	/// Must be assigned before Awake, which caches its transform as the transform moved by all
	/// camera code here.
	/// </summary>
	public Camera mainCamera;

	private Transform cachedTrans = null;
	/// <summary>
	/// The watched actor; null while the free camera is active.
	/// </summary>
	public static XRootEntity observerTarget;
	/// <summary>
	/// Observer mode depends only on this id being nonzero, so clearing observerTarget alone keeps
	/// observer mode on and switches to the free camera.
	/// </summary>
	public static long observerTargetID = 0L;
	/// <summary>
	/// Matched against XEntity.index in Initialize to choose the first actor to watch.
	/// </summary>
	public static ushort observerActorID = 0;
	/// <summary>
	/// Remembers the target cleared by ChangeFreeCamera so the next toggle can return to it.
	/// </summary>
	public XRootEntity prevTarget = null;

	private Quaternion camQuat;        
	private Vector3 beforeObserverTargetAngle;

	/// <summary>
	/// Local offset from the target when not zoomed. With x = 0, SetInterPts collapses all path
	/// points to this one spot, so the yaw swing has no visible effect.
	/// </summary>
	public Vector3 camPos = new Vector3(0, 1.5f, 0);
	public Vector3 camRot = Vector3.zero;

	private Vector3 originTargetLocalPos;
	private Vector3 totalTargetLocalPos;

	private Vector3 originLocalRot;
	private Vector3 nowLocalRot;

	/// <summary>
	/// Local offset used while zoomed or for zoomHoldTime seconds afterwards; its x of 0.5 gives a
	/// half-circle path of radius 0.5 behind the target.
	/// </summary>
	public Vector3 camZoomPos = new Vector3(0.5f, 0.5f, 0);
	public Vector3 camZoomRot = Vector3.zero;

	public float camCheckDist = 1f;
	/// <summary>
	/// Used as a per-second rate times Time.deltaTime, so 0.3 at 60 fps closes about 0.5% of the
	/// gap each frame.
	/// </summary>
	public float PosLerpValue = 0.3f;
	public float RotLerpValue = 0.3f;
	/// <summary>
	/// Rate per second at which the path parameter moves; at 1 it takes 0.5 s to go from one end of
	/// the 0.5–1 range to the other.
	/// </summary>
	public float localMovePow = 1f;
	public float zoomHoldTime = 1f;
	public float RestorePosStartTime = 1f;

	/// <summary>
	/// Spline parameter clamped to 0.5–1: at 1 the camera sits on the +x side of the target, and at
	/// 0.5 it sits straight behind it.
	/// </summary>
	private float beforeInterLerp = 1f;
	/// <summary>
	/// Seconds of zoom left; ResetValues sets it to -1 so the camera starts unzoomed.
	/// </summary>
	private float leftZoomTime = 0f;

	private Vector3[] InterLerpPts;

	float angleNoMoveTime = 0f;

	private Vector3[] vectors;

	/// <summary>
	/// Static view mode for the observer itself, separate from
	/// XEntityController.Instance.eCameraView; the code checks both.
	/// </summary>
	public static eCamera_View eCameraView = eCamera_View.eCAMERA_observer;

	public static bool ObserverMode 
	{
		get 
		{
			return (observerTargetID != 0);
		}
	}

	public override Transform cam_1st_cachedTrans
	{
		get { return this.cachedTrans; }
	}

	public override bool IsZoom
	{
		get 
		{
			// Delegates to the watched actor, so the observer counts as zoomed only when a real
			// other target is zoomed.
			return observerTarget == null || observerTarget == this ? false : observerTarget.IsZoom; 
		}
	}

	void Awake()
	{
		XObserver.Instance = this;
		// Requires XStage.Instance to exist before this Awake runs.
		transform.parent = XStage.Instance.entityInstacne.transform;
		// Parks the entity far from the play area; the camera itself is moved through mainCamera.
		transform.position = new Vector3(-1000f, -1000f, -1000f);

		cachedTrans = mainCamera.transform;
		eCameraView = eCamera_View.eCAMERA_observer;

		ResetValues();
	}

	void OnDestroy()
	{
		if (_instance == this)
		{
			_instance = null;
			observerTarget = null;
			observerTargetID = 0L;
			observerActorID = 0;
		}
	}

	public void Initialize()
	{
		// entityType NONE keeps the observer out of the actor loops in Initialize and
		// ChangeEntity.
		myHero = true;

		entityType = TypeDefine.OBJECT_TYPE.NONE;

		table = XTableManager.GetItemTable(TypeDefine.ITEM_CODE.ADAM, 1);
		status.InitStatus(table, null, table.HP, table.HP, 0);

		TeamType = BSM_NetClient.Instance.myTeam;

		Transform tSpawnPoint = null;
		// Spawns at the team's observer point if one exists, otherwise at the team's spawn index
		// 0.
		if (BSM_NetClient.Instance.myTeam == TypeDefine.TEAM.RED)
			tSpawnPoint = (XGroup.Instance.redObserver != null ? XGroup.Instance.redObserver.transform : XGroup.Instance.GetRed(0));
		else
			tSpawnPoint = (XGroup.Instance.blueObserver != null ? XGroup.Instance.blueObserver.transform : XGroup.Instance.GetBlue(0));

		FixTransform(tSpawnPoint.position, tSpawnPoint.eulerAngles);

		XRootEntity viewEntity = null;
		for (int i = 0; i < XEntityManager.Instance._entityList.Count; ++i)
		{
			if (XEntityManager.Instance._entityList[i].entityType != TypeDefine.OBJECT_TYPE.ACTOR)
				continue;

			XEntity entity = XEntityManager.Instance._entityList[i] as XEntity;
			if (entity == null)
				continue;

			entity.SetViewerActor(false);

			// If no actor matches observerActorID, viewEntity stays null and ChangeEntity falls
			// back to the first actor on the local team.
			if (entity.index == observerActorID)
				viewEntity = entity;
		}

        if(!BSM_NetClient.Instance.SingleMode)
		    XEntityController.Instance.BeginObserver(this);

		// Started by name, so it can also be stopped by name.
		StartCoroutine("UpdateDistance");

		// Cleared so ChangeEntity treats the entry as a fresh selection rather than cycling from
		// an old target.
		observerTarget = null;
		ChangeEntity(viewEntity);
	}

	IEnumerator UpdateDistance()
	{
		while (XStage.Instance == null || !XStage.Instance.IsDistanceUpdated)
			yield return null;

		// Thirty-two zeros, one per Unity layer; in Unity a zero cull distance makes that layer
		// use the camera's far clip plane.
		mainCamera.layerCullDistances = new float[32];
	}

	/// <summary>
	/// With a target, watches it directly. With null, steps to the next actor after the current one
	/// in list order. For example, with own-team actors [A, B, C] and target B it picks C; with
	/// target C the scan ends on C itself, so the fallback loop wraps to A.
	/// </summary>
	public void ChangeEntity(XRootEntity target = null)
	{
		if (XEntityManager.Instance._entityList == null || XEntityManager.Instance._entityList.Count <= 0)
			return;

		// 기존 타겟에 대한 뷰어 어플라이를 해제해준다.
		for (int i = 0; i < XEntityManager.Instance._entityList.Count; ++i)
		{
			if (XEntityManager.Instance._entityList[i].entityType != TypeDefine.OBJECT_TYPE.ACTOR)
				continue;

			XEntity entity = XEntityManager.Instance._entityList[i] as XEntity;
			if (entity == null)
				continue;

			entity.SetViewerActor(false);
		}

		if (target == null)
		{
			XRootEntity tEntity = null;
			XEntity findEntity = null;
			for (int i = 0; i < XEntityManager.Instance._entityList.Count; ++i)
			{
				tEntity = XEntityManager.Instance._entityList[i];
				if (tEntity.entityType != TypeDefine.OBJECT_TYPE.ACTOR) continue;
				// In replay mode every team can be cycled, but the wrap-around fallback below
				// still keeps only the local team.
				if (!BSM_NetClient.Instance.IsReplayMode && tEntity.TeamType != BSM_NetClient.Instance.myTeam) continue; // 자기 팀만 시점변경

				if (tEntity == observerTarget)
				{
					findEntity = tEntity as XEntity;
				}
				else
				{
					// Actors before the current target are skipped; only the first actor after it
					// ends the scan.
					if (findEntity == null) continue;

					findEntity = tEntity as XEntity;
					break;
				}
			}

			if (findEntity != null && findEntity != observerTarget)
			{
				observerTarget = findEntity;
			}
			else
			{
				for (int i = 0; i < XEntityManager.Instance._entityList.Count; ++i)
				{
					tEntity = XEntityManager.Instance._entityList[i];
					if (tEntity.entityType != TypeDefine.OBJECT_TYPE.ACTOR)
						continue;

					if (tEntity.TeamType != BSM_NetClient.Instance.myTeam)
						continue;

					observerTarget = tEntity as XEntity;

					break;
				}
			}
		}
		else
		{
			observerTarget = target;
		}

		if (XEntityController.Instance.eCameraView == eCamera_View.eCAMERA_death)
			XEntityController.Instance.eCameraView = eCamera_View.eCAMERA_1st;

        if(!BSM_NetClient.Instance.SingleMode)
		    XEntityController.Instance.BeginObserver(this);

		XEntityController.Instance.viewEntity = observerTarget;

		// Uses the observer's static view mode, not the controller's; only first-person view marks
		// the target as the viewer actor.
		if (eCameraView == eCamera_View.eCAMERA_1st)
		{
			XEntity entity = observerTarget as XEntity;
			if (entity != null)
				entity.SetViewerActor(true);
		}

		// -Single Simulator - 싱글모드일때 FPS가 안나오고 파멸하던 것을 해결하기 위해추가
		// observerTarget.property._1stActive(false) 이녀석을 기준으로 샷 큐브가 변경되고 문제가 발생하여
		// 강제 지정해 줌.
		if (BSM_NetClient.Instance.SingleMode && eCameraView == eCamera_View.eCAMERA_observer)
		{
			observerTarget.property._1stActive(false);

			if (observerTarget.property._1stRoot != null)
				observerTarget.property._1stRoot.SetActive(true);

			if (observerTarget.property.cam_Death != null)
				observerTarget.property.cam_Death.SetActive(false);

			if (observerTarget.property.cam_1st != null)
				observerTarget.property.cam_1st.SetActive(false);
		}
		// -Single Simulator

		// 스킬키 보여주기
		if (XUIManager.Instance.GetVisible(TypeDefine.UI_CODE.IngameController) == false)
		{
			XUIManager.Instance.SetVisible(TypeDefine.UI_CODE.IngameController, true);

			XUIBase skillUI = XUIManager.Instance.GetUIUnit(TypeDefine.UI_CODE.IngameController);
			if (skillUI != null)
				skillUI.SendMessage("Initialize");
		}
		// 스킬키 보여주기 End

		// 줌 표시
		XEntityController.Instance.DisableZoom();
		// 줌 표시 End

		if (observerTarget != null && observerTarget.weaponSocket != null)
		{
			for (int i = 0 ; i < observerTarget.weaponSocket.Count ; ++i)
			{
				XSniperShooter weap = observerTarget.weaponSocket[i].GetComponent<XSniperShooter>();
				if(weap != null)
				{
					weap.InitSniperValue();
					// Only the first sniper component across the sockets is reset.
					break;
				}
			}
		}

		// 값 초기화
		ResetValues();
	}

	/// <summary>
	/// 시점이 고정되었을때는 true 이고 원하는 시점으로 이동이 가능함.
	/// </summary>
	public bool isFreeCamera
	{
		get
		{
			// True when observer mode is on but no target is set, which ChangeFreeCamera produces
			// by clearing observerTarget.
			return ObserverMode && (observerTarget == null);
		}
	}

	/// <summary>
	/// 카메라 시점을 강제로 고정된 시점으로 전환
	/// </summary>
	public void ChangeFreeCamera()
	{
		if (!ObserverMode)
			return;

		if (XEntityController.Instance.eCameraView == eCamera_View.eCAMERA_death)
			XEntityController.Instance.eCameraView = eCamera_View.eCAMERA_1st;

		// From first-person, a toggle returns to the third-person view of the same target; from
		// third-person, it flips between free camera and prevTarget.
		if (eCameraView == eCamera_View.eCAMERA_1st)
		{
			eCameraView = eCamera_View.eCAMERA_observer;
			ChangeEntity(observerTarget);
		}
		else
		{
			if (observerTarget == null)
			{
				ChangeEntity(prevTarget);
			}
			else
			{
				prevTarget = observerTarget;
				observerTarget = null;

				// Called without the single-mode guard that ChangeEntity and Initialize use.
				XEntityController.Instance.BeginObserver(this);

				XUIManager.Instance.SetVisible (TypeDefine.UI_CODE.IngameController, false);
			}
		}
	}

	/// <summary>
	/// 카메라 시점을 변경
	/// </summary>
	public void ChangeViewPoint()
	{
		if (!ObserverMode)
			return;

		if (XEntityController.Instance.eCameraView == eCamera_View.eCAMERA_death)
			return;

		// In free camera, picks the next actor; otherwise toggles between third-person and
		// first-person on the same target.
		if (isFreeCamera)
		{
			ChangeEntity();
		}
		else
		{
			if (eCameraView == eCamera_View.eCAMERA_observer)
			{
				eCameraView = eCamera_View.eCAMERA_1st;
				ChangeEntity(observerTarget);
			}
			else
			{
				eCameraView = eCamera_View.eCAMERA_observer;
				ChangeEntity(observerTarget);
			}
		}
	}

	/// <summary>
	/// Both branches keep the current mode and only re-run ChangeEntity to rebuild state for the
	/// same target.
	/// </summary>
	public void ResetViewPoint()
	{
		if (!ObserverMode)
			return;

		if (eCameraView == eCamera_View.eCAMERA_observer)
		{
			eCameraView = eCamera_View.eCAMERA_observer;
			ChangeEntity(observerTarget);
		}
		else
		{
			eCameraView = eCamera_View.eCAMERA_1st;
			ChangeEntity(observerTarget);
		}
	}	

	void Update()
	{
		FreeCameraController();

		// Key-up means one toggle per press.
		if (Input.GetKeyUp(KeyCode.Menu) || Input.GetKeyUp(KeyCode.F10))
			ChangeFreeCamera();

		if (XEntityController.Instance.eCameraView == eCamera_View.eCAMERA_death)
			XEntityController.Instance.UpdateCameraView();

		XEntityController.Instance.UpdateSniperZoom();
	}

	private void FreeCameraController()
	{
		if (!isFreeCamera)
			return;

		// Movement only while a WASD key is held; axis values alone would keep a small drift after
		// release while the axis smooths back to zero.
		if (Input.GetKey(KeyCode.W) || Input.GetKey(KeyCode.S) || Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.D))
			desiredMove = new Vector2(Input.GetAxis("Horizontal"), Input.GetAxis("Vertical"));
		else
			desiredMove = Vector2.zero;
	}

	public void ResetValues ()
	{
		originLocalRot = camRot;
		nowLocalRot = camRot;

		originTargetLocalPos = camPos;
		totalTargetLocalPos = camPos;

		if (observerTarget != null)
		{
			// Mirrors the yaw so the camera turns toward the target: offsets on the left (x < 0)
			// get positive yaw, others negative.
			if (totalTargetLocalPos.x < 0)
				nowLocalRot.y = Mathf.Abs(nowLocalRot.y);
			else
				nowLocalRot.y = -Mathf.Abs(nowLocalRot.y);

			camQuat = Quaternion.Euler(nowLocalRot);        
			beforeObserverTargetAngle = observerTarget.transform.eulerAngles;

			Vector3 targetPos = observerTarget.transform.position + observerTarget.transform.rotation * camPos;
			Quaternion targetRot = observerTarget.transform.rotation * camQuat;

			Vector3 dir = targetRot * Vector3.forward;

			// 오브젝트포인트에서 카메라 위치로 라인을 따서 카메라가 설정될 위치 근방의 지형까지 거리가 camCheckDist보다 작으면 targetPos를 그만큼 뒤로 보내주자.


			RaycastHit SetPosHit;
			int layerMaskWall = GameDesignDataExtend.GetLayerMask(eLayer.wall);
			// Casts from the start position away from the view direction, up to camCheckDist; on a
			// wall hit, the shift below places the camera 0.1 short of the hit point along that
			// ray.
			if (Physics.Raycast(targetPos, -dir, out SetPosHit, camCheckDist, layerMaskWall))
			{
				targetPos -= dir * (SetPosHit.distance - 0.1f) ;
			}                        

			cam_1st_cachedTrans.position = targetPos;        
			cam_1st_cachedTrans.rotation = targetRot;
		}

		// -1 means not zoomed; 1 puts the camera at the +x end of the path; angleNoMoveTime
		// restarts the idle timer.
		leftZoomTime = -1f;
		beforeInterLerp = 1f;
		angleNoMoveTime = 0f;

		SetInterPts ();

	}

	/// <summary>
	/// Builds five points on a half circle of radius |x| around the offset in the target's local
	/// space, from -x through directly behind to +x in 45° steps (0.7071 is cos 45°). iTween then
	/// adds end control points for its spline.
	/// </summary>
	void SetInterPts()
	{
		float xLen = Mathf.Abs(originTargetLocalPos.x);

		// Linear Path Point
		vectors = new Vector3[5];

		float cVar = 0.7071f;
		vectors[0] = new Vector3(-xLen, originTargetLocalPos.y, originTargetLocalPos.z);
		vectors[1] = new Vector3(-xLen * cVar, originTargetLocalPos.y, originTargetLocalPos.z - xLen * cVar);
		vectors[2] = new Vector3(0, originTargetLocalPos.y, originTargetLocalPos.z - xLen);
		vectors[3] = new Vector3(xLen * cVar, originTargetLocalPos.y, originTargetLocalPos.z - xLen * cVar);
		vectors[4] = new Vector3(xLen, originTargetLocalPos.y, originTargetLocalPos.z);

		InterLerpPts = iTween.PathControlPointGenerator(vectors);
	}

	void OnDrawGizmos()
	{
		// Draws the path in world space for the current target; editor only.
		if (vectors == null || observerTarget == null)
			return;

		Vector3[] resultVecs = new Vector3[vectors.Length];

		for (int i = 0; i < vectors.Length; i++)
		{
			resultVecs[i] = observerTarget.transform.position + observerTarget.transform.rotation * vectors[i];
		}

		iTween.DrawPath(resultVecs, Color.red);
	}

	void LateUpdate()
	{
		if (XEntityController.Instance.eCameraView == eCamera_View.eCAMERA_1st
			|| XEntityController.Instance.eCameraView == eCamera_View.eCAMERA_death)
		{
			// The first-person and death views use another camera, so this one is switched off.
			mainCamera.gameObject.SetActive(false);
			return;
		}
		else
		{
			if (!mainCamera.gameObject.activeSelf)
			{
				mainCamera.gameObject.SetActive(true);
				// On returning from first-person, re-runs ChangeEntity so the third-person state
				// is rebuilt.
				ChangeEntity(observerTarget);
			}
		}

		if (observerTarget != null)
		{
			if (IsZoomCamera())
			{
				// Refilled every frame the zoom condition holds; after that the zoom lasts
				// zoomHoldTime more seconds, so 1 keeps it for one second.
				leftZoomTime = zoomHoldTime;
			}

			// 줌 홀드 타임
			leftZoomTime -= Time.deltaTime;

			bool isZoom = 0f < leftZoomTime;
			Vector3 targetLocalPos = isZoom ? camZoomPos : camPos;

			// A change between normal and zoom offsets rebuilds the path and snaps the parameter
			// back to the +x end.
			if (targetLocalPos != originTargetLocalPos)
			{
				originLocalRot = isZoom ? camZoomRot : this.camRot;
				nowLocalRot = originLocalRot;

				originTargetLocalPos = targetLocalPos;
				Vector3 vec = targetLocalPos;

				if (totalTargetLocalPos.x < 0)
					vec.x = -Mathf.Abs(vec.x);
				else
					vec.x = Mathf.Abs(vec.x);

				totalTargetLocalPos = vec;

				// Camera Transform Interpolation.
				beforeInterLerp = 1f;
				angleNoMoveTime = 0f;

				SetInterPts();
			}
			else
			{
				// 타겟의 방향에 따라 카메라 위치를 조정하자.
				float beforeY = observerTarget.transform.eulerAngles.y;
				float curY = beforeObserverTargetAngle.y;

				// Frame-to-frame yaw change of the target; only its sign past a 0.1° dead zone
				// matters, not its size.
				float differenceAngle = beforeY - curY;

				if (differenceAngle < -0.1f)
				{
					differenceAngle = -localMovePow;

					angleNoMoveTime = 0f;
				}
				else if(0.1f < differenceAngle)
				{
					differenceAngle = localMovePow;

					angleNoMoveTime = 0f;
				}
				else
				{
					// 회전 각도가 없으면 일정 시간 후부터 카메라 제자리로
					angleNoMoveTime += Time.deltaTime;

					// With no turning for longer than RestorePosStartTime seconds, the camera
					// drifts back to the +x side at localMovePow per second.
					if (RestorePosStartTime < angleNoMoveTime)
					{
						differenceAngle = localMovePow;
					}
					else
					{
						differenceAngle = 0f;
					}
				}

				differenceAngle = differenceAngle * Time.deltaTime;
				beforeInterLerp = Mathf.Clamp(beforeInterLerp + differenceAngle, 0.5f, 1f);
			}

			// Spline position at the clamped parameter; this replaces the x-sign choice made
			// above.
			totalTargetLocalPos = iTween.Interp(InterLerpPts, beforeInterLerp);			

			camQuat = Quaternion.Euler (nowLocalRot);        
			Quaternion camRot = Quaternion.Lerp(cam_1st_cachedTrans.rotation, observerTarget.transform.rotation * camQuat, RotLerpValue * Time.deltaTime);

			Vector3 targetPos = observerTarget.transform.position + observerTarget.transform.rotation * totalTargetLocalPos;

			// 오브젝트포인트에서 카메라 위치로 라인을 따서 카메라가 설정될 위치 근방의 지형까지 거리가 camCheckDist보다 작으면 targetPos를 그만큼 뒤로 보내주자.
			Vector3 checkPosition = observerTarget.transform.position ;                                
			// The wall ray starts at the target's position raised to camera height, so it runs
			// level toward the camera spot.
			checkPosition.y = targetPos.y ;                                

			// 앞에 벽이 있을 때 방향
			Vector3 checkDir = (targetPos - checkPosition).normalized;

			RaycastHit SetPosHit;
			int layerMaskWall = GameDesignDataExtend.GetLayerMask(eLayer.wall);
			if (Physics.Raycast(checkPosition, checkDir, out SetPosHit, (targetPos - checkPosition).magnitude, layerMaskWall))
			{				
				// Pulls the camera 0.1 in front of the wall along the ray.
				targetPos = SetPosHit.point - checkDir * 0.1f;
			}

			targetPos = Vector3.Lerp(cam_1st_cachedTrans.position, targetPos, PosLerpValue * Time.deltaTime);

			cam_1st_cachedTrans.position = targetPos;       
			cam_1st_cachedTrans.rotation = camRot;
			// Stored for the next frame's yaw difference.
			beforeObserverTargetAngle = observerTarget.transform.eulerAngles;
		}
		else
		{
			// 시점이 고정일 경우 시점 이동
			Vector3 move = new Vector3(desiredMove.x, 0f, desiredMove.y).normalized;
			// Free flight at 10 units per second in the camera's own facing; normalizing keeps
			// diagonal moves at the same speed.
			move *= Time.deltaTime * 10f;
			cam_1st_cachedTrans.position = cam_1st_cachedTrans.position + cam_1st_cachedTrans.rotation * move;
		}
	}

	private bool IsZoomCamera()
	{
		if (observerTarget == null || observerTarget.property == null)
			return false;

		// Any aiming, upper-body shot, hold action, dash or active action block counts as zoom.
		return observerTarget.IsZoom
			|| observerTarget.property.eUpperState == eANIMATION_UPPER.UPPER_SHOT
			|| observerTarget.isHoldAction
			|| observerTarget.status.dash
			|| 0f < observerTarget.actionBlockTime;
	}

	public override Vector3 NextPosition
	{
		get
		{
			return mainCamera.transform.position;
		}
		// Position writes are ignored; the camera position is set through FixTransform or
		// LateUpdate.
		set
		{
		}
	}

	public override Vector3 NextRotation
	{
		get
		{
			return mainCamera.transform.rotation.eulerAngles;
		}
		set
		{
			// Rotation can be set from outside only in free camera; while following, LateUpdate
			// owns it.
			if (observerTarget != null)
				return;

			mainCamera.transform.rotation = Quaternion.Euler(value);
		}
	}

	public override void FixTransform(Vector3 position)
	{
		mainCamera.transform.position = position;
	}

	public override void FixTransform(Vector3 position, Vector3 euler)
	{
		mainCamera.transform.position = position;
		mainCamera.transform.rotation = Quaternion.Euler(euler);
	}

	/// <summary>
	/// The observer has no body, so rendering, damage, death, shock and healing calls do nothing.
	/// </summary>
	public override void SetRenderer() {	}
	public override void Damage(GameObject _target)	{ }
	public override void Damaged(XRootEntity _shooter, short currentHP,
	TypeDefine.DAMAGE_TYPE killType, TypeDefine.HIT_TYPE hitType, short currentExtHP, XRootEntity realShooter, TypeDefine.ITEM_CODE attackItem)	{ }
	public override void SetDead(XRootEntity _shooter, TypeDefine.DAMAGE_TYPE killType = TypeDefine.DAMAGE_TYPE.NONE, int itemCode = 0) { }	
	protected override void SetShock(Vector3 dir, bool headshot = false) { }

	public override void Heal(short currentHP)
	{
	}

	/// <summary>
	/// Resurrect and Respawn yield once and finish, so callers that wait on them still get a
	/// coroutine.
	/// </summary>
	public override IEnumerator Resurrect(Vector3 pos, Vector3 rot, float maxhp, float hp, float extrahp)
	{
		yield return null;
	}

	public override IEnumerator Respawn(byte respawnIndex)
	{
		yield return null;
	}

	/// <summary>
	/// Buff movement responses have no effect on the observer.
	/// </summary>
	protected override void ResponseDash(XBuffInterValue interVal)
	{
	}

	protected override void ResponseKnockBack(XBuffInterValue interVal)
	{
	}

	protected override void ResponsePulling(XBuffInterValue interVal)
	{
	}

	protected override void ResponseWarp(XBuffInterValue interVal)
	{
	}

	protected override void ResponseBlink(XBuffInterValue interVal)
	{
	}

	protected override void ResponseJump(XBuffInterValue interVal, int buffValue)
	{
	}

	protected override void ResponseFlashBang(XBuffInterValue interVal, Vector3 effectPos, Vector3 effectRot)
	{
	}

	protected override void ResponseImmunity()
	{
	}

	protected override void UpdateBuffInteraction(XBuffInterValue interVal)
	{
	}

	/// <summary>
	/// Commands and buff interactions sent to the observer are ignored.
	/// </summary>
	public override void ExecuteCommand(XRootEntity caster, TypeDefine.ITEM_CODE itemCode, GameDesignData.COMMAND_Table.Row cmdTable)
	{
	}

	public override void ResponseBuffInteraction(TypeDefine.BUFF_CODE buffCode, TypeDefine.ITEM_CODE itemCode,
		TypeDefine.ACTION_TYPE actionType, short level, XRootEntity caster, Vector3 effectPos, Vector3 effectRot,
		Vector3 targetPos, Vector3 targetRot, ushort buffId)
	{
	}

	protected override void UpdateBuffStatus(TypeDefine.DEFINE_BUFF_TYPE type, int buffValue1, int buffValue2)
	{
	}

	public override void ExecuteBuffInteraction(ushort buffId, int buffValue1, int buffValue2)
	{
	}

	public override void ClearBuffInteraction()
	{
	}

	public override void RemoveBuffInteraction(ushort buffId, int buffValue1, int buffValue2)
	{
	}

	/// <summary>
	/// Gear and weapon actions are ignored because the observer carries no gear.
	/// </summary>
	public override void SwitchGearWeapon(XCastAction castingAction)
	{
	}

	public override void StartGearAction(ref TypeDefine.ActionTargetInfo targetInfo, ushort actionId)
	{
	}

	public override void ClearGearAction()
	{
	}
}
