/*
 * Runs the loadout screen. The left panel shows the slot cards of one preset and its cost total;
 * the slots are character, weapon and two gear. The right grid lists cards of one item type, with
 * owned items first and unowned ones after them. Init picks a preset and calls SwitchPreset, which
 * copies the stored preset into nowPresetInfo and rebuilds the left panel; SwitchCategory then
 * fills the grid. Tapping a grid card selects it, and tapping a slot card or an equip button goes
 * through CheckAndEquipCard into ChangeEquip, which edits nowPresetInfo, checks cost and sends the
 * change. OnPresetNetWorkEnd then commits it or rolls it back against oldPresetInfo, redraws the
 * panel and flies the new card from the grid into its hanger.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using GameDesignData;


public class XUIInventory : XUIBase
{
    /// <summary>
    /// Grid sort order. None serves as a reset value that makes SwitchCategory rebuild, and its
    /// switch sends None to the descending comparer.
    /// </summary>
    public enum eSort
    {
        None,
        Grade_Ascending,
        Grade_Descending,
    }

    [Header("Left Preset")]
    public UIButton[] PresetButtons;		//0~3번까지는 게임중 쓰는 가변 프리셋, 4번은 5번째 프리셋, 5는 연습용 챌박 프리셋
    /// <summary>
    /// These arrays run parallel to PresetButtons. SwitchPreset shows the selected object on the
    /// current preset's index and the not-selected object on every other index.
    /// </summary>
    public GameObject[] object_Preset_Selected;
    public GameObject[] object_Preset_Not_Selected;
    /// <summary>
    /// SwitchPreset shows a lock on each preset index at or beyond the player's preset count, and
    /// hides every lock while the free preset is shown.
    /// </summary>
    public GameObject[] LockObject;
    public GameObject PresetButton_Free;
    /// <summary>
    /// Parents of the slot cards, indexed like nowPresetInfo.m_itemList: 0 is the character, 1 the
    /// weapon, and 2 and 3 the gear. RefreshPresetUI sizes card_Presets by this array's length.
    /// </summary>
    public GameObject[] CardHangers;
    /// <summary>
    /// Per-slot highlights with the same indexing as CardHangers. OnClickCard lights the ones that
    /// match the current tab, which is both gear slots on the gear tab. OnClickCardSelectOff turns
    /// all of them off.
    /// </summary>
    public GameObject[] Effect_Equip_Ready;
    public GameObject ClassObject;
    public Camera backCamera;
    public Transform viewPort_topLeft;
    public Transform viewPort_bottomRight;
    /// <summary>
    /// Corners of the area where the 3D preview accepts touches. Init hands them to XUISkinViewer,
    /// and OnDrawGizmos outlines them in the editor.
    /// </summary>
    public Transform viewPort_TouchtopLeft;
    public Transform viewPort_TouchbottomRight;

    public UILabel label_cost;
    public UILabel label_cost_max;
    public UISlider slider_cost;
    public UILabel label_class;
    public UISprite sprite_class_icon;
    public UITexture texture_3d_character;

    /// <summary>
    /// Carrier for the equip animation. StartEquipTween reparents the new slot card under it and
    /// sets its TweenPosition and TweenScale. When the tween ends, tweenCardChange_End is shown at
    /// the hanger.
    /// </summary>
    public GameObject tweenCardChange;
    public GameObject tweenCardChange_End;
    public AudioClip audio_Preset_Tapchange;
    public AudioClip audio_Preset_Equip;

    [Header("Right Item List")]
    public UIButton ButtonCharacterTab;
    public UIButton ButtonWeaponTab;
    public UIButton ButtonGearTab;
    public UIButton ButtonSortDecend;
    public UIButton ButtonSortAscend;
    public GameObject Object_DisableCharacter;
    public GameObject Object_DisableWeapon;
    public GameObject Object_DisableGear;
    public GameObject Object_EnableCharacter;
    public GameObject Object_EnableWeapon;
    public GameObject Object_EnableGear;
    /// <summary>
    /// One alarm per tab, in the order character, weapon, gear, which is the order UpdateTabAlarms
    /// walks them.
    /// </summary>
    public XUICard_Alarm[] cardAlarms;
    public GameObject Object_Block_Trail;

    public UIPanel itemPanel;
    public UIScrollView itemList;
    public UIGrid grid;
    public GameObject objectCardButtons;
    public GameObject object_btn_detail;
    public GameObject object_btn_upgarde;
    public GameObject object_btn_detail_gear;
    public GameObject object_btn_upgarde_gear;
    public GameObject object_Have_Buttons;
    public GameObject object_Have_Buttons_Gear;
    public GameObject object_Not_Have_Buttons;
    /// <summary>
    /// Pool of markers laid over the equipped cards in the grid. UpdateCardEquipIcon uses them in
    /// order and hides the rest.
    /// </summary>
    public GameObject[] object_Equiped;

    [Header("Debug Cheat")]
    public GameObject DebugObject;
    public UIPopupList debugPopupList;
    public UILabel debugSelectedItem;

    /// <summary>
    /// These fields start as sentinels (None, byte.MaxValue, ENUM_MAX, MAX), so the first
    /// SwitchPreset and SwitchCategory calls never hit their same-value early returns.
    /// </summary>
    private eSort nowSort = eSort.None;
    private byte nowPreset = byte.MaxValue;
    private TypeDefine.ITEM_TYPE nowType = TypeDefine.ITEM_TYPE.ENUM_MAX;
    private TypeDefine.ITEM_SLOT nowChangeSlot = TypeDefine.ITEM_SLOT.MAX;
    public List<XUICard> cardList { get { return nowCardList; } }
    /// <summary>
    /// The grid cards currently built, with owned items first and unowned ones after.
    /// SwitchCategory destroys and rebuilds them on every tab or sort change.
    /// </summary>
    private List<XUICard> nowCardList = new List<XUICard>();
    /// <summary>
    /// Fallback cost cap, used when the level table has no row for the player's level.
    /// </summary>
    private int nowMaxCost = 15;
    /// <summary>
    /// Slot cards on the hangers, indexed by (byte)ITEM_SLOT. RefreshPresetUI replaces every entry,
    /// so a reference kept from before a refresh points at a destroyed card.
    /// </summary>
    private XUICard[] card_Presets = new XUICard[4];
    private XUICard _nowSelectedCard = null;
    private XUICardDetail uiCardDetail = null;
    private bool isShowNotHaveItem = false;
    /// <summary>
    /// The slot card currently parented under tweenCardChange, and the hanger it must go back to.
    /// AddChild returns it before a new tween starts and again when a tween finishes.
    /// </summary>
    private XUICard beforeTweenCard = null;
    private Transform beforeTweenTo = null;
    private TweenPosition tweenCardPosition = null;
    private TweenScale tweenCardScale = null;
    private UIWidget tweenWidget = null;
    /// <summary>
    /// Set after ChangeEquip's cost check passes. It is cleared when the tween ends, when the save
    /// fails, or when no grid card is found to tween from. While it is set, preset-card taps and
    /// CheckAndEquipCard do nothing.
    /// </summary>
    private bool isEquipTweenNow = false;
    /// <summary>
    /// Template for unowned cards. It is generated on first use and kept inactive; each clone is
    /// activated on its own.
    /// </summary>
    private GameObject prefabNotHaveItem = null;

    /// <summary>
    /// PlayerPrefs key for the last preset index. SwitchPreset writes it, and Init reads it only
    /// outside the game scene.
    /// </summary>
    public const string PRESET_SELECTED_NUM_SAVE_KEY = "PRESET_SAVE_KEY";
    [HideInInspector]
    public TypeDefine.PresetSlotInfo oldPresetInfo;
    [HideInInspector]
    public TypeDefine.PresetSlotInfo nowPresetInfo;
    /// <summary>
    /// Setting this clears Selected on the previous card and sets it on the new one, so at most one
    /// card shows as selected. Assigning null only clears the old card.
    /// </summary>
    public XUICard nowSelectedCard
    {
        get
        {
            return _nowSelectedCard;
        }
        set
        {
            if (_nowSelectedCard != null)
                _nowSelectedCard.Selected = false;

            _nowSelectedCard = value;

            if (_nowSelectedCard != null)
                _nowSelectedCard.Selected = true;
        }
    }

    /// <summary>
    /// Showing the screen also shows the home title and raises rendering to quality level 5, with
    /// vsync 1, fog on and a shadow distance of 3. Hiding it hands the settings over to
    /// XDevice.ShaderSetting.
    /// </summary>
    public override void SetVisible(bool visible)
    {
        base.SetVisible(visible);

        if (visible)
        {
            XUIManager.Instance.SetVisible(TypeDefine.UI_CODE.HomeTitle, visible);
        }

        if (visible)
        {//진입시 최고 옵션으로
            QualitySettings.SetQualityLevel(5);
            QualitySettings.vSyncCount = 1;
            QualitySettings.shadowDistance = 3.0f;
            RenderSettings.fog = true;
        }
        else
        {
           XDevice.ShaderSetting();
        }
    }

    public void Init()
    {
        // Points the preview camera at texture_3d_character's texture, so the 3D character is
        // drawn into the UI. If that texture is not a RenderTexture, the cast gives null and the
        // camera gets no target texture.
        if (XUISkinViewer.Instance != null)
        {
            XUISkinViewer.Instance.touchAbleInUI_TopLeft = viewPort_TouchtopLeft;
            XUISkinViewer.Instance.touchAbleInUI_BottomRight = viewPort_TouchbottomRight;

            Camera viewCamera = XUISkinViewer.Instance.ViewCamera.GetComponent<Camera>();
            if (texture_3d_character != null && viewCamera != null)
                viewCamera.targetTexture = texture_3d_character.mainTexture as RenderTexture;
        }

        byte presetIndex = 0;
        nowType = TypeDefine.ITEM_TYPE.ENUM_MAX;
        nowChangeSlot = TypeDefine.ITEM_SLOT.MAX;
        nowSort = eSort.None;
        // In game the free preset is used and the target slot starts at GEAR1. Outside the game
        // the saved preset index is reused, but it falls back to 0 when the player has no more
        // presets than that index: a saved 3 with 3 presets gives 0.
        if (XSceneManager.CurrentSceneType == eSceneType.Ingame)
        {
            isShowNotHaveItem = true;
            presetIndex = XUIIngameController.FREE_PRESET_NUM;
            nowChangeSlot = TypeDefine.ITEM_SLOT.GEAR1;
        }
        else
        {
            isShowNotHaveItem = true;
            if (PlayerPrefs.HasKey(PRESET_SELECTED_NUM_SAVE_KEY))
            {
                presetIndex = (byte)PlayerPrefs.GetInt(PRESET_SELECTED_NUM_SAVE_KEY);
            }
            if( XEntityManager.Instance.myInfo.m_presetList.Count <= presetIndex )
                presetIndex = 0;
            nowChangeSlot = TypeDefine.ITEM_SLOT.CHARACTER;
        }

        // Removes grid cards left from an earlier opening. SwitchPreset runs before SwitchCategory
        // because SwitchCategory reads card_Presets[0] to set the preview camera.
        GameDesignDataExtend.DestroyChildrenSafe(grid.transform);
        nowCardList.Clear();

        //참고 SwitchPreset -> RefreshPresetUI -> SetEquipCardInformation
        SwitchPreset(presetIndex);

        //RefreshPresetUI에서는 아이템 카드 생성은 하지 않는다.
        //아이템 카드는 이 함수에서 생성한다.
        SwitchCategory(TypeDefine.ITEM_TYPE.CHARACTER, eSort.Grade_Descending);
        // Only the debug tools are hidden here. The tutorial check below shows Object_Block_Trail
        // once the tutorial index has reached the TUTORIAL_END global value.
        DebugObject.SetActive(false);

        // 기본 드래곤 사냥 튜토리얼이 전부 끝나기 전까지는 Object_Block_Trail로 나갈 수 없다.
        Object_Block_Trail.SetActive(XUITutorialPopup.nextTutorialIndex >= GameDesignDataExtend.GetGV(TypeDefine.GLOBALVARIABLE_CODE.TUTORIAL_END));

        // 새로운 아이템 유무는 무조건 인벤토리에서 확인 후 끈다
        XEntityManager.Instance.HasNewItem = false;

        isEquipTweenNow = false;
        // The tween components are cached once here, and StartEquipTween and OnEquipTweenFinish
        // read them later.
        tweenCardPosition = tweenCardChange.GetComponent<TweenPosition>();
        tweenCardScale = tweenCardChange.GetComponent<TweenScale>();
        tweenWidget = tweenCardChange.GetComponent<UIWidget>();
        tweenCardChange.SetActive(false);
        tweenCardChange_End.SetActive(false);

        UpdateTabAlarms();
    }

    /// <summary>
    /// Replaces the parent's children with one card and removes the parent's UIWidget, scaling the
    /// card to the removed widget's width. Example: a 120-wide widget and a 240-wide card give a
    /// scale of 0.5. With no widget, originWidth stays -1 and the card keeps its scale.
    /// </summary>
    private XUICard CreateCard(GameObject parent, GameObject cardPrefab)
    {
        GameDesignDataExtend.DestroyChildrenSafe(parent.transform);

        UIWidget parentWidget = parent.GetComponent<UIWidget>();
        int originWidth = -1;
        if (parentWidget != null)
        {
            originWidth = parentWidget.width;
            DestroyImmediate(parentWidget);
        }

        XUICard card = NGUITools.AddChild(parent, cardPrefab).GetComponent<XUICard>();

        UIWidget cardWidget = card.GetComponent<UIWidget>();
        if (0 < originWidth && cardWidget != null)
        {
            int currentWidth = cardWidget.width;
            float scaleRate = (float)originWidth / (float)currentWidth;
            card.transform.localScale = Vector3.one * scaleRate;
        }

        card.SetVisible(true);

        return card;
    }

    public void SwitchPreset(byte _preset)
    {
        // Returns at once for the preset already shown. RefreshUI resets nowPreset to
        // byte.MaxValue to force a rebuild of the same preset.
        if (nowPreset == _preset)
            return;

        if (XMain.Instance == null)//에디터상에서 인벤토리만 볼수 있도록 하기 위한 코드 XMain이 없을 경우 테스트 용도로 사용
        {
            // Without XMain, only the button states change; no preset data is read and nothing is
            // saved.
            nowPreset = _preset;
            for (int i = 0; i < PresetButtons.Length; i++)
            {
                UIButton[] buttonList = PresetButtons[i].GetComponents<UIButton>();
                bool btnEnable = (i != nowPreset);
                for( int b = 0 ; b < buttonList.Length ; ++b )
                    buttonList[b].isEnabled = btnEnable;
                PresetButtons[i].isEnabled = btnEnable;
            }
            return;
        }

        // The index is checked against the player's preset count, so the free preset also needs an
        // entry at its index in m_presetList.
        int presetCount = XEntityManager.Instance.myInfo.m_presetList.Count;
        if (presetCount <= _preset)
            return;

        nowPreset = _preset;

        // The free preset hides every numbered button and lock and shows PresetButton_Free.
        // Otherwise the current button is disabled and the others show only below presetCount.
        // Example: presetCount 3 and preset 1 give buttons 0 and 2 enabled, and button 3 hidden
        // with its lock shown.
        if (nowPreset == XUIIngameController.FREE_PRESET_NUM)
        {
            PresetButton_Free.SetActive(true);
            for (int i = 0; i < PresetButtons.Length; i++)
            {
                PresetButtons[i].gameObject.SetActive(false);
                LockObject[i].SetActive(false);
            }
        }
        else
        {
            for (int i = 0; i < PresetButtons.Length; i++)
            {
                UIButton[] buttonList = PresetButtons[i].GetComponents<UIButton>();
                bool btnEnable = (i != nowPreset);
                for (int b = 0; b < buttonList.Length; ++b)
                    buttonList[b].isEnabled = btnEnable;
                PresetButtons[i].gameObject.SetActive(i < presetCount);
                object_Preset_Selected[i].SetActive(!btnEnable);
                object_Preset_Not_Selected[i].SetActive(btnEnable);
                
                if(LockObject[i] != null)
                    LockObject[i].SetActive(presetCount <= i);
            }
        }

        // A null item list from the lookup means the slot has no stored entry. The working copy
        // then takes this slot number and a copy of preset 0's items. In either case nowPresetInfo
        // gets its own list.
        oldPresetInfo = XEntityManager.Instance.myInfo.m_presetList.Find(i => i.m_presetSlot == nowPreset);
        if (oldPresetInfo.m_itemList == null)
        {
            nowPresetInfo.m_presetSlot = nowPreset;
            nowPresetInfo.m_itemList = new List<TypeDefine.PresetSlotItem>(XEntityManager.Instance.myInfo.m_presetList[0].m_itemList);
        }
        else
        {
            nowPresetInfo = oldPresetInfo;
            nowPresetInfo.m_itemList = new List<TypeDefine.PresetSlotItem>(oldPresetInfo.m_itemList);
        }

        RefreshPresetUI();

        // Remembers the choice for Init, and then restarts the hanger tweens one frame later.
        PlayerPrefs.SetInt(PRESET_SELECTED_NUM_SAVE_KEY, (int)nowPreset);

        StartCoroutine(ResetTween());
    }

    /// <summary>
    /// Restarts every tweener under each hanger from its beginning.
    /// </summary>
    private IEnumerator ResetTween()
    {
        yield return null; // 아직 생성 전에 호출되는 것 방지
        for (int sampleIndex = 0; sampleIndex < CardHangers.Length; ++sampleIndex)
        {
            
            UITweener[] tweens = CardHangers[sampleIndex].gameObject.GetComponentsInChildren<UITweener>();
            for (int index = 0; index < tweens.Length; ++index)
            {
                tweens[index].ResetToBeginning();
                tweens[index].PlayForward();
            }
        }
    }

    /// <summary>
    /// Rebuilds each hanger's card from nowPresetInfo, highlights the slots of the current tab and
    /// recomputes cost. The list must hold at least as many entries as there are hangers. With
    /// nowType at ENUM_MAX, no slot is highlighted.
    /// </summary>
    public void RefreshPresetUI(bool isTween = true)
    {
        int totalItemCost = 0;
        int totalSkinCost = 0;
        OnClickCardSelectOff();

        card_Presets = new XUICard[CardHangers.Length];
        for (int i = 0; i < CardHangers.Length; i++)            
            card_Presets[i] = SetEquipCardInformation(nowPresetInfo.m_itemList[i], CardHangers[i], ref totalItemCost, ref totalSkinCost);

        card_Presets[0].Selected = (nowType == TypeDefine.ITEM_TYPE.CHARACTER);
        card_Presets[1].Selected = (nowType == TypeDefine.ITEM_TYPE.WEAPON);
        card_Presets[2].Selected = (nowType == TypeDefine.ITEM_TYPE.GEAR);
        card_Presets[3].Selected = (nowType == TypeDefine.ITEM_TYPE.GEAR);

        // The cap is the level's MAX_GRADE_COUNT plus every equipped skin's ADD_GRADE; without a
        // level row it is a flat 15 and skins add nothing. Example: MAX_GRADE_COUNT 12, one skin
        // with ADD_GRADE 2 and item costs 3+4+2+3 give labels 12 and 14 and a slider of 12/14,
        // about 0.86.
        nowMaxCost = 15;
        GameDesignData.LEVEL_Table.Row levelTable = XTableManager.TableLevel.Get(XEntityManager.Instance.Level);
        if (levelTable != null)
            nowMaxCost = levelTable.MAX_GRADE_COUNT + totalSkinCost;

        if (XUISkinViewer.Instance != null)
            XUISkinViewer.Instance.Init(nowPresetInfo.m_itemList[0], nowPresetInfo.m_itemList[1]);

        TypeDefine.DEFINE_CLASS_TYPE classEffect = GameDesignDataExtend.GetClassEffect(nowPresetInfo.m_itemList);
        if (classEffect == TypeDefine.DEFINE_CLASS_TYPE.NONE)
            ClassObject.SetActive(false);
        else
        {
            ClassObject.SetActive(true);
            label_class.text = classEffect.ToString();
            sprite_class_icon.spriteName = GameDesignDataExtend.GetClassIconName(classEffect);
        }

        if(isTween)
        {
            for (int i = 0; i < CardHangers.Length; i++)
                CardHangers[i].SendMessage("ResetTweens", SendMessageOptions.DontRequireReceiver);
        }
        
        label_cost.text = totalItemCost.ToString();
        label_cost_max.text = nowMaxCost.ToString();
        slider_cost.value = (float)totalItemCost / (float)nowMaxCost;

        UpdateCardEquipIcon();
    }

    /// <summary>
    /// Walks the grid in order and moves the next free marker onto each card whose code fills its
    /// type's slot; gear cards match either gear slot. Markers copy world positions, so this has to
    /// run after grid.Reposition. Matches beyond the number of markers get no marker.
    /// </summary>
    public void UpdateCardEquipIcon()
    {
        int equipedKindNumber = 0;
        for (int i = 0; i < nowCardList.Count; ++i)
        {
            if (object_Equiped.Length <= equipedKindNumber)
                break;
            if (nowCardList[i].m_Table == null)
                continue;
            
            bool isEquiped = false;
            switch (nowCardList[i].m_Table.TYPE)
            {
                case TypeDefine.ITEM_TYPE.CHARACTER:
                    isEquiped = (nowCardList[i].m_Table.CODE == nowPresetInfo.m_itemList[0].m_itemCode);
                    break;
                case TypeDefine.ITEM_TYPE.WEAPON:
                    isEquiped = (nowCardList[i].m_Table.CODE == nowPresetInfo.m_itemList[1].m_itemCode);
                    break;
                case TypeDefine.ITEM_TYPE.GEAR:
                    isEquiped = (nowCardList[i].m_Table.CODE == nowPresetInfo.m_itemList[2].m_itemCode || nowCardList[i].m_Table.CODE == nowPresetInfo.m_itemList[3].m_itemCode);
                    break;
            }

            if (isEquiped)
            {
                object_Equiped[equipedKindNumber].SetActive(true);
                object_Equiped[equipedKindNumber].transform.position = nowCardList[i].transform.position;

                ++equipedKindNumber;
            }
        }

        for (int i = equipedKindNumber; i < object_Equiped.Length; ++i)
        {
            object_Equiped[i].SetActive(false);
        }
    }

    /// <summary>
    /// Builds the slot card for one preset entry under cardParent and adds its COST to
    /// totalItemCost. With no table row for the code and level, it returns null and adds no item
    /// cost. A skin's ADD_GRADE goes to totalSkinCost, which raises the cap rather than the cost
    /// spent.
    /// </summary>
    private XUICard SetEquipCardInformation(TypeDefine.PresetSlotItem item, GameObject cardParent, ref int totalItemCost, ref int totalSkinCost)
    {
        GameDesignDataExtend.DestroyChildrenSafe(cardParent.transform);

        XUICard card = null;
        GameDesignData.ITEM_Table.Row table = XTableManager.GetItemTable(item.m_itemCode, item.m_level);
        if (table != null)
        {
            totalItemCost += table.COST;
            XUIBase gradeCard = GameDesignDataExtend.GetCardPrefabMiddle(table.GRADE);
            card = NGUITools.AddChild(cardParent, gradeCard.gameObject).GetComponent<XUICard>();

            // If FindItem returns a different code, the player does not own the item, and the card
            // is built from the preset entry instead of the inventory entry.
            TypeDefine.InventoryItem realItem = XEntityManager.Instance.FindItem(item.m_itemCode);
            if (realItem.m_itemCode != item.m_itemCode)//가지고 있지 않는 아이템은 -> 장착도 하고 있지 않는다!?
            {
                card.Init(item, true, false);
            }
            else
            {
                card.Init(realItem, true, false);
            }

            card.onClick += OnClickPresetCard;


            // Slot taps play their own clips in OnClickPresetCard, so the prefab's click sound is
            // removed.
            UIPlaySound cardSound = card.GetComponent<UIPlaySound>();
            if (cardSound != null)
                Destroy(cardSound);
        }

        if (item.m_skinCode != TypeDefine.ITEM_CODE.NONE)
        {
            table = XTableManager.GetItemTable(item.m_skinCode, item.m_level);
            if (table != null)
            {
                totalSkinCost += table.ADD_GRADE;
            }
        }

        return card;
    }

    public void SwitchCategory(TypeDefine.ITEM_TYPE _type, eSort sort)
    {
        // Calling this again with the current type and sort does nothing, which is why Init and
        // RefreshUI reset nowType first. The tab and sort button for the active choice are
        // disabled, and the matching slot cards are highlighted.
        if (nowType == _type && nowSort == sort)
            return;
        nowType = _type;
        nowSort = sort;

        ButtonCharacterTab.isEnabled = (TypeDefine.ITEM_TYPE.CHARACTER != nowType);
        ButtonWeaponTab.isEnabled = (TypeDefine.ITEM_TYPE.WEAPON != nowType);
        ButtonGearTab.isEnabled = (TypeDefine.ITEM_TYPE.GEAR != nowType);
        Object_DisableCharacter.SetActive(TypeDefine.ITEM_TYPE.CHARACTER != nowType);
        Object_DisableWeapon.SetActive(TypeDefine.ITEM_TYPE.WEAPON != nowType);
        Object_DisableGear.SetActive(TypeDefine.ITEM_TYPE.GEAR != nowType);
        Object_EnableCharacter.SetActive(TypeDefine.ITEM_TYPE.CHARACTER == nowType);
        Object_EnableWeapon.SetActive(TypeDefine.ITEM_TYPE.WEAPON == nowType);
        Object_EnableGear.SetActive(TypeDefine.ITEM_TYPE.GEAR == nowType);

        ButtonSortDecend.isEnabled = (eSort.Grade_Descending != nowSort);
        ButtonSortAscend.isEnabled = (eSort.Grade_Ascending != nowSort);

        //ITEM 종류가 바뀔경우 Preset UI도 항상 바뀌어야 한다.
        if (card_Presets != null)
        {
            card_Presets[0].Selected = (nowType == TypeDefine.ITEM_TYPE.CHARACTER);
            card_Presets[1].Selected = (nowType == TypeDefine.ITEM_TYPE.WEAPON);
            card_Presets[2].Selected = (nowType == TypeDefine.ITEM_TYPE.GEAR);
            card_Presets[3].Selected = (nowType == TypeDefine.ITEM_TYPE.GEAR);
        }

        if (XMain.Instance == null)//에디터상에서 인벤토리만 볼수 있도록 하기 위한 코드 XMain이 없을 경우 테스트 용도로 사용
            return;

        // The default target slot follows the tab, with gear going to GEAR1. The preview camera
        // also reads the gender from the character slot card, so card_Presets must already be
        // built.
        switch (nowType)
        {
            case TypeDefine.ITEM_TYPE.CHARACTER: nowChangeSlot = TypeDefine.ITEM_SLOT.CHARACTER; break;
            case TypeDefine.ITEM_TYPE.WEAPON: nowChangeSlot = TypeDefine.ITEM_SLOT.WEAPON; break;
            case TypeDefine.ITEM_TYPE.GEAR: nowChangeSlot = TypeDefine.ITEM_SLOT.GEAR1; break;
        }

        if (XUISkinViewer.Instance != null)
            XUISkinViewer.Instance.SetCameraPositionTap(nowChangeSlot, card_Presets[0].m_Table.GENDER, false);

        // DestroyImmediate removes the old cards at once, so the child count used for sizing below
        // counts only the new cards.
        for (int i = 0; i < nowCardList.Count; i++)
            DestroyImmediate(nowCardList[i].gameObject);
        nowCardList.Clear();
        OnClickCardSelectOff();

        // Owned items whose table row exists and has the tab's type. Items with no row are left
        // out.
        List<TypeDefine.InventoryItem> itemList = XEntityManager.Instance.myInfo.m_inventory.FindAll(i => (GameDesignDataExtend.GetItemTable(i) != null) && (GameDesignDataExtend.GetItemTable(i).TYPE == nowType));

        //정렬 기준을 결정?
        System.Comparison<TypeDefine.InventoryItem> comparer = null;

        switch (nowSort)
        {
            case eSort.Grade_Ascending:
                comparer = ComparerAscending;
                break;
            default:
            case eSort.Grade_Descending:
                comparer = ComparerDescending;
                break;
        }
        itemList.Sort(comparer);

        GameObject originCardPrefab = null;
        for (int i = 0; i < itemList.Count; i++)
        {
            GameDesignData.ITEM_Table.Row table = GameDesignDataExtend.GetItemTable(itemList[i]);
            if (table != null)
            {
                originCardPrefab = GameDesignDataExtend.GetCardPrefabMiddle(table.GRADE).gameObject;
                XUICard clone = NGUITools.AddChild(grid.gameObject, originCardPrefab).GetComponent<XUICard>();
                clone.gameObject.SetActive(true);
                clone.Init(itemList[i], true, false);
                nowCardList.Add(clone);
                clone.onClick += OnClickCard;
            }
        }

        // Unowned cards come from level-1 rows flagged to show in the deck, of the tab's type,
        // limited to SUB_TYPE NONE for gear, and minus anything owned. They are sorted with the
        // same comparer but appended after every owned card, so ownership ranks above grade.
        if (isShowNotHaveItem)
        {
            if (prefabNotHaveItem == null)
            {
                prefabNotHaveItem = XUIManager.Instance.GenerateUIUnit(TypeDefine.UI_CODE.CARD_NOT_HAVE, null).gameObject;
                prefabNotHaveItem.SetActive(false);
            }

            originCardPrefab = prefabNotHaveItem;
            itemList.Clear();
            List<GameDesignData.ITEM_Table.Row> allItemList = XTableManager.TableItemList.FindAll(i => (i.DECK_SHOW == TypeDefine.ITEM_DECK_SHOW.ON) && (i.TYPE == nowType) && (i.LEVEL == 1));
            for (int i = 0, cnt = allItemList.Count; i < cnt; ++i)
            {
                if (nowType == TypeDefine.ITEM_TYPE.GEAR && allItemList[i].SUB_TYPE != TypeDefine.ITEM_SUB_TYPE.NONE)
                    continue;
                if (XEntityManager.Instance.HasItem(allItemList[i].CODE))
                    continue;

                TypeDefine.InventoryItem notHaveItem = new TypeDefine.InventoryItem();
                notHaveItem.m_itemCode = allItemList[i].CODE;
                notHaveItem.m_level = allItemList[i].LEVEL;
                notHaveItem.m_skinCode = TypeDefine.ITEM_CODE.NONE;

                itemList.Add(notHaveItem);
            }
            itemList.Sort(comparer);

            for (int i = 0; i < itemList.Count; i++)
            {
                GameDesignData.ITEM_Table.Row table = GameDesignDataExtend.GetItemTable(itemList[i]);
                if (table != null)
                {
                    XUICard clone = NGUITools.AddChild(grid.gameObject, originCardPrefab).GetComponent<XUICard>();
                    clone.gameObject.SetActive(true);
                    clone.Init(itemList[i], false, true);
                    nowCardList.Add(clone);
                    clone.onClick += OnClickCard;
                }
            }
        }

        UIWidget scrollWidget = grid.GetComponent<UIWidget>();
        BoxCollider boxCollider = grid.GetComponent<BoxCollider>();
        if (scrollWidget != null && boxCollider != null)
        {
            // Sizes the collider and widget for three cards per row. Example: 7 cards give rowCnt
            // (7-1)/3 = 2, a collider 3 cells plus 10 high, centred one cell plus 5 down. An empty
            // grid gives rowCnt 0, because -1/3 truncates to 0, and one row's height.
            int rowCnt = (grid.transform.childCount - 1) / 3;
            boxCollider.center = new Vector3(boxCollider.center.x, grid.cellHeight * -0.5f * rowCnt - 5, 0);
            boxCollider.size = new Vector3(boxCollider.size.x, grid.cellHeight * (rowCnt + 1) + 10, 0);
            scrollWidget.width = (int)(boxCollider.size.x - grid.cellWidth * 0.5f);
            scrollWidget.height = (int)(boxCollider.size.y - grid.cellHeight * 0.5f);
        }
        // Lays out the cards and then moves the scroll view back to its start.
        grid.Reposition();
        this.itemList.ResetPosition();

        UpdateCardEquipIcon();
        // 탭에 느낌표 표시
        UpdateTabAlarms();
    }

    /// <summary>
    /// Lower grade comes first. Equal grades, or a missing row, fall back to item code with the
    /// higher code first, so this exactly reverses ComparerDescending. Example: two grade-2 items
    /// coded 10 and 20 give b-a = 10, which puts 20 first.
    /// </summary>
    private int ComparerAscending(TypeDefine.InventoryItem a, TypeDefine.InventoryItem b)
    {
        var aTable = GameDesignDataExtend.GetItemTable(a);
        var bTable = GameDesignDataExtend.GetItemTable(b);

        if (aTable == null || bTable == null || aTable.GRADE == bTable.GRADE)
            return (int)b.m_itemCode - (int)a.m_itemCode;

        return aTable.GRADE - bTable.GRADE;
    }

    /// <summary>
    /// Higher grade comes first. Ties, or a missing row, put the lower item code first.
    /// </summary>
    private int ComparerDescending(TypeDefine.InventoryItem a, TypeDefine.InventoryItem b)
    {
        var aTable = GameDesignDataExtend.GetItemTable(a);
        var bTable = GameDesignDataExtend.GetItemTable(b);

        if (aTable == null || bTable == null || aTable.GRADE == bTable.GRADE)
            return (int)a.m_itemCode - (int)b.m_itemCode;

        return bTable.GRADE - aTable.GRADE;
    }

    public void OnClickBackButton()
    {
        // Hides the first two markers and the home title. In game the screen hides itself and
        // tells the controller; elsewhere it closes the skin viewer and fades out over the lobby's
        // PopupFadeTime, or 0 when there is no lobby.
        object_Equiped[0].SetActive(false);
        object_Equiped[1].SetActive(false);

        XUIManager.Instance.SetVisible(TypeDefine.UI_CODE.HomeTitle, false);
        if (XSceneManager.CurrentSceneType == eSceneType.Ingame)
        {
            SetVisible(false);
            XUIIngameController ingame = XUIManager.Instance.GetUIUnit(TypeDefine.UI_CODE.IngameController) as XUIIngameController;
            if (ingame != null)
                ingame.OnCloseInventory();
        }
        else
        {
            if (XUISkinViewer.Instance != null)
                XUISkinViewer.Instance.Close(true);

            float fadeTime = 0;
            XUILobby lobby = (XUILobby)XUIManager.Instance.GetUIUnit(TypeDefine.UI_CODE.Lobby);
            if (lobby != null)
                fadeTime = lobby.PopupFadeTime;
            StartCoroutine(FadeOut(fadeTime));
        }

    }

    public override void OnClickHomeTitle()
    {
        OnClickBackButton();
    }

    //--------------------------------------------------------------------
    //   좌측 캐릭터 프리셋 영역
    //--------------------------------------------------------------------
    public void OnClickPreset1()
    {
        // The preset handlers pass zero-based indices. SwitchPreset ignores any index at or beyond
        // the player's preset count.
        SwitchPreset(0);
    }

    public void OnClickPreset2()
    {
        SwitchPreset(1);
    }

    public void OnClickPreset3()
    {
        SwitchPreset(2);
    }

    public void OnClickPreset4()
    {
        SwitchPreset(3);
    }

    public void OnClickPreset5()
    {
        SwitchPreset(4);
    }

    //--------------------------------------------------------------------
    //   우측 장비 리스트 영역 
    //--------------------------------------------------------------------
    public void OnClickCategoryChara()
    {
        // Tab handlers keep the current sort, and the sort handlers below keep the current tab.
        SwitchCategory(TypeDefine.ITEM_TYPE.CHARACTER, nowSort);
    }

    public void OnClickCategoryWeapon()
    {
        SwitchCategory(TypeDefine.ITEM_TYPE.WEAPON, nowSort);
    }

    public void OnClickCategoryGears()
    {
        SwitchCategory(TypeDefine.ITEM_TYPE.GEAR, nowSort);
    }

    public void OnClickSortDescend()
    {
        SwitchCategory(nowType, eSort.Grade_Descending);
    }

    public void OnClickSortAscend()
    {
        SwitchCategory(nowType, eSort.Grade_Ascending);
    }

    public void OnClickCard(XUICard _card)
    {
        // Selects the grid card and moves the button group onto it. Unowned cards get the not-have
        // buttons. Owned cards get the gear or non-gear button set, each showing upgrade in place
        // of detail when IsUpgradable holds.
        nowSelectedCard = _card;

        // Turning the group off and on again re-runs its OnEnable handlers even when it was
        // already shown.
        objectCardButtons.SetActive(false);
        objectCardButtons.SetActive(true);
        objectCardButtons.transform.position = _card.transform.position;

        if (XEntityManager.Instance.HasItem(_card.m_Table.CODE) == false) // 가지고 있지 않음
        {
            object_Not_Have_Buttons.SetActive(true);
            object_Have_Buttons.SetActive(false);
            object_Have_Buttons_Gear.SetActive(false);
        }
        else
        {
            object_Not_Have_Buttons.SetActive(false);
            object_Have_Buttons.SetActive(_card.m_Table.TYPE != TypeDefine.ITEM_TYPE.GEAR);
            object_Have_Buttons_Gear.SetActive(_card.m_Table.TYPE == TypeDefine.ITEM_TYPE.GEAR);

            bool isUpgradable = GameDesignDataExtend.IsUpgradable(_card.m_Table, _card.m_Exp);
            {
                if (object_btn_detail != null)
                    object_btn_detail.SetActive(!isUpgradable);
                if (object_btn_upgarde != null)
                    object_btn_upgarde.SetActive(isUpgradable);
                if (object_btn_detail_gear != null)
                    object_btn_detail_gear.SetActive(!isUpgradable);
                if (object_btn_upgarde_gear != null)
                    object_btn_upgarde_gear.SetActive(isUpgradable);
            }
        }

        // Scrolls the clipped list toward the tapped card. The target is the negative of the
        // card's position in panel space, each axis the view cannot scroll keeps its current
        // value, and y is lowered by cellHeight - 20, which is 180 for a 200-high cell.
        if (itemPanel != null && itemPanel.clipping != UIDrawCall.Clipping.None)
        {
            Vector3 offset = -itemPanel.cachedTransform.InverseTransformPoint(_card.transform.position);
            if( itemList.canMoveHorizontally == false )
                offset.x = itemPanel.cachedTransform.localPosition.x;
            if (itemList.canMoveVertically == false)
                offset.y = itemPanel.cachedTransform.localPosition.y;
            offset.y -= grid.cellHeight - 20;
            SpringPanel.Begin(itemPanel.cachedGameObject, offset, 6f);
        }
        // Lights the slots the selected card could be equipped into.
        Effect_Equip_Ready[0].SetActive(nowType == TypeDefine.ITEM_TYPE.CHARACTER);
        Effect_Equip_Ready[1].SetActive(nowType == TypeDefine.ITEM_TYPE.WEAPON);
        Effect_Equip_Ready[2].SetActive(nowType == TypeDefine.ITEM_TYPE.GEAR);
        Effect_Equip_Ready[3].SetActive(nowType == TypeDefine.ITEM_TYPE.GEAR);
    }

    public void OnClickPresetCard(XUICard _card)
    {
        if (_card == null || _card.m_Table == null || isEquipTweenNow == true)
            return;

        // Tapping a slot of another type switches tabs and selects that slot's item in the new
        // grid, but equips nothing.
        if (nowType != _card.m_Table.TYPE)
        {
            SwitchCategory(_card.m_Table.TYPE, nowSort);

            XUICard newCard = nowCardList.Find(i => (i.m_Table != null) && (i.m_Table.CODE == _card.m_Table.CODE));
            if (newCard != null)
                OnClickCard(newCard);

            NGUITools.PlaySound(audio_Preset_Tapchange);
            return;
        }

        // With nothing selected, the tap selects the matching list card; if that card is not in
        // the list, there is nothing to equip.
        if (nowSelectedCard == null)
        {
            XUICard newCard = nowCardList.Find(i => (i.m_Table != null) && (i.m_Table.CODE == _card.m_Table.CODE));
            if (newCard != null)
            {
                OnClickCard(newCard);
                NGUITools.PlaySound(audio_Preset_Tapchange);
            }
            return;
        }
        // Only an owned selection can be equipped; FindItem returning code NONE means the item is
        // not in the inventory.
        if (XEntityManager.Instance.FindItem(nowSelectedCard.m_Table.CODE).m_itemCode == TypeDefine.ITEM_CODE.NONE)
            return;

        if (_card.m_Table.TYPE != nowType)
            return;
        
        NGUITools.PlaySound(audio_Preset_Equip);
        //앞의 두종류는 type으로 구분
        switch( nowType )
        {
            case TypeDefine.ITEM_TYPE.CHARACTER: nowChangeSlot = TypeDefine.ITEM_SLOT.CHARACTER; break;
            case TypeDefine.ITEM_TYPE.WEAPON: nowChangeSlot = TypeDefine.ITEM_SLOT.WEAPON; break;
            case TypeDefine.ITEM_TYPE.GEAR: 
                //장비의 경우 프리셋창 카드를 선택해서 넘어온 경우 Gear1 로 장착
                nowChangeSlot = (_card == card_Presets[2]) ? TypeDefine.ITEM_SLOT.GEAR1 : TypeDefine.ITEM_SLOT.GEAR2;
                break;
        }
        CheckAndEquipCard(nowChangeSlot);
    }

    /// <summary>
    /// 장착하기
    /// </summary>
    private void CheckAndEquipCard(TypeDefine.ITEM_SLOT changeSlot)
    {
        // When the target slot already holds the selected code, nothing is sent. Either way the
        // selection is cleared afterwards. card_Presets is indexed by (byte)changeSlot, so the
        // slot values must follow hanger order.
        if (isEquipTweenNow == true || nowSelectedCard == null || nowSelectedCard.m_Table == null)
            return;
        //Change equip 전에 현재 선택된 카드와 지금 편성된 카드와 비교
        bool isAlreadyThisChangeSlot = (card_Presets[(byte)changeSlot].m_Table.CODE == nowSelectedCard.m_Table.CODE);

        nowChangeSlot = changeSlot;
        if (isAlreadyThisChangeSlot == false)
            ChangeEquip();

        //장착 후 카드 정보 지우기
        //Hanger에서 해당 카드 정보 비우기
        OnClickCardSelectOff();
    }

    /// <summary>
    /// True while any slot highlight is on. OnClickCard turns the highlights on and
    /// OnClickCardSelectOff turns them off.
    /// </summary>
    private bool IsClickedEquipButton
    {
        get
        { 
            for (int i = 0; i < Effect_Equip_Ready.Length; i++)
            {
                if (Effect_Equip_Ready[i].activeSelf == true)
                    return true;
            }

            return false;
        }
    }

    public void OnClickDetail()
    {
        // The detail screen is created once and reused, and this screen's GameObject is
        // deactivated while it shows. Owned items pass their inventory entry; unowned ones pass a
        // level-1 entry with no skin. exitUI is set to Inventory.
        if (nowSelectedCard == null) return;
        if( uiCardDetail == null)
            uiCardDetail = XUIManager.Instance.GenerateUIUnit(TypeDefine.UI_CODE.CardDetail, null) as XUICardDetail;

        //인벤토리는 끄고
        this.gameObject.SetActive(false);
        if (XEntityManager.Instance.HasItem(nowSelectedCard.m_Table.CODE))
            uiCardDetail.m_Item = XEntityManager.Instance.myInfo.m_inventory.Find(i => i.m_itemCode == nowSelectedCard.m_Table.CODE);
        else
        {
            TypeDefine.InventoryItem detailItem = new TypeDefine.InventoryItem();
            detailItem.m_itemCode = nowSelectedCard.m_Table.CODE;
            detailItem.m_level = 1;
            detailItem.m_skinCode = TypeDefine.ITEM_CODE.NONE;

            uiCardDetail.m_Item = detailItem;
        }

        XUICardDetail.exitUI = TypeDefine.UI_CODE.Inventory;
        uiCardDetail.SetVisible(true);
    }

    public void OnClickCardSelectOff()
    {
        // Clears the selection, the slot highlights and the card buttons. RefreshPresetUI and
        // SwitchCategory call this whenever cards are rebuilt.
        nowSelectedCard = null;
        for (int i = 0; i < Effect_Equip_Ready.Length; i++)
            Effect_Equip_Ready[i].SetActive(false);

        objectCardButtons.SetActive(false);
    }

    public void OnClickEquip()
    {
        // Works only for owned items. This button always puts gear into GEAR1, and
        // OnClickEquip_Gear2 puts it into GEAR2.
        if (nowSelectedCard == null || nowSelectedCard.m_Table == null || XEntityManager.Instance.HasItem(nowSelectedCard.m_Table.CODE) == false)
            return;

        TypeDefine.ITEM_SLOT changeSlot = TypeDefine.ITEM_SLOT.CHARACTER;
        switch (nowType)
        {
            case TypeDefine.ITEM_TYPE.CHARACTER: changeSlot = TypeDefine.ITEM_SLOT.CHARACTER; break;
            case TypeDefine.ITEM_TYPE.WEAPON: changeSlot = TypeDefine.ITEM_SLOT.WEAPON; break;
            case TypeDefine.ITEM_TYPE.GEAR: changeSlot = TypeDefine.ITEM_SLOT.GEAR1; break;
        }

        CheckAndEquipCard(changeSlot);
    }

    public void OnClickEquip_Gear2()
    {
        if (nowSelectedCard == null || nowSelectedCard.m_Table == null || XEntityManager.Instance.HasItem(nowSelectedCard.m_Table.CODE) == false)
            return;

        CheckAndEquipCard(TypeDefine.ITEM_SLOT.GEAR2);
    }

    private void ChangeEquip()
    {
        // Computes the cost as if the selection already filled nowChangeSlot: its COST replaces
        // that slot's cost, and the skins of every entry, the selection's included, raise the cap.
        // Skin rows are read at level 1 here. Example: cap 12, other slots costing 4+2+3 and a
        // selection costing 5 give 14 > 12, which is rejected with NOT_ENOUGH_COST and no change.
        if (nowSelectedCard == null)
            return;

        //자리를 바꾸거나 같은걸 제외하고 새로 끼워 넣을 때 Lv.제한이 걸려있는지 체크한다.
        int maxCost;
        GameDesignData.LEVEL_Table.Row levelTable = XTableManager.TableLevel.Get(XEntityManager.Instance.Level);
        if (levelTable == null)
            maxCost = 15;
        else
            maxCost = levelTable.MAX_GRADE_COUNT;

        int totalItemCost = 0;
        for (int i = 0; i < nowPresetInfo.m_itemList.Count; i++)
        {
            if (i == (byte)nowChangeSlot)
            {
                totalItemCost += nowSelectedCard.m_Table.COST;
                if (nowSelectedCard.m_SkinCode != TypeDefine.ITEM_CODE.NONE)
                {
                    GameDesignData.ITEM_Table.Row skin = GameDesignDataExtend.GetItemTable(nowSelectedCard.m_SkinCode, 1);
                    maxCost += skin == null ? 0 : skin.ADD_GRADE;
                }
            }
            else
            {
                GameDesignData.ITEM_Table.Row item = GameDesignDataExtend.GetItemTable(nowPresetInfo.m_itemList[i]);
                if (item != null)
                    totalItemCost += item.COST;
                if (nowPresetInfo.m_itemList[i].m_skinCode != TypeDefine.ITEM_CODE.NONE)
                {
                    GameDesignData.ITEM_Table.Row skin = GameDesignDataExtend.GetItemTable(nowPresetInfo.m_itemList[i].m_skinCode, 1);
                    maxCost += skin == null ? 0 : skin.ADD_GRADE;
                }

            }
        }

        if (maxCost < totalItemCost)
        {
            XUIManager.ShowMessagePopup(eMessagePopupType.NOT_ENOUGH_COST);
            objectCardButtons.SetActive(false);
            return;
        }

        isEquipTweenNow = true;

        // When the selection already sits in the other gear slot, the two gear entries swap places
        // instead of holding the same item twice. Otherwise the target slot is overwritten with
        // the selection's code, skin and level.
        bool changeGear = false;
        if (nowType == TypeDefine.ITEM_TYPE.GEAR)
        {
            changeGear = (nowChangeSlot == TypeDefine.ITEM_SLOT.GEAR1 && nowPresetInfo.m_itemList[3].m_itemCode == nowSelectedCard.m_Table.CODE) ||
                            (nowChangeSlot == TypeDefine.ITEM_SLOT.GEAR2 && nowPresetInfo.m_itemList[2].m_itemCode == nowSelectedCard.m_Table.CODE);
        }

        if (changeGear)
        {
            TypeDefine.PresetSlotItem tempItem = nowPresetInfo.m_itemList[2];
            nowPresetInfo.m_itemList[2] = nowPresetInfo.m_itemList[3];
            nowPresetInfo.m_itemList[3] = tempItem;
        }
        else
        {
            nowPresetInfo.m_itemList[(byte)nowChangeSlot] = new TypeDefine.PresetSlotItem(nowSelectedCard.m_Table.CODE, nowSelectedCard.m_SkinCode, nowSelectedCard.m_Level);
        }

        // The free preset is committed at once without sending anything. Other presets block the
        // screen and send the slot, code and swap flag.
        if (nowPresetInfo.m_presetSlot == XUIIngameController.FREE_PRESET_NUM)
        {
            OnPresetNetWorkEnd(true, TypeDefine.CGS_Result.PRESET_REGISTER__SUCCESS);
        }
        else
        {
            XUIManager.ShowBlockScreen = true;
            BSM_NetClient.Instance.Sender.Send_PresetRegister(nowPresetInfo.m_presetSlot, nowSelectedCard.m_Table.CODE, nowChangeSlot, changeGear);
        }
    }

    /// <summary>
    /// On success the working preset replaces the matching stored entry and becomes the new
    /// baseline, then gets a fresh list so later edits stay apart. On failure a popup shows the
    /// result and the working list is copied back from oldPresetInfo. Both paths redraw without
    /// restarting the hanger tweens and then start the equip tween.
    /// </summary>
    public void OnPresetNetWorkEnd(bool _bSuccess, TypeDefine.CGS_Result result)
    {
        XUIManager.ShowBlockScreen = false;
        if (_bSuccess == true)
        {
            int targetIdx = XEntityManager.Instance.myInfo.m_presetList.FindIndex(i => i.m_presetSlot == nowPresetInfo.m_presetSlot);
            if (0 <= targetIdx)
            {
                XEntityManager.Instance.myInfo.m_presetList[targetIdx] = nowPresetInfo;
                oldPresetInfo = nowPresetInfo; // 원복 상태 저장용
                nowPresetInfo.m_itemList = new List<TypeDefine.PresetSlotItem>(oldPresetInfo.m_itemList);
            }
        }
        else
        {
            XUIManager.ShowMessagePopup(eMessagePopupType.SERVER_CONNECT_FAIL, "프리셋 변경 정보 저장에 실패했습니다.\n" + result.ToString());
            nowPresetInfo.m_itemList = new List<TypeDefine.PresetSlotItem>(oldPresetInfo.m_itemList);
            isEquipTweenNow = false;
        }

        RefreshPresetUI(false);
        StartEquipTween();
    }

    /// <summary>
    /// Finds the grid card whose code now fills nowChangeSlot and flies the new slot card from it
    /// to its hanger. If no such card is listed, it only clears isEquipTweenNow. A card left from
    /// an earlier tween goes back to its hanger first.
    /// </summary>
    public void StartEquipTween()
    {
        Transform fromTransform = null;
        TypeDefine.ITEM_CODE listCode = nowPresetInfo.m_itemList[(byte)nowChangeSlot].m_itemCode;
        for (int i = 0; i < nowCardList.Count; i++)
        {
            if (nowCardList[i].m_Table != null && nowCardList[i].m_Table.CODE == listCode)
                fromTransform = nowCardList[i].transform;
        }
        if (fromTransform == null)
        {
            isEquipTweenNow = false;
            return;
        }

        XUICard currentCard = card_Presets[(byte)nowChangeSlot];
        if (beforeTweenCard != null && beforeTweenTo != null)
        {
            AddChild(beforeTweenTo, beforeTweenCard.transform);
        }

        beforeTweenCard = currentCard;
        beforeTweenTo = CardHangers[(byte)nowChangeSlot].transform;

        AddChild(tweenCardChange.transform, currentCard.transform);
        if (tweenCardPosition != null)
        {
            tweenCardChange.transform.position = fromTransform.position;
            // The position tween works in local space: it starts at the carrier's local position
            // after the carrier is placed over the grid card, and ends at the hanger's local
            // position.
            tweenCardPosition.from = tweenCardChange.transform.localPosition;
            tweenCardPosition.to = beforeTweenTo.localPosition;
        }
        if (tweenCardScale != null)
        {
            tweenCardScale.from = fromTransform.localScale;
            tweenCardScale.to = beforeTweenTo.localScale;
        }

        tweenCardChange.SetActive(true);
        tweenCardChange_End.SetActive(false);
    }

    /// <summary>
    /// Restores the carrier's alpha, returns the card to its hanger, hides the carrier and shows
    /// the end effect at the hanger. beforeTweenTo is not cleared, so the end effect needs an
    /// earlier StartEquipTween to have set it.
    /// </summary>
    public void OnEquipTweenFinish()
    {
        if (tweenWidget != null)
            tweenWidget.alpha = 1.0f;
        if (beforeTweenCard != null && beforeTweenTo != null)
        {
            AddChild(beforeTweenTo, beforeTweenCard.transform);
            beforeTweenCard = null;
        }

        tweenCardChange.SetActive(false);
        tweenCardChange_End.transform.position = beforeTweenTo.transform.position;
        tweenCardChange_End.SetActive(true);
        isEquipTweenNow = false;
    }

    /// <summary>
    /// Reparents the child but restores its local position, rotation and scale afterwards. The
    /// child therefore takes the same offsets under the new parent, instead of the world placement
    /// that Unity's parent setter keeps.
    /// </summary>
    public void AddChild(Transform parent, Transform child)
    {
        Vector3 childPos = child.localPosition;
        Quaternion childRot = child.localRotation;
        Vector3 childScale = child.localScale;
        child.parent = parent;
        child.localPosition = childPos;
        child.localRotation = childRot;
        child.localScale = childScale;
    }

    private bool IsAlreadyEquip(int code)
    {
        int findCode = nowPresetInfo.m_itemList.FindIndex(i => (int)i.m_itemCode == code);
        return 0 < findCode;
    }

    private bool IsChangePreset()
    {
        bool change = false;
        if (oldPresetInfo.m_itemList == null)
            return nowPresetInfo.m_itemList == null ? false : true;

        for (int i = 0; i < oldPresetInfo.m_itemList.Count; i++)
        {
            if (oldPresetInfo.m_itemList[i].m_itemCode != nowPresetInfo.m_itemList[i].m_itemCode)
            {
                change = true;
                break;
            }
        }

        return change;
    }

    public void RefreshUI()
    {
        // OnClickBackButton 호출하면 꺼지기 때문에 무조건 Set해준다.
        byte targetPresetNum = nowPreset;
        // The sentinels push SwitchPreset and SwitchCategory past their early returns. The grid
        // goes back to the character tab and keeps the current sort.
        nowPreset = byte.MaxValue;
        nowType = TypeDefine.ITEM_TYPE.ENUM_MAX;
        SwitchPreset(targetPresetNum);
        SwitchCategory(TypeDefine.ITEM_TYPE.CHARACTER, nowSort);
    }

    /// <summary>
    /// For each tab, scans the inventory items of that type. The first upgradable item stops the
    /// scan and shows the upgrade mark; otherwise the new mark shows if any scanned item is new.
    /// Both marks are cleared first, and upgrade takes priority over new.
    /// </summary>
    private void UpdateTabAlarms()
    {
        // 탭에 알림 느낌표 표시
        bool isUpgradeAlarm = false;
        bool isNewAlarm = false;
        GameDesignData.ITEM_Table.Row itemRow;
        TypeDefine.ITEM_TYPE[] itemTypes = { TypeDefine.ITEM_TYPE.CHARACTER, TypeDefine.ITEM_TYPE.WEAPON, TypeDefine.ITEM_TYPE.GEAR };

        // 타입별로 업그레이드 / NEW 뜨는 optionalobject가 다르기 때문에 타입별로 뿌려줌
        for (int i = 0; i < itemTypes.Length; i++)
        {
            isUpgradeAlarm = false;
            isNewAlarm = false;
            cardAlarms[i].SetNewEnable(false);
            cardAlarms[i].SetUpgradeEnable(false);
            // 지정 타입의 탭에 알림이 생길 조건이 있는지를 체크하는 것
            for (int j = 0; j < XEntityManager.Instance.myInfo.m_inventory.Count; j++)
            {
                itemRow = GameDesignDataExtend.GetItemTable(XEntityManager.Instance.myInfo.m_inventory[j].m_itemCode, XEntityManager.Instance.myInfo.m_inventory[j].m_level);

                if (itemRow == null || itemRow.TYPE != itemTypes[i])
                    continue;

                isUpgradeAlarm = GameDesignDataExtend.IsUpgradable(XEntityManager.Instance.myInfo.m_inventory[j]);
                isNewAlarm = isNewAlarm || GameDesignDataExtend.IsNew(itemRow);

                if (isUpgradeAlarm)
                    break;
            }

            // 업그레이드가 뜨는 아이템이 있으면 업그레이드 마크를 켬
            if (isUpgradeAlarm)
            {
                cardAlarms[i].SetUpgradeEnable(true);
            }
            // 업그레이드 마크는 켜지지 않았고 NEW가 뜨는 아이템이 있으면 NEW 마크를 켬
            else if (isNewAlarm)
            {
                cardAlarms[i].SetNewEnable(true);
            }
        }
    }

    /// <summary>
    /// Re-initialises each grid card from the current inventory. Unowned cards are skipped because
    /// the Find result then carries another code. Unless the working list is empty, it then reloads
    /// the preset from stored data, dropping unsaved edits, and redraws the panel and the tab
    /// alarms.
    /// </summary>
    public override void UpdateParam()
    {
        base.UpdateParam();
        //무기 업그레이드 했을 때 반영
        for (int i = 0, cnt = nowCardList.Count; i < cnt; ++i)
        {
            if (nowCardList[i].m_Table == null)
                continue;

            TypeDefine.InventoryItem inventoryItem = XEntityManager.Instance.myInfo.m_inventory.Find(item => item.m_itemCode == nowCardList[i].m_Table.CODE);
            if (inventoryItem.m_itemCode != nowCardList[i].m_Table.CODE)
                continue;

            nowCardList[i].Init(inventoryItem, true, false);
        }

        //착용된 무기 업그레이드 했을 때 반영
        if (nowPresetInfo.m_itemList == null || nowPresetInfo.m_itemList.Count <= 0)
            return;

        oldPresetInfo = XEntityManager.Instance.myInfo.m_presetList.Find(i => i.m_presetSlot == nowPreset);
        if (oldPresetInfo.m_itemList == null)
        {
            nowPresetInfo.m_presetSlot = nowPreset;
            nowPresetInfo.m_itemList = new List<TypeDefine.PresetSlotItem>(XEntityManager.Instance.myInfo.m_presetList[0].m_itemList);
        }
        else
        {
            nowPresetInfo = oldPresetInfo;
            nowPresetInfo.m_itemList = new List<TypeDefine.PresetSlotItem>(oldPresetInfo.m_itemList);
        }

        RefreshPresetUI();

        // 알림 표시 팝업에도 반영
        UpdateTabAlarms();
    }

    //---------------------------------------------------------------------------------------------------
    // DBG Debug
    //---------------------------------------------------------------------------------------------------

    private void InitItemCodePopup()
    {
        // Fills the debug list with every code whose level-1 row is a character, weapon or gear
        // and is not of the MAPTRIGGER sub-type.
        debugPopupList.Clear();

        GameDesignData.ITEM_Table.Row itemTable;
        foreach (TypeDefine.ITEM_CODE code in TypeDefine.ITEM_CODE.GetValues())
        {
            itemTable = XTableManager.GetItemTable(code, 1);
            if (itemTable == null || itemTable.SUB_TYPE == TypeDefine.ITEM_SUB_TYPE.MAPTRIGGER)
                continue;

            switch (itemTable.TYPE)
            {
                case TypeDefine.ITEM_TYPE.CHARACTER:
                case TypeDefine.ITEM_TYPE.WEAPON:
                case TypeDefine.ITEM_TYPE.GEAR:
                    debugPopupList.AddItem(code.ToString());
                    break;
            }
        }
    }

    private void InitItemCodeByType()
    {
        // Same as the list above, but limited to the current tab's type.
        debugPopupList.Clear();

        GameDesignData.ITEM_Table.Row itemTable;
        foreach (TypeDefine.ITEM_CODE code in TypeDefine.ITEM_CODE.GetValues())
        {
            itemTable = XTableManager.GetItemTable(code, 1);
            if (itemTable == null || itemTable.TYPE != nowType || itemTable.SUB_TYPE == TypeDefine.ITEM_SUB_TYPE.MAPTRIGGER)//폭군은 안배포하도록
                continue;

            debugPopupList.AddItem(code.ToString());
        }
    }

    public void OnChangePopupList()
    {
        // OnClickCreateItem parses this label back into an item code.
        debugSelectedItem.text = debugPopupList.value;
    }

    public void OnClickCreateItem()
    {
        TypeDefine.ITEM_CODE code;
        // Asks the server for the parsed item at level 1. It returns early when the item is
        // already owned and its row has a type other than NONE. Rows of type NONE request a count
        // of 60, and every other case requests 999999.
        TypeDefine.ITEM_CODE.TryParse(debugSelectedItem.text, out code);

        // 이미 존재하는 아이템인지 check 한다.
        int targetIndex = XEntityManager.Instance.myInfo.m_inventory.FindIndex((i) => i.m_itemCode == code);
        GameDesignData.ITEM_Table.Row itemTable = XTableManager.GetItemTable(code, 1);
        if (0 <= targetIndex && itemTable != null && itemTable.TYPE != TypeDefine.ITEM_TYPE.NONE)
        {
            // 기본 마스터리가 기본 제공이 되면서 패킷은 파일상에 남아있지만 실제 쓰진 않기 때문에 체크를 두어야함
            return;
        }

        int cnt = 999999;
        if (itemTable != null && itemTable.TYPE == TypeDefine.ITEM_TYPE.NONE)
            cnt = 60;
        //서버에게 만들어달라고 명령
        BSM_NetClient.Instance.Sender.Send_Develop_Item_Create(code, 1, 1, cnt);
    }

    public void OnClickPresetSlotOpen()
    {
        // Requests another preset slot only while the player has fewer than five.
        if (5 <= XEntityManager.Instance.myInfo.m_presetList.Count)
            return;
        BSM_NetClient.Instance.Sender.Send_Develop_New_Preset();
    }

    void OnDrawGizmos()
    {
        // Draws the touch area in the editor as a cyan wire box, centred between the two corners
        // and sized by their difference.
        if (viewPort_TouchtopLeft == null || viewPort_TouchbottomRight == null) return;
        Gizmos.color = Color.cyan;
        Vector3 center = (viewPort_TouchtopLeft.transform.position + viewPort_TouchbottomRight.transform.position) * 0.5f;
        Vector3 size = new Vector3(viewPort_TouchtopLeft.position.x - viewPort_TouchbottomRight.transform.position.x, viewPort_TouchtopLeft.position.y - viewPort_TouchbottomRight.transform.position.y, viewPort_TouchtopLeft.position.z - viewPort_TouchbottomRight.transform.position.z); ;
        Gizmos.DrawWireCube(center, size);
    }
}
