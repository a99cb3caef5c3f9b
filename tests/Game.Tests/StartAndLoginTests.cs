/*
 * Start-up and guest-login checks driven through GameSession. Start-up must finish the update,
 * load tables and land on the Login scene with a version label. A guest with a typed nickname
 * reaches the lobby under that name. An empty nickname brings up a message popup, the scene stays
 * Login and no account data is set.
 */
using GameDesignData;
using Xunit;

namespace Game.Tests
{
    public class StartAndLoginTests
    {
        [Fact]
        public void StartUp_LoadsEveryTableAndOpensTheLoginScreen()
        {
            using (var game = new GameSession())
            {
                // The checks after this read the update, table, scene and UI managers as shared
                // static or singleton state.
                game.ToLoginScreen();

                Assert.True(XUpdateManager.Instance.IsUpdateComplete());
                Assert.NotEmpty(XTableManager.TableMap.List);
                Assert.Equal(eSceneType.Login, XSceneManager.CurrentSceneType);
                Assert.Contains("labelVersion: ", game.Screen());
                Assert.False(XUIManager.Instance.uiErrorPopup.Visible);
            }
        }

        [Fact]
        public void NewGuest_SetsTheTypedNicknameAndReachesTheLobby()
        {
            using (var game = GameSession.LoggedIn("Tester"))
            {
                Assert.Equal("Tester", XEntityManager.Instance.myInfo.m_accountData.m_summaryInfo.m_nickname);
                Assert.Contains("labelName: Tester", game.Screen());
            }
        }

        [Fact]
        public void NewGuest_WithAnEmptyNickname_IsRefusedAndStaysOnTheNicknameInput()
        {
            using (var game = new GameSession())
            {
                game.ToLoginScreen();
                game.Do("XUILogin.OnClickGuestLogin");
                XUILogin login = UnityEngine.Object.FindObjectOfType<XUILogin>();
                // The first click must bring up the nickname input before an empty nickname is
                // submitted.
                Assert.True(game.Run(() => login.objNickName.activeSelf));

                game.Do("XUILogin.OnClickLoginAccount");
                Assert.True(game.Run(() => XUIManager.Instance.uiMsgPopup.Visible));
                Assert.Equal(eSceneType.Login, XSceneManager.CurrentSceneType);
                Assert.Null(XEntityManager.Instance.myInfo.m_accountData);
            }
        }
    }
}
