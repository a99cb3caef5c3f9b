// Stands in for the game's servers (agent, game and host server on one loopback port): the
// personal shop list, buying with gold or gems, and in-app purchases (verification always refuses).
using System;
using System.Collections.Generic;
using CGS_Packet;
using GameDesignData;
using TypeDefine;

namespace Server
{
    /// <summary>
    /// The personal shop offers the SHOP table's card products (ITEM and DAILY rows) until the
    /// SHOP_PRIVITE_REFRESH_TIME has passed, then offers them afresh. Gold and gem products are
    /// bought here; cash products only through the store, whose purchases are never verified.
    /// </summary>
    public static class Shop
    {
        public static SHOP_Table.Row Row(SHOP_CODE code)
        {
            return Tables.Shop.List.Find(r => r.CODE == code);
        }

        static bool Personal(SHOP_Table.Row row)
        {
            return row.ITEM_ENABLE != 0 && (row.TYPE == DEFINE_SHOP_TYPE.ITEM || row.TYPE.ToString() == "DAILY");
        }

        static void Refresh(Account account, DateTime now)
        {
            if (account.ShopRefreshTime > now)
                return;
            account.ShopRefreshTime = now.AddSeconds(Tables.Global(GLOBALVARIABLE_CODE.SHOP_PRIVITE_REFRESH_TIME, 86400));
            account.ShopProducts.Clear();
            foreach (SHOP_Table.Row row in Tables.Shop.List)
            {
                if (Personal(row) && !account.ShopProducts.Exists(p => p.m_code == row.CODE))
                    account.ShopProducts.Add(new ShopProductInfo(row.CODE, 0, account.ShopRefreshTime));
            }
        }

        [Handler(CGS_Protocol.C_GS_GET_PERSON_SHOP_LIST)]
        static void GetList(ServerSession session, PKT_C_GS_GET_PERSON_SHOP_LIST req)
        {
            Account account = session.Account;
            PKT_GS_C_GET_PERSON_SHOP_LIST pkt = new PKT_GS_C_GET_PERSON_SHOP_LIST { m_taskId = req.m_taskId, m_productList = new List<ShopProductInfo>() };
            if (account == null)
            {
                pkt.m_result = CGS_Result.GET_PERSON_SHOP_LIST__UNKNOWN_ERROR;
            }
            else
            {
                Refresh(account, DateTime.Now);
                pkt.m_result = CGS_Result.GET_PERSON_SHOP_LIST__SUCCESS;
                pkt.m_refreshTime = account.ShopRefreshTime;
                pkt.m_productList = new List<ShopProductInfo>(account.ShopProducts);
            }
            session.Reply(CGS_Protocol.GS_C_GET_PERSON_SHOP_LIST, pkt);
        }

        [Handler(CGS_Protocol.C_GS_BUY_SHOP)]
        static void Buy(ServerSession session, PKT_C_GS_BUY_SHOP req)
        {
            Account account = session.Account;
            DateTime now = DateTime.Now;
            PKT_GS_C_BUY_SHOP pkt = new PKT_GS_C_BUY_SHOP { m_taskId = req.m_taskId, m_resultItemList = new List<InventoryItem>(), m_getItemList = new List<ItemRewardInfo>() };
            SHOP_Table.Row row = Row(req.m_code);
            int productIndex = -1;
            CGS_Result result = CGS_Result.BUY_SHOP__SUCCESS;

            if (account == null || row == null)
                result = CGS_Result.BUY_SHOP__WRONG_PARAMETER;
            else if (row.ITEM_ENABLE == 0)
                result = CGS_Result.BUY_SHOP__NOT_ENABLE_ITEM;
            else if (row.SALE_TYPE == SHOP_SALE_TYPE.CASH)
                result = CGS_Result.BUY_SHOP__NOT_AVAILABLE;
            else if (Personal(row))
            {
                productIndex = account.ShopProducts.FindIndex(p => p.m_code == row.CODE);
                if (productIndex < 0 || account.ShopRefreshTime <= now)
                    result = CGS_Result.BUY_SHOP__REFRESH;
                else if (row.BUY_LIMIT > 0 && account.ShopProducts[productIndex].m_buyCount >= row.BUY_LIMIT)
                    result = CGS_Result.BUY_SHOP__NOT_AVAILABLE;
            }

            if (result == CGS_Result.BUY_SHOP__SUCCESS)
            {
                if (row.SALE_TYPE == SHOP_SALE_TYPE.GOLD)
                {
                    if (account.Data.m_gold < row.PRICE)
                        result = CGS_Result.BUY_SHOP__NOT_ENOUGH_COST;
                    else
                        account.AddGold(-row.PRICE);
                }
                else if (!account.SpendGem(row.PRICE))
                {
                    result = CGS_Result.BUY_SHOP__NOT_ENOUGH_COST;
                }
            }

            if (result == CGS_Result.BUY_SHOP__SUCCESS)
            {
                Deliver(session.State, account, row, pkt.m_resultItemList, pkt.m_getItemList);
                if (productIndex >= 0)
                {
                    ShopProductInfo product = account.ShopProducts[productIndex];
                    product.m_buyCount++;
                    account.ShopProducts[productIndex] = product;
                    pkt.m_product = product;
                }
            }

            pkt.m_result = result;
            if (account != null)
            {
                pkt.m_lastGold = account.Data.m_gold;
                pkt.m_lastGem = account.Data.m_gem;
                pkt.m_lastBonusGem = account.Data.m_bonusGem;
            }
            session.Reply(CGS_Protocol.GS_C_BUY_SHOP, pkt);
        }

        /// <summary>
        /// Gives what the product holds: gold, gems, AMCOUNT cards of its item, or its reward.
        /// </summary>
        static void Deliver(State state, Account account, SHOP_Table.Row row, List<InventoryItem> items, List<ItemRewardInfo> got)
        {
            if (row.TYPE == DEFINE_SHOP_TYPE.GOLD)
            {
                account.AddGold(row.AMCOUNT);
            }
            else if (row.TYPE == DEFINE_SHOP_TYPE.GEM)
            {
                account.Data.m_gem += row.AMCOUNT;
            }
            else if (row.REWARD_CODE != REWARD_CODE.NONE)
            {
                for (int i = 0; i < Math.Max(1, row.AMCOUNT); ++i)
                {
                    RewardResult reward = Boxes.Give(state, account, row.REWARD_CODE);
                    foreach (InventoryItem item in reward.Items)
                    {
                        items.RemoveAll(x => x.m_itemCode == item.m_itemCode);
                        items.Add(item);
                    }
                    got.AddRange(reward.Got);
                }
            }
            else if (row.ITEM_CODE != ITEM_CODE.NONE)
            {
                DateTime expiry = row.PERIOD > 0 ? DateTime.Now.AddSeconds(row.PERIOD) : DateTime.MaxValue;
                items.Add(account.AddItem(row.ITEM_CODE, row.ITEM_LEVEL, row.AMCOUNT, expiry));
                got.Add(new ItemRewardInfo(row.ITEM_CODE, row.ITEM_LEVEL, row.AMCOUNT));
            }
        }

        /// <summary>
        /// The store purchase is recorded under a purchase id; what it buys comes only with a
        /// verified receipt.
        /// </summary>
        [Handler(CGS_Protocol.C_GS_GOOGLE_INAPP_PURCHASE)]
        static void InAppPurchase(ServerSession session, PKT_C_GS_GOOGLE_INAPP_PURCHASE req)
        {
            SHOP_Table.Row row = Row(req.m_code);
            PKT_GS_C_GOOGLE_INAPP_PURCHASE pkt = new PKT_GS_C_GOOGLE_INAPP_PURCHASE { m_taskId = req.m_taskId, m_shopCode = req.m_code };
            if (session.Account == null || row == null || row.SALE_TYPE != SHOP_SALE_TYPE.CASH)
            {
                pkt.m_result = CGS_Result.GOOGLE_INAPP_PURCHASE__UNKNOWN_ERROR;
            }
            else
            {
                pkt.m_result = CGS_Result.GOOGLE_INAPP_PURCHASE__SUCCESS;
                pkt.m_purchaseID = session.State.NextPurchaseID();
            }
            session.Reply(CGS_Protocol.GS_C_GOOGLE_INAPP_PURCHASE, pkt);
        }

        /// <summary>
        /// Purchase verification always refuses: the stand-in has no store to check a receipt with.
        /// </summary>
        [Handler(CGS_Protocol.C_GS_VERIFY_GOOGLE_BILLING)]
        static void VerifyBilling(ServerSession session, PKT_C_GS_VERIFY_GOOGLE_BILLING req)
        {
            session.Reply(CGS_Protocol.GS_C_VERIFY_GOOGLE_BILLING, new PKT_GS_C_VERIFY_GOOGLE_BILLING
            {
                m_taskId = req.m_taskId,
                m_result = CGS_Result.VERIFY_GOOGLE_BILLING__INVALID_RECEIPT_DATA,
                m_shopCode = SHOP_CODE.NONE,
            });
        }
    }
}
