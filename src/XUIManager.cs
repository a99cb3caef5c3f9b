/*
 * Keeps one scene-wide UI manager, reachable through a static instance set in Awake, that owns the
 * loading screen, popups, block screen and a registry of UI units. The units are created on demand
 * from the UI table and keyed by UI code. It also keeps pools of hit effects, hit indicators,
 * throw indicators, hit HUDs, effect and buff HUDs, and unit info panels; the Load methods fill
 * these pools and the Show, Hit and Indicator methods reuse them. ClearUIEffect destroys every
 * pooled object and resets the pool cursors, so the pools must be loaded again before the next
 * use. Static helpers format times and pick price sprites.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using GameDesignData;

public class XUIManager : MonoBehaviour
{
	/// <summary>
	/// Null until Awake runs, so every static helper that reads Instance depends on this component
	/// having woken up first.
	/// </summary>
	private static XUIManager instance = null;

	/// <summary>
	/// Shared buffer that GetTimeString clears and refills on every call, so it avoids a new
	/// builder per call.
	/// </summary>
	static System.Text.StringBuilder uiSb = new System.Text.StringBuilder(10,10); 
	
	public static XUIManager Instance
	{
		get
		{
	    	return instance;
		}
	}

	public UIRoot uiRoot;
	public GameObject outgameCamera;
	public GameObject mainUIs;
	public GameObject effectParent;
	public GameObject hudParent;
	public GameObject hitParent;
	public XUIGameLoading uiLoading;
	public XUILogo uiLogo;
	public XUIClause uiClause;
	public GameObject uiBlockScreen;
	public XUIMsgPopup uiMsgPopup;
	public XUIErrorPopup uiErrorPopup;
	public XUISimpleMsgPopup uiSimplePopup;
	public GameObject uiBackGround;
	public GameObject uiProfiler;
	public GameObject[] uiUnitInfo;
	public GameObject uiBattleBoard;
	public XUIVoiceChat uiChat;
	public XUIIngameMoveEdit uiDebugOption;
	string objName;

	/// <summary>
	/// Registry of created UI units by code; an entry can hold a destroyed unit, which
	/// GenerateUIUnit, SetVisible and RemoveUI detect and drop.
	/// </summary>
	Dictionary<TypeDefine.UI_CODE, XUIBase> activatedUIUnits = new Dictionary<TypeDefine.UI_CODE, XUIBase>();
	/// <summary>
	/// Hit effect pool, shuffled on load and handed out round-robin by HitEffect through hitCount.
	/// </summary>
	List<HitEffect> hitEffects = new List<HitEffect>();
	List<XHitIndicator> hitIndicator = new List<XHitIndicator>();
	/// <summary>
	/// Throw indicators grouped by the name of the prefab they were instantiated from, so each
	/// indicator kind gets its own pool.
	/// </summary>
	public Dictionary<string, List<XThrowIndicator>> throwIndicator = new Dictionary<string, List<XThrowIndicator>>();
	/// <summary>
	/// Expected to hold at least three entries in load order, because ShowHitHUD reads indices 0 to
	/// 2.
	/// </summary>
	List<GameObject> hitHUD = new List<GameObject>();
	List<XHUDObject> effectHUDs = new List<XHUDObject>();
	List<XHUDObject> buffHUDs = new List<XHUDObject>();
	List<XUnitInfo> unitInfoList = new List<XUnitInfo>();
	/// <summary>
	/// Returns the registered home title, creating it through GenerateUIUnit the first time it is
	/// read.
	/// </summary>
	public XUIHomeTitle uiHomeTitle
	{ get {
			XUIHomeTitle ui = GetUIUnit(TypeDefine.UI_CODE.HomeTitle) as XUIHomeTitle;
			if( ui == null )
				ui = GenerateUIUnit(TypeDefine.UI_CODE.HomeTitle) as XUIHomeTitle;
			return ui;
		}
	}
	public static bool ShowBlockScreen
	{
		get
		{
			return Instance.uiBlockScreen.activeSelf;
		}
		set
		{
			if(Instance.uiBlockScreen != null){
				Instance.uiBlockScreen.SetActive(value);
			}
		}
	}
	
	public static float LoadingValue{set{
		if(Instance.uiLoading != null){
			Instance.uiLoading.SetProgress(value);
		}
	}}
	
	/// <summary>
	/// True while the tutorial, the loading screen, the message popup, the error popup or the block
	/// screen is showing, so callers can ignore button input.
	/// </summary>
	public static bool IsBlockButton
	{
		get
		{
			if(Instance.uiTutorial!=null && Instance.uiTutorial.Visible) return true;
			if(Instance.uiLoading.Visible) return true;
			if(Instance.uiMsgPopup.Visible) return true;	
			if(Instance.uiErrorPopup.Visible) return true;
			if (Instance.uiBlockScreen.activeSelf) return true;
			return false;
		}
	}
	
	#region Loading
	public static void FadeInLoading(MonoBehaviour scriptMethod, string methodString, object data = null, eLoadingType loadingType = eLoadingType.Black)
	{
		if(Instance.uiLoading != null){
			Instance.uiLoading.FadeInLoading(scriptMethod, methodString, data, loadingType);
		}
	}
	
	public static void FadeOutLoading()
	{
		if(Instance.uiLoading != null){
			Instance.uiLoading.FadeOutLoading();
		}
	}
	#endregion
	#region Tutorial
	[HideInInspector] XUITutorialPopup uiTutorial;
	/// <summary>
	/// Does nothing when tutorials are switched off in the update manager; otherwise creates the
	/// tutorial popup lazily and stores it so later calls reuse it.
	/// </summary>
	public static void ShowTutorial(uint index)
	{
		if(!XUpdateManager.Instance.tutorial)
			return;

		if (Instance == null)
		{
			return;
		}
		if(Instance.uiTutorial == null)
		{
			Instance.uiTutorial = Instance.GenerateUIUnit(TypeDefine.UI_CODE.TUTORIAL_POPUP) as XUITutorialPopup;	
		}
		
		if (Instance.uiTutorial == null)
		{
			return;
		}
		
		Instance.uiTutorial.ShowTutorial(index);	
	}
	#endregion
	#region MessagePopup
	public static void ShowMessagePopup(eMessagePopupType msg_type, params object[] param)
	{
		Instance.uiMsgPopup.SetVisible(true);
		Instance.uiMsgPopup.SetPopupType(msg_type, param);
	}
	
	/// <summary>
	/// The delayed variant runs as a coroutine on the manager, so the popup appears only if the
	/// manager stays active for the whole delay, and WaitForSeconds counts scaled game time.
	/// </summary>
	public static void ShowMessagePopup(float delay, eMessagePopupType msg_type, params object[] param)
	{
		Instance.StartCoroutine(Instance.MsgPopupDelay(delay, msg_type, param));
	}
	
	IEnumerator MsgPopupDelay(float delay, eMessagePopupType msg_type, params object[] param)
	{
		yield return new WaitForSeconds(delay);
		
		uiMsgPopup.SetVisible(true);
		uiMsgPopup.SetPopupType(msg_type, param);
	}
	
	public static void HideMessagePopup()
	{
		Instance.uiMsgPopup.SetVisible(false);
	}
	#endregion
	#region ErrorPopup
	public static void ShowErrorPopup(eErrorPopupType errorType, params object[] param)
	{
		Instance.uiErrorPopup.SetVisible(true);
		Instance.uiErrorPopup.SetPopupType(errorType, param);
	}
	
	public static void ShowErrorPopup(float delay, eErrorPopupType msg_type, params object[] param)
	{
		Instance.StartCoroutine(Instance.ErrorMsgPopupDelay(delay, msg_type, param));
	}
	
	IEnumerator ErrorMsgPopupDelay(float delay, eErrorPopupType msg_type, params object[] param)
	{
		yield return new WaitForSeconds(delay);

		uiErrorPopup.SetVisible(true);
		uiErrorPopup.SetPopupType(msg_type, param);
	}
	#endregion
	#region SimpleMsgPopup
	public static void ShowSimpleMsgPopup(eSimpleMsgType type, float delayTime, params object[] param)
	{
		Instance.uiSimplePopup.InsertMessage(type, delayTime, param);
	}
	
	public static void RemoveSimpleMsgPopup(eSimpleMsgType type)
	{
		Instance.uiSimplePopup.RemoveMessage(type);
	}
	
	/// <summary>
	/// Behaves the same as RemoveSimpleMsgPopup; both remove the queued message of that type.
	/// </summary>
	public static void HideSimpleMsgPopup(eSimpleMsgType type)
	{
		Instance.uiSimplePopup.RemoveMessage(type);
	}
	#endregion
	
	public Camera uiCamera;
	AudioListener outGameListener;
	/// <summary>
	/// Turns the out-game camera object on or off together with its listener, and returns early
	/// when Awake found no AudioListener on uiCamera.
	/// </summary>
	public static void AudioListenerEnable(bool bEnable)
	{
		if( Instance == null || Instance.outGameListener == null ) return;
		
		Instance.outGameListener.enabled = bEnable;
		Instance.outgameCamera.SetActive(bEnable);
	}
	
	public static bool BackGroundEnable
	{
		set {
			if( Instance == null || Instance.uiBackGround == null ) return;
			
			Instance.uiBackGround.SetActive(value);
		}
	}
	
	#region MonoBehaviour functions
	
	/// <summary>
	/// Sets the singleton before anything else, so the AudioListenerEnable call at the end can
	/// already use Instance.
	/// </summary>
	void Awake()
	{
		instance = this;
		if( uiCamera != null )
		{
			outGameListener = uiCamera.GetComponent<AudioListener>();
			// Forces every child of the UI camera active, whatever state the scene saved them in.
			for (int i = 0; i < uiCamera.transform.childCount; i++)
			{
				uiCamera.transform.GetChild(i).gameObject.SetActive(true);
			}
			UICamera cameraInUI = uiCamera.GetComponent<UICamera>();
		}
		
		uiClause.SetVisible(false);
		uiProfiler.SetActive(false);
		
		AudioListenerEnable(true);
	}
	#endregion
	
	void Update()
	{
	}
	
	public void Initialize()
	{
	}
	
	#region UI UNIT CONTROLL
	/// <summary>
	/// Resets both pool cursors to zero so that HitEffect never indexes past the emptied lists once
	/// the pools are refilled.
	/// </summary>
	public void ClearUIEffect()
	{
		hitCount = 0;
		indicatorCount = 0;
		for( int i=0; i<hitEffects.Count; ++i )
		{
			if( hitEffects[i] != null )Destroy(hitEffects[i].gameObject);
		}
		hitEffects.Clear();
		for( int i=0; i<hitIndicator.Count; ++i )
		{
			if( hitIndicator[i] != null )Destroy(hitIndicator[i].gameObject);	
		}
		hitIndicator.Clear();
		// Throw indicators are destroyed in every per-prefab list before the whole dictionary is
		// cleared.
		foreach(KeyValuePair<string, List<XThrowIndicator>> item in throwIndicator)
		{
			for( int i=0; i<item.Value.Count; ++i )
			{
				if( item.Value[i] != null )Destroy(item.Value[i].gameObject);
			}
		}
		throwIndicator.Clear();
		for( int i=0; i<hitHUD.Count; ++i )
		{
			if( hitHUD[i] != null )Destroy(hitHUD[i].gameObject);
		}
		hitHUD.Clear();
		for( int i=0; i<unitInfoList.Count; ++i )
		{
			if( unitInfoList[i] != null )Destroy(unitInfoList[i].gameObject);
		}
		unitInfoList.Clear();
		for( int i=0; i<effectHUDs.Count; ++i )
		{
			// Effect and buff HUD entries keep their instance in loadedHUD, so the destroy targets
			// that object rather than the entry.
			if( effectHUDs[i] != null && effectHUDs[i].loadedHUD != null ) Destroy(effectHUDs[i].loadedHUD);
		}
		effectHUDs.Clear();
		for( int i=0; i<buffHUDs.Count; ++i )
		{
			if( buffHUDs[i] != null && buffHUDs[i].loadedHUD != null ) Destroy(buffHUDs[i].loadedHUD);
		}
		buffHUDs.Clear();
	}
	
	public void HideAllHUD()
	{
		XHUDObject hud = null;
		for( int i=0; i<effectHUDs.Count; ++i )
		{
			hud = effectHUDs[i];
			if( hud == null || hud.loadedHUD == null || !hud.loadedHUD.activeSelf )continue;
			hud.loadedHUD.SetActive(false);
		}
		HideBuffHUD();
	}
	
	/// <summary>
	/// Hides active effect HUDs with this code; a DeactivebyTime component, if present, is given a
	/// zero time and enabled so it does the hiding, and otherwise the object is turned off
	/// directly.
	/// </summary>
	public void HideHUD(int hudCode)
	{
		XHUDObject hud = null;
		for( int i=0; i<effectHUDs.Count; ++i )
		{
			hud = effectHUDs[i];
			if( hud == null || hud.id != hudCode || hud.loadedHUD == null || !hud.loadedHUD.activeSelf )continue;
			DeactivebyTime deactive = hud.loadedHUD.GetComponent<DeactivebyTime>();
			if( deactive != null )
			{
				deactive.deactiveTime = 0.0f;
				deactive.enabled = true;
			}
			else hud.loadedHUD.SetActive(false);
		}
	}
	
	/// <summary>
	/// Finds or adds the effect HUD entry for this code, with code 0 meaning no HUD. The first call
	/// starts an asynchronous load whose callback, LoadEffectHUD, instantiates and shows it. Later
	/// calls reshow the loaded object. The entry is returned at once, even when loadedHUD is still
	/// null.
	/// </summary>
	public XHUDObject ShowHUDEffect(int hudCode, bool bShow = true)
	{
		if(hudCode == 0)return null;
		XHUDObject result = null;
		for( int i=0; i<effectHUDs.Count; ++i )
		{
			if(effectHUDs[i].id == hudCode)
			{
				result = effectHUDs[i];
				break;
			}
		}
		if( result == null )
		{
			result = new XHUDObject(hudCode);
			effectHUDs.Add(result);
		}
		if( result.loadedHUD == null )
		{
			var tableData = XTableManager.TableResource.Get((TypeDefine.RESOURCE_CODE)hudCode);
			if(tableData != null)
			{
				load_t ld = new load_t(this.gameObject, LoadEffectHUD, tableData);
				// Type 0 marks an effect HUD, and ShowHud lets its DeactivebyTime timer run.
				ld.Put("type", 0);
				ld.Put("hud", result);
				ld.Put("show", bShow);
				XUpdateManager.Open(ld);
			}
		}
		else
		{
			ShowHud(result.loadedHUD, 0, bShow);
		}
		return result;
	}
	
	/// <summary>
	/// Asks every active buff HUD except the one whose id equals except to hide through its
	/// DeactivebyTime; buff HUDs without that component stay visible.
	/// </summary>
	public void HideBuffHUD(int except = 0)
	{
		XHUDObject hud = null;
		for( int i=0; i<buffHUDs.Count; ++i )
		{
			hud = buffHUDs[i];
			if( hud == null || hud.id == except || hud.loadedHUD == null || !hud.loadedHUD.activeSelf )continue;
			DeactivebyTime deactive = hud.loadedHUD.GetComponent<DeactivebyTime>();
			if( deactive != null ) deactive.HideObject();
		}
	}
	
	/// <summary>
	/// Same find-or-load flow as ShowHUDEffect but for the buff's HUD resource. Type 1 leaves
	/// DeactivebyTime off, so the HUD stays until hidden. The buff's update value is passed to the
	/// HUD.
	/// </summary>
	public void ShowBuffHUD(XBuffInterValue interValue)
	{
		if(interValue == null || interValue.buffTable == null || interValue.buffTable.BUFF_HUD == 0)return;
		
		XHUDObject result = null;
		for( int i=0; i<buffHUDs.Count; ++i )
		{
			if(buffHUDs[i].id == (int)interValue.buffTable.BUFF_HUD)
			{
				result = buffHUDs[i];
				break;
			}
		}
		if( result == null )
		{
			result = new XHUDObject((int)interValue.buffTable.BUFF_HUD);
			buffHUDs.Add(result);
		}
		if( result.loadedHUD == null )
		{
			var tableData = XTableManager.TableResource.Get(interValue.buffTable.BUFF_HUD);
			if(tableData != null)
			{
				load_t ld = new load_t(this.gameObject, LoadEffectHUD, tableData);
				ld.Put("type", 1);
				ld.Put("hud", result);
				ld.Put("show", true);
				ld.Put("value", interValue.updateValue);
				XUpdateManager.Open(ld);
			}
		}
		else
		{
			ShowHud(result.loadedHUD, 1, true, interValue.updateValue);
		}
		// Runs after the show request, so the other visible buff HUDs are asked to hide and the
		// new one is left alone.
		HideBuffHUD((int)interValue.buffTable.BUFF_HUD);
	}
	
	/// <summary>
	/// Turns the object off first so that enabling it again restarts it even when it was already
	/// showing; with bShow false it is just hidden.
	/// </summary>
	private void ShowHud(GameObject objHUD, int type, bool bShow, XValue updateValue=null)
	{
		if(objHUD.activeSelf)
			objHUD.SetActive(false);
		
		if(bShow)
		{
			objHUD.SetActive(bShow);
			
			if(updateValue!=null)
			{
				// Sent only when a value is given, that is for buff HUDs, and receivers are
				// optional on both messages.
				objHUD.SendMessage("UpdateValue", updateValue, SendMessageOptions.DontRequireReceiver);
				objHUD.SendMessage("NcStart", SendMessageOptions.DontRequireReceiver);
			}
			DeactivebyTime deactive = objHUD.GetComponent<DeactivebyTime>();
			// Only effect HUDs (type 0) get the auto-hide timer; buff HUDs (type 1) have it
			// disabled.
			if( deactive != null ) deactive.enabled = (type == 0);
		}
	}
	
	/// <summary>
	/// Load callback for both HUD kinds; it reads back the hud entry, type, show flag and optional
	/// value that ShowHUDEffect or ShowBuffHUD put into the request.
	/// </summary>
	public void LoadEffectHUD(realData_t data)
	{
		if( data == null || data.asset == null) return;
		
		XHUDObject hud_t = (XHUDObject)data.Get("hud");
		GameObject go = Instantiate(data.asset) as GameObject;
		// UI-layer assets, or any asset when there is no viewed entity with properties, go under
		// hudParent; other assets are attached to the viewed entity's hand camera.
		if(go.layer == GameDesignDataExtend.GetLayer(eLayer.UI) ||
			XEntityController.ViewEntity == null || XEntityController.ViewEntity.property == null)// UI면..
		{
			go.transform.parent = hudParent.transform;
			// The prefab scale is divided by the UI root's x scale, for example 2 / 0.0025 = 800
			// for a root scaled to 0.0025.
			go.transform.localScale = ((GameObject)data.asset).transform.localScale / uiRoot.transform.localScale.x;
		}
		else // 핸드에 붙여
		{
			go.transform.parent = XEntityController.ViewEntity.property.cam_Hand.transform;
		}
		go.transform.localPosition = Vector3.zero;
		go.transform.localRotation = Quaternion.identity;
		go.SetActive(false);
		hud_t.loadedHUD = go;
		
		int type = (int)data.Get("type");
		bool show = (bool)data.Get("show");
		XValue update = (XValue)data.Get("value"); 
		
		ShowHud(go, type, show, update);
	}
	
	/// <summary>
	/// Adds hitCreateCount inactive copies, then shuffles the whole pool in place: each slot i
	/// swaps with a random slot from i to the end, so with three effects slot 0 picks from 0..2,
	/// slot 1 from 1..2 and slot 2 keeps itself.
	/// </summary>
	public void LoadHitEffect(GameObject effect, int hitCreateCount)
	{
		if( effect == null )return;

		for( int i=0; i<hitCreateCount; ++i )
		{
			GameObject go = GameObject.Instantiate(effect) as GameObject;
			go.transform.parent = hitParent.transform;
			go.transform.localPosition = Vector3.zero;
			go.transform.localRotation = Quaternion.identity;
			HitEffect he = go.GetComponent<HitEffect>();
			hitEffects.Add(he);
			go.SetActive(false);
		}
		
		for( int i=0; i<hitEffects.Count; ++i )
		{
			HitEffect he = hitEffects[i];
			int rnd = UnityEngine.Random.Range(i, hitEffects.Count);
			hitEffects[i] = hitEffects[rnd];
			hitEffects[rnd] = he;
		}
	}
	
	public void LoadHitIndicator(GameObject effect)
	{
		if( effect == null )return;
		// Always adds ten indicators per call, scaled to 360 and left inactive until HitEffect
		// assigns a target.
		for( int i=0; i<10; ++i )
		{
			GameObject go = GameObject.Instantiate(effect) as GameObject;
			go.transform.parent = hitParent.transform;
			go.transform.localPosition = Vector3.zero;
			go.transform.localRotation = Quaternion.identity;
			go.transform.localScale = new Vector3(360.0f, 360.0f, 360.0f);
			XHitIndicator hi = go.GetComponent<XHitIndicator>();
			hitIndicator.Add(hi);
			go.SetActive(false);
		}
	}
	
	public void LoadHitHUD(GameObject effect)
	{
		if( effect == null ) return;
			
		GameObject go = GameObject.Instantiate(effect) as GameObject;
		go.transform.parent = hudParent.transform;
		go.transform.localPosition = Vector3.zero;
		go.transform.localRotation = Quaternion.identity;
		go.transform.localScale = effect.transform.localScale / uiRoot.transform.localScale.x;
		go.SetActive(false);
		hitHUD.Add(go);
	}
	
	int hitCount = 0, indicatorCount = 0;
	/// <summary>
	/// Plays a hit on the entity. A shooter's own hit effect object is fetched from the action data
	/// and used in place of the pool, and is only moved to the entity when it has no HitEffect
	/// component. Otherwise the next pooled effect is used. When the hit entity is the local
	/// viewer, an indicator is also pointed at the shooter.
	/// </summary>
	public void HitEffect(XRootEntity shooter, XRootEntity entity,
		TypeDefine.DAMAGE_TYPE dmgType, TypeDefine.HIT_TYPE hitType)
	{
		if(entity == null || entity.property == null) return;

		HitEffect hit = null;
		if( shooter!=null && shooter.hitEffectObject != null)
		{
			// 피격 이팩트인데 타격 파티클이 붙어서 나옴.
			var effect = XActionManager.ActionData.GetMPObject(shooter.hitEffectObject, true);
			hit = effect.GetComponent<HitEffect>();	
			if(hit == null)
			{
				effect.transform.position = entity.transform.position;
			}
		}
		else
		{
			if( hitEffects.Count <= 0 )return;
			// Round-robin: with three pooled effects, hitCount goes 0, 1, 2 and wraps back to 0
			// after the third hit.
			hit = hitEffects[hitCount++];
			if (hitCount >= hitEffects.Count) hitCount = 0;
		}

		if( hit != null )hit.SetEntity(entity, hitType);

		if( shooter!=null && entity.myViewer )
		{
			if( hitIndicator.Count <= 0 )return;
			XHitIndicator indicator = null;
			// Unlike hitCount, this cursor wraps before it is used, so it stays valid if the pool
			// shrank since the last call.
			if (indicatorCount >= hitIndicator.Count) indicatorCount = 0;
			indicator = hitIndicator[indicatorCount++];
			if( indicator != null ) indicator.Target = shooter.gameObject;
		}
	}
	
	/// <summary>
	/// Escalates through three hit HUD stages: it shows stage 0 first, stage 1 while 0 is active,
	/// and stage 2 while 1 is active.
	/// </summary>
	public void ShowHitHUD()
	{
		if(hitHUD[0] == null || hitHUD[1] == null || hitHUD[2] == null)return;
			
		if( hitHUD[1].activeSelf )
			hitHUD[2].SetActive(true);
		else if( hitHUD[0].activeSelf )
			hitHUD[1].SetActive(true);
		else
			hitHUD[0].SetActive(true);
	}

	/// <summary>
	/// Updates the indicator that already tracks this target. If there is none, it reuses an
	/// inactive one from the same prefab's pool, and otherwise instantiates a new one under
	/// effectParent. A copy without XThrowIndicator is left out of the pool and gets no parameters.
	/// </summary>
	public void ShowIndicator(GameObject indicatorObject, GameObject target, float totTime, float radius, eIndicatorType type, short level, bool isEnemy)
	{
		if(indicatorObject == null || target == null)return;
		
		objName = indicatorObject.name;
		if(!throwIndicator.ContainsKey(objName))
			throwIndicator[objName] = new List<XThrowIndicator>();
		List<XThrowIndicator> indicators = throwIndicator[objName];
		
		for( int i=0; i<indicators.Count; ++i )
		{
			if(indicators[i].Target == target)
			{
				indicators[i].SetParam(target, totTime, radius, type, level, isEnemy);
				return;
			}
		}
		
		XThrowIndicator indicator = null;
		for( int i=0; i<indicators.Count; ++i )
		{
			if(indicators[i].gameObject.activeSelf == false)
			{
				indicator = indicators[i];
				break;
			}
		}
		
		if( indicator == null )
		{
			GameObject go = Instantiate(indicatorObject) as GameObject;
			go.transform.parent = Instance.effectParent.transform;
			go.transform.localPosition = Vector3.zero;
			go.transform.localRotation = Quaternion.identity;
			go.transform.localScale = Vector3.one;
			indicator = go.GetComponent<XThrowIndicator>();
			if( indicator != null ) indicators.Add(indicator);
		}
		
		if( indicator != null )
		{
			indicator.SetParam(target, totTime, radius, type, level, isEnemy);
		}
	}
	
	/// <summary>
	/// Deactivates every indicator of this prefab that tracks the target, which makes it free for
	/// reuse by ShowIndicator.
	/// </summary>
	public void HideIndicator(GameObject indicatorObject, GameObject target)
	{
		if(indicatorObject == null || target == null)return;
		
		objName = indicatorObject.name;
		if(!throwIndicator.ContainsKey(objName))return;
		
		List<XThrowIndicator> indicators = throwIndicator[objName];
		for( int i=0; i<indicators.Count; ++i )
		{
			if(indicators[i].Target == target)
			{
				indicators[i].gameObject.SetActive(false);
			}
		}
	}

	public void IndicatorHP(GameObject indicatorObject, GameObject target, float HPRate)
	{
		if(indicatorObject == null || target == null)return;
		
		objName = indicatorObject.name;
		if(!throwIndicator.ContainsKey(objName))return;
		
		List<XThrowIndicator> indicators = throwIndicator[objName];
		for( int i=0; i<indicators.Count; ++i )
		{
			if(indicators[i].Target == target)
			{
				indicators[i].UpdateHP(HPRate);
			}
		}
	}
	
	/// <summary>
	/// The type indexes the uiUnitInfo prefab array; each new panel is tracked so that
	/// ClearUIEffect destroys it and SetUnitInfoVisible toggles it.
	/// </summary>
	public XUnitInfo GetUnitInfo(int type)
	{
		GameObject go = Instantiate(Instance.uiUnitInfo[type]) as GameObject;
		go.transform.parent = effectParent.transform;
		go.transform.localScale = Vector3.one;
		XUnitInfo info = go.GetComponent<XUnitInfo>();
		unitInfoList.Add(info);
		return info;
	}
	
	public XUnitInfo GetExistUnitInfo(ushort index)
	{
		// Returns the first panel whose entityIndex matches, or null when none does.
		return unitInfoList.Find(i => i.entityIndex == index);
	}
	
	public void SetUnitInfoVisible(bool visible)
	{
		for (int i = 0, end = unitInfoList.Count; i < end; i++)
		{
			unitInfoList[i].gameObject.SetActive(visible);
		}
	}
	
	public XUIBase GetUIUnit(TypeDefine.UI_CODE key)
	{
		XUIBase value = null;
		if(!activatedUIUnits.TryGetValue(key, out value))
			return null;
		return value;
	}
	#endregion
	
	public bool ExistUIUnit(TypeDefine.UI_CODE key)
	{
		return activatedUIUnits.ContainsKey(key);
	}
	
	/// <summary>
	/// Returns the registered unit or creates it; an entry whose unit was destroyed is removed
	/// first, so CreateUIUnit can add the key again without a duplicate-key error.
	/// </summary>
	public XUIBase GenerateUIUnit(TypeDefine.UI_CODE key, Transform parent = null)
	{
		XUIBase value = null;
		if(!activatedUIUnits.TryGetValue(key, out value))
			value = CreateUIUnit(key, parent);
		else if(value == null)
		{
			activatedUIUnits.Remove(key);
			value = CreateUIUnit(key, parent);
		}
		return value;
	}

	/// <summary>
	/// Flags only visible units to refresh their parameters; hidden units keep their flag as it is.
	/// </summary>
	public void UpdateUIParam()
	{
		foreach(XUIBase ui in activatedUIUnits.Values)
		{
			if(ui == null || ui.Visible == false) continue;
			ui.updateParam = true;
		}
	}
	
	public void Clear()
	{
		// Keys are copied first because removing from a Dictionary while enumerating it throws.
		List<TypeDefine.UI_CODE> keys = new List<TypeDefine.UI_CODE>();
		
		foreach(TypeDefine.UI_CODE key in activatedUIUnits.Keys)
			keys.Add(key);
		
		foreach(TypeDefine.UI_CODE key in keys)
		{
			if(activatedUIUnits[key] != null)
			{
				GameObject go = activatedUIUnits[key].gameObject;
				Destroy(go);
			}
			activatedUIUnits.Remove(key);
		}
		keys.Clear();
	}
	
	// 키에 해당되는 UI를 찾아 제거
	public void RemoveUI(TypeDefine.UI_CODE key)
	{
		XUIBase value = null;
		if(!activatedUIUnits.TryGetValue(key, out value))
			return;
		
		//----- 오브젝트 제거
		if(activatedUIUnits[key] != null)
		{
			GameObject go = activatedUIUnits[key].gameObject;
			// Destroyed immediately rather than at frame end, so nothing holds the unit's objects
			// once the key is gone.
			GameObject.DestroyImmediate(go);
		}
		
		//----- 딕셔너리 내용 제거
		activatedUIUnits.Remove(key);
		// Also sweeps out any other entries whose unit has been destroyed elsewhere, collecting
		// keys first for the same enumeration reason as in Clear.
		if(activatedUIUnits.ContainsValue(null))
		{
			List<TypeDefine.UI_CODE> keys = new List<TypeDefine.UI_CODE>();
			foreach(KeyValuePair<TypeDefine.UI_CODE, XUIBase> item in activatedUIUnits)
			{
				if(item.Value == null) keys.Add(item.Key);
			}
			foreach(TypeDefine.UI_CODE key2 in keys)
			{
				activatedUIUnits.Remove(key2);
			}
		}
	}
	
	/// <summary>
	/// UI 보기 / 가리기
	/// </summary>
	public bool GetVisible(TypeDefine.UI_CODE key)
	{
		XUIBase value = null;
		if(!activatedUIUnits.TryGetValue(key, out value))
			return false;
		return value.Visible;
	}
	/// <summary>
	/// A registered key with a destroyed unit is removed; an unregistered key is created only when
	/// asked to show, so hiding an unknown UI does nothing.
	/// </summary>
	public void SetVisible(TypeDefine.UI_CODE key, bool visible)
	{
		if(activatedUIUnits.ContainsKey(key))
		{
			if(activatedUIUnits[key] != null)
			{
				activatedUIUnits[key].SetVisible(visible);
			}
			else
				RemoveUI(key);
		}
		else // 모든 UI Visible/Invisible에 의해 처리
		{
			if(visible) 
			{
				XUIBase created = GenerateUIUnit(key);
				if(created != null) created.SetVisible(visible);
			}
		}
	}
	
	public void HideAllUI()
	{
		//visible true 인 UI 찾아서 비활성화
		foreach(KeyValuePair<TypeDefine.UI_CODE, XUIBase> item in activatedUIUnits)
		{
			if(item.Value == null || item.Value.Visible == false) continue;
			item.Value.SetVisible(false);
		}
		// Routes the NONE code through SetVisible as well: if it is registered it is hidden or,
		// when destroyed, removed; if not, the call does nothing.
		Instance.SetVisible(TypeDefine.UI_CODE.NONE, false);
	}
	
	/// <summary>
	/// New units are parented to the given transform or to mainUIs, take mainUIs' layer, and start
	/// inactive, so the caller must show them. The unit is registered only when the object has an
	/// XUIBase component.
	/// </summary>
	XUIBase CreateUIUnit(TypeDefine.UI_CODE key,  Transform parent)
	{
		UI_Table.Row uiData = XTableManager.TableUI.Get((TypeDefine.UI_CODE)(int)key);
		GameObject go = LoadGameData(uiData);

		if(parent != null)
			go.transform.parent = parent;
		else go.transform.parent = mainUIs.transform;
		
		go.transform.localPosition = Vector3.zero;
		go.transform.localRotation = Quaternion.identity;
		go.transform.localScale = Vector3.one;
		go.layer = mainUIs.layer;
		
		XUIBase value = go.GetComponent<XUIBase>();
		if(value == null)
		{
			return null;
		}
		activatedUIUnits.Add(key, value);
		go.SetActive(false);

		return value;
	}

	/// <summary>
	/// Returns null when the resource cannot be loaded; otherwise a copy is returned with the
	/// original's name, local transform and layer.
	/// </summary>
	public GameObject LoadGameData(UI_Table.Row uiData)
	{ 
		GameObject original = null;
		original = GetResData(uiData) as GameObject;
		if( original == null )
		{
			return null;
		}

		GameObject go = GameObject.Instantiate(original) as GameObject;
		go.name = original.name;
		
		go.transform.localPosition = original.transform.localPosition;
		go.transform.localRotation = original.transform.localRotation;
		go.transform.localScale = original.transform.localScale;
		go.layer = original.layer;
		
		return go;
	}
	
	// data >> file
	public UnityEngine.Object GetResData(UI_Table.Row uiData)
	{
		UnityEngine.Object original = null;
		//----- 업데이트 매니저에서 데이터 로드시도
		load_t ld = new load_t(this.gameObject, "", "ui", uiData.FOLDER, "ui", uiData.RESOURCE);
		realData_t rd = XUpdateManager.Open(ld);
		if( rd != null )
		{
			original = rd.asset;
		}
		return original;
	}

	/// <summary>
	/// 	시간을 HH:MM:SS / MM:SS의 형식의 문자열로 리턴, type 00만 구분
	/// </summary>
	public static string GetTimeString(float fSec, eTimeType type=eTimeType.HHMMSS)
	{
		// Negative input is clamped, so it formats as 00:00:00 or 00:00.
		if(fSec < 0)
		{
			fSec = 0;		//시간이 음수이면 0으로...
		}
		switch (type)
		{
		case eTimeType.HHMMSS:
			// Example: 3725.5 seconds gives hour 1, min 125.5 / 60 = 2 and sec 3725.5 % 60 = 5.5
			// truncated to 5, so the result is "01:02:05".
			int hour = (int)(fSec/3600);
			int min = (int)((fSec%3600)/60);
			int sec = (int)((fSec%60));
			uiSb.Length = 0;
			if(hour < 10) uiSb.Append(0);
			uiSb.Append(hour);
			uiSb.Append(":");
			if(min < 10) uiSb.Append(0);
			uiSb.Append(min);
			uiSb.Append(":");
			if(sec < 10) uiSb.Append(0);
			uiSb.Append(sec);
			return uiSb.ToString();
		default :
			// Any other type gives MM:SS with unbounded minutes; 125 seconds gives "02:05", and
			// 6000 seconds gives "100:00".
			min = (int)(fSec/60);
			sec = (int)(fSec%60);
			uiSb.Length = 0;
			if(min < 10) uiSb.Append(0);
			uiSb.Append(min);
			uiSb.Append(":");
			if(sec < 10) uiSb.Append(0);
			uiSb.Append(sec);
			return uiSb.ToString();
		}
	}

	// 구매금액 표시 스프라이트 이름 리턴
	public static string GetPriceSprite(int saleType)
	{
		// Sale type 1 maps to the gem icon, 3 to the money icon, and 2 and every unknown type to
		// the gold icon.
		switch(saleType)
		{
		case 2:
			return "icon_top_gold";
		case 3:
			return "icon_money";
		case 1:
			return "icon_top_gem";
		}
		return "icon_top_gold";
	}
}
