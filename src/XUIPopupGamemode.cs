/*
 * A game mode popup that takes the lobby's place and starts matching for a chosen mode. Showing it
 * hides the lobby, hiding it shows the lobby, and the particle object follows its visibility.
 * SetDebugGameMode writes the mode and game type into XUIMatching_Group's static fields, sets a
 * match size of 8, and loads the Matching scene. Closing fades out when the current scene is the
 * lobby; otherwise it loads the lobby scene.
 */
using UnityEngine;

public class XUIPopupGamemode : XUIBase
{
    public GameObject particleParent;

	public override void SetVisible(bool visible)
	{
		base.SetVisible(visible);
		XUILobby lobby = XUIManager.Instance.GetUIUnit ((TypeDefine.UI_CODE.Lobby)) as XUILobby;
		if ( lobby != null )
			lobby.SetVisible(!visible);
        if (particleParent != null)
        {
            particleParent.SetActive(visible);
        }
	}

    public void OnClickFree_Control()
    {
        SetDebugGameMode(TypeDefine.DEFINE_GAME_MODE.CONTROL);
    }

    public void OnClickFree_AOS()
    {
    }

    public void OnClickFree_TFM()
    {
    }

    public void OnClickFree_TDM()
    {
        SetDebugGameMode(TypeDefine.DEFINE_GAME_MODE.TDM);
    }

    public void OnClickFree_TDM_GEAR()
    {
        SetDebugGameMode(TypeDefine.DEFINE_GAME_MODE.TDM_GEAR);
    }

    public void OnClickFree_Annihilation()
    {
        SetDebugGameMode(TypeDefine.DEFINE_GAME_MODE.ANNIHILATION);
    }
	
	public void OnClickFree_TRAINNING()
	{
	}

	public void SetDebugGameMode( TypeDefine.DEFINE_GAME_MODE selectedMode )
    {
        XUIMatching_Group.gameMode = selectedMode;
        // Every mode except TUTORIAL maps to NORMAL, and TUTORIAL maps to TRAINING.
        switch(selectedMode)
        {
            case TypeDefine.DEFINE_GAME_MODE.CONTROL:
            case TypeDefine.DEFINE_GAME_MODE.AOS:
            case TypeDefine.DEFINE_GAME_MODE.TFM:
            case TypeDefine.DEFINE_GAME_MODE.TDM:
                XUIMatching_Group.gameType = TypeDefine.GAME_TYPE.NORMAL;
                break;
            case TypeDefine.DEFINE_GAME_MODE.TUTORIAL:
                XUIMatching_Group.gameType = TypeDefine.GAME_TYPE.TRAINING;
                break;
            case TypeDefine.DEFINE_GAME_MODE.TDM_GEAR:
            case TypeDefine.DEFINE_GAME_MODE.ANNIHILATION:
            default:
                XUIMatching_Group.gameType = TypeDefine.GAME_TYPE.NORMAL;
                break;
        }

        // The match size is 8 for every mode chosen here.
        XEntityManager.Instance.matchMaxNum = 8;
        XSceneManager.Instance.LoadScene(eSceneType.Matching, true);
    }

    public void OnClickClose()
    {
        if (particleParent != null)
        {
            particleParent.SetActive(false);
        }
        // In the lobby, the fade uses the lobby's PopupFadeTime, or 0 if no lobby unit is found.
        if(XSceneManager.CurrentSceneType == eSceneType.Lobby)
        {
            float time = 0.0f;
            XUILobby uiLobby = (XUILobby)(XUIManager.Instance.GetUIUnit(TypeDefine.UI_CODE.Lobby));
            if (uiLobby != null)
            {
                time = uiLobby.PopupFadeTime;
            }

            StartCoroutine(FadeOut(time));
        }
        else
        {
            XSceneManager.Instance.LoadScene(eSceneType.Lobby, true);
        }
    }

	public override void OnClickHomeTitle()
	{
		// The home button closes the popup the same way as the close button.
		OnClickClose ();

	}

}
