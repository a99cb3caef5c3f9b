/*
 * Shows a modal error popup whose text, buttons and click outcome all depend on one error type.
 * SetPopupType must run first: it stores the type and parameters, picks the button layout and
 * fills the text. OnClickAccept and OnClickClose later read that stored state to hide the popup,
 * restart the update flow, reload a scene, open a store page or quit the process. Each time the
 * popup is shown, its tweens replay from the beginning.
 */
using UnityEngine;
using System.Diagnostics;

public class XUIErrorPopup : XUIBase
{
    public UILabel txtDesc;

    /// <summary>
    /// Button groups indexed by the integer value of eMessagePopupStyle; SetButtonType activates
    /// the group at that index and deactivates every other one.
    /// </summary>
    public GameObject[] buttons = null;
    public GameObject btnAccept = null;
    public GameObject btnRetry = null;
    public GameObject btnContinue = null;

    /// <summary>
    /// Both click handlers read this value, so a click acts on the most recently configured type.
    /// </summary>
    private eErrorPopupType popupType = 0;
    /// <summary>
    /// The SERVER_DISCONNECT branch of OnClickAccept reads element 1 as the scene to load, so that
    /// type needs at least two parameters.
    /// </summary>
    private object[] msgParam = null;

    public override void SetVisible(bool visible)
    {
        base.SetVisible(visible);

        if (visible)
        {
            UITweener[] tweens = this.gameObject.GetComponentsInChildren<UITweener>();

            for (int i = 0; i < tweens.Length; i++)
            {
                // Rewinding before PlayForward makes every show animate from the start, even if an
                // earlier show left the tween finished.
                tweens[i].ResetToBeginning();
                tweens[i].PlayForward();
            }
        }
    }

    void Start()
    {

    }

    void Update()
    {
    }

    void SetButtonType(eMessagePopupStyle type)
    {
        for (int i = 0; i < buttons.Length; ++i)
        {
            if (i == (int)type)
                buttons[i].SetActive(true);
            else
                buttons[i].SetActive(false);
        }
    }

    public void SetPopupType(eErrorPopupType type, params object[] param)
    {
        popupType = type;
        msgParam = param;

        // Every type starts from this layout: the Yes_No group, with Accept shown and Retry and
        // Continue hidden. Each case below changes only what it needs.
        SetButtonType(eMessagePopupStyle.Yes_No);
        btnAccept.SetActive(true);
        btnRetry.SetActive(false);
        btnContinue.SetActive(false);

        switch (popupType)
        {
            case eErrorPopupType.APP_CLOSE:
                // APP_CLOSE takes its localization key from the first parameter instead of the
                // type name; a non-string parameter leaves str null, and null is assigned as is.
                string str = param[0] as string;

                if(str != null)
                    str = GameDesignDataExtend.GetLocalize(str);

                this.txtDesc.text = str;
                break;
            case eErrorPopupType.SERVER_DISCONNECT:
                txtDesc.text = GameDesignDataExtend.GetLocalize(popupType.ToString());
                SetButtonType(eMessagePopupStyle.One);
                break;
            case eErrorPopupType.LOGIN_FAIL:
                // LOGIN_FAIL and SERVER_CHECKING show the first parameter without localizing it.
                txtDesc.text = (string)param[0];
                break;
            case eErrorPopupType.RECONNECT_ROOM_EXIST:
                txtDesc.text = GameDesignDataExtend.GetLocalize(popupType.ToString());
                btnAccept.SetActive(false);
                btnRetry.SetActive(false);
                btnContinue.SetActive(true);
                break;
            case eErrorPopupType.RETRY_CONNECT_WAITING:
                txtDesc.text = GameDesignDataExtend.GetLocalize(popupType.ToString());
                SetButtonType(eMessagePopupStyle.None);
                break;
            case eErrorPopupType.HOST_LOGIN_FAIL:
                txtDesc.text = GameDesignDataExtend.GetLocalize(popupType.ToString());
                SetButtonType(eMessagePopupStyle.One);
                break;
            case eErrorPopupType.REPLAY_DOWNLOAD_FAIL:
                txtDesc.text = GameDesignDataExtend.GetLocalize(popupType.ToString());
                SetButtonType(eMessagePopupStyle.One);
                break;
            case eErrorPopupType.CONFIG_DOWNLOAD_FAIL:
                // The localized text for the type name, then a blank line, then the first
                // parameter as detail.
                txtDesc.text = string.Format("{0}\n\n{1}", GameDesignDataExtend.GetLocalize(popupType.ToString()), param[0]);
                SetButtonType(eMessagePopupStyle.One);
                break;
            case eErrorPopupType.SERVER_CHECKING:
                txtDesc.text = "Maintenance : " + param[0];
                break;
            default:
                // Any other type uses its enum name as the localization key.
                txtDesc.text = GameDesignDataExtend.GetLocalize(popupType.ToString());
                break;
        }
    }

    public void OnClickAccept()
    {
        // The popup hides first, because several branches below load a scene or end the process.
        SetVisible(false);

        switch (popupType)
        {
            case eErrorPopupType.RESPONSE_USE_NETWORK:
                XUpdateManager.Instance.OnStartUpdate();
                break;
            case eErrorPopupType.CONFIG_DOWNLOAD_FAIL:
                XUpdateManager.Instance.OnStartUpdate();
                break;
            case eErrorPopupType.SERVER_CHECKING:
                UnityEngine.Application.Quit();
                System.Diagnostics.Process.GetCurrentProcess().Kill();
                break;
            case eErrorPopupType.BUNDLE_DOWNLOAD_FAIL:
                XUpdateManager.Instance.OnStartUpdate();
                break;
            case eErrorPopupType.TABLE_DOWNLOAD_FAIL:
                XUpdateManager.Instance.OnStartUpdate();
                break;
            case eErrorPopupType.VERSION_DOWNLOAD_FAIL:
                XUpdateManager.Instance.OnStartUpdate();
                break;
            case eErrorPopupType.SERVER_DISCONNECT:
                // Element 1 holds the scene to return to. eSceneType.Null means there is none, so
                // exiting is the only outcome.
                eSceneType type = (eSceneType)msgParam[1];

                if (type == eSceneType.Null)
                {
                    // 연결 실패시 나가기만 지원한다
                    UnityEngine.Application.Quit();
                    System.Diagnostics.Process.GetCurrentProcess().Kill();
                    break;
                }

                XSceneManager.Instance.LoadScene(type, true);
                break;
            case eErrorPopupType.LOGIN_FAIL:
                // Clears the login screen's connect flag and platform login so the user can try
                // again. Nothing happens if that UI unit is not an XUILogin.
                XUILogin login = XUIManager.Instance.GetUIUnit(TypeDefine.UI_CODE.Login) as XUILogin;

                if (login == null)
                    break;

                login.isConnect = false;
                login.ResetPlatformLogin();

                break;
            case eErrorPopupType.RECONNECT_ROOM_EXIST:
                BSM_NetClient.Instance.Sender.Send_EscapeGame();
                break;
            case eErrorPopupType.HOST_LOGIN_FAIL:
                BSM_NetClient.Instance.ResetIngame();
                XSceneManager.Instance.LoadScene(eSceneType.Lobby, true);
                break;
            case eErrorPopupType.RETRY_CONNECT_MAX_TRY:
                NetModule.Instance.Reconnecer.ReSet(true);
                break;
            case eErrorPopupType.OLD_BUILD_VERSION:

                // The store link is chosen in order: the update manager's updateURL, then the
                // localized MARKET_WEB text. If both are empty, the app exits.
                if (!string.IsNullOrEmpty(XUpdateManager.Instance.updateURL))
                {
                    Application.OpenURL(XUpdateManager.Instance.updateURL);
                    break;
                }

                string url = GameDesignDataExtend.GetLocalize("MARKET_WEB");

                if (!string.IsNullOrEmpty(url))
                    Application.OpenURL(url);
                else
                {
                    UnityEngine.Application.Quit();
                    System.Diagnostics.Process.GetCurrentProcess().Kill();
                }

                break;
            case eErrorPopupType.APP_CLOSE:
                UnityEngine.Application.Quit();
                System.Diagnostics.Process.GetCurrentProcess().Kill();
                break;
        }
    }

    public void OnClickClose()
    {
        // Close quits the app for every type except two. RECONNECT_ROOM_EXIST hides the popup and
        // escapes the game, and LOGIN_FAIL hands off to OnClickAccept.
        switch (popupType)
        {
            case eErrorPopupType.RECONNECT_ROOM_EXIST:
                SetVisible(false);
                BSM_NetClient.Instance.Sender.Send_EscapeGame();
                break;
            case eErrorPopupType.LOGIN_FAIL:
                OnClickAccept();
                break;
            default:
                UnityEngine.Application.Quit();
                System.Diagnostics.Process.GetCurrentProcess().Kill();
                break;
        }
    }
}
