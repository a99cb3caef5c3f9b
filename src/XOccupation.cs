/*
 * A capture zone that exists only in CONTROL and AOS modes. It tracks which entities stand inside
 * its trigger and reports the local player's own entities entering or leaving through the network
 * sender. When OnChangeOccupyingControl is given a state, it shows it from the local team's point
 * of view on the zone's animator and on a battle-board UI spawned in Start. In AOS it also passes
 * the state to every nexus structure. OnChangeOccupyingControl needs the animator and board that
 * Start sets up, and Start skips that setup when there is no network client.
 */
using UnityEngine;
using System.Collections.Generic;

public class XOccupation : MonoBehaviour {
	public GameObject rangeObject;

	Animator animator;
	XBattleBoard battleBoard;
	private Dictionary<ushort, XRootEntity> dic_StayEntity = new Dictionary<ushort, XRootEntity>();

	public void Start()
	{
		if (BSM_NetClient.Instance == null)
		{
			return;
		}

		switch (BSM_NetClient.Instance.gameMode)
		{
		case TypeDefine.DEFINE_GAME_MODE.CONTROL:
		case TypeDefine.DEFINE_GAME_MODE.AOS:
			break;

		default:
			// The zone exists only in CONTROL and AOS. Destroy takes effect at the end of the frame,
			// so the rest of Start still runs.
			Destroy(gameObject);
			if( XGroup.Instance != null && XGroup.Instance.occupation == this)
				XGroup.Instance.occupation = null;
			break;
		}

		if (rangeObject != null)
		{
			animator = rangeObject.GetComponent<Animator>();
		}

		if ( XUIManager.Instance != null && XUIManager.Instance.uiBattleBoard != null)
		{
			// The board is a UI copy placed under the UI effect parent; it follows this zone
			// through Target and starts in the NONE state.
			GameObject board = Instantiate(XUIManager.Instance.uiBattleBoard) as GameObject;
			board.transform.parent = XUIManager.Instance.effectParent.transform;
			board.transform.localScale = Vector3.one;
			battleBoard = board.GetComponent<XBattleBoard>();

			if (battleBoard != null)
			{
				battleBoard.Target = gameObject;
				battleBoard.SetState( TypeDefine.OCCUPYING_STATE.NONE );
			}


		}
	}

	void OnDestroy()
	{
		if( battleBoard != null)
		{
			Destroy(battleBoard.gameObject);
			battleBoard = null;
			// Also clears the AOS controller's static board reference, since the board it points
			// to is destroyed here.
			XUIIngameController_Mode_AOS.uiAOSBattleBoard = null;
		}
	}

	public void OnTriggerEnter(Collider col)
	{
		XRootEntity entity = col.GetComponent<XRootEntity>();

		if (entity != null)
		{
			// Any entity is recorded by its index, and a repeat entry just replaces the old one;
			// only the local player's entities are reported to the server.
			dic_StayEntity [entity.index] = entity;
		}

		if (entity != null && entity.IsMyObject)
		{
			BSM_NetClient.Instance.Sender.Send_Occupying_Control(entity.index, TypeDefine.OCCUPYING_AREA.IN);
		}
	}
	
	public void OnTriggerStay(Collider col)
	{
	}

	public void OnTriggerExit(Collider col)
	{
		XRootEntity entity = col.GetComponent<XRootEntity>();
		// Removes the entity from the inside list; as on entry, only the local player's entities
		// send an OUT message.
		if (entity != null && dic_StayEntity.ContainsKey (entity.index)) {
			dic_StayEntity.Remove (entity.index);
		}

		if (entity != null && entity.IsMyObject)
		{
			BSM_NetClient.Instance.Sender.Send_Occupying_Control(entity.index , TypeDefine.OCCUPYING_AREA.OUT);
		}
	}

	public void OnChangeOccupyingControl(TypeDefine.OCCUPYING_STATE state)
	{
		// All four flags are cleared first, so only the one set at the end is true.
		animator.SetBool("blue", false);
		animator.SetBool("red", false);
		animator.SetBool("engage", false);
		animator.SetBool("empty", false);

		string str = string.Empty;
		switch (state)
		{
		case TypeDefine.OCCUPYING_STATE.BLUE:
			// The zone's colors are relative to the viewer: "blue" means the local team holds the
			// zone and "red" the opponent. E.g. state RED while myTeam is RED shows "blue" and a
			// BLUE board.
			str = BSM_NetClient.Instance.myTeam == TypeDefine.TEAM.BLUE ? "blue" : "red";
			battleBoard.SetState(BSM_NetClient.Instance.myTeam == TypeDefine.TEAM.BLUE ? TypeDefine.OCCUPYING_STATE.BLUE : TypeDefine.OCCUPYING_STATE.RED);
			break;

		case TypeDefine.OCCUPYING_STATE.RED:
			str = BSM_NetClient.Instance.myTeam == TypeDefine.TEAM.RED ? "blue" : "red";
			battleBoard.SetState(BSM_NetClient.Instance.myTeam == TypeDefine.TEAM.RED ? TypeDefine.OCCUPYING_STATE.BLUE : TypeDefine.OCCUPYING_STATE.RED);
			break;

		case TypeDefine.OCCUPYING_STATE.BOTH:
			str = "engage";
			battleBoard.SetState(TypeDefine.OCCUPYING_STATE.BOTH);
			break;

		case TypeDefine.OCCUPYING_STATE.NONE:
			str = "empty";
			battleBoard.SetState(TypeDefine.OCCUPYING_STATE.NONE);
			break;
		}
		// In AOS, nexus barriers get the raw server state unless both teams contest the zone.
		if ( BSM_NetClient.Instance.gameMode == TypeDefine.DEFINE_GAME_MODE.AOS  && state != TypeDefine.OCCUPYING_STATE.BOTH)
		{
			for (int i = 0; i < XEntityManager.Instance._entityList.Count; ++i)
			{
				if (XEntityManager.Instance._entityList[i].entityType == TypeDefine.OBJECT_TYPE.STRUCTURE)
				{
					XNexus nexus = XEntityManager.Instance._entityList[i] as XNexus;

					if (nexus == null)
						continue;

					nexus.UpdateBarrier(state);
				}
			}
		}

		animator.SetBool(str, true);
	}

	public void HideObject()
	{
		// Deactivating the zone stops its trigger events; in AOS every nexus shield is switched
		// off as well.
		gameObject.SetActive(false);

		if (BSM_NetClient.Instance.gameMode == TypeDefine.DEFINE_GAME_MODE.AOS)
		{
			XUIIngameController_Mode_AOS uiAOS = XUIManager.Instance.GetUIUnit(TypeDefine.UI_CODE.IngameController_AOS) as XUIIngameController_Mode_AOS;

			for (int i = 0; i < XEntityManager.Instance._entityList.Count; ++i)
			{
				if (XEntityManager.Instance._entityList[i].entityType == TypeDefine.OBJECT_TYPE.STRUCTURE)
				{
					XNexus nexus = XEntityManager.Instance._entityList[i] as XNexus;

					if (nexus == null)
						continue;

					nexus.shieldObject.SetActive(false);

					if ( uiAOS != null )
						uiAOS.UpdateAOSChange(nexus);
				}
			}
		}
	}

	public bool IsInEntity(ushort actorId)
	{
		// True when the actor id is currently recorded inside the zone.
		return dic_StayEntity == null ? false : dic_StayEntity.ContainsKey (actorId);
	}
}
