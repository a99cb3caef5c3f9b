// Stands in for the game's servers (agent, game and host server on one loopback port): the host
// server (RenleVex) that plays a match's battle room after the host login: loading, room states,
// respawns, the moves, shots, motions and actions each player sends, broadcast to the
// room as the host would, damage, the control zone, scores and the game result.
using System;
using System.Collections.Generic;
using GameDesignData;
using RenleVex;
using TalnoLia;
using TypeDefine;

namespace Server
{
    /// <summary>
    /// One actor of a battle room: its room info (the packet's own RoomActorInfo), the session
    /// playing it (null for an AI fill-in until a player takes it over), where it was last seen and
    /// what it scored.
    /// </summary>
    public class HostActor
    {
        public RoomActorInfo Info;
        public ClientMatchingInfo Matching;
        public Account Account;
        public ServerSession Session;
        public bool Loaded;
        public bool Left;
        public Vector3D Pos;
        public Vector3D Rot;
        public bool HasPos;
        public ushort Kill;
        public ushort Death;
        public ushort DamageScore;
        public ushort UseAbility;
        public OCCUPYING_AREA Area;
    }

    /// <summary>
    /// A battle room made from a match: its RoomInfo, actors, viewers and the running battle.
    /// </summary>
    public class HostRoom
    {
        public RoomInfo Info;
        public Match Match;
        public readonly List<HostActor> Actors = new List<HostActor>();
        public readonly List<ServerSession> Viewers = new List<ServerSession>();
        public List<ushort> Score = new List<ushort>(new ushort[(int)TEAM.MAX]);
        public DateTime BattleStart;
        public int RespawnSeconds = 5;
        public ushort NextId = 1;
        public OCCUPYING_STATE Occupying;
        public bool Finished;

        public HostActor Actor(ushort actorId)
        {
            return Actors.Find(a => a.Info.m_actorId == actorId);
        }

        public IEnumerable<ServerSession> Sessions()
        {
            foreach (HostActor actor in Actors)
            {
                if (actor.Session != null && !actor.Left)
                    yield return actor.Session;
            }
            foreach (ServerSession viewer in Viewers)
                yield return viewer;
        }
    }

    /// <summary>
    /// The host requests (RenleVex protocol 30001 and up, host login through the agent). The
    /// client keeps one connection for every server, so a session is matched to its room actor.
    /// </summary>
    public static class Host
    {
        const int CountdownMilliseconds = 3000;

        static readonly Dictionary<ulong, HostRoom> ms_rooms = new Dictionary<ulong, HostRoom>();
        static readonly Dictionary<ServerSession, HostActor> ms_actorOf = new Dictionary<ServerSession, HostActor>();
        static readonly Dictionary<ServerSession, HostRoom> ms_viewing = new Dictionary<ServerSession, HostRoom>();
        // The actor a connection left a battle as, for the result it may ask for afterwards.
        static readonly Dictionary<ServerSession, HostActor> ms_leftActor = new Dictionary<ServerSession, HostActor>();
        /// <summary>
        /// Forgets every room, seat and reward (a new server state starts with none; its match ids
        /// start over).
        /// </summary>
        public static void Reset()
        {
            ms_rooms.Clear();
            ms_actorOf.Clear();
            ms_viewing.Clear();
            ms_leftActor.Clear();
            ms_viewTarget.Clear();
            ms_rewards.Clear();
        }

        /// <summary>
        /// The room of a started match, made on its first host request from the room info and
        /// actors the host login handed out.
        /// </summary>
        public static HostRoom RoomOf(Match match)
        {
            HostRoom room;
            if (ms_rooms.TryGetValue(match.RoomId.m_id, out room))
                return room;

            GAMEMODEVALUE_Table.Row mode = Tables.GameModeValue.Get(match.GameMode);
            room = new HostRoom();
            room.Match = match;
            room.RespawnSeconds = mode != null && mode.RESPAWN_TIME > 0 ? mode.RESPAWN_TIME : 5;
            room.Info = Matching.RoomInfoOf(match);
            if (room.Info.m_gameTimeInSec == 0)
                room.Info.m_gameTimeInSec = room.Info.m_leftTimeInSec = 300;
            room.Info.m_roomState = ROOM_STATE.LOADING;

            List<RoomActorInfo> infos = Matching.ActorInfosOf(match);
            for (int i = 0; i < infos.Count; ++i)
            {
                HostActor actor = new HostActor();
                actor.Matching = match.Players[i];
                actor.Account = match.Accounts.Find(a => a.PlayerID == actor.Matching.m_summaryInfo.m_playerID && actor.Matching.m_actorType == ACTOR_TYPE.PLAYER);
                actor.Info = infos[i];
                actor.Info.m_actorRoomState = ACTOR_ROOM_STATE.LOADING;
                SpawnPoint(room, actor.Info, out actor.Pos, out actor.Rot);
                actor.Info.m_pos = actor.Pos;
                actor.Info.m_rot = actor.Rot;
                room.Actors.Add(actor);
            }
            room.NextId = (ushort)(infos.Count + 1);
            ms_rooms.Add(match.RoomId.m_id, room);
            return room;
        }

        static short CharacterHP(List<PresetSlotInfo> presets, int selected)
        {
            PresetSlotInfo preset = presets.Find(p => p.m_presetSlot == selected);
            if (preset.m_itemList == null && presets.Count > 0)
                preset = presets[0];
            if (preset.m_itemList == null)
                return 0;
            foreach (PresetSlotItem item in preset.m_itemList)
            {
                ITEM_Table.Row row = Tables.Item.Get(item.m_itemCode, Math.Max((short)1, item.m_level)) ?? Tables.Item.Get(item.m_itemCode, 1);
                if (row != null && row.TYPE == ITEM_TYPE.CHARACTER)
                    return row.HP;
            }
            return 0;
        }

        /// <summary>
        /// The map's respawn point for the actor's team and spawn index (MAP_OBJECT table).
        /// </summary>
        static void SpawnPoint(HostRoom room, RoomActorInfo info, out Vector3D pos, out Vector3D rot)
        {
            pos = new Vector3D();
            rot = new Vector3D();
            MAP_OBJECT_Table.Row map = Tables.MapObject.Get(room.Info.m_mapId);
            if (map == null)
                return;
            Vector3D[] positions = info.m_team == TEAM.RED ? map.RED_RESPAWN_POS : map.BLUE_RESPAWN_POS;
            Vector3D[] rotations = info.m_team == TEAM.RED ? map.RED_RESPAWN_ROT : map.BLUE_RESPAWN_ROT;
            if (positions != null && positions.Length > 0)
                pos = positions[info.m_spawnPos % positions.Length];
            if (rotations != null && rotations.Length > 0)
                rot = rotations[info.m_spawnPos % rotations.Length];
        }

        static void Send(HostRoom room, Enum protocol, IPKT pkt)
        {
            foreach (ServerSession session in room.Sessions())
                session.Push(protocol, pkt);
        }

        static void SendOthers(HostRoom room, ServerSession except, Enum protocol, IPKT pkt)
        {
            foreach (ServerSession session in room.Sessions())
            {
                if (session != except)
                    session.Push(protocol, pkt);
            }
        }

        static HostRoom RoomOf(ServerSession session)
        {
            Attach(session);
            HostActor actor;
            if (ms_actorOf.TryGetValue(session, out actor))
                return RoomOfActor(actor);
            HostRoom room;
            ms_viewing.TryGetValue(session, out room);
            return room;
        }

        static HostRoom RoomOfActor(HostActor actor)
        {
            foreach (HostRoom room in ms_rooms.Values)
            {
                if (room.Actors.Contains(actor))
                    return room;
            }
            return null;
        }

        /// <summary>
        /// Who watches whom: set by the view server info request, read when the viewer's host
        /// requests come in.
        /// </summary>
        static readonly Dictionary<Account, long> ms_viewTarget = new Dictionary<Account, long>();

        public static void SetViewTarget(Account viewer, long targetPlayerID)
        {
            ms_viewTarget[viewer] = targetPlayerID;
        }

        /// <summary>
        /// The room a started match plays in, if the player (or the player a viewer watches) is in
        /// one.
        /// </summary>
        public static HostRoom FindRoomOfPlayer(State state, long playerID)
        {
            foreach (HostRoom room in ms_rooms.Values)
            {
                if (!room.Finished && room.Actors.Exists(a => a.Matching.m_summaryInfo.m_playerID == playerID && !a.Left))
                    return room;
            }
            Account account;
            if (state.Accounts.TryGetValue(playerID, out account) && account.Match != null && account.Match.Started)
                return RoomOf(account.Match);
            return null;
        }

        /// <summary>
        /// The connection's place in a room, found from its logged-in account the first time: the
        /// actor of its started match, or a viewer seat in the room of the player it watches.
        /// </summary>
        static void Attach(ServerSession session)
        {
            Account account = session.Account;
            HostActor mapped;
            if (ms_actorOf.TryGetValue(session, out mapped))
            {
                // A new battle of the same connection replaces the finished one.
                if (account == null || account.Match == null || !account.Match.Started || RoomOfActor(mapped).Match == account.Match)
                    return;
                ms_actorOf.Remove(session);
            }
            if (ms_viewing.ContainsKey(session) || account == null)
                return;
            long target;
            if (ms_viewTarget.TryGetValue(account, out target))
            {
                HostRoom watched = FindRoomOfPlayer(session.State, target);
                if (watched != null)
                {
                    ms_viewTarget.Remove(account);
                    watched.Viewers.Add(session);
                    ms_viewing[session] = watched;
                    return;
                }
            }
            if (account.Match == null || !account.Match.Started)
                return;
            HostRoom room = RoomOf(account.Match);
            HostActor actor = room.Actor(Matching.ActorIdOf(account.Match, account));
            if (actor == null)
                return;
            actor.Session = session;
            actor.Account = account;
            actor.Left = false;
            actor.Info.m_actorType = ACTOR_TYPE.PLAYER;
            ms_actorOf[session] = actor;
        }

        static RoomInfo CurrentInfo(HostRoom room)
        {
            RoomInfo info = room.Info;
            if (info.m_roomState == ROOM_STATE.PLAYING)
            {
                int left = info.m_gameTimeInSec - (int)(DateTime.Now - room.BattleStart).TotalSeconds;
                info.m_leftTimeInSec = (ushort)Math.Max(0, left);
            }
            return info;
        }

        /// <summary>
        /// When every player of the room has loaded, the battle gets ready: the count-down room
        /// state, everyone at the map's spawn points, then the battle starts and runs for the
        /// mode's time limit. A player joining a running battle gets its state at once.
        /// </summary>
        [Handler(30100)]
        static void LoadingCompleted(ServerSession session, PKT_C_HS_ACTOR_LOADING_COMPLETED req)
        {
            HostRoom room = RoomOf(session);
            if (room == null)
                return;
            HostActor me;
            if (ms_actorOf.TryGetValue(session, out me))
            {
                me.Loaded = true;
                me.Info.m_actorRoomState = ACTOR_ROOM_STATE.LOADING_COMPLETED;
            }

            if (room.Info.m_roomState == ROOM_STATE.LOADING)
            {
                // Players still loading are waited for, up to 15 seconds from the first one.
                if (room.Actors.Exists(a => a.Account != null && !a.Left && !a.Loaded))
                {
                    if (room.Actors.FindAll(a => a.Loaded).Count == 1)
                        session.Host.Schedule(15000, () => Ready(session.Host, room));
                    return;
                }
                Ready(session.Host, room);
            }
            else if (room.Info.m_roomState == ROOM_STATE.BATTLE_READY || room.Info.m_roomState == ROOM_STATE.PLAYING)
            {
                session.Push(ELRATIA_Protocol.HS_C_ROOMSTATE, new PKT_HS_C_ROOMSTATE { m_roomState = room.Info.m_roomState, m_value = 0 });
                session.Push(ELRATIA_Protocol.HS_C_RESPAWN_LIST, new PKT_HS_C_RESPAWN_LIST { m_respawnInfo = room.Actors.ConvertAll(a => Respawn(a)) });
                if (room.Info.m_roomState == ROOM_STATE.PLAYING)
                    session.Push(ELRATIA_Protocol.HS_C_START_BATTLE, StartPacket(room));
            }
            else if (room.Finished && me != null)
            {
                SendResult(room, me);
            }
        }

        static void Ready(ServerHost host, HostRoom room)
        {
            if (room.Info.m_roomState != ROOM_STATE.LOADING)
                return;
            room.Info.m_roomState = ROOM_STATE.BATTLE_READY;
            foreach (HostActor actor in room.Actors)
                SpawnPoint(room, actor.Info, out actor.Pos, out actor.Rot);
            Send(room, ELRATIA_Protocol.HS_C_ROOMSTATE, new PKT_HS_C_ROOMSTATE { m_roomState = ROOM_STATE.BATTLE_READY, m_value = CountdownMilliseconds });
            Send(room, ELRATIA_Protocol.HS_C_RESPAWN_LIST, new PKT_HS_C_RESPAWN_LIST { m_respawnInfo = room.Actors.ConvertAll(a => Respawn(a)) });
            host.Schedule(CountdownMilliseconds, () => StartBattle(host, room));
        }

        static RespawnInfo Respawn(HostActor actor)
        {
            return new RespawnInfo(actor.Info.m_actorId, actor.Pos, actor.Rot, actor.Info.m_maxHp, actor.Info.m_currentHp, actor.Info.m_extraHp, actor.Info.m_extendHp);
        }

        static PKT_HS_C_START_BATTLE StartPacket(HostRoom room)
        {
            return new PKT_HS_C_START_BATTLE
            {
                m_gameLeftTimeInSec = CurrentInfo(room).m_leftTimeInSec,
                m_gameLeftExtraTimeInSec = 0,
                m_occupyState = room.Occupying,
                m_extraTimeState = OCCUPYING_EXTRATIME_STATE.NONE,
                m_score = new List<ushort>(room.Score),
                m_HideTime = (byte)(CountdownMilliseconds / 1000),
            };
        }

        static void StartBattle(ServerHost host, HostRoom room)
        {
            if (room.Info.m_roomState != ROOM_STATE.BATTLE_READY)
                return;
            room.Info.m_roomState = ROOM_STATE.PLAYING;
            room.BattleStart = DateTime.Now;
            foreach (HostActor actor in room.Actors)
                actor.Info.m_actorRoomState = ACTOR_ROOM_STATE.PLAYING;
            Send(room, ELRATIA_Protocol.HS_C_ROOMSTATE, new PKT_HS_C_ROOMSTATE { m_roomState = ROOM_STATE.PLAYING, m_value = 0 });
            Send(room, ELRATIA_Protocol.HS_C_START_BATTLE, StartPacket(room));
            foreach (HostActor actor in room.Actors)
            {
                if (actor.Account != null)
                    Social.NotifyBattle(host, actor.Account, room.Info.m_roomId, true);
            }
            host.Schedule(room.Info.m_gameTimeInSec * 1000L, () => EndBattle(host, room));
            if (room.Info.m_gameMode == DEFINE_GAME_MODE.CONTROL)
                host.Schedule(1000, () => HoldZone(host, room));
        }

        /// <summary>
        /// A Control battle scores from its zone: each second the team holding it alone gains a
        /// point, up to the mode's MAX_POINT (the room's goal score), which ends the battle.
        /// </summary>
        static void HoldZone(ServerHost host, HostRoom room)
        {
            if (room.Finished)
                return;
            host.Schedule(1000, () => HoldZone(host, room));
            if (room.Occupying != OCCUPYING_STATE.BLUE && room.Occupying != OCCUPYING_STATE.RED)
                return;
            room.Score[(int)(room.Occupying == OCCUPYING_STATE.BLUE ? TEAM.BLUE : TEAM.RED)]++;
            Scored(host, room);
        }

        /// <summary>
        /// Ends the battle: ENDING, each player's in-game result, the game result with its rewards
        /// (applied to the account) and the room's DESTORY state.
        /// </summary>
        static void EndBattle(ServerHost host, HostRoom room)
        {
            if (room.Finished)
                return;
            room.Finished = true;
            room.Info.m_roomState = ROOM_STATE.ENDING;
            Send(room, ELRATIA_Protocol.HS_C_ROOMSTATE, new PKT_HS_C_ROOMSTATE { m_roomState = ROOM_STATE.ENDING, m_value = 0 });

            List<playerScoreResult> scores = room.Actors.ConvertAll(a => new playerScoreResult(a.Matching.m_summaryInfo.m_playerID, a.Info.m_actorId, a.Kill, Total(a)));
            foreach (HostActor actor in room.Actors)
            {
                if (actor.Account == null)
                    continue;
                ApplyReward(host.State, room, actor);
                Social.NotifyBattle(host, actor.Account, room.Info.m_roomId, false);
                if (actor.Session != null && !actor.Left)
                {
                    actor.Session.Push(ELRATIA_Protocol.HS_C_INGAME_RESULT, new PKT_HS_C_INGAME_RESULT
                    {
                        m_result = new IngameResult(actor.Account.PlayerID, actor.Info.m_actorId, Outcome(room, actor.Info.m_team), new List<ushort>(room.Score)),
                        m_playScoreList = scores,
                    });
                    SendResult(room, actor);
                }
            }
            room.Info.m_roomState = ROOM_STATE.RESULT;
            foreach (HostActor actor in room.Actors)
            {
                if (actor.Account != null && actor.Account.Match == room.Match)
                {
                    actor.Account.Match = null;
                    actor.Account.MatchingState = MATCHING_STATE.INIT;
                    actor.Account.Ready = false;
                }
            }
        }

        static ushort Total(HostActor actor)
        {
            return (ushort)Math.Min(ushort.MaxValue, actor.Kill * 100 + actor.DamageScore + actor.UseAbility * 10);
        }

        static GAME_RESULT Outcome(HostRoom room, TEAM team)
        {
            TEAM other = team == TEAM.RED ? TEAM.BLUE : TEAM.RED;
            if (room.Score[(int)team] == room.Score[(int)other])
                return GAME_RESULT.DRAW;
            return room.Score[(int)team] > room.Score[(int)other] ? GAME_RESULT.WIN : GAME_RESULT.LOSE;
        }

        class Reward
        {
            public GameResult Result;
        }

        static readonly Dictionary<HostActor, Reward> ms_rewards = new Dictionary<HostActor, Reward>();

        /// <summary>
        /// The battle's reward, worked out once per actor from its score and the outcome: exp and
        /// gold from the total score, elo up or down by the outcome, and for a won battle (not a
        /// training) a won box and a medal; an escaped player gets none.
        /// </summary>
        static void ApplyReward(State state, HostRoom room, HostActor actor)
        {
            if (ms_rewards.ContainsKey(actor))
                return;
            Account account = actor.Account;
            GAME_RESULT outcome = actor.Left ? GAME_RESULT.LOSE : Outcome(room, actor.Info.m_team);
            ushort total = Total(actor);
            ushort addedExp = actor.Left ? (ushort)0 : (ushort)(total / 10 + (outcome == GAME_RESULT.WIN ? 20 : 10));
            ushort addedGold = actor.Left ? (ushort)0 : (ushort)(total / 20 + (outcome == GAME_RESULT.WIN ? 10 : 5));
            int elo = room.Info.m_gameType == GAME_TYPE.TRAINING ? 0 : outcome == GAME_RESULT.WIN ? 20 : outcome == GAME_RESULT.LOSE ? -20 : 0;
            account.AddExp(addedExp);
            account.AddGold(addedGold);
            // The score stops at 0; the reward carries the change applied.
            elo = Math.Max(elo, -account.EloScore);
            account.EloScore += elo;
            RewardBoxInfo box = new RewardBoxInfo();
            short medals = 0;
            if (outcome == GAME_RESULT.WIN && !actor.Left && room.Info.m_gameType != GAME_TYPE.TRAINING)
            {
                box = Boxes.AddWonBox(state, account);
                medals = Boxes.AddMedals(account, 1);
            }

            BattleResult battle = new BattleResult();
            battle.m_playerID = account.PlayerID;
            battle.m_escaped = actor.Left;
            battle.m_team = actor.Info.m_team;
            battle.m_result = outcome;
            battle.m_kill = actor.Kill;
            battle.m_damageScore = actor.DamageScore;
            battle.m_useAbility = actor.UseAbility;
            battle.m_total = total;
            battle.m_addedExp = addedExp;
            battle.m_addedGold = addedGold;
            battle.m_modeData = new List<ModeData>();
            battle.m_playTime = room.BattleStart == default(DateTime) ? 0 : (int)(DateTime.Now - room.BattleStart).TotalSeconds;
            GameReward reward = new GameReward((ushort)account.Data.m_level, account.Data.m_exp, (uint)account.Data.m_gold, (short)addedGold, medals, elo, box);
            ms_rewards[actor] = new Reward { Result = new GameResult(room.Info.m_gameType, room.Info.m_gameMode, battle, reward, new CompetitionResult()) };
        }

        static void SendResult(HostRoom room, HostActor actor)
        {
            SendResult(room, actor, actor.Session);
        }

        static void SendResult(HostRoom room, HostActor actor, ServerSession session)
        {
            Reward reward;
            if (session == null || !ms_rewards.TryGetValue(actor, out reward))
                return;
            List<PlayerEloScoreSync> elo = new List<PlayerEloScoreSync>();
            foreach (HostActor each in room.Actors)
            {
                if (each.Account != null)
                    elo.Add(new PlayerEloScoreSync(each.Account.PlayerID, each.Account.EloScore));
            }
            session.Push(ELRATIA_Protocol.HS_C_GAME_RESULT, new PKT_HS_C_GAME_RESULT
            {
                m_playerID = actor.Account.PlayerID,
                m_result = reward.Result,
                m_eloSyncList = elo,
                m_nextScene = SCENE_TYPE.LOBBY,
                m_leaveGroup = false,
            });
        }

        /// <summary>
        /// A player asking for the result gets it once the battle is over (the battle ends early
        /// when nobody is left playing).
        /// </summary>
        [Handler(30123)]
        static void RequestBattleResult(ServerSession session, PKT_C_HS_REQUEST_BATTLE_RESULT req)
        {
            Attach(session);
            Attach(session);
            HostActor actor;
            if (!ms_actorOf.TryGetValue(session, out actor) && !ms_leftActor.TryGetValue(session, out actor))
                return;
            HostRoom room = RoomOfActor(actor);
            if (room != null && (room.Finished || actor.Left))
                SendResult(room, actor, session);
        }

        /// <summary>
        /// Leaving takes the player out of the room (the others see it leave, an AI takes its
        /// place); its result counts as escaped. The battle ends when no player is left in it.
        /// </summary>
        [Handler(30105)]
        static void LeaveRoom(ServerSession session, PKT_C_HS_LEAVE_ROOM req)
        {
            Leave(session);
        }

        /// <summary>
        /// A dropped connection is no leave: its actor stays in the started match until the battle
        /// ends, for the player's next login to take back.
        /// </summary>
        [SessionClosed]
        static void Closed(ServerSession session)
        {
            Leave(session, true);
            ms_leftActor.Remove(session);
        }

        static void Leave(ServerSession session, bool dropped = false)
        {
            HostRoom viewed;
            if (ms_viewing.TryGetValue(session, out viewed))
            {
                viewed.Viewers.Remove(session);
                ms_viewing.Remove(session);
            }
            Attach(session);
            HostActor actor;
            if (!ms_actorOf.TryGetValue(session, out actor))
                return;
            ms_actorOf.Remove(session);
            HostRoom room = RoomOfActor(actor);
            if (room == null)
                return;
            if (!room.Finished && !dropped)
            {
                actor.Left = true;
                actor.Info.m_actorType = ACTOR_TYPE.AI;
                actor.Info.m_actorRoomState = ACTOR_ROOM_STATE.LEAVE;
                session.Push(ELRATIA_Protocol.HS_C_LEAVE_ROOM, new PKT_HS_C_LEAVE_ROOM { m_actorId = actor.Info.m_actorId });
                Send(room, ELRATIA_Protocol.HS_C_LEAVE_ROOM, new PKT_HS_C_LEAVE_ROOM { m_actorId = actor.Info.m_actorId });
                if (actor.Account != null)
                {
                    ApplyReward(session.State, room, actor);
                    SendResult(room, actor, session);
                    ms_leftActor[session] = actor;
                    actor.Account.Match = null;
                    actor.Account.MatchingState = MATCHING_STATE.INIT;
                }
                if (!room.Actors.Exists(a => a.Account != null && !a.Left))
                    EndBattle(session.Host, room);
            }
            // A second device's login may have taken the actor over already.
            if (actor.Session == session)
                actor.Session = null;
        }

        [Handler(30101)]
        static void Move(ServerSession session, PKT_C_HS_MOVE req)
        {
            HostRoom room = RoomOf(session);
            if (room == null)
                return;
            Track(room, req.m_moveInfo);
            SendOthers(room, session, ELRATIA_Protocol.HS_C_MOVE, new PKT_HS_C_MOVE { m_moveInfo = req.m_moveInfo });
        }

        [Handler(30102)]
        static void FixMove(ServerSession session, PKT_C_HS_FIX_MOVE req)
        {
            HostRoom room = RoomOf(session);
            if (room == null)
                return;
            Track(room, req.m_moveInfo);
            SendOthers(room, session, ELRATIA_Protocol.HS_C_FIX_MOVE, new PKT_HS_C_FIX_MOVE { m_moveInfo = req.m_moveInfo });
        }

        static void Track(HostRoom room, MoveInfo move)
        {
            if (move.m_objectInfo.m_type != OBJECT_TYPE.ACTOR)
                return;
            HostActor actor = room.Actor(move.m_objectInfo.m_id);
            if (actor == null)
                return;
            actor.Pos = move.m_pos;
            actor.Rot = move.m_rot;
            actor.HasPos = true;
        }

        [Handler(30103)]
        static void Motion(ServerSession session, PKT_C_HS_MOTION req)
        {
            HostRoom room = RoomOf(session);
            if (room != null)
                SendOthers(room, session, ELRATIA_Protocol.HS_C_MOTION, new PKT_HS_C_MOTION { m_actorId = req.m_actorId, m_motion = req.m_motion, m_upperMotion = req.m_upperMotion });
        }

        /// <summary>
        /// A shot goes to the whole room; each actor it picked takes the weapon's damage by hit
        /// part and distance (ITEM table), dies at 0 HP (a kill scores for the shooter's team) and
        /// respawns at its spawn point after the mode's respawn time.
        /// </summary>
        [Handler(30104)]
        static void Shot(ServerSession session, PKT_C_HS_SHOT req)
        {
            HostRoom room = RoomOf(session);
            if (room == null)
                return;
            List<PickObject> picks = req.m_pickObjList ?? new List<PickObject>();
            SendOthers(room, session, ELRATIA_Protocol.HS_C_SHOT, new PKT_HS_C_SHOT
            {
                m_shooter = req.m_shooter, m_itemCode = req.m_itemCode, m_itemLevel = req.m_itemLevel,
                m_shooterPos = req.m_shooterPos, m_shooterRot = req.m_shooterRot, m_pickObjList = picks,
            });
            if (room.Info.m_roomState != ROOM_STATE.PLAYING)
                return;
            ITEM_Table.Row weapon = Tables.Item.Get(req.m_itemCode, Math.Max((short)1, (short)req.m_itemLevel)) ?? Tables.Item.Get(req.m_itemCode, 1);
            if (weapon == null)
                return;
            HostActor shooter = req.m_shooter.m_type == OBJECT_TYPE.ACTOR ? room.Actor(req.m_shooter.m_id) : null;
            foreach (PickObject pick in picks)
            {
                if (pick.m_objectInfo.m_type != OBJECT_TYPE.ACTOR)
                    continue;
                HostActor target = room.Actor(pick.m_objectInfo.m_id);
                if (target == null || target.Info.m_currentHp <= 0)
                    continue;
                if (shooter != null && shooter.Info.m_team == target.Info.m_team)
                    continue;
                short damage = Damage(weapon, req.m_shooterPos, target.HasPos ? target.Pos : pick.m_pos, pick.m_damageType);
                Hit(session, room, shooter, req.m_shooter, target, req.m_itemCode, damage, pick.m_damageType, pick.m_hitType);
            }
        }

        static short Damage(ITEM_Table.Row weapon, Vector3D from, Vector3D to, DAMAGE_TYPE type)
        {
            short damage;
            switch (type)
            {
                case DAMAGE_TYPE.SHOT_HEAD: damage = weapon.HEADSHOT_DAMAGE; break;
                case DAMAGE_TYPE.SHOT_UPPER_BODY: damage = weapon.CHEST_DAMAGE; break;
                default: damage = weapon.DAMAGE; break;
            }
            long dx = from.m_x - to.m_x, dy = from.m_y - to.m_y, dz = from.m_z - to.m_z;
            long lengthSqr = dx * dx + dy * dy + dz * dz;
            long maxLength = (long)weapon.DAMAGE_MAX_RANGE * weapon.DAMAGE_MAX_RANGE;
            long minLength = (long)weapon.DAMAGE_MIN_RANGE * weapon.DAMAGE_MIN_RANGE;
            float rangeRate = weapon.DAMAGE_RATE * 0.01f;
            if (maxLength == minLength)
            {
                if (minLength < lengthSqr)
                    damage = (short)(damage * rangeRate);
            }
            else if (maxLength < lengthSqr && lengthSqr <= minLength)
            {
                damage -= (short)(damage * (1f - rangeRate) * (lengthSqr - maxLength) / (minLength - maxLength));
            }
            else if (minLength < lengthSqr)
            {
                damage = (short)(damage * rangeRate);
            }
            return damage;
        }

        static void Hit(ServerSession session, HostRoom room, HostActor shooter, ObjectInfo shooterInfo, HostActor target, ITEM_CODE item, short damage, DAMAGE_TYPE type, HIT_TYPE hit)
        {
            short hp = (short)Math.Max(0, target.Info.m_currentHp - damage);
            damage = (short)(target.Info.m_currentHp - hp);
            target.Info.m_currentHp = hp;
            if (shooter != null)
                shooter.DamageScore = (ushort)Math.Min(ushort.MaxValue, shooter.DamageScore + damage);
            if (hp == 0)
            {
                target.Death++;
                if (shooter != null)
                {
                    shooter.Kill++;
                    if (room.Info.m_gameMode != DEFINE_GAME_MODE.CONTROL)
                        room.Score[(int)shooter.Info.m_team]++;
                }
                target.Area = OCCUPYING_AREA.OUT;
                Occupy(room);
                HostActor dead = target;
                session.Host.Schedule(room.RespawnSeconds * 1000L, () => RespawnActor(room, dead));
            }
            Send(room, ELRATIA_Protocol.HS_C_DAMAGE, new PKT_HS_C_DAMAGE
            {
                m_damageType = type, m_itemCode = item, m_shooter = shooterInfo,
                m_target = new ObjectInfo(OBJECT_TYPE.ACTOR, target.Info.m_actorId),
                m_damage = damage, m_currentHp = hp, m_currentExtraHp = target.Info.m_extraHp, m_hitType = hit,
            });
            if (hp == 0)
                Scored(session.Host, room);
        }

        // The room's scores to everyone; the goal score ends the battle.
        static void Scored(ServerHost host, HostRoom room)
        {
            Send(room, ELRATIA_Protocol.HS_C_GAME_SCORE, new PKT_HS_C_GAME_SCORE { m_redTeamScore = room.Score[(int)TEAM.RED], m_blueTeamScore = room.Score[(int)TEAM.BLUE] });
            if (room.Info.m_goalScore > 0 && (room.Score[(int)TEAM.RED] >= room.Info.m_goalScore || room.Score[(int)TEAM.BLUE] >= room.Info.m_goalScore))
                EndBattle(host, room);
        }

        static void RespawnActor(HostRoom room, HostActor actor)
        {
            if (room.Finished || actor.Info.m_currentHp > 0)
                return;
            actor.Info.m_currentHp = actor.Info.m_maxHp;
            SpawnPoint(room, actor.Info, out actor.Pos, out actor.Rot);
            Send(room, ELRATIA_Protocol.HS_C_RESPAWN, new PKT_HS_C_RESPAWN { m_respawnInfo = Respawn(actor) });
        }

        [Handler(30106)]
        static void OccupyingControl(ServerSession session, PKT_C_HS_OCCUPYING_CONTROL req)
        {
            HostRoom room = RoomOf(session);
            HostActor actor = room == null ? null : room.Actor(req.m_actorId);
            if (actor == null)
                return;
            actor.Area = req.m_occupyingControl;
            Occupy(room);
        }

        // The zone's state from the living actors in it, sent to the room when it changes.
        static void Occupy(HostRoom room)
        {
            bool red = room.Actors.Exists(a => a.Area == OCCUPYING_AREA.IN && a.Info.m_team == TEAM.RED && a.Info.m_currentHp > 0);
            bool blue = room.Actors.Exists(a => a.Area == OCCUPYING_AREA.IN && a.Info.m_team == TEAM.BLUE && a.Info.m_currentHp > 0);
            OCCUPYING_STATE state = red && blue ? OCCUPYING_STATE.BOTH : red ? OCCUPYING_STATE.RED : blue ? OCCUPYING_STATE.BLUE : OCCUPYING_STATE.NONE;
            if (state == room.Occupying)
                return;
            room.Occupying = state;
            Send(room, ELRATIA_Protocol.HS_C_OCCUPYING_STATE, new PKT_HS_C_OCCUPYING_STATE { m_occupyingState = state, m_occupyingExtraTimeState = OCCUPYING_EXTRATIME_STATE.NONE });
        }

        [Handler(30107)]
        static void CastAction(ServerSession session, PKT_C_HS_CAST_ACTION req)
        {
            HostRoom room = RoomOf(session);
            if (room == null)
                return;
            Send(room, ELRATIA_Protocol.HS_C_CAST_ACTION, new PKT_HS_C_CAST_ACTION
            {
                m_result = ELRATIA_Result.CAST_ACTION__SUCCESS, m_actorId = req.m_objectInfo.m_id,
                m_actionCode = req.m_actionCode, m_actionItem = req.m_actionItem, m_leftCoolTime = 0, m_level = req.m_level,
            });
        }

        [Handler(30108)]
        static void CancelAction(ServerSession session, PKT_C_HS_CANCEL_ACTION req)
        {
            HostRoom room = RoomOf(session);
            if (room == null)
                return;
            Send(room, ELRATIA_Protocol.HS_C_CANCEL_ACTION, new PKT_HS_C_CANCEL_ACTION
            {
                m_result = ELRATIA_Result.CANCEL_ACTION__SUCCESS, m_objectInfo = req.m_objectInfo, m_actorId = req.m_actionId, m_level = req.m_level,
            });
        }

        /// <summary>
        /// Using an action gives it a room-wide action id, which the later commands and the finish
        /// carry.
        /// </summary>
        [Handler(30109)]
        static void UseAction(ServerSession session, PKT_C_HS_USE_ACTION req)
        {
            HostRoom room = RoomOf(session);
            if (room == null)
                return;
            HostActor actor = req.m_objectInfo.m_type == OBJECT_TYPE.ACTOR ? room.Actor(req.m_objectInfo.m_id) : null;
            if (actor != null)
                actor.UseAbility++;
            Send(room, ELRATIA_Protocol.HS_C_USE_ACTION, new PKT_HS_C_USE_ACTION
            {
                m_result = ELRATIA_Result.USE_ACTION__SUCCESS, m_objectInfo = req.m_objectInfo, m_actionId = room.NextId++,
                m_actionCode = req.m_actionCode, m_itemCode = req.m_actionItem, m_leftCoolTime = 0,
                m_pos = req.m_pos, m_rot = req.m_rot, m_targetInfo = req.m_targetInfo, m_level = req.m_level,
            });
        }

        /// <summary>
        /// An executed command goes to the whole room; in a playing battle its COMMAND row acts on
        /// the targets the client picked: a grenade hits each living actor as a shot does with the
        /// row's damage (half for a half hit), a buff command spawns its buffs on them, executes
        /// them with the BUFF row's values (a heal sets the new HP) and despawns them after the
        /// buff's holding time. The gear's item code is the ITEM row's with the command's action.
        /// </summary>
        [Handler(30110)]
        static void ExecuteCommand(ServerSession session, PKT_C_HS_EXECUTE_COMMAND req)
        {
            HostRoom room = RoomOf(session);
            if (room == null)
                return;
            SendCommand(room, req.m_objectInfo, req.m_actionId, req.m_actionCode, ITEM_CODE.NONE, req.m_commandId, req.m_pos, req.m_rot, req.m_targetInfo, req.m_level);
            if (room.Info.m_roomState != ROOM_STATE.PLAYING)
                return;
            COMMAND_Table.Row command = Tables.Command.Get(req.m_actionCode, req.m_commandId, Math.Max((short)1, req.m_level)) ?? Tables.Command.Get(req.m_actionCode, req.m_commandId, 1);
            if (command == null || req.m_targetInfo.m_targetList == null)
                return;
            ITEM_Table.Row gear = Tables.Item.List.Find(r => r.ACTION == req.m_actionCode);
            ITEM_CODE item = gear != null ? gear.CODE : ITEM_CODE.NONE;
            HostActor caster = req.m_objectInfo.m_type == OBJECT_TYPE.ACTOR ? room.Actor(req.m_objectInfo.m_id) : null;
            List<CommandTarget> targets = req.m_targetInfo.m_targetList;
            if (command.TYPE == DEFINE_COMMAND_TYPE.DMG_GRENADE)
            {
                foreach (CommandTarget each in targets)
                {
                    HostActor target = each.m_target.m_type == OBJECT_TYPE.ACTOR ? room.Actor(each.m_target.m_id) : null;
                    if (target == null || target.Info.m_currentHp <= 0)
                        continue;
                    int damage = each.m_damageType == DAMAGE_TYPE.GRENADE_HALF ? command.EFFECT_VALUE / 2 : command.EFFECT_VALUE;
                    Hit(session, room, caster, req.m_objectInfo, target, item, (short)damage, each.m_damageType, HIT_TYPE.NONE);
                }
            }
            else if (command.TYPE == DEFINE_COMMAND_TYPE.BUFF)
            {
                foreach (BUFF_CODE code in new[] { command.BUFF_ID_1, command.BUFF_ID_2, command.BUFF_ID_3 })
                {
                    if (code != BUFF_CODE.NONE && code != BUFF_CODE.ENUM_MAX)
                        CommandBuff(session.Host, room, code, item, req.m_objectInfo, req.m_targetInfo, req.m_level);
                }
            }
        }

        static void CommandBuff(ServerHost host, HostRoom room, BUFF_CODE code, ITEM_CODE item, ObjectInfo caster, CommandTargetInfo targets, short level)
        {
            BUFF_Table.Row buff = Tables.Buff.Get(code, Math.Max((short)1, level)) ?? Tables.Buff.Get(code, 1);
            if (buff == null)
                return;
            List<BuffTarget> buffTargets = targets.m_targetList.ConvertAll(t => new BuffTarget(room.NextId++, t.m_target, t.m_targetPos, t.m_targetRot));
            Send(room, ELRATIA_Protocol.HS_C_SPAWN_BUFF, new PKT_HS_C_SPAWN_BUFF
            {
                m_buffCode = code, m_itemCode = item, m_caster = caster, m_effecPos = targets.m_effectPos,
                m_effectRot = targets.m_effectRot, m_targetList = buffTargets, m_level = level, m_actionType = ACTION_TYPE.ACTIVE,
            });
            foreach (BuffTarget each in buffTargets)
            {
                HostActor target = each.m_target.m_type == OBJECT_TYPE.ACTOR ? room.Actor(each.m_target.m_id) : null;
                // A heal brings no dead actor back (its respawn waits for 0 HP).
                if (target == null || (buff.TYPE == DEFINE_BUFF_TYPE.HEAL && target.Info.m_currentHp <= 0))
                    continue;
                int value1 = buff.EFFECT_VALUE_01;
                if (buff.TYPE == DEFINE_BUFF_TYPE.HEAL)
                    value1 = target.Info.m_currentHp = (short)Math.Min(target.Info.m_maxHp, target.Info.m_currentHp + buff.EFFECT_VALUE_02);
                Send(room, ELRATIA_Protocol.HS_C_EXECUTE_BUFF, new PKT_HS_C_EXECUTE_BUFF { m_buffId = each.m_buffId, m_target = each.m_target, m_buffValue1 = value1, m_buffValue2 = buff.EFFECT_VALUE_02, m_level = level });
                if (buff.HOLDING_TIME <= 0)
                    continue;
                BuffTarget ended = each;
                host.Schedule(buff.HOLDING_TIME, () =>
                {
                    if (!room.Finished)
                        Send(room, ELRATIA_Protocol.HS_C_DESPAWN_BUFF, new PKT_HS_C_DESPAWN_BUFF { m_buffId = ended.m_buffId, m_target = ended.m_target, m_level = level, m_actionType = ACTION_TYPE.ACTIVE });
                });
            }
        }

        static void SendCommand(HostRoom room, ObjectInfo caster, ushort actionId, ACTION_CODE action, ITEM_CODE item, ushort command, Vector3D pos, Vector3D rot, CommandTargetInfo targets, short level)
        {
            if (targets.m_targetList == null)
                targets.m_targetList = new List<CommandTarget>();
            Send(room, ELRATIA_Protocol.HS_C_EXECUTE_COMMAND, new PKT_HS_C_EXECUTE_COMMAND
            {
                m_result = ELRATIA_Result.EXECUTE_COMMAND__SUCCESS, m_objectInfo = caster, m_actionId = actionId, m_actionCode = action,
                m_actionItem = item, m_commandId = command, m_pos = pos, m_rot = rot, m_targetInfo = targets, m_level = level,
            });
        }

        [Handler(30111)]
        static void FinishAction(ServerSession session, PKT_C_HS_FINISH_ACTION req)
        {
            HostRoom room = RoomOf(session);
            if (room != null)
                Send(room, ELRATIA_Protocol.HS_C_FINISH_ACTION, new PKT_HS_C_FINISH_ACTION { m_result = ELRATIA_Result.FINISH_ACTION__SUCCESS, m_objectInfo = req.m_objectInfo, m_actionId = req.m_actionId });
        }

        /// <summary>
        /// Picking a map object of the room's map (MAP_OBJECT table): a heal pack heals the actor
        /// by its value up to full HP; anything else is refused as not pickable.
        /// </summary>
        [Handler(30112)]
        static void PickMapObject(ServerSession session, PKT_C_HS_PICK_MAPOBJECT req)
        {
            HostRoom room = RoomOf(session);
            if (room == null)
                return;
            MAP_OBJECT_Table.Row map = Tables.MapObject.Get(room.Info.m_mapId);
            MAP_OBJECT_Table.MapObjectInfo found = null;
            if (map != null && map.MAP_OBJECT_INFO != null)
                found = Array.Find(map.MAP_OBJECT_INFO, o => o.ID == req.m_objectId);
            HostActor actor = req.m_owner.m_type == OBJECT_TYPE.ACTOR ? room.Actor(req.m_owner.m_id) : null;
            ELRATIA_Result result;
            if (found == null || actor == null)
                result = ELRATIA_Result.PICK_MAPOBJECT__FIND_MAPOBJECT;
            else if (found.TYPE != MAPOBJECT_TYPE.HEALPACK)
                result = ELRATIA_Result.PICK_MAPOBJECT__NOT_PICK_STATE;
            else if (actor.Info.m_currentHp >= actor.Info.m_maxHp || actor.Info.m_currentHp <= 0)
                result = ELRATIA_Result.PICK_MAPOBJECT__FAIL_HP;
            else
            {
                short heal = (short)Math.Min(found.OBJECTVALUE, actor.Info.m_maxHp - actor.Info.m_currentHp);
                actor.Info.m_currentHp += heal;
                Send(room, ELRATIA_Protocol.HS_C_HEAL, new PKT_HS_C_HEAL { m_objectId = req.m_objectId, m_target = req.m_owner, m_heal = heal, m_currentHp = actor.Info.m_currentHp });
                return;
            }
            session.Push(ELRATIA_Protocol.HS_C_PICK_MAPOBJECT, new PKT_HS_C_PICK_MAPOBJECT { m_result = result, m_owner = req.m_owner, m_objectId = req.m_objectId });
        }

        [Handler(30113)]
        static void SpawnBuff(ServerSession session, PKT_C_HS_SPAWN_BUFF req)
        {
            HostRoom room = RoomOf(session);
            if (room == null)
                return;
            List<BuffTarget> targets = new List<BuffTarget>();
            if (req.m_targetList != null)
            {
                foreach (CommandTarget target in req.m_targetList)
                    targets.Add(new BuffTarget(room.NextId++, target.m_target, target.m_targetPos, target.m_targetRot));
            }
            Send(room, ELRATIA_Protocol.HS_C_SPAWN_BUFF, new PKT_HS_C_SPAWN_BUFF
            {
                m_buffCode = req.m_buffCode, m_itemCode = req.m_itemCode, m_caster = req.m_caster, m_effecPos = req.m_effecPos,
                m_effectRot = req.m_effectRot, m_targetList = targets, m_level = req.m_level, m_actionType = req.m_actionType,
            });
        }

        [Handler(30114)]
        static void SyncGear(ServerSession session, PKT_C_HS_SYNC_GEAR req)
        {
            HostRoom room = RoomOf(session);
            if (room != null)
                SendOthers(room, session, ELRATIA_Protocol.HS_C_SYNC_GEAR, new PKT_HS_C_SYNC_GEAR { m_owner = req.m_owner, m_actionId = req.m_actionId, m_syncIndex = req.m_syncIndex, m_syncType = req.m_syncType });
        }

        [Handler(30116)]
        static void Chat(ServerSession session, PKT_C_HS_CHAT req)
        {
            HostRoom room = RoomOf(session);
            if (room == null)
                return;
            HostActor me;
            ms_actorOf.TryGetValue(session, out me);
            PKT_HS_C_SYNC_CHAT chat = new PKT_HS_C_SYNC_CHAT { m_type = req.m_type, m_senderName = req.m_name, m_chatMessage = req.m_chatMessage };
            foreach (HostActor actor in room.Actors)
            {
                // Team chat goes to the sender's team only.
                if (actor.Session == null || actor.Left || (req.m_type == CHAT_TYPE.IN_GAME_OUR && me != null && actor.Info.m_team != me.Info.m_team))
                    continue;
                actor.Session.Push(ELRATIA_Protocol.HS_C_SYNC_CHAT, chat);
            }
            if (req.m_type != CHAT_TYPE.IN_GAME_OUR)
            {
                foreach (ServerSession viewer in room.Viewers)
                    viewer.Push(ELRATIA_Protocol.HS_C_SYNC_CHAT, chat);
            }
        }

        /// <summary>
        /// Changing preset in the battle: the character of the new preset sets the HP.
        /// </summary>
        [Handler(30117)]
        static void ChangePreset(ServerSession session, PKT_C_HS_CHANGE_PRESET req)
        {
            Attach(session);
            HostActor actor;
            if (!ms_actorOf.TryGetValue(session, out actor))
                return;
            HostRoom room = RoomOfActor(actor);
            if (actor.Matching.m_presetInfo == null || !actor.Matching.m_presetInfo.Exists(p => p.m_presetSlot == req.m_presetNo))
                return;
            short hp = CharacterHP(actor.Matching.m_presetInfo, req.m_presetNo);
            actor.Info.m_currentPreset = req.m_presetNo;
            actor.Info.m_maxHp = hp;
            actor.Info.m_currentHp = hp;
            Send(room, ELRATIA_Protocol.HS_C_SYNC_CHANGE_PRESET, new PKT_HS_C_SYNC_CHANGE_PRESET
            {
                m_actorID = actor.Info.m_actorId, m_presetNo = req.m_presetNo, m_maxHp = hp, m_currentHp = hp, m_extraHp = actor.Info.m_extraHp, m_extendHp = actor.Info.m_extendHp,
            });
        }

        /// <summary>
        /// The training room's character change: the player's actor takes the items, its HP from
        /// the new character.
        /// </summary>
        [Handler(30118)]
        static void ChangePlayerItem(ServerSession session, PKT_C_HS_CHANGE_PLAYER_ITEM req)
        {
            Attach(session);
            HostActor actor;
            if (!ms_actorOf.TryGetValue(session, out actor))
                return;
            HostRoom room = RoomOfActor(actor);
            ITEM_Table.Row character = Tables.Item.Get(req.m_character, 1);
            short hp = character != null ? character.HP : actor.Info.m_maxHp;
            actor.Info.m_maxHp = hp;
            actor.Info.m_currentHp = hp;
            Send(room, ELRATIA_Protocol.HS_C_CHANGE_PLAYER_ITEM, new PKT_HS_C_CHANGE_PLAYER_ITEM
            {
                m_actorID = actor.Info.m_actorId, m_character = req.m_character, m_weapon = req.m_weapon, m_gear1 = req.m_gear1, m_gear2 = req.m_gear2,
                m_enemyLevel = req.m_enemyLevel, m_maxHp = hp, m_currentHp = hp, m_extendHp = actor.Info.m_extendHp, m_extraHp = actor.Info.m_extraHp,
            });
        }

        /// <summary>
        /// Training reset: every actor back to full HP at its spawn point, scores cleared.
        /// </summary>
        [Handler(30119)]
        static void TrainingReset(ServerSession session, PKT_C_HS_TRAINING_RESET req)
        {
            HostRoom room = RoomOf(session);
            if (room == null)
                return;
            for (int i = 0; i < room.Score.Count; ++i)
                room.Score[i] = 0;
            foreach (HostActor actor in room.Actors)
            {
                actor.Info.m_currentHp = actor.Info.m_maxHp;
                SpawnPoint(room, actor.Info, out actor.Pos, out actor.Rot);
            }
            Send(room, ELRATIA_Protocol.HS_C_RESPAWN_LIST, new PKT_HS_C_RESPAWN_LIST { m_respawnInfo = room.Actors.ConvertAll(a => Respawn(a)) });
            Send(room, ELRATIA_Protocol.HS_C_GAME_SCORE, new PKT_HS_C_GAME_SCORE { m_redTeamScore = 0, m_blueTeamScore = 0 });
        }

        /// <summary>
        /// An EA object (turret, drone) acting on a target: the command goes to the room as the
        /// object's own.
        /// </summary>
        [Handler(30120)]
        static void EAObjectControl(ServerSession session, PKT_C_HS_EAOBJECT_CONTROL req)
        {
            HostRoom room = RoomOf(session);
            if (room == null)
                return;
            CommandTargetInfo targets = new CommandTargetInfo(req.m_targetPos, req.m_targetRot, new List<CommandTarget>
            {
                new CommandTarget(DAMAGE_TYPE.SHOT_BODY, req.m_targetInfo, req.m_targetPos, req.m_targetRot, 0),
            });
            SendCommand(room, new ObjectInfo(OBJECT_TYPE.OBJECT, req.m_objectId), 0, req.m_actionCode, ITEM_CODE.NONE, req.m_commandId, req.m_targetPos, req.m_targetRot, targets, 1);
        }

        [Handler(30121)]
        static void ObjectTarget(ServerSession session, PKT_C_HS_OBJECT_TARGET req)
        {
            HostRoom room = RoomOf(session);
            if (room != null)
                SendOthers(room, session, ELRATIA_Protocol.HS_C_OBJECT_TARGET, new PKT_HS_C_OBJECT_TARGET { m_objectId = req.m_objectId, m_targetObjectID = req.m_targetObjectID });
        }

        /// <summary>
        /// The asking player's client takes over running the AI actors.
        /// </summary>
        [Handler(30122)]
        static void RequestAiHostChange(ServerSession session, PKT_C_HS_REQUEST_AI_HOST_CHANGE req)
        {
            HostRoom room = RoomOf(session);
            if (room != null && room.Actor(req.m_actorID) != null)
                Send(room, ELRATIA_Protocol.HS_C_SYNC_AI_CONTROL_HOST, new PKT_HS_C_SYNC_AI_CONTROL_HOST { m_actorID = req.m_actorID });
        }

        [Handler(30050)]
        static void DevelopChangeItem(ServerSession session, PKT_C_HS_DEVELOP_CHEAT_CHANGE_ITEM req)
        {
            HostRoom room = RoomOf(session);
            if (room == null || room.Actor(req.m_actorId) == null)
                return;
            Send(room, ELRATIA_Protocol.HS_C_DEVELOP_CHEAT_CHANGE_ITEM, new PKT_HS_C_DEVELOP_CHEAT_CHANGE_ITEM
            {
                m_actorId = req.m_actorId, m_slot = req.m_slot, m_item = req.m_item, m_level = req.m_level, m_enableGear = req.m_enableGear,
            });
        }

        [Handler(30001)]
        static void Ping(ServerSession session, PKT_C_HS_PING req)
        {
            session.Push(ELRATIA_Protocol.HS_C_PING, new PKT_HS_C_PING { m_value = req.m_value });
        }

        [Handler(30002)]
        static void PingStatistics(ServerSession session, PKT_C_HS_PING_STATISTICS req)
        {
            Console.WriteLine("host ping: min " + req.m_min + " max " + req.m_max + " avg " + req.m_avg);
        }
    }
}
