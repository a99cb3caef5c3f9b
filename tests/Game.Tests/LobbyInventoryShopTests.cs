/*
 * End-to-end checks of the lobby, box, inventory, profile and shop screens. Each test logs a new
 * guest in through GameSession and drives the UI by named handlers or by direct button calls. It
 * then compares the client's XEntityManager state with the in-process server's account, found by
 * nickname. Server-side changes are made through development cheat packets. Client views are
 * awaited with Run, and a false result on timeout fails the Assert.True around it. Screen text is
 * matched as "label: value" lines.
 */
using System;
using TypeDefine;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class LobbyInventoryShopTests
    {
        [Fact]
        public void Lobby_ShowsLevelGoldAndGemsOfThePlayerData_AndLeavesTheButtonsFree()
        {
            using (var game = GameSession.LoggedIn("Lobbyist"))
            {
                // The server's record of the same account; its Data fields are what the lobby
                // labels must show.
                Server.Account account = game.Server.State.FindByNickname("Lobbyist");
                // Ninety frames run before the screen is read, giving the lobby time to fill in
                // its labels.
                game.Frames(90);

                string screen = game.Screen();
                Assert.Contains("labelLevel: Lv." + account.Data.m_level, screen);
                Assert.Contains("label_gold: " + account.Data.m_gold, screen);
                // The gem label shows m_gem and m_bonusGem added together.
                Assert.Contains("label_gem: " + (account.Data.m_gem + account.Data.m_bonusGem), screen);
                // No blocking overlay stays up once the lobby settles, so its buttons take input.
                Assert.False(XUIManager.ShowBlockScreen);

                // A window opened from the lobby shows its home title, whose back button closes it.
                game.Do("XUILobby.OnClickInventory");
                Assert.Contains("txtTitle: Inventory", game.Screen());
                // The back button of the title inside the inventory is called directly rather than
                // through a Do line.
                UnityEngine.Object.FindObjectOfType<XUIInventory>().GetComponentInChildren<XUIHomeTitle>().btnClose.OnClick();
                Assert.True(game.Run(() => UnityEngine.Object.FindObjectOfType<XUIInventory>() == null && UnityEngine.Object.FindObjectOfType<XUILobby>() != null));

                // The fan page opens the web view at its address; the tier cards list the tiers
                // that unlock cards, the player's own (Bronze) among them.
                game.Do("XUILobby.OnClickFanPage");
                XUIFanpage fanpage = UnityEngine.Object.FindObjectOfType<XUIFanpage>();
                // The component or its Url may not exist yet; the null-conditionals and == true
                // turn that into false, so Run keeps stepping frames.
                Assert.True(game.Run(() => fanpage.GetComponent<WebViewObject>()?.Url?.StartsWith("https://example.com/fanpage?") == true));
                game.Do("XUIFanpage.OnClickClose");
                // Closing the page removes the web view component from the same object.
                Assert.True(game.Run(() => fanpage.GetComponent<WebViewObject>() == null));
                game.Do("XUILobby.OnClickTierCard");
                // Exactly four tier entries are listed, and they are read right after the click
                // without running any frames.
                Assert.Equal(4, UnityEngine.Object.FindObjectsOfType<XUIUnlockTierItem>().Length);
                Assert.Contains("m_labelName: Kriss Vector", game.Screen());
                game.Do("XUIUnlockCards.OnClickClose");
                // Closing the tier cards shows the lobby again at once.
                Assert.True(UnityEngine.Object.FindObjectOfType<XUILobby>().Visible);
            }
        }

        [Fact]
        public void RewardBox_StartedAndOpenedEarlyWithGems_ShowsItsCards()
        {
            using (var game = GameSession.LoggedIn("Opener"))
            {
                Server.Account account = game.Server.State.FindByNickname("Opener");
                // The cheat takes gold first, then gems, as the Gold checks in the other tests
                // show: here 0 gold and 100 gems, plus a silver box.
                BSM_NetClient.Instance.Sender.Send_DEVELOPMENT_CHEAT_ADD_GOLD_GEM(0, 100);
                BSM_NetClient.Instance.Sender.Send_DEVELOPMENT_CHEAT_ADD_REWARD_BOX(REWARD_CODE.SILVER_REWARD);
                // Waits until the box appears in SLOT1 of the client list and the client's gem
                // total reads 100.
                Assert.True(game.Run(() => XUILobby.rewardBoxList.Exists(b => b.m_slotIndex == BOX_SLOT.SLOT1) && XEntityManager.Instance.Gem == 100));

                game.Do("XUIBoxSlot.OnClickStart");
                // Once started, the slot offers a gem price for opening it now.
                Assert.True(game.Run(() => game.Screen().Contains("txtGem: ")));
                // After the start, the time label must no longer read 3 HOURS.
                Assert.DoesNotContain("txtTime: 3 HOURS", game.Screen());
                // Open Now raises a popup, which is accepted straight away.
                game.Do("XUIBoxSlot.OnClickOpenNow");
                game.Do("XUIMsgPopup.OnClickAccept");
                Assert.True(game.Run(() => XSceneManager.CurrentSceneType == eSceneType.BoxOpen && UnityEngine.Object.FindObjectOfType<XUIBoxOpen>() != null));
                // The opening is skipped, and ten frames then let the card results reach the
                // screen.
                game.Do("XUIBoxOpen.OnClickSkip");
                game.Frames(10);

                Assert.Contains("txtCardName: ", game.Screen());
                // The server has removed the box from SLOT1 and charged some of the 100 gems.
                Assert.DoesNotContain(account.RewardBoxes, b => b.m_slotIndex == BOX_SLOT.SLOT1);
                Assert.True(account.Data.m_gem + account.Data.m_bonusGem < 100);
                game.Do("XUIBoxOpen.OnClickClose");
                Assert.True(game.Run(() => XSceneManager.CurrentSceneType == eSceneType.Lobby && UnityEngine.Object.FindObjectOfType<XUILobby>() != null));
            }
        }

        [Fact]
        public void FreeBox_OfTheFreeSlotOpensAndItsTimeRunsAgain()
        {
            using (var game = GameSession.LoggedIn("FreeBox"))
            {
                Server.Account account = game.Server.State.FindByNickname("FreeBox");
                // A new account already has a box in the first free slot on the client.
                Assert.Contains(XUILobby.rewardBoxList, b => b.m_slotIndex == BOX_SLOT.FREE_SLOT_1);

                game.Do("XUILobby.OnClickFreeCardPack");
                Assert.True(game.Run(() => XSceneManager.CurrentSceneType == eSceneType.BoxOpen && UnityEngine.Object.FindObjectOfType<XUIBoxOpen>() != null));

                // Opening the free pack removes the box on the server and sets the next free time
                // in the future.
                Assert.DoesNotContain(account.RewardBoxes, b => b.m_slotIndex == BOX_SLOT.FREE_SLOT_1);
                Assert.True(account.FreeRewardTime > System.DateTime.Now);
                // Client and server agree on gold, which is above zero after the opening.
                Assert.Equal(account.Data.m_gold, XEntityManager.Instance.Gold);
                Assert.True(account.Data.m_gold > 0);
            }
        }

        /// <summary>Taps the card of that item in the component's objects (a card button's binding).</summary>
        static void TapCard(Component under, ITEM_CODE code)
        {
            // Cards without a table row are skipped; if no card matches, Array.Find returns null
            // and the call throws, which fails the test.
            Array.Find(under.GetComponentsInChildren<XUICard>(), c => c.m_Table != null && c.m_Table.CODE == code).OnClickCard();
        }

        [Fact]
        public void Inventory_PutsACardIntoThePresetAndSwapsItsGears()
        {
            using (var game = GameSession.LoggedIn("Collector"))
            {
                Server.Account account = game.Server.State.FindByNickname("Collector");
                game.Do("XUILobby.OnClickInventory");
                XUIInventory inventory = UnityEngine.Object.FindObjectOfType<XUIInventory>();

                // Taps IRENE in the grid, and OnClickEquip then puts the selected card into the
                // first slot of the preset.
                TapCard(inventory.grid, ITEM_CODE.IRENE);
                game.Do("XUIInventory.OnClickEquip");
                // Waits for slot 0 of preset 0 to hold IRENE on the client and for the block
                // screen to drop, then checks that the server's preset changed the same way.
                Assert.True(game.Run(() => XEntityManager.Instance.myInfo.m_presetList[0].m_itemList[0].m_itemCode == ITEM_CODE.IRENE && !XUIManager.ShowBlockScreen));
                Assert.True(account.Presets[0].m_itemList[0].m_itemCode == ITEM_CODE.IRENE);
                // The class label follows the equipped card.
                Assert.Contains("label_class: SUPPORTER", game.Screen());
                // Waits for the card change tween to reach its end object.
                Assert.True(game.Run(() => inventory.tweenCardChange_End.activeSelf));

                game.Do("XUIInventory.OnClickCategoryGears");
                TapCard(inventory.grid, ITEM_CODE.FRAG_GRENADE);
                // Gear2 writes item index 3 of the preset and leaves index 2 on SLOW_GRENADE.
                game.Do("XUIInventory.OnClickEquip_Gear2");
                Assert.True(game.Run(() => XEntityManager.Instance.myInfo.m_presetList[0].m_itemList[3].m_itemCode == ITEM_CODE.FRAG_GRENADE));
                Assert.True(account.Presets[0].m_itemList[3].m_itemCode == ITEM_CODE.FRAG_GRENADE);
                Assert.True(account.Presets[0].m_itemList[2].m_itemCode == ITEM_CODE.SLOW_GRENADE);
            }
        }

        [Fact]
        public void CardDetail_UpgradesACardWithEnoughCardsAndGold_AndChangesItsSkin()
        {
            using (var game = GameSession.LoggedIn("Upgrader"))
            {
                Server.Account account = game.Server.State.FindByNickname("Upgrader");
                game.Do("XUILobby.OnClickInventory");
                // Gives 20 gold and creates ADAM and ADAM_SKIN items; the wait covers both,
                // through the skin and the gold.
                BSM_NetClient.Instance.Sender.Send_DEVELOPMENT_CHEAT_ADD_GOLD_GEM(20, 0);
                BSM_NetClient.Instance.Sender.Send_Develop_Item_Create(ITEM_CODE.ADAM, 2, 1);
                BSM_NetClient.Instance.Sender.Send_Develop_Item_Create(ITEM_CODE.ADAM_SKIN, 1, 1);
                Assert.True(game.Run(() => XEntityManager.Instance.HasItem(ITEM_CODE.ADAM_SKIN) && XEntityManager.Instance.Gold == 20));

                TapCard(UnityEngine.Object.FindObjectOfType<XUIInventory>().grid, ITEM_CODE.ADAM);
                game.Do("XUIInventory.OnClickDetail");
                // The upgrade is checked on the server: ADAM reaches level 2, and all 20 gold are
                // spent.
                game.Do("XUICardDetail.OnClickUpgrade");
                Assert.True(game.Run(() => UnityEngine.Object.FindObjectOfType<XUICardUpgrade>() != null));
                Assert.Equal(2, account.Inventory[account.FindItem(ITEM_CODE.ADAM)].m_level);
                Assert.Equal(0, account.Data.m_gold);

                game.Do("XUICardDetail.OnClickSkinView");
                Assert.True(game.Run(() => UnityEngine.Object.FindObjectOfType<XUISkinPage>() != null));
                XUICard_Skin skin = Array.Find(UnityEngine.Object.FindObjectsOfType<XUICard_Skin>(), c => c.m_Card.m_Table.CODE == ITEM_CODE.ADAM_SKIN);
                // Pressed before a skin is picked, the change button does nothing.
                skin.OnClickChangeSkin();
                // Selecting the skin card first lets the next change press apply ADAM_SKIN to ADAM
                // on both client and server.
                skin.OnClickCard();
                skin.OnClickChangeSkin();
                Assert.True(game.Run(() => XEntityManager.Instance.FindItem(ITEM_CODE.ADAM).m_skinCode == ITEM_CODE.ADAM_SKIN && !XUIManager.ShowBlockScreen));
                Assert.True(account.Inventory[account.FindItem(ITEM_CODE.ADAM)].m_skinCode == ITEM_CODE.ADAM_SKIN);

                // Put back into the preset, the card keeps its skin.
                game.Do("XUISkinPage.OnClickClose");
                // The inventory is looked up again after the skin page closes.
                XUIInventory inventory = UnityEngine.Object.FindObjectOfType<XUIInventory>();
                // IRENE is equipped first so that ADAM leaves slot 0 and comes back into it, where
                // the preset entry must carry ADAM_SKIN.
                TapCard(inventory.grid, ITEM_CODE.IRENE);
                game.Do("XUIInventory.OnClickEquip");
                Assert.True(game.Run(() => XEntityManager.Instance.myInfo.m_presetList[0].m_itemList[0].m_itemCode == ITEM_CODE.IRENE && inventory.tweenCardChange_End.activeSelf));
                TapCard(inventory.grid, ITEM_CODE.ADAM);
                game.Do("XUIInventory.OnClickEquip");
                Assert.True(game.Run(() => XEntityManager.Instance.myInfo.m_presetList[0].m_itemList[0].m_itemCode == ITEM_CODE.ADAM && !XUIManager.ShowBlockScreen));
                Assert.True(XEntityManager.Instance.myInfo.m_presetList[0].m_itemList[0].m_skinCode == ITEM_CODE.ADAM_SKIN);
            }
        }

        [Fact]
        public void Profile_BadgePickerChangesTheProfileIcon()
        {
            using (var game = GameSession.LoggedIn("Badged"))
            {
                Server.Account account = game.Server.State.FindByNickname("Badged");
                game.Do("XUILobby.OnClickProfile");
                game.Do("XUIPlayerProfile.OnClickProfileIcon");
                XUISelectBadgeItem[] badges = UnityEngine.Object.FindObjectsOfType<XUISelectBadgeItem>();
                // There is one badge for each PROFILE-type row of the icon table.
                Assert.Equal(XTableManager.TableIcon.List.FindAll(r => r.TYPE == ICON_TYPE.PROFILE).Count, badges.Length);

                // Picks the last badge; the code read back from selectBadge after Apply is what
                // the server, and then the client, must show.
                badges[badges.Length - 1].OnClickSelect();
                game.Do("XUISelectBadge.OnClickApply");
                short chosen = (short)XUISelectBadge.selectBadge.CODE;
                Assert.True(game.Run(() => account.Data.m_profileIcon == chosen));
                Assert.True(game.Run(() => XEntityManager.Instance.myInfo.m_accountData.m_profileIcon == chosen));
            }
        }

        [Fact]
        public void Shop_SellsCardsForGoldAndGoldForGems()
        {
            using (var game = GameSession.LoggedIn("Shopper"))
            {
                Server.Account account = game.Server.State.FindByNickname("Shopper");
                // Gives 100 gold and 60 gems; only the gold is awaited before the shop opens.
                BSM_NetClient.Instance.Sender.Send_DEVELOPMENT_CHEAT_ADD_GOLD_GEM(100, 60);
                Assert.True(game.Run(() => XEntityManager.Instance.Gold == 100));
                game.Do("XUILobby.OnClickShop");
                XUIShopCard[] products = UnityEngine.Object.FindObjectsOfType<XUIShopCard>();

                // ADAM_5 costs all 100 gold and adds 5 exp to the server's ADAM card.
                Buy(game, products, "ADAM_5");
                Assert.True(game.Run(() => XEntityManager.Instance.Gold == 0));
                Assert.Equal(5, account.Inventory[account.FindItem(ITEM_CODE.ADAM)].m_exp);
                // Closes the result popup before the next purchase.
                game.Do("XUIMsgPopup.OnClickAccept");

                // The gold offer's popup shows its own panel only.
                Array.Find(products, c => c.selectShop != null && c.selectShop.CODE.ToString() == "GOLD_1000").OnClickCard();
                // Tapping the gold offer does not show the character card panel in its popup.
                Assert.DoesNotContain("txtCardClass: CHARACTER", game.Screen());
                Buy(game, products, "GOLD_1000");
                // Buying GOLD_1000 leaves gold at 1000 and gems at 0, so it took the 60 gems.
                Assert.True(game.Run(() => XEntityManager.Instance.Gold == 1000 && XEntityManager.Instance.Gem == 0));
                Assert.Equal(1000, account.Data.m_gold);
                Assert.Contains("txtDesc: Purchase complete.", game.Screen());
            }
        }

        [Fact]
        public void Shop_InAppPurchaseGivesNoGems_AndVerificationRefuses()
        {
            using (var game = GameSession.LoggedIn("Payer"))
            {
                Server.Account account = game.Server.State.FindByNickname("Payer");
                game.Do("XUILobby.OnClickShop");
                // GEM_80 goes through the in-app path; after the block screen clears, neither side
                // has gained any gems.
                Buy(game, UnityEngine.Object.FindObjectsOfType<XUIShopCard>(), "GEM_80");
                Assert.True(game.Run(() => !XUIManager.ShowBlockScreen));
                Assert.Equal(0, account.Data.m_gem);
                Assert.Equal(0, XEntityManager.Instance.Gem);

                // An empty JSON receipt sent for verification comes back as a popup whose text
                // starts with IAP_Purchase_Fail, and still no gems are added.
                BSM_NetClient.Instance.Sender.Send_VERIFY_GOOGLE_BILLING("{}", "signature");
                Assert.True(game.Run(() => XUIManager.Instance.uiMsgPopup.Visible));
                Assert.StartsWith("IAP_Purchase_Fail", XUIManager.Instance.uiMsgPopup.txtDesc.text);
                Assert.Equal(0, account.Data.m_gem);
            }
        }

        [Fact]
        public void Shop_CardForMoreGoldThanOwned_SaysNotEnoughGoldAndBuysNothing()
        {
            using (var game = GameSession.LoggedIn("Poor"))
            {
                Server.Account account = game.Server.State.FindByNickname("Poor");
                game.Do("XUILobby.OnClickShop");
                // Buy is not used here because its check for the confirmation question would not
                // match; the refusal shows at once.
                Array.Find(UnityEngine.Object.FindObjectsOfType<XUIShopCard>(), c => c.selectShop != null && c.selectShop.CODE.ToString() == "ADAM_5").OnClickCard();
                game.Do("XUIShopPopup.OnClickBuy");

                Assert.True(XUIManager.Instance.uiMsgPopup.Visible);
                Assert.Equal("Not enough gold.", XUIManager.Instance.uiMsgPopup.txtDesc.text);
                // Ten frames give any request time to arrive, and the server's ADAM exp stays 0.
                game.Frames(10);
                Assert.Equal(0, account.Inventory[account.FindItem(ITEM_CODE.ADAM)].m_exp);
            }
        }

        /// <summary>
        /// Taps the product with that code, presses Buy, checks the confirmation question and
        /// accepts it; if the code is missing, Array.Find returns null and the call throws.
        /// </summary>
        static void Buy(GameSession game, XUIShopCard[] products, string code)
        {
            Array.Find(products, c => c.selectShop != null && c.selectShop.CODE.ToString() == code).OnClickCard();
            game.Do("XUIShopPopup.OnClickBuy");
            Assert.Equal("Buy this item?", XUIManager.Instance.uiMsgPopup.txtDesc.text);
            game.Do("XUIMsgPopup.OnClickAccept");
        }
    }
}
