/*
 * Gives the game server protocol numbers an int enum of their own, one member for each name used.
 * Each value is copied from the CGS_Protocol member of the same name, so casting between the two
 * enums keeps the number. Each C_GS_ name has a GS_C_ partner with the same suffix. PKT_OPTION
 * holds the transaction task bit of the content header option.
 */
namespace TypeDefine
{
    /// <summary>
    /// Game server protocol numbers under the names the shop, card and clan list tasks use; the values
    /// are CGS_Protocol's.
    /// </summary>
    public enum PROTOCOL
    {
        /// <summary>
        /// The cast takes the number at compile time, so a renumbered CGS_Protocol member changes
        /// this value when the code is rebuilt.
        /// </summary>
        C_GS_BUY_SHOP = (int)CGS_Packet.CGS_Protocol.C_GS_BUY_SHOP,
        C_GS_CHANGE_SKIN = (int)CGS_Packet.CGS_Protocol.C_GS_CHANGE_SKIN,
        C_GS_DONATE_CARD = (int)CGS_Packet.CGS_Protocol.C_GS_DONATE_CARD,
        C_GS_GET_CLAN_APPLICATION_LIST = (int)CGS_Packet.CGS_Protocol.C_GS_GET_CLAN_APPLICATION_LIST,
        C_GS_GET_CLAN_LIST = (int)CGS_Packet.CGS_Protocol.C_GS_GET_CLAN_LIST,
        C_GS_GET_PERSON_SHOP_LIST = (int)CGS_Packet.CGS_Protocol.C_GS_GET_PERSON_SHOP_LIST,
        C_GS_GET_REQUESTING_CARDS_LIST = (int)CGS_Packet.CGS_Protocol.C_GS_GET_REQUESTING_CARDS_LIST,
        C_GS_GET_SERVER_TIME = (int)CGS_Packet.CGS_Protocol.C_GS_GET_SERVER_TIME,
        C_GS_GOOGLE_INAPP_PURCHASE = (int)CGS_Packet.CGS_Protocol.C_GS_GOOGLE_INAPP_PURCHASE,
        C_GS_REQUESTING_CARD = (int)CGS_Packet.CGS_Protocol.C_GS_REQUESTING_CARD,
        C_GS_VERIFY_GOOGLE_BILLING = (int)CGS_Packet.CGS_Protocol.C_GS_VERIFY_GOOGLE_BILLING,
        GS_C_BUY_SHOP = (int)CGS_Packet.CGS_Protocol.GS_C_BUY_SHOP,
        GS_C_CHANGE_SKIN = (int)CGS_Packet.CGS_Protocol.GS_C_CHANGE_SKIN,
        GS_C_DONATE_CARD = (int)CGS_Packet.CGS_Protocol.GS_C_DONATE_CARD,
        GS_C_GET_CLAN_APPLICATION_LIST = (int)CGS_Packet.CGS_Protocol.GS_C_GET_CLAN_APPLICATION_LIST,
        GS_C_GET_CLAN_LIST = (int)CGS_Packet.CGS_Protocol.GS_C_GET_CLAN_LIST,
        GS_C_GET_PERSON_SHOP_LIST = (int)CGS_Packet.CGS_Protocol.GS_C_GET_PERSON_SHOP_LIST,
        GS_C_GET_REQUESTING_CARDS_LIST = (int)CGS_Packet.CGS_Protocol.GS_C_GET_REQUESTING_CARDS_LIST,
        GS_C_GET_SERVER_TIME = (int)CGS_Packet.CGS_Protocol.GS_C_GET_SERVER_TIME,
        GS_C_GOOGLE_INAPP_PURCHASE = (int)CGS_Packet.CGS_Protocol.GS_C_GOOGLE_INAPP_PURCHASE,
        GS_C_REQUESTING_CARD = (int)CGS_Packet.CGS_Protocol.GS_C_REQUESTING_CARD,
        GS_C_VERIFY_GOOGLE_BILLING = (int)CGS_Packet.CGS_Protocol.GS_C_VERIFY_GOOGLE_BILLING,
    }

    /// <summary>
    /// Content header option bits (ContentHeader.m_option).
    /// </summary>
    public enum PKT_OPTION : ushort
    {
        /// <summary>
        /// Same constant as PACKET_OPTION.REQUEST_TASK, so values of the two enums compare equal
        /// after a cast to ushort.
        /// </summary>
        TASK_PKT = TalnoLia.Definition.CONTENT_HEADER_OPTION_TRANSACTION_TASK,
    }
}
