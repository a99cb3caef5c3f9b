/*
 * Checks clans, card requests and donations, friends and player search by pairing the game client
 * with a second player whose connection is a bare TalnoLia.Session subclass that logs into the
 * same test server. Peer.LoggedIn creates a server account, connects, waits until it can send,
 * logs in with a token issued by the server, and waits until the server lists it as online.
 * CreateClan drives the client's social UI to create a clan, and ClanWithBob builds on it by
 * having the peer apply to that clan. Each test then mixes peer sends, client UI handlers run
 * through game.Do, and server-side state read through Server.Clans and server accounts. Peer only
 * collects the protocol numbers it receives, so its checks are limited to which messages arrived.
 */
using System.Collections.Generic;
using CGS_Packet;
using TypeDefine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Clans, card requests, friends and player search: the player of the game
    /// against a second player connected with the project's own network classes.
    /// </summary>
    public class SocialTests
    {
        /// <summary>A second player's connection; it keeps the protocols the server sends it.</summary>
        sealed class Peer : TalnoLia.Session
        {
            /// <summary>
            /// Protocol numbers in arrival order, filled only while ProcessEvent runs.
            /// </summary>
            public readonly List<ushort> Received = new List<ushort>();

            /// <summary>
            /// Only the protocol number from the header is kept; the content of the message is
            /// ignored.
            /// </summary>
            protected override void OnRecvMessage(TalnoLia.RecvPacketMessage message) { Received.Add(message.ContentHeader.m_protocol); }
            /// <summary>
            /// Sends nothing, so the peer sends no keep-alive of its own.
            /// </summary>
            public override void SendKeepAlive() { }
            /// <summary>
            /// Protocol names are just the number as text, since the peer has no name table.
            /// </summary>
            public override string ConvertProtocol(ushort protocol) { return protocol.ToString(); }
            // The sequence number every frame starts with, as the game's own session writes it.
            protected override void ReserveInitializationPacket(ref TalnoLia.PacketWriter writer) { writer.Write(0); }

            public bool Got(CGS_Protocol protocol)
            {
                // Received messages are dispatched here, so polling Got inside game.Run is what
                // keeps the peer reading while the client runs.
                ProcessEvent();
                return Received.Contains((ushort)protocol);
            }

            /// <summary>A new account with that nickname, logged in to the game server by its token.</summary>
            public static Peer LoggedIn(GameSession game, string nickname, out Server.Account account)
            {
                // The account gets the default country code; only its nickname is set.
                Server.Account me = account = game.Server.State.CreateAccount(new COUNTRYCODE_CODE());
                me.Data.m_summaryInfo.m_nickname = nickname;
                var peer = new Peer();
                // A single callback manager and a transaction manager are handed to Initialize
                // before the peer connects.
                peer.Initialize(new List<TalnoLia.CallbackManager> { new TalnoLia.CallbackManager() }, new TalnoLia.TransactionTaskManager());
                peer.InternalConnect("127.0.0.1", game.Server.Port);
                // The login is sent only after CanPost holds, and ProcessEvent is pumped on each
                // poll so the connection can complete.
                Assert.True(game.Run(() => { peer.ProcessEvent(); return peer.CanPost(); }));
                // The token comes from the server state for this account, so the login needs no
                // separate account sign-in.
                peer.Send(new CAG_Packet.TSK_C_AG_GAME_LOGIN(game.Server.State.IssueToken(me)));
                // Login counts as done when the server's Social.Online finds the player ID, not
                // when the peer gets a reply.
                Assert.True(game.Run(() => { peer.ProcessEvent(); return Server.Social.Online(game.Server, me.PlayerID) != null; }));
                return peer;
            }
        }

        /// <summary>
        /// Starts from the lobby, fills the clan form and confirms, and returns once the client has
        /// a nonzero clan ID and the confirmation popup has been closed.
        /// </summary>
        static void CreateClan(GameSession game, string name, bool isPublic)
        {
            game.Do("XUILobby.OnClickSocial");
            Assert.True(game.Run(() => UnityEngine.Object.FindObjectOfType<XUISocial>() != null));
            game.Do("XUISocial.OnClickCreateClan");
            game.Do("XUISocialClanSetting.inputClanName=" + name);
            // isPublic true picks objPublic[1] and false picks objPublic[0].
            game.Do("XUISocialClanSetting.OnClickPublic objPublic[" + (isPublic ? 1 : 0) + "]");
            game.Do("XUISocialClanSetting.OnClickConfirm");
            Assert.True(game.Run(() => XEntityManager.Instance.myClanInfo.clanInfo.m_summary.m_clanID != 0));
            game.Do("XUIMsgPopup.OnClickClose");
        }

        /// <summary>A public clan that Bob, on his own connection, has joined.</summary>
        static Peer ClanWithBob(GameSession game, out Server.Account bob)
        {
            CreateClan(game, "Alpha", true);
            Peer peer = Peer.LoggedIn(game, "Bob", out bob);
            // Bob applies with the clan ID the client now holds; the wait for two members relies
            // on a public clan taking him in directly.
            peer.Send(new TSK_C_GS_APPLY_CLAN(XEntityManager.Instance.myClanInfo.clanInfo.m_summary.m_clanID));
            Assert.True(game.Run(() => XEntityManager.Instance.myClanInfo.memberList.Count == 2));
            return peer;
        }

        [Fact]
        public void Clan_CreatedClosed_AcceptsAnApplicantWhoseChatShowsInMyClan()
        {
            using (var game = GameSession.LoggedIn("Ann"))
            {
                CreateClan(game, "Alpha", false);
                long clanID = XEntityManager.Instance.myClanInfo.clanInfo.m_summary.m_clanID;
                Assert.Contains("txtClanName: Alpha", game.Screen());

                Server.Account bob;
                Peer peer = Peer.LoggedIn(game, "Bob", out bob);
                peer.Send(new TSK_C_GS_APPLY_CLAN(clanID));
                // The application is confirmed on the server copy of Bob's account before the
                // leader opens the list.
                Assert.True(game.Run(() => bob.Data.m_applyClanID == clanID));

                game.Do("XUISocial.OnClickInfo");
                game.Do("XUISocialClanInfo.OnClickApplication");
                // Bob is listed as an applicant, so the tab clicks below prove the switch by his
                // name vanishing and then returning.
                Assert.True(game.Run(() => game.Screen().Contains("txtNickName: Bob")));
                // The leader's shown tab button switches to the other list: the members, then the applicants again.
                game.Do("XUISocialClanInfo.OnClickTab leaderInfo.tabButton[1]");
                Assert.DoesNotContain("txtNickName: Bob", game.Screen());
                game.Do("XUISocialClanInfo.OnClickTab leaderInfo.tabButton[0]");
                Assert.Contains("txtNickName: Bob", game.Screen());
                game.Do("XUISocialClanApplicationItem.OnClickAccept");
                Assert.True(game.Run(() => XEntityManager.Instance.myClanInfo.memberList.Exists(m => m.m_playerInfo.m_playerID == bob.PlayerID)));
                // Bob's server-side account records the clan, as well as the client's member list.
                Assert.Equal(clanID, bob.Data.m_clanID);

                game.Do("XUISocialClanInfo.OnClickClose");
                // A chat line from the peer shows in Ann's clan chat.
                peer.Send(new SND_C_GS_CLAN_CHAT_MESSAGE("Hello Ann"));
                Assert.True(game.Run(() => game.Screen().Contains("txtMessage: Hello Ann")));

                game.Do("XUISocial.OnClickTab socialSearch.tabButton");
                game.Do("XUISocial.OnClickSearchClan");
                // Searching clans finds Ann's clan, shown with Ann as its leader.
                Assert.True(game.Run(() => game.Screen().Contains("txtClanLeader: Ann")));
            }
        }

        [Fact]
        public void ClanInvitation_FromAnotherClansOwner_IsShownToThePlayer()
        {
            using (var game = GameSession.LoggedIn("Ann"))
            {
                Server.Account bob;
                Peer peer = Peer.LoggedIn(game, "Bob", out bob);
                // Bob first creates his own clan named Bravo on the server; the invite below needs
                // him to own one.
                peer.Send(new TSK_C_GS_CREATE_CLAN("Bravo", 0, false, new COUNTRYCODE_CODE(), 50));
                Assert.True(game.Run(() => bob.Data.m_clanID != 0));
                peer.Send(new TSK_C_GS_INVITE_CLAN(XEntityManager.Instance.myInfo.m_accountData.m_summaryInfo.m_playerID));

                Assert.True(game.Run(() => XUIManager.Instance.uiMsgPopup.Visible && game.Screen().Contains("You are invited to a clan.")));
                // The server clan's Invited list holds Ann's player ID along with the popup the
                // client shows.
                Assert.Contains(XEntityManager.Instance.myInfo.m_accountData.m_summaryInfo.m_playerID, Server.Clans.Get(bob.Data.m_clanID).Invited);
            }
        }

        [Fact]
        public void ClanOwner_ChangesTheSettings_AndDemotingStaffFromItsProfileWithdrawsIt()
        {
            using (var game = GameSession.LoggedIn("Ann"))
            {
                Server.Account bob;
                Peer peer = ClanWithBob(game, out bob);
                // The server's clan object is read directly so the saved notice can be checked.
                Server.Clan clan = Server.Clans.Get(XEntityManager.Instance.myClanInfo.clanInfo.m_summary.m_clanID);

                game.Do("XUISocial.OnClickInfo");
                game.Do("XUISocialClanInfo.OnClickSetting");
                game.Do("XUISocialClanSetting.inputClanDesc=Welcome");
                game.Do("XUISocialClanSetting.popupupMemberLimit=30");
                game.Do("XUISocialClanSetting.OnClickConfirm");
                // A member limit of 30 shows as "/30" and the description is stored as the clan's
                // m_notice.
                Assert.True(game.Run(() => game.Screen().Contains("txtMaxMember: /30") && clan.Info.m_notice == "Welcome"));

                // The member item is chosen by nickname and its handler called directly, so Ann's
                // own row is never the one opened.
                foreach (XUISocialClanMemberItem item in UnityEngine.Object.FindObjectsOfType<XUISocialClanMemberItem>())
                {
                    if (item.txtNickName.text == "Bob")
                        item.OnClickMemberProfile();
                }
                // Bob joined with the clan-staff position that the profile shows.
                Assert.True(game.Run(() => game.Screen().Contains("txtClanPosition: STAFF")));
                game.Do("XUIPlayerProfile.OnClickClanDemote");

                // Demoting a staff member in this way takes him out of the clan: the client lists
                // only Ann, Bob's server clan ID is 0, and his peer receives
                // GS_C_BE_DEPORTED_CLAN.
                Assert.True(game.Run(() => XEntityManager.Instance.myClanInfo.memberList.Count == 1));
                Assert.Equal(0, bob.Data.m_clanID);
                Assert.True(game.Run(() => peer.Got(CGS_Protocol.GS_C_BE_DEPORTED_CLAN)));
            }
        }

        [Fact]
        public void CardRequest_FilledByAClanMember_BringsTheCardsToTheRequester()
        {
            using (var game = GameSession.LoggedIn("Ann"))
            {
                Server.Account bob;
                Peer peer = ClanWithBob(game, out bob);

                game.Do("XUISocial.OnClickRequestCard");
                // The second select tab is expected to offer a gear card, which the assertion
                // below checks.
                game.Do("XUISocialClanSelectCard.OnClickSelectTab selectTab[1]");
                game.Do("XUICard.OnClickCard");
                game.Do("XUISocialClanSelectCard.OnClickSelect");
                game.Do("XUIMsgPopup.OnClickAccept");
                Assert.True(game.Run(() => XEntityManager.Instance.requestCardInfo.Count == 1));
                RequestingCardInfo request = XEntityManager.Instance.requestCardInfo[0];
                Assert.True(request.m_itemCode.GetItemTable().TYPE == ITEM_TYPE.GEAR);
                // The request panel shows the requested count as its maximum, for example "/10"
                // when m_requestCount is 10.
                Assert.True(game.Run(() => game.Screen().Contains("txtMax: /" + request.m_requestCount)));

                // Bob has spare cards of the item and gives all that were asked for.
                int index = bob.FindItem(request.m_itemCode);
                InventoryItem spare = bob.Inventory[index];
                spare.m_exp = request.m_requestCount;
                bob.Inventory[index] = spare;
                peer.Send(new TSK_C_GS_DONATE_CARD(request.m_requestID, request.m_itemCode, request.m_requestCount));

                // A fully filled request leaves Ann's request list, and her inventory's m_exp for
                // the item equals the donated count.
                Assert.True(game.Run(() => XEntityManager.Instance.requestCardInfo.Count == 0));
                Assert.Equal(request.m_requestCount, XEntityManager.Instance.myInfo.m_inventory.Find(i => i.m_itemCode == request.m_itemCode).m_exp);
                // Bob's spare count for the item falls from the requested count to 0.
                Assert.Equal(0, bob.Inventory[index].m_exp);
            }
        }

        [Fact]
        public void ClanMembersCardRequest_DonatedFromItsChatLine_RewardsTheDonor()
        {
            using (var game = GameSession.LoggedIn("Ann"))
            {
                Server.Account bob;
                Peer peer = ClanWithBob(game, out bob);
                // Bob requests a card of the item in his first inventory slot, which Ann is then
                // given spares of.
                ITEM_CODE code = bob.Inventory[0].m_itemCode;
                peer.Send(new TSK_C_GS_REQUESTING_CARD(code));
                // Bob's request shows in Ann's clan chat with nothing received yet.
                Assert.True(game.Run(() => game.Screen().Contains("txtNow: 0")));

                // Ann has spare cards of the item on the server.
                Server.Account ann = game.Server.State.Accounts[XEntityManager.Instance.myInfo.m_accountData.m_summaryInfo.m_playerID];
                int index = ann.FindItem(code);
                InventoryItem spare = ann.Inventory[index];
                // With three spares, one donation should leave two on the server and one received
                // on the request.
                spare.m_exp = 3;
                ann.Inventory[index] = spare;
                game.Do("XUISocialClanChatItem.OnClickDonate");
                Assert.Contains("Donate a card to Bob?", game.Screen());
                game.Do("XUIMsgPopup.OnClickAccept");

                // The clan's notice and the donor's answer (with the gold) come one after the other.
                Assert.True(game.Run(() => game.Screen().Contains("txtNow: 1") && XEntityManager.Instance.Gold > 0));
                Assert.Equal(2, ann.Inventory[index].m_exp);
                Assert.Equal(1, XEntityManager.Instance.requestCardInfo[0].m_receivedCount);
            }
        }

        [Fact]
        public void FriendInvitation_Accepted_ListsTheFriendOnlineUntilItLeaves_ThenItsProfileRemovesIt()
        {
            using (var game = GameSession.LoggedIn("Ann"))
            {
                Server.Account bob;
                Peer peer = Peer.LoggedIn(game, "Bob", out bob);
                peer.Send(new TSK_C_GS_GET_FRIEND_INFO(false));
                peer.Send(new TSK_C_GS_INVITE_FRIEND(XEntityManager.Instance.myInfo.m_accountData.m_summaryInfo.m_playerID));
                // The invitation is in once the client's static invite list holds one entry.
                Assert.True(game.Run(() => XUISocial.inviteFriendList.Count == 1));

                game.Do("XUILobby.OnClickSocial");
                Assert.True(game.Run(() => UnityEngine.Object.FindObjectOfType<XUISocial>() != null));
                game.Do("XUISocial.OnClickTab socialfriend.tabButton");
                Assert.Contains("txtNickName: Bob", game.Screen());
                game.Do("XUISocialClanFriendItem.OnClickAcceptFriend");

                Assert.True(game.Run(() => XUISocial.friendList.Count == 1));
                Assert.Equal("Bob", XUISocial.friendList[0].m_nickName);
                // Bob is listed as online while his peer stays connected.
                Assert.True(XUISocial.friendList[0].m_onlineState);
                // Accepting also notifies the inviter: Bob's peer receives
                // GS_C_INVITE_ACCEPT_FRIEND.
                Assert.True(game.Run(() => peer.Got(CGS_Protocol.GS_C_INVITE_ACCEPT_FRIEND)));

                // Searching for a friend's name sends no search.
                game.Do("XUISocial.OnClickTab socialSearch.tabButton");
                game.Do("XUISocial.OnClickSearchTab socialSearch.searchPlayer.tabButton");
                game.Do("XUISocial.socialSearch.searchPlayer.inputName=Bob");
                game.Do("XUISocial.OnClickSearchPlayer");
                // Thirty frames are given to any search reply, so an empty result is not just one
                // that came too late.
                game.Frames(30);
                Assert.Null(UnityEngine.Object.FindObjectOfType<XUISocialClanPlayerItem>());
                game.Do("XUISocial.OnClickTab socialfriend.tabButton");

                // Closing the peer's connection should flip Bob to offline in Ann's friend list.
                peer.InternalClose();
                Assert.True(game.Run(() => !XUISocial.friendList[0].m_onlineState));

                game.Do("XUISocialClanFriendItem.OnClickFriendProfile");
                // Opening the friend's profile sets its target to Bob before the kick is sent.
                Assert.True(game.Run(() => XUIPlayerProfile.selectProfile.m_targetPlayer == bob.PlayerID));
                game.Do("XUIPlayerProfile.OnClickFriendKick");
                // Kicking from the profile removes the friend, leaving the list empty.
                Assert.True(game.Run(() => XUISocial.friendList.Count == 0));
            }
        }

        [Fact]
        public void PlayerSearch_OpensTheFoundPlayersProfile_WhichInvitesItAsFriend()
        {
            using (var game = GameSession.LoggedIn("Ann"))
            {
                Server.Account bob;
                Peer peer = Peer.LoggedIn(game, "Bob", out bob);
                game.Do("XUILobby.OnClickSocial");
                Assert.True(game.Run(() => UnityEngine.Object.FindObjectOfType<XUISocial>() != null));
                game.Do("XUISocial.OnClickTab socialSearch.tabButton");
                game.Do("XUISocial.OnClickSearchTab socialSearch.searchPlayer.tabButton");
                game.Do("XUISocial.socialSearch.searchPlayer.inputName=Bob");
                game.Do("XUISocial.OnClickSearchPlayer");
                // The search result item appears only once the server has answered the search.
                Assert.True(game.Run(() => UnityEngine.Object.FindObjectOfType<XUISocialClanPlayerItem>() != null));

                game.Do("XUISocialClanPlayerItem.OnClickAddFriend");
                // Add friend on a search result opens that player's profile, targeting Bob, rather
                // than sending an invite at once.
                Assert.True(game.Run(() => XUIPlayerProfile.selectProfile.m_targetPlayer == bob.PlayerID));
                Assert.Contains("txtName: Bob", game.Screen());
                // A fresh account shows level 1.
                Assert.Contains("txtLevel: Lv.1", game.Screen());

                game.Do("XUIPlayerProfile.OnClickFriendAdd");
                game.Do("XUIMsgPopup.OnClickAccept");
                // Confirming the add reaches Bob as GS_C_BE_INVITE_FRIEND on his peer.
                Assert.True(game.Run(() => peer.Got(CGS_Protocol.GS_C_BE_INVITE_FRIEND)));
            }
        }
    }
}
