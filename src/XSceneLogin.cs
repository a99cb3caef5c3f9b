/*
 * Resets state for the login screen. InitScene initializes the UI manager, disconnects and clears
 * chat, resets group-matching state and the reconnector. When a group instance still exists, it
 * also clears entities and switches synchronously to "dummy". The loading tasks only yield a frame
 * each, and OnLoadingComplete hides the download popups and shows the login UI.
 */
using GameDesignData;
using System.Collections;
using TypeDefine;
using UnityEngine;
using UnityEngine.SceneManagement;

public sealed class XSceneLogin : XBaseScene
{
	public bool IsConnectToServer;
	public float logoFadeInDelay = 1.0f;

	public override void InitScene()
	{
		AutoHide = false;
		IsConnectToServer = false;
		XUIManager.Instance.Initialize();

		ClearUserInfo();
		ClearScene();
	}

	protected override void BuildTasks()
	{
		loadingTaskController.Add(LoadBGMsound());
		loadingTaskController.Add(ConnectServer());
	}

	private IEnumerator LoadBGMsound()
	{
		yield return null;
	}

	public IEnumerator ConnectServer()
	{
		yield return null;
	}

	protected override void OnLoadingComplete()
	{
		XUIManager.HideSimpleMsgPopup(eSimpleMsgType.FILE_DOWNLOAD_ING);
		XUIManager.HideSimpleMsgPopup(eSimpleMsgType.SOUND_FILE_DOWNLOADING);

		XUILogin uiLogin = (XUILogin)XUIManager.Instance.GenerateUIUnit(UI_CODE.Login);
		if (uiLogin != null)
		{
			uiLogin.SetVisible(true);
			if (XUIManager.Instance.uiLogo != null)
			{
				XUIManager.Instance.uiLogo.SetVisible(false);
			}
		}
	}

	/// <summary>
	/// Marks the server as reached and forwards the version result, including the timeout flag, to
	/// the login UI.
	/// </summary>
	public void OnCompleteGetVersion(bool isTimeout, CAG_Result asResult)
	{
		IsConnectToServer = true;
		XUILogin uiLogin = (XUILogin)XUIManager.Instance.GenerateUIUnit(UI_CODE.Login);
		if (uiLogin != null)
		{
			uiLogin.OnConnectionAuthServer(isTimeout, asResult);
		}
	}

	private void ClearUserInfo()
	{
		XUIManager.Instance.uiChat.OnClickDisconnectChannel();
		XUIManager.Instance.uiChat.SetChatVisible(false);
		XUIManager.Instance.uiChat.ClearChatText();

		XUIMatching_Group.IsPublicGroup = false;
		XUIMatching_Group.IsGroup = false;
		XUIMatching_Group.masterID = 0;
		XUIMatching_Group.memberList = null;

		NetModule.Instance.Reconnecer.ReSet(false);
	}

	private void ClearScene()
	{
		// With no XGroup instance, the entity clear and the scene switch are both skipped.
		if (XGroup.Instance == null)
			return;

		XEntityManager.Instance.ClearAll();

		SceneManager.LoadScene("dummy");
		XUIManager.AudioListenerEnable(true);
	}
}
