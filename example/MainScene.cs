// The main scene of the game as Unity would load it: XMain and the managers that the code reaches
// through Instance or FindObjectOfType, XSceneManager with one scene entry per eSceneType holding
// that scene's X*Scene component, and blank placeholders in the serialized reference fields.
using System;
using System.Collections.Generic;
using System.Linq;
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
		// The ranking screen's tab art, on and off (job 16).
		foreach (string tab in new[] { "objTabMainPlayer", "objTabMainClan", "objTabBlobal", "objTabLocal" })
			Resources.SetFieldLength("XUIRank." + tab, 2);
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
		// Matching (job 8): three group members, the wait time's minutes, seconds and hundredths.
		Resources.SetFieldLength("XUIMatching_Group.userList", 3);
		Resources.SetFieldLength("XUIMatching_Group.labelMatchWaitTime", 3);
		// The waiting room's preset info shows the two presets taken into the battle.
		Resources.SetFieldLength("XUIMatching_PresetInfo.Presets", 2);

		// Prefabs that the project's prefabs refer to, by "Class.field".
		XEntity entity = Resources.Load<XEntity>("XEntity");
		XEntityProperty property = Fill(entity.dataObject.AddComponent<XEntityProperty>());
		// The entity's cameras (battles).
		foreach (GameObject cam in new[] { property.cam_1st, property.cam_3rd, property.cam_Death, property.cam_Hand })
			cam.AddComponent<Camera>();
		// The action data's outline material (battles).
		Resources.AddFieldAsset("XActionData.outlineMaterial", new Material((Shader)null) { name = "outline" });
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

		// The battle's loading screen lists both teams (job 9).
		Resources.SetFieldLength("XUIBattleMatching.memberGrid", 2);
		Resources.SetFieldLength("XUIBattleMatching.teamScore", 2);
		Resources.SetFieldLength("XUIBattleMatching.memberItem", 2);
		Resources.AddFieldAsset("XUIBattleMatching.memberItem", Resources.Load<XUIBattleMatchingItem>("XUIBattleMatchingItem").gameObject);
		// The battle's controls (job 9): a button per eIngameButton, three gear slots, three cross
		// hairs, two ultimate gear effects; the weapons' tracer and (falling) shell prefabs.
		Resources.SetFieldLength("XUIIngameController.objButtons", (int)eIngameButton.Max);
		foreach (string gear in new[] { "label_GearLevel", "label_GearStack", "iconGear", "imgCooldown", "objDisableGear", "objNoneGear", "crossHairs" })
			Resources.SetFieldLength("XUIIngameController." + gear, 3);
		Resources.SetFieldLength("XUIIngameController.objUltimateGearEffect", 2);
		Resources.AddFieldAsset("XWeapon.built", Resources.Load<XBuilt>("XBuilt").gameObject);
		GameObject shell = Resources.Load<GameObject>("EjectShell");
		shell.AddComponent<Rigidbody>();
		Resources.AddFieldAsset("XWeapon.ejectShell", shell);
		// The battle's end: win and lose art, both teams' scores (job 9).
		Resources.SetFieldLength("XUIResultRedBlue.objResult", 2);
		Resources.SetFieldLength("XUIResultRedBlue.txtScore", 2);
		Resources.SetFieldLength("XUIResultInfo.objMvp", 2);
		Resources.SetFieldLength("XUIResult.iconTier", 2);
		Resources.SetFieldLength("XUIResult.label_tier", 2);
		// The team deathmatch and control score bars fill their foreground sprite, the scores pulse
		// (job 9).
		XUIIngameController_Mode_TDM tdm = Resources.Load<XUIIngameController_Mode_TDM>("XUIIngameController_Mode_TDM");
		XUIIngameController_Mode_Control control = Resources.Load<XUIIngameController_Mode_Control>("XUIIngameController_Mode_Control");
		foreach (UISlider bar in new[] { tdm.slider_ScoreBlue, tdm.slider_ScoreRed, control.slider_ScoreBlue, control.slider_ScoreRed })
			bar.foregroundWidget = Child(bar.gameObject, "Foreground").AddComponent<UISprite>();
		foreach (UILabel score in new[] { tdm.label_ScoreBlue, tdm.label_ScoreRed, control.label_ScoreBlue, control.label_ScoreRed })
			score.gameObject.AddComponent<TweenScale>();
		Resources.AddAsset("data/ui/ingame/XUIIngameController_Mode_TDM", tdm.gameObject);
		Resources.AddAsset("data/ui/ingame/XUIIngameController_Mode_Control", control.gameObject);

		// The preset info panels of the waiting room (its own and the teammates' inline ones, job 8)
		// and of the battle info and result (three players a team, job 9) rotate between parents
		// whose tweens restart.
		foreach (string team in new[] { "XUIIngameBattleInfo.BlueTeamInfo", "XUIIngameBattleInfo.RedTeamInfo", "XUIResultInfo.BlueTeamInfo", "XUIResultInfo.RedTeamInfo" })
			Resources.SetFieldLength(team, 3);
		XUIMatching_Waiting waiting = Resources.Load<XUIMatching_Waiting>("XUIMatching_Waiting");
		XUIMatching_PresetInfo inlineInfo = Resources.Load<XUIMatching_PresetInfo>("XUIMatching_PresetInfo");
		XUIIngameBattleInfo battleInfo = Resources.Load<XUIIngameBattleInfo>("XUIIngameBattleInfo");
		XUIResultInfo resultInfo = Resources.Load<XUIResultInfo>("XUIResultInfo");
		var presetInfos = new List<XUIMatching_PresetInfo> { waiting.myPresetInfo, inlineInfo };
		presetInfos.AddRange(battleInfo.BlueTeamInfo);
		presetInfos.AddRange(battleInfo.RedTeamInfo);
		presetInfos.AddRange(resultInfo.BlueTeamInfo);
		presetInfos.AddRange(resultInfo.RedTeamInfo);
		foreach (XUIMatching_PresetInfo info in presetInfos)
		{
			info.OffParentObject.gameObject.AddComponent<XTweenResetEnable>();
			info.TotalParentObject.gameObject.AddComponent<XTweenResetEnable>();
		}
		Resources.AddAsset("data/ui/matching/XUIMatching_Waiting", waiting.gameObject);
		Resources.AddAsset("data/ui/matching/XUIMatching_PresetInfo", inlineInfo.gameObject);
		Resources.AddAsset("data/ui/ingame/XUIIngameBattleInfo", battleInfo.gameObject);
		Resources.AddAsset("data/ui/result/XUIResultInfo", resultInfo.gameObject);

		// The project's prefab that XMain opens as Entity/EntityManager: XEntityManager with the ray
		// fire and the entity controller.
		XEntityManager entities = Resources.Load<XEntityManager>("EntityManager");
		entities.gameObject.AddComponent<XRaycastFire>();
		XEntityController controller = Resources.Load<XEntityController>("EntityController");
		controller.enabled = false;
		controller.transform.SetParent(entities.transform, false);
		Resources.AddAsset("data/entity/EntityManager", entities.gameObject);

		// The ranking screen's list rows: rank-item prefabs for ranks 1, 2, 3 and the rest (job 16).
		XUIRank rank = Resources.Load<XUIRank>("XUIRank");
		rank.playerInfo.item = new GameObject[4];
		for (int i = 0; i < rank.playerInfo.item.Length; i++)
			rank.playerInfo.item[i] = Resources.Load<XUIRankItem>("XUIRankItem").gameObject;
		Resources.AddAsset("data/ui/rank/XUIRank", rank.gameObject);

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

		// The battle's input schemes (job 9).
		var input = Child(main, "InputManager");
		Fill(input.AddComponent<XInputManager>());
		// The scheme waits disabled until the battle's controller turns it on.
		Fill(input.AddComponent<XInputNormal>()).enabled = false;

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
			// The pictures (cards, icons) that the battle's screens take from the action data's pool.
			foreach (GameDesignData.RESOURCE_Table.Row picture in XTableManager.TableResource.List)
			{
				if (new[] { ".png", ".jpg", ".psd" }.Any(picture.RESOURCE.Contains))
					Resources.AddAsset(PathOf(picture.CODE), new Texture2D { name = picture.CODE.ToString() });
			}
			foreach (GameDesignData.ITEM_Table.Row item in XTableManager.TableItemList)
			{
				// The characters' first-person hands and the weapons' first- and third-person models.
				if (item.TYPE == TypeDefine.ITEM_TYPE.CHARACTER || item.TYPE == TypeDefine.ITEM_TYPE.SKIN)
					Model<XHand>(item.RESOURCE_1);
				if (item.TYPE == TypeDefine.ITEM_TYPE.WEAPON)
				{
					Model<XWeapon>(item.RESOURCE_1).camView = eCamera_View.eCAMERA_1st;
					Model<XWeapon>(item.RESOURCE_2).camView = eCamera_View.eCAMERA_3rd;
					Model<XShooter>(item.RESOURCE_1);
					Model<XShooter>(item.RESOURCE_2);
				}
			}
		}
	}

	// The model prefab of a RESOURCE row with the component its loader looks for.
	static T Model<T>(TypeDefine.RESOURCE_CODE code) where T : Component
	{
		var model = (GameObject)Resources.Load(PathOf(code));
		return model.GetComponent<T>() ?? Fill(model.AddComponent<T>());
	}

	// Where the game's loader (XUpdateManager, local pack files) finds a RESOURCE row's asset.
	static string PathOf(TypeDefine.RESOURCE_CODE code)
	{
		GameDesignData.RESOURCE_Table.Row row = XTableManager.TableResource.Get(code);
		return "data/" + row.FOLDER + "/" + (string.IsNullOrEmpty(row.FOLDER_SUB) ? "" : row.FOLDER_SUB + "/") + row.RESOURCE.Split('.')[0];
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
