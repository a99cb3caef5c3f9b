/*
 * Switches between screens. LoadScene stops any running load, then runs LoadSceneType either
 * behind the loading fade or directly. LoadSceneType records the previous and new types, destroys
 * the current scene object and clears the UI, and instantiates the prefab mapped to the type under
 * this manager. It then calls InitScene, waits for the scene's StartLoad and fades the loading
 * screen out.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class XSceneObject
{
	public eSceneType sceneType;
	public GameObject sceneObject;
}

public class XSceneManager : MonoBehaviour
{
	public XSceneObject[] SceneObject;

	XBaseScene currentScene;
	eSceneType newSceneType;
	Coroutine loadRoutine;
	Coroutine startLoadRoutine;
	public static eSceneType prevSceneType;

	static XSceneManager instance;

	/// <summary>
	/// Set in Awake and null until then.
	/// </summary>
	public static XSceneManager Instance { get { return instance; } }
	public static T CurrentScene<T>() where T : XBaseScene
	{
		if (Instance == null || Instance.currentScene == null)
			return null;

		T result = Instance.currentScene as T;

		return result;
	}

	public static eSceneType CurrentSceneType
	{
		get
		{
			if (Instance == null)
			{
				return eSceneType.Null;
			}

			// Returns the target type as soon as LoadSceneType starts, even before the scene has
			// finished loading.
			return Instance.newSceneType;
		}
	}

	public XSceneObject GetSceneObject(eSceneType sceneType)
	{
		// The first matching entry wins; returns null when the type has no entry.
		for (int i = 0; i < SceneObject.Length; i++)
		{
			if (sceneType.Equals(SceneObject[i].sceneType))
			{
				return SceneObject[i];
			}
		}
		return null;
	}
	public void Clear()
	{
		if (currentScene != null)
		{
			DestroyResource();
			Destroy(currentScene.gameObject);
			currentScene = null;
			XUIManager.Instance.Clear();
		}
	}

	void DestroyResource()
	{
	}

	void Awake()
	{
		instance = this;
	}

	public void Initialize()
	{
	}

	public void LoadScene(eSceneType sceneType, bool bLoading = true)
	{
		// Stops a run started by name through the fade path, then the runs held in fields, so a
		// new request replaces any load in progress.
		StopCoroutine("LoadSceneType");
		if (loadRoutine != null)
		{
			StopCoroutine(loadRoutine);
			loadRoutine = null;
		}
		if (startLoadRoutine != null)
		{
			StopCoroutine(startLoadRoutine);
			startLoadRoutine = null;
		}
		if (bLoading)
			XUIManager.FadeInLoading(this, "LoadSceneType", sceneType, eLoadingType.Normal);
		else
			loadRoutine = StartCoroutine(LoadSceneType(sceneType));
	}

	public IEnumerator LoadSceneType(eSceneType sceneType)
	{
		prevSceneType = newSceneType;
		newSceneType = sceneType;

		if (sceneType == eSceneType.Lobby)
		{
			XUIManager.Instance.uiChat.OnClickDisconnectChannel();
		}

		XDevice.SetupFullscreenResolution();
		Clear();

		currentScene = CreateScene(sceneType);

		if (currentScene != null)
		{
			startLoadRoutine = StartCoroutine(currentScene.StartLoad());
			yield return startLoadRoutine;
			startLoadRoutine = null;
		}

		XUIManager.FadeOutLoading();
	}

	XBaseScene CreateScene(eSceneType sceneType)
	{
		XSceneObject sceneObj = GetSceneObject(sceneType);
		if (sceneObj == null || sceneObj.sceneObject == null)
		{
			return null;
		}

		GameObject scene = Instantiate<GameObject>(sceneObj.sceneObject);
		scene.transform.parent = transform;
		scene.transform.localPosition = Vector3.zero;

		XBaseScene result = scene.GetComponent<XBaseScene>();

		if (result == null)
		{
			return null;
		}

		result.NowSceneType = sceneType;
		// InitScene runs before StartLoad, so scene flags such as AutoHide are set before loading
		// begins.
		result.InitScene();

		return result;
	}
}
