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
		// Reward boxes: the four won-box slots, the medal box's collecting and full art.
		Resources.SetFieldLength("XUILobby.boxSlot", 4);
		Resources.SetFieldLength("XUIBoxVictoryPack.objBoxIng", 2);
		// Cards and presets: five preset buttons, the four preset hangers (character, weapon, two
		// gears) and their equip marks, a tab alarm for each card type, the two equipped marks.
		foreach (string field in new[] { "PresetButtons", "object_Preset_Selected", "object_Preset_Not_Selected", "LockObject" })
			Resources.SetFieldLength("XUIInventory." + field, 5);
		Resources.SetFieldLength("XUIInventory.CardHangers", 4);
		Resources.SetFieldLength("XUIInventory.Effect_Equip_Ready", 4);
		Resources.SetFieldLength("XUIInventory.cardAlarms", 3);
		Resources.SetFieldLength("XUIInventory.object_Equiped", 2);
		// Shop: each section's selected and plain title, its product slots.
		foreach (string section in new[] { "XUICardShop", "XUICardSkin", "XUICardBox", "XUICardGem", "XUICardGold" })
			Resources.SetFieldLength(section + ".objTitle", 2);
		Resources.SetFieldLength("XUICardShop.cardSlot", 6);
		Resources.SetFieldLength("XUICardBox.cardBoxSlot", 3);
		Resources.SetFieldLength("XUICardGem.cardGemSlot", 3);
		Resources.SetFieldLength("XUICardGold.cardGoldSlot", 3);
		Resources.SetFieldLength("XUIShopCard.objPurchased", 2);
		// Clan, friends and search screens (jobs 11-14).
		Resources.SetFieldLength("XUISocialClan.objClanParent", 2);
		Resources.SetFieldLength("XUISocialSearchClan.objCanPossible", 2);
		Resources.SetFieldLength("XUISocialClanFriendItem.objOnOff", 2);
		Resources.SetFieldLength("XUISocialClanInfoLeader.tabButton", 2);
		Resources.SetFieldLength("XUISocialClanInfoLeader.tabLabel", 2);
		Resources.SetFieldLength("XUISocialClanInfo.memberItemList", 3);
		Resources.SetFieldLength("XUISocialClanSetting.objPublic", 2);
		Resources.SetFieldLength("XUISocialClanItem.clanMember", 1);
		Resources.SetFieldLength("XUISocialClanMemberItem.objOnOff", 2);
		foreach (string field in new[] { "objClanInfo", "btnClan", "objFriend", "objSelectTab", "objTabButton" })
			Resources.SetFieldLength("XUIPlayerProfile." + field, 2);
		Resources.SetFieldLength("XUIPlayerProfile.popupRateDesc", 3);
		// The options screen's tabs, one per XUIOption.eOPTION_MODE but MAX (jobs 3 and 18).
		foreach (string tabs in new[] { "object_Selected", "object_Not_Selected", "object_Options" })
			Resources.SetFieldLength("XUIOption." + tabs, 5);
		// The development settings window: move, graphic and device tabs, one quality marker per
		// eDeviceLevel (job 18).
		Resources.SetFieldLength("XUIIngameMoveEdit.objPanel", 3);
		Resources.SetFieldLength("XUIIngameMoveEdit.objSelect", 3);
		Resources.SetFieldLength("XUIIngameGraphic.objQualitySelect", 4);

		// Prefabs that the project's prefabs refer to, by "Class.field".
		XEntity entity = Resources.Load<XEntity>("XEntity");
		entity.dataObject.AddComponent<XEntityProperty>();
		Resources.AddFieldAsset("XEntityManager.entityPrefab", entity.gameObject);
		Resources.AddFieldAsset("XEntityManager.observerPrefab", Resources.Load<XObserver>("XObserver").gameObject);
		Resources.AddFieldAsset("XUIVoiceChat.prefab_chatObject", Resources.Load<XUIChatObject>("XUIChatObject").gameObject);
		Resources.AddFieldAsset("XUIBoxOpen.cardItem", Resources.Load<XUIBoxOpenResultCard>("XUIBoxOpenResultCard").gameObject);
		Resources.AddFieldAsset("XUISelectBadge.item", Resources.Load<XUISelectBadgeItem>("XUISelectBadgeItem").gameObject);

		// The box-open scene's stage (reward boxes): its camera plays the opening animation.
		s_BoxOpenStage = Resources.Load<XBoxOpenScene>("XBoxOpenScene");
		if (s_BoxOpenStage.boxCamera.GetComponent<Animator>() == null)
			s_BoxOpenStage.boxCamera.gameObject.AddComponent<Animator>();
		SceneManager.sceneLoaded -= SceneObjects;
		SceneManager.sceneLoaded += SceneObjects;

		// The project's prefab that XMain opens as Entity/EntityManager: XEntityManager with the ray
		// fire and the entity controller.
		XEntityManager entities = Resources.Load<XEntityManager>("EntityManager");
		entities.gameObject.AddComponent<XRaycastFire>();
		XEntityController controller = Resources.Load<XEntityController>("EntityController");
		controller.enabled = false;
		controller.transform.SetParent(entities.transform, false);
		Resources.AddAsset("data/entity/EntityManager", entities.gameObject);

		// The social screens' list item prefabs (jobs 11-14): clans, friends, players, chat lines and
		// card requests, members (own and others) and applicants.
		GameObject clanItem = Resources.Load<XUISocialClanItem>("XUISocialClanItem").gameObject;
		GameObject friendItem = Resources.Load<XUISocialClanFriendItem>("XUISocialClanFriendItem").gameObject;
		Resources.AddFieldAsset("XUISocialClan.item", clanItem);
		Resources.AddFieldAsset("XUISocialSearchClan.clanItem", clanItem);
		Resources.AddFieldAsset("XUISocialFriend.recvItem", friendItem);
		Resources.AddFieldAsset("XUISocialFriend.friendItem", friendItem);
		Resources.AddFieldAsset("XUISocialSearchPlayer.playerItem", Resources.Load<XUISocialClanPlayerItem>("XUISocialClanPlayerItem").gameObject);
		XUISocial social = Resources.Load<XUISocial>("XUISocial");
		GameObject chatItem = Resources.Load<XUISocialClanChatItem>("XUISocialClanChatItem").gameObject;
		social.socialMyClan.chatItem = new[] { chatItem, chatItem, chatItem };
		Resources.AddAsset("data/ui/social/XUISocial", social.gameObject);
		XUISocialClanInfo clanInfo = Resources.Load<XUISocialClanInfo>("XUISocialClanInfo");
		GameObject memberItem = Resources.Load<XUISocialClanMemberItem>("XUISocialClanMemberItem").gameObject;
		clanInfo.memberItem = new[] { memberItem, memberItem, Resources.Load<XUISocialClanApplicationItem>("XUISocialClanApplicationItem").gameObject };
		Resources.AddAsset("data/ui/social/XUISocialClanInfo", clanInfo.gameObject);

		// The clan settings popup, whose name input has a collider (job 11).
		XUISocialClanSetting clanSetting = Resources.Load<XUISocialClanSetting>("XUISocialClanSetting");
		clanSetting.inputClanName.gameObject.AddComponent<BoxCollider>();
		Resources.AddAsset("data/ui/social/XUISocialClanSetting", clanSetting.gameObject);

		// The inventory's equip tween moves the equipped card to its hanger, played afresh each time
		// it is shown, and when it ends lets the next card be equipped (job 5).
		XUIInventory inventory = Resources.Load<XUIInventory>("XUIInventory");
		inventory.tweenCardChange.AddComponent<TweenPosition>().onFinished.Add(new EventDelegate(inventory, "OnEquipTweenFinish"));
		inventory.tweenCardChange.AddComponent<XTweenResetEnable>();
		Resources.AddAsset("data/ui/lobby/XUIInventory", inventory.gameObject);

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
