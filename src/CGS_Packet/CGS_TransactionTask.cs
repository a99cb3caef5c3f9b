/*
 * Each class here wraps one request and its reply as a TransactionTask. The constructor stores the
 * request arguments and an optional callback. Run sends a private ISND struct that builds the
 * outgoing packet around the task's TaskId. Execute waits for one reply protocol: it parses the
 * reply from the reader, passes it to Global.PacketLogger when one is set, turns its m_result into
 * a CGS_Status_Info and gives both to the callback. Any other protocol leaves the task in
 * progress, and Timeout instead reports TIMEOUT_STATUS with a default packet.
 */
using System;
using TalnoLia;
using System.Collections.Generic;

namespace CGS_Packet
{
    /// <summary>
    /// Sends request 10159 and finishes when reply 20182 arrives; the request carries nothing but
    /// the task id.
    /// </summary>
    public class TSK_C_GS_GET_INVITE_CLAN_LIST : TransactionTask
    {
        /// <summary>
        /// Optional. Every use is checked for null, so a task built without a callback still sends
        /// and finishes but reports nothing.
        /// </summary>
        Action<CGS_Status_Info, PKT_GS_C_GET_INVITE_CLAN_LIST> m_callback;

        /// <summary>
        /// Passes 10000 to the TransactionTask base constructor, as every task in this file does;
        /// the callback defaults to null.
        /// </summary>
        public TSK_C_GS_GET_INVITE_CLAN_LIST(Action<CGS_Status_Info, PKT_GS_C_GET_INVITE_CLAN_LIST> callback = null)
            : base(10000)
        {
            m_callback = callback;
        }

        /// <summary>
        /// m_session is inherited from TransactionTask and is dereferenced here without a check, so
        /// it must be set before Run is called.
        /// </summary>
        public override void Run()
        {
            m_session.Send(new SND_C_GS_GET_INVITE_CLAN_LIST(TaskId));
        }

        /// <summary>
        /// Reports TIMEOUT_STATUS with the packet type's default value, so a callback must check
        /// the status before it reads any field of the packet.
        /// </summary>
        public override void Timeout()
        {
            if(m_callback != null)
                m_callback(CGS_Status_Info.TIMEOUT_STATUS, default(PKT_GS_C_GET_INVITE_CLAN_LIST));
        }

        /// <summary>
        /// Only 20182 is consumed. Any other protocol returns ER_Progress without reading from the
        /// reader, so the task keeps waiting.
        /// </summary>
        public override ETransactionResult Execute(ushort protocol, ref PacketReader reader)
        {
            switch (protocol)
            {
                case 20182:
                    {
                        // The reader is passed by ref, so any change the packet constructor makes
                        // to it, such as advancing its position, is seen by the caller of Execute.
                        PKT_GS_C_GET_INVITE_CLAN_LIST pkt = new PKT_GS_C_GET_INVITE_CLAN_LIST(ref reader);
                        // Logging runs after parsing and before the callback. The null-conditional
                        // call skips it when no logger is set, and the log gets both the raw
                        // protocol and the session's ConvertProtocol form of it.
                        Global.PacketLogger?.Receive(m_session, protocol, m_session.ConvertProtocol(protocol), pkt);
                        // The handler's result is returned as is, so this reply ends the task.
                        return HANDLE_GS_C_GET_INVITE_CLAN_LIST(ref pkt);
                    }
            }

            return ETransactionResult.ER_Progress;
        }
        public ETransactionResult HANDLE_GS_C_GET_INVITE_CLAN_LIST(ref PKT_GS_C_GET_INVITE_CLAN_LIST pkt)
        {
            // Enum.Parse works on the text of m_result. A member name maps to that member, and a
            // numeric string maps to that number even if CGS_Status_Info defines no such member:
            // if m_result prints as "3", the status becomes (CGS_Status_Info)3. Text that names no
            // member throws, and the exception leaves Execute before the callback runs. Without a
            // callback, no parse happens at all.
            if(m_callback != null)
                m_callback((CGS_Status_Info)Enum.Parse(typeof(CGS_Status_Info), pkt.m_result.ToString()), pkt);

            // ER_Done is returned whether or not a callback exists and whatever status the reply
            // holds, so any reply with this protocol finishes the task.
            return ETransactionResult.ER_Done;
        }

        /// <summary>
        /// The struct handed to m_session.Send. Through ISND it supplies the wrapped packet, the
        /// protocol number, the cipher byte and a serializer.
        /// </summary>
        private struct SND_C_GS_GET_INVITE_CLAN_LIST : ISND
        {
            public PKT_C_GS_GET_INVITE_CLAN_LIST m_pkt;

            public SND_C_GS_GET_INVITE_CLAN_LIST(int taskId)
            {
                // taskId is this constructor's own copy of the value, so passing it by ref cannot
                // change the task's TaskId.
                m_pkt = new PKT_C_GS_GET_INVITE_CLAN_LIST(ref taskId);
            }

            public ushort GetProtocol()
            {
                // This value and the protocol that RPC writes into the header are set separately,
                // so a change to one must be made to the other.
                return 10159;
            }

            public IPKT GetPkt() { return m_pkt; }

            public byte GetCipher()
            {
                // Every request struct in this file returns cipher 0.
                return 0;
            }

            public void RPC(ref PacketWriter writer)
            {
                // Clearing the field first drops whatever bits the writer held before, so after
                // the OR the option is exactly 1 and not the old bits plus 1.
                writer.ContentHeader.m_option = 0;
                writer.ContentHeader.m_option |= 1;
                writer.ContentHeader.m_protocol = 10159;
                // The header fields are set before the body is serialized into the same writer.
                m_pkt.Serialize(ref writer);
            }
        }
    }
    /// <summary>
    /// Follows the same flow as the task above, with request 10161, reply 20186 and one long clan
    /// id carried in the request.
    /// </summary>
    public class TSK_C_GS_GET_TARGET_CLAN_MEMBER : TransactionTask
    {
        Action<CGS_Status_Info, PKT_GS_C_GET_TARGET_CLAN_MEMBER> m_callback;
        /// <summary>
        /// Set once in the constructor and read only when Run builds the request, so the id sent is
        /// the one passed to the constructor.
        /// </summary>
        long m_clanID;

        public TSK_C_GS_GET_TARGET_CLAN_MEMBER(long clanID, Action<CGS_Status_Info, PKT_GS_C_GET_TARGET_CLAN_MEMBER> callback = null)
            : base(10000)
        {
            m_callback = callback;
            m_clanID = clanID;
        }

        public override void Run()
        {
            // The arguments follow the packet constructor's order: task id first, then the clan
            // id.
            m_session.Send(new SND_C_GS_GET_TARGET_CLAN_MEMBER(TaskId, m_clanID));
        }

        public override void Timeout()
        {
            if(m_callback != null)
                m_callback(CGS_Status_Info.TIMEOUT_STATUS, default(PKT_GS_C_GET_TARGET_CLAN_MEMBER));
        }

        public override ETransactionResult Execute(ushort protocol, ref PacketReader reader)
        {
            switch (protocol)
            {
                case 20186:
                    {
                        PKT_GS_C_GET_TARGET_CLAN_MEMBER pkt = new PKT_GS_C_GET_TARGET_CLAN_MEMBER(ref reader);
                        Global.PacketLogger?.Receive(m_session, protocol, m_session.ConvertProtocol(protocol), pkt);
                        // Finishes the task on reply 20186; every other protocol falls through to
                        // ER_Progress.
                        return HANDLE_GS_C_GET_TARGET_CLAN_MEMBER(ref pkt);
                    }
            }

            return ETransactionResult.ER_Progress;
        }
        public ETransactionResult HANDLE_GS_C_GET_TARGET_CLAN_MEMBER(ref PKT_GS_C_GET_TARGET_CLAN_MEMBER pkt)
        {
            if(m_callback != null)
                m_callback((CGS_Status_Info)Enum.Parse(typeof(CGS_Status_Info), pkt.m_result.ToString()), pkt);

            return ETransactionResult.ER_Done;
        }

        private struct SND_C_GS_GET_TARGET_CLAN_MEMBER : ISND
        {
            public PKT_C_GS_GET_TARGET_CLAN_MEMBER m_pkt;

            public SND_C_GS_GET_TARGET_CLAN_MEMBER(int taskId, long clanID)
            {
                // Both values are the constructor's local copies passed by ref, so the packet
                // constructor cannot change the task's stored id.
                m_pkt = new PKT_C_GS_GET_TARGET_CLAN_MEMBER(ref taskId, ref clanID);
            }

            public ushort GetProtocol()
            {
                return 10161;
            }

            public IPKT GetPkt() { return m_pkt; }

            public byte GetCipher()
            {
                return 0;
            }

            public void RPC(ref PacketWriter writer)
            {
                writer.ContentHeader.m_option = 0;
                writer.ContentHeader.m_option |= 1;
                // Must match the 10161 returned by GetProtocol.
                writer.ContentHeader.m_protocol = 10161;
                m_pkt.Serialize(ref writer);
            }
        }
    }
    /// <summary>
    /// Request 10162 carries only the task id, and the task finishes on reply 20188. Reply numbers
    /// do not follow request order here: this task waits for 20188 while the next one waits for
    /// 20187, so check each pair on its own.
    /// </summary>
    public class TSK_C_GS_GET_SEASON_REWARD : TransactionTask
    {
        Action<CGS_Status_Info, PKT_GS_C_GET_SEASON_REWARD> m_callback;

        public TSK_C_GS_GET_SEASON_REWARD(Action<CGS_Status_Info, PKT_GS_C_GET_SEASON_REWARD> callback = null)
            : base(10000)
        {
            m_callback = callback;
        }

        public override void Run()
        {
            m_session.Send(new SND_C_GS_GET_SEASON_REWARD(TaskId));
        }

        public override void Timeout()
        {
            // Same timeout contract as the other tasks: TIMEOUT_STATUS with a default packet, and
            // only when a callback exists.
            if(m_callback != null)
                m_callback(CGS_Status_Info.TIMEOUT_STATUS, default(PKT_GS_C_GET_SEASON_REWARD));
        }

        public override ETransactionResult Execute(ushort protocol, ref PacketReader reader)
        {
            switch (protocol)
            {
                // Reply 20188 is the one this task consumes, even though the task declared after
                // it uses the lower number 20187.
                case 20188:
                    {
                        PKT_GS_C_GET_SEASON_REWARD pkt = new PKT_GS_C_GET_SEASON_REWARD(ref reader);
                        Global.PacketLogger?.Receive(m_session, protocol, m_session.ConvertProtocol(protocol), pkt);
                        return HANDLE_GS_C_GET_SEASON_REWARD(ref pkt);
                    }
            }

            return ETransactionResult.ER_Progress;
        }
        public ETransactionResult HANDLE_GS_C_GET_SEASON_REWARD(ref PKT_GS_C_GET_SEASON_REWARD pkt)
        {
            if(m_callback != null)
                m_callback((CGS_Status_Info)Enum.Parse(typeof(CGS_Status_Info), pkt.m_result.ToString()), pkt);

            return ETransactionResult.ER_Done;
        }

        private struct SND_C_GS_GET_SEASON_REWARD : ISND
        {
            public PKT_C_GS_GET_SEASON_REWARD m_pkt;

            public SND_C_GS_GET_SEASON_REWARD(int taskId)
            {
                m_pkt = new PKT_C_GS_GET_SEASON_REWARD(ref taskId);
            }

            public ushort GetProtocol()
            {
                // Paired with reply 20188 in Execute.
                return 10162;
            }

            public IPKT GetPkt() { return m_pkt; }

            public byte GetCipher()
            {
                return 0;
            }

            public void RPC(ref PacketWriter writer)
            {
                writer.ContentHeader.m_option = 0;
                writer.ContentHeader.m_option |= 1;
                writer.ContentHeader.m_protocol = 10162;
                m_pkt.Serialize(ref writer);
            }
        }
    }
    /// <summary>
    /// Request 10163 with one short icon value; the task finishes on reply 20187.
    /// </summary>
    public class TSK_C_GS_CHANGE_PROFILE_ICON : TransactionTask
    {
        Action<CGS_Status_Info, PKT_GS_C_CHANGE_PROFILE_ICON> m_callback;
        /// <summary>
        /// Stored as given. Nothing here checks its range, so any short value, negative ones
        /// included, goes into the request.
        /// </summary>
        short m_profileIcon;

        public TSK_C_GS_CHANGE_PROFILE_ICON(short profileIcon, Action<CGS_Status_Info, PKT_GS_C_CHANGE_PROFILE_ICON> callback = null)
            : base(10000)
        {
            m_callback = callback;
            m_profileIcon = profileIcon;
        }

        public override void Run()
        {
            // The icon value is read from the field when Run is called, not when the request is
            // sent later.
            m_session.Send(new SND_C_GS_CHANGE_PROFILE_ICON(TaskId, m_profileIcon));
        }

        public override void Timeout()
        {
            if(m_callback != null)
                m_callback(CGS_Status_Info.TIMEOUT_STATUS, default(PKT_GS_C_CHANGE_PROFILE_ICON));
        }

        public override ETransactionResult Execute(ushort protocol, ref PacketReader reader)
        {
            switch (protocol)
            {
                // 20187 is the number below the previous task's 20188, so these two reply numbers
                // must not be swapped when either task is edited.
                case 20187:
                    {
                        PKT_GS_C_CHANGE_PROFILE_ICON pkt = new PKT_GS_C_CHANGE_PROFILE_ICON(ref reader);
                        Global.PacketLogger?.Receive(m_session, protocol, m_session.ConvertProtocol(protocol), pkt);
                        return HANDLE_GS_C_CHANGE_PROFILE_ICON(ref pkt);
                    }
            }

            return ETransactionResult.ER_Progress;
        }
        public ETransactionResult HANDLE_GS_C_CHANGE_PROFILE_ICON(ref PKT_GS_C_CHANGE_PROFILE_ICON pkt)
        {
            if(m_callback != null)
                m_callback((CGS_Status_Info)Enum.Parse(typeof(CGS_Status_Info), pkt.m_result.ToString()), pkt);

            return ETransactionResult.ER_Done;
        }

        private struct SND_C_GS_CHANGE_PROFILE_ICON : ISND
        {
            public PKT_C_GS_CHANGE_PROFILE_ICON m_pkt;

            public SND_C_GS_CHANGE_PROFILE_ICON(int taskId, short profileIcon)
            {
                // taskId and profileIcon are copies local to this constructor, so passing them by
                // ref leaves the task's fields unchanged.
                m_pkt = new PKT_C_GS_CHANGE_PROFILE_ICON(ref taskId, ref profileIcon);
            }

            public ushort GetProtocol()
            {
                return 10163;
            }

            public IPKT GetPkt() { return m_pkt; }

            public byte GetCipher()
            {
                return 0;
            }

            public void RPC(ref PacketWriter writer)
            {
                writer.ContentHeader.m_option = 0;
                writer.ContentHeader.m_option |= 1;
                writer.ContentHeader.m_protocol = 10163;
                m_pkt.Serialize(ref writer);
            }
        }
    }
    /// <summary>
    /// Request 10164 carries a RoomId and a target player id, and the task finishes on reply 20191.
    /// </summary>
    public class TSK_C_GS_GET_VIEW_SERVER_INFO : TransactionTask
    {
        Action<CGS_Status_Info, PKT_GS_C_GET_VIEW_SERVER_INFO> m_callback;
        TypeDefine.RoomId m_roomId;
        long m_targetPlayerID;

        public TSK_C_GS_GET_VIEW_SERVER_INFO(TypeDefine.RoomId roomId, long targetPlayerID, Action<CGS_Status_Info, PKT_GS_C_GET_VIEW_SERVER_INFO> callback = null)
            : base(10000)
        {
            m_callback = callback;
            m_roomId = roomId;
            m_targetPlayerID = targetPlayerID;
        }

        public override void Run()
        {
            // The arguments follow the packet constructor's order: task id, room id, then target
            // player id.
            m_session.Send(new SND_C_GS_GET_VIEW_SERVER_INFO(TaskId, m_roomId, m_targetPlayerID));
        }

        public override void Timeout()
        {
            if(m_callback != null)
                m_callback(CGS_Status_Info.TIMEOUT_STATUS, default(PKT_GS_C_GET_VIEW_SERVER_INFO));
        }

        public override ETransactionResult Execute(ushort protocol, ref PacketReader reader)
        {
            switch (protocol)
            {
                // Only 20191 ends this task; a reply meant for another task type returns
                // ER_Progress here.
                case 20191:
                    {
                        PKT_GS_C_GET_VIEW_SERVER_INFO pkt = new PKT_GS_C_GET_VIEW_SERVER_INFO(ref reader);
                        Global.PacketLogger?.Receive(m_session, protocol, m_session.ConvertProtocol(protocol), pkt);
                        return HANDLE_GS_C_GET_VIEW_SERVER_INFO(ref pkt);
                    }
            }

            return ETransactionResult.ER_Progress;
        }
        public ETransactionResult HANDLE_GS_C_GET_VIEW_SERVER_INFO(ref PKT_GS_C_GET_VIEW_SERVER_INFO pkt)
        {
            if(m_callback != null)
                m_callback((CGS_Status_Info)Enum.Parse(typeof(CGS_Status_Info), pkt.m_result.ToString()), pkt);

            return ETransactionResult.ER_Done;
        }

        private struct SND_C_GS_GET_VIEW_SERVER_INFO : ISND
        {
            public PKT_C_GS_GET_VIEW_SERVER_INFO m_pkt;

            public SND_C_GS_GET_VIEW_SERVER_INFO(int taskId, TypeDefine.RoomId roomId, long targetPlayerID)
            {
                // All three values are parameter copies, so their use by ref cannot change the
                // fields of the task that created this struct.
                m_pkt = new PKT_C_GS_GET_VIEW_SERVER_INFO(ref taskId, ref roomId, ref targetPlayerID);
            }

            public ushort GetProtocol()
            {
                return 10164;
            }

            public IPKT GetPkt() { return m_pkt; }

            public byte GetCipher()
            {
                return 0;
            }

            public void RPC(ref PacketWriter writer)
            {
                writer.ContentHeader.m_option = 0;
                writer.ContentHeader.m_option |= 1;
                writer.ContentHeader.m_protocol = 10164;
                m_pkt.Serialize(ref writer);
            }
        }
    }
    /// <summary>
    /// Request 10165 with one player id; the task finishes on reply 20192.
    /// </summary>
    public class TSK_C_GS_GET_REPLAY_LIST : TransactionTask
    {
        Action<CGS_Status_Info, PKT_GS_C_GET_REPLAY_LIST> m_callback;
        /// <summary>
        /// Copied at construction and sent unchanged when Run is called.
        /// </summary>
        long m_playerID;

        public TSK_C_GS_GET_REPLAY_LIST(long playerID, Action<CGS_Status_Info, PKT_GS_C_GET_REPLAY_LIST> callback = null)
            : base(10000)
        {
            m_callback = callback;
            m_playerID = playerID;
        }

        public override void Run()
        {
            m_session.Send(new SND_C_GS_GET_REPLAY_LIST(TaskId, m_playerID));
        }

        public override void Timeout()
        {
            if(m_callback != null)
                m_callback(CGS_Status_Info.TIMEOUT_STATUS, default(PKT_GS_C_GET_REPLAY_LIST));
        }

        public override ETransactionResult Execute(ushort protocol, ref PacketReader reader)
        {
            switch (protocol)
            {
                case 20192:
                    {
                        PKT_GS_C_GET_REPLAY_LIST pkt = new PKT_GS_C_GET_REPLAY_LIST(ref reader);
                        Global.PacketLogger?.Receive(m_session, protocol, m_session.ConvertProtocol(protocol), pkt);
                        // Reply 20192 is parsed, logged and handed on, and the task then ends with
                        // ER_Done.
                        return HANDLE_GS_C_GET_REPLAY_LIST(ref pkt);
                    }
            }

            return ETransactionResult.ER_Progress;
        }
        public ETransactionResult HANDLE_GS_C_GET_REPLAY_LIST(ref PKT_GS_C_GET_REPLAY_LIST pkt)
        {
            if(m_callback != null)
                m_callback((CGS_Status_Info)Enum.Parse(typeof(CGS_Status_Info), pkt.m_result.ToString()), pkt);

            return ETransactionResult.ER_Done;
        }

        private struct SND_C_GS_GET_REPLAY_LIST : ISND
        {
            public PKT_C_GS_GET_REPLAY_LIST m_pkt;

            public SND_C_GS_GET_REPLAY_LIST(int taskId, long playerID)
            {
                m_pkt = new PKT_C_GS_GET_REPLAY_LIST(ref taskId, ref playerID);
            }

            public ushort GetProtocol()
            {
                return 10165;
            }

            public IPKT GetPkt() { return m_pkt; }

            public byte GetCipher()
            {
                return 0;
            }

            public void RPC(ref PacketWriter writer)
            {
                writer.ContentHeader.m_option = 0;
                writer.ContentHeader.m_option |= 1;
                writer.ContentHeader.m_protocol = 10165;
                m_pkt.Serialize(ref writer);
            }
        }
    }
    /// <summary>
    /// Request 10166 carries a byte list and a ReplayInfo, and the task finishes on reply 20193.
    /// </summary>
    public class TSK_C_GS_SAVE_REPLAY_DATA : TransactionTask
    {
        Action<CGS_Status_Info, PKT_GS_C_SAVE_REPLAY_DATA> m_callback;
        /// <summary>
        /// Holds the caller's list itself, not a copy, so changes the caller makes to it before Run
        /// builds the request are part of what the packet constructor receives.
        /// </summary>
        List<byte> m_binary;
        TypeDefine.ReplayInfo m_info;

        public TSK_C_GS_SAVE_REPLAY_DATA(List<byte> binary, TypeDefine.ReplayInfo info, Action<CGS_Status_Info, PKT_GS_C_SAVE_REPLAY_DATA> callback = null)
            : base(10000)
        {
            m_callback = callback;
            // A null list is stored without a check, and what happens to it is left to the packet
            // constructor when Run is called.
            m_binary = binary;
            m_info = info;
        }

        public override void Run()
        {
            // The list and the info are passed on when Run is called, so their values at that
            // moment are what go into the packet.
            m_session.Send(new SND_C_GS_SAVE_REPLAY_DATA(TaskId, m_binary, m_info));
        }

        public override void Timeout()
        {
            if(m_callback != null)
                m_callback(CGS_Status_Info.TIMEOUT_STATUS, default(PKT_GS_C_SAVE_REPLAY_DATA));
        }

        public override ETransactionResult Execute(ushort protocol, ref PacketReader reader)
        {
            switch (protocol)
            {
                case 20193:
                    {
                        PKT_GS_C_SAVE_REPLAY_DATA pkt = new PKT_GS_C_SAVE_REPLAY_DATA(ref reader);
                        Global.PacketLogger?.Receive(m_session, protocol, m_session.ConvertProtocol(protocol), pkt);
                        return HANDLE_GS_C_SAVE_REPLAY_DATA(ref pkt);
                    }
            }

            return ETransactionResult.ER_Progress;
        }
        public ETransactionResult HANDLE_GS_C_SAVE_REPLAY_DATA(ref PKT_GS_C_SAVE_REPLAY_DATA pkt)
        {
            if(m_callback != null)
                m_callback((CGS_Status_Info)Enum.Parse(typeof(CGS_Status_Info), pkt.m_result.ToString()), pkt);

            return ETransactionResult.ER_Done;
        }

        private struct SND_C_GS_SAVE_REPLAY_DATA : ISND
        {
            public PKT_C_GS_SAVE_REPLAY_DATA m_pkt;

            public SND_C_GS_SAVE_REPLAY_DATA(int taskId, List<byte> binary, TypeDefine.ReplayInfo info)
            {
                // binary is the one argument passed by value instead of by ref. Since List is a
                // reference type, the packet still gets the same list object the task holds.
                m_pkt = new PKT_C_GS_SAVE_REPLAY_DATA(ref taskId, binary, ref info);
            }

            public ushort GetProtocol()
            {
                // Must match the 10166 written by RPC.
                return 10166;
            }

            public IPKT GetPkt() { return m_pkt; }

            public byte GetCipher()
            {
                return 0;
            }

            public void RPC(ref PacketWriter writer)
            {
                writer.ContentHeader.m_option = 0;
                writer.ContentHeader.m_option |= 1;
                writer.ContentHeader.m_protocol = 10166;
                m_pkt.Serialize(ref writer);
            }
        }
    }
    /// <summary>
    /// Request 10167 with one bool flag; the task finishes on reply 20194.
    /// </summary>
    public class TSK_C_GS_CHANGE_REPLAY_AUTO_SAVE : TransactionTask
    {
        Action<CGS_Status_Info, PKT_GS_C_CHANGE_REPLAY_AUTO_SAVE> m_callback;
        /// <summary>
        /// Either value, true or false, is sent as given; the task does not compare it with any
        /// current setting.
        /// </summary>
        bool m_autoSave;

        public TSK_C_GS_CHANGE_REPLAY_AUTO_SAVE(bool autoSave, Action<CGS_Status_Info, PKT_GS_C_CHANGE_REPLAY_AUTO_SAVE> callback = null)
            : base(10000)
        {
            m_callback = callback;
            m_autoSave = autoSave;
        }

        public override void Run()
        {
            m_session.Send(new SND_C_GS_CHANGE_REPLAY_AUTO_SAVE(TaskId, m_autoSave));
        }

        public override void Timeout()
        {
            if(m_callback != null)
                m_callback(CGS_Status_Info.TIMEOUT_STATUS, default(PKT_GS_C_CHANGE_REPLAY_AUTO_SAVE));
        }

        public override ETransactionResult Execute(ushort protocol, ref PacketReader reader)
        {
            switch (protocol)
            {
                // Only 20194 ends this task.
                case 20194:
                    {
                        PKT_GS_C_CHANGE_REPLAY_AUTO_SAVE pkt = new PKT_GS_C_CHANGE_REPLAY_AUTO_SAVE(ref reader);
                        Global.PacketLogger?.Receive(m_session, protocol, m_session.ConvertProtocol(protocol), pkt);
                        return HANDLE_GS_C_CHANGE_REPLAY_AUTO_SAVE(ref pkt);
                    }
            }

            return ETransactionResult.ER_Progress;
        }
        public ETransactionResult HANDLE_GS_C_CHANGE_REPLAY_AUTO_SAVE(ref PKT_GS_C_CHANGE_REPLAY_AUTO_SAVE pkt)
        {
            if(m_callback != null)
                m_callback((CGS_Status_Info)Enum.Parse(typeof(CGS_Status_Info), pkt.m_result.ToString()), pkt);

            return ETransactionResult.ER_Done;
        }

        private struct SND_C_GS_CHANGE_REPLAY_AUTO_SAVE : ISND
        {
            public PKT_C_GS_CHANGE_REPLAY_AUTO_SAVE m_pkt;

            public SND_C_GS_CHANGE_REPLAY_AUTO_SAVE(int taskId, bool autoSave)
            {
                // autoSave is a copy local to this constructor, so the ref pass cannot flip the
                // task's stored flag.
                m_pkt = new PKT_C_GS_CHANGE_REPLAY_AUTO_SAVE(ref taskId, ref autoSave);
            }

            public ushort GetProtocol()
            {
                return 10167;
            }

            public IPKT GetPkt() { return m_pkt; }

            public byte GetCipher()
            {
                return 0;
            }

            public void RPC(ref PacketWriter writer)
            {
                writer.ContentHeader.m_option = 0;
                writer.ContentHeader.m_option |= 1;
                writer.ContentHeader.m_protocol = 10167;
                m_pkt.Serialize(ref writer);
            }
        }
    }
    /// <summary>
    /// Request 10168 with a bool and a slot byte; the task finishes on reply 20195.
    /// </summary>
    public class TSK_C_GS_CHANGE_REPLAY_SHARE : TransactionTask
    {
        Action<CGS_Status_Info, PKT_GS_C_CHANGE_REPLAY_SHARE> m_callback;
        bool m_shared;
        /// <summary>
        /// A byte, so slots 0 through 255 can be sent. Nothing here checks the value against any
        /// limit.
        /// </summary>
        byte m_slot;

        public TSK_C_GS_CHANGE_REPLAY_SHARE(bool shared, byte slot, Action<CGS_Status_Info, PKT_GS_C_CHANGE_REPLAY_SHARE> callback = null)
            : base(10000)
        {
            m_callback = callback;
            m_shared = shared;
            m_slot = slot;
        }

        public override void Run()
        {
            // The arguments follow the packet constructor's order: task id, shared flag, then
            // slot.
            m_session.Send(new SND_C_GS_CHANGE_REPLAY_SHARE(TaskId, m_shared, m_slot));
        }

        public override void Timeout()
        {
            if(m_callback != null)
                m_callback(CGS_Status_Info.TIMEOUT_STATUS, default(PKT_GS_C_CHANGE_REPLAY_SHARE));
        }

        public override ETransactionResult Execute(ushort protocol, ref PacketReader reader)
        {
            switch (protocol)
            {
                case 20195:
                    {
                        PKT_GS_C_CHANGE_REPLAY_SHARE pkt = new PKT_GS_C_CHANGE_REPLAY_SHARE(ref reader);
                        Global.PacketLogger?.Receive(m_session, protocol, m_session.ConvertProtocol(protocol), pkt);
                        return HANDLE_GS_C_CHANGE_REPLAY_SHARE(ref pkt);
                    }
            }

            return ETransactionResult.ER_Progress;
        }
        public ETransactionResult HANDLE_GS_C_CHANGE_REPLAY_SHARE(ref PKT_GS_C_CHANGE_REPLAY_SHARE pkt)
        {
            if(m_callback != null)
                m_callback((CGS_Status_Info)Enum.Parse(typeof(CGS_Status_Info), pkt.m_result.ToString()), pkt);

            return ETransactionResult.ER_Done;
        }

        private struct SND_C_GS_CHANGE_REPLAY_SHARE : ISND
        {
            public PKT_C_GS_CHANGE_REPLAY_SHARE m_pkt;

            public SND_C_GS_CHANGE_REPLAY_SHARE(int taskId, bool shared, byte slot)
            {
                // All three values are copies local to this constructor, so passing them by ref
                // cannot change the task's fields.
                m_pkt = new PKT_C_GS_CHANGE_REPLAY_SHARE(ref taskId, ref shared, ref slot);
            }

            public ushort GetProtocol()
            {
                return 10168;
            }

            public IPKT GetPkt() { return m_pkt; }

            public byte GetCipher()
            {
                return 0;
            }

            public void RPC(ref PacketWriter writer)
            {
                writer.ContentHeader.m_option = 0;
                writer.ContentHeader.m_option |= 1;
                writer.ContentHeader.m_protocol = 10168;
                m_pkt.Serialize(ref writer);
            }
        }
    }
    /// <summary>
    /// Request 10169 with one slot byte; the task finishes on reply 20196, the highest reply number
    /// handled in this file.
    /// </summary>
    public class TSK_C_GS_DELETE_REPLAY : TransactionTask
    {
        Action<CGS_Status_Info, PKT_GS_C_DELETE_REPLAY> m_callback;
        /// <summary>
        /// Any byte value is accepted here without a check, as in the share task above.
        /// </summary>
        byte m_slot;

        public TSK_C_GS_DELETE_REPLAY(byte slot, Action<CGS_Status_Info, PKT_GS_C_DELETE_REPLAY> callback = null)
            : base(10000)
        {
            m_callback = callback;
            m_slot = slot;
        }

        public override void Run()
        {
            m_session.Send(new SND_C_GS_DELETE_REPLAY(TaskId, m_slot));
        }

        public override void Timeout()
        {
            if(m_callback != null)
                m_callback(CGS_Status_Info.TIMEOUT_STATUS, default(PKT_GS_C_DELETE_REPLAY));
        }

        public override ETransactionResult Execute(ushort protocol, ref PacketReader reader)
        {
            switch (protocol)
            {
                // Reply 20196 finishes the task; all other protocols keep it in progress.
                case 20196:
                    {
                        PKT_GS_C_DELETE_REPLAY pkt = new PKT_GS_C_DELETE_REPLAY(ref reader);
                        Global.PacketLogger?.Receive(m_session, protocol, m_session.ConvertProtocol(protocol), pkt);
                        return HANDLE_GS_C_DELETE_REPLAY(ref pkt);
                    }
            }

            return ETransactionResult.ER_Progress;
        }
        public ETransactionResult HANDLE_GS_C_DELETE_REPLAY(ref PKT_GS_C_DELETE_REPLAY pkt)
        {
            if(m_callback != null)
                m_callback((CGS_Status_Info)Enum.Parse(typeof(CGS_Status_Info), pkt.m_result.ToString()), pkt);

            // As with every handler here, the task ends whether the status reports success or
            // failure, so it is up to the callback to act on a failed deletion.
            return ETransactionResult.ER_Done;
        }

        private struct SND_C_GS_DELETE_REPLAY : ISND
        {
            public PKT_C_GS_DELETE_REPLAY m_pkt;

            public SND_C_GS_DELETE_REPLAY(int taskId, byte slot)
            {
                m_pkt = new PKT_C_GS_DELETE_REPLAY(ref taskId, ref slot);
            }

            public ushort GetProtocol()
            {
                return 10169;
            }

            public IPKT GetPkt() { return m_pkt; }

            public byte GetCipher()
            {
                return 0;
            }

            public void RPC(ref PacketWriter writer)
            {
                writer.ContentHeader.m_option = 0;
                writer.ContentHeader.m_option |= 1;
                writer.ContentHeader.m_protocol = 10169;
                // Must match the 10169 returned by GetProtocol.
                m_pkt.Serialize(ref writer);
            }
        }
    }
}
