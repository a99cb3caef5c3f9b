using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TypeDefine;
using GameDesignData;
using CGS_Packet;

/// <summary>
/// Holds the player's account data as the game server sends it (player data, profile, clan,
/// card requests) and the battle's entities (actors, placed objects and their records).
/// Lives on the EntityManager object that XMain loads; Instance is set in Awake.
/// </summary>
public class XEntityManager : MonoBehaviour
{
	static XEntityManager instance = null;

	public static XEntityManager Instance
	{
		get
		{
			return instance;
		}
	}

	/// <summary>
	/// Prefab of one actor (XEntity with its data object) and of the free observer camera.
	/// </summary>
	public XEntity entityPrefab;
	public XObserver observerPrefab;

	// Actor ids of the single-mode room: the hero first, then the dummies.
	const ushort SINGLE_HERO_ID = 100;
	static string txtNewItem = "NewItem{0}";

	#region 계정 정보

	public PKT_GS_C_GET_PLAYER_DATA myInfo;
	public PKT_GS_C_GET_PROFILE myGetProfile;
	public XClanInfo myClanInfo = new XClanInfo();
	public List<RequestingCardInfo> requestCardInfo = new List<RequestingCardInfo>();

	[NonSerialized] public bool HasNewBox = false;
	[NonSerialized] public bool HasNewItem = false;

	public short Level
	{
		get { return myInfo.m_accountData.m_level; }
		set { myInfo.m_accountData.m_level = value; }
	}

	public int Exp
	{
		get { return myInfo.m_accountData.m_exp; }
		set { myInfo.m_accountData.m_exp = value; }
	}

	public int Gold
	{
		get { return myInfo.m_accountData.m_gold; }
		set { myInfo.m_accountData.m_gold = value; }
	}

	/// <summary>
	/// Gems that can be spent: bought gems plus bonus gems.
	/// </summary>
	public int Gem
	{
		get { return myInfo.m_accountData.m_gem + myInfo.m_accountData.m_bonusGem; }
	}

	public int RealGem
	{
		get { return myInfo.m_accountData.m_gem; }
		set { myInfo.m_accountData.m_gem = value; }
	}

	public int BonusGem
	{
		get { return myInfo.m_accountData.m_bonusGem; }
		set { myInfo.m_accountData.m_bonusGem = value; }
	}

	/// <summary>
	/// Card cost limit of the account level; 15 when the level has no table row.
	/// </summary>
	public int MaxCost
	{
		get
		{
			LEVEL_Table.Row row = XTableManager.TableLevel.Get(Level);
			return row == null ? 15 : row.MAX_GRADE_COUNT;
		}
	}

	/// <summary>
	/// Profile of the newest season in my profile, or an empty one before the profile arrives.
	/// </summary>
	public ProfileInfo GetLastProfile
	{
		get
		{
			ProfileInfo last = new ProfileInfo();
			if (myGetProfile.m_profileList == null)
				return last;

			for (int i = 0; i < myGetProfile.m_profileList.Count; ++i)
			{
				if (i == 0 || last.m_seasonID < myGetProfile.m_profileList[i].m_seasonID)
					last = myGetProfile.m_profileList[i];
			}
			return last;
		}
	}

	/// <summary>
	/// Season grade that the score of the newest season falls in.
	/// </summary>
	public SEASONGRADE_CODE GetLastSeasonGrade
	{
		get
		{
			SEASONGRADE_Table.Row row = ((short)GetLastProfile.m_eloScore).GetSeasonTable();
			return row == null ? new SEASONGRADE_CODE() : row.CODE;
		}
	}

	public ProfileInfo GetProfile(short seasonID)
	{
		if (myGetProfile.m_profileList == null)
			return new ProfileInfo();
		return myGetProfile.m_profileList.Find(i => i.m_seasonID == seasonID);
	}

	/// <summary>
	/// My own entry in the clan member list.
	/// </summary>
	public ClanMemberInfo myMemberInfo
	{
		get
		{
			long myID = myInfo.m_accountData.m_summaryInfo.m_playerID;
			return myClanInfo.memberList.Find(i => i.m_playerInfo.m_playerID == myID);
		}
	}

	public bool HasItem(ITEM_CODE code)
	{
		return myInfo.m_inventory != null && myInfo.m_inventory.Exists(i => i.m_itemCode == code);
	}

	/// <summary>
	/// An item not owned comes back as the default item (code NONE).
	/// </summary>
	public InventoryItem FindItem(ITEM_CODE code)
	{
		if (myInfo.m_inventory == null)
			return new InventoryItem();
		return myInfo.m_inventory.Find(i => i.m_itemCode == code);
	}

	/// <summary>
	/// Stores the item as the server sent it: replaces the owned one, or adds it marked new.
	/// </summary>
	public void InsertItem(InventoryItem item)
	{
		int index = myInfo.m_inventory.FindIndex(i => i.m_itemCode == item.m_itemCode);
		if (index < 0)
		{
			myInfo.m_inventory.Add(item);
			SetNewItem((int)item.m_itemCode);
		}
		else
		{
			myInfo.m_inventory[index] = item;
		}
	}

	/// <summary>
	/// Received cards add to the item's card count (exp); a card not owned yet becomes a new item.
	/// </summary>
	public void AddInventoryItem(ITEM_CODE code, int count)
	{
		int index = myInfo.m_inventory.FindIndex(i => i.m_itemCode == code);
		if (index < 0)
		{
			InsertItem(new InventoryItem(code, 1, count, ITEM_CODE.NONE, DateTime.MinValue));
			return;
		}

		InventoryItem item = myInfo.m_inventory[index];
		item.m_exp += count;
		myInfo.m_inventory[index] = item;
	}

	/// <summary>
	/// Donated cards leave the item's card count.
	/// </summary>
	public void RemoveInventoryItem(ITEM_CODE code, int count)
	{
		int index = myInfo.m_inventory.FindIndex(i => i.m_itemCode == code);
		if (index < 0)
			return;

		InventoryItem item = myInfo.m_inventory[index];
		item.m_exp -= count;
		myInfo.m_inventory[index] = item;
	}

	/// <summary>
	/// The "new" mark is kept in PlayerPrefs (read by GameDesignDataExtend.IsNew) and lights the
	/// lobby's inventory badge.
	/// </summary>
	public void SetNewItem(int code)
	{
		PlayerPrefs.SetInt(string.Format(txtNewItem, code), 1);
		HasNewItem = true;
	}

	public void DeleteNewItem(int code)
	{
		PlayerPrefs.DeleteKey(string.Format(txtNewItem, code));
	}

	#endregion

	#region 매칭, 방 정보

	public MAP_CODE nowMapCode;
	public int matchMaxNum = 8;
	public List<ClientMatchingInfo> nowMatchingInfo = new List<ClientMatchingInfo>();
	public List<RoomActorInfo> nowRoomActorInfo = new List<RoomActorInfo>();
	public List<SpawnActorInfo> nowStructureInfo = new List<SpawnActorInfo>();

	// single mode
	public bool singleAutoFire = false;
	public bool useSingleAI = false;
	public int dummyEnemyCount = 1;

	#endregion

	#region 엔티티

	public Dictionary<ushort, XRootEntity> entityList = new Dictionary<ushort, XRootEntity>();
	public List<XRootEntity> _entityList = new List<XRootEntity>();
	public Dictionary<ushort, IngameRecord> recordList = new Dictionary<ushort, IngameRecord>();

	[NonSerialized] public bool loadEntityComplete = false;

	void Awake()
	{
		instance = this;
	}

	public XRootEntity GetEntity(int index)
	{
		XRootEntity entity;
		entityList.TryGetValue((ushort)index, out entity);
		return entity;
	}

	public void InsertEntity(XRootEntity entity)
	{
		XRootEntity old;
		if (entityList.TryGetValue(entity.index, out old))
			_entityList.Remove(old);

		entityList[entity.index] = entity;
		_entityList.Add(entity);
	}

	public void RemoveEntity(ushort index)
	{
		XRootEntity entity;
		if (!entityList.TryGetValue(index, out entity))
			return;

		entityList.Remove(index);
		_entityList.Remove(entity);
	}

	/// <summary>
	/// Destroys the battle's entities and forgets them with their records.
	/// </summary>
	public void ClearAll()
	{
		for (int i = 0; i < _entityList.Count; ++i)
		{
			if (_entityList[i] != null)
				Destroy(_entityList[i].gameObject);
		}
		entityList.Clear();
		_entityList.Clear();
		recordList.Clear();
		loadEntityComplete = false;
	}

	/// <summary>
	/// Runs once the stage and the action data are loaded: creates every actor of the room, spawns
	/// the room's structures, and the observer camera when watching or replaying.
	/// </summary>
	public Coroutine StartCreateEntities()
	{
		return StartCoroutine(CreateEntities());
	}

	IEnumerator CreateEntities()
	{
		loadEntityComplete = false;

		while (XGroup.Instance == null || XActionManager.ActionData == null)
			yield return null;

		List<RoomActorInfo> actors = new List<RoomActorInfo>(nowRoomActorInfo);
		for (int i = 0; i < actors.Count; ++i)
		{
			if (actors[i].m_objectType != OBJECT_TYPE.ACTOR)
				continue;

			Create(actors[i]);
			yield return null;
		}

		if (nowStructureInfo != null)
		{
			for (int i = 0; i < nowStructureInfo.Count; ++i)
			{
				SpawnActorInfo info = nowStructureInfo[i];
				XActionManager.Instance.ObjectSpawn(0, (int)info.m_actionItemID, (byte)info.m_actorLevel, info.m_actorId, info.m_ownerID, info.m_pos.ToVector3(), info.m_rot.ToVector3(), info.m_team, info.m_subPos, info.m_subRot);
			}
		}

		if (XObserver.ObserverMode || BSM_NetClient.Instance.IsReplayMode)
			CreateObserver();

		loadEntityComplete = true;
	}

	/// <summary>
	/// Creates the actor of the room info with the items of its current preset (from the matching
	/// info of the same nickname). An actor that already exists is replaced where it stands.
	/// </summary>
	public void Create(RoomActorInfo roomInfo)
	{
		ClientMatchingInfo matchingInfo = nowMatchingInfo.Find(i => string.Equals(i.m_summaryInfo.m_nickname, roomInfo.m_nickname));
		List<PresetSlotItem> items = null;
		if (matchingInfo.m_presetInfo != null)
			items = matchingInfo.m_presetInfo.Find(i => i.m_presetSlot == roomInfo.m_currentPreset).m_itemList;

		ITEM_Table.Row[] gearRows = new ITEM_Table.Row[] { GetSlotTable(items, ITEM_SLOT.GEAR1), GetSlotTable(items, ITEM_SLOT.GEAR2) };

		// A buff list makes the entity take its position at once instead of a spawn point: for a
		// replaced actor and for one that comes in while the battle runs.
		List<XBuffInterValue> buffList = null;
		Vector3 position = roomInfo.m_pos.ToVector3();
		Vector3 rotation = roomInfo.m_rot.ToVector3();
		XRootEntity old = GetEntity(roomInfo.m_actorId);
		if (old != null)
		{
			buffList = new List<XBuffInterValue>();
			position = old.transform.position;
			rotation = old.transform.eulerAngles;
			// Its pooled meshes and weapons go back to the pool; it is no longer the hero, so its
			// destruction leaves the controller to the new one.
			XEntity oldEntity = old as XEntity;
			if (oldEntity != null)
				oldEntity.DisposePresets();
			old.myHero = false;
			RemoveEntity(old.index);
			Destroy(old.gameObject);
		}
		else if (!BSM_NetClient.Instance.SingleMode && BSM_NetClient.Instance.IsCanActState)
		{
			buffList = new List<XBuffInterValue>();
		}

		bool isMine;
		if (BSM_NetClient.Instance.SingleMode)
			isMine = roomInfo.m_actorId == SINGLE_HERO_ID;
		else
			isMine = !XObserver.ObserverMode && !BSM_NetClient.Instance.IsReplayMode && roomInfo.m_actorId == BSM_NetClient.Instance.myActorID;

		XEntity entity = Instantiate(entityPrefab);
		entity.name = roomInfo.m_nickname;
		entity.Begin2(new object[] {
			roomInfo.m_actorId,
			GetSlotTable(items, ITEM_SLOT.CHARACTER),
			isMine,
			GetSlotTable(items, ITEM_SLOT.WEAPON),
			roomInfo.m_spawnPos,
			roomInfo.m_team,
			gearRows,
			roomInfo.m_nickname,
			position,
			rotation,
			roomInfo,
			buffList,
			roomInfo.m_maxHp,
			roomInfo.m_currentHp,
			roomInfo.m_extraHp });
		InsertEntity(entity);
		// A watched actor that is replaced is watched on in its new entity.
		if (old != null && XObserver.Instance != null && XObserver.observerTarget == old)
			XObserver.Instance.ChangeEntity(entity);

		if (!recordList.ContainsKey(roomInfo.m_actorId))
			recordList[roomInfo.m_actorId] = new IngameRecord(roomInfo.m_nickname);

		if (roomInfo.m_actorType == ACTOR_TYPE.AI || (BSM_NetClient.Instance.SingleMode && useSingleAI && !isMine))
			AddAiPlayer(entity);
	}

	ITEM_Table.Row GetSlotTable(List<PresetSlotItem> items, ITEM_SLOT slot)
	{
		if (items == null || items.Count <= (int)slot)
			return null;
		return XTableManager.GetItemTable(items[(int)slot].m_itemCode, items[(int)slot].m_level);
	}

	/// <summary>
	/// Hands the entity to an AI player, with the AI profile of this map for its AI grade (the
	/// sniper profile for a sniper weapon). The AI only runs where this client owns the AI.
	/// </summary>
	public void AddAiPlayer(XRootEntity entity)
	{
		XEntityAiPlayer aiPlayer = entity.GetComponent<XEntityAiPlayer>();
		if (aiPlayer == null)
			aiPlayer = entity.gameObject.AddComponent<XEntityAiPlayer>();
		aiPlayer.enabled = true;
		if (aiPlayer.AiObject != null)
			return;

		ClientMatchingInfo matchingInfo = nowMatchingInfo.Find(i => string.Equals(i.m_summaryInfo.m_nickname, entity.nickName));
		MAPAIRESOURCE_Table.Row aiRow = XTableManager.TableMapAi.Get(nowMapCode, matchingInfo.m_aiGrade);
		if (aiRow == null)
			return;

		bool sniper = entity.m_WeaponTable != null && entity.m_WeaponTable.SUB_TYPE == ITEM_SUB_TYPE.SNIPER;
		RESOURCE_Table.Row res = XTableManager.TableResource.Get(sniper ? aiRow.AI_RESOURCE_SNIPER : aiRow.AI_RESOURCE);
		if (res == null)
			return;

		load_t load = new load_t(gameObject, (realData_t data) =>
		{
			if (aiPlayer != null && data.asset != null)
				aiPlayer.AiObject = (XEntityAiValues)data.asset;
		}, res);
		XUpdateManager.Open(load);
	}

	/// <summary>
	/// Every AI actor of the room gets its AI player (after the AI host changed).
	/// </summary>
	public void AddAiAllPlayer()
	{
		for (int i = 0; i < nowRoomActorInfo.Count; ++i)
		{
			if (nowRoomActorInfo[i].m_actorType != ACTOR_TYPE.AI)
				continue;

			XRootEntity entity = GetEntity(nowRoomActorInfo[i].m_actorId);
			if (entity != null)
				AddAiPlayer(entity);
		}
	}

	/// <summary>
	/// Free camera that follows the actors; called by message from the controller's test keys.
	/// </summary>
	void CreateObserver()
	{
		XObserver observer = Instantiate(observerPrefab);
		observer.Initialize();
	}

	/// <summary>
	/// Room data for a battle with no server: my actor (with my selected preset once logged in,
	/// else a temporary account) and dummyEnemyCount red dummies, on the map XMain names.
	/// </summary>
	public void CreateTemporarySingleData()
	{
		nowMapCode = XMain.Instance.mapKey;

		List<PresetSlotItem> defaultItems = new List<PresetSlotItem>();
		defaultItems.Add(DefaultSlotItem(ITEM_TYPE.CHARACTER, 0));
		defaultItems.Add(DefaultSlotItem(ITEM_TYPE.WEAPON, 0));
		defaultItems.Add(DefaultSlotItem(ITEM_TYPE.GEAR, 0));
		defaultItems.Add(DefaultSlotItem(ITEM_TYPE.GEAR, 1));

		if (myInfo.m_accountData == null)
		{
			PlayerAccount account = new PlayerAccount();
			account.m_summaryInfo = new PlayerSummary(0, "Player");
			account.m_level = 1;
			account.m_linkedVendorList = new List<VENDOR_TYPE>();
			myInfo.m_accountData = account;
			myInfo.m_inventory = new List<InventoryItem>();
			myInfo.m_presetList = new List<PresetSlotInfo>();
		}
		if (myInfo.m_presetList.Count == 0)
			myInfo.m_presetList.Add(new PresetSlotInfo(0, defaultItems));

		byte presetNum = (byte)PlayerPrefs.GetInt("PRESET_SAVE_KEY", myInfo.m_presetList[0].m_presetSlot);
		if (!myInfo.m_presetList.Exists(i => i.m_presetSlot == presetNum))
			presetNum = myInfo.m_presetList[0].m_presetSlot;

		nowMatchingInfo = new List<ClientMatchingInfo>();
		nowRoomActorInfo = new List<RoomActorInfo>();
		nowStructureInfo = new List<SpawnActorInfo>();

		PlayerSummary mySummary = myInfo.m_accountData.m_summaryInfo;
		AddSingleActor(SINGLE_HERO_ID, mySummary, TEAM.BLUE, 0, presetNum, new List<PresetSlotInfo>(myInfo.m_presetList));

		for (int i = 0; i < dummyEnemyCount; ++i)
		{
			ushort id = (ushort)(SINGLE_HERO_ID + 1 + i);
			PlayerSummary summary = new PlayerSummary(id, string.Format("Dummy{0}", i + 1));
			List<PresetSlotInfo> presets = new List<PresetSlotInfo>();
			presets.Add(new PresetSlotInfo(0, new List<PresetSlotItem>(defaultItems)));
			AddSingleActor(id, summary, TEAM.RED, (byte)(i + 1), 0, presets);
		}
	}

	void AddSingleActor(ushort id, PlayerSummary summary, TEAM team, byte spawnPos, byte preset, List<PresetSlotInfo> presets)
	{
		nowMatchingInfo.Add(new ClientMatchingInfo(ACTOR_TYPE.PLAYER, team, 0, summary, presets, preset, 0, 0, string.Empty, 0, 0, 0));

		PresetSlotInfo slot = presets.Find(i => i.m_presetSlot == preset);
		ITEM_Table.Row character = GetSlotTable(slot.m_itemList, ITEM_SLOT.CHARACTER);
		short hp = character == null ? (short)0 : character.HP;

		RoomActorInfo info = new RoomActorInfo();
		info.m_objectType = OBJECT_TYPE.ACTOR;
		info.m_actorType = ACTOR_TYPE.PLAYER;
		info.m_actorId = id;
		info.m_nickname = summary.m_nickname;
		info.m_team = team;
		info.m_actorLevel = 1;
		info.m_spawnPos = spawnPos;
		info.m_maxHp = hp;
		info.m_currentHp = hp;
		info.m_currentPreset = preset;
		info.m_presetList = new List<byte>();
		for (int i = 0; i < presets.Count; ++i)
			info.m_presetList.Add(presets[i].m_presetSlot);
		nowRoomActorInfo.Add(info);
	}

	/// <summary>
	/// The nth level-1 item of that type in the item table.
	/// </summary>
	PresetSlotItem DefaultSlotItem(ITEM_TYPE type, int nth)
	{
		List<ITEM_Table.Row> rows = XTableManager.TableItemList.FindAll(i => i.TYPE == type && i.LEVEL == 1);
		if (rows.Count == 0)
			return new PresetSlotItem(ITEM_CODE.NONE, ITEM_CODE.NONE, 1);
		return new PresetSlotItem(rows[Mathf.Min(nth, rows.Count - 1)].CODE, ITEM_CODE.NONE, 1);
	}

	#endregion
}
