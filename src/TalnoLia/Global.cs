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

        /// <summary>
        /// Cipher byte of a packet (NetHeader.m_cipher).
        /// </summary>
        public enum PACKET_CIPHER_LEVEL : byte
        {
            /// <summary>
            /// Tied to Definition.NOT_ENCRYPT, so NONE is the header byte 0.
            /// </summary>
            NONE = Definition.NOT_ENCRYPT,
        }
    }
}
