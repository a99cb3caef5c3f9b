/*
 * Shows one matched player's card: name, clan, score, profile statistics and the cards of one or
 * more equipment presets, plus a set of info panels shown one at a time. Initialize must run
 * first: it stores the matching record, trims the panels when the current map has presets off,
 * fills placeholders, requests or applies a profile, draws presets and shows the first panel.
 * SetProfile later replaces the placeholder statistics, and the SetPresetInfo overloads redraw
 * preset cards, taking them from an object pool when one exists. OnClickSwithInfo and EndTween
 * cycle the InfoObject panels, with IsRotating blocking clicks while a 0.2 second swap is pending.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using TypeDefine;
using GameDesignData;
public class XUIMatching_PresetInfo : XUIBase
{
    /// <summary>
    /// Tint for the info mark that matches the shown panel; color_Info_Off tints all the other
    /// marks.
    /// </summary>
    public Color color_Info_On = Color.white;
    public Color color_Info_Off = Color.clear;

    [Serializable]
    public class XUIMatching_PresetInfo_Presets
    {
        //For Profile
        public UITexture iconProfile;

        //For Info
        public UILabel info_labelName;
        /// <summary>
        /// Parents under which SetPresetInfo places the character, weapon and two gear cards; a
        /// null hanger skips that card.
        /// </summary>
        public GameObject CardHanger_Chara;
        public GameObject CardHanger_Weapon;
        public GameObject CardHanger_Gear1;
        public GameObject CardHanger_Gear2;

        public UILabel label_charaName;
        public UILabel label_UltimateGearName;
        public UITexture texture_UltimateGear;

        //For Use
        [HideInInspector]
        public XUICard cardCharacter;
        /// <summary>
        /// These card references survive between redraws so SetPresetInfo can return the previous
        /// card to the pool before attaching a new one.
        /// </summary>
        [HideInInspector]
        public XUICard cardWeapon;
        [HideInInspector]
        public XUICard cardGear1;
        [HideInInspector]
        public XUICard cardGear2;
    }
    /// <summary>
    /// Filled in the inspector; SetPresetInfo draws into element 0 for any index past its end.
    /// </summary>
    public XUIMatching_PresetInfo_Presets[] Presets;

    /// <summary>
    /// Last profile applied by SetProfile; starts as the type's default value.
    /// </summary>
    protected TypeDefine.ProfileInfo m_Profile = default(TypeDefine.ProfileInfo);

    /// <summary>
    /// Selects the middle-size card prefabs instead of the small ones.
    /// </summary>
    public bool UseMiddleCard = false;
    public UILabel labelName;
    public UILabel labelClan;
    public UILabel labelScore;
    public UILabel label_win;
    public UILabel label_kill;
    public UILabel label_gameScore;
    public UILabel label_win_perc;
    public UILabel label_kill_perc;
    public UILabel label_score_perc;

    public UISprite sprite_Kill;
    public UISprite sprite_Score;
    public UITexture texture_tier_img;
    public UITexture texture_guild;

    public GameObject readyMark;

    /// <summary>
    /// Panels cycled by OnClickSwithInfo; Initialize may replace this array with a shorter one.
    /// </summary>
    public Transform[] InfoObject;
    public UISprite[] sprite_InfoMarks;
    /// <summary>
    /// The shown panel is parented here and the outgoing one under OffParentObject, and each
    /// parent's tween is restarted on a swap.
    /// </summary>
    public Transform TotalParentObject;
    public Transform OffParentObject;

    public GameObject[] object_presetNum;

    /// <summary>
    /// Matching record stored by Initialize; SetPresetInfo(int) writes its m_selectPreset.
    /// </summary>
    [HideInInspector]
    public TypeDefine.ClientMatchingInfo m_matchingInfo;
    /// <summary>
    /// Preset slot numbers currently drawn, one per Presets element, compared by
    /// SetPresetInfo(List&lt;byte&gt;) to skip unchanged slots.
    /// </summary>
    [HideInInspector]
    public List<byte> m_listPresetIndex;

    /// <summary>
    /// Index of the panel currently under TotalParentObject.
    /// </summary>
    protected int nowInfoIndex = 0;
    /// <summary>
    /// Set while a panel swap is pending; EndTween clears it.
    /// </summary>
    protected bool IsRotating = false;
    
    /// <summary>
    /// Must run before the other members, since they all read m_matchingInfo.
    /// </summary>
    public virtual void Initialize(TypeDefine.ClientMatchingInfo _matchingInfo, List<byte> _listPresetIndex)
    {
        GameDesignData.MAP_Table.Row tableData = XTableManager.TableMap.Get(XEntityManager.Instance.nowMapCode);
        // With presets off for the current map, the middle info panel, the preset number objects
        // and the last info mark are removed.
        if(tableData != null && tableData.PRESET_USE == TypeDefine.MAP_PRESET_USE.OFF)
        {
            // InfoObject를 3개 가지고있으면 2개만 쓸 수 있도록 조정

            if(3 <= InfoObject.Length)
            {
                // Keeps panels 0 and 2 and hides panel 1, so with three panels the cycle becomes
                // 0, 2.
                Transform[] newInfoObject = new Transform[2];
                newInfoObject[0] = InfoObject[0];
                newInfoObject[1] = InfoObject[2];
                InfoObject[1].gameObject.SetActive(false);
                InfoObject = newInfoObject;
            }

            for (int i = 0; i < object_presetNum.Length; ++i)
            {
                object_presetNum[i].SetActive(false);
            }

            // presetNum오브젝트에서 프리셋을 변경하기위한 옵션을 모두 off 시킨다
            if (sprite_InfoMarks != null && 3 <= sprite_InfoMarks.Length)
            {
                // Drops the last mark: with 3 marks, marks 0 and 1 stay and mark 2 is hidden,
                // matching the two remaining panels.
                UISprite[] newInfoMarks = new UISprite[sprite_InfoMarks.Length - 1];
                for (int i = 0; i < sprite_InfoMarks.Length; ++i)
                {
                    if (i < newInfoMarks.Length)
                    {
                        newInfoMarks[i] = sprite_InfoMarks[i];
                    }
                    else
                    {
                        sprite_InfoMarks[i].cachedGameObject.SetActive(false);
                    }
                }
                sprite_InfoMarks = newInfoMarks;
            }
        }

        m_matchingInfo = _matchingInfo;

        // Profile
        if (XUIManager.Instance.GetUIUnit(TypeDefine.UI_CODE.WaitingRoom) != null && m_matchingInfo.m_actorType == TypeDefine.ACTOR_TYPE.PLAYER)
        {
            // Only in the waiting room UI and for player actors: another player's profile is
            // requested over the network, while the local player's cached last profile is applied
            // at once.
            if (m_matchingInfo.m_summaryInfo.m_playerID != XEntityManager.Instance.myInfo.m_accountData.m_summaryInfo.m_playerID)
                BSM_NetClient.Instance.Sender.Send_Get_Profile(m_matchingInfo.m_summaryInfo.m_playerID);
            else
                SetProfile(XEntityManager.Instance.GetLastProfile);
        }

        // Info 등록
        if (labelName != null)
        {
            // In game the display name comes from the live entity, matched by nickname in the room
            // actor list; with no matching actor or entity the matching record's nickname is used.
            if (XSceneManager.CurrentSceneType == eSceneType.Ingame)
            {
                // 인게임일 시 RoomActorInfo를 찾아서 감
                RoomActorInfo roomActorInfo = XEntityManager.Instance.nowRoomActorInfo.Find(i => i.m_nickname.Equals(m_matchingInfo.m_summaryInfo.m_nickname));
                XRootEntity otherActor = roomActorInfo == null ? null : XEntityManager.Instance.GetEntity(roomActorInfo.m_actorId);

                if(otherActor != null)
                    labelName.text = otherActor.dispNickName;
                else
                    labelName.text = m_matchingInfo.m_summaryInfo.m_nickname;
            }
            else
            {
                labelName.text = m_matchingInfo.m_summaryInfo.m_nickname;
            }
        }

        if (labelClan != null)
        {
            // A clan ID of 0 hides the clan label.
            labelClan.gameObject.SetActive(m_matchingInfo.m_clanID != 0 );
            labelClan.text = m_matchingInfo.m_clanName;
        }

        if (labelScore != null)
            labelScore.text = m_matchingInfo.m_eloScore.ToString();

        // All panels start hidden; the OnClickSwithInfo call at the end activates the first one.
        for (int i = 0; i < InfoObject.Length; ++i)
        {
            InfoObject[i].gameObject.SetActive(false);
        }

        for (int i = 0; i < Presets.Length; ++i)
        {
            // Profile Icon
            if (Presets[i].iconProfile != null)
                XUpdateManager.SetBadgeTexture(ICON_TYPE.PROFILE, m_matchingInfo.m_profileIcon, Presets[i].iconProfile);

            // Preset Nickname
            if (Presets[i].info_labelName != null)
                Presets[i].info_labelName.text = m_matchingInfo.m_summaryInfo.m_nickname;
        }

        // Placeholder statistics, kept until SetProfile overwrites them.
        if (label_win != null)
            label_win.text = "-%";
        if (label_kill != null)
            label_kill.text = "-/R";
        if (label_gameScore != null)
            label_gameScore.text = "-/R";
        if (label_win_perc != null)
            label_win_perc.text = "TOP -%";
        if (label_kill_perc != null)
        {
            label_kill_perc.text = "TOP -%";
            label_score_perc.text = "TOP -%";
        }
        if(sprite_Kill != null)
        {
            sprite_Kill.fillAmount = 0;
            sprite_Score.fillAmount = 0;
        }

        // A given index list draws one preset per slot; otherwise only the selected preset is
        // drawn, into slot 0.
        if (_listPresetIndex != null)
        {
            SetPresetInfo(_listPresetIndex);
        }
        else
        {
            PresetSlotInfo presetSlotInfo = m_matchingInfo.m_presetInfo.Find(i => i.m_presetSlot == m_matchingInfo.m_selectPreset);
            SetPresetInfo(presetSlotInfo);
        }

        if (texture_guild != null)
        {
            XUpdateManager.SetBadgeTexture(ICON_TYPE.CLAN, m_matchingInfo.m_clanMark, texture_guild);
        }

        // Child tables are flagged to lay out again because their contents just changed.
        UITable[] tables = base.gameObject.GetComponentsInChildren<UITable>();
        for (int i = 0; i < tables.Length; ++i)
            tables[i].repositionNow = true;

        // Starting at the last index lets OnClickSwithInfo wrap to 0: with three panels, index 2
        // is moved off and panel 0 is shown.
        nowInfoIndex = InfoObject.Length - 1;
        IsRotating = false;

        SetReady(false);

        OnClickSwithInfo();
    }

    public void SetPresetInfo(int presetNum)
    {
        // Out-of-range numbers select preset 0; with 2 presets, both 5 and -1 become 0.
        if (m_matchingInfo.m_presetInfo.Count <= presetNum || presetNum < 0)
            m_matchingInfo.m_selectPreset = 0;
        else
            m_matchingInfo.m_selectPreset = presetNum;
        
        PresetSlotInfo presetSlotInfo = m_matchingInfo.m_presetInfo.Find(i => i.m_presetSlot == m_matchingInfo.m_selectPreset);
        // A slot with no item list falls back to the first preset entry.
        if (presetSlotInfo.m_itemList == null)
            presetSlotInfo = m_matchingInfo.m_presetInfo[0];
			
        SetPresetInfo(presetSlotInfo, 0);
    }

    public void SetPresetInfo(List<byte> newList)
    {
        // Stops at the shorter of the new list and Presets, so extra entries are ignored.
        for (int i = 0; i < newList.Count && i < Presets.Length; ++i)
        {
            // 바뀌었을때만 호출합니다.
            if (m_listPresetIndex == null || m_listPresetIndex.Count <= i || m_listPresetIndex[i] != newList[i])
            {
                PresetSlotInfo presetSlotInfo = m_matchingInfo.m_presetInfo.Find(info => info.m_presetSlot == newList[i]);

                if (presetSlotInfo.m_itemList == null)
                    SetPresetInfo(m_matchingInfo.m_presetInfo[0], i);
                else
                    SetPresetInfo(presetSlotInfo, i);
            }
        }

        // Stored for the comparison on the next call.
        m_listPresetIndex = newList;
    }

    /// <summary>
    /// Item list order is character, weapon, gear 1, gear 2; a null item list draws nothing.
    /// </summary>
    public void SetPresetInfo(PresetSlotInfo _presetInfo, int presetListIndex = 0)
    {
        // An index past the end of Presets draws into the first slot.
        XUIMatching_PresetInfo_Presets input = Presets.Length <= presetListIndex ? Presets[0] : Presets[presetListIndex];

        if (_presetInfo.m_itemList == null)
            return;

        // Character
        PresetSlotItem itemData = _presetInfo.m_itemList[0];
        GameDesignData.ITEM_Table.Row itemTable = itemData.GetItemTable();

        // The local player's cards are initialized from their own inventory items, other players'
        // cards from the preset slot data.
        bool IsUseInventoryItem = (m_matchingInfo.m_summaryInfo.m_playerID == XEntityManager.Instance.myInfo.m_accountData.m_summaryInfo.m_playerID);

        if (itemTable != null && input.CardHanger_Chara != null)
        {
            XUICard itemCard = null;

            // With a pool available, the old card returns to it and a pooled copy of the grade
            // prefab is attached with a reset transform; otherwise the hanger is cleared and a
            // fresh instance is added.
            if (XActionManager.ActionData != null)
            {
                if (input.cardCharacter != null)
                    XActionManager.ActionData.ReleaseMPObject(input.cardCharacter.gameObject);

                input.CardHanger_Chara.transform.DestroyChildrenSafe();
                GameObject charprefab = UseMiddleCard ? GameDesignDataExtend.GetCardPrefabMiddle(itemTable.GRADE).gameObject : GameDesignDataExtend.GetCardPrefabSmall(itemTable.GRADE).gameObject;
                charprefab = XActionManager.ActionData.GetMPObject(charprefab, false);

                AddChild(input.CardHanger_Chara.transform, charprefab.transform);
                charprefab.SetActive(true);

                itemCard = charprefab.GetComponent<XUICard>();
            }
            else
            {
                input.CardHanger_Chara.transform.DestroyChildrenSafe();
                GameObject charprefab = UseMiddleCard ? GameDesignDataExtend.GetCardPrefabMiddle(itemTable.GRADE).gameObject : GameDesignDataExtend.GetCardPrefabSmall(itemTable.GRADE).gameObject;
                itemCard = NGUITools.AddChild(input.CardHanger_Chara, charprefab).GetComponent<XUICard>();
            }

            if (IsUseInventoryItem)
            {
                InventoryItem inventoryItem = XEntityManager.Instance.FindItem(itemData.m_itemCode);
                itemCard.Init(inventoryItem, true);
            }
            else
            {
                itemCard.Init(itemData, true);
            }

            input.cardCharacter = itemCard;
        }

        if (itemTable != null)
        {
            if (input.label_charaName != null)
            {
                input.label_charaName.text = GameDesignDataExtend.GetLocalize(itemTable.NAME);
            }

            // The character item's CLASS_ACTION_ITEM leads to a second item whose name and icon
            // fill the ultimate gear fields.
            GameDesignData.ITEM_Table.Row classChargeTable = GameDesignDataExtend.GetItemTable(itemTable.CLASS_ACTION_ITEM, 1);
            if (classChargeTable != null)
            {
                if (input.label_UltimateGearName != null)
                {
                    input.label_UltimateGearName.text = GameDesignDataExtend.GetLocalize(classChargeTable.NAME);
                }

                if (input.texture_UltimateGear != null)
                {
                    GameDesignData.RESOURCE_Table.Row thumbnail = XTableManager.TableResource.Get(classChargeTable.ICON);

                    // The target texture travels with the load request under the "texture" key,
                    // and XUpdateManager.Open starts the load.
                    load_t load = new load_t(gameObject, XUpdateManager.SetTexture, thumbnail);
                    load.Put("texture", input.texture_UltimateGear);
                    XUpdateManager.Open(load);
                }
            }
        }

        // Weapon
        itemData = _presetInfo.m_itemList[1];
        // The weapon card goes through the same pooled or fresh card steps as the character card.
        itemTable = itemData.GetItemTable();
        if (itemTable != null && input.CardHanger_Weapon != null)
        {
            XUICard itemCard = null;

            if (XActionManager.ActionData != null)
            {
                if (input.cardWeapon != null)
                    XActionManager.ActionData.ReleaseMPObject(input.cardWeapon.gameObject);

                input.CardHanger_Weapon.transform.DestroyChildrenSafe();
                GameObject weaponprefab = UseMiddleCard ? GameDesignDataExtend.GetCardPrefabMiddle(itemTable.GRADE).gameObject : GameDesignDataExtend.GetCardPrefabSmall(itemTable.GRADE).gameObject;
                weaponprefab = XActionManager.ActionData.GetMPObject(weaponprefab, false);

                AddChild(input.CardHanger_Weapon.transform, weaponprefab.transform);
                weaponprefab.SetActive(true);

                itemCard = weaponprefab.GetComponent<XUICard>();
            }
            else
            {
                input.CardHanger_Weapon.transform.DestroyChildrenSafe();
                GameObject weaponprefab = UseMiddleCard ? GameDesignDataExtend.GetCardPrefabMiddle(itemTable.GRADE).gameObject : GameDesignDataExtend.GetCardPrefabSmall(itemTable.GRADE).gameObject;
                itemCard = NGUITools.AddChild(input.CardHanger_Weapon, weaponprefab).GetComponent<XUICard>();
            }

            if (IsUseInventoryItem)
            {
                InventoryItem inventoryItem = XEntityManager.Instance.FindItem(itemData.m_itemCode);
                itemCard.Init(inventoryItem, true);
            }
            else
            {
                itemCard.Init(itemData, true);
            }

            input.cardWeapon = itemCard;
        }

        // 캔드 - 3 // 피지컬 훈련 - 6
        bool isCandTest = (BSM_NetClient.Instance.gameMode == DEFINE_GAME_MODE.NONE || BSM_NetClient.Instance.gameMode == DEFINE_GAME_MODE.NONE);

        // Gear1
        itemData = _presetInfo.m_itemList[2];
        itemTable = itemData.GetItemTable();
        if (itemTable != null && input.CardHanger_Gear1 != null)
        {
            XUICard itemCard = null;

            if (XActionManager.ActionData != null)
            {
                if (input.cardGear1 != null)
                    XActionManager.ActionData.ReleaseMPObject(input.cardGear1.gameObject);

                input.CardHanger_Gear1.transform.DestroyChildrenSafe();

                GameObject charprefab = null;

                // When the game mode is NONE, the gear cards use the lock variants of the grade
                // prefab.
                if (isCandTest)
                {
                    charprefab = UseMiddleCard ? GameDesignDataExtend.GetCardPrefabMiddle_Lock(itemTable.GRADE).gameObject : GameDesignDataExtend.GetCardPrefabSmall_Lock(itemTable.GRADE).gameObject;
                }
                else
                {
                    charprefab = UseMiddleCard ? GameDesignDataExtend.GetCardPrefabMiddle(itemTable.GRADE).gameObject : GameDesignDataExtend.GetCardPrefabSmall(itemTable.GRADE).gameObject;
                }
                charprefab = XActionManager.ActionData.GetMPObject(charprefab, false);

                AddChild(input.CardHanger_Gear1.transform, charprefab.transform);
                charprefab.SetActive(true);

                itemCard = charprefab.GetComponent<XUICard>();
            }
            else
            {
                input.CardHanger_Gear1.transform.DestroyChildrenSafe();

                GameObject charprefab = null;

                if (isCandTest)
                {
                    charprefab = UseMiddleCard ? GameDesignDataExtend.GetCardPrefabMiddle_Lock(itemTable.GRADE).gameObject : GameDesignDataExtend.GetCardPrefabSmall_Lock(itemTable.GRADE).gameObject;
                }
                else
                {
                    charprefab = UseMiddleCard ? GameDesignDataExtend.GetCardPrefabMiddle(itemTable.GRADE).gameObject : GameDesignDataExtend.GetCardPrefabSmall(itemTable.GRADE).gameObject;
                }

                itemCard = NGUITools.AddChild(input.CardHanger_Gear1, charprefab).GetComponent<XUICard>();
            }

            if (IsUseInventoryItem)
            {
                InventoryItem inventoryItem = XEntityManager.Instance.FindItem(itemData.m_itemCode);
                itemCard.Init(inventoryItem, true);
            }
            else
            {
                itemCard.Init(itemData, true);
            }

            input.cardGear1 = itemCard;
        }

        // Gear2
        itemData = _presetInfo.m_itemList[3];
        itemTable = itemData.GetItemTable();
        // Gear 2 repeats the Gear 1 steps, including the lock prefab choice.
        if (itemTable != null && input.CardHanger_Gear2 != null)
        {
            XUICard itemCard = null;

            if (XActionManager.ActionData != null)
            {
                if (input.cardGear2 != null)
                    XActionManager.ActionData.ReleaseMPObject(input.cardGear2.gameObject);

                input.CardHanger_Gear2.transform.DestroyChildrenSafe();

                GameObject charprefab = null;

                if (isCandTest)
                {
                    charprefab = UseMiddleCard ? GameDesignDataExtend.GetCardPrefabMiddle_Lock(itemTable.GRADE).gameObject : GameDesignDataExtend.GetCardPrefabSmall_Lock(itemTable.GRADE).gameObject;
                }
                else
                {
                    charprefab = UseMiddleCard ? GameDesignDataExtend.GetCardPrefabMiddle(itemTable.GRADE).gameObject : GameDesignDataExtend.GetCardPrefabSmall(itemTable.GRADE).gameObject;
                }

                charprefab = XActionManager.ActionData.GetMPObject(charprefab, false);

                AddChild(input.CardHanger_Gear2.transform, charprefab.transform);
                charprefab.SetActive(true);

                itemCard = charprefab.GetComponent<XUICard>();
            }
            else
            {
                input.CardHanger_Gear2.transform.DestroyChildrenSafe();

                GameObject charprefab = null;

                if (isCandTest)
                {
                    charprefab = UseMiddleCard ? GameDesignDataExtend.GetCardPrefabMiddle_Lock(itemTable.GRADE).gameObject : GameDesignDataExtend.GetCardPrefabSmall_Lock(itemTable.GRADE).gameObject;
                }
                else
                {
                    charprefab = UseMiddleCard ? GameDesignDataExtend.GetCardPrefabMiddle(itemTable.GRADE).gameObject : GameDesignDataExtend.GetCardPrefabSmall(itemTable.GRADE).gameObject;
                }

                itemCard = NGUITools.AddChild(input.CardHanger_Gear2, charprefab).GetComponent<XUICard>();
            }

            // (itemCard == Card 오브젝트, m_matchingInfo == 상대 매칭 정보, itemData == 상대 프리셋 정보)
            if (IsUseInventoryItem)
            {
                InventoryItem inventoryItem = XEntityManager.Instance.FindItem(itemData.m_itemCode);
                itemCard.Init(inventoryItem, true);
            }
            else
            {
                itemCard.Init(itemData, true);
            }

            input.cardGear2 = itemCard;
        }
    }

    /// <summary>
    /// Parenting keeps the world transform, so local position, rotation and scale are reset to seat
    /// the card exactly on its hanger.
    /// </summary>
    public void AddChild(Transform parent, Transform child)
    {
        child.parent = parent;

        child.localPosition = Vector3.zero;
        child.localRotation = Quaternion.identity;
        child.localScale = Vector3.one;
    }

    /// <summary>
    /// Without a readyMark this does nothing.
    /// </summary>
    public void SetReady(bool _bReady)
    {
        if (readyMark != null)
            readyMark.SetActive(_bReady);
    }

    //현재 시즌의 프로필 정보를 불러옴
    public void SetProfile(CGS_Packet.PKT_GS_C_GET_PROFILE pkt)
    {
        // A packet with no profile list leaves the shown statistics unchanged.
        if (pkt.m_profileList == null)
            return;

        //현재 시즌의 프로필 정보를 가져옴
        Int16 nowSeason = XEntityManager.Instance.myInfo.m_accountData.m_seasonID;

        // Picks the profile for the local account's current season; with no match Find yields the
        // type's default value.
        TypeDefine.ProfileInfo Profile = pkt.m_profileList.Find(i => i.m_seasonID == nowSeason);
      
        SetProfile(Profile);
    }

    public void SetProfile(TypeDefine.ProfileInfo profile)
    {
        m_Profile = profile;

        // Competition games always show CONTROL statistics; other game types show the current game
        // mode's.
        TypeDefine.DEFINE_GAME_MODE searchMode = TypeDefine.DEFINE_GAME_MODE.CONTROL;

        if (BSM_NetClient.Instance.gameType != TypeDefine.GAME_TYPE.COMPETITION)
            searchMode = BSM_NetClient.Instance.gameMode;

        //출력할 데이터 
        TypeDefine.ProfileBaseModeInfo BaseModeInfo = GameDesignDataExtend.GetModeData<TypeDefine.ProfileBaseModeInfo>(m_Profile, searchMode);
       
        if (BaseModeInfo != null)
        {
            // Rates are fractions shown as truncated percentages, so 0.537 becomes "53%"; averages
            // are truncated to whole numbers.
            if (label_win != null)
                label_win.text = string.Format("{0}%", (int)(BaseModeInfo.m_winRate * 100));
            if (label_kill != null)
                label_kill.text = string.Format("{0}/R", (int)BaseModeInfo.m_avgKill);
            if (label_gameScore != null)
                label_gameScore.text = string.Format("{0}/R", (int)BaseModeInfo.m_avgScore);

            // Rank percentages and bars are filled only for CONTROL data; for other modes the
            // percentage labels are cleared.
            if (BaseModeInfo.m_mode == DEFINE_GAME_MODE.CONTROL)
            {
                // A top rate of 0.2 shows "TOP 20%".
                if (label_win_perc != null)
                    label_win_perc.text = string.Format("TOP {0}%", (int)(BaseModeInfo.m_rankInfo.m_winTopRate * 100));
                if (label_kill_perc != null)
                    label_kill_perc.text = string.Format("TOP {0}%", (int)(BaseModeInfo.m_rankInfo.m_avgKillTopRate * 100));
                if (label_score_perc != null)
                    label_score_perc.text = string.Format("TOP {0}%", (int)(BaseModeInfo.m_rankInfo.m_avgScoreTopRate * 100));

                //TEN MODE 데이터만 존재
                if (sprite_Kill != null)
                    sprite_Kill.fillAmount = (1 - BaseModeInfo.m_rankInfo.m_avgKillTopRate);
                // Bars fill to one minus the top rate, so a top rate of 0.2 fills to 0.8 and a
                // higher rank gives a fuller bar.
                if (sprite_Score != null)
                    sprite_Score.fillAmount = (1 - BaseModeInfo.m_rankInfo.m_avgScoreTopRate);
            }
            else
            {
                if (label_win_perc != null)
                    label_win_perc.text = string.Empty;

                if (label_kill_perc != null)
                    label_kill_perc.text = string.Empty;

                if (label_score_perc != null)
                    label_score_perc.text = string.Empty;
            }
        }
                
        //TIER 아이콘 출력 
        if (texture_tier_img != null)
            XUpdateManager.SetTierIcon(GameDesignDataExtend.GetSeasonTable((short)m_Profile.m_eloScore), texture_tier_img);
    }

    /// <summary>
    /// Moves the shown panel under OffParentObject and the next one under TotalParentObject,
    /// restarting each parent's tween; the index wraps to 0 after the last panel.
    /// </summary>
    public void OnClickSwithInfo()
    {
        // A click during a pending swap is ignored until EndTween runs.
        if (IsRotating)
            return;

        IsRotating = true;

        if (InfoObject == null || InfoObject.Length <= 0)
            return;

        //마지막에 있던 데이터 새로운 위치로 이동
        var oldscale = InfoObject[nowInfoIndex].localScale;
        // Local scale and position are saved before reparenting and restored after, because
        // changing the parent keeps the world transform instead.
        var oldPos = InfoObject[nowInfoIndex].localPosition;
        InfoObject[nowInfoIndex].parent = OffParentObject;
        InfoObject[nowInfoIndex].localScale = oldscale;
        InfoObject[nowInfoIndex].localPosition = oldPos;
        InfoObject[nowInfoIndex].gameObject.SetActive(true);
        OffParentObject.GetComponent<XTweenResetEnable>().OnEnable();

        //다른거 출력
        ++nowInfoIndex;
        if (InfoObject.Length <= nowInfoIndex)
        {
            nowInfoIndex = 0;
        }
        oldscale = InfoObject[nowInfoIndex].localScale;
        oldPos = InfoObject[nowInfoIndex].localPosition;
        InfoObject[nowInfoIndex].parent = TotalParentObject;
        InfoObject[nowInfoIndex].localScale = oldscale;
        InfoObject[nowInfoIndex].localPosition = oldPos;
        InfoObject[nowInfoIndex].gameObject.SetActive(true);
        TotalParentObject.GetComponent<XTweenResetEnable>().OnEnable();

        // Mark i is lit only when it matches the shown panel index.
        for (int i = 0; i < sprite_InfoMarks.Length; ++i)
        {
            sprite_InfoMarks[i].color = (nowInfoIndex == i ? color_Info_On : color_Info_Off);
        }

        // EndTween is invoked by name 0.2 seconds later.
        Invoke("EndTween", 0.2f);
    }

    public void EndTween()
    {
        // Hides every panel except the shown one, including the one just moved off, then allows
        // the next click.
        for (int i = 0; i < InfoObject.Length; ++i)
        {
            if (i != nowInfoIndex)
                InfoObject[i].gameObject.SetActive(false);
        }

        IsRotating = false;
    }
}
