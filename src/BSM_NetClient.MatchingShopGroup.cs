/*
 * Handles server responses for matching, the waiting room, items, the shop, purchases, reward
 * boxes, groups and clans. Each handler takes one packet and usually checks its result with
 * IsSuccess first. On success it copies server values into the XEntityManager singleton or into
 * static fields on UI classes, such as XUIShop.productList, XUILobby.rewardBoxList and
 * XUIMatching_Group.memberList. It then refreshes a UI unit that already exists, sets a static
 * update flag for a UI to pick up, or loads a scene. Some handlers depend on static lists that
 * earlier responses filled, so the order in which responses arrive matters.
 */
using System;
using System.Collections;
using UnityEngine;

public partial class BSM_NetClient : MonoBehaviour, CAG_Packet.AG_C_Global_ReceiveHandle, CGS_Packet.GS_C_Global_ReceiveHandle, RenleVex.HS_C_Global_ReceiveHandle
{
    /// <summary>
    /// Stores the matching data from a successful completion, then takes either the waiting-room
    /// path or the timed scene load. A failed result shows its enum name in a popup and returns
    /// before any state is changed.
    /// </summary>
    public void Handle_GS_C_COMPLETE_MATCHING(CGS_Packet.PKT_GS_C_COMPLETE_MATCHING pkt)
    {
        if (pkt.m_result != TypeDefine.CGS_Result.COMPLETE_MATCHING__SUCCESS)
        {
            XUIManager.ShowMessagePopup(eMessagePopupType.SERVER_CONNECT_FAIL, pkt.m_result.ToString());
            return;
        }

        // Map code, participant list, matching id, game type and game mode are kept here so that
        // later scenes and handlers can read them after this packet is gone.
        XEntityManager.Instance.nowMapCode = pkt.m_mapCode;
        XEntityManager.Instance.nowMatchingInfo = pkt.m_matchingList;
        matchingID = pkt.m_matchingID;
        gameType = pkt.m_gameType;
        gameMode = pkt.m_gameMode;

        // Looks up the local player's entry by player ID to read its team. The local player is
        // expected to be in the server's participant list.
        TypeDefine.ClientMatchingInfo myInfo = XEntityManager.Instance.nowMatchingInfo.Find(i => i.m_summaryInfo.m_playerID == XEntityManager.Instance.myInfo.m_accountData.m_summaryInfo.m_playerID);
        myTeam = myInfo.m_team;

        // Live matches set up replay recording. Replay sessions instead start with a fresh
        // highlight score record.
        if (IsReplayMode == false)
        {
            InitRecordReplay();
        }
        else
        {
            m_HighScoreInfo = new HIGHLIGHT_SCORE_INFO();
        }

        // Mode NONE skips the success popup and scene load and reports ready to the waiting room
        // at once. Any other mode runs the coroutine on XSceneManager, so the coroutine's lifetime
        // follows that object rather than this component.
        if (gameMode == TypeDefine.DEFINE_GAME_MODE.NONE)
        {
            Sender.Send_WAITROOM_READY();
        }
        else
        {
            XSceneManager.Instance.StartCoroutine(MatchingSuccess());
        }
    }

    /// <summary>
    /// Shows the success popup only while the group UI is visible. It then waits one second less
    /// than the GAME_INSERT_TIME global value before loading the Waiting scene. For example, a
    /// value of 5 gives a 4-second wait, and a value of 1 or less gives a delay of zero or below.
    /// </summary>
    IEnumerator MatchingSuccess()
    {
        XUIMatching_Group ui = XUIManager.Instance.GetUIUnit(TypeDefine.UI_CODE.Group) as XUIMatching_Group;
        if (ui != null && ui.Visible == true)
        {
            ui.ShowMatchingSuccessPopup();
        }

        float delay = GameDesignDataExtend.GetGV(TypeDefine.GLOBALVARIABLE_CODE.GAME_INSERT_TIME) - 1f;

        yield return new WaitForSeconds(delay);
        XSceneManager.Instance.LoadScene(eSceneType.Wating, true);
    }

    public void Handle_GS_C_WAITROOM_CHANGE_ITEM(CGS_Packet.PKT_GS_C_WAITROOM_CHANGE_ITEM pkt)
    {
    }

    /// <summary>
    /// Marks the given player as ready in the waiting-room UI. If that UI is not loaded, the notice
    /// is dropped.
    /// </summary>
    public void Handle_GS_C_WAITROOM_READY(CGS_Packet.PKT_GS_C_WAITROOM_READY pkt)
    {
        XUIMatching_Waiting ui = XUIManager.Instance.GetUIUnit(TypeDefine.UI_CODE.WaitingRoom) as XUIMatching_Waiting;
        if (ui != null)
        {
            ui.SetReady(pkt.m_playerID, true);
        }
    }

    /// <summary>
    /// roomID and the observer target reset are applied before the result check, so both change
    /// even when starting the game fails.
    /// </summary>
    public void Handle_GS_C_START_INGAME(CGS_Packet.PKT_GS_C_START_INGAME pkt)
    {
        roomID = pkt.m_gameRoomId;

        XObserver.observerTargetID = 0;

        if (IsSuccess(pkt.m_result) == false)
        {
            XUIManager.ShowMessagePopup(eMessagePopupType.SERVER_CONNECT_FAIL, pkt.m_result.ToString());

            // On failure inside the Matching scene, only the group UI's matching is stopped. From
            // any other scene, the participant list is cleared and the client returns to the
            // Matching scene.
            if (XSceneManager.CurrentSceneType == eSceneType.Matching)
            {
                XUIMatching_Group matchUI = XUIManager.Instance.GetUIUnit(TypeDefine.UI_CODE.Group) as XUIMatching_Group;
                if (matchUI != null)
                {
                    matchUI.StopMatching();
                }
            }
            else
            {
                XEntityManager.Instance.nowMatchingInfo.Clear();
                XSceneManager.Instance.LoadScene(eSceneType.Matching, true);
            }
        }
        else
        {
            // On success the client logs in to the host server with the auth token and the room id
            // it just stored.
            Sender.Send_Login_HostServer(AuthGameToken, roomID, false, 0L);
        }
    }
    /// <summary>
    /// Forwards the preset save result to the inventory UI. If that UI is not loaded, the response
    /// is dropped and no state changes.
    /// </summary>
    public void Handle_GS_C_PRESET_REGISTER(CGS_Packet.CGS_Status_Info info, CGS_Packet.PKT_GS_C_PRESET_REGISTER pkt)
    {
        XUIInventory invUI = XUIManager.Instance.GetUIUnit(TypeDefine.UI_CODE.Inventory) as XUIInventory;

        if (invUI == null)
        {
            return;
        }

        if (IsSuccess(info, pkt.m_result) == false)
        {
            invUI.OnPresetNetWorkEnd(false, pkt.m_result);
            return;
        }

        invUI.OnPresetNetWorkEnd(true, pkt.m_result);
    }

    public void Handle_GS_C_ITEM_UPGRADE(CGS_Packet.CGS_Status_Info info, CGS_Packet.PKT_GS_C_ITEM_UPGRADE pkt)
    {
        // The block screen is lifted before the result check, so a failed upgrade still unblocks
        // input.
        XUIManager.ShowBlockScreen = false;

        if (IsSuccess(info, pkt.m_result) == false)
        {
            XUIManager.ShowMessagePopup(eMessagePopupType.SERVER_CONNECT_FAIL, pkt.m_result.ToString());
            return;
        }

        // levelUp must be computed before Level is overwritten further down, because a later
        // comparison would read the new level. For example, level 4 with a packet level of 5 gives
        // true.
        bool levelUp = XEntityManager.Instance.Level < pkt.m_level;

        // Replaces the whole inventory entry with the server's item data. If the item code is not
        // in the inventory, the inventory is left unchanged.
        int findIndex = XEntityManager.Instance.myInfo.m_inventory.FindIndex(i => i.m_itemCode == pkt.m_itemData.m_itemCode);

        if (0 <= findIndex)
        {
            XEntityManager.Instance.myInfo.m_inventory[findIndex] = pkt.m_itemData;
        }

        // Every preset slot holding the upgraded item gets the new level, not just the first
        // match. Each slot is copied out, changed and stored back, so the change reaches the list
        // even when the element is a value type.
        for (int i = 0, cnt_i = XEntityManager.Instance.myInfo.m_presetList.Count; i < cnt_i; i++)
        {
            for (int j = 0, cnt_j = XEntityManager.Instance.myInfo.m_presetList[i].m_itemList.Count; j < cnt_j; j++)
            {
                if (XEntityManager.Instance.myInfo.m_presetList[i].m_itemList[j].m_itemCode == pkt.m_itemData.m_itemCode)
                {
                    TypeDefine.PresetSlotItem preset = XEntityManager.Instance.myInfo.m_presetList[i].m_itemList[j];
                    preset.m_level = pkt.m_itemData.m_level;
                    XEntityManager.Instance.myInfo.m_presetList[i].m_itemList[j] = preset;
                }
            }
        }

        XEntityManager.Instance.Gold = pkt.m_lastGold;
        XEntityManager.Instance.Exp = pkt.m_exp;
        XEntityManager.Instance.Level = pkt.m_level;

        // The card upgrade UI is created on demand when it does not exist yet, then shown with the
        // new item data and the levelUp flag.
        XUICardUpgrade cardUpgradeUI = XUIManager.Instance.GetUIUnit((TypeDefine.UI_CODE.CardUpgrade)) as XUICardUpgrade;

        if (cardUpgradeUI == null)
        {
            cardUpgradeUI = XUIManager.Instance.GenerateUIUnit((TypeDefine.UI_CODE.CardUpgrade), null) as XUICardUpgrade;
        }

        cardUpgradeUI.SetVisible(true);
        cardUpgradeUI.SetCardUpgradeResult(pkt.m_itemData, levelUp);
    }

    public void Handle_GS_C_PLAYER_TUTORIAL_SAVE(CGS_Packet.CGS_Status_Info info, CGS_Packet.PKT_GS_C_PLAYER_TUTORIAL_SAVE pkt)
    {
        // Overwrites tutorial progress without checking the status info.
        XEntityManager.Instance.myInfo.m_accountData.m_tutorialProgress = pkt.m_state;
    }

    public void Handle_GS_C_WAITROOM_PRESET_CHANGE(CGS_Packet.PKT_GS_C_WAITROOM_PRESET_CHANGE pkt)
    {
        // Passes another player's preset change to the waiting-room UI if it is loaded.
        XUIMatching_Waiting ui = XUIManager.Instance.GetUIUnit(TypeDefine.UI_CODE.WaitingRoom) as XUIMatching_Waiting;
        if (ui != null)
        {
            ui.OnReceiveChangePreset(pkt.m_playerID, pkt.m_presetSlotList);
        }
    }

    public void Handle_GS_C_DEVELOPMENT_CHEAT_ADD_ITEM(CGS_Packet.CGS_Status_Info info, CGS_Packet.PKT_GS_C_DEVELOPMENT_CHEAT_ADD_ITEM pkt)
    {
        if (IsSuccess(info, pkt.m_result) == false)
        {
            return;
        }

        // A missing item is added as a new entry built from the packet's code, level and expiry.
        // An existing entry is read out, updated and written back.
        int findIndex = XEntityManager.Instance.myInfo.m_inventory.FindIndex(i => i.m_itemCode == pkt.m_code);

        if (findIndex < 0)
        {
            TypeDefine.InventoryItem item = new TypeDefine.InventoryItem(pkt.m_code, pkt.m_level, 0, TypeDefine.ITEM_CODE.NONE, pkt.m_expireTime);

            XEntityManager.Instance.myInfo.m_inventory.Add(item);
        }
        else
        {
            TypeDefine.InventoryItem item = XEntityManager.Instance.myInfo.m_inventory[findIndex];

            item.m_level = pkt.m_level;
            item.m_expriy = pkt.m_expireTime;
            // The packet's count is written into the entry's m_exp field.
            item.m_exp = pkt.m_count;

            XEntityManager.Instance.myInfo.m_inventory[findIndex] = item;
        }

        XUIInventory ui = XUIManager.Instance.GetUIUnit(TypeDefine.UI_CODE.Inventory) as XUIInventory;

        if (ui != null)
        {
            ui.RefreshUI();
        }
    }

    public void Handle_GS_C_DEVELOPMENT_CHEAT_NEW_PRESET(CGS_Packet.CGS_Status_Info info, CGS_Packet.PKT_GS_C_DEVELOPMENT_CHEAT_NEW_PRESET pkt)
    {
        if (IsSuccess(info, pkt.m_result) == false)
        {
            return;
        }

        // Appends the new preset without checking whether it duplicates an existing one.
        XEntityManager.Instance.myInfo.m_presetList.Add(pkt.m_newPreset);

        XUIInventory ui = XUIManager.Instance.GetUIUnit(TypeDefine.UI_CODE.Inventory) as XUIInventory;

        if (ui != null)
        {
            ui.RefreshUI();
        }
    }

    public void Handle_GS_C_DEVELOPMENT_CHEAT_ADD_GOLD_GEM(CGS_Packet.CGS_Status_Info info, CGS_Packet.PKT_GS_C_DEVELOPMENT_CHEAT_ADD_GOLD_GEM pkt)
    {
        // Gold and bonus gem are set to the server totals without a result check.
        XEntityManager.Instance.Gold = pkt.m_lastGold;
        XEntityManager.Instance.BonusGem = pkt.m_lastBonusGem;
    }

    public void Handle_GS_C_CHANGE_SKIN(CGS_Packet.CGS_Status_Info info, CGS_Packet.PKT_GS_C_CHANGE_SKIN pkt)
    {
        if (IsSuccess(info, pkt.m_result) == false)
        {
            return;
        }
        XUISkinPage ui = XUIManager.Instance.GetUIUnit(TypeDefine.UI_CODE.SkinPage) as XUISkinPage;

        if (ui != null)
        {
            // The skin page gets a flag that is true only when the status info equals
            // TIMEOUT_STATUS, together with the packet.
            ui.OnReceiveSkinChange((info == CGS_Packet.CGS_Status_Info.TIMEOUT_STATUS), pkt);
        }
    }

    public void Handle_GS_C_GET_PERSON_SHOP_LIST(CGS_Packet.CGS_Status_Info info, CGS_Packet.PKT_GS_C_GET_PERSON_SHOP_LIST pkt)
    {
        // The block screen is cleared before the result check, so the wait overlay from the
        // request is removed even on failure.
        XUIManager.ShowBlockScreen = false;


        if (IsSuccess(info, pkt.m_result) == false)
        {
            return;
        }

        XUIShop.productList = pkt.m_productList;
        // The stored refresh time is two seconds after the server's value. For example, a server
        // time of 12:00:00 is stored as 12:00:02.
        XUIShop.refreshTime = pkt.m_refreshTime.AddSeconds(2);

        // While the skin page is visible, only its skin cards are rebuilt and the shop UI is not
        // touched.
        if (XUIManager.Instance.GetVisible(TypeDefine.UI_CODE.SkinPage))
        {
            XUISkinPage skinUI = XUIManager.Instance.GetUIUnit(TypeDefine.UI_CODE.SkinPage) as XUISkinPage;
            skinUI.InitializeSkinCards();
        }
        else
        {
            XUIShop ui = XUIManager.Instance.GetUIUnit(TypeDefine.UI_CODE.Shop) as XUIShop;
            if (ui == null)
            {
                ui = (XUIShop)XUIManager.Instance.GenerateUIUnit(TypeDefine.UI_CODE.Shop, null);
            }

            // A hidden shop opens, hiding the lobby, only when the lobby's shop-click flag is set.
            // Otherwise the method returns early and the flag reset below is skipped. A shop that
            // is already visible just updates its popup.
            if (ui.Visible == false)
            {
                if (XUILobby.bClickShop == false)
                {
                    return;
                }

                XUIManager.Instance.SetVisible(TypeDefine.UI_CODE.Lobby, false);
                ui.SetVisible(true);
            }
            else
            {
                ui.UpdatePopup(false);
            }
        }

        // The click flag is cleared so that a later list response does not open the shop unless
        // the player clicks again.
        XUILobby.bClickShop = false;
    }

    public void Handle_GS_C_BUY_SHOP(CGS_Packet.CGS_Status_Info info, CGS_Packet.PKT_GS_C_BUY_SHOP pkt)
    {
        XUIManager.ShowBlockScreen = false;

        // On failure the fail popup is shown. A REFRESH result also turns the block screen back on
        // and requests a new shop list, and the list handler above lifts the block screen when
        // that reply arrives.
        if (IsSuccess(info, pkt.m_result) == false)
        {
            XUIManager.ShowMessagePopup(eMessagePopupType.BUY_SHOP_ITEM_FAIL);
            if (pkt.m_result == TypeDefine.CGS_Result.BUY_SHOP__REFRESH)
            {
                XUIManager.ShowBlockScreen = true;
                Instance.Sender.Send_Person_Shop_List();
            }
            return;
        }

        // Bought items are inserted one by one. Gold, real gem and bonus gem are then replaced
        // with the server's totals rather than adjusted locally.
        for (int i = 0; i < pkt.m_resultItemList.Count; i++)
        {
            XEntityManager.Instance.InsertItem(pkt.m_resultItemList[i]);
        }

        XEntityManager.Instance.Gold = pkt.m_lastGold;
        XEntityManager.Instance.RealGem = pkt.m_lastGem;
        XEntityManager.Instance.BonusGem = pkt.m_lastBonusGem;

        // A product code of NONE skips the product list update and the shop and skin UI refresh.
        if (pkt.m_product.m_code != TypeDefine.SHOP_CODE.NONE)
        {
            // The list is walked backwards so that RemoveAt does not shift entries that have not
            // been visited yet. Removal keeps scanning for more entries with the same code, while
            // a replacement stops the loop.
            for (int i = XUIShop.productList.Count - 1; i >= 0; i--)
            {
                if (XUIShop.productList[i].m_code == pkt.m_product.m_code)
                {
                    // The shop row is read for the ASIA region code. A code with no row leaves
                    // that list entry as it is.
                    GameDesignData.SHOP_Table.Row shopData = XTableManager.TableShop.Get(pkt.m_product.m_code, TypeDefine.COUNTRYCODE_REGIONAL_CODE.ASIA);
                    if (shopData == null)
                    {
                        continue;
                    }

                    // Item products with a positive buy limit are dropped once the buy count
                    // reaches that limit. For example, limit 3 with a buy count of 3 is removed. A
                    // limit of 0 never removes, and the entry is replaced with the updated product
                    // instead.
                    if (shopData.TYPE == TypeDefine.DEFINE_SHOP_TYPE.ITEM && shopData.BUY_LIMIT > 0 && shopData.BUY_LIMIT <= pkt.m_product.m_buyCount)
                    {
                        XUIShop.productList.RemoveAt(i);
                        continue;
                    }

                    XUIShop.productList[i] = pkt.m_product;
                    break;
                }
            }

            XUIShop ui = XUIManager.Instance.GetUIUnit(TypeDefine.UI_CODE.Shop) as XUIShop;
            if (ui != null)
            {
                ui.UpdatePopup(false);
            }

            XUISkinPage skinUI = XUIManager.Instance.GetUIUnit(TypeDefine.UI_CODE.SkinPage) as XUISkinPage;
            if (skinUI != null)
            {
                skinUI.InitializeSkinCards();
            }
        }

        // After a successful purchase, the shop's detail popup is hidden and the success popup is
        // shown.
        XUIShop shopUI = XUIManager.Instance.GetUIUnit(TypeDefine.UI_CODE.Shop) as XUIShop;
        shopUI.detailPopup.gameObject.SetActive(false);

        XUIManager.ShowMessagePopup(eMessagePopupType.BUY_SHOP_ITEM_SUCCESS);
    }

    public void Handle_GS_C_GOOGLE_INAPP_PURCHASE(CGS_Packet.CGS_Status_Info info, CGS_Packet.PKT_GS_C_GOOGLE_INAPP_PURCHASE pkt)
    {
        XUIManager.ShowBlockScreen = false;

        // A failure shows the result name in the purchase-fail popup. Success does nothing further
        // in this handler.
        if (IsSuccess(info, pkt.m_result) == false)
        {
            XUIManager.ShowMessagePopup(eMessagePopupType.IAP_PURCHASE_FAIL, pkt.m_result.ToString(), 0);
            return;
        }

    }

    public void Handle_GS_C_VERIFY_GOOGLE_BILLING(CGS_Packet.CGS_Status_Info info, CGS_Packet.PKT_GS_C_VERIFY_GOOGLE_BILLING pkt)
    {
        XUIManager.ShowBlockScreen = false;

        switch (pkt.m_result)
        {
            // SUCCESS and ALREADY_CONSUM are both treated as a good verification. Every other
            // result shows the purchase-fail popup.
            case TypeDefine.CGS_Result.VERIFY_GOOGLE_BILLING__SUCCESS:
            case TypeDefine.CGS_Result.VERIFY_GOOGLE_BILLING__ALREADY_CONSUM:
                {
                    break;
                }

            default:
                {
                    XUIManager.ShowMessagePopup(eMessagePopupType.IAP_PURCHASE_FAIL, pkt.m_result.ToString(), 0);
                    return;
                }
        }
    }

    public void Handle_GS_C_GET_PLAYER_REWARD_BOX(CGS_Packet.CGS_Status_Info info, CGS_Packet.PKT_GS_C_GET_PLAYER_REWARD_BOX pkt)
    {
        XUIManager.ShowBlockScreen = false;

        if (IsSuccess(info, pkt.m_result) == false)
        {
            return;
        }

        // Replaces the reward box list and both reward timers. Each timer is pushed two seconds
        // past the server's value, the same way the shop refresh time is.
        XUILobby.rewardBoxList = pkt.m_rewardBoxList;
        XUILobby.freeCardTime = pkt.m_freeRewardTime;
        XUILobby.victoryPackTime = pkt.m_medalRewardTime;

        XUILobby.freeCardTime = XUILobby.freeCardTime.AddSeconds(2);
        XUILobby.victoryPackTime = XUILobby.victoryPackTime.AddSeconds(2);
        // lastRewardTime is stamped with the local clock, not ServerTime.
        XUILobby.lastRewardTime = System.DateTime.Now;

        XUILobby ui = XUIManager.Instance.GetUIUnit(TypeDefine.UI_CODE.Lobby) as XUILobby;
        if (ui != null && ui.Visible == true)
        {
            ui.InitBox();
        }
    }

    public void Handle_GS_C_GET_REWARD_BOX_ITEM(CGS_Packet.CGS_Status_Info info, CGS_Packet.PKT_GS_C_GET_REWARD_BOX_ITEM pkt)
    {
        XUIManager.ShowBlockScreen = false;

        if (IsSuccess(info, pkt.m_result) == false)
        {
            return;
        }

        // Timers are set from this response with the same two-second offset used when the box list
        // is loaded.
        XUILobby.freeCardTime = pkt.m_freeRewardTime;
        XUILobby.victoryPackTime = pkt.m_medalRewardTime;

        XUILobby.freeCardTime = XUILobby.freeCardTime.AddSeconds(2);
        XUILobby.victoryPackTime = XUILobby.victoryPackTime.AddSeconds(2);

        // The opened box is looked up in the list before it is replaced below, so the box-open
        // screen gets that box's info even if the new list no longer holds it.
        TypeDefine.RewardBoxInfo boxInfo = XUILobby.rewardBoxList.Find(x => x.m_slotIndex == pkt.m_slotIndex);
        XUIBoxOpen.rewardItem = pkt.m_getItemList;
        XUIBoxOpen.boxInfo = boxInfo;

        XUILobby.rewardBoxList = pkt.m_rewardBoxList;

        for (int i = 0; i < pkt.m_resultItemList.Count; i++)
        {
            XEntityManager.Instance.InsertItem(pkt.m_resultItemList[i]);
        }

        XEntityManager.Instance.Gold = pkt.m_totalGold;
        XEntityManager.Instance.BonusGem = pkt.m_totalBonusGem;

        // The BoxOpen scene reads the reward items and box info that were just stored on
        // XUIBoxOpen.
        XSceneManager.Instance.LoadScene(eSceneType.BoxOpen, true);
    }

    public void Handle_GS_C_ACTIVE_REWARD_BOX(CGS_Packet.CGS_Status_Info info, CGS_Packet.PKT_GS_C_ACTIVE_REWARD_BOX pkt)
    {
        if (IsSuccess(info, pkt.m_result) == false)
        {
            return;
        }

        // Updates the active time of the first box in the matching slot only. The entry is copied
        // out, changed and written back, so the update reaches the list for value-type elements.
        for (int i = 0; i < XUILobby.rewardBoxList.Count; i++)
        {
            if (XUILobby.rewardBoxList[i].m_slotIndex == pkt.m_slotIndex)
            {
                TypeDefine.RewardBoxInfo temp = XUILobby.rewardBoxList[i];
                temp.m_activeTime = pkt.m_activeTime;
                XUILobby.rewardBoxList[i] = temp;
                break;
            }
        }

        // InitBox runs whenever the lobby UI exists, even if it is hidden.
        XUILobby ui = XUIManager.Instance.GetUIUnit(TypeDefine.UI_CODE.Lobby) as XUILobby;
        if (ui != null && ui != null)
        {
            ui.InitBox();
        }
    }

    public void Handle_GS_C_SERVER_TIME(CGS_Packet.CGS_Status_Info info, CGS_Packet.PKT_GS_C_GET_SERVER_TIME pkt)
    {
        if (IsSuccess(info, pkt.m_result) == false)
        {
            return;
        }

        // ServerTime is replaced only on a successful result.
        ServerTime = pkt.m_time;
    }

    public void Handle_GS_C_DEVELOPMENT_CHEAT_ADD_REWARD_BOX(CGS_Packet.CGS_Status_Info info, CGS_Packet.PKT_GS_C_DEVELOPMENT_CHEAT_ADD_REWARD_BOX pkt)
    {
        if (IsSuccess(info, pkt.m_result) == false)
        {
            return;
        }

        // Same update as the reward box list handler, with the same two-second timer offset, but
        // the block screen and lastRewardTime are left unchanged.
        XUILobby.rewardBoxList = pkt.m_rewardBoxList;
        XUILobby.freeCardTime = pkt.m_freeRewardTime;
        XUILobby.victoryPackTime = pkt.m_medalRewardTime;
        XUILobby.freeCardTime = XUILobby.freeCardTime.AddSeconds(2);
        XUILobby.victoryPackTime = XUILobby.victoryPackTime.AddSeconds(2);

        XUILobby ui = XUIManager.Instance.GetUIUnit(TypeDefine.UI_CODE.Lobby) as XUILobby;
        if (ui != null && ui.Visible == true)
        {
            ui.InitBox();
        }
    }

    public void Handle_GS_C_SEARCH_PLAYER(CGS_Packet.CGS_Status_Info info, CGS_Packet.PKT_GS_C_SEARCH_PLAYER pkt)
    {
        if (IsSuccess(info, pkt.m_result) == false)
        {
            XUIManager.ShowMessagePopup(eMessagePopupType.FIND_USER_FAIL);
        }
        else
        {
            // The search result list is cleared and holds just this one packet. The flag tells the
            // social UI to redraw it.
            XUISocial.searchPlayerList.Clear();
            XUISocial.searchPlayerList.Add(pkt);
            XUISocial.updateSearchList = true;
        }
    }

    public void Handle_GS_C_INVITE_GROUP(CGS_Packet.CGS_Status_Info info, CGS_Packet.PKT_GS_C_INVITE_GROUP pkt)
    {
        if (IsSuccess(info, pkt.m_result) == false)
        {
            XUIManager.ShowMessagePopup(eMessagePopupType.INVITE_GROUP_FAIL);
        }
        else
        {
            XUIManager.ShowMessagePopup(eMessagePopupType.INVITE_GROUP_SUCCESS);
        }
    }

    public void Handle_GS_C_BE_INVITED_GROUP(CGS_Packet.PKT_GS_C_BE_INVITED_GROUP pkt)
    {
        if (IsSuccess(pkt.m_result) == false)
        {
            return;
        }

        // An invite with a master player ID of 0 is ignored even when its result is a success.
        if (pkt.m_masterPlayerID == 0)
        {
            return;
        }

        XUIMatching_Group.IsGroup = true;
        XUIMatching_Group.masterID = pkt.m_masterPlayerID;
        XUIMatching_Group.memberList = pkt.m_memberList;

        XUIMatching_Group ui = XUIManager.Instance.GetUIUnit(TypeDefine.UI_CODE.Group) as XUIMatching_Group;

        // If the group UI is missing or hidden, the match size is set to 8 and the Matching scene
        // is loaded to show the group. Otherwise the visible UI refreshes its members.
        if (ui == null || ui.Visible == false)
        {
            XEntityManager.Instance.matchMaxNum = 8;
            XSceneManager.Instance.LoadScene(eSceneType.Matching, true);
        }
        else
        {
            ui.UpdateUserInfo();
        }
    }

    public void Handle_GS_C_LEAVE_GROUP(CGS_Packet.CGS_Status_Info info, CGS_Packet.PKT_GS_C_LEAVE_GROUP pkt)
    {
        if (IsSuccess(info, pkt.m_result) == false)
        {
            return;
        }

        // All static group state is reset before returning to the lobby, so a later group UI
        // starts with no group. The lobby is loaded only when the client is not already there.
        XUIMatching_Group.IsPublicGroup = false;
        XUIMatching_Group.IsGroup = false;
        XUIMatching_Group.masterID = 0;
        XUIMatching_Group.memberList = null;

        if (XSceneManager.CurrentSceneType != eSceneType.Lobby)
        {
            XSceneManager.Instance.LoadScene(eSceneType.Lobby, true);
        }
    }

    public void Handle_GS_C_ENTER_GROUP_MEMBER(CGS_Packet.PKT_GS_C_ENTER_GROUP_MEMBER pkt)
    {
        // With no local member list there is no group to join, so the client sends a leave-group
        // request instead of adding the member.
        if(XUIMatching_Group.memberList == null)
        {
            Sender.Send_Leave_Grooup();
            return;
        }

        // A player already in the list is ignored, so a repeated enter notice does not create a
        // duplicate.
        for (int i = 0; i < XUIMatching_Group.memberList.Count; i++)
        {
            if (XUIMatching_Group.memberList[i].m_playerID == pkt.m_enterMember.m_playerID)
            {
                return;
            }
        }

        XUIMatching_Group.IsGroup = true;
        XUIMatching_Group.memberList.Add(pkt.m_enterMember);

        XUIMatching_Group ui = XUIManager.Instance.GetUIUnit(TypeDefine.UI_CODE.Group) as XUIMatching_Group;
        if (ui != null && ui.Visible == true)
        {
            ui.UpdateUserInfo();
        }
    }

    public void Handle_GS_C_LEAVE_GROUP_MEMBER(CGS_Packet.PKT_GS_C_LEAVE_GROUP_MEMBER pkt)
    {
        // Removes every entry with the leaving player's ID, walking backwards so the removals do
        // not skip entries. memberList must already be set here.
        for (int i = XUIMatching_Group.memberList.Count - 1; i >= 0; i--)
        {
            if (XUIMatching_Group.memberList[i].m_playerID == pkt.m_leaveMemberPlayerID)
            {
                XUIMatching_Group.memberList.RemoveAt(i);
            }
        }

        // When only one member is left in a group that is not public, the group is dissolved
        // locally and the local player becomes master. The chat channel is also disconnected,
        // hidden and cleared.
        if (XUIMatching_Group.memberList.Count == 1 && XUIMatching_Group.IsPublicGroup == false)
        {
            XUIMatching_Group.IsGroup = false;
            XUIMatching_Group.masterID = XEntityManager.Instance.myInfo.m_accountData.m_summaryInfo.m_playerID;

            XUIManager.Instance.uiChat.OnClickDisconnectChannel();
            XUIManager.Instance.uiChat.SetChatVisible(false);
            XUIManager.Instance.uiChat.ClearChatText();
        }

        XUIMatching_Group ui = XUIManager.Instance.GetUIUnit(TypeDefine.UI_CODE.Group) as XUIMatching_Group;
        if (ui != null && ui.Visible == true)
        {
            ui.UpdateUserInfo();
        }
    }

    public void Handle_GS_C_INCOMING_BE_INVITED_GROUP(CGS_Packet.PKT_GS_C_INCOMING_BE_INVITED_GROUP pkt)
    {
        XUIManager.ShowMessagePopup(eMessagePopupType.INVITE_GROUP_INCOMING, pkt.m_invitePlayer);
    }

    public void Handle_GS_C_CHANGED_GROUP_MASTER(CGS_Packet.PKT_GS_C_CHANGED_GROUP_MASTER pkt)
    {
        // Stores the new master, and shows the leader popup only when that master is the local
        // player.
        XUIMatching_Group.masterID = pkt.m_newMasterPlayerID;

        if (pkt.m_newMasterPlayerID == XEntityManager.Instance.myInfo.m_accountData.m_summaryInfo.m_playerID)
        {
            XUIManager.ShowMessagePopup(eMessagePopupType.GROUP_LEADER);
        }

        XUIMatching_Group ui = XUIManager.Instance.GetUIUnit(TypeDefine.UI_CODE.Group) as XUIMatching_Group;
        if (ui != null && ui.Visible == true)
        {
            // A visible group UI stops any matching in progress before it redraws members under
            // the new master.
            ui.StopMatching();
            ui.UpdateUserInfo();
        }
    }

    public void Handle_GS_C_APPOINT_GROUP_MASTER(CGS_Packet.CGS_Status_Info info, CGS_Packet.PKT_GS_C_APPOINT_GROUP_MASTER pkt)
    {
        if (IsSuccess(info, pkt.m_result) == false)
        {
            return;
        }
    }
    public void Handle_GS_C_CREATE_CLAN(CGS_Packet.CGS_Status_Info info, CGS_Packet.PKT_GS_C_CREATE_CLAN pkt)
    {
        XUIManager.ShowBlockScreen = false;

        if (IsSuccess(info, pkt.m_result) == false)
        {
            // Only the already-joined and duplicate-name results get their own popups. Any other
            // failure returns without a message.
            switch (pkt.m_result)
            {
                case TypeDefine.CGS_Result.CREATE_CLAN__ALREADY_JOINED_CLAN:
                    {
                        XUIManager.ShowMessagePopup(eMessagePopupType.ALREADY_JOINED_CLAN);
                        break;
                    }
                case TypeDefine.CGS_Result.CREATE_CLAN__DUPLICATE_CLAN_NAME:
                    {
                        XUIManager.ShowMessagePopup(eMessagePopupType.DUPLICATE_CLAN_NAME);
                        break;
                    }
            }
            return;
        }

        // After creation, the client requests the clan chat log and the card list, stores the new
        // clan id and clears the pending application id.
        Sender.Send_GetClanChatLog();
        Sender.Send_RequestCardList();
        XEntityManager.Instance.myInfo.m_accountData.m_clanID = pkt.m_clanInfo.m_summary.m_clanID;
        XEntityManager.Instance.myInfo.m_accountData.m_applyClanID = 0;


        XEntityManager.Instance.myClanInfo.clanInfo = pkt.m_clanInfo;
        // The member list is rebuilt to hold only the one member entry in the packet.
        XEntityManager.Instance.myClanInfo.memberList.Clear();
        XEntityManager.Instance.myClanInfo.memberList.Add(pkt.m_memberList);

        // Authority and clan summary are copied into the profile. The three flags make the social,
        // group and profile UIs refresh on their next check.
        XEntityManager.Instance.myGetProfile.m_clanAuthority = (TypeDefine.CLAN_AUTHORITY)pkt.m_memberList.m_authority;
        XEntityManager.Instance.myGetProfile.m_clanInfo = pkt.m_clanInfo.m_summary;

        XUISocial.updateClanList = true;
        XUIMatching_Group.updateClanList = true;
        XUIPlayerProfile.updatePopup = true;

        XUIManager.ShowMessagePopup(eMessagePopupType.CREATE_CLAN_SUCCESS);
    }

    public void Handle_GS_C_SEARCH_CLAN(CGS_Packet.CGS_Status_Info info, CGS_Packet.PKT_GS_C_SEARCH_CLAN pkt)
    {
        XUIManager.ShowBlockScreen = false;

        // A missing clan list is treated the same as a failed result.
        if (IsSuccess(info, pkt.m_result) == false || pkt.m_clanList == null)
        {
            XUIManager.ShowMessagePopup(eMessagePopupType.SEARCH_CLAN_ERROR);
            return;
        }

        XUISocial.searchClanList.Clear();

        // Each clan summary is wrapped in a new XClanInfo that has only clanInfo set.
        for (int i = pkt.m_clanList.Count, j = 0; j < i; j++)
        {
            XClanInfo data = new XClanInfo();
            data.clanInfo = pkt.m_clanList[j];
            XUISocial.searchClanList.Add(data);
        }

        XUISocial.updateSearchList = true;
    }

    public void Handle_GS_C_GET_CLAN_INFO(CGS_Packet.CGS_Status_Info info, CGS_Packet.PKT_GS_C_GET_CLAN_INFO pkt)
    {
        if (IsSuccess(info, pkt.m_result) == false)
        {
            return;
        }

        // Info about the player's own clan goes into myClanInfo and stamps lastClanData with the
        // local time. Any other clan goes into the selected-clan slot.
        if (XEntityManager.Instance.myInfo.m_accountData.m_clanID == pkt.m_clanInfo.m_summary.m_clanID)
        {
            XEntityManager.Instance.myClanInfo.clanInfo = pkt.m_clanInfo;
            XEntityManager.Instance.myClanInfo.memberList = pkt.m_memberList;
            XEntityManager.Instance.myClanInfo.applicantList = pkt.m_applicantList;
            XUILobby.lastClanData = System.DateTime.Now;
        }
        else
        {
            XUISocialClanInfo.selectClanInfo.clanInfo = pkt.m_clanInfo;
            XUISocialClanInfo.selectClanInfo.memberList = pkt.m_memberList;
            XUISocialClanInfo.selectClanInfo.applicantList = pkt.m_applicantList;
        }

        XUISocial.updateClanList = true;
        XUIMatching_Group.updateClanList = true;
        // The selected-clan slot is written again here, so it ends up holding this response in
        // both cases. updateClanInfo then tells the clan info UI to redraw.
        XUISocialClanInfo.selectClanInfo.clanInfo = pkt.m_clanInfo;
        XUISocialClanInfo.selectClanInfo.memberList = pkt.m_memberList;
        XUISocialClanInfo.selectClanInfo.applicantList = pkt.m_applicantList;
        XUISocialClanInfo.updateClanInfo = true;
    }
}
