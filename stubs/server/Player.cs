// Stands in for the game's servers (agent, game and host server on one loopback port): the game
// server's player requests (nickname, player data, presets, cards, profile, options, tutorial,
// seasons, search, ping).
using System;
using System.Collections.Generic;
using CGS_Packet;
using GameDesignData;
using TypeDefine;

namespace Server
{
    public static class Player
    {
        /// <summary>
        /// The clan summary profiles and searches show: the player's clan's name, mark and master
        /// from the clan state, or none.
        /// </summary>
        public static ClanSummary ClanSummaryOf(State state, Account account)
        {
            Clan clan = Clans.Get(account.Data.m_clanID);
            return clan != null ? clan.Info.m_summary : new ClanSummary(0, string.Empty, 0, new PlayerSummary { m_nickname = string.Empty }, 0);
        }

        /// <summary>
        /// A new account's first nickname (and a rename): within the NICKNAME_CHARACTER_MIN/MAX
        /// length and not another player's.
        /// </summary>
        [Handler(CGS_Protocol.C_GS_UPDATE_NICKNAME)]
        static void UpdateNickname(ServerSession session, PKT_C_GS_UPDATE_NICKNAME req)
        {
            CGS_Result result = CGS_Result.UPDATE_NICKNAME__SUCCESS;
            Account account = session.Account;
            string nickname = req.m_nickname == null ? string.Empty : req.m_nickname.Trim();
            int min = Tables.Global(GLOBALVARIABLE_CODE.NICKNAME_CHARACTER_MIN, 1);
            int max = Tables.Global(GLOBALVARIABLE_CODE.NICKNAME_CHARACTER_MAX, 16);
            if (account == null)
            {
                result = CGS_Result.UPDATE_NICKNAME__UNKNOWN_ERROR;
            }
            else if (nickname.Length == 0 || nickname.Length < min || nickname.Length > max)
            {
                result = CGS_Result.UPDATE_NICKNAME__UNUSABLE_NICKNAME;
            }
            else
            {
                Account other = session.State.FindByNickname(nickname);
                if (other != null && other != account)
                {
                    result = CGS_Result.UPDATE_NICKNAME__DUPLICATE_NICKNAME;
                }
                else
                {
                    account.Data.m_summaryInfo.m_nickname = nickname;
                    account.Country = req.m_countryCode;
                }
            }
            session.Reply(CGS_Protocol.GS_C_UPDATE_NICKNAME, new PKT_GS_C_UPDATE_NICKNAME { m_taskId = req.m_taskId, m_result = result });
        }

        [Handler(CGS_Protocol.C_GS_GET_PLAYER_DATA)]
        static void GetPlayerData(ServerSession session, PKT_C_GS_GET_PLAYER_DATA req)
        {
            Account account = session.Account;
            PKT_GS_C_GET_PLAYER_DATA pkt = new PKT_GS_C_GET_PLAYER_DATA { m_taskId = req.m_taskId };
            if (account == null || string.IsNullOrEmpty(account.Nickname))
            {
                pkt.m_result = CGS_Result.GET_PLAYER_DATA__UNKNOWN_ERROR;
                pkt.m_accountData = new PlayerAccount(new PlayerSummary { m_nickname = string.Empty }, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, DateTime.MinValue, 0, new List<VENDOR_TYPE>());
                pkt.m_inventory = new List<InventoryItem>();
                pkt.m_presetList = new List<PresetSlotInfo>();
            }
            else
            {
                pkt.m_result = CGS_Result.GET_PLAYER_DATA__SUCCESS;
                pkt.m_accountData = account.Data;
                pkt.m_inventory = new List<InventoryItem>(account.Inventory);
                pkt.m_presetList = account.CurrentPresets();
            }
            session.Reply(CGS_Protocol.GS_C_GET_PLAYER_DATA, pkt);
        }

        /// <summary>
        /// The player's match, for a client that logs in again while it runs.
        /// </summary>
        [Handler(CGS_Protocol.C_GS_GET_PLAYER_ADDITIONAL_DATA)]
        static void GetAdditionalData(ServerSession session, PKT_C_GS_GET_PLAYER_ADDITIONAL_DATA req)
        {
            Account account = session.Account;
            PlayerAdditionalData data = new PlayerAdditionalData
            {
                m_groupMemberList = new List<GroupMemberInfo>(),
                m_matchingList = new List<ClientMatchingInfo>(),
                m_matchingState = MATCHING_STATE.INIT,
            };
            if (account != null && account.Match != null)
            {
                Match match = account.Match;
                data.m_matchingID = match.MatchingID;
                data.m_matchingState = account.MatchingState;
                data.m_matchingList = new List<ClientMatchingInfo>(match.Players);
                data.m_gameRoomId = match.RoomId;
                data.m_mapID = match.MapCode;
                data.m_gameType = match.GameType;
                data.m_gameMode = match.GameMode;
                data.m_roomMaxMember = match.MaxPlayer;
            }
            CGS_Result result = account == null ? CGS_Result.GET_PLAYER_ADDITIONAL_DATA__UNKNOWN_ERROR : CGS_Result.GET_PLAYER_ADDITIONAL_DATA__SUCCESS;
            session.Reply(CGS_Protocol.GS_C_GET_PLAYER_ADDITIONAL_DATA, new PKT_GS_C_GET_PLAYER_ADDITIONAL_DATA { m_taskId = req.m_taskId, m_result = result, m_additionalData = data });
        }

        [Handler(CGS_Protocol.C_GS_GET_SERVER_TIME)]
        static void GetServerTime(ServerSession session, PKT_C_GS_GET_SERVER_TIME req)
        {
            session.Reply(CGS_Protocol.GS_C_GET_SERVER_TIME, new PKT_GS_C_GET_SERVER_TIME { m_taskId = req.m_taskId, m_result = CGS_Result.GET_SERVER_TIME__SUCCESS, m_time = DateTime.Now });
        }

        [Handler(CGS_Protocol.C_GS_PING)]
        static void Ping(ServerSession session, PKT_C_GS_PING req)
        {
            session.Push(CGS_Protocol.GS_C_PING, new PKT_GS_C_PING { m_value = req.m_value });
        }

        /// <summary>
        /// Puts an owned card into a place of a preset. A gear put into one gear place while it
        /// sits in the other swaps the two when asked (swapGear), else is refused.
        /// </summary>
        [Handler(CGS_Protocol.C_GS_PRESET_REGISTER)]
        static void PresetRegister(ServerSession session, PKT_C_GS_PRESET_REGISTER req)
        {
            Account account = session.Account;
            CGS_Result result = CGS_Result.PRESET_REGISTER__SUCCESS;
            int presetIndex = account == null ? -1 : account.FindPreset(req.m_presetSlot);
            int itemIndex = account == null ? -1 : account.FindItem(req.m_itemCode);
            ITEM_Table.Row row = Tables.Item.Get(req.m_itemCode, 1);
            int place = (int)req.m_slot;
            if (presetIndex < 0 || itemIndex < 0 || row == null || place >= (int)ITEM_SLOT.MAX || !Fits(row, req.m_slot))
            {
                result = CGS_Result.PRESET_REGISTER__WRONG_PARAMETER;
            }
            else
            {
                List<PresetSlotItem> items = new List<PresetSlotItem>(account.Presets[presetIndex].m_itemList);
                while (items.Count < (int)ITEM_SLOT.MAX)
                    items.Add(new PresetSlotItem());
                InventoryItem item = account.Inventory[itemIndex];
                PresetSlotItem placed = new PresetSlotItem { m_itemCode = item.m_itemCode, m_skinCode = item.m_skinCode, m_level = item.m_level };
                int other = items.FindIndex(i => i.m_itemCode == req.m_itemCode);
                if (other >= 0 && other != place)
                {
                    if (!req.m_swapGear)
                        result = CGS_Result.PRESET_REGISTER__WRONG_PARAMETER;
                    else
                        items[other] = items[place];
                }
                if (result == CGS_Result.PRESET_REGISTER__SUCCESS)
                {
                    items[place] = placed;
                    account.Presets[presetIndex] = new PresetSlotInfo((byte)req.m_presetSlot, items);
                }
            }
            PKT_GS_C_PRESET_REGISTER pkt = new PKT_GS_C_PRESET_REGISTER { m_taskId = req.m_taskId, m_result = result, m_presetSlot = req.m_presetSlot, m_swapGear = req.m_swapGear };
            pkt.m_presetInfo = presetIndex >= 0 ? account.CurrentPreset(presetIndex) : new PresetSlotInfo((byte)req.m_presetSlot, new List<PresetSlotItem>());
            session.Reply(CGS_Protocol.GS_C_PRESET_REGISTER, pkt);
        }

        static bool Fits(ITEM_Table.Row row, ITEM_SLOT slot)
        {
            if (slot == ITEM_SLOT.CHARACTER)
                return row.TYPE == ITEM_TYPE.CHARACTER;
            if (slot == ITEM_SLOT.WEAPON)
                return row.TYPE == ITEM_TYPE.WEAPON;
            return row.TYPE == ITEM_TYPE.GEAR;
        }

        /// <summary>
        /// Upgrades a card with the cards and gold its grade's ITEMGRADE row asks for at its level;
        /// the player gains that row's exp.
        /// </summary>
        [Handler(CGS_Protocol.C_GS_ITEM_UPGRADE)]
        static void ItemUpgrade(ServerSession session, PKT_C_GS_ITEM_UPGRADE req)
        {
            Account account = session.Account;
            CGS_Result result = CGS_Result.ITEM_UPGRADE__SUCCESS;
            int index = account == null ? -1 : account.FindItem(req.m_itemID);
            InventoryItem item = index >= 0 ? account.Inventory[index] : new InventoryItem { m_itemCode = req.m_itemID };
            if (account == null)
            {
                result = CGS_Result.ITEM_UPGRADE__WRONG_PARAMETER;
            }
            else if (index < 0)
            {
                result = CGS_Result.ITEM_UPGRADE__NOT_EXITS_ITEM;
            }
            else
            {
                ITEM_Table.Row itemRow = Tables.Item.Get(item.m_itemCode, item.m_level);
                ITEMGRADE_Table.Row grade = itemRow == null ? null : Tables.ItemGrade.Get(itemRow.GRADE, item.m_level);
                if (itemRow == null || grade == null || Tables.Item.Get(item.m_itemCode, (short)(item.m_level + 1)) == null)
                    result = CGS_Result.ITEM_UPGRADE__ALREADY_MAX_LEVEL;
                else if (item.m_exp < grade.NEED_CARD)
                    result = CGS_Result.ITEM_UPGRADE__NOT_ENOUGH_MATERIAL;
                else if (account.Data.m_gold < grade.NEED_GOLD)
                    result = CGS_Result.ITEM_UPGRADE__NOT_ENOUGH_MONEY;
                else
                {
                    item.m_exp -= grade.NEED_CARD;
                    item.m_level++;
                    account.Inventory[index] = item;
                    account.AddGold(-grade.NEED_GOLD);
                    account.AddExp(grade.GAIN_EXP);
                }
            }
            session.Reply(CGS_Protocol.GS_C_ITEM_UPGRADE, new PKT_GS_C_ITEM_UPGRADE
            {
                m_taskId = req.m_taskId, m_result = result, m_itemData = item,
                m_lastGold = account == null ? 0 : account.Data.m_gold,
                m_level = account == null ? (short)0 : account.Data.m_level,
                m_exp = account == null ? 0 : account.Data.m_exp,
            });
        }

        /// <summary>
        /// Puts an owned skin on an owned card (NONE takes it off).
        /// </summary>
        [Handler(CGS_Protocol.C_GS_CHANGE_SKIN)]
        static void ChangeSkin(ServerSession session, PKT_C_GS_CHANGE_SKIN req)
        {
            Account account = session.Account;
            CGS_Result result = CGS_Result.CHANGE_SKIN__SUCCESS;
            int index = account == null ? -1 : account.FindItem(req.m_code);
            if (index < 0)
            {
                result = CGS_Result.CHANGE_SKIN__WRONG_PARAMETER;
            }
            else if (req.m_skin != ITEM_CODE.NONE && account.FindItem(req.m_skin) < 0)
            {
                result = CGS_Result.CHANGE_SKIN__NOT_FOUND_SKIN;
            }
            else
            {
                InventoryItem item = account.Inventory[index];
                item.m_skinCode = req.m_skin;
                account.Inventory[index] = item;
            }
            session.Reply(CGS_Protocol.GS_C_CHANGE_SKIN, new PKT_GS_C_CHANGE_SKIN { m_taskId = req.m_taskId, m_result = result, m_code = req.m_code, m_skin = req.m_skin });
        }

        [Handler(CGS_Protocol.C_GS_CHANGE_PROFILE_ICON)]
        static void ChangeProfileIcon(ServerSession session, PKT_C_GS_CHANGE_PROFILE_ICON req)
        {
            Account account = session.Account;
            CGS_Result result = account == null ? CGS_Result.CHANGE_PROFILE_ICON__UNKNOWN_ERROR : CGS_Result.CHANGE_PROFILE_ICON__SUCCESS;
            if (account != null)
                account.Data.m_profileIcon = req.m_profileIcon;
            session.Reply(CGS_Protocol.GS_C_CHANGE_PROFILE_ICON, new PKT_GS_C_CHANGE_PROFILE_ICON { m_taskId = req.m_taskId, m_result = result, m_profileIcon = req.m_profileIcon });
        }

        [Handler(CGS_Protocol.C_GS_SAVE_OPTION)]
        static void SaveOption(ServerSession session, PKT_C_GS_SAVE_OPTION req)
        {
            Account account = session.Account;
            CGS_Result result = account == null ? CGS_Result.SAVE_OPTION__UNKNOWN_ERROR : CGS_Result.SAVE_OPTION__SUCCESS;
            if (account != null)
                account.Data.m_option = req.m_option;
            session.Reply(CGS_Protocol.GS_C_SAVE_OPTION, new PKT_GS_C_SAVE_OPTION { m_taskId = req.m_taskId, m_result = result });
        }

        [Handler(CGS_Protocol.C_GS_PLAYER_TUTORIAL_SAVE)]
        static void TutorialSave(ServerSession session, PKT_C_GS_PLAYER_TUTORIAL_SAVE req)
        {
            Account account = session.Account;
            CGS_Result result = account == null ? CGS_Result.PLAYER_TUTORIAL_SAVE__UNKNOWN_ERROR : CGS_Result.PLAYER_TUTORIAL_SAVE__SUCCESS;
            if (account != null)
                account.Data.m_tutorialProgress = req.m_state;
            session.Reply(CGS_Protocol.GS_C_PLAYER_TUTORIAL_SAVE, new PKT_GS_C_PLAYER_TUTORIAL_SAVE { m_taskId = req.m_taskId, m_result = result, m_state = account == null ? 0 : account.Data.m_tutorialProgress });
        }

        /// <summary>
        /// The current season (SEASONINFO). An account still in an earlier season moves to this one
        /// with its grade's NEXT_SEASON_START_SCORE and may take the earlier season's reward.
        /// </summary>
        [Handler(CGS_Protocol.C_GS_CHECK_SEASON)]
        static void CheckSeason(ServerSession session, PKT_C_GS_CHECK_SEASON req)
        {
            Account account = session.Account;
            short current = State.CurrentSeasonID();
            SEASONINFO_Table.Row season = Tables.SeasonInfo.Get(current);
            PKT_GS_C_CHECK_SEASON pkt = new PKT_GS_C_CHECK_SEASON
            {
                m_taskId = req.m_taskId,
                m_result = account == null ? CGS_Result.CHECK_SEASON__UNKNOWN_ERROR : CGS_Result.CHECK_SEASON__SUCCESS,
                m_seasonName = season == null ? string.Empty : season.DESC,
                m_seasonClose = season == null || season.END_TIME < DateTime.Now,
            };
            if (account != null)
            {
                if (account.Data.m_seasonID < current)
                {
                    account.RewardSeasonID = account.Data.m_seasonID;
                    SEASONGRADE_Table.Row grade = Tables.GradeOf(account.EloScore);
                    account.EloScore = grade == null ? 0 : grade.NEXT_SEASON_START_SCORE;
                    account.Data.m_seasonID = current;
                    pkt.m_nextSeasonID = current;
                    pkt.m_newEloScore = account.EloScore;
                }
                pkt.m_hasReward = account.RewardSeasonID > 0 && account.RewardedSeasonID < account.RewardSeasonID;
            }
            session.Reply(CGS_Protocol.GS_C_CHECK_SEASON, pkt);
        }

        /// <summary>
        /// The reward (SEASONINFO's SEASON_REWARD) of the season the account last moved out of.
        /// </summary>
        [Handler(CGS_Protocol.C_GS_GET_SEASON_REWARD)]
        static void GetSeasonReward(ServerSession session, PKT_C_GS_GET_SEASON_REWARD req)
        {
            Account account = session.Account;
            PKT_GS_C_GET_SEASON_REWARD pkt = new PKT_GS_C_GET_SEASON_REWARD { m_taskId = req.m_taskId, m_itemList = new List<InventoryItem>(), m_getItemList = new List<ItemRewardInfo>() };
            if (account == null)
                pkt.m_result = CGS_Result.GET_SEASON_REWARD__UNKNOWN_ERROR;
            else if (account.RewardSeasonID <= 0)
                pkt.m_result = CGS_Result.GET_SEASON_REWARD__NOT_PLAY;
            else if (account.RewardedSeasonID >= account.RewardSeasonID)
                pkt.m_result = CGS_Result.GET_SEASON_REWARD__ALREAD_GET;
            else
            {
                SEASONINFO_Table.Row season = Tables.SeasonInfo.Get(account.RewardSeasonID);
                if (season != null)
                {
                    RewardResult reward = Boxes.Give(session.State, account, season.SEASON_REWARD);
                    pkt.m_itemList = reward.Items;
                    pkt.m_getItemList = reward.Got;
                }
                account.RewardedSeasonID = account.RewardSeasonID;
                pkt.m_result = CGS_Result.GET_SEASON_REWARD__SUCCESS;
                pkt.m_seasonID = account.RewardSeasonID;
            }
            if (account != null)
            {
                pkt.m_lastGold = account.Data.m_gold;
                pkt.m_lastBonusGem = account.Data.m_bonusGem;
            }
            session.Reply(CGS_Protocol.GS_C_GET_SEASON_REWARD, pkt);
        }

        /// <summary>
        /// A player's profile: level, exp, elo score, clan and authority in it, presets and a competition entry for the
        /// current season.
        /// </summary>
        [Handler(CGS_Protocol.C_GS_GET_PROFILE)]
        static void GetProfile(ServerSession session, PKT_C_GS_GET_PROFILE req)
        {
            Account target;
            PKT_GS_C_GET_PROFILE pkt = new PKT_GS_C_GET_PROFILE
            {
                m_taskId = req.m_taskId, m_targetPlayer = req.m_targetPlayer, m_nickName = string.Empty,
                m_clanInfo = new ClanSummary(0, string.Empty, 0, new PlayerSummary { m_nickname = string.Empty }, 0),
                m_profileList = new List<ProfileInfo>(), m_presetList = new List<PresetSlotInfo>(),
            };
            if (!session.State.Accounts.TryGetValue(req.m_targetPlayer, out target))
            {
                pkt.m_result = CGS_Result.GET_PROFILE__NOT_FOUND;
            }
            else
            {
                pkt.m_result = CGS_Result.GET_PROFILE__SUCCESS;
                pkt.m_playerLevel = target.Data.m_level;
                pkt.m_exp = target.Data.m_exp;
                pkt.m_nickName = target.Nickname;
                pkt.m_eloScore = target.EloScore;
                pkt.m_clanInfo = ClanSummaryOf(session.State, target);
                pkt.m_clanAuthority = Clans.AuthorityOf(Clans.Get(target.Data.m_clanID), target.PlayerID);
                pkt.m_profileList.Add(new ProfileInfo(GAME_TYPE.COMPETITION, target.Data.m_seasonID, target.EloScore, new List<ProfileModeNetworkSummary>()));
                pkt.m_presetList = target.CurrentPresets();
                pkt.m_profileIcon = target.Data.m_profileIcon;
            }
            session.Reply(CGS_Protocol.GS_C_GET_PROFILE, pkt);
        }

        [Handler(CGS_Protocol.C_GS_SEARCH_PLAYER)]
        static void SearchPlayer(ServerSession session, PKT_C_GS_SEARCH_PLAYER req)
        {
            Account target = string.IsNullOrEmpty(req.m_nickname) ? null : session.State.FindByNickname(req.m_nickname);
            PKT_GS_C_SEARCH_PLAYER pkt = new PKT_GS_C_SEARCH_PLAYER
            {
                m_taskId = req.m_taskId,
                m_playerInfo = new PlayerSummary { m_nickname = string.Empty },
                m_clanInfo = new ClanSummary(0, string.Empty, 0, new PlayerSummary { m_nickname = string.Empty }, 0),
            };
            if (target == null)
            {
                pkt.m_result = CGS_Result.SEARCH_PLAYER__NOT_FOUND;
            }
            else
            {
                pkt.m_result = CGS_Result.SEARCH_PLAYER__SUCCESS;
                pkt.m_playerInfo = target.Summary;
                pkt.m_clanInfo = ClanSummaryOf(session.State, target);
                pkt.m_eloScore = target.EloScore;
                pkt.m_profileIcon = target.Data.m_profileIcon;
            }
            session.Reply(CGS_Protocol.GS_C_SEARCH_PLAYER, pkt);
        }
    }
}
