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
                ok = game.Run(() => BSM_NetClient.Instance.roomState == ROOM_STATE.PLAYING, 15);
                m_out.WriteLine("playing " + ok);
                XEntity me = (XEntity)XEntityController.Entity;
                var enemy = XEntityManager.Instance._entityList.Find(e => e.entityType == OBJECT_TYPE.ACTOR && e.TeamType != me.TeamType);
                m_out.WriteLine("me " + me.index + " " + me.status.HP + " enemy " + enemy.index + " " + enemy.status.HP);
                Server.Host.FindRoomOfPlayer(game.Server.State, XEntityManager.Instance.myInfo.m_accountData.m_summaryInfo.m_playerID).Info.m_goalScore = 1;
                for (int i = 0; i < 13; i++)
                    BSM_NetClient.Instance.Sender.Send_Shot_Info(OBJECT_TYPE.ACTOR, me.index, ITEM_CODE.M4A1, 1,
                        new System.Collections.Generic.List<PickObject> { new PickObject(new ObjectInfo(OBJECT_TYPE.ACTOR, enemy.index), DAMAGE_TYPE.SHOT_BODY, 1, new Vector3D(), new Vector3D(), HIT_TYPE.NONE) },
                        me.transform.position, me.transform.eulerAngles);
                game.Frames(60);
                m_out.WriteLine("enemy after " + enemy.status.HP);
                m_out.WriteLine(game.Screen());
                game.Frames(300);
                m_out.WriteLine("scene " + XSceneManager.CurrentSceneType + " result " + (UnityEngine.Object.FindObjectOfType<XUIResult>() != null));
                m_out.WriteLine(game.Screen());
                m_out.WriteLine(UserInput.Handle("XUIResultRedBlue.OnClickConfirm"));
                game.Frames(300);
                m_out.WriteLine("scene " + XSceneManager.CurrentSceneType + " result " + (UnityEngine.Object.FindObjectOfType<XUIResult>() != null));
                m_out.WriteLine(game.Screen());
                m_out.WriteLine(UserInput.Handle("XUIResultInfo.OnClickExitGame"));
                game.Frames(300);
                m_out.WriteLine("scene " + XSceneManager.CurrentSceneType + " result " + (UnityEngine.Object.FindObjectOfType<XUIResult>() != null));
                m_out.WriteLine(game.Screen());
            }
        }
    }
}
