/*
 * Persistent bootstrap component. Awake stores the singleton, keeps the object across scene loads
 * and keeps the screen awake. It then builds layer and mask tables indexed by eLayer, enables the
 * crash-reporting object, destroys the voice chat object and initialises the Facebook and Zendesk
 * SDKs. Start runs as a coroutine: it waits until XUpdateManager reports its update complete,
 * opens the Entity bundle to create the entity manager under this object, loads the Login scene
 * and sets up sound clip events. ReleaseMemory clears effect sounds and inactive UI draw calls,
 * then unloads unused assets and forces a garbage collection.
 */
using System.Collections;
using UnityEngine;
using Facebook.Unity;
using TypeDefine;

public class XMain : MonoBehaviour 
{
	public GameObject CrashlyticsObject;
	public GameObject VoiceChatObject;

	[HideInInspector] 
	public MAP_CODE mapKey = MAP_CODE.NONE;
	
	public static int[] Layers;
	public static int[] LayerMasks;
	
	static XMain instance = null;
	
	public string[] bundleUnload;
	
	public static XMain Instance
	{
		get
		{			
			return instance;
		}
	}
	
	void Awake()
	{
		instance = this;
		DontDestroyOnLoad(gameObject);
		Screen.sleepTimeout = -1;
		
		Layers = new int[ (int)eLayer.Max ];
		for (int i = 0; i < (int)eLayer.Max; i++)
		{
			// Each eLayer name must match a layer name defined in the project, because the enum's
			// text is what gets looked up.
			Layers[i] = LayerMask.NameToLayer( ((eLayer)i).ToString() );
		}
		
		LayerMasks = new int[ (int)eLayer.Max ];
		for (int i = 0; i < (int)eLayer.Max; i++)
		{
			// The mask is one bit per layer; for example, Layers[i] of 8 gives 1 << 8 = 256.
			LayerMasks[i] = 1 << Layers[i];
		}

		CrashlyticsObject.SetActive( true );

		Destroy( VoiceChatObject );
		VoiceChatObject = null;

		if( !FB.IsInitialized )
			FB.Init(() => {
				if( !FB.IsInitialized ) {
				} else {
					FB.ActivateApp();
				}
			}
		);
		else
			FB.ActivateApp();
		// Zendesk initialization
		ZendeskSDK.ZDKConfig.Initialize( gameObject , "https://support.example" ,
		                         "YOUR_ZENDESK_APP_ID",
		                         "YOUR_ZENDESK_CLIENT_ID");
		// Identify the current user (OPTIONAL)
		ZendeskSDK.ZDKConfig.AuthenticateAnonymousIdentity();
	}
	
	// Use this for initialization.
	private IEnumerator Start()
	{
		// Waits one frame at a time, so the bundle open below only happens after updates are
		// complete.
		while(!XUpdateManager.Instance.IsUpdateComplete())
		{
			yield return null;
		}
		
		load_t data = new load_t(this.gameObject, string.Empty, "Entity",  string.Empty, "Entity", "EntityManager");
		realData_t real = XUpdateManager.Open(data);
		// If the bundle gives no asset, no entity manager is created, but the Login scene still
		// loads.
		if (real != null)
		{
			GameObject manager = (GameObject)GameObject.Instantiate(real.asset);
			manager.transform.parent = this.transform;
		}
		
		XSceneManager.Instance.LoadScene(eSceneType.Login, true);

		XSoundManager.Instance.InitClipEventData();
	}

	public static void ReleaseMemory()
	{
		XSoundManager.Instance.ClearEffectSound();

		UIDrawCall.ReleaseInactive();

		// Unused assets are unloaded before the collection runs, and pending finalizers are
		// awaited after it.
		Resources.UnloadUnusedAssets();
		System.GC.Collect();
		System.GC.WaitForPendingFinalizers();
	}

	//	Zendesk이 종료되는 콜백
	void OnZendeskCallback(string results)
	{
		ZendeskSDK.ZDKConfig.CallbackResponse(results);
	}
}
