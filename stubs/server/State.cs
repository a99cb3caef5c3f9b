// Stands in for the game's servers (agent, game and host server on one loopback port): the small
// in-memory state the answers are computed from.
using System;
using System.Collections.Generic;
using GameDesignData;
using TypeDefine;

namespace Server
{
    /// <summary>
    /// One player's account as the game server keeps it. Data is the packet's own PlayerAccount,
    /// so the player data answer hands out what the earlier requests changed.
    /// </summary>
    public partial class Account
    {
        public PlayerAccount Data;
        public List<InventoryItem> Inventory = new List<InventoryItem>();
        public List<PresetSlotInfo> Presets = new List<PresetSlotInfo>();
        public List<RewardBoxInfo> RewardBoxes = new List<RewardBoxInfo>();
        public DateTime FreeRewardTime;
        public DateTime MedalRewardTime;
        public DateTime ShopRefreshTime;
        public List<ShopProductInfo> ShopProducts = new List<ShopProductInfo>();
        public int EloScore;
        public short RewardSeasonID;
        public short RewardedSeasonID;
        public COUNTRYCODE_CODE Country;
        public string GameToken;

        /// <summary>
        /// Matching and waiting room: the state, the match this player is in and the chosen presets.
        /// </summary>
        public MATCHING_STATE MatchingState = MATCHING_STATE.INIT;
        public Match Match;
        public List<byte> RoomPresets = new List<byte>();
        public bool Ready;

        public long PlayerID { get { return Data.m_summaryInfo.m_playerID; } }
        public string Nickname { get { return Data.m_summaryInfo.m_nickname; } }
        public PlayerSummary Summary { get { return Data.m_summaryInfo; } }

        public int FindItem(ITEM_CODE code)
        {
            return Inventory.FindIndex(i => i.m_itemCode == code);
        }

        public int FindPreset(int presetSlot)
        {
            return Presets.FindIndex(p => p.m_presetSlot == presetSlot);
        }

        public void AddGold(int gold)
        {
            Data.m_gold += gold;
        }

        /// <summary>
        /// Gem spending takes the bonus gems first, then the bought ones.
        /// </summary>
        public bool SpendGem(int gem)
        {
            if (Data.m_gem + Data.m_bonusGem < gem)
            {
                return false;
            }
            int fromBonus = Math.Min(gem, Data.m_bonusGem);
            Data.m_bonusGem -= fromBonus;
            Data.m_gem -= gem - fromBonus;
            return true;
        }

        /// <summary>
        /// Adds count cards of the item: a new item starts at the level given with the rest as
        /// exp; an owned one collects them as exp (cards toward its next upgrade).
        /// </summary>
        public InventoryItem AddItem(ITEM_CODE code, short level, int count, DateTime expiry)
        {
            int index = FindItem(code);
            InventoryItem item;
            if (index < 0)
            {
                item = new InventoryItem { m_itemCode = code, m_level = Math.Max((short)1, level), m_exp = Math.Max(0, count - 1), m_skinCode = ITEM_CODE.NONE, m_expriy = expiry };
                Inventory.Add(item);
            }
            else
            {
                item = Inventory[index];
                item.m_exp += count;
                if (expiry > item.m_expriy)
                {
                    item.m_expriy = expiry;
                }
                Inventory[index] = item;
            }
            return item;
        }

        public void AddExp(int exp)
        {
            Data.m_exp += exp;
            Data.m_level = Tables.LevelOf(Data.m_exp);
        }

        /// <summary>
        /// The preset's item list with each item's level and skin as the inventory holds them now.
        /// </summary>
        public PresetSlotInfo CurrentPreset(int index)
        {
            PresetSlotInfo preset = Presets[index];
            List<PresetSlotItem> items = new List<PresetSlotItem>();
            foreach (PresetSlotItem slotItem in preset.m_itemList)
            {
                PresetSlotItem copy = slotItem;
                int found = FindItem(slotItem.m_itemCode);
                if (found >= 0)
                {
                    copy.m_level = Inventory[found].m_level;
                    copy.m_skinCode = Inventory[found].m_skinCode;
                }
                items.Add(copy);
            }
            return new PresetSlotInfo(preset.m_presetSlot, items);
        }

        public List<PresetSlotInfo> CurrentPresets()
        {
            List<PresetSlotInfo> list = new List<PresetSlotInfo>();
            for (int i = 0; i < Presets.Count; ++i)
            {
                list.Add(CurrentPreset(i));
            }
            return list;
        }
    }

    /// <summary>
    /// A match made by the matching requests: its players (accounts, or AI fill-ins by summary),
    /// map and mode, and the room the battle is played in.
    /// </summary>
    public partial class Match
    {
        public ulong MatchingID;
        public RoomId RoomId;
        public GAME_TYPE GameType;
        public DEFINE_GAME_MODE GameMode;
        public MAP_CODE MapCode;
        public byte MaxPlayer;
        public List<ClientMatchingInfo> Players = new List<ClientMatchingInfo>();
        public List<Account> Accounts = new List<Account>();
        public bool Started;
    }

    /// <summary>
    /// Every account by id, credential, nickname and game token, and the counters that number new
    /// accounts, matches and rooms.
    /// </summary>
    public partial class State
    {
        public readonly Dictionary<long, Account> Accounts = new Dictionary<long, Account>();
        public readonly Dictionary<string, Account> ByCredential = new Dictionary<string, Account>();
        public readonly Dictionary<string, Account> ByToken = new Dictionary<string, Account>();
        public readonly Random Random = new Random();

        long m_nextPlayerID = 1000;
        ulong m_nextMatchingID = 1;
        long m_nextPurchaseID = 1;

        public State()
        {
            Tables.Load();
            Clans.Reset();
            Social.Reset();
            Replays.Reset();
            Matching.Reset();
            Host.Reset();
        }

        public ulong NextMatchingID()
        {
            return m_nextMatchingID++;
        }

        public long NextPurchaseID()
        {
            return m_nextPurchaseID++;
        }

        /// <summary>
        /// A Firebase id token or a Game Center signature (header.payload.signature) is new at each
        /// sign-in and stands for its user (the payload's "sub"), as the server that verifies it
        /// reads it; any other token stands for itself.
        /// </summary>
        public static string CredentialKey(VENDOR_TYPE vendor, string idToken)
        {
            string[] parts = (idToken ?? string.Empty).Split('.');
            if (parts.Length == 3)
            {
                string payload = parts[1].Replace('-', '+').Replace('_', '/');
                payload = payload.PadRight(payload.Length + (4 - payload.Length % 4) % 4, '=');
                idToken = (string)Newtonsoft.Json.Linq.JObject.Parse(System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(payload)))["sub"];
            }
            return vendor + ":" + idToken;
        }

        public Account FindByNickname(string nickname)
        {
            foreach (Account account in Accounts.Values)
            {
                if (!string.IsNullOrEmpty(account.Nickname) && string.Equals(account.Nickname, nickname, StringComparison.OrdinalIgnoreCase))
                {
                    return account;
                }
            }
            return null;
        }

        /// <summary>
        /// A new account with no nickname yet (the client sets one on the first game login), the
        /// level 1 cards of the two lowest grades (enough for every preset place: a character, a
        /// weapon and two gears) and presets built from them.
        /// </summary>
        public Account CreateAccount(COUNTRYCODE_CODE country)
        {
            Account account = new Account();
            account.Country = country;
            account.Data = new PlayerAccount(new PlayerSummary { m_playerID = m_nextPlayerID++, m_nickname = string.Empty },
                1, 0, 0, 0, 0, 0, 0, 0, CurrentSeasonID(), 0, 0, DateTime.MinValue, 0, new List<VENDOR_TYPE>());
            foreach (ITEM_Table.Row row in Tables.Item.List)
            {
                if (row.LEVEL == 1 && (row.GRADE == ITEMGRADE_GRADE.STAR_1 || row.GRADE == ITEMGRADE_GRADE.STAR_2) && row.TYPE != ITEM_TYPE.SKIN && account.FindItem(row.CODE) < 0)
                {
                    account.AddItem(row.CODE, 1, 1, DateTime.MaxValue);
                }
            }
            account.Presets.Add(NewPreset(account, 0));
            account.Presets.Add(NewPreset(account, 1));
            DateTime now = DateTime.Now;
            account.FreeRewardTime = now;
            account.MedalRewardTime = now;
            Accounts.Add(account.PlayerID, account);
            return account;
        }

        /// <summary>
        /// A preset in the slot holding the first owned character, weapon and two gears (ITEM_SLOT
        /// order); an empty place holds NONE.
        /// </summary>
        public PresetSlotInfo NewPreset(Account account, byte slot)
        {
            PresetSlotItem[] items = new PresetSlotItem[(int)ITEM_SLOT.MAX];
            foreach (InventoryItem item in account.Inventory)
            {
                ITEM_Table.Row row = Tables.Item.Get(item.m_itemCode, 1);
                if (row == null)
                    continue;
                PresetSlotItem slotItem = new PresetSlotItem { m_itemCode = item.m_itemCode, m_skinCode = item.m_skinCode, m_level = item.m_level };
                if (row.TYPE == ITEM_TYPE.CHARACTER && items[(int)ITEM_SLOT.CHARACTER].m_itemCode == ITEM_CODE.NONE)
                    items[(int)ITEM_SLOT.CHARACTER] = slotItem;
                else if (row.TYPE == ITEM_TYPE.WEAPON && items[(int)ITEM_SLOT.WEAPON].m_itemCode == ITEM_CODE.NONE)
                    items[(int)ITEM_SLOT.WEAPON] = slotItem;
                else if (row.TYPE == ITEM_TYPE.GEAR && items[(int)ITEM_SLOT.GEAR1].m_itemCode == ITEM_CODE.NONE)
                    items[(int)ITEM_SLOT.GEAR1] = slotItem;
                else if (row.TYPE == ITEM_TYPE.GEAR && items[(int)ITEM_SLOT.GEAR2].m_itemCode == ITEM_CODE.NONE)
                    items[(int)ITEM_SLOT.GEAR2] = slotItem;
            }
            return new PresetSlotInfo(slot, new List<PresetSlotItem>(items));
        }

        /// <summary>
        /// A game token made from the account: its id and a random part, good until the server
        /// stops.
        /// </summary>
        public string IssueToken(Account account)
        {
            if (account.GameToken != null)
            {
                ByToken.Remove(account.GameToken);
            }
            account.GameToken = account.PlayerID + "." + Guid.NewGuid().ToString("N");
            ByToken[account.GameToken] = account;
            return account.GameToken;
        }

        /// <summary>
        /// The season whose time span holds now, else the last one that started.
        /// </summary>
        public static short CurrentSeasonID()
        {
            DateTime now = DateTime.Now;
            short id = 0;
            foreach (SEASONINFO_Table.Row row in Tables.SeasonInfo.List)
            {
                if (row.START_TIME <= now && row.ID > id)
                {
                    id = row.ID;
                }
            }
            return id;
        }
    }
}
