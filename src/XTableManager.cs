/*
 * Loads the game's XML data tables at startup and serves them by name. Awake registers the
 * singleton and loads the system text from Resources at once. StartTable first fetches the table
 * asset bundle when the build reads bundles, then runs the design-define loader and one InitTable
 * per table in a fixed order, storing each deserialized table in a dictionary keyed by file name.
 * The static Table* properties read that dictionary through the singleton, so each returns null
 * until its table has loaded, and callers poll IsTableComplete to learn when StartTable has
 * finished.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.IO;
using TypeDefine;
using GameDesignData;
using TalnoLia;

public class XTableManager : MonoBehaviour
{
	/// <summary>
	/// Set in Awake; every static accessor dereferences it, so calling them before this component's
	/// Awake throws NullReferenceException.
	/// </summary>
	static XTableManager instance = null;
	/// <summary>
	/// Starts at 999 and is incremented by each loader, so it stays positive until StartTable
	/// assigns 0 at its very end; IsTableComplete relies on that.
	/// </summary>
	[System.NonSerialized] public int tableCount = 999;
	AssetBundle tableBundle = null;
	/// <summary>
	/// Keyed by the table's file name without extension, e.g. "ITEM"; a later load under the same
	/// key replaces the earlier entry.
	/// </summary>
	Dictionary<string, XmlData> mapTable = new Dictionary<string, XmlData>();
	public static bool binitSystemText = false;

	public static XTableManager Instance
	{
		get
		{
			return instance;
		}
	}
	/// <summary>
	/// Returns null when the key has not been loaded; if the stored table is of another type than
	/// T, the cast throws InvalidCastException.
	/// </summary>
	public T GetTable<T>(string key) where T : XmlData {
		if ( mapTable.ContainsKey( key ) ) {
			return ( T ) mapTable[key];
		}
		return null;
	}

	public static GLOBALVARIABLE_Table TableGV
	{
		get { return instance.GetTable<GLOBALVARIABLE_Table>("GLOBALVARIABLE"); }
	}

	public static TEXT_Table TableText
	{
		get { return instance.GetTable<TEXT_Table>("TEXT"); }
	}
	public static MAP_Table TableMap
	{
		get { return instance.GetTable<MAP_Table>("MAP"); }
	}
	public static LEVEL_Table TableLevel
	{
		get { return instance.GetTable<LEVEL_Table>("LEVEL"); }
	}
	public static ITEMGRADE_Table TableItemGrade
	{
		get { return instance.GetTable<ITEMGRADE_Table>("ITEMGRADE"); }
	}
	static ITEM_Table TableItem
	{
		get { return instance.GetTable<ITEM_Table>("ITEM"); }
	}
	public static ITEMINFO_Table TableItemInfo
	{
		get { return instance.GetTable<ITEMINFO_Table>("ITEMINFO"); }
	}
	public static SHOP_Table TableShop
	{
		get { return instance.GetTable<SHOP_Table>("SHOP"); }
	}
	public static SHOPSPECIAL_Table TableShopSpecial
	{
		get { return instance.GetTable<SHOPSPECIAL_Table>("SHOPSPECIAL"); }
	}
	public static REWARD_Table TableReward
	{
		get { return instance.GetTable<REWARD_Table>("REWARD"); }
	}
	public static ACTION_Table TableAction
	{
		get { return instance.GetTable<ACTION_Table>("ACTION"); }
	}
	public static COMMAND_Table TableCommand
	{
		get { return instance.GetTable<COMMAND_Table>("COMMAND"); }
	}
	public static BUFF_Table TableBuff
	{
		get { return instance.GetTable<BUFF_Table>("BUFF"); }
	}
	public static RANDOMOBJECT_Table TableRandomObject
	{
		get { return instance.GetTable<RANDOMOBJECT_Table>("RANDOMOBJECT"); }
	}
	public static UI_Table TableUI
	{
		get { return instance.GetTable<UI_Table>("UI"); }
	}
	public static RESOURCE_Table TableResource
	{
		get { return instance.GetTable<RESOURCE_Table>("RESOURCE"); }
	}
	public static SEASONGRADE_Table TableSeason
	{
		get { return instance.GetTable<SEASONGRADE_Table>("SEASONGRADE"); }
	}
	public static SEASONINFO_Table TableSeasonInfo
	{
		get { return instance.GetTable<SEASONINFO_Table>("SEASONINFO"); }
	}
	public static GAMEMODEVALUE_Table TableGameMode
	{
		get { return instance.GetTable<GAMEMODEVALUE_Table>("GAMEMODEVALUE"); }
	}
	public static ICON_Table TableIcon
	{
		get { return instance.GetTable<ICON_Table>("ICON"); }
	}
	public static MAP_OBJECT_Table TableMapObject
	{
		get { return instance.GetTable<MAP_OBJECT_Table>("MAP_OBJECT"); }
	}
	public static HIGHLIGHTSCORE_Table TableHighlightObject
	{
		get { return instance.GetTable<HIGHLIGHTSCORE_Table>("HIGHLIGHTSCORE"); }
	}
	public static TUTORIAL_Table TableTutorial
	{
		get { return instance.GetTable<TUTORIAL_Table>("TUTORIAL"); }
	}
	public static BANTEXT_Table TableBan
	{
		get { return instance.GetTable<BANTEXT_Table>("BANTEXT"); }
	}
	public static MAPAIRESOURCE_Table TableMapAi
	{
		get { return instance.GetTable<MAPAIRESOURCE_Table>("MAPAIRESOURCE"); }
	}
	
	public static DEVICEQUALITY_Table TableDeviceQulity
	{
		get { return instance.GetTable<DEVICEQUALITY_Table>("DEVICEQUALITY"); }
	}
	/// <summary>
	/// Cached row for the current game mode, reused while BSM_NetClient reports the same mode.
	/// </summary>
	static GAMEMODEVALUE_Table.Row _gameModeTable = null;
	public static GAMEMODEVALUE_Table.Row gameModeTable
	{
		get {
			// Re-searches when nothing is cached or the mode changed; if no row matches, Find
			// returns null, so the search repeats on every access until one does.
			if (_gameModeTable == null || _gameModeTable.MODE != BSM_NetClient.Instance.gameMode)
			{
				_gameModeTable = TableGameMode.List.Find(x => { return x.MODE == BSM_NetClient.Instance.gameMode; });
			}

			return _gameModeTable;
		}
	}
	/// <summary>
	/// TableItem is private, so item rows are reached only through this list and GetItemTable.
	/// </summary>
	public static List<ITEM_Table.Row> TableItemList
	{
		get { return TableItem.List; }
	}
	public static ITEM_Table.Row GetItemTable(ITEM_CODE code, Int16 level)
	{
		return TableItem.Get(code, level);
	}


	/// <summary>
	/// Only the system text loads here; every other table waits for a caller to run StartTable.
	/// </summary>
	void Awake(){
		instance = this;
		tableCount = 999;
		
		StartCoroutine(InitSystemTextTable());
	}
	/// <summary>
	/// True only after StartTable reaches its end, because tableCount stays at or above 999 until
	/// then.
	/// </summary>
	public bool IsTableComplete(){
		if ( 0 >= tableCount ){
			return true;
		}
		return false;
	}
	
	public IEnumerator StartTable(){
		// The bundle must be fetched first, because in bundle modes InitGameDesignDefine and
		// InitTable read their assets from tableBundle.
		yield return StartCoroutine(PreBundleLoad());

		// Design defines are deserialized and handed to DynamicEnumInitializer before any table is
		// parsed.
		yield return StartCoroutine(InitGameDesignDefine());

		// Each InitTable finishes before the next begins; one that cannot find its asset shows the
		// error popup and ends, and this sequence goes on with the next table, leaving that key
		// absent.
		yield return StartCoroutine(InitTable<GLOBALVARIABLE_Table>("GLOBALVARIABLE"));
		// The full TEXT table replaces the system-only one stored by InitSystemTextTable;
		// ParseTblText then strips its system rows.
		yield return StartCoroutine(InitTable<TEXT_Table>("TEXT", ParseTblText));
		yield return StartCoroutine(InitTable<MAP_Table>("MAP"));
		yield return StartCoroutine(InitTable<LEVEL_Table>("LEVEL"));
		yield return StartCoroutine(InitTable<ITEMGRADE_Table>("ITEMGRADE"));
		yield return StartCoroutine(InitTable<ITEM_Table>("ITEM"));
		yield return StartCoroutine(InitTable<ITEMINFO_Table>("ITEMINFO"));

		yield return StartCoroutine(InitTable<SHOP_Table>("SHOP"));
		yield return StartCoroutine(InitTable<SHOPSPECIAL_Table>("SHOPSPECIAL"));
		yield return StartCoroutine(InitTable<REWARD_Table>("REWARD"));
		yield return StartCoroutine(InitTable<ACTION_Table>("ACTION"));
		yield return StartCoroutine(InitTable<COMMAND_Table>("COMMAND"));
		yield return StartCoroutine(InitTable<BUFF_Table>("BUFF"));
		yield return StartCoroutine(InitTable<RANDOMOBJECT_Table>("RANDOMOBJECT"));
		yield return StartCoroutine(InitTable<UI_Table>("UI"));
		yield return StartCoroutine(InitTable<RESOURCE_Table>("RESOURCE"));
		yield return StartCoroutine(InitTable<SEASONGRADE_Table>("SEASONGRADE"));
		yield return StartCoroutine(InitTable<SEASONINFO_Table>("SEASONINFO"));
		yield return StartCoroutine(InitTable<GAMEMODEVALUE_Table>("GAMEMODEVALUE"));//게임별 캐릭터 숫자별 로비셋팅
		yield return StartCoroutine(InitTable<ICON_Table>("ICON"));
		yield return StartCoroutine(InitTable<MAP_OBJECT_Table>("MAP_OBJECT"));
		yield return StartCoroutine(InitTable<HIGHLIGHTSCORE_Table>("HIGHLIGHTSCORE"));
		yield return StartCoroutine(InitTable<TUTORIAL_Table>("TUTORIAL"));

		yield return StartCoroutine(InitTable<BANTEXT_Table>("BANTEXT"));
		yield return StartCoroutine(InitTable<MAPAIRESOURCE_Table>("MAPAIRESOURCE"));
		yield return StartCoroutine(InitTable<DEVICEQUALITY_Table>("DEVICEQUALITY"));

		yield return null;
		
		// Reached only when no loader called StopAllCoroutines, which would have halted this
		// coroutine too.
		tableCount = 0;

		if(tableBundle != null){
			// Unload(true) also destroys assets loaded from the bundle; the tables are already
			// deserialized into ordinary objects, so mapTable keeps them.
			tableBundle.Unload(true);
		}
	}


	/// <summary>
	/// Downloads or reuses the cached table bundle; for the two local file modes nothing is fetched
	/// and tableBundle stays null.
	/// </summary>
	IEnumerator PreBundleLoad()
	{
		if (XUpdateManager.fileAccess == eFILE_ACCESS.localfile || XUpdateManager.fileAccess == eFILE_ACCESS.localpackfile){
			yield break;
		}

		Hash128 hash = XUpdateManager.Instance.Hash("table/table.bundle");

		// Passing the hash lets Unity reuse a cached bundle whose hash matches instead of
		// downloading it again.
		WWW www = WWW.LoadFromCacheOrDownload(XUpdateManager.GetDataPath() + "table/table.bundle", hash);
		if (www == null) {
			XUIManager.ShowErrorPopup(eErrorPopupType.TABLE_DOWNLOAD_FAIL);
			yield break;
		}
		// Polls each frame until the request completes or reports an error, so a failure ends the
		// wait early.
		while (!www.isDone) {
			if (!string.IsNullOrEmpty (www.error))
				break;
			yield return null;
		}
		if (!string.IsNullOrEmpty (www.error)) {
			XUIManager.ShowErrorPopup(eErrorPopupType.TABLE_DOWNLOAD_FAIL);
			yield break;
		}
		tableBundle = www.assetBundle;
		yield return null;
	}

	/// <summary>
	/// Counts itself in tableCount like InitTable; the XML is deserialized into DynamicEnumReader
	/// and passed to DynamicEnumInitializer.Run, and nothing is added to mapTable.
	/// </summary>
	public IEnumerator InitGameDesignDefine()
	{
		tableCount++;
		string filename = "GameDesignDefine.xml";
		string szPath;
		
		if (XUpdateManager.fileAccess == eFILE_ACCESS.localbundle) {
			szPath = "file://" + Application.dataPath + "/UpdateData/" + XUpdateManager.GetBundleTarget() + "/" + XUpdateManager.Instance.cdn_version + "/table/";
		} else if (XUpdateManager.fileAccess == eFILE_ACCESS.serverbundle) {
			szPath = XUpdateManager.Instance.buildBundlePath + "/" + XUpdateManager.GetBundleTarget() + "/" + XUpdateManager.Instance.cdn_version + "/table/";
		} else if (XUpdateManager.fileAccess == eFILE_ACCESS.localfile) {
			szPath = "Assets/Data/Table/";
		} else {
			szPath = "Data/Table/";
		}
		szPath += filename;

		if (XUpdateManager.fileAccess == eFILE_ACCESS.serverbundle) {
			szPath = szPath + "?" + DateTime.Now.ToString("yyyy/MM/dd/hh/mm/ss");
		}

		TextAsset tables = null;

		if (XUpdateManager.fileAccess == eFILE_ACCESS.localpackfile)
		{
			//에셋 번들 파일명에 문제 있을까봐(특수문자)..
			string[] temp = szPath.Split('.');
			// Resources paths carry no extension, so the part before the first '.' is used, e.g.
			// "Data/Table/GameDesignDefine.xml" becomes "Data/Table/GameDesignDefine".
			tables = Resources.Load<TextAsset>(temp[0]);
		}
		else if (XUpdateManager.fileAccess == eFILE_ACCESS.localbundle || XUpdateManager.fileAccess == eFILE_ACCESS.serverbundle)
		{
			// In bundle modes the asset is looked up by file name in the bundle fetched by
			// PreBundleLoad.
			tables = tableBundle.LoadAsset<TextAsset>(filename);
		}
		
		if ( tables == null ) {
			XUIManager.ShowErrorPopup(eErrorPopupType.TABLE_DOWNLOAD_FAIL);
			yield break;
		}

		using (StringReader reader = new StringReader(tables.text)) {
			var serializer = new XmlSerializer(typeof(DynamicEnumReader));
			DynamicEnumReader test1 = (DynamicEnumReader)serializer.Deserialize(reader);
			DynamicEnumInitializer.Run(test1);
			serializer = null;
		}

		tables = null;
		
		yield return null;
	}

	/// <summary>
	/// Loads the table named fileName, deserializes it as T, runs its PostProcess, stores it under
	/// fileName and, when tblMethod is given, passes the table to it for extra processing; the path
	/// is chosen as in InitGameDesignDefine, with ".xml" appended to fileName.
	/// </summary>
	public IEnumerator InitTable<T>(string fileName, System.Action<XmlData> tblMethod = null) where T : XmlData {
		tableCount++;
		
		string szPath;
		if (XUpdateManager.fileAccess == eFILE_ACCESS.localbundle) {
			szPath = "file://" + Application.dataPath + "/UpdateData/" + XUpdateManager.GetBundleTarget() + "/" + XUpdateManager.Instance.cdn_version + "/table/";
		} else if (XUpdateManager.fileAccess == eFILE_ACCESS.serverbundle) {
			szPath = XUpdateManager.Instance.buildBundlePath + "/" + XUpdateManager.GetBundleTarget() + "/" + XUpdateManager.Instance.cdn_version + "/table/";
		} else if (XUpdateManager.fileAccess == eFILE_ACCESS.localfile) {
			szPath = "Assets/Data/Table/";
		} else {
			szPath = "Data/Table/";
		}
		szPath += fileName + ".xml";

		if (XUpdateManager.fileAccess == eFILE_ACCESS.serverbundle) {
			szPath = szPath + "?" + DateTime.Now.ToString("yyyy/MM/dd/hh/mm/ss");
		}

		T table = null;
		TextAsset tables = null;
		
		if (XUpdateManager.fileAccess == eFILE_ACCESS.localpackfile)
		{
			//에셋 번들 파일명에 문제 있을까봐(특수문자)..
			string[] temp = szPath.Split('.');
			// E.g. fileName "ITEM" in this mode gives "Data/Table/ITEM.xml", loaded as
			// "Data/Table/ITEM".
			tables = Resources.Load<TextAsset>(temp[0]);
		}
		else if (XUpdateManager.fileAccess == eFILE_ACCESS.localbundle || XUpdateManager.fileAccess == eFILE_ACCESS.serverbundle)
		{
			tables = tableBundle.LoadAsset<TextAsset>(fileName);
		}
		
		if ( tables == null ) {
			XUIManager.ShowErrorPopup(eErrorPopupType.TABLE_DOWNLOAD_FAIL);
			yield break;
		}

		using (StringReader reader = new StringReader(tables.text)) {
			var serializer = new XmlSerializer(typeof(T));
			table = serializer.Deserialize(reader) as T;
			table.PostProcess();
			serializer = null;
		}

		tables = null;
		
		if ( table == null ) {
			// StopAllCoroutines halts every coroutine on this component, including a running
			// StartTable, so tableCount is never reset to 0.
			StopAllCoroutines();
			yield break;
		}
		
		// Stored before tblMethod runs, so the callback edits the same instance that callers will
		// receive.
		mapTable[fileName] = table;

		if (null != tblMethod)
			tblMethod( table );
		
		yield return null;
	}

	/// <summary>
	/// Runs from Awake and reads "TEXT" from Resources rather than the bundle, so system strings
	/// exist before StartTable; the stored table keeps only system rows.
	/// </summary>
	public IEnumerator InitSystemTextTable()
	{
		TEXT_Table table = null;
		TextAsset tables = Resources.Load<TextAsset>("TEXT");
		using ( StringReader reader = new StringReader( tables.text ) ) {
			var serializer = new XmlSerializer(typeof(TEXT_Table));
			table = serializer.Deserialize( reader ) as TEXT_Table;
			table.PostProcess();
			serializer = null;
		}
		tables = null;

		if ( table == null ) {
			StopAllCoroutines();
			yield break;
		}
		mapTable["TEXT"] = table;
		ParseTblSystemText(table);
		yield return null;
	}

	/// <summary>
	/// Complement of ParseTblSystemText: system rows are sent to Localization and removed from both
	/// List and Map, so the stored TEXT table holds only non-system rows.
	/// </summary>
	void ParseTblText( XmlData _data ){
		TEXT_Table	table = _data as TEXT_Table;

		TEXT_Table.Row row;
		// Iterates backwards so RemoveAt(i) shifts only rows that were already visited.
		for( int i = table.List.Count - 1; i >= 0; --i ){
			row = table.List[i];
			if ( row == null ) {
				continue;
			}
			// Replaces each literal backslash followed by n with a newline character.
			row.TEXT_ENG = row.TEXT_ENG.Replace("\\n", "\n");
			if(row.TYPE == TEXT_TYPE.SYSTEM){
				Localization.Set(row.CODE, row.TEXT_ENG);
				table.List.RemoveAt(i);
				table.Map.Remove(row.CODE);
			}
		}
	}

	/// <summary>
	/// Keeps only system rows: the others are removed from List and Map, and each system row is
	/// registered with Localization under its CODE.
	/// </summary>
	void ParseTblSystemText( XmlData _data ){
		TEXT_Table	table = _data as TEXT_Table;

		TEXT_Table.Row row;
		for( int i = table.List.Count - 1; i >= 0; --i ){
			row = table.List[i];
			if ( row == null ) {
				continue;
			}
			row.TEXT_ENG = row.TEXT_ENG.Replace("\\n", "\n");
			if(row.TYPE != TEXT_TYPE.SYSTEM){
				table.List.RemoveAt(i);
				table.Map.Remove(row.CODE);
			}else{
				Localization.Set(row.CODE, row.TEXT_ENG);
			}
		}
		binitSystemText = true;
	}
}
