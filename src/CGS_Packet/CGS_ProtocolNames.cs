namespace CGS_Packet
{
    /// <summary>
    /// Game server request numbers under the names the player tasks use; the values are CGS_Protocol's.
    /// </summary>
    public enum PROTOCOL_C_GS
    {
        PROTOCOL_C_GS_DEVELOPMENT_CHEAT_CHANGE_ELOSCORE_REQ = (int)CGS_Protocol.C_GS_DEVELOPMENT_CHEAT_CHANGE_ELOSCORE,
        PROTOCOL_C_GS_GET_PLAYER_ADDITIONAL_DATA_REQ = (int)CGS_Protocol.C_GS_GET_PLAYER_ADDITIONAL_DATA,
        PROTOCOL_C_GS_GET_PLAYER_DATA_REQ = (int)CGS_Protocol.C_GS_GET_PLAYER_DATA,
        PROTOCOL_C_GS_GET_PLAYER_POST_DATA_REQ = (int)CGS_Protocol.C_GS_GET_PLAYER_POST_DATA,
        PROTOCOL_C_GS_GET_PLAYER_POST_ITEM_REQ = (int)CGS_Protocol.C_GS_GET_PLAYER_POST_ITEM,
        PROTOCOL_C_GS_GET_PLAYER_REWARD_BOX_REQ = (int)CGS_Protocol.C_GS_GET_PLAYER_REWARD_BOX,
        PROTOCOL_C_GS_GET_REWARD_BOX_ITEM_REQ = (int)CGS_Protocol.C_GS_GET_REWARD_BOX_ITEM,
        PROTOCOL_C_GS_PRESET_REGISTER_REQ = (int)CGS_Protocol.C_GS_PRESET_REGISTER,
        PROTOCOL_C_GS_SEARCH_PLAYER_REQ = (int)CGS_Protocol.C_GS_SEARCH_PLAYER,
        PROTOCOL_C_GS_UPDATE_NICKNAME_REQ = (int)CGS_Protocol.C_GS_UPDATE_NICKNAME,
    }

    /// <summary>
    /// Game server protocol numbers under the names the rank and option tasks use; the values are
    /// CGS_Protocol's.
    /// </summary>
    public enum EProtocol
    {
        ID_C_GS_GET_CLAN_RANK_LIST = (int)CGS_Protocol.C_GS_GET_CLAN_RANK_LIST,
        ID_C_GS_GET_RANK_LIST = (int)CGS_Protocol.C_GS_GET_RANK_LIST,
        ID_C_GS_SAVE_OPTION = (int)CGS_Protocol.C_GS_SAVE_OPTION,
        ID_GS_C_GET_CLAN_RANK_LIST = (int)CGS_Protocol.GS_C_GET_CLAN_RANK_LIST,
        ID_GS_C_GET_RANK_LIST = (int)CGS_Protocol.GS_C_GET_RANK_LIST,
        ID_GS_C_SAVE_OPTION = (int)CGS_Protocol.GS_C_SAVE_OPTION,
    }

    /// <summary>
    /// Clan request numbers under the names the clan tasks use; the values are CGS_Protocol's C_GS_*.
    /// </summary>
    public enum EPKT_C_S
    {
        GS_C_ADD_CLAN_SCORE_REQ = (int)CGS_Protocol.C_GS_ADD_CLAN_SCORE,
        GS_C_APPLY_CLAN_REQ = (int)CGS_Protocol.C_GS_APPLY_CLAN,
        GS_C_CANCEL_CLAN_APPLICATION_REQ = (int)CGS_Protocol.C_GS_CANCEL_CLAN_APPLICATION,
        GS_C_CHANGE_CLAN_AUTHORITY_REQ = (int)CGS_Protocol.C_GS_CHANGE_CLAN_AUTHORITY,
        GS_C_GET_CLAN_CHAT_LOG_REQ = (int)CGS_Protocol.C_GS_GET_CLAN_CHAT_LOG,
        GS_C_GET_CLAN_INFO_REQ = (int)CGS_Protocol.C_GS_GET_CLAN_INFO,
        GS_C_LEAVE_CLAN_REQ = (int)CGS_Protocol.C_GS_LEAVE_CLAN,
        GS_C_PROCESS_CLAN_APPLICATION_REQ = (int)CGS_Protocol.C_GS_PROCESS_CLAN_APPLICATION,
        GS_C_UPDATE_CLAN_NOTICE_REQ = (int)CGS_Protocol.C_GS_UPDATE_CLAN_NOTICE,
        GS_C_WITHDRAW_CLAN_REQ = (int)CGS_Protocol.C_GS_WITHDRAW_CLAN,
    }

    /// <summary>
    /// Clan reply numbers under the names the clan tasks use; the values are CGS_Protocol's GS_C_*.
    /// </summary>
    public enum EPKT_S_C
    {
        GS_C_ADD_CLAN_SCORE_ACK = (int)CGS_Protocol.GS_C_ADD_CLAN_SCORE,
        GS_C_APPLY_CLAN_ACK = (int)CGS_Protocol.GS_C_APPLY_CLAN,
        GS_C_CANCEL_CLAN_APPLICATION_ACK = (int)CGS_Protocol.GS_C_CANCEL_CLAN_APPLICATION,
        GS_C_CHANGE_CLAN_AUTHORITY_ACK = (int)CGS_Protocol.GS_C_CHANGE_CLAN_AUTHORITY,
        GS_C_GET_CLAN_CHAT_LOG_ACK = (int)CGS_Protocol.GS_C_GET_CLAN_CHAT_LOG,
        GS_C_GET_CLAN_INFO_ACK = (int)CGS_Protocol.GS_C_GET_CLAN_INFO,
        GS_C_LEAVE_CLAN_ACK = (int)CGS_Protocol.GS_C_LEAVE_CLAN,
        GS_C_PROCESS_CLAN_APPLICATION_ACK = (int)CGS_Protocol.GS_C_PROCESS_CLAN_APPLICATION,
        GS_C_UPDATE_CLAN_NOTICE_ACK = (int)CGS_Protocol.GS_C_UPDATE_CLAN_NOTICE,
        GS_C_WITHDRAW_CLAN_ACK = (int)CGS_Protocol.GS_C_WITHDRAW_CLAN,
    }

    /// <summary>
    /// Cipher byte of a request (NetHeader.m_cipher).
    /// </summary>
    public enum PKT_CIPHER : byte
    {
        NO_CIPHER = TalnoLia.Definition.NOT_ENCRYPT,
    }

    /// <summary>
    /// Content header option bits of a request (ContentHeader.m_option).
    /// </summary>
    public enum POPTION : ushort
    {
        COMPRESS = TalnoLia.Definition.CONTENT_HEADER_OPTION_COMPRESS,
    }
}
