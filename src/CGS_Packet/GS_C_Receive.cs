/*
 * Routes incoming messages, identified by a ushort protocol code, to typed handlers. A caller can
 * ask IsExist whether a code is known, or call Invoke directly, which repeats that check and then
 * switches on the code to a private Deserialize method. That method builds the matching PKT_
 * packet from the supplied PacketReader, gives it to the global packet logger when one is set, and
 * passes it to the matching Handle_ method on the GS_C_ReceiveHandle given at construction. The
 * receiver and the owning session are fixed at construction and shared by all dispatch calls.
 */
using System.Net.Sockets;
using TalnoLia;

namespace CGS_Packet
{
    public class GS_C_Receive
    {
        /// <summary>
        /// Session this dispatcher belongs to. It is used only when logging, both as the logged
        /// session and to turn the numeric code into a loggable form through ConvertProtocol. It
        /// must be non-null whenever Global.PacketLogger is set, or logging a packet throws.
        /// </summary>
        TalnoLia.SessionObject m_owner = null;
        /// <summary>
        /// Target for decoded packets. The Deserialize methods call it unconditionally, so it must
        /// be non-null before the first Invoke, or dispatch throws after the packet has already
        /// been read and logged.
        /// </summary>
        GS_C_ReceiveHandle m_receiver = null;

        /// <summary>
        /// Stores both dependencies without checking them. There is no setter, so the receiver and
        /// owner stay the same for this object's lifetime.
        /// </summary>
        public GS_C_Receive(GS_C_ReceiveHandle receiver, TalnoLia.SessionObject owner)
        {
            m_receiver = receiver;
            m_owner = owner;
        }
        
        /// <summary>
        /// Membership test for the codes this dispatcher can decode; it has no side effects and
        /// never touches a reader. This list must stay identical to the cases in Invoke. A code
        /// listed here but missing there makes Invoke fall through and return false. A code missing
        /// here makes Invoke reject it before its switch is reached.
        /// </summary>
        public bool IsExist(ushort protocol)
        {
            // Codes are not contiguous. Gaps such as 20002 through 20112, or 20114, fall out of
            // the switch to the false return below.
            switch (protocol)
            {
                case 20000: return true;
                case 20001: return true;
                case 20113: return true;
                case 20115: return true;
                case 20116: return true;
                case 20118: return true;
                case 20119: return true;
                case 20122: return true;
                case 20123: return true;
                case 20124: return true;
                case 20125: return true;
                case 20126: return true;
                case 20127: return true;
                case 20128: return true;
                case 20129: return true;
                case 20145: return true;
                case 20146: return true;
                case 20147: return true;
                case 20155: return true;
                case 20160: return true;
                case 20161: return true;
                case 20164: return true;
                case 20167: return true;
                case 20168: return true;
                case 20170: return true;
                case 20173: return true;
                case 20174: return true;
                case 20175: return true;
                case 20176: return true;
                case 20177: return true;
                case 20178: return true;
                case 20179: return true;
                case 20181: return true;
                case 20183: return true;
                case 20184: return true;
                case 20185: return true;
                case 20189: return true;
                case 20190: return true;
                case 20197: return true;
                case 20200: return true;
            }
            // Any code outside the list, including 0 and 65535, is reported as unknown.
            return false;
        }

        /// <summary>
        /// Dispatches one received message. For an unknown code it returns false without reading
        /// from pr; otherwise it decodes, logs and handles the message synchronously, then returns
        /// true. Exceptions from packet construction, the logger or the handler are not caught, so
        /// they reach the caller and no value is returned.
        /// </summary>
        public bool Invoke(ushort protocol, TalnoLia.PacketReader pr)
        {
            // The early exit leaves the reader untouched for unknown codes, so the caller still
            // controls its position and can decide how to skip or reject the message.
            if (!IsExist(protocol)) { return false; }
            // Example: protocol 20129 passes IsExist, matches its case here and runs
            // Deserialize_GS_C_START_INGAME. The method returns true once the receiver's
            // Handle_GS_C_START_INGAME has returned.
            switch (protocol)
            {
                // To add a message, add its code here and in IsExist, write a matching Deserialize
                // method, and give GS_C_ReceiveHandle a Handle_ method for the new packet type.
                case 20000: Deserialize_GS_C_SESSION_CLOSE(protocol, pr); return true;
                case 20001: Deserialize_GS_C_PING(protocol, pr); return true;
                case 20113: Deserialize_GS_C_START_MATCHING_OTHER(protocol, pr); return true;
                case 20115: Deserialize_GS_C_STOP_MATCHING_OTHER(protocol, pr); return true;
                case 20116: Deserialize_GS_C_COMPLETE_MATCHING(protocol, pr); return true;
                case 20118: Deserialize_GS_C_INCOMING_BE_INVITED_GROUP(protocol, pr); return true;
                case 20119: Deserialize_GS_C_BE_INVITED_GROUP(protocol, pr); return true;
                case 20122: Deserialize_GS_C_CHANGED_GROUP_MASTER(protocol, pr); return true;
                case 20123: Deserialize_GS_C_ENTER_GROUP_MEMBER(protocol, pr); return true;
                case 20124: Deserialize_GS_C_LEAVE_GROUP_MEMBER(protocol, pr); return true;
                case 20125: Deserialize_GS_C_WAITROOM_CHANGE_ITEM(protocol, pr); return true;
                case 20126: Deserialize_GS_C_WAITROOM_PRESET_CHANGE(protocol, pr); return true;
                case 20127: Deserialize_GS_C_WAITROOM_READY(protocol, pr); return true;
                case 20128: Deserialize_GS_C_WAITROOM_CANCEL_READY(protocol, pr); return true;
                case 20129: Deserialize_GS_C_START_INGAME(protocol, pr); return true;
                case 20145: Deserialize_GS_C_CARDS_RECEIVED(protocol, pr); return true;
                case 20146: Deserialize_GS_C_NEW_REQUESTING_CARD(protocol, pr); return true;
                case 20147: Deserialize_GS_C_CLAN_CHAT_MESSAGE(protocol, pr); return true;
                case 20155: Deserialize_GS_C_APPLY_CLAN_APPLICATION_RESULT(protocol, pr); return true;
                case 20160: Deserialize_GS_C_SOCIAL_ELO_SCORE_SYNC(protocol, pr); return true;
                case 20161: Deserialize_GS_C_RECOMMAND_FRIEND_LIST(protocol, pr); return true;
                case 20164: Deserialize_GS_C_BE_INVITE_FRIEND(protocol, pr); return true;
                case 20167: Deserialize_GS_C_SYNC_CONNECT_STATE_FRIEND(protocol, pr); return true;
                case 20168: Deserialize_GS_C_INVITE_ACCEPT_FRIEND(protocol, pr); return true;
                case 20170: Deserialize_GS_C_SYNC_CHANGE_CLAN_AUTHORITY(protocol, pr); return true;
                case 20173: Deserialize_GS_C_SYNC_CLAN_CREATE_PUBLIC_GROUP(protocol, pr); return true;
                case 20174: Deserialize_GS_C_SYNC_FRIEND_CREATE_PUBLIC_GROUP(protocol, pr); return true;
                case 20175: Deserialize_GS_C_SYNC_CLAN_PUBLIC_GROUP(protocol, pr); return true;
                case 20176: Deserialize_GS_C_SYNC_FRIEND_PUBLIC_GROUP(protocol, pr); return true;
                case 20177: Deserialize_GS_C_END_SEASON(protocol, pr); return true;
                case 20178: Deserialize_GS_C_NEW_SEASON(protocol, pr); return true;
                case 20179: Deserialize_GS_C_BE_DEPORTED_CLAN(protocol, pr); return true;
                case 20181: Deserialize_GS_C_SYNC_INVITE_CLAN(protocol, pr); return true;
                case 20183: Deserialize_GS_C_SYNC_CARD_RECEIVE(protocol, pr); return true;
                case 20184: Deserialize_GS_C_TAKE_REQUEST_CARD(protocol, pr); return true;
                case 20185: Deserialize_GS_C_SYNC_CHAT(protocol, pr); return true;
                case 20189: Deserialize_GS_C_SYNC_WATCH_GAME(protocol, pr); return true;
                case 20190: Deserialize_GS_C_SYNC_WATCH_GAME_CLOSE(protocol, pr); return true;
                case 20197: Deserialize_GS_C_SYNC_CHANGE_CLAN_MASTER(protocol, pr); return true;
                case 20200: Deserialize_GS_C_SYNC_CLAN_SCORE_CHANGE(protocol, pr); return true;
            }
            // Reached only if a code passes IsExist but has no case above.
            return false;
        }

        /// <summary>
        /// Follows the same three steps as the other Deserialize methods: construct the packet from
        /// the reader, log it when a logger is set, then hand it to the receiver. A session-close
        /// packet is therefore logged before its handler runs.
        /// </summary>
        void Deserialize_GS_C_SESSION_CLOSE(ushort protocol, TalnoLia.PacketReader reader)
        {
            // The packet constructor takes the reader by ref and builds recv from it. If
            // construction throws, nothing is logged and the handler is not called.
            PKT_GS_C_SESSION_CLOSE recv = new PKT_GS_C_SESSION_CLOSE(ref reader);
            // Global.PacketLogger is read on each call, so setting or clearing it at runtime takes
            // effect on the next packet. ConvertProtocol is evaluated only when a logger exists.
            if (Global.PacketLogger != null) { Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), recv); }
            // The handler runs last, after logging, so a handler that throws still leaves a log
            // entry for this packet.
            m_receiver.Handle_GS_C_SESSION_CLOSE(recv);
        }

        /// <summary>
        /// Routed from case 20001 in Invoke. The logger receives both the raw code and the owner's
        /// converted form of it.
        /// </summary>
        void Deserialize_GS_C_PING(ushort protocol, TalnoLia.PacketReader reader)
        {
            PKT_GS_C_PING recv = new PKT_GS_C_PING(ref reader);
            if (Global.PacketLogger != null) { Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), recv); }
            m_receiver.Handle_GS_C_PING(recv);
        }

        /// <summary>
        /// Matching start and stop notices arrive under separate codes, 20113 and 20115, each with
        /// its own packet type and handler method.
        /// </summary>
        void Deserialize_GS_C_START_MATCHING_OTHER(ushort protocol, TalnoLia.PacketReader reader)
        {
            PKT_GS_C_START_MATCHING_OTHER recv = new PKT_GS_C_START_MATCHING_OTHER(ref reader);
            if (Global.PacketLogger != null) { Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), recv); }
            m_receiver.Handle_GS_C_START_MATCHING_OTHER(recv);
        }

        void Deserialize_GS_C_STOP_MATCHING_OTHER(ushort protocol, TalnoLia.PacketReader reader)
        {
            PKT_GS_C_STOP_MATCHING_OTHER recv = new PKT_GS_C_STOP_MATCHING_OTHER(ref reader);
            if (Global.PacketLogger != null) { Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), recv); }
            m_receiver.Handle_GS_C_STOP_MATCHING_OTHER(recv);
        }

        /// <summary>
        /// Decoding happens before logging, so the logger receives a constructed packet object
        /// rather than raw bytes.
        /// </summary>
        void Deserialize_GS_C_COMPLETE_MATCHING(ushort protocol, TalnoLia.PacketReader reader)
        {
            PKT_GS_C_COMPLETE_MATCHING recv = new PKT_GS_C_COMPLETE_MATCHING(ref reader);
            if (Global.PacketLogger != null) { Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), recv); }
            m_receiver.Handle_GS_C_COMPLETE_MATCHING(recv);
        }

        /// <summary>
        /// The incoming-invite and invite packets (20118 and 20119) are distinct types with
        /// separate handlers. Neither method inspects the packet's contents here.
        /// </summary>
        void Deserialize_GS_C_INCOMING_BE_INVITED_GROUP(ushort protocol, TalnoLia.PacketReader reader)
        {
            PKT_GS_C_INCOMING_BE_INVITED_GROUP recv = new PKT_GS_C_INCOMING_BE_INVITED_GROUP(ref reader);
            if (Global.PacketLogger != null) { Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), recv); }
            m_receiver.Handle_GS_C_INCOMING_BE_INVITED_GROUP(recv);
        }

        void Deserialize_GS_C_BE_INVITED_GROUP(ushort protocol, TalnoLia.PacketReader reader)
        {
            PKT_GS_C_BE_INVITED_GROUP recv = new PKT_GS_C_BE_INVITED_GROUP(ref reader);
            if (Global.PacketLogger != null) { Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), recv); }
            m_receiver.Handle_GS_C_BE_INVITED_GROUP(recv);
        }

        /// <summary>
        /// This layer does no validation of packet fields; any checks on the decoded values are
        /// left to the receiver's handler.
        /// </summary>
        void Deserialize_GS_C_CHANGED_GROUP_MASTER(ushort protocol, TalnoLia.PacketReader reader)
        {
            PKT_GS_C_CHANGED_GROUP_MASTER recv = new PKT_GS_C_CHANGED_GROUP_MASTER(ref reader);
            if (Global.PacketLogger != null) { Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), recv); }
            m_receiver.Handle_GS_C_CHANGED_GROUP_MASTER(recv);
        }

        void Deserialize_GS_C_ENTER_GROUP_MEMBER(ushort protocol, TalnoLia.PacketReader reader)
        {
            PKT_GS_C_ENTER_GROUP_MEMBER recv = new PKT_GS_C_ENTER_GROUP_MEMBER(ref reader);
            if (Global.PacketLogger != null) { Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), recv); }
            m_receiver.Handle_GS_C_ENTER_GROUP_MEMBER(recv);
        }

        void Deserialize_GS_C_LEAVE_GROUP_MEMBER(ushort protocol, TalnoLia.PacketReader reader)
        {
            PKT_GS_C_LEAVE_GROUP_MEMBER recv = new PKT_GS_C_LEAVE_GROUP_MEMBER(ref reader);
            if (Global.PacketLogger != null) { Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), recv); }
            m_receiver.Handle_GS_C_LEAVE_GROUP_MEMBER(recv);
        }

        /// <summary>
        /// The four waitroom codes, 20125 to 20128, sit next to each other in the switch, and each
        /// decodes to its own packet type.
        /// </summary>
        void Deserialize_GS_C_WAITROOM_CHANGE_ITEM(ushort protocol, TalnoLia.PacketReader reader)
        {
            PKT_GS_C_WAITROOM_CHANGE_ITEM recv = new PKT_GS_C_WAITROOM_CHANGE_ITEM(ref reader);
            if (Global.PacketLogger != null) { Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), recv); }
            m_receiver.Handle_GS_C_WAITROOM_CHANGE_ITEM(recv);
        }

        void Deserialize_GS_C_WAITROOM_PRESET_CHANGE(ushort protocol, TalnoLia.PacketReader reader)
        {
            PKT_GS_C_WAITROOM_PRESET_CHANGE recv = new PKT_GS_C_WAITROOM_PRESET_CHANGE(ref reader);
            if (Global.PacketLogger != null) { Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), recv); }
            m_receiver.Handle_GS_C_WAITROOM_PRESET_CHANGE(recv);
        }

        void Deserialize_GS_C_WAITROOM_READY(ushort protocol, TalnoLia.PacketReader reader)
        {
            PKT_GS_C_WAITROOM_READY recv = new PKT_GS_C_WAITROOM_READY(ref reader);
            if (Global.PacketLogger != null) { Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), recv); }
            m_receiver.Handle_GS_C_WAITROOM_READY(recv);
        }

        void Deserialize_GS_C_WAITROOM_CANCEL_READY(ushort protocol, TalnoLia.PacketReader reader)
        {
            PKT_GS_C_WAITROOM_CANCEL_READY recv = new PKT_GS_C_WAITROOM_CANCEL_READY(ref reader);
            if (Global.PacketLogger != null) { Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), recv); }
            m_receiver.Handle_GS_C_WAITROOM_CANCEL_READY(recv);
        }

        /// <summary>
        /// Its code, 20129, ends the contiguous run that starts at 20122.
        /// </summary>
        void Deserialize_GS_C_START_INGAME(ushort protocol, TalnoLia.PacketReader reader)
        {
            PKT_GS_C_START_INGAME recv = new PKT_GS_C_START_INGAME(ref reader);
            if (Global.PacketLogger != null) { Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), recv); }
            m_receiver.Handle_GS_C_START_INGAME(recv);
        }

        /// <summary>
        /// Card-related messages use codes 20145, 20146, 20183 and 20184, which are spread across
        /// the table rather than grouped.
        /// </summary>
        void Deserialize_GS_C_CARDS_RECEIVED(ushort protocol, TalnoLia.PacketReader reader)
        {
            PKT_GS_C_CARDS_RECEIVED recv = new PKT_GS_C_CARDS_RECEIVED(ref reader);
            if (Global.PacketLogger != null) { Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), recv); }
            m_receiver.Handle_GS_C_CARDS_RECEIVED(recv);
        }

        void Deserialize_GS_C_NEW_REQUESTING_CARD(ushort protocol, TalnoLia.PacketReader reader)
        {
            PKT_GS_C_NEW_REQUESTING_CARD recv = new PKT_GS_C_NEW_REQUESTING_CARD(ref reader);
            if (Global.PacketLogger != null) { Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), recv); }
            m_receiver.Handle_GS_C_NEW_REQUESTING_CARD(recv);
        }

        /// <summary>
        /// Chat arrives under two codes: 20147 for this method and 20185 for
        /// Deserialize_GS_C_SYNC_CHAT, each with its own handler.
        /// </summary>
        void Deserialize_GS_C_CLAN_CHAT_MESSAGE(ushort protocol, TalnoLia.PacketReader reader)
        {
            PKT_GS_C_CLAN_CHAT_MESSAGE recv = new PKT_GS_C_CLAN_CHAT_MESSAGE(ref reader);
            if (Global.PacketLogger != null) { Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), recv); }
            m_receiver.Handle_GS_C_CLAN_CHAT_MESSAGE(recv);
        }

        void Deserialize_GS_C_APPLY_CLAN_APPLICATION_RESULT(ushort protocol, TalnoLia.PacketReader reader)
        {
            PKT_GS_C_APPLY_CLAN_APPLICATION_RESULT recv = new PKT_GS_C_APPLY_CLAN_APPLICATION_RESULT(ref reader);
            if (Global.PacketLogger != null) { Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), recv); }
            m_receiver.Handle_GS_C_APPLY_CLAN_APPLICATION_RESULT(recv);
        }

        /// <summary>
        /// Runs on whatever thread calls Invoke. This class adds no locking around the receiver or
        /// the logger.
        /// </summary>
        void Deserialize_GS_C_SOCIAL_ELO_SCORE_SYNC(ushort protocol, TalnoLia.PacketReader reader)
        {
            PKT_GS_C_SOCIAL_ELO_SCORE_SYNC recv = new PKT_GS_C_SOCIAL_ELO_SCORE_SYNC(ref reader);
            if (Global.PacketLogger != null) { Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), recv); }
            m_receiver.Handle_GS_C_SOCIAL_ELO_SCORE_SYNC(recv);
        }

        /// <summary>
        /// Dispatched from case 20161. The method returns nothing, so Invoke reports success as
        /// soon as this returns.
        /// </summary>
        void Deserialize_GS_C_RECOMMAND_FRIEND_LIST(ushort protocol, TalnoLia.PacketReader reader)
        {
            PKT_GS_C_RECOMMAND_FRIEND_LIST recv = new PKT_GS_C_RECOMMAND_FRIEND_LIST(ref reader);
            if (Global.PacketLogger != null) { Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), recv); }
            m_receiver.Handle_GS_C_RECOMMAND_FRIEND_LIST(recv);
        }

        void Deserialize_GS_C_BE_INVITE_FRIEND(ushort protocol, TalnoLia.PacketReader reader)
        {
            PKT_GS_C_BE_INVITE_FRIEND recv = new PKT_GS_C_BE_INVITE_FRIEND(ref reader);
            if (Global.PacketLogger != null) { Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), recv); }
            m_receiver.Handle_GS_C_BE_INVITE_FRIEND(recv);
        }

        /// <summary>
        /// The friend updates (20164, 20167 and 20168) follow the same pattern, and none of them
        /// uses m_owner except for logging.
        /// </summary>
        void Deserialize_GS_C_SYNC_CONNECT_STATE_FRIEND(ushort protocol, TalnoLia.PacketReader reader)
        {
            PKT_GS_C_SYNC_CONNECT_STATE_FRIEND recv = new PKT_GS_C_SYNC_CONNECT_STATE_FRIEND(ref reader);
            if (Global.PacketLogger != null) { Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), recv); }
            m_receiver.Handle_GS_C_SYNC_CONNECT_STATE_FRIEND(recv);
        }

        void Deserialize_GS_C_INVITE_ACCEPT_FRIEND(ushort protocol, TalnoLia.PacketReader reader)
        {
            PKT_GS_C_INVITE_ACCEPT_FRIEND recv = new PKT_GS_C_INVITE_ACCEPT_FRIEND(ref reader);
            if (Global.PacketLogger != null) { Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), recv); }
            m_receiver.Handle_GS_C_INVITE_ACCEPT_FRIEND(recv);
        }

        void Deserialize_GS_C_SYNC_CHANGE_CLAN_AUTHORITY(ushort protocol, TalnoLia.PacketReader reader)
        {
            PKT_GS_C_SYNC_CHANGE_CLAN_AUTHORITY recv = new PKT_GS_C_SYNC_CHANGE_CLAN_AUTHORITY(ref reader);
            if (Global.PacketLogger != null) { Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), recv); }
            m_receiver.Handle_GS_C_SYNC_CHANGE_CLAN_AUTHORITY(recv);
        }

        /// <summary>
        /// The four public-group sync codes, 20173 to 20176, form a contiguous run split between
        /// clan and friend variants.
        /// </summary>
        void Deserialize_GS_C_SYNC_CLAN_CREATE_PUBLIC_GROUP(ushort protocol, TalnoLia.PacketReader reader)
        {
            PKT_GS_C_SYNC_CLAN_CREATE_PUBLIC_GROUP recv = new PKT_GS_C_SYNC_CLAN_CREATE_PUBLIC_GROUP(ref reader);
            if (Global.PacketLogger != null) { Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), recv); }
            m_receiver.Handle_GS_C_SYNC_CLAN_CREATE_PUBLIC_GROUP(recv);
        }

        void Deserialize_GS_C_SYNC_FRIEND_CREATE_PUBLIC_GROUP(ushort protocol, TalnoLia.PacketReader reader)
        {
            PKT_GS_C_SYNC_FRIEND_CREATE_PUBLIC_GROUP recv = new PKT_GS_C_SYNC_FRIEND_CREATE_PUBLIC_GROUP(ref reader);
            if (Global.PacketLogger != null) { Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), recv); }
            m_receiver.Handle_GS_C_SYNC_FRIEND_CREATE_PUBLIC_GROUP(recv);
        }

        void Deserialize_GS_C_SYNC_CLAN_PUBLIC_GROUP(ushort protocol, TalnoLia.PacketReader reader)
        {
            PKT_GS_C_SYNC_CLAN_PUBLIC_GROUP recv = new PKT_GS_C_SYNC_CLAN_PUBLIC_GROUP(ref reader);
            if (Global.PacketLogger != null) { Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), recv); }
            m_receiver.Handle_GS_C_SYNC_CLAN_PUBLIC_GROUP(recv);
        }

        void Deserialize_GS_C_SYNC_FRIEND_PUBLIC_GROUP(ushort protocol, TalnoLia.PacketReader reader)
        {
            PKT_GS_C_SYNC_FRIEND_PUBLIC_GROUP recv = new PKT_GS_C_SYNC_FRIEND_PUBLIC_GROUP(ref reader);
            if (Global.PacketLogger != null) { Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), recv); }
            m_receiver.Handle_GS_C_SYNC_FRIEND_PUBLIC_GROUP(recv);
        }

        /// <summary>
        /// End-season and new-season notices are separate codes, 20177 and 20178, so a handler sees
        /// them as two calls in whatever order they arrive.
        /// </summary>
        void Deserialize_GS_C_END_SEASON(ushort protocol, TalnoLia.PacketReader reader)
        {
            PKT_GS_C_END_SEASON recv = new PKT_GS_C_END_SEASON(ref reader);
            if (Global.PacketLogger != null) { Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), recv); }
            m_receiver.Handle_GS_C_END_SEASON(recv);
        }

        void Deserialize_GS_C_NEW_SEASON(ushort protocol, TalnoLia.PacketReader reader)
        {
            PKT_GS_C_NEW_SEASON recv = new PKT_GS_C_NEW_SEASON(ref reader);
            if (Global.PacketLogger != null) { Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), recv); }
            m_receiver.Handle_GS_C_NEW_SEASON(recv);
        }

        /// <summary>
        /// Nothing here closes or changes the session; any consequence of this packet is left to
        /// the receiver's handler.
        /// </summary>
        void Deserialize_GS_C_BE_DEPORTED_CLAN(ushort protocol, TalnoLia.PacketReader reader)
        {
            PKT_GS_C_BE_DEPORTED_CLAN recv = new PKT_GS_C_BE_DEPORTED_CLAN(ref reader);
            if (Global.PacketLogger != null) { Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), recv); }
            m_receiver.Handle_GS_C_BE_DEPORTED_CLAN(recv);
        }

        void Deserialize_GS_C_SYNC_INVITE_CLAN(ushort protocol, TalnoLia.PacketReader reader)
        {
            PKT_GS_C_SYNC_INVITE_CLAN recv = new PKT_GS_C_SYNC_INVITE_CLAN(ref reader);
            if (Global.PacketLogger != null) { Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), recv); }
            m_receiver.Handle_GS_C_SYNC_INVITE_CLAN(recv);
        }

        /// <summary>
        /// Dispatched from case 20183. The packet is passed to one handler method and is not stored
        /// by this class.
        /// </summary>
        void Deserialize_GS_C_SYNC_CARD_RECEIVE(ushort protocol, TalnoLia.PacketReader reader)
        {
            PKT_GS_C_SYNC_CARD_RECEIVE recv = new PKT_GS_C_SYNC_CARD_RECEIVE(ref reader);
            if (Global.PacketLogger != null) { Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), recv); }
            m_receiver.Handle_GS_C_SYNC_CARD_RECEIVE(recv);
        }

        void Deserialize_GS_C_TAKE_REQUEST_CARD(ushort protocol, TalnoLia.PacketReader reader)
        {
            PKT_GS_C_TAKE_REQUEST_CARD recv = new PKT_GS_C_TAKE_REQUEST_CARD(ref reader);
            if (Global.PacketLogger != null) { Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), recv); }
            m_receiver.Handle_GS_C_TAKE_REQUEST_CARD(recv);
        }

        void Deserialize_GS_C_SYNC_CHAT(ushort protocol, TalnoLia.PacketReader reader)
        {
            PKT_GS_C_SYNC_CHAT recv = new PKT_GS_C_SYNC_CHAT(ref reader);
            if (Global.PacketLogger != null) { Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), recv); }
            m_receiver.Handle_GS_C_SYNC_CHAT(recv);
        }

        /// <summary>
        /// Watch-game start and close use codes 20189 and 20190 and are decoded independently; this
        /// class keeps no state linking them.
        /// </summary>
        void Deserialize_GS_C_SYNC_WATCH_GAME(ushort protocol, TalnoLia.PacketReader reader)
        {
            PKT_GS_C_SYNC_WATCH_GAME recv = new PKT_GS_C_SYNC_WATCH_GAME(ref reader);
            if (Global.PacketLogger != null) { Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), recv); }
            m_receiver.Handle_GS_C_SYNC_WATCH_GAME(recv);
        }

        void Deserialize_GS_C_SYNC_WATCH_GAME_CLOSE(ushort protocol, TalnoLia.PacketReader reader)
        {
            PKT_GS_C_SYNC_WATCH_GAME_CLOSE recv = new PKT_GS_C_SYNC_WATCH_GAME_CLOSE(ref reader);
            if (Global.PacketLogger != null) { Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), recv); }
            m_receiver.Handle_GS_C_SYNC_WATCH_GAME_CLOSE(recv);
        }

        /// <summary>
        /// The clan master change (20197) is a different code from the group master change at
        /// 20122, and the two go to different handlers.
        /// </summary>
        void Deserialize_GS_C_SYNC_CHANGE_CLAN_MASTER(ushort protocol, TalnoLia.PacketReader reader)
        {
            PKT_GS_C_SYNC_CHANGE_CLAN_MASTER recv = new PKT_GS_C_SYNC_CHANGE_CLAN_MASTER(ref reader);
            if (Global.PacketLogger != null) { Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), recv); }
            m_receiver.Handle_GS_C_SYNC_CHANGE_CLAN_MASTER(recv);
        }

        /// <summary>
        /// Highest code in the table, 20200. A new code needs an entry in IsExist, a case in Invoke
        /// and a new method like this one.
        /// </summary>
        void Deserialize_GS_C_SYNC_CLAN_SCORE_CHANGE(ushort protocol, TalnoLia.PacketReader reader)
        {
            PKT_GS_C_SYNC_CLAN_SCORE_CHANGE recv = new PKT_GS_C_SYNC_CLAN_SCORE_CHANGE(ref reader);
            if (Global.PacketLogger != null) { Global.PacketLogger.Receive(m_owner, protocol, m_owner.ConvertProtocol(protocol), recv); }
            m_receiver.Handle_GS_C_SYNC_CLAN_SCORE_CHANGE(recv);
        }
    }
}
