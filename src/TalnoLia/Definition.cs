using System;
using System.Collections.Generic;

namespace TalnoLia
{
    /// <summary>
    /// SD_RECEIVE, SD_SEND and SD_BOTH equal SocketShutdown.Receive, Send and Both (0, 1, 2).
    /// ID_INVALID is 0, so valid ids start at ID_START = 1.
    /// </summary>
    public class Definition
    {
        /// <summary>
        /// Bool List
        /// </summary>
        public const int TRUE = 1;
        public const int FALSE = 0;

        /// <summary>
        /// Invalid return value
        /// </summary>
        public const int INVALID_RESULT = -1;

        /// <summary>
        /// Invalid Id
        /// </summary>
        public const int ID_INVALID = 0;

        /// <summary>
        /// Start Id
        /// </summary>
        public const int ID_START = 1;

        /// <summary>
        /// Shutdown socket message - recv
        /// </summary>
        public const int SD_RECEIVE = 0;

        /// <summary>
        /// Shutdown socket message - send
        /// </summary>
        public const int SD_SEND = 1;

        /// <summary>
        /// Shutdown socket message - both
        /// </summary>
        public const int SD_BOTH = 2;

        /// <summary>
        /// Not Encrypt option
        /// </summary>
        public const byte NOT_ENCRYPT = 0;

        /// <summary>
        /// Encrypt option
        /// </summary>
        public const byte ARC4_CIPHER = 1;

        /// <summary>
        /// Single receive buffer size
        /// </summary>
        public const ushort NET_BUFFER_SIZE = 2048;

        /// <summary>
        /// Send Pending Queue의 최대 수 (총 외부 사용자 수)
        /// </summary>
        public const int MAX_USER_SEND_PENDING_QUEUE_COUNT = 128;

        /// <summary>
        /// Packet contens header tag value
        /// </summary>
        public const ushort CONTENT_HEADER_OPTION_NORMAL = 0;
        /// <summary>
        /// Content options are single bits (1, 2, 4, 8) and can be combined with |. For example
        /// TRANSACTION_TASK | COMPRESS = 9. NORMAL (0) means no bit is set.
        /// </summary>
        public const ushort CONTENT_HEADER_OPTION_TRANSACTION_TASK = 1;
        public const ushort CONTENT_HEADER_OPTION_CUSTOM = 2;
        public const ushort CONTENT_HEADER_OPTION_DIRECT_HANDLING = 4;
        /// <summary>
        /// The body after the content header is zlib-compressed (PacketWriter.PostBuild compresses,
        /// Session.ParsePacket inflates).
        /// </summary>
        public const ushort CONTENT_HEADER_OPTION_COMPRESS = 8;

    }
}
