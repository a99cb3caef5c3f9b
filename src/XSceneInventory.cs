/*
 * Opens the inventory. After the base tasks it releases memory, then creates the Inventory UI and,
 * if that succeeds, shows it and calls Init.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

public class XSceneInventory : XBaseScene
{
	public override void InitScene()
	{
		AutoHide = false;
	}
	
	protected override void BuildTasks()
	{
		base.BuildTasks();
	}

	private IEnumerator MoveSceneSkin()
	{
		XEntityManager.Instance.ClearAll();

		// Loads "dummy" completely before SkinViewScene starts, so the two loads never overlap.
		AsyncOperation async = SceneManager.LoadSceneAsync("dummy");
		while (!async.isDone) yield return null;
		
		async = SceneManager.LoadSceneAsync("SkinViewScene");
		while (!async.isDone) yield return null;
	}
	
	protected override void OnLoadingComplete()
	{
		XMain.ReleaseMemory();

		XUIInventory inven = (XUIInventory)XUIManager.Instance.GenerateUIUnit(TypeDefine.UI_CODE.Inventory);
		if (inven != null)
		{
			inven.SetVisible(true);
			inven.Init();
		}
	}
}
