/*
 * Sets up the box-opening screen. InitBoxScene clears all entities and requests the box-open scene
 * resource. LoadScene, the method named in that request, then loads BoxOpenScene, shows the Boxes
 * UI and releases memory.
 */
using UnityEngine;
using TypeDefine;
using GameDesignData;
using System.Collections;
using UnityEngine.SceneManagement;

public class XSceneBoxOpen : XBaseScene
{
	public override void InitScene()
	{
		AutoHide = false;
	}

	protected override void BuildTasks()
	{
		base.BuildTasks();

		loadingTaskController.Add(InitBoxScene());
	}

	#region Load Scene

	private IEnumerator InitBoxScene()
	{
		XEntityManager.Instance.ClearAll();

		RESOURCE_Table.Row res = XTableManager.TableResource.Get(TypeDefine.RESOURCE_CODE.BOX_OPEN_SCENE);
		load_t data = new load_t(gameObject, "LoadScene", res.FOLDER, res.RESOURCE, res.RESOURCE, string.Empty);
		XUpdateManager.Open(data);
		
		yield return null;
	}

	private IEnumerator LoadScene(realData_t data)
	{
		// Waits until the scene has finished loading before showing the Boxes panel, so the panel
		// appears over the new scene.
		AsyncOperation asyc = SceneManager.LoadSceneAsync("BoxOpenScene");
		while (!asyc.isDone) yield return null;

		XUIManager.Instance.SetVisible(TypeDefine.UI_CODE.Boxes, true);

		XMain.ReleaseMemory();
	}

	#endregion

	protected override void OnLoadingComplete()
	{
	}
}
