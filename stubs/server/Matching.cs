// Stands in for the game's servers (agent, game and host server on one loopback port): matching,
// the waiting room and the start of the battle.
using System;
using System.Collections.Generic;
using CGS_Packet;
using GameDesignData;
using TypeDefine;

namespace Server
{
    /// <summary>
    /// START_MATCHING puts the player in a pool; the players waiting for the same game type, mode,
    /// map and player count make a match as soon as they fill it, or once the first of them has
    /// waited the mode's AI_MATCHING_WAIT_TIME (AI_MATCHING_WAIT_TIME_DEBUG for development
    /// matching), filled up with AI; each gets COMPLETE_MATCHING. In the waiting room item and
    /// preset changes and ready states go to every player of the match; once every player is ready
    /// each gets START_INGAME with the room id.
    /// </summary>
    public static class Matching
    {
        class Request
        {
            public Account Account;
            public GAME_TYPE GameType;
            public DEFINE_GAME_MODE GameMode;
            public MAP_CODE MapCode;
            public int MaxPlayer;
        }

        static readonly List<Request> ms_pool = new List<Request>();

        /// <summary>
        /// Empties the pool (a new server state has nobody matching).
        /// </summary>
        public static void Reset()
        {
            ms_pool.Clear();
        }

        [Handler(CGS_Protocol.C_GS_START_MATCHING)]
        static void StartMatching(ServerSession session, PKT_C_GS_START_MATCHING req)
        {
            CGS_Result result = Start(session, req.m_gameType, req.m_gameMode, default(MAP_CODE), 0, false,
                CGS_Result.START_MATCHING__SUCCESS, CGS_Result.START_MATCHING__NOT_MASTER, CGS_Result.START_MATCHING__ALREADY_MATCHING, CGS_Result.START_MATCHING__NOT_AVAILABLE_GAME_MODE);
            session.Reply(CGS_Protocol.GS_C_START_MATCHING, new PKT_GS_C_START_MATCHING { m_taskId = req.m_taskId, m_result = result, m_panelyTime = DateTime.MinValue });
            if (result == CGS_Result.START_MATCHING__SUCCESS)
                TellGroup(session, null, CGS_Protocol.GS_C_START_MATCHING_OTHER, new PKT_GS_C_START_MATCHING_OTHER { m_result = CGS_Result.START_MATCHING_OTHER__SUCCESS });
        }

        /// <summary>
        /// Tells the player and the members of its group (but the one left out) that matching
        /// started or stopped for them.
        /// </summary>
        static void TellGroup(ServerSession session, Account except, CGS_Protocol protocol, TalnoLia.IPKT pkt)
        {
            foreach (Account member in GroupAccounts(session))
            {
                ServerSession target = member == except ? null : Social.Online(session.Host, member.PlayerID);
                if (target != null)
                    target.Push(protocol, pkt);
            }
        }

        /// <summary>
        /// The player's group members (the player first when it has no group).
        /// </summary>
        static List<Account> GroupAccounts(ServerSession session)
        {
            List<Account> accounts = new List<Account> { session.Account };
            Group group = Social.GroupOf(session.Account.PlayerID);
            if (group != null)
                accounts = group.Members.ConvertAll(id => Social.Find(session, id)).FindAll(a => a != null);
            return accounts;
        }

        /// <summary>
        /// Development matching: the same with the map and player count the request names.
        /// </summary>
        [Handler(CGS_Protocol.C_GS_DEVELOPMENT_START_MATCHING)]
        static void StartDevelopMatching(ServerSession session, PKT_C_GS_DEVELOPMENT_START_MATCHING req)
        {
            CGS_Result result = Start(session, req.m_gameType, req.m_gameMode, req.m_mapCode, req.m_maxPlayer, true,
                CGS_Result.DEVELOPMENT_START_MATCHING__SUCCESS, CGS_Result.DEVELOPMENT_START_MATCHING__NOT_MASTER, CGS_Result.DEVELOPMENT_START_MATCHING__ALREADY_MATCHING, CGS_Result.DEVELOPMENT_START_MATCHING__NOT_AVAILABLE_GAME_MODE);
            session.Reply(CGS_Protocol.GS_C_DEVELOPMENT_START_MATCHING, new PKT_GS_C_DEVELOPMENT_START_MATCHING { m_taskId = req.m_taskId, m_result = result, m_panelyTime = DateTime.MinValue });
            if (result == CGS_Result.DEVELOPMENT_START_MATCHING__SUCCESS)
                TellGroup(session, null, CGS_Protocol.GS_C_START_MATCHING_OTHER, new PKT_GS_C_START_MATCHING_OTHER { m_result = CGS_Result.START_MATCHING_OTHER__SUCCESS });
        }

        static CGS_Result Start(ServerSession session, GAME_TYPE gameType, DEFINE_GAME_MODE gameMode, MAP_CODE mapCode, int maxPlayer, bool development,
            CGS_Result success, CGS_Result notMaster, CGS_Result already, CGS_Result notAvailable)
        {
            Account account = session.Account;
            if (account == null)
                return CGS_Result.START_MATCHING__UNKNOWN_ERROR;
            Group group = Social.GroupOf(account.PlayerID);
            if (group != null && group.Master != account.PlayerID)
                return notMaster;
            List<Account> members = GroupAccounts(session);
            if (members.Exists(a => a.MatchingState != MATCHING_STATE.INIT))
                return already;

            MAP_Table.Row map = mapCode != default(MAP_CODE) ? Tables.Map.Get(mapCode) : FindMap(gameMode);
            if (map == null)
                return notAvailable;

            // The group's members are matched together, the master's request first. A full room is
            // made right after the answer; AI fill one only after the wait.
            GAMEMODEVALUE_Table.Row mode = Tables.GameModeValue.Get(gameMode);
            long wait = mode == null ? 0 : (development ? mode.AI_MATCHING_WAIT_TIME_DEBUG : mode.AI_MATCHING_WAIT_TIME) * 1000L;
            ServerHost host = session.Host;
            Request request = null;
            foreach (Account member in members)
            {
                Request each = new Request { Account = member, GameType = gameType, GameMode = gameMode, MapCode = map.CODE, MaxPlayer = maxPlayer > 0 ? maxPlayer : map.MAX_PLAYER };
                request = request ?? each;
                ms_pool.Add(each);
                member.MatchingState = MATCHING_STATE.MATCHING;
                host.Schedule(wait, () => Complete(host, each));
            }
            if (ms_pool.FindAll(r => SameMatch(r, request)).Count >= request.MaxPlayer)
                host.Schedule(0, () => Complete(host, request));
            return success;
        }

        /// <summary>
        /// The first map in use for the mode, a competition map before the others.
        /// </summary>
        static MAP_Table.Row FindMap(DEFINE_GAME_MODE gameMode)
        {
            MAP_Table.Row found = null;
            foreach (MAP_Table.Row row in Tables.Map.List)
            {
                if (row.MODE != gameMode || row.USE != MAP_USE.ON)
                    continue;
                if (found == null || (found.COMPETITION_USE != MAP_COMPETITION_USE.ON && row.COMPETITION_USE == MAP_COMPETITION_USE.ON))
                    found = row;
            }
            return found;
        }

        [Handler(CGS_Protocol.C_GS_STOP_MATCHING)]
        static void StopMatching(ServerSession session, PKT_C_GS_STOP_MATCHING req)
        {
            CGS_Result result = CGS_Result.STOP_MATCHING__SUCCESS;
            Account account = session.Account;
            if (account == null || account.MatchingState == MATCHING_STATE.INIT)
            {
                result = CGS_Result.STOP_MATCHING__NOT_MATCHING;
            }
            else if (account.MatchingState != MATCHING_STATE.MATCHING)
            {
                result = CGS_Result.STOP_MATCHING__ALREADY_COMPLETE_MATCHING;
            }
            else
            {
                foreach (Account member in GroupAccounts(session))
                {
                    ms_pool.RemoveAll(r => r.Account == member);
                    member.MatchingState = MATCHING_STATE.INIT;
                }
            }
            session.Reply(CGS_Protocol.GS_C_STOP_MATCHING, new PKT_GS_C_STOP_MATCHING { m_taskId = req.m_taskId, m_result = result });
            if (result == CGS_Result.STOP_MATCHING__SUCCESS)
                TellGroup(session, account, CGS_Protocol.GS_C_STOP_MATCHING_OTHER, new PKT_GS_C_STOP_MATCHING_OTHER { m_result = CGS_Result.STOP_MATCHING_OTHER__SUCCESS });
        }

        static bool SameMatch(Request a, Request b)
        {
            return a.GameType == b.GameType && a.GameMode == b.GameMode && a.MapCode == b.MapCode && a.MaxPlayer == b.MaxPlayer;
        }

        static void Complete(ServerHost host, Request request)
        {
            if (!ms_pool.Contains(request))
                return;

            List<Request> members = ms_pool.FindAll(r => SameMatch(r, request));
            if (members.Count > request.MaxPlayer)
                members.RemoveRange(request.MaxPlayer, members.Count - request.MaxPlayer);
            ms_pool.RemoveAll(r => members.Contains(r));

            Match match = new Match
            {
                MatchingID = host.State.NextMatchingID(),
                GameType = request.GameType,
                GameMode = request.GameMode,
                MapCode = request.MapCode,
                MaxPlayer = (byte)request.MaxPlayer,
            };
            match.RoomId = new RoomId(match.MatchingID);

            for (int i = 0; i < request.MaxPlayer; ++i)
            {
                // Players in pool order (a group together) fill the red team first.
                TEAM team = i < (request.MaxPlayer + 1) / 2 ? TEAM.RED : TEAM.BLUE;
                if (i < members.Count)
                {
                    Account account = members[i].Account;
                    account.Match = match;
                    account.MatchingState = MATCHING_STATE.MATCHING_COMPLETE;
                    account.Ready = false;
                    account.RoomPresets = new List<byte> { 0, 1 };
                    match.Accounts.Add(account);
                    match.Players.Add(new ClientMatchingInfo(ACTOR_TYPE.PLAYER, team, 0, account.Summary, account.CurrentPresets(), 0, account.EloScore,
                        account.Data.m_clanID, string.Empty, 0, account.Data.m_profileIcon, 0));
                }
                else
                {
                    // AI fill-ins play with the first player's cards.
                    Account first = members[0].Account;
                    PlayerSummary summary = new PlayerSummary { m_playerID = -(long)(match.MatchingID * 100 + (ulong)i), m_nickname = "AI " + i };
                    match.Players.Add(new ClientMatchingInfo(ACTOR_TYPE.AI, team, 0, summary, first.CurrentPresets(), 0, first.EloScore, 0, string.Empty, 0, 0, 1));
                }
            }

            int redElo = 0, blueElo = 0, red = 0, blue = 0;
            foreach (ClientMatchingInfo info in match.Players)
            {
                if (info.m_team == TEAM.RED) { redElo += info.m_eloScore; ++red; }
                else { blueElo += info.m_eloScore; ++blue; }
            }

            PKT_GS_C_COMPLETE_MATCHING pkt = new PKT_GS_C_COMPLETE_MATCHING
            {
                m_result = CGS_Result.COMPLETE_MATCHING__SUCCESS,
                m_matchingID = match.MatchingID,
                m_matchingList = match.Players,
                m_avgRedTeamEloScroe = red == 0 ? 0 : redElo / red,
                m_avgBlueTeamEloScroe = blue == 0 ? 0 : blueElo / blue,
                m_mapCode = match.MapCode,
                m_gameType = match.GameType,
                m_gameMode = match.GameMode,
            };
            Broadcast(host, match, CGS_Protocol.GS_C_COMPLETE_MATCHING, pkt);
        }

        /// <summary>
        /// Sends the packet to every player of the match that is connected.
        /// </summary>
        public static void Broadcast(ServerHost host, Match match, CGS_Protocol protocol, TalnoLia.IPKT pkt)
        {
            foreach (ServerSession other in host.Sessions)
            {
                if (other.Account != null && match.Accounts.Contains(other.Account))
                {
                    other.Push(protocol, pkt);
                }
            }
        }

        /// <summary>
        /// The player swapped a card for the battle: the match's copy of its presets takes it.
        /// </summary>
        [Handler(CGS_Protocol.C_GS_WAITROOM_CHANGE_ITEM)]
        static void ChangeItem(ServerSession session, PKT_C_GS_WAITROOM_CHANGE_ITEM req)
        {
            Account account = session.Account;
            if (account == null || account.Match == null)
                return;
            ClientMatchingInfo info = PlayerInfo(account.Match, account);
            foreach (PresetSlotInfo preset in info.m_presetInfo)
            {
                for (int i = 0; i < preset.m_itemList.Count; ++i)
                {
                    if ((int)preset.m_itemList[i].m_itemCode == req.m_targetItemCode)
                    {
                        preset.m_itemList[i] = new PresetSlotItem { m_itemCode = req.m_changedItem.m_itemCode, m_skinCode = req.m_changedItem.m_skinCode, m_level = req.m_changedItem.m_level };
                    }
                }
            }
            Broadcast(session.Host, account.Match, CGS_Protocol.GS_C_WAITROOM_CHANGE_ITEM, new PKT_GS_C_WAITROOM_CHANGE_ITEM { m_playerID = account.PlayerID, m_changedItem = req.m_changedItem });
        }

        [Handler(CGS_Protocol.C_GS_WAITROOM_PRESET_CHANGE)]
        static void ChangePreset(ServerSession session, PKT_C_GS_WAITROOM_PRESET_CHANGE req)
        {
            Account account = session.Account;
            if (account == null || account.Match == null)
                return;
            account.RoomPresets = new List<byte>(req.m_presetSlotList);
            Broadcast(session.Host, account.Match, CGS_Protocol.GS_C_WAITROOM_PRESET_CHANGE, new PKT_GS_C_WAITROOM_PRESET_CHANGE { m_playerID = account.PlayerID, m_presetSlotList = req.m_presetSlotList });
        }

        [Handler(CGS_Protocol.C_GS_WAITROOM_READY)]
        static void Ready(ServerSession session, PKT_C_GS_WAITROOM_READY req)
        {
            Account account = session.Account;
            if (account == null || account.Match == null || account.Match.Started)
                return;
            Match match = account.Match;
            account.Ready = true;
            Broadcast(session.Host, match, CGS_Protocol.GS_C_WAITROOM_READY, new PKT_GS_C_WAITROOM_READY { m_playerID = account.PlayerID });

            if (match.Accounts.TrueForAll(a => a.Ready))
            {
                match.Started = true;
                foreach (Account member in match.Accounts)
                {
                    member.MatchingState = MATCHING_STATE.INGAME_START;
                }
                Broadcast(session.Host, match, CGS_Protocol.GS_C_START_INGAME, new PKT_GS_C_START_INGAME { m_result = CGS_Result.START_INGAME__SUCCESS, m_gameRoomId = match.RoomId });
            }
        }

        [Handler(CGS_Protocol.C_GS_WAITROOM_CANCEL_READY)]
        static void CancelReady(ServerSession session, PKT_C_GS_WAITROOM_CANCEL_READY req)
        {
            Account account = session.Account;
            if (account == null || account.Match == null || account.Match.Started)
                return;
            account.Ready = false;
            Broadcast(session.Host, account.Match, CGS_Protocol.GS_C_WAITROOM_CANCEL_READY, new PKT_GS_C_WAITROOM_CANCEL_READY { m_playerID = account.PlayerID });
        }

        /// <summary>
        /// The player gives up its battle: out of the match.
        /// </summary>
        [Handler(CGS_Protocol.C_GS_ESCAPE_GAME)]
        static void EscapeGame(ServerSession session, PKT_C_GS_ESCAPE_GAME req)
        {
            CGS_Result result = CGS_Result.ESCAPE_GAME__SUCCESS;
            if (session.Account == null)
                result = CGS_Result.ESCAPE_GAME__UNKNOWN_ERROR;
            else
                Leave(session);
            session.Reply(CGS_Protocol.GS_C_ESCAPE_GAME, new PKT_GS_C_ESCAPE_GAME { m_taskId = req.m_taskId, m_result = result });
        }

        /// <summary>
        /// Takes the connection's player out of the pool and of its match.
        /// </summary>
        public static void Leave(ServerSession session)
        {
            Account account = session.Account;
            if (account == null)
                return;
            ms_pool.RemoveAll(r => r.Account == account);
            if (account.Match != null)
            {
                account.Match.Accounts.Remove(account);
            }
            account.Match = null;
            account.Ready = false;
            account.MatchingState = MATCHING_STATE.INIT;
        }

        public static ClientMatchingInfo PlayerInfo(Match match, Account account)
        {
            return match.Players.Find(p => p.m_summaryInfo.m_playerID == account.PlayerID);
        }

        /// <summary>
        /// Actor ids number the match's players from 1 in matching order.
        /// </summary>
        public static ushort ActorIdOf(Match match, Account account)
        {
            int index = match.Players.FindIndex(p => p.m_summaryInfo.m_playerID == account.PlayerID);
            return (ushort)(index + 1);
        }

        public static RoomInfo RoomInfoOf(Match match)
        {
            GAMEMODEVALUE_Table.Row mode = Tables.GameModeValue.Get(match.GameMode);
            ushort time = mode == null ? (ushort)0 : (ushort)mode.TIME_LIMIT;
            ushort goal = mode == null ? (ushort)0 : (ushort)mode.MAX_POINT;
            return new RoomInfo(match.RoomId, match.GameType, match.GameMode, match.MaxPlayer, match.MapCode, time, time, goal, ROOM_STATE.WAIT, true);
        }

        /// <summary>
        /// Each player of the match as an actor of the room, with the hp of its first preset's
        /// character at its level. AI actors are owned by the first player's actor.
        /// </summary>
        public static List<RoomActorInfo> ActorInfosOf(Match match)
        {
            List<RoomActorInfo> list = new List<RoomActorInfo>();
            for (int i = 0; i < match.Players.Count; ++i)
            {
                ClientMatchingInfo info = match.Players[i];
                Account account = match.Accounts.Find(a => a.PlayerID == info.m_summaryInfo.m_playerID);
                List<byte> presets = account != null ? new List<byte>(account.RoomPresets) : new List<byte> { 0, 1 };
                byte current = presets.Count > 0 ? presets[0] : (byte)0;
                short hp = 0;
                if (info.m_presetInfo.Count > current && info.m_presetInfo[current].m_itemList.Count > 0)
                {
                    PresetSlotItem character = info.m_presetInfo[current].m_itemList[(int)ITEM_SLOT.CHARACTER];
                    ITEM_Table.Row row = Tables.Item.Get(character.m_itemCode, character.m_level);
                    hp = row == null ? (short)0 : row.HP;
                }
                ushort level = account != null ? (ushort)account.Data.m_level : (ushort)1;
                ushort owner = info.m_actorType == ACTOR_TYPE.AI ? (ushort)1 : (ushort)0;
                list.Add(new RoomActorInfo(OBJECT_TYPE.ACTOR, info.m_actorType, (ushort)(i + 1), info.m_summaryInfo.m_nickname, info.m_team, level,
                    ACTOR_ROOM_STATE.WAIT, (byte)i, hp, hp, 0, 0, new Vector3D(), new Vector3D(), current, presets, owner, ITEM_CODE.NONE));
            }
            return list;
        }
    }
}
