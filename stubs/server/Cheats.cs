// Stands in for the game's servers (agent, game and host server on one loopback port): the
// development cheats (add item, new preset, gold and gems, reward box, level up, elo score).
using System;
using System.Collections.Generic;
using CGS_Packet;
using TypeDefine;

namespace Server
{
    public static class Cheats
    {
        /// <summary>
        /// Adds count cards of the item at the level given, for the seconds given (0: for good).
        /// </summary>
        [Handler(CGS_Protocol.C_GS_DEVELOPMENT_CHEAT_ADD_ITEM)]
        static void AddItem(ServerSession session, PKT_C_GS_DEVELOPMENT_CHEAT_ADD_ITEM req)
        {
            Account account = session.Account;
            CGS_Result result = CGS_Result.DEVELOPMENT_CHEAT_ADD_ITEM__SUCCESS;
            DateTime expiry = req.m_second > 0 ? DateTime.Now.AddSeconds(req.m_second) : DateTime.MaxValue;
            if (account == null || req.m_count <= 0 || Tables.Item.Get(req.m_code, Math.Max((short)1, (short)req.m_level)) == null)
                result = CGS_Result.DEVELOPMENT_CHEAT_ADD_ITEM__UNKNOWN_ERROR;
            else
                expiry = account.AddItem(req.m_code, req.m_level, req.m_count, expiry).m_expriy;
            session.Reply(CGS_Protocol.GS_C_DEVELOPMENT_CHEAT_ADD_ITEM, new PKT_GS_C_DEVELOPMENT_CHEAT_ADD_ITEM
            {
                m_taskId = req.m_taskId, m_result = result, m_code = req.m_code, m_count = req.m_count, m_level = req.m_level, m_expireTime = expiry,
            });
        }

        /// <summary>
        /// Adds a preset in the next slot, built from the owned cards.
        /// </summary>
        [Handler(CGS_Protocol.C_GS_DEVELOPMENT_CHEAT_NEW_PRESET)]
        static void NewPreset(ServerSession session, PKT_C_GS_DEVELOPMENT_CHEAT_NEW_PRESET req)
        {
            Account account = session.Account;
            PKT_GS_C_DEVELOPMENT_CHEAT_NEW_PRESET pkt = new PKT_GS_C_DEVELOPMENT_CHEAT_NEW_PRESET { m_taskId = req.m_taskId, m_newPreset = new PresetSlotInfo(0, new List<PresetSlotItem>()) };
            if (account == null || account.Presets.Count > byte.MaxValue)
            {
                pkt.m_result = CGS_Result.DEVELOPMENT_CHEAT_NEW_PRESET__UNKNOWN_ERROR;
            }
            else
            {
                byte slot = 0;
                foreach (PresetSlotInfo preset in account.Presets)
                    slot = Math.Max(slot, (byte)(preset.m_presetSlot + 1));
                PresetSlotInfo created = session.State.NewPreset(account, slot);
                account.Presets.Add(created);
                pkt.m_result = CGS_Result.DEVELOPMENT_CHEAT_NEW_PRESET__SUCCESS;
                pkt.m_newPreset = created;
            }
            session.Reply(CGS_Protocol.GS_C_DEVELOPMENT_CHEAT_NEW_PRESET, pkt);
        }

        /// <summary>
        /// Adds the gold and (bonus) gems asked for.
        /// </summary>
        [Handler(CGS_Protocol.C_GS_DEVELOPMENT_CHEAT_ADD_GOLD_GEM)]
        static void AddGoldGem(ServerSession session, PKT_C_GS_DEVELOPMENT_CHEAT_ADD_GOLD_GEM req)
        {
            Account account = session.Account;
            CGS_Result result = account == null ? CGS_Result.DEVELOPMENT_CHEAT_ADD_GOLD_GEM__UNKNOWN_ERROR : CGS_Result.DEVELOPMENT_CHEAT_ADD_GOLD_GEM__SUCCESS;
            if (account != null)
            {
                account.AddGold(req.m_gold);
                account.Data.m_bonusGem += req.m_gem;
            }
            session.Reply(CGS_Protocol.GS_C_DEVELOPMENT_CHEAT_ADD_GOLD_GEM, new PKT_GS_C_DEVELOPMENT_CHEAT_ADD_GOLD_GEM
            {
                m_taskId = req.m_taskId, m_result = result,
                m_lastGold = account == null ? 0 : account.Data.m_gold,
                m_lastBonusGem = account == null ? 0 : account.Data.m_bonusGem,
            });
        }

        [Handler(CGS_Protocol.C_GS_DEVELOPMENT_CHEAT_ADD_REWARD_BOX)]
        static void AddRewardBox(ServerSession session, PKT_C_GS_DEVELOPMENT_CHEAT_ADD_REWARD_BOX req)
        {
            Account account = session.Account;
            PKT_GS_C_DEVELOPMENT_CHEAT_ADD_REWARD_BOX pkt = new PKT_GS_C_DEVELOPMENT_CHEAT_ADD_REWARD_BOX { m_taskId = req.m_taskId, m_rewardBoxList = new List<RewardBoxInfo>() };
            pkt.m_result = account != null && Boxes.AddBox(account, req.m_code)
                ? CGS_Result.DEVELOPMENT_CHEAT_ADD_REWARD_BOX__SUCCESS : CGS_Result.DEVELOPMENT_CHEAT_ADD_REWARD_BOX__UNKNOWN_ERROR;
            if (account != null)
            {
                pkt.m_freeRewardTime = account.FreeRewardTime;
                pkt.m_medalRewardTime = account.MedalRewardTime;
                pkt.m_rewardBoxList = new List<RewardBoxInfo>(account.RewardBoxes);
            }
            session.Reply(CGS_Protocol.GS_C_DEVELOPMENT_CHEAT_ADD_REWARD_BOX, pkt);
        }

        /// <summary>
        /// Sets the player's level (to the LEVEL table's highest at most) with that level's least exp.
        /// </summary>
        [Handler(CGS_Protocol.C_GS_DEVELOPMENT_CHEAT_LEVEL_UP)]
        static void LevelUp(ServerSession session, PKT_C_GS_DEVELOPMENT_CHEAT_LEVEL_UP req)
        {
            Account account = session.Account;
            GameDesignData.LEVEL_Table.Row row = null;
            foreach (GameDesignData.LEVEL_Table.Row level in Tables.Level.List)
            {
                if (level.LEVEL <= req.m_level && (row == null || level.LEVEL > row.LEVEL))
                    row = level;
            }
            CGS_Result result = account == null || row == null ? CGS_Result.DEVELOPMENT_CHEAT_LEVEL_UP__UNKNOWN_ERROR : CGS_Result.DEVELOPMENT_CHEAT_LEVEL_UP__SUCCESS;
            if (result == CGS_Result.DEVELOPMENT_CHEAT_LEVEL_UP__SUCCESS)
            {
                account.Data.m_level = row.LEVEL;
                account.Data.m_exp = row.EXP_MIN;
            }
            session.Reply(CGS_Protocol.GS_C_DEVELOPMENT_CHEAT_LEVEL_UP, new PKT_GS_C_DEVELOPMENT_CHEAT_LEVEL_UP
            {
                m_taskId = req.m_taskId, m_result = result,
                m_level = account == null ? (ushort)0 : (ushort)account.Data.m_level,
                m_exp = account == null ? 0 : account.Data.m_exp,
            });
        }

        [Handler(CGS_Protocol.C_GS_DEVELOPMENT_CHEAT_CHANGE_ELOSCORE)]
        static void ChangeEloScore(ServerSession session, PKT_C_GS_DEVELOPMENT_CHEAT_CHANGE_ELOSCORE req)
        {
            Account account = session.Account;
            CGS_Result result = account == null ? CGS_Result.DEVELOPMENT_CHEAT_CHANGE_ELOSCORE__UNKNOWN_ERROR : CGS_Result.DEVELOPMENT_CHEAT_CHANGE_ELOSCORE__SUCCESS;
            if (account != null)
                account.EloScore = req.m_score;
            session.Reply(CGS_Protocol.GS_C_DEVELOPMENT_CHEAT_CHANGE_ELOSCORE, new PKT_GS_C_DEVELOPMENT_CHEAT_CHANGE_ELOSCORE
            {
                m_taskId = req.m_taskId, m_result = result, m_score = account == null ? (ushort)0 : (ushort)account.EloScore,
            });
        }
    }
}
