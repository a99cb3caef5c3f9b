/*
 * Opens the waiting room. ClearScene clears entities, loads "dummy" and sets bClear, and LoadUI
 * waits for that flag before showing the waiting-room UI and any pending tutorial step, then
 * releases memory.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using GameDesignData;

public class XSceneWaitingRoom : XBaseScene
{
	public override void InitScene()
	{
		AutoHide = false;
	}

	/// <summary>
	/// Gate between the two tasks, so the UI appears only after the "dummy" scene has finished
	/// loading.
	/// </summary>
	bool bClear = false;

	protected override void BuildTasks()
	{
		base.BuildTasks();
		loadingTaskController.Add(ClearScene());
		loadingTaskController.Add(LoadUI());
	}

	IEnumerator ClearScene()
	{
		XEntityManager.Instance.ClearAll();

		AsyncOperation async = SceneManager.LoadSceneAsync("dummy");
		while (!async.isDone) yield return null;

		XUIManager.AudioListenerEnable(true);

		bClear = true;
	}

	IEnumerator LoadUI()
	{
		while (!bClear) yield return null;

		XUIManager.Instance.SetVisible(TypeDefine.UI_CODE.WaitingRoom, true);
		if (XUITutorialPopup.nextTutorialIndex < GameDesignDataExtend.GetGV(TypeDefine.GLOBALVARIABLE_CODE.TUTORIAL_END))
		{
			XUIManager.ShowTutorial(XUITutorialPopup.nextTutorialIndex);
		}

		XMain.ReleaseMemory();
	}

	protected override void OnLoadingComplete()
	{
	}
}
