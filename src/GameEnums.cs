/*
 * Ids and codes the game scenes use with the config tables and the server: tip-box message ids
 * (ConfigTipBoxListData TipId/TipCode), text ids (ConfigTxtListData), room and login kinds.
 */

// TipId of a tip box (the message id it belongs to)
public static class RequestType
{
    public const int RequestType_DebitReply = 10012;
    public const int RequestType_BuyItemAck = 10019;
    public const int RequestType_TaskStateNtf = 10054;
    public const int RequestType_LeaveTableNtf = 11012;
    public const int RequestType_ExChangeChipsAck = 12002;
    public const int RequestType_ExChangeChips = 12003;
}

// TipCode of a tip box
public static class MessageBoxType
{
    public const int MessageBoxType_EnterGame = 1;
}

public static class ExchangeChipsType
{
    public const int SitDown = 3;
}

// ConfigTxtListData ids
public enum TipsType
{
    TABLE_BLIND = 8,
    TOTAL_BET_COIN_NUM = 9,
    MY_CARD_TYPE = 10,
    BLIND_KEEP_LEVEL = 11,
    BLIND_ADD_LEVEL = 12,
    CEHNAGE_TABLE = 13,
    DONT_CEHNAGE_TABLE = 14,
}

// ActivityData.Jump
public enum EnumActivePageJumpType
{
    充值界面 = 1,
    商城界面 = 2,
    邮件界面 = 3,
    会员界面 = 4,
    任务界面 = 5,
    普通大厅界面 = 6,
    SNG报名界面 = 7,
    领取破产金界面 = 8,
    验证登陆界面 = 9,
}

// RoomInfo.basedata.roomtype
public enum EnterRoomType
{
    E_GOLD_ROOM = 0,
    E_HONGBAO_ROOM = 20,
    E_HUAFEI_ROOM = 21,
    E_TICKET_ROOM = 22,
}

// RoomInfo.basedata.roomlevel of a gold room
public enum RoomLevel
{
    E_BEGINNER = 1,
    E_INTERMIDATE = 2,
    E_ADVANCE = 3,
    E_MASTER = 4,
    E_KING = 5,
    E_BOSS = 6,
}

// LoginReq.Cert.type of third-party logins (see LoginCertType)
public enum RequestCertificateType
{
    TYPE_FACEBOOK = 2,
    TYPE_WECHAT = 4,
    TYPE_ALIPAY = 5,
}
