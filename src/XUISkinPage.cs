/*
 * Drives the skin selection page. When the page is shown, it works out the skin target: the
 * inventory's selected card if there is one, otherwise the back item of the current or saved
 * preset. It sends the back and body items to the skin viewer and builds one card for each table
 * skin of that target. Clicking a card stores the selection. Buying checks the price against gems
 * or gold. Changing a skin sends a request whose reply writes the new skin code into the
 * inventory, every preset and the open inventory screen, then rebuilds the cards.
 * InitializeSkinView must run before InitializeSkinCards, because the cards are filtered by the
 * skinTargetItem it sets.
 */
using UnityEngine;
using System.Collections.Generic;
using GameDesignData;
using CGS_Packet;
using TypeDefine;

public class XUISkinPage : XUIBase
{
        public Transform viewPort_bottomRight;
        public Transform viewPort_topLeft;
        public GameObject cardHanger;
        public UIGrid cardGrid;
        /// <summary>
        /// Cards cloned under cardGrid; every InitializeSkinCards destroys and rebuilds them.
        /// </summary>
        private List<XUICard_Skin> cardList = new List<XUICard_Skin>();
        /// <summary>
        /// The equipment item whose skin is being chosen. Its m_itemCode selects which skin rows
        /// become cards, and its m_skinCode stops a change request for the skin already worn.
        /// </summary>
        private PresetSlotItem skinTargetItem = new PresetSlotItem();
        /// <summary>
        /// A hidden template generated once under this page; each skin card is cloned from it.
        /// </summary>
        private GameObject cardPrefab;
        /// <summary>
        /// Preview card of the target item, created once inside cardHanger and re-initialised on
        /// every rebuild.
        /// </summary>
        private XUICard skinTargetCard;
        /// <summary>
        /// The last card the player clicked; it stays null until a click, and the buy and change
        /// buttons do nothing while it is null.
        /// </summary>
        private XUICard_Skin selectedSkinCard;

        public override void SetVisible(bool visible)
        {
                base.SetVisible(visible);

                if (visible == true)
                {
                        InitializeSkinView();

                        // The card list and the shop list request run only when the inventory UI
                        // unit exists; otherwise only the viewer is set up. The block screen goes
                        // up before the request is sent.
                        if (XUIManager.Instance.GetUIUnit(UI_CODE.Inventory) != null)
                        {
                                InitializeSkinCards();
                                XUIManager.ShowBlockScreen = true;
                                BSM_NetClient.Instance.Sender.Send_Person_Shop_List();
                        }
                }
                else
                {
                        // Hiding the page also closes the 3D skin viewer if one exists.
                        if (XUISkinViewer.Instance != null)
                                XUISkinViewer.Instance.Close(true);
                }

                // The home title bar is shown or hidden together with this page.
                XUIManager.Instance.SetVisible(UI_CODE.HomeTitle, visible);
        }

        public void InitializeSkinView()
        {
                List<PresetSlotItem> itemList = null;

                // New empty items on each call, so a slot missing from the preset gives an empty
                // item rather than one left over from an earlier call.
                PresetSlotItem backItem = new PresetSlotItem();
                PresetSlotItem bodyItem = new PresetSlotItem();
                skinTargetItem = new PresetSlotItem();

                XUIInventory inventory = XUIManager.Instance.GetUIUnit(UI_CODE.Inventory) as XUIInventory;
                if (inventory != null)
                {
                        itemList = inventory.nowPresetInfo.m_itemList;
                }
                else
                {
                        // Used when the inventory screen is not open. Falls back to the preset
                        // saved as selected (PRESET_SAVE_KEY).
                        itemList = XEntityManager.Instance.myInfo.m_presetList.Find(i => i.m_presetSlot == PlayerPrefs.GetInt("PRESET_SAVE_KEY")).m_itemList;
                }

                if (itemList != null)
                {
                        // Rows of type NONE fill backItem and rows of type SKIN fill bodyItem;
                        // other types and unknown codes are ignored, and if several rows match,
                        // the last one wins.
                        for (int i = 0; i < itemList.Count; ++i)
                        {
                                ITEM_Table.Row item = XTableManager.GetItemTable((ITEM_CODE)(int)itemList[i].m_itemCode, itemList[i].m_level);
                                if (item != null)
                                {
                                        switch (item.TYPE)
                                        {
                                                case ITEM_TYPE.NONE:
                                                        backItem = itemList[i];
                                                        break;
                                                case ITEM_TYPE.SKIN:
                                                        bodyItem = itemList[i];
                                                        break;
                                        }
                                }
                        }
                }

                // Set up target skin
                if (inventory != null && inventory.nowSelectedCard != null)
                {
                        // The target is rebuilt from the selected card's code, skin and level, and
                        // it also replaces the matching slot so the viewer previews the selected
                        // card instead of the preset's item.
                        skinTargetItem = new PresetSlotItem(inventory.nowSelectedCard.m_Table.CODE, inventory.nowSelectedCard.m_SkinCode, inventory.nowSelectedCard.m_Level);
                        switch (inventory.nowSelectedCard.m_Table.TYPE)
                        {
                                case ITEM_TYPE.NONE:
                                        backItem = skinTargetItem;
                                        break;
                                case ITEM_TYPE.SKIN:
                                        bodyItem = skinTargetItem;
                                        break;
                        }
                }
                else
                {
                        // With no selected card, the target is the preset's NONE-typed item, or an
                        // empty item if the preset has none.
                        skinTargetItem = backItem;
                }

                // Initialize skin viewer
                if (XUISkinViewer.Instance != null)
                {
                        XUISkinViewer.Instance.Init(backItem, bodyItem);

                        // The viewer renders into the rectangle spanned by these two anchors,
                        // measured through the UI camera chosen below.
                        XUISkinViewer.Instance.viewPort.bottomRight = viewPort_bottomRight;
                        XUISkinViewer.Instance.viewPort.topLeft = viewPort_topLeft;

                        Camera uiCamera = null;
                        if (XUIManager.Instance.uiCamera != null)
                        {
                                uiCamera = XUIManager.Instance.uiCamera;
                        }
                        else
                        {
                                // Falls back to NGUI's current camera when the manager has no UI
                                // camera assigned.
                                uiCamera = UICamera.currentCamera;
                        }
                        XUISkinViewer.Instance.viewPort.sourceCamera = uiCamera;
                }
        }

        public void InitializeSkinCards()
        {
                // Expired skins are stripped first, so the target and the cards show the updated
                // skin codes.
                CheckSkinExpired();

                if (cardPrefab == null)
                {
                        cardPrefab = XUIManager.Instance.GenerateUIUnit(UI_CODE.Card_Skin, this.transform).gameObject;
                        cardPrefab.SetActive(false);
                }

                // DestroyImmediate removes the old cards right away, so they are gone before new
                // children are added and the grid repositions; DestroyChildren then clears
                // anything else left under the grid.
                for (int i = 0; i < cardList.Count; ++i)
                {
                        if (cardList[i] != null)
                                GameObject.DestroyImmediate(cardList[i].gameObject);
                }
                cardList.Clear();
                NGUITools.DestroyChildren(cardGrid.transform);

                // Every item row whose SKIN_ITEM equals the target's code becomes one card,
                // whether the player owns that skin or not.
                List<ITEM_Table.Row> tables = XTableManager.TableItemList.FindAll(i => i.SKIN_ITEM == skinTargetItem.m_itemCode);
                for (int i = 0; i < tables.Count; ++i)
                {
                        XUICard_Skin skinCard = NGUITools.AddChild(cardGrid.gameObject, cardPrefab).GetComponent<XUICard_Skin>();

                        // An owned skin is initialised from its inventory entry, with its real
                        // level and expiry. An unowned one is built from the table row with level
                        // 1 and DateTime.MinValue.
                        int index = XEntityManager.Instance.myInfo.m_inventory.FindIndex(item => item.m_itemCode == tables[i].CODE);
                        if (0 <= index)
                        {
                                skinCard.Init(XEntityManager.Instance.myInfo.m_inventory[index]);
                        }
                        else
                        {
                                skinCard.Init(tables[i], 1, 0, 0, false, System.DateTime.MinValue);
                        }

                        skinCard.onClick += this.OnClickSkinCard;
                        skinCard.SetVisible(true);
                        cardList.Add(skinCard);
                }

                // Tells the NGUI grid to lay out the newly added cards.
                cardGrid.repositionNow = true;

                if (skinTargetCard == null)
                {
                        skinTargetCard = CreateCard(cardHanger);
                }
                skinTargetCard.Init(skinTargetItem, true, false);
        }

        private XUICard CreateCard(GameObject parent)
        {
                // Clears the hanger first, so only one preview card sits under it.
                NGUITools.DestroyChildren(parent.transform);
                XUICard card = XUIManager.Instance.GenerateUIUnit(UI_CODE.Card, null) as XUICard;

                // The card is generated without a parent, then reparented and reset so it sits at
                // the hanger's origin at unit scale and with no rotation.
                card.transform.parent        = parent.transform;
                card.transform.localPosition = Vector3.zero;
                card.transform.localScale    = Vector3.one;
                card.transform.localRotation = Quaternion.identity;

                card.SetVisible(true);

                return card;
        }

        public void OnClickSkinCard(XUICard_Skin card)
        {
                selectedSkinCard = card;
        }

        public void OnClickBuySkin()
        {
                if (selectedSkinCard == null)
                        return;

                // The shop row is found by the selected card's item code; a skin with no shop row
                // cannot be bought, and the method returns quietly.
                SHOP_Table.Row item = XTableManager.TableShop.List.Find(i => i.ITEM_CODE == selectedSkinCard.m_Card.m_Table.CODE);

                if (item == null)
                {
                        return;
                }

                bool isEnough = false;
                // Sale types other than GEM and GOLD leave isEnough false. For example, a final
                // price of 300 against 250 gems gives NOT_ENOUGH_GEM, while any non-gem shortfall
                // shows NOT_ENOUGH_MONEY.
                switch (item.SALE_TYPE)
                {
                        case SHOP_SALE_TYPE.GEM:
                                isEnough = (GameDesignDataExtend.FINAL_PRICE(item) <= XEntityManager.Instance.Gem);
                                break;
                        case SHOP_SALE_TYPE.GOLD:
                                isEnough = (GameDesignDataExtend.FINAL_PRICE(item) <= XEntityManager.Instance.Gold);
                                break;
                }

                if (!isEnough)
                {
                        eMessagePopupType type = item.SALE_TYPE == SHOP_SALE_TYPE.GEM ? eMessagePopupType.NOT_ENOUGH_GEM : eMessagePopupType.NOT_ENOUGH_MONEY;

                        XUIManager.ShowMessagePopup(type);
                        return;
                }

                // Enough currency only opens the purchase popup with the shop row; nothing is
                // spent here.
                XUIManager.ShowMessagePopup(eMessagePopupType.BUY_SHOP_ITEM, item);
        }

        public void OnClickChangeSkin()
        {
                if (selectedSkinCard == null)
                        return;

                // Nothing is sent when the selected skin is already worn by the target.
                if (skinTargetItem.m_skinCode == selectedSkinCard.m_Card.m_Table.CODE)
                        return;

                // Only skins present in the inventory can be applied.
                int index = XEntityManager.Instance.myInfo.m_inventory.FindIndex(item => item.m_itemCode == selectedSkinCard.m_Card.m_Table.CODE);
                if (index < 0)
                {
                        return;
                }

                // The block screen stays up until OnReceiveSkinChange lowers it.
                XUIManager.ShowBlockScreen = true;
                BSM_NetClient.Instance.Sender.Send_Change_Skin(skinTargetItem.m_itemCode, selectedSkinCard.m_Card.m_Table.CODE);
        }

        public void OnClickClose()
        {
                SetVisible(false);

                // Closing goes back to the shop page if that unit exists, otherwise to the
                // inventory.
                XUIBase popSkinPage = XUIManager.Instance.GetUIUnit(UI_CODE.Shop);
                if (popSkinPage != null)
                        popSkinPage.SetVisible(true);
                else
                        XUIManager.Instance.GetUIUnit(UI_CODE.Inventory).SetVisible(true);
        }

        public void OnReceiveSkinChange(bool isTimeOut, PKT_GS_C_CHANGE_SKIN result)
        {
                // The block screen is lowered before the checks, so a timeout or a failure also
                // leaves it down.
                XUIManager.ShowBlockScreen = false;

                if (isTimeOut)
                {
                        XUIManager.ShowMessagePopup(eMessagePopupType.SERVER_CONNECT_FAIL, "Server Connect Time Out");
                        return;
                }

                if (!BSM_NetClient.Instance.IsSuccess(result.m_result))
                {
                        XUIManager.ShowMessagePopup(eMessagePopupType.SERVER_CONNECT_FAIL, "Skin Change Fail\n" + result.m_result);
                        return;
                }

                // Storing the server's skin code keeps the next OnClickChangeSkin comparison
                // current.
                skinTargetItem.m_skinCode = result.m_skin;

                // Pushes the new skin into the inventory, the presets and the inventory screen,
                // then rebuilds the cards so they show the change.
                SkinChange(skinTargetItem.m_itemCode, result.m_skin);

                InitializeSkinCards();
        }

        // 기간 만료 체크
        private void CheckSkinExpired()
        {
                // 아이템 정보 받은 후 스킨 타임을 체크
                for (int i = 0; i < XEntityManager.Instance.myInfo.m_inventory.Count; ++i)
                {
                        // Entries that still have enough remaining time are skipped.
                        if (BSM_NetClient.Instance.IsEnoughRemainTime(XEntityManager.Instance.myInfo.m_inventory[i].m_expriy))
                                continue;

                        ITEM_Table.Row table = XTableManager.GetItemTable((ITEM_CODE)(int)XEntityManager.Instance.myInfo.m_inventory[i].m_itemCode, XEntityManager.Instance.myInfo.m_inventory[i].m_level);
                        // Only entries whose table row is a SKIN are checked further.
                        if (table == null || table.TYPE != ITEM_TYPE.SKIN)
                                continue;

                        // 만료된 스킨을 착용 중이면, 해당 아이템에 대해서는 스킨을 벗기도록 함...
                        InventoryItem item = XEntityManager.Instance.myInfo.m_inventory.Find(inventoryItem => inventoryItem.m_itemCode == table.SKIN_ITEM);
                        // If the base item is wearing this expired skin, its skin is reset to
                        // ITEM_CODE.NONE in every place SkinChange updates.
                        if (item.m_skinCode == table.CODE)
                        {
                                SkinChange(item.m_itemCode, ITEM_CODE.NONE);
                        }
                }
        }

        private void SkinChange(ITEM_CODE itemCode, ITEM_CODE skinCode)
        {
                // Inventory
                int servant = XEntityManager.Instance.myInfo.m_inventory.FindIndex(i => i.m_itemCode == itemCode);
                // Each entry is copied out, changed and written back into its list, so the change
                // is stored in the list even when the element type is a value type.
                if (0 <= servant)
                {
                        InventoryItem item = XEntityManager.Instance.myInfo.m_inventory[servant];
                        item.m_skinCode = skinCode;
                        XEntityManager.Instance.myInfo.m_inventory[servant] = item;
                }

                // Preset
                for (int i = 0; i < XEntityManager.Instance.myInfo.m_presetList.Count; ++i)
                {
                        // Every preset slot holding the item is updated, not only the first one.
                        for (int j = 0; j < XEntityManager.Instance.myInfo.m_presetList[i].m_itemList.Count; ++j)
                        {
                                if (XEntityManager.Instance.myInfo.m_presetList[i].m_itemList[j].m_itemCode == itemCode)
                                {
                                        PresetSlotItem item = XEntityManager.Instance.myInfo.m_presetList[i].m_itemList[j];
                                        item.m_skinCode = skinCode;
                                        XEntityManager.Instance.myInfo.m_presetList[i].m_itemList[j] = item;
                                }
                        }
                }

                // Inventory UI
                XUIInventory inventory = XUIManager.Instance.GetUIUnit(UI_CODE.Inventory) as XUIInventory;
                if (inventory != null)
                {
                        for (int i = 0; i < inventory.nowPresetInfo.m_itemList.Count; ++i)
                        {
                                // Only the first matching slot of the open inventory's preset is
                                // updated; the selected card is then re-initialised with it.
                                if (inventory.nowPresetInfo.m_itemList[i].m_itemCode == itemCode)
                                {
                                        PresetSlotItem item = inventory.nowPresetInfo.m_itemList[i];
                                        item.m_skinCode = skinCode;
                                        inventory.nowPresetInfo.m_itemList[i] = item;

                                        if (inventory.nowSelectedCard != null)
                                                inventory.nowSelectedCard.Init(item, true, false);

                                        break;
                                }
                        }
                }
        }

        void OnDrawGizmos()
        {
                // The editor outline is drawn only when both anchors are assigned.
                if (viewPort_topLeft == null || viewPort_bottomRight == null)
                {
                        return;
                }

                Gizmos.color = Color.green;

                // The centre is the midpoint of the anchors and the size is their per-axis
                // difference. For example, topLeft (-2,1,0) and bottomRight (2,-1,0) give centre
                // (0,0,0) and size (-4,2,0).
                Vector3 center = (viewPort_topLeft.transform.position + viewPort_bottomRight.transform.position) * 0.5f;

                Vector3 size = new Vector3(viewPort_topLeft.position.x - viewPort_bottomRight.transform.position.x,
                        viewPort_topLeft.position.y - viewPort_bottomRight.transform.position.y,
                        viewPort_topLeft.position.z - viewPort_bottomRight.transform.position.z);
                Gizmos.DrawWireCube(center, size);
        }
}
