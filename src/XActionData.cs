/*
 * Holds the value carriers passed between action pieces, the short-lived component that fires an
 * action's effect prefabs on time, and the scene-wide action data component. That component loads
 * hit UI and sounds, pools effect objects by name and caches loaded resources by code.
 * XActionActive copies the prefab-bearing keys of its XActionProperty in Start. On each Update it
 * counts them down, and each due key takes a pooled object from
 * XActionManager.ActionData.GetMPObject, places it relative to the caster and sends it an XValue.
 * The component destroys itself once no keys remain. Pooled objects are matched back by name, so
 * release depends on the renaming done when a pooled instance is created.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Object = UnityEngine.Object;

/// <summary>
/// xclsxx 값 전달용 클래스
/// </summary>
[Serializable]
public class XValue : ICloneable
{
	public ushort fxID;				//! 이펙트 ID
	public TypeDefine.ITEM_CODE itemCode;				//! 아이템 코드
	public ushort actionID;			//! 스킬 ID
	public TypeDefine.ACTION_CODE actionCode;			//! 액션 코드
	public short actionLevel;		//! 액션 레벨
	public GameDesignData.ACTION_Table.Row actionTable;	//! 액션 테이블
	public XRootEntity casterEntity;	//! 스킬 시전자
	public XRootEntity targetEntity;	//! 타겟 엔티티
	public Vector3 StartPosition;		//! 시작 위치
	public Vector3 TargetPosition;		//! 대상 위치
	public Vector3 OriPosition;			//! 액션 시작 위치
	public Quaternion OriRotation;		//! 액션 시작 방향
	public bool isGround;
	public TypeDefine.ActionTargetInfo targetInfo;	//! 대상 정보(적,아군,적/아군/중립 다 포함)

	/// <summary>
	/// MemberwiseClone is shallow: Vector3 and Quaternion fields are copied, but the entity and
	/// table row references are shared with the source.
	/// </summary>
	public System.Object Clone()
	{
		return this.MemberwiseClone();
	}
}

/// <summary>
/// 버프 타이머 전달용 값
/// </summary>
public class XBuffInterValue
{
	public ushort buffID;
	public GameDesignData.BUFF_Table.Row buffTable;
	public TypeDefine.ITEM_CODE itemCode;
	public TypeDefine.ACTION_CODE actionCode;
	public float buffVal01;
	public float buffVal02;
	public XRootEntity caster;
	public Vector3 targetPos;
	public Vector3 targetRot;
	public GameObject buffEffect;
	public Object buffIcon;
	public bool isPassive;
	public XValue updateValue;
}

/// <summary>
/// 스킬이 활성화되면 생성 / 스킬의 발동순서에 맞추어 이펙트등을 발동시킴 
/// </summary>
public class XActionActive : MonoBehaviour
{
	/// <summary>
	/// Filled in Start and drained as keys fire; when it is empty, the component destroys its own
	/// GameObject.
	/// </summary>
	public List<EventKey> m_vEvent = new List<EventKey>();
	/// <summary>
	/// Keeps each XValue sent this run and is cleared in DestroyObject; it is not read anywhere
	/// else here.
	/// </summary>
	private List<XValue> values = new List<XValue>();

	public TypeDefine.ITEM_CODE itemCode;
	public ushort actionId;
	public GameDesignData.ACTION_Table.Row actionTable;
	public XActionProperty actionProperty;
	public XRootEntity casterEntity;
	public XRootEntity targetEntity;
	public Vector3 targetPosition;
	public Vector3 OriPosition;
	public Quaternion OriRotation;
	public TypeDefine.ActionTargetInfo targetInfo;

	/// <summary>
	/// Scales the countdown; at 1.0 a key's delayTime is spent in real seconds.
	/// </summary>
	float animSpeed = 1.0f;

	public List<XRootEntity> overlapTarget = new List<XRootEntity>();

	void Start()
	{
		// With no property there is nothing to fire, so the object is removed on its first frame.
		if (actionProperty == null) {
			DestroyObject();
			return;
		}
		// Keys without a prefab are skipped and never fire; each kept key is rebuilt so countdown
		// edits stay off actionProperty's own entries.
		for (int i = 0; i < actionProperty.m_vEvent.Count; i++) {
			EventKey key = actionProperty.m_vEvent[i];
			if (key.prefab == null)
				continue;
			EventKey newKey = new EventKey();
			newKey.frame = key.frame;
			newKey.prefab = key.prefab;
			newKey.OffSet = key.OffSet;
			newKey.rotateY = key.rotateY;
			m_vEvent.Add(newKey);
		}
		// Start reads casterEntity.transform, so casterEntity must be assigned before the first
		// frame.
		OriPosition = casterEntity.transform.position;
	}

	void OnDestroy()
	{

	}

	void Update()
	{
		ActionUpdate();
	}

	private void ActionUpdate()
	{
		if (casterEntity == null) {
			DestroyObject();
			return;
		}

		// Walking backwards lets RemoveAt(i) drop a fired key without shifting the entries not yet
		// visited.
		for (int i = m_vEvent.Count - 1; i >= 0; i--) {
			EventKey key = m_vEvent[i];
			// With delayTime 0.5, deltaTime 0.02 and animSpeed 1, the key fires after 25 frames.
			key.delayTime -= (Time.deltaTime * animSpeed);
			if (key.delayTime > 0)
				continue;

			// This drops the key and ends this frame's pass, so the empty check below waits for
			// the next Update.
			if (key.prefab == null || casterEntity == null) {
				m_vEvent.RemoveAt(i);
				return;
			}

			GameObject eventObj = XActionManager.ActionData.GetMPObject(key.prefab, true);
			eventObj.transform.position = casterEntity.transform.position;
			eventObj.transform.rotation = casterEntity.transform.rotation;

			XValue value = new XValue();
			// The key's list index times 100 gives the effect id, for example 2 gives 200;
			// ReleaseMPObject passes it with actionID to XActionManager.RemoveGearFx.
			value.fxID = (ushort)(i * 100);
			value.actionID = actionId;
			value.itemCode = itemCode;
			value.actionCode = actionTable.CODE;
			value.actionLevel = actionTable.LEVEL;
			value.actionTable = actionTable;
			value.casterEntity = casterEntity;
			value.StartPosition = casterEntity.transform.position;
			value.OriPosition = OriPosition;
			value.OriRotation = OriRotation;
			value.targetEntity = targetEntity;
			value.TargetPosition = targetPosition;
			value.targetInfo = targetInfo;

			Vector3 vector = key.prefab.transform.position;
			// The prefab's stored position plus OffSet is rotated by the caster's rotation and
			// added to its position: a caster at (10,0,0) turned 90 degrees on Y with a prefab at
			// (0,0,1) places the effect at (11,0,0).
			eventObj.transform.position = (casterEntity.transform.position + (casterEntity.transform.rotation * (vector + key.OffSet)));

			Quaternion newRot = Quaternion.Euler(0, key.rotateY, 0);
			// rotateY yaws the caster's forward; 90 turns a +Z forward into +X.
			eventObj.transform.forward = newRot * casterEntity.transform.forward;

			// UpdateValue is sent before NcStart so the effect holds its data when it starts;
			// receivers that lack either method are ignored.
			eventObj.SendMessage("UpdateValue", value, SendMessageOptions.DontRequireReceiver);
			eventObj.SendMessage("NcStart", SendMessageOptions.DontRequireReceiver);
			values.Add(value);
			m_vEvent.RemoveAt(i);
		}

		if (m_vEvent.Count <= 0)
			DestroyObject();
	}

	private void DestroyObject()
	{
		values.Clear();
		Destroy(gameObject);
	}
}

/// <summary>
/// 패시브 전용 클래스
/// </summary>
[Serializable]
public class XPassiveProperty
{
	public ushort actionID;

	/// <summary>
	/// Not serialized, so it is empty after loading until code fills it.
	/// </summary>
	[NonSerialized]
	public GameDesignData.ACTION_Table.Row actionTable;
}

/// <summary>
/// 메모리풀 내부에 오브젝트 정보 전달용 클래스
/// </summary>
public class XMemoryPoolObject
{
	/// <summary>
	/// True while the object is handed out by GetMPObject; ReleaseMPObject sets it back to false.
	/// </summary>
	public bool active;
	public GameObject item;

	public XMemoryPoolObject()
	{

	}

	public XMemoryPoolObject(GameObject _item, bool _active = false)
	{
		item = _item;
		active = _active;
	}
}

/// <summary>
/// 스킬&버프 관리  
/// memoryPoolList 거슬리지 않을 선에서 사용 해제 
/// </summary>
[AddComponentMenu("XXX/Action/Action Data")]
public class XActionData : MonoBehaviour
{
	#region dataClass

	[Header("Action Curve")]
	public AnimationCurve[] dashMoveCurve;
	public AnimationCurve[] knockbackCurve;

	[Space(10)]
	[Header("UI Effect / HUD")]
	public XUIEffectResources effectResources;

	[Space(10)]
	[Header("Shader")]
	public Material outlineMaterial;
	[NonSerialized]
	public Material cachedOutlineMaterial;
	public XEffectMaterialData[] effectShaderList;

	[NonSerialized]
	public XActionProperty[] m_actionList;
	[NonSerialized]
	public List<NcEffectBehaviour> gearFxList = new List<NcEffectBehaviour>();
	/// <summary>
	/// Keyed by source object name; each list holds every instance made from that name, free or in
	/// use.
	/// </summary>
	Dictionary<string, List<XMemoryPoolObject>> memoryPool = new Dictionary<string, List<XMemoryPoolObject>>();
	/// <summary>
	/// Keyed by the int value of a RESOURCE_CODE; it stores the loaded asset for reuse.
	/// </summary>
	Dictionary<int, Object> codeDictionary = new Dictionary<int, Object>();
	#endregion

	void Start()
	{
		// Without the action table nothing is initialised, and m_actionList stays null.
		if (XTableManager.TableAction == null)
		{
			return;
		}

		InitUIEffect();
		InitOutLine();

		m_actionList = gameObject.GetComponentsInChildren<XActionProperty>();
	}

	private void InitOutLine()
	{
		// The material is instantiated, so scaling _Outline here changes the copy and leaves the
		// shared asset untouched; it reads XActionManager.ActionData, not this instance.
		cachedOutlineMaterial = Instantiate(XActionManager.ActionData.outlineMaterial) as Material;
		cachedOutlineMaterial.SetFloat("_Outline", XActionManager.ActionData.outlineMaterial.GetFloat("_Outline") * XEntityRender.OutLinePower);
	}

	/// <summary>
	/// Static sound slots and effect lists are reset here so nothing loaded by this component is
	/// still referenced after it is gone.
	/// </summary>
	void OnDestroy()
	{
		if (XUIManager.Instance != null)
		{
			XUIManager.Instance.ClearUIEffect();
		}
		gearFxList.Clear();
		ClearMemoryPool();

		dashMoveCurve = null;
		knockbackCurve = null;
		effectResources = null;
		m_actionList = null;
		codeDictionary = null;

		XEntity.hitSoundBody = null;
		XEntity.hitSoundHead = null;
		XBuilt.builtSoundList = null;
		NcTrackingPath.effectList.Clear();
	}

	#region init

	void InitUIEffect()
	{
		for (int i = 0; i < effectResources.hitEffects.Length; i++)
		{
			XUIManager.Instance.LoadHitEffect(effectResources.hitEffects[i], effectResources.hitCreateCount);
		}

		XUIManager.Instance.LoadHitIndicator(effectResources.hitIndicator);

		for (int i = 0; i < effectResources.hitHUD.Length; i++)
		{
			XUIManager.Instance.LoadHitHUD(effectResources.hitHUD[i]);
		}

		XUIManager.Instance.ShowHUDEffect(144, false);
		XUIManager.Instance.ShowHUDEffect(145, false);
		XUIManager.Instance.ShowHUDEffect(143, false);


		GameDesignData.RESOURCE_Table.Row _tblRes = XTableManager.TableResource.Get(TypeDefine.RESOURCE_CODE.Hit_Success_Body);
		if (_tblRes != null)
		{
			load_t load = new load_t(gameObject, LoadSound, _tblRes);
			load.Put("code", _tblRes.CODE);
			XUpdateManager.Open(load);
		}

		_tblRes = XTableManager.TableResource.Get(TypeDefine.RESOURCE_CODE.Hit_Success_Head);
		if (_tblRes != null)
		{
			load_t load = new load_t(gameObject, LoadSound, _tblRes);
			load.Put("code", _tblRes.CODE);
			XUpdateManager.Open(load);
		}

		// Ten slots match the ten bullet names tried below.
		XBuilt.builtSoundList = new AudioClip[10];

		for (int i = 1; i <= 10; i++)
		{
			// D2 pads the number, so i = 3 gives "Bullet_03_SOUND".
			string _code = string.Format("Bullet_{0:D2}_SOUND", i);
			TypeDefine.RESOURCE_CODE code;
			// Names with no matching RESOURCE_CODE are skipped; a name that parses is looked up
			// and loaded only when its table row exists.
			if (TypeDefine.RESOURCE_CODE.TryParse(_code, out code))
			{
				_tblRes = XTableManager.TableResource.Get(code);
				if (_tblRes == null)
					continue;
				load_t load = new load_t(gameObject, LoadSound, _tblRes);
				load.Put("code", _tblRes.CODE);
				XUpdateManager.Open(load);
			}
		}
	}

	/// <summary>
	/// Runs when a load started above completes; the "code" value put on the request picks the
	/// target slot.
	/// </summary>
	private void LoadSound(realData_t data)
	{
		TypeDefine.RESOURCE_CODE rcode = (TypeDefine.RESOURCE_CODE)data.Get("code");
		switch (rcode)
		{
			case TypeDefine.RESOURCE_CODE.Hit_Success_Body: XEntity.hitSoundBody = (AudioClip)data.asset; break;
			case TypeDefine.RESOURCE_CODE.Hit_Success_Head: XEntity.hitSoundHead = (AudioClip)data.asset; break;
			case TypeDefine.RESOURCE_CODE.Bullet_01_SOUND:
			case TypeDefine.RESOURCE_CODE.Bullet_02_SOUND:
			case TypeDefine.RESOURCE_CODE.Bullet_03_SOUND:
			case TypeDefine.RESOURCE_CODE.Bullet_04_SOUND:
			case TypeDefine.RESOURCE_CODE.Bullet_05_SOUND:
			case TypeDefine.RESOURCE_CODE.Bullet_06_SOUND:
			case TypeDefine.RESOURCE_CODE.Bullet_07_SOUND:
			case TypeDefine.RESOURCE_CODE.Bullet_08_SOUND:
			case TypeDefine.RESOURCE_CODE.Bullet_09_SOUND:
			case TypeDefine.RESOURCE_CODE.Bullet_10_SOUND:
				// Each clip fills the first empty slot, so slot order follows load completion
				// order, not the bullet number.
				for (int i = 0; i < XBuilt.builtSoundList.Length; i++)
				{
					if (XBuilt.builtSoundList[i] == null)
					{
						XBuilt.builtSoundList[i] = (AudioClip)data.asset;
						break;
					}
				}
				break;
		}
	}

	#endregion

	#region Memory Pool

	public void ClearMemoryPool()
	{
		// Every pooled instance is destroyed, in use or not, and both the lists and the dictionary
		// are emptied.
		foreach (KeyValuePair<string, List<XMemoryPoolObject>> pair in memoryPool)
		{
			for (int i = 0; i < pair.Value.Count; i++)
			{
				if (pair.Value[i] == null || pair.Value[i].item == null)
					continue;

				Destroy(pair.Value[i].item);
			}
			pair.Value.Clear();
		}
		memoryPool.Clear();
	}

	/// <summary>
	/// Always makes a new instance, even when free ones exist, and registers it as not in use.
	/// </summary>
	public XMemoryPoolObject SetMPObject(Object obj)
	{
		string _name = obj.name;
		if (!memoryPool.ContainsKey(_name))
		{
			memoryPool[_name] = new List<XMemoryPoolObject>();
		}

		GameObject _newObj = Instantiate(obj) as GameObject;
		// Instantiate names the copy with a "(Clone)" suffix; resetting it to the source name
		// keeps it under the same pool key for ReleaseMPObject.
		_newObj.name = _name;
		_newObj.transform.parent = transform;
		XMemoryPoolObject _mpo = new XMemoryPoolObject(_newObj, false);
		memoryPool[_name].Add(_mpo);
		return _mpo;
	}

	/// <summary>
	/// Reuses the first entry not in use, or creates one if all are taken. It then marks the entry
	/// active, sets its active state and sends ResetObject so the instance can clear state from its
	/// last use.
	/// </summary>
	public GameObject GetMPObject(Object obj, bool isSetActive = true)
	{
		string _name = obj.name;
		if (!memoryPool.ContainsKey(_name))
		{
			memoryPool[_name] = new List<XMemoryPoolObject>();
		}

		XMemoryPoolObject _mpo = null;
		for (int e = 0; e < memoryPool[_name].Count; e++)
		{
			if (memoryPool[_name][e] == null || memoryPool[_name][e].active)
				continue;

			_mpo = memoryPool[_name][e];
			break;
		}

		if (_mpo == null)
		{
			_mpo = SetMPObject(obj);
		}

		_mpo.active = true;
		_mpo.item.SetActive(isSetActive);
		_mpo.item.SendMessage("ResetObject", SendMessageOptions.DontRequireReceiver);

		return _mpo.item;
	}

	/// <summary>
	/// Finds the entry by the object's name and then by reference. Objects whose name has no pool
	/// list are left untouched, apart from the gear effect removal.
	/// </summary>
	public void ReleaseMPObject(GameObject obj)
	{
		NcEffectBehaviour _ncEffect = obj.GetComponent<NcEffectBehaviour>();
		if (_ncEffect != null && _ncEffect.m_updateValue != null)
		{
			XActionManager.RemoveGearFx(_ncEffect.m_updateValue.actionID, _ncEffect.m_updateValue.fxID);
		}

		string picker = obj.name;
		if (!memoryPool.ContainsKey(picker))
			return;

		for (int e = 0; e < memoryPool[picker].Count; e++)
		{
			XMemoryPoolObject item = memoryPool[picker][e];
			if (item == null || item.item != obj)
				continue;

			item.active = false;
			item.item.SetActive(false);
			// The freed instance goes back under the action data object, or to the scene root when
			// none is registered.
			item.item.transform.parent = XActionManager.ActionData != null ? XActionManager.ActionData.transform : null;
			break;
		}
	}

	#endregion

	#region dictionary

	/// <summary>
	/// A null row answers null at once and a cached code answers at once; otherwise the callback
	/// runs later from DataCreate. Requests for one code made before its first load finishes each
	/// start their own load.
	/// </summary>
	public void GetPoolingResource(GameDesignData.RESOURCE_Table.Row tblRes, System.Action<Object> callback)
	{
		if (tblRes == null)
		{
			if (callback != null)
				callback(null);
			return;
		}


		if (codeDictionary.ContainsKey((int)tblRes.CODE))
		{
			if (callback != null)
				callback(codeDictionary[(int)tblRes.CODE]);
			return;
		}
		load_t _load = new load_t(gameObject, DataCreate, tblRes);
		_load.Put("CODE", tblRes.CODE);
		_load.Put("callback", callback);
		XUpdateManager.Open(_load);
	}

	/// <summary>
	/// Stores the asset under its code, replacing any earlier value, before handing it to the
	/// callback saved on the request.
	/// </summary>
	void DataCreate(realData_t _data)
	{
		TypeDefine.RESOURCE_CODE code = (TypeDefine.RESOURCE_CODE)_data.Get("CODE");
		codeDictionary[(int)code] = _data.asset;

		System.Action<Object> callback = (System.Action<Object>)_data.Get("callback");
		if (callback != null)
			callback(codeDictionary[(int)code]);
	}
	#endregion
}

/// <summary>
/// 캐스팅 중인 스킬 하나하나 담는 구조체
/// </summary>
public struct XCastAction
{
	public TypeDefine.ITEM_CODE itemCode;
	public GameDesignData.ACTION_Table.Row actionTable;
	public XActionProperty actionProperty;

	public bool IsCasting
	{
		// Casting is judged only by actionProperty; actionTable may still be null.
		get { return actionProperty != null; }
	}

	public void SetAction(TypeDefine.ITEM_CODE _itemCode, XActionProperty _actionProperty, GameDesignData.ACTION_Table.Row _actionTable)
	{
		itemCode = _itemCode;
		actionTable = _actionTable;
		actionProperty = _actionProperty;
	}

	/// <summary>
	/// A null property clears the slot; otherwise the table row is looked up from the property's
	/// action code and the given level.
	/// </summary>
	public void SetAction(TypeDefine.ITEM_CODE _itemCode, XActionProperty _actionProperty, short level)
	{
		if (_actionProperty == null)
		{
			Clear();
			return;
		}

		itemCode = _itemCode;
		actionProperty = _actionProperty;
		actionTable = XTableManager.TableAction.Get(_actionProperty.m_actionCode, level);
	}

	public void Clear()
	{
		itemCode = 0;
		actionTable = null;
		actionProperty = null;
	}
}
