using System;
using UnityEngine;

public class XUILogin : XUIBase
{
    public bool isConnect { get; set; }

    public const string LOGIN_GUID_SAVE_KEY = "LOGIN_GUID";
    public const string LOGIN_PLATFORM_SAVE_KEY = "LOGIN_PLATFORM";

    public GameObject objNickName;
    public GameObject objDebug;
    public GameObject txtNickName;
    public UIInput nickNameInput;

    public UIPopupList serverSelectPopupList;
    public UILabel labelServerName;

    public UILabel labelVersion;

    public UIInput testNickNameInput;

    public UILabel labelMapName;
    public UIPopupList mapSelectPopupList;

    bool isNewAccount = false;
    string authToken;

    public GameObject objPlatformLogin;

    public GameObject obj_Android;
    public GameObject obj_ios;

    void Awake()
    {
#if UNITY_ANDROID
        obj_Android.SetActive(true);
        obj_ios.SetActive(false);
#else
	   	obj_Android.SetActive(false);
		obj_ios.SetActive(true);
#endif
        objPlatformLogin.SetActive(true);

        BSM_NetClient.ServerInfo[] serverInfos = BSM_NetClient.Instance.m_ServerInfos;
        serverSelectPopupList.Clear();
        for (int i = 0; i < serverInfos.Length; ++i)
        {
            serverSelectPopupList.AddItem(serverInfos[i].ServerName);
        }

        serverSelectPopupList.value = serverInfos[BSM_NetClient.Instance.selectServer].ServerName;
        
        
        string b_version = string.Format("{0}.{1}({2})", XUpdateManager.Instance.build_version, XUpdateManager.Instance.versionCode, XUpdateManager.Instance.cdn_version);
       
        labelVersion.text = b_version;

        string[] mapNames = TypeDefine.MAP_CODE.GetStringValues();
        mapSelectPopupList.Clear();
        bool hasSelectMap = false;
        for (int i = 0; i < mapNames.Length; i++)
        {
            TypeDefine.MAP_CODE code = 0;
            if (TypeDefine.MAP_CODE.TryParse(mapNames[i], out code))
            {
                var mapTable = XTableManager.TableMap.Get(code);
                if (mapTable == null)
                    continue;
                if (mapTable.USE == TypeDefine.MAP_USE.ON)
                {
                    mapSelectPopupList.AddItem(mapNames[i]);
                    if (XMain.Instance.mapKey == code)
                        hasSelectMap = true;
                }
            }
        }

        if (hasSelectMap)
        {
            mapSelectPopupList.value = XMain.Instance.mapKey.ToString();
        }
        else
        {
            mapSelectPopupList.value = mapSelectPopupList.items[0];
        }

        nickNameInput.characterLimit = (int)GameDesignDataExtend.GetGV(TypeDefine.GLOBALVARIABLE_CODE.NICKNAME_CHARACTER_MAX);

        objDebug.SetActive(false);
        objNickName.SetActive(false);


        if (PlayerPrefs.HasKey(LOGIN_PLATFORM_SAVE_KEY))
        {
            OnClickLoginAccount();
        }
    }

    void Update ()
    {
		if(!XUIManager.IsBlockButton && Input.GetKeyUp(KeyCode.Escape))
		{
			XUIManager.ShowMessagePopup( eMessagePopupType.EXIT_GAME );
		}
	}

    public void OnClickLoginAccount()
    {
        if (isConnect == true)
            return;

        BSM_NetClient.Instance.SingleMode = false;
        isConnect = true;
        XUIManager.ShowBlockScreen = true;

        StartPlatformLogin();
    }

    public void StartPlatformLogin()
    {
        TypeDefine.VENDOR_TYPE vendorType = TypeDefine.VENDOR_TYPE.GUEST;
        if (PlayerPrefs.HasKey(LOGIN_PLATFORM_SAVE_KEY))
            vendorType = (TypeDefine.VENDOR_TYPE)(byte)PlayerPrefs.GetInt(LOGIN_PLATFORM_SAVE_KEY);

        switch (vendorType)
        {
            case TypeDefine.VENDOR_TYPE.PLAYSTORE: StartGoogleLogin(); break;
            case TypeDefine.VENDOR_TYPE.FACEBOOK: StartFacebookLogin(); break;
            case TypeDefine.VENDOR_TYPE.APPLECENTER: StartGamecenterLogin(); break;
            case TypeDefine.VENDOR_TYPE.GUEST:
            case TypeDefine.VENDOR_TYPE.PC:
            default:
                {
                    StartGuestLogin();
                }
                break;
        }
    }

    public void OnClickGoogleLogin()
    {
        if (isConnect == true)
            return;

        BSM_NetClient.Instance.SingleMode = false;
        isConnect = true;
        XUIManager.ShowBlockScreen = true;

        StartGoogleLogin();
    }

    public void OnClickGuestLogin()
    {
        if (isConnect == true)
            return;

        BSM_NetClient.Instance.SingleMode = false;
        isConnect = true;
        XUIManager.ShowBlockScreen = true;

        StartGuestLogin();
    }

    public void OnClickFacebookLogin()
    {
        if (isConnect == true)
            return;

        BSM_NetClient.Instance.SingleMode = false;
        isConnect = true;
        XUIManager.ShowBlockScreen = true;

        StartFacebookLogin();
    }

    public void OnClickGamecenterLogin()
    {
        if (isConnect == true)
            return;

        BSM_NetClient.Instance.SingleMode = false;
        isConnect = true;
        XUIManager.ShowBlockScreen = true;

        StartGamecenterLogin();
    }

    public void OnClickResetAccount()
    {
        PlayerPrefs.DeleteKey(LOGIN_GUID_SAVE_KEY);
		OnClickLoginAccount();
    }

    public void OnClickSingleMode()
    {
        GameDesignData.MAP_Table.Row mapData = XTableManager.TableMap.Get((TypeDefine.MAP_CODE)(int)XMain.Instance.mapKey);
        if (mapData != null)
        {
            BSM_NetClient.Instance.SetGamemode(mapData.MODE, TypeDefine.TEAM.BLUE);
        }

        BSM_NetClient.Instance.SingleMode = true;

        XSceneManager.Instance.LoadScene(eSceneType.Ingame, false);
    }

	public void OnClickSingleMoveTestMode()
	{
		GameDesignData.MAP_Table.Row mapData = XTableManager.TableMap.Get((TypeDefine.MAP_CODE)(int)XMain.Instance.mapKey);
		if (mapData != null)
		{
			BSM_NetClient.Instance.SetGamemode(mapData.MODE, TypeDefine.TEAM.BLUE);
		}
		
		BSM_NetClient.Instance.SingleMode = true;
        BSM_NetClient.Instance.AgentDisconnect();

		XEntityManager.Instance.singleAutoFire = true;

		XEntityManager.Instance.useSingleAI = true;
		XEntityManager.Instance.dummyEnemyCount = 4;
		
		XSceneManager.Instance.LoadScene(eSceneType.Ingame, false);
	}

    public void OnChangeValueServer()
    {
        labelServerName.text = serverSelectPopupList.value;
        BSM_NetClient.ServerInfo[] serverInfos = BSM_NetClient.Instance.m_ServerInfos;
        for (int i = 0; i < serverInfos.Length; ++i)
        {
            if (string.Equals(serverInfos[i].ServerName, serverSelectPopupList.value))
            {
                BSM_NetClient.Instance.selectServer = i;
                break;
            }
        }
    }

    public void OnChangeValueSingleMap() 
    {
        TypeDefine.MAP_CODE mapCode = 0;
        if (TypeDefine.MAP_CODE.TryParse(mapSelectPopupList.value, out mapCode)) 
        {
            labelMapName.text = mapSelectPopupList.value;        
            XMain.Instance.mapKey = mapCode;
        }
    }

    public void OnClickNickName()
    {
        txtNickName.SetActive(false);
        nickNameInput.gameObject.GetComponent<BoxCollider>().enabled = true;
        nickNameInput.SendMessage("OnSelect", true);
    }

    public void OnClickCloseNickName()
    {
        ResetPlatformLogin();
    }

    public void OnConnectionAuthServer(bool isTimeOut, TypeDefine.CAG_Result result)
    {
        if (isTimeOut || !BSM_NetClient.Instance.IsSuccess(result))
        {
            isConnect = false;
            OnConnectionFailed_AgentServer(isTimeOut, result);
            return;
        }
        BSM_NetClient.Instance.Sender.Send_GameLogin(BSM_NetClient.Instance.m_VendorType, authToken);
    }

    public void OnLoginEnd(bool isTimeOut, TypeDefine.CAG_Result result)
    {
        if (isTimeOut || !BSM_NetClient.Instance.IsSuccess(result))
        {
            OnConnectionFailed_AgentServer(isTimeOut, result);
            return;
        }

        PlayerPrefs.SetInt(LOGIN_PLATFORM_SAVE_KEY, (byte)BSM_NetClient.Instance.m_VendorType);
        BSM_NetClient.Instance.Sender.Send_GameTokenAuthentication(BSM_NetClient.Instance.AuthGameToken);
    }

    public void OnConnectionFailed_AgentServer(bool isTimeOut, TypeDefine.CAG_Result result)
    {
        isConnect = false;
		if (result == TypeDefine.CAG_Result.CHECK_VERSION__INVALID_PROTOCOL_VERSION) {
			XUIManager.ShowBlockScreen = false;
			XUIManager.ShowErrorPopup( eErrorPopupType.OLD_BUILD_VERSION);
			return;
		}
        string mesCode = isTimeOut ? "Agent Server Connect Time Out" : GameDesignDataExtend.GetLocalize(result.ToString());
        OnConnectionFailed(mesCode);
    }

    public void OnConnectionFailed_GameServer(bool isTimeOut, TypeDefine.CGS_Result result, bool newAccount = false)
    {
        isConnect = false;

        if (!isNewAccount && newAccount)
        {
            isNewAccount = true;
            objNickName.SetActive(true);

            XUIManager.ShowBlockScreen = false;

            return;
        }

        string mesCode = isTimeOut ? "Game Server Connect Time Out" : GameDesignDataExtend.GetLocalize(result.ToString());

        switch (result)
        {
            case TypeDefine.CGS_Result.UPDATE_NICKNAME__DUPLICATE_NICKNAME:
                isConnect = false;
                XUIManager.ShowBlockScreen = false;
                objNickName.SetActive(true);
                XUIManager.ShowMessagePopup(eMessagePopupType.NICK_IS_EXIST);
                return;
            case TypeDefine.CGS_Result.UPDATE_NICKNAME__UNUSABLE_NICKNAME:
                isConnect = false;
				XUIManager.ShowBlockScreen = false;
				objNickName.SetActive(true);
				XUIManager.ShowMessagePopup(eMessagePopupType.UNUSABLE_NICKNAME);
                return;
            case TypeDefine.CGS_Result.UPDATE_NICKNAME__UNKNOWN_ERROR:
                isConnect = false;
				XUIManager.ShowBlockScreen = false;
				objNickName.SetActive(true);
				XUIManager.ShowMessagePopup(eMessagePopupType.SERVER_CONNECT_FAIL, string.Empty);
                return;
        }

        OnConnectionFailed(mesCode);
    }


    public void OnConnectionFailed(string message, bool isForceMessage = false)
    {
        isConnect = false;
        XUIManager.ShowBlockScreen = false;
        XUIManager.ShowErrorPopup( eErrorPopupType.LOGIN_FAIL, message);
    }

    public void NickNameError(eMessagePopupType mesType)
    {
        isConnect = false;

        if (!isNewAccount)
        {
            isNewAccount = true;
            objNickName.SetActive(true);
            XUIManager.ShowBlockScreen = false;
            return;

        }
        XUIManager.ShowBlockScreen = false;
        XUIManager.ShowMessagePopup( mesType );
    }

    public void StartGuestLogin()
    {
		objPlatformLogin.SetActive(false);
        
		if (PlayerPrefs.HasKey(LOGIN_GUID_SAVE_KEY))
			authToken = PlayerPrefs.GetString(LOGIN_GUID_SAVE_KEY);
		else {
			authToken = GetGuestToken(System.Guid.NewGuid().ToString());
			PlayerPrefs.SetString(LOGIN_GUID_SAVE_KEY, authToken);
		}

		BSM_NetClient.Instance.m_VendorType = TypeDefine.VENDOR_TYPE.GUEST;

		BSM_NetClient.Instance.TryAgentConnect(BSM_NetClient.Instance.selectServer);
    }

	public string GetGuestToken(string guid)
	{
		int now = (int)DateTime.UtcNow.Subtract(new DateTime(1970, 1, 1)).TotalSeconds;
		return string.Format("{0}|{1}|{2}|{3}|{4}", 1, 1, now, SystemInfo.deviceUniqueIdentifier, guid);
	}

    void StartGoogleLogin()
    {
        objPlatformLogin.SetActive(false);

        BSM_NetClient.Instance.m_VendorType = TypeDefine.VENDOR_TYPE.PLAYSTORE;
        BSM_NetClient.Instance.StartGoogleLogin(OnPlatformLoginEnd);
    }

    void StartFacebookLogin()
    {
        objPlatformLogin.SetActive(false);

        BSM_NetClient.Instance.m_VendorType = TypeDefine.VENDOR_TYPE.FACEBOOK;
        BSM_NetClient.Instance.StartFacebookLogin(OnPlatformLoginEnd);
    }

    void StartGamecenterLogin()
    {
        objPlatformLogin.SetActive(false);

        BSM_NetClient.Instance.m_VendorType = TypeDefine.VENDOR_TYPE.APPLECENTER;
        BSM_NetClient.Instance.StartGamecenterLogin(OnPlatformLoginEnd);
    }

    public void OnPlatformLoginEnd(bool isSuccess, string token)
    {
        if (!isSuccess)
        {
            OnConnectionFailed(token);
            return;
        }

        authToken = token;
        BSM_NetClient.Instance.TryAgentConnect(BSM_NetClient.Instance.selectServer);
    }

    public void ResetPlatformLogin()
    {
        isNewAccount = false;
        nickNameInput.value = null;
        NetModule.Instance.Reconnecer.SetDisable();

        BSM_NetClient.Instance.AllClose();

        objPlatformLogin.SetActive(true);
        objNickName.SetActive(false);

        if (Social.localUser.authenticated)
            GooglePlayGames.PlayGamesPlatform.Instance.SignOut();

        PlayerPrefs.DeleteKey(LOGIN_PLATFORM_SAVE_KEY);
    }
}
