using System;
using GameDesignData;
using TypeDefine;
using Xunit;
using Xunit.Abstractions;

namespace Game.Tests
{
    public class MatchAndBattleTests
    {
        readonly ITestOutputHelper m_out;
        public MatchAndBattleTests(ITestOutputHelper output) { m_out = output; }

        [Fact]
        public void Explore()
        {
            using (var game = GameSession.LoggedIn("Matcher"))
            {
                game.Do("XUILobby.OnClickFreeBattle");
                game.Frames(30);
                game.Do("XUIPopupGamemode.OnClickFree_TDM");
                bool ok = game.Run(() => XSceneManager.CurrentSceneType == eSceneType.Matching && UnityEngine.Object.FindObjectOfType<XUIMatching_Group>() != null);
                m_out.WriteLine("matching scene " + ok);
                game.Frames(30);
                game.Do("XUIMatching_Group.OnClickMatching");
                ok = game.Run(() => UnityEngine.Object.FindObjectOfType<XUIMatching_Group>().IsWaitingMatching);
                m_out.WriteLine("waiting " + ok + " popup " + XUIManager.Instance.uiMsgPopup.Visible + " block " + XUIManager.ShowBlockScreen + " " + game.Server.State.Accounts.Count);
                m_out.WriteLine(game.Screen());
                game.Do("XUIMatching_Group.OnClickMatching");
                ok = game.Run(() => !UnityEngine.Object.FindObjectOfType<XUIMatching_Group>().IsWaitingMatching);
                m_out.WriteLine("stopped " + ok);
                game.Frames(60);
                m_out.WriteLine("scene " + XSceneManager.CurrentSceneType);
                game.Do("XUIMatching_Group.OnClickMatching");
                ok = game.Run(() => XSceneManager.CurrentSceneType == eSceneType.Wating, 15);
                m_out.WriteLine("waiting room " + ok + " " + XSceneManager.CurrentSceneType);
                game.Frames(30);
                m_out.WriteLine(UserInput.Handle("XUIMatching_Waiting.OnClickReady"));
                ok = game.Run(() => XSceneManager.CurrentSceneType == eSceneType.Ingame, 15);
                m_out.WriteLine("ingame " + ok + " " + XSceneManager.CurrentSceneType);
                game.Frames(300);
                m_out.WriteLine("stage " + (XStage.Instance != null) + " group " + (XGroup.Instance != null) + " entity " + (XEntityController.Entity != null) + " loaded " + XEntityManager.Instance.loadEntityComplete + " all " + UnityEngine.Object.FindObjectOfType<XSceneIngame>().isAllLoad);
            }
        }
    }
}
