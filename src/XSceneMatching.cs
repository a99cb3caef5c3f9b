/*
 * Prepares group matching. Unless SkinViewScene is already active, it clears entities, loads
 * "dummy", re-enables the audio listener and releases memory. It then shows the Group UI and the
 * next tutorial step while that step is below TUTORIAL_END.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using GameDesignData;

public class XSceneMatching : XBaseScene
{
	public override void InitScene()
	{
		AutoHide = false;
	}

	protected override void BuildTasks()
	{
		base.BuildTasks();
		loadingTaskController.Add(ClearScene());
	}

	IEnumerator ClearScene()
	{
		if (SceneManager.GetActiveScene().name.Equals("SkinViewScene"))
		{
			yield break;
		}

		XEntityManager.Instance.ClearAll();

		AsyncOperation async = SceneManager.LoadSceneAsync("dummy");
		while (!async.isDone) yield return null;
		
		XUIManager.AudioListenerEnable(true);

		XMain.ReleaseMemory();
	}
	
	protected override void OnLoadingComplete()
	{
		XUIManager.Instance.SetVisible(TypeDefine.UI_CODE.Group, true);

		if (XUITutorialPopup.nextTutorialIndex < GameDesignDataExtend.GetGV(TypeDefine.GLOBALVARIABLE_CODE.TUTORIAL_END))
		{
			XUIManager.ShowTutorial(XUITutorialPopup.nextTutorialIndex);
		}
	}
}
