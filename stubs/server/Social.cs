// Stands in for the game's servers (agent, game and host server on one loopback port): groups,
// friends, out-game chat, watching a game and the rank lists.
using System;
using System.Collections.Generic;
using CGS_Packet;
using TypeDefine;

namespace Server
{
    /// <summary>
    /// A matching group: its master, its members in joining order and whether it is open to clan
    /// members and friends (public group).
    /// </summary>
    public class Group
    {
        public long Master;
        public readonly List<long> Members = new List<long>();
        public bool Public;
    }

    public static class Social
    {
        const int MaxGroupMember = 3;

        static readonly Dictionary<long, Group> ms_groupOf = new Dictionary<long, Group>();
        static readonly Dictionary<long, HashSet<long>> ms_friends = new Dictionary<long, HashSet<long>>();
        // Friend invitations by invited player: who invited it, oldest first.
        static readonly Dictionary<long, List<long>> ms_friendInvites = new Dictionary<long, List<long>>();
        // Group invitations by invited player: who invited it.
        static readonly Dictionary<long, HashSet<long>> ms_groupInvites = new Dictionary<long, HashSet<long>>();
        // Connections whose player's friends were told it is online.
        static readonly HashSet<ServerSession> ms_announced = new HashSet<ServerSession>();

        /// <summary>
        /// Forgets every group, friend and invitation (a new server state starts with none).
        /// </summary>
        public static void Reset()
        {
            ms_groupOf.Clear();
            ms_friends.Clear();
            ms_friendInvites.Clear();
            ms_groupInvites.Clear();
            ms_announced.Clear();
        }

        /// <summary>
        /// The connection the player is logged in on, or null when it is offline.
        /// </summary>
        public static ServerSession Online(ServerHost host, long playerID)
        {
            foreach (ServerSession session in host.Sessions)
            {
                if (session.Account != null && session.Account.PlayerID == playerID)
                    return session;
            }
            return null;
        }

        public static Account Find(ServerSession session, long playerID)
        {
            Account account;
            session.State.Accounts.TryGetValue(playerID, out account);
            return account;
        }

        public static Group GroupOf(long playerID)
        {
            Group group;
            ms_groupOf.TryGetValue(playerID, out group);
            return group;
        }

        static HashSet<long> FriendsOf(long playerID)
        {
            HashSet<long> friends;
            if (!ms_friends.TryGetValue(playerID, out friends))
                ms_friends[playerID] = friends = new HashSet<long>();
            return friends;
        }

        static List<long> FriendInvitesOf(long playerID)
        {
            List<long> invites;
            if (!ms_friendInvites.TryGetValue(playerID, out invites))
                ms_friendInvites[playerID] = invites = new List<long>();
            return invites;
        }

        static void Push(ServerHost host, long playerID, CGS_Protocol protocol, TalnoLia.IPKT pkt)
        {
            ServerSession target = Online(host, playerID);
            if (target != null)
                target.Push(protocol, pkt);
        }

        #region Groups

        public static GroupMemberInfo MemberInfo(Account account)
        {
            return new GroupMemberInfo(account.PlayerID, account.Data.m_clanID, account.Nickname, Clans.NameOf(account.Data.m_clanID),
                Clans.MarkOf(account.Data.m_clanID), account.EloScore, account.Data.m_profileIcon);
        }

        static List<GroupMemberInfo> MemberList(ServerSession session, Group group)
        {
            List<GroupMemberInfo> list = new List<GroupMemberInfo>();
            foreach (long id in group.Members)
            {
                Account member = Find(session, id);
                if (member != null)
                    list.Add(MemberInfo(member));
            }
            return list;
        }

        /// <summary>
        /// Invites an online player who is in no group and not matching; it is asked with the
        /// inviter's summary.
        /// </summary>
        [Handler(CGS_Protocol.C_GS_INVITE_GROUP)]
        static void InviteGroup(ServerSession session, PKT_C_GS_INVITE_GROUP req)
        {
            Account me = session.Account;
            CGS_Result result = CGS_Result.INVITE_GROUP__SUCCESS;
            ServerSession target = Online(session.Host, req.m_beInvitedPlayerID);
            Group group = me == null ? null : GroupOf(me.PlayerID);
            if (me == null)
                result = CGS_Result.INVITE_GROUP__UNKNOWN_ERROR;
            else if (target == null || target.Account == me)
                result = CGS_Result.INVITE_GROUP__NOT_FOUND_PLAYER;
            else if (GroupOf(target.Account.PlayerID) != null)
                result = CGS_Result.INVITE_GROUP__ALREADY_GROUP;
            else if (target.Account.MatchingState != MATCHING_STATE.INIT || (group != null && group.Members.Count >= MaxGroupMember))
                result = CGS_Result.INVITE_GROUP__INVITE_CAN_NOT_RECEIVE;
            session.Reply(CGS_Protocol.GS_C_INVITE_GROUP, new PKT_GS_C_INVITE_GROUP { m_taskId = req.m_taskId, m_result = result });
            if (result != CGS_Result.INVITE_GROUP__SUCCESS)
                return;
            HashSet<long> invites;
            if (!ms_groupInvites.TryGetValue(target.Account.PlayerID, out invites))
                ms_groupInvites[target.Account.PlayerID] = invites = new HashSet<long>();
            invites.Add(me.PlayerID);
            target.Push(CGS_Protocol.GS_C_INCOMING_BE_INVITED_GROUP, new PKT_GS_C_INCOMING_BE_INVITED_GROUP { m_invitePlayer = me.Summary });
        }

        /// <summary>
        /// The invited player's answer, or a player asking to join a public group (its master's id
        /// in place of the inviter's): on yes it joins the inviter's group (made with the inviter
        /// as master if it had none), gets the member list, and the members see it enter.
        /// </summary>
        [Handler(CGS_Protocol.C_GS_BE_INVITED_GROUP)]
        static void BeInvitedGroup(ServerSession session, PKT_C_GS_BE_INVITED_GROUP req)
        {
            Account me = session.Account;
            if (me == null)
                return;
            HashSet<long> invites;
            bool invited = ms_groupInvites.TryGetValue(me.PlayerID, out invites) && invites.Remove(req.m_invitePlayerID);
            Account inviter = Find(session, req.m_invitePlayerID);
            Group group = inviter == null ? null : GroupOf(inviter.PlayerID);
            if (!req.m_isAccept || !(invited || (group != null && group.Public)))
                return;

            CGS_Result result = CGS_Result.BE_INVITED_GROUP__SUCCESS;
            if (inviter == null || Online(session.Host, inviter.PlayerID) == null)
                result = CGS_Result.BE_INVITED_GROUP__LOGOUT_INVITE_PLAYER;
            else if (GroupOf(me.PlayerID) != null || me.MatchingState != MATCHING_STATE.INIT)
                result = CGS_Result.BE_INVITED_GROUP__INVITE_CAN_NOT_JOIN;
            else if (group != null && group.Members.Count >= MaxGroupMember)
                result = CGS_Result.BE_INVITED_GROUP__GROUP_MEMBER_FULL;
            if (result != CGS_Result.BE_INVITED_GROUP__SUCCESS)
            {
                session.Push(CGS_Protocol.GS_C_BE_INVITED_GROUP, new PKT_GS_C_BE_INVITED_GROUP { m_result = result, m_masterPlayerID = 0, m_memberList = new List<GroupMemberInfo>() });
                return;
            }

            if (group == null)
            {
                group = new Group { Master = inviter.PlayerID };
                group.Members.Add(inviter.PlayerID);
                ms_groupOf[inviter.PlayerID] = group;
            }
            GroupMemberInfo entering = MemberInfo(me);
            foreach (long member in group.Members)
                Push(session.Host, member, CGS_Protocol.GS_C_ENTER_GROUP_MEMBER, new PKT_GS_C_ENTER_GROUP_MEMBER { m_enterMember = entering });
            group.Members.Add(me.PlayerID);
            ms_groupOf[me.PlayerID] = group;
            session.Push(CGS_Protocol.GS_C_BE_INVITED_GROUP, new PKT_GS_C_BE_INVITED_GROUP { m_result = result, m_masterPlayerID = group.Master, m_memberList = MemberList(session, group) });
            SyncPublicGroupCount(session, group);
        }

        [Handler(CGS_Protocol.C_GS_LEAVE_GROUP)]
        static void LeaveGroup(ServerSession session, PKT_C_GS_LEAVE_GROUP req)
        {
            Account me = session.Account;
            CGS_Result result = me != null && GroupOf(me.PlayerID) != null ? CGS_Result.LEAVE_GROUP__SUCCESS : CGS_Result.LEAVE_GROUP__NOT_IN_GROUP;
            if (result == CGS_Result.LEAVE_GROUP__SUCCESS)
                Leave(session, me.PlayerID);
            session.Reply(CGS_Protocol.GS_C_LEAVE_GROUP, new PKT_GS_C_LEAVE_GROUP { m_taskId = req.m_taskId, m_result = result });
        }

        /// <summary>
        /// Takes the player out of its group: the others see it leave, the next member becomes
        /// master if it was, and a private group left with one member ends.
        /// </summary>
        static void Leave(ServerSession session, long playerID)
        {
            Group group = GroupOf(playerID);
            if (group == null)
                return;
            group.Members.Remove(playerID);
            ms_groupOf.Remove(playerID);
            foreach (long member in group.Members)
                Push(session.Host, member, CGS_Protocol.GS_C_LEAVE_GROUP_MEMBER, new PKT_GS_C_LEAVE_GROUP_MEMBER { m_leaveMemberPlayerID = playerID });
            if (group.Public && group.Master == playerID)
                ClosePublic(session, group, playerID);
            if (group.Master == playerID && group.Members.Count > 0)
            {
                group.Master = group.Members[0];
                foreach (long member in group.Members)
                    Push(session.Host, member, CGS_Protocol.GS_C_CHANGED_GROUP_MASTER, new PKT_GS_C_CHANGED_GROUP_MASTER { m_newMasterPlayerID = group.Master });
            }
            if (group.Members.Count <= 1 && !group.Public)
            {
                foreach (long member in group.Members)
                    ms_groupOf.Remove(member);
                group.Members.Clear();
            }
            else
                SyncPublicGroupCount(session, group);
        }

        /// <summary>
        /// Opens the player's group (a group of one if it has none) to its clan and friends, who
        /// are told it is open.
        /// </summary>
        [Handler(CGS_Protocol.C_GS_CREATE_PUBLIC_GROUP)]
        static void CreatePublicGroup(ServerSession session, PKT_C_GS_CREATE_PUBLIC_GROUP req)
        {
            Account me = session.Account;
            Group group = me == null ? null : GroupOf(me.PlayerID);
            CGS_Result result = CGS_Result.CREATE_PUBLIC_GROUP__SUCCESS;
            if (me == null)
                result = CGS_Result.CREATE_PUBLIC_GROUP__UNKNOWN_ERROR;
            else if (group != null && group.Master != me.PlayerID)
                result = CGS_Result.CREATE_PUBLIC_GROUP__NOT_MASTER;
            else if (me.MatchingState != MATCHING_STATE.INIT)
                result = CGS_Result.CREATE_PUBLIC_GROUP__ALREADY_MATCHING;
            session.Reply(CGS_Protocol.GS_C_CREATE_PUBLIC_GROUP, new PKT_GS_C_CREATE_PUBLIC_GROUP { m_taskId = req.m_taskId, m_result = result });
            if (result != CGS_Result.CREATE_PUBLIC_GROUP__SUCCESS)
                return;
            if (group == null)
            {
                group = new Group { Master = me.PlayerID };
                group.Members.Add(me.PlayerID);
                ms_groupOf[me.PlayerID] = group;
            }
            group.Public = true;
            PlayerSummary summary = me.Summary;
            string clanName = Clans.NameOf(me.Data.m_clanID);
            short icon = me.Data.m_profileIcon;
            byte count = (byte)group.Members.Count;
            foreach (long member in Clans.MembersOf(me.Data.m_clanID))
            {
                if (member != me.PlayerID)
                    Push(session.Host, member, CGS_Protocol.GS_C_SYNC_CLAN_CREATE_PUBLIC_GROUP, new PKT_GS_C_SYNC_CLAN_CREATE_PUBLIC_GROUP(ref summary, ref clanName, ref icon, ref count));
            }
            foreach (long friend in FriendsOf(me.PlayerID))
                Push(session.Host, friend, CGS_Protocol.GS_C_SYNC_FRIEND_CREATE_PUBLIC_GROUP, new PKT_GS_C_SYNC_FRIEND_CREATE_PUBLIC_GROUP(ref summary, ref clanName, ref icon, ref count));
        }

        [Handler(CGS_Protocol.C_GS_CLOSE_PUBLIC_GROUP)]
        static void ClosePublicGroup(ServerSession session, PKT_C_GS_CLOSE_PUBLIC_GROUP req)
        {
            Account me = session.Account;
            Group group = me == null ? null : GroupOf(me.PlayerID);
            CGS_Result result = CGS_Result.CLOSE_PUBLIC_GROUP__SUCCESS;
            if (group == null)
                result = CGS_Result.CLOSE_PUBLIC_GROUP__NOT_GROUP;
            else if (group.Master != me.PlayerID)
                result = CGS_Result.CLOSE_PUBLIC_GROUP__NOT_MASTER;
            else if (!group.Public)
                result = CGS_Result.CLOSE_PUBLIC_GROUP__NOT_PUBLIC;
            session.Reply(CGS_Protocol.GS_C_CLOSE_PUBLIC_GROUP, new PKT_GS_C_CLOSE_PUBLIC_GROUP { m_taskId = req.m_taskId, m_result = result });
            if (result != CGS_Result.CLOSE_PUBLIC_GROUP__SUCCESS)
                return;
            ClosePublic(session, group, me.PlayerID);
            if (group.Members.Count <= 1)
            {
                foreach (long member in group.Members)
                    ms_groupOf.Remove(member);
                group.Members.Clear();
            }
        }

        static void ClosePublic(ServerSession session, Group group, long masterID)
        {
            group.Public = false;
            SyncPublic(session, masterID, SYNC_PUBLIC_GROUP.CLOSE, 0);
        }

        static void SyncPublicGroupCount(ServerSession session, Group group)
        {
            if (group.Public)
                SyncPublic(session, group.Master, SYNC_PUBLIC_GROUP.CHANGE_MEMBER_COUNT, (byte)group.Members.Count);
        }

        static void SyncPublic(ServerSession session, long masterID, SYNC_PUBLIC_GROUP type, byte count)
        {
            Account master = Find(session, masterID);
            if (master == null)
                return;
            foreach (long member in Clans.MembersOf(master.Data.m_clanID))
            {
                if (member != masterID)
                    Push(session.Host, member, CGS_Protocol.GS_C_SYNC_CLAN_PUBLIC_GROUP, new PKT_GS_C_SYNC_CLAN_PUBLIC_GROUP(ref type, ref masterID, ref count));
            }
            foreach (long friend in FriendsOf(masterID))
                Push(session.Host, friend, CGS_Protocol.GS_C_SYNC_FRIEND_PUBLIC_GROUP, new PKT_GS_C_SYNC_FRIEND_PUBLIC_GROUP(ref type, ref masterID, ref count));
        }

        #endregion

        #region Friends

        public static FriendInfo FriendOf(ServerSession session, Account account)
        {
            Group group = GroupOf(account.PlayerID);
            byte publicMembers = group != null && group.Public ? (byte)group.Members.Count : (byte)0;
            HostRoom room = Host.FindRoomOfPlayer(session.State, account.PlayerID);
            return new FriendInfo(account.PlayerID, account.Data.m_clanID, account.Nickname, Clans.NameOf(account.Data.m_clanID),
                Clans.MarkOf(account.Data.m_clanID), account.EloScore, account.Data.m_profileIcon, publicMembers,
                Online(session.Host, account.PlayerID) != null, room != null ? room.Info.m_roomId : new RoomId());
        }

        /// <summary>
        /// The friend list and the invitations waiting for an answer. The first time in a
        /// connection, the online friends are told the player is online and the player which of
        /// them are.
        /// </summary>
        [Handler(CGS_Protocol.C_GS_GET_FRIEND_INFO)]
        static void GetFriendInfo(ServerSession session, PKT_C_GS_GET_FRIEND_INFO req)
        {
            Account me = session.Account;
            CGS_Result result = me == null ? CGS_Result.GET_FRIEND_INFO__UNKNOWN_ERROR : CGS_Result.GET_FRIEND_INFO__SUCCESS;
            List<FriendInfo> friends = new List<FriendInfo>();
            List<FriendInfo> invites = new List<FriendInfo>();
            if (me != null)
            {
                foreach (long id in FriendsOf(me.PlayerID))
                {
                    Account friend = Find(session, id);
                    if (friend != null)
                        friends.Add(FriendOf(session, friend));
                }
                foreach (long id in FriendInvitesOf(me.PlayerID))
                {
                    Account inviter = Find(session, id);
                    if (inviter != null)
                        invites.Add(FriendOf(session, inviter));
                }
            }
            session.Reply(CGS_Protocol.GS_C_GET_FRIEND_INFO, new PKT_GS_C_GET_FRIEND_INFO { m_taskId = req.m_taskId, m_result = result, m_friendList = friends, m_inviteList = invites });
            if (me != null && ms_announced.Add(session))
                AnnounceConnect(session, me, SYNC_FRIEND_TYPE.CONNECT);
        }

        static void AnnounceConnect(ServerSession session, Account me, SYNC_FRIEND_TYPE type)
        {
            long myID = me.PlayerID;
            List<long> online = new List<long>();
            foreach (long friend in FriendsOf(myID))
            {
                ServerSession other = Online(session.Host, friend);
                if (other == null || other == session)
                    continue;
                online.Add(friend);
                other.Push(CGS_Protocol.GS_C_SYNC_CONNECT_STATE_FRIEND, new PKT_GS_C_SYNC_CONNECT_STATE_FRIEND(ref type, ref myID, new List<long>()));
            }
            if (type == SYNC_FRIEND_TYPE.CONNECT && online.Count > 0)
            {
                long none = 0;
                session.Push(CGS_Protocol.GS_C_SYNC_CONNECT_STATE_FRIEND, new PKT_GS_C_SYNC_CONNECT_STATE_FRIEND(ref type, ref none, online));
            }
        }

        [SessionClosed]
        static void Closed(ServerSession session)
        {
            Account me = session.Account;
            if (me == null || Online(session.Host, me.PlayerID) != null)
                return;
            if (ms_announced.Remove(session))
                AnnounceConnect(session, me, SYNC_FRIEND_TYPE.DISCONNECT);
            Leave(session, me.PlayerID);
            ms_groupInvites.Remove(me.PlayerID);
        }

        [Handler(CGS_Protocol.C_GS_INVITE_FRIEND)]
        static void InviteFriend(ServerSession session, PKT_C_GS_INVITE_FRIEND req)
        {
            Account me = session.Account;
            Account target = Find(session, req.m_targetID);
            CGS_Result result = CGS_Result.INVITE_FRIEND__SUCCESS;
            if (me == null)
                result = CGS_Result.INVITE_FRIEND__UNKNOWN_ERROR;
            else if (target == null || target == me)
                result = CGS_Result.INVITE_FRIEND__NOT_FOUND;
            else if (FriendsOf(me.PlayerID).Contains(target.PlayerID))
                result = CGS_Result.INVITE_FRIEND__ALREADY_FRIEND;
            else if (FriendInvitesOf(target.PlayerID).Contains(me.PlayerID))
                result = CGS_Result.INVITE_FRIEND__ALREADY_INVITE;
            session.Reply(CGS_Protocol.GS_C_INVITE_FRIEND, new PKT_GS_C_INVITE_FRIEND { m_taskId = req.m_taskId, m_result = result });
            if (result != CGS_Result.INVITE_FRIEND__SUCCESS)
                return;
            FriendInvitesOf(target.PlayerID).Add(me.PlayerID);
            long id = me.PlayerID;
            string name = me.Nickname;
            long clanID = me.Data.m_clanID;
            int mark = Clans.MarkOf(clanID);
            string clanName = Clans.NameOf(clanID);
            int elo = me.EloScore;
            Push(session.Host, target.PlayerID, CGS_Protocol.GS_C_BE_INVITE_FRIEND, new PKT_GS_C_BE_INVITE_FRIEND(ref id, ref name, ref clanID, ref mark, ref clanName, ref elo));
        }

        /// <summary>
        /// The answer to a friend invitation: on yes both become friends and the inviter is told
        /// with the new friend's info.
        /// </summary>
        [Handler(CGS_Protocol.C_GS_INVITE_ANSWER_FRIEND)]
        static void InviteAnswerFriend(ServerSession session, PKT_C_GS_INVITE_ANSWER_FRIEND req)
        {
            Account me = session.Account;
            Account inviter = Find(session, req.m_targetID);
            CGS_Result result = CGS_Result.INVITE_ANSWER_FRIEND__SUCCESS;
            FriendInfo data = null;
            if (me == null)
                result = CGS_Result.INVITE_ANSWER_FRIEND__UNKNOWN_ERROR;
            else if (inviter == null || !FriendInvitesOf(me.PlayerID).Remove(inviter.PlayerID))
                result = CGS_Result.INVITE_ANSWER_FRIEND__CANCEL_REQUEST;
            else if (req.m_accept)
            {
                FriendsOf(me.PlayerID).Add(inviter.PlayerID);
                FriendsOf(inviter.PlayerID).Add(me.PlayerID);
                FriendInvitesOf(inviter.PlayerID).Remove(me.PlayerID);
                data = FriendOf(session, inviter);
                Push(session.Host, inviter.PlayerID, CGS_Protocol.GS_C_INVITE_ACCEPT_FRIEND, new PKT_GS_C_INVITE_ACCEPT_FRIEND(FriendOf(session, me)));
            }
            long target = req.m_targetID;
            session.Reply(CGS_Protocol.GS_C_INVITE_ANSWER_FRIEND, new PKT_GS_C_INVITE_ANSWER_FRIEND { m_taskId = req.m_taskId, m_result = result, m_targetPlayerID = target, m_friendData = data });
        }

        [Handler(CGS_Protocol.C_GS_CLOSE_FRIEND)]
        static void CloseFriend(ServerSession session, PKT_C_GS_CLOSE_FRIEND req)
        {
            Account me = session.Account;
            CGS_Result result = me != null && FriendsOf(me.PlayerID).Remove(req.m_targetID) ? CGS_Result.CLOSE_FRIEND__SUCCESS : CGS_Result.CLOSE_FRIEND__UNKNOWN_ERROR;
            session.Reply(CGS_Protocol.GS_C_CLOSE_FRIEND, new PKT_GS_C_CLOSE_FRIEND { m_taskId = req.m_taskId, m_result = result, m_playerID = req.m_targetID });
            if (result != CGS_Result.CLOSE_FRIEND__SUCCESS)
                return;
            FriendsOf(req.m_targetID).Remove(me.PlayerID);
            SYNC_FRIEND_TYPE type = SYNC_FRIEND_TYPE.CLOSE;
            long myID = me.PlayerID;
            Push(session.Host, req.m_targetID, CGS_Protocol.GS_C_SYNC_CONNECT_STATE_FRIEND, new PKT_GS_C_SYNC_CONNECT_STATE_FRIEND(ref type, ref myID, new List<long>()));
        }

        #endregion

        /// <summary>
        /// Tells the player's clan members and friends that its battle can be watched (or is
        /// over), and its elo score after the battle.
        /// </summary>
        public static void NotifyBattle(ServerHost host, Account account, RoomId roomId, bool open)
        {
            long id = account.PlayerID;
            int elo = account.EloScore;
            foreach (SOCIAL_TYPE type in new[] { SOCIAL_TYPE.CLAN, SOCIAL_TYPE.FRIEND })
            {
                SOCIAL_TYPE t = type;
                IEnumerable<long> targets = type == SOCIAL_TYPE.CLAN ? Clans.MembersOf(account.Data.m_clanID) : FriendsOf(id);
                foreach (long target in targets)
                {
                    if (target == id)
                        continue;
                    if (open)
                        Push(host, target, CGS_Protocol.GS_C_SYNC_WATCH_GAME, new PKT_GS_C_SYNC_WATCH_GAME(ref t, ref id, ref roomId));
                    else
                    {
                        Push(host, target, CGS_Protocol.GS_C_SYNC_WATCH_GAME_CLOSE, new PKT_GS_C_SYNC_WATCH_GAME_CLOSE(ref t, ref id));
                        Push(host, target, CGS_Protocol.GS_C_SOCIAL_ELO_SCORE_SYNC, new PKT_GS_C_SOCIAL_ELO_SCORE_SYNC(ref id, ref elo, ref t));
                    }
                }
            }
        }

        /// <summary>
        /// Out-game chat: group chat to the sender's group, ready-room chat to its match (all, or
        /// its team); the sender gets its own line back as the others do.
        /// </summary>
        [Handler(CGS_Protocol.C_GS_CHAT)]
        static void Chat(ServerSession session, PKT_C_GS_CHAT req)
        {
            Account me = session.Account;
            if (me == null)
                return;
            List<long> to = new List<long>();
            switch (req.m_type)
            {
                case CHAT_TYPE.OUT_GAME_GROUP:
                    Group group = GroupOf(me.PlayerID);
                    if (group != null)
                        to.AddRange(group.Members);
                    break;
                case CHAT_TYPE.OUT_GAME_READY_ROOM_ALL:
                case CHAT_TYPE.OUT_GAME_READY_ROOM_OUR:
                    if (me.Match != null)
                    {
                        ClientMatchingInfo mine = Matching.PlayerInfo(me.Match, me);
                        foreach (Account member in me.Match.Accounts)
                        {
                            if (req.m_type == CHAT_TYPE.OUT_GAME_READY_ROOM_OUR && Matching.PlayerInfo(me.Match, member).m_team != mine.m_team)
                                continue;
                            to.Add(member.PlayerID);
                        }
                    }
                    break;
            }
            if (!to.Contains(me.PlayerID))
                to.Add(me.PlayerID);
            CHAT_TYPE type = req.m_type;
            string name = string.IsNullOrEmpty(req.m_name) ? me.Nickname : req.m_name;
            string message = req.m_chatMessage;
            foreach (long id in to)
                Push(session.Host, id, CGS_Protocol.GS_C_SYNC_CHAT, new PKT_GS_C_SYNC_CHAT(ref type, ref name, ref message));
        }

        /// <summary>
        /// Where to watch a player's running battle: the room's id, this server's address and the
        /// match's players. The viewer's host login then takes a viewer seat in that room.
        /// </summary>
        [Handler(CGS_Protocol.C_GS_GET_VIEW_SERVER_INFO)]
        static void GetViewServerInfo(ServerSession session, PKT_C_GS_GET_VIEW_SERVER_INFO req)
        {
            HostRoom room = Host.FindRoomOfPlayer(session.State, req.m_targetPlayerID);
            CGS_Result result = CGS_Result.GET_VIEW_SERVER_INFO__SUCCESS;
            if (session.Account == null)
                result = CGS_Result.GET_VIEW_SERVER_INFO__UNKNOWN_ERROR;
            else if (room == null)
                result = CGS_Result.GET_VIEW_SERVER_INFO__NOT_VALID_ROOMID;
            else if (room.Finished)
                result = CGS_Result.GET_VIEW_SERVER_INFO__GAME_END;
            PKT_GS_C_GET_VIEW_SERVER_INFO ack = new PKT_GS_C_GET_VIEW_SERVER_INFO
            {
                m_taskId = req.m_taskId, m_result = result, m_roomId = req.m_roomId, m_address = "127.0.0.1", m_port = (ushort)session.Host.Port,
                m_targetPlayerID = req.m_targetPlayerID, m_matchingList = new List<ClientMatchingInfo>(),
            };
            if (result == CGS_Result.GET_VIEW_SERVER_INFO__SUCCESS)
            {
                ack.m_roomId = room.Info.m_roomId;
                ack.m_matchingList = room.Match.Players;
                Host.SetViewTarget(session.Account, req.m_targetPlayerID);
            }
            session.Reply(CGS_Protocol.GS_C_GET_VIEW_SERVER_INFO, ack);
        }

        /// <summary>
        /// Players ranked by elo score (ties by id), the ranks min..max and the asking player's.
        /// </summary>
        [Handler(CGS_Protocol.C_GS_GET_RANK_LIST)]
        static void GetRankList(ServerSession session, PKT_C_GS_GET_RANK_LIST req)
        {
            List<Account> ranked = new List<Account>();
            foreach (Account account in session.State.Accounts.Values)
            {
                if (!string.IsNullOrEmpty(account.Nickname))
                    ranked.Add(account);
            }
            ranked.Sort((a, b) => a.EloScore != b.EloScore ? b.EloScore.CompareTo(a.EloScore) : a.PlayerID.CompareTo(b.PlayerID));
            List<TopRankInfo> list = new List<TopRankInfo>();
            RankInfo mine = new RankInfo();
            for (int i = 0; i < ranked.Count; ++i)
            {
                Account account = ranked[i];
                long rank = i + 1;
                float top = ranked.Count == 0 ? 0f : rank * 100f / ranked.Count;
                if (rank >= req.m_min && rank <= req.m_max)
                {
                    list.Add(new TopRankInfo(account.PlayerID, account.Nickname, account.Data.m_profileIcon, account.Data.m_clanID,
                        Clans.NameOf(account.Data.m_clanID), (short)Clans.MarkOf(account.Data.m_clanID), rank, account.EloScore, top, 0, top, 0, top, 0));
                }
                if (account.PlayerID == req.m_myPlayerID)
                    mine = new RankInfo(rank, top, top, top);
            }
            session.Reply(CGS_Protocol.GS_C_GET_RANK_LIST, new PKT_GS_C_GET_RANK_LIST
            {
                m_taskId = req.m_taskId, m_result = CGS_Result.GET_RANK_LIST__SUCCESS, m_min = req.m_min, m_max = req.m_max, m_mode = req.m_mode,
                m_type = req.m_type, m_seasonID = req.m_seasonID, m_coutryCode = req.m_coutryCode, m_rankerList = list, m_myRankInfo = mine,
            });
        }
    }
}
