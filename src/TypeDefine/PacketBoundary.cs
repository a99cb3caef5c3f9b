using TalnoLia;

namespace TypeDefine
{
    /// <summary>
    /// Protocol index ranges, inclusive at both ends and adjacent. Each range starts one past the
    /// end of the previous one.
    /// </summary>
    public static class PacketBoundary
    {
        // 에이전트의 프로토콜 인덱스 영역
        public static int START_AGENT_PROTOCOL_INDEX = 1;
        public static int END_AGENT_PROTOCOL_INDEX = 10000;

        // 게임의 프로토콜 인덱스 영역
        public static int START_GAME_PROTOCOL_INDEX = 10001;
        public static int END_GAME_PROTOCOL_INDEX = 30000;

        // 호스트의 프로토콜 인덱스 영역
        public static int START_HOST_PROTOCOL_INDEX = 30001;
        public static int END_HOST_PROTOCOL_INDEX = 50000;
    }
}
