/*
 * Runs the options screen, whose tabs cover movement tuning, graphics quality, audio volumes, HUD
 * button layout and account linking. A SliderSet binds a slider and an optional text input to one
 * field of a shared Move_Value, converting between the 0..1 slider position and the field's
 * Min..Max range in both directions. XUIOption copies the entity controller's movement values into
 * a working copy when shown; the slider sets edit that copy, which is written back and saved when
 * the control tab is left or the screen is hidden. Tab changes go through OnClickTopButton, which
 * saves the tab being left and sets up the new one. Graphics choices are kept as pending state and
 * written to PlayerPrefs on hide only when they changed.
 */
using Facebook.Unity;
using Firebase.Auth;
using GooglePlayGames;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One tuning row: a slider plus optional labels and input, tied to a single field of a shared
/// Move_Value.
/// </summary>
[Serializable]
public class SliderSet
{
    [SerializeField]
    public UILabel label_name;

    [SerializeField]
    public UIInput label_value;

    [SerializeField]
    public UILabel label_text;

    [SerializeField]
    public UISlider slider;

    /// <summary>
    /// Selects which field of m_nowValue this row reads and writes.
    /// </summary>
    [SerializeField]
    public Move_Value.MoveValueType m_Type;

    /// <summary>
    /// When true, the slider runs from MaxValue at 0 down to MinValue at 1.
    /// </summary>
    [SerializeField]
    public bool sliderReverse = false;

    [SerializeField]
    public AudioClip sliderAudio;

    /// <summary>
    /// Realtime of the last tick sound; compared with audioTerm to space the sounds out.
    /// </summary>
    [SerializeField]
    public float lastAudioTime = 0f;

    /// <summary>
    /// Shared working copy assigned by XUIOption.InitControlPanel; it must be set before
    /// ResetValueUI runs.
    /// </summary>
    [HideInInspector]
    public Move_Value m_nowValue;

    /// <summary>
    /// MinValue and MaxValue must differ, because both conversions divide by their difference.
    /// </summary>
    public float MinValue;

    public float MaxValue;

    /// <summary>
    /// ResetValueUI runs each time the control tab opens; this flag makes sure the change handlers
    /// are added only once.
    /// </summary>
    private bool isAddDelegate;

    public float audioTerm = 0.3f;

    public void ResetValueUI()
    {
        // With Min 0, Max 10 and a stored value of 2.5 the slider sits at 0.25, or at 0.75 when
        // reversed.
        float value = (m_nowValue.GetValue(m_Type) - MinValue) / (MaxValue - MinValue);
        if (sliderReverse == true)
        {
            value = 1f - value;
        }
        slider.value = value;

        if (label_value != null)
        {
            label_value.value = m_nowValue.GetValue(m_Type).ToString();
        }
        if (label_text != null)
        {
            // P2 shows the slider fraction as a percentage with two decimals, so 0.25 appears as
            // 25.00 percent.
            label_text.text = slider.value.ToString("P2");
        }
        if (label_name != null)
        {
            label_name.text = m_Type.ToString();
        }

        if (isAddDelegate == false)
        {
            isAddDelegate = true;
            slider.onChange.Add(new EventDelegate(OnChangeSliderValue));
            if (label_value != null)
            {
                label_value.onChange.Add(new EventDelegate(OnChangeTextValue));
            }
        }
    }


    public void OnChangeSliderValue()
    {
        // With Min 0, Max 10 and the slider at 0.3 this gives 3, or 7 when reversed.
        float newValue = MinValue + (MaxValue - MinValue) * ((sliderReverse == false) ? slider.value : 1f - slider.value);
        // Returning when the value is unchanged stops the slider and input handlers, which set
        // each other's control, from updating each other in a loop.
        if (newValue == m_nowValue.GetValue(m_Type))
            return;
        m_nowValue.SetValue(m_Type, newValue);


        if (label_value != null)
        {
            label_value.value = m_nowValue.GetValue(m_Type).ToString();
        }
        if (label_text != null)
        {
            label_text.text = slider.value.ToString("P2");


            // The tick sound plays only when there is a percent label and more than audioTerm
            // seconds have passed; realtime is unaffected by time scale.
            if (sliderAudio != null && audioTerm < Time.realtimeSinceStartup - lastAudioTime)
            {
                XSoundManager.Instance.PlayFXSound(sliderAudio, true, Vector3.zero, eSoundLayer.SecondPriority, 1.0f, 1.0f, 128);
                lastAudioTime = Time.realtimeSinceStartup;
            }
        }
    }

    public void OnChangeTextValue()
    {
        float newValue;
        // Text that is not a number is ignored and leaves the stored value as it is.
        if (label_value == null || float.TryParse(label_value.value, out newValue) == false)
            return;

        // Typed values are forced into range, so 15 with Max 10 stores 10.
        newValue = Mathf.Clamp(newValue, MinValue, MaxValue);


        if (newValue == m_nowValue.GetValue(m_Type))
            return;

        m_nowValue.SetValue(m_Type, newValue);

        // With Min 0, Max 10 and a typed 4, the slider moves to 0.4.
        float sliderValue = (newValue - MinValue) / (MaxValue - MinValue);
        if (sliderReverse == true)
        {
            // Reversal is applied to the normalized slider position, not to the raw typed value.
            sliderValue = 1f - sliderValue;
        }
        slider.value = sliderValue;
        if (label_text != null)
        {
            label_text.text = slider.value.ToString("P2");
        }
    }
}

public class XUIOption : XUIBase
{
    /// <summary>
    /// The values double as indexes into the tab object arrays; MAX means no tab is open.
    /// </summary>
    public enum eOPTION_MODE
    {
        CONTROL,
        GRAPHIC,
        AUDIO,
        HUDSETTING,
        ACCOUNT,
        MAX
    }
    /// <summary>
    /// Parallel arrays indexed by eOPTION_MODE: the highlighted tab button, the plain tab button
    /// and the tab's content; content entries may be null.
    /// </summary>
    public GameObject[] object_Selected;
    public GameObject[] object_Not_Selected;
    public GameObject[] object_Options;

    public UILabel labelVersion;
    public AudioClip sliderClip;

    [Header("CONTROL")]
    public SliderSet[] sliderSet;

    [Header("Graphic")]
    public GameObject btn_high;
    public GameObject btn_high_no_select;
    public GameObject btn_middle;
    public GameObject btn_middle_no_select;
    public GameObject btn_low;
    public GameObject btn_low_no_select;

    public GameObject btn_battery_saving; 
    public GameObject btn_battery_saving_no_select;

    public GameObject btn_battery_saving_not;
    public GameObject btn_battery_saving_not_no_select;

    [Header("AUDIO")]
    public UISlider slider_Master;
    public UISlider slider_BGM;
    public UISlider slider_FX;
    public UILabel label_Master;
    public UILabel label_BGM;
    public UILabel label_FX;
    public GameObject mute_Master;
    public GameObject mute_BGM;
    public GameObject mute_FX;

    [Header("Account")]
    public GameObject object_Android_only;
    public GameObject object_IOS_only;
    public GameObject object_connected_Facebook;
    public GameObject object_connected_Android;
    public GameObject object_connected_GameCenter;
    public GameObject object_not_connected_Facebook;
    public GameObject object_not_connected_Android;
    public GameObject object_not_connected_GameCenter;

    /// <summary>
    /// The open tab, compared in OnClickTopButton and in SetVisible to decide what to save.
    /// </summary>
    private eOPTION_MODE nowMode;
    /// <summary>
    /// Working copy of the movement values that the slider sets edit; it reaches the entity
    /// controller only through SaveControlValues.
    /// </summary>
    private Move_Value m_nowValue;

    /// <summary>
    /// Values from when the screen opened, compared with the pending ones on hide to decide whether
    /// to save.
    /// </summary>
    private eDeviceLevel beforeQualityLevel;
    private eDeviceLevel nowQualityLevel;

    private bool beforeBatterySaving;
    private bool nowBatterySaving;

    /// <summary>
    /// HUD controller whose buttons are repositioned on the HUD tab; outside the game one is
    /// generated under that tab.
    /// </summary>
    private XUIIngameController ui_Ingame;

    private bool IsIngame
    {
        get { return XSceneManager.CurrentSceneType == eSceneType.Ingame; }
    }

    public override void SetVisible(bool visible)
    {
        // The static beforeUi is captured before the base call and restored after it, so the
        // screen behind the options can still be toggled below.
        XUIBase beforeUi = XUIOption.beforeUi;

        base.SetVisible(visible);

        XUIOption.beforeUi = beforeUi;


        if (visible == true)
        {
            Init();
        }
        else
        {
            // Hiding saves the open tab, because tab switches only save the tab being left.
            switch (nowMode)
            {
                case XUIOption.eOPTION_MODE.CONTROL:
                    SaveControlValues();
                    break;
                case XUIOption.eOPTION_MODE.AUDIO:
                    XSoundManager.Instance.SaveVolumes();
                    break;
            }

            // Save Quality

            if (beforeQualityLevel != nowQualityLevel || beforeBatterySaving != nowBatterySaving)
            {
                PlayerPrefs.SetInt("texture", (int)nowQualityLevel);
                PlayerPrefs.SetInt("temp", nowBatterySaving ? 0 : 1);

                XDevice.ShaderSetting();
            }
        }

        // Outside the game, the previous screen and the background are hidden while the options
        // are open and restored on close; in the game, the logo, menu, mode display and HUD
        // objects are toggled instead, with the kill info left untouched.
        if (IsIngame == false)
        {
            if (beforeUi != null)
            {
                beforeUi.gameObject.SetActive(!visible);
            }
            XUIManager.BackGroundEnable = !visible;
        }
        else
        {
            XUIManager.Instance.SetVisible(TypeDefine.UI_CODE.UI_GAMELOGO, !visible);
            XUIManager.Instance.SetVisible(TypeDefine.UI_CODE.UI_GAMEMENU, !visible);

            if (ui_Ingame != null)
            {
                for (int i = 0; i < ui_Ingame.object_off_on_option.Length; ++i)
                {
                    if (ui_Ingame.object_off_on_option[i] != ui_Ingame.killInfo.gameObject)
                        ui_Ingame.object_off_on_option[i].SetActive(!visible);
                }

                ui_Ingame.ui_mode.gameObject.SetActive(!visible);

                // Button position editing is turned off both when the screen opens and when it
                // closes.
                ui_Ingame.IsBtnPosSetting = false;
            }
        }
    }

    public void Init()
    {
        if (labelVersion != null)
        {
            // Gives text such as build.versionCode(cdn) (server).
            string ver = string.Format("{0}.{1}({2}) ({3})", XUpdateManager.Instance.build_version, XUpdateManager.Instance.versionCode, XUpdateManager.Instance.cdn_version, XUpdateManager.Instance.server);
            labelVersion.text = ver;
        }
        // A fresh working copy is made on each opening and filled by deep copy, so edits leave the
        // controller's values alone until saved.
        m_nowValue = new Move_Value();

        XEntityController entityCtl = XEntityController.Instance;
        // The fallback search includes inactive children, so a disabled controller is still found.
        if (entityCtl == null)
            entityCtl = XEntityManager.Instance.GetComponentInChildren<XEntityController>(true);
        if (entityCtl != null)
        {
            entityCtl.LoadMoveValues();

            Move_Value.DeepCopy(entityCtl.moveValue, m_nowValue);
        }




        beforeQualityLevel = XDevice.deviceLevel;
        nowQualityLevel = beforeQualityLevel;

        // PlayerPrefs.GetInt returns 0 for a missing key, so battery saving counts as on until a
        // choice has been saved.
        beforeBatterySaving = PlayerPrefs.GetInt("temp") == 0;
        nowBatterySaving = beforeBatterySaving;


        // 인게임 중이 아닐때 ui_Ingame을 활성화시킨다.
        if (ui_Ingame == null)
        {
            // Outside the game, a HUD controller is created under the HUD tab so its layout can be
            // edited from the menus; in the game the existing one stays hidden until the HUD tab
            // is chosen.
            ui_Ingame = XUIManager.Instance.GetUIUnit(TypeDefine.UI_CODE.IngameController) as XUIIngameController;
            if (ui_Ingame == null && IsIngame == false)
            {
                ui_Ingame = XUIManager.Instance.GenerateUIUnit(TypeDefine.UI_CODE.IngameController, null) as XUIIngameController;
                ui_Ingame.transform.parent = object_Options[(int)eOPTION_MODE.HUDSETTING].transform;
                ui_Ingame.SetVisible(true);
            }
        }

        if (IsIngame == true)
        {
            ui_Ingame.gameObject.SetActive(false);
        }

        // The Android-only account row is always shown and the iOS-only row always hidden.
        object_Android_only.SetActive(true);
        object_IOS_only.SetActive(false);
        InitAccount();


        // Setting MAX first keeps OnClickTopButton's same-tab check from skipping the switch, and
        // MAX matches no save case, so nothing is saved on opening.
        nowMode = eOPTION_MODE.MAX;
        OnClickControl();

    }

    public void OnClickControl()
    {
        OnClickTopButton(eOPTION_MODE.CONTROL);
    }
    public void OnClickGraphic()
    {
        OnClickTopButton(eOPTION_MODE.GRAPHIC);
    }
    public void OnClickAudio()
    {
        OnClickTopButton(eOPTION_MODE.AUDIO);
    }
    public void OnClickHudSetting()
    {
        OnClickTopButton(eOPTION_MODE.HUDSETTING);
    }
    public void OnClickAccount()
    {
        // The account tab cannot be opened during a game.
        if (IsIngame == false)
            OnClickTopButton(eOPTION_MODE.ACCOUNT);
    }

    public void OnClickTopButton(eOPTION_MODE option)
    {
        // Clicking the tab that is already open does nothing.
        if (nowMode == option)
            return;

        eOPTION_MODE beforeMode = nowMode;

        nowMode = option;


        int modeNum = (int)option;
        // The loop runs over object_Selected, so object_Not_Selected and object_Options need at
        // least as many entries.
        for (int i = 0; i < object_Selected.Length; ++i)
        {
            object_Selected[i].SetActive(modeNum == i);
            object_Not_Selected[i].SetActive(modeNum != i);
            if (object_Options[i] != null)
                object_Options[i].SetActive(modeNum == i);
        }

        // In the game, the account tab buttons are hidden, and in observer mode the HUD tab
        // buttons are hidden as well.
        if (IsIngame == true)
        {
            object_Selected[(int)eOPTION_MODE.ACCOUNT].SetActive(false);
            object_Not_Selected[(int)eOPTION_MODE.ACCOUNT].SetActive(false);

            if (XObserver.ObserverMode == true)
            {
                object_Selected[(int)eOPTION_MODE.HUDSETTING].SetActive(false);
                object_Not_Selected[(int)eOPTION_MODE.HUDSETTING].SetActive(false);
            }
        }

        // Save and SetUp Before Codes


        switch (beforeMode)
        {
            case eOPTION_MODE.CONTROL:
                SaveControlValues();
                break;
            case eOPTION_MODE.AUDIO:
                XSoundManager.Instance.SaveVolumes();
                break;
            case eOPTION_MODE.HUDSETTING:
                if (IsIngame == true)
                {
                    ui_Ingame.gameObject.SetActive(false);
                }
                // Leaving the HUD tab ends button position editing, and in the game it also hides
                // the HUD again.
                ui_Ingame.IsBtnPosSetting = false;
                break;
        }

        switch (nowMode)
        {
            case eOPTION_MODE.CONTROL:
                InitControlPanel();
                break;
            case eOPTION_MODE.GRAPHIC:
                UpdateGraphics();
                break;
            case eOPTION_MODE.AUDIO:
                InitAudioInfos();
                break;
            case eOPTION_MODE.HUDSETTING:
                if (IsIngame == true)
                {
                    ui_Ingame.gameObject.SetActive(true);
                }
                ui_Ingame.IsBtnPosSetting = true;
                break;
        }
    }

    public static XUIBase beforeUi = null;

    public override void OnClickHomeTitle()
    {
        // Ignored while the block screen is up.
        if (XUIManager.ShowBlockScreen == true)
            return;

        base.OnClickHomeTitle();

        SetVisible(false);

        // Closing to the game view shows the HUD again with editing turned off.
        if (IsIngame == true)
        {
            ui_Ingame.gameObject.SetActive(true);

            ui_Ingame.IsBtnPosSetting = false;
        }

    }

    // CONTROL ---------------------------------
    public void OnClickResetMoveEdit()
    {
        ResetControlValues();
    }



    /// <summary>
    /// Points every slider set at the shared working copy and refreshes its display; the sound
    /// fields are applied afterwards.
    /// </summary>
    private void InitControlPanel()
    {
        for (int i = 0; i < sliderSet.Length; ++i)
        {
            sliderSet[i].m_nowValue = m_nowValue;
            sliderSet[i].ResetValueUI();
            sliderSet[i].sliderAudio = sliderClip;
            sliderSet[i].audioTerm = sliderAudioTerm;
        }
    }
    private void SaveControlValues()
    {
        XEntityController entityCtl = XEntityController.Instance;
        if (entityCtl == null)
            entityCtl = XEntityManager.Instance.GetComponentInChildren<XEntityController>(true);
        if (entityCtl != null)
        {
            // Copies the working values into the controller, then has it persist them.
            Move_Value.DeepCopy(m_nowValue, entityCtl.moveValue);
            entityCtl.SaveMoveValues();
        }
    }
    private void ResetControlValues()
    {
        XEntityController entityCtl = XEntityController.Instance;
        if (entityCtl == null)
            entityCtl = XEntityManager.Instance.GetComponentInChildren<XEntityController>(true);
        if (entityCtl != null)
        {
            // The controller restores its own defaults, which are copied back into the working
            // copy before the sliders are refreshed.
            entityCtl.ResetMoveValues();
            Move_Value.DeepCopy(entityCtl.moveValue, m_nowValue);
        }
        InitControlPanel();
    }

    // GRAPHIC ---------------------------------
    public float sliderAudioTerm = 0.3f;

    /// <summary>
    /// The quality buttons only change pending state; it is saved when the screen is hidden.
    /// </summary>
    public void OnClickGraphicHigh()
    {
        nowQualityLevel = eDeviceLevel.High;
        UpdateGraphics();
    }
    public void OnClickGraphicMiddle()
    {
        nowQualityLevel = eDeviceLevel.Mid;
        UpdateGraphics();
    }
    public void OnClickGraphicLow()
    {
        nowQualityLevel = eDeviceLevel.Low;
        UpdateGraphics();
    }

    public void OnClickBatterSaveOn()
    {
        nowBatterySaving = true;
        UpdateGraphics();
    }

    public void OnClickBatterSaveOff()
    {
        nowBatterySaving = false;
        UpdateGraphics();
    }

    /// <summary>
    /// Each choice has a selected and an unselected object, and exactly one of each pair is made
    /// active.
    /// </summary>
    public void UpdateGraphics()
    {
        btn_high.SetActive(nowQualityLevel == eDeviceLevel.High);
        btn_high_no_select.SetActive(nowQualityLevel != eDeviceLevel.High);
        btn_middle.SetActive(nowQualityLevel == eDeviceLevel.Mid);
        btn_middle_no_select.SetActive(nowQualityLevel != eDeviceLevel.Mid);
        btn_low.SetActive(nowQualityLevel == eDeviceLevel.Low);
        btn_low_no_select.SetActive(nowQualityLevel != eDeviceLevel.Low);

        btn_battery_saving.SetActive(nowBatterySaving);
        btn_battery_saving_no_select.SetActive(nowBatterySaving == false);

        btn_battery_saving_not.SetActive(nowBatterySaving == false);
        btn_battery_saving_not_no_select.SetActive(nowBatterySaving);
    }

    // AUDIO ---------------------------------
    public void InitAudioInfos()
    {
        // The sliders take the sound manager's current volumes, then the labels and mute icons are
        // refreshed.
        slider_Master.value = XSoundManager.Instance.m_VolumeMaster;
        slider_BGM.value = XSoundManager.Instance.m_VolumeBGM;
        slider_FX.value = XSoundManager.Instance.m_VolumeFXSound;

        UpdateVolumes();
    }


    /// <summary>
    /// Separate timestamps, so the BGM and FX sliders each space their tick sounds independently.
    /// </summary>
    private float lastFxMoveTime, lastBgmMoveTime;

    public void OnChangeAudioMaster()
    {
        // The master slider plays no tick sound.
        XSoundManager.Instance.VolumeMaster = slider_Master.value;
        UpdateVolumes();
    }
    public void OnChangeAudioBGM()
    {
        XSoundManager.Instance.VolumeBGM = slider_BGM.value;
        UpdateVolumes();

        // A tick is played at most once every sliderAudioTerm seconds while the slider is being
        // dragged.
        if (sliderAudioTerm < Time.realtimeSinceStartup - lastBgmMoveTime)
        {
            lastBgmMoveTime = Time.realtimeSinceStartup;
            XSoundManager.Instance.PlayFXSound(sliderClip, true, Vector3.zero, eSoundLayer.SecondPriority, 1.0f, 1.0f, 128);
        }
    }
    public void OnChangeAudioFx()
    {
        XSoundManager.Instance.VolumeFXSound = slider_FX.value;
        UpdateVolumes();

        if (sliderAudioTerm < Time.realtimeSinceStartup - lastFxMoveTime)
        {
            lastFxMoveTime = Time.realtimeSinceStartup;
            XSoundManager.Instance.PlayFXSound(sliderClip, true, Vector3.zero, eSoundLayer.SecondPriority, 1.0f, 1.0f, 128);
        }
    }

    public void OnClickMuteMaster()
    {
        // Each mute button flips the current state, then the icons are refreshed.
        XSoundManager.Instance.MuteMaster = !XSoundManager.Instance.MuteMaster;
        UpdateVolumes();
    }

    public void OnClickMuteBGM()
    {
        XSoundManager.Instance.MuteBGM = !XSoundManager.Instance.MuteBGM;
        UpdateVolumes();
    }
    public void OnClickMuteFx()
    {
        XSoundManager.Instance.MuteFX = !XSoundManager.Instance.MuteFX;
        UpdateVolumes();
    }

    public void UpdateVolumes()
    {
        label_Master.text = slider_Master.value.ToString("P2");
        label_BGM.text = slider_BGM.value.ToString("P2");
        label_FX.text = slider_FX.value.ToString("P2");

        mute_Master.SetActive(XSoundManager.Instance.MuteMaster);
        mute_BGM.SetActive(XSoundManager.Instance.MuteBGM);
        mute_FX.SetActive(XSoundManager.Instance.MuteFX);
    }

    // IN-GAME ---------------------------------

    public void OnClickSaveHud()
    {
        if (ui_Ingame != null)
        {
            ui_Ingame.SaveButtonPosition();
        }
    }
    public void OnClickResetHud()
    {
        if (ui_Ingame != null)
        {
            ui_Ingame.OnClickResetButtonPosition();
        }
    }

    public void InitAccount()
    {
        bool connected = true;

        // A vendor's connected object is shown when that vendor is in the linked list, and its
        // not-connected object shows the opposite state.
        object_connected_Android.SetActive(IsConnctedVendor(TypeDefine.VENDOR_TYPE.PLAYSTORE) == connected);
        object_connected_Facebook.SetActive(IsConnctedVendor(TypeDefine.VENDOR_TYPE.FACEBOOK) == connected);
        object_connected_GameCenter.SetActive(IsConnctedVendor(TypeDefine.VENDOR_TYPE.APPLECENTER) == connected);

        object_not_connected_Android.SetActive(!object_connected_Android.activeSelf);
        object_not_connected_Facebook.SetActive(!object_connected_Facebook.activeSelf);
        object_not_connected_GameCenter.SetActive(!object_connected_GameCenter.activeSelf);
    }

    private bool IsConnctedVendor(TypeDefine.VENDOR_TYPE _type)
    {
        // A missing list counts as not linked.
        return XEntityManager.Instance.myInfo.m_accountData.m_linkedVendorList != null ? XEntityManager.Instance.myInfo.m_accountData.m_linkedVendorList.Contains(_type) : false;
    }

    public void OnFinishLinked()
    {
        if (XEntityManager.Instance.myInfo.m_accountData.m_linkedVendorList == null)
        {
            // A missing list is created before the vendor is added; the vendor added is the one
            // stored by the last connect click.
            XEntityManager.Instance.myInfo.m_accountData.m_linkedVendorList = new List<TypeDefine.VENDOR_TYPE>();
        }
        XEntityManager.Instance.myInfo.m_accountData.m_linkedVendorList.Add(tryingVendorType);
        
        InitAccount();
    }

    TypeDefine.VENDOR_TYPE tryingVendorType;

    public void OnClickAndroidConnect()
    {
        // Each connect click is ignored while the block screen is up or when that vendor is
        // already linked, remembers the vendor, shows the block screen and starts the platform
        // login with OnPlatformLoginEnd as the callback.
        if (XUIManager.ShowBlockScreen == true)
            return;
        if (IsConnctedVendor(TypeDefine.VENDOR_TYPE.PLAYSTORE))
            return;

        tryingVendorType = TypeDefine.VENDOR_TYPE.PLAYSTORE;
        XUIManager.ShowBlockScreen = true;
        BSM_NetClient.Instance.StartGoogleLogin(OnPlatformLoginEnd);
    }

    public void OnClickFacebookConnect()
    {
        if (XUIManager.ShowBlockScreen == true)
            return;

        if (IsConnctedVendor(TypeDefine.VENDOR_TYPE.FACEBOOK))
            return;
        tryingVendorType = TypeDefine.VENDOR_TYPE.FACEBOOK;
        XUIManager.ShowBlockScreen = true;
        BSM_NetClient.Instance.StartFacebookLogin(OnPlatformLoginEnd);
    }
    public void OnClickGameCenterConnect()
    {
        if (XUIManager.ShowBlockScreen == true)
            return;

        if (IsConnctedVendor(TypeDefine.VENDOR_TYPE.APPLECENTER))
            return;
        tryingVendorType = TypeDefine.VENDOR_TYPE.APPLECENTER;
        XUIManager.ShowBlockScreen = true;
        BSM_NetClient.Instance.StartGamecenterLogin(OnPlatformLoginEnd);
    }

    public void OnClickLogout()
    {
        // Signs out of each service the player is currently signed in to.
        if (Social.localUser.authenticated)
            PlayGamesPlatform.Instance.SignOut();
        if (FB.IsLoggedIn)
            FB.LogOut();
        if (FirebaseAuth.DefaultInstance.CurrentUser!= null)
            FirebaseAuth.DefaultInstance.SignOut();

        // Reconnection is disabled before the connections are closed.
        NetModule.Instance.Reconnecer.SetDisable();
        BSM_NetClient.Instance.AllClose();


        // The saved login platform is removed before returning to the login scene.
        PlayerPrefs.DeleteKey("LOGIN_PLATFORM");

        // The dummy scene is loaded first, and then the login scene is loaded through
        // XSceneManager.
        UnityEngine.SceneManagement.SceneManager.LoadScene("dummy");
        XSceneManager.Instance.LoadScene(eSceneType.Login, true);
    }

    public void OnClickCsRequest() {
        ZendeskSDK.ZDKRequests.ShowRequestCreation();
    }

    public void OnClickRequestList() {
        ZendeskSDK.ZDKRequests.ShowRequestList();
    }

    public void OnClickHelpDesk() {
        ZendeskSDK.ZDKHelpCenter.ShowHelpCenter();
    }



    public void OnClickFanPage() {
        XUIManager.Instance.SetVisible(TypeDefine.UI_CODE.Fanpage, true);
    }

    public void OnPlatformLoginEnd(bool isSuccess, string token) {
        // On failure, the block screen is cleared, the returned string is shown in the login error
        // popup and any Firebase session is signed out.
        if (isSuccess == false)
        {
            XUIManager.ShowBlockScreen = false;
            XUIManager.ShowErrorPopup(eErrorPopupType.LOGIN_FAIL, token);
            if (FirebaseAuth.DefaultInstance.CurrentUser != null)
                FirebaseAuth.DefaultInstance.SignOut();
            return;
        }

        // On success the token is sent to link the vendor stored in tryingVendorType; the block
        // screen is left up.
        BSM_NetClient.Instance.Sender.Send_LINK_FIREBASE_ACCOUNT(tryingVendorType, token);
    }

}
