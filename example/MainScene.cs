// The main scene of the game as Unity would load it: XMain and the managers that the code reaches
// through Instance or FindObjectOfType, XSceneManager with one scene entry per eSceneType holding
// that scene's X*Scene component, and blank placeholders in the serialized reference fields.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class MainScene
{
	static readonly Dictionary<eSceneType, string> Scenes = new Dictionary<eSceneType, string>
	{
		{ eSceneType.Login, "XSceneLogin" },
		{ eSceneType.Ingame, "XSceneIngame" },
		{ eSceneType.Lobby, "XSceneLobby" },
		{ eSceneType.Inventory, "XSceneInventory" },
		{ eSceneType.Matching, "XSceneMatching" },
		{ eSceneType.Wating, "XSceneWaitingRoom" },
		{ eSceneType.BoxOpen, "XSceneBoxOpen" },
	};

	public static GameObject Build(string serverName, string serverIp, ushort serverPort, eFILE_ACCESS fileAccess)
	{
		// Arrays of the project's prefabs that hold more than one element, by "Class.field".
		Resources.SetFieldLength("XUIClause.screenPos", 2);
		Resources.SetFieldLength("XUINotice.screenPos", 2);
		Resources.SetFieldLength("XUILobby.objNew", 9);
		Resources.SetFieldLength("XUILobby.objAlarmParent", 9);
		// The options screen's tabs, one per XUIOption.eOPTION_MODE but MAX (jobs 3 and 18).
		foreach (string tabs in new[] { "object_Selected", "object_Not_Selected", "object_Options" })
			Resources.SetFieldLength("XUIOption." + tabs, 5);
		// The development settings window: move, graphic and device tabs, one quality marker per
		// eDeviceLevel (job 18).
		Resources.SetFieldLength("XUIIngameMoveEdit.objPanel", 3);
		Resources.SetFieldLength("XUIIngameMoveEdit.objSelect", 3);
		Resources.SetFieldLength("XUIIngameGraphic.objQualitySelect", 4);
		// Reward boxes: the four won-box slots, the medal box's collecting and full art.
		Resources.SetFieldLength("XUILobby.boxSlot", 4);
		Resources.SetFieldLength("XUIBoxVictoryPack.objBoxIng", 2);
		// Matching (job 8): three group members, the wait time's minutes, seconds and hundredths.
		Resources.SetFieldLength("XUIMatching_Group.userList", 3);
		Resources.SetFieldLength("XUIMatching_Group.labelMatchWaitTime", 3);
		// The waiting room's preset info shows the two presets taken into the battle.
		Resources.SetFieldLength("XUIMatching_PresetInfo.Presets", 2);

		// Prefabs that the project's prefabs refer to, by "Class.field".
		XEntity entity = Resources.Load<XEntity>("XEntity");
		entity.dataObject.AddComponent<XEntityProperty>();
		Resources.AddFieldAsset("XEntityManager.entityPrefab", entity.gameObject);
		Resources.AddFieldAsset("XEntityManager.observerPrefab", Resources.Load<XObserver>("XObserver").gameObject);
		Resources.AddFieldAsset("XUIVoiceChat.prefab_chatObject", Resources.Load<XUIChatObject>("XUIChatObject").gameObject);
		Resources.AddFieldAsset("XUIBoxOpen.cardItem", Resources.Load<XUIBoxOpenResultCard>("XUIBoxOpenResultCard").gameObject);

		// The box-open scene's stage (reward boxes): its camera plays the opening animation.
		s_BoxOpenStage = Resources.Load<XBoxOpenScene>("XBoxOpenScene");
		if (s_BoxOpenStage.boxCamera.GetComponent<Animator>() == null)
			s_BoxOpenStage.boxCamera.gameObject.AddComponent<Animator>();
		SceneManager.sceneLoaded -= SceneObjects;
		SceneManager.sceneLoaded += SceneObjects;

		// The battle's loading screen lists both teams (job 9).
		Resources.SetFieldLength("XUIBattleMatching.memberGrid", 2);
		Resources.SetFieldLength("XUIBattleMatching.teamScore", 2);
		Resources.SetFieldLength("XUIBattleMatching.memberItem", 2);
		Resources.AddFieldAsset("XUIBattleMatching.memberItem", Resources.Load<XUIBattleMatchingItem>("XUIBattleMatchingItem").gameObject);

		// The waiting room's preset info panels (its own and the teammates' inline ones) rotate
		// between parents whose tweens restart (job 8).
		XUIMatching_Waiting waiting = Resources.Load<XUIMatching_Waiting>("XUIMatching_Waiting");
		XUIMatching_PresetInfo inlineInfo = Resources.Load<XUIMatching_PresetInfo>("XUIMatching_PresetInfo");
		foreach (XUIMatching_PresetInfo info in new[] { waiting.myPresetInfo, inlineInfo })
		{
			info.OffParentObject.gameObject.AddComponent<XTweenResetEnable>();
			info.TotalParentObject.gameObject.AddComponent<XTweenResetEnable>();
		}
		Resources.AddAsset("data/ui/matching/XUIMatching_Waiting", waiting.gameObject);
		Resources.AddAsset("data/ui/matching/XUIMatching_PresetInfo", inlineInfo.gameObject);

		// The project's prefab that XMain opens as Entity/EntityManager: XEntityManager with the ray
		// fire and the entity controller.
		XEntityManager entities = Resources.Load<XEntityManager>("EntityManager");
		entities.gameObject.AddComponent<XRaycastFire>();
		XEntityController controller = Resources.Load<XEntityController>("EntityController");
		controller.enabled = false;
		controller.transform.SetParent(entities.transform, false);
		Resources.AddAsset("data/entity/EntityManager", entities.gameObject);

		// XMain keeps its object across scene loads, so the managers are its children.
		var main = new GameObject("XMain");
		main.SetActive(false);
		Fill(main.AddComponent<XMain>());
		Fill(main.AddComponent<XUpdateManager>()).eFileAccess = fileAccess;
		Fill(main.AddComponent<XTableManager>());

		var sound = Child(main, "SoundManager");
		foreach (string source in new[] { "BGM", "OtherEffect", "MyEffect" })
			Child(sound, source);
		XSoundManager soundManager = Fill(sound.AddComponent<XSoundManager>());
		soundManager.LayerVolume = new List<XSoundManager.SoundLayerVolumes>();
		foreach (eSoundLayer layer in Enum.GetValues(typeof(eSoundLayer)))
			soundManager.LayerVolume.Add(new XSoundManager.SoundLayerVolumes { layer = layer, volume = 1f, minDistance = 1f, maxDistance = 50f });

		var camera = Child(main, "MainCamera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();

		var network = Child(main, "Network");
		Fill(network.AddComponent<NetModule>());
		BSM_NetClient client = Fill(network.AddComponent<BSM_NetClient>());
		client.m_ServerInfos = new[] { new BSM_NetClient.ServerInfo { ServerName = serverName, Ip = serverIp, Port = serverPort } };

		// The scene's windows are saved hidden but for the start screen (the logo), which starts the
		// update check; the code shows each window when it needs it.
		XUIManager ui = Fill(Child(main, "UIRoot").AddComponent<XUIManager>());
		foreach (XUIBase window in ui.GetComponentsInChildren<XUIBase>(true))
			window.gameObject.SetActive(window == ui.uiLogo || window == ui.uiChat);
		ui.uiChat.maxChatCount = 10;
		ui.uiBlockScreen.SetActive(false);

		// The voice chat manager and its development service settings (job 21); the voice stand-in
		// keeps its channels in memory and does not reach this address.
		XVoiceChatManager voice = Fill(Child(main, "VoiceChatManager").AddComponent<XVoiceChatManager>());
		voice.DevInfo = new XVoiceChatManager.VivoxInfo { TokenIssuer = "game", TokenKey = "dev", Domain = "voice.local", apiUri = "https://voice.local/api2" };

		XSceneManager scenes = Child(main, "XSceneManager").AddComponent<XSceneManager>();
		var entries = new List<XSceneObject>();
		foreach (KeyValuePair<eSceneType, string> scene in Scenes)
			entries.Add(new XSceneObject { sceneType = scene.Key, sceneObject = Resources.Load<GameObject>(scene.Value) });
		scenes.SceneObject = entries.ToArray();

		main.SetActive(true);
		return main;
	}

	static XBoxOpenScene s_BoxOpenStage;

	// The objects of the Unity scenes that the code loads by name.
	static void SceneObjects(Scene scene, LoadSceneMode mode)
	{
		if (scene.name == "BoxOpenScene")
			UnityEngine.Object.Instantiate(s_BoxOpenStage.gameObject);
		// A map's scene (online and training battles): its stage, its group of spawn points and the
		// action manager.
		if (XTableManager.TableMap != null && XTableManager.TableMap.List.Exists(map => string.Equals(map.MAP_FILE_NAME, scene.name, StringComparison.OrdinalIgnoreCase)))
		{
			UnityEngine.Object.Instantiate(Resources.Load<XStage>("XStage").gameObject);
			UnityEngine.Object.Instantiate(Resources.Load<XGroup>("XGroup").gameObject);
			UnityEngine.Object.Instantiate(Resources.Load<XActionManager>("XActionManager").gameObject);
		}
	}

	static GameObject Child(GameObject parent, string name)
	{
		var go = new GameObject(name);
		go.transform.SetParent(parent.transform, false);
		return go;
	}

	static T Fill<T>(T component) where T : Component
	{
		Resources.FillPlaceholders(component);
		return component;
	}
}
