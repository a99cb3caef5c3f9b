/*
 * Each test drives the client through a GameSession, naming UI handlers and field assignments as
 * strings for Do and waiting on a condition with Run, whose result is asserted true. Most tests
 * then check both sides: the client's objects, PlayerPrefs and device settings, and the in-process
 * server's State, whose accounts hold the PlayerAccount the player data answer returns. Sessions
 * start either at the login screen, already logged in under a nickname, or in training, and each
 * is disposed at the end of its test.
 */
using System;
using System.Linq;
using TypeDefine;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class AccountAndOptionsTests
    {
        /// <summary>
        /// Both must hold: the scene manager must report the lobby scene, and a live XUILobby
        /// object must exist.
        /// </summary>
        static bool InLobby()
        {
            return XSceneManager.CurrentSceneType == eSceneType.Lobby && UnityEngine.Object.FindObjectOfType<XUILobby>() != null;
        }

        [Fact]
        public void GoogleLogin_ThenFacebookLinkedInOptions_LogsIntoTheSameAccount()
        {
            // A first sign-in with a new credential makes an account with an empty nickname, so
            // the client asks for one before it reaches the lobby.
            using (var game = new GameSession())
            {
                // The sign-in stand-ins answer on a worker thread; the agent connect they start is
                // handed to the frame loop by the network events.
                game.ToLoginScreen();
                game.Do("XUILogin.OnClickGoogleLogin");
                XUILogin login = UnityEngine.Object.FindObjectOfType<XUILogin>();
                // Run is needed because the nickname field only shows once the sign-in and agent
                // connect have finished on later frames.
                Assert.True(game.Run(() => login.objNickName.activeSelf));
                game.Do("XUILogin.nickNameInput=Googler");
                game.Do("XUILogin.OnClickLoginAccount");
                Assert.True(game.Run(InLobby));
                // The login screen stores the vendor of the last sign-in, here the Google one as
                // PLAYSTORE.
                Assert.Equal((int)VENDOR_TYPE.PLAYSTORE, PlayerPrefs.GetInt(XUILogin.LOGIN_PLATFORM_SAVE_KEY));

                game.Do("XUITopMyInfo.OnClickOption");
                game.Do("XUIOption.OnClickAccount");
                XUIOption option = UnityEngine.Object.FindObjectOfType<XUIOption>();
                // The account tab shows the vendor signed in with as connected and every other
                // vendor as not yet linked.
                Assert.True(option.object_connected_Android.activeSelf);
                Assert.False(option.object_connected_Facebook.activeSelf);
                game.Do("XUIOption.OnClickFacebookConnect");
                Assert.True(game.Run(() => option.object_connected_Facebook.activeSelf));
                // After the link finishes, the block screen raised while it waited must be down
                // again.
                Assert.False(XUIManager.ShowBlockScreen);

                game.Do("XUIOption.OnClickLogout");
                Assert.True(game.Run(() => UnityEngine.Object.FindObjectOfType<XUILogin>() != null));
                // Facebook is now linked to the same account, so this sign-in needs no nickname
                // and goes straight to the lobby.
                game.Do("XUILogin.OnClickFacebookLogin");
                Assert.True(game.Run(InLobby));
                Assert.Equal("Googler", XEntityManager.Instance.myInfo.m_accountData.m_summaryInfo.m_nickname);
                // The match on the nickname is exact here, unlike FindByNickname, and exactly one
                // hit shows that the Facebook sign-in made no second account.
                Assert.Single(game.Server.State.Accounts.Values.Where(a => a.Nickname == "Googler"));
            }
        }

        [Fact]
        public void Options_SoundAndGraphicsAreSavedOnLeaving_AndLogOutForgetsThePlatform()
        {
            using (var game = GameSession.LoggedIn("Settler"))
            {
                game.Do("XUITopMyInfo.OnClickOption");
                XUIOption option = UnityEngine.Object.FindObjectOfType<XUIOption>();
                // The slider's value is set through its label, and switching to the audio tab is
                // what saves it under the key its move type names.
                game.Do("XUIOption.sliderSet[1].label_value=0.9");
                game.Do("XUIOption.OnClickAudio");
                Assert.Equal(0.9f, PlayerPrefs.GetFloat(Move_Value.GetSaveKeyMoveValue(option.sliderSet[1].m_Type)));
                // Set directly on the control rather than through Do, so no handler runs until the
                // next button press.
                option.slider_Master.value = 0.5f;
                game.Do("XUIOption.OnClickMuteFx");
                // The expectation is formatted with the same "P2" pattern, so it matches under
                // whatever culture the test runs.
                Assert.Equal(0.5f.ToString("P2"), option.label_Master.text);
                Assert.True(option.mute_FX.activeSelf);

                game.Do("XUIOption.OnClickGraphic");
                // The master volume reaches PlayerPrefs only once the audio tab is left for the
                // graphic tab.
                Assert.Equal(0.5f, PlayerPrefs.GetFloat("VolumnMaster"));
                game.Do("XUIOption.OnClickGraphicLow");
                game.Do("XUIOption.OnClickBatterSaveOn");
                Assert.True(option.btn_low.activeSelf);
                // Leaving through the home title closes the window and applies everything picked,
                // as the asserts below check.
                game.Do("XUIOption.OnClickHomeTitle");

                Assert.False(option.gameObject.activeSelf);
                Assert.Equal(1, PlayerPrefs.GetInt("MuteFX"));
                Assert.Equal(eDeviceLevel.Low, XDevice.deviceLevel);
                Assert.Equal(30, Application.targetFrameRate);
                // The effects volume is zero because effects were muted, whatever the slider
                // holds.
                Assert.Equal(0f, XSoundManager.Instance.VolumeFXSound);

                game.Do("XUITopMyInfo.OnClickOption");
                game.Do("XUIOption.OnClickAccount");
                game.Do("XUIOption.OnClickLogout");
                Assert.True(game.Run(() => UnityEngine.Object.FindObjectOfType<XUILogin>() != null));
                Assert.Equal(eSceneType.Login, XSceneManager.CurrentSceneType);
                // Logging out deletes the stored vendor, so the next start does not sign in with
                // it.
                Assert.False(PlayerPrefs.HasKey(XUILogin.LOGIN_PLATFORM_SAVE_KEY));
            }
        }

        [Fact]
        public void Tutorial_NewPlayerSeesTheFirstStep_AcceptSavesTheNext_SkipSavesTheEnd()
        {
            using (var game = GameSession.LoggedIn("Learner"))
            {
                XUITutorialPopup tutorial = null;
                // The popup is captured inside the Run condition so that the asserts below can use
                // the instance that appeared.
                Assert.True(game.Run(() => (tutorial = UnityEngine.Object.FindObjectOfType<XUITutorialPopup>()) != null && tutorial.tutorialPanel.activeSelf));
                Assert.True(tutorial.imagePanel.objParent.activeSelf);
                Assert.Contains("Tutorial step 1.", game.Screen());

                // Accepting a step sends the next index to the server; 1002 must then show both in
                // the client's copy of the account and in the server's.
                game.Do("XUITutorialPopup.OnClickAccept");
                Server.Account account = game.Server.State.FindByNickname("Learner");
                Assert.True(game.Run(() => XEntityManager.Instance.myInfo.m_accountData.m_tutorialProgress == 1002 && tutorial.cutPanel.objParent.activeSelf));
                Assert.Equal(1002u, account.Data.m_tutorialProgress);
                Assert.Equal(1002u, tutorial.tblTutorial.INDEX);
                Assert.Contains("Tutorial step 2.", game.Screen());

                game.Do("XUITutorialPopup.OnClickSkip");
                // Skipping saves 1028 as the progress, and the popup closes.
                Assert.True(game.Run(() => account.Data.m_tutorialProgress == 1028));
                Assert.False(tutorial.Visible);
                Assert.Equal(1028u, XUITutorialPopup.nextTutorialIndex);
            }
        }

        [Fact]
        public void Chat_InAGroup_ATypedLineShowsThroughTheServer_AndTheVoiceLoginJoinsTheGroupChannelUntilTheGroupIsLeft()
        {
            using (var game = GameSession.LoggedIn("Talker"))
            {
                // A group of one: recruiting on the matching screen opens it as a public group.
                game.Do("XUILobby.OnClickCompetitiveBattle");
                Assert.True(game.Run(() => UnityEngine.Object.FindObjectOfType<XUIMatching_Group>() != null));
                game.Do("XUIMatching_Group.OnClickRecruit");
                Assert.True(game.Run(() => XUIMatching_Group.IsGroup));

                XUIVoiceChat chat = XUIManager.Instance.uiChat;
                Assert.False(chat.object_chat.activeSelf);
                game.Do("XUIMatching_Group.OnClickChat");
                Assert.True(chat.object_chat.activeSelf);
                Assert.Equal("Talker", chat.label_myName.text);

                game.Do("XUIVoiceChat.input_Chat=hello all");
                game.Do("XUIVoiceChat.OnSubmitChatInput");
                // Submitting clears the input at once, while the line itself only shows after it
                // comes back from the server.
                Assert.Equal(string.Empty, chat.input_Chat.value);
                Assert.True(game.Run(() => game.Screen().Contains("label_message: hello all")));
                Assert.Contains("label_nickname: Talker", game.Screen());

                game.Do("XUIVoiceChat.OnClickChatLogin");
                Assert.True(game.Run(() => chat.label_channelState.text == "Connected"));
                XUIVoiceChatStatus row = chat.uiVoiceChatStatus[0];
                Assert.Contains("label_nickName: Talker", game.Screen());
                Assert.Equal(row.color_connected, row.label_nickName.color);
                // A second press keeps the session it has.
                game.Do("XUIVoiceChat.OnClickChatLogin");
                Assert.Equal("LoggedIn", chat.label_loginState.text);

                // Leaving the group goes back to the lobby, which disconnects the voice chat.
                game.Do("XUIMatching_Group.OnClickBackButton");
                Assert.True(game.Run(InLobby));
                // Leaving the group logs the voice chat out, and the player's row goes back to its
                // not connected colour.
                Assert.Equal("LoggedOut", chat.label_loginState.text);
                Assert.Equal(row.color_not_connected, row.label_nickName.color);
            }
        }

        [Fact]
        public void LinkInOptions_OfAGoogleAccountThatBelongsToAnotherPlayer_IsRefusedAndSignedOut()
        {
            using (var game = new GameSession())
            {
                // Google sign-in with the nickname Owner makes the account that owns the Google
                // credential; the later guest account, Other, then tries to link that same
                // credential.
                game.ToLoginScreen();
                game.Do("XUILogin.OnClickGoogleLogin");
                Assert.True(game.Run(() => UnityEngine.Object.FindObjectOfType<XUILogin>().objNickName.activeSelf));
                game.Do("XUILogin.nickNameInput=Owner");
                game.Do("XUILogin.OnClickLoginAccount");
                Assert.True(game.Run(InLobby));
                game.Do("XUITopMyInfo.OnClickOption");
                game.Do("XUIOption.OnClickLogout");

                Assert.True(game.Run(() => UnityEngine.Object.FindObjectOfType<XUILogin>() != null));
                game.Do("XUILogin.OnClickGuestLogin");
                Assert.True(game.Run(() => UnityEngine.Object.FindObjectOfType<XUILogin>().objNickName.activeSelf));
                game.Do("XUILogin.nickNameInput=Other");
                game.Do("XUILogin.OnClickLoginAccount");
                Assert.True(game.Run(InLobby));

                game.Do("XUITopMyInfo.OnClickOption");
                game.Do("XUIOption.OnClickAccount");
                game.Do("XUIOption.OnClickAndroidConnect");
                // Refusing the link shows the error popup; the asserts after it check that the
                // link left nothing behind.
                Assert.True(game.Run(() => XUIManager.Instance.uiErrorPopup.Visible));
                XUIOption option = UnityEngine.Object.FindObjectOfType<XUIOption>();
                Assert.False(option.object_connected_Android.activeSelf);
                Assert.False(XUIManager.ShowBlockScreen);
                // The refused Google user is signed out of Firebase, and the server adds no
                // PLAYSTORE vendor to Other's linked vendor list.
                Assert.Null(Firebase.Auth.FirebaseAuth.DefaultInstance.CurrentUser);
                Assert.DoesNotContain(VENDOR_TYPE.PLAYSTORE, game.Server.State.FindByNickname("Other").Data.m_linkedVendorList);
            }
        }

        [Fact]
        public void Tutorial_SavedProgress_ResumesAtItsRestartStepOnTheNextLogin()
        {
            using (var game = GameSession.LoggedIn("Returner"))
            {
                // The progress is written straight into the server's account between logins, so
                // the next login's player data carries 1009.
                game.Server.State.FindByNickname("Returner").Data.m_tutorialProgress = 1009;
                game.Do("XUITopMyInfo.OnClickOption");
                game.Do("XUIOption.OnClickLogout");
                Assert.True(game.Run(() => UnityEngine.Object.FindObjectOfType<XUILogin>() != null));

                game.Do("XUILogin.OnClickGuestLogin");
                Assert.True(game.Run(InLobby));
                XUITutorialPopup tutorial = UnityEngine.Object.FindObjectOfType<XUITutorialPopup>();
                Assert.True(game.Run(() => tutorial.tutorialPanel.activeSelf));
                // The saved index stays as the next step, while the table row the popup shows is
                // 1008, the step it restarts from, on the cut panel.
                Assert.Equal(1009u, XUITutorialPopup.nextTutorialIndex);
                Assert.Equal(1008u, tutorial.tblTutorial.INDEX);
                Assert.True(tutorial.cutPanel.objParent.activeSelf);
            }
        }

        [Fact]
        public void Chat_WhenEveryLineIsUsed_TheOldestLineIsOverwrittenAndTheNewestSitsLowest()
        {
            using (var game = new GameSession())
            {
                game.ToLoginScreen();
                XUIVoiceChat chat = XUIManager.Instance.uiChat;
                // A fixed line height makes the expected gap between neighbouring lines a known
                // 30.
                chat.chatObjectHeight = 30f;
                for (int i = 0; i <= chat.maxChatCount; i++)
                    chat.OnReceivedChat(CHAT_TYPE.OUT_GAME_GROUP, "P" + i, "line " + i);

                XUIChatObject[] lines = chat.chatParent.GetComponentsInChildren<XUIChatObject>(true);
                Assert.Equal(chat.maxChatCount, lines.Length);
                Assert.DoesNotContain(lines, l => l.label_message.text == "line 0");
                XUIChatObject newest = lines.Single(l => l.label_message.text == "line " + chat.maxChatCount);
                XUIChatObject before = lines.Single(l => l.label_message.text == "line " + (chat.maxChatCount - 1));
                // The newest line sits at the first position, and the line before it sits one line
                // height (30) above it.
                Assert.Equal(chat.chatFirstPosition.localPosition, newest.transform.localPosition);
                Assert.Equal(30f, before.transform.localPosition.y - newest.transform.localPosition.y);
            }
        }

        [Fact]
        public void GraphicSettings_APresetLevelPicked_IsSavedWithItsOptionsAndApplied()
        {
            using (var game = GameSession.LoggedIn("Grapher"))
            {
                // The development settings window, as its button opens it, on its graphic tab.
                XUIIngameMoveEdit settings = XUIManager.Instance.uiDebugOption;
                // Saved from the device tab, it only closes.
                settings.SetVisible(true);
                // The settings window is opened in code, as its button opens it; saving from the
                // device tab only closes the window, and no quality key is written.
                settings.OnClickTab(settings.objSelect[2]);
                game.Do("XUIIngameMoveEdit.OnClickSaveMove");
                Assert.False(PlayerPrefs.HasKey("quality"));

                settings.SetVisible(true);
                settings.OnClickTab(settings.objSelect[1]);
                // Picking the Mid level fills in that level's options before anything is saved.
                settings.OnClickQualityTab(settings.graphicOption.objQualitySelect[(int)eDeviceLevel.Mid]);
                Assert.Equal("540", settings.graphicOption.resolution.value);
                Assert.Equal("30", settings.graphicOption.framerate.value);

                game.Do("XUIIngameMoveEdit.OnClickSaveMove");
                Assert.False(settings.Visible);
                // Saving stores the level and the resolution choice (1, not the 540 shown) and
                // applies the level and its frame rate at once.
                Assert.Equal((int)eDeviceLevel.Mid, PlayerPrefs.GetInt("quality"));
                Assert.Equal(1, PlayerPrefs.GetInt("resolution"));
                Assert.Equal(eDeviceLevel.Mid, XDevice.deviceLevel);
                Assert.Equal(30, Application.targetFrameRate);
            }
        }

        [Fact]
        public void Options_OpenedAndClosedInABattle_HideThenShowTheBattleLogoAndMenu()
        {
            using (var game = new GameSession())
            {
                game.ToTraining();

                game.Do("XUIIngameController.OnClickSettings");
                Assert.True(XUIManager.Instance.GetUIUnit(UI_CODE.Option).Visible);
                // Hiding the option window through the UI manager, rather than a close button,
                // must still bring back the battle logo and menu it hid.
                XUIManager.Instance.SetVisible(UI_CODE.Option, false);

                Assert.True(XUIManager.Instance.GetUIUnit(UI_CODE.UI_GAMELOGO).Visible);
                Assert.True(XUIManager.Instance.GetUIUnit(UI_CODE.UI_GAMEMENU).Visible);
            }
        }
}
}
