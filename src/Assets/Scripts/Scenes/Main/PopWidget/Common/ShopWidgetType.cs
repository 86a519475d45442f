/*
 * Kinds of shop widget tab, numbered from zero.
 */
namespace Assets.Scripts.Scenes.Main.PopWidget.Common
{
    public enum ShopWidgetType
    {
        RECOMMEND = 0,
        CLOTH = 1,
    }
}
