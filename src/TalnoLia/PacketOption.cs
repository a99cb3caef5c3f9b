namespace TalnoLia
{
    /// <summary>
    /// Content header option bits (ContentHeader.m_option), as the rank list tasks name them.
    /// </summary>
    public enum PACKET_OPTION : ushort
    {
        NONE = Definition.CONTENT_HEADER_OPTION_NORMAL,
        REQUEST_TASK = Definition.CONTENT_HEADER_OPTION_TRANSACTION_TASK,
    }
}
