using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using UnityEngine;
using Xunit;

// The game's global state (Unity's objects, the managers' statics) is one per process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    /// <summary>
    /// The game started as example/ starts it, against the server stand-in started in-process on a
    /// free loopback port, with a new player's empty preferences. Run advances the frame loop until
    /// a condition holds.
    /// </summary>
    public sealed class GameSession : IDisposable
    {
        public readonly Server.ServerHost Server = new Server.ServerHost();
        readonly string m_dataPath = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));

        public GameSession()
        {
            FrameLoop.Reset();
            Application.persistentDataPath = m_dataPath;
            int port = Server.Start(0);
            MainScene.Build("local", "127.0.0.1", (ushort)port, eFILE_ACCESS.localpackfile);
        }

        /// <summary>Runs frames until the condition holds (false after 30 seconds).</summary>
        public bool Run(Func<bool> until, double seconds = 30)
        {
            var clock = Stopwatch.StartNew();
            while (!until())
            {
                if (clock.Elapsed.TotalSeconds > seconds)
                    return false;
                FrameLoop.Step(Program.FrameTime);
                Thread.Sleep(1);
            }
            return true;
        }

        public void Frames(int count)
        {
            for (int i = 0; i < count; i++)
            {
                FrameLoop.Step(Program.FrameTime);
                Thread.Sleep(1);
            }
        }

        /// <summary>One line of the user's hand, as example/ takes it.</summary>
        public string Do(string line)
        {
            string result = UserInput.Handle(line);
            Assert.Equal("ok", result);
            return result;
        }

        public string Screen() => UserInput.Handle("show");

        /// <summary>Starts the game, accepts the terms and logs in as a new guest with that nickname.</summary>
        public static GameSession LoggedIn(string nickname)
        {
            var game = new GameSession();
            game.ToLoginScreen();
            game.Do("XUILogin.OnClickGuestLogin");
            Assert.True(game.Run(() => UnityEngine.Object.FindObjectOfType<XUILogin>().objNickName.activeSelf), game.Screen());
            game.Do("XUILogin.nickNameInput=" + nickname);
            game.Do("XUILogin.OnClickLoginAccount");
            Assert.True(game.Run(() => XSceneManager.CurrentSceneType == eSceneType.Lobby && UnityEngine.Object.FindObjectOfType<XUILobby>() != null), game.Screen());
            return game;
        }

        public void ToLoginScreen()
        {
            Assert.True(Run(() => UnityEngine.Object.FindObjectOfType<XUIClause>() != null));
            Do("XUIClause.OnClickClose");
            Assert.True(Run(() => UnityEngine.Object.FindObjectOfType<XUILogin>() != null));
        }

        /// <summary>The training map in single mode, from the login screen.</summary>
        public void ToTraining()
        {
            ToLoginScreen();
            Do("XUILogin.mapSelectPopupList=GOMBAK_TRAINNING");
            Do("XUILogin.OnClickSingleMode");
            Assert.True(Run(() => XEntityManager.Instance.loadEntityComplete && XUIManager.Instance.GetUIUnit(TypeDefine.UI_CODE.IngameController) != null));
        }

        /// <summary>Drags across the right half of the screen to each x in turn: 0.06 degrees a pixel.</summary>
        public void Turn(params int[] drags)
        {
            foreach (int to in drags)
            {
                Do("XInputNormal.Begin 0 600,360,0");
                Do("XInputNormal.Drag 0 " + to + ",360,0");
                Do("XInputNormal.End 0 " + to + ",360,0");
            }
        }

        public void Dispose()
        {
            if (BSM_NetClient.Instance != null)
                BSM_NetClient.Instance.AllClose();
            Server.Stop();
            FrameLoop.Reset();
            try { Directory.Delete(m_dataPath, true); } catch (IOException) { }
        }
    }
}
