/*
 * Loads the lobby. Unless SkinViewScene is already active, MoveSceneSkin clears entities, passes
 * through "dummy", requests the skin-view scene and waits for LoadScene to set bLoadSkinViewScene,
 * then preloads the saved preset's character and weapon. OnLoadingComplete checks server time at
 * most every 30 seconds, shows the lobby, season and notice UI, plays music and resumes tutorials.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using GameDesignData;
using TypeDefine;
using Newtonsoft.Json.Linq;
using System;

public class XSceneLobby : XBaseScene
{
	/// <summary>
	/// Static, so these throttle windows survive scene reloads; DateTime.MinValue makes the first
	/// check always pass.
	/// </summary>
	public static DateTime refreshMyClanInfoDelay = DateTime.MinValue;
	public static DateTime refreshApplicationDelay = DateTime.MinValue;
	public static DateTime checkServerTimeDelay = DateTime.MinValue;

	private bool bLoadSkinViewScene = false;

	public override void InitScene()
	{
		AutoHide = false;
		XObserver.observerTargetID = 0;
	}

	protected override void BuildTasks()
	{
		base.BuildTasks();
		loadingTaskController.Add(MoveSceneSkin());
	}

	#region Loading
	
	IEnumerator LoadScene(realData_t data)
	{
		AsyncOperation asyc = SceneManager.LoadSceneAsync("SkinViewScene");
		while (!asyc.isDone) yield return null;
		// MoveSceneSkin polls this flag, and only this method sets it.
		bLoadSkinViewScene = true;
	}

	IEnumerator MoveSceneSkin()
	{
		if (SceneManager.GetActiveScene().name.Equals("SkinViewScene"))
		{
			yield break;
		}

		XEntityManager.Instance.ClearAll();

		AsyncOperation async = SceneManager.LoadSceneAsync("dummy");
		while (!async.isDone) yield return null;

		XUIManager.AudioListenerEnable(true);

		RESOURCE_Table.Row res = XTableManager.TableResource.Get(RESOURCE_CODE.SKIN_VIEW_SCENE);
		load_t data = new load_t(gameObject, "LoadScene", res.FOLDER, res.RESOURCE, res.RESOURCE, string.Empty);
		XUpdateManager.Open(data);

		while (!bLoadSkinViewScene) yield return null;

		// The saved preset slot defaults to 0 and falls back to 0 when it is not below the preset
		// count; for example, a saved 5 with 3 presets becomes 0.
		byte presetNum = 0;
		if (PlayerPrefs.HasKey("PRESET_SAVE_KEY"))
			presetNum = (byte)PlayerPrefs.GetInt("PRESET_SAVE_KEY", presetNum);

		if (XEntityManager.Instance.myInfo.m_presetList.Count <= presetNum)
			presetNum = 0;

		PresetSlotInfo oldPresetInfo = XEntityManager.Instance.myInfo.m_presetList.Find(i => i.m_presetSlot == presetNum);
		if (oldPresetInfo.m_itemList == null)
			yield break;

		// Item 0 is read as the character card and item 1 as the weapon card.
		PresetSlotItem cardChara = oldPresetInfo.m_itemList[0];
		PresetSlotItem cardWeapon = oldPresetInfo.m_itemList[1];

		ITEM_Table.Row tblItem = cardChara.GetItemTable();
		if (null != tblItem)
		{
			RESOURCE_Table.Row tblRes = XTableManager.TableResource.Get(tblItem.RESOURCE_INVEN);
			// Each loaded asset goes to PreLoadObject by name, which instantiates it for one frame
			// and then destroys it.
			load_t loadChara = new load_t(gameObject, "PreLoadObject", tblRes);
			XUpdateManager.Open(loadChara);
		}

		ITEM_Table.Row tblWeapon = cardWeapon.GetItemTable();
		if (null != tblWeapon)
		{
			RESOURCE_Table.Row tblRes = XTableManager.TableResource.Get(tblWeapon.RESOURCE_INVEN);
			load_t loadWeapon = new load_t(gameObject, "PreLoadObject", tblRes);
			XUpdateManager.Open(loadWeapon);
		}
	}

	IEnumerator PreLoadObject(realData_t _data)
	{
		if (_data.asset == null)
		{
			yield break;
		}
		GameObject obj = Instantiate(_data.asset) as GameObject;
		yield return null;
		Destroy(obj);
	}

	#endregion

	protected override void OnLoadingComplete()
	{
		XMain.ReleaseMemory();

		// Server time and season are requested only when more than 30 seconds have passed since
		// the last request; for example, re-entering the lobby 10 seconds later sends nothing.
		if ((DateTime.UtcNow - checkServerTimeDelay).TotalSeconds > 30d)
		{
			BSM_NetClient.Instance.Sender.Send_Get_Server_Time();
			BSM_NetClient.Instance.Sender.Send_CheckSeason();
			checkServerTimeDelay = DateTime.UtcNow;
		}

		if (XUISeasonOpenPopup.nextSeasonID != 0)
		{
			XUIManager.Instance.SetVisible(UI_CODE.SeasonOpen, true);
		}

		XUIManager.Instance.SetVisible(UI_CODE.Lobby, true);
		XUIManager.Instance.GenerateUIUnit(UI_CODE.Inventory);

		XSoundManager.Instance.PlayBGM(RESOURCE_CODE.Main_BGM);

		if (XUpdateManager.Instance.tutorial && XUITutorialPopup.nextTutorialIndex < GameDesignDataExtend.GetGV(TypeDefine.GLOBALVARIABLE_CODE.TUTORIAL_END))
		{
			// Index 0 means tutorials have not begun, so 1001 is shown; otherwise the tutorial
			// row's RESTART_INDEX is shown.
			if (XUITutorialPopup.nextTutorialIndex == 0)
				XUIManager.ShowTutorial(1001);
			else
			{
				TUTORIAL_Table.Row tutRow = XTableManager.TableTutorial.Get(XUITutorialPopup.nextTutorialIndex);
				XUIManager.ShowTutorial(tutRow.RESTART_INDEX);
			}
		}
		if (XUpdateManager.Instance.notice && (XUIManager.Instance.GetVisible(UI_CODE.Notice) == false))
		{
			XUIManager.Instance.SetVisible(UI_CODE.Notice, true);
		}

		XDevice.ShaderSetting();
	}
}
