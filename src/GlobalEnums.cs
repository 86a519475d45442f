/// <summary>
/// Global game enums for dock elements, clothing and prop item types, item use modes, role sex,
/// wear direction, the register panel and saved scene-exit info.
/// </summary>
public enum DockElement
{
    RED_FISH_1 = 0,
    YELLOW_SHARK = 1,
    RED_FISH_2 = 2,
    TOTORISE = 3,
    YELLOW_FISH = 4,
    MONEY1 = 5,
    MONEY2 = 6,
}

public enum EnumCLothesSubType
{
    Hair = 1,
    UpCloth = 2,
    ButtomCloth = 3,
    Suit = 4,
    DressUp = 5,
}

public enum EnumItemType
{
    Clothes = 1,
    Props = 2,
}

public enum EnumPropsSubType
{
    Cold = 1,
    Diamond = 2,
    GiftCertificate = 3,
    Experience = 4,
    BUFF = 5,
    Pet = 6,
    Special = 7,
    GiftBag = 8,
}

public enum EnumPropsUsingMode
{
    None = 0,
    DirectUsing = 1,
    SavingInBag = 2,
}

/// <summary>
/// Numbered from 1, while RoleSex uses 0 and 1, so a value of one can't be cast straight to the
/// other.
/// </summary>
public enum EnumRoleSex
{
    Boy = 1,
    Girl = 2,
}

public enum EnumWearPosDirection
{
    WEAR_POS_DIRECTION_NONE = 0,
    WEAR_POS_DIRECTION_LEFT = 1,
    WEAR_POS_DIRECTION_RIGHT = 2,
    WEAR_POS_DIRECTION_BOTH = 3,
}

public enum RegisterPanelType
{
    REGISTER_PANEL_REGISTER = 0,
    REGISTER_PANEL_REBINGDING = 1,
}

public enum SceneChangeInfoSaveType
{
    None = 0,
    EasyLobbyGameExit = 1,
    CustomRoomExit = 2,
    SNGGameExit = 3,
}
