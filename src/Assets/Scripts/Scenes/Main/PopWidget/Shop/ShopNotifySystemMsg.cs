/*
 * Shop notification kinds for selection status, numbered from zero.
 */
namespace Assets.Scripts.Scenes.Main.PopWidget.Shop
{
    public enum ShopNotifySystemMsg
    {
        CHANGE_SELECT_STATUS = 0,
        UNSELECT = 1,
    }
}
