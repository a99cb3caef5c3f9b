using System;
using System.Collections.Generic;
using System.Linq;
using CAG_Packet;
using CGS_Packet;
using TalnoLia;
using TypeDefine;
using Xunit;

namespace Game.Tests
{
    public class MatchAndBattleTests : IDisposable
    {
        /// <summary>
        /// The group a test's player was left in is forgotten, as the game's own group leave does
        /// (the next test's player starts alone).
        /// </summary>
        public void Dispose()
        {
            XUIMatching_Group.IsPublicGroup = false;
            XUIMatching_Group.IsGroup = false;
            XUIMatching_Group.masterID = 0;
            XUIMatching_Group.memberList = null;
        }

        /// <summary>
        /// A second player on its own connection to the server stand-in, driven with the project's
        /// own session and packet classes (the game's state allows one client a process).
        /// </summary>
        sealed class OtherPlayer : IDisposable
        {
            readonly GameSession m_game;
            readonly CAG_Session m_session = new CAG_Session();
            public readonly GS_C_CallbackManager Pushes = new GS_C_CallbackManager();
            public readonly RenleVex.HS_C_CallbackManager HostPushes = new RenleVex.HS_C_CallbackManager();
            public readonly long PlayerID;
            public readonly string Token;

            public OtherPlayer(GameSession game, string nickname)
            {
                m_game = game;
                m_session.Initialize(new List<CallbackManager> { new AG_C_CallbackManager(), Pushes, HostPushes }, new TransactionTaskManager());
                Assert.True(m_session.InternalConnect("127.0.0.1", game.Server.Port));
                Assert.True(Run(() => m_session.CanPost()));
                string token = null;
                bool loggedIn = false;
                m_session.Send(new TSK_C_AG_NICKNAME_LOGIN(nickname, (COUNTRYCODE_CODE)82, "key", (info, pkt) => token = pkt.m_gameToken));
                Assert.True(Run(() => token != null));
                m_session.Send(new TSK_C_AG_GAME_LOGIN(token, (info, pkt) => loggedIn = true));
                Assert.True(Run(() => loggedIn));
                Token = token;
                PlayerID = game.Server.State.FindByNickname(nickname).PlayerID;
            }

            public void Send(TransactionTask task) { m_session.Send(task); }
            public void Send(ISND packet) { m_session.Send(packet); }

            /// <summary>Runs the game's frames and this player's connection until the condition holds.</summary>
            public bool Run(Func<bool> until)
            {
                return m_game.Run(() => { m_session.ProcessEvent(); return until(); });
            }

            public void Dispose() { m_session.InternalClose(); }
        }

        static T Find<T>() where T : UnityEngine.Object { return UnityEngine.Object.FindObjectOfType<T>(); }

        static void ToMatching(GameSession game)
        {
            game.Do("XUILobby.OnClickFreeBattle");
            game.Do("XUIPopupGamemode.OnClickFree_TDM");
            Assert.True(game.Run(() => XSceneManager.CurrentSceneType == eSceneType.Matching && Find<XUIMatching_Group>() != null));
        }

        /// <summary>
        /// The game's own development matching for two: an AI, the enemy, fills the room after the
        /// mode's development AI matching wait (normal matching waits the longer AI_MATCHING_WAIT_TIME).
        /// </summary>
        internal static void ToBattle(GameSession game)
        {
            ToMatching(game);
            BSM_NetClient.Instance.Sender.Send_StartingDevelopMatching(GAME_TYPE.NORMAL, DEFINE_GAME_MODE.TDM, 2);
            Assert.True(game.Run(() => Find<XUIMatching_Waiting>() != null, 20));
            game.Do("XUIMatching_Waiting.OnClickReady");
            Assert.True(game.Run(() => XSceneManager.CurrentSceneType == eSceneType.Ingame && Find<XSceneIngame>().isAllLoad, 20));
        }

        /// <summary>
        /// The game's own development matching for four, this player first: with the other
        /// player's request the two are one team, and AI fill the room after the development wait.
        /// </summary>
        static Server.Account ToMatchingForFour(GameSession game, string nickname)
        {
            ToMatching(game);
            Server.Account me = game.Server.State.FindByNickname(nickname);
            BSM_NetClient.Instance.Sender.Send_StartingDevelopMatching(GAME_TYPE.NORMAL, DEFINE_GAME_MODE.TDM, 4);
            Assert.True(game.Run(() => me.MatchingState == MATCHING_STATE.MATCHING));
            return me;
        }

        [Fact]
        public void Matching_StartsAndStops_ThenTheWaitingRoomsReadyStartsTheBattle_WhoseZoneScoresWhileHeld()
        {
            using (var game = GameSession.LoggedIn("Matcher"))
            {
                game.Do("XUILobby.OnClickCompetitiveBattle");
                Assert.True(game.Run(() => XSceneManager.CurrentSceneType == eSceneType.Matching && Find<XUIMatching_Group>() != null));
                Server.Account account = game.Server.State.FindByNickname("Matcher");

                game.Do("XUIMatching_Group.OnClickMatching");
                Assert.True(game.Run(() => Find<XUIMatching_Group>().IsWaitingMatching));
                Assert.Equal(MATCHING_STATE.MATCHING, account.MatchingState);
                game.Do("XUIMatching_Group.OnClickMatching");
                Assert.True(game.Run(() => !Find<XUIMatching_Group>().IsWaitingMatching));
                Assert.Equal(MATCHING_STATE.INIT, account.MatchingState);
                Assert.DoesNotContain("labelMatchWaitTime", game.Screen());

                // Development matching for one fills the room at once.
                BSM_NetClient.Instance.Sender.Send_StartingDevelopMatching(GAME_TYPE.COMPETITION, DEFINE_GAME_MODE.CONTROL, 1);
                Assert.True(game.Run(() => Find<XUIMatching_Waiting>() != null, 20));
                Assert.Contains("label_TypeName: Control", game.Screen());
                game.Do("XUIMatching_Waiting.OnClickPreset2");
                game.Do("XUIMatching_Waiting.OnClickIngamePresetIndex 0");
                Assert.True(game.Run(() => account.RoomPresets.Count == 2 && account.RoomPresets[0] == 1));

                game.Do("XUIMatching_Waiting.OnClickReady");
                Assert.True(game.Run(() => XSceneManager.CurrentSceneType == eSceneType.Ingame));
                Assert.Equal(MATCHING_STATE.INGAME_START, account.MatchingState);
                Assert.Equal(account.Match.RoomId.m_id, BSM_NetClient.Instance.roomID.m_id);

                // The zone lies between the teams' spawns: the player auto-moves into it and stops,
                // his team gains a point each second, and walking on out leaves it to no one.
                Assert.True(game.Run(() => game.Screen().Contains("Label_Top_Message: NO ONE IN CONTROL")));
                game.Do("XUIIngameController.OnClickFixMove");
                Assert.True(game.Run(() => game.Screen().Contains("Label_Top_Message: OUR TEAM IS IN CONTROL")));
                game.Do("XUIIngameController.OnClickFixMove");
                Assert.True(game.Run(() => game.Screen().Contains("label_ScoreBlue: 2")));
                game.Do("XUIIngameController.OnClickFixMove");
                Assert.True(game.Run(() => game.Screen().Contains("Label_Top_Message: NO ONE IN CONTROL")));
            }
        }

        [Fact]
        public void ControlBattle_APlayerKilledInTheZoneLeavesItToNoOne()
        {
            using (var game = GameSession.LoggedIn("Holder"))
            {
                ToMatching(game);
                BSM_NetClient.Instance.Sender.Send_StartingDevelopMatching(GAME_TYPE.NORMAL, DEFINE_GAME_MODE.CONTROL, 2);
                Assert.True(game.Run(() => Find<XUIMatching_Waiting>() != null, 20));
                game.Do("XUIMatching_Waiting.OnClickReady");
                Assert.True(game.Run(() => BSM_NetClient.Instance.roomState == ROOM_STATE.PLAYING, 20));
                game.Do("XUIIngameController.OnClickFixMove");
                Assert.True(game.Run(() => game.Screen().Contains("Label_Top_Message: OUR TEAM IS IN CONTROL")));
                game.Do("XUIIngameController.OnClickFixMove");

                // The AI enemy, run by this client, shoots him dead in the zone.
                XRootEntity me = XEntityController.Entity;
                XRootEntity enemy = XEntityManager.Instance._entityList.First(e => e.entityType == OBJECT_TYPE.ACTOR && e.TeamType != me.TeamType);
                var head = new List<PickObject> { new PickObject(new ObjectInfo(OBJECT_TYPE.ACTOR, me.index), DAMAGE_TYPE.SHOT_HEAD, 1, new Vector3D(), new Vector3D(), HIT_TYPE.NONE) };
                for (int i = 0; i < 10; i++)
                    BSM_NetClient.Instance.Sender.Send_Shot_Info(OBJECT_TYPE.ACTOR, enemy.index, ITEM_CODE.M4A1, 1, head, enemy.transform.position, enemy.transform.eulerAngles);
                Assert.True(game.Run(() => me.status.HP <= 0 && game.Screen().Contains("Label_Top_Message: NO ONE IN CONTROL")));

                // The AI fires on past its magazine: emptied, it reloads and fires again within the
                // reload's seconds.
                Assert.True(game.Run(() => enemy.property.eUpperState == eANIMATION_UPPER.UPPER_RELOAD));
                float emptied = UnityEngine.Time.time;
                Assert.True(game.Run(() => enemy.property.eUpperState == eANIMATION_UPPER.UPPER_SHOT));
                Assert.InRange(UnityEngine.Time.time - emptied, 0f, 10f);
            }
        }

        [Fact]
        public void OnlineBattle_ShotsDamageAndKill_ScoreEndsTheBattleOnTheResultScreen()
        {
            using (var game = GameSession.LoggedIn("Shooter"))
            {
                ToBattle(game);
                // A new player's first battle shows the tutorial's battle step.
                Assert.True(game.Run(() => game.Screen().Contains("txtDesc: Battle tutorial step 1.")));
                Server.Account account = game.Server.State.FindByNickname("Shooter");
                int gold = account.Data.m_gold;
                // The battle ends at the first point scored.
                Server.Host.FindRoomOfPlayer(game.Server.State, account.PlayerID).Info.m_goalScore = 1;
                Assert.True(game.Run(() => BSM_NetClient.Instance.roomState == ROOM_STATE.PLAYING));
                // The host's ping answer carries the send time back: a round trip on the loopback.
                XUIIngameController controls = Find<XUIIngameController>();
                Assert.True(game.Run(() => controls.label_ping.text != ""));
                Assert.InRange(int.Parse(controls.label_ping.text), 0, 1000);

                // The enemy is an AI, which this client runs as the room's first player: from its
                // team's spawn point 20 m away it turns to the player, comes closer and fires with the
                // game's own AI; its shots go through the server, the player's HP falls, and the AI
                // kills him, which scores the point.
                XRootEntity me = XEntityController.Entity;
                XRootEntity ai = XEntityManager.Instance._entityList.Find(e => e.TeamType != me.TeamType);
                Assert.True(BSM_NetClient.Instance.IsHost);
                Assert.NotNull(ai.GetComponent<XEntityAiPlayer>().cloneAIObject);
                Assert.True(game.Run(() => me.status.HP < me.status.MAXHP));
                Assert.InRange(UnityEngine.Vector3.Distance(me.transform.position, ai.transform.position), 0f, 10f);
                Assert.True(game.Run(() => me.IsDead));
                Assert.Same(ai, XEntityController.Instance.lastAttacker);

                Assert.True(game.Run(() => Find<XUIResultRedBlue>() != null));
                Assert.Contains("txtScore: 1", game.Screen());
                game.Do("XUIResultRedBlue.OnClickConfirm");
                Assert.True(game.Run(() => Find<XUIResultInfo>() != null));
                game.Do("XUIResultInfo.OnClickExitGame");
                Assert.True(game.Run(() => Find<XUIResult>() != null));
                Assert.Contains("label_kill: 0", game.Screen());
                Assert.True(account.Data.m_gold > gold);
                Assert.True(game.Run(() => Find<XUIResult>().endAnim));
                game.Do("XUIResult.OnClickConfirm");
                Assert.True(game.Run(() => XSceneManager.CurrentSceneType == eSceneType.Lobby && Find<XUILobby>() != null));
                Assert.Equal(account.Data.m_gold, XEntityManager.Instance.Gold);
            }
        }

        [Fact]
        public void OnlineBattle_AnAiProfileWhoseEntryStateHoldsARandomStateAction_TheAiGoesToThatStateAtOnce()
        {
            using (var game = GameSession.LoggedIn("Picker"))
            {
                // The map's AI profile, given where the game's loader finds it as the map's scene
                // loads, is for this battle one whose entry state holds only a random-state action
                // naming its one other state; the plain profile is put back after.
                const string path = "data/ai/AI_TDM";
                var profile = UnityEngine.ScriptableObject.CreateInstance<XEntityAiValues>();
                profile.EntryState = new XEntityAiValues.AI_STATE { Index = XEntityAiValues.ENTRY_INDEX, Name = "Entry" };
                profile.EntryState.ActionList.Add(new XEntityAiValues.AI_ACTION { Action = XEntityAiValues.AI_ENTITY_ACTION.RANDOM_STATE, stringValue = "Picked", floatValue = 1f });
                profile.AnyTimeState = new XEntityAiValues.AI_STATE { Index = XEntityAiValues.ANY_TIME_INDEX, Name = "Any time" };
                profile.m_States.Add(new XEntityAiValues.AI_STATE { Index = 0, Name = "Picked" });
                UnityEngine.Object plain = null;
                Action<UnityEngine.SceneManagement.Scene, UnityEngine.SceneManagement.LoadSceneMode> swap = (scene, mode) =>
                {
                    plain = plain ?? UnityEngine.Resources.Load(path);
                    UnityEngine.Resources.AddAsset(path, profile);
                };
                UnityEngine.SceneManagement.SceneManager.sceneLoaded += swap;
                try
                {
                    ToBattle(game);
                    XEntityAiPlayer ai = XEntityManager.Instance._entityList.Find(e => e.TeamType != XEntityController.Entity.TeamType).GetComponent<XEntityAiPlayer>();
                    game.Run(() => ai.cloneAIObject?.nowState?.Name == "Picked", 5);
                    Assert.Equal("Picked", ai.cloneAIObject.nowState.Name);
                }
                finally
                {
                    UnityEngine.SceneManagement.SceneManager.sceneLoaded -= swap;
                    if (plain != null)
                        UnityEngine.Resources.AddAsset(path, plain);
                }
            }
        }

        [Fact]
        public void OnlineBattle_Gears_TheFragHurtsTheAi_TheSlowGrenadeSlowsIt_TheBioticWaveHealsTheCaster()
        {
            using (var game = GameSession.LoggedIn("Thrower"))
            {
                ToBattle(game);
                Assert.True(game.Run(() => BSM_NetClient.Instance.roomState == ROOM_STATE.PLAYING));
                // The preset taken in the battle brings its gears: the frag and the slow grenade.
                game.Do("XUIIngameController.OnClickSwitchPreset 1");
                game.Do("XUIIngameController.OnClickSendSwitchPreset");
                Assert.True(game.Run(() => XEntityController.Entity.equipAction[0] != null));
                XRootEntity me = XEntityController.Entity;
                XRootEntity ai = XEntityManager.Instance._entityList.Find(e => e.TeamType != me.TeamType);
                // Once the AI has hurt the player it is handed to its own actor, which no client
                // runs, and stands 6 m ahead, 15 degrees right of the crosshair: where a grenade
                // lands, out of the weapon's fire.
                Assert.True(game.Run(() => me.status.HP < me.status.MAXHP));
                // Until the server answers, only the connection is read, so the AI, still run by
                // this client, does not play on for as long as the answer takes.
                BSM_NetClient.Instance.Sender.Send_Change_Ai_Host(ai.index);
                Assert.True(System.Threading.SpinWait.SpinUntil(() => { Net.CAG_Session.ProcessEvent(); return !BSM_NetClient.Instance.IsHost; }, 30000));
                Assert.True(game.Run(() => me.actionCoolTime[0] <= 0 && me.actionCoolTime[1] <= 0));
                UnityEngine.Vector3 ahead = me.cam_1st_cachedTrans.forward;
                ahead.y = 0f;
                ai.FixTransform(me.transform.position + UnityEngine.Quaternion.Euler(0f, 15f, 0f) * ahead.normalized * 6f);

                // The frag, held from its button when the host answers the cast and thrown when let
                // go, cools down; its blast, a few seconds after it lands, takes the command's
                // damage from the AI within its full-damage radius.
                float aiHp = ai.status.HP;
                game.Do("XUIIngameController.OnPressGear01");
                Assert.True(game.Run(() => me.isHoldAction));
                game.Do("XInputManager.CheckGearBtnRelease 0");
                Assert.True(game.Run(() => me.actionCoolTime[0] > 0));
                Assert.True(game.Run(() => ai.status.HP < aiHp));
                Assert.Equal(aiHp - 500, ai.status.HP);
                // The slow grenade's blast slows the AI for the buff's holding time.
                game.Do("XUIIngameController.OnPressGear02");
                Assert.True(game.Run(() => me.isHoldAction));
                game.Do("XInputManager.CheckGearBtnRelease 0");
                Assert.True(game.Run(() => ai.BuffInterValueList.Count > 0));
                Assert.All(ai.BuffInterValueList, buff => Assert.True(buff.buffTable.CODE == BUFF_CODE.SPEED_CONTROL_01));
                Assert.True(game.Run(() => ai.BuffInterValueList.Count == 0));

                // The biotic wave (the development gear list's pick) heals the hurt caster where he
                // stands.
                game.Do("XUIIngameController.debugGearPopupList01=BIOTIC_WAVE");
                Assert.True(game.Run(() => me.gearTables[0].CODE == ITEM_CODE.BIOTIC_WAVE && me.actionCoolTime[0] <= 0));
                float hp = me.status.HP;
                game.Do("XUIIngameController.OnPressGear01");
                game.Do("XInputManager.CheckGearBtnRelease 0");
                Assert.True(game.Run(() => me.status.HP > hp));
                Assert.Equal(Math.Min(me.status.MAXHP, hp + 400), me.status.HP);
            }
        }

        [Fact]
        public void WatchGame_ViewServerInfoThenHostLoginAsViewer_ShowsTheWatchedBattle()
        {
            using (var game = GameSession.LoggedIn("Viewer"))
            using (var player = new OtherPlayer(game, "Player"))
            {
                // The other player matches, readies and loads its battle.
                bool matched = false;
                RoomId room = new RoomId();
                bool loggedIn = false, registered = false;
                player.Send(new TSK_C_GS_PRESET_REGISTER(1, ITEM_CODE.IRENE, ITEM_SLOT.CHARACTER, false, (info, pkt) => registered = true));
                Assert.True(player.Run(() => registered));
                player.Pushes.Register_GS_C_COMPLETE_MATCHING(pkt => matched = true);
                player.Pushes.Register_GS_C_START_INGAME(pkt => room = pkt.m_gameRoomId);
                player.Send(new TSK_C_GS_DEVELOPMENT_START_MATCHING(GAME_TYPE.NORMAL, DEFINE_GAME_MODE.TDM, 1, MAP_CODE.NONE));
                Assert.True(player.Run(() => matched));
                player.Send(new SND_C_GS_WAITROOM_READY());
                Assert.True(player.Run(() => room.m_id != 0));
                player.Send(new TSK_C_AG_HOST_LOGIN(player.Token, room, false, 0, (info, pkt) => loggedIn = true));
                Assert.True(player.Run(() => loggedIn));
                player.Send(new RenleVex.SND_C_HS_ACTOR_LOADING_COMPLETED(1));

                // Watching from the player's entry (as the friend and clan member items ask).
                XUIManager.ShowMessagePopup(eMessagePopupType.JOIN_OBSERVER, player.PlayerID, room, "Player");
                game.Do("XUIMsgPopup.OnClickAccept");
                Assert.True(player.Run(() => XSceneManager.CurrentSceneType == eSceneType.Ingame && Find<XSceneIngame>().isAllLoad));
                Assert.True(XObserver.ObserverMode);
                Assert.Equal(player.PlayerID, XObserver.observerTargetID);
                Assert.Equal(room.m_id, BSM_NetClient.Instance.roomID.m_id);
                Assert.Contains(XEntityManager.Instance._entityList, e => e.entityType == OBJECT_TYPE.ACTOR && e.nickName == "Player");
                Assert.Single(Server.Host.FindRoomOfPlayer(game.Server.State, player.PlayerID).Viewers);

                // The watched player takes its other preset (another character): the viewer
                // follows its new entity and shows the new character's HP.
                XRootEntity watched = XObserver.observerTarget;
                Assert.Contains("label_MaxHp: 150", game.Screen());
                player.Send(new RenleVex.SND_C_HS_CHANGE_PRESET(1));
                Assert.True(player.Run(() => XObserver.observerTarget != watched && game.Screen().Contains("label_MaxHp: 140")));
                Assert.Equal("Player", XObserver.observerTarget.nickName);
                Assert.Same(XObserver.observerTarget, XEntityController.ViewEntity);
            }
        }

        [Fact]
        public void Group_InvitationAcceptedJoinsTheGroup_LeavingEndsIt()
        {
            using (var game = GameSession.LoggedIn("Member"))
            using (var master = new OtherPlayer(game, "Master"))
            {
                long me = game.Server.State.FindByNickname("Member").PlayerID;
                master.Send(new TSK_C_GS_INVITE_GROUP(me));
                Assert.True(master.Run(() => XUIManager.Instance.uiMsgPopup.Visible));
                Assert.Contains("Master", game.Screen());
                game.Do("XUIMsgPopup.OnClickAccept");

                Assert.True(master.Run(() => XSceneManager.CurrentSceneType == eSceneType.Matching && Find<XUIMatching_Group>() != null));
                Assert.Equal(master.PlayerID, XUIMatching_Group.masterID);
                Assert.Equal(new[] { master.PlayerID, me }, Server.Social.GroupOf(me).Members);
                Assert.Contains("txtNickname: Master", game.Screen());

                game.Do("XUIMatching_Group.OnClickBackButton");
                Assert.True(master.Run(() => XSceneManager.CurrentSceneType == eSceneType.Lobby && Find<XUILobby>() != null));
                Assert.False(XUIMatching_Group.IsGroup);
                Assert.Null(Server.Social.GroupOf(me));
                Assert.Null(Server.Social.GroupOf(master.PlayerID));
            }
        }

        [Fact]
        public void PublicGroup_RecruitOpensAndClosesTheGroupAndItsMatchingButton()
        {
            using (var game = GameSession.LoggedIn("Recruiter"))
            {
                ToMatching(game);
                long me = game.Server.State.FindByNickname("Recruiter").PlayerID;
                XUIMatching_Group group = Find<XUIMatching_Group>();

                game.Do("XUIMatching_Group.OnClickRecruit");
                Assert.True(game.Run(() => XUIMatching_Group.IsPublicGroup));
                Assert.True(Server.Social.GroupOf(me).Public);
                Assert.False(group.matchingButton.isEnabled);
                game.Do("XUIMsgPopup.OnClickClose");

                game.Do("XUIMatching_Group.OnClickRecruit");
                Assert.True(game.Run(() => !XUIMatching_Group.IsPublicGroup));
                Assert.Null(Server.Social.GroupOf(me));
                Assert.True(group.matchingButton.isEnabled);
            }
        }

        [Fact]
        public void WaitingRoom_WithATeammate_ReadyCanBeCancelledAndTheBattleWaitsForBoth()
        {
            using (var game = GameSession.LoggedIn("First"))
            using (var mate = new OtherPlayer(game, "Second"))
            {
                Server.Account me = ToMatchingForFour(game, "First");
                mate.Send(new TSK_C_GS_DEVELOPMENT_START_MATCHING(GAME_TYPE.NORMAL, DEFINE_GAME_MODE.TDM, 4, MAP_CODE.NONE));
                Assert.True(mate.Run(() => Find<XUIMatching_Waiting>() != null));
                Assert.Contains("labelName: Second", game.Screen());

                game.Do("XUIMatching_Waiting.OnClickReady");
                Assert.True(mate.Run(() => me.Ready && Find<XUIMatching_Waiting>().cancelObject.activeSelf));
                game.Frames(40);
                game.Do("XUIMatching_Waiting.OnClickCancel");
                Assert.True(mate.Run(() => !me.Ready && Find<XUIMatching_Waiting>().readyObject.activeSelf));
                Assert.Equal(eSceneType.Wating, XSceneManager.CurrentSceneType);

                game.Frames(40);
                game.Do("XUIMatching_Waiting.OnClickReady");
                mate.Send(new SND_C_GS_WAITROOM_READY());
                Assert.True(mate.Run(() => XSceneManager.CurrentSceneType == eSceneType.Ingame));
                Assert.Same(me.Match, game.Server.State.FindByNickname("Second").Match);
            }
        }

        [Fact]
        public void OnlineBattle_WithATeammate_MovesAndMotionsReachItItsShotsHurtTheEnemy()
        {
            using (var game = GameSession.LoggedIn("Near"))
            using (var other = new OtherPlayer(game, "Far"))
            {
                Server.Account me = ToMatchingForFour(game, "Near");
                RoomId room = new RoomId();
                ushort otherActor = 0;
                other.Pushes.Register_GS_C_START_INGAME(pkt => room = pkt.m_gameRoomId);
                other.Send(new TSK_C_GS_DEVELOPMENT_START_MATCHING(GAME_TYPE.NORMAL, DEFINE_GAME_MODE.TDM, 4, MAP_CODE.NONE));
                Assert.True(other.Run(() => Find<XUIMatching_Waiting>() != null));
                other.Send(new SND_C_GS_WAITROOM_READY());
                game.Do("XUIMatching_Waiting.OnClickReady");
                Assert.True(other.Run(() => room.m_id != 0));
                other.Send(new TSK_C_AG_HOST_LOGIN(other.Token, room, false, 0, (info, pkt) => otherActor = pkt.m_actorId));
                Assert.True(other.Run(() => otherActor != 0));
                other.Send(new RenleVex.SND_C_HS_ACTOR_LOADING_COMPLETED(otherActor));
                Assert.True(other.Run(() => XSceneManager.CurrentSceneType == eSceneType.Ingame && BSM_NetClient.Instance.roomState == ROOM_STATE.PLAYING));
                // The other player takes over running the AI, which its bare connection leaves
                // standing.
                other.Send(new RenleVex.SND_C_HS_REQUEST_AI_HOST_CHANGE(otherActor));
                Assert.True(other.Run(() => !BSM_NetClient.Instance.IsHost));

                XRootEntity mine = XEntityController.Entity;
                var moves = new List<MoveInfo>();
                var motions = new List<RenleVex.PKT_HS_C_MOTION>();
                other.HostPushes.Register_HS_C_MOVE(pkt => moves.Add(pkt.m_moveInfo));
                other.HostPushes.Register_HS_C_MOTION(pkt => motions.Add(pkt));
                Assert.True(other.Run(() => moves.Exists(m => m.m_objectInfo.m_id == mine.index)));
                game.Do("XUIIngameController.OnClickJump");
                Assert.True(other.Run(() => motions.Exists(m => m.m_actorId == mine.index)));

                // The teammate's shot at an enemy out of this player's line of fire: this client sees
                // the enemy hurt.
                XRootEntity enemy = XEntityManager.Instance._entityList.Where(e => e.entityType == OBJECT_TYPE.ACTOR && e.TeamType != mine.TeamType)
                    .OrderBy(e => UnityEngine.Vector3.Angle(mine.transform.forward, e.transform.position - mine.transform.position)).Last();
                var hit = new List<PickObject> { new PickObject(new ObjectInfo(OBJECT_TYPE.ACTOR, enemy.index), DAMAGE_TYPE.SHOT_BODY, 1, new Vector3D(), new Vector3D(), HIT_TYPE.NONE) };
                other.Send(new RenleVex.SND_C_HS_SHOT(new ObjectInfo(OBJECT_TYPE.ACTOR, otherActor), ITEM_CODE.M4A1, 1, new Vector3D(), new Vector3D(), hit));
                Assert.True(other.Run(() => enemy.status.HP < enemy.status.MAXHP));

                // Back from a dropped connection, the running battle's scores stand on their sides:
                // the enemy's on the enemy's.
                Server.Host.FindRoomOfPlayer(game.Server.State, me.PlayerID).Score[(int)(mine.TeamType == TEAM.RED ? TEAM.BLUE : TEAM.RED)] = 20;
                game.Server.Sessions.Single(s => s.Account == me).InternalClose();
                XUIIngameController_Mode_TDM scores = Find<XUIIngameController_Mode_TDM>();
                Assert.True(other.Run(() => scores.label_ScoreRed.text == "20" || scores.label_ScoreBlue.text == "20"));
                Assert.Equal("20", scores.label_ScoreRed.text);
            }
        }

        [Fact]
        public void Group_MasterInvitesAndStartsMatching_TheMemberIsMatchedIntoTheSameTeam()
        {
            using (var game = GameSession.LoggedIn("Leader"))
            using (var member = new OtherPlayer(game, "Follower"))
            {
                Server.Account me = game.Server.State.FindByNickname("Leader");
                member.Send(new TSK_C_GS_INVITE_FRIEND(me.PlayerID));
                Assert.True(member.Run(() => XUISocial.inviteFriendList.Count == 1));
                game.Do("XUILobby.OnClickSocial");
                Assert.True(game.Run(() => Find<XUISocial>() != null));
                game.Do("XUISocial.OnClickTab socialfriend.tabButton");
                game.Do("XUISocialClanFriendItem.OnClickAcceptFriend");
                Assert.True(member.Run(() => XUISocial.friendList.Count == 1));
                game.Do("XUISocial.OnClickClose");
                ToMatching(game);
                bool invited = false, matching = false;
                member.Pushes.Register_GS_C_INCOMING_BE_INVITED_GROUP(pkt => invited = pkt.m_invitePlayer.m_playerID == me.PlayerID);
                member.Pushes.Register_GS_C_START_MATCHING_OTHER(pkt => matching = true);

                // Inviting the online friend from its row of the group screen's friend tab.
                game.Do("XUIMatching_Group.OnClickTab groupFriend.tabButton");
                Assert.Contains("txtName: Follower", game.Screen());
                game.Do("XUIMatching_Group_Item.OnClickAddGroup");
                game.Do("XUIMsgPopup.OnClickAccept");
                Assert.True(member.Run(() => invited));
                member.Send(new SND_C_GS_BE_INVITED_GROUP(true, me.PlayerID));
                Assert.True(member.Run(() => game.Screen().Contains("txtNickname: Follower")));

                game.Do("XUIMsgPopup.OnClickClose");
                BSM_NetClient.Instance.Sender.Send_StartingDevelopMatching(GAME_TYPE.NORMAL, DEFINE_GAME_MODE.TDM, 4);
                Assert.True(member.Run(() => matching && Find<XUIMatching_Waiting>() != null));
                Server.Match match = me.Match;
                Assert.Same(match, game.Server.State.FindByNickname("Follower").Match);
                Assert.Equal(Server.Matching.PlayerInfo(match, me).m_team, match.Players.Find(p => p.m_summaryInfo.m_playerID == member.PlayerID).m_team);
            }
        }
    }
}
