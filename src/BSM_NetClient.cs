/*
 * Runs the client's network side as a Unity component, found through a lazily searched singleton,
 * and routes agent, game and host server packets to the UI and scene code. Awake registers the
 * global packet handlers, connect and close callbacks and reconnect popups with NetModule, and
 * builds the success tables that every IsSuccess overload reads. Login runs from OnAgentConnect
 * through a version check to a Firebase or nickname login that stores AuthGameToken. Game login
 * then requests player data and, when the server flags it, additional data that can call
 * ReconnectHost for a match already in progress. GameSessionConnectState and
 * HostSessionConnectState decide popups, close handling and scene loads, and StateClear resets
 * both along with the token.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Linq;
using CAG_Packet;
using CGS_Packet;
using RenleVex;
using GooglePlayGames;
using Firebase;
using Firebase.Auth;
using TalnoLia;
using Ionic.Zlib;


public partial class BSM_NetClient : MonoBehaviour, AG_C_Global_ReceiveHandle, GS_C_Global_ReceiveHandle, HS_C_Global_ReceiveHandle
{
    /// <summary>
    /// Cached singleton reference, filled on the first Instance access that finds a component in
    /// the scene.
    /// </summary>
    private static BSM_NetClient instance;

    /// <summary>
    /// The first access searches the scene with FindObjectOfType. While no component exists it
    /// returns null and searches again on every later access.
    /// </summary>
    public static BSM_NetClient Instance
    {
        get
        {
            if (null == instance)
            {
                instance = (BSM_NetClient)GameObject.FindObjectOfType(typeof(BSM_NetClient));
            }

            return instance;
        }
    }

    /// <summary>
    /// Seconds the app may stay paused before OnApplicationPause, on resume, clears the session
    /// state. As a byte it holds 0 to 255.
    /// </summary>
    public byte BackgroundLiveTime = 5; // 백그라운드 동안 연결 유지 시간(초)

    /// <summary>
    /// Written by the Firebase and nickname login handlers from the server reply, and set to null
    /// by StateClear.
    /// </summary>
    [SerializeField]
    public string AuthGameToken;
    public bool GameSessionConnectState;
    public bool HostSessionConnectState;
    public int selectServer;

    public string Test_UniqueIDAdd = string.Empty;

    /// <summary>
    /// Indexed by TryAgentConnect(int), which reads the Ip and Port of the chosen entry.
    /// </summary>
    public ServerInfo[] m_ServerInfos;

    private bool _singleMode = false;
    /// <summary>
    /// Every set, even to the same value, creates a new sender: the offline one in single mode, the
    /// networked one otherwise. Both ping managers are then bound to the new sender's ping methods.
    /// </summary>
    public bool SingleMode
    {
        get { return _singleMode; }
        set
        {
            _singleMode = value;

            if (_singleMode)
            {
                Sender =new BSM_Net_Sender_OffLine();
            }
            else
            {
                Sender =new BSM_Net_Sender();
            }

            // Ping managers keep the send delegate they were given, so they must be rebound here
            // or they would keep sending through the replaced sender.
            GamePingManager.SetPacket(Sender.Send_GamePing);
            HostPingManager.SetPacket(Sender.Send_Host_Ping);
        }
    }


    public BSM_Net_Sender Sender { get; private set; }
    System.DateTime _lastUpdatedServerTime;
    float _lastUpdatedClientTime;

    /// <summary>
    /// Setting stores the server time together with the real-time clock reading. Reading adds the
    /// real seconds elapsed since then. Example: set to 12:00:00 when realtimeSinceStartup is 100,
    /// read at 130, gives 12:00:30. Time.timeScale has no effect on it.
    /// </summary>
    public System.DateTime ServerTime // 서버시간
    {
        get
        {
            float delta = Time.realtimeSinceStartup - _lastUpdatedClientTime;
            return _lastUpdatedServerTime.AddSeconds(delta);
        }
        set
        {
            _lastUpdatedServerTime = value;
            _lastUpdatedClientTime = Time.realtimeSinceStartup;
        }
    }

    /// <summary>
    /// Real-time clock reading taken when the app last went to the background. A value of 0 means
    /// no pause has happened yet, and the resume check skips that case.
    /// </summary>
    private float backgroundTime;
    PingManager HostPingManager = new PingManager(1.0f);
    PingManager GamePingManager = new PingManager(10.0f);

    [HideInInspector]
    public TypeDefine.VENDOR_TYPE m_VendorType = TypeDefine.VENDOR_TYPE.NONE;

    /// <summary>
    /// Each dictionary maps a result to itself and serves only as a lookup set of success codes.
    /// ErrorInitialize fills them.
    /// </summary>
    Dictionary<TypeDefine.CAG_Result, TypeDefine.CAG_Result> CAGSuccess = new Dictionary<TypeDefine.CAG_Result, TypeDefine.CAG_Result>();
    Dictionary<TypeDefine.CGS_Result, TypeDefine.CGS_Result> CGSSuccess = new Dictionary<TypeDefine.CGS_Result, TypeDefine.CGS_Result>();
    Dictionary<TypeDefine.ELRATIA_Result, TypeDefine.ELRATIA_Result> ELRATIASuccess = new Dictionary<TypeDefine.ELRATIA_Result, TypeDefine.ELRATIA_Result>();

    List<ushort> leaveActorList = new List<ushort>();

    float gameAvgLatency;
    bool RequestAdditionalData;
    [HideInInspector]
    public List<byte> MyIngamePreset;

    /// <summary>
    /// Equals 5 squared, 25, stored as a squared distance.
    /// </summary>
    const float MOVE_WARP_SQUARE_DIST = (float)5 * 5;

    FirebaseAuth auth;
    string authToken;
    Action<bool, string> OnLoginEnd;
    TypeDefine.VENDOR_TYPE tryVendorType;

    const string ENCRYPT_PASSWORD = "ENCRYPT_PASSWORD_PLACEHOLDER";
    public const int MAX_SAVE_COUNT = 5;
    public List<TypeDefine.ReplayInfo> localReplayInfo;
    public List<TypeDefine.ReplayInfo> serverReplayerInfo;
    [HideInInspector]
    public bool ReplayLoop;
    float replayStartViewTime;
    float replayStatePlayingTime;
    float _replayEslapseTime;
    float highlightStartTime;
    TypeDefine.REPLAY_DATA_TYPE ReplayType;
    int saveThreadCount;

    List<fireray_t> firerayPoolList = new List<fireray_t>();
    List<fireray_t> firerayUseList = new List<fireray_t>();
    object firerayLocker = new object();

    public HIGHLIGHT_SCORE_INFO m_HighScoreInfo = new HIGHLIGHT_SCORE_INFO();
    [HideInInspector]
    public double HIGHLIGHT_RECORD_REPLAY_BEFORE_SECOND = 15;
    [HideInInspector]
    public double HIGHLIGHT_RECORD_REPLAY_AFTER_SECOND = 5;
    [HideInInspector]
    public uint HIGHLIGHT_MINIMUM_SCORE = 50;
    public XReplayRecord replayRecord = new XReplayRecord();

    /// <summary>
    /// NetModule is initialized first because the handler registration and the Reconnecer callbacks
    /// below go through it. ServerTime starts from the device clock, so IsEnoughRemainTime has a
    /// base value before any server time arrives.
    /// </summary>
    void Awake()
    {
        ServerTime = System.DateTime.Now;

        NetModule.Instance.Initialize();
        Net.AG_C_CallbackManager.Register_AG_C_Global_Layer(this);
        Net.GS_C_CallbackManager.Register_GS_C_Global_Layer(this);
        Net.HS_C_CallbackManager.Register_HS_C_Global_Layer(this);

        RegisterNetCallback();
        ErrorInitialize();

        // Reconnecer calls these three methods to show the waiting popup, the max-try popup, and
        // to hide the popup once reconnection completes.
        NetModule.Instance.Reconnecer.RetryConnectCallback = OnShowReonnectPopup;
        NetModule.Instance.Reconnecer.RetryConnectMaxtryCallback = OnShowReconnectMaxTry;
        NetModule.Instance.Reconnecer.RetryConnectCompleatCallback = OnHideDisconnectPopup;

        LoadLocalReplayList();
        FirebaseInitialize();
        GooglePlayServiceInitialize();
    }

    /// <summary>
    /// Advances both ping managers by the frame time. The game-session ping is shown in
    /// XUITopMyInfo and the host-session ping in XUIIngameController.
    /// </summary>
    void Update()
    {
        float deltaTime = Time.deltaTime;
        HostPingManager.Update(deltaTime);
        GamePingManager.Update(deltaTime);
        XUITopMyInfo.nowPing = GamePingManager.CurrentPingTime;
        XUIIngameController.nowPing = HostPingManager.CurrentPingTime;
    }

    #region NETCALLBACK

    /// <summary>
    /// Only the agent session gets connect and close callbacks here. Game and host closes arrive as
    /// packets or are raised by OnAgentClose.
    /// </summary>
    public void RegisterNetCallback()
    {
        Net.AG_C_CallbackManager.Register_OnConnect(OnAgentConnect);
        Net.AG_C_CallbackManager.Register_OnClose(OnAgentClose);
    }

    public void UnRegisterNetCallback()
    {
        Net.AG_C_CallbackManager.Unregister_OnClose();
        Net.AG_C_CallbackManager.Unregister_OnConnect();
    }
    #endregion


    /// <summary>
    /// An enum member counts as success when its name contains "SUCCESS". The check is on the name,
    /// not the numeric value. Calling this a second time throws, because Dictionary.Add rejects
    /// keys that are already present.
    /// </summary>
    public void ErrorInitialize() // 패킷 성공/실패 검사용
    {
        var e1 = Enum.GetValues(typeof(TypeDefine.CAG_Result)).Cast<TypeDefine.CAG_Result>();
        foreach (var i in e1)
        {
            if (i.ToString().Contains("SUCCESS"))
            {
                CAGSuccess.Add(i, i);
            }
        }

        var e2 = Enum.GetValues(typeof(TypeDefine.CGS_Result)).Cast<TypeDefine.CGS_Result>();
        foreach (var i in e2)
        {
            if (i.ToString().Contains("SUCCESS"))
            {
                CGSSuccess.Add(i, i);
            }
        }

        var e3 = Enum.GetValues(typeof(TypeDefine.ELRATIA_Result)).Cast<TypeDefine.ELRATIA_Result>();
        foreach (var i in e3)
        {
            if (i.ToString().Contains("SUCCESS"))
            {
                ELRATIASuccess.Add(i, i);
            }
        }
    }

    /// <summary>
    /// Success is decided only by membership in the table that ErrorInitialize built.
    /// </summary>
    public bool IsSuccess(TypeDefine.CAG_Result result) // 결과값 확인
    {
        bool rt = CAGSuccess.ContainsKey(result);

        return rt;
    }

    public bool IsSuccess(TypeDefine.CGS_Result result) // 결과값 확인
    {
        bool rt = CGSSuccess.ContainsKey(result);

        return rt;
    }

    /// <summary>
    /// A TIMEOUT_STATUS packet returns false whatever its result field holds, so the result of a
    /// timed-out reply is never trusted.
    /// </summary>
    public bool IsSuccess(CAG_Status_Info info, TypeDefine.CAG_Result result) // 패킷 dummy 확인
    {
        if (info == CAG_Status_Info.TIMEOUT_STATUS)
            return false;

        bool rt = CAGSuccess.ContainsKey(result);

        return rt;
    }

    public bool IsSuccess(CGS_Status_Info info, TypeDefine.CGS_Result result) // 패킷 dummy 확인
    {
        if (info == CGS_Status_Info.TIMEOUT_STATUS)
            return false;

        bool rt = CGSSuccess.ContainsKey(result);

        return rt;
    }

    public bool IsSuccess(TypeDefine.ELRATIA_Result result) // 결과값 확인
    {
        bool rt = ELRATIASuccess.ContainsKey(result);

        return rt;
    }

    // Agent Server
    public bool TryAgentConnect(int num)
    {
        if (m_ServerInfos.Length <= num)
            return false;

        return TryAgentConnect(m_ServerInfos[num].Ip, m_ServerInfos[num].Port);
    }

    public bool TryAgentConnect(string ip, ushort port)
    {
        // The return value reports whether the connect attempt started. The outcome arrives later
        // through OnAgentConnect.
        return Net.Connect<CAG_Session>(ip, port);
    }

    /// <summary>
    /// Returns early when there is no agent session or it is not connected. Otherwise it closes the
    /// agent session locally.
    /// </summary>
    public void AgentDisconnect()
    {
        CAG_Session sess = Net.CAG_Session;
        if (sess == null || !sess.IsConnected()) // 하나라도 연결안되있으면 실행 불필요
            return;

        Net.Close<CAG_Session>();
    }

    /// <summary>
    /// Game and host sessions are closed by sending a close request over the agent session, not by
    /// closing a socket on this side.
    /// </summary>
    public void GameDisconnect()
    {
        Net.CAG_Session.Send(new SND_C_AG_GAME_CLOSE());
    }

    public void HostDisconnect()
    {
        Net.CAG_Session.Send(new SND_C_AG_HOST_CLOSE());
    }

    void OnApplicationQuit()
    {
        AllClose();
    }

    public void AllClose()
    {
        AgentDisconnect();
        GameDisconnect();
        HostDisconnect();
    }

    /// <summary>
    /// On pause it records the time. On resume, outside single mode, after at least one pause and
    /// outside the Login and Null scenes, it measures how long the app was away. Example: paused at
    /// 100 s, resumed at 107 s, with BackgroundLiveTime 5: the delay of 7 is at least 5, so the
    /// state is cleared and the long-background popup is shown.
    /// </summary>
    void OnApplicationPause(bool pause)
    {
        if (pause) // 백그라운드 시작
        {
            backgroundTime = Time.realtimeSinceStartup;
        }
        else if (!SingleMode && backgroundTime != 0f && XSceneManager.CurrentSceneType != eSceneType.Login && XSceneManager.CurrentSceneType != eSceneType.Null)
        {
            float delay = Time.realtimeSinceStartup - backgroundTime;
            if (delay >= BackgroundLiveTime)
            {
                StateClear();
                XUIManager.ShowMessagePopup(eMessagePopupType.BACKGROUND_LONG_TIME);
            }
        }
    }

    

    /// <summary>
    /// Single mode is always allowed to act. Otherwise the room must be in BATTLE_START or PLAYING.
    /// </summary>
    public bool IsCanActState // 활동이 가능한 방 상태인가?
    {
        get { return SingleMode || roomState == TypeDefine.ROOM_STATE.BATTLE_START || roomState == TypeDefine.ROOM_STATE.PLAYING; }
    }

    /// <summary>
    /// The string is parsed with DateTime.TryParse using the current culture. Any text that cannot
    /// be parsed counts as not enough time.
    /// </summary>
    public bool IsEnoughRemainTime(string expireTime)
    {
        DateTime exTime;
        if (DateTime.TryParse(expireTime, out exTime))
            return IsEnoughRemainTime(exTime);

        return false;
    }

    public bool IsEnoughRemainTime(DateTime expireTime)
    {
        // Strictly less than, so an expiry equal to the current server time already counts as
        // expired.
        return ServerTime < expireTime;
    }

    /// <summary>
    /// While in game with the host session up and only the game session down, no blocking popup is
    /// shown, so play can go on during reconnection.
    /// </summary>
    public void OnShowReonnectPopup() // 재연결중 팝업 띄우기
    {
        if (XSceneManager.CurrentSceneType == eSceneType.Ingame && HostSessionConnectState && !GameSessionConnectState)
        {
            return;
        }

        XUIManager.ShowBlockScreen = true;
        XUIManager.ShowErrorPopup(eErrorPopupType.RETRY_CONNECT_WAITING);
    }

    public void OnShowReconnectMaxTry() // 재연결 종료 팝업
    {
        XUIManager.ShowBlockScreen = false;
        XUIManager.ShowErrorPopup(eErrorPopupType.RETRY_CONNECT_MAX_TRY);
    }

    public void OnHideDisconnectPopup()
    {
        XUIManager.ShowBlockScreen = false;
        if (XUIManager.Instance.uiErrorPopup.Visible)
            XUIManager.Instance.uiErrorPopup.SetVisible(false);
    }

    /// <summary>
    /// Clears the reconnect queue, both session flags and the login token, so the next connection
    /// starts from a fresh login.
    /// </summary>
    public void StateClear()
    {
        NetModule.Instance.Reconnecer.Clear();
        GameSessionConnectState = false;
        HostSessionConnectState = false;
        AuthGameToken = null;
    }
    /// <summary>
    /// Coroutine that ends at once for a null list. Otherwise it waits one frame at a time until
    /// XGroup.Instance exists, then hands the list over.
    /// </summary>
    IEnumerator PackRemainTimeSet(List<TypeDefine.MapObjectInfo> objectList)
    {
        if (objectList==null)
        {
            yield break;
        }
        while (XGroup.Instance == null)
            yield return null;

        XGroup.Instance.PackRemainTimeSet(objectList);
    }

    #region NET_HANDLE
    // Agent Server
    private void OnAgentConnect(bool result)
    {
        if (!result)
        {
            XUILogin ui = XUIManager.Instance.GetUIUnit(TypeDefine.UI_CODE.Login) as XUILogin;
            if (ui != null)
            {
                ui.OnConnectionFailed("Agent Server Connect Error");
            }
            return;
        }

        // 버젼체크
        Sender.Send_AgentVersionCheck();
    }

    /// <summary>
    /// The agent reconnect is queued first. After that the game and host close handlers run with
    /// empty close packets, but only for sessions marked connected, so each of them queues its own
    /// reconnect as well.
    /// </summary>
    private void OnAgentClose() // 연결이 끊어지면 게임클라와 호스트서버까지 끊어진다.
    {
        NetModule.Instance.Reconnecer.AddReconnect(TypeDefine.ServerType.Agent);

        if (GameSessionConnectState)
            Handle_GS_C_SESSION_CLOSE(new PKT_GS_C_SESSION_CLOSE());
        if (HostSessionConnectState)
            Handle_HS_C_SESSION_CLOSE(new PKT_HS_C_SESSION_CLOSE());
        NetModule.Instance.Reconnecer.ResetTryConnect(TypeDefine.ServerType.Agent);
    }

    /// <summary>
    /// Receiving the packet is all that is needed here.
    /// </summary>
    public void Handle_AG_C_KEEP_ALIVE(PKT_AG_C_KEEP_ALIVE pkt)
    {
    }

    /// <summary>
    /// Reconnection is disabled before AllClose, so the agent close that follows does not start a
    /// reconnect loop. The popup shows the server's custom text only for
    /// SESSION_KICKED__CUSTOM_MESSAGE, and the kick code's enum name otherwise.
    /// </summary>
    public void Handle_AG_C_SESSION_KICKED(PKT_AG_C_SESSION_KICKED pkt)
    {
        NetModule.Instance.Reconnecer.SetDisable();
        AllClose();

        string kikedMessae = null;
        if (pkt.m_kickCode == TypeDefine.CAG_Result.SESSION_KICKED__CUSTOM_MESSAGE)
        {
            kikedMessae = pkt.m_customMessage;
        }
        else
        {
            kikedMessae = pkt.m_kickCode.ToString();
        }

        XUIManager.ShowErrorPopup(eErrorPopupType.APP_CLOSE, kikedMessae);
    }

    /// <summary>
    /// In the login scene the scene receives the result together with whether the reply arrived in
    /// time. Outside it, the check belongs to a reconnect, and a successful reply marks the agent
    /// reconnect as done.
    /// </summary>
    public void Handle_AG_C_CHECK_VERSION(CAG_Status_Info info, PKT_AG_C_CHECK_VERSION pkt)
    {
        XSceneLogin scene = XSceneManager.CurrentScene<XSceneLogin>();
        if (scene != null)
        {
            scene.OnCompleteGetVersion(!NetModule.Instance.Check_AG_TimeOut(info), pkt.m_result);
        }
        else if (IsSuccess(info, pkt.m_result))
        {
            NetModule.Instance.Reconnecer.ReconnectSuccess(TypeDefine.ServerType.Agent);
        }
    }

    /// <summary>
    /// The token is stored before the UI is told, even when the login failed or timed out.
    /// </summary>
    public void Handle_AG_C_FIREBASE_LOGIN(CAG_Packet.CAG_Status_Info info, PKT_AG_C_FIREBASE_LOGIN pkt)
    {
        this.AuthGameToken = pkt.m_gameToken;

        XUILogin ui = (XUILogin)XUIManager.Instance.GetUIUnit(TypeDefine.UI_CODE.Login);
        if (ui != null)
        {
            ui.OnLoginEnd(!NetModule.Instance.Check_AG_TimeOut(info), pkt.m_result);
        }
    }

    public void Handle_AG_C_NICKNAME_LOGIN(CAG_Packet.CAG_Status_Info info, PKT_AG_C_NICKNAME_LOGIN pkt)
    {
        this.AuthGameToken = pkt.m_gameToken;

        XUILogin ui = (XUILogin)XUIManager.Instance.GetUIUnit(TypeDefine.UI_CODE.Login);
        if (ui != null)
        {
            ui.OnLoginEnd(!NetModule.Instance.Check_AG_TimeOut(info), pkt.m_result);
        }
    }

    /// <summary>
    /// On failure it signs out of Google Play Games and Facebook unless that provider is the
    /// current vendor, and always signs out of Firebase when a user is present. This leaves no
    /// half-linked account behind.
    /// </summary>
    public void Handle_AG_LINK_FIREBASE_ACCOUNT(CAG_Packet.CAG_Status_Info info, PKT_AG_C_LINK_FIREBASE_ACCOUNT pkt)
    {
        XUIManager.ShowBlockScreen = false;

        if(!IsSuccess(pkt.m_result))
        {
            XUIManager.ShowErrorPopup(eErrorPopupType.LOGIN_FAIL, GameDesignDataExtend.GetLocalize(pkt.m_result.ToString()));

            if (Social.localUser.authenticated && m_VendorType != TypeDefine.VENDOR_TYPE.PLAYSTORE)
                GooglePlayGames.PlayGamesPlatform.Instance.SignOut();

            if (Facebook.Unity.FB.IsLoggedIn && m_VendorType != TypeDefine.VENDOR_TYPE.FACEBOOK)
                Facebook.Unity.FB.LogOut();

            if (FirebaseAuth.DefaultInstance.CurrentUser != null)
                FirebaseAuth.DefaultInstance.SignOut(); //강제 로그아웃

            return;
        }

        XUIOption ui = XUIManager.Instance.GetUIUnit(TypeDefine.UI_CODE.Option) as XUIOption;
        if (ui != null)
        {
            ui.OnFinishLinked();
        }
    }

    /// <summary>
    /// A failed login closes the game session, except when the result is GAME_LOGIN__NEW_ACCOUNT
    /// and the nickname typed on the login UI passes validation. In that case SetNickName is sent
    /// with country code KR instead, and its reply goes to Handle_GS_C_UPDATE_NICKNAME. When the
    /// login UI is absent, a failure only disconnects.
    /// </summary>
    public void Handle_AG_C_GAME_LOGIN(CAG_Packet.CAG_Status_Info info, PKT_AG_C_GAME_LOGIN pkt)
    {
        XUILogin ui = XUIManager.Instance.GetUIUnit(TypeDefine.UI_CODE.Login) as XUILogin;

        if (!IsSuccess(info, pkt.m_result))
        {
            bool bDisconnect = true;

            if (ui != null)
            {
                if (pkt.m_result == TypeDefine.CAG_Result.GAME_LOGIN__NEW_ACCOUNT)
                {
                    // Fires an Adjust tracking event for a new account before the nickname check.
                    com.adjust.sdk.AdjustEvent a = new com.adjust.sdk.AdjustEvent("ADJUST_EVENT_TOKEN");
                    com.adjust.sdk.Adjust.trackEvent(a);

                    eMessagePopupType eType = eMessagePopupType.UNUSABLE_NICKNAME;
                    if (!GameDesignDataExtend.IsUsableNameString(ui.nickNameInput.value, out eType))
                    {
                        ui.NickNameError(eType);
                    }
                    else
                    {
                        bDisconnect = false;
                        Sender.Send_SetNickName(ui.nickNameInput.value, TypeDefine.COUNTRYCODE_CODE.KR);
                    }
                }
                else
                    ui.OnConnectionFailed_AgentServer(!NetModule.Instance.Check_AG_TimeOut(info), pkt.m_result);
            }

            if (bDisconnect)
                GameDisconnect();
            return;
        }

        GameSessionConnectState = true;

        // The login UI is absent when this login comes from a reconnect, so the game reconnect is
        // marked successful.
        if (ui == null) // 로그인 재연결
        {
            NetModule.Instance.Reconnecer.ReconnectSuccess(TypeDefine.ServerType.Game);
        }

        // Stored before player data is requested, so Handle_GC_C_GET_PLAYER_DATA knows not to load
        // the lobby while additional data is still pending.
        RequestAdditionalData = pkt.m_additionalData;
        Sender.Send_GetPlayerData();
        if (pkt.m_additionalData)
            Sender.Send_GetPlayerAddtionalData();
    }

    /// <summary>
    /// Stops game pings, clears group-matching state and chat when in a group, then queues a
    /// game-session reconnect.
    /// </summary>
    public void Handle_GS_C_SESSION_CLOSE(PKT_GS_C_SESSION_CLOSE pkt)
    {
        GamePingManager.Stop();
        if (XUIMatching_Group.IsGroup)
        {
            XUIMatching_Group.IsGroup = false;
            XUIMatching_Group.IsPublicGroup = false;
            XUIMatching_Group.memberList = null;
            XUIMatching_Group.masterID = 0;
            XUIManager.Instance.uiChat.OnClickDisconnectChannel();
            XUIManager.Instance.uiChat.SetChatVisible(false);
            XUIManager.Instance.uiChat.ClearChatText();
        }
        GameSessionConnectState = false;
        NetModule.Instance.Reconnecer.AddReconnect(TypeDefine.ServerType.Game);
        NetModule.Instance.Reconnecer.ResetTryConnect(TypeDefine.ServerType.Game);
    }

    public void Handle_GS_C_UPDATE_NICKNAME(CGS_Packet.CGS_Status_Info info, PKT_GS_C_UPDATE_NICKNAME pkt)
    {
        if (!IsSuccess(info, pkt.m_result))
        {
            XUILogin ui = XUIManager.Instance.GetUIUnit(TypeDefine.UI_CODE.Login) as XUILogin;
            if (ui != null)
            {
                ui.OnConnectionFailed_GameServer(!NetModule.Instance.Check_GS_TimeOut(info), pkt.m_result);
            }
            GameDisconnect();
            return;
        }

        // A new account's game login ends here: the game session is up from now on.
        GameSessionConnectState = true;
        Sender.Send_GetPlayerData();
    }

    /// <summary>
    /// The whole reply becomes XEntityManager.myInfo. When tutorials are turned off, the tutorial
    /// index jumps to the TUTORIAL_END value.
    /// </summary>
    public void Handle_GC_C_GET_PLAYER_DATA(CGS_Packet.CGS_Status_Info info, PKT_GS_C_GET_PLAYER_DATA pkt)
    {
        if (!IsSuccess(info, pkt.m_result))
        {
            XUILogin ui = XUIManager.Instance.GetUIUnit(TypeDefine.UI_CODE.Login) as XUILogin;
            if (ui != null)
            {
                ui.OnConnectionFailed_GameServer(!NetModule.Instance.Check_GS_TimeOut(info), pkt.m_result);
            }
            return;
        }

        XEntityManager.Instance.myInfo = pkt;

        XUITutorialPopup.nextTutorialIndex = pkt.m_accountData.m_tutorialProgress;
        if(!XUpdateManager.Instance.tutorial)
        {
            XUITutorialPopup.nextTutorialIndex = (uint)GameDesignDataExtend.GetGV(TypeDefine.GLOBALVARIABLE_CODE.TUTORIAL_END);
        }

        // Without a LoginCount key, as on the first login on this device, every inventory item is
        // marked new. The count is then raised on every successful load.
        if (!PlayerPrefs.HasKey("LoginCount"))
        {
            for (int i = 0; i < XEntityManager.Instance.myInfo.m_inventory.Count; i++)
            {
                //새로운아이템 획득 빨간색 새로운 표시 ui 관련
                XEntityManager.Instance.SetNewItem((int)XEntityManager.Instance.myInfo.m_inventory[i].m_itemCode);
            }
        }

        PlayerPrefs.SetInt("LoginCount", PlayerPrefs.GetInt("LoginCount") + 1);

        Sender.Send_Get_Player_Reward_Box();
        Sender.Send_Get_Profile(pkt.m_accountData.m_summaryInfo.m_playerID);
        Sender.Send_GetFriendInfo();
        Sender.Send_GetReplayList(pkt.m_accountData.m_summaryInfo.m_playerID);
        Sender.Send_Person_Shop_List();

        // A member of a clan requests clan info, clan chat and the request card list. Anyone else
        // takes a pending request card, if its ID is above 0, and fetches clan invites.
        if (pkt.m_accountData.m_clanID != 0) // 클랜 있음
        {
            Sender.Send_GetClanInfo(pkt.m_accountData.m_clanID, true);
            Sender.Send_GetClanChatLog();
            Sender.Send_RequestCardList();
        }
        else
        {
            if (pkt.m_accountData.m_requestCardID > 0)
            {
                Sender.Send_TakeRequestCard();
            }

            Sender.Send_GetInviteClanList();
        }

        XUIManager.ShowBlockScreen = false;

        // The lobby is loaded only when no additional data is pending, and either the scene is
        // neither Ingame nor Lobby or it is Ingame with the host session down. Example: from the
        // Login scene it goes to Lobby; already in Lobby it stays put.
        if (!RequestAdditionalData) //재접이 아닌 경우
        {
            if ((XSceneManager.CurrentSceneType != eSceneType.Ingame && XSceneManager.CurrentSceneType != eSceneType.Lobby) || (XSceneManager.CurrentSceneType == eSceneType.Ingame && !HostSessionConnectState))
            {
                ResetIngame();

                XSceneManager.Instance.LoadScene(eSceneType.Lobby, true);
            }
        }

        // Game pings and reconnection start only after player data loads successfully.
        GamePingManager.Start(true);
        NetModule.Instance.Reconnecer.SetEnable();
    }

    /// <summary>
    /// The flag is cleared first, so failed replies also stop the lobby load from being held back.
    /// </summary>
    public void Handle_GS_C_GET_PLAYER_ADDITIONAL_DATA(CGS_Packet.CGS_Status_Info info, PKT_GS_C_GET_PLAYER_ADDITIONAL_DATA pkt)
    {
        RequestAdditionalData = false;

        if (!IsSuccess(info, pkt.m_result))
        {
            XUILogin ui = XUIManager.Instance.GetUIUnit(TypeDefine.UI_CODE.Login) as XUILogin;
            if (ui != null)
            {
                ui.OnConnectionFailed_GameServer(!NetModule.Instance.Check_GS_TimeOut(info), pkt.m_result);
            }

            return;
        }

        // A matching state at or above INGAME_START, compared as bytes, means the player is still
        // in a match and the match is rejoined. Otherwise the game is reset and the lobby loads.
        if((byte)(pkt.m_additionalData.m_matchingState) >= (byte)TypeDefine.MATCHING_STATE.INGAME_START)
        {
            // A preset list with fewer than 2 entries is rebuilt from PlayerPrefs keys
            // PRESET_SAVE_KEY plus the slot index. A slot whose key is missing gets its own index:
            // with no key for slot 1, entry 1 is 1.
            if(MyIngamePreset == null || MyIngamePreset.Count < 2)
            {
                MyIngamePreset = new List<byte>();
                for (int i = 0; i < XUIMatching_Waiting.MAX_PRESET_HOLD_COUNT; ++i)
                {
                    string strKey = XUIMatching_Waiting.PRESET_SAVE_KEY + i.ToString();

                    if (PlayerPrefs.HasKey(strKey))
                        MyIngamePreset.Add((byte)PlayerPrefs.GetInt(strKey));
                    else
                        MyIngamePreset.Add((byte)i);
                }
            }

            IsAdditionMatch = true;
            additionalData = pkt.m_additionalData;
            roomID = pkt.m_additionalData.m_gameRoomId;
            matchingID = pkt.m_additionalData.m_matchingID;
            gameMode = pkt.m_additionalData.m_gameMode;
            gameType = pkt.m_additionalData.m_gameType;
            XEntityManager.Instance.matchMaxNum = pkt.m_additionalData.m_roomMaxMember;
            XEntityManager.Instance.nowMapCode = pkt.m_additionalData.m_mapID;

            XEntityManager.Instance.nowMatchingInfo = pkt.m_additionalData.m_matchingList;
            // Finds this player's entry in the match list by player ID, to take the team before
            // ReconnectHost.
            TypeDefine.ClientMatchingInfo myInfo = XEntityManager.Instance.nowMatchingInfo.Find((TypeDefine.ClientMatchingInfo i) => { return i.m_summaryInfo.m_playerID == XEntityManager.Instance.myInfo.m_accountData.m_summaryInfo.m_playerID; });

            myTeam = myInfo.m_team;

            ReconnectHost();
        }
        else
        {
            ResetIngame();
            XSceneManager.Instance.LoadScene(eSceneType.Lobby, true);
        }
    }

    #endregion

    #region DIRECT_MATCH

    /// <summary>
    /// Only failures are handled here. A success only removes the block screen.
    /// </summary>
    public void Handle_START_MATCHING(CGS_Packet.CGS_Status_Info info, PKT_GS_C_START_MATCHING pkt)
    {
        XUIManager.ShowBlockScreen = false;
        if (!IsSuccess(info, pkt.m_result))
        {
            XUIManager.ShowMessagePopup(eMessagePopupType.SERVER_CONNECT_FAIL, pkt.m_result.ToString());
            return;
        }
    }

    public void Handle_START_DEVELOP_MATCHING(CGS_Status_Info info, PKT_GS_C_DEVELOPMENT_START_MATCHING pkt)
    {
        XUIManager.ShowBlockScreen = false;
        if (!IsSuccess(info, pkt.m_result))
        {
            XUIManager.ShowMessagePopup(eMessagePopupType.SERVER_CONNECT_FAIL, pkt.m_result.ToString());
            return;
        }
    }

    /// <summary>
    /// This packet has no status info, so the result alone decides. On success the group UI, if it
    /// is open, starts matching.
    /// </summary>
    public void Handle_GS_C_START_MATCHING_OTHER(PKT_GS_C_START_MATCHING_OTHER pkt)
    {
        XUIManager.ShowBlockScreen = false;

        if (!IsSuccess(pkt.m_result))
        {
            XUIManager.ShowMessagePopup(eMessagePopupType.SERVER_CONNECT_FAIL, pkt.m_result.ToString());
            return;
        }

        XUIMatching_Group mng = (XUIMatching_Group)XUIManager.Instance.GetUIUnit(TypeDefine.UI_CODE.Group);
        if (mng != null)
        {
            mng.StartMatching();
        }
    }

    /// <summary>
    /// In the Matching scene the group UI stops matching. From any other scene the current matching
    /// list is cleared and the Matching scene is loaded.
    /// </summary>
    public void Handle_GS_C_STOP_MATCHING(CGS_Packet.CGS_Status_Info info, PKT_GS_C_STOP_MATCHING pkt)
    {
        XUIManager.ShowBlockScreen = false;
        if (!IsSuccess(info, pkt.m_result))
        {
            XUIManager.ShowMessagePopup(eMessagePopupType.SERVER_CONNECT_FAIL, pkt.m_result.ToString());
            return;
        }

        if (XSceneManager.CurrentSceneType == eSceneType.Matching)
        {
            XUIMatching_Group mng = (XUIMatching_Group)XUIManager.Instance.GetUIUnit(TypeDefine.UI_CODE.Group);
            if (mng != null)
                mng.StopMatching();
        }
        else
        {
            XEntityManager.Instance.nowMatchingInfo.Clear();
            XSceneManager.Instance.LoadScene(eSceneType.Matching, true);
        }
    }

    /// <summary>
    /// Same handling as Handle_GS_C_STOP_MATCHING, but for a stop started by another member. It
    /// leaves the block screen as it is.
    /// </summary>
    public void Handle_GS_C_STOP_MATCHING_OTHER(PKT_GS_C_STOP_MATCHING_OTHER pkt)
    {
        if (!IsSuccess(pkt.m_result))
        {
            XUIManager.ShowMessagePopup(eMessagePopupType.SERVER_CONNECT_FAIL, pkt.m_result.ToString());
            return;
        }

        if (XSceneManager.CurrentSceneType == eSceneType.Matching)
        {
            XUIMatching_Group mng = (XUIMatching_Group)XUIManager.Instance.GetUIUnit(TypeDefine.UI_CODE.Group);
            if (mng != null)
                mng.StopMatching();
        }
        else
        {
            XEntityManager.Instance.nowMatchingInfo.Clear();
            XSceneManager.Instance.LoadScene(eSceneType.Matching, true);
        }
    }
    #endregion
}
