namespace TalnoLia
{
    /// <summary>
    /// 전역으로 전달되는 클래스
    /// </summary>
    public static class Global
    {
        /// <summary>
        /// 패킷 히스토리용 로거객체입니다.
        /// </summary>
        public static PacketLogger PacketLogger = null;
    }
}
