/*
 * Weapon component that attaches to a character mesh, fires hit-scan rays through an XRaycastFire
 * taken from XEntityManager, and drives the visual and sound feedback. Awake builds pools that
 * Fire later cycles through: ten shell casings per weapon, and one static pool of 30 trail (built)
 * objects shared by every weapon. It also adds a muzzle flash parented to flashPos. Fire copies
 * each ray into raycastFire, fires it and starts a trail toward the hit point; shell and flash
 * show only while the weapon is visible. Visibility depends on camView compared with the
 * controller's camera view. Sound events are keyed by clip name plus event time through
 * WeaponSoundEventList.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using TypeDefine;

public class XWeapon : X1st
{	
	public ITEM_SUB_TYPE m_weaponType;

	[HideInInspector]
	public ITEM_CODE m_itemCode;

	public string socketBone;

	[Range(0F,1F)]
	public float handPos_Male;

	[Range(0F,1F)]
	public float handPos_Female;

	/// <summary>
	/// Filled on the first SkinnMeshVisible call and cleared in OnDestroy.
	/// </summary>
	private SkinnedMeshRenderer[] skinn;

	public RuntimeAnimatorController[] controller;

	public WeaponSoundEventList[] animationEvents;

	public GameObject ejectShell;

	public Transform ejectShellPos;

	public float ejectShelldelay;

	/// <summary>
	/// Ring of ten pooled shell casings, created in Awake only when a stage exists and ejectShell
	/// is set.
	/// </summary>
	private GameObject[] shell;

	/// <summary>
	/// ejectshell increments this before use, so the first ejection uses slot 1, and the index
	/// wraps from 9 back to 0.
	/// </summary>
	private int shellCount;

	[HideInInspector]
	public XRaycastFire raycastFire;

	[HideInInspector]
	public bool isVisible;

	public GameObject flashPos;

	public GameObject flashEffect;

	public Vector3 flashScale = Vector3.one;

	private GameObject flash;

	public GameObject reloadObject;

	[HideInInspector]
	public GameObject reloadWeapon;

	public XSoundEventContainer commonSoundEvent;

	public GameObject built;

	/// <summary>
	/// Static: taken from the first pooling weapon's built prefab, with its x and y scale and z
	/// forced to 0.
	/// </summary>
	private static Vector3 builtScale = Vector3.zero;

	/// <summary>
	/// Ring index shared by all weapons; any weapon's OnDestroy resets it to 0.
	/// </summary>
	private static int builtCount = 0;

	/// <summary>
	/// Shared pool built once by the first weapon that has a built prefab; ClearBuiltEffect sets it
	/// to null so the next Awake builds it again.
	/// </summary>
	private static XBuilt[] builtActive;

	private int BUILT_MAX = 30;

	[Range(10F,1000F)]
	public float builtSpeed = 100F;

	/// <summary>
	/// Only ring slots divisible by this value spawn a trail; with 4, slots 0, 4, 8 … 28 spawn one.
	/// </summary>
	public int builtRandom = 4;

	public float builtScaleDelta = 50F;

	public float builtScaleMax = 50F;

	public GameObject[] hideObjectAtFire;

	/// <summary>
	/// Keyed by clip name followed by event time; InitAnimationEvents replaces it.
	/// </summary>
	private Dictionary<string, List<WeaponSoundEvent.SerializableEvent>> weaponSoundEventDic = new Dictionary<string, List<WeaponSoundEvent.SerializableEvent>>();

	private Dictionary<string, List<WeaponSoundEvent.SerializableEvent>> commonSoundEventDic = new Dictionary<string, List<WeaponSoundEvent.SerializableEvent>>();

	public override void Awake()
	{
		base.Awake();
		isVisible = true;
		// A first-person weapon hides its skinned meshes when the active camera is not first
		// person.
		if(XEntityController.Instance != null
			&& (XEntityController.Instance.eCameraView) != eCamera_View.eCAMERA_1st
			&& (camView) == eCamera_View.eCAMERA_1st)
		{
			SkinnMeshVisible( false );
		}


		// Without a stage, only visibility is set; raycastFire stays null, so Begin and Fire
		// return early.
		if (XStage.Instance == null)
			return;

		if (ejectShell != null)
		{
			shell = new GameObject[10];

			for (var j = 0; j < 10; j++)
			{
				shell[j] = (GameObject)GameObject.Instantiate(ejectShell);
				shell[j].name = "_shell";
				shell[j].SetActive(false);
			}
		}

		// builtActive is static, so only the first qualifying weapon builds the pool and later
		// weapons reuse it.
		if (built != null && builtActive == null)
		{
			builtScale = new Vector3(built.transform.localScale.x, built.transform.localScale.y, 0F);
			builtActive = new XBuilt[this.BUILT_MAX];

			for (var j = 0; j < this.BUILT_MAX; j++)
			{
				GameObject o = (GameObject)GameObject.Instantiate(built);
				builtActive[j] = o.GetComponent<XBuilt>();
				builtActive[j].transform.parent = XStage.Instance.effectInstacne.transform;
				builtActive[j].name = "_built";
				builtActive[j].gameObject.SetActive(false);
			}
		}

		if(flashEffect != null)
		{
			flash = (GameObject)GameObject.Instantiate(flashEffect);
			// The prefab's local transform is saved and then reapplied after reparenting, so those
			// values become an offset from flashPos.
			Vector3 position = flash.transform.localPosition;
			Vector3 scale = flash.transform.localScale;
			Quaternion angle = flash.transform.localRotation;
			flash.transform.parent = flashPos.transform;
			flash.transform.localPosition = position;
			flash.transform.localRotation = angle;
			flash.transform.localScale = scale;
			flash.SetActive(false);
		}

		if(flashPos != null)
		{
			flashPos.transform.localScale = flashScale;
		}

		raycastFire = XEntityManager.Instance.GetComponent<XRaycastFire>();
	}

	protected override void ResetObject()
	{
		base.ResetObject();

		if( XEntityController.Instance != null
		   && XEntityController.Instance.eCameraView != eCamera_View.eCAMERA_1st
		   && camView == eCamera_View.eCAMERA_1st)
		{
			SkinnMeshVisible( false );
		} else {
			SkinnMeshVisible( true );
		}
		// Objects hidden during firing are shown again whenever the weapon is reset.
		SetActiveObjectAtFire( true );
	}

	public void SetLayerInChild(GameObject targetObject, int layer){
		// GetComponentsInChildren includes the target itself and, by default, only active
		// children.
		Transform[] allchild = targetObject.GetComponentsInChildren<Transform>();
		
		for(int i = 0; i < allchild.Length; i++){ 
			allchild[i].gameObject.layer = layer; 
		}
	}

	public override void Start ()
	{
		base.Start();
	}

	public override void OnDestroy()
	{
		// Pooled shells and the reload copy are destroyed here; the shared built pool remains for
		// other weapons, and only its index is reset.
		base.OnDestroy();
		
		if (reloadWeapon != null) {
			Destroy( reloadWeapon );
			reloadWeapon = null;
		}

		if (shell != null) {
			for (int i = 0; i < shell.Length; ++i) {
				if (shell[i] != null)
					Destroy( shell[i] );
			}
			shell = null;
		}

		skinn = null;
		controller = null;

		builtCount = 0;

		animationEvents = null;
		commonSoundEvent = null;

		built = null;
	}

	/// <summary>
	/// Coroutine that waits frame by frame until the owner, its property and both meshes exist,
	/// then attaches the weapon to socketBone in the mesh that matches camView.
	/// </summary>
	private IEnumerator WeaponSocket(){
		while(parentEntity == null) {
			yield return null;
		}

		while(parentEntity.property == null) {
			yield return null;
		}

		while(parentEntity.property._3rd_Mesh == null || parentEntity.property._1st_Mesh == null) {
			yield return null;
		}

		GameObject mesh = null;
		if((camView) == eCamera_View.eCAMERA_1st)
		{
			mesh = parentEntity.property._1st_Mesh;
		}
		else
		{
			mesh = parentEntity.property._3rd_Mesh;
		}

		if(!string.IsNullOrEmpty(socketBone))
		{
			Transform[] a = mesh.GetComponentsInChildren<Transform>();
			for(int i = 0; i < a.Length; ++i){
				// The first transform named socketBone is used; if none matches, the weapon keeps
				// its current parent.
				if(a[i].name == socketBone)
				{
					transform.parent = a[i];
					transform.localRotation = Quaternion.identity;
					transform.localPosition = Vector3.zero;
					transform.localScale = Vector3.one;
					break;
				}
			}
		}

		if(hideObjectAtFire != null && hideObjectAtFire.Length > 0)
		{
			// Each object hidden at fire receives an update value built for the owner with no item
			// or action codes, and is then started.
			XValue value = XActionManager.MakeUpdateValue( parentEntity, parentEntity, 0, ITEM_CODE.NONE, ACTION_CODE.NONE, 0 );
			for(int i = 0; i < hideObjectAtFire.Length; i++)
			{
				hideObjectAtFire[i].SendMessage( "UpdateValue", value, SendMessageOptions.DontRequireReceiver );
				hideObjectAtFire[i].SendMessage( "NcStart"    ,        SendMessageOptions.DontRequireReceiver );
			}
		}

		
		if (reloadObject != null) {
			// Any earlier reload copy is destroyed so only one exists; the new copy sits inactive
			// beside the weapon, under the same parent.
			if( reloadWeapon != null)
				GameObject.Destroy (reloadWeapon);

			reloadWeapon = (GameObject)GameObject.Instantiate(reloadObject);
			reloadWeapon.transform.parent = transform.parent;
			reloadWeapon.SetActive (false);
		}

	}

	/// <summary>
	/// value must hold inaccuracy, range and force as boxed floats, then shoot count as a boxed
	/// int; unboxing throws if a type differs, for example an int passed for range.
	/// </summary>
	public void Begin(params object[] value)
	{
		if( raycastFire == null)
		{
			return;
		}

		raycastFire.DecalCreate();
		raycastFire.inaccuracy = (float)value[0];
		raycastFire.range = (float)value[1];
		raycastFire.force = (float)value[2];
		raycastFire.shootcount = (int)value[3];
	}

	/// <summary>
	/// Only affects first-person weapons; every skinned renderer also gets updateWhenOffscreen set
	/// to true.
	/// </summary>
	public void SkinnMeshVisible( bool enable )
	{

		if((camView) != eCamera_View.eCAMERA_1st)
		{
			return;
		}

		if (skinn == null) {
			skinn = gameObject.GetComponentsInChildren<SkinnedMeshRenderer>();
		}
		for (int i = 0; i < skinn.Length; ++i) {
			skinn[i].enabled = enable;
			skinn[i].updateWhenOffscreen = true;
		}

		isVisible = enable;
	}

	/// <summary>
	/// Counterpart for weapons that are not first person; it finds the MeshRenderers again on every
	/// call.
	/// </summary>
	public void MeshVisible( bool enable )
	{
		if((camView) == eCamera_View.eCAMERA_1st)
		{
			return;
		}
		
		MeshRenderer[] mesh = gameObject.GetComponentsInChildren<MeshRenderer>();
		for (int i = 0; i < mesh.Length; ++i) {
			mesh[i].enabled = enable;
		}
		
		isVisible = enable;
	}
	
	public override void Update()
	{
		base.Update();
		
	}
	/// <summary>
	/// Waits ejectShelldelay, then restarts the next pooled shell at ejectShellPos and pushes and
	/// spins it through its Rigidbody.
	/// </summary>
	IEnumerator ejectshell(){	
		yield return new WaitForSeconds(ejectShelldelay);
		shellCount++;
		if(shellCount > 9) {
			shellCount = 0;
		}
		// Deactivating first makes a shell that is still active re-enable, which restarts it.
		shell[shellCount].SetActive(false);
		shell[shellCount].SetActive(true);
		shell[shellCount].transform.position = ejectShellPos.transform.position;
		shell[shellCount].transform.rotation = ejectShellPos.transform.rotation;
		
		shell[shellCount].GetComponent<Rigidbody>().AddRelativeForce(30.0f, 30.0f, 0.0f);
		shell[shellCount].GetComponent<Rigidbody>().AddRelativeTorque(500.0f, 20.0f, 800.0f);
	}
	
	public void ejectbuilt(Vector3 dir, Vector3 dst)
	{
		if(built == null) {
			return;
		}

		// The ring advances for every ray, even when no trail is spawned.
		builtCount++;
		if( builtCount >= this.BUILT_MAX ) {
			builtCount = 0;
		}
		if( builtCount % builtRandom != 0 ) {
			return;
		}
		
		XBuilt item = builtActive[ builtCount ];
		
		if( item == null) return;
		
		item.gameObject.SetActive(false);
		item.gameObject.SetActive(true);
		
		item.transform.position = flashPos.transform.position;
		// delay is travel time; for example, a hit 50 units away at builtSpeed 100 gives 0.5
		// seconds.
		item.transform.forward = (dst - flashPos.transform.position).normalized;
		
		float dist = Vector3.Distance(dst, flashPos.transform.position);
		
		item.transform.localScale = builtScale;
		item.scaleDelta = builtScaleDelta;
		item.scaleMax = builtScaleMax;
		item.scale = 0.0f;
		item.delay = dist / builtSpeed;
		item.speed = builtSpeed;
		
		item.IsMine = parentEntity.myViewer;
	}

	public void Fire (List<fireray_t> firerays)
	{
		// Returns with nothing fired when Awake skipped setup or the owner or its property is
		// missing.
		if (raycastFire == null || parentEntity == null || parentEntity.property == null)
		{
			return;
		}

		// Enemies are tested against enemyMask and everyone else against mask.
		LayerMask mask = parentEntity.IsEnemy ? raycastFire.enemyMask : raycastFire.mask;

		for (int i = 0; i < firerays.Count; i++)
		{
			fireray_t fireray = firerays [i];
			// 탄환 궤적 계산
			raycastFire.fireray.caster = fireray.caster;
			raycastFire.fireray.position = fireray.position;
			raycastFire.fireray.forward = fireray.forward;
			raycastFire.fireray.up = fireray.up;
			raycastFire.fireray.right = fireray.right;
			raycastFire.Firebullet( fireray, mask );
			ejectbuilt(raycastFire.dir, raycastFire.dstPt);
		}

		// Shell and flash play once per Fire call, not once per ray.
		if(isVisible)
		{
			if(shell != null) {
				StartCoroutine("ejectshell");
			}
			
			if(flash != null){
				flash.SetActive(false);
				flash.SetActive(true);
			}
		}

		parentEntity.property.DelayFireMotion ();
	}

	public void Reload ()
	{
		if (parentEntity == null || 
		    parentEntity.property == null)
		{
			return;
		}
		
		// The reload state is requested only when no upper-body action is already running.
		if (!IsNowUpperAction()) {
			parentEntity.property.eUpperState = eANIMATION_UPPER.UPPER_RELOAD;
		}

	}

	private void ShotAction()
	{
	}

	/// <summary>
	/// Swaps the weapon's own MeshRenderer for the reload copy. It does nothing when the state
	/// already matches, or when this is the viewer's weapon and its view is not the active camera.
	/// </summary>
	public void doubleBarrelReload (bool enabled)
	{
		if (reloadWeapon == null)
			return;

		if (reloadWeapon.activeSelf == enabled)
			return;

		if (parentEntity.myViewer && camView != XEntityController.Instance.eCameraView)
			return;

		reloadWeapon.SetActive (enabled);
		reloadWeapon.transform.parent = transform.parent;
		reloadWeapon.transform.localRotation = Quaternion.identity;
		reloadWeapon.transform.localPosition = Vector3.zero;
		reloadWeapon.transform.localScale = Vector3.one;
		// Needs a MeshRenderer on this same object.
		gameObject.GetComponent<MeshRenderer> ().enabled = !enabled;
	}	

	#region EventCall

	public void InitAnimationEvents ()
	{
		// The gender index selects both the sound list and the controller, so controller must have
		// an entry at every index that animationEvents has.
		if (animationEvents != null &&
			parentEntity.table.GENDER.ToArrayIndex () < animationEvents.Length)
		{
			weaponSoundEventDic = animationEvents [parentEntity.table.GENDER.ToArrayIndex ()].GetClipSoundDictionary ();

			//	무기 애니메이션 이벤트 등록
			AnimationClip[] clips = controller[parentEntity.table.GENDER.ToArrayIndex ()].animationClips;
			for (int index = 0; index < clips.Length; ++index)
			{
				// Each clip of that controller gets a PlayEffect event registered through the
				// sound manager.
				XSoundManager.Instance.AddClipEvent(clips[index], "PlayEffect");
			}
		}

		//	캐릭터 발소리 이펙트
		//	CommonSoundEvents에서 타입별로 관리합니다.
		//	AnimationEvent는 clip별로 할당합니다. (무기별로 타입이 다르면 안됨)
		if (camView == eCamera_View.eCAMERA_1st && parentEntity.myHero && commonSoundEvent != null)
		{
			// Footstep sounds are loaded only for the hero's first-person weapon.
			commonSoundEventDic =  commonSoundEvent.animationEvents[parentEntity.table.GENDER.ToArrayIndex ()].GetClipSoundDictionary();
		}
	}

	/// <summary>
	/// eventData must be a key built the way GetClipSoundDictionary builds them. Weapon sounds play
	/// first, then hero footsteps, and each event plays one clip picked at random.
	/// </summary>
	public void PlayEffect(string eventData)
	{
		//	주인공의 1인칭과 다른 사람의 3인칭이 함께 사운드를 출력하는 실수를 방지함
		bool condition = (parentEntity.myViewer && camView == eCamera_View.eCAMERA_1st) ||
			(!parentEntity.myViewer && camView == eCamera_View.eCAMERA_3rd);
		if (!condition)
			return;

		//	무기 사운드 이펙트_우선 출력
		if (weaponSoundEventDic.ContainsKey (eventData) && weaponSoundEventDic [eventData] != null)
		{
			List<WeaponSoundEvent.SerializableEvent> pair = weaponSoundEventDic [eventData];
			for (int j = 0, length = pair.Count; j < length; ++j)
			{
				if (pair [j].audioClips == null ||
					pair [j].audioClips.Length <= 0)
					continue;

				// The integer Random.Range excludes its upper bound, so the index always falls
				// inside audioClips.
				AudioClip ac = pair [j].audioClips [UnityEngine.Random.Range (0, pair [j].audioClips.Length)];
				XSoundManager.Instance.PlayFXSound (ac, parentEntity.myViewer, transform.position, pair [j].soundLayer);
			}
		}

		//	캐릭터 발소리 이펙트_필요하면 출력
		if (camView == eCamera_View.eCAMERA_1st && parentEntity.myHero && commonSoundEventDic != null &&
			commonSoundEventDic.ContainsKey (eventData) && commonSoundEventDic [eventData] != null)
		{
			List<WeaponSoundEvent.SerializableEvent> pair = commonSoundEventDic [eventData];
			for (int j = 0, length = pair.Count; j < length; ++j)
			{
				if (pair [j].audioClips == null ||
					pair [j].audioClips.Length <= 0)
					continue;

				AudioClip ac = pair [j].audioClips [UnityEngine.Random.Range (0, pair [j].audioClips.Length)];
				XSoundManager.Instance.PlayFXSound (ac, parentEntity.myViewer, transform.position, pair [j].soundLayer);
			}
		}
	}

	public override void PlayEffect (int eventIndex)
	{
		//	주인공의 1인칭과 다른 사람의 3인칭이 함께 사운드를 출력하는 실수를 방지함
		//	SKILL, ITEM에 참조됨
		bool condition = (parentEntity.myViewer && camView == eCamera_View.eCAMERA_1st) ||
			(!parentEntity.myViewer && camView == eCamera_View.eCAMERA_3rd);
		if (!condition)
			return;

		// Decodes the packed index from GetAnimationEventArray; for example, 2003 gives category 2
		// and event 3.
		int categoryIndex = eventIndex / 1000;
		int atomIndex = eventIndex % 1000;

		WeaponSoundEvent.SerializableEvent atom = animationEvents [parentEntity.table.GENDER.ToArrayIndex ()].list [categoryIndex].animEvents [atomIndex];
		if (atom.audioClips == null ||
			atom.audioClips.Length <= 0)
			return;

		AudioClip ac = atom.audioClips [UnityEngine.Random.Range (0, atom.audioClips.Length)];
		XSoundManager.Instance.PlayFXSound (ac, parentEntity.myViewer, transform.position, atom.soundLayer);
	}

	public override void PlayEffectRandom (int eventIndex)
	{
		// The random pick happens inside PlayEffect; this call passes the index on unchanged.
		PlayEffect(eventIndex);
	}

	#endregion	//	EventCall

	//	씬 초기화에서 이펙트 초기화할 때 사용
	//	씬 시작시 새로 생성함
	//	object가 파괴되지 않음
	public static void ClearBuiltEffect(){
		builtActive = null;
	}

	public void SetActiveObjectAtFire(bool bShow)
	{
		// A missing array is skipped, and so are null entries in it.
		if( hideObjectAtFire == null)
			return;

		for(int i = 0 ; i < hideObjectAtFire.Length ; i++){
			if(hideObjectAtFire[i] == null)
				continue;

			hideObjectAtFire[i].SetActive( bShow );
		}
	}	
}

/// <summary>
/// Serialized sound events for one animation clip, named by clipName.
/// </summary>
[Serializable]
public class WeaponSoundEvent
{
	public string clipName;

	public SerializableEvent[] animEvents;

	/// <summary>
	/// Entries that are null or have no clip array stay null in the result, which keeps positions
	/// aligned with animEvents.
	/// </summary>
	public AnimationEvent[] GetAnimationEventArray(int eventIndex)
	{
		if (animEvents == null)
			return null;

		AnimationEvent[] events = new AnimationEvent[animEvents.Length];
		for (int i = 0; i < events.Length; ++i)
		{
			if (animEvents[i] == null || animEvents[i].audioClips == null)
				continue;

			AnimationEvent animEvent = new AnimationEvent();
			animEvent.functionName = animEvents[i].functionName;
			animEvent.time = animEvents[i].time;
			animEvent.messageOptions = SendMessageOptions.DontRequireReceiver;
			// Packs category and position as eventIndex * 1000 + i; this decodes correctly only
			// while i stays below 1000.
			animEvent.intParameter = eventIndex * 1000 + i;
			events[i] = animEvent;
		}
		return events;
	}

	[Serializable]
	public class SerializableEvent
	{
		public AudioClip[] audioClips;

		public float time;

		public string functionName;

		public eSoundLayer soundLayer = eSoundLayer.ThirdPriority;
	}
}

[Serializable]
public class WeaponSoundEventList
{
	public List<WeaponSoundEvent> list;

	/// <summary>
	/// Builds each key from clip name plus time; for example, "Fire" and 0.25 give "Fire0.25".
	/// Events that share both values go into one list.
	/// </summary>
	public Dictionary<string, List<WeaponSoundEvent.SerializableEvent>> GetClipSoundDictionary()
	{
		Dictionary<string, List<WeaponSoundEvent.SerializableEvent>> dic = new Dictionary<string, List<WeaponSoundEvent.SerializableEvent>>();
		StringBuilder keyBuilder = new StringBuilder();

		for (int i = 0; i < list.Count; ++i)
		{
			WeaponSoundEvent soundEvent = list[i];
			for (int j = 0; j < soundEvent.animEvents.Length; ++j)
			{
				// Setting Length to 0 lets one builder be reused for every key.
				keyBuilder.Length = 0;
				keyBuilder.Append(soundEvent.clipName);
				keyBuilder.Append(soundEvent.animEvents[j].time);

				string key = keyBuilder.ToString();
				if (!dic.ContainsKey(key))
					dic[key] = new List<WeaponSoundEvent.SerializableEvent>();

				dic[key].Add(soundEvent.animEvents[j]);
			}
		}
		return dic;
	}
}
