/*
 * Runs an in-game options window with three tabs: movement sliders, graphics settings, and a
 * read-only device information page. Opening the window copies the controller's current move
 * values into a private working copy and shows the first tab. Switching tabs rebuilds the chosen
 * tab from that copy, from PlayerPrefs, or from device presets. Nothing reaches the controller or
 * PlayerPrefs until save. Save stores only the tab whose selector is active and then closes the
 * window. The BGM slider and text box are the exception: they write the volume straight to the
 * sound manager on each change.
 */
using UnityEngine;

public class XUIIngameMoveEdit : XUIBase
{
    /// <summary>
    /// Per-type bounds. InitSliderSet looks up each slider's range here by its m_Type.
    /// </summary>
    public Move_Value MinValue = new Move_Value();
    public Move_Value MaxValue = new Move_Value();
    /// <summary>
    /// Working copy. SetVisible fills it from the controller and SaveMoveValue copies it back, so
    /// closing without saving discards the edits.
    /// </summary>
    private Move_Value m_nowValue = new Move_Value();

    /// <summary>
    /// Parallel arrays indexed by tab. UpdatePopup toggles both with the same index, so objSelect
    /// must be at least as long as objPanel.
    /// </summary>
    public GameObject[] objPanel;
    public GameObject[] objSelect;

    /// <summary>
    /// Set after the first InitSliderList. Later calls then refresh the slider sets without
    /// registering their change handlers again.
    /// </summary>
    private bool isAddDelegate = false;
    public SliderSet[] SliderSetList;

    public UIInput label_bgm_value;
    public UISlider bgm_slider;

    public XUIIngameGraphic graphicOption;

    public UILabel txtDeviceInfo;

    /// <summary>
    /// On show, the working copy is overwritten from the controller before UpdatePopup(0), so the
    /// movement sliders start from the live values and earlier unsaved edits are lost.
    /// </summary>
    public override void SetVisible(bool visible)
    {
        base.SetVisible(visible);

        if(visible)
        {
            Move_Value.DeepCopy(XEntityController.Instance.moveValue, m_nowValue);
            UpdatePopup(0);
        }
    }

    /// <summary>
    /// Copies the popup selections into their caption labels every frame so the captions follow
    /// what the user picks. The anisotropic filtering caption is set only in InitGraphic.
    /// </summary>
    void Update()
    {
        graphicOption.txtTexture.text = graphicOption.texture.value;
        graphicOption.txtPostEffect.text = graphicOption.postEffect.value;
        graphicOption.txtAntiAliasing.text = graphicOption.antiAliasing.value;
        graphicOption.txtFog.text = graphicOption.fog.value;
        graphicOption.txtLightMap.text = graphicOption.lightMap.value;
        graphicOption.txtRadiusEffect.text = graphicOption.radiusEffect.value;
        graphicOption.txtResolution.text = graphicOption.resolution.value;
        graphicOption.txtSound.text = graphicOption.sound.value;

        graphicOption.txtFramerate.text = graphicOption.framerate.value;

        graphicOption.txtTemp.text = graphicOption.temp.value;
    }

    /// <summary>
    /// Runs each time tab 0 is shown, and re-applies the bounds and working copy to every slider
    /// set.
    /// </summary>
    public void InitSliderList()
    {
        for(int i = 0; i < SliderSetList.Length; i++)
        {
            InitSliderSet(SliderSetList[i]);
        }

        bgm_slider.value = XSoundManager.Instance.VolumeBGM;
        // Set only after the loop, so the first pass through InitSliderSet still adds the
        // delegates.
        isAddDelegate = true;
    }

    /// <summary>
    /// Every set receives the same working copy object. Its bounds come from MinValue and MaxValue
    /// by type, and ResetValueUI is called only after those bounds are assigned.
    /// </summary>
    private void InitSliderSet(SliderSet set)
    {
        set.m_nowValue = m_nowValue;
        set.MinValue = MinValue.GetValue(set.m_Type);
        set.MaxValue = MaxValue.GetValue(set.m_Type);
        set.ResetValueUI();

        // The onChange lists would otherwise gain another pair of handlers each time tab 0 is
        // reopened.
        if(!isAddDelegate)
        {
            set.slider.onChange.Add(new EventDelegate(set.OnChangeSliderValue));
            set.label_value.onChange.Add(new EventDelegate(set.OnChangeTextValue));
        }
    }

    /// <summary>
    /// A selectQuality of -1 loads the stored "quality" key, which is 0 when absent. A quality
    /// button click passes its own index instead, which previews that level without saving it.
    /// </summary>
    private void InitGraphic(int selectQuality = -1)
    {
        int select = selectQuality;
        if(selectQuality == -1)
        {
            select = PlayerPrefs.GetInt("quality");
        }

        // Only the button whose index equals select stays active. SaveGraphic reads the active one
        // back as the quality level.
        for(int i = 0; i < graphicOption.objQualitySelect.Length; i++)
        {
            graphicOption.objQualitySelect[i].SetActive(select == i);
        }

        int texture = 0;
        int postEffect = 0;
        int antiAliasing = 0;
        int anisotropicFiltering = 0;
        int lightMap = 0;
        int radiusEffect = 0;
        int resolution = 0;

        int framerate = 0;

        int temp = 0;

        // The User level takes each option from its own stored key. Any other level takes them
        // from the device preset table; for example, select 2 reads XDevice.GetOptionLevel(2),
        // with texture taken from element 0.
        if(select == (byte)eDeviceLevel.User)
        {
            texture = PlayerPrefs.GetInt("texture");
            postEffect = PlayerPrefs.GetInt("postEffect");
            antiAliasing = PlayerPrefs.GetInt("antiAliasing");
            anisotropicFiltering = PlayerPrefs.GetInt("anisotropicFiltering");
            lightMap = PlayerPrefs.GetInt("lightMap");
            radiusEffect = PlayerPrefs.GetInt("radiusEffect");
            resolution = PlayerPrefs.GetInt("resolution");
            framerate = PlayerPrefs.GetInt("framerate");
            temp = PlayerPrefs.GetInt("temp");
        }
        else
        {
            int[] options = XDevice.GetOptionLevel((eDeviceLevel)select);
            texture = options[0];
            postEffect = options[1];
            antiAliasing = options[2];
            anisotropicFiltering = options[3];
            lightMap = options[5];
            radiusEffect = options[6];
            resolution = options[7];
            framerate = options[8];
            // temp is read from PlayerPrefs in both branches, so choosing a quality level never
            // changes it.
            temp = PlayerPrefs.GetInt("temp");
        }

        // Texture codes 0, 1 and 2 map to the three label strings in order. Any other code leaves
        // the popup's previous value in place.
        switch(texture)
        {
            case 0:
                graphicOption.texture.value = "상"; break;
            case 1:
                graphicOption.texture.value = "중"; break;
            case 2:
                graphicOption.texture.value = "하"; break;
        }

        graphicOption.txtTexture.text = graphicOption.texture.value;

        // On/Off options use 0 for On and anything else for Off; for example, postEffect 1 shows
        // Off. SaveGraphic writes 0 or 1 back with the same mapping.
        string graphicText = (postEffect == 0 ? "On" : "Off");
        graphicOption.postEffect.value = graphicText;
        graphicOption.txtPostEffect.text = graphicText;

        // The anti-aliasing text is the raw number, which SaveGraphic turns back into an int with
        // int.Parse.
        graphicText = antiAliasing.ToString();
        graphicOption.antiAliasing.value = graphicText;
        graphicOption.txtAntiAliasing.text = graphicText;

        // Shown as the name of Unity's AnisotropicFiltering enum value (0 is Disable, 1 is Enable,
        // 2 is ForceEnable), and turned back into a number by Enum.Parse on save.
        graphicText = ((AnisotropicFiltering)anisotropicFiltering).ToString();
        graphicOption.anisotropicFiltering.value = graphicText;
        graphicOption.txtAnisotropicFiltering.text = graphicText;

        // Fog reflects the current RenderSettings.fog rather than a stored key or the preset.
        graphicText = RenderSettings.fog ? "On" : "Off";
        graphicOption.fog.value = graphicText;
        graphicOption.txtFog.text = graphicText;

        graphicText = (lightMap == 0 ? "On" : "Off");
        graphicOption.lightMap.value = graphicText;
        graphicOption.txtLightMap.text = graphicText;

        graphicText = (radiusEffect == 0 ? "On" : "Off");
        graphicOption.radiusEffect.value = graphicText;
        graphicOption.txtRadiusEffect.text = graphicText;

        // A framerate code of 0 shows 60; any other code shows 30.
        graphicText = (framerate == 0 ? "60" : "30");
        graphicOption.framerate.value = graphicText;
        graphicOption.txtFramerate.text = graphicText;

        graphicText = (temp == 0 ? "On" : "Off");
        graphicOption.temp.value = graphicText;
        graphicOption.txtTemp.text = graphicText;

        // Sound always comes from PlayerPrefs, whatever quality level is selected.
        int sound = PlayerPrefs.GetInt("sound");
        graphicText = (sound == 0 ? "On" : "Off");
        graphicOption.sound.value = graphicText;
        graphicOption.txtSound.text = graphicText;

        // Resolution codes 0, 1 and 2 show 720, 540 and 360. Any other code keeps the previous
        // value.
        switch(resolution)
        {
            case 0:
                graphicOption.resolution.value = "720"; break;
            case 1:
                graphicOption.resolution.value = "540"; break;
            case 2:
                graphicOption.resolution.value = "360"; break;
        }

        graphicOption.txtResolution.text = graphicOption.resolution.value;

        // OutLinePower is an integer percent, so 50 becomes a slider value of 0.5. SaveGraphic
        // applies the inverse by multiplying by 100.
        graphicOption.txtIosOutLineSlider.value = XEntityRender.OutLinePower * 0.01f;
    }

    /// <summary>
    /// Each field starts with a newline, so the text block opens with an empty line.
    /// </summary>
    private void InitDeviceinfo()
    {
        string info = string.Empty;
        info += "\nDevice Model : " + SystemInfo.deviceModel;
        info += "\nProcessor Type : " + SystemInfo.processorType;
        info += "\nProcessor Count : " + SystemInfo.processorCount;
        info += "\nProcessor Frequency : " + SystemInfo.processorFrequency;

        info += "\nGraphics Name : " + SystemInfo.graphicsDeviceName;
        info += "\nGrapchis Type : " + SystemInfo.graphicsDeviceType;
        info += "\nGrapchis Vendor :" + SystemInfo.graphicsDeviceVendor;
        info += "\nGrapchis Version : " + SystemInfo.graphicsDeviceVersion;
        info += "\nGrapchis Memory (MB）: " + SystemInfo.graphicsMemorySize;
        info += "\nGrapchis Multithread : " + SystemInfo.graphicsMultiThreaded;
        info += "\nRender Target Count  : " + SystemInfo.supportedRenderTargetCount;

        info += "\nSystem Memory (MB) :" + SystemInfo.systemMemorySize;
        info += "\nOS : " + SystemInfo.operatingSystem;

        txtDeviceInfo.text = info;
    }

    /// <summary>
    /// Shows the panel and selector matching selectTab, hides the rest, and then rebuilds that
    /// tab's contents. Indices above 2 rebuild nothing.
    /// </summary>
    private void UpdatePopup(int selectTab)
    {
        for (int i = 0; i < objPanel.Length; i++)
        {
            objPanel[i].SetActive(selectTab == i);
            objSelect[i].SetActive(selectTab == i);
        }

        switch (selectTab)
        {
            case 0: InitSliderList(); break;
            case 1: InitGraphic(); break;
            case 2: InitDeviceinfo(); break;
        }
    }
    #region ClickFunc

    /// <summary>
    /// The clicked object is matched against the selectors to find the tab index. An object that is
    /// not in objSelect does nothing.
    /// </summary>
    public void OnClickTab(GameObject obj)
    {
        for(int i = 0; i < objSelect.Length; i++)
        {
                if(objSelect[i] == obj)
                {
                    UpdatePopup(i);
                    break;
                }
        }
    }

    /// <summary>
    /// Rewrites all graphics popups with the clicked level's values, replacing any unsaved picks.
    /// </summary>
    public void OnClickQualityTab(GameObject obj)
    {
        for (int i = 0; i < graphicOption.objQualitySelect.Length; i++)
        {
            if (graphicOption.objQualitySelect[i] == obj)
            {
                InitGraphic(i);
                break;
            }
        }
    }

    /// <summary>
    /// Copies the working copy back into the controller. If the UI manager returns an XJoystick for
    /// the move stick, it also receives the dead zone and max zone; otherwise only the controller
    /// is updated.
    /// </summary>
    private void SaveMoveValue()
    {
        Move_Value.DeepCopy(m_nowValue, XEntityController.Instance.moveValue);
        XJoystick js = XUIManager.Instance.GetUIUnit(TypeDefine.UI_CODE.MoveStick) as XJoystick;
        if (js != null)
        {
            js.SetDeadzone(m_nowValue.moveStickDeadZone);
            js.Joystick_MoveDistance = m_nowValue.moveStickMaxZone;
        }
    }

    /// <summary>
    /// Reverses InitGraphic's text-to-code mapping into PlayerPrefs integers, then applies the
    /// shader, outline and entity effect updates.
    /// </summary>
    private void SaveGraphic()
    {
        // Falls back to 0 when no quality button is active.
        int selectQulity= 0;
        for (int i = 0; i < graphicOption.objQualitySelect.Length; i++)
        {
            if(graphicOption.objQualitySelect[i].activeSelf)
            {
                selectQulity = i;
                break;
            }
        }
        PlayerPrefs.SetInt("quality", selectQulity);

        // Text other than the three label strings leaves the code at 0; resolution below follows
        // the same rule.
        int texutre = 0;
        switch (graphicOption.texture.value)
        {
            case "상":
                texutre = 0;
                break;
            case "중":
                texutre = 1;
                break;
            case "하":
                texutre = 2;
                break;
        }
        PlayerPrefs.SetInt("texture", texutre);

        int resolution = 0;
        switch (graphicOption.resolution.value)
        {
            case "720":
                resolution = 0;
                break;
            case "540":
                resolution = 1;
                break;
            case "360":
                resolution = 2;
                break;
        }

        
        PlayerPrefs.SetInt("postEffect", (graphicOption.postEffect.value == "On" ? 0 : 1));
        // int.Parse and Enum.Parse throw on text outside the values InitGraphic writes, which
        // leaves the keys after that point unsaved.
        PlayerPrefs.SetInt("antiAliasing", int.Parse(graphicOption.antiAliasing.value));
        PlayerPrefs.SetInt("anisotropicFiltering", (int)((AnisotropicFiltering)System.Enum.Parse(typeof(AnisotropicFiltering), graphicOption.anisotropicFiltering.value)));
        PlayerPrefs.SetInt("fog", (graphicOption.fog.value == "On" ? 0 : 1));
        PlayerPrefs.SetInt("lightMap", (graphicOption.lightMap.value == "On" ? 0 : 1));
        PlayerPrefs.SetInt("radiusEffect", (graphicOption.radiusEffect.value == "On" ? 0 : 1));
        PlayerPrefs.SetInt("resolution", resolution);
        PlayerPrefs.SetInt("sound", (graphicOption.sound.value == "On" ? 0 : 1));
        PlayerPrefs.SetInt("framerate", (graphicOption.framerate.value == "60" ? 0 : 1));
        PlayerPrefs.SetInt("temp", (graphicOption.temp.value == "On" ? 0 : 1));


        // Called only after every key has been written.
        XDevice.ShaderSetting();

        // Converts the 0-to-1 slider value into an integer percent; for example, 0.456 rounds to
        // 46.
        XEntityRender.OutLinePower = Mathf.RoundToInt(graphicOption.txtIosOutLineSlider.value * 100);

        // Every entity that has a render refreshes its effects; entities without one are skipped.
        for(int i = 0; i < XEntityManager.Instance._entityList.Count; ++i)
        {
            if(XEntityManager.Instance._entityList[i].render != null)
                XEntityManager.Instance._entityList[i].render.UpdateEffect();
        }

    }

    public void OnClickSaveMove()
    {
        // Move values save only while the first tab is selected; graphics save only while the
        // second tab is selected.
        if(objSelect[0].activeSelf)
        {
            SaveMoveValue();
        }
        else if(objSelect[1].activeSelf)
        {
            SaveGraphic();
        }

        // Closes the window whether or not anything was saved.
        SetVisible(false);
    }

    public void OnClickClose()
    {
        SetVisible(false);
    }

    /// <summary>
    /// Returns early when the volume already matches, so a change echoed back from the text box
    /// does nothing further.
    /// </summary>
    public void OnChangeBGMSliderValue()
    {
        float value = bgm_slider.value;
        
        if(value == XSoundManager.Instance.VolumeBGM)
            return;

        label_bgm_value.value = value.ToString();
        XSoundManager.Instance.VolumeBGM = value;
    }

    public void OnChangeBGMTextValue()
    {
        float value;
        // Text that does not parse as a number is ignored.
        if(!float.TryParse(label_bgm_value.value, out value))
            return;

        // Clamped to the 0-to-1 volume range, so 1.5 becomes 1. The text box keeps whatever was
        // typed.
        value = Mathf.Clamp01(value);

        if (value == XSoundManager.Instance.VolumeBGM)
            return;

        bgm_slider.value = value;
        XSoundManager.Instance.VolumeBGM = value;
    }

    /// <summary>
    /// Shows the slider as a rounded percent; for example, 0.3 displays "OutLine : 30".
    /// </summary>
    public void OnChangeOutLineValue()
    {
        graphicOption.txtIosOutLineValue.text = "OutLine : " + Mathf.RoundToInt(graphicOption.txtIosOutLineSlider.value * 100);
    }
    #endregion

}
