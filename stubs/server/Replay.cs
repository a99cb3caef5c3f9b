// Stands in for the game's servers (agent, game and host server on one loopback port): the replays
// a player saves (five slots), auto-save, sharing and deleting. The saved data is written to a file
// beside the program and handed out as a file:// download address.
using System;
using System.Collections.Generic;
using System.IO;
using CGS_Packet;
using TypeDefine;

namespace Server
{
    public static class Replays
    {
        const int MaxSlot = 5;

        class Store
        {
            public bool AutoSave;
            public readonly List<ReplayInfo> List = new List<ReplayInfo>();
        }

        static readonly Dictionary<long, Store> ms_stores = new Dictionary<long, Store>();

        public static void Reset()
        {
            ms_stores.Clear();
        }

        static Store StoreOf(long playerID)
        {
            Store store;
            if (!ms_stores.TryGetValue(playerID, out store))
                ms_stores[playerID] = store = new Store();
            return store;
        }

        static string Folder()
        {
            string folder = Path.Combine(AppContext.BaseDirectory, "replays");
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>
        /// The player's replays; another player's list holds only the ones it shared.
        /// </summary>
        [Handler(CGS_Protocol.C_GS_GET_REPLAY_LIST)]
        static void GetReplayList(ServerSession session, PKT_C_GS_GET_REPLAY_LIST req)
        {
            Account me = session.Account;
            Store store = StoreOf(req.m_playerID);
            bool own = me != null && me.PlayerID == req.m_playerID;
            List<ReplayInfo> list = own ? new List<ReplayInfo>(store.List) : store.List.FindAll(r => r.m_share);
            CGS_Result result = me == null || Social.Find(session, req.m_playerID) == null ? CGS_Result.GET_REPLAY_LIST__UNKNOWN_ERROR : CGS_Result.GET_REPLAY_LIST__SUCCESS;
            session.Reply(CGS_Protocol.GS_C_GET_REPLAY_LIST, new PKT_GS_C_GET_REPLAY_LIST
            {
                m_taskId = req.m_taskId, m_result = result, m_autoSave = store.AutoSave, m_playerID = req.m_playerID, m_replayList = list,
            });
        }

        /// <summary>
        /// Saves the recorded battle: the data goes to a file, the replay takes the last slot (the
        /// oldest is dropped when all five are used).
        /// </summary>
        [Handler(CGS_Protocol.C_GS_SAVE_REPLAY_DATA)]
        static void SaveReplayData(ServerSession session, PKT_C_GS_SAVE_REPLAY_DATA req)
        {
            Account me = session.Account;
            ReplayInfo info = req.m_info;
            CGS_Result result = me == null || req.m_binary == null || req.m_binary.Count == 0 ? CGS_Result.SAVE_REPLAY_DATA__UNKNOWN_ERROR : CGS_Result.SAVE_REPLAY_DATA__SUCCESS;
            if (result == CGS_Result.SAVE_REPLAY_DATA__SUCCESS)
            {
                string file = Path.Combine(Folder(), me.PlayerID + "_" + info.m_timeTick + ".replay");
                File.WriteAllBytes(file, req.m_binary.ToArray());
                info.m_downloadUrl = new Uri(file).AbsoluteUri;
                info.m_backup = true;
                if (info.m_presetInfo == null)
                    info.m_presetInfo = new List<PresetSlotInfo>();
                Store store = StoreOf(me.PlayerID);
                if (store.List.Count >= MaxSlot)
                {
                    Delete(store.List[0]);
                    store.List.RemoveAt(0);
                }
                store.List.Add(info);
            }
            session.Reply(CGS_Protocol.GS_C_SAVE_REPLAY_DATA, new PKT_GS_C_SAVE_REPLAY_DATA { m_taskId = req.m_taskId, m_result = result, m_info = info });
        }

        static void Delete(ReplayInfo info)
        {
            if (string.IsNullOrEmpty(info.m_downloadUrl))
                return;
            string path = new Uri(info.m_downloadUrl).LocalPath;
            if (File.Exists(path))
                File.Delete(path);
        }

        [Handler(CGS_Protocol.C_GS_CHANGE_REPLAY_AUTO_SAVE)]
        static void ChangeReplayAutoSave(ServerSession session, PKT_C_GS_CHANGE_REPLAY_AUTO_SAVE req)
        {
            Account me = session.Account;
            if (me != null)
                StoreOf(me.PlayerID).AutoSave = req.m_autoSave;
            session.Reply(CGS_Protocol.GS_C_CHANGE_REPLAY_AUTO_SAVE, new PKT_GS_C_CHANGE_REPLAY_AUTO_SAVE
            {
                m_taskId = req.m_taskId, m_result = me == null ? CGS_Result.CHANGE_REPLAY_AUTO_SAVE__UNKNOWN_ERROR : CGS_Result.CHANGE_REPLAY_AUTO_SAVE__SUCCESS,
                m_autoSave = me != null && StoreOf(me.PlayerID).AutoSave,
            });
        }

        [Handler(CGS_Protocol.C_GS_CHANGE_REPLAY_SHARE)]
        static void ChangeReplayShare(ServerSession session, PKT_C_GS_CHANGE_REPLAY_SHARE req)
        {
            Account me = session.Account;
            Store store = me == null ? null : StoreOf(me.PlayerID);
            CGS_Result result = store == null || req.m_slot >= store.List.Count ? CGS_Result.CHANGE_REPLAY_SHARE__UNKNOWN_ERROR : CGS_Result.CHANGE_REPLAY_SHARE__SUCCESS;
            if (result == CGS_Result.CHANGE_REPLAY_SHARE__SUCCESS)
            {
                ReplayInfo info = store.List[req.m_slot];
                info.m_share = req.m_shared;
                store.List[req.m_slot] = info;
            }
            session.Reply(CGS_Protocol.GS_C_CHANGE_REPLAY_SHARE, new PKT_GS_C_CHANGE_REPLAY_SHARE { m_taskId = req.m_taskId, m_result = result, m_shared = req.m_shared, m_slot = req.m_slot });
        }

        [Handler(CGS_Protocol.C_GS_DELETE_REPLAY)]
        static void DeleteReplay(ServerSession session, PKT_C_GS_DELETE_REPLAY req)
        {
            Account me = session.Account;
            Store store = me == null ? null : StoreOf(me.PlayerID);
            CGS_Result result = store == null || req.m_slot >= store.List.Count ? CGS_Result.DELETE_REPLAY__UNKNOWN_ERROR : CGS_Result.DELETE_REPLAY__SUCCESS;
            if (result == CGS_Result.DELETE_REPLAY__SUCCESS)
            {
                Delete(store.List[req.m_slot]);
                store.List.RemoveAt(req.m_slot);
            }
            session.Reply(CGS_Protocol.GS_C_DELETE_REPLAY, new PKT_GS_C_DELETE_REPLAY { m_taskId = req.m_taskId, m_result = result, m_slot = req.m_slot });
        }
    }
}
