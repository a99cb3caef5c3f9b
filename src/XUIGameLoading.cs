/*
 * Runs a full-screen loading panel that fades in, starts a coroutine by name on a caller's
 * MonoBehaviour, and later fades out and hides itself. FadeInLoading and FadeOutLoading only set a
 * countdown and a direction flag. Update lowers the countdown each frame and turns it into panel
 * alpha. When the countdown drops below zero, Update either launches the stored coroutine or hides
 * the UI, and hiding also drops the stored call.
 */
using UnityEngine;


public abstract class XUIBaseLoading : XUIBase
{
    public abstract void SetProgress(float progress);
}

/// <summary>
/// 게임 씬 진입 시 로드 UI
/// </summary>
public class XUIGameLoading : XUIBaseLoading 
{
    public UIPanel   m_LoadingPanel;
    
    public override void SetVisible(bool visible)
    {
        base.SetVisible(visible);

        if (visible)
        {
            //reset loading alpha
            m_LoadingPanel.alpha = 1.0f;
        }
        else
        {
            ClearMethod();
        }
    }

    MonoBehaviour m_ScriptMethodToInvoke;
    string m_MethodToInvoke;
    object m_DataObject;
    float m_fInvokeTime = 0.0f;
    bool m_bShowLoading = false;

    /// <summary>
    /// Starts a 0.5 countdown. At 60 fps it falls about 0.033 per frame, so the coroutine starts
    /// after roughly 15 frames.
    /// </summary>
    public void FadeInLoading(MonoBehaviour scriptMethod, string methodString, object data = null, eLoadingType loadingType = eLoadingType.Black)
    {
        m_ScriptMethodToInvoke = scriptMethod;
        m_MethodToInvoke = methodString;
        m_DataObject = data;

        //reset loading alpha
        m_LoadingPanel.alpha = 0.0f;

        gameObject.SetActive(true);

        m_fInvokeTime = 0.5f;
        m_bShowLoading = true;
    }

    /// <summary>
    /// Returns early if the panel object is inactive. Otherwise the 1.0 countdown is used directly
    /// as alpha, so the fade-out lasts about twice as long as the fade-in.
    /// </summary>
    public void FadeOutLoading()
    {
        if(!this.gameObject.activeSelf)
        {
            return;
        }
        m_bShowLoading = false;
        m_fInvokeTime = 1.0f;
    }
    public override void SetProgress(float progress)
    {
    }

    void HideUI()
    {
        SetVisible(false);
    }

    void InvokeMethod()
    {
        if(m_ScriptMethodToInvoke != null && m_MethodToInvoke.Length>0)
        {
            m_ScriptMethodToInvoke.StartCoroutine(m_MethodToInvoke, m_DataObject);
            ClearMethod();
        }
    }

    void ClearMethod()
    {
        m_ScriptMethodToInvoke = null;
        m_MethodToInvoke = string.Empty;
        m_DataObject = null;

        m_LoadingPanel.alpha = 1.0f;
    }

    void Update()
    {
        // Uses unscaled time so the fade still runs while the game is paused, and caps each step
        // at 0.1 so one long frame cannot skip the fade.
        float invokeTime = Time.unscaledDeltaTime * 2.0f;
        m_fInvokeTime -= invokeTime > 0.1f ? 0.1f : invokeTime;

        if(m_bShowLoading)
        {
            m_LoadingPanel.alpha = 1.1f - m_fInvokeTime;
            if(m_fInvokeTime < 0.0f)
            {
                InvokeMethod();
            }
        }
        else
        {
            m_LoadingPanel.alpha = m_fInvokeTime;
            if(m_fInvokeTime < 0.0f)
            {
                HideUI();
            }
        }
    }
}
