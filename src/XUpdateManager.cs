/*
 * Runs the startup patch flow of a Unity game and serves asset requests once patching is done. The
 * class is a singleton MonoBehaviour, and OnStartUpdate starts its main coroutine, StartUpdate.
 * StartUpdate runs these steps in order: read the remote config, load the checksum manifest into
 * checkSum, count uncached bundles, download them up to four at a time through Unity's versioned
 * cache, load the game tables, then load bundles into memory before setting IsComplete. After each
 * step it stops if an error popup is visible. The eFileAccess mode picks the asset source for all
 * of these paths: plain local files, Resources, or asset bundles. Static Open and the texture
 * helpers send requests either to the bundle loader or to a local load that reports back through a
 * callback.
 */
using Ionic.Zlib;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using UnityEngine;
using GameDesignData;
using com.adjust.sdk;

public class XUpdateManager : MonoBehaviour
{
	/// <summary>
	/// Set in Awake. Instance and the static helpers (Open, GetDataPath, the texture setters) read
	/// it, so they depend on Awake having run.
	/// </summary>
	static XUpdateManager instance = null;
	/// <summary>
	/// Reset to false by Awake and at the start of StartUpdate. It becomes true only after
	/// memoryCaching finishes.
	/// </summary>
	[HideInInspector] public bool IsComplete;
	/// <summary>
	/// When false, PreLoad downloads nothing, and StartUpdate sets cachingData to 0 so its wait
	/// loop does not block.
	/// </summary>
	public bool preLoad = false;
	public string clause1 = string.Empty;
	public string clause2 = string.Empty;
	public string updateURL = string.Empty;
	public string server = string.Empty;
	[HideInInspector] public eFILE_ACCESS eFileAccess;
	public string buildBundlePath;
	public string configPath;

	public eCHECKSUM eCheckSum;

	[HideInInspector] public string build_version = "0.0.1";
	[HideInInspector] public int versionCode = 0;
	[HideInInspector] public string cdn_version = "000";

	[HideInInspector] public float cachingPercent = 0;
	/// <summary>
	/// Count of bundles still to download. StartUpdate waits until it is zero or below. Awake and
	/// StartUpdate reset it to 999, StartUpdate sets it to 0 when no download applies, and
	/// OneDowndload or MultiDowndload set it to their list size and count it down.
	/// </summary>
	[HideInInspector] public int cachingData = 999;

	public string[] cacheFolder;
	public int maskVal;
	public LayerMask defineMask;

	[HideInInspector] public string apkName = "project_name";
	[HideInInspector] public string hashCode = "000000";
	public string szDefine = string.Empty;

	public GameObject dummyEntity;

	public bool introMovie = false;
	public bool isMovie = false;
	/// <summary>
	/// Incremented after each successful bundle or movie download. Download passes it with
	/// totalCount to SetDLText.
	/// </summary>
	private int currentDownload = 0;
	public int totalCount = 0;

	[System.NonSerialized]
	public int downloadSound = 0;

	[System.NonSerialized]
	public int diskSpace = 2000;
	/// <summary>
	/// Sum of the optional third manifest column for entries not yet cached. CheckSumOpen fills it,
	/// and DoMyWindow shows it divided by 1024.
	/// </summary>
	int totalMem = 0;
	public List<string> editorScenes = new List<string>();

	/// <summary>
	/// Maps a bundle path, relative to GetDataPath, to the hash string given to Hash128.Parse.
	/// CheckSumOpen clears and refills it, and every download, count and hash routine reads it.
	/// </summary>
	public Dictionary<string, string> checkSum = new Dictionary<string, string>();
	/// <summary>
	/// Holds uncached .mp4 entries that PreLoad sets aside from bundle downloads. MovieDownload
	/// compares each value with the string stored in PlayerPrefs under the lowercased name.
	/// </summary>
	public Dictionary<string, string> movieCheckSum = new Dictionary<string, string>();

	public Rect startRect = new Rect( 10, 10, 300, 50 );
	GUIStyle style = new GUIStyle();

	int backdoor = -1;

	[System.NonSerialized]
	public bool notice = true;
	[System.NonSerialized]
	public bool tutorial = true;

	/// <summary>
	/// Overwritten by the "-adjusttest" config line. StartUpdate passes it to Adjust.InitAdjust
	/// only after Config has run.
	/// </summary>
	public AdjustEnvironment adjustEnv = AdjustEnvironment.Production;

	public static XUpdateManager Instance
	{
		get { return instance; }
	}

	/// <summary>
	/// Returns the singleton's eFileAccess once XMain.Instance exists. Before that, every static
	/// path and load decision treats access as localfile.
	/// </summary>
	public static eFILE_ACCESS fileAccess
	{
		get
		{
			return XMain.Instance != null ? Instance.eFileAccess : eFILE_ACCESS.localfile;
		}
	}

	public bool IsUpdateComplete()
	{
		return IsComplete;
	}

	/// <summary>
	/// Registers the singleton, caps the writable cache at diskSpace megabytes and turns off cache
	/// compression. It also resets the progress and completion fields and clears the clause
	/// strings, which Config may fill later.
	/// </summary>
	void Awake()
	{
		instance = this;
		Cache cacheR = Caching.currentCacheForWriting;
		cacheR.maximumAvailableStorageSpace = diskSpace * 1024L * 1024L;

		Caching.compressionEnabled = false;

		cachingData = 999;
		cachingPercent = 0;
		IsComplete = false;

		notice = true;
		tutorial = true;

		clause1 = string.Empty;
		clause2 = string.Empty;

	}

	void Start()
	{
	}

	void MemoryCheck()
	{
	}

	/// <summary>
	/// Uses Android's StatFs on the persistent data path, so it works only on Android. Free bytes
	/// are block size times available blocks, for example 4096 × 1,000,000 = 4,096,000,000.
	/// </summary>
	long freeMemorySpace()
	{
		using (AndroidJavaObject stat = new AndroidJavaObject ( "android.os.StatFs", Application.persistentDataPath ))
		{
			return stat.Call<long>( "getBlockSizeLong" ) * stat.Call<long>( "getAvailableBlocksLong" );
		}
	}

	void OnGUI()
	{
	}

	/// <summary>
	/// Window function for a GUI window. It shows free disk, needed download size and the process
	/// working set, each divided by 1024 to give KB. Passing the full screen rect to DragWindow
	/// lets the window be dragged from any point inside it.
	/// </summary>
	void DoMyWindow( int windowID )
	{
		long memorySpace = 0;
		System.Diagnostics.Process processInfo = System.Diagnostics.Process.GetCurrentProcess();
		memorySpace = processInfo.WorkingSet64;

		string szText = "Available disk space : " + (freeMemorySpace() / 1024) +
						" KB\r\nNeeded disk space : " + (totalMem / 1024) +
						" KB\r\nUsed RAM : " + (memorySpace / 1024) + " KB";

		GUI.Label(new Rect(0, 0, startRect.width, startRect.height), szText, style);
		GUI.DragWindow(new Rect(0, 0, Screen.width, Screen.height));
	}

	public void Initialize()
	{

	}

	public void OnStartUpdate()
	{
		StartCoroutine(StartUpdate());
	}

	/// <summary>
	/// Each step is awaited before the next, because later steps read state set by earlier ones.
	/// Config sets paths and the Adjust environment, CheckSumOpen fills checkSum, and PreLoad sets
	/// cachingData.
	/// </summary>
	IEnumerator StartUpdate()
	{
		MemoryCheck();

		cachingData = 999;
		cachingPercent = 0;
		IsComplete = false;

		currentDownload = 0;

		// No download happens without preload or in the local file modes, so cachingData drops to
		// 0 here. Otherwise the wait loop further down would never end.
		if (preLoad == false || eFileAccess == eFILE_ACCESS.localfile || eFileAccess == eFILE_ACCESS.localpackfile)
		{
			cachingData = 0;
		}

		cachingPercent = 0;
		IsComplete = false;


		// Waits for the system text table so that any popup shown by the next steps can be
		// localized.
		while (XTableManager.binitSystemText == false)
		{
			yield return null;
		}

		yield return StartCoroutine(Config());
		// Config reports failures, an old build or server maintenance through popups. Any visible
		// error or message popup stops the flow here.
		if (XUIManager.Instance.uiErrorPopup.Visible == true ||
			 XUIManager.Instance.uiMsgPopup.Visible == true)
		{
			yield break;
		}

		Adjust.InitAdjust(adjustEnv);

		yield return null;


		// GetInt returns 0 when the key is absent, so the clause UI appears until another part of
		// the game stores a nonzero value.
		if (PlayerPrefs.GetInt("clause") == 0)
		{
			XUIManager.Instance.uiClause.SetVisible(true);
		}

		// Polls every 0.1 s and continues only once the clause UI has been closed.
		while (XUIManager.Instance.uiClause.Visible)
		{
			yield return new WaitForSeconds(0.1f);
		}

		if (XUIManager.Instance.uiLogo != null)
		{
			XUIManager.Instance.uiLogo.StartPatch();
		}

		if (Application.internetReachability == NetworkReachability.NotReachable)
		{
			XUIManager.ShowErrorPopup(eErrorPopupType.RESPONSE_USE_NETWORK);
			yield break;
		}

		yield return StartCoroutine(CheckSumOpen());
		if (XUIManager.Instance.uiErrorPopup.Visible == true)
		{
			yield break;
		}

		// Sets totalCount first. If PreLoad gets past its early exits, it overwrites totalCount
		// with its own patch list size.
		DowndLoadCount();
		yield return StartCoroutine(PreLoad());
		if (XUIManager.Instance.uiErrorPopup.Visible == true)
		{
			yield break;
		}

		yield return StartCoroutine(XTableManager.Instance.StartTable());
		if (XUIManager.Instance.uiErrorPopup.Visible == true)
		{
			yield break;
		}

		// Blocks until the download routines have counted cachingData down to zero.
		while (cachingData > 0)
		{
			yield return null;
		}

		if (XUIManager.Instance.uiLogo != null)
		{
			XUIManager.Instance.uiLogo.SetLoadingValue(1);
		}

		yield return StartCoroutine(memoryCaching());
		IsComplete = true;
		System.GC.Collect();
		Resources.UnloadUnusedAssets();
		System.GC.WaitForPendingFinalizers();
	}

	/// <summary>
	/// Reloads bundles into memory through memoryCaching. IsComplete is set only after the
	/// collection and unload calls, so nothing sees completion before memory is trimmed.
	/// </summary>
	public IEnumerator cachingAfterUnload()
	{
		yield return StartCoroutine(memoryCaching());
		System.GC.Collect();
		Resources.UnloadUnusedAssets();
		System.GC.WaitForPendingFinalizers();
		IsComplete = true;
	}

	/// <summary>
	/// Loads every manifest bundle except those under the top folders "map" or "table" and any .mp4
	/// entry. It uses four slots: 1 means the slot needs a bundle, 2 means it is loading, 0 means
	/// no work is left. For example, with 10 bundles the first frame fills slots 0–3 with entries
	/// 0–3. Each completion returns its slot to 1 and lowers the remaining count, and the loop ends
	/// when that count reaches 0.
	/// </summary>
	public IEnumerator memoryCaching()
	{
		float tempDelay = 0;
		if (XUIManager.Instance.uiLogo != null)
		{
			XUIManager.Instance.uiLogo.SetLoadingValue(1);
		}

		if (IsBundle() == false)
		{
			yield break;
		}

		string textMsg = GameDesignDataExtend.GetLocalize( eSimpleMsgType.GAME_DATA_INFO.ToString() );
		if (XUIManager.Instance.uiLogo != null)
		{
			XUIManager.Instance.uiLogo.SetPatchText(textMsg);
		}

		List<string> patchList = new List<string>();
		foreach (KeyValuePair<string, string> entry in checkSum)
		{
			string[] fileName = entry.Key.Split(new char[] { '/' });

			// The first path segment decides the exclusion, so "Table/x.bundle" is skipped as well
			// because the comparison is lowercased.
			if (fileName[0].ToLower() == "map" ||
				fileName[0].ToLower() == "table")
			{
				continue;
			}

			if (entry.Key.ToLower().Contains(".mp4"))
			{
				continue;
			}
			patchList.Add(entry.Key);
		}

		byte[] isLoad = new byte[4];
		string[] bundlename = new string[4];
		for (int i = 0; i < 4; i++)
		{
			isLoad[i] = 1;
		}
		int patchIndex = 0;
		int memchacing = patchList.Count;
		while (true)
		{
			if (memchacing <= 0)
			{
				break;
			}

			for (int i = 0; i < 4; i++)
			{
				if (isLoad[i] == 1)
				{
					// Once the list runs out, the slot is parked at 0 and skipped from then on.
					if (patchIndex >= patchList.Count)
					{
						isLoad[i] = 0;
						continue;
					}
					bundlename[i] = patchList[patchIndex++];
				}
			}

			for (int i = 0; i < 4; i++)
			{
				if (isLoad[i] == 0)
					continue;

				if (isLoad[i] == 1)
				{
					isLoad[i] = 2;
					string folder = Path.GetDirectoryName(bundlename[i].ToLower());
					string file = Path.GetFileNameWithoutExtension(bundlename[i].ToLower());

					// The bundle load is started only once per assignment, because the slot moves
					// to 2 right away and later frames only poll it.
					StartCoroutine(preBundleAdd(new load_t(gameObject, string.Empty, folder, string.Empty, file, string.Empty)));
				}

				string name = Path.GetFileNameWithoutExtension(bundlename[i].ToLower());

				// Completion is checked in XLoadList by the lowercased file name without
				// extension. A slot reset to 1 picks up the next name on the next frame.
				if (XLoadList.IsLoadComplete(name.ToLower()))
				{
					isLoad[i] = 1;
					--memchacing;
				}

				if (XUIManager.Instance.uiLogo != null)
				{
					// Progress is done bundles over total bundles. With 10 bundles and 4 remaining
					// it is 6/10 = 0.6. An empty list never reaches this point because the loop
					// breaks first.
					XUIManager.Instance.uiLogo.SetLoadingValue((float)(patchList.Count - memchacing) / (float)patchList.Count);
				}
			}

			// tempDelay starts at 0, so the info popup shows on the first frame and then every 3
			// seconds.
			tempDelay -= Time.deltaTime;
			if (tempDelay <= 0)
			{
				XUIManager.ShowSimpleMsgPopup(eSimpleMsgType.GAME_DATA_INFO, 2.0f);
				tempDelay = 3.0f;
			}

			yield return null;
		}

		if (XUIManager.Instance.uiLogo != null)
		{
			XUIManager.Instance.uiLogo.SetLoadingValue(1);
		}

		XUIManager.HideSimpleMsgPopup( eSimpleMsgType.GAME_DATA_INFO );

		patchList.Clear();
	}


	bool IsBundle()
	{
		if (fileAccess == eFILE_ACCESS.localbundle || fileAccess == eFILE_ACCESS.serverbundle)
		{
			return true;
		}

		return false;
	}


	/// <summary>
	/// If PlayerPrefs "downloadMovie" equals 2, it marks the intro movie as present and takes one
	/// off totalCount. Otherwise it only sets the patch text.
	/// </summary>
	IEnumerator IntroMovie()
	{
		if (XUIManager.Instance.uiLogo != null)
		{
			XUIManager.Instance.uiLogo.SetPatchText("Download Intro Movie");
		}

		int downoadMovie = PlayerPrefs.GetInt("downloadMovie");
		if (downoadMovie == 2)
		{
			introMovie = true;
			Instance.totalCount--;
			yield break;
		}
	}

	/// <summary>
	/// Counts manifest entries whose URL and hash are not in Unity's cache, then subtracts one. For
	/// example, 5 entries with 2 cached give 3, and the final value is 2. It leaves the previous
	/// value when not in a bundle mode and 0 when checkSum is empty.
	/// </summary>
	void DowndLoadCount()
	{
		if (IsBundle() == false)
			return;

		totalCount = 0;

		if (checkSum.Count <= 0)
		{
			return;
		}

		foreach (KeyValuePair<string, string> entry in checkSum)
		{
			bool isCached = Caching.IsVersionCached(GetDataPath() + entry.Key.ToLower(), Hash128.Parse(entry.Value));
			if (isCached == true)
			{
				continue;
			}
			totalCount++;
		}

		--totalCount;
	}

	/// <summary>
	/// Does nothing outside the bundle modes. Otherwise it starts XBundle.Download on the singleton
	/// and yields each frame until XLoadList reports the file as loaded.
	/// </summary>
	IEnumerator preBundleAdd(load_t _data)
	{
		if ((fileAccess == eFILE_ACCESS.localbundle || fileAccess == eFILE_ACCESS.serverbundle) == false)
			yield break;

		Instance.StartCoroutine(XBundle.Download(_data));
		while (XLoadList.IsLoadComplete(_data.file) == false)
			yield return null;

		yield return null;
	}


	/// <summary>
	/// Downloads only when all three hold: a bundle mode, preLoad set, and a non-empty checkSum. It
	/// rebuilds movieCheckSum from uncached .mp4 entries and downloads the remaining uncached
	/// bundles through MultiDowndload.
	/// </summary>
	IEnumerator PreLoad()
	{
		if (IsBundle() == false)
		{
			yield break;
		}

		if (preLoad == false)
		{
			yield break;
		}

		if (checkSum.Count <= 0)
		{
			yield break;
		}

		List<string> patchList = new List<string>();
		movieCheckSum.Clear();
		patchList.Clear();

		foreach (KeyValuePair<string, string> entry in checkSum)
		{
			// Uses the same URL prefix and hash as Download, so an entry counted as cached here is
			// one LoadFromCacheOrDownload would not fetch again.
			bool isCached = Caching.IsVersionCached(GetDataPath() + entry.Key.ToLower(), Hash128.Parse(entry.Value));
			if (isCached == true)
			{
				continue;
			}

			if (entry.Key.ToLower().Contains(".mp4"))
			{
				movieCheckSum[entry.Key] = entry.Value;
				continue;
			}

			patchList.Add(entry.Key);
		}

		if (patchList.Count > 0)
		{
			// On mobile data it shows a Wi‑Fi warning. The loop below then holds the download
			// until every error popup is closed.
			if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
			{
				XUIManager.ShowErrorPopup(eErrorPopupType.RESPONSE_USE_WIFI);
				StopCoroutine("MultiDowndload");
				StopCoroutine("OneDowndload");
			}

			WaitForSeconds delay = new WaitForSeconds( 0.1f );
			while( XUIManager.Instance.uiErrorPopup.Visible == true )
			{
				yield return delay; 
			}
		}


		totalCount = patchList.Count;

		yield return StartCoroutine(MultiDowndload(patchList));
		yield return null;
	}

	/// <summary>
	/// Downloads the list one at a time. cachingData drops for each download whose state comes back
	/// done, and Download marks the state done on both its success and error paths.
	/// </summary>
	IEnumerator OneDowndload(List<string> _patchList)
	{
		string url = GetDataPath();

		AssetbundleAsyncState state = new AssetbundleAsyncState();
		cachingData = _patchList.Count;
		for (int i = 0; i < _patchList.Count; i++)
		{
			yield return StartCoroutine(Download(url + _patchList[i], _patchList[i], state));
			if (state.isDone == true)
			{
				state.Init();
				state.waitdelay = 30.0f;
				--cachingData;
			}
		}

		_patchList.Clear();
	}

	/// <summary>
	/// Downloads the list with four slots in the same 1/2/0 scheme as memoryCaching. Each slot has
	/// its own AssetbundleAsyncState that Download updates. The loop ends when cachingData reaches
	/// 0 or any failure is detected.
	/// </summary>
	IEnumerator MultiDowndload(List<string> _patchList)
	{
		string url = GetDataPath();

		AssetbundleAsyncState[] state = new AssetbundleAsyncState[4];
		Coroutine[] routine = new Coroutine[4];
		byte[] isLoad = new byte[4];
		string[] bundlename = new string[4];
		cachingData = _patchList.Count;
		for (int i = 0; i < 4; i++)
		{
			isLoad[i] = 1;
			state[i] = new AssetbundleAsyncState();
			state[i].waitdelay = 30.0f;
		}
		int patchIndex = 0;
		while (true)
		{
			if (cachingData <= 0)
			{
				break;
			}

			for (int i = 0; i < 4; i++)
			{
				if (isLoad[i] == 1)
				{
					if (patchIndex >= _patchList.Count)
					{
						isLoad[i] = 0;
						continue;
					}
					bundlename[i] = _patchList[patchIndex++];
					state[i].Init();
					state[i].waitdelay = 30.0f;
				}
			}

			for (int i = 0; i < 4; i++)
			{
				if (isLoad[i] == 0)
					continue;

				if (isLoad[i] == 1)
				{
					isLoad[i] = 2;
					routine[i] = StartCoroutine(Download(url + bundlename[i], bundlename[i], state[i]));
				}

				// A finished slot with an empty error frees itself for the next entry. An error
				// shows a popup, stops all four routines, disposes their WWW objects and exits
				// with cachingData still above zero. StartUpdate then sees the popup and stops
				// instead of waiting.
				if (state[i].isDone == true)
				{
					if (state[i].error.Length <= 0)
					{
						--cachingData;
						isLoad[i] = 1;
					}
					else
					{
						XUIManager.ShowErrorPopup(eErrorPopupType.BUNDLE_DOWNLOAD_FAIL);
						for (int j = 0; j < 4; j++)
						{
							if (routine[j] != null)
							{
								StopCoroutine(routine[j]);
							}
						}
						for (int j = 0; j < 4; j++)
						{
							if (state[j].www != null)
							{
								state[j].www.Dispose();
								state[j].www = null;
							}
						}
						yield break;
					}
				}
			}

			// Stall check. Download resets stopDelaydelay to 20 s whenever progress changes and
			// counts it down while progress stays the same. If every in-flight slot has reached
			// zero, the batch counts as failed. For example, two active slots where one still has
			// 5 s left do not trigger it.
			bool bAllStop = true;
			bool bAllEnd = true;

			for (int i = 0; i < 4; i++)
			{
				if (isLoad[i] == 2)
				{
					bAllEnd = false;
					if (0 < state[i].stopDelaydelay)
					{
						bAllStop = false;
					}
				}
			}

			if (bAllEnd == false && bAllStop == true)
			{
				XUIManager.ShowErrorPopup(eErrorPopupType.BUNDLE_DOWNLOAD_FAIL);
				for (int j = 0; j < 4; j++)
				{
					if (routine[j] != null)
					{
						StopCoroutine(routine[j]);
					}
				}
				for (int j = 0; j < 4; j++)
				{
					if (state[j].www != null)
					{
						state[j].www.Dispose();
						state[j].www = null;
					}
				}
				yield break;
			}

			yield return null;
		}
		// Clears the caller's list. SoundDownload clears its list again afterwards.
		_patchList.Clear();
		yield return null;
	}

	/// <summary>
	/// Because a coroutine cannot return a value, the result is copied field by field into the
	/// caller's _data. In bundle modes it first waits for XLoadList to finish the load that Open
	/// started, then reads the loaded entry.
	/// </summary>
	public IEnumerator GetFile(load_t _header, realData_t _data)
	{
		realData_t data = Open(_header);
		if (fileAccess == eFILE_ACCESS.localbundle || fileAccess == eFILE_ACCESS.serverbundle)
		{
			while (XLoadList.IsLoadComplete(_header.file) == false)
			{
				yield return null;
			}
			data = XLoadList.Get(_header);
		}

		_data.asset = data.asset;
		_data.name = _header.file;
		_data.assetBundle = data.assetBundle;
		_data.hashValue = data.hashValue;

		yield return null;
	}

	/// <summary>
	/// In bundle modes it starts XBundle.LoadBundle. It returns a result right away only if the
	/// file is already loaded and the header has no callback, and returns null otherwise. In local
	/// modes it builds the data and hands it to the callback named by callbackFunc (via
	/// SendMessage), or to callbackAction, or returns it when there is neither.
	/// </summary>
	public static realData_t Open(load_t _header)
	{
		if (fileAccess == eFILE_ACCESS.localbundle || fileAccess == eFILE_ACCESS.serverbundle)
		{
			Instance.StartCoroutine(XBundle.LoadBundle(_header));
			if (XLoadList.IsLoadComplete(_header.file) && _header.IsNullCallback() )
			{
				return XBundle.bundleGet( _header );
			}
		}
		else
		{
			string temp = string.Empty;
			realData_t data = new realData_t();

			if (fileAccess == eFILE_ACCESS.localfile)
			{
				// Keys with one of the listed extensions are used as they are. All other keys get
				// ".prefab" appended.
				string ext = ".prefab";
				if (_header.key.Contains(".png") ||
					 _header.key.Contains(".jpg") ||
					 _header.key.Contains(".psd") ||
					 _header.key.Contains(".wav") ||
					 _header.key.Contains(".mp3") ||
					 _header.key.Contains(".asset"))
				{
					ext = string.Empty;
				}

				temp = GetDataPath() + _header.path + "/"
				+ (string.IsNullOrEmpty(_header.folder1) ? string.Empty : _header.folder1 + "/")
				+ (string.IsNullOrEmpty(_header.folder2) ? string.Empty : _header.folder2 + "/")
				+ _header.key + ext;

				data.asset = null;
			}
			else if (fileAccess == eFILE_ACCESS.localpackfile)
			{
				string key = _header.key;
				if (_header.key.Contains(".png") ||
					 _header.key.Contains(".jpg") ||
					 _header.key.Contains(".psd") ||
					 _header.key.Contains(".wav") ||
					 _header.key.Contains(".mp3") ||
					 _header.key.Contains(".asset"))
				{
					// Resources.Load takes paths without extensions, so the key is cut at its
					// first dot. For example, path "ui", folder1 "icon" and key "a.png" give
					// "data/ui/icon/a".
					string[] keyarray = _header.key.Split(new char[] { '.' });
					key = keyarray[0];
				}

				temp = "data/" + _header.path + "/"
				+ (string.IsNullOrEmpty(_header.folder1) ? string.Empty : _header.folder1 + "/")
				+ (string.IsNullOrEmpty(_header.folder2) ? string.Empty : _header.folder2 + "/")
				+ key;

				data.asset = Resources.Load(temp);
			}

			// Falls back to the header's file name when the key is empty.
			data.name = _header.key;
			if (_header.key.Length <= 0)
			{
				data.name = _header.file;
			}

			data.assetBundle = null;
			data.hashValue = _header.hashValue;

			try
			{
				if (string.IsNullOrEmpty(_header.callbackFunc) == false)
				{
					_header.gameObject.SendMessage(_header.callbackFunc, data);
				}
				else if (_header.callbackAction != null)
				{
					_header.callbackAction(data);
				}
				else
				{
					return data;
				}
			}
			catch (System.Exception)
			{
				data = null;
			}
		}

		return null;
	}

	public static void Remove(string _szKey)
	{
		XLoadList.Remove(_szKey);
	}

	public static void RemoveAll()
	{
		XLoadList.RemoveAll();
	}

	/// <summary>
	/// Stores the manifest hash string in PlayerPrefs under the lowercased name. Hash looks up that
	/// lowercased name, so an entry found only under a differently cased key stores the string form
	/// of Hash128.Parse("0").
	/// </summary>
	public void RegSave(string _file)
	{
		string hashCode = "0";
		hashCode = Hash(_file.ToLower()).ToString();
		PlayerPrefs.SetString(_file.ToLower(), hashCode);
	}

	/// <summary>
	/// Returns the manifest hash for an exact key match, or Hash128.Parse("0") when the key is
	/// absent.
	/// </summary>
	public Hash128 Hash(string _file)
	{
		if (!checkSum.ContainsKey(_file))
		{
			return Hash128.Parse("0");
		}

		string hash = checkSum[_file];
		Hash128 hashReal = Hash128.Parse(hash);
		return hashReal;
	}

	/// <summary>
	/// Reads the manifest value as a decimal uint. uint.Parse throws on values that are not decimal
	/// digits, such as hex hash strings.
	/// </summary>
	public uint CRC(string _file)
	{
		if (!checkSum.ContainsKey(_file))
		{
			return 0;
		}

		string hash = checkSum[_file];
		uint hashReal = uint.Parse(hash);
		return hashReal;
	}

	/// <summary>
	/// Fetches one bundle through Unity's versioned cache and reports through _state. The state
	/// tracks progress, the stall timer used by MultiDowndload, the live WWW so a caller can
	/// dispose it, and finally isDone and error. Progress text is updated every frame, and a
	/// "downloading" popup appears every 30 s of waitdelay.
	/// </summary>
	IEnumerator Download(string _szPath, string _file, AssetbundleAsyncState _state)
	{
		WWW www = WWW.LoadFromCacheOrDownload(_szPath, Hash(_file));
		while (!www.isDone)
		{
			if (_state.fProgress == www.progress)
			{
				_state.stopDelaydelay -= Time.deltaTime;
			}
			else
			{
				_state.stopDelaydelay = 20.0f;
			}

			_state.www = www;
			_state.fProgress = www.progress;
			if (string.IsNullOrEmpty(www.error) == false)
			{
				break;
			}

			_state.waitdelay -= Time.deltaTime;
			if (_state.waitdelay <= 0)
			{
				XUIManager.ShowSimpleMsgPopup(eSimpleMsgType.FILE_DOWNLOAD_ING,2.0f);
				_state.waitdelay = 30.0f;
			}

			if (XUIManager.Instance.uiLogo != null)
			{
				XUIManager.Instance.uiLogo.SetLoadingValue(_state.fProgress);
				XUIManager.Instance.uiLogo.SetDLText(currentDownload, totalCount);
			}
			yield return null;
		}

		if (www.assetBundle == null || string.IsNullOrEmpty(www.error) == false)
		{
			_state.isDone = true;
			_state.error = www.error;
			www.Dispose();
			www = null;
			_state.www = null;
			XUIManager.ShowErrorPopup(eErrorPopupType.BUNDLE_DOWNLOAD_FAIL);
			yield break;
		}
		else
		{
			// The bundle is only needed in the cache, so it is unloaded at once with its assets.
			// The hash is then recorded and the download counter advanced.
			www.assetBundle.Unload(true);
			www.Dispose();
			www = null;

			_state.isDone = true;
			_state.error = string.Empty;
			_state.www = null;
			RegSave(_file.ToLower());
			currentDownload++;

			System.GC.Collect();
			Resources.UnloadUnusedAssets();
			System.GC.WaitForPendingFinalizers();
		}

		yield return null;
	}

	/// <summary>
	/// Runs only in serverbundle mode. It makes up to three attempts and stops at the first that
	/// succeeds. If all three fail, the last error is shown in CONFIG_DOWNLOAD_FAIL. waitdelay
	/// carries across attempts, so the first popup comes after 5 s and later ones every 7 s.
	/// </summary>
	IEnumerator Config()
	{
		string szPath = string.Empty;
		if (eFileAccess == eFILE_ACCESS.serverbundle)
		{
			string temp = Instance.configPath + "/" + GetBundleTarget() + "/" + Instance.cdn_version + "/";
			// The current time as a query string makes each request URL differ from second to
			// second.
			szPath = temp + "config.txt" + "?" + System.DateTime.Now.ToString("yyyy/MM/dd/hh/mm/ss");
		}
		else
		{
			yield break;
		}

		float waitdelay = 5.0f;
		string wwwError = string.Empty;
		for (int i = 0; i < 3; i++)
		{
			using (WWW www = new WWW(szPath))
			{
				while (!www.isDone)
				{
					if (string.IsNullOrEmpty(www.error) == false)
					{
						break;
					}

					waitdelay -= Time.deltaTime;
					if (waitdelay <= 0)
					{
						XUIManager.ShowSimpleMsgPopup(eSimpleMsgType.CONFIG, 2.0f);
						waitdelay = 7.0f;
					}

					if (XUIManager.Instance.uiLogo != null)
					{
						XUIManager.Instance.uiLogo.SetLoadingValue(www.progress);
					}
					yield return null;
				}

				if (string.IsNullOrEmpty(www.error) == false)
				{
					wwwError = www.error;
					continue;
				}

				wwwError = string.Empty;
				int version = 1;
				// Each line is tab separated, with a trailing carriage return removed and the
				// first column as the key. Keys are matched in lower case, and every test is made
				// on every line.
				string[] strLine = www.text.Split(new char[] { '\n' });
				for (int j = 0; j < strLine.Length; ++j)
				{
					string[] dataArray = strLine[j].Split(new char[] { '\t' });
					dataArray[dataArray.Length - 1] = dataArray[dataArray.Length - 1].Replace("\r", string.Empty);

					if (dataArray[0].ToLower() == "-version")
					{
						version = int.Parse(dataArray[1]);
					}

					if (dataArray[0].ToLower() == "-serverstate" && dataArray[1].ToLower() == "server_check_ing")
					{
						XUIManager.ShowErrorPopup(eErrorPopupType.SERVER_CHECKING,dataArray[2]);
					}

					// "-version" must come before "-update", because version defaults to 1. With
					// version 2 or more, any "-update" line takes the URL from column 1 and shows
					// the old-build popup. Otherwise column 1 is a minimum version code, for
					// example "-update\t42\t<url>" with versionCode 40 shows the popup.
					if (dataArray[0].ToLower() == "-update")
					{
						if (version >= 2)
						{
							if (dataArray.Length >= 2)
							{
								updateURL = dataArray[1].ToLower();
								XUIManager.ShowErrorPopup(eErrorPopupType.OLD_BUILD_VERSION);
							}
						}
						else
						{
							if (dataArray.Length >= 3)
							{
								updateURL = dataArray[2].ToLower();

								if (versionCode < int.Parse(dataArray[1]))
								{
									XUIManager.ShowErrorPopup(eErrorPopupType.OLD_BUILD_VERSION);
								}
							}
						}
					}

					// Column 1 is split at ':' into host and port for the first server entry of
					// BSM_NetClient. An optional column 2 goes into server.
					if (dataArray[0].ToLower() == "-serveraddress")
					{
						BSM_NetClient cp = GameObject.FindObjectOfType(typeof(BSM_NetClient)) as BSM_NetClient;
						string[] serverInfo = dataArray[1].Split( new char[] {':' } );
						cp.m_ServerInfos[0].Ip = serverInfo[0];
						cp.m_ServerInfos[0].Port = ushort.Parse( serverInfo[1]);

						server = string.Empty;
						if (dataArray.Length >= 3)
						{
							server = dataArray[2];
						}
					}

					if (dataArray[0].ToLower() == "-cdnserverpath")
					{
						buildBundlePath = dataArray[1];
					}

					// This key has no leading dash. It sets the UI language whose enum name
					// matches column 1, ignoring case.
					if (dataArray[0].ToLower() == "language")
					{
						XLocalization local = XUIManager.Instance.GetComponent<XLocalization>();
						foreach (XLocalization.eUILanguage lang in System.Enum.GetValues(typeof(XLocalization.eUILanguage)))
						{
							if (lang.ToString().ToLower() == dataArray[1].ToLower())
							{
								local.language = lang;
							}
						}
					}

					if (dataArray[0].ToLower() == "-notice")
					{
						notice = true;
						if( dataArray[1].ToLower() == "false" )
						{
							notice = false;
						}
					}

					if (dataArray[0].ToLower() == "-tutorial")
					{
						tutorial = true;
						if( dataArray[1].ToLower() == "false" )
						{
							tutorial = false;
						}
					}

					if (dataArray[0].ToLower() == "-clause")
					{
						clause1 = string.Empty;
						if( dataArray.Length >= 2 )
						{
							clause1 = dataArray[1].ToLower();
						}
						clause2 = string.Empty;
						if (dataArray.Length >= 3)
						{
							clause2 = dataArray[2].ToLower();
						}
					}

					// "true" in column 1 selects the Sandbox environment, and any other value
					// selects Production.
					if (dataArray[0].ToLower() == "-adjusttest")
					{
						adjustEnv = AdjustEnvironment.Production;
						if (dataArray[1].ToLower() == "true")
						{
							adjustEnv = AdjustEnvironment.Sandbox;
						}
					}
				}
				break;
			}
		}

		if (string.IsNullOrEmpty(wwwError) == false)
		{
			XUIManager.ShowErrorPopup(eErrorPopupType.CONFIG_DOWNLOAD_FAIL, wwwError);
			yield break;
		}
	}

	public static string GamePath
	{
		get { return Application.persistentDataPath; }
	}

	public static string GetDataPath()
	{
		string szTemp = string.Empty;
		switch (fileAccess)
		{
			case eFILE_ACCESS.localfile:
				szTemp = "assets/data/";
				break;

			case eFILE_ACCESS.localbundle:
				szTemp = "file://" + Application.dataPath + "/updatedata/" + GetBundleTarget() + "/" + Instance.cdn_version + "/";
				break;

			case eFILE_ACCESS.serverbundle:
				szTemp = Instance.buildBundlePath + "/" + GetBundleTarget() + "/" + Instance.cdn_version + "/";
				break;
		}

		return szTemp;
	}


	/// <summary>
	/// Returns null on other platforms, including the editor. String concatenation treats null as
	/// empty, so paths built from it get an empty segment.
	/// </summary>
	public static string GetBundleTarget()
	{
		switch (Application.platform)
		{
			case RuntimePlatform.Android:
				return "android";
			case RuntimePlatform.IPhonePlayer:
				return "ios";
			case RuntimePlatform.WindowsPlayer:
				return "windows";
			case RuntimePlatform.OSXPlayer:
				return "osx";
			default:
				return null;
		}
	}

	/// <summary>
	/// Keeps the block screen up while it downloads uncached bundles under the top folder "sound",
	/// skipping "sound/sound.bundle". If MultiDowndload left an error popup, that popup is replaced
	/// with a sound-failure message. Otherwise a completion message is shown.
	/// </summary>
	public IEnumerator SoundDownload()
	{
		XUIManager.ShowBlockScreen = true;
		if (IsBundle() == false)
		{
			XUIManager.ShowBlockScreen = false;
			yield break;
		}

		if (checkSum.Count <= 0)
		{
			XUIManager.ShowBlockScreen = false;
			yield break;
		}

		XUIManager.ShowSimpleMsgPopup(eSimpleMsgType.SOUND_FILE_DOWNLOADING, 99999);

		List<string> patchList = new List<string>();
		foreach (KeyValuePair<string, string> entry in checkSum)
		{
			string[] ckeckArray = entry.Key.Split( new char[] {'/' } );
			if (ckeckArray[0].ToLower() != "sound" || ckeckArray[1].ToLower() == "sound.bundle")
			{
				continue;
			}

			bool isCached = Caching.IsVersionCached(GetDataPath() + entry.Key.ToLower(), Hash128.Parse(entry.Value));
			if (isCached == true)
			{
				continue;
			}
			patchList.Add(entry.Key);
		}

		yield return StartCoroutine( MultiDowndload( patchList ) );

		if (XUIManager.Instance.uiErrorPopup.Visible == true)
		{
			XUIManager.Instance.uiErrorPopup.SetVisible(false);
			XUIManager.ShowMessagePopup(eMessagePopupType.SOUND_FILE_DOWNLOAD_FAIL);
		}
		else
		{
			XUIManager.ShowMessagePopup(eMessagePopupType.SOUND_FILE_DOWNLOAD_COMPLETE);
		}

		patchList.Clear();

		XUIManager.ShowBlockScreen = false;
		XUIManager.HideSimpleMsgPopup(eSimpleMsgType.SOUND_FILE_DOWNLOADING);

		yield return null;
	}


	/// <summary>
	/// Expects _value[0] to be the movie file name and _value[1] the checksum string to record. On
	/// mobile data it waits for the Wi‑Fi warning to close. A download error ends it without a
	/// popup. The checksum is written to PlayerPrefs only after Save returns true.
	/// </summary>
	public IEnumerator IntroMovieDownload(object[] _value)
	{
		if (IsBundle() == false)
		{
			yield break;
		}

		if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
		{
			XUIManager.ShowErrorPopup(eErrorPopupType.RESPONSE_USE_WIFI);
			StopCoroutine("MultiDowndload");
			StopCoroutine("OneDowndload");
		}
		WaitForSeconds waitDelay = new WaitForSeconds( 0.1f );
		while( XUIManager.Instance.uiErrorPopup.Visible == true )
		{
			yield return waitDelay; 
		}

		var filename = (string)_value[0];
		string url = string.Empty;
		if (fileAccess == eFILE_ACCESS.localbundle)
		{
			url = "file://" + Application.dataPath + "/UpdateData/" + GetBundleTarget() + "/" + Instance.cdn_version + "/movie/";
		}
		else if (fileAccess == eFILE_ACCESS.serverbundle)
		{
			url = Instance.buildBundlePath + "/" + GetBundleTarget() + "/" + Instance.cdn_version + "/movie/";
		}

		WWW www = new WWW(url + filename);
		float delay = 0.5f;
		while (!www.isDone)
		{
			if (string.IsNullOrEmpty(www.error) == false)
			{
				break;
			}

			delay -= Time.deltaTime;
			if (delay <= 0)
			{
				XUIManager.ShowSimpleMsgPopup(eSimpleMsgType.MOVIE_DATA_ACCESS, 2.0f);
				delay = 3.0f;
			}

			if (XUIManager.Instance.uiLogo != null)
			{
				XUIManager.Instance.uiLogo.SetLoadingValue(www.progress);
			}
			yield return null;
		}

		if (string.IsNullOrEmpty(www.error) == false)
		{
			yield break;
		}

		++currentDownload;
		introMovie = true;
		bool isSave = Save(filename, www.bytes);
		if (isSave == false)
		{
			www.Dispose();
			www = null;
			yield break;
		}

		PlayerPrefs.SetString(filename, (string)_value[1]);

		www.Dispose();
		www = null;

		System.GC.Collect();
		Resources.UnloadUnusedAssets();
		System.GC.WaitForPendingFinalizers();

		yield return null;
	}


	/// <summary>
	/// Downloads each movie in movieCheckSum whose PlayerPrefs string does not already match its
	/// manifest value, saving it and then recording that value. The first failed request ends the
	/// whole loop.
	/// </summary>
	private IEnumerator MovieDownload()
	{
		if (XUIManager.Instance.uiLogo != null)
		{
			XUIManager.Instance.uiLogo.SetPatchText("MovieDownload");
		}

		string url = string.Empty;
		if (fileAccess == eFILE_ACCESS.localbundle)
		{
			url = "file://" + Application.dataPath + "/UpdateData/" + GetBundleTarget() + "/" + Instance.cdn_version + "/movie/";
		}
		else if (fileAccess == eFILE_ACCESS.serverbundle)
		{
			url = Instance.buildBundlePath + "/" + GetBundleTarget() + "/" + Instance.cdn_version + "/movie/";
		}

		url = url.ToLower();

		string filename = string.Empty;
		foreach (var bundle in movieCheckSum)
		{
			filename = bundle.Key.ToLower();
			string cs = PlayerPrefs.GetString(filename);
			if (cs == bundle.Value)
			{
				continue;
			}

			WWW www = new WWW(url + filename);
			float delay = 0.5f;
			while (!www.isDone)
			{
				if (string.IsNullOrEmpty(www.error) == false)
				{
					break;
				}

				delay -= Time.deltaTime;
				if (delay <= 0f)
				{
					XUIManager.ShowSimpleMsgPopup(eSimpleMsgType.MOVIE_DATA_ACCESS, 2.0f);
					delay = 3.0f;
				}

				if (XUIManager.Instance.uiLogo != null)
				{
					XUIManager.Instance.uiLogo.SetLoadingValue(www.progress);
				}

				yield return null;
			}

			if (www.error != null)
			{
				yield break;
			}

			Save(filename, www.bytes);
			PlayerPrefs.SetString(filename, bundle.Value);
			currentDownload++;

			www.Dispose();
			www = null;
		}

		yield return null;
	}



	/// <summary>
	/// Uses JNI to get the current activity's internal files directory, so it works only on
	/// Android.
	/// </summary>
	public static string GetInternalPath()
	{
		AndroidJavaClass up = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = up.GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaObject joFil = jo.Call<AndroidJavaObject>("getFilesDir");
		string path = joFil.Call<string>("getPath");
		return path;
	}

	/// <summary>
	/// Writes to &lt;files dir&gt;/movie/&lt;filename&gt;, creating the folder when it is missing.
	/// FileMode.Create replaces an existing file. An exception from the stream propagates to the
	/// caller.
	/// </summary>
	bool Save(string filename, byte[] movieBytes)
	{
		string path = GetInternalPath() + "/movie/" + filename;
		string directory = Path.GetDirectoryName(path);
		if (Directory.Exists(directory) == false)
		{
			Directory.CreateDirectory(directory);
		}
		FileStream movieSave = new FileStream(path, FileMode.Create);
		if (movieSave == null)
		{
			return false;
		}
		movieSave.Write(movieBytes, 0, movieBytes.Length);
		movieSave.Close();
		movieSave.Dispose();
		movieSave = null;

		return true;
	}

	/// <summary>
	/// Fetches checksum.txt from the versioned bundle folder. A failure shows
	/// VERSION_DOWNLOAD_FAIL, which StartUpdate checks. The file is parsed into checkSum, which is
	/// cleared first so that only the latest manifest remains.
	/// </summary>
	IEnumerator CheckSumOpen()
	{
		string parse = string.Empty;
		string url = string.Empty;
		if (fileAccess == eFILE_ACCESS.localbundle)
		{
			url = "file://" + Application.dataPath + "/UpdateData/" + GetBundleTarget() + "/" + Instance.cdn_version + "/";
		}
		else if (fileAccess == eFILE_ACCESS.serverbundle)
		{
			url = Instance.buildBundlePath + "/" + GetBundleTarget() + "/" + Instance.cdn_version + "/";
		}
		else
		{
			yield break;
		}

		WWW www = new WWW(url + "checksum.txt");
		float delay = 0.5f;
		while (!www.isDone)
		{
			if (string.IsNullOrEmpty(www.error) == false)
			{
				break;
			}

			delay -= Time.deltaTime;
			if (delay <= 0.0f)
			{
				XUIManager.ShowSimpleMsgPopup(eSimpleMsgType.CHECKSUM_ACCESS, 2.0f);
				delay = 1f;
			}

			if (XUIManager.Instance.uiLogo != null)
			{
				XUIManager.Instance.uiLogo.SetLoadingValue(www.progress);
			}
			yield return null;
		}

		if (www.error != null)
		{
			XUIManager.ShowErrorPopup(eErrorPopupType.VERSION_DOWNLOAD_FAIL);
			yield break;
		}
		parse = www.text;

		www.Dispose();
		www = null;

		checkSum.Clear();
		string[] strLine = parse.Split(new char[] { '\n' });
		totalMem = 0;
		for (int i = 0; i < strLine.Length; ++i)
		{
			string[] dataArray = strLine[i].Split(new char[] { '\t' });
			dataArray[dataArray.Length - 1] = dataArray[dataArray.Length - 1].Replace("\r", string.Empty);

			// Blank lines are skipped. For other lines column 0 is the path and column 1 the hash,
			// and a later line with the same path replaces the earlier one.
			if (dataArray.Length <= 0 || dataArray[0].Length <= 0)
			{
				continue;
			}

			checkSum[dataArray[0]] = dataArray[1];

			bool isCached = Caching.IsVersionCached(GetDataPath() + dataArray[0].ToLower(), Hash128.Parse(dataArray[1]));
			if (isCached == false)
			{
				// The optional third column is a size. For example, an uncached "ui/a.bundle" line
				// with 2048 adds 2048 to totalMem.
				if (dataArray.Length >= 3)
				{
					totalMem += int.Parse(dataArray[2]);
				}
			}
		}
	}

	/// <summary>
	/// Open callback. It takes the target UITexture from the data's key/value bag, assigns the
	/// loaded texture, and sets alpha to 1 when an asset arrived or 0 when it did not.
	/// </summary>
	public static void SetTexture(realData_t data)
	{
		UITexture texture = data.Get("texture") as UITexture;
		if (texture == null)
		{
			return;
		}

		texture.mainTexture = data.asset as Texture;
		texture.alpha = ((data.asset != null) ? (1) : (0));
	}

	public static void SetBadgeTexture(TypeDefine.ICON_TYPE type, int code, UITexture texture, bool isSmall = true)
	{
		GameDesignData.ICON_Table.Row tableRow = XTableManager.TableIcon.Get((TypeDefine.ICON_CODE)code);
		// Falls back to the default profile or clan icon when the code has no row or its row
		// belongs to another icon type.
		if (tableRow == null || (int)type != (int)tableRow.TYPE)
		{
			tableRow = XTableManager.TableIcon.Get((type == TypeDefine.ICON_TYPE.PROFILE) ? TypeDefine.ICON_CODE.PROFILE_01 : TypeDefine.ICON_CODE.CLAN_DEFAULT);
		}

		GameDesignData.RESOURCE_Table.Row resourceTableRow = XTableManager.TableResource.Get(isSmall ? tableRow.RESOURCE_S : tableRow.RESOURCE);
		if (resourceTableRow != null)
		{
			load_t data = new load_t(Instance.gameObject, SetTexture, resourceTableRow);
			data.Put("texture", texture);

			XUpdateManager.Open(data);
		}
	}

	/// <summary>
	/// Looks up the season grade row for the code and delegates to the row overload. It stops on a
	/// null texture or a missing row.
	/// </summary>
	public static void SetTierTexture(int code, UITexture texture)
	{
		if (texture == null)
		{
			return;
		}

		GameDesignData.SEASONGRADE_Table.Row tableRow = XTableManager.TableSeason.Get((TypeDefine.SEASONGRADE_CODE)code);
		if (tableRow == null)
		{
			return;
		}
		SetTierTexture(tableRow, texture);
	}

	/// <summary>
	/// Loads the row's large grade icon through Open, with SetTexture as the callback.
	/// </summary>
	public static void SetTierTexture(GameDesignData.SEASONGRADE_Table.Row tblIcon, UITexture texture)
	{
		if (tblIcon == null || texture == null)
		{
			return;
		}

		GameDesignData.RESOURCE_Table.Row resourceTableRow = XTableManager.TableResource.Get(tblIcon.GRADE_ICON);
		if (resourceTableRow != null)
		{
			load_t data = new load_t(Instance.gameObject, SetTexture, resourceTableRow);
			data.Put("texture", texture);

			XUpdateManager.Open(data);
		}
	}

	/// <summary>
	/// Same as SetTierTexture, but it loads the small grade icon.
	/// </summary>
	public static void SetTierIcon(GameDesignData.SEASONGRADE_Table.Row tblIcon, UITexture texture)
	{
		if (tblIcon == null || texture == null)
		{
			return;
		}

		GameDesignData.RESOURCE_Table.Row resourceTableRow = XTableManager.TableResource.Get(tblIcon.GRADE_ICON_S);
		if (resourceTableRow != null)
		{
			load_t data = new load_t(Instance.gameObject, SetTexture, resourceTableRow);
			data.Put("texture", texture);

			XUpdateManager.Open(data);
		}
	}

	/// <summary>
	/// Open callback for tier flags. The values read from the bag are unboxed as int, so
	/// SetTierFlag must store them as int. The prefab is placed at the parent's origin at unit
	/// scale.
	/// </summary>
	private static void LoadTierFlag(realData_t data)
	{
		if (data.asset == null)
		{
			return;
		}
		int eloScore = (int)data.Get("eloScore");
		GameObject parent = data.Get("parent") as GameObject;
		int depth = (int)data.Get("depth");
		int sortingOrder = (int)data.Get("sortingOrder");

		GameObject tierObject = GameObject.Instantiate(data.asset) as GameObject;
		tierObject.transform.parent = parent.transform;
		tierObject.transform.localPosition = Vector3.zero;
		tierObject.transform.localScale = Vector3.one;

		XUITierMark tierMark = tierObject.GetComponent<XUITierMark>();
		if (tierMark == null)
		{
			return;
		}

		tierMark.SetTier(depth, eloScore, sortingOrder);
	}

	public static void SetTierFlag(int eloScore, GameObject parent, int depth, int sortingOrder = 0)
	{
		// The score is cast to short, which wraps outside its range in the default unchecked
		// context: 40000 becomes -25536.
		GameDesignData.SEASONGRADE_Table.Row seasonTableRow = GameDesignDataExtend.GetSeasonTable((short)eloScore);
		if (seasonTableRow == null || parent == null)
		{
			return;
		}
		// The parent's children are cleared before the asynchronous load, so only the newly loaded
		// flag ends up under it.
		GameDesignDataExtend.DestroyChildrenSafe(parent.transform);

		GameDesignData.RESOURCE_Table.Row resourceTableRow = XTableManager.TableResource.Get(seasonTableRow.GRADE_FLAG_ICON);
		if (resourceTableRow != null)
		{
			load_t data = new load_t(Instance.gameObject, LoadTierFlag, resourceTableRow);
			data.Put("eloScore", eloScore);
			data.Put("parent", parent);
			data.Put("depth", depth);
			data.Put("sortingOrder", sortingOrder);

			XUpdateManager.Open(data);
		}
	}
}
