// Stands in for the game's servers (agent, game and host server on one loopback port): the agent
// server's requests (version check, logins, account link, game and host login).
using System;
using System.Collections.Generic;
using CAG_Packet;
using CGS_Packet;
using RenleVex;
using TalnoLia;
using TypeDefine;

namespace Server
{
    /// <summary>
    /// The agent's answers. All three servers share the one connection the client opens to the
    /// agent, so the game and host logins need no other address.
    /// </summary>
    public static class Agent
    {
        [Handler(CAG_Protocol.C_AG_CHECK_VERSION)]
        static void CheckVersion(ServerSession session, PKT_C_AG_CHECK_VERSION req)
        {
            CAG_Result result = CAG_Result.CHECK_VERSION__SUCCESS;
            if (req.m_agentPacketVersion != (int)CAG_Protocol_Version.value || req.m_gamePacketVersion != (int)CGS_Protocol_Version.value)
            {
                result = CAG_Result.CHECK_VERSION__INVALID_PROTOCOL_VERSION;
            }

            // The client decrypts the key with an empty passphrase and encrypts its login frames
            // with the ARC4 key inside from then on, so the key is set before the answer can reach it.
            string hexKey = Guid.NewGuid().ToString("N");
            string cipherKey = Aes256.Encrypt(hexKey, "");
            int taskId = req.m_taskId;
            session.SetCipherKey(hexKey);
            session.Reply(CAG_Protocol.AG_C_CHECK_VERSION, new PKT_AG_C_CHECK_VERSION(ref taskId, ref result, ref cipherKey));
        }

        [Handler(CAG_Protocol.C_AG_KEEP_ALIVE)]
        static void KeepAlive(ServerSession session, PKT_C_AG_KEEP_ALIVE req)
        {
            session.Push(CAG_Protocol.AG_C_KEEP_ALIVE, new PKT_AG_C_KEEP_ALIVE());
        }

        /// <summary>
        /// Development login by nickname: the account of that nickname, made on its first login.
        /// </summary>
        [Handler(CAG_Protocol.C_AG_NICKNAME_LOGIN)]
        static void NicknameLogin(ServerSession session, PKT_C_AG_NICKNAME_LOGIN req)
        {
            CAG_Result result = CAG_Result.NICKNAME_LOGIN__SUCCESS;
            string token = string.Empty;
            if (string.IsNullOrEmpty(req.m_nickname))
            {
                result = CAG_Result.NICKNAME_LOGIN__NOT_EXISTS_PLAYER;
            }
            else
            {
                Account account = session.State.FindByNickname(req.m_nickname);
                if (account == null)
                {
                    account = session.State.CreateAccount(req.m_coutryCode);
                    account.Data.m_summaryInfo.m_nickname = req.m_nickname;
                    account.Data.m_linkedVendorList.Add(VENDOR_TYPE.DEVELOPMENT);
                }
                token = session.State.IssueToken(account);
            }
            int taskId = req.m_taskId;
            session.Reply(CAG_Protocol.AG_C_NICKNAME_LOGIN, new PKT_AG_C_NICKNAME_LOGIN(ref taskId, ref result, ref token));
        }

        /// <summary>
        /// Platform login: the account linked to that vendor's credential, made (without a
        /// nickname) on its first login.
        /// </summary>
        [Handler(CAG_Protocol.C_AG_FIREBASE_LOGIN)]
        static void FirebaseLogin(ServerSession session, PKT_C_AG_FIREBASE_LOGIN req)
        {
            CAG_Result result = CAG_Result.FIREBASE_LOGIN__SUCCESS;
            string token = string.Empty;
            if (string.IsNullOrEmpty(req.m_idToken) || req.m_vendorType == VENDOR_TYPE.NONE)
            {
                result = CAG_Result.FIREBASE_LOGIN__AUTHENTICATION_FAIL;
            }
            else
            {
                string key = State.CredentialKey(req.m_vendorType, req.m_idToken);
                Account account;
                if (!session.State.ByCredential.TryGetValue(key, out account))
                {
                    account = session.State.CreateAccount(req.m_coutryCode);
                    account.Data.m_linkedVendorList.Add(req.m_vendorType);
                    session.State.ByCredential.Add(key, account);
                }
                token = session.State.IssueToken(account);
            }
            int taskId = req.m_taskId;
            DateTime start = DateTime.MinValue;
            DateTime end = DateTime.MinValue;
            string message = string.Empty;
            session.Reply(CAG_Protocol.AG_C_FIREBASE_LOGIN, new PKT_AG_C_FIREBASE_LOGIN(ref taskId, ref result, ref token, ref start, ref end, ref message));
        }

        /// <summary>
        /// Links another vendor's credential to the logged-in account; a credential that already
        /// belongs to an account is refused.
        /// </summary>
        [Handler(CAG_Protocol.C_AG_LINK_FIREBASE_ACCOUNT)]
        static void LinkAccount(ServerSession session, PKT_C_AG_LINK_FIREBASE_ACCOUNT req)
        {
            CAG_Result result = CAG_Result.LINK_FIREBASE_ACCOUNT__SUCCESS;
            string key = State.CredentialKey(req.m_vendorType, req.m_idToken);
            Account account = session.Account;
            if (account == null || string.IsNullOrEmpty(req.m_idToken))
            {
                result = CAG_Result.LINK_FIREBASE_ACCOUNT__AUTHENTICATION_FAIL;
            }
            else if (session.State.ByCredential.ContainsKey(key) || account.Data.m_linkedVendorList.Contains(req.m_vendorType))
            {
                result = CAG_Result.LINK_FIREBASE_ACCOUNT__ALREADY_LINKED;
            }
            else
            {
                session.State.ByCredential.Add(key, account);
                account.Data.m_linkedVendorList.Add(req.m_vendorType);
            }
            int taskId = req.m_taskId;
            session.Reply(CAG_Protocol.AG_C_LINK_FIREBASE_ACCOUNT, new PKT_AG_C_LINK_FIREBASE_ACCOUNT(ref taskId, ref result));
        }

        /// <summary>
        /// Game login by the token of an agent login. An account without a nickname answers
        /// NEW_ACCOUNT and stays bound to the connection so the client can set one.
        /// </summary>
        [Handler(CAG_Protocol.C_AG_GAME_LOGIN)]
        static void GameLogin(ServerSession session, PKT_C_AG_GAME_LOGIN req)
        {
            CAG_Result result = CAG_Result.GAME_LOGIN__SUCCESS;
            bool additionalData = false;
            Account account;
            if (req.m_gameToken == null || !session.State.ByToken.TryGetValue(req.m_gameToken, out account))
            {
                result = CAG_Result.GAME_LOGIN__INVALID_GAME_TOKEN;
            }
            else
            {
                // The account's older connection is told of the duplicate login and dropped.
                foreach (ServerSession other in session.Host.Sessions)
                {
                    if (other != session && other.Account == account)
                    {
                        other.Account = null;
                        CAG_Result kick = CAG_Result.SESSION_KICKED__DUPLICATE_LOGIN;
                        string text = string.Empty;
                        other.Push(CAG_Protocol.AG_C_SESSION_KICKED, new PKT_AG_C_SESSION_KICKED(ref kick, ref text));
                    }
                }
                session.Account = account;
                if (string.IsNullOrEmpty(account.Nickname))
                {
                    result = CAG_Result.GAME_LOGIN__NEW_ACCOUNT;
                }
                else
                {
                    // A player whose match already started gets its match back (additional data).
                    additionalData = account.MatchingState >= MATCHING_STATE.INGAME_START;
                }
            }
            int taskId = req.m_taskId;
            session.Reply(CAG_Protocol.AG_C_GAME_LOGIN, new PKT_AG_C_GAME_LOGIN(ref taskId, ref result, ref additionalData));
        }

        /// <summary>
        /// The client leaves the game server (it waits for no answer): out of any match.
        /// </summary>
        [Handler(CAG_Protocol.C_AG_GAME_CLOSE)]
        static void GameClose(ServerSession session, PKT_C_AG_GAME_CLOSE req)
        {
            Matching.Leave(session);
            session.Account = null;
        }

        /// <summary>
        /// Host login for the room of the player's match (or, as viewer, of the target's match):
        /// the room, the actor id this connection plays and every actor of the room.
        /// </summary>
        [Handler(CAG_Protocol.C_AG_HOST_LOGIN)]
        static void HostLogin(ServerSession session, PKT_C_AG_HOST_LOGIN req)
        {
            int taskId = req.m_taskId;
            CAG_Result result = CAG_Result.HOST_LOGIN__SUCCESS;
            Account account;
            Match match = null;
            if (req.m_gameToken == null || !session.State.ByToken.TryGetValue(req.m_gameToken, out account))
            {
                result = CAG_Result.HOST_LOGIN__UNKNOWN_ERROR;
            }
            else
            {
                Account target = account;
                if (req.m_viewer)
                {
                    session.State.Accounts.TryGetValue(req.m_viewerTarget, out target);
                }
                match = target == null ? null : target.Match;
                if (match == null || match.RoomId.m_id != req.m_roomId.m_id || !match.Started)
                {
                    result = CAG_Result.HOST_LOGIN__UNKNOWN_ERROR;
                    match = null;
                }
                else
                {
                    session.Account = account;
                }
            }

            ushort actorId = 0;
            RoomInfo roomInfo = new RoomInfo();
            List<RoomActorInfo> actors = new List<RoomActorInfo>();
            if (match != null)
            {
                roomInfo = Matching.RoomInfoOf(match);
                actors = Matching.ActorInfosOf(match);
                if (!req.m_viewer)
                {
                    actorId = Matching.ActorIdOf(match, session.Account);
                }
            }
            bool viewer = req.m_viewer;
            long viewTarget = req.m_viewerTarget;
            session.Reply(CAG_Protocol.AG_C_HOST_LOGIN, new PKT_AG_C_HOST_LOGIN(ref taskId, ref result, ref actorId, ref roomInfo,
                actors, new List<RoomActorInfo>(), new List<SpawnActorInfo>(), ref viewer, ref viewTarget));
        }

        /// <summary>
        /// The client asked to leave; it waits for no answer.
        /// </summary>
        [Handler(CAG_Protocol.C_AG_HOST_CLOSE)]
        static void HostClose(ServerSession session, PKT_C_AG_HOST_CLOSE req)
        {
        }

        /// <summary>
        /// A lost connection leaves the pool and a match not yet started; a started match is kept
        /// for the player's next login (additional data).
        /// </summary>
        [SessionClosed]
        static void Closed(ServerSession session)
        {
            if (session.Account != null && session.Account.Match != null && session.Account.Match.Started)
                return;
            Matching.Leave(session);
        }
    }
}
