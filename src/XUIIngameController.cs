/*
 * Runs the in-match HUD as a Unity/NGUI component: crosshair, gear buttons and cooldowns, HP bar,
 * match and extra-time clocks, death panel, preset switching and replay controls. Start waits one
 * frame, wires drag handlers onto the HUD buttons and restores their saved positions. Each
 * SetVisible(true) then runs Initialize, which reads the game-mode table and spawns the mode and
 * preset sub-UIs. In the Ingame scene, Update polls game state every frame, while game and network
 * code push events in through public methods such as UpdateHP, UpdateScore, SetControlChange,
 * SetKillLog and StartBattle. Outside that scene the component only serves as an editor for button
 * layout.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;


public class XUIIngameController : XUIBase
{
    /// <summary>
    /// Preset slot number reserved for the free preset. Initialize shows the switch button at this
    /// index only in SINGLE_TRAINING, and OnCloseInventory copies the saved preset with this slot
    /// number into the match info.
    /// </summary>
    public static readonly byte FREE_PRESET_NUM = 5;

    public UIPanel panel_main;
    public UILabel label_Name;
    public UILabel label_Level;
    public UILabel label_Level_Weapon;
    public UITexture   texture_Face;
    public UITexture texture_Weapon;
    public UILabel txtBullet;
    /// <summary>
    /// Indexed by gear slot, the same index used for gearItems in SetGearItem; entries may be null.
    /// </summary>
    public UILabel[] label_GearLevel;
    public UILabel[] label_GearStack;
    /// <summary>
    /// One icon per gear slot. SetGearItem fills them by slot index, and UpdateGearCooldown also
    /// indexes them with eIngameButton.gear_03.
    /// </summary>
    public UITexture[] iconGear;
    /// <summary>
    /// Uniform scale the crosshair eases toward while the viewed entity's status.atkup is set;
    /// without it the crosshair eases back to 1.
    /// </summary>
    public float atk_up_scale = 1.2f;
    public GameObject crossHairParent;
    /// <summary>
    /// The active crosshair animator, picked from crossHairs by SetCrosshairUI; SetCrossHair writes
    /// its "Blend" parameter.
    /// </summary>
    private Animator crossHair;
    public Animator[] crossHairs;
    /// <summary>
    /// Crosshair tints chosen by colorIndex in UpdateCrossHair: 0 normal, 1 target under the
    /// crosshair, 2 attack-up. At least three entries are needed.
    /// </summary>
    public Color[] crossHairColor;
    public GameObject crossHairHit;
    public GameObject crossHairAed;
    public Animator crossHairAedLock;
    /// <summary>
    /// All UI2DSprite children of crossHairParent, inactive ones included, gathered in Initialize.
    /// UpdateCrossHair does nothing while this is null, and SetCrosshairUI needs it set.
    /// </summary>
    private UI2DSprite[] crossHairTex;
    private Animator crossHairHitAnimator;
    /// <summary>
    /// HUD buttons indexed by eIngameButton values. Their positions are saved and loaded by array
    /// index, and the tweens under element 2 animate the ultimate percent text.
    /// </summary>
    public GameObject[] objButtons;
    /// <summary>
    /// Cooldown overlays; overlay i shows actionCoolTime[i] / actionTotalCoolTime[i] of the viewed
    /// entity.
    /// </summary>
    public UISprite[] imgCooldown;
    public UITexture ultimateGearGauge;
    public UILabel txtUltimateGearGauge;
    public GameObject[] objDisableGear;
    public GameObject[] objUltimateGearEffect;
    public GameObject[] objNoneGear;
    public GameObject sniperHUD;
    public UILabel label_NowHp;
    public UILabel label_MaxHp;
    [HideInInspector]
    public UILabel label_remainTime;         //남은 시간
    /// <summary>
    /// Also receives the whole-second respawn countdown while killInfo is visible.
    /// </summary>
    public UILabel label_DeathCount;         //죽은 후 리스폰 남은 시간  
    /// <summary>
    /// Respawn progress bar, set to fdeathCount / MAX_DEATH_COUNT each frame, so it runs from 1
    /// down to 0.
    /// </summary>
    public UISlider sprite_DeathCount;

    /// <summary>
    /// Bar for the HP actually held; UpdateHpDamage scales every HP bar by the share of HP in HP
    /// plus extra HP.
    /// </summary>
    public UISprite slider_HP;
    /// <summary>
    /// Trailing bar that still shows HP already lost and shrinks toward the current value after
    /// damage.
    /// </summary>
    public UISprite slider_damaged_HP;
    public UISprite slider_healed_HP;
    public UISprite slider_overheal;
    public UISprite sprite_hp_bg_Ultimate;
    public UISprite sprite_hp_bg_None;
    /// <summary>
    /// Color tween played while the trailing HP bar drains. Its from color is the resting color
    /// restored on slider_HP once the bars catch up.
    /// </summary>
    public TweenColor tweenHp;
    /// <summary>
    /// Shake tween restarted by UpdateHP whenever the HP ratio drops.
    /// </summary>
    public TweenPosition tweenShake;
    public UISprite sprite_CenterBullet;
    public UILabel label_ping;

    /// <summary>
    /// Panel describing who killed the local player. While it is visible, UpdateRemainTime counts
    /// down the respawn timer.
    /// </summary>
    public XUIIngameBattleInfo_PlayerInfo killInfo;
    public XUIIngameKillInfoManager deathInfo;
    public GameObject Mode_Replay_Object;
    public GameObject btnChat;
    public GameObject btnFixMove;
    public GameObject object_Fix_Move;
    public GameObject SwitchPresetParent;
    public UIEventTrigger[] SwitchPrestButtons;
    public GameObject[] object_PresetCardParents;
    public UIButton button_PresetSend;
    public GameObject btnViewPoint;
    public GameObject btnTargetChange;
    public GameObject object_centerMessage;
    public UILabel label_centerMessage;
    public GameObject object_chat;
    /// <summary>
    /// Objects hidden by SetKillLog while the death panel is shown and shown again by
    /// DisableKillLog.
    /// </summary>
    public GameObject[] object_off_on_dead;
    /// <summary>
    /// Hidden by Initialize when the HUD runs outside the Ingame scene as a layout editor.
    /// </summary>
    public GameObject[] object_off_on_option;

    private XUIIngameBattleInfo battleInfo;
    [HideInInspector]
    public ushort beforeBlueScore;
    [HideInInspector]
    public ushort beforeRedScore;


    [Header("Sound Effect")]
    public List<SoundEffect> list_Sounds;

    [Header("Debug Cheat")]
    public GameObject DebugObject;
    public UIPopupList debugPopupList;
    public UILabel debugSelectedItem;
    public UIPopupList debugCharaPopupList;
    public UILabel debugCharaSelectedItem;
    public UIPopupList debugGearPopupList01;
    public UILabel debugGearSelectedItem01;
    public UIPopupList debugGearPopupList02;
    public UILabel debugGearSelectedItem02;

    [HideInInspector]
    public float fRemainTime;
    /// <summary>
    /// Extra-time seconds remaining. SetExtraTime starts it at MAX_EXTRA_TIME, and it is shown with
    /// the whole part as minutes and two decimals as seconds.
    /// </summary>
    float fExtraTime;
    /// <summary>
    /// Respawn countdown length in seconds. SetExtraTime switches it between the mode's
    /// RESPAWN_TIME and EXTRA_RESPAWN_TIME; being static, all instances share it.
    /// </summary>
    public static float MAX_DEATH_COUNT = 5;
    /// <summary>
    /// Extra-time length from the mode table, read as minutes in the integer part and seconds in
    /// two decimal digits: 2.5 gives min 2 and sec 50, shown as "02:50".
    /// </summary>
    float MAX_EXTRA_TIME = 5;
    /// <summary>
    /// Fill units per second at which the shown HP moves toward the target ratio; 1 means a full
    /// bar in one second.
    /// </summary>
    public float sliderAnimSpeed = 1;
    /// <summary>
    /// Respawn seconds left, reset to MAX_DEATH_COUNT by SetKillLog.
    /// </summary>
    float fdeathCount;
    /// <summary>
    /// Animators on the sniper HUD prefab, found by child position in SetSniperHUD; they stay null
    /// until that runs, so UpdateCrossHair skips them.
    /// </summary>
    Animator scopeAnim;
    Animator sniperAnim;
    /// <summary>
    /// Latest ping, written from outside this class. Update shows it and raises the network delay
    /// popup at 500 or more.
    /// </summary>
    public static int nowPing = 0;
    /// <summary>
    /// Time.realtimeSinceStartup at the moment the app paused, used on resume to charge the lost
    /// time to the running clock.
    /// </summary>
    float fFocusOutTime;

    /// <summary>
    /// Preset slot numbers usable this match. A switch button's index is an index into this list,
    /// not a slot number.
    /// </summary>
    public List<byte> MyIngamePreset
    {
        get
        {
            return BSM_NetClient.Instance.MyIngamePreset;
        }
    }

    /// <summary>
    /// 같은 스테이지라도 게임모드마다 시간차이가 있을 수 있다.
    /// 시작할 때 게임모드 테이블을 확인해서 사용한다.
    /// </summary>
    GameDesignData.GAMEMODEVALUE_Table.Row gameModeTable;
    [HideInInspector]
    public bool isCountRemainTime = false;
    /// <summary>
    /// Last minute and second values written to the labels, so label text is rebuilt only when a
    /// displayed digit changes.
    /// </summary>
    int beforeRemainMin;
    int beforeReaminSec;
    int beforeExtraMin;
    int beforeExtraSec;
    /// <summary>
    /// HP ratio (HP / MaxHP) from the last UpdateHP call; nowShowHpAmount animates toward it in
    /// UpdateHpDamage.
    /// </summary>
    float nowTargetHpAmount = 1;
    float nowShowHpAmount = 1;
    /// <summary>
    /// Full extra-time text, built once in Initialize and written back to the clock label when
    /// extra time ends.
    /// </summary>
    string MAX_EXTRA_TIME_STRING = string.Empty;

    /// <summary>
    /// Normally an index into MyIngamePreset; in the training free-preset path it is compared
    /// directly with slot numbers.
    /// </summary>
    public int nowSelectedPreset;       //현재 내가 선택한 프리셋
    /// <summary>
    /// One card per entry of object_PresetCardParents, rebuilt by UpdatePresetUi; allocated only
    /// outside single mode.
    /// </summary>
    XUICard[] card_Presets;

    /// <summary>
    /// Seconds the center message stays up, counted down by UpdateCenterMessage.
    /// </summary>
    float remainCenterMessageTime;

    [HideInInspector]
    public XUIIngameController_Mode_Base ui_mode;
    [HideInInspector]
    public XUIIngamePresetChange ui_Preset;

    public GameObject object_Btn_Pos_Setting_Enable;
    /// <summary>
    /// Formatted with button index and axis: button 3's X is stored under "BTN_POS_3_X".
    /// </summary>
    readonly string KEY_FORMAT_BTN_POS_SAVE = "BTN_POS_{0}_{1}";
    /// <summary>
    /// Offset from the touch's world point to the button's position at drag start. Keeping it while
    /// dragging stops the button from snapping its center to the finger.
    /// </summary>
    Vector3 dragThrehold = Vector3.zero;
    /// <summary>
    /// World positions captured before saved values are applied; OnClickResetButtonPosition
    /// restores them.
    /// </summary>
    Vector3[] ButtonOriginPos;
    Vector3[] ButtonNowPos;
    bool _isBtnPosSetting;
    /// <summary>
    /// Always true outside the Ingame scene, which turns the HUD into a layout editor. While true,
    /// the gear, zoom, jump and other action handlers return without acting.
    /// </summary>
    public bool IsBtnPosSetting
    {
        get
        {
            return XSceneManager.CurrentSceneType != eSceneType.Ingame || _isBtnPosSetting;
        }

        set
        {
            _isBtnPosSetting = value;
            // The setter also shows or hides the indicator object for layout-editing mode.
            object_Btn_Pos_Setting_Enable.SetActive(_isBtnPosSetting);
        }
    }

    /// <summary>
    /// Tweens under objButtons[2]. They are disabled at start and replayed only when
    /// UpdateGearCooldown is called with bChange true.
    /// </summary>
    UITweener[] textTween;

    /// <summary>
    /// A coroutine that yields one frame before capturing button positions. Button wiring runs in
    /// every scene; the rest runs only in the Ingame scene.
    /// </summary>
    IEnumerator Start()
    {
        yield return null;

        InitButtonResetPos();
        object_Fix_Move.SetActive(XEntityController.Instance.IsFixMove);

        if (XSceneManager.CurrentSceneType != eSceneType.Ingame)
        {
            yield break;
        }
        // Assigning through the property also hides the layout-editing indicator.
        IsBtnPosSetting = false;
        
        beforeBlueScore = 0;
        beforeRedScore = 0;

        // Cached so UpdateCrossHair can restart the hit animation on every hit.
        crossHairHitAnimator = crossHairHit.GetComponentInChildren<Animator>();
        crossHairHit.SetActive(false);

        DisableKillLog();

        if (BSM_NetClient.Instance.IsReplayMode)
        {
            Init_UI_Replay();
            Mode_Replay_Object.SetActive(true);
        }
        else
        {
            Mode_Replay_Object.SetActive(false);
        }

        for (int i = 0; i < objUltimateGearEffect.Length; i++)
        {
            objUltimateGearEffect[i].SetActive(false);
        }

        // Index 2 of objButtons holds the ultimate percent text whose tweens are triggered in
        // UpdateGearCooldown.
        textTween = objButtons[2].GetComponentsInChildren<UITweener>();

        for (int i = 0; i < textTween.Length; i++)
        {
            textTween[i].enabled = false;
        }

        // 처음시작에서는 ping 연결을 기다린다.
        pingDelay = 10f;
    }

    /// <summary>
    /// Records each button's original world position, makes sure it has a UIEventTrigger and adds
    /// drag handlers. Each lambda captures its own tr_target, so it moves only its own button.
    /// Saved positions are applied last. Each call adds another pair of delegates.
    /// </summary>
    void InitButtonResetPos()
    {
        ButtonOriginPos = new Vector3[objButtons.Length];
        for (int i = 0; i < ButtonOriginPos.Length; i++)
        {
            ButtonOriginPos[i] = objButtons[i].transform.position;
            UIEventTrigger eventTrigger_UI = objButtons[i].GetComponent<UIEventTrigger>();
            if (eventTrigger_UI == null)
            {
                eventTrigger_UI = objButtons[i].AddComponent<UIEventTrigger>();
            }
            var tr_target = objButtons[i].transform;
            eventTrigger_UI.onDragStart.Add(new EventDelegate(() => { BtnDragStart(tr_target); }));
            eventTrigger_UI.onDrag.Add(new EventDelegate(() => { BtnDragging(tr_target); }));
        }
        LoadButtonPosition();
    }

    /// <summary>
    /// Runs only in the Ingame scene. Each frame it refreshes HUD parts from game state, then the
    /// ping label and the delay popup.
    /// </summary>
    void Update()
    {
        if (XSceneManager.CurrentSceneType != eSceneType.Ingame)
        {
            return;
        }
        
        UpdateCrossHair();
        UpdateSniperZoom();
        UpdateGear();
        UpdateGearCooldown();
        UpdateRemainTime();
        UpdatePresetEnable();
        UpdateReplay();
        UpdateCenterMessage();
        UpdateHpDamage();

        if (label_ping != null)
            label_ping.text = nowPing.ToString();

        // Once pingDelay reaches 0 it is reset to 0 and goes negative again next frame. While ping
        // stays at 500 or above, the popup is removed and re-shown for 1 second every frame.
        pingDelay -= Time.deltaTime;
        if (nowPing >= 500 && pingDelay <= 0)
        {
            XUIManager.RemoveSimpleMsgPopup(eSimpleMsgType.NETWORK_DELAY);
            XUIManager.ShowSimpleMsgPopup(eSimpleMsgType.NETWORK_DELAY, 1f);
            pingDelay = 0;
        }
    }

    /// <summary>
    /// Initialize runs on every show, including the SetVisible(true) issued by OnCloseInventory,
    /// not only on the first one.
    /// </summary>
    public override void SetVisible(bool visible)
    {
        base.SetVisible(visible);

        if (visible)
        {
            Initialize();
        }
    }

    /// <summary>
    /// Builds the match HUD from the current game mode, map and entity. Outside the Ingame scene it
    /// only hides option objects and forces layout editing.
    /// </summary>
    private void Initialize()
    {
        if (XSceneManager.CurrentSceneType != eSceneType.Ingame)
        {
            for (int i = 0; i < object_off_on_option.Length; i++)
            {
                object_off_on_option[i].SetActive(false);
            }
            IsBtnPosSetting = true;
            return;
        }

        // The mode table needs a row for the current mode; Find returns null otherwise and the
        // next line then fails.
        gameModeTable = XTableManager.TableGameMode.List.Find(x => x.MODE == BSM_NetClient.Instance.gameMode);
        MAX_EXTRA_TIME = gameModeTable.EXTRA_TIME;
        MAX_DEATH_COUNT = gameModeTable.RESPAWN_TIME;

        // For positive extra time the integer part becomes minutes and two decimal digits become
        // seconds; otherwise the text is "00:00".
        if (0 < MAX_EXTRA_TIME)
        {
            int min = (int)MAX_EXTRA_TIME;
            int sec = (int)((MAX_EXTRA_TIME * 100) % 100);
            MAX_EXTRA_TIME_STRING = ToTimerFormat(min, sec);
        }
        else
        {
            MAX_EXTRA_TIME_STRING = ToTimerFormat(0, 0);
        }

        if (BSM_NetClient.Instance.SingleMode)
        {
            XUIManager.Instance.RemoveUI(TypeDefine.UI_CODE.IngameCount);
        }

        sniperHUD.SetActive(false);
        // The true argument includes inactive sprites, so every crosshair variant is recolored,
        // not just the visible one.
        crossHairTex = crossHairParent.GetComponentsInChildren<UI2DSprite>(true);
        // SNIPER falls to the default case, selecting crossHairs[0] as the starting crosshair.
        SetCrosshairUI(TypeDefine.ITEM_SUB_TYPE.SNIPER);

        // In single mode the debug weapon, character and gear popups are filled from the item
        // table and the controlled entity.
        if (BSM_NetClient.Instance.SingleMode)
        {
            DebugObject.SetActive(true);
            InitItemCodePopup();
            InitGearPopup();
        }
        else
        {
            DebugObject.SetActive(false);
        }
        DebugObject.SetActive(false);

        // Unity's SendMessage calls InitController on every component of the input manager's
        // GameObject.
        XInputManager.Instance.gameObject.SendMessage("InitController");

        // The battle info panel is generated once and reused on later shows; it starts hidden with
        // preset info rebuilt.
        if (battleInfo == null)
        {
            {
                battleInfo = XUIManager.Instance.GenerateUIUnit(TypeDefine.UI_CODE.BattleInfo) as XUIIngameBattleInfo;
            }
        }

        if (battleInfo != null)
        {
            battleInfo.InitPresetInfo();
            battleInfo.SetVisible(false);
        }

        if (XEntityController.ViewEntity != null && XEntityController.ViewEntity.entityType == TypeDefine.OBJECT_TYPE.ACTOR)
        {
            SetGearItem(XEntityController.ViewEntity.gearTables);
            // Entity HP is stored at ten times the displayed value: status HP 1000 is shown as
            // 100.
            UpdateHP((short)(XEntityController.ViewEntity.status.HP * 0.1f), (short)(XEntityController.ViewEntity.status.MAXHP * 0.1f), (short)(XEntityController.ViewEntity.status.ExtHP * 0.1f));
        }

        #region Generate Mode UI
        // Modes without a case keep the previous ui_mode, which is null on the first show.
        switch (BSM_NetClient.Instance.gameMode)
        {
            case TypeDefine.DEFINE_GAME_MODE.TDM:
                ui_mode = XUIManager.Instance.GenerateUIUnit(TypeDefine.UI_CODE.IngameController_TDM, transform) as XUIIngameController_Mode_Base;
                break;
            case TypeDefine.DEFINE_GAME_MODE.AOS:
                ui_mode = XUIManager.Instance.GenerateUIUnit(TypeDefine.UI_CODE.IngameController_AOS, transform) as XUIIngameController_Mode_Base;
                break;
            case TypeDefine.DEFINE_GAME_MODE.CONTROL:
                ui_mode = XUIManager.Instance.GenerateUIUnit(TypeDefine.UI_CODE.IngameController_Control, transform) as XUIIngameController_Mode_Base;
                break;
            case TypeDefine.DEFINE_GAME_MODE.SINGLE_TRAINING:
                ui_mode = XUIManager.Instance.GenerateUIUnit(TypeDefine.UI_CODE.IngameController_Trainning, transform) as XUIIngameController_Mode_Base;
                break;
            case TypeDefine.DEFINE_GAME_MODE.TFM:
                ui_mode = XUIManager.Instance.GenerateUIUnit(TypeDefine.UI_CODE.IngameController_TFM, transform) as XUIIngameController_Mode_Base;
                break;
        }
        #endregion
        
        // Exactly one HP background is active: the plain one in CONTROL mode, the ultimate one in
        // every other mode.
        sprite_hp_bg_None.gameObject.SetActive(!(BSM_NetClient.Instance.gameMode != TypeDefine.DEFINE_GAME_MODE.CONTROL && BSM_NetClient.Instance.gameMode != TypeDefine.DEFINE_GAME_MODE.CONTROL));
        sprite_hp_bg_Ultimate.gameObject.SetActive( (BSM_NetClient.Instance.gameMode != TypeDefine.DEFINE_GAME_MODE.CONTROL && BSM_NetClient.Instance.gameMode != TypeDefine.DEFINE_GAME_MODE.CONTROL));
        if (ui_mode != null)
            ui_mode.SetVisible(true);

        var mytable = XTableManager.TableMap.Get(XEntityManager.Instance.nowMapCode);
        // The separate preset-change panel is used only outside training, outside observer mode,
        // and on maps whose PRESET_USE is not OFF. It then replaces the HUD's own switch buttons,
        // and UpdatePresetUi returns early.
        if (BSM_NetClient.Instance.gameMode != TypeDefine.DEFINE_GAME_MODE.SINGLE_TRAINING &&
            !XObserver.ObserverMode
            && mytable != null && mytable.PRESET_USE != TypeDefine.MAP_PRESET_USE.OFF)
        {
            SwitchPresetParent.SetActive(false);
            ui_Preset = XUIManager.Instance.GenerateUIUnit(TypeDefine.UI_CODE.IngamePresetChange, transform) as XUIIngamePresetChange;
            ui_Preset.SetVisible(false);
        }

        // Resets to normal time, which also sets the respawn length to RESPAWN_TIME; gameModeTable
        // must already be set.
        SetExtraTime(false, 0);

        if (!BSM_NetClient.Instance.SingleMode)
        {
            // Existing card children are destroyed, the selection resets to the first preset and
            // each switch button is bound to its own index through the copied loop variable.
            card_Presets = new XUICard[object_PresetCardParents.Length];
            for (int i = 0; i < object_PresetCardParents.Length; i++)
            {
                object_PresetCardParents[i].transform.DestroyChildrenSafe();
            }

            nowSelectedPreset = 0;
            for (int i = 0; i < SwitchPrestButtons.Length; i++)
            {
                int index = i;
                SwitchPrestButtons[i].onClick.Add(new EventDelegate(() => OnClickSwitchPreset(index)));

                // The free-preset button is visible only in SINGLE_TRAINING.
                if (index == FREE_PRESET_NUM)
                {
                    SwitchPrestButtons[FREE_PRESET_NUM].gameObject.SetActive(BSM_NetClient.Instance.gameMode == TypeDefine.DEFINE_GAME_MODE.SINGLE_TRAINING);
                }
            }

            UpdatePresetUi();
        }

        if (XObserver.ObserverMode)
        {
            DebugObject.SetActive(false);
            btnFixMove.SetActive(false);
            btnChat.SetActive(false);
        }

        btnViewPoint.SetActive(XObserver.ObserverMode);
        btnTargetChange.SetActive(XObserver.ObserverMode);

        // Single mode starts the clock at once with the mode's TIME_LIMIT; other modes wait for an
        // external StartBattle call.
        if(BSM_NetClient.Instance.SingleMode) {
            StartBattle(gameModeTable.TIME_LIMIT);
        }

        UpdateTopActorInfo();
    }

    /// <summary>
    /// Looks up the local player's matching info by player ID (100 in single mode). It enables a
    /// button per usable preset, disables the selected one, and rebuilds the cards for the selected
    /// preset. Example: with MyIngamePreset [0, 2] and nowSelectedPreset 1, the entry whose
    /// m_presetSlot is 2 is displayed.
    /// </summary>
    public void UpdatePresetUi()
    {
        // ingamePresetChange prefab has ui_preset
        if (ui_Preset != null)
            return;

        if (XObserver.ObserverMode)
        {
            return;
        }

        long playerID = BSM_NetClient.Instance.SingleMode ? 100L : XEntityManager.Instance.myInfo.m_accountData.m_summaryInfo.m_playerID;
        var myInfos = XEntityManager.Instance.nowMatchingInfo.Find((i) => { return i.m_summaryInfo.m_playerID == playerID; });
        int slot = -1;
        for (int i = 0; i < SwitchPrestButtons.Length; i++)
        {
            if (i < MyIngamePreset.Count)
            {
                byte presetslot = MyIngamePreset[i];
                SwitchPrestButtons[i].gameObject.SetActive(true);
                SwitchPrestButtons[i].GetComponent<UIButton>().isEnabled = (nowSelectedPreset != i);
                // findIndex is a position in m_presetInfo, not a slot number; it stays -1 when no
                // entry has that slot, so no cards are built.
                int findIndex = myInfos.m_presetInfo != null ? myInfos.m_presetInfo.FindIndex((info) => { return info.m_presetSlot == presetslot; }) : -1;

                if (i == nowSelectedPreset)
                {
                    slot = findIndex;
                }
            }
            else
            {
                SwitchPrestButtons[i].gameObject.SetActive(false);
            }
        }
        
        if (myInfos.m_presetInfo != null && 0 <= slot)
        {
            List<TypeDefine.PresetSlotItem> itemArray = myInfos.m_presetInfo[slot].m_itemList;
            // Every old card is destroyed first. Parents beyond the preset's item count are left
            // empty, and each card prefab is picked by the item's grade.
            for (int i = 0; i < card_Presets.Length; i++)
            {
                if (card_Presets[i] != null)
                {
                    Destroy(card_Presets[i].gameObject);
                    card_Presets[i] = null;
                }

                if (i < itemArray.Count)
                {
                    var prefab = GameDesignDataExtend.GetCardPrefabSmall(GameDesignDataExtend.GetItemTable(itemArray[i]).GRADE);
                    card_Presets[i] = NGUITools.AddChild(object_PresetCardParents[i], prefab.gameObject).GetComponent<XUICard>();
                    card_Presets[i].SetVisible(true);
                    card_Presets[i].Init(itemArray[i], true);
                }
            }
        }
    }

    /// <summary>
    /// Forwards a preset change to the scoreboard row, the death panel and, for the local actor,
    /// the preset buttons. Actors on the local team are searched in BlueTeamInfo and all others in
    /// RedTeamInfo.
    /// </summary>
    public void ChangePresetInfo(TypeDefine.RoomActorInfo roomActorInfo)
    {
        if (roomActorInfo.m_team == BSM_NetClient.Instance.myTeam)
        {
            for (int i = 0; i < battleInfo.BlueTeamInfo.Length; i++)
            {
                if (battleInfo.BlueTeamInfo[i].actorId == roomActorInfo.m_actorId)
                {
                    battleInfo.BlueTeamInfo[i].SetPresetChange(roomActorInfo.m_currentPreset);
                    break;
                }
            }
        }
        else
        {
            for (int i = 0; i < battleInfo.RedTeamInfo.Length; i++)
            {
                if (battleInfo.RedTeamInfo[i].actorId == roomActorInfo.m_actorId)
                {
                    battleInfo.RedTeamInfo[i].SetPresetChange(roomActorInfo.m_currentPreset);
                    break;
                }
            }
        }

        // Refreshes the death panel only when it currently shows the actor that changed preset.
        if (killInfo.Visible && killInfo.actorId == roomActorInfo.m_actorId)
        {
            killInfo.SetPresetChange(roomActorInfo.m_currentPreset);
        }

        if (roomActorInfo.m_actorId == BSM_NetClient.Instance.myActorID)
        {
            UpdatePresetUi();
        }
    }

    /// <summary>
    /// Fills name, level and the face and weapon icons for the viewed entity, or clears them when
    /// there is none. Icons arrive through GetPoolingResource callbacks, so a texture can appear
    /// after this returns.
    /// </summary>
    public void UpdateTopActorInfo()
    {
        XRootEntity entity = XEntityController.ViewEntity;
        if (entity == null)
        {
            label_Name.text = null;
            texture_Face.cachedGameObject.SetActive(false);
            texture_Weapon.cachedGameObject.SetActive(false);
            return;
        }

        label_Name.text = entity.dispNickName;

        if (entity.table == null)
        {
            texture_Face.cachedGameObject.SetActive(false);
        }
        else
        {
            label_Level.text = entity.table.LEVEL.ToLevelString();
            texture_Face.cachedGameObject.SetActive(true);

            // 캐릭터 이미지
            GameDesignData.RESOURCE_Table.Row resource = XTableManager.TableResource.Get(entity.table.IN_GAME_CHAR_ICON);
            XActionManager.ActionData.GetPoolingResource(resource, (res) =>
            {
                texture_Face.mainTexture = (Texture)res;
            });
        }

        // 무기 이미지
        if (entity.m_WeaponTable == null)
        {
            texture_Weapon.cachedGameObject.SetActive(false);
            label_Level_Weapon.text = null;
        }
        else
        {
            label_Level_Weapon.text = entity.m_WeaponTable.LEVEL.ToLevelString();
            texture_Weapon.cachedGameObject.SetActive(true);
            GameDesignData.RESOURCE_Table.Row resource = XTableManager.TableResource.Get(entity.m_WeaponTable.IN_GAME_CHAR_ICON);
            XActionManager.ActionData.GetPoolingResource(resource, (res) =>
            {
                texture_Weapon.mainTexture = (Texture)res;
            });
        }
    }

    /// <summary>
    /// Shows preset switching only while the local entity is inside a preset change area, using the
    /// panel when it exists and the HUD buttons otherwise.
    /// </summary>
    private void UpdatePresetEnable()
    {
        if(ui_Preset != null)
        {
            // The visibility is compared first so SetVisible runs only when the area state flips,
            // not every frame.
            if(ui_Preset.Visible != XPresetChangeArea.IsMyEntityOnArea)
            {
                ui_Preset.SetVisible(XPresetChangeArea.IsMyEntityOnArea);
            }
        }
        else
        {
            SwitchPresetParent.SetActive(XPresetChangeArea.IsMyEntityOnArea);
        }
    }

    /// <summary>
    /// Flags written by other code. UpdateCrossHair clears bShotWeapon and bTargetHit after reading
    /// them, so each set acts for one frame; startZoomAnim is not cleared here.
    /// </summary>
    public static bool startZoomAnim;
    public static bool bShotWeapon;
    public static bool bTargetHit;
    /// <summary>
    /// Object under the crosshair; a change of target switches the tint to colorIndex 1.
    /// </summary>
    public static GameObject FindTarget;
    int colorIndex;
    GameObject beforeTarget;

    /// <summary>
    /// 현재 크로스헤어로 가리키고 있는 AED
    /// </summary>
    static XRootEntity findAedTarget;
    /// <summary>
    /// Assigning refreshes the render effect on both the old and the new AED so only the current
    /// one shows as aimed.
    /// </summary>
    public static XRootEntity FindAedTarget
    {
        get
        {
            return findAedTarget;
        }

        set
        {
            XRootEntity prevAed = findAedTarget;
            findAedTarget = value;

            if (prevAed != null && prevAed.render != null)
            {
                prevAed.render.UpdateEffect();
            }

            if (findAedTarget != null && findAedTarget.render != null)
            {
                findAedTarget.render.UpdateEffect();
            }
        }
    }

    /// <summary>
    /// Hides the crosshair unless there is a viewed entity in first-person view. It handles the AED
    /// aiming mode, then tint, scale, hit flash and sniper animator flags.
    /// </summary>
    void UpdateCrossHair()
    {
        if (XEntityController.ViewEntity == null || XEntityController.Instance.eCameraView != eCamera_View.eCAMERA_1st)
        {
            crossHairParent.SetActive(false);
            // 실제 들어없는 경우 UI를 갱신해야한다.
            crossHairAed.SetActive(false);
            crossHairHit.SetActive(false);
            return;
        }
        if (crossHairTex == null)
        {
            return;
        }

        crossHairParent.SetActive(true);

        // AED에 의해 크로스헤어 변경
        if (XEntityController.ViewEntity.castingAction.IsCasting)
        {
            switch (XEntityController.ViewEntity.castingAction.actionTable.CODE)
            {
                // While an AED action is casting, FindAedTarget is cleared,
                // XActionManager.IsUseAction runs, and the lock flag reflects whether a target was
                // set again; the normal crosshair logic is skipped.
                case TypeDefine.ACTION_CODE.AED:
                    {
                        crossHairAed.SetActive(true);
                        FindAedTarget = null;
                        XActionManager.IsUseAction(XEntityController.ViewEntity);
                        crossHairAedLock.SetBool("lock", FindAedTarget != null);
                        return;
                    }
            }
        }

        // Outside AED casting this clears any aimed AED every frame; the setter refreshes its
        // effect.
        FindAedTarget = null;
        crossHairAed.SetActive(false);

        // 조준했을 때 크로스헤어 색상 변경
        #region Player Crosshair
        if (FindTarget != null)
        {
            if (beforeTarget != FindTarget)
            {
                colorIndex = 1;
            }
        }
        else if (XEntityController.ViewEntity.status.atkup)
        {
            crossHairParent.transform.localScale = Vector3.Slerp(crossHairParent.transform.localScale, new Vector3(atk_up_scale, atk_up_scale, atk_up_scale), Time.deltaTime * 3);
            colorIndex = 2;
        }
        else
        {
            crossHairParent.transform.localScale = Vector3.Slerp(crossHairParent.transform.localScale, Vector3.one, Time.deltaTime * 3);
            colorIndex = 0;
        }

        beforeTarget = FindTarget;
        for (int i = 0; i < crossHairTex.Length; i++)
        {
            crossHairTex[i].color = crossHairColor[colorIndex];
        }

        // Rebind plus Update(0) restarts the hit animation from its first frame, so repeated hits
        // replay it even mid-animation.
        if (bTargetHit)
        {
            crossHairHit.SetActive(true);
            if (crossHairHitAnimator.gameObject.activeInHierarchy)
            {
                crossHairHitAnimator.Rebind();
                crossHairHitAnimator.Update(0f);
            }
        }
        bTargetHit = false;

        if (sniperAnim != null && sniperAnim.isInitialized)
        {
            sniperAnim.SetBool("lock", FindTarget != null);
            sniperAnim.SetBool("shot", bShotWeapon);
        }
        bShotWeapon = false;

        // Only sets "zoom" true; this method never sets it back to false.
        if (startZoomAnim && scopeAnim != null && scopeAnim.isInitialized)
        {
            scopeAnim.SetBool("zoom", startZoomAnim);
        }
        #endregion
    }

    /// <summary>
    /// In layout mode both zoom buttons stay visible so they can be placed. Otherwise zoom shows
    /// for sniper shooters, and zoom cancel plus the sniper HUD follow sniperZoomUI while the
    /// entity lives.
    /// </summary>
    void UpdateSniperZoom()
    {
        if (IsBtnPosSetting)
        {
            objButtons[(int)eIngameButton.zoom].SetActive(true);
            objButtons[(int)eIngameButton.zoom_cancel].SetActive(true);
            return;
        }

        objButtons[(int)eIngameButton.zoom].SetActive(XShooter.shooterType == eShooterType.Sniper);

        if (XEntityController.Instance == null ||
            XEntityController.Entity == null || XEntityController.Entity.IsDead)
        {
            sniperHUD.SetActive(false);
            objButtons[(int)eIngameButton.zoom_cancel].SetActive(false);
            return;
        }

        if (XEntityController.Instance.sniperZoomUI)
        {
            sniperHUD.SetActive(true);
            objButtons[(int)eIngameButton.zoom_cancel].SetActive(true);
        }
        else
        {
            sniperHUD.SetActive(false);
            objButtons[(int)eIngameButton.zoom_cancel].SetActive(false);
        }
    }

    /// <summary>
    /// Shows gear cancel only while the entity casts a gear whose use type is neither NONE nor
    /// INSTANCE, so only gears used over time can be cancelled; in layout mode it is always shown.
    /// </summary>
    void UpdateGear()
    {
        if (IsBtnPosSetting)
        {
            objButtons[(int)eIngameButton.gear_cancel].SetActive(true);
            return;
        }

        if (XEntityController.Instance == null ||
            XEntityController.Entity == null || XEntityController.Entity.IsDead)
        {
            objButtons[(int)eIngameButton.gear_cancel].SetActive(false);
            return;
        }

        // 기어 사용시간 동안에
        if (XEntityController.Entity.castingAction.IsCasting &&
            XEntityController.Entity.castingAction.actionTable.GEAR_USE_TYPE != TypeDefine.DEFINE_GEAR_USE_TYPE.NONE &&
            XEntityController.Entity.castingAction.actionTable.GEAR_USE_TYPE != TypeDefine.DEFINE_GEAR_USE_TYPE.INSTANCE)
        {
            objButtons[(int)eIngameButton.gear_cancel].SetActive(true);
        }
        else
        {
            objButtons[(int)eIngameButton.gear_cancel].SetActive(false);
        }
    }

    /// <summary>
    /// Cooldown overlay i is cool / total, and 0 when total is 0 or less: 3 of 10 seconds left
    /// gives 0.3. The ultimate gauge is the inverse, 0.7, shown as "70" until full, with its icon
    /// hidden below 1. Update passes bChange false; the percent tweens play only on an explicit
    /// true.
    /// </summary>
    public void UpdateGearCooldown(bool bChange = false)
    {
        if (XEntityController.ViewEntity == null)
        {
            return;
        }

        for (int i = 0; i < imgCooldown.Length; ++i)
        {
            imgCooldown[i].fillAmount = (XEntityController.ViewEntity.actionTotalCoolTime[i] <= 0 ? 0 : (XEntityController.ViewEntity.actionCoolTime[i]) / XEntityController.ViewEntity.actionTotalCoolTime[i]);
        }

        //스택 카운트가 있을 경우에만 표시.
        for (int i = 0; i < label_GearStack.Length; i++)
        {
            if (label_GearStack[i] != null)
            {
                // A stack count shows only when the gear is off cooldown and has at least one
                // stack.
                if (XEntityController.ViewEntity.actionCoolTime[i] > 0 || XEntityController.ViewEntity.actionStackCount[i] <= 0)
                {
                    label_GearStack[i].text = string.Empty;
                    label_GearStack[i].cachedGameObject.SetActive(false);
                }
                else
                {
                    label_GearStack[i].text = XEntityController.ViewEntity.actionStackCount[i].ToString();
                    label_GearStack[i].cachedGameObject.SetActive(true);
                }
            }
        }

        ultimateGearGauge.fillAmount = 1f - (XEntityController.ViewEntity.actionTotalCoolTime[(int)eIngameButton.gear_03] <= 0 ? 0 : (XEntityController.ViewEntity.actionCoolTime[(int)eIngameButton.gear_03]) / XEntityController.ViewEntity.actionTotalCoolTime[(int)eIngameButton.gear_03]);

        iconGear[(int)eIngameButton.gear_03].alpha = (ultimateGearGauge.fillAmount < 1f) ? 0 : 1;

        txtUltimateGearGauge.gameObject.SetActive(ultimateGearGauge.fillAmount < 1f
            && !XEntityController.ViewEntity.IsUltimate);

        if (txtUltimateGearGauge.gameObject.activeSelf)
        {
            // Convert.ToInt32 rounds to the nearest integer, ties to even; values below 10 get a
            // leading zero, so 5 becomes "05". The text is rebuilt only when the percent changes.
            int percent = Convert.ToInt32(ultimateGearGauge.fillAmount * 100);
            if (prevGauge != percent)
            {
                prevGauge = percent;

                sbNum.Length = 0;
                if (percent < 10)
                {
                    sbNum.Append(0);
                }
                sbNum.Append(percent);
            }

            txtUltimateGearGauge.text = sbNum.ToString();

            if (bChange && textTween != null)
            {
                for (int i = 0; i < textTween.Length; i++)
                {
                    textTween[i].enabled = true;
                    textTween[i].ResetToBeginning();
                    textTween[i].PlayForward();
                }
            }
        }

        // Every gear's disabled overlay follows the viewed entity's emp flag.
        for (int i = 0; i < objDisableGear.Length; i++)
        {
            objDisableGear[i].SetActive(XEntityController.ViewEntity.emp);
        }

        // The ready effect appears once the ultimate is within 0.5 s of ready and not active; the
        // second effect shows while it is active.
        objUltimateGearEffect[0].SetActive(!XEntityController.ViewEntity.IsUltimate && XEntityController.ViewEntity.actionCoolTime[(int)eIngameButton.gear_03] <= 0.5f);
        objUltimateGearEffect[1].SetActive(XEntityController.ViewEntity.IsUltimate);
    }

    /// <summary>
    /// Starts at -1 so the first percent always builds the text.
    /// </summary>
    int prevGauge = -1;
    /// <summary>
    /// Capacity and maximum capacity are both 10; appending past 10 characters throws, which a
    /// percent of up to three digits never reaches.
    /// </summary>
    StringBuilder sbNum = new StringBuilder(10, 10);

    /// <summary>
    /// Runs only after StartBattle. It counts the match clock down to 0, fires the 30-second cue
    /// once, shows extra time over the clock, and counts the respawn timer while the death panel is
    /// up.
    /// </summary>
    void UpdateRemainTime()
    {
        if (isCountRemainTime == false || label_remainTime == null)
        {
            return;
        }

        float fPrevTime = fRemainTime;
        fRemainTime = Mathf.Max(0, fRemainTime - Time.deltaTime);

        // The cast to int drops fractions before splitting: 125.7 s gives 125, so 2 minutes 5
        // seconds, "02:05".
        int min = (int)fRemainTime / 60;
        int sec = (int)fRemainTime % 60;

        if (min != beforeRemainMin || sec != beforeReaminSec)
        {
            label_remainTime.text = ToTimerFormat(min, sec);
            beforeRemainMin = min;
            beforeReaminSec = sec;
        }

        // Fires only on the frame the clock crosses 30 s, e.g. from 30.01 to 29.99, so the cue
        // plays once.
        if (30 < fPrevTime && fRemainTime <= 30)
        {
            PlayUISoundEffect(eIngameUiSoundEffect._30s_remain);
            XUIIngameBattleBoard.SetBattleBoard(eIngameBattleBoard.Remain30Sec);
        }

        // Extra time writes to the same label after the match clock, so it replaces the clock text
        // while active. It uses the minutes-and-decimal form: 1.25 s left shows "01:25".
        if (_extraTime && 0 < MAX_EXTRA_TIME)
        {
            fExtraTime = Mathf.Max(0, fExtraTime - Time.deltaTime);

            min = (int)fExtraTime;
            sec = (int)((fExtraTime * 100) % 100);

            if (min != beforeExtraMin || sec != beforeExtraSec)
            {
                label_remainTime.text = ToTimerFormat(min, sec);
                beforeExtraMin = min;
                beforeExtraSec = sec;
            }

            if (ui_mode != null && ui_mode.GuageEffect != null)
            {
                // The gauge fill runs from 1 at the start of extra time down to 0, keyed by the
                // current extraState.
                float amount = (MAX_EXTRA_TIME < 0) ? 1f : fExtraTime / MAX_EXTRA_TIME;
                ui_mode.GuageEffect.SetGuage(extraState, amount);
            }
        }

        if (killInfo.Visible)
        {
            // The label shows whole seconds and the bar the fraction: 3.7 of 5 shows "3" with the
            // bar at 0.74.
            fdeathCount = Mathf.Max(0, fdeathCount - Time.deltaTime);
            int n_deathCount = ((int)fdeathCount);

            if (label_DeathCount != null)
            {
                label_DeathCount.text = n_deathCount.ToString();
            }
            sprite_DeathCount.value = fdeathCount / MAX_DEATH_COUNT;
        }
    }

    /// <summary>
    /// Keeps the center message visible until the time set by SetCenterMessage runs out.
    /// </summary>
    void UpdateCenterMessage()
    {
        if (0 < remainCenterMessageTime)
        {
            remainCenterMessageTime -= Time.deltaTime;
            object_centerMessage.SetActive(true);
        }
        else
        {
            object_centerMessage.SetActive(false);
        }
    }

    float prevHpRate = 1f;
    /// <summary>
    /// While extra HP exists, the base bars scale by HP / (HP + ExtHP): 80 HP with 20 extra gives
    /// 0.8, and the overheal bar shows beyond them. Afterwards the rate eases back to 1 at twice
    /// sliderAnimSpeed. The shown amount then chases the target: on healing the bars grow up to a
    /// healed-bar preview, and on damage the HP bar jumps down while a flashing trailing bar
    /// drains.
    /// </summary>
    void UpdateHpDamage()
    {
        float normalHpRate = 1;

        if(XEntityController.ViewEntity != null && XEntityController.ViewEntity.status.ExtHP > 0)
        {
            float totalHp = XEntityController.ViewEntity.status.ExtHP + XEntityController.ViewEntity.status.HP;
            normalHpRate = XEntityController.ViewEntity.status.HP / totalHp;
        }
        else if(prevHpRate < 1f)
        {
            normalHpRate = Mathf.Min(prevHpRate + Time.deltaTime * sliderAnimSpeed * 2f, normalHpRate);
        }

        slider_overheal.gameObject.SetActive(normalHpRate < 1f);

        if (nowShowHpAmount < nowTargetHpAmount)
        {
            tweenHp.enabled = false;
            slider_HP.color = tweenHp.from;

            nowShowHpAmount = Mathf.Min(nowShowHpAmount + Time.deltaTime * sliderAnimSpeed, nowTargetHpAmount);
            slider_damaged_HP.fillAmount = nowShowHpAmount;
            slider_HP.fillAmount = nowShowHpAmount * normalHpRate;
            slider_healed_HP.fillAmount = nowTargetHpAmount * normalHpRate;
        }
        else if (nowShowHpAmount > nowTargetHpAmount)
        {
            if (!tweenHp.enabled)
            {
                tweenHp.enabled = true;

                tweenHp.ResetToBeginning();
                tweenHp.PlayForward();
            }
            nowShowHpAmount = Mathf.Max(nowShowHpAmount - Time.deltaTime * sliderAnimSpeed, nowTargetHpAmount);
            slider_damaged_HP.fillAmount = nowShowHpAmount * normalHpRate;
            slider_HP.fillAmount = nowTargetHpAmount * normalHpRate;
            slider_healed_HP.fillAmount = nowTargetHpAmount * normalHpRate;
        }
        else if(prevHpRate != normalHpRate)
        {
            slider_damaged_HP.fillAmount = nowTargetHpAmount * normalHpRate;
            slider_HP.fillAmount = nowTargetHpAmount * normalHpRate;
            slider_healed_HP.fillAmount = nowTargetHpAmount * normalHpRate;
        }

        // The flash stops and the resting color returns as soon as the shown value reaches the
        // target.
        if(nowShowHpAmount == nowTargetHpAmount && tweenHp.enabled)
        {
            tweenHp.enabled = false;
            slider_HP.color = tweenHp.from;
        }

        // Kept for the next frame, both for easing back to 1 and for refreshing the bars only when
        // the rate changed.
        prevHpRate = normalHpRate;
    }

    StringBuilder uiSb = new StringBuilder(10, 10);
    /// <summary>
    /// Clamps negatives to 0 and pads each part to two digits: (2, 5) gives "02:05". Minutes are
    /// not capped, so (125, 5) gives "125:05". uiSb holds at most 10 characters.
    /// </summary>
    string ToTimerFormat(int min, int sec)
    {
        if (min < 0)
        {
            min = 0;
        }

        if (sec < 0)
        {
            sec = 0;
        }

        uiSb.Length = 0;
        if (min < 10)
        {
            uiSb.Append(0);
        }
        uiSb.Append(min);
        uiSb.Append(":");
        if (sec < 10)
        {
            uiSb.Append(0);
        }
        uiSb.Append(sec);

        return uiSb.ToString();
    }

    /// <summary>
    /// 최초 시작된 타입에서 테이블 정보를 가져와서 사용한다.
    /// </summary>
    public void SetGearItem(GameDesignData.ITEM_Table.Row[] gearItems)
    {
        if (BSM_NetClient.Instance.gameMode == TypeDefine.DEFINE_GAME_MODE.CONTROL)
        {
            objButtons[(int)eIngameButton.gear_01].SetActive(false);
            objButtons[(int)eIngameButton.gear_02].SetActive(false);
            objButtons[(int)eIngameButton.gear_03].SetActive(false);
            return;
        }
        else
        {
            objButtons[(int)eIngameButton.gear_01].SetActive(true);
            objButtons[(int)eIngameButton.gear_02].SetActive(true);
            objButtons[(int)eIngameButton.gear_03].SetActive(true);
        }

        for (int i = 0; i < gearItems.Length && i < iconGear.Length; i++)
        {
            iconGear[i].alpha = 0;

            if (objNoneGear[i] != null)
            {
                objNoneGear[i].SetActive(false);
            }

            if (gearItems[i] == null)
            {
                SetGearTextureNull(i);
                continue;
            }

            GameDesignData.RESOURCE_Table.Row table = XTableManager.TableResource.Get(gearItems[i].ICON);
            if (table == null)
            {
                SetGearTextureNull(i);
                continue;
            }

            // The load request carries the target UITexture under the key "texture" for
            // XUpdateManager.SetTexture to fill.
            load_t load = new load_t(gameObject, XUpdateManager.SetTexture, table);
            load.Put("texture", iconGear[i]);
            XUpdateManager.Open(load);

            if (i < label_GearLevel.Length && label_GearLevel[i] != null)
            {
                label_GearLevel[i].text = gearItems[i].LEVEL.ToLevelString();
            }
        }

        if (BSM_NetClient.Instance.gameMode != TypeDefine.DEFINE_GAME_MODE.CONTROL
            && BSM_NetClient.Instance.gameMode != TypeDefine.DEFINE_GAME_MODE.CONTROL
            && gearItems.Length > 2
            && gearItems[2] != null)
        {
            objButtons[(int)eIngameButton.gear_03].SetActive(true);
        }
        else
        {
            objButtons[(int)eIngameButton.gear_03].SetActive(false);
        }
    }

    /// <summary>
    /// Clears the icon, shows the empty-slot marker and blanks the level label; the label array may
    /// be shorter than the icon array.
    /// </summary>
    public void SetGearTextureNull(int index)
    {
        iconGear[index].mainTexture = null;
        if (objNoneGear[index] != null)
        {
            objNoneGear[index].SetActive(true);
        }

        if (index < label_GearLevel.Length && label_GearLevel[index] != null)
        {
            label_GearLevel[index].text = null;
        }
    }

    /// <summary>
    /// Converts action rows into gear item rows, taking the first item whose ACTION matches the
    /// row's CODE; null rows and actions with no item become null slots.
    /// </summary>
    public void SetGearIcon(GameDesignData.ACTION_Table.Row[] _actionTable)
    {
        GameDesignData.ITEM_Table.Row[] itemtable = new GameDesignData.ITEM_Table.Row[_actionTable.Length];
        for (int i = 0; i < itemtable.Length; i++)
        {
            if (_actionTable[i] == null)
            {
                itemtable[i] = null;
            }
            else
            {
                itemtable[i] = XTableManager.TableItemList.Find(item => { return item.ACTION == _actionTable[i].CODE; });
            }
        }
        SetGearItem(itemtable);
    }

    /// <summary>
    /// Plays the first configured clip for the type at the HUD's position; a type with no entry or
    /// no clip stays silent.
    /// </summary>
    public void PlayUISoundEffect(eIngameUiSoundEffect effectType)
    {
        SoundEffect effect = list_Sounds.Find(i => { return i.seType == effectType; });

        if (effect != null && effect.seClip != null)
        {
            XSoundManager.Instance.PlayFXSound(effect.seClip, true, transform.position, GetSoundLayer(effectType));
        }
    }

    /// <summary>
    /// Capture, loss and the 30-second cue go to the first-priority layer; every other sound goes
    /// to the second.
    /// </summary>
    eSoundLayer GetSoundLayer(eIngameUiSoundEffect effectType)
    {
        switch (effectType)
        {
            case eIngameUiSoundEffect.control_in:
            case eIngameUiSoundEffect.control_out:
            case eIngameUiSoundEffect._30s_remain:
                return eSoundLayer.FirstPriority;
        }

        return eSoundLayer.SecondPriority;
    }

    public void OnClick1ST()
    {
        XEntityController.Instance.eCameraView = eCamera_View.eCAMERA_1st;
    }

    public void OnClick3RD()
    {
        XEntityController.Instance.eCameraView = eCamera_View.eCAMERA_3rd;
    }

    // Chatting Button Click
    public void OnClickChat()
    {
        if (IsBtnPosSetting)
        {
            return;
        }

        XUIManager.Instance.uiChat.OnClickSwitchVisible();
    }

    /// <summary>
    /// 관람 시점을 1인칭 또는 3인칭으로 변경
    /// </summary>
    public void OnClickViewPoint()
    {
        if (XObserver.Instance != null)
        {
            XObserver.Instance.ChangeViewPoint();
        }
    }

    public void OnClickTargetChange()
    {
        if (XObserver.Instance != null)
        {
            XObserver.Instance.ChangeEntity();
        }
    }

    /// <summary>
    /// In observer mode this cycles to the next watched entity. Otherwise it works only while the
    /// player's own entity is dead and layout mode is off, and it picks a random living ally that
    /// is neither the player's own entity nor the current view. Random.Range with ints excludes the
    /// upper bound, so three candidates give an index of 0 to 2.
    /// </summary>
    public void OnClickOtherView()
    {
        if (XObserver.ObserverMode)
        {
            XObserver.Instance.ChangeEntity();
        }
        else
        {
            if (XEntityController.Entity == null ||
               XEntityController.Entity.IsDead == false ||
               IsBtnPosSetting)
            {
                return;
            }

            var array = XEntityManager.Instance._entityList.FindAll(i => i.entityType == TypeDefine.OBJECT_TYPE.ACTOR && !i.IsEnemy && !i.IsDead && i.index != XEntityController.Entity.index && i.index != XEntityController.ViewEntity.index);
            if (0 < array.Count)
            {
                var entity = array[UnityEngine.Random.Range(0, array.Count)];
                XEntityController.Instance.ChangeViewEntity(entity.index);
            }
        }
    }

    public void OnClickMyView()
    {
        if (XObserver.ObserverMode || IsBtnPosSetting)
        {
            return;
        }

        if (XEntityController.Entity == null)
        {
            return;
        }

        XEntityController.Instance.ChangeViewEntity(XEntityController.Entity.index);
    }

    /// <summary>
    /// Only one gear touch is tracked at a time. A second press while a touch is recorded cancels
    /// an ongoing cast, or clears the touch if nothing is casting. A press during a cast with no
    /// touch recorded does nothing. Otherwise the touch ID is stored, with NGUI's negative mouse
    /// IDs stored as 0, and gear slot 0's action is pressed.
    /// </summary>
    public void OnPressGear01()
    {
        if (XObserver.ObserverMode && !BSM_NetClient.Instance.SingleMode)
        {
            return;
        }

        if (XEntityController.Entity == null || IsBtnPosSetting)
        {
            return;
        }

        if (XInputManager.gearButtonTouchID >= 0 || XEntityController.Entity.castingAction.IsCasting)
        {
            if (XInputManager.gearButtonTouchID >= 0 && XEntityController.Entity.castingAction.IsCasting)
            {
                XActionManager.CancelAction(XEntityController.Entity.index, true);
            }
            //자신의 터치아이디는 눌린상태를 유지해준다.
            else if (XInputManager.gearButtonTouchID >= 0 && !XEntityController.Entity.castingAction.IsCasting)
            {
                XInputManager.gearButtonTouchID = -1;
            }

            return;
        }

        XInputManager.gearButtonTouchID = UICamera.currentTouchID < 0 ? 0 : UICamera.currentTouchID;
        XActionManager.PressMyAction(XEntityController.Entity.gearTables[0], XEntityController.Entity.equipAction[0]);
    }

    /// <summary>
    /// Same touch and cast rules as OnPressGear01, for gear slot 1.
    /// </summary>
    public void OnPressGear02()
    {
        if (XObserver.ObserverMode && !BSM_NetClient.Instance.SingleMode)
        {
            return;
        }

        if (XEntityController.Entity == null || IsBtnPosSetting)
        {
            return;
        }

        if (XInputManager.gearButtonTouchID >= 0 || XEntityController.Entity.castingAction.IsCasting)
        {
            if (XInputManager.gearButtonTouchID >= 0 && XEntityController.Entity.castingAction.IsCasting)
            {
                XActionManager.CancelAction(XEntityController.Entity.index, true);
            }
            //자신의 터치아이디는 눌린상태를 유지해준다.
            else if (XInputManager.gearButtonTouchID >= 0 && !XEntityController.Entity.castingAction.IsCasting)
            {
                XInputManager.gearButtonTouchID = -1;
            }

            return;
        }

        XInputManager.gearButtonTouchID = UICamera.currentTouchID < 0 ? 0 : UICamera.currentTouchID;
        XActionManager.PressMyAction(XEntityController.Entity.gearTables[1], XEntityController.Entity.equipAction[1]);
    }

    /// <summary>
    /// Same touch and cast rules as OnPressGear01, for gear slot 2, the ultimate gear.
    /// </summary>
    public void OnPressGear03()
    {
        if (XObserver.ObserverMode && !BSM_NetClient.Instance.SingleMode)
        {
            return;
        }

        if (XEntityController.Entity == null || IsBtnPosSetting)
        {
            return;
        }

        if (XInputManager.gearButtonTouchID >= 0 || XEntityController.Entity.castingAction.IsCasting)
        {
            if (XInputManager.gearButtonTouchID >= 0 && XEntityController.Entity.castingAction.IsCasting)
            {
                XActionManager.CancelAction(XEntityController.Entity.index, true);
            }
            //자신의 터치아이디는 눌린상태를 유지해준다.
            else if (XInputManager.gearButtonTouchID >= 0 && !XEntityController.Entity.castingAction.IsCasting)
            {
                XInputManager.gearButtonTouchID = -1;
            }

            return;
        }

        XInputManager.gearButtonTouchID = UICamera.currentTouchID < 0 ? 0 : UICamera.currentTouchID;
        XActionManager.PressMyAction(XEntityController.Entity.gearTables[2], XEntityController.Entity.equipAction[2]);
    }

    //줌 버튼
    public void OnPressZoom()
    {
        if (XObserver.ObserverMode || IsBtnPosSetting)
        {
            return;
        }

        if (XEntityController.Instance == null || XEntityController.Instance.enabled == false)
        {
            return;
        }

        // 조준 가능여부
        if (XEntityController.Entity == null || XEntityController.Entity.IsCanZoom == false)
        {
            return;
        }

        // 움직임에 대해 동기화한다.
        if (XEntityController.Entity.property != null)
        {
            BSM_NetClient.Instance.Sender.Send_Motion(
                XEntityController.Entity.index,
                XEntityController.Entity.entityType,
                XEntityController.Entity.property.eJumpSate,
                eANIMATION_UPPER.ZOOM
            );
            XEntityController.Entity.property.eUpperState = eANIMATION_UPPER.ZOOM;
        }
    }

    // 점프버튼
    public void OnClickJump()
    {
        if (XObserver.ObserverMode || IsBtnPosSetting)
        {
            return;
        }

        if (XEntityController.Instance == null)
        {
            return;
        }

        XEntityController.Instance.Jump();
    }

    //장전버튼
    public void OnClickReload()
    {
        if (XObserver.ObserverMode || IsBtnPosSetting)
        {
            return;
        }

        if (XEntityController.Instance == null)
        {
            return;
        }

        XEntityController.Instance.Reload();
    }

    //줌 취소버튼
    public void OnClickZoomCancel()
    {
        if (XObserver.ObserverMode || IsBtnPosSetting)
        {
            return;
        }

        if (XEntityController.Instance == null)
        {
            return;
        }

        // 이미 조준인 상태이어야 즉시 취소가능
        if (XEntityController.Entity.IsZoom && XEntityController.Entity.property != null)
        {
            BSM_NetClient.Instance.Sender.Send_Motion(
                XEntityController.Entity.index,
                XEntityController.Entity.entityType,
                XEntityController.Entity.property.eJumpSate,
                eANIMATION_UPPER.NULL
            );
            XEntityController.Entity.property.eUpperState = eANIMATION_UPPER.NULL;
        }
    }

    //기어사용 취소버튼
    public void OnClickGearCancel()
    {
        if (XObserver.ObserverMode || IsBtnPosSetting)
        {
            return;
        }

        if (XEntityController.Instance == null)
        {
            return;
        }

        if (XEntityController.Entity != null)
        {
            if (XEntityController.Entity.castingAction.IsCasting)
            {
                XActionManager.CancelAction(XEntityController.Entity.index, true);
            }
        }
    }

    /// <summary>
    /// Toggles fixed movement and its indicator; OnDestroy turns it off again.
    /// </summary>
    public void OnClickFixMove()
    {
        if (XObserver.ObserverMode || IsBtnPosSetting)
        {
            return;
        }

        if (XEntityController.Instance == null)
        {
            return;
        }

        XEntityController.Instance.IsFixMove = !XEntityController.Instance.IsFixMove;
        object_Fix_Move.SetActive(XEntityController.Instance.IsFixMove);
    }

    /// <summary>
    /// Removes the countdown UI, starts the BGM and the clock. The min and sec caches are primed so
    /// the first Update leaves the text alone: 180 s shows "03:00".
    /// </summary>
    public void StartBattle(float _remainTime)
    {
        XUIManager.Instance.RemoveUI(TypeDefine.UI_CODE.IngameCount);
        XSoundManager.Instance.PlayBGM(TypeDefine.RESOURCE_CODE.Control_BGM, 0.5f);
        fRemainTime = _remainTime;
        isCountRemainTime = true;
        int min = (int)fRemainTime / 60;
        int sec = (int)fRemainTime % 60;

        if (label_remainTime != null)
        {
            label_remainTime.text = ToTimerFormat(min, sec);
        }
        beforeRemainMin = min;
        beforeReaminSec = sec;
    }

    /// <summary>
    /// Ignored until the active crosshair's animator has initialized.
    /// </summary>
    public void SetCrossHair(float _value)
    {
        if (crossHair.isInitialized)
        {
            crossHair.SetFloat("Blend", _value);
        }
    }

    /// <summary>
    /// The center ammo ring fills with the loaded share: 12 of 30 rounds gives 0.4.
    /// </summary>
    public void UpdateBulletCount(int nowBullet, int maxBullet, bool isInfinitReload)
    {
        txtBullet.text = nowBullet.ToString();
        sprite_CenterBullet.fillAmount = (float)nowBullet / (float)maxBullet;
    }

    /// <summary>
    /// Ignored when the game mode is NONE. Otherwise the scores go to the mode UI and the
    /// scoreboard from the local team's view and are kept.
    /// </summary>
    public void UpdateScore(ushort _red, ushort _blue)
    {
        if (BSM_NetClient.Instance.gameMode == TypeDefine.DEFINE_GAME_MODE.NONE)
            return;

        TypeDefine.TEAM myTeam = BSM_NetClient.Instance.myTeam;

        if (ui_mode != null)
        {
            ui_mode.UpdateScore(_red, _blue, myTeam);
        }

        if(battleInfo != null)
        {
            battleInfo.UpdateScore(_red, _blue, myTeam);
        }

        beforeBlueScore = _blue;
        beforeRedScore = _red;
    }

    /// <summary>
    /// Picks a capture sound from whether the owning side is the local team, and plays the "vs"
    /// sound when both hold the point. An extra-time state of BLUE or RED plays its cue on every
    /// call and restarts the countdown only when extra time begins or changes side. Any other state
    /// ends extra time and shows the full extra-time text.
    /// </summary>
    public void SetControlChange(TypeDefine.OCCUPYING_STATE _controlType, TypeDefine.OCCUPYING_EXTRATIME_STATE _extraTimeState)
    {
        if (ui_mode != null)
        {
            ui_mode.SetControlChange(_controlType, _extraTimeState);
        }

        eIngameUiSoundEffect effectType = eIngameUiSoundEffect.None;
        switch (_controlType)
        {
            case TypeDefine.OCCUPYING_STATE.BLUE:
                effectType = BSM_NetClient.Instance.myTeam == TypeDefine.TEAM.BLUE ? eIngameUiSoundEffect.control_in : eIngameUiSoundEffect.control_out;
                break;
            case TypeDefine.OCCUPYING_STATE.RED:
                effectType = BSM_NetClient.Instance.myTeam == TypeDefine.TEAM.RED ? eIngameUiSoundEffect.control_in : eIngameUiSoundEffect.control_out;
                break;
            case TypeDefine.OCCUPYING_STATE.BOTH:
                effectType = eIngameUiSoundEffect.control_vs;
                break;
            case TypeDefine.OCCUPYING_STATE.NONE:
                break;
        }

        if (effectType != eIngameUiSoundEffect.None)
        {
            PlayUISoundEffect(effectType);
        }

        if (_extraTimeState == TypeDefine.OCCUPYING_EXTRATIME_STATE.BLUE || _extraTimeState == TypeDefine.OCCUPYING_EXTRATIME_STATE.RED)
        {
            PlayUISoundEffect(eIngameUiSoundEffect.extra_time);
            if (!_extraTime || extraState != _extraTimeState)
            {
                SetExtraTime(true, MAX_EXTRA_TIME);
            }
        }
        else
        {
            if (_extraTime)
            {
                label_remainTime.text = MAX_EXTRA_TIME_STRING;
                _extraTime = false;
            }
        }

        // Kept so the next call can tell whether the extra-time side changed; extraState also keys
        // the gauge.
        controllState = _controlType;
        extraState = _extraTimeState;
    }

    /// <summary>
    /// True while the extra-time countdown runs. It also decides which clock OnApplicationPause
    /// charges.
    /// </summary>
    bool _extraTime;

    /// <summary>
    /// Starts or stops extra time and switches the respawn length between EXTRA_RESPAWN_TIME and
    /// RESPAWN_TIME; gameModeTable must already be loaded by Initialize.
    /// </summary>
    public void SetExtraTime(bool isExtra, float extraTime)
    {
        _extraTime = isExtra;
        fExtraTime = extraTime;

        if (isExtra)
        {
            MAX_DEATH_COUNT = gameModeTable.EXTRA_RESPAWN_TIME;
            if (MAX_EXTRA_TIME < 0)
            {
                label_remainTime.text = MAX_EXTRA_TIME_STRING;
            }

            if (ui_mode != null) 
                ui_mode.Start_Extra();
        }
        else
        {
            MAX_DEATH_COUNT = gameModeTable.RESPAWN_TIME;
        }
    }

    /// <summary>
    /// The label shows HP plus extra HP (80 + 20 shows "100"), while the ratio uses only HP (80 /
    /// 100 = 0.8). Any drop below the previous ratio restarts the shake.
    /// </summary>
    public void UpdateHP(short nowHP, short maxHP, short nowExtHP = 0)
    {
        label_NowHp.text = string.Format("{0}", nowHP + nowExtHP);
        label_MaxHp.text = string.Format("{0}", maxHP);

        float ratio = (float)nowHP / (float)maxHP;
        if (ratio < nowTargetHpAmount)
        {
            tweenShake.enabled = true;

            tweenShake.ResetToBeginning();
            tweenShake.PlayForward();
        }

        nowTargetHpAmount = ratio;
    }

    [HideInInspector]
    public TypeDefine.OCCUPYING_STATE controllState;
    [HideInInspector]
    public TypeDefine.OCCUPYING_EXTRATIME_STATE extraState;

    /// <summary>
    /// SMG uses crossHairs[1], SHOTGUN crossHairs[2], and every other type crossHairs[0]. Only the
    /// chosen one stays active, and all sprites are recolored with the current tint.
    /// </summary>
    public void SetCrosshairUI(TypeDefine.ITEM_SUB_TYPE weaponType)
    {
        switch (weaponType)
        {
            case TypeDefine.ITEM_SUB_TYPE.SMG:
                crossHair = crossHairs[1];
                break;
            case TypeDefine.ITEM_SUB_TYPE.SHOTGUN:
                crossHair = crossHairs[2];
                break;
            default:
                crossHair = crossHairs[0];
                break;
        }

        for (int i = 0; i < crossHairs.Length; i++)
        {
            crossHairs[i].gameObject.SetActive(crossHairs[i] == crossHair);
        }

        for (int i = 0; i < crossHairTex.Length; i++)
        {
            crossHairTex[i].color = crossHairColor[colorIndex];
        }

        crossHairAed.SetActive(false);
    }

    /// <summary>
    /// Moves the given HUD into the placeholder's place, copying parent, transform and active
    /// state, then destroys the placeholder. The prefab must have the scope animator on child 0 and
    /// the sniper animator on child 1's first child.
    /// </summary>
    public void SetSniperHUD(GameObject hudObject)
    {
        if (hudObject == null)
        {
            return;
        }

        hudObject.transform.parent = sniperHUD.transform.parent;
        hudObject.transform.position = sniperHUD.transform.position;
        hudObject.transform.rotation = sniperHUD.transform.rotation;
        hudObject.transform.localScale = sniperHUD.transform.localScale;
        hudObject.SetActive(sniperHUD.activeSelf);

        Destroy(sniperHUD.gameObject);

        sniperHUD = hudObject;
        sniperAnim = hudObject.transform.GetChild(1).GetChild(0).GetComponent<Animator>();
        scopeAnim = hudObject.transform.GetChild(0).GetComponent<Animator>();
    }

    /// <summary>
    /// Needs a last attacker. Their matching info is found by nickname, the option window is closed
    /// and the respawn countdown starts at MAX_DEATH_COUNT. The death panel is filled with the
    /// attacker's records, indexed by their entity index, and the finishing item.
    /// </summary>
    public void SetKillLog(TypeDefine.ITEM_CODE killItem)
    {
        if (XEntityController.Instance == null || XEntityController.Instance.lastAttacker == null)
        {
            return;
        }

        var myInfos = XEntityManager.Instance.nowMatchingInfo.Find(i => i.m_summaryInfo.m_nickname.Equals(XEntityController.Instance.lastAttacker.nickName));

        XUIBase validTab = XUIManager.Instance.GetUIUnit(TypeDefine.UI_CODE.Option);
        if(validTab != null && validTab.Visible)
        {
            validTab.SetVisible(false);
        }

        fdeathCount = MAX_DEATH_COUNT;
        killInfo.actorId = XEntityController.Instance.lastAttacker.index;
        if (myInfos.m_presetInfo != null)
        {
            killInfo.Initialize(myInfos);
        }
        killInfo.SetRecords(XEntityManager.Instance.recordList[XEntityController.Instance.lastAttacker.index]);
        killInfo.SetLastAttackCard(killItem);
        killInfo.SetVisible(true);
        sprite_DeathCount.gameObject.SetActive(true);
        // Killed by:, SpawnTimer:
        for (int i = 0; i < object_off_on_dead.Length; i++)
        {
            if (object_off_on_dead != null)
            {
                object_off_on_dead[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Hides the death panel and respawn bar and brings back the objects hidden while dead.
    /// </summary>
    public void DisableKillLog()
    {
        killInfo.SetVisible(false);
        sprite_DeathCount.gameObject.SetActive(false);
        // Killed by:, SpawnTimer:
        for (int i = 0; i < object_off_on_dead.Length; i++)
        {
            if (object_off_on_dead != null)
            {
                object_off_on_dead[i].SetActive(true);
            }
        }
    }

    /// <summary>
    /// A new call replaces any current message and restarts its timer at time seconds.
    /// </summary>
    public void SetCenterMessage(string _message, float time)
    {
        label_centerMessage.text = _message;
        remainCenterMessageTime = time;
    }

    public void OnClickExitGame()
    {
        // 인게임 탈주팝업
        XUIManager.ShowMessagePopup(eMessagePopupType.INGAME_LEAVE);
    }

    /// <summary>
    /// 팀 클릭 후 정보 끄기 이벤트
    /// </summary>
    public void OnClickBattleInfo()
    {
        if (battleInfo != null)
        {
            battleInfo.SetVisible(true);
        }
    }

    public void OnClickDebugButtonSwitch()
    {
    }

    /// <summary>
    /// 설정창 이벤트
    /// </summary>
    public void OnClickSettings()
    {
        if (XObserver.ObserverMode)
        {
            return;
        }

        XUIManager.Instance.SetVisible(TypeDefine.UI_CODE.Option, true);
    }

    /// <summary>
    /// 프리셋 선택 버튼 클릭시
    /// </summary>
    public void OnClickSwitchPreset(int presetNum)
    {
        if (XObserver.ObserverMode || XEntityController.Entity == null)
        {
            return;
        }

        if (BSM_NetClient.Instance.gameMode != TypeDefine.DEFINE_GAME_MODE.SINGLE_TRAINING
            && MyIngamePreset.Count <= presetNum)
        {
            return;
        }

        if (presetNum < 0)
        {
            return;
        }

        nowSelectedPreset = presetNum;
        UpdatePresetUi();
    }

    /// <summary>
    /// 프리셋 전송 클럭
    /// </summary>
    public void OnClickSendSwitchPreset()
    {
        if (XObserver.ObserverMode)
        {
            return;
        }

        if (BSM_NetClient.Instance.gameMode == TypeDefine.DEFINE_GAME_MODE.SINGLE_TRAINING)
        {
            OnClickSendSwitchFreePreset();
            return;
        }

        if (nowSelectedPreset < 0 || MyIngamePreset.Count <= nowSelectedPreset)
        {
            return;
        }

        // 자신을 찾는다.
        var myInfos = XEntityManager.Instance.nowRoomActorInfo.Find(i => i.m_actorId == XEntityController.Entity.index);
        if (myInfos == null || myInfos.m_currentPreset == MyIngamePreset[nowSelectedPreset])
        {
            return;
        }

        // 선택한 슬롯을 설정하고, 버튼 비활성화
        BSM_NetClient.Instance.Sender.Send_Host_Change_Preset(XEntityController.Entity.index, MyIngamePreset[nowSelectedPreset]);
    }

    /// <summary>
    /// The stage is 1 unless the training UI gives its enemy level. The saved preset whose slot
    /// equals nowSelectedPreset is sent as its first four item codes, so that preset needs at least
    /// four items.
    /// </summary>
    public void OnClickSendSwitchFreePreset()
    {
        ushort curStage = 1;

        XUIIngameController_Mode_Trainning ui_train = XUIManager.Instance.GetUIUnit(TypeDefine.UI_CODE.IngameController_Trainning) as XUIIngameController_Mode_Trainning;
        if(ui_train != null)
        {
            curStage = ui_train.nowEnemyLevel;
        }

        // 설정한 값으로 전송
        if (XEntityManager.Instance != null && XEntityManager.Instance.myInfo.m_presetList != null)
        {
            int preset = XEntityManager.Instance.myInfo.m_presetList.FindIndex(i => i.m_presetSlot == nowSelectedPreset);
            if (0 <= preset)
            {
                TypeDefine.PresetSlotInfo slotInfo = XEntityManager.Instance.myInfo.m_presetList[preset];

                BSM_NetClient.Instance.Sender.Send_Host_ChangePlayerItem(
                    slotInfo.m_itemList[0].m_itemCode,
                    slotInfo.m_itemList[1].m_itemCode,
                    slotInfo.m_itemList[2].m_itemCode,
                    slotInfo.m_itemList[3].m_itemCode,
                    curStage
                );
            }
        }
    }

    void EnablePresetButton()
    {
        button_PresetSend.isEnabled = true;
    }

    /// <summary>
    /// Copies the saved free preset into the local matching info, adding or replacing the entry,
    /// then re-shows the HUD (which re-runs Initialize), selects the free slot and re-enables the
    /// entity controller.
    /// </summary>
    public void OnCloseInventory()
    {
        var myInfos = XEntityManager.Instance.nowMatchingInfo.Find(i => i.m_summaryInfo.m_playerID == XEntityManager.Instance.myInfo.m_accountData.m_summaryInfo.m_playerID);
        if (myInfos.m_presetInfo == null || myInfos.m_presetInfo.Count <= 0)
        {
            return;
        }

        int slot = myInfos.m_presetInfo.FindIndex(i => i.m_presetSlot == FREE_PRESET_NUM);
        var savedInfo = XEntityManager.Instance.myInfo.m_presetList.Find(i => i.m_presetSlot == FREE_PRESET_NUM);
        if (slot < 0)
        {
            myInfos.m_presetInfo.Add(savedInfo);
        }
        else
        {
            myInfos.m_presetInfo[slot] = savedInfo;
        }

        SetVisible(true);
        nowSelectedPreset = FREE_PRESET_NUM;
        UpdatePresetUi();
        XEntityController.Instance.enabled = true;
    }

    #region Basic
    /// <summary>
    /// Replay controls change Time.timeScale, so it is put back to 1 here along with fixed
    /// movement.
    /// </summary>
    public void OnDestroy()
    {
        if (XEntityController.Instance != null)
        {
            XEntityController.Instance.IsFixMove = false;
        }

        Time.timeScale = 1.0f;
    }

    /// <summary>
    /// On pause, a host that is not observing asks for AI hosting to move and the real time is
    /// noted. On resume, the time away comes off whichever clock was running: 90 s left and a 12 s
    /// pause leave 78. A result below 0 is floored to 0 on the next UpdateRemainTime.
    /// </summary>
    void OnApplicationPause(bool pause)
    {
        if (pause)
        {
            // 호스트인 상태에서 게임창 벗어났다면 AI호스트를 변경할 수 있게 패킷 전송.
            if (!XObserver.ObserverMode && BSM_NetClient.Instance.IsHost)
            {
                BSM_NetClient.Instance.Sender.Send_Change_Ai_Host(BSM_NetClient.Instance.myActorID);
            }

            fFocusOutTime = Time.realtimeSinceStartup;
        }
        else
        {
            if (!_extraTime)
            {
                fRemainTime -= (Time.realtimeSinceStartup - fFocusOutTime);
            }
            else
            {
                fExtraTime -= (Time.realtimeSinceStartup - fFocusOutTime);
            }
        }
    }

    /// <summary>
    /// Lists every item code whose level-1 row exists, weapons in one popup and characters in the
    /// other. The weapon popup defaults to the current weapon or M4A1, and the character popup to
    /// the current character when there is one.
    /// </summary>
    private void InitItemCodePopup()
    {
        IsWeaponLoading = false;
        debugPopupList.Clear();
        debugCharaPopupList.Clear();

        foreach (TypeDefine.ITEM_CODE itemCode in TypeDefine.ITEM_CODE.GetValues())
        {
            GameDesignData.ITEM_Table.Row item = XTableManager.GetItemTable(itemCode, 1);
            if (item != null)
            {
                if (item.TYPE == TypeDefine.ITEM_TYPE.WEAPON)
                {
                    debugPopupList.AddItem(itemCode.ToString());
                }
                else if (item.TYPE == TypeDefine.ITEM_TYPE.CHARACTER)
                {
                    debugCharaPopupList.AddItem(itemCode.ToString());
                }
            }
        }

        if (XEntityController.Entity != null && XEntityController.Entity.m_WeaponTable != null)
        {
            debugPopupList.value = XEntityController.Entity.m_WeaponTable.CODE.ToString();
        }
        else
        {
            debugPopupList.value = TypeDefine.ITEM_CODE.M4A1.ToString();
        }
        if (XEntityController.Entity != null && XEntityController.Entity.table != null)
        {
            debugCharaPopupList.value = XEntityController.Entity.table.CODE.ToString();
        }

        debugSelectedItem.text = debugPopupList.value;
        debugCharaSelectedItem.text = debugCharaPopupList.value;
    }

    public void OnChangePopupList()
    {
        if (XObserver.ObserverMode && !BSM_NetClient.Instance.SingleMode)
        {
            return;
        }

        debugSelectedItem.text = debugPopupList.value;
    }

    public void OnChangeCharaPopupList()
    {
        if (XObserver.ObserverMode && !BSM_NetClient.Instance.SingleMode)
        {
            return;
        }

        debugCharaSelectedItem.text = debugCharaPopupList.value;
    }

    /// <summary>
    /// Refused while a previous switch is still loading. In single mode the first other XEntity
    /// found also gets the weapon, and only that one. Then the player's own entity switches and
    /// loading is blocked for a moment.
    /// </summary>
    public void OnClickSwitchWeapon()
    {
        if (XObserver.ObserverMode && !BSM_NetClient.Instance.SingleMode)
        {
            return;
        }

        if (IsWeaponLoading)
        {
            return;
        }

        TypeDefine.ITEM_CODE value;
        // A failed parse leaves value at the enum's default.
        TypeDefine.ITEM_CODE.TryParse(debugPopupList.value, out value);

        if (BSM_NetClient.Instance.SingleMode)
        {
            // 다른 엔티티의 무기도 변경한다.
            foreach (XRootEntity otherEntity in XEntityManager.Instance.entityList.Values)
            {
                XEntity entity = otherEntity as XEntity;
                if (entity == null)
                {
                    continue;
                }

                if (entity == XEntityController.Entity)
                {
                    continue;
                }

                entity.SwitchWeapon(value);
                break;
            }
        }

        if (XEntityController.Entity != null && XEntityController.Entity.property != null)
        {
            XEntity playableEntity = XEntityController.Entity as XEntity;
            if (playableEntity != null)
            {
                playableEntity.SwitchWeapon(value);
                StartCoroutine(WaitForWeaponLoading());
            }
        }
    }

    /// <summary>
    /// Single mode only. For each actor with room and matching info it resets HP from the chosen
    /// character's level-1 row and rewrites items 0 and 1 of its current preset. The entities are
    /// created only after the scan finishes.
    /// </summary>
    public void OnClickSwitchCharacter()
    {
        if (XObserver.ObserverMode && !BSM_NetClient.Instance.SingleMode)
        {
            return;
        }

        if (IsWeaponLoading)
        {
            return;
        }

        TypeDefine.ITEM_CODE value;
        TypeDefine.ITEM_CODE.TryParse(debugCharaPopupList.value, out value);

        TypeDefine.ITEM_CODE weaponCode;
        TypeDefine.ITEM_CODE.TryParse(debugPopupList.value, out weaponCode);

        if (BSM_NetClient.Instance.SingleMode)
        {
            List<TypeDefine.RoomActorInfo> createList = new List<TypeDefine.RoomActorInfo>();
            for (int i = 0; i < XEntityManager.Instance._entityList.Count; i++)
            {
                if (XEntityManager.Instance._entityList[i].entityType != TypeDefine.OBJECT_TYPE.ACTOR)
                {
                    continue;
                }

                TypeDefine.RoomActorInfo roomInfo = XEntityManager.Instance.nowRoomActorInfo.Find((info) =>
                {
                    return info.m_actorId == XEntityManager.Instance._entityList[i].index;
                });

                if (roomInfo == null)
                {
                    continue;
                }

                TypeDefine.ClientMatchingInfo myInfos = XEntityManager.Instance.nowMatchingInfo.Find((info) =>
                {
                    return String.Equals(info.m_summaryInfo.m_nickname, roomInfo.m_nickname);
                });

                if (myInfos.m_presetInfo == null)
                {
                    continue;
                }

                GameDesignData.ITEM_Table.Row tem = XTableManager.GetItemTable(value, 1);
                roomInfo.m_currentHp = tem.HP;
                roomInfo.m_maxHp = tem.HP;
                roomInfo.m_extraHp = 0;
                roomInfo.m_extendHp = 0;

                // The item is read, changed and written back so the stored list element is updated
                // even if it is a value type.
                TypeDefine.PresetSlotItem presetSlot_char = myInfos.m_presetInfo[roomInfo.m_currentPreset].m_itemList[0];
                presetSlot_char.m_itemCode = value;
                myInfos.m_presetInfo[roomInfo.m_currentPreset].m_itemList[0] = presetSlot_char;

                TypeDefine.PresetSlotItem presetSlot_weapon = myInfos.m_presetInfo[roomInfo.m_currentPreset].m_itemList[1];
                presetSlot_weapon.m_itemCode = weaponCode;
                myInfos.m_presetInfo[roomInfo.m_currentPreset].m_itemList[1] = presetSlot_weapon;

                createList.Add(roomInfo);
            }

            for (int i = 0; i < createList.Count; ++i)
            {
                XEntityManager.Instance.Create(createList[i]);
            }
        }
    }

    bool IsWeaponLoading = false;

    /// <summary>
    /// Lists only gear items with SUB_TYPE NONE in both gear popups and preselects the entity's
    /// current gears; it needs a controlled entity.
    /// </summary>
    private void InitGearPopup()
    {
        debugGearPopupList01.Clear();
        debugGearPopupList02.Clear();

        foreach (TypeDefine.ITEM_CODE itemCode in TypeDefine.ITEM_CODE.GetValues())
        {
            GameDesignData.ITEM_Table.Row item = XTableManager.GetItemTable(itemCode, 1);
            if (item == null || item.TYPE != TypeDefine.ITEM_TYPE.GEAR || item.SUB_TYPE != TypeDefine.ITEM_SUB_TYPE.NONE)
            {
                continue;
            }

            debugGearPopupList01.AddItem(itemCode.ToString());
            debugGearPopupList02.AddItem(itemCode.ToString());
        }

        if (XEntityController.Entity.gearTables[0] != null)
        {
            debugGearSelectedItem01.text = XEntityController.Entity.gearTables[0].CODE.ToString();
            debugGearPopupList01.value = debugGearSelectedItem01.text;
        }

        if (XEntityController.Entity.gearTables[1] != null)
        {
            debugGearSelectedItem02.text = XEntityController.Entity.gearTables[1].CODE.ToString();
            debugGearPopupList02.value = debugGearSelectedItem02.text;
        }
    }

    /// <summary>
    /// Sends a develop change-item request for gear slot 1 at level 1 with enableGear set;
    /// unparsable values or a non-XEntity are ignored.
    /// </summary>
    public void OnChangeGearPopupList01()
    {
        if (XObserver.ObserverMode && !BSM_NetClient.Instance.SingleMode)
        {
            return;
        }

        TypeDefine.ITEM_CODE value;
        if (!TypeDefine.ITEM_CODE.TryParse(debugGearPopupList01.value, out value))
        {
            return;
        }

        XEntity playableEntity = XEntityController.Entity as XEntity;
        if (playableEntity == null)
        {
            return;
        }

        BSM_NetClient.Instance.Sender.Send_Host_Develop_Change_Item(playableEntity.index, TypeDefine.ITEM_SLOT.GEAR1, value, 1, true);
    }

    /// <summary>
    /// Same as OnChangeGearPopupList01, for gear slot 2.
    /// </summary>
    public void OnChangeGearPopupList02()
    {
        if (XObserver.ObserverMode && !BSM_NetClient.Instance.SingleMode)
        {
            return;
        }

        TypeDefine.ITEM_CODE value;
        if (!TypeDefine.ITEM_CODE.TryParse(debugGearPopupList02.value, out value))
        {
            return;
        }

        XEntity playableEntity = XEntityController.Entity as XEntity;
        if (playableEntity == null)
        {
            return;
        }

        BSM_NetClient.Instance.Sender.Send_Host_Develop_Change_Item(playableEntity.index, TypeDefine.ITEM_SLOT.GEAR2, value, 1, true);
    }

    /// <summary>
    /// Blocks further switches for 0.1 s, then assigns the current camera view again through the
    /// view-point handlers and clears the upper-body state.
    /// </summary>
    IEnumerator WaitForWeaponLoading()
    {
        IsWeaponLoading = true;
        yield return new WaitForSeconds(.1f);

        if (XEntityController.Instance.eCameraView == eCamera_View.eCAMERA_1st)
        {
            OnClick1ST();
        }
        else
        {
            OnClick3RD();
        }

        if (XEntityController.Entity != null && XEntityController.Entity.property != null)
        {
            XEntityController.Entity.property.eUpperState = eANIMATION_UPPER.NULL;
        }

        IsWeaponLoading = false;
    }
    #endregion

    #region Livetest Command
    public void OnClickEditMove()
    {
    }
    #endregion

    #region Dead View
    /// <summary>
    /// 죽었을 때 상대 정보를 볼 수 있는 UI On, Off
    /// </summary>
    public void OnClickToggleDeathInfo()
    {
        deathInfo.SetVisible(!deathInfo.Visible);
    }
    #endregion

    #region ButtonSetting
    public void OnClickBtnPosSetting()
    {
        IsBtnPosSetting = !IsBtnPosSetting;
    }

    /// <summary>
    /// Stores X and Y of each button under its index; Z is not saved. ButtonNowPos must already
    /// exist, which LoadButtonPosition ensures.
    /// </summary>
    public void SaveButtonPosition()
    {
        for (int i = 0; i < ButtonNowPos.Length; i++)
        {
            ButtonNowPos[i] = objButtons[i].transform.position;
            string key = string.Format(KEY_FORMAT_BTN_POS_SAVE, i, "X");
            PlayerPrefs.SetFloat(key, ButtonNowPos[i].x);
            key = string.Format(KEY_FORMAT_BTN_POS_SAVE, i, "Y");
            PlayerPrefs.SetFloat(key, ButtonNowPos[i].y);
        }
    }

    /// <summary>
    /// Starts from each original position and replaces X or Y only when a saved key exists, so Z
    /// and unsaved axes keep their original values.
    /// </summary>
    public void LoadButtonPosition()
    {
        ButtonNowPos = new Vector3[objButtons.Length];
        for (int i = 0; i < ButtonNowPos.Length; i++)
        {
            Vector3 origin = ButtonOriginPos[i];
            string key = string.Format(KEY_FORMAT_BTN_POS_SAVE, i, "X");
            if (PlayerPrefs.HasKey(key))
            {
                origin.x = PlayerPrefs.GetFloat(key);
            }
            key = string.Format(KEY_FORMAT_BTN_POS_SAVE, i, "Y");
            if (PlayerPrefs.HasKey(key))
            {
                origin.y = PlayerPrefs.GetFloat(key);
            }
            ButtonNowPos[i] = origin;
        }

        SetButtonPosition();
    }

    /// <summary>
    /// Moves the buttons back but leaves the saved keys alone; the reset persists only after
    /// SaveButtonPosition.
    /// </summary>
    public void OnClickResetButtonPosition()
    {
        ButtonNowPos = new Vector3[ButtonOriginPos.Length];
        for (int i = 0; i < ButtonNowPos.Length; i++)
        {
            ButtonNowPos[i] = ButtonOriginPos[i];
        }
        SetButtonPosition();
    }

    public void SetButtonPosition()
    {
        for (int i = 0; i < ButtonNowPos.Length; i++)
        {
            objButtons[i].transform.position = ButtonNowPos[i];
        }
    }

    /// <summary>
    /// Works only in layout mode. It projects the touch into world space through the UI camera and
    /// remembers its offset from the button.
    /// </summary>
    public void BtnDragStart(Transform drag)
    {
        if (IsBtnPosSetting == false)
        {
            return;
        }

        Vector3 camPos = UICamera.currentCamera.ScreenToWorldPoint(UICamera.currentTouch.pos);
        dragThrehold = camPos - drag.position;
    }

    public void BtnDragging(Transform drag)
    {
        if (IsBtnPosSetting == false)
        {
            return;
        }

        Vector3 camPos = UICamera.currentCamera.ScreenToWorldPoint(UICamera.currentTouch.pos);
        drag.position = camPos - dragThrehold;
    }

    #endregion

    /// <summary>
    /// Applies a developer item change to the controlled entity; character and weapon slots do
    /// nothing here. For gears with enableGear set, cooldown index (byte)slot - 2 is set to 0.1 s,
    /// so the gear is ready almost at once. This ties the ITEM_SLOT numbers to cooldown indices.
    /// </summary>
    public void HostDevelopCheatChangeItem(TypeDefine.ITEM_SLOT slot, TypeDefine.ITEM_CODE code, short level, bool enableGear)
    {
        XEntity entity = XEntityController.Entity as XEntity;
        if (entity == null)
        {
            return;
        }
        switch (slot)
        {
            case TypeDefine.ITEM_SLOT.CHARACTER:
                break;
            case TypeDefine.ITEM_SLOT.WEAPON:
                break;
            case TypeDefine.ITEM_SLOT.GEAR1:
                entity.ChangeGear(code, level, 0);
                if (debugGearSelectedItem01 != null)
                    debugGearSelectedItem01.text = code.ToString();
                break;
            case TypeDefine.ITEM_SLOT.GEAR2:
                entity.ChangeGear(code, level, 1);
                if (debugGearSelectedItem02 != null)
                    debugGearSelectedItem02.text = code.ToString();
                break;
        }
        if (slot == TypeDefine.ITEM_SLOT.GEAR1 || slot == TypeDefine.ITEM_SLOT.GEAR2)
        {
            if (enableGear)
            {
                XRootEntity view = XEntityController.ViewEntity;
                if(view != null && view.actionCoolTime != null)
                    view.actionCoolTime[(byte)slot - 2] = 0.1f;
            }
        }
    }

    #region Replay Object
    [Header("Replay Object")]
    public GameObject btn_OpenReplayTool;
    public GameObject object_OpenReplayTools;

    public UILabel label_maxTime;
    public UILabel label_nowTime;
    public UILabel label_dragTime;
    public UILabel label_nowSpeed;
    public UILabel label_loop;
    public UILabel label_highScore;

    public UISlider slider_replaySeekBar;
    public UISprite sprite_playbutton;

    public GameObject obj_highscore;

    /// <summary>
    /// True between OnDragThumb and OnFinishDrag; the seek bar then follows the thumb instead of
    /// playback.
    /// </summary>
    bool isSlideDragging = false;

    /// <summary>
    /// Replay length from the net client. It starts at 1 and is used as a divisor for the seek bar.
    /// </summary>
    float totalReplayTime = 1f;

    int nowReplaySpeed = 1;

    /// <summary>
    /// Resets the speed to 1, shows the length (185 s as "03:05") and the loop mode, and starts
    /// with the tool panel closed.
    /// </summary>
    public void Init_UI_Replay()
    {
        nowReplaySpeed = 1;
        totalReplayTime = BSM_NetClient.Instance.ReplayDisplayMaxTime;

        label_maxTime.text = ToTimerFormat((int)(totalReplayTime / 60), (int)(totalReplayTime % 60));
        label_nowTime.text = ToTimerFormat(0, 0);
        label_dragTime.cachedGameObject.SetActive(false);
        label_nowSpeed.text = string.Format("x{0}", nowReplaySpeed);
        label_loop.text = BSM_NetClient.Instance.ReplayLoop ? "Loop" : "Once";

        OnClickCloseReplayTool();
    }

    /// <summary>
    /// Elapsed time is capped at the replay length. While dragging, the drag label shows the time
    /// under the thumb instead of moving the bar.
    /// </summary>
    void UpdateReplay()
    {
        if (BSM_NetClient.Instance.IsReplayMode == false)
        {
            return;
        }

        float nowTime = Mathf.Min(BSM_NetClient.Instance.ReplayDisplayEslapseTime, totalReplayTime);
        label_nowTime.text = ToTimerFormat((int)(nowTime / 60), (int)(nowTime % 60));

        if (isSlideDragging == false)
        {
            slider_replaySeekBar.value = (nowTime / totalReplayTime);
        }
        else
        {
            nowTime = totalReplayTime * slider_replaySeekBar.value;
            label_dragTime.text = ToTimerFormat((int)(nowTime / 60), (int)(nowTime % 60));
        }
    }

    /// <summary>
    /// 리플레이 기능 열기
    /// </summary>
    public void OnClickOpenReplayTool()
    {
        btn_OpenReplayTool.SetActive(false);
        object_OpenReplayTools.SetActive(true);
    }

    /// <summary>
    /// 리플레이 기능 닫기
    /// </summary>
    public void OnClickCloseReplayTool()
    {
        btn_OpenReplayTool.SetActive(true);
        object_OpenReplayTools.SetActive(false);
    }

    /// <summary>
    /// Time scale 0 means paused. Pressing pauses a running replay, or resumes at the chosen speed,
    /// and swaps the button sprite.
    /// </summary>
    public void OnClickPlayButton()
    {
        bool isOn = (Time.timeScale != 0f) ? true : false;
        Time.timeScale = isOn ? 0f : nowReplaySpeed;
        sprite_playbutton.spriteName = isOn ? "img_gauge_bg" : "bg_high_menu";
    }

    /// <summary>
    /// Speeds go 1, 2, 4, 8 and back to 1. A new speed applies at once only while not paused;
    /// otherwise it takes effect on resume.
    /// </summary>
    public void OnClickChangeSpeed()
    {
        nowReplaySpeed *= 2;
        if (8 < nowReplaySpeed)
        {
            nowReplaySpeed = 1;
        }
        if (Time.timeScale != 0f)
        {
            Time.timeScale = nowReplaySpeed;
        }
        label_nowSpeed.text = string.Format("x{0}", nowReplaySpeed);
    }

    public void OnClickChangeLoop()
    {
        BSM_NetClient.Instance.ReplayLoop = !BSM_NetClient.Instance.ReplayLoop;
        label_loop.text = BSM_NetClient.Instance.ReplayLoop ? "Loop" : "Once";
    }

    /// <summary>
    /// Offsets share the units of ReplayDisplayEslapseTime, as OnFinishDrag's relative move shows.
    /// </summary>
    public void OnClickFowardButton()
    {
        BSM_NetClient.Instance.MoveReplay(10);
    }

    public void OnClickBackwardkButton()
    {
        BSM_NetClient.Instance.MoveReplay(-10);
    }

    public void OnDragThumb()
    {
        isSlideDragging = true;
        label_dragTime.cachedGameObject.SetActive(true);
    }

    /// <summary>
    /// Seeks by a relative offset: with a 300 s replay and the thumb at 0.5 the target is 150; at
    /// 90 elapsed it calls MoveReplay(60).
    /// </summary>
    public void OnFinishDrag()
    {
        isSlideDragging = false;
        label_dragTime.cachedGameObject.SetActive(false);

        float targetTime = totalReplayTime * slider_replaySeekBar.value;

        BSM_NetClient.Instance.MoveReplay(targetTime - BSM_NetClient.Instance.ReplayDisplayEslapseTime);
    }

    public void OnClickHighScoreText()
    {
        XUIManager.Instance.uiProfiler.SetActive(!XUIManager.Instance.uiProfiler.activeSelf);
    }
    #endregion


    #region DealMeter
    /// <summary>
    /// Seconds left before a high ping may raise the network delay popup; counted down in Update.
    /// </summary>
    float pingDelay = 10;
    List<DealInfo> dealInfo = new List<DealInfo>();
    public class DealInfo
    {
        public int damage;
        public float damageTime;
    }
    public void UpdateDealMeter()
    {
    }
    #endregion

    /// <summary>
    /// Serializable so list_Sounds can be filled in the Inspector; PlayUISoundEffect picks entries
    /// by seType.
    /// </summary>
    [Serializable]
    public class SoundEffect
    {
        public eIngameUiSoundEffect seType;
        public AudioClip seClip;
    }
}
