using System;
using System.Linq;
using TypeDefine;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class AccountAndOptionsTests
    {
        static bool InLobby()
        {
            return XSceneManager.CurrentSceneType == eSceneType.Lobby && UnityEngine.Object.FindObjectOfType<XUILobby>() != null;
        }

        [Fact]
        public void GoogleLogin_ThenFacebookLinkedInOptions_LogsIntoTheSameAccount()
        {
            using (var game = new GameSession())
            {
                // The sign-in stand-ins answer on a worker thread; the agent connect they start is
                // handed to the frame loop by the network events.
                game.ToLoginScreen();
                game.Do("XUILogin.OnClickGoogleLogin");
                XUILogin login = UnityEngine.Object.FindObjectOfType<XUILogin>();
                Assert.True(game.Run(() => login.objNickName.activeSelf));
                game.Do("XUILogin.nickNameInput=Googler");
                game.Do("XUILogin.OnClickLoginAccount");
                Assert.True(game.Run(InLobby));
                Assert.Equal((int)VENDOR_TYPE.PLAYSTORE, PlayerPrefs.GetInt(XUILogin.LOGIN_PLATFORM_SAVE_KEY));

                game.Do("XUITopMyInfo.OnClickOption");
                game.Do("XUIOption.OnClickAccount");
                XUIOption option = UnityEngine.Object.FindObjectOfType<XUIOption>();
                Assert.True(option.object_connected_Android.activeSelf);
                Assert.False(option.object_connected_Facebook.activeSelf);
                game.Do("XUIOption.OnClickFacebookConnect");
                Assert.True(game.Run(() => option.object_connected_Facebook.activeSelf));
                Assert.False(XUIManager.ShowBlockScreen);

                game.Do("XUIOption.OnClickLogout");
                Assert.True(game.Run(() => UnityEngine.Object.FindObjectOfType<XUILogin>() != null));
                game.Do("XUILogin.OnClickFacebookLogin");
                Assert.True(game.Run(InLobby));
                Assert.Equal("Googler", XEntityManager.Instance.myInfo.m_accountData.m_summaryInfo.m_nickname);
                Assert.Single(game.Server.State.Accounts.Values.Where(a => a.Nickname == "Googler"));
            }
        }
    }
}
