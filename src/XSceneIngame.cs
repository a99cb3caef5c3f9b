/*
 * Loads a battle through tasks queued in order: a loading screen, the stage map, entity creation,
 * in-battle controls, warm-up of action assets and a readiness handshake. The steps sync by
 * polling shared state. LoadSceneUI waits for the player entity and loadEntityComplete, and
 * WaitForAllReady waits for the bLoadUI flag that LoadSceneUI sets. Asset warm-up fetches each
 * weapon and effect prefab from the action data pool and releases it at once, loading each action
 * code only once. OnLoadingComplete then shows the match result or offers the tutorial.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using TypeDefine;
using GameDesignData;
using System.Collections;

public sealed class XSceneIngame : XBaseScene
{
	/// <summary>
	/// Set true by OnAllMemberReady and reset to false in InitScene; WaitForAllReady stops polling
	/// once it is true.
	/// </summary>
	public bool isAllLoad;

	private XUIBattleMatching uiLoading = null;
	/// <summary>
	/// Set by LoadSceneUI once the controls exist; WaitForAllReady waits on it before reporting
	/// that loading is complete.
	/// </summary>
	private bool bLoadUI = false;

	public override void InitScene()
	{
		AutoHide = false;
		isAllLoad = false;

		if (XUIManager.Instance.uiLogo != null)
		{
			Destroy(XUIManager.Instance.uiLogo);
		}
		XSoundManager.Instance.StopBGM();
	}

	protected override void OnDestroy()
	{
	}

	protected override void BuildTasks()
	{
		loadingTaskController.Add(LoadBattleInfo());
		loadingTaskController.Add(LoadStage());
		loadingTaskController.Add(CreateEntity());
		loadingTaskController.Add(LoadSceneUI());

		// LoadObject is added as a plain method, not a coroutine. It is queued after CreateEntity
		// and scans XEntityManager's entity list for equipped actions.
		loadingTaskController.Add(LoadObject);
		loadingTaskController.Add(WaitForAllReady());
	}

	private IEnumerator LoadBattleInfo()
	{
		XSoundManager.Instance.ResetInitList();

		if (BSM_NetClient.Instance.SingleMode)
		{
			XEntityManager.Instance.CreateTemporarySingleData();
		}
		XPresetChangeArea.IsMyEntityOnArea = false;

		// Kept in a field so StageCreate can report scene-load progress on it; OnLoadingComplete
		// removes it through RemoveUI(BattleMatching).
		uiLoading = (XUIBattleMatching)XUIManager.Instance.GenerateUIUnit(UI_CODE.BattleMatching);
		uiLoading.SetProgress(0.0f);
		uiLoading.SetVisible(true);

		yield return new WaitForSeconds(1.0f);
	}

	/// <summary>
	/// Receives the loaded map data: data.name is the scene to load and "key" is the map code that
	/// StageOpen stored. After the load it polls until XStage exists, writes the scene name and key
	/// into it, waits for XGroup, then loads action data.
	/// </summary>
	private IEnumerator StageCreate(realData_t data)
	{
		AsyncOperation asyc = SceneManager.LoadSceneAsync(data.name);
		while (!asyc.isDone)
		{
			yield return null;
			// Progress is pushed after each yielded frame, so the bar trails the operation by one
			// frame.
			uiLoading.SetProgress(asyc.progress);
		}

		while (XStage.Instance == null) yield return null;

		XStage.Instance.scenename = data.name;
		XStage.Instance.key = (MAP_CODE)data.Get("key");

		while (XGroup.Instance == null) yield return null;
		XActionManager.Instance.LoadActionData();
	}

	void StageOpen(MAP_CODE key)
	{
		MAP_Table.Row data = XTableManager.TableMap.Get(key);
		if (null == data)
		{
			return;
		}

		// The folder is fixed to "map", and the map file name fills both resource-name slots;
		// StageCreate is the method this request names.
		load_t cdata = new load_t(gameObject, "StageCreate", "map", data.MAP_FILE_NAME, data.MAP_FILE_NAME, string.Empty);
		cdata.Put("key", key);
		XUpdateManager.Open(cdata);
	}

	private IEnumerator LoadStage()
	{
		// Destroys the old stage and clears the static reference, so StageCreate's wait on
		// XStage.Instance only ends when the new map's stage appears.
		if (XStage.Instance != null)
		{
			Destroy(XStage.Instance.gameObject);
		}
		XStage.Instance = null;

		yield return new WaitForSeconds(0.1f);

		StageOpen(XMain.Instance.mapKey);
	}

	public IEnumerator CreateEntity()
	{
		XEntityController.Instance.eCameraView = eCamera_View.eCAMERA_1st;
		yield return XEntityManager.Instance.StartCreateEntities();
	}

	public IEnumerator LoadSceneUI()
	{
		// Polls every frame until the player's entity exists and all entities have finished
		// loading, then creates the move stick, rotate stick and in-game controller.
		while (XEntityController.Entity == null || XEntityManager.Instance.loadEntityComplete == false)
		{
			yield return null;
		}

		XJoystick moveStick = (XJoystick)XUIManager.Instance.GenerateUIUnit(UI_CODE.MoveStick);
		moveStick.SetVisible(true);

		XUIMoveStick uiStick = (XUIMoveStick)XUIManager.Instance.GenerateUIUnit(UI_CODE.RotateStick);
		uiStick.SetVisible(true);

		XUIIngameController uiController = (XUIIngameController)XUIManager.Instance.GenerateUIUnit(UI_CODE.IngameController);
		uiController.SetVisible(true);

		bLoadUI = true;

		yield return null;
	}

	void LoadObject()
	{
		// Holds the action codes already warmed, so an action equipped by several actors, or also
		// listed as a random item, is loaded once.
		List<ACTION_CODE> loadedACTION_CODE = new List<ACTION_CODE>();

		for (int i = 0; i < XEntityManager.Instance._entityList.Count; ++i)
		{
			XRootEntity rootEntity = XEntityManager.Instance._entityList[i];
			// Only ACTOR entities that are XEntity instances are scanned; empty equip slots and
			// actions without a property are skipped.
			if (rootEntity == null || rootEntity.entityType != OBJECT_TYPE.ACTOR) continue;

			XEntity entity = rootEntity as XEntity;
			if (entity == null) continue;

			for (int n = 0; n < entity.equipAction.Length; ++n)
			{
				if (entity.equipAction[n] == null) continue;

				XActionProperty action = XActionManager.FindProperty(entity.equipAction[n].CODE);
				if (action == null) continue;

				if (loadedACTION_CODE.Contains(entity.equipAction[n].CODE)) continue;
				loadedACTION_CODE.Add(entity.equipAction[n].CODE);

				LoadGearWeaponObject(action.m_weapon1ST);
				LoadGearWeaponObject(action.m_weapon3RD);
				LoadEffectObject(action);
				LoadActionTable(entity.equipAction[n].CODE);
			}
		}
		// In random mode, the actions of every random-object item at level ONE are warmed too,
		// sharing the same list of loaded codes.
		if (BSM_NetClient.Instance.gameMode == DEFINE_GAME_MODE.RANDOM )
		{
			for(int i = 0; i < XTableManager.TableRandomObject.List.Count; ++i)
			{
				
				ITEM_Table.Row itemRow = XTableManager.GetItemTable(XTableManager.TableRandomObject.List[i].ITEM, (int)LEVEL.ONE);
				if (itemRow == null || itemRow.ACTION == ACTION_CODE.NONE) continue;

				XActionProperty action = XActionManager.FindProperty(itemRow.ACTION);
				if (action == null) continue;

				if (loadedACTION_CODE.Contains(itemRow.ACTION)) continue;
				loadedACTION_CODE.Add(itemRow.ACTION);

				LoadGearWeaponObject(action.m_weapon1ST);
				LoadGearWeaponObject(action.m_weapon3RD);
				LoadEffectObject(action);
				LoadActionTable(itemRow.ACTION);
			}
		}
	}

	private void LoadGearWeaponObject(GameObject gearWeapon)
	{
		if (gearWeapon == null) return;

		// Fetches a pooled object for the weapon prefab and releases it straight away; nothing is
		// kept.
		GameObject preLoad = XActionManager.ActionData.GetMPObject(gearWeapon);
		preLoad.ReleaseMPObject();
	}

	private void LoadEffectObject(XActionProperty property)
	{
		if (property == null)
		{
			return;
		}

		foreach (var item in property.m_vEvent)
		{
			EventKey key = item as EventKey;
			if (key == null || key.prefab == null)
			{
				continue;
			}

			PreLoadObject(key.prefab);
		}
	}

	/// <summary>
	/// Scans every command row for this action at level ONE. For each match it requests the
	/// resources of the spawn object, the hit effect and up to three buff effects, each read at
	/// level ONE. Every loaded asset is handed to LoadResourceObject.
	/// </summary>
	private void LoadActionTable(ACTION_CODE actionCode)
	{
		ITEM_Table.Row itemRow;
		RESOURCE_Table.Row resource;
		COMMAND_Table.Row tableData;

		for (int i = 0; i < XTableManager.TableCommand.List.Count; ++i)
		{
			tableData = XTableManager.TableCommand.List[i];
			if (tableData == null || tableData.ACTION != actionCode || tableData.LEVEL != (int)LEVEL.ONE)
			{
				continue;
			}

			// SPAWNOBJECT_CODE
			if (tableData.SPAWNOBJECT_CODE != ITEM_CODE.NONE)
			{
				itemRow = XTableManager.GetItemTable(tableData.SPAWNOBJECT_CODE, (int)LEVEL.ONE);
				resource = XTableManager.TableResource.Get(itemRow.RESOURCE_1);

				if (resource != null)
				{
					load_t data = new load_t(gameObject, LoadResourceObject, resource);
					XUpdateManager.Open(data);
				}
			}
			// HIT_FX
			if (tableData.HIT_FX != RESOURCE_CODE.NONE)
			{
				resource = XTableManager.TableResource.Get(tableData.HIT_FX);

				if (resource != null)
				{
					load_t data = new load_t(gameObject, LoadResourceObject, resource);
					XUpdateManager.Open(data);
				}
			}
			// BUFF_ID_1
			if (tableData.BUFF_ID_1 != BUFF_CODE.NONE)
			{
				BUFF_Table.Row buffRow = XTableManager.TableBuff.Get(tableData.BUFF_ID_1, (int)LEVEL.ONE);
				resource = XTableManager.TableResource.Get(buffRow.BUFF_FX);
				
				if (resource != null)
				{
					load_t data = new load_t(gameObject, LoadResourceObject, resource);
					XUpdateManager.Open(data);
				}
			}
			// BUFF_ID_2
			if (tableData.BUFF_ID_2 != BUFF_CODE.NONE)
			{
				BUFF_Table.Row buffRow = XTableManager.TableBuff.Get(tableData.BUFF_ID_2, (int)LEVEL.ONE);
				resource = XTableManager.TableResource.Get(buffRow.BUFF_FX);
				
				if (resource != null)
				{
					load_t data = new load_t(gameObject, LoadResourceObject, resource);
					XUpdateManager.Open(data);
				}
			}
			// BUFF_ID_3
			if (tableData.BUFF_ID_3 != BUFF_CODE.NONE)
			{
				BUFF_Table.Row buffRow = XTableManager.TableBuff.Get(tableData.BUFF_ID_3, (int)LEVEL.ONE);
				resource = XTableManager.TableResource.Get(buffRow.BUFF_FX);
				
				if (resource != null)
				{
					load_t data = new load_t(gameObject, LoadResourceObject, resource);
					XUpdateManager.Open(data);
				}
			}
		}
	}

	/// <summary>
	/// Recurses through NcEffect.m_DestroyObject, so an object that an effect names for its
	/// destruction is warmed too; the chain stops at a null object. Each object is released only
	/// after the objects it leads to.
	/// </summary>
	private void PreLoadObject(GameObject obj)
	{
		if (obj == null)
		{
			return;
		}

		GameObject preLoad = XActionManager.ActionData.GetMPObject(obj);
		NcEffect ncEffect = preLoad.GetComponent<NcEffect>();

		if (ncEffect != null)
		{
			PreLoadObject(ncEffect.m_DestroyObject);
		}

		preLoad.ReleaseMPObject();
	}

	private void LoadResourceObject(realData_t data)
	{
		// A null asset is ignored.
		if (data.asset == null)
		{
			return;
		}
		PreLoadObject((GameObject)data.asset);
	}

	/// <summary>
	/// Once the UI is ready it applies shader settings, and single mode ends here. Otherwise it
	/// tells the server this client has loaded. It then polls each frame until IsGetResult turns
	/// true, which calls OnAllMemberReady, or until isAllLoad is set by other code.
	/// </summary>
	public IEnumerator WaitForAllReady()
	{
		while (!bLoadUI) yield return null;

		XDevice.ShaderSetting();

		if (BSM_NetClient.Instance.SingleMode) yield break;
		
		BSM_NetClient.Instance.Sender.Send_Ingame_Load_Complete();
		
		while (!isAllLoad)
		{
			if (BSM_NetClient.Instance.IsGetResult)
			{
				OnAllMemberReady();
				break;
			}
			yield return null;
		}
	}

	public void OnAllMemberReady()
	{
		isAllLoad = true;
		XMain.ReleaseMemory();
	}

	/// <summary>
	/// Runs when all tasks end. It resets cast-action sending and input mode, and removes the
	/// matching screen and background. If a result has already arrived, it hides the controls and
	/// HUD, shows the result screen outside replays, and sends replays back to the lobby. Otherwise
	/// it offers tutorial 10001 when tutorials are on, play is not single mode and the index is
	/// below TUTORIAL_END.
	/// </summary>
	protected override void OnLoadingComplete()
	{
		BSM_Net_Sender.bSendCastAction = false;
		XInputManager.Instance.inputMode = eInput_Mode.Normal;
		
		XUIManager.Instance.RemoveUI(UI_CODE.BattleMatching);
		XUIManager.BackGroundEnable = false;

		XDevice.ShaderSetting();

		if (BSM_NetClient.Instance.IsGetResult)
		{
			XUIIngameController uiController = (XUIIngameController)XUIManager.Instance.GetUIUnit(UI_CODE.IngameController);
			if (uiController != null)
			{
				uiController.SetVisible(false);

				// 게임 리플레이 에선  안보여주게 한다.
				if (!BSM_NetClient.Instance.IsReplayMode)
				{
					XUIIngameResult uiResult = (XUIIngameResult)XUIManager.Instance.GenerateUIUnit(UI_CODE.IngameResult);
					uiResult.SetVisible(true);
				}
			}

			XUIManager.Instance.HideAllHUD();

			if (BSM_NetClient.Instance.IsReplayMode)
			{
				XSceneManager.Instance.LoadScene(eSceneType.Lobby);
				XSoundManager.Instance.PlayBGM(RESOURCE_CODE.Main_BGM);
			}
		}
		else
		{
			if (XUpdateManager.Instance.tutorial && !BSM_NetClient.Instance.SingleMode && XUITutorialPopup.nextTutorialIndex < GameDesignDataExtend.GetGV(TypeDefine.GLOBALVARIABLE_CODE.TUTORIAL_END))
			{
				XUIManager.ShowTutorial(10001);
			}
		}
	}
}
