/*
 * Shows the end-of-match result panel. On show it schedules OnClickExitGame after AutoCloseTime
 * seconds, restores the out-of-game screen resolution, hides other UI, and plays the victory or
 * defeat BGM. Exiting, by click or by timer, opens the red/blue result UI and hides this one.
 */
using UnityEngine;

public class XUIIngameResult : XUIBase
{
    public float AutoCloseTime = 3.0f;

    public override void SetVisible(bool visible)
    {
        base.SetVisible(visible);

        if (visible)
        {
            Invoke("OnClickExitGame", AutoCloseTime);
            XDevice.OutGameScreenResolution();
            XUIManager.Instance.SetVisible(TypeDefine.UI_CODE.NONE, false);
            
            SetResult(BSM_NetClient.Instance.ingameResult.m_result);
        }
    }

    void OnEnable()
    {
        // Restarts every child tween from its beginning each time the object is enabled.
        UITweener[] tween = gameObject.GetComponentsInChildren<UITweener>();
        for (int i = 0; i < tween.Length; ++i)
        {
            tween[i].ResetToBeginning();
            tween[i].PlayForward();
        }
    }

    public void SetResult(TypeDefine.GAME_RESULT result)
    {
        XSoundManager.Instance.StopBGM(0.5f);
        // 결과안에 있는 곡
        if (result == TypeDefine.GAME_RESULT.WIN)
        {
            XSoundManager.Instance.PlayBGM(TypeDefine.RESOURCE_CODE.Result_Victory_BGM, 0.1f);
        }
        else
        {
            XSoundManager.Instance.PlayBGM(TypeDefine.RESOURCE_CODE.Result_Defeat_BGM, 0.1f);
        }
    }

    #region ClickFunc

    public void OnClickExitGame()
    {
        XUIManager.Instance.SetVisible(TypeDefine.UI_CODE.ResultRedBlue, true);
        SetVisible(false);
    }

    #endregion
}
