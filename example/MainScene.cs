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
		Resources.SetFieldLength("XUIFanpage.screenPos", 2);
		Resources.SetFieldLength("XUILobby.objNew", 9);
		Resources.SetFieldLength("XUILobby.objAlarmParent", 9);
		// The battle loading screen, one grid per team.
		foreach (string team in new[] { "memberGrid", "memberItem", "teamScore" })
			Resources.SetFieldLength("XUIBattleMatching." + team, 2);
		// The battle controls: one button per eIngameButton but Max, three gear slots, the ultimate
		// gear's two effects.
		Resources.SetFieldLength("XUIIngameController.objButtons", (int)eIngameButton.Max);
		foreach (string gear in new[] { "label_GearLevel", "label_GearStack", "iconGear", "imgCooldown", "objDisableGear", "objNoneGear" })
			Resources.SetFieldLength("XUIIngameController." + gear, 3);
		Resources.SetFieldLength("XUIIngameController.objUltimateGearEffect", 2);
		// Its crosshairs: the rifle's (and the sniper's), the SMG's, the shotgun's.
		Resources.SetFieldLength("XUIIngameController.crossHairs", 3);
		// A weapon's common sound events, one list per gender (male, female).
		Resources.SetFieldLength("XSoundEventContainer.animationEvents", 2);
		// The hit HUD's three stages, one more lit at each hit that the viewed player takes (AI players).
		Resources.SetFieldLength("XUIEffectResources.hitHUD", 3);
		// The ranking screen's tab art, on and off.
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
		// Clan, friends and search screens.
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
		// The options screen's tabs, one per XUIOption.eOPTION_MODE but MAX.
		foreach (string tabs in new[] { "object_Selected", "object_Not_Selected", "object_Options" })
			Resources.SetFieldLength("XUIOption." + tabs, 5);
		// The development settings window: move, graphic and device tabs, one quality marker per
		// eDeviceLevel.
		Resources.SetFieldLength("XUIIngameMoveEdit.objPanel", 3);
		Resources.SetFieldLength("XUIIngameMoveEdit.objSelect", 3);
		Resources.SetFieldLength("XUIIngameGraphic.objQualitySelect", 4);
		// Matching: three group members, the wait time's minutes, seconds and hundredths.
		Resources.SetFieldLength("XUIMatching_Group.userList", 3);
		Resources.SetFieldLength("XUIMatching_Group.labelMatchWaitTime", 3);
		// The waiting room's preset info shows the two presets taken into the battle.
		Resources.SetFieldLength("XUIMatching_PresetInfo.Presets", 2);
		// The battle's end: win and lose art, both teams' scores, tier icons.
		Resources.SetFieldLength("XUIResultRedBlue.objResult", 2);
		Resources.SetFieldLength("XUIResultRedBlue.txtScore", 2);
		Resources.SetFieldLength("XUIResultInfo.objMvp", 2);
		Resources.SetFieldLength("XUIResult.iconTier", 2);
		Resources.SetFieldLength("XUIResult.label_tier", 2);

		// Prefabs that the project's prefabs refer to, by "Class.field".
		XEntity entity = Resources.Load<XEntity>("XEntity");
		XEntityProperty parts = Fill(entity.dataObject.AddComponent<XEntityProperty>());
		parts.cam_1st.AddComponent<Camera>();
		// The screen capture effect that a death turns off, and the death camera that looks at the
		// killer (AI players).
		parts.cam_1st.AddComponent<UnityStandardAssets.ImageEffects.ScreenShot>().enabled = false;
		parts.cam_Death.AddComponent<Camera>();
		// The first-person view (its camera, hands and weapon) stands at eye height; the entity's
		// kinematic body holds its model's hit boxes, so a cast that hits one names the entity, as the
		// shooter's target search reads it.
		parts.cam_1st.transform.SetParent(parts._1stRoot.transform, false);
		parts._1stRoot.transform.localPosition = new Vector3(0f, 1.5f, 0f);
		entity.gameObject.AddComponent<Rigidbody>();
		Resources.AddFieldAsset("XEntityManager.entityPrefab", entity.gameObject);
		Resources.AddFieldAsset("XEntityManager.observerPrefab", Resources.Load<XObserver>("XObserver").gameObject);
		Resources.AddFieldAsset("XUIBattleMatching.memberItem", Resources.Load<XUIBattleMatchingItem>("XUIBattleMatchingItem").gameObject);
		Resources.AddFieldAsset("XWeapon.built", Resources.Load<XBuilt>("XBuilt").gameObject);
		// The weapons' shells fall.
		GameObject shell = Resources.Load<GameObject>("EjectShell");
		shell.AddComponent<Rigidbody>();
		Resources.AddFieldAsset("XWeapon.ejectShell", shell);
		Resources.AddFieldAsset("XUIVoiceChat.prefab_chatObject", Resources.Load<XUIChatObject>("XUIChatObject").gameObject);
		Resources.AddFieldAsset("XUIBoxOpen.cardItem", Resources.Load<XUIBoxOpenResultCard>("XUIBoxOpenResultCard").gameObject);
		Resources.AddFieldAsset("XUISelectBadge.item", Resources.Load<XUISelectBadgeItem>("XUISelectBadgeItem").gameObject);
		Resources.AddFieldAsset("XUIUnlockCards.item", Resources.Load<XUIUnlockTierItem>("XUIUnlockTierItem").gameObject);
		// The board over the control zone: a sprite for each OCCUPYING_STATE.
		Resources.SetFieldLength("XBattleBoard.imgBoard", 4);
		Resources.AddFieldAsset("XUIManager.uiBattleBoard", Resources.Load<XBattleBoard>("XBattleBoard").gameObject);

		// The box-open scene's stage (reward boxes): its camera plays the opening animation.
		s_BoxOpenStage = Resources.Load<XBoxOpenScene>("XBoxOpenScene");
		if (s_BoxOpenStage.boxCamera.GetComponent<Animator>() == null)
			s_BoxOpenStage.boxCamera.gameObject.AddComponent<Animator>();
		SceneManager.sceneLoaded -= SceneObjects;
		SceneManager.sceneLoaded += SceneObjects;

		// The login screen's map list picks the map of the single modes.
		XUILogin login = Resources.Load<XUILogin>("XUILogin");
		login.mapSelectPopupList.onChange.Add(new EventDelegate(login, "OnChangeValueSingleMap"));
		Resources.AddAsset("data/ui/login/XUILogin", login.gameObject);

		// The battle's prefabs: the action list with its outline material, each
		// weapon model with its XWeapon of its weapon type (the third-person one seen in that view),
		// the first-person one animated, with the shooter of that type: the automatic rifle and SMG
		// fire with XGenericShooter, the sniper rifle zooms with XSniperShooter (its sight shows the
		// scope and the lock marker, each animated), the shotgun loads shell by shell with
		// XPumpActionShooter; each first-person body with its hand sockets; each third-person model
		// animated, with its hit boxes where its head, upper body and hips are.
		XActionData actionData = Resources.Load<XActionData>("XActionData");
		actionData.outlineMaterial = new Material(Shader.Find("Outline"));
		Resources.AddAsset("data/action/XActionData", actionData.gameObject);
		var weapons = new[] { ("m4a1/M4A1", TypeDefine.ITEM_SUB_TYPE.RIFLE, typeof(XGenericShooter)), ("kriss_vector/KRISS_VECTOR", TypeDefine.ITEM_SUB_TYPE.SMG, typeof(XGenericShooter)),
			("awp/AWP", TypeDefine.ITEM_SUB_TYPE.SNIPER, typeof(XSniperShooter)), ("double_barrel/DOUBLE_BARREL", TypeDefine.ITEM_SUB_TYPE.SHOTGUN, typeof(XPumpActionShooter)) };
		foreach ((string path, int type, Type shooter) in weapons)
		{
			XWeaponValue value = null;
			foreach (string view in new[] { "_1ST", "_3RD" })
			{
				XWeapon weapon = Resources.Load<XWeapon>(path.Substring(path.IndexOf('/') + 1) + view);
				weapon.m_weaponType = type;
				if (view == "_3RD")
					weapon.camView = eCamera_View.eCAMERA_3rd;
				else
				{
					XShooter shot = Fill((XShooter)weapon.gameObject.AddComponent(shooter));
					value = shot.m_value;
					weapon.gameObject.AddComponent<Animator>().runtimeAnimatorController = WeaponController(value, type);
					if (shot is XSniperShooter sniper)
					{
						Child(sniper.zoomHudPrefab, "Scope").AddComponent<Animator>();
						Child(Child(sniper.zoomHudPrefab, "Lock"), "Marker").AddComponent<Animator>();
					}
				}
				// The hand's or the body's controller for each gender (male, female).
				weapon.controller = new[] { WeaponController(value, type), WeaponController(value, type) };
				Resources.AddAsset("data/weapon/" + path + view, weapon.gameObject);
			}
		}
		foreach (string character in new[] { "adam/ADAM", "irene/IRENE", "travis/TRAVIS" })
		{
			string name = character.Substring(character.IndexOf('/') + 1);
			Resources.AddAsset("data/character/" + character + "_1ST", Resources.Load<XHand>(name + "_1ST").gameObject);
			GameObject model = Resources.Load<GameObject>(name + "_3RD");
			model.AddComponent<Animator>();
			HitBox<SphereCollider>(model, "HEAD", 1.7f).radius = 0.15f;
			HitBox<BoxCollider>(model, "UPPER1", 1.2f).size = new Vector3(0.5f, 0.7f, 0.3f);
			CapsuleCollider hips = HitBox<CapsuleCollider>(model, "HIP", 0.45f);
			hips.radius = 0.2f;
			hips.height = 0.9f;
			Resources.AddAsset("data/character/" + character + "_3RD", model);
		}

		// The team deathmatch and control score bars fill their foreground sprite, the scores pulse.
		XUIIngameController_Mode_TDM tdm = Resources.Load<XUIIngameController_Mode_TDM>("XUIIngameController_Mode_TDM");
		XUIIngameController_Mode_Control control = Resources.Load<XUIIngameController_Mode_Control>("XUIIngameController_Mode_Control");
		foreach (UISlider bar in new[] { tdm.slider_ScoreBlue, tdm.slider_ScoreRed, control.slider_ScoreBlue, control.slider_ScoreRed })
			bar.foregroundWidget = Child(bar.gameObject, "Foreground").AddComponent<UISprite>();
		foreach (UILabel score in new[] { tdm.label_ScoreBlue, tdm.label_ScoreRed, control.label_ScoreBlue, control.label_ScoreRed })
			score.gameObject.AddComponent<TweenScale>();
		Resources.AddAsset("data/ui/ingame/XUIIngameController_Mode_TDM", tdm.gameObject);
		Resources.AddAsset("data/ui/ingame/XUIIngameController_Mode_Control", control.gameObject);
		// The crosshair's hit marker plays its animation at each hit.
		XUIIngameController controls = Resources.Load<XUIIngameController>("XUIIngameController");
		controls.crossHairHit.AddComponent<Animator>();
		// Its development weapon, character and gear lists name the pick in their labels.
		controls.debugPopupList.onChange.Add(new EventDelegate(controls, "OnChangePopupList"));
		controls.debugCharaPopupList.onChange.Add(new EventDelegate(controls, "OnChangeCharaPopupList"));
		controls.debugGearPopupList01.onChange.Add(new EventDelegate(controls, "OnChangeGearPopupList01"));
		controls.debugGearPopupList02.onChange.Add(new EventDelegate(controls, "OnChangeGearPopupList02"));
		Resources.AddAsset("data/ui/ingame/XUIIngameController", controls.gameObject);

		// The preset info panels of the waiting room (its own and the teammates' inline ones)
		// and of the battle info and result (three players a team), and the killer's on the
		// death screen (AI players) rotate between parents whose tweens restart.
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
		presetInfos.Add(controls.killInfo);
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
		// fire, the action manager and the entity controller.
		XEntityManager entities = Resources.Load<XEntityManager>("EntityManager");
		entities.gameObject.AddComponent<XRaycastFire>();
		entities.gameObject.AddComponent<XActionManager>();
		XEntityController controller = Resources.Load<XEntityController>("EntityController");
		controller.enabled = false;
		// Its death camera narrows its view as it turns to the killer (AI players).
		controller.deathCamFovCurve = new AnimationCurve(new Keyframe(0f, 60f, 0f, 0f), new Keyframe(1f, 30f, 0f, 0f));
		controller.transform.SetParent(entities.transform, false);
		Resources.AddAsset("data/entity/EntityManager", entities.gameObject);

		// The ranking screen's list rows: rank-item prefabs for ranks 1, 2, 3 and the rest.
		XUIRank rank = Resources.Load<XUIRank>("XUIRank");
		rank.playerInfo.item = new GameObject[4];
		for (int i = 0; i < rank.playerInfo.item.Length; i++)
			rank.playerInfo.item[i] = Resources.Load<XUIRankItem>("XUIRankItem").gameObject;
		Resources.AddAsset("data/ui/rank/XUIRank", rank.gameObject);

		// The social screens' list item prefabs: clans, friends, players, chat lines and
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
		// The group screen's clan and friend tabs: a row with its invite button per online member
		// or friend; the card-request picker's character, gear and weapon tabs.
		GameObject groupItem = Resources.Load<XUIMatching_Group_Item>("XUIMatching_Group_Item").gameObject;
		Resources.AddFieldAsset("XUIMatching_Group_Clan.item", groupItem);
		Resources.AddFieldAsset("XUIMatching_Group_Friend.item", groupItem);
		Resources.SetFieldLength("XUISocialClanSelectCard.selectTab", 3);

		// The clan settings popup, whose name input has a collider.
		XUISocialClanSetting clanSetting = Resources.Load<XUISocialClanSetting>("XUISocialClanSetting");
		clanSetting.inputClanName.gameObject.AddComponent<BoxCollider>();
		Resources.AddAsset("data/ui/social/XUISocialClanSetting", clanSetting.gameObject);

		// The inventory's equip tween moves the equipped card to its hanger, played afresh each time
		// it is shown, and when it ends lets the next card be equipped.
		XUIInventory inventory = Resources.Load<XUIInventory>("XUIInventory");
		inventory.tweenCardChange.AddComponent<TweenPosition>().onFinished.Add(new EventDelegate(inventory, "OnEquipTweenFinish"));
		inventory.tweenCardChange.AddComponent<XTweenResetEnable>();
		// Its development item list names the item that the create button asks for.
		inventory.debugPopupList.onChange.Add(new EventDelegate(inventory, "OnChangePopupList"));
		Resources.AddAsset("data/ui/lobby/XUIInventory", inventory.gameObject);

		// The clan search's region and member-count lists hold what the search parses, eClanLocation
		// names and member counts, the first picked; a pick shows in its label.
		XUISocialSearchClan searchClan = social.socialSearch.searchClan;
		searchClan.popupLocation.items.AddRange(Enum.GetNames(typeof(eClanLocation)));
		searchClan.popupMember.items.AddRange(new[] { "1", "10", "20", "30", "40", "50" });
		searchClan.popupLocation.onChange.Add(new EventDelegate(social, "OnChangeLocation"));
		searchClan.popupMember.onChange.Add(new EventDelegate(social, "OnChangeMember"));
		searchClan.popupLocation.value = searchClan.popupLocation.items[0];
		searchClan.popupMember.value = searchClan.popupMember.items[0];

		// The options screen's volume sliders call their handlers when moved; its control tab holds a
		// slider and value box for each sensitivity the aim reads, 0 to twice its default.
		var sensitivities = new[] { Move_Value.MoveValueType.sensitiveTotalPow, Move_Value.MoveValueType.sensitivePowX,
			Move_Value.MoveValueType.sensitivePowY, Move_Value.MoveValueType.sensitivePowZoomX, Move_Value.MoveValueType.sensitivePowZoomY };
		Resources.SetFieldLength("XUIOption.sliderSet", sensitivities.Length);
		XUIOption option = Resources.Load<XUIOption>("XUIOption");
		option.slider_Master.onChange.Add(new EventDelegate(option, "OnChangeAudioMaster"));
		option.slider_BGM.onChange.Add(new EventDelegate(option, "OnChangeAudioBGM"));
		option.slider_FX.onChange.Add(new EventDelegate(option, "OnChangeAudioFx"));
		for (int i = 0; i < sensitivities.Length; i++)
		{
			option.sliderSet[i].m_Type = sensitivities[i];
			option.sliderSet[i].MaxValue = 2f * new Move_Value().GetValue(sensitivities[i]);
		}
		Resources.AddAsset("data/ui/option/XUIOption", option.gameObject);

		// The group screen's wait time labels are under the object that it hides when matching
		// stops.
		XUIMatching_Group group = Resources.Load<GameObject>("data/ui/lobby/XUIMatching_Group").GetComponent<XUIMatching_Group>();
		foreach (UILabel label in group.labelMatchWaitTime)
			label.transform.SetParent(group.matchWaitTimeObj.transform, false);

		// The windows with a back button show their title on the home title.
		foreach (string window in new[] { "lobby/XUIInventory:Inventory", "lobby/XUIMatching_Group:Group", "lobby/XUIPopupGamemode:Game Mode",
			"shop/XUIShop:Shop", "rank/XUIRank:Ranking", "option/XUIOption:Options", "card/XUICardDetail:Card", "social/XUISocial:Social",
			"social/XUIPlayerProfile:Profile", "social/XUISocialClanInfo:Clan", "social/XUISocialClanSetting:Clan Settings" })
		{
			string path = "data/ui/" + window.Split(':')[0];
			GameObject prefab = Resources.Load<GameObject>(path);
			prefab.GetComponent<XUIBase>().titleName = window.Split(':')[1];
			Resources.AddAsset(path, prefab);
		}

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

		// The touch input with its scheme for normal play.
		var input = Child(main, "InputManager");
		input.AddComponent<XInputManager>();
		input.AddComponent<XInputNormal>();
		// The voice chat manager and its development service settings; the voice stand-in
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

	// The objects of the Unity scenes that the code loads by name: the box-open stage; a map's
	// stage and its group with three spawn points a team, the blue ones at one end and the red
	// ones at the other, and the control zone.
	static void SceneObjects(Scene scene, LoadSceneMode mode)
	{
		if (scene.name == "BoxOpenScene")
			UnityEngine.Object.Instantiate(s_BoxOpenStage.gameObject);
		if (!XTableManager.TableMap.List.Exists(map => string.Equals(map.MAP_FILE_NAME, scene.name, StringComparison.OrdinalIgnoreCase)))
			return;
		var stage = new GameObject(scene.name);
		stage.SetActive(false);
		stage.AddComponent<XStage>();
		Resources.SetFieldLength("XGroup.blue", 3);
		Resources.SetFieldLength("XGroup.red", 3);
		XGroup group = Fill(stage.AddComponent<XGroup>());
		for (int i = 0; i < 3; i++)
		{
			group.blue[i].transform.position = new Vector3(i * 2f, 0f, -10f);
			group.red[i].transform.position = new Vector3(i * 2f, 0f, 10f);
			group.red[i].transform.rotation = Quaternion.Euler(0f, 180f, 0f);
		}
		// The control zone: a trigger box over the map's control area (MAP_OBJECT), 3 m high from
		// the ground, whose range shows the zone's state by its animator.
		GameDesignData.MAP_OBJECT_Table.ControlAreaInfo area = XTableManager.TableMapObject.Get(XMain.Instance.mapKey).CONTROLAREAINFO;
		group.occupation.transform.position = area.CENTER.ToVector3();
		BoxCollider zone = group.occupation.gameObject.AddComponent<BoxCollider>();
		zone.isTrigger = true;
		Vector3 corners = area.TOPRIGHT.ToVector3() - area.BOTTOMLEFT.ToVector3();
		zone.size = new Vector3(corners.x, 3f, corners.z);
		zone.center = new Vector3(0f, 1.5f, 0f);
		group.occupation.rangeObject.AddComponent<Animator>();
		stage.SetActive(true);
		// The stage's floor, on the wall layer, where a thrown gear's arc lands.
		GameObject floor = Child(stage, "Floor");
		floor.layer = GameDesignDataExtend.GetLayer(eLayer.wall);
		BoxCollider ground = floor.AddComponent<BoxCollider>();
		ground.size = new Vector3(200f, 1f, 200f);
		ground.center = new Vector3(0f, -0.5f, 0f);
		// The action list, made once the tables are loaded: an action property for each active
		// action of the ACTION table, by its code. An instant gear's event runs its
		// commands where the caster stands. A thrown gear is held until let go (its cast waits for
		// the host's answer), a grenade in the third-person view, thrown from hand height, whose
		// arc the throw sends; the thrown object flies it and, its time after landing, runs the
		// commands there.
		GameObject actions = Resources.Load<GameObject>("data/action/XActionData");
		if (actions.GetComponentInChildren<XActionProperty>(true) == null)
		{
			foreach (GameDesignData.ACTION_Table.Row action in XTableManager.TableAction.List.Where(a => a.TYPE == TypeDefine.ACTION_TYPE.ACTIVE).GroupBy(a => a.CODE).Select(g => g.First()))
			{
				XActionProperty property = Child(actions, action.CODE.ToString()).AddComponent<XActionProperty>();
				property.m_actionCode = action.CODE;
				if (action.GEAR_USE_TYPE == TypeDefine.DEFINE_GEAR_USE_TYPE.INSTANCE)
					property.m_vEvent.Add(new EventKey { prefab = Interaction(action.CODE) });
				if (action.GEAR_USE_TYPE != TypeDefine.DEFINE_GEAR_USE_TYPE.THROW)
					continue;
				property.m_useHoldAnimation = true;
				property.m_weapon3RD = Resources.Load<GameObject>(action.CODE + "_3RD");
				property.m_weapon3RD.AddComponent<XWeapon>().camView = eCamera_View.eCAMERA_3rd;
				XGrenade grenade = property.m_weapon3RD.AddComponent<XGrenade>();
				grenade.throwPosition = new Vector3(0.2f, 1.5f, 0.3f);
				grenade.throwForce = 8f;
				NcTrackingPath thrown = Resources.Load<GameObject>(action.CODE + "_THROWN").AddComponent<NcTrackingPath>();
				thrown.throwCurve = AnimationCurve.Linear(0f, 1f, 1f, 1f);
				thrown.hitWallSound = new AudioClip[0];
				thrown.bounceFlash = new GameObject[0];
				thrown.destroyObject = Interaction(action.CODE);
				grenade.throwObject = thrown.gameObject;
			}
		}
		// The pictures (cards, icons) that the battle's screens take from the action data's pool.
		foreach (GameDesignData.RESOURCE_Table.Row picture in XTableManager.TableResource.List)
		{
			if (new[] { ".png", ".jpg", ".psd" }.Any(picture.RESOURCE.Contains))
				Resources.AddAsset(PathOf(picture.CODE), new Texture2D { name = picture.CODE.ToString() });
		}
		// The AI profiles that the map's AI rows name, the sniper's for a sniper rifle (AI players).
		foreach (GameDesignData.MAPAIRESOURCE_Table.Row ai in XTableManager.TableMapAi.List)
		{
			Resources.AddAsset(PathOf(ai.AI_RESOURCE), AiProfile(0f));
			Resources.AddAsset(PathOf(ai.AI_RESOURCE_SNIPER), AiProfile(0.3f));
		}
	}

	// An AI profile in its plainest form: the entry state turns to the nearest enemy in sight, fires
	// (a sniper zooms first, for the zoom delay given) and walks up to a few metres of the nearest
	// enemy; the any-time state has no transitions.
	static XEntityAiValues AiProfile(float zoomDelay)
	{
		XEntityAiValues ai = ScriptableObject.CreateInstance<XEntityAiValues>();
		ai.EntryState = new XEntityAiValues.AI_STATE { Index = XEntityAiValues.ENTRY_INDEX, Name = "Entry" };
		ai.EntryState.ActionList.Add(new XEntityAiValues.AI_ACTION { Action = XEntityAiValues.AI_ENTITY_ACTION.LOOK, Target = XEntityAiValues.AI_ACT_TARGET.NEAR_ATTACKABLE_ENEMY, Interval = 0.5f, floatValue = 0.3f });
		ai.EntryState.ActionList.Add(new XEntityAiValues.AI_ACTION { Action = XEntityAiValues.AI_ENTITY_ACTION.SHOT, Target = XEntityAiValues.AI_ACT_TARGET.NEAR_ATTACKABLE_ENEMY, Interval = 0.3f });
		ai.EntryState.ActionList.Add(new XEntityAiValues.AI_ACTION { Action = XEntityAiValues.AI_ENTITY_ACTION.MOVE, Target = XEntityAiValues.AI_ACT_TARGET.NEAR_ENEMY, vectorValue = new Vector3(3f, 0f, 3f) });
		ai.AnyTimeState = new XEntityAiValues.AI_STATE { Index = XEntityAiValues.ANY_TIME_INDEX, Name = "Any time" };
		ai.AI_ZOOM_DELAY = zoomDelay;
		return ai;
	}

	// An action's commands (COMMAND table) run where the effect stands: one for each of the
	// action's command ids, the effect back to the pool once they have run.
	static GameObject Interaction(TypeDefine.ACTION_CODE action)
	{
		NcInteraction interaction = Resources.Load<GameObject>(action + "_INTERACTION").AddComponent<NcInteraction>();
		interaction.commandList = XTableManager.TableCommand.List.Where(c => c.ACTION == action).Select(c => c.ID).Distinct()
			.Select(id => new XCMDValue { commandID = id }).ToArray();
		interaction.destroyObjectAtEnd = true;
		return interaction.gameObject;
	}

	// Where the game's loader (XUpdateManager, local pack files) finds a RESOURCE row's asset.
	static string PathOf(TypeDefine.RESOURCE_CODE code)
	{
		GameDesignData.RESOURCE_Table.Row row = XTableManager.TableResource.Get(code);
		return "data/" + row.FOLDER + "/" + (string.IsNullOrEmpty(row.FOLDER_SUB) ? "" : row.FOLDER_SUB + "/") + row.RESOURCE.Split('.')[0];
	}

	// A weapon's animator controller: its clips as blank placeholders with the lengths the weapon's
	// values give, each state entered by the parameter value the code sets for it ("Upper State" on
	// layer 0, "First Start" on layer 1); the shotgun loads shell by shell in a looping "reload_loop"
	// (XPumpActionReceiver gives it and "reload_out" their end events).
	static RuntimeAnimatorController WeaponController(XWeaponValue value, int type)
	{
		AnimatorState State(string name, int layer, float length, string parameter, float when) =>
			new AnimatorState { name = name, layer = layer, parameter = parameter, value = when,
				motion = new AnimationClip { name = name, length = length, isLooping = name == "reload_loop" } };
		AnimatorState shot = State("shot", 0, value.shotAnimLength, "Upper State", (int)eANIMATION_UPPER.UPPER_SHOT);
		AnimatorState start = State("switch", 1, 1f, "First Start", 1f);
		if (type != TypeDefine.ITEM_SUB_TYPE.SHOTGUN)
		{
			// The reload clip fills the magazine (the shooter's bullet_fill) just before it ends.
			AnimatorState reload = State("reload", 0, value.reloadAnimLength, "Upper State", (int)eANIMATION_UPPER.UPPER_RELOAD);
			reload.motion.AddEvent(new AnimationEvent { functionName = "bullet_fill", time = value.reloadAnimLength * 0.9f, messageOptions = SendMessageOptions.DontRequireReceiver });
			return new RuntimeAnimatorController { states = new[] { shot, reload, start } };
		}
		return new RuntimeAnimatorController { states = new[] { shot, start,
			State("reload_loop", 0, value.reloadAnimLength / 4f, "Upper State", (int)eANIMATION_UPPER.UPPER_RELOAD),
			State("reload_out", 0, value.reloadAnimLength / 4f, "Upper State", (int)eANIMATION_UPPER.UPPER_RELOAD_PUMP_ACTION_OUT) } };
	}

	static GameObject Child(GameObject parent, string name)
	{
		var go = new GameObject(name);
		go.transform.SetParent(parent.transform, false);
		return go;
	}

	// A hit box of a model: its collider on a child named after the HIT_TYPE it stands for, at that height.
	static T HitBox<T>(GameObject model, string hitType, float height) where T : Collider
	{
		GameObject box = Child(model, hitType);
		box.transform.localPosition = new Vector3(0f, height, 0f);
		return box.AddComponent<T>();
	}

	static T Fill<T>(T component) where T : Component
	{
		Resources.FillPlaceholders(component);
		return component;
	}
}
