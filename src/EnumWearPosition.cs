// Avatar wear slots (ItemListData.WearPos); the short names are the same slots under the shop's spelling.
public enum EnumWearPosition
{
    WEAR_POS_ALL = 0,
    WEAR_POS_HAIR = 11,
    WEAR_POS_CLOTH_UP = 12,
    WEAR_POS_CLOTH_DOWN = 13,
    WEAR_POS_SUIT = 14,
    WAER_POS_FACE = 15,
    WEAR_POS_MASK = 16,
    WEAR_POS_FINGER = 17,
    WEAR_POS_BACK = 18,

    HAIR = WEAR_POS_HAIR,
    UPPERBODY = WEAR_POS_CLOTH_UP,
    TOP = WEAR_POS_CLOTH_UP,
    LOWERBODY = WEAR_POS_CLOTH_DOWN,
    BOTTOM = WEAR_POS_CLOTH_DOWN,
    BOTHANDPANTS = WEAR_POS_SUIT,
    FACE = WAER_POS_FACE,
}
