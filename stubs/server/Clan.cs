// Stands in for the game's servers (agent, game and host server on one loopback port): clans, their
// chat, applications, invitations, authority and score, the clan rank list, and the card requests
// and donations among clan members.
using System;
using System.Collections.Generic;
using CGS_Packet;
using GameDesignData;
using TypeDefine;

namespace Server
{
    /// <summary>
    /// One clan: the packet's own ClanInfo, its members with their authority, the applications
    /// and invitations waiting, the chat log and the card requests of its members.
    /// </summary>
    public class Clan
    {
        public ClanInfo Info;
        public readonly List<long> Members = new List<long>();
        public readonly Dictionary<long, CLAN_AUTHORITY> Authority = new Dictionary<long, CLAN_AUTHORITY>();
        public readonly List<ClanApplicant> Applicants = new List<ClanApplicant>();
        public readonly List<long> Invited = new List<long>();
        public readonly List<ClanSyncMessage> Log = new List<ClanSyncMessage>();
        public readonly List<RequestingCardInfo> Requests = new List<RequestingCardInfo>();

        public long ID { get { return Info.m_summary.m_clanID; } }
    }

    public static class Clans
    {
        const int LogSize = 50;
        const int PageSize = 20;

        static readonly Dictionary<long, Clan> ms_clans = new Dictionary<long, Clan>();
        // The cards donated to each request, by request id.
        static readonly Dictionary<long, List<ReceiveCardInfo>> ms_received = new Dictionary<long, List<ReceiveCardInfo>>();
        static long ms_nextClanID = 1;
        static long ms_nextRequestID = 1;

        /// <summary>
        /// Forgets every clan and card request (a new server state starts with none).
        /// </summary>
        public static void Reset()
        {
            ms_clans.Clear();
            ms_received.Clear();
            ms_connected.Clear();
        }

        public static Clan Get(long clanID)
        {
            Clan clan;
            ms_clans.TryGetValue(clanID, out clan);
            return clan;
        }

        public static string NameOf(long clanID)
        {
            Clan clan = Get(clanID);
            return clan == null ? string.Empty : clan.Info.m_summary.m_clanName;
        }

        public static int MarkOf(long clanID)
        {
            Clan clan = Get(clanID);
            return clan == null ? 0 : clan.Info.m_summary.m_markIndex;
        }

        public static IEnumerable<long> MembersOf(long clanID)
        {
            Clan clan = Get(clanID);
            return clan == null ? new long[0] : clan.Members.ToArray();
        }

        static Clan ClanOf(Account account)
        {
            return account == null ? null : Get(account.Data.m_clanID);
        }

        public static CLAN_AUTHORITY AuthorityOf(Clan clan, long playerID)
        {
            CLAN_AUTHORITY authority;
            return clan != null && clan.Authority.TryGetValue(playerID, out authority) ? authority : CLAN_AUTHORITY.NONE;
        }

        /// <summary>
        /// Owner and co-owner manage the clan (applications, members, notice, settings).
        /// </summary>
        static bool IsManager(Clan clan, long playerID)
        {
            CLAN_AUTHORITY authority = AuthorityOf(clan, playerID);
            return authority == CLAN_AUTHORITY.OWNER || authority == CLAN_AUTHORITY.CO_OWNER;
        }

        static ClanMemberInfo MemberInfo(ServerSession session, Clan clan, long playerID)
        {
            Account account = Social.Find(session, playerID);
            if (account == null)
                return new ClanMemberInfo();
            Group group = Social.GroupOf(playerID);
            HostRoom room = Host.FindRoomOfPlayer(session.State, playerID);
            return new ClanMemberInfo(account.Summary, account.EloScore, (byte)AuthorityOf(clan, playerID), account.Data.m_profileIcon,
                group != null && group.Public ? (byte)group.Members.Count : (byte)0, Social.Online(session.Host, playerID) != null,
                room != null ? room.Info.m_roomId : new RoomId());
        }

        static List<ClanMemberInfo> MemberList(ServerSession session, Clan clan)
        {
            return clan.Members.ConvertAll(id => MemberInfo(session, clan, id));
        }

        static void Broadcast(ServerSession session, Clan clan, CGS_Protocol protocol, TalnoLia.IPKT pkt)
        {
            foreach (long member in clan.Members)
            {
                ServerSession target = Social.Online(session.Host, member);
                if (target != null)
                    target.Push(protocol, pkt);
            }
        }

        /// <summary>
        /// A line of the clan's log (chat, join, leave, withdraw) sent to every member online;
        /// connect and disconnect lines are sent but not kept.
        /// </summary>
        static void Message(ServerSession session, Clan clan, PlayerSummary sender, string text, CLAN_SYNC_TYPE type, ClanMemberInfo member)
        {
            ClanSyncMessage message = new ClanSyncMessage(sender, text ?? string.Empty, DateTime.Now, type);
            if (type != CLAN_SYNC_TYPE.CONNECT && type != CLAN_SYNC_TYPE.DISCONNECT)
            {
                clan.Log.Add(message);
                if (clan.Log.Count > LogSize)
                    clan.Log.RemoveAt(0);
            }
            Broadcast(session, clan, CGS_Protocol.GS_C_CLAN_CHAT_MESSAGE, new PKT_GS_C_CLAN_CHAT_MESSAGE { m_message = message, m_memberInfo = member });
        }

        static void Join(ServerSession session, Clan clan, Account account, CLAN_AUTHORITY authority)
        {
            Clan applied = Get(account.Data.m_applyClanID);
            if (applied != null)
                applied.Applicants.RemoveAll(a => a.m_playerInfo.m_playerID == account.PlayerID);
            foreach (Clan other in ms_clans.Values)
                other.Invited.Remove(account.PlayerID);
            clan.Members.Add(account.PlayerID);
            clan.Authority[account.PlayerID] = authority;
            clan.Info.m_currentMemberCount = (short)clan.Members.Count;
            account.Data.m_clanID = clan.ID;
            account.Data.m_applyClanID = 0;
            Message(session, clan, account.Summary, string.Empty, CLAN_SYNC_TYPE.JOIN, MemberInfo(session, clan, account.PlayerID));
        }

        /// <summary>
        /// Takes the player out of its clan; its card request goes with it. The last member
        /// leaving ends the clan.
        /// </summary>
        static void Remove(ServerSession session, Clan clan, Account account, CLAN_SYNC_TYPE type)
        {
            clan.Members.Remove(account.PlayerID);
            clan.Authority.Remove(account.PlayerID);
            clan.Requests.RemoveAll(r => r.m_playerID == account.PlayerID);
            clan.Info.m_currentMemberCount = (short)clan.Members.Count;
            account.Data.m_clanID = 0;
            account.Data.m_applyClanID = 0;
            if (clan.Members.Count == 0)
                ms_clans.Remove(clan.ID);
            else
                Message(session, clan, account.Summary, string.Empty, type, new ClanMemberInfo());
        }

        [Handler(CGS_Protocol.C_GS_CREATE_CLAN)]
        static void CreateClan(ServerSession session, PKT_C_GS_CREATE_CLAN req)
        {
            Account me = session.Account;
            CGS_Result result = CGS_Result.CREATE_CLAN__SUCCESS;
            if (me == null || string.IsNullOrEmpty(req.m_name))
                result = CGS_Result.CREATE_CLAN__UNKNOWN_ERROR;
            else if (ClanOf(me) != null)
                result = CGS_Result.CREATE_CLAN__ALREADY_JOINED_CLAN;
            else
            {
                foreach (Clan other in ms_clans.Values)
                {
                    if (string.Equals(other.Info.m_summary.m_clanName, req.m_name, StringComparison.OrdinalIgnoreCase))
                        result = CGS_Result.CREATE_CLAN__DUPLICATE_CLAN_NAME;
                }
            }
            PKT_GS_C_CREATE_CLAN ack = new PKT_GS_C_CREATE_CLAN { m_taskId = req.m_taskId, m_result = result };
            if (result == CGS_Result.CREATE_CLAN__SUCCESS)
            {
                short country = (short)(int)req.m_countryCode;
                Clan clan = new Clan();
                clan.Info = new ClanInfo(new ClanSummary(ms_nextClanID++, req.m_name, req.m_markIndex, me.Summary, country), 0,
                    req.m_maxMember, 0, 0, req.m_isPublic, string.Empty, country);
                ms_clans.Add(clan.ID, clan);
                Join(session, clan, me, CLAN_AUTHORITY.OWNER);
                ack.m_clanInfo = clan.Info;
                ack.m_memberList = MemberInfo(session, clan, me.PlayerID);
            }
            session.Reply(CGS_Protocol.GS_C_CREATE_CLAN, ack);
        }

        static bool Matches(Clan clan, PKT_C_GS_SEARCH_CLAN req)
        {
            ClanInfo info = clan.Info;
            if (!string.IsNullOrEmpty(req.m_clanName) && info.m_summary.m_clanName.IndexOf(req.m_clanName, StringComparison.OrdinalIgnoreCase) < 0)
                return false;
            if (info.m_score < req.m_minScore || info.m_currentMemberCount < req.m_minMemberCount)
                return false;
            return !req.m_isPublic || info.m_isPublic;
        }

        [Handler(CGS_Protocol.C_GS_SEARCH_CLAN)]
        static void SearchClan(ServerSession session, PKT_C_GS_SEARCH_CLAN req)
        {
            List<ClanInfo> list = new List<ClanInfo>();
            foreach (Clan clan in ms_clans.Values)
            {
                if (Matches(clan, req))
                    list.Add(clan.Info);
            }
            session.Reply(CGS_Protocol.GS_C_SEARCH_CLAN, new PKT_GS_C_SEARCH_CLAN { m_taskId = req.m_taskId, m_result = CGS_Result.SEARCH_CLAN__SUCCESS, m_clanList = list });
        }

        [Handler(CGS_Protocol.C_GS_GET_CLAN_INFO)]
        static void GetClanInfo(ServerSession session, PKT_C_GS_GET_CLAN_INFO req)
        {
            Clan clan = Get(req.m_clanID);
            PKT_GS_C_GET_CLAN_INFO ack = new PKT_GS_C_GET_CLAN_INFO
            {
                m_taskId = req.m_taskId, m_result = clan == null ? CGS_Result.GET_CLAN_INFO__NOT_EXIST_CLAN : CGS_Result.GET_CLAN_INFO__SUCCESS,
                m_clanInfo = new ClanInfo(), m_memberList = new List<ClanMemberInfo>(), m_applicantList = new List<ClanApplicant>(),
            };
            if (clan != null)
            {
                ack.m_clanInfo = clan.Info;
                ack.m_memberList = MemberList(session, clan);
                ack.m_applicantList = new List<ClanApplicant>(clan.Applicants);
            }
            session.Reply(CGS_Protocol.GS_C_GET_CLAN_INFO, ack);
        }

        /// <summary>
        /// The clan's log. The first time in a connection (the client asks for it after the player
        /// data), the members are told the player is online; they are told when it goes.
        /// </summary>
        [Handler(CGS_Protocol.C_GS_GET_CLAN_CHAT_LOG)]
        static void GetClanChatLog(ServerSession session, PKT_C_GS_GET_CLAN_CHAT_LOG req)
        {
            Clan clan = ClanOf(session.Account);
            session.Reply(CGS_Protocol.GS_C_GET_CLAN_CHAT_LOG, new PKT_GS_C_GET_CLAN_CHAT_LOG
            {
                m_taskId = req.m_taskId, m_result = clan == null ? CGS_Result.GET_CLAN_CHAT_LOG__NOT_JOINED_CLAN : CGS_Result.GET_CLAN_CHAT_LOG__SUCCESS,
                m_syncLogList = clan == null ? new List<ClanSyncMessage>() : new List<ClanSyncMessage>(clan.Log),
            });
            if (clan != null && ms_connected.Add(session))
                Message(session, clan, session.Account.Summary, string.Empty, CLAN_SYNC_TYPE.CONNECT, new ClanMemberInfo());
        }

        static readonly HashSet<ServerSession> ms_connected = new HashSet<ServerSession>();

        [SessionClosed]
        static void Closed(ServerSession session)
        {
            Clan clan = ClanOf(session.Account);
            if (ms_connected.Remove(session) && clan != null && Social.Online(session.Host, session.Account.PlayerID) == null)
                Message(session, clan, session.Account.Summary, string.Empty, CLAN_SYNC_TYPE.DISCONNECT, new ClanMemberInfo());
        }

        /// <summary>
        /// Applying to a public clan joins it at once (the answer carries the clan); to a closed
        /// one it waits as an application for a manager to process.
        /// </summary>
        [Handler(CGS_Protocol.C_GS_APPLY_CLAN)]
        static void ApplyClan(ServerSession session, PKT_C_GS_APPLY_CLAN req)
        {
            Account me = session.Account;
            Clan clan = Get(req.m_clanID);
            CGS_Result result = CGS_Result.APPLY_CLAN__SUCCESS;
            if (me == null)
                result = CGS_Result.APPLY_CLAN__UNKNOWN_ERROR;
            else if (clan == null)
                result = CGS_Result.APPLY_CLAN__NOT_EXIST_CLAN;
            else if (ClanOf(me) != null)
                result = CGS_Result.APPLY_CLAN__ALREADY_JOINED_CLAN;
            else if (me.Data.m_applyClanID != 0 && Get(me.Data.m_applyClanID) != null)
                result = CGS_Result.APPLY_CLAN__ALREADY_APPLICANT;
            else if (clan.Members.Count >= clan.Info.m_maxMemberCount)
                result = CGS_Result.APPLY_CLAN__MAX_MEMBER;
            else if (me.EloScore < clan.Info.m_requireScore)
                result = CGS_Result.APPLY_CLAN__SCORE_CONDITION_NOT_ENOUGH;
            PKT_GS_C_APPLY_CLAN ack = new PKT_GS_C_APPLY_CLAN { m_taskId = req.m_taskId, m_result = result, m_memberList = new List<ClanMemberInfo>() };
            if (result == CGS_Result.APPLY_CLAN__SUCCESS)
            {
                if (clan.Info.m_isPublic)
                {
                    Join(session, clan, me, CLAN_AUTHORITY.STAFF);
                    ack.m_clanInfo = clan.Info;
                    ack.m_memberList = MemberList(session, clan);
                }
                else
                {
                    me.Data.m_applyClanID = clan.ID;
                    clan.Applicants.Add(new ClanApplicant(me.Summary, DateTime.Now, me.EloScore, me.Data.m_profileIcon));
                }
            }
            session.Reply(CGS_Protocol.GS_C_APPLY_CLAN, ack);
        }

        [Handler(CGS_Protocol.C_GS_CANCEL_CLAN_APPLICATION)]
        static void CancelClanApplication(ServerSession session, PKT_C_GS_CANCEL_CLAN_APPLICATION req)
        {
            Account me = session.Account;
            Clan clan = Get(req.m_clanID);
            CGS_Result result = CGS_Result.CANCEL_CLAN_APPLICATION__UNKNOWN_ERROR;
            if (me != null && clan != null && clan.Applicants.RemoveAll(a => a.m_playerInfo.m_playerID == me.PlayerID) > 0)
            {
                me.Data.m_applyClanID = 0;
                result = CGS_Result.CANCEL_CLAN_APPLICATION__SUCCESS;
            }
            session.Reply(CGS_Protocol.GS_C_CANCEL_CLAN_APPLICATION, new PKT_GS_C_CANCEL_CLAN_APPLICATION { m_taskId = req.m_taskId, m_result = result });
        }

        [Handler(CGS_Protocol.C_GS_PROCESS_CLAN_APPLICATION)]
        static void ProcessClanApplication(ServerSession session, PKT_C_GS_PROCESS_CLAN_APPLICATION req)
        {
            Account me = session.Account;
            Clan clan = ClanOf(me);
            Account applicant = Social.Find(session, req.m_targetPlayerID);
            CGS_Result result = CGS_Result.PROCESS_CLAN_APPLICATION__SUCCESS;
            if (clan == null)
                result = CGS_Result.PROCESS_CLAN_APPLICATION__NOT_JOINED_CLAN;
            else if (!IsManager(clan, me.PlayerID))
                result = CGS_Result.PROCESS_CLAN_APPLICATION__NOT_ENOUGH_AUTH;
            else if (applicant == null || !clan.Applicants.Exists(a => a.m_playerInfo.m_playerID == req.m_targetPlayerID))
                result = CGS_Result.PROCESS_CLAN_APPLICATION__NOT_APPLICANT;
            else if (req.m_isAccept && clan.Members.Count >= clan.Info.m_maxMemberCount)
                result = CGS_Result.PROCESS_CLAN_APPLICATION__MAX_MEMBER;
            if (result == CGS_Result.PROCESS_CLAN_APPLICATION__SUCCESS)
            {
                clan.Applicants.RemoveAll(a => a.m_playerInfo.m_playerID == req.m_targetPlayerID);
                applicant.Data.m_applyClanID = 0;
                if (req.m_isAccept)
                    Join(session, clan, applicant, CLAN_AUTHORITY.STAFF);
                bool accept = req.m_isAccept;
                long clanID = clan.ID;
                ServerSession target = Social.Online(session.Host, applicant.PlayerID);
                if (target != null)
                    target.Push(CGS_Protocol.GS_C_APPLY_CLAN_APPLICATION_RESULT, new PKT_GS_C_APPLY_CLAN_APPLICATION_RESULT(ref accept, ref clanID));
            }
            session.Reply(CGS_Protocol.GS_C_PROCESS_CLAN_APPLICATION, new PKT_GS_C_PROCESS_CLAN_APPLICATION { m_taskId = req.m_taskId, m_result = result, m_targetPlayerID = req.m_targetPlayerID });
        }

        [Handler(CGS_Protocol.C_GS_GET_CLAN_APPLICATION_LIST)]
        static void GetClanApplicationList(ServerSession session, PKT_C_GS_GET_CLAN_APPLICATION_LIST req)
        {
            Clan clan = ClanOf(session.Account);
            session.Reply(CGS_Protocol.GS_C_GET_CLAN_APPLICATION_LIST, new PKT_GS_C_GET_CLAN_APPLICATION_LIST
            {
                m_taskId = req.m_taskId, m_result = clan == null ? CGS_Result.GET_CLAN_APPLICATION_LIST__UNKNOWN_ERROR : CGS_Result.GET_CLAN_APPLICATION_LIST__SUCCESS,
                m_applicantList = clan == null ? new List<ClanApplicant>() : new List<ClanApplicant>(clan.Applicants),
            });
        }

        /// <summary>
        /// The owner may leave only as the last member (the clan ends with it).
        /// </summary>
        [Handler(CGS_Protocol.C_GS_LEAVE_CLAN)]
        static void LeaveClan(ServerSession session, PKT_C_GS_LEAVE_CLAN req)
        {
            Account me = session.Account;
            Clan clan = ClanOf(me);
            CGS_Result result = CGS_Result.LEAVE_CLAN__SUCCESS;
            if (me == null)
                result = CGS_Result.LEAVE_CLAN__UNKNOWN_ERROR;
            else if (clan == null)
                result = CGS_Result.LEAVE_CLAN__NOT_JOINED_CLAN;
            else if (AuthorityOf(clan, me.PlayerID) == CLAN_AUTHORITY.OWNER && clan.Members.Count > 1)
                result = CGS_Result.LEAVE_CLAN__CAN_NOT_LEAVE_OWNER;
            if (result == CGS_Result.LEAVE_CLAN__SUCCESS)
                Remove(session, clan, me, CLAN_SYNC_TYPE.LEAVE);
            session.Reply(CGS_Protocol.GS_C_LEAVE_CLAN, new PKT_GS_C_LEAVE_CLAN { m_taskId = req.m_taskId, m_result = result });
        }

        /// <summary>
        /// A manager sends out a member of lower authority; the member is told it was deported.
        /// </summary>
        [Handler(CGS_Protocol.C_GS_WITHDRAW_CLAN)]
        static void WithdrawClan(ServerSession session, PKT_C_GS_WITHDRAW_CLAN req)
        {
            Account me = session.Account;
            Clan clan = ClanOf(me);
            Account target = Social.Find(session, req.m_targetPlayerID);
            CGS_Result result = CGS_Result.WITHDRAW_CLAN__SUCCESS;
            if (clan == null || target == null || !clan.Members.Contains(target.PlayerID))
                result = CGS_Result.WITHDRAW_CLAN__NOT_JOINED_CLAN;
            else if (target == me)
                result = CGS_Result.WITHDRAW_CLAN__CAN_NOT_WITHDRAW_MYSELF;
            else if (!IsManager(clan, me.PlayerID) || AuthorityOf(clan, target.PlayerID) <= AuthorityOf(clan, me.PlayerID))
                result = CGS_Result.WITHDRAW_CLAN__NOT_ENOUGH_AUTH;
            if (result == CGS_Result.WITHDRAW_CLAN__SUCCESS)
            {
                Remove(session, clan, target, CLAN_SYNC_TYPE.WITHDRAW);
                ServerSession deported = Social.Online(session.Host, target.PlayerID);
                if (deported != null)
                    deported.Push(CGS_Protocol.GS_C_BE_DEPORTED_CLAN, new PKT_GS_C_BE_DEPORTED_CLAN());
            }
            session.Reply(CGS_Protocol.GS_C_WITHDRAW_CLAN, new PKT_GS_C_WITHDRAW_CLAN { m_taskId = req.m_taskId, m_result = result, m_targetPlayerID = req.m_targetPlayerID });
        }

        /// <summary>
        /// Moves a member one step up or down (owner, co-owner, staff). Only the owner changes
        /// authority; raising a co-owner to owner hands the clan over, the old owner becoming
        /// co-owner.
        /// </summary>
        [Handler(CGS_Protocol.C_GS_CHANGE_CLAN_AUTHORITY)]
        static void ChangeClanAuthority(ServerSession session, PKT_C_GS_CHANGE_CLAN_AUTHORITY req)
        {
            Account me = session.Account;
            Clan clan = ClanOf(me);
            CGS_Result result = CGS_Result.CHANGE_CLAN_AUTHORITY__SUCCESS;
            CLAN_AUTHORITY current = AuthorityOf(clan, req.m_targetPlayerID);
            CLAN_AUTHORITY changed = req.m_upAuthority ? current - 1 : current + 1;
            if (clan == null)
                result = CGS_Result.CHANGE_CLAN_AUTHORITY__NOT_JOINED_CLAN;
            else if (!clan.Members.Contains(req.m_targetPlayerID) || req.m_targetPlayerID == me.PlayerID)
                result = CGS_Result.CHANGE_CLAN_AUTHORITY__MEMBER_NOT_FOUND;
            else if (AuthorityOf(clan, me.PlayerID) != CLAN_AUTHORITY.OWNER)
                result = CGS_Result.CHANGE_CLAN_AUTHORITY__NOT_ENOUGH_AUTH;
            else if (changed < CLAN_AUTHORITY.OWNER)
                result = CGS_Result.CHANGE_CLAN_AUTHORITY__ALREADY_OWNER;
            else if (changed > CLAN_AUTHORITY.STAFF)
                result = CGS_Result.CHANGE_CLAN_AUTHORITY__ALREAD_MIN_AUTHORITY;
            session.Reply(CGS_Protocol.GS_C_CHANGE_CLAN_AUTHORITY, new PKT_GS_C_CHANGE_CLAN_AUTHORITY { m_taskId = req.m_taskId, m_result = result });
            if (result != CGS_Result.CHANGE_CLAN_AUTHORITY__SUCCESS)
                return;

            SetAuthority(session, clan, req.m_targetPlayerID, changed);
            if (changed == CLAN_AUTHORITY.OWNER)
            {
                SetAuthority(session, clan, me.PlayerID, CLAN_AUTHORITY.CO_OWNER);
                Account owner = Social.Find(session, req.m_targetPlayerID);
                clan.Info.m_summary.m_masterInfo = owner.Summary;
                long ownerID = owner.PlayerID;
                string ownerName = owner.Nickname;
                Broadcast(session, clan, CGS_Protocol.GS_C_SYNC_CHANGE_CLAN_MASTER, new PKT_GS_C_SYNC_CHANGE_CLAN_MASTER(ref ownerID, ref ownerName));
            }
        }

        static void SetAuthority(ServerSession session, Clan clan, long playerID, CLAN_AUTHORITY authority)
        {
            clan.Authority[playerID] = authority;
            Broadcast(session, clan, CGS_Protocol.GS_C_SYNC_CHANGE_CLAN_AUTHORITY, new PKT_GS_C_SYNC_CHANGE_CLAN_AUTHORITY(ref playerID, ref authority));
        }

        [Handler(CGS_Protocol.C_GS_UPDATE_CLAN_NOTICE)]
        static void UpdateClanNotice(ServerSession session, PKT_C_GS_UPDATE_CLAN_NOTICE req)
        {
            Account me = session.Account;
            Clan clan = ClanOf(me);
            CGS_Result result = clan == null ? CGS_Result.UPDATE_CLAN_NOTICE__NOT_JOINED_CLAN
                : !IsManager(clan, me.PlayerID) ? CGS_Result.UPDATE_CLAN_NOTICE__NOT_ENOUGH_AUTH : CGS_Result.UPDATE_CLAN_NOTICE__SUCCESS;
            if (result == CGS_Result.UPDATE_CLAN_NOTICE__SUCCESS)
                clan.Info.m_notice = req.m_notice ?? string.Empty;
            session.Reply(CGS_Protocol.GS_C_UPDATE_CLAN_NOTICE, new PKT_GS_C_UPDATE_CLAN_NOTICE { m_taskId = req.m_taskId, m_result = result });
        }

        [Handler(CGS_Protocol.C_GS_ADD_CLAN_SCORE)]
        static void AddClanScore(ServerSession session, PKT_C_GS_ADD_CLAN_SCORE req)
        {
            Clan clan = ClanOf(session.Account);
            CGS_Result result = clan == null ? CGS_Result.ADD_CLAN_SCORE__NOT_JOINED_CLAN : CGS_Result.ADD_CLAN_SCORE__SUCCESS;
            short score = 0;
            if (clan != null)
            {
                clan.Info.m_score = Math.Max(0, clan.Info.m_score + req.m_score);
                score = (short)Math.Min(short.MaxValue, clan.Info.m_score);
                int total = clan.Info.m_score;
                Broadcast(session, clan, CGS_Protocol.GS_C_SYNC_CLAN_SCORE_CHANGE, new PKT_GS_C_SYNC_CLAN_SCORE_CHANGE { m_score = total });
            }
            session.Reply(CGS_Protocol.GS_C_ADD_CLAN_SCORE, new PKT_GS_C_ADD_CLAN_SCORE { m_taskId = req.m_taskId, m_result = result, m_resultScore = score });
        }

        [Handler(CGS_Protocol.C_GS_CLAN_CHAT_MESSAGE)]
        static void ClanChat(ServerSession session, PKT_C_GS_CLAN_CHAT_MESSAGE req)
        {
            Clan clan = ClanOf(session.Account);
            if (clan != null)
                Message(session, clan, session.Account.Summary, req.m_message, CLAN_SYNC_TYPE.CHAT, new ClanMemberInfo());
        }

        /// <summary>
        /// The clans one page at a time, public ones first, then by score.
        /// </summary>
        [Handler(CGS_Protocol.C_GS_GET_CLAN_LIST)]
        static void GetClanList(ServerSession session, PKT_C_GS_GET_CLAN_LIST req)
        {
            List<ClanInfo> all = new List<ClanInfo>();
            foreach (Clan clan in ms_clans.Values)
                all.Add(clan.Info);
            all.Sort((a, b) => a.m_isPublic != b.m_isPublic ? b.m_isPublic.CompareTo(a.m_isPublic) : b.m_score.CompareTo(a.m_score));
            int page = Math.Max(1, req.m_page);
            int first = (page - 1) * PageSize;
            List<ClanInfo> list = first < all.Count ? all.GetRange(first, Math.Min(PageSize, all.Count - first)) : new List<ClanInfo>();
            session.Reply(CGS_Protocol.GS_C_GET_CLAN_LIST, new PKT_GS_C_GET_CLAN_LIST { m_taskId = req.m_taskId, m_result = CGS_Result.GET_CLAN_LIST__SUCCESS, m_page = page, m_clanList = list });
        }

        [Handler(CGS_Protocol.C_GS_UPDATE_CLAN_CONFIG)]
        static void UpdateClanConfig(ServerSession session, PKT_C_GS_UPDATE_CLAN_CONFIG req)
        {
            Account me = session.Account;
            Clan clan = ClanOf(me);
            CGS_Result result = CGS_Result.UPDATE_CLAN_CONFIG__SUCCESS;
            if (clan == null)
                result = CGS_Result.UPDATE_CLAN_CONFIG__NOT_FOUND_CLAN;
            else if (!IsManager(clan, me.PlayerID))
                result = CGS_Result.UPDATE_CLAN_CONFIG__NOT_ENOUGH_AUTHORITY;
            else if (req.m_maxClanMember < clan.Members.Count)
                result = CGS_Result.UPDATE_CLAN_CONFIG__MAX_MEMBER_OVER;
            if (result == CGS_Result.UPDATE_CLAN_CONFIG__SUCCESS)
            {
                clan.Info.m_isPublic = req.m_publicState;
                clan.Info.m_maxMemberCount = req.m_maxClanMember;
                clan.Info.m_requireScore = req.m_requireScore;
                clan.Info.m_summary.m_markIndex = req.m_markIndex;
                clan.Info.m_countryCode = (short)(int)req.m_countryCode;
                clan.Info.m_summary.m_countryCode = clan.Info.m_countryCode;
            }
            session.Reply(CGS_Protocol.GS_C_UPDATE_CLAN_CONFIG, new PKT_GS_C_UPDATE_CLAN_CONFIG
            {
                m_taskId = req.m_taskId, m_result = result, m_publicState = req.m_publicState, m_maxClanMember = req.m_maxClanMember,
                m_requireScore = req.m_requireScore, m_markIndex = req.m_markIndex,
            });
        }

        static ClanInviteInfo InviteInfo(Clan clan)
        {
            return new ClanInviteInfo(clan.ID, clan.Info.m_summary.m_clanName, (short)clan.Info.m_summary.m_markIndex);
        }

        /// <summary>
        /// A manager invites a player in no clan; the player is told and finds the clan in its
        /// invitation list.
        /// </summary>
        [Handler(CGS_Protocol.C_GS_INVITE_CLAN)]
        static void InviteClan(ServerSession session, PKT_C_GS_INVITE_CLAN req)
        {
            Account me = session.Account;
            Clan clan = ClanOf(me);
            Account target = Social.Find(session, req.m_playerID);
            CGS_Result result = CGS_Result.INVITE_CLAN__SUCCESS;
            if (clan == null || !IsManager(clan, me.PlayerID))
                result = CGS_Result.INVITE_CLAN__NOT_AUTHORITY;
            else if (target == null)
                result = CGS_Result.INVITE_CLAN__NOT_FOUND;
            else if (ClanOf(target) != null)
                result = CGS_Result.INVITE_CLAN__ALREADY_CLAN;
            else if (clan.Invited.Contains(target.PlayerID))
                result = CGS_Result.INVITE_CLAN__ALREADY_INVITE;
            session.Reply(CGS_Protocol.GS_C_INVITE_CLAN, new PKT_GS_C_INVITE_CLAN { m_taskId = req.m_taskId, m_result = result });
            if (result != CGS_Result.INVITE_CLAN__SUCCESS)
                return;
            clan.Invited.Add(target.PlayerID);
            ClanInviteInfo info = InviteInfo(clan);
            ServerSession invited = Social.Online(session.Host, target.PlayerID);
            if (invited != null)
                invited.Push(CGS_Protocol.GS_C_SYNC_INVITE_CLAN, new PKT_GS_C_SYNC_INVITE_CLAN(ref info));
        }

        [Handler(CGS_Protocol.C_GS_GET_INVITE_CLAN_LIST)]
        static void GetInviteClanList(ServerSession session, PKT_C_GS_GET_INVITE_CLAN_LIST req)
        {
            List<ClanInviteInfo> list = new List<ClanInviteInfo>();
            if (session.Account != null)
            {
                foreach (Clan clan in ms_clans.Values)
                {
                    if (clan.Invited.Contains(session.Account.PlayerID))
                        list.Add(InviteInfo(clan));
                }
            }
            session.Reply(CGS_Protocol.GS_C_GET_INVITE_CLAN_LIST, new PKT_GS_C_GET_INVITE_CLAN_LIST
            {
                m_taskId = req.m_taskId, m_result = session.Account == null ? CGS_Result.GET_INVITE_CLAN_LIST__UNKNOWN_ERROR : CGS_Result.GET_INVITE_CLAN_LIST__SUCCESS, m_inviteList = list,
            });
        }

        [Handler(CGS_Protocol.C_GS_GET_TARGET_CLAN_MEMBER)]
        static void GetTargetClanMember(ServerSession session, PKT_C_GS_GET_TARGET_CLAN_MEMBER req)
        {
            Clan clan = Get(req.m_clanID);
            session.Reply(CGS_Protocol.GS_C_GET_TARGET_CLAN_MEMBER, new PKT_GS_C_GET_TARGET_CLAN_MEMBER
            {
                m_taskId = req.m_taskId, m_result = clan == null ? CGS_Result.GET_TARGET_CLAN_MEMBER__UNKNOWN_ERROR : CGS_Result.GET_TARGET_CLAN_MEMBER__SUCCESS,
                m_clanID = req.m_clanID, m_memberList = clan == null ? new List<ClanMemberInfo>() : MemberList(session, clan),
            });
        }

        /// <summary>
        /// Clans ranked by score, the ranks min..max and the asking player's clan.
        /// </summary>
        [Handler(CGS_Protocol.C_GS_GET_CLAN_RANK_LIST)]
        static void GetClanRankList(ServerSession session, PKT_C_GS_GET_CLAN_RANK_LIST req)
        {
            List<Clan> ranked = new List<Clan>(ms_clans.Values);
            ranked.Sort((a, b) => a.Info.m_score != b.Info.m_score ? b.Info.m_score.CompareTo(a.Info.m_score) : a.ID.CompareTo(b.ID));
            List<ClanRankInfo> list = new List<ClanRankInfo>();
            ClanRankInfo mine = new ClanRankInfo();
            for (int i = 0; i < ranked.Count; ++i)
            {
                ClanSummary summary = ranked[i].Info.m_summary;
                ClanRankInfo info = new ClanRankInfo(summary.m_clanID, i + 1, ranked[i].Info.m_score, summary.m_clanName, (short)summary.m_markIndex,
                    summary.m_masterInfo.m_playerID, summary.m_masterInfo.m_nickname);
                if (i + 1 >= req.m_min && i + 1 <= req.m_max)
                    list.Add(info);
                if (summary.m_clanID == req.m_myClanID)
                    mine = info;
            }
            session.Reply(CGS_Protocol.GS_C_GET_CLAN_RANK_LIST, new PKT_GS_C_GET_CLAN_RANK_LIST
            {
                m_taskId = req.m_taskId, m_result = CGS_Result.GET_CLAN_RANK_LIST__SUCCESS, m_min = req.m_min, m_max = req.m_max,
                m_seasonID = req.m_seasonID, m_coutryCode = req.m_coutryCode, m_clanRankList = list, m_myClanRank = mine,
            });
        }

        #region Card requests and donations

        [Handler(CGS_Protocol.C_GS_GET_REQUESTING_CARDS_LIST)]
        static void GetRequestingCardsList(ServerSession session, PKT_C_GS_GET_REQUESTING_CARDS_LIST req)
        {
            Clan clan = ClanOf(session.Account);
            session.Reply(CGS_Protocol.GS_C_GET_REQUESTING_CARDS_LIST, new PKT_GS_C_GET_REQUESTING_CARDS_LIST
            {
                m_taskId = req.m_taskId, m_result = clan == null ? CGS_Result.GET_REQUESTING_CARDS_LIST__NOT_JOINED_CLAN : CGS_Result.GET_REQUESTING_CARDS_LIST__SUCCESS,
                m_requestingCardList = clan == null ? new List<RequestingCardInfo>() : new List<RequestingCardInfo>(clan.Requests),
            });
        }

        /// <summary>
        /// Asks the clan for cards of an owned item: as many as its next upgrade still needs
        /// (ITEMGRADE table), open until the expiry time; the next request waits the global
        /// request time.
        /// </summary>
        [Handler(CGS_Protocol.C_GS_REQUESTING_CARD)]
        static void RequestingCard(ServerSession session, PKT_C_GS_REQUESTING_CARD req)
        {
            Account me = session.Account;
            Clan clan = ClanOf(me);
            int index = me == null ? -1 : me.FindItem(req.m_itemCode);
            ITEM_Table.Row row = Tables.Item.Get(req.m_itemCode, 1);
            CGS_Result result = CGS_Result.REQUESTING_CARD__SUCCESS;
            DateTime now = DateTime.Now;
            if (clan == null)
                result = CGS_Result.REQUESTING_CARD__NOT_JOINED_CLAN;
            else if (index < 0 || row == null)
                result = CGS_Result.REQUESTING_CARD__NOT_FOUND_ITEM;
            else if (row.TYPE == ITEM_TYPE.SKIN)
                result = CGS_Result.REQUESTING_CARD__NOT_REQUEST_ITEM;
            else if (me.Data.m_nextRequestCardTime > now || clan.Requests.Exists(r => r.m_playerID == me.PlayerID))
                result = CGS_Result.REQUESTING_CARD__NOT_YET_TIME;
            if (result == CGS_Result.REQUESTING_CARD__SUCCESS)
            {
                InventoryItem item = me.Inventory[index];
                ITEMGRADE_Table.Row grade = Tables.ItemGrade.Get(row.GRADE, item.m_level);
                int count = Math.Max(1, (grade == null ? 1 : grade.NEED_CARD) - item.m_exp);
                RequestingCardInfo request = new RequestingCardInfo(ms_nextRequestID++, me.PlayerID, req.m_itemCode, 0, count,
                    now.ToUniversalTime().AddSeconds(Tables.Global(GLOBALVARIABLE_CODE.GUILD_REQUEST_CARD_EXPIRED_TIME, 86400)));
                clan.Requests.Add(request);
                ms_received[request.m_requestID] = new List<ReceiveCardInfo>();
                me.Data.m_requestCardID = request.m_requestID;
                me.Data.m_nextRequestCardTime = now.AddSeconds(Tables.Global(GLOBALVARIABLE_CODE.GUILD_REQUEST_CARD_TIME, 28800));
                Broadcast(session, clan, CGS_Protocol.GS_C_NEW_REQUESTING_CARD, new PKT_GS_C_NEW_REQUESTING_CARD(ref request));
            }
            session.Reply(CGS_Protocol.GS_C_REQUESTING_CARD, new PKT_GS_C_REQUESTING_CARD
            {
                m_taskId = req.m_taskId, m_result = result, m_nextRequestTime = me == null ? now : me.Data.m_nextRequestCardTime,
            });
        }

        /// <summary>
        /// Gives spare cards (beyond the one in use) to a clan member's open request: the donor
        /// earns exp and gold per card, the clan sees the count go up, and a full request closes.
        /// </summary>
        [Handler(CGS_Protocol.C_GS_DONATE_CARD)]
        static void DonateCard(ServerSession session, PKT_C_GS_DONATE_CARD req)
        {
            Account me = session.Account;
            Clan clan = ClanOf(me);
            int requestIndex = clan == null ? -1 : clan.Requests.FindIndex(r => r.m_requestID == req.m_requestID);
            int itemIndex = me == null ? -1 : me.FindItem(req.m_itemID);
            CGS_Result result = CGS_Result.DONATE_CARD__SUCCESS;
            RequestingCardInfo request = requestIndex < 0 ? new RequestingCardInfo() : clan.Requests[requestIndex];
            if (clan == null)
                result = CGS_Result.DONATE_CARD__NOT_JOINED_CLAN;
            else if (requestIndex < 0 || request.m_receivedCount >= request.m_requestCount || request.m_expireTime < DateTime.UtcNow)
                result = CGS_Result.DONATE_CARD__DONATION_ENDS;
            else if (request.m_playerID == me.PlayerID)
                result = CGS_Result.DONATE_CARD__MY_REQUEST;
            else if (req.m_itemID != request.m_itemCode || req.m_donationCount <= 0 || request.m_receivedCount + req.m_donationCount > request.m_requestCount)
                result = CGS_Result.DONATE_CARD__DONATE_COUNT_ERROR;
            else if (itemIndex < 0 || me.Inventory[itemIndex].m_exp < req.m_donationCount)
                result = CGS_Result.DONATE_CARD__NOT_ENOUGH_CARD;

            PKT_GS_C_DONATE_CARD ack = new PKT_GS_C_DONATE_CARD { m_taskId = req.m_taskId, m_result = result, m_itemID = req.m_itemID };
            if (result == CGS_Result.DONATE_CARD__SUCCESS)
            {
                InventoryItem item = me.Inventory[itemIndex];
                item.m_exp -= req.m_donationCount;
                me.Inventory[itemIndex] = item;
                ITEM_Table.Row row = Tables.Item.Get(req.m_itemID, 1);
                ITEMGRADE_Table.Row grade = row == null ? null : Tables.ItemGrade.Get(row.GRADE, 1);
                int getExp = (grade == null ? 1 : Math.Max(1, grade.GAIN_EXP)) * req.m_donationCount;
                int getGold = (grade == null ? 10 : Math.Max(10, grade.NEED_GOLD / 10)) * req.m_donationCount;
                me.AddExp(getExp);
                me.AddGold(getGold);
                ack.m_level = me.Data.m_level;
                ack.m_exp = me.Data.m_exp;
                ack.m_gold = me.Data.m_gold;
                ack.m_getExp = getExp;
                ack.m_getGold = getGold;
                ack.m_donateCardCount = (byte)req.m_donationCount;

                request.m_receivedCount += req.m_donationCount;
                clan.Requests[requestIndex] = request;
                ms_received[request.m_requestID].Add(new ReceiveCardInfo(me.PlayerID, req.m_itemID, req.m_donationCount));
                long requestID = request.m_requestID;
                long requester = request.m_playerID;
                long donor = me.PlayerID;
                string donorName = me.Nickname;
                ITEM_CODE code = req.m_itemID;
                int count = req.m_donationCount;
                bool close = request.m_receivedCount >= request.m_requestCount;
                Broadcast(session, clan, CGS_Protocol.GS_C_SYNC_CARD_RECEIVE, new PKT_GS_C_SYNC_CARD_RECEIVE(ref requestID, ref requester, ref donor, ref donorName, ref code, ref count, ref close));
            }
            session.Reply(CGS_Protocol.GS_C_DONATE_CARD, ack);
        }

        /// <summary>
        /// The requester takes what was donated: the cards go into its inventory and the request
        /// closes.
        /// </summary>
        [Handler(CGS_Protocol.C_GS_TAKE_REQUEST_CARD)]
        static void TakeRequestCard(ServerSession session, PKT_C_GS_TAKE_REQUEST_CARD req)
        {
            Account me = session.Account;
            if (me == null)
                return;
            long requestID = me.Data.m_requestCardID;
            List<ReceiveCardInfo> received;
            if (!ms_received.TryGetValue(requestID, out received))
                received = new List<ReceiveCardInfo>();
            ms_received.Remove(requestID);
            InventoryItem item = new InventoryItem();
            int total = 0;
            foreach (ReceiveCardInfo card in received)
                total += card.m_count;
            foreach (Clan clan in ms_clans.Values)
            {
                RequestingCardInfo request = clan.Requests.Find(r => r.m_requestID == requestID);
                if (request.m_requestID != requestID)
                    continue;
                clan.Requests.Remove(request);
                if (total > 0)
                    item = me.AddItem(request.m_itemCode, 1, total, DateTime.MaxValue);
            }
            me.Data.m_requestCardID = 0;
            session.Push(CGS_Protocol.GS_C_TAKE_REQUEST_CARD, new PKT_GS_C_TAKE_REQUEST_CARD(ref requestID, received, ref item));
        }

        #endregion
    }
}
