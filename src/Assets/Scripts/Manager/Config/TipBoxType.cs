/*
 * Kinds of tip box, numbered from 1, so zero matches no member.
 */
namespace Assets.Scripts.Manager.Config
{
    public enum TipBoxType
    {
        CONFIRM_ONLY_TIP_BOX = 1,
        CONFIRM_CANCEL_TIP_BOX = 2,
        CENTER_TIP_BOX = 3,
        DROP_DOWN_TIP_BOX = 4,
        FLOAT_TIP_BOX = 5,
    }
}
