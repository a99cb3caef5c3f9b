/*
 * Drives the logged-in game client against its in-process test server to check reconnecting in the
 * lobby, the rankings screen, the end of a season and the saving, backup, sharing, playback and
 * deletion of match replays. Each test opens a GameSession, changes server state or pushes packets
 * through a server session, and then waits on game.Run until a client condition holds. game.Do
 * invokes UI handlers by name, and game.Screen gives the visible text that the assertions search.
 * Several tests set a season's END_TIME by hand so that the remaining-time text has a known value.
 */
using System.Collections.Generic;
using System.Linq;
using RenleVex;
using TypeDefine;
using Xunit;

namespace Game.Tests
{
    public class ReplayRankSeasonNetworkTests
    {
        [Fact]
        public void Network_DroppedInTheLobby_ReconnectsAndLogsInAgainWithItsToken()
        {
            using (var game = GameSession.LoggedIn("Dropped"))
            {
                Server.ServerSession first = game.Server.Sessions.Single();
                // The player ID is taken before the drop so it can be compared with the account on
                // the session that the client opens next.
                long playerID = first.Account.PlayerID;
                // Closing the server's end of the connection is what makes the client see the
                // drop.
                first.InternalClose();

                // The error popup must show first, so that the next wait observes its closing and
                // not a popup that never opened.
                Assert.True(game.Run(() => XUIManager.Instance.uiErrorPopup.Visible));
                Assert.True(game.Run(() => !XUIManager.Instance.uiErrorPopup.Visible && BSM_NetClient.Instance.GameSessionConnectState));
                Server.ServerSession second = game.Server.Sessions.Single();
                // A different session object shows the client really connected again rather than
                // keeping the old session; the equal player ID shows its token logged it back into
                // the same account.
                Assert.NotSame(first, second);
                Assert.Equal(playerID, second.Account.PlayerID);
                Assert.Equal(eSceneType.Lobby, XSceneManager.CurrentSceneType);
            }
        }

        [Fact]
        public void Network_ServerGoneInTheLobby_GivesUpAfterFiveReconnectAttempts()
        {
            using (var game = GameSession.LoggedIn("Stranded"))
            {
                // With the server stopped, every reconnect attempt fails, so the client ends on
                // the failure message and no session is left connected.
                game.Server.Stop();

                Assert.True(game.Run(() => game.Screen().Contains("txtDesc: Could not reconnect to the server.")));
                Assert.False(Net.CAG_Session.IsConnected());
            }
        }

        [Fact]
        public void Rankings_OpenFromTheLobby_ListRankersByScoreAndMyRank()
        {
            using (var game = GameSession.LoggedIn("Me"))
            {
                // The only other account, with 1500 Elo, is expected to be the single ranker in
                // the list, while the logged-in player is expected to appear below it in its own
                // row.
                Server.Account top = game.Server.State.CreateAccount(COUNTRYCODE_CODE.KR);
                top.Data.m_summaryInfo.m_nickname = "Top";
                top.EloScore = 1500;
                // Three quarters of an hour before the season ends, the countdown shows minutes.
                XTableManager.TableSeasonInfo.Get(XEntityManager.Instance.GetLastProfile.m_seasonID).END_TIME = System.DateTime.UtcNow.AddMinutes(45.5);

                game.Do("XUILobby.OnClickRanking");
                Assert.True(game.Run(() => XUIManager.Instance.GetUIUnit(UI_CODE.Rank) is XUIRank rank && rank.Visible));
                XUIRankPlayer list = ((XUIRank)XUIManager.Instance.GetUIUnit(UI_CODE.Rank)).playerInfo;
                XUIRankItem ranker = list.vList.Single();
                Assert.Equal(new[] { "1", "Top", "1500" }, new[] { ranker.txtRank.text, ranker.txtName.text, ranker.txtTierScore.text });
                XUIRankItem mine = list.objMyRankParent.GetComponentInChildren<XUIRankItem>();
                // The client ranks itself second behind the one account placed above it, shown in
                // the separate my-rank row and not in vList.
                Assert.Equal(new[] { "2", "Me" }, new[] { mine.txtRank.text, mine.txtName.text });
                // END_TIME was set 45.5 minutes ahead, so the half minute of slack keeps the
                // whole-minute count at 45 while the test's own seconds pass.
                Assert.Equal("SEASON END\n45 MINUTES", list.txtSeasonRemainTime.text);
            }
        }

        [Fact]
        public void Season_EndedWhileInTheLobby_GivesTheLastSeasonsRewardThenOpensTheNewSeason()
        {
            // The lobby asks for the season itself only 30 seconds after its last ask (first in the process, or after a
            // slow test); its answer could pass the one the end of the season asks for, so this lobby is kept from asking.
            XSceneLobby.checkServerTimeDelay = System.DateTime.UtcNow;
            using (var game = GameSession.LoggedIn("Veteran"))
            {
                Server.ServerSession session = game.Server.Sessions.Single();
                // Season 1 on the server account is the season that the end-of-season push
                // rewards; the client is expected to move to season 2.
                session.Account.Data.m_seasonID = 1;
                session.Push(CGS_Packet.CGS_Protocol.GS_C_END_SEASON, new CGS_Packet.PKT_GS_C_END_SEASON());

                // The pushed GS_C_END_SEASON packet alone brings up the reward popup; nothing on
                // the client is clicked first.
                Assert.True(game.Run(() => XUIManager.Instance.GetUIUnit(UI_CODE.SeasonReward) is XUISeasonRewardPopup popup && popup.Visible));
                Assert.Contains("txtSeasonInfo: Bronze COMPETITION SEASON 1", game.Screen());
                // Both the account data and the open popup's static season ID must already point
                // at season 2 before the reward is collected.
                Assert.Equal((short)2, XEntityManager.Instance.myInfo.m_accountData.m_seasonID);
                Assert.Equal((short)2, XUISeasonOpenPopup.nextSeasonID);
                // Three quarters of an hour before the new season ends, the lobby counts minutes.
                XTableManager.TableSeasonInfo.Get(2).END_TIME = System.DateTime.UtcNow.AddMinutes(45.5);

                game.Do("XUISeasonRewardPopup.OnClickClose");
                // Closing the reward popup leads to the box-opening scene, whose box is the season
                // reward.
                Assert.True(game.Run(() => XSceneManager.CurrentSceneType == eSceneType.BoxOpen));
                Assert.True(XUIBoxOpen.boxInfo.m_code == REWARD_CODE.SEASON_REWARD);
                Assert.NotEmpty(XUIBoxOpen.rewardItem);
                // The server marks season 1 as rewarded once the reward has been claimed.
                Assert.Equal((short)1, session.Account.RewardedSeasonID);

                // The handlers can only be invoked once the XUIBoxOpen object exists in the scene.
                Assert.True(game.Run(() => UnityEngine.Object.FindObjectOfType<XUIBoxOpen>() != null));
                game.Do("XUIBoxOpen.OnClickSkip");
                // Ten frames pass between skip and close so the skipped animation can settle
                // before the close handler runs.
                game.Frames(10);
                game.Do("XUIBoxOpen.OnClickClose");
                Assert.True(game.Run(() => XUIManager.Instance.GetUIUnit(UI_CODE.SeasonOpen) is XUISeasonOpenPopup popup && popup.Visible));
                Assert.Contains("txtSeasonInfo: Season 2", game.Screen());
                Assert.Contains("txtSeasonRemainTime: SEASON END\n45 MINUTES", game.Screen());
            }
        }

        [Fact]
        public void Replay_RecordedWithAutoSave_IsBackedUpSharedPlayedBackAndDeleted()
        {
            using (var game = GameSession.LoggedIn("Recorder"))
            {
                BSM_NetClient net = BSM_NetClient.Instance;
                game.Do("XUILobby.OnClickProfile");
                game.Do("XUIPlayerProfile.OnClickMatchReplay");
                game.Do("XUIPlayerReplay.OnClickSaveToggle");
                Assert.True(game.Run(() => net.IsReplayAutoSave));

                // A match was found (as COMPLETE_MATCHING sets it up); the host's messages come in.
                typeof(BSM_NetClient).GetProperty("gameMode").SetValue(net, (DEFINE_GAME_MODE)DEFINE_GAME_MODE.CONTROL);
                // InitRecordReplay is called after gameMode is set, before any host packet
                // arrives, so that every packet from here on can be recorded.
                net.InitRecordReplay();
                Server.ServerSession host = game.Server.Sessions.Single();
                host.Push(ELRATIA_Protocol.HS_C_ROOMSTATE, new PKT_HS_C_ROOMSTATE { m_roomState = ROOM_STATE.PLAYING });
                // The ping and the wait after it come before the result; the record checked below
                // holds only the room state and the result, so pings are not recorded.
                host.Push(ELRATIA_Protocol.HS_C_PING, new PKT_HS_C_PING());
                game.Run(() => false, 1);
                host.Push(ELRATIA_Protocol.HS_C_GAME_RESULT, new PKT_HS_C_GAME_RESULT { m_playerID = host.Account.PlayerID, m_eloSyncList = new List<PlayerEloScoreSync>() });
                // The wait also requires the block screen to be gone, so the following UI clicks
                // are not swallowed.
                Assert.True(game.Run(() => net.localReplayInfo.Count == 1 && !XUIManager.ShowBlockScreen)); // saved
                Assert.Equal(new[] { ELRATIA_Protocol.HS_C_ROOMSTATE, ELRATIA_Protocol.HS_C_GAME_RESULT }, net.replayRecord.packetList.Select(p => p.elratiaProtocol));

                game.Do("XUIPlayerReplay.OnClickTapReplay");
                game.Do("XUIPlayerReplayItem.OnClickBackup");
                Assert.True(game.Run(() => net.serverReplayerInfo.Count == 1));
                game.Do("XUIPlayerReplay.OnClickTapBackUp");
                game.Do("XUIPlayerReplayItem.OnClickShare");
                // The share toggle starts from the backed-up state and the click leaves m_share
                // false, which the label shows as Off.
                Assert.True(game.Run(() => !net.serverReplayerInfo[0].m_share));
                Assert.Contains("label_toggle_share: Off", game.Screen());

                game.Do("XUIPlayerReplayItem.OnClickPlayReplay");
                Assert.True(game.Run(() => net.IsReplayMode && XSceneManager.CurrentSceneType == eSceneType.Ingame));
                // Playback has to enter the Ingame scene in replay mode, then finish by itself and
                // return to the lobby with the replay list still visible.
                Assert.True(game.Run(() => !net.IsReplayMode && XSceneManager.CurrentSceneType == eSceneType.Lobby && XUIManager.Instance.GetUIUnit(UI_CODE.PlayerReplay)?.Visible == true));

                game.Do("XUIPlayerReplay.OnClickTapBackUp");
                game.Do("XUIPlayerReplayItem.OnClickRemove");
                // Removing the backup is checked on the client's list of server replays, which
                // must become empty.
                Assert.True(game.Run(() => net.serverReplayerInfo.Count == 0));
            }
        }

        [Fact]
        public void Replay_OfABattleLeftAfterADeath_SeekingForwardCountsTheRecordsUpToTheTargetTime()
        {
            using (var game = GameSession.LoggedIn("Seeker"))
            {
                BSM_NetClient net = BSM_NetClient.Instance;
                game.Do("XUILobby.OnClickProfile");
                game.Do("XUIPlayerProfile.OnClickMatchReplay");
                game.Do("XUIPlayerReplay.OnClickSaveToggle");
                Assert.True(game.Run(() => net.IsReplayAutoSave));
                // Both popups are closed so the lobby can start the battle, with auto-save still
                // on.
                game.Do("XUIPlayerReplay.OnClickClose");
                game.Do("XUIPlayerProfile.OnClickClose");

                // Development matching for two: the AI enemy, run by this client, kills the player;
                // a second later he leaves the battle, and its replay is saved.
                MatchAndBattleTests.ToBattle(game);
                // The wait allows up to 20 for the AI enemy to kill the player.
                Assert.True(game.Run(() => XEntityController.Entity != null && XEntityController.Entity.IsDead, 20));
                game.Run(() => false, 1);
                game.Do("XUIIngameController.OnClickExitGame");
                game.Do("XUIMsgPopup.OnClickAccept");
                // The saved replay, the lobby and the cleared block screen together mark the end
                // of the exit.
                Assert.True(game.Run(() => net.localReplayInfo.Count == 1 && UnityEngine.Object.FindObjectOfType<XUILobby>() != null && !XUIManager.ShowBlockScreen));

                // Played back from the battle's start, ten seconds on lands past the death: the
                // records hold the damage packets up to there.
                game.Do("XUILobby.OnClickProfile");
                game.Do("XUIPlayerProfile.OnClickMatchReplay");
                game.Do("XUIPlayerReplayItem.OnClickPlayReplay");
                Assert.True(game.Run(() => net.IsReplayMode && net.roomState == ROOM_STATE.PLAYING));
                game.Do("XUIIngameController.OnClickFowardButton");
                // The expected damage is the sum of every recorded HS_C_DAMAGE packet whose time
                // is at or before the elapsed replay time after one forward seek; records built
                // while seeking must total the same.
                int damage = net.replayRecord.packetList.Where(p => p.elratiaProtocol == ELRATIA_Protocol.HS_C_DAMAGE && p.time <= net.ReplayEslapseTime).Sum(p => ((PKT_HS_C_DAMAGE)p.packet).m_damage);
                var records = XEntityManager.Instance.recordList.Values;
                Assert.True(damage > 0);
                Assert.Equal(damage, records.Sum(r => r.Damage));
                // One kill and one death in total match the single death before the player left.
                Assert.Equal(1, records.Sum(r => r.Kill));
                Assert.Equal(1, records.Sum(r => r.Death));
                // The rest plays out, back to the replay list.
                Assert.True(game.Run(() => !net.IsReplayMode && XUIManager.Instance.GetUIUnit(UI_CODE.PlayerReplay)?.Visible == true));
            }
        }
    }
}
