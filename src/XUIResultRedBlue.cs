/*
 * Shows the end of a team match: a win or lose banner and both teams' scores. On confirm, it waits
 * for the server's result before moving on. Initialize runs each time the panel is shown and turns
 * off the in-game controller and input. OnClickConfirm starts one wait coroutine that checks
 * IsGetResult every frame for up to WaitTimeGetResult seconds. It then opens the result info
 * panel, or on timeout shows an error and returns to the lobby after 3 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class XUIResultRedBlue : XUIBase
{
    public UILabel[] txtScore;

    public GameObject[] objResult;

    private bool isWaitResult = false;

    public float WaitTimeGetResult = 10.0f;

    public override void SetVisible(bool visible)
    {
        base.SetVisible(visible);
        if (visible)
        {
            Initialize();
        }
    }

    public void Initialize()
    {
        // The tutorial popup is shown only while the tutorial index is below the end value.
        if ( XUITutorialPopup.nextTutorialIndex < GameDesignDataExtend.GetGV(TypeDefine.GLOBALVARIABLE_CODE.TUTORIAL_END) )
        {
            XUIManager.ShowTutorial(1008);
        }
        XUIManager.BackGroundEnable = true;
        XUIManager.Instance.SetVisible(TypeDefine.UI_CODE.IngameController, false);
        XInputManager.Instance.inputMode = eInput_Mode.Disable;
        
        TypeDefine.IngameResult result = BSM_NetClient.Instance.ingameResult;

        objResult[0].SetActive(result.m_result == TypeDefine.GAME_RESULT.WIN);
        // Any result other than WIN shows the second banner.
        objResult[1].SetActive(result.m_result != TypeDefine.GAME_RESULT.WIN);
        // At least three entries are needed, because index 0 is skipped.
        if (result.m_gameScore == null || result.m_gameScore.Count < 3)
        {
            return;
        }

        for (int i = 1; i < result.m_gameScore.Count; ++i)
        {
            string value = result.m_gameScore[i].ToString();
            // The player's team score goes to label 0 and other scores to label 1. For example,
            // with myTeam 2 and scores [x, 5, 7], label 0 shows "7" and label 1 shows "5".
            this.txtScore[i == (int)BSM_NetClient.Instance.myTeam ? 0 : 1].text = value;
        }
    }

    void Start()
    {

    }

    void Update()
    {

    }

    public void OnClickConfirm()
    {
        // The flag is set once and not cleared, so later clicks are ignored.
        if (isWaitResult)
        {
            return;
        }

        isWaitResult = true;
        StartCoroutine(this.WaitForReceiveResult());
    }

    IEnumerator WaitForReceiveResult()
    {
        
        XUIManager.ShowBlockScreen = true;
        float nowWaitSecond = 0.0f;
        while (BSM_NetClient.Instance.IsGetResult == false)
        {
            yield return null;
            // Time is added after each frame's yield, so the first timeout check comes one frame
            // in.
            nowWaitSecond += Time.deltaTime;
            if (WaitTimeGetResult <= nowWaitSecond)
            {
                break;
            }
        }
        XUIManager.ShowBlockScreen = false;
        XUIManager.BackGroundEnable = true;

        if(BSM_NetClient.Instance.IsGetResult == false)
        {
            XUIManager.ShowMessagePopup(eMessagePopupType.SERVER_CONNECT_FAIL, GameDesignDataExtend.GetLocalize("FAILED_GET_GAME_RESULT"));
            // The error message stays up for 3 seconds before the lobby scene loads.
            yield return new WaitForSeconds(3.0f);
            XSceneManager.Instance.LoadScene(eSceneType.Lobby, true);
            yield break;
        }
        else
        {
            XUIManager.Instance.uiChat.OnClickDisconnectChannel();

            XUIManager.Instance.SetVisible(TypeDefine.UI_CODE.RESULT_INFO, true);
            SetVisible(false);
        }

        
    }
}
