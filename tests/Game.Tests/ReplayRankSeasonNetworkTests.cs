using System.Linq;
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
    }
}
