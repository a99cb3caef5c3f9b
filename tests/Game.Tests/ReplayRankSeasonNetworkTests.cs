using System.Linq;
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
                long playerID = first.Account.PlayerID;
                first.InternalClose();

                Assert.True(game.Run(() => XUIManager.Instance.uiErrorPopup.Visible));
                Assert.True(game.Run(() => !XUIManager.Instance.uiErrorPopup.Visible && BSM_NetClient.Instance.GameSessionConnectState));
                Server.ServerSession second = game.Server.Sessions.Single();
                Assert.NotSame(first, second);
                Assert.Equal(playerID, second.Account.PlayerID);
                Assert.Equal(eSceneType.Lobby, XSceneManager.CurrentSceneType);
            }
        }

        [Fact]
        public void Rankings_OpenFromTheLobby_ListRankersByScoreAndMyRank()
        {
            using (var game = GameSession.LoggedIn("Me"))
            {
                Server.Account top = game.Server.State.CreateAccount(COUNTRYCODE_CODE.KR);
                top.Data.m_summaryInfo.m_nickname = "Top";
                top.EloScore = 1500;

                game.Do("XUILobby.OnClickRanking");
                Assert.True(game.Run(() => XUIManager.Instance.GetUIUnit(UI_CODE.Rank) is XUIRank rank && rank.Visible));
                XUIRankPlayer list = ((XUIRank)XUIManager.Instance.GetUIUnit(UI_CODE.Rank)).playerInfo;
                XUIRankItem ranker = list.vList.Single();
                Assert.Equal(new[] { "1", "Top", "1500" }, new[] { ranker.txtRank.text, ranker.txtName.text, ranker.txtTierScore.text });
                XUIRankItem mine = list.objMyRankParent.GetComponentInChildren<XUIRankItem>();
                Assert.Equal(new[] { "2", "Me" }, new[] { mine.txtRank.text, mine.txtName.text });
            }
        }
    }
}
