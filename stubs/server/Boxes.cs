// Stands in for the game's servers (agent, game and host server on one loopback port): reward
// boxes (list, start opening, open by time or with gems) and what a reward gives.
using System;
using System.Collections.Generic;
using CGS_Packet;
using GameDesignData;
using TypeDefine;

namespace Server
{
    /// <summary>
    /// What opening a reward gives: gold and bonus gems in the REWARD row's ranges and, for each
    /// of its box groups, that many cards of one card of the item table (gold and gems are no cards).
    /// </summary>
    public class RewardResult
    {
        public List<InventoryItem> Items = new List<InventoryItem>();
        public List<ItemRewardInfo> Got = new List<ItemRewardInfo>();
        public int Gold;
        public int Gem;
    }

    /// <summary>
    /// A free box comes into each of the two free slots every FREE_REWARD time; the medal slot
    /// opens once its box has collected enough medals; slots 1 to 4
    /// hold won boxes, which start opening one at a time (ACTIVE) and open when their time is up,
    /// or earlier for the gems the time left is worth.
    /// </summary>
    public static class Boxes
    {
        public static REWARD_Table.Row RewardRow(REWARD_CODE code)
        {
            return Tables.Reward.List.Find(r => r.CODE == code);
        }

        public static RewardResult Give(State state, Account account, REWARD_CODE code)
        {
            RewardResult result = new RewardResult();
            REWARD_Table.Row row = RewardRow(code);
            if (row == null)
                return result;

            result.Gold = state.Random.Next(row.MONEY_MIN, row.MONEY_MAX + 1);
            result.Gem = state.Random.Next(row.GEM_MIN, row.GEM_MAX + 1);
            account.AddGold(result.Gold);
            account.Data.m_bonusGem += result.Gem;

            List<ITEM_Table.Row> cards = Tables.Item.List.FindAll(r => r.LEVEL == 1 && r.TYPE != ITEM_TYPE.SKIN && r.TYPE != ITEM_TYPE.GOLD && r.TYPE != ITEM_TYPE.GEM);
            short[] counts = { row.BOX_1_COUNT, row.BOX_2_COUNT, row.BOX_3_COUNT, row.BOX_4_COUNT };
            foreach (short count in counts)
            {
                if (count <= 0 || cards.Count == 0)
                    continue;
                ITEM_Table.Row card = cards[state.Random.Next(cards.Count)];
                InventoryItem item = account.AddItem(card.CODE, 1, count, DateTime.MaxValue);
                result.Items.RemoveAll(i => i.m_itemCode == item.m_itemCode);
                result.Items.Add(item);
                result.Got.Add(new ItemRewardInfo(card.CODE, 1, count));
            }
            return result;
        }

        /// <summary>
        /// Puts a won box into the first empty slot of 1 to 4 (the medal box into the medal slot,
        /// the free box makes the free slots open now). False when no slot is empty.
        /// </summary>
        public static bool AddBox(Account account, REWARD_CODE code)
        {
            REWARD_Table.Row row = RewardRow(code);
            if (row == null)
                return false;
            if (code == REWARD_CODE.FREE_REWARD)
            {
                account.FreeRewardTime = DateTime.Now;
                return true;
            }
            if (code == REWARD_CODE.MEDAL_REWARD)
            {
                account.RewardBoxes.RemoveAll(b => b.m_slotIndex == BOX_SLOT.MEDAL_SLOT);
                account.RewardBoxes.Add(new RewardBoxInfo(code, row.TYPE, row.COLLECT_CONDITION, BOX_SLOT.MEDAL_SLOT, DateTime.MinValue));
                return true;
            }
            for (BOX_SLOT slot = BOX_SLOT.SLOT1; slot <= BOX_SLOT.SLOT4; ++slot)
            {
                if (!account.RewardBoxes.Exists(b => b.m_slotIndex == slot))
                {
                    account.RewardBoxes.Add(new RewardBoxInfo(code, row.TYPE, 0, slot, DateTime.MinValue));
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// A won battle's box: one of the timed boxes (a wait and a gem price to open early; not the
        /// free or the MVP box) at random, in the first empty slot of 1 to 4. None (NONE) when
        /// every slot is full.
        /// </summary>
        public static RewardBoxInfo AddWonBox(State state, Account account)
        {
            List<REWARD_Table.Row> rows = Tables.Reward.List.FindAll(r => r.TIME > 0 && r.OPEN_COST > 0 && r.CODE != REWARD_CODE.MVP_REWARD);
            if (rows.Count == 0 || !AddBox(account, rows[state.Random.Next(rows.Count)].CODE))
                return new RewardBoxInfo();
            return account.RewardBoxes[account.RewardBoxes.Count - 1];
        }

        /// <summary>
        /// Adds medals to the medal box once it is in its slot, up to its COLLECT_CONDITION; the
        /// medals added.
        /// </summary>
        public static short AddMedals(Account account, int count)
        {
            Due(account, DateTime.Now);
            int index = account.RewardBoxes.FindIndex(b => b.m_slotIndex == BOX_SLOT.MEDAL_SLOT);
            REWARD_Table.Row row = index < 0 ? null : RewardRow(account.RewardBoxes[index].m_code);
            if (row == null)
                return 0;
            RewardBoxInfo box = account.RewardBoxes[index];
            int added = Math.Max(0, Math.Min(count, row.COLLECT_CONDITION - box.m_collectCount));
            box.m_collectCount += added;
            account.RewardBoxes[index] = box;
            return (short)added;
        }

        /// <summary>
        /// The boxes that have come by now: a free box in an empty free slot each FREE_REWARD time
        /// (two at most; the time runs again once one is opened), a medal box with no medals yet
        /// in the empty medal slot once the medal time has come.
        /// </summary>
        public static void Due(Account account, DateTime now)
        {
            REWARD_Table.Row free = RewardRow(REWARD_CODE.FREE_REWARD);
            for (BOX_SLOT slot = BOX_SLOT.FREE_SLOT_1; free != null && slot <= BOX_SLOT.FREE_SLOT_2 && account.FreeRewardTime <= now; ++slot)
            {
                if (account.RewardBoxes.Exists(b => b.m_slotIndex == slot))
                    continue;
                account.RewardBoxes.Add(new RewardBoxInfo(REWARD_CODE.FREE_REWARD, free.TYPE, 0, slot, DateTime.MinValue));
                account.FreeRewardTime = account.FreeRewardTime.AddSeconds(free.TIME);
            }
            REWARD_Table.Row medal = RewardRow(REWARD_CODE.MEDAL_REWARD);
            if (medal != null && account.MedalRewardTime <= now && !account.RewardBoxes.Exists(b => b.m_slotIndex == BOX_SLOT.MEDAL_SLOT))
                account.RewardBoxes.Add(new RewardBoxInfo(REWARD_CODE.MEDAL_REWARD, medal.TYPE, 0, BOX_SLOT.MEDAL_SLOT, DateTime.MinValue));
        }

        [Handler(CGS_Protocol.C_GS_GET_PLAYER_REWARD_BOX)]
        static void GetList(ServerSession session, PKT_C_GS_GET_PLAYER_REWARD_BOX req)
        {
            Account account = session.Account;
            PKT_GS_C_GET_PLAYER_REWARD_BOX pkt = new PKT_GS_C_GET_PLAYER_REWARD_BOX { m_taskId = req.m_taskId, m_rewardBoxList = new List<RewardBoxInfo>() };
            if (account == null)
            {
                pkt.m_result = CGS_Result.GET_PLAYER_REWARD_BOX__UNKNOWN_ERROR;
            }
            else
            {
                pkt.m_result = CGS_Result.GET_PLAYER_REWARD_BOX__SUCCESS;
                Due(account, DateTime.Now);
                pkt.m_freeRewardTime = account.FreeRewardTime;
                pkt.m_medalRewardTime = account.MedalRewardTime;
                pkt.m_rewardBoxList = new List<RewardBoxInfo>(account.RewardBoxes);
            }
            session.Reply(CGS_Protocol.GS_C_GET_PLAYER_REWARD_BOX, pkt);
        }

        [Handler(CGS_Protocol.C_GS_ACTIVE_REWARD_BOX)]
        static void Activate(ServerSession session, PKT_C_GS_ACTIVE_REWARD_BOX req)
        {
            Account account = session.Account;
            DateTime now = DateTime.Now;
            PKT_GS_C_ACTIVE_REWARD_BOX pkt = new PKT_GS_C_ACTIVE_REWARD_BOX { m_taskId = req.m_taskId, m_slotIndex = req.m_slotIndex };
            int index = account == null ? -1 : account.RewardBoxes.FindIndex(b => b.m_slotIndex == req.m_slotIndex);
            if (index < 0 || req.m_slotIndex < BOX_SLOT.SLOT1)
            {
                pkt.m_result = CGS_Result.ACTIVE_REWARD_BOX__INVALID_SLOT_INDEX;
            }
            else if (account.RewardBoxes.Exists(b => b.m_slotIndex >= BOX_SLOT.SLOT1 && b.m_activeTime != DateTime.MinValue && b.m_activeTime > now))
            {
                pkt.m_result = CGS_Result.ACTIVE_REWARD_BOX__ALREADY_ACTIVE;
            }
            else if (account.RewardBoxes[index].m_activeTime != DateTime.MinValue)
            {
                pkt.m_result = CGS_Result.ACTIVE_REWARD_BOX__ALREADY_ACTIVE;
            }
            else
            {
                RewardBoxInfo box = account.RewardBoxes[index];
                REWARD_Table.Row row = RewardRow(box.m_code);
                box.m_activeTime = now.AddSeconds(row == null ? 0 : row.TIME);
                account.RewardBoxes[index] = box;
                pkt.m_result = CGS_Result.ACTIVE_REWARD_BOX__SUCCESS;
                pkt.m_activeTime = box.m_activeTime;
            }
            session.Reply(CGS_Protocol.GS_C_ACTIVE_REWARD_BOX, pkt);
        }

        /// <summary>
        /// The gems opening the box now costs: its OPEN_COST less the part of its time already
        /// waited (the client's XUIBoxSlot.GetOpenGemCost reckons the same).
        /// </summary>
        static int GemCost(REWARD_Table.Row row, RewardBoxInfo box, DateTime now)
        {
            if (row.OPEN_COST <= 0)
                return 0;
            if (box.m_activeTime == DateTime.MinValue || row.TIME <= 0)
                return row.OPEN_COST;
            int remain = (int)(box.m_activeTime - now).TotalSeconds;
            if (remain <= 0)
                return row.OPEN_COST;
            int opened = row.TIME - remain;
            return row.OPEN_COST - (int)(((float)opened / (float)row.TIME) * row.OPEN_COST);
        }

        [Handler(CGS_Protocol.C_GS_GET_REWARD_BOX_ITEM)]
        static void Open(ServerSession session, PKT_C_GS_GET_REWARD_BOX_ITEM req)
        {
            Account account = session.Account;
            DateTime now = DateTime.Now;
            PKT_GS_C_GET_REWARD_BOX_ITEM pkt = new PKT_GS_C_GET_REWARD_BOX_ITEM
            {
                m_taskId = req.m_taskId, m_slotIndex = req.m_slotIndex,
                m_resultItemList = new List<InventoryItem>(), m_rewardBoxList = new List<RewardBoxInfo>(), m_getItemList = new List<ItemRewardInfo>(),
            };

            REWARD_CODE code = REWARD_CODE.NONE;
            CGS_Result result = CGS_Result.GET_REWARD_BOX_ITEM__SUCCESS;
            if (account == null)
            {
                result = CGS_Result.GET_REWARD_BOX_ITEM__UNKNOWN_ERROR;
            }
            else if (req.m_slotIndex == BOX_SLOT.FREE_SLOT_1 || req.m_slotIndex == BOX_SLOT.FREE_SLOT_2)
            {
                REWARD_Table.Row row = RewardRow(REWARD_CODE.FREE_REWARD);
                Due(account, now);
                if (account.RewardBoxes.RemoveAll(b => b.m_slotIndex == req.m_slotIndex) == 0)
                    result = CGS_Result.GET_REWARD_BOX_ITEM__TIME_NOT_YET;
                else
                {
                    code = REWARD_CODE.FREE_REWARD;
                    if (account.FreeRewardTime <= now)
                        account.FreeRewardTime = now.AddSeconds(row == null ? 0 : row.TIME);
                }
            }
            else
            {
                int index = account.RewardBoxes.FindIndex(b => b.m_slotIndex == req.m_slotIndex);
                if (req.m_slotIndex > BOX_SLOT.SLOT4)
                    result = CGS_Result.GET_REWARD_BOX_ITEM__INVALID_SLOT_INDEX;
                else if (index < 0)
                    result = CGS_Result.GET_REWARD_BOX_ITEM__EMPTY_BOX;
                else
                {
                    RewardBoxInfo box = account.RewardBoxes[index];
                    REWARD_Table.Row row = RewardRow(box.m_code);
                    bool ready;
                    if (req.m_slotIndex == BOX_SLOT.MEDAL_SLOT)
                        ready = row != null && box.m_collectCount >= row.COLLECT_CONDITION;
                    else
                        ready = box.m_activeTime != DateTime.MinValue && box.m_activeTime <= now;

                    if (!ready && req.m_slotIndex == BOX_SLOT.MEDAL_SLOT)
                        result = CGS_Result.GET_REWARD_BOX_ITEM__TIME_NOT_YET;
                    else if (!ready)
                    {
                        int cost = row == null ? 0 : GemCost(row, box, now);
                        if (req.m_useGem <= 0)
                            result = CGS_Result.GET_REWARD_BOX_ITEM__TIME_NOT_YET;
                        else if (req.m_useGem < cost)
                            result = CGS_Result.GET_REWARD_BOX_ITEM__INVALID_GEM_COST;
                        else if (!account.SpendGem(cost))
                            result = CGS_Result.GET_REWARD_BOX_ITEM__NOT_ENOUGH_GEM;
                        else
                            ready = true;
                    }
                    if (ready)
                    {
                        code = box.m_code;
                        account.RewardBoxes.RemoveAt(index);
                        if (req.m_slotIndex == BOX_SLOT.MEDAL_SLOT)
                            account.MedalRewardTime = now.AddSeconds(row == null ? 0 : row.TIME);
                    }
                }
            }

            if (code != REWARD_CODE.NONE)
            {
                RewardResult reward = Give(session.State, account, code);
                pkt.m_resultItemList = reward.Items;
                pkt.m_getItemList = reward.Got;
            }
            pkt.m_result = result;
            if (account != null)
            {
                Due(account, now);
                pkt.m_freeRewardTime = account.FreeRewardTime;
                pkt.m_medalRewardTime = account.MedalRewardTime;
                pkt.m_totalGold = account.Data.m_gold;
                pkt.m_totalBonusGem = account.Data.m_bonusGem;
                pkt.m_rewardBoxList = new List<RewardBoxInfo>(account.RewardBoxes);
            }
            session.Reply(CGS_Protocol.GS_C_GET_REWARD_BOX_ITEM, pkt);
        }
    }
}
